/*
 * Finds and clears colour matches on a combined 10-column, 24-row board, scores them, and also
 * holds the sound-cue helpers and the HUD text drawing. ColorChckOrig joins gridNstyle/gridNfull
 * (rows 0–11) and centerstyle/centerfull (rows 12–23) into local arrays. Once RingTimer has built
 * up enough, it clears at most one match group plus the runs that cross it, and writes the arrays
 * back. It then adds to the score and combo time, plays the clear cue, and calls ValidScan on the
 * same arrays to decide whether more scanning is due or gridfall may be set. FinishedScan and
 * ValidScan use the same triple rule, in which style 18 stands in for any style up to 18. The
 * Play* methods fetch cues from the shared soundBank, and the DrawFonts methods lay out the board
 * strings inside one spriteBatch Begin/End pair.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game 
    {
        /// <summary>
        /// Runs one timed scan step: it waits until RingTimer reaches six frames' worth of time,
        /// then removes the first match found (scanning from row 23 down, columns left to right)
        /// along with every run that crosses it. It then scores the clear for the grid named by
        /// gridpos and settles colorscan and gridfall for the next frame.
        /// </summary>
        private void ColorChckOrig(int combo, int gridpos, GameTime gameTime)
        {
            // TimeSpan.Milliseconds is only the milliseconds part (0–999) of the last frame's
            // duration, held as float so scrtime and RingTimer can use it.
            float elapsedTime = gameTime.ElapsedGameTime.Milliseconds;
            bool ColorFound = false;
            bool Found = false;
            // The wait is measured against the current frame's length, so it moves with frame
            // time: a 16 ms frame gives 96 ms, a 33 ms frame 198 ms.
            float scrtime = 6 * elapsedTime;
            // Columns 0 and 11 are never copied, so they stay false/0 here. All scans stay within
            // columns 1–10, because every horizontal triple starts at column 8 or lower.
            bool[,] Nfull = new bool[12, 24];
            int[,] NStyle = new int[12, 24];

            // All clearing is done on these copies. The shared grids change only through the
            // write-back when a match was found, so a scan that finds nothing leaves them
            // untouched.
            for (int i = 1; i <= 10; i++)
            {
                for (int j = 0; j <= 11; j++)
                {
                    Nfull[i, j] = gridNfull[i, j];
                    NStyle[i, j] = gridNstyle[i, j];
                    Nfull[i, j + 12] = centerfull[i, j];
                    NStyle[i, j + 12] = centerstyle[i, j];
                }
            }

            // ltonej and vtonej count triples in a crossing column or row. The matching *set flags
            // record whether the start index (hortoni, ltonei, vtonei, lltonej) of the first
            // triple has been taken yet.
            int ltonej = 0;
            int vtonej = 0;
            // clearcnt adds up the triples removed by crossing runs, on top of colorscrcnt for the
            // main run. Both feed the score.
            int clearcnt = 0;
            bool hortonset = false;
            int hortoni = 0;
            bool ltoneset = false;
            int ltonei = 0;
            bool vtoneset = false;
            int vtonei = 0;
            bool lltoneset = false;
            int lltonej = 0;
            // These are reset on every call, before the timer check. A call that only waits
            // therefore reaches the scoring block with colorscrcnt at 0, and scores nothing.
            colorscrcnt = 0;
            colorscan = false;

            // Only one scan runs per elapsed wait. RingTimer goes back to 0 and InChck is cleared,
            // whether or not a match turns up.
            if (RingTimer >= scrtime)
            {
                RingTimer = 0;
                InChck = false;
                // Scanning runs from the top of the center half (row 23) down to row 0, checking
                // each column 1–10 in a row. The first horizontal or vertical match found wins.
                for (int j = 23; j >= 0; j--)
                {
                    for (int i = 1; i <= 10; i++)
                    {
                        // A triple matches when all three styles are 18 or less and the cells
                        // other than 18 share one style. So 5,18,5 and 18,18,7 match, 5,18,7 does
                        // not, and the cleared value 24 never matches. The i <= 8 test keeps i+2
                        // within column 10.
                        if (i <= 8 && NStyle[i, j] <= 18 && NStyle[i + 1, j] <= 18 && NStyle[i + 2, j] <= 18
                            && (NStyle[i, j] == NStyle[i + 1, j] && NStyle[i, j] == NStyle[i + 2, j] ||
                         (NStyle[i, j] == NStyle[i + 1, j] && NStyle[i + 2, j] == 18) ||
                         ((NStyle[i + 1, j] == 18) && NStyle[i, j] == NStyle[i + 2, j]) ||
                         (NStyle[i + 2, j] == NStyle[i + 1, j] && NStyle[i, j] == 18) ||
                         ((NStyle[i + 1, j] == 18) && NStyle[i + 1, j] == NStyle[i + 2, j]) ||
                         (NStyle[i, j] == 18 && NStyle[i, j] == NStyle[i + 2, j]) ||
                         (NStyle[i, j] == NStyle[i + 1, j] && NStyle[i, j] == 18)))
                        {
                            // This counts the matching horizontal triples from i to the right
                            // edge. Each triple starting at itest adds one, so a run of five gives
                            // 3. The count stops at the first triple that fails, so it covers only
                            // the contiguous run.
                            for (int itest = i; itest <= 8; itest++)
                            {
                                // The pattern here is checked before the ≤18 guard, so both tests
                                // have to pass for a triple to be counted.
                                if (NStyle[itest, j] == NStyle[itest + 1, j] &&
                                    NStyle[itest, j] == NStyle[itest + 2, j] ||
                                    (NStyle[itest, j] == NStyle[itest + 1, j] && NStyle[itest + 2, j] == 18) ||
                                    ((NStyle[itest + 1, j] == 18) && NStyle[itest, j] == NStyle[itest + 2, j]) ||
                                    (NStyle[itest + 2, j] == NStyle[itest + 1, j] && NStyle[itest, j] == 18) ||
                                    ((NStyle[itest + 1, j] == 18) && NStyle[itest + 1, j] == NStyle[itest + 2, j]) ||
                                    (NStyle[itest, j] == 18 && NStyle[itest, j] == NStyle[itest + 2, j]) ||
                                    (NStyle[itest, j] == NStyle[itest + 1, j] && NStyle[itest, j] == 18))
                                {
                                    // A triple of equal styles above 18, such as three cleared
                                    // 24s, passes the pattern above but fails this guard. It is
                                    // not counted, and it does not end the loop either.
                                    if (NStyle[itest, j] <= 18 &&
                                    NStyle[itest + 1, j] <= 18 &&
                                        NStyle[itest + 2, j] <= 18)
                                        colorscrcnt++;
                                }
                                else break;
                            }
                            // colorscrcnt triples cover colorscrcnt + 2 cells. A plain triple
                            // (count 1) walks columns i to i+2, and a run of five (count 3) walks
                            // i to i+4.
                            for (int indx = i; indx <= i + 1 + colorscrcnt; indx++)
                            {
                                // The per-column counters are reset so each column of the run is
                                // checked for its own vertical match.
                                ltonej = 0;
                                hortonset = false;
                                // indy stops at 21 so that indy+2 stays within row 23.
                                for (int indy = 0; indy <= 21; indy++)
                                {
                                    // The scan goes up from row 0 and stops once a counted run is
                                    // followed by a failing triple. Only the first vertical run in
                                    // the column is taken, and it need not include row j.
                                    if (NStyle[indx, indy] == NStyle[indx, indy + 1] &&
                                        NStyle[indx, indy] == NStyle[indx, indy + 2] ||
                                        (NStyle[indx, indy] == NStyle[indx, indy + 1] && NStyle[indx, indy + 2] == 18) ||
                                        ((NStyle[indx, indy + 1] == 18) && NStyle[indx, indy] == NStyle[indx, indy + 2]) ||
                                        (NStyle[indx, indy + 2] == NStyle[indx, indy + 1] && NStyle[indx, indy] == 18) ||
                                        ((NStyle[indx, indy + 1] == 18) && NStyle[indx, indy + 1] == NStyle[indx, indy + 2]) ||
                                        (NStyle[indx, indy] == 18 && NStyle[indx, indy] == NStyle[indx, indy + 2]) ||
                                        (NStyle[indx, indy] == NStyle[indx, indy + 1] && NStyle[indx, indy] == 18))
                                    {
                                        if (NStyle[indx, indy] <= 18 &&
                                        NStyle[indx, indy + 1] <= 18 &&
                                            NStyle[indx, indy + 2] <= 18)
                                        {
                                            // hortoni is the start row of the first vertical
                                            // match in this column.
                                            if (!hortonset)
                                            {
                                                hortoni = indy;
                                                hortonset = true;
                                            }

                                            ltonej++;
                                        }
                                    }
                                    else if (ltonej > 0) break;
                                }
                                // When the column has a vertical run, each of its rows is checked
                                // for a horizontal run of its own, and that run is cleared as
                                // well. This reaches two steps out from the first match.
                                if (ltonej > 0)
                                {
                                    // The vertical run spans ltonej + 2 rows, starting at hortoni.
                                    for (int indy = hortoni; indy <= hortoni + 1 + ltonej; indy++)
                                    {
                                        vtonej = 0;
                                        ltoneset = false;
                                        // The row is scanned from column 1, so the horizontal run
                                        // found is the first one in that row, wherever it lies.
                                        for (int itest = 1; itest <= 8; itest++)
                                        {
                                            if (NStyle[itest, indy] == NStyle[itest + 1, indy] &&
                                                NStyle[itest, indy] == NStyle[itest + 2, indy] ||
                                                (NStyle[itest, indy] == NStyle[itest + 1, indy] && NStyle[itest + 2, indy] == 18) ||
                                                ((NStyle[itest + 1, indy] == 18) && NStyle[itest, indy] == NStyle[itest + 2, indy]) ||
                                                (NStyle[itest + 2, indy] == NStyle[itest + 1, indy] && NStyle[itest, indy] == 18) ||
                                                ((NStyle[itest + 1, indy] == 18) && NStyle[itest + 1, indy] == NStyle[itest + 2, indy]) ||
                                                (NStyle[itest, indy] == 18 && NStyle[itest, indy] == NStyle[itest + 2, indy]) ||
                                                (NStyle[itest, indy] == NStyle[itest + 1, indy] && NStyle[itest, indy] == 18))
                                            {
                                                if (NStyle[itest, indy] <= 18 &&
                                                NStyle[itest + 1, indy] <= 18 &&
                                                    NStyle[itest + 2, indy] <= 18)
                                                {
                                                    if (!ltoneset)
                                                    {
                                                        ltonei = itest;
                                                        ltoneset = true;
                                                    }
                                                    vtonej++;
                                                }
                                            }
                                            else if (vtonej > 0) break;
                                        }
                                        if (vtonej > 0)
                                        {
                                            // The horizontal run in this row is marked empty with
                                            // style 24, starting at the first column that matched
                                            // in this row (ltonei).
                                            for (int itest = ltonei; itest <= ltonei + 1 + vtonej; itest++)
                                            {
                                                NStyle[itest, indy] = 24;
                                                Nfull[itest, indy] = false;
                                            }
                                            // clearcnt counts triples, not cells, in the same way
                                            // as colorscrcnt. A crossing run of four cells adds 2.
                                            clearcnt += vtonej;
                                        }
                                        // Each cell of the vertical run is cleared even when its
                                        // row had no horizontal run.
                                        NStyle[indx, indy] = 24;
                                        Nfull[indx, indy] = false;
                                    }
                                }
                                // The cell of the first run is cleared last. Its column's
                                // vertical-triple count is added here.
                                NStyle[indx, j] = 24;
                                Nfull[indx, j] = false;
                                clearcnt += ltonej;
                            }

                            // ColorFound keeps the vertical branch below from running for the same
                            // cell. The break leaves the column loop so that the write-back
                            // happens at once.
                            Found = true;
                            colorscan = true;
                            ColorFound = true;
                            break;
                        }
                        // This is the vertical form of the same rule. The triple is the cell and
                        // the two rows beneath it (j-1, j-2), and j >= 2 keeps j-2 at row 0 or
                        // above.
                        if (j >= 2 && NStyle[i, j] <= 18 &&
                            NStyle[i, j - 1] <= 18 &&
                            NStyle[i, j - 2] <= 18 &&
                            !ColorFound &&
                            (NStyle[i, j] == NStyle[i, j - 1] &&
                            NStyle[i, j] == NStyle[i, j - 2] ||
                                (NStyle[i, j] == NStyle[i, j - 1] && NStyle[i, j - 2] == 18) ||
                         ((NStyle[i, j - 1] == 18) && NStyle[i, j] == NStyle[i, j - 2]) ||
                         (NStyle[i, j - 2] == NStyle[i, j - 1] && NStyle[i, j] == 18) ||
                         ((NStyle[i, j - 1] == 18) && NStyle[i, j - 1] == NStyle[i, j - 2]) ||
                         (NStyle[i, j] == 18 && NStyle[i, j] == NStyle[i, j - 2]) ||
                         (NStyle[i, j] == NStyle[i, j - 1] && NStyle[i, j] == 18)))
                        {
                            // The count runs down the column from row j and stops at row 2, the
                            // lowest row from which a triple still fits.
                            for (int itest = j; itest >= 2; itest--)
                            {
                                if (NStyle[i, itest] == NStyle[i, itest - 1] &&
                                    NStyle[i, itest] == NStyle[i, itest - 2] ||
                                        (NStyle[i, itest] == NStyle[i, itest - 1] && NStyle[i, itest - 2] == 18) ||
                         ((NStyle[i, itest - 1] == 18) && NStyle[i, itest] == NStyle[i, itest - 2]) ||
                         (NStyle[i, itest - 2] == NStyle[i, itest - 1] && NStyle[i, itest] == 18) ||
                         ((NStyle[i, itest - 1] == 18) && NStyle[i, itest - 1] == NStyle[i, itest - 2]) ||
                         (NStyle[i, itest] == 18 && NStyle[i, itest] == NStyle[i, itest - 2]) ||
                         (NStyle[i, itest] == NStyle[i, itest - 1] && NStyle[i, itest] == 18))
                                {
                                    if (NStyle[i, itest] <= 18 &&
                                    NStyle[i, itest - 1] <= 18 &&
                                        NStyle[i, itest - 2] <= 18)
                                        colorscrcnt++;
                                }
                                else break;
                            }
                            // colorscrcnt triples cover rows j down to j-colorscrcnt-1. For a
                            // plain vertical triple that is rows j, j-1 and j-2.
                            for (int itest = j; itest >= j - colorscrcnt - 1; itest--)
                            {
                                ltonej = 0;
                                lltoneset = false;
                                // In this loop indy steps through columns 1–8 of row itest. It
                                // finds the first horizontal run that crosses the vertical match.
                                for (int indy = 1; indy <= 8; indy++)
                                {
                                    if (NStyle[indy, itest] == NStyle[indy + 1, itest] &&
                                        NStyle[indy, itest] == NStyle[indy + 2, itest] ||
                                        (NStyle[indy, itest] == NStyle[indy + 1, itest] && NStyle[indy + 2, itest] == 18) ||
                                        ((NStyle[indy + 1, itest] == 18) && NStyle[indy, itest] == NStyle[indy + 2, itest]) ||
                                        (NStyle[indy + 2, itest] == NStyle[indy + 1, itest] && NStyle[indy, itest] == 18) ||
                                        ((NStyle[indy + 1, itest] == 18) && NStyle[indy + 1, itest] == NStyle[indy + 2, itest]) ||
                                        (NStyle[indy, itest] == 18 && NStyle[indy, itest] == NStyle[indy + 2, itest]) ||
                                        (NStyle[indy, itest] == NStyle[indy + 1, itest] && NStyle[indy, itest] == 18))
                                    {
                                        if (NStyle[indy, itest] <= 18 &&
                                        NStyle[indy + 1, itest] <= 18 &&
                                            NStyle[indy + 2, itest] <= 18)
                                        {
                                            if (!lltoneset)
                                            {
                                                lltonej = indy;
                                                lltoneset = true;
                                            }

                                            ltonej++;
                                        }
                                    }
                                    else if (ltonej > 0) break;
                                }
                                if (ltonej > 0)
                                {
                                    // Each column of the crossing row run is scanned from row 0
                                    // for its first vertical run, and that run is cleared,
                                    // mirroring the horizontal branch.
                                    for (int indx = lltonej; indx <= lltonej + 1 + ltonej; indx++)
                                    {
                                        vtonej = 0;
                                        vtoneset = false;
                                        for (int indy = 0; indy <= 21; indy++)
                                        {
                                            if (NStyle[indx, indy] == NStyle[indx, indy + 1] &&
                                                NStyle[indx, indy] == NStyle[indx, indy + 2] ||
                                                (NStyle[indx, indy] == NStyle[indx, indy + 1] && NStyle[indx, indy + 2] == 18) ||
                                                ((NStyle[indx, indy + 1] == 18) && NStyle[indx, indy] == NStyle[indx, indy + 2]) ||
                                                (NStyle[indx, indy + 2] == NStyle[indx, indy + 1] && NStyle[indx, indy] == 18) ||
                                                ((NStyle[indx, indy + 1] == 18) && NStyle[indx, indy + 1] == NStyle[indx, indy + 2]) ||
                                                (NStyle[indx, indy] == 18 && NStyle[indx, indy] == NStyle[indx, indy + 2]) ||
                                                (NStyle[indx, indy] == NStyle[indx, indy + 1] && NStyle[indx, indy] == 18))
                                            {
                                                if (NStyle[indx, indy] <= 18 &&
                                                NStyle[indx, indy + 1] <= 18 &&
                                                    NStyle[indx, indy + 2] <= 18)
                                                {
                                                    if (!vtoneset)
                                                    {
                                                        vtonei = indy;
                                                        vtoneset = true;
                                                    }
                                                    vtonej++;
                                                }
                                            }
                                            else if (vtonej > 0) break;
                                        }
                                        if (vtonej > 0)
                                        {
                                            // The run covers vtonej + 2 rows, starting at vtonei.
                                            for (int indy = vtonei; indy <= vtonei + 1 + vtonej; indy++)
                                            {
                                                NStyle[indx, indy] = 24;
                                                Nfull[indx, indy] = false;
                                            }
                                            clearcnt += vtonej;
                                        }
                                        // The crossing-row cell is cleared even when its column
                                        // had no vertical run.
                                        NStyle[indx, itest] = 24;
                                        Nfull[indx, itest] = false;
                                    }
                                }
                                // The cell of the first vertical run is cleared after its
                                // crossings. Its row's triple count goes into clearcnt.
                                NStyle[i, itest] = 24;
                                Nfull[i, itest] = false;
                                clearcnt += ltonej;
                            }
                            Found = true;
                            colorscan = true;
                            break;
                        }
                    }
                    // Rows 0–11 of the copy go back to the grid arrays and rows 12–23 to the
                    // center arrays, undoing the layout built at the top. The break ends the row
                    // loop, so at most one group is cleared per scan.
                    if (Found)
                    {
                        for (int indx = 1; indx <= 10; indx++)
                        {
                            for (int indy = 0; indy <= 11; indy++)
                            {
                                gridNfull[indx, indy] = Nfull[indx, indy];
                                gridNstyle[indx, indy] = NStyle[indx, indy];
                                centerfull[indx, indy] = Nfull[indx, indy + 12];
                                centerstyle[indx, indy] = NStyle[indx, indy + 12];
                            }
                        }
                        break;
                    }
                }
            }
            else
            {
                // While waiting, RingTimer builds up frame time and InChck stays true.
                RingTimer = RingTimer + elapsedTime;
                InChck = true;
            }
            // Scoring needs a clear made in this call. colorscrcnt is at least 1 whenever Found
            // was set here, because the detection and the counting loop test the same first
            // triple.
            if (colorscan && colorscrcnt != 0)
            {
                // gridpos picks which of the four bcontz counters records the clear. A value
                // outside 0–3 changes none of them.
                if (gridpos == 0)
                {
                    bcontz0++;
                }
                else if (gridpos == 1)
                {
                    bcontz1++;
                }
                else if (gridpos == 2)
                {
                    bcontz2++;
                }
                else if (gridpos == 3)
                {
                    bcontz3++;
                }
                if (EasyMode)
                {
                    // The score is combo × cnlevel × 10 × (triples cleared), computed in ulong.
                    // For example combo 2, cnlevel 3, colorscrcnt 1 and clearcnt 2 give 2 × 3 × 10
                    // × 3 = 180.
                    score = score + (ulong)combo * (ulong)cnlevel * 10 * ((ulong)colorscrcnt + (ulong)clearcnt);
                    if (combo > 1)
                    {
                        // Combo time is added only while a combo is running: 500 ms per triple,
                        // capped at 15 s. With 3 triples, 1500 ms is added.
                        comboTime = comboTime + (colorscrcnt + clearcnt) * 500f;
                    }
                    if (comboTime > 15000)
                    {
                        comboTime = 15000;
                    }
                    // Any scored clear sets CallRotTime back to 30000, in either mode.
                    CallRotTime = 30000;
                }
                else {
                    // The hard branch doubles the score factor to 20 and the time per triple to
                    // 1000 ms, but lowers the cap to 10 s.
                    score = score + (ulong)combo * (ulong)cnlevel * 20 * ((ulong)colorscrcnt + (ulong)clearcnt);
                    if (combo > 1)
                    {
                        comboTime = comboTime + (colorscrcnt + clearcnt) * 1000f;
                    }
                    if (comboTime > 10000)
                    {
                        comboTime = 10000;
                    }
                    CallRotTime = 30000;
                }
                Playclear();
            }

            // The arrays checked are the copy after this call's clearing, or the untouched copy
            // while waiting. If any match is left, colorscan stays true, which keeps gridfall off
            // until the board is free of matches.
            if (ValidScan(NStyle))
            {
                colorscan = true;
            }
            // Because && short-circuits, ValidGridFall runs only when no scan is pending and no
            // left or right move is in progress.
            if (!colorscan && !moveleft && !moveright && ValidGridFall(gamemode, gameTime) == true)
            {
                gridfall = true;
            }
        }

        /// <summary>
        /// Reports whether the 24-row style array holds any horizontal or vertical triple under the
        /// rule that treats 18 as a wildcard. It stops at the first one and changes nothing. The
        /// array must reach index 10 in the first dimension and 23 in the second.
        /// </summary>
        private bool ValidScan(int[,] GridSty)
        {
            bool MoveValid = false;
            bool outval = false;

            // The search order is the same as ColorChckOrig's: rows 23 down to 0, columns 1 to 10.
            for (int j = 23; j >= 0; j--)
            {
                for (int i = 1; i <= 10; i++)
                {
                    if (i <= 8 && GridSty[i, j] <= 18 && GridSty[i + 1, j] <= 18 && GridSty[i + 2, j] <= 18
                            && (GridSty[i, j] == GridSty[i + 1, j] && GridSty[i, j] == GridSty[i + 2, j] ||
                         (GridSty[i, j] == GridSty[i + 1, j] && GridSty[i + 2, j] == 18) ||
                         ((GridSty[i + 1, j] == 18) && GridSty[i, j] == GridSty[i + 2, j]) ||
                         (GridSty[i + 2, j] == GridSty[i + 1, j] && GridSty[i, j] == 18) ||
                         ((GridSty[i + 1, j] == 18) && GridSty[i + 1, j] == GridSty[i + 2, j]) ||
                         (GridSty[i, j] == 18 && GridSty[i, j] == GridSty[i + 2, j]) ||
                         (GridSty[i, j] == GridSty[i + 1, j] && GridSty[i, j] == 18)))
                    {
                        outval = true;
                        MoveValid = true;
                        break;
                    }
                    if (j >= 2 && GridSty[i, j] <= 18 && GridSty[i, j - 1] <= 18 && GridSty[i, j - 2] <= 18
                            && (GridSty[i, j] == GridSty[i, j - 1] && GridSty[i, j] == GridSty[i, j - 2] ||
                         (GridSty[i, j] == GridSty[i, j - 1] && GridSty[i, j - 2] == 18) ||
                         ((GridSty[i, j - 1] == 18) && GridSty[i, j] == GridSty[i, j - 2]) ||
                         (GridSty[i, j - 2] == GridSty[i, j - 1] && GridSty[i, j] == 18) ||
                         ((GridSty[i, j - 1] == 18) && GridSty[i, j - 1] == GridSty[i, j - 2]) ||
                         (GridSty[i, j] == 18 && GridSty[i, j] == GridSty[i, j - 2]) ||
                         (GridSty[i, j] == GridSty[i, j - 1] && GridSty[i, j] == 18)))
                    {
                        outval = true;
                        MoveValid = true;
                        break;
                    }


                }
                // The inner break leaves only the column loop, so the flag is needed to stop the
                // row loop too.
                if (MoveValid)
                {
                    break;
                }
            }
            return outval;
        }

        /// <summary>
        /// Tests one horizontal triple in row jj that contains column ii, using the same wildcard
        /// rule. No bounds are checked here, so the caller must keep every index used inside the
        /// array. An index outside it throws IndexOutOfRangeException.
        /// </summary>
        private bool HorzCScan(int[,] GridSty, int ii, int jj, int dir)
        {
            bool FndMtch = false;

            // dir 0 tests columns ii-2 to ii, dir 1 tests ii-1 to ii+1, and any other value tests
            // ii to ii+2.
            if (dir == 0)
            {
                if (GridSty[ii, jj] == GridSty[ii - 1, jj] &&
                     GridSty[ii, jj] == GridSty[ii - 2, jj] ||
                        (GridSty[ii, jj] == GridSty[ii - 1, jj] && GridSty[ii - 2, jj] == 18) ||
                 ((GridSty[ii - 1, jj] == 18) && GridSty[ii, jj] == GridSty[ii - 2, jj]) ||
                 (GridSty[ii - 2, jj] == GridSty[ii - 1, jj] && GridSty[ii, jj] == 18) ||
                 ((GridSty[ii - 1, jj] == 18) && GridSty[ii - 1, jj] == GridSty[ii - 2, jj]) ||
                 (GridSty[ii, jj] == 18 && GridSty[ii, jj] == GridSty[ii - 2, jj]) ||
                 (GridSty[ii, jj] == GridSty[ii - 1, jj] && GridSty[ii, jj] == 18))
                {
                    // The pattern alone would accept equal styles above 18, so this guard keeps
                    // cleared cells from matching.
                    if (GridSty[ii, jj] <= 18 &&
                      GridSty[ii - 1, jj] <= 18 &&
                          GridSty[ii - 2, jj] <= 18)
                        FndMtch = true;
                }
            }

            else if (dir == 1)
            {
                // The centered case needs ii-1 and ii+1 to both be inside the array.
                if (GridSty[ii - 1, jj] == GridSty[ii, jj] &&
                     GridSty[ii - 1, jj] == GridSty[ii + 1, jj] ||
                        (GridSty[ii - 1, jj] == GridSty[ii, jj] && GridSty[ii + 1, jj] == 18) ||
                 ((GridSty[ii, jj] == 18) && GridSty[ii - 1, jj] == GridSty[ii + 1, jj]) ||
                 (GridSty[ii + 1, jj] == GridSty[ii, jj] && GridSty[ii - 1, jj] == 18) ||
                 ((GridSty[ii, jj] == 18) && GridSty[ii, jj] == GridSty[ii + 1, jj]) ||
                 (GridSty[ii - 1, jj] == 18 && GridSty[ii - 1, jj] == GridSty[ii + 1, jj]) ||
                 (GridSty[ii - 1, jj] == GridSty[ii, jj] && GridSty[ii - 1, jj] == 18))
                {
                    if (GridSty[ii - 1, jj] <= 18 &&
                      GridSty[ii, jj] <= 18 &&
                          GridSty[ii + 1, jj] <= 18)
                        FndMtch = true;
                }
            }
            else if (GridSty[ii, jj] == GridSty[ii + 1, jj] &&
                     GridSty[ii, jj] == GridSty[ii + 2, jj] ||
                        (GridSty[ii, jj] == GridSty[ii + 1, jj] && GridSty[ii + 2, jj] == 18) ||
                 ((GridSty[ii + 1, jj] == 18) && GridSty[ii, jj] == GridSty[ii + 2, jj]) ||
                 (GridSty[ii + 2, jj] == GridSty[ii + 1, jj] && GridSty[ii, jj] == 18) ||
                 ((GridSty[ii + 1, jj] == 18) && GridSty[ii + 1, jj] == GridSty[ii + 2, jj]) ||
                 (GridSty[ii, jj] == 18 && GridSty[ii, jj] == GridSty[ii + 2, jj]) ||
                 (GridSty[ii, jj] == GridSty[ii + 1, jj] && GridSty[ii, jj] == 18))
            {
                if (GridSty[ii, jj] <= 18 &&
                  GridSty[ii + 1, jj] <= 18 &&
                      GridSty[ii + 2, jj] <= 18)
                    FndMtch = true;
            }

            return FndMtch;
        }

        /// <summary>
        /// Reports whether column ii of row jj is part of any horizontal triple: ending at ii,
        /// centered on it, or starting from it. Each test runs only when its three columns lie
        /// within 1–10. jj is not checked.
        /// </summary>
        private bool NxtHzCScan(int[,] GridSty, int ii, int jj)
        {
            bool FndLeft = false;
            bool FndMid = false;
            bool FndRight = false;
            bool FndMtch = false;

            // ii > 2 keeps ii-2 at column 1 or above. At ii = 2 the left test is skipped, although
            // columns 0–2 would fit the array.
            if (ii > 2)
            {
                if (GridSty[ii, jj] == GridSty[ii - 1, jj] &&
                     GridSty[ii, jj] == GridSty[ii - 2, jj] ||
                        (GridSty[ii, jj] == GridSty[ii - 1, jj] && GridSty[ii - 2, jj] == 18) ||
                 ((GridSty[ii - 1, jj] == 18) && GridSty[ii, jj] == GridSty[ii - 2, jj]) ||
                 (GridSty[ii - 2, jj] == GridSty[ii - 1, jj] && GridSty[ii, jj] == 18) ||
                 ((GridSty[ii - 1, jj] == 18) && GridSty[ii - 1, jj] == GridSty[ii - 2, jj]) ||
                 (GridSty[ii, jj] == 18 && GridSty[ii, jj] == GridSty[ii - 2, jj]) ||
                 (GridSty[ii, jj] == GridSty[ii - 1, jj] && GridSty[ii, jj] == 18))
                {
                    if (GridSty[ii, jj] <= 18 &&
                      GridSty[ii - 1, jj] <= 18 &&
                          GridSty[ii - 2, jj] <= 18)
                        FndLeft = true;
                }
            }
            // The centered test needs a neighbour on both sides, so it runs for ii from 2 to 9.
            if (ii > 1 && ii < 10)
            {
                if (GridSty[ii - 1, jj] == GridSty[ii, jj] &&
                     GridSty[ii - 1, jj] == GridSty[ii + 1, jj] ||
                        (GridSty[ii - 1, jj] == GridSty[ii, jj] && GridSty[ii + 1, jj] == 18) ||
                 ((GridSty[ii, jj] == 18) && GridSty[ii - 1, jj] == GridSty[ii + 1, jj]) ||
                 (GridSty[ii + 1, jj] == GridSty[ii, jj] && GridSty[ii - 1, jj] == 18) ||
                 ((GridSty[ii, jj] == 18) && GridSty[ii, jj] == GridSty[ii + 1, jj]) ||
                 (GridSty[ii - 1, jj] == 18 && GridSty[ii - 1, jj] == GridSty[ii + 1, jj]) ||
                 (GridSty[ii - 1, jj] == GridSty[ii, jj] && GridSty[ii - 1, jj] == 18))
                {
                    if (GridSty[ii - 1, jj] <= 18 &&
                      GridSty[ii, jj] <= 18 &&
                          GridSty[ii + 1, jj] <= 18)
                        FndMid = true;
                }
            }
            // ii < 9 keeps ii+2 at column 10 or below. At ii = 10 only the left test runs.
            if (ii < 9)
            {
                if (GridSty[ii, jj] == GridSty[ii + 1, jj] &&
                     GridSty[ii, jj] == GridSty[ii + 2, jj] ||
                        (GridSty[ii, jj] == GridSty[ii + 1, jj] && GridSty[ii + 2, jj] == 18) ||
                 ((GridSty[ii + 1, jj] == 18) && GridSty[ii, jj] == GridSty[ii + 2, jj]) ||
                 (GridSty[ii + 2, jj] == GridSty[ii + 1, jj] && GridSty[ii, jj] == 18) ||
                 ((GridSty[ii + 1, jj] == 18) && GridSty[ii + 1, jj] == GridSty[ii + 2, jj]) ||
                 (GridSty[ii, jj] == 18 && GridSty[ii, jj] == GridSty[ii + 2, jj]) ||
                 (GridSty[ii, jj] == GridSty[ii + 1, jj] && GridSty[ii, jj] == 18))
                {
                    if (GridSty[ii, jj] <= 18 &&
                      GridSty[ii + 1, jj] <= 18 &&
                          GridSty[ii + 2, jj] <= 18)
                        FndRight = true;
                }
            }

            if (FndMid || FndRight || FndLeft)
            {
                FndMtch = true;
            }

            return FndMtch;
        }

        /// <summary>
        /// Returns true only when the combined board has no match left and no cleared cell sitting
        /// on top of a matchable one. Inside this method, centerstyle and gridNstyle are the
        /// arguments, not the fields of the same names.
        /// </summary>
        private bool FinishedScan(int[,] centerstyle, int[,] gridNstyle)
        {
            bool FoundVal = false;
            bool tempFoundpl1 = false;
            bool tempFoundpl2 = false;
            bool finishedFound = false;
            bool outval = false;
            // Only styles are copied, rows 0–11 from gridNstyle and rows 12–23 from centerstyle,
            // because neither test looks at the full flags.
            int[,] NStyle = new int[12, 24];

            for (int i = 1; i <= 10; i++)
            {
                for (int j = 0; j <= 11; j++)
                {
                    NStyle[i, j] = gridNstyle[i, j];
                    NStyle[i, j + 12] = centerstyle[i, j];
                }
            }

            // This pass applies the same test as ValidScan, so outval is true whenever a triple
            // remains.
            for (int j = 23; j >= 0; j--)
            {
                for (int i = 1; i <= 10; i++)
                {
                    if (i <= 8 && NStyle[i, j] <= 18 && NStyle[i + 1, j] <= 18 && NStyle[i + 2, j] <= 18
                            && (NStyle[i, j] == NStyle[i + 1, j] && NStyle[i, j] == NStyle[i + 2, j] ||
                         (NStyle[i, j] == NStyle[i + 1, j] && NStyle[i + 2, j] == 18) ||
                         ((NStyle[i + 1, j] == 18) && NStyle[i, j] == NStyle[i + 2, j]) ||
                         (NStyle[i + 2, j] == NStyle[i + 1, j] && NStyle[i, j] == 18) ||
                         ((NStyle[i + 1, j] == 18) && NStyle[i + 1, j] == NStyle[i + 2, j]) ||
                         (NStyle[i, j] == 18 && NStyle[i, j] == NStyle[i + 2, j]) ||
                         (NStyle[i, j] == NStyle[i + 1, j] && NStyle[i, j] == 18)))
                    {
                        outval = true;
                        finishedFound = true;
                        break;
                    }
                    if (j >= 2 && NStyle[i, j] <= 18 && NStyle[i, j - 1] <= 18 && NStyle[i, j - 2] <= 18
                            && (NStyle[i, j] == NStyle[i, j - 1] && NStyle[i, j] == NStyle[i, j - 2] ||
                         (NStyle[i, j] == NStyle[i, j - 1] && NStyle[i, j - 2] == 18) ||
                         ((NStyle[i, j - 1] == 18) && NStyle[i, j] == NStyle[i, j - 2]) ||
                         (NStyle[i, j - 2] == NStyle[i, j - 1] && NStyle[i, j] == 18) ||
                         ((NStyle[i, j - 1] == 18) && NStyle[i, j - 1] == NStyle[i, j - 2]) ||
                         (NStyle[i, j] == 18 && NStyle[i, j] == NStyle[i, j - 2]) ||
                         (NStyle[i, j] == NStyle[i, j - 1] && NStyle[i, j] == 18)))
                    {
                        outval = true;
                        finishedFound = true;
                        break;
                    }
                }
                if (finishedFound) {
                    break;
                }
            }
            // The second pass compares each row j from 22 down to 1 with row j-1. Row 23 is never
            // checked as the upper cell.
            for (int j = 22; j >= 1; j--)
            {
                for (int i = 1; i <= 10; i++)
                {
                    // A pair counts when row j holds the cleared value 24 while row j-1 in the
                    // same column holds a style of 18 or less.
                    if (NStyle[i, j] == 24 && NStyle[i, j - 1] <= 18)
                    {
                        tempFoundpl1 = true;
                        tempFoundpl2 = true;
                        break;
                    }
                }
                if (tempFoundpl2)
                {
                    break;
                }
            }

            // Both passes must come up empty. One remaining triple, or one such pair, makes the
            // result false.
            if (!outval && !tempFoundpl1)
            {
                FoundVal = true;
            }
            return FoundVal;
        }

        /// <summary>
        /// Switches from the game music to the intro music. It leaves the intro alone if it is
        /// already playing, so calling it every frame does not restart it.
        /// </summary>
        private void IntroRun()
        {
            if (BGM.IsPlaying)
            {
                BGM.Stop(AudioStopOptions.AsAuthored);
            }
            if (!IntroBGM.IsPlaying)
            {
                // An XACT Cue can be played only once, so a fresh cue is fetched from soundBank
                // before each Play.
                IntroBGM = Game1.soundBank.GetCue("IntroBGM");
                IntroBGM.Play();
            }
        }

        /// <summary>
        /// Picks a background track at random and starts it when none is playing. Music8B selects
        /// which set of cues is used, and the intro music is stopped first.
        /// </summary>
        private void PlayBG()
        {
            if (!debugon)
            {
                if (!Music8B)
                {
                    // Random.Next excludes its upper bound, so this gives 0–3 and the other branch
                    // 0–4, one value per cue in each switch. When debugon is set, songselect keeps
                    // whatever value it already has.
                    songselect = rand.Next(0, 4);
                }
                else
                {
                    songselect = rand.Next(0, 5); // Music8B changes song select
                }
            }

            // A new songselect is drawn on every call. It only decides the track when BGM has
            // stopped, so a call during playback changes nothing that can be heard.
            if (IntroBGM.IsPlaying)
            {
                IntroBGM.Stop(AudioStopOptions.AsAuthored);
            }
            if (!BGM.IsPlaying)
            {
                if (!Music8B)
                {
                    // Each value of songselect maps to one cue, as listed.
                    switch (songselect)
                    {
                        case 0:
                            BGM = Game1.soundBank.GetCue("CBGM01");
                            break;
                        case 1:
                            BGM = Game1.soundBank.GetCue("CBGM02");
                            break;                        
                        case 2:
                            BGM = Game1.soundBank.GetCue("CBGM05");
                            break;
                        case 3:
                            BGM = Game1.soundBank.GetCue("CBGM08");
                            break;
                    }
                }
                else {
                    switch (songselect)
                    {
                        case 0:
                            BGM = Game1.soundBank.GetCue("EBBGM02");
                            break;
                        case 1:
                            BGM = Game1.soundBank.GetCue("EBBGM03");
                            break;
                        case 2:
                            BGM = Game1.soundBank.GetCue("EBBGM04");
                            break;
                        case 3:
                            BGM = Game1.soundBank.GetCue("EBBGM06");
                            break;
                        case 4:
                            BGM = Game1.soundBank.GetCue("EBBGM07");
                            break;
                    }
                }
                // Play is called on the cue just fetched by the switch.
                BGM.Play();
            }
        }

        /// <summary>
        /// A new cue is fetched on every call, with no IsPlaying check, so quick rotations can
        /// overlap their sounds.
        /// </summary>
        private void PlayBlockRotate()
        {
            rotate = Game1.soundBank.GetCue("dipoff");
            rotate.Play();
        }

        /// <summary>
        /// The grid-rotate sound is started only after the previous one has finished, so it never
        /// stacks.
        /// </summary>
        private void PlayGridRotate()
        {
            if (!grotate.IsPlaying)
            {
                grotate = Game1.soundBank.GetCue("GridRotate");
                grotate.Play();
            }
        }    

        /// <summary>
        /// Like the rotate sound, each call starts a new error cue even if one is still playing.
        /// </summary>
        private void PlayError()
        {
            error = Game1.soundBank.GetCue("errorbang");
            error.Play();
        }

        /// <summary>
        /// The lock sound is skipped while an earlier one is still playing.
        /// </summary>
        private void Playlock()
        {
            if (!bplace.IsPlaying)
            {
                bplace = Game1.soundBank.GetCue("dipon");
                bplace.Play();
            }
        }

        /// <summary>
        /// Called from ColorChckOrig after each scored clear. Playclear and PlayFall share the
        /// lclear field, so it holds whichever cue was started last.
        /// </summary>
        private void Playclear()
        {
            lclear = Game1.soundBank.GetCue("gongclear");
            lclear.Play();
        }
        private void PlayFall()
        {
            lclear = Game1.soundBank.GetCue("DrumFall");
            lclear.Play();
        }

        /// <summary>
        /// Draws the score, level, combo-roll, auto-roll and next-piece strings in a column. When a
        /// combo is running it also draws the combo count and the timing bar, all within one
        /// Begin/End pair.
        /// </summary>
        private void DrawFontsFull(GameTime gameTime)
        {
            string display1 = "";
            Vector2 displaypos = new Vector2(100, 75);
            // Player one's gamepad state is read once and passed to each board function that
            // builds a string.
            GamePadState gps = GamePad.GetState(PlayerIndex.One);

            // This is the XNA 3.x Begin form. SaveStateMode.SaveState restores the device state at
            // End so that later draws are not affected.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            display1 = ScoreBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(spriteFont, display1, displaypos, Color.WhiteSmoke);
            display1 = LevelBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            // Only the score uses spriteFont. The rows below it use titleFont and are placed 30
            // pixels apart, under the score at y 75.
            spriteBatch.DrawString(titleFont, display1, new Vector2(displaypos.X, displaypos.Y + 30), Color.WhiteSmoke);
            display1 = ComboRollBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(titleFont, display1, new Vector2(displaypos.X, displaypos.Y + 60), Color.WhiteSmoke);
            display1 = AutoRollBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(titleFont, display1, new Vector2(displaypos.X, displaypos.Y + 90), Color.WhiteSmoke);
            display1 = NextBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            // The next-piece line sits at a fixed y of 240 instead of following the spacing above.
            spriteBatch.DrawString(titleFont, display1, new Vector2(displaypos.X, 240), Color.WhiteSmoke);
            if (combo > 1)
            {
                ComboPlaq(gameTime);
                display1 = ComboBoard(gps);
                TitleSafeRegion2(display1, spriteFont);
                // The origin treats each character as one unitWidth wide, so the text is centred
                // on the position by estimate. A 4-character string gets an origin of 2 ×
                // unitWidth, raised by one unitHeight.
                spriteBatch.DrawString(titleFont, display1, new Vector2(gridEgrid[4, 0].X + 0.25f * unitWidth, gridNgrid[11, 2].Y), Color.Red, 0, new Vector2(display1.Length * unitWidth / 2f, unitHeight), 1.0f, SpriteEffects.None, 0);
                // ComboTime supplies the source rectangle, and the bar is drawn rotated by a
                // quarter turn about unitCenter. levelcol is indexed by cnlevel - 1, so cnlevel
                // must be at least 1.
                spriteBatch.Draw(ComboBar, new Vector2(gridEgrid[2, 0].X, gridNgrid[11, 1].Y), ComboTime(gameTime), levelcol[cnlevel - 1], MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
                display1 = "new";
            }
            spriteBatch.End();
        }
        
        /// <summary>
        /// Older layout of the same HUD: every string uses spriteFont, at x 130 with 24-pixel
        /// spacing. The combo section is the same as in DrawFontsFull.
        /// </summary>
        private void DrawFontsFullOriginal(GameTime gameTime)
        {
            string display1 = "";
            Vector2 displaypos = new Vector2(130, 75);
            GamePadState gps = GamePad.GetState(PlayerIndex.One);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            display1 = ScoreBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(spriteFont, display1, displaypos, Color.WhiteSmoke);
            display1 = LevelBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            // display1 is not changed between this draw and the next, so the level string appears
            // at both +24 and +48.
            spriteBatch.DrawString(spriteFont, display1, new Vector2(displaypos.X, displaypos.Y + 24), Color.WhiteSmoke);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(spriteFont, display1, new Vector2(displaypos.X, displaypos.Y + 48), Color.WhiteSmoke);
            display1 = ComboRollBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(spriteFont, display1, new Vector2(displaypos.X, displaypos.Y + 72), Color.WhiteSmoke);
            display1 = AutoRollBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(spriteFont, display1, new Vector2(displaypos.X, displaypos.Y + 96), Color.WhiteSmoke);
            display1 = NextBoard(gps);
            TitleSafeRegion2(display1, spriteFont);
            spriteBatch.DrawString(spriteFont, display1, new Vector2(displaypos.X, 240), Color.WhiteSmoke);
            if (combo > 1)
            {
                ComboPlaq(gameTime);
                display1 = ComboBoard(gps);
                TitleSafeRegion2(display1, spriteFont);
                spriteBatch.DrawString(titleFont, display1, new Vector2(gridEgrid[4, 0].X + 0.25f * unitWidth, gridNgrid[11, 2].Y), Color.Red, 0, new Vector2(display1.Length * unitWidth / 2f, unitHeight), 1.0f, SpriteEffects.None, 0);
                spriteBatch.Draw(ComboBar, new Vector2(gridEgrid[2, 0].X, gridNgrid[11, 1].Y), ComboTime(gameTime), levelcol[cnlevel - 1], MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
                display1 = "new";
            }
            spriteBatch.End();
        }

    }
}
