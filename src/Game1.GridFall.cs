/*
 * Settles blocks in two stacked ten-column boards and tests pieces against them. CenterGridFall
 * and ValidGridFall copy gridN rows 0–11 and center rows 0–11 into one 12×24 table, with center
 * below gridN at rows 12–23, so a block can fall from one board into the other. CenterGridFall
 * moves every block that has an empty cell under it down one row, writes the table back, and sets
 * gridfall when another step is still possible. CenterGridFallNormal does the same by whole rows
 * on center alone. The remaining methods set the infection count from the level, toggle random
 * cells, test rows and report rotcheck collisions of actpiece rectangles.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;


namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Uses bands of five levels: 1–5 give 10, 6–10 give 15, 11–15 give 20. Every other value,
        /// including 0, negatives and 16 up, gives 25.
        /// </summary>
        private int InfectionSet(int cnlevel)
        {
            int infection = 0;
            if (cnlevel >= 1 && cnlevel < 6)
                infection = 10;
            else if (cnlevel >= 6 && cnlevel < 11)
                infection = 15;
            else if (cnlevel >= 11 && cnlevel < 16)
                infection = 20;
            else
                infection = 25;


            return infection;
        }

        /// <summary>
        /// Toggles Vcount random center cells. Next(1, 10) returns 1–9, so column 10 and rows 0, 10
        /// and 11 are never touched, and a cell drawn twice returns to its first state. Only the
        /// full flags change, not the styles. From level 10 on, it also toggles (Vcount − 1) / 4 +
        /// 1 cells in gridN rows 9–10. Vcount 15 gives 4, and because C# division truncates toward
        /// zero, even Vcount 0 gives one.
        /// </summary>
        private void Infection(bool Diffmode, int Vcount)
        {
            int x = 1;
            int y = 1;
            for (int i = 0; i <= Vcount - 1; i++)
            {

                x = rand.Next(1, 10);
                y = rand.Next(1, 10);

                if (centerfull[x, y] == true)
                    centerfull[x, y] = false;
                else if (centerfull[x, y] == false)
                    centerfull[x, y] = true;
            }
            if (cnlevel >= 10)
            {
                for (int i = 0; i <= ((Vcount - 1)/4); i++)
                {
                    x = rand.Next(1, 10);
                    y = rand.Next(9, 11);
                    if (gridNfull[x, y] == true)
                        gridNfull[x, y] = false;
                    else if (gridNfull[x, y] == false)
                        gridNfull[x, y] = true;
                }
            }
        }

        /// <summary>
        /// Performs one fall step per call, unless InChck is set, in which case the boards are left
        /// alone.
        /// </summary>
        private void CenterGridFall(int Mode, GameTime gameTime)
        {
            bool filled = false;
            gridfall = false;
            // Only columns 1–10 are copied; columns 0 and 11 keep their defaults, false and 0.
            bool[,] contenttemp = new Boolean[12, 24];
            int[,] styletemp = new int[12, 24];

            if (!InChck)
            {
                //rebulid valid content of gridN and Center into temp array
                for (int y = 11; y >= 0; y--)
                {

                    for (int x = 1; x <= 10; x++)
                    {
                        contenttemp[x, y] = gridNfull[x, y];
                        contenttemp[x, y + 12] = centerfull[x, y];
                        styletemp[x, y] = gridNstyle[x, y];
                        styletemp[x, y + 12] = centerstyle[x, y];

                    }
                }
                //gridfall
                for (int y = 22; y >= 1; y--)
                {

                    // The bottom-up scan moves a whole column of blocks by one cell per call. With
                    // blocks at rows 5 and 6 and row 7 empty, row 7 takes row 6, then the now
                    // empty row 6 takes row 5. A vacated cell is marked empty and gets style 24.
                    for (int x = 1; x <= 10; x++)
                    {

                        if (contenttemp[x, y] == false)
                        {

                            if (contenttemp[x, y - 1] == true)
                            {

                                contenttemp[x, y] = contenttemp[x, y - 1];
                                styletemp[x, y] = styletemp[x, y - 1];
                                contenttemp[x, y - 1] = false;
                                styletemp[x, y - 1] = 24;
                            }
                        }
                    }

                }
                //check for more gridfalls after first
                for (int y = 22; y >= 1; y--)
                {

                    // After one step, any empty cell still sitting under a filled one means
                    // another step is due. The inner break only leaves the column loop, so filled
                    // is needed to stop the row loop.
                    for (int x = 1; x <= 10; x++)
                    {

                        if (contenttemp[x, y] == false)
                        {

                            if (contenttemp[x, y - 1] == true)
                            {
                                gridfall = true;
                                filled = true;
                                break;
                            }
                        }
                    }
                    if (filled) { break; }
                }
                //rebulid center and grid from newly gridfalled data
                for (int y = 11; y >= 0; y--)
                {

                    // Writing back splits the table again: rows 12–23 go to center and rows 0–11
                    // to gridN.
                    for (int x = 1; x <= 10; x++)
                    {
                        centerstyle[x, y] = styletemp[x, y + 12];
                        centerfull[x, y] = contenttemp[x, y + 12];
                        gridNstyle[x, y] = styletemp[x, y];
                        gridNfull[x, y] = contenttemp[x, y];
                    }
                }
            }
            // colorscan is set on every call, including when InChck skipped the step.
            colorscan = true;
        }
        /// <summary>
        /// Builds the same combined table and returns true when some empty cell lies directly under
        /// a filled one, which is when CenterGridFall would still move something. It changes no
        /// board data.
        /// </summary>
        private bool ValidGridFall(int Mode, GameTime gameTime)
        {
            bool filled = false;
            bool GridFallV = false;
            bool[,] contenttemp = new Boolean[12, 24];
            int[,] styletemp = new int[12, 24];


            //rebulid valid content of gridN and Center into temp array
            for (int y = 11; y >= 0; y--)
            {

                for (int x = 1; x <= 10; x++)
                {
                    contenttemp[x, y] = gridNfull[x, y];
                    contenttemp[x, y + 12] = centerfull[x, y];
                    styletemp[x, y] = gridNstyle[x, y];
                    styletemp[x, y + 12] = centerstyle[x, y];

                }
            }

            //check for all gridfall
            for (int y = 22; y >= 1; y--)
            {

                for (int x = 1; x <= 10; x++)
                {

                    if (contenttemp[x, y] == false)
                    {

                        if (contenttemp[x, y - 1] == true)
                        {
                            GridFallV = true;
                            filled = true;
                            break;
                        }
                    }
                }
                if (filled) { break; }
            }

            return GridFallV;
        }

        /// <summary>
        /// Row-based fall on center alone, carrying centercolor. Scanning rows 10 to 1, a row moves
        /// down one step when it is empty and the row above is not, and the vacated row gets
        /// default Color values. gridfall is then set if such a pair still remains.
        /// </summary>
        private void CenterGridFallNormal(int Mode)
        {

            gridfall = false;
            //gridfall
            for (int y = 10; y >= 1; y--)
            {
                if (EmptyRowM(y, centerfull) && !EmptyRowM((y - 1), centerfull))
                {
                    for (int x = 1; x <= 10; x++)
                    {
                        centerfull[x, y] = centerfull[x, y - 1];
                        centercolor[x, y] = centercolor[x, y - 1];
                        centerfull[x, y - 1] = false;
                        centercolor[x, y - 1] = new Color();
                    }
                }

            }

            //check for more gridfalls after first
            for (int y = 10; y >= 1; y--)
            {
                if (EmptyRowM(y, centerfull) && !EmptyRowM((y - 1), centerfull))
                {
                    gridfall = true;
                    break;
                }


            }

        }

        /// <summary>
        /// Returns true only when columns 1–10 of row pos are all false. Column 1 is tested first
        /// and a filled one ends the loop at once; then each column is tested in turn. A row with
        /// only column 7 filled returns false when i reaches 7.
        /// </summary>
        private bool EmptyRowM(int pos, bool[,] Box)
        {
            bool TestRow = false;
            for (int i = 1; i <= 10; i++)
            {
                if (!TestRow)
                {
                    if (Box[1, pos] == false)
                        TestRow = true;
                    else
                    {
                        TestRow = false;
                        break;
                    }
                }
                if (TestRow == true)
                {
                    if (Box[i, pos] == false)
                        TestRow = true;
                    else
                    {
                        TestRow = false;
                        break;
                    }

                }
            }
            return TestRow;
        }

        /// <summary>
        /// True unless both inputs are true.
        /// </summary>
        private bool NAND2(bool input1, bool input2)
        {
            bool output = false;

            if (input1 == true && input2 == false)
                output = true;
            else if (input1 == false && input2 == true)
                output = true;
            else if (input1 == false && input2 == false)
                output = true;


            return output;
        }

        /// <summary>
        /// True when no column has both row Position and the row above it filled; Position must be
        /// at least 1.
        /// </summary>
        private bool XOR2ofcenter(int Position)
        {
            bool output = false;
            if (NAND2(centerfull[1, Position], centerfull[1, (Position - 1)])
                && NAND2(centerfull[2, Position], centerfull[2, (Position - 1)])
                && NAND2(centerfull[3, Position], centerfull[3, (Position - 1)])
                && NAND2(centerfull[4, Position], centerfull[4, (Position - 1)])
                && NAND2(centerfull[5, Position], centerfull[5, (Position - 1)])
                && NAND2(centerfull[6, Position], centerfull[6, (Position - 1)])
                && NAND2(centerfull[7, Position], centerfull[7, (Position - 1)])
                && NAND2(centerfull[8, Position], centerfull[8, (Position - 1)])
                && NAND2(centerfull[9, Position], centerfull[9, (Position - 1)])
                && NAND2(centerfull[10, Position], centerfull[10, (Position - 1)]))
            {
                output = true;

            }
            return output;
        }

        /// <summary>
        /// True when columns 1–10 of center row Position are all empty, the same answer EmptyRowM
        /// gives for centerfull.
        /// </summary>
        private bool EmptyRow(int Position)
        {
            bool output = false;
            if (centerfull[1, Position] == false
                && centerfull[2, Position] == false
                && centerfull[3, Position] == false
                && centerfull[4, Position] == false
                && centerfull[5, Position] == false
                && centerfull[6, Position] == false
                && centerfull[7, Position] == false
                && centerfull[8, Position] == false
                && centerfull[9, Position] == false
                && centerfull[10, Position] == false)
            {

                output = true;
            }

            return output;
        }



        /// <summary>
        /// Marks which of the eight actpiece cells overlap a rectangle over columns 0–11 and rows
        /// 0–11: centrblck or ghostblck in the first pass, gridNblck in the second. checktype 1
        /// returns true if any cell overlaps gridNblck rows 0–1. checktype 2 returns true when cell
        /// 0 and cell 2 or 3 both hit the same kind of board. checktype 7 returns true when any of
        /// cells 0–3 hits either kind. Every other checktype returns false.
        /// </summary>
        private bool rotcheck(int checktype)
        {
            bool flag = false;
            bool[] poscntr = new Boolean[8];
            int[] pchitx = new int[8];
            bool[] posgrid = new Boolean[8];
            int[] gchitx = new int[8];
            bool hflag = false;
            bool dflag = false;
            bool suflag = false;

            for (int pass = 0; pass <= 1; pass++)
            {
                for (int fy = 11; fy >= 0; fy--)
                {
                    for (int fx = 0; fx <= 11; fx++)
                    {
                        for (int ix = 0; ix <= 7; ix++)
                        {
                            if (pass == 0)
                            {
                                if (actpiece[ix].Intersects(centrblck[fx, fy]) || actpiece[ix].Intersects(ghostblck[fx, fy]))
                                {
                                    poscntr[ix] = true;
                                    pchitx[ix] = centrblck[fx, fy].X;
                                }
                            }
                            else if (pass == 1)
                            {
                                if (actpiece[ix].Intersects(gridNblck[fx, fy]))
                                {
                                    posgrid[ix] = true;
                                    gchitx[ix] = gridNblck[fx, fy].X;
                                }
                            }
                        }
                    }

                }
            }

            if (checktype == 1)
            {
                for (int fy = 0; fy <= 1; fy++)
                {
                    for (int fx = 0; fx <= 11; fx++)
                    {
                        for (int ix = 0; ix <= 7; ix++)
                        {

                            if (actpiece[ix].Intersects(gridNblck[fx, fy]))
                            {

                                flag = true;
                                break;
                            }


                        }
                    }
                }
            }
            // edgehit left and right
            if ((poscntr[0] && (poscntr[2] || poscntr[3])) || (posgrid[0] && (posgrid[2] || posgrid[3])))
            {
                hflag = true;
            }
            else
                hflag = false;
            // floorhit l_bottom and grid
            if (poscntr[0] || poscntr[1] || poscntr[2] || poscntr[3] || posgrid[0] || posgrid[1] || posgrid[2] || posgrid[3])
            {
                dflag = true;
            }
            else
                dflag = false;
            //special use by rotareal before resetting Pos on floor
            if (dflag && checktype == 7)
            {
                flag = true;
            }
            //special use by checker in arealadjuster for right turn case
            if (hflag || suflag)
            {
                if (checktype == 2)
                {
                    flag = true;
                }
            }
            return flag;
        }


    }
}
