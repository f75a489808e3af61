/*
 * Draws pieces of the game screen onto the shared spriteBatch: khaki frames tiled from three cells
 * of the background texture, side pointers whose placement and tint depend on a mode number, and
 * the title and menu text. The frame methods choose, for each grid cell, a corner, edge or fill
 * cell plus a quarter-turn rotation, so one piece of art serves all four sides. The menu methods
 * turn the shared selector value into a per-entry color index so the chosen entry is drawn red.
 * Each method opens and closes its own Begin/End pair, so none can be called while another batch
 * on spriteBatch is still open.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AmassCollapse
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws a 5 by 3 block of frame tiles whose top-left cell sits at screenCorner, each cell
        /// one unitWidth or unitHeight step from its neighbour. Corners use the second cell of the
        /// background strip, edges the first and the inside the third; the rotation turns the art
        /// so it faces the correct side.
        /// </summary>
        private void DrawPlaqTrail(GameTime gameTime)
        {
            Vector2 position = new Vector2(0, 0);
            // Fixed anchor 7 units right of x 128 and 6 units below y 72; for example with
            // unitWidth 40 and unitHeight 40 the top-left tile lands at (408, 312).
            Vector2 screenCorner = new Vector2(128 + unitWidth * 7, 72 + unitHeight * 6);
            Color plaqColor = Color.DarkKhaki;

            // These are the highest indices, not counts: the loops below are inclusive, so gridx 4
            // and gridy 2 give 5 columns and 3 rows, 15 tiles.
            int gridx = 4;
            int gridy = 2;

            // Begin with only a blend mode uses deferred sorting, so tiles are painted in the
            // order they are submitted.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            for (int i = 0; i <= gridy; i++)
            {
                for (int j = 0; j <= gridx; j++)
                {
                    // With origin unitCenter, position is where that point of the source cell
                    // lands, and scale applies to the whole tile.
                    position.X = screenCorner.X + j * unitWidth;
                    position.Y = screenCorner.Y + i * unitHeight;
                    // Branch order matters: the four corner tests come first, because a corner
                    // also satisfies an edge test such as i == 0 and would otherwise get an edge
                    // tile. Here (4, 2), the bottom-right corner, takes a half turn.
                    if (j == gridx && i == gridy)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == gridy)
                    {
                        // Bottom-left corner: the same corner cell at a negative quarter turn.
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 0)
                    {
                        // Top-left corner uses the corner art unrotated; the other three corners
                        // are it turned by a quarter, a half or minus a quarter turn.
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == gridx && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 0)
                    {
                        // Top edge, reached only for columns 1 to 3 since the corners were taken
                        // above: the first cell turned a quarter turn. The left edge below uses
                        // the same cell unrotated, and the bottom and right edges use minus a
                        // quarter and a half turn.
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == gridy)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == gridx)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        // Fill tiles, here only columns 1 to 3 of row 1, always use the third cell
                        // at the same minus quarter turn.
                        spriteBatch.Draw(background, position, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                }
            }
            spriteBatch.End();
        }

        /// <summary>
        /// Draws the pointer texture beside the play area, left of the west grid and right of the
        /// east grid, at the height of the north grid's cell [0, 10]. gamemode picks between one
        /// tinted pointer (3), two gold pointers at fixed spots (7) and two gold pointers pushed
        /// out by the current offset (any other value).
        /// </summary>
        private void DrawDirect(GameTime gameTime, int gamemode)
        {
            // Indexed by Pointerspot, which must be 0, 1 or 2; it moves the pointers outward by 0,
            // 10 or 20 pixels, the left one to smaller X and the right one to larger X.
            float[] offset = { 0.0F, 10.0F, 20.0F };
            float pointerscale = scale;
            Vector2 position = new Vector2(gridWgrid[10, 0].X - offset[Pointerspot], gridNgrid[0, 10].Y);
            // The right pointer starts one scaled unit width past the east grid's [0, 0] X, then
            // adds the same offset, so the two pointers move apart symmetrically.
            Vector2 positionr = new Vector2(gridEgrid[0, 0].X + unitWidth * scale + offset[Pointerspot], gridNgrid[0, 10].Y);
            Color[] color = new Color[2];
            // The origin is half the texture size multiplied by pointerscale; for example a 64 by
            // 32 texture at scale 0.5 gives (16, 8).
            Vector2 centerptr = new Vector2(pointerscale * pointer2.Width / 2, pointerscale * pointer2.Height / 2);
            color[0] = Color.Gold;
            // color[1] is read from levelcol at cnlevel - 1, so cnlevel must be at least 1 and no
            // more than the length of levelcol; anipoint later picks color[0] or color[1], so it
            // must be 0 or 1.
            color[1] = levelcol[cnlevel - 1];

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            if (gamemode == 3)
            {
                // Mode 3 draws a single pointer: the left one when rotateleft is greater than
                // rotateright, otherwise the right one, so equal values show the right pointer.
                // Its color switches with anipoint between gold and the level color.
                if (rotateleft > rotateright)
                {
                    spriteBatch.Draw(pointer2, position, null, color[anipoint], 0.0f, centerptr, pointerscale, SpriteEffects.None, 0.0f);
                }
                else
                {
                    // FlipHorizontally mirrors the same texture so the right pointer faces the
                    // opposite way from the left one.
                    spriteBatch.Draw(pointer2, positionr, null, color[anipoint], 0.0f, centerptr, pointerscale, SpriteEffects.FlipHorizontally, 0.0f);
                }   
            }
            else if (gamemode == 7)
            {
                // Mode 7 recomputes both positions without the Pointerspot offset, so the pointers
                // stay put whatever Pointerspot holds; the offset array was already indexed above,
                // so Pointerspot must still be in range.
                position = new Vector2(gridWgrid[10, 0].X , gridNgrid[0, 10].Y);
                positionr = new Vector2(gridEgrid[0, 0].X + unitWidth * scale, gridNgrid[0, 10].Y);
                spriteBatch.Draw(pointer2, position, null, color[0], 0.0f, centerptr, pointerscale, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(pointer2, positionr, null, color[0], 0.0f, centerptr, pointerscale, SpriteEffects.FlipHorizontally, 0.0f);
            }
            else
            {
                // Any other mode draws both pointers gold at the offset positions.
                spriteBatch.Draw(pointer2, position, null, color[0], 0.0f, centerptr, pointerscale, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(pointer2, positionr, null, color[0], 0.0f, centerptr, pointerscale, SpriteEffects.FlipHorizontally, 0.0f); 
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Draws the frame tiles for five 12 by 12 position grids in one batch: the centre grid and
        /// the north, south, east and west grids, 720 tiles in all. Each grid is indexed [j, i], j
        /// first and i second, so every array must be at least 12 by 12. Tile choice follows the
        /// scheme in DrawPlaqTrail, but the corner and edge tests differ per grid, so the frames
        /// have different open sides.
        /// </summary>
        private void DrawWall(GameTime gameTime)
        {
            Vector2 position = new Vector2(0, 0);
            Color plaqColor = Color.DarkKhaki;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // The outer loop walks rows; for each row all five grids draw that row before moving
            // on, so tiles are submitted interleaved between grids rather than grid by grid.
            for (int i = 0; i <= 11; i++)
            {
                for (int j = 0; j <= 11; j++)
                {
                    position.X = centrgrid[j, i].X;
                    position.Y = centrgrid[j, i].Y;
                    // The centre grid tests only the bottom corners and bottom edge. Cells on row
                    // 0 fall through to the side or fill branches, so (0, 0) gets a left edge tile
                    // and (11, 0) a right edge tile: this frame has no top border.
                    if (j == 11 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }

                    else if (i == 11)
                    {
                        // Bottom edge for columns 1 to 10 of row 11.
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        // Fill tile, here for rows 0 to 10 and columns 1 to 10, including the top
                        // row.
                        spriteBatch.Draw(background, position, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }

                }
                for (int j = 0; j <= 11; j++)
                {
                    position.X = gridNgrid[j, i].X;
                    position.Y = gridNgrid[j, i].Y;
                    // The north grid is the reverse of the centre grid: it tests only the top
                    // corners and top edge, so row 11 gets side and fill tiles and that frame has
                    // no bottom border.
                    if (j == 11 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        spriteBatch.Draw(background, position, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }

                }
                // The south grid tests all four corners and all four edges, giving a closed frame;
                // the east and west grids below use the same branch order.
                for (int j = 0; j <= 11; j++)
                {
                    position.X = gridSgrid[j, i].X;
                    position.Y = gridSgrid[j, i].Y;
                    if (j == 11 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        spriteBatch.Draw(background, position, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }

                }
                // East grid: the same closed frame as the south grid, placed at gridEgrid
                // positions.
                for (int j = 0; j <= 11; j++)
                {
                    position.X = gridEgrid[j, i].X;
                    position.Y = gridEgrid[j, i].Y;
                    if (j == 11 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        spriteBatch.Draw(background, position, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }

                }
                // West grid: the same closed frame again, placed at gridWgrid positions.
                for (int j = 0; j <= 11; j++)
                {
                    position.X = gridWgrid[j, i].X;
                    position.Y = gridWgrid[j, i].Y;
                    if (j == 11 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0 && i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (i == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 11)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else if (j == 0)
                    {
                        spriteBatch.Draw(background, position, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), plaqColor, 0.0f, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }
                    else
                    {
                        spriteBatch.Draw(background, position, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), plaqColor, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0.0f);
                    }

                }
            }
            // End comes after all five grids, so the whole wall goes out as one batch.
            spriteBatch.End();
        }

        /// <summary>
        /// Draws the three title words in scoreFont and orange-red at fixed screen positions
        /// staggered from (200, 70): the first word there, the second at (305, 140) and the third
        /// at (270, 210).
        /// </summary>
        private void DrawStartFonts(GameTime gameTime)
        {
            string output;
            Vector2 position = new Vector2(200, 70);
            GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);

            // SaveStateMode.SaveState makes End restore the device state that Begin found, so
            // drawing text leaves render states as they were.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            output = "Rotate";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(scoreFont, output, position, Color.OrangeRed);
            output = "And";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(scoreFont, output, new Vector2(position.X + 105, position.Y + 70), Color.OrangeRed);
            output = "Drop";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(scoreFont, output, new Vector2(position.X + 70, position.Y + 140), Color.OrangeRed);
            spriteBatch.End();

            }

        /// <summary>
        /// Draws the main menu: four entries in titleFont stacked 40 pixels apart from (540, 420),
        /// at Y 420, 460, 500 and 540, plus a hint line at (680, 640). selector picks the entry
        /// drawn red.
        /// </summary>
        private void DrawStartControlFonts(GameTime gameTime)
        {
            string output;
            float k = 40;
            Vector2 position = new Vector2(540, 420);
            Vector2 positiona = new Vector2(position.X, position.Y + k);
            Vector2 positionb = new Vector2(position.X, position.Y + k * 2);
            Vector2 positionc = new Vector2(position.X, position.Y + k * 3);
            Vector2 positiond = new Vector2(position.X - 50, position.Y - 60);
            GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
            Color[] col = new Color[2];
            int s1, s2, s3, s4;
            // Each s value is an index into col, 0 for white and 1 for red. The starting values
            // leave s4 at 1, so a selector outside 0 to 3 highlights the last entry, "Quit Game".
            s1 = 0; s2 = 0; s3 = 0; s4 = 1;
            col[0] = Color.White;
            col[1] = Color.Red;
            // Exactly one of s1 to s4 becomes 1; for example selector 2 sets s3, so "Help" is red
            // and the other three white.
            if (selector == 0)
            {
                s1 = 1; s2 = 0; s3 = 0; s4 = 0;
            }
            else if (selector == 1)
            {
                s1 = 0; s2 = 1; s3 = 0; s4 = 0;
            }
            else if (selector == 2)
            {
                s1 = 0; s2 = 0; s3 = 1; s4 = 0;
            }
            else if (selector == 3)
            {
                s1 = 0; s2 = 0; s3 = 0; s4 = 1;
            }

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            output = "Start Game";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(titleFont, output, position, col[s1]);
            output = "Options";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(titleFont, output, positiona, col[s2]);
            output = "Help";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(titleFont, output, positionb, col[s3]);
            output = "Quit Game";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(titleFont, output, positionc, col[s4]);
            output = "Press Y High Scores";
            TitleSafeRegion2(output, spriteFont);
            // The high-score hint always uses col[0], white, whatever selector holds.
            spriteBatch.DrawString(titleFont, output, new Vector2(680, 640), col[0]);
            spriteBatch.End();
        }
        /// <summary>
        /// Draws the level choice with the same layout as the main menu: a white header at (540,
        /// 420) and the three difficulty entries at Y 460, 500 and 540.
        /// </summary>
        private void DrawModeControlFonts(GameTime gameTime)
        {
            string output;
            float k1 = 40;
            Vector2 position = new Vector2(540, 420);
            Vector2 positiona = new Vector2(position.X, position.Y + k1);
            Vector2 positionb = new Vector2(position.X, position.Y + k1 * 2);
            Vector2 positionc = new Vector2(position.X, position.Y + k1 * 3);
            Vector2 positiond = new Vector2(position.X - 50, position.Y - 60);
            GamePadState gamePadState = GamePad.GetState(PlayerIndex.One);
            Color[] col = new Color[2];
            int s1, s2, s3;
            // All three start at 0, so unlike the main menu a selector outside 0 to 2 leaves every
            // option white; selector 0 makes "Easy" red, 1 "Normal" and 2 "Hard".
            s1 = 0; s2 = 0; s3 = 0; 
            col[0] = Color.White;
            col[1] = Color.Red;
           
             if (selector == 0)
            {
                s1 = 1; s2 = 0; s3 = 0; 
            }
            else if (selector == 1)
            {
                s1 = 0; s2 = 1; s3 = 0; 
            }
            else if (selector == 2)
            {
                s1 = 0; s2 = 0; s3 = 1; 
            }

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            output = "Level Select:";
            TitleSafeRegion2(output, spriteFont);
            // The header always uses col[0], so it is never highlighted, and each option sits one
            // row lower than the main menu entry with the same selector value.
            spriteBatch.DrawString(titleFont, output, position, col[0]);
            output = "Easy";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(titleFont, output, positiona, col[s1]);
            output = "Normal";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(titleFont, output, positionb, col[s2]);
            output = "Hard";
            TitleSafeRegion2(output, spriteFont);
            spriteBatch.DrawString(titleFont, output, positionc, col[s3]);
            spriteBatch.End();
        }

    }
}
