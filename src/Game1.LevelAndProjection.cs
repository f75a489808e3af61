/*
 * Turns each grid's block counter into a level and works out where the current piece would land.
 * LevelSet maps the chosen grid's counter to a level from 1 to 16 in steps of ten and copies it to
 * cnlevel. ProjectionLoc first finds the columns covered by the actpiece cells and a per-column
 * cell offset chosen by cbRotation. It then scans the combined gridN/center column stack for the
 * first filled cell, keeps the column that stops the piece earliest, and passes that through
 * projectionoffset to set ProjPos. Draw calls ProjectionLoc each frame and treats a ProjPos.Y of
 * -40 or less as no projection.
 */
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
        /// The parameter hides the class's gridpos field, so the caller picks which grid is
        /// leveled. A counter below 150 maps to count / 10 + 1, and 150 or more maps to 16. So 47
        /// gives 5, 149 gives 15, and a negative counter gives 1.
        /// </summary>
        private void LevelSet(int gridpos)
        {
            switch (gridpos)
            {
                // Cases 0–3 repeat the same thresholds for bcontz0 to bcontz3 and write levelz0 to
                // levelz3; a gridpos outside 0–3 changes no level.
                case 0:
                    if (bcontz0 >= 150)
                    {
                        levelz0 = 16;
                    }
                    else if (bcontz0 >= 140)
                    {
                        levelz0 = 15;
                    }
                    else if (bcontz0 >= 130)
                    {
                        levelz0 = 14;
                    }
                    else if (bcontz0 >= 120)
                    {
                        levelz0 = 13;
                    }
                    else if (bcontz0 >= 110)
                    {
                        levelz0 = 12;
                    }
                    else if (bcontz0 >= 100)
                    {
                        levelz0 = 11;
                    }
                    else if (bcontz0 >= 90)
                    {
                        levelz0 = 10;
                    }
                    else if (bcontz0 >= 80)
                    {
                        levelz0 = 9;
                    }
                    else if (bcontz0 >= 70)
                    {
                        levelz0 = 8;
                    }
                    else if (bcontz0 >= 60)
                    {
                        levelz0 = 7;
                    }
                    else if (bcontz0 >= 50)
                    {
                        levelz0 = 6;
                    }
                    else if (bcontz0 >= 40)
                    {
                        levelz0 = 5;
                    }
                    else if (bcontz0 >= 30)
                    {
                        levelz0 = 4;
                    }
                    else if (bcontz0 >= 20)
                    {
                        levelz0 = 3;
                    }
                    else if (bcontz0 >= 10)
                    {
                        levelz0 = 2;
                    }
                    else
                    {
                        levelz0 = 1;
                    }
                    break;
                case 1:
                    if (bcontz1 >= 150)
                    {
                        levelz1 = 16;
                    }
                    else if (bcontz1 >= 140)
                    {
                        levelz1 = 15;
                    }
                    else if (bcontz1 >= 130)
                    {
                        levelz1 = 14;
                    }
                    else if (bcontz1 >= 120)
                    {
                        levelz1 = 13;
                    }
                    else if (bcontz1 >= 110)
                    {
                        levelz1 = 12;
                    }
                    else if (bcontz1 >= 100)
                    {
                        levelz1 = 11;
                    }
                    else if (bcontz1 >= 90)
                    {
                        levelz1 = 10;
                    }
                    else if (bcontz1 >= 80)
                    {
                        levelz1 = 9;
                    }
                    else if (bcontz1 >= 70)
                    {
                        levelz1 = 8;
                    }
                    else if (bcontz1 >= 60)
                    {
                        levelz1 = 7;
                    }
                    else if (bcontz1 >= 50)
                    {
                        levelz1 = 6;
                    }
                    else if (bcontz1 >= 40)
                    {
                        levelz1 = 5;
                    }
                    else if (bcontz1 >= 30)
                    {
                        levelz1 = 4;
                    }
                    else if (bcontz1 >= 20)
                    {
                        levelz1 = 3;
                    }
                    else if (bcontz1 >= 10)
                    {
                        levelz1 = 2;
                    }
                    else
                    {
                        levelz1 = 1;
                    }
                    break;
                case 2:
                    if (bcontz2 >= 150)
                    {
                        levelz2 = 16;
                    }
                    else if (bcontz2 >= 140)
                    {
                        levelz2 = 15;
                    }
                    else if (bcontz2 >= 130)
                    {
                        levelz2 = 14;
                    }
                    else if (bcontz2 >= 120)
                    {
                        levelz2 = 13;
                    }
                    else if (bcontz2 >= 110)
                    {
                        levelz2 = 12;
                    }
                    else if (bcontz2 >= 100)
                    {
                        levelz2 = 11;
                    }
                    else if (bcontz2 >= 90)
                    {
                        levelz2 = 10;
                    }
                    else if (bcontz2 >= 80)
                    {
                        levelz2 = 9;
                    }
                    else if (bcontz2 >= 70)
                    {
                        levelz2 = 8;
                    }
                    else if (bcontz2 >= 60)
                    {
                        levelz2 = 7;
                    }
                    else if (bcontz2 >= 50)
                    {
                        levelz2 = 6;
                    }
                    else if (bcontz2 >= 40)
                    {
                        levelz2 = 5;
                    }
                    else if (bcontz2 >= 30)
                    {
                        levelz2 = 4;
                    }
                    else if (bcontz2 >= 20)
                    {
                        levelz2 = 3;
                    }
                    else if (bcontz2 >= 10)
                    {
                        levelz2 = 2;
                    }
                    else
                    {
                        levelz2 = 1;
                    }
                    break;
                case 3:
                    if (bcontz3 >= 150)
                    {
                        levelz3 = 16;
                    }
                    else if (bcontz3 >= 140)
                    {
                        levelz3 = 15;
                    }
                    else if (bcontz3 >= 130)
                    {
                        levelz3 = 14;
                    }
                    else if (bcontz3 >= 120)
                    {
                        levelz3 = 13;
                    }
                    else if (bcontz3 >= 110)
                    {
                        levelz3 = 12;
                    }
                    else if (bcontz3 >= 100)
                    {
                        levelz3 = 11;
                    }
                    else if (bcontz3 >= 90)
                    {
                        levelz3 = 10;
                    }
                    else if (bcontz3 >= 80)
                    {
                        levelz3 = 9;
                    }
                    else if (bcontz3 >= 70)
                    {
                        levelz3 = 8;
                    }
                    else if (bcontz3 >= 60)
                    {
                        levelz3 = 7;
                    }
                    else if (bcontz3 >= 50)
                    {
                        levelz3 = 6;
                    }
                    else if (bcontz3 >= 40)
                    {
                        levelz3 = 5;
                    }
                    else if (bcontz3 >= 30)
                    {
                        levelz3 = 4;
                    }
                    else if (bcontz3 >= 20)
                    {
                        levelz3 = 3;
                    }
                    else if (bcontz3 >= 10)
                    {
                        levelz3 = 2;
                    }
                    else
                    {
                        levelz3 = 1;
                    }
                    break;
            }
            // cnlevel follows only the chosen grid; the other grids keep their stored levels. With
            // gridpos outside 0–3, cnlevel keeps its previous value.
            if (gridpos == 0)
                cnlevel = levelz0;
            else if (gridpos == 1)
                cnlevel = levelz1;
            else if (gridpos == 2)
                cnlevel = levelz2;
            else if (gridpos == 3)
                cnlevel = levelz3;

        }
        
        /// <summary>
        /// Returns a point at cbPosition.X, taking only Y from projection. Y is shifted by the
        /// rotation bucket and reduced by offset: near 0 or π/2 it adds one cell, near π nothing,
        /// otherwise two cells. Landing Y 600 with unitHeight 40 and offset 80 gives 560 near 0,
        /// 520 near π and 600 elsewhere.
        /// </summary>
        private Vector2 projectionoffset(Vector2 projection, float rotation, float offset)
        {
            // Tolerance of 0.314159 rad, about 18 degrees, either side of each quarter turn.
            // Rotations must already lie near 0 to 2π, since 2π itself passes no near-0 test and
            // takes the last branch.
            float angle = 0.314159f;
            Vector2 out1 = new Vector2(cbPosition.X, 0);
            if (rotation >= 0.0f - angle && rotation <= 0.0f + angle)
            {
                out1.Y = projection.Y + unitHeight - offset;
            }
            else if (rotation >= MathHelper.PiOver2 - angle && rotation <= MathHelper.PiOver2 + angle)
            {
                out1.Y = projection.Y + unitHeight - offset;
            }
            else if (rotation >= MathHelper.Pi - angle && rotation <= MathHelper.Pi + angle)
            {
                out1.Y = projection.Y - offset;
            }
            else
            {
                out1.Y = projection.Y + (unitHeight * 2) - offset;
            }
            return out1;
        }
        /// <summary>
        /// Works only when no grid fall and no left or right move is in progress; otherwise ProjPos
        /// keeps its old value. Throughout, a cell with X 0 counts as empty.
        /// </summary>
        private void ProjectionLoc(GameTime gameTime, float rotation, int blocktype)
        {
            Vector2 ProjPos2 = new Vector2(-40, -40);

            // The two bounds start at opposite ends of columns 1–10. After the search,
            // blocklocleft holds the largest matched column and blocklocright the smallest nonzero
            // one. With no match, the landing scan later runs zero times.
            int blocklocleft = 1;
            int blocklocright = 10;
            int offsetY = 23;
            int offsetleft = 0;
            int offsetright = 0;
            int t = 0;
            float angle = 0.314159f;
            float[] blkoffset = new float[4];
            int[] localtype = new int[4];
            bool ut = false;
            Vector2[] ProjYFinal = new Vector2[4];
            Vector2 ProjPos1 = new Vector2(cbPosition.X, 0);
            float FinalY = 0;
            if (!gridfall)
            {
                if (!moveleft)
                {
                    if (!moveright)
                    {
                        // For each occupied slot, finds the column whose gridNgrid X equals the
                        // cell's X exactly. A cell off the column positions matches nothing and
                        // leaves the bounds unchanged.
                        for (int i = 0; i <= 7; i++)
                        {
                            if (actpiece[i].X != 0)
                            {
                                for (int j = 0; j <= 11; j++)
                                {
                                    if (actpiece[i].X == gridNgrid[j, 0].X)
                                    {
                                        if (j > blocklocleft)
                                            blocklocleft = j;
                                        if (j != 0)
                                        {
                                            if (j < blocklocright)
                                                blocklocright = j;
                                        }


                                    }
                                }
                                // Uses a combined row index k: 0–11 read gridNgrid, and 12–23 read
                                // centrgrid row k − 12, in the column currently held by
                                // blocklocright. offsetleft becomes the largest k whose row Y is
                                // at most the cell's Y, provided the cell sits in that column.
                                // These scans use the bounds found so far, not the final ones.
                                for (int k = 23; k >= 0; k--)
                                {
                                    if (k < 12)
                                    {
                                        if (actpiece[i].Y >= gridNgrid[blocklocright, k].Y)
                                        {
                                            if (actpiece[i].X == gridNgrid[blocklocright, k].X)
                                                if (k > offsetleft)
                                                    offsetleft = k;
                                        }
                                    }
                                    else
                                    {
                                        if (actpiece[i].Y >= centrgrid[blocklocright, (k - 12)].Y)
                                        {
                                            if (actpiece[i].X == centrgrid[blocklocright, (k - 12)].X)
                                                if (k > offsetleft)
                                                    offsetleft = k;
                                        }
                                    }
                                }
                                // Same scan in the blocklocleft column with the comparison
                                // reversed: offsetright becomes the largest k whose row Y is at
                                // least the cell's Y.
                                for (int k = 23; k >= 0; k--)
                                {
                                    if (k < 12)
                                    {
                                        if (actpiece[i].Y <= gridNgrid[blocklocleft, k].Y)
                                        {
                                            if (actpiece[i].X == gridNgrid[blocklocleft, k].X)
                                                if (k > offsetright)
                                                    offsetright = k;
                                        }
                                    }
                                    else
                                    {
                                        if (actpiece[i].Y <= centrgrid[blocklocleft, (k - 12)].Y)
                                        {
                                            if (actpiece[i].X == centrgrid[blocklocleft, (k - 12)].X)
                                                if (k > offsetright)
                                                    offsetright = k;
                                        }
                                    }
                                }
                            }
                        }
                        if (offsetY == 24)
                        {
                            offsetY = 0;
                        }
                        // The smaller of the two becomes the first row of the landing scan; on a
                        // tie both hold the same value.
                        if (offsetleft <= offsetright)
                        {
                            offsetY = offsetleft;
                        }
                        else
                        {
                            offsetY = offsetright;
                        }
                        // Per-slot offsets depend on the rotation bucket. actpiece is read as two
                        // groups of four, slots 0–3 and 4–7, with slot i paired with slot i + 4.
                        if ((cbRotation >= 0.0f - angle && cbRotation <= 0.0f + angle))
                        {

                            // Near 0, each pair i scores 2 cells if slot i is occupied, 1 if only
                            // slot i + 4 is, and 0 if neither. With unitHeight 40 that is 80, 40
                            // or 0 pixels.
                            for (int i = 0; i <= 3; i++)
                            {
                                if (actpiece[i].X != 0)
                                {
                                    localtype[i] = 2;
                                    blkoffset[i] = 2 * unitHeight;
                                }
                                else if (actpiece[i].X == 0 && actpiece[i + 4].X != 0)
                                {
                                    localtype[i] = 1;
                                    blkoffset[i] = 1 * unitHeight;
                                }
                                else if (actpiece[i].X == 0 && actpiece[i + 4].X == 0)
                                {
                                    localtype[i] = 0;
                                    blkoffset[i] = 0 * unitHeight;
                                }
                            }
                        }
                        else if ((cbRotation >= MathHelper.PiOver2 - angle && cbRotation <= MathHelper.PiOver2 + angle))
                        {

                            // Near π/2, only two offsets are set. Entry 0 is one more than the
                            // highest occupied slot among 0–3, so slots 0–2 occupied give 3 cells.
                            // Entry 1 is the highest occupied slot among 4–7 minus 3. Later hits
                            // overwrite earlier ones, so the highest index wins.
                            for (int i = 0; i <= 3; i++)
                            {
                                if (actpiece[i].X != 0)
                                {
                                    localtype[0] = i + 1;
                                    blkoffset[0] = (i + 1) * unitHeight;
                                }
                            }
                            for (int i = 4; i <= 7; i++)
                            {
                                if (actpiece[i].X != 0)
                                {
                                    localtype[1] = i - 3;
                                    blkoffset[1] = (i - 3) * unitHeight;
                                }
                            }

                        }
                        else if ((cbRotation >= MathHelper.Pi - angle && cbRotation <= MathHelper.Pi + angle))
                        {
                            // Near π, the pairs are read in reverse order (slot 3 − i with slot 7
                            // − i). A pair scores 2 when its slot from 4–7 is occupied and 1 when
                            // only its slot from 0–3 is.
                            for (int i = 0; i <= 3; i++)
                            {
                                if (actpiece[3 - i + 4].X != 0)
                                {
                                    localtype[i] = 2;
                                    blkoffset[i] = 2 * unitHeight;
                                }
                                else if (actpiece[3 - i].X != 0 && actpiece[3 - i + 4].X == 0)
                                {
                                    localtype[i] = 1;
                                    blkoffset[i] = 1 * unitHeight;
                                }
                                else if (actpiece[3 - i].X == 0 && actpiece[3 - i + 4].X == 0)
                                {
                                    localtype[i] = 0;
                                    blkoffset[i] = 0 * unitHeight;
                                }
                            }
                            // Two left shifts drop up to two leading zero offsets. For example, 0,
                            // 40, 80, 0 becomes 40, 80, 0, 0 after the first shift, and the second
                            // then does nothing.
                            if (blkoffset[0] == 0)
                            {
                                blkoffset[0] = blkoffset[1];
                                blkoffset[1] = blkoffset[2];
                                blkoffset[2] = blkoffset[3];
                                blkoffset[3] = 0;
                            }
                            if (blkoffset[0] == 0)
                            {
                                blkoffset[0] = blkoffset[1];
                                blkoffset[1] = blkoffset[2];
                                blkoffset[2] = blkoffset[3];
                                blkoffset[3] = 0;
                            }
                        }
                        else
                        {
                            // For the remaining bucket, the loops run downward so the lowest
                            // occupied slot wins. Entry 1 becomes 4 minus the lowest occupied slot
                            // among 0–3 (slot 1 gives 3 cells), and entry 0 becomes 8 minus the
                            // lowest among 4–7. One shift then fills an empty entry 0.
                            for (int i = 3; i >= 0; i--)
                            {
                                if (actpiece[i].X != 0)
                                {
                                    localtype[1] = 4 - i;
                                    blkoffset[1] = (4 - i) * unitHeight;
                                }
                            }
                            for (int i = 7; i >= 4; i--)
                            {
                                if (actpiece[i].X != 0)
                                {
                                    localtype[0] = 8 - i;
                                    blkoffset[0] = (8 - i) * unitHeight;
                                }
                            }
                            if (blkoffset[0] == 0)
                            {
                                blkoffset[0] = blkoffset[1];
                                blkoffset[1] = blkoffset[2];
                                blkoffset[2] = blkoffset[3];
                                blkoffset[3] = 0;
                            }
                        }
                        // X follows the piece; Y is set only at the end, from the landing row.
                        ProjPos.X = cbPosition.X;
                        // Scans each covered column downward from row offsetY. ProjYFinal has four
                        // entries, so the span from blocklocright to blocklocleft must be at most
                        // four columns.
                        for (int i = blocklocright; i <= blocklocleft; i++)
                        {
                            for (int j = offsetY; j <= 23; j++)
                            {
                                t = j;
                                // Row 23 is treated as the floor: reaching it takes the Y of
                                // center row 11 without checking whether that cell is filled.
                                if (t >= 23)
                                {
                                    if ((cbRotation >= 0.0f - angle && cbRotation <= 0.0f + angle) || (cbRotation >= MathHelper.Pi - angle && cbRotation <= MathHelper.Pi + angle))
                                    {
                                        ProjYFinal[i - blocklocright].Y = centrgrid[i, 11].Y;
                                        break;
                                    }
                                    else
                                    {
                                        ProjYFinal[i - blocklocright].Y = centrgrid[i, 11].Y;
                                        break;
                                    }
                                }
                                else if (t >= 12)
                                {
                                    // Rows 12–22 stop at the first filled center cell and store
                                    // that cell's Y for this column.
                                    if (centerfull[i, (t - 12)])
                                    {
                                        if ((cbRotation >= 0.0f - angle && cbRotation <= 0.0f + angle) || (cbRotation >= MathHelper.Pi - angle && cbRotation <= MathHelper.Pi + angle))
                                        {
                                            ProjYFinal[i - blocklocright].Y = centrgrid[i, (t - 12)].Y;
                                            break;
                                        }
                                        else
                                        {
                                            ProjYFinal[i - blocklocright].Y = centrgrid[i, (t - 12)].Y;
                                            break;
                                        }
                                    }
                                }
                                else if (t >= 0 && t < 12)
                                {
                                    // Rows 0–11 stop at the first filled gridN cell in the same
                                    // way.
                                    if (gridNfull[i, t])
                                    {
                                        if ((cbRotation >= 0.0f - angle && cbRotation <= 0.0f + angle) || (cbRotation >= MathHelper.Pi - angle && cbRotation <= MathHelper.Pi + angle))
                                        {
                                            ProjYFinal[i - blocklocright].Y = gridNgrid[i, t].Y;
                                            break;
                                        }
                                        else
                                        {
                                            ProjYFinal[i - blocklocright].Y = gridNgrid[i, t].Y;
                                            break;
                                        }

                                    }
                                }
                            }
                            if (ut)
                            {
                                break;
                            }
                        }
                        // Chooses the column that stops the piece first. The first nonzero landing
                        // Y seeds the result. After that, any column whose landing Y minus its
                        // offset is smaller replaces it, and an equal landing Y keeps the larger
                        // offset. Columns whose entry stayed 0 are skipped. With unitHeight 40, a
                        // column landing at 600 with offset 80 (520) beats one landing at 560 with
                        // offset 0 (560).
                        for (int i = 0; i <= 3; i++)
                        {
                            if (ProjPos1.Y == 0)
                            {
                                if (ProjYFinal[i].Y != 0)
                                {
                                    ProjPos1.Y = ProjYFinal[i].Y;
                                    FinalY = blkoffset[i];
                                }
                            }
                            if (ProjPos1.Y == ProjYFinal[i].Y && ProjYFinal[i].Y != 0)
                            {
                                if (blkoffset[i] > FinalY)
                                {
                                    FinalY = blkoffset[i];
                                    ProjPos1.Y = ProjYFinal[i].Y;
                                }
                            }
                            else if ((ProjYFinal[i].Y - blkoffset[i]) < (ProjPos1.Y - FinalY) && ProjYFinal[i].Y != 0)
                            {
                                ProjPos1.Y = ProjYFinal[i].Y;
                                FinalY = blkoffset[i];
                            }
                        }
                        // projectionoffset turns the chosen landing Y and its offset into ProjPos,
                        // which Draw reads in the same frame.
                        ProjPos = projectionoffset(ProjPos1, cbRotation, FinalY);
                    }
                }
            }

        }

    }
}
