/*
 * Finds runs of three matching block styles on a 10-column, 24-row working board built from the
 * gridN and center arrays. It clears them by setting style 24 and emptying the cell, writes the
 * board back, and adds score and combo time. Both clearing routines wait until RingTimer reaches
 * six frame times, stop at the first seed run in a scan from row 23 down, and end by asking
 * ValidScan and ValidGridFall whether to raise gridfall. ColorChck marks a whole connected group
 * before clearing it, while ColorChckORG2 clears in place as it crosses each run. Vertical windows
 * are judged by VerticalCScan and NxtVertCScan, where style 18 acts as a wildcard for one other
 * style.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region XNA Stuff
        /// <summary>
        /// Runs at most one match search per call, gated by RingTimer. A seed run is grown by
        /// alternating vertical and horizontal passes, and every covered cell is marked in blkbfr.
        /// Marked cells then become style 24 and not full, and the board is written back. combo
        /// only affects scoring and gridpos only picks which bcontz counter rises. gameTime drives
        /// the timer and is passed on to ValidGridFall.
        /// </summary>
        private void ColorChck(int combo, int gridpos, GameTime gameTime)
        {
            //Determine elapsed time, used as factor for pulses on the board (check for clear or matches)
            float elapsed = gameTime.ElapsedGameTime.Milliseconds;

            // newchck means a group was found and the board must be written back. fulspc is raised
            // once a seed has been handled and is part of the vertical seed condition.
            bool newchck, fulspc;
            newchck = false;
            fulspc = false;
            float RingCheck; 
            // The scan threshold is six times the current frame time. At a steady 16 ms frame
            // RingCheck is 96. Starting from 0, RingTimer reads 16, 32, 48, 64, 80 and then 96
            // after six skipping calls, and the seventh call scans. With a zero frame time the
            // threshold is 0, so a RingTimer of zero or more scans on every call.
            RingCheck = elapsed * 6;

            // Working board indexed [column, row]. Only columns 1 to 10 are copied; columns 0 and
            // 11 stay false with style 0 as padding, so cc-1 and cc+1 never leave the array. Rows
            // 0 to 11 come from gridN and rows 12 to 23 from center, so one vertical run can span
            // both grids.
            bool[,] block = new bool[12, 24];
            int[,] sty = new int[12, 24];
            for (int ii = 1; ii <= 10; ii++)
            {
                for (int jj = 0; jj <= 11; jj++)
                {
                    block[ii, jj] = gridNfull[ii, jj];
                    sty[ii, jj] = gridNstyle[ii, jj];

                    block[ii, jj+12] = centerfull[ii, jj];
                    sty[ii, jj+12] = centerstyle[ii, jj];
                }
            }
            // blkbfr marks the cells chosen for clearing during this call. Nothing in sty changes
            // until the whole group has been grown, so every scan below still reads the original
            // styles.
            bool[,] blkbfr = new bool[12, 24];
            // colbypass picks the kind of growth pass. True runs a vertical pass over the
            // horizontal box, and false runs a horizontal pass over the vertical box.
            bool colbypass = false;
            int b = 0;
            // There are two bounding boxes. btp/bst are the lowest and highest columns and blk/bpk
            // the lowest and highest rows reached by horizontal windows; btl/bsl and btd/bsd do
            // the same for vertical windows. Each starts inverted, low above high, so the first
            // window sets it, and a box that is still inverted counts as empty.
            int bst, btp, bpk, blk, bsd, btd, bsl, btl;

            int jj2 = 0;
            int ii2 = 0;


            // gotone records whether the box just grown still holds a cell that NxtHzCScan
            // accepts. When a pass leaves it false, growth stops.
            bool gotone = false;
            bst = 1;
            btp = 10;
            bpk = 0;
            blk = 22;
            bsd = 0;
            btd = 22;
            bsl = 1;
            btl = 10;

          
                
                //Needed to be in this order to get the right check
                colorscrcnt = 0;
                colorscan = false;
                // colorscrcnt counts seed windows, and rncnt counts the seed windows plus every
                // window added by growth. Both start at zero on every call, so a call that skips
                // the scan scores nothing.
                int rncnt = 0;
                // Scan only once RingTimer has caught up with RingCheck. Otherwise the else branch
                // adds this frame's time and raises InChck.
                if (RingTimer >= RingCheck)
                {
                    RingTimer = 0;
                    InChck = false;
                    // Rows are visited from index 23 down to 0 and, within a row, columns 1 to 10.
                    // The first seed found ends the search, so at most one group is cleared per
                    // call.
                    for (jj2 = 23; jj2 >= 0; jj2--)
                    {
                        for (ii2 = 1; ii2 <= 10; ii2++)
                        {
                            //-----------------------------------------------------------------------------------
                            //Horizontal left-center match in game grid
                            if ((ii2 <= 8 && (HorzCScan(sty, ii2, jj2, 2))) == true)
                            {
                                //we got one thats what we're looking for...
                                int ba1;
                                // Horizontal seed: every window start from ii2 to 8 in this row is
                                // tried, and gaps do not stop the loop, so two separate runs in
                                // one row are both taken. The cap of 8 keeps ba1+2 at column 10.
                                // For example, hits at starts 2, 3 and 4 give colorscrcnt 3, mark
                                // columns 2 to 6, and set btp 2, bst 6 and blk and bpk to jj2.
                                for (ba1 = ii2; ba1 <= 8; ba1++)
                                {
                                    if (HorzCScan(sty, ba1, jj2, 2) == true)
                                    {
                                        // colorscrcnt is a field. It is read again after the scan,
                                        // when the score is computed.
                                        colorscrcnt = colorscrcnt + 1;
                                        blkbfr[ba1, jj2] = true;
                                        blkbfr[ba1 + 1, jj2] = true;
                                        blkbfr[ba1 + 2, jj2] = true;
                                        // The horizontal box is stretched to cover ba1 to ba1+2.
                                        // All seed windows lie in row jj2, so blk and bpk both
                                        // settle on it.
                                        if ((ba1+2) > bst)
                                        {
                                            bst = ba1+2;
                                        }
                                        if (ba1 < btp)
                                        {
                                            btp = ba1;
                                        }
                                        if (jj2 < blk)
                                        {
                                            blk = jj2;
                                        }
                                        if (jj2 > bpk)
                                        {
                                            bpk = jj2;
                                        }
                                    }
                                }
                                // The seed windows enter rncnt here, and the score later adds
                                // colorscrcnt again, so each seed window weighs twice in the
                                // points.
                                rncnt = rncnt + colorscrcnt;
                                // Growth starts with a vertical pass because only the horizontal
                                // box is set at this point.
                                colbypass = true;
                                int ba2;
                                // Each turn grows one box from the other and then flips colbypass.
                                // The loop ends when gotone is false, or after 230 turns at most.
                                for (ba2 = 0; ba2 <= 229; ba2++)
                                {
                                    if (colbypass == true)
                                    {
                                        //we know whats up great!
                                        //Now we go and get the rest, Vert scan...
                                        b = 0;
                                        // Vertical pass: every cell of the horizontal box is
                                        // tested for a vertical window centred on it and for
                                        // vertical runs walking both ways from it. b counts only
                                        // the windows that add at least one unmarked cell.
                                        int cc, rr;
                                        // Columns btp to bst and rows bpk down to blk come from
                                        // the last horizontal box. An inverted box makes these
                                        // loops run zero times.
                                        for (cc = btp; cc <= bst; cc++)
                                        {
                                            for (rr = bpk; rr >= blk; rr--)
                                            {
                                                // Centre window on rows rr-1 to rr+1. The 1 < rr <
                                                // 22 guard keeps both neighbours inside rows 0 to
                                                // 22.
                                                if (rr < 22 && rr > 1 && (VerticalCScan(sty, cc, rr, 1)) == true)
                                                {
                                                    // A window whose three cells are all marked adds
                                                    // nothing and is not counted, so a later pass over
                                                    // the same area does not inflate b. A window that
                                                    // shares only some cells with marked ones is
                                                    // counted.
                                                    if ((blkbfr[cc, rr - 1] != true) || (blkbfr[cc, rr] != true) || (blkbfr[cc, rr + 1] != true))
                                                    {
                                                        //seems as though we got a block to add here...
                                                        b = b + 1;
                                                        blkbfr[cc, rr - 1] = true;
                                                        blkbfr[cc, rr] = true;
                                                        blkbfr[cc, rr + 1] = true;
                                                        if (rr > bsd)
                                                        {
                                                            //might as well do this while we're in here...
                                                            bsd = rr;
                                                        }
                                                        if ((rr-2) < btd)
                                                        {
                                                            btd = (rr-2);
                                                        }
                                                        if (cc < btl)
                                                        {
                                                            btl = cc;
                                                        }
                                                        if (cc > bsl)
                                                        {
                                                            bsl = cc;
                                                        }

                                                    }
                                                }

                                                // The walks start from every cell in the box,
                                                // whether or not the centre test matched there. This
                                                // one moves to lower row indices, reading windows
                                                // dd, dd-1, dd-2, and ends at the first window that
                                                // does not match.
                                                if (rr > 1)
                                                {
                                                    // Stopping at dd = 2 keeps dd-2 at row 0 or above.
                                                    // dd starts at rr itself, so the window ending at rr
                                                    // is tested even when the centre window already
                                                    // matched.
                                                    for (int dd = rr; dd >= 2; dd--) //seperate search counter
                                                    {
                                                        if ((VerticalCScan(sty, cc, dd, 0)) == true)
                                                        {
                                                            if ((blkbfr[cc, dd] != true) || (blkbfr[cc, dd - 1] != true) || (blkbfr[cc, dd - 2] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[cc, dd] = true;
                                                                blkbfr[cc, dd - 1] = true;
                                                                blkbfr[cc, dd - 2] = true;
                                                                if ((dd) > bsd)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bsd = dd;
                                                                }
                                                                if ((dd - 2) < btd)
                                                                {
                                                                    btd = (dd-2);
                                                                }
                                                                if (cc < btl)
                                                                {
                                                                    btl = cc;
                                                                }
                                                                if (cc > bsl)
                                                                {
                                                                    bsl = cc;
                                                                }

                                                            }

                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }

                                                // This walk moves to higher row indices with windows
                                                // dd to dd+2. Stopping at 20 keeps dd+2 at row 22,
                                                // so vertical growth never reads row 23.
                                                if (rr < 21)
                                                {
                                                    for (int dd = rr; dd <= 20; dd++) //seperate search counter
                                                    {
                                                        if ((VerticalCScan(sty, cc, dd, 2)) == true)
                                                        {
                                                            if ((blkbfr[cc, dd] != true) || (blkbfr[cc, dd + 1] != true) || (blkbfr[cc, dd + 2] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[cc, dd] = true;
                                                                blkbfr[cc, dd + 1] = true;
                                                                blkbfr[cc, dd + 2] = true;
                                                                if ((dd + 2) > bsd)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bsd = (dd + 2);
                                                                }
                                                                if (dd < btd)
                                                                {
                                                                    btd = dd;
                                                                }
                                                                if (cc < btl)
                                                                {
                                                                    btl = cc;
                                                                }
                                                                if (cc > bsl)
                                                                {
                                                                    bsl = cc;
                                                                }

                                                            }

                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        //Reset counters*******************************
                                        bst = 1;
                                        // The horizontal box is emptied once it has been used. The
                                        // next horizontal pass therefore rebuilds it only from
                                        // cells reached out of the new vertical box.
                                        btp = 10;
                                        bpk = 0;
                                        blk = 22;
                                        // b is added even when it is zero, so rncnt ends as the
                                        // seed windows plus every counted growth window.
                                        rncnt = rncnt + b;
                                        gotone = false;
                                        // An inverted vertical box means this pass added nothing,
                                        // so growth stops. Otherwise each cell of the box is
                                        // handed to NxtHzCScan as (column, row), and the first hit
                                        // allows another turn.
                                        if ((btl > bsl || btd > bsd) == true)
                                        {
                                            gotone = false;
                                        }
                                        else
                                        {
                                            int i, j;
                                            // The inner break only leaves the row loop. The gotone
                                            // test after it also leaves the column loop.
                                            for (i = btl; i <= bsl; i++)
                                            {
                                                for (j = btd; j <= bsd; j++)
                                                {

                                                    if ((NxtHzCScan(sty, i, j)) == true)
                                                    {
                                                        gotone = true;
                                                        break;
                                                    }
                                                }
                                                if (gotone == true)
                                                {
                                                    break;
                                                }
                                            }

                                        }
                                    }//Else statement begin here**********************************************
                                    else
                                    {
                                        // Horizontal pass: the same steps as the vertical pass
                                        // with rows and columns swapped, run over the vertical box
                                        // just built. It grows the horizontal box for the next
                                        // vertical pass.
                                        b = 0;

                                        int xx;
                                        // Rows btd to bsd and columns btl to bsl come from the
                                        // vertical box. An inverted box skips the pass, and b
                                        // stays 0.
                                        for (xx = btd; xx <= bsd; xx++)
                                        {
                                            int yy;
                                            for (yy = btl; yy <= bsl; yy++)
                                            {
                                                // Centre window on columns yy-1 to yy+1. The 1 < yy
                                                // < 10 guard keeps both neighbours within columns 1
                                                // to 10, so the padding columns are never read.
                                                if (yy < 10 && yy > 1 && (HorzCScan(sty, yy, xx, 1)) == true)
                                                {
                                                    // Same rule as in the vertical pass: only a window
                                                    // holding an unmarked cell is counted and stretches
                                                    // the horizontal box.
                                                    if ((blkbfr[yy - 1, xx] != true) || (blkbfr[yy, xx] != true) || (blkbfr[yy + 1, xx] != true))
                                                    {
                                                        //seems as though we got a block to add here...
                                                        b = b + 1;
                                                        blkbfr[yy - 1, xx] = true;
                                                        blkbfr[yy, xx] = true;
                                                        blkbfr[yy + 1, xx] = true;
                                                        if ((yy + 1) > bst)
                                                        {
                                                            //might as well do this while we're in here...
                                                            bst = yy + 1;
                                                        }
                                                        if ((yy-1) < btp)
                                                        {
                                                            btp = yy-1;
                                                        }
                                                        if (xx > bpk)
                                                        {
                                                            bpk = xx;
                                                        }
                                                        if (xx < blk)
                                                        {
                                                            blk = xx;
                                                        }

                                                    }

                                                }

                                                // yy > 2 gives the left walk at least one start. Its
                                                // last start, dd = 3, reads columns 3, 2 and 1, and
                                                // the walk ends at the first miss.
                                                if (yy > 2)
                                                {
                                                    for (int dd = yy; dd >= 3; dd--) //seperate search counter
                                                    {
                                                        if ((HorzCScan(sty, dd, xx, 0)) == true)
                                                        {
                                                            if ((blkbfr[dd, xx] != true) || (blkbfr[dd - 1, xx] != true) || (blkbfr[dd - 2, xx] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[dd, xx] = true;
                                                                blkbfr[dd - 1, xx] = true;
                                                                blkbfr[dd - 2, xx] = true;
                                                                if ((dd) > bst)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bst = dd;
                                                                }
                                                                if ((dd - 2) < btp)
                                                                {
                                                                    btp = (dd-2);
                                                                }
                                                                if (xx > bpk)
                                                                {
                                                                    bpk = xx;
                                                                }
                                                                if (xx < blk)
                                                                {
                                                                    blk = xx;
                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }


                                                // yy < 9 gives the right walk at least one start.
                                                // Its last start, dd = 8, reads columns 8 to 10.
                                                if (yy < 9)
                                                {
                                                    for (int dd = yy; dd <= 8; dd++) //seperate search counter
                                                    {
                                                        if ((HorzCScan(sty, dd, xx, 2)) == true)
                                                        {
                                                            if ((blkbfr[dd, xx] != true) || (blkbfr[dd + 1, xx] != true) || (blkbfr[dd + 2, xx] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[dd, xx] = true;
                                                                blkbfr[dd + 1, xx] = true;
                                                                blkbfr[dd + 2, xx] = true;
                                                                if ((dd + 2) > bst)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bst = (dd + 2);
                                                                }
                                                                if (dd < btp)
                                                                {
                                                                    btp = dd;
                                                                }
                                                                if (xx > bpk)
                                                                {
                                                                    bpk = xx;
                                                                }
                                                                if (xx < blk)
                                                                {
                                                                    blk = xx;
                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        rncnt = rncnt + b;
                                        // The vertical box is emptied after use, mirroring the
                                        // reset after the vertical pass.
                                        btl = 10;
                                        bsl = 1;
                                        bsd = 0;
                                        btd = 22;
                                        gotone = false;
                                        // The box is walked by row i and column j, and NxtHzCScan
                                        // still receives (column, row), so its argument order
                                        // matches the vertical-pass check.
                                        if ((blk > bpk || btp > bst) == true)
                                        {
                                            gotone = false;
                                        }
                                        else
                                        {
                                            int i, j;
                                            for (i = blk; i <= bpk; i++)
                                            {
                                                for (j = btp; j <= bst; j++)
                                                {

                                                    if ((NxtHzCScan(sty, j, i)) == true)
                                                    {
                                                        gotone = true;
                                                        break;
                                                    }
                                                }
                                                if (gotone == true)
                                                {
                                                    break;
                                                }
                                            }

                                        }
                                    }//End Else statement**********************************************
                                    // Flipping after each pass makes vertical and horizontal
                                    // passes alternate for as long as gotone stays true.
                                    if (colbypass == true)
                                    {
                                        colbypass = false;
                                    }
                                    else
                                    {
                                        colbypass = true;
                                    }
                                    // A box with no NxtHzCScan hit ends growth, even if the other
                                    // direction could still have found windows.
                                    if (gotone == false)
                                    {
                                        break;
                                    }


                                }
                                // newchck makes the code after the column loop write back and stop
                                // the row loop. The break leaves the column loop at once.
                                colorscan = true;
                                newchck = true;
                                fulspc = true;
                                break;
                            }//End of Horiz if stmt**********************************************
                            else if (jj2 >= 2 && (VerticalCScan(sty, ii2, jj2, 0)) == true && fulspc == false)
                            {
                                //We got a vertical match here...
                                int ba1;
                                // Vertical seed, tried only when the cell starts no horizontal
                                // seed. Window starts from jj2 down to 2 are all tried, gaps
                                // included, and each hit marks rows ba1-2 to ba1 in column ii2.
                                // For example, hits at 9 and 8 give colorscrcnt 2, mark rows 6 to
                                // 9, set btd 6 and bsd 9, and set btl and bsl to ii2.
                                for (ba1 = jj2; ba1 >= 2; ba1--)
                                {
                                    if ((VerticalCScan(sty, ii2, ba1, 0)) == true)
                                    {
                                        colorscrcnt = colorscrcnt + 1;
                                        blkbfr[ii2, ba1] = true;
                                        blkbfr[ii2, ba1 - 1] = true;
                                        blkbfr[ii2, ba1 - 2] = true;
                                        if (ba1 > bsd)
                                        {
                                            bsd = ba1;
                                        }
                                        if ((ba1 - 2) < btd)
                                        {
                                            btd = (ba1-2);
                                        }
                                        if (ii2 < btl)
                                        {
                                            btl = ii2;
                                        }
                                        if (ii2 > bsl)
                                        {
                                            bsl = ii2;
                                        }
                                    }
                                }
                                rncnt = rncnt + colorscrcnt;
                                // Growth again starts with colbypass true, but the horizontal box
                                // is still inverted (btp 10, bst 1). The first vertical pass reads
                                // nothing and b stays 0. Its gotone check over the vertical seed
                                // box decides whether a horizontal pass follows.
                                colbypass = true;
                                int ba2;
                                // Same 230-turn cap and alternation as in the horizontal-seed
                                // branch.
                                for (ba2 = 0; ba2 <= 229; ba2++)
                                {
                                    if (colbypass == true)
                                    {
                                        //Now we go and get the rest, Vert scan...
                                        b = 0;
                                        int cc, rr;
                                        // Same centre, lower and higher vertical tests as in the
                                        // horizontal-seed branch, with the same row guards, run
                                        // over whatever horizontal box the previous pass built.
                                        for (cc = btp; cc <= bst; cc++)
                                        {
                                            for (rr = bpk; rr >= blk; rr--)
                                            {
                                                // Window rows rr-1 to rr+1 stay within 0 to 22
                                                // thanks to the guard.
                                                if (rr < 22 && rr > 1 && (VerticalCScan(sty, cc, rr, 1)) == true)
                                                {
                                                    if ((blkbfr[cc, rr - 1] != true) || (blkbfr[cc, rr] != true) || (blkbfr[cc, rr + 1] != true))
                                                    {
                                                        //seems as though we got a block to add here...
                                                        b = b + 1;
                                                        blkbfr[cc, rr - 1] = true;
                                                        blkbfr[cc, rr] = true;
                                                        blkbfr[cc, rr + 1] = true;
                                                        if (rr > bsd)
                                                        {
                                                            //might as well do this while we're in here...
                                                            bsd = rr;
                                                        }
                                                        if ((rr - 2) < btd)
                                                        {
                                                            btd = (rr - 2);
                                                        }
                                                        if (cc < btl)
                                                        {
                                                            btl = cc;
                                                        }
                                                        if (cc > bsl)
                                                        {
                                                            bsl = cc;
                                                        }
                                                    }

                                                }

                                                if (rr > 1)
                                                {
                                                    for (int dd = rr; dd >= 2; dd--)
                                                    {
                                                        if ((VerticalCScan(sty, cc, dd, 0)) == true)
                                                        {
                                                            if ((blkbfr[cc, dd] != true) || (blkbfr[cc, dd - 1] != true) || (blkbfr[cc, dd - 2] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[cc, dd] = true;
                                                                blkbfr[cc, dd - 1] = true;
                                                                blkbfr[cc, dd - 2] = true;
                                                                if ((dd) > bsd)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bsd = dd;
                                                                }
                                                                if ((dd - 2) < btd)
                                                                {
                                                                    btd = (dd - 2);
                                                                }
                                                                if (cc < btl)
                                                                {
                                                                    btl = cc;
                                                                }
                                                                if (cc > bsl)
                                                                {
                                                                    bsl = cc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                                if (rr < 21)
                                                {
                                                    for (int dd = rr; dd <= 20; dd++)
                                                    {
                                                        if ((VerticalCScan(sty, cc, dd, 2)) == true)
                                                        {
                                                            if ((blkbfr[cc, dd] != true) || (blkbfr[cc, dd + 1] != true) || (blkbfr[cc, dd + 2] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[cc, dd] = true;
                                                                blkbfr[cc, dd + 1] = true;
                                                                blkbfr[cc, dd + 2] = true;
                                                                if ((dd + 2) > bsd)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bsd = (dd + 2);
                                                                }

                                                                if (dd < btd)
                                                                {
                                                                    btd = dd;
                                                                }
                                                                if (cc < btl)
                                                                {
                                                                    btl = cc;
                                                                }
                                                                if (cc > bsl)
                                                                {
                                                                    bsl = cc;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }


                                            }

                                        }
                                        //Reset counters*******************************
                                        bst = 1;
                                        btp = 10;
                                        bpk = 0;
                                        blk = 22;
                                        rncnt = rncnt + b;
                                        gotone = false;
                                        // An empty vertical box ends growth. Otherwise the first
                                        // NxtHzCScan hit inside it, passed as (column, row),
                                        // allows a horizontal pass.
                                        if ((btl > bsl || btd > bsd) == true)
                                        {
                                            gotone = false;
                                        }
                                        else
                                        {
                                            int i, j;
                                            for (i = btl; i <= bsl; i++)
                                            {
                                                for (j = btd; j <= bsd; j++)
                                                {

                                                    if ((NxtHzCScan(sty, i, j)) == true)
                                                    {
                                                        gotone = true;
                                                        break;
                                                    }
                                                }
                                                if (gotone == true)
                                                {
                                                    break;
                                                }
                                            }

                                        }

                                    }
                                    else
                                    {

                                        //Else Statement**********************************
                                        b = 0;

                                        int xx;
                                        // Horizontal pass over the vertical box with the same
                                        // column guards as above, so only columns 1 to 10 are
                                        // read.
                                        for (xx = btd; xx <= bsd; xx++)
                                        {
                                            int yy;
                                            for (yy = btl; yy <= bsl; yy++)
                                            {
                                                if (yy < 10 && yy > 1 && (HorzCScan(sty, yy, xx, 1)) == true)
                                                {
                                                    if ((blkbfr[yy - 1, xx] != true) || (blkbfr[yy, xx] != true) || (blkbfr[yy + 1, xx] != true))
                                                    {
                                                        //seems as though we got a block to add here...
                                                        b = b + 1;
                                                        blkbfr[yy - 1, xx] = true;
                                                        blkbfr[yy, xx] = true;
                                                        blkbfr[yy + 1, xx] = true;
                                                        if ((yy + 1) > bst)
                                                        {
                                                            //might as well do this while we're in here...
                                                            bst = yy + 1;
                                                        }
                                                        if ((yy - 1) < btp)
                                                        {
                                                            btp = yy - 1;
                                                        }
                                                        if (xx > bpk)
                                                        {
                                                            bpk = xx;
                                                        }
                                                        if (xx < blk)
                                                        {
                                                            blk = xx;
                                                        }

                                                    }

                                                }

                                                if (yy > 2)
                                                {
                                                    for (int dd = yy; dd >= 3; dd--) //seperate search counter
                                                    {
                                                        if ((HorzCScan(sty, dd, xx, 0)) == true)
                                                        {
                                                            if ((blkbfr[dd, xx] != true) || (blkbfr[dd - 1, xx] != true) || (blkbfr[dd - 2, xx] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[dd, xx] = true;
                                                                blkbfr[dd - 1, xx] = true;
                                                                blkbfr[dd - 2, xx] = true;
                                                                if ((dd) > bst)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bst = dd;
                                                                }
                                                                if ((dd - 2) < btp)
                                                                {
                                                                    btp = (dd - 2);
                                                                }
                                                                if (xx > bpk)
                                                                {
                                                                    bpk = xx;
                                                                }
                                                                if (xx < blk)
                                                                {
                                                                    blk = xx;
                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }


                                                if (yy < 9)
                                                {
                                                    for (int dd = yy; dd <= 8; dd++) //seperate search counter
                                                    {
                                                        if ((HorzCScan(sty, dd, xx, 2)) == true)
                                                        {
                                                            if ((blkbfr[dd, xx] != true) || (blkbfr[dd + 1, xx] != true) || (blkbfr[dd + 2, xx] != true))
                                                            {
                                                                //seems as though we got a block to add here...
                                                                b = b + 1;
                                                                blkbfr[dd, xx] = true;
                                                                blkbfr[dd + 1, xx] = true;
                                                                blkbfr[dd + 2, xx] = true;
                                                                if ((dd + 2) > bst)
                                                                {
                                                                    //might as well do this while we're in here...
                                                                    bst = (dd + 2);
                                                                }
                                                                if (dd < btp)
                                                                {
                                                                    btp = dd;
                                                                }
                                                                if (xx > bpk)
                                                                {
                                                                    bpk = xx;
                                                                }
                                                                if (xx < blk)
                                                                {
                                                                    blk = xx;
                                                                }

                                                            }
                                                        }
                                                        else
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }

                                            }
                                        }
                                        rncnt = rncnt + b;
                                        btl = 10;
                                        bsl = 1;
                                        bsd = 0;
                                        btd = 22;
                                        gotone = false;
                                        // Here rows run from blk to bpk and columns from btp to
                                        // bst, and NxtHzCScan gets (column, row).
                                        if ((blk > bpk || btp > bst) == true)
                                        {
                                            gotone = false;
                                        }
                                        else
                                        {
                                            int i, j;
                                            for (i = blk; i <= bpk; i++)
                                            {
                                                for (j = btp; j <= bst; j++)
                                                {

                                                    if ((NxtHzCScan(sty, j, i)) == true)
                                                    {
                                                        gotone = true;
                                                        break;
                                                    }
                                                }
                                                if (gotone == true)
                                                {
                                                    break;
                                                }
                                            }

                                        }
                                    } //End of Else-statement*************************************

                                    // Alternation and the gotone stop work exactly as in the
                                    // horizontal-seed branch.
                                    if (colbypass == true)
                                    {
                                        colbypass = false;
                                    }
                                    else
                                    {
                                        colbypass = true;
                                    }

                                    if (gotone == false)
                                    {
                                        break;
                                    }
                                }
                                // Both seed branches finish with the same flags, so the write-back
                                // below runs the same way for either.
                                colorscan = true;
                                newchck = true;
                                fulspc = true;
                                break;
                            }
                        }
                        //Now that we have our results update the block array to reflect!!!
                        if (newchck == true)
                        {
                            int cc, rr;
                            // Every marked cell becomes style 24 and not full, and its mark is
                            // cleared. Style 24 is above 18, so VerticalCScan rejects any window
                            // that still contains such a cell.
                            for (cc = 1; cc <= 10; cc++)
                            {
                                for (rr = 0; rr <= 23; rr++)
                                {
                                    if (blkbfr[cc, rr] == true)
                                    {
                                        sty[cc, rr] = 24;
                                        block[cc, rr] = false;
                                        blkbfr[cc, rr] = false;
                                    }
                                }
                            }
                            // Rows 0 to 11 go back to gridN and rows 12 to 23 to center, undoing
                            // the split made at the copy. Only columns 1 to 10 are written.
                            for (cc = 1; cc <= 10; cc++)
                            {
                                for (rr = 0; rr <= 11; rr++)
                                {
                                    gridNfull[cc, rr] = block[cc, rr];
                                    gridNstyle[cc, rr] = sty[cc, rr];
                                    centerfull[cc, rr] = block[cc, rr + 12];
                                    centerstyle[cc, rr] = sty[cc, rr + 12];
                                }
                            }
                            // Leaves the row loop after the first group, so any other group waits
                            // for a later scan.
                            break;
                        }
                    }
                }
                else //Check on RingCheck real quick
                {
                    // Time accumulates only on calls that skip the scan. A scanning call resets
                    // RingTimer to 0 rather than subtracting the threshold.
                    RingTimer = RingTimer + elapsed;
                    InChck = true;
                }

                // Scoring needs a seed found in this call. rncnt already includes the seed count
                // colorscrcnt.
                if (colorscan == true && rncnt != 0)
                {
                    // gridpos picks which bcontz counter rises. A value outside 0 to 3 raises
                    // none.
                    if (gridpos == 0)
                    {
                        bcontz0 += 1; //hit bottom of grid (live)
                    }
                    else if (gridpos == 1)
                    {
                        bcontz1 += 1; //hit bottom of grid
                    }
                    else if (gridpos == 2)
                    {
                        bcontz2 += 1; //hit a block below
                    }
                    else if (gridpos == 3)
                    {
                        bcontz3 += 1; //hit a block below (live)
                    }

                    // Easy mode: score grows by combo × cnlevel × 10 × (colorscrcnt + rncnt) in
                    // ulong arithmetic. With combo 2, cnlevel 3, one seed window and no growth
                    // windows, rncnt is 1 and the gain is 2 × 3 × 10 × 2 = 120. comboTime then
                    // gains 2 × 500 = 1000 because combo is above 1, capped at 15000, and
                    // CallRotTime is set to 30000.
                    if (EasyMode == true)
                    {
                        //score here...
                        score = score + ((ulong)combo * (ulong)cnlevel * 10 * ((ulong)colorscrcnt + (ulong)rncnt));
                        if (combo > 1) //Fall points from combos
                        {
                            comboTime = comboTime + (colorscrcnt + rncnt) * 500;
                        }
                        if (comboTime > 15000)
                        {
                            comboTime = 15000;
                        }

                        CallRotTime = 30000;
                    }
                    else
                    {
                        // Otherwise the multiplier is 20, and comboTime gains 1000 per counted
                        // window, capped at 10000. The same example gives 240 points and 2000
                        // comboTime.
                        score = score + ((ulong)combo * (ulong)cnlevel * 20 
                            * ((ulong)colorscrcnt + (ulong)rncnt));
                        if (combo > 1) //combo adds to level difficulty...ish..
                        {
                            comboTime = comboTime + (colorscrcnt + rncnt) * 1000;
                        }
                        if (comboTime > 10000)
                        {
                            comboTime = 10000;
                        }

                        CallRotTime = 30000;

                    }

                    // Playclear runs once per scoring clear, however many windows were counted.
                    Playclear();
                }
                // ValidScan reads the board after clearing. A true result sets colorscan even when
                // nothing was cleared this call, which holds off the gridfall check below.
                if (ValidScan(sty) == true)
                {
                    //Is there another possible match?
                    colorscan = true;
                }
                // gridfall is raised only when no match is pending and neither moveleft nor
                // moveright is set. Because && short-circuits, ValidGridFall is only called once
                // those three conditions hold.
                if ((colorscan == false && moveleft == false && moveright == false) && (ValidGridFall(gamemode, gameTime) == true))
                {
                    gridfall = true;
                }
            
        }
        #endregion

        /// <summary>
        /// Same timer gate, board copy, scoring tail and gridfall decision as ColorChck, but cells
        /// are set to style 24 in sty at once instead of being marked first. Each seed is crossed
        /// two levels deep: every cell of the seed run is searched for runs across it, and every
        /// cell of those runs for runs across again. pk1 counts the crossing windows and
        /// colorscrcnt the seed windows, and both drive the score.
        /// </summary>
        private void ColorChckORG2(int combo, int gridpos, GameTime gameTime)
        {
            //Determine elapsed time, used as factor for pulses on the board (check for clear or matches)
            float elapsed = gameTime.ElapsedGameTime.Milliseconds;

            bool newchck, fulspc;
            newchck = false;
            fulspc = false;
            float RingCheck;
            RingCheck = elapsed * 6;

            // Same [column, row] layout as in ColorChck: rows 0 to 11 come from gridN and 12 to 23
            // from center, with padding columns 0 and 11 left empty.
            bool[,] block = new bool[12, 24];
            int[,] sty = new int[12, 24];
            for (int ii = 1; ii <= 10; ii++)
            {
                for (int jj = 0; jj <= 11; jj++)
                {
                    block[ii, jj] = gridNfull[ii, jj];
                    sty[ii, jj] = gridNstyle[ii, jj];

                    block[ii, jj + 12] = centerfull[ii, jj];
                    sty[ii, jj + 12] = centerstyle[ii, jj];
                }
            }
            // lk1, tp1, ck1 and bm hold the lowest start row or column seen in the column or row
            // at hand, and 0 means not set yet. A true position of 0 therefore also reads as not
            // set and is overwritten by the next value. pk1 totals the crossing windows for
            // scoring.
            int bcnt, tp1, pk1, lk1, ck1, bm;
            // bcnt, tp1, ck1, bm and lk1 are reset before each search, while pk1 keeps growing
            // across the whole call.
            bcnt = 0;
            tp1 = 0;
            pk1 = 0;
            lk1 = 0;
            ck1 = 0;
            bm = 0;




            //Needed to be in this order to get the right check
            colorscrcnt = 0;
            colorscan = false;
            int rncnt = 0;
            // The threshold is again six frame times, and time accumulates only on skipping calls.
            if (RingTimer >= RingCheck)
            {
                RingTimer = 0;
                InChck = false;
                int jj, ii;
                // Same visiting order as ColorChck: row 23 down to 0, columns 1 to 10, ending
                // after the first seed.
                for (jj = 23; jj >= 0; jj--)
                {
                    for (ii = 1; ii <= 10; ii++)
                    {
                        //Horizontal left-center match in game grid
                        if ((ii <= 8 && (HorzCScan(sty, ii, jj, 2))) == true)
                        {
                            //we got one thats what we're looking for...
                            int ba1;
                            // Unlike ColorChck, the count stops at the first failing window, so
                            // only the contiguous run from ii is taken. Hits at 3 and 4 give
                            // colorscrcnt 2.
                            for (ba1 = ii; ba1 <= 8; ba1++)
                            {
                                if (HorzCScan(sty, ba1, jj, 2) == true)
                                {
                                    colorscrcnt = colorscrcnt + 1;
                                }
                                else {break;}
                            }
                            
                            // n windows cover n + 2 cells, so the loop visits ii to
                            // ii+1+colorscrcnt. With ii 3 and colorscrcnt 2, that is columns 3 to
                            // 6. The stop at window start 8 keeps the end at column 10 or below.
                            for (int cc = ii;cc <= ii+1+colorscrcnt; cc++)
                            {
                                // rncnt and lk1 are reset for each column, so they count only the
                                // vertical windows through that column.
                                rncnt = 0;
                                lk1 = 0;
                                // Three searches around row jj count the vertical windows in
                                // column cc: the centre window, a walk to lower rows and a walk to
                                // higher rows, each walk stopping at its first miss. lk1 ends as
                                // the lowest row at which a counted window starts.
                                if (jj < 22 && jj > 1 && VerticalCScan(sty, cc, jj, 1) == true)
                                {
                                    if (((jj - 1) < lk1) || (lk1 == 0))
                                    {
                                        lk1 = jj - 1;
                                    }
                                    rncnt = rncnt + 1;
                                }

                                // dd runs down to 2 so dd-2 stays at row 0 or above.
                                if (jj > 1)
                                {
                                    for (int dd = jj; dd >= 2; dd--) //seperate search counter
                                    {
                                        if (VerticalCScan(sty, cc, dd, 0) == true)
                                        {
                                            if (((dd - 2) < lk1) || (lk1 == 0))
                                            {
                                                lk1 = dd-2;
                                            }
                                            rncnt = rncnt + 1;
                                        }
                                        else {break;}
                                    }
                                }
                                // dd stops at 20 so dd+2 stays at row 22.
                                if (jj < 21)
                                {
                                    for (int dd = jj; dd <= 20; dd++) //seperate search counter
                                    {
                                        if (VerticalCScan(sty, cc, dd, 2) == true)
                                        {
                                            if ((dd < lk1) || (lk1 == 0))
                                            {
                                                lk1 = dd;
                                            }
                                            rncnt = rncnt + 1;
                                        }
                                        else {break;}
                                    }
                                }
                                // This clears the rows lk1 through lk1 + 1 + rncnt in column cc.
                                // Each of those rows is also searched for a horizontal run, which
                                // is cleared as well.
                                if (rncnt > 0)
                                {
                                    // Example: a five-cell vertical run on rows jj-2 to jj+2. The
                                    // centre window counts 1 and sets lk1 to jj-1. The lower walk
                                    // counts the window jj-2 to jj and moves lk1 to jj-2. The
                                    // higher walk counts jj to jj+2. That gives rncnt 3, and rows
                                    // jj-2 to jj+2 are cleared.
                                    for (int dd = lk1; dd <= (lk1 + (1 + rncnt)); dd++)
                                    {
                                        bcnt = 0;
                                        tp1 = 0;
                                        // Each cleared row is searched across column cc with the
                                        // same centre, left and right tests. tp1 and bcnt restart
                                        // for every row, and a run found spans tp1 to tp1+bcnt+1.
                                        if ((cc > 1 && cc < 10 && HorzCScan(sty, cc, dd, 1) == true))
                                        {
                                            if (((cc - 1) < tp1) || (tp1 == 0))
                                            {
                                                tp1 = cc-1;
                                            }
                                            bcnt = bcnt + 1;
                                        }
                                        // The left walk stops at column 3 so cd-2 reaches column 1
                                        // at most.
                                        if (cc > 2)
                                        {
                                            for (int cd = cc; cd >= 3; cd--)
                                            {
                                                if (HorzCScan(sty, cd, dd, 0) == true)
                                                {
                                                    if (((cd - 2) < tp1) || (tp1 == 0))
                                                    {
                                                        tp1 = cd - 2;
                                                    }
                                                    bcnt = bcnt + 1;
                                                }
                                                else {break;}
                                            }
                                        }
                                        // The right walk stops at column 8 so cd+2 reaches column
                                        // 10 at most.
                                        if (cc < 9)
                                        {
                                            for (int cd = cc; cd <= 8; cd++) //seperate search counter
                                            {
                                                if (HorzCScan(sty, cd, dd, 2) == true)
                                                {
                                                    if ((cd < tp1) || (tp1 == 0))
                                                    {
                                                        tp1 = cd;
                                                    }
                                                    bcnt = bcnt + 1;
                                                }
                                                else {break;}
                                            }
                                        }

                                        if (bcnt > 0)
                                        {
                                            // Cells go to style 24 immediately, so later searches
                                            // in this call see them as gone. VerticalCScan rejects
                                            // any window holding a 24, which keeps a cleared run
                                            // from being counted again from a later column.
                                            for (int hcnt = tp1; hcnt <= (tp1 + (bcnt + 1)); hcnt++)
                                            {
                                                sty[hcnt,dd] = 24;
                                                block[hcnt,dd] = false;
                                            }
                                            pk1 = pk1 + bcnt;
                                        }
                                        // The crossing cell itself is cleared even when no
                                        // horizontal run passes through it.
                                        sty[cc,dd] = 24;
                                        block[cc,dd] = false;
                                    }

                                }
                                // The seed cell in this column is cleared whether or not a
                                // vertical run crossed it, and pk1 takes this column's vertical
                                // count.
                                sty[cc,jj] = 24;
                                block[cc,jj] = false;
                                pk1 = pk1 + rncnt;

                            }
                            // The break leaves the column loop, and the write-back below then ends
                            // the row loop.
                            newchck = true;
                            colorscan = true;
                            fulspc = true;
                            break;
                        }

                        else if (jj >= 2 && (VerticalCScan(sty, ii, jj, 0)) == true && fulspc == false)
                        {
                            //We got a vertical match here...
                            
                            int superc;
                            // Vertical seed: contiguous windows are counted from jj towards row 2,
                            // stopping at the first miss. Hits at jj and jj-1 give colorscrcnt 2.
                            for (superc = jj; superc >= 2; superc--)
                            {
                                if ((VerticalCScan(sty, ii, superc, 0)) == true)
                                {
                                    colorscrcnt = colorscrcnt + 1;

                                }
                                else {break;}
                            }
                            // Visits the rows of the seed run, jj down to jj-colorscrcnt-1. With
                            // jj 10 and colorscrcnt 1, that is rows 10, 9 and 8. Each row is
                            // searched across column ii, with ck1 as the lowest column at which a
                            // counted window starts.
                            for (int dd = jj; dd >= (jj-colorscrcnt-1); dd--) //dd=YYVert counter
                            {
                                rncnt = 0;
                                ck1 = 0;
                                // 1 < ii < 10 keeps ii-1 and ii+1 within columns 1 to 10.
                                if (ii < 10 && ii > 1 && (HorzCScan(sty, ii, dd, 1)) == true)
                                {
                                    if (((ii - 1) < ck1) || (ck1 == 0))
                                    {
                                        ck1 = ii-1;
                                    }
                                    rncnt = rncnt + 1;
                                }
                                if (ii > 2)
                                {
                                    // This loop stops at column 3, so cc-2 reaches column 1 at
                                    // most.
                                    for (int cc = ii; cc >= 3; cc--) //seperate search counter
                                    {
                                        if ((HorzCScan(sty, cc, dd, 0)) == true)
                                        {
                                            if (((cc - 2) < ck1) || (ck1 == 0))
                                            {
                                                ck1 = cc-2;
                                            }
                                            rncnt = rncnt + 1;
                                        }
                                        else
                                        {
                                            break;
                                        }
                                    }
                                }
                                // The right walk stops at 8, so cc+2 stays at column 10.
                                if (ii < 9)
                                {
                                    for (int cc = ii; cc <= 8; cc++) //seperate search counter
                                    {
                                        if ((HorzCScan(sty, cc, dd, 2)) == true)
                                        {
                                            if ((cc < ck1) || (ck1 == 0))
                                            {
                                                ck1 = cc;
                                            }
                                            rncnt = rncnt + 1;
                                        }
                                        else {break;}
                                    }
                                }

                                if (rncnt > 0)
                                {
                                    // For each column of the horizontal run crossing this row, the
                                    // vertical runs through (cc, dd) are found with the same three
                                    // tests. bm is their lowest start row, and column cc is
                                    // cleared from bm to bm+bcnt+1.
                                    for (int cc = ck1; cc <= (ck1 + (1+rncnt)); cc++)
                                    {
                                        bcnt = 0;
                                        bm = 0;
                                        // The dd guards mirror the row guards of the
                                        // horizontal-seed branch: the centre test needs 1 < dd <
                                        // 22, the lower walk stops at row 2 and the higher walk at
                                        // row 20.
                                        if (dd < 22 && dd > 1 && (VerticalCScan(sty, cc, dd, 1)) == true)
                                        {
                                            if ((dd - 1) < bm || bm == 0)
                                            {
                                                bm = dd - 1;
                                            }
                                            bcnt = bcnt + 1;
                                        }
                                        if (dd > 1)
                                        {
                                            for (int sc = dd; sc >= 2; sc--)
                                            {
                                                if ((VerticalCScan(sty, cc, sc, 0)) == true)
                                                {
                                                    if ((sc - 2) < bm || bm == 0)
                                                    {
                                                        bm = sc - 2;
                                                    }
                                                    bcnt = bcnt + 1;
                                                }
                                                else {break;}
                                            }
                                        }
                                        if (dd < 21)
                                        {
                                            for (int sc = dd; sc <= 20; sc++)
                                            {
                                                if ((VerticalCScan(sty, cc, sc, 2)) == true)
                                                {
                                                    if ((sc < bm) || (bm == 0))
                                                    {
                                                        bm = sc;
                                                    }
                                                    bcnt = bcnt + 1;
                                                }
                                                else {break;}
                                            }
                                        }

                                        if (bcnt > 0)
                                        {
                                            for (int vcnt = bm; vcnt <= (bm + (bcnt + 1)); vcnt++)
                                            {
                                                sty[cc,vcnt] = 24;
                                                block[cc,vcnt] = false;
                                            }
                                            // pk1 gathers the second-level vertical windows here
                                            // and the first-level horizontal ones after the column
                                            // loop.
                                            pk1 = pk1 + bcnt;
                                        }
                                        sty[cc,dd] = 24;
                                        block[cc,dd] = false;
                                    }
                                }
                                // Each seed row's cell in column ii is cleared even without a
                                // crossing run.
                                sty[ii,dd] = 24;
                                block[ii,dd] = false;
                                pk1 = pk1 + rncnt;
                                
                            }
                            // This branch leaves fulspc false but sets newchck and colorscan like
                            // the horizontal one, so the same write-back follows.
                            newchck = true;
                            colorscan = true;
                            break;
                        }
                    }
                    // No separate marking pass is needed because sty and block were changed in
                    // place. The whole board is copied back and the row loop ends.
                    if (newchck == true)
                    {
                        int cc, rr;
                        for (cc = 1; cc <= 10; cc++)
                        {
                            for (rr = 0; rr <= 11; rr++)
                            {
                                gridNfull[cc, rr] = block[cc, rr];
                                gridNstyle[cc, rr] = sty[cc, rr];
                                centerfull[cc, rr] = block[cc, rr + 12];
                                centerstyle[cc, rr] = sty[cc, rr + 12];
                            }
                        }
                        break;
                    }
                }
            }
            else //Check on RingCheck real quick
            {
                RingTimer = RingTimer + elapsed;
                InChck = true;

            }
            // Scoring requires a seed found in this call. In easy mode with combo 1, cnlevel 2,
            // colorscrcnt 1 and pk1 1, score rises by 1 × 2 × 10 × 2 = 40, and comboTime is
            // untouched because combo is not above 1.
            if (colorscan == true && colorscrcnt != 0)
            {

                if (gridpos == 0)
                {
                    bcontz0 += 1; //hit bottom of grid (live)
                }
                else if (gridpos == 1)
                {
                    bcontz1 += 1; //hit bottom of grid
                }
                else if (gridpos == 2)
                {
                    bcontz2 += 1; //hit a block below
                }
                else if (gridpos == 3)
                {
                    bcontz3 += 1; //hit a block below (live)
                }

                if (EasyMode == true)
                {
                    score = score + ((ulong)combo * (ulong)cnlevel * 10 * ((ulong)colorscrcnt + (ulong)pk1));
                    if (combo > 1) //Fall points from combos
                    {
                        comboTime = comboTime + (colorscrcnt + pk1) * 500;
                    }
                    if (comboTime > 15000)
                    {
                        comboTime = 15000;
                    }

                    CallRotTime = 30000;
                }
                else
                {
                    // Hard mode doubles the per-window points and adds 1000 comboTime per window
                    // for combos, capped at 10000. The example above would give 80.
                    score = score + ((ulong)combo * (ulong)cnlevel * 20 * ((ulong)colorscrcnt + (ulong)pk1));
                    if (combo > 1) //combo adds to level difficulty...ish..
                    {
                        comboTime = comboTime + (colorscrcnt + pk1) * 1000;
                    }
                    if (comboTime > 10000)
                    {
                        comboTime = 10000;
                    }

                    CallRotTime = 30000;

                }
                Playclear();
            }
            // As in ColorChck, a pending match reported by ValidScan blocks the gridfall check.
            if (ValidScan(sty) == true)
            {
                colorscan = true;
            }
            if ((colorscan == false && moveleft == false && moveright == false) && (ValidGridFall(gamemode,gameTime) == true))
            {
                gridfall = true;
            }
        }

        #region Other Grid Box Function Stuff
        /// <summary>
        /// Tests one three-cell window in column ii. dir 0 reads rows jj, jj-1, jj-2; dir 1 reads
        /// jj-1, jj, jj+1; any other dir reads jj, jj+1, jj+2. The window matches when all three
        /// styles are at most 18 and either all are equal, one is 18 and the other two are equal,
        /// or at least two are 18. So 5,18,5 and 18,18,3 match, 5,18,7 does not, and a 24 anywhere
        /// fails.
        /// </summary>
        private Boolean VerticalCScan(int[,] GridSty, int ii, int jj, int dir)
        {
            bool match = false;
            //Vertical Up->Down match (dir=0)
            if (dir == 0)
            {
                bool x, y, z, w, v, u;
                x = (GridSty[ii, jj] == GridSty[ii, jj - 1]) && (GridSty[ii, jj] == GridSty[ii, jj - 2]);
                y = (GridSty[ii, jj] == GridSty[ii, jj - 1]) && (GridSty[ii, jj - 2] == 18);
                z = (GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj] == GridSty[ii, jj - 2]);
                w = (GridSty[ii, jj - 2] == GridSty[ii, jj - 1]) && (GridSty[ii, jj] == 18);
                v = (GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj - 1] == GridSty[ii, jj - 2]);
                u = (GridSty[ii, jj] == 18) && (GridSty[ii, jj] == GridSty[ii, jj - 2]);

                // && binds tighter than ||, so the trailing pair test is one more alternative
                // (first two cells both 18). The whole group is then ANDed with the three "at most
                // 18" checks.
                if ((x || y || z || w || v || u || (GridSty[ii, jj] == GridSty[ii, jj - 1]) && GridSty[ii, jj] == 18) && (GridSty[ii, jj] <= 18) &&
                    (GridSty[ii, jj - 1] <= 18) && (GridSty[ii, jj - 2] <= 18))
                {
                    match = true;
                }
            }
            else if (dir == 1)
            {
                //Vertical Center match (dir=1)
                bool x, y, z, w, v, u;
                // Same cases with jj-1, jj and jj+1 as first, middle and last cell. The caller
                // must keep jj between 1 and 22.
                x = (GridSty[ii, jj - 1] == GridSty[ii, jj]) && (GridSty[ii, jj - 1] == GridSty[ii, jj + 1]);
                y = (GridSty[ii, jj - 1] == GridSty[ii, jj]) && (GridSty[ii, jj + 1] == 18);
                z = (GridSty[ii, jj] == 18) && (GridSty[ii, jj - 1] == GridSty[ii, jj + 1]);
                w = (GridSty[ii, jj + 1] == GridSty[ii, jj]) && (GridSty[ii, jj - 1] == 18);
                v = (GridSty[ii, jj] == 18) && (GridSty[ii, jj] == GridSty[ii, jj + 1]);
                u = (GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj - 1] == GridSty[ii, jj + 1]);

                if ((x || y || z || w || v || u || (GridSty[ii, jj - 1] == GridSty[ii, jj]) && GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj - 1] <= 18) && (GridSty[ii, jj] <= 18) &&
                    (GridSty[ii, jj + 1] <= 18))
                {
                    match = true;
                }
            }
            else
            {
                //Vertical Down->Up match (dir=2)
                bool x, y, z, w, v, u;
                // Any dir other than 0 or 1 lands here, not only 2. Reading jj+2 needs jj at most
                // 21.
                x = (GridSty[ii, jj] == GridSty[ii, jj + 1]) && (GridSty[ii, jj] == GridSty[ii, jj + 2]);
                y = (GridSty[ii, jj] == GridSty[ii, jj + 1]) && (GridSty[ii, jj + 2] == 18);
                z = (GridSty[ii, jj + 1] == 18) && (GridSty[ii, jj] == GridSty[ii, jj + 2]);
                w = (GridSty[ii, jj + 2] == GridSty[ii, jj + 1]) && (GridSty[ii, jj] == 18);
                v = (GridSty[ii, jj + 1] == 18) && (GridSty[ii, jj + 1] == GridSty[ii, jj + 2]);
                u = (GridSty[ii, jj] == 18) && (GridSty[ii, jj] == GridSty[ii, jj + 2]);

                if ((x || y || z || w || v || u || (GridSty[ii, jj] == GridSty[ii, jj + 1]) && GridSty[ii, jj] == 18) && (GridSty[ii, jj] <= 18)
                    && (GridSty[ii, jj + 1] <= 18) && (GridSty[ii, jj + 2] <= 18))
                {
                    match = true;
                }
            }

            return match;
        }
        #endregion
        /// <summary>
        /// Reports whether cell (ii, jj) lies in any matching vertical window: rows jj-2 to jj, the
        /// window centred on jj, or rows jj to jj+2. Each test uses VerticalCScan's rules and is
        /// skipped when its rows would leave range. The result does not say which window matched.
        /// </summary>
        private Boolean NxtVertCScan(int[,] GridSty, int ii, int jj)
        {
            bool GotParse, UpCheck, MidCheck, LowCheck;
            GotParse = false;
            UpCheck = false;
            MidCheck = false;
            LowCheck = false;
            //Vertical Up->Down match (dir=0)
            if (jj > 1)
            {
                // jj > 1 keeps jj-2 at row 0 or above.
                bool x, y, z, w, v, u;
                x = (GridSty[ii, jj] == GridSty[ii, jj - 1]) && (GridSty[ii, jj] == GridSty[ii, jj - 2]);
                y = (GridSty[ii, jj] == GridSty[ii, jj - 1]) && (GridSty[ii, jj - 2] == 18);
                z = (GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj] == GridSty[ii, jj - 2]);
                w = (GridSty[ii, jj - 2] == GridSty[ii, jj - 1]) && (GridSty[ii, jj] == 18);
                v = (GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj - 1] == GridSty[ii, jj - 2]);
                u = (GridSty[ii, jj] == 18) && (GridSty[ii, jj] == GridSty[ii, jj - 2]);

                if ((x || y || z || w || v || u || (GridSty[ii, jj] == GridSty[ii, jj - 1])
                    && GridSty[ii, jj] == 18) && (GridSty[ii, jj] <= 18)
                    && (GridSty[ii, jj - 1] <= 18) && (GridSty[ii, jj - 2] <= 18))
                {
                    UpCheck = true;
                }
            }
            // jj < 22 caps jj+1 at row 22. For jj of 22 or 23, only the first window can succeed.
            if (jj > 0 && jj < 22)
            {
                bool x, y, z, w, v, u;
                x = (GridSty[ii, jj - 1] == GridSty[ii, jj]) && (GridSty[ii, jj - 1] == GridSty[ii, jj + 1]);
                y = (GridSty[ii, jj - 1] == GridSty[ii, jj]) && (GridSty[ii, jj + 1] == 18);
                z = (GridSty[ii, jj] == 18) && (GridSty[ii, jj - 1] == GridSty[ii, jj + 1]);
                w = (GridSty[ii, jj + 1] == GridSty[ii, jj]) && (GridSty[ii, jj - 1] == 18);
                v = (GridSty[ii, jj] == 18) && (GridSty[ii, jj] == GridSty[ii, jj + 1]);
                u = (GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj - 1] == GridSty[ii, jj + 1]);

                if ((x || y || z || w || v || u || (GridSty[ii, jj - 1] == GridSty[ii, jj])
                    && GridSty[ii, jj - 1] == 18) && (GridSty[ii, jj - 1] <= 18)
                    && (GridSty[ii, jj] <= 18) && (GridSty[ii, jj + 1] <= 18))
                {
                    MidCheck = true;
                }
            }
            // jj < 21 stops at jj 20, whose window ends at row 22, so row 23 is read only by the
            // first window.
            if (jj < 21)
            {
                bool x, y, z, w, v, u;
                x = (GridSty[ii, jj] == GridSty[ii, jj + 1]) && (GridSty[ii, jj] == GridSty[ii, jj + 2]);
                y = (GridSty[ii, jj] == GridSty[ii, jj + 1]) && (GridSty[ii, jj + 2] == 18);
                z = (GridSty[ii, jj + 1] == 18) && (GridSty[ii, jj] == GridSty[ii, jj + 2]);
                w = (GridSty[ii, jj + 2] == GridSty[ii, jj + 1]) && (GridSty[ii, jj] == 18);
                v = (GridSty[ii, jj + 1] == 18) && (GridSty[ii, jj + 1] == GridSty[ii, jj + 2]);
                u = (GridSty[ii, jj] == 18) && (GridSty[ii, jj] == GridSty[ii, jj + 2]);

                if ((x || y || z || w || v || u || (GridSty[ii, jj] == GridSty[ii, jj + 1])
                    && GridSty[ii, jj] == 18) && (GridSty[ii, jj] <= 18)
                    && (GridSty[ii, jj + 1] <= 18) && (GridSty[ii, jj + 2] <= 18))
                {
                    LowCheck = true;
                }
            }
            // Any one of the three windows is enough.
            if (UpCheck == true || LowCheck == true || MidCheck == true)
            {
                GotParse = true;
            }
            return GotParse;
        }
    }
}
