/*
 * Draws the falling block's placement preview, rebuilds per-cell collision strips from grid
 * occupancy, and draws the rotating playfield. DrawProjection lays out up to eight cells as a 2×4
 * pattern around ProjPos, turned to one of four right angles, and a per-type mask picks which
 * cells appear. DrawRotCollBox reads centerfull and gridNfull and writes thin rectangles into
 * NorthColR, EastColR and WestColR. DrawRotGrid draws the centre grid and four bordered side grids
 * so that they turn together about one point by grrotation. Each draw method opens and closes its
 * own spriteBatch pass, so neither may be called while another pass is open.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Cells are numbered 0–7: with rotation 0, cells 0–3 form a row at ProjPos.Y, starting one
        /// unit left of ProjPos.X, and cells 4–7 form the row one unit above. Each other rotation
        /// places the same cells as that layout turned about ProjPos, matching the angle each
        /// sprite is drawn at. blocktype then picks which cells to draw.
        /// </summary>
        void  DrawProjection(GameTime gameTime, float rotation, int blocktype)
        {
            // Kept across loop passes. If rotation equals none of the four angles tested below, no
            // branch assigns it, and the cell is drawn at (-40,-40) or wherever the previous cell
            // was placed.
            Vector2 Position = new Vector2(-40f, -40f);
            // Every blocktype, including one with no case, still produces a Begin/End pair, so the
            // batch is always closed.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // The angles are compared with exact float equality, so only these constants select a
            // layout.
            for (int i = 0; i <= 7; i++)
            {
                //the default position of the projection...when the rotation is 0...follow the order below
                if (rotation == 0)
                {
                    if (i <= 3)
                    {
                        // Example: i = 0 gives ProjPos.X − unitWidth and i = 3 gives ProjPos.X +
                        // 2·unitWidth. The row therefore runs from one cell left of ProjPos to two
                        // cells right of it.
                        Position.X = ProjPos.X - unitWidth + i * unitWidth;
                        Position.Y = ProjPos.Y;
                    }
                    else
                    {
                        Position.X = ProjPos.X - unitWidth + (i - 4) * unitWidth;
                        Position.Y = ProjPos.Y - unitHeight;
                    }
                }
                else if (rotation == MathHelper.PiOver2)
                {
                    // A quarter turn makes the row a column: offsets step along Y by unitWidth,
                    // and the second line sits unitHeight to the right. This is the rotation-0
                    // offset (−w, 0) turned to (0, −w).
                    if (i <= 3)
                    {
                        Position.Y = ProjPos.Y - unitWidth + i * unitWidth;
                        Position.X = ProjPos.X;
                    }
                    else
                    {
                        Position.Y = ProjPos.Y - unitWidth + (i - 4) * unitWidth;
                        Position.X = ProjPos.X + unitHeight;
                    }
                }

                else if (rotation == MathHelper.Pi)
                {
                    // Half turn: every rotation-0 offset is negated. Cell 0 moves to +unitWidth,
                    // and the second row is drawn below ProjPos instead of above it.
                    if (i <= 3)
                    {
                        Position.X = ProjPos.X + unitWidth - i * unitWidth;
                        Position.Y = ProjPos.Y;
                    }
                    else
                    {
                        Position.X = ProjPos.X + unitWidth - (i - 4) * unitWidth;
                        Position.Y = ProjPos.Y + unitHeight;

                    }
                }

                else if (rotation == MathHelper.PiOver2 * 3 || rotation == -MathHelper.PiOver2)
                {
                    // Three-quarter turn, also matched when rotation is −π/2: the column runs
                    // upward from +unitWidth, and the second line sits unitHeight to the left.
                    if (i <= 3)
                    {
                        Position.Y = ProjPos.Y + unitWidth - i * unitWidth;
                        Position.X = ProjPos.X;
                    }
                    else
                    {
                        Position.Y = ProjPos.Y + unitWidth - (i - 4) * unitWidth;
                        Position.X = ProjPos.X - unitHeight;
                    }
                }
                //Draw block according to the type of the block...and stop drawing where it is not needed according to the type..
                switch (blocktype)
                {
                    // Cases list the drawn cell indices; any blocktype without a case draws
                    // nothing. Case 0 draws the four cells of the first line only.
                    case 0:
                        if (i <= 3)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }

                        break;
                    // Cells 0, 1, 4 and 5 make a 2×2 square.
                    case 1:
                        if (i <= 1 || i == 4 || i == 5)
                        {
                            if (i <= 3)
                            {
                                // This case overwrites the rotated position with a fixed 20-pixel
                                // rotation-0 layout, so the square's placement does not follow the
                                // rotation branch above.
                                Position.X = ProjPos.X - 20f + i * 20f;
                                Position.Y = ProjPos.Y;
                            }
                            else
                            {
                                Position.X = ProjPos.X - 20f + (i - 4) * 20f;
                                Position.Y = ProjPos.Y - 20f;
                            }
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }
                        break;
                    // Cases 2–4 draw cells 0–2 plus one cell from the second line (4, 5 or 6). The
                    // result differs only by where that fourth cell sits.
                    case 2:
                        if (i <= 2 || i == 4)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }
                        break;
                    case 3:
                        if (i <= 2 || i == 5)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }
                        break;
                    case 4:
                        if (i <= 2 || i == 6)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }
                        break;
                    case 5:
                        if (i == 4 || i == 5 || i == 1 || i == 2)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }
                        break;
                    case 6:
                        if (i == 5 || i == 6 || i == 0 || i == 1)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }
                        break;
                    case 7:
                        if (i == 5 || i == 0 || i == 1)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f); ;
                        }
                        break;
                    case 8:
                        if (i == 2 || i == 0 || i == 1)
                        {

                            // Unlike the other cases, the source rectangle, tint and rotation are
                            // looked up per cell through actblock[i]. They do not come from the
                            // rotation argument or a fixed brown, so actblock must hold valid
                            // indices for cells 0–2.
                            spriteBatch.Draw(ProjBlock, Position, ShapeType[actblock[i]], ColorType[actblock[i]], RotationType[actblock[i]], unitCenter, scale, SpriteEffects.None, 0f); ;

                        }
                        break;
                    case 9:
                        // Cases 9–18 draw five or more cells. For example, case 9 draws the full
                        // first line plus cell 7 at the far end of the second line.
                        if (i <= 3 || i == 7)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        }
                        break;
                    case 10:
                        if (i <= 4)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        }
                        break;
                    case 11:
                        if (i <= 2 || i == 4 || i == 6)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        }
                        break;
                    case 12:
                        if (i <= 3 || i == 6)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        }
                        break;
                    case 13:
                        if (i <= 3 || i == 5)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        }
                        break;
                    case 14:
                        if (i <= 2 || i == 6 || i == 7)
                        {
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        }
                        break;
                    case 15:
                        if (i <= 1 || i >= 5)
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        break;
                    case 16:
                        if (i != 3 && i != 4)
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        break;
                    case 17:
                        if (i != 4 && i != 5)
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        break;
                    case 18:
                        if (i != 6)
                            spriteBatch.Draw(ProjBlock, Position, null, Color.Brown, rotation, unitCenter, scale, SpriteEffects.None, 0f);
                        break;
                }
            }
            spriteBatch.End();
        }
        /// <summary>
        /// Draws nothing. It rebuilds the collision strips from the current occupancy, using a
        /// 24-row index space. Rows 0–11 address the north grid (gridNgrid/gridNfull), and rows
        /// 12–23 address centre rows 0–11, so the north grid sits directly above the centre grid. A
        /// strip is 1 pixel thick and lies along one edge of an empty cell that touches a full
        /// neighbour.
        /// </summary>
        void DrawRotCollBox(GameTime gameTime)
        {
            // The clearing pass has to run first. The passes below only assign strips where a
            // condition holds, so without it a strip from an earlier occupancy would survive.
            for (int j = 0; j <= 23; j++)
            {
                for (int i = 0; i <= 11; i++)
                {
                    NorthColR[i, j] = new Rectangle();
                    EastColR[i, j] = new Rectangle();
                    WestColR[i, j] = new Rectangle();

                }
            }
            // Starting at 22 keeps j + 1 ≤ 23 inside both 12-row grids. It also means this pass
            // never sets a north strip on row 23.
            for (int j = 22; j >= 0; j--)
            {
                for (int i = 0; i <= 11; i++)
                {
                    //Draws collision box using collision rectangle
                    if (j >= 12)
                    {
                        // North strip: an empty cell whose next row (j + 1) is full gets a
                        // full-width line placed unitHeight − 2 pixels below the cell's top.
                        // Example: j = 15 checks centre rows 3 and 4.
                        if (centerfull[i, j - 12] == false && centerfull[i, (j - 12) + 1] == true)
                        {
                            NorthColR[i, j] = new Rectangle(centrgrid[i, (j - 12)].X, centrgrid[i, (j - 12)].Y + (unitHeight - 2), unitWidth, 1);
                        }
                    }
                    else
                    {
                        // Row 11 is the last north row, and its next row is centre row 0. X
                        // therefore comes from centrgrid, while Y comes from the north cell.
                        if (j == 11)
                        {
                            if (gridNfull[i, j] == false && centerfull[i, 0] == true)
                            {
                                NorthColR[i, j] = new Rectangle(centrgrid[i, 0].X, gridNgrid[i, j].Y + (unitHeight - 2), unitWidth, 1);
                            }
                        }
                        else if (gridNfull[i, j] == false && gridNfull[i, (j + 1)] == true)
                        {
                            NorthColR[i, j] = new Rectangle(gridNgrid[i, j].X, gridNgrid[i, j].Y + (unitHeight - 2), unitWidth, 1);
                        }
                    }
                }
            }
            // East strip: a 1-pixel vertical line on the left edge of an empty cell whose left
            // neighbour (i − 1) is full. The loop starts at i = 1 so that neighbour exists.
            for (int j = 23; j >= 0; j--)
            {
                for (int i = 1; i <= 11; i++)
                {
                    if (j >= 12)
                    {
                        if (centerfull[i - 1, (j - 12)] == true && centerfull[i, (j - 12)] == false)
                        {
                            EastColR[i, j] = new Rectangle(centrgrid[i, (j - 12)].X, centrgrid[i, (j - 12)].Y, 1, unitHeight);
                        }
                    }
                    else
                    {
                        if (gridNfull[i - 1, j] == true && gridNfull[i, j] == false)
                        {
                            EastColR[i, j] = new Rectangle(gridNgrid[i, j].X, gridNgrid[i, j].Y, 1, unitHeight);
                        }
                    }
                }
            }
            // West strip: mirrors the east case for a full right neighbour (i + 1). The loop stops
            // at 10 so that index stays inside the grid.
            for (int j = 23; j >= 0; j--)
            {
                for (int i = 0; i <= 10; i++)
                {
                    if (j >= 12)
                    {
                        if (centerfull[i + 1, (j - 12)] == true && centerfull[i, (j - 12)] == false)
                        {
                            // The x offset uses unitHeight − 2, which places the line near the
                            // cell's right edge.
                            WestColR[i, j] = new Rectangle(centrgrid[i, (j - 12)].X + (unitHeight - 2), centrgrid[i, (j - 12)].Y, 1, unitHeight);
                        }
                    }
                    else
                    {
                        if (gridNfull[i + 1, j] == true && gridNfull[i, j] == false)
                        {
                            WestColR[i, j] = new Rectangle(gridNgrid[i, j].X + (unitHeight - 2), gridNgrid[i, j].Y, 1, unitHeight);
                        }
                    }
                }
            }
            //Collision rectangles for the bottom row and axists of the grid
            for (int j = 23; j >= 0; j--)
            {
                // These strips are set whatever the occupancy, overwriting any set above. Row 22
                // (centre row 10) gets a north strip in every column, and columns 10 and 1 get
                // west and east strips on all centre rows.
                for (int i = 0; i <= 11; i++)
                {
                    if (j == 22)
                        NorthColR[i, j] = new Rectangle(centrgrid[i, j - 12].X, centrgrid[i, j - 12].Y + (unitHeight - 2), unitWidth, 1);

                    if (i == 10 && j >= 12)
                        WestColR[i, j] = new Rectangle(centrgrid[i, j - 12].X + (unitHeight - 2), centrgrid[i, j - 12].Y, 1, unitHeight);

                    if (i == 1 && j >= 12)
                        EastColR[i, j] = new Rectangle(centrgrid[i, j - 12].X, centrgrid[i, j - 12].Y, 1, unitHeight);

                }

            }
        }

        /// <summary>
        /// Draws the centre grid and four side grids as one rigid body turned by grrotation. Every
        /// sprite uses the same screen position, the pivot. A cell is placed by its origin instead:
        /// SpriteBatch puts the texture's origin pixel at the position, so origin (6 − i, 6 − j)
        /// raw units puts cell (i, j) at (i − 6, j − 6) cells from the pivot, scaled and rotated.
        /// </summary>
        void DrawRotGrid(GameTime gameTime)
        {

            // The pivot is half a scaled unit up and left of centrgrid[6,6]'s stored coordinates.
            Vector2 centerGridPosition = new Vector2(centrgrid[6, 6].X - unitWidth / 2f, centrgrid[6, 6].Y - unitHeight / 2f);
            // Origins are in unscaled texture pixels, so raw unit sizes are used here. The scale
            // argument then converts them to screen size.
            Vector2 tubePos = new Vector2(6 * unitWidthRaw, 6 * unitHeightRaw);
            Vector2 drawPos = new Vector2(0, 0);
            // A larger origin moves the sprite the other way: adding 12 columns draws this block
            // of cells 12 cells left of the centre grid. That is where the gridW data is drawn.
            Vector2 tubePosE = new Vector2(tubePos.X + 12 * unitWidthRaw, tubePos.Y);
            // Draws 12 rows above the centre grid; the gridN cells and their pipe walls use this
            // offset.
            Vector2 tubePosS = new Vector2(tubePos.X, tubePos.Y + 12 * unitHeightRaw);
            // Draws 12 cells right of the centre grid, used for gridE.
            Vector2 tubePosW = new Vector2(tubePos.X - 12 * unitWidthRaw, tubePos.Y);
            // Draws 12 rows below the centre grid, used for gridS.
            Vector2 tubePosN = new Vector2(tubePos.X, tubePos.Y - 12 * unitHeightRaw);
            int i, j, count, count2;

            // Tube tints rotate with gridpos: above uses gridpos, right uses +1, below uses +2 and
            // left uses +3, each taken mod 4. Example: gridpos = 3 gives 3, 0, 1, 2. The modulo
            // keeps the derived indices in 0–3 only while gridpos is non-negative.
            count = gridpos;
            count2 = 0;
            count2 = count + 1;
            count2 %= 4;
            int count3 = 0;
            count3 = count2 + 1;
            count3 %= 4;
            int count4 = 0;
            count4 = count3 + 1;
            count4 %= 4;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            for (j = 0; j <= 11; j++)
            {
                for (i = 0; i <= 11; i++)
                {
                    drawPos.X = tubePos.X - i * unitWidthRaw;
                    drawPos.Y = tubePos.Y - j * unitHeightRaw;
                    if (centerfull[i, j] == true)
                    {
                        // Centre cells have no pipe walls. The style index picks both the source
                        // rectangle from the Blocks sheet and the tint.
                        spriteBatch.Draw(Blocks, centerGridPosition, ShapeType[centerstyle[i, j]], ColorType[centerstyle[i, j]], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                }
            }

            // Upper grid: columns 0 and 11 are pipe walls and are drawn instead of blocks, so only
            // columns 1–10 show gridN contents. Pipe source rectangles are picked in raw-unit
            // steps.
            for (j = 0; j <= 11; j++)
            {
                for (i = 0; i <= 11; i++)
                {
                    drawPos.X = tubePosS.X - i * unitWidthRaw;
                    drawPos.Y = tubePosS.Y - j * unitHeightRaw;
                    // Wall ends use Pipe tile column 1. Row 0 takes its top half and row 11 its
                    // bottom half.
                    if ((i == 0 && j == 0) || (i == 11 && j == 0))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(1 * (unitWidthRaw), 0 * (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[gridpos], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if ((i == 0 && j == 11) || (i == 11 && j == 11))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(1 * (unitWidthRaw), (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[gridpos], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if (i == 0 || i == 11)
                    {
                        // Straight vertical wall segment.
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(3 * (unitWidthRaw), 0 * (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[gridpos], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        // Interior cells draw only where the matching flag is set; empty cells
                        // leave the background visible.
                        if (gridNfull[i, j] == true)
                        {
                            spriteBatch.Draw(Blocks, centerGridPosition, ShapeType[gridNstyle[i, j]], ColorType[gridNstyle[i, j]], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                        }
                    }
                }
            }


            // Left grid: walls lie on rows 0 and 11 instead of columns, because this grid runs
            // sideways. The end pieces come from Pipe tile column 0, split by whether i is 0 or
            // 11.
            for (j = 0; j <= 11; j++)
            {
                for (i = 0; i <= 11; i++)
                {
                    drawPos.X = tubePosE.X - i * unitWidthRaw;
                    drawPos.Y = tubePosE.Y - j * unitHeightRaw;
                    if ((j == 0 && i == 0) || (j == 11 && i == 0))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(0 * (unitWidthRaw), 0 * (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count4], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if ((j == 0 && i == 11) || (j == 11 && i == 11))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(0 * (unitWidthRaw), (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count4], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if (j == 0 || j == 11)
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(3 * (unitWidthRaw), (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count4], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        if (gridWfull[i, j] == true)
                        {
                            spriteBatch.Draw(Blocks, centerGridPosition, ShapeType[gridWstyle[i, j]], ColorType[gridWstyle[i, j]], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                        }
                    }
                }
            }


            // Lower grid: uses the same wall layout and tiles as the upper grid, tinted with
            // count3.
            for (j = 0; j <= 11; j++)
            {
                for (i = 0; i <= 11; i++)
                {
                    drawPos.X = tubePosN.X - i * unitWidthRaw;
                    drawPos.Y = tubePosN.Y - j * unitHeightRaw;
                    if ((j == 0 && i == 0) || (j == 0 && i == 11))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(1 * (unitWidthRaw), 0 * (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count3], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if ((j == 11 && i == 0) || (j == 11 && i == 11))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(1 * (unitWidthRaw), (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count3], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if (i == 0 || i == 11)
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(3 * (unitWidthRaw), 0 * (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count3], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        if (gridSfull[i, j] == true)
                        {
                            spriteBatch.Draw(Blocks, centerGridPosition, ShapeType[gridSstyle[i, j]], ColorType[gridSstyle[i, j]], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                        }
                    }
                }
            }

            // Right grid: uses the left grid's wall layout, tinted with count2 and filled from
            // gridEfull/gridEstyle.
            for (j = 0; j <= 11; j++)
            {
                for (i = 0; i <= 11; i++)
                {
                    drawPos.X = tubePosW.X - i * unitWidthRaw;
                    drawPos.Y = tubePosW.Y - j * unitHeightRaw;
                    if ((j == 0 && i == 0) || (j == 11 && i == 0))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(0 * (unitWidthRaw), 0 * (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count2], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if ((j == 11 && i == 11) || (j == 0 && i == 11))
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(0 * (unitWidthRaw), (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count2], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else if (j == 0 || j == 11)
                    {
                        spriteBatch.Draw(Pipe, centerGridPosition, new Rectangle(3 * (unitWidthRaw), (unitHeightRaw), unitWidthRaw, unitHeightRaw), TubeColor[count2], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                    }
                    else
                    {
                        if (gridEfull[i, j] == true)
                        {
                            spriteBatch.Draw(Blocks, centerGridPosition, ShapeType[gridEstyle[i, j]], ColorType[gridEstyle[i, j]], grrotation, drawPos, scale, SpriteEffects.None, 0f);
                        }
                    }
                }
            }

            // Sprites in one batch are drawn in submission order, so where sprites overlap, later
            // grids cover earlier ones.
            spriteBatch.End();


        }

    }
}
