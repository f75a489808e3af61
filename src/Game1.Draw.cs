/*
 * Renders each frame. Before drawing, it calls ProjectionLoc to update the landing position
 * ProjPos. It then sets the Y of actpiece[0..3] relative to that position according to cbType, or
 * parks them at -40 when there is no landing spot. After clearing the screen, one deferred sprite
 * batch draws the backdrop and a layout chosen by Draw_mode (1: pipe and gears, 0: game_mode_1
 * plus the grid overlay, 2: title and help screen). In modes 0 and 1 it adds the actpiece cells,
 * the optional projection and hold pieces, the pointer, filled grid rows, a HUD panel and the
 * board strings. CbVL is called inside the batch when any actpiece slot is occupied.
 */
using System.Collections;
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
        /// Besides drawing, this writes actpiece Y values, ProjBLKoffest and ProjPos, so it changes
        /// game state each frame.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            //Projection Location Decide
            float ProjRotTemp = 0.0f;
            // Passing -1 makes projectionoffset use its two-unit fallback branch.
            if (optionproj)
                ProjRotTemp = cbRotation;
            else
                ProjRotTemp = -1.0f;

            // ProjPos only changes when gridfall, moveleft and moveright are all false. In those
            // states the previous frame's value is used.
            ProjectionLoc(gameTime, ProjRotTemp, cbType);
            //Draw Projection
            if (ProjPos.Y > -40)
            {
                // Raises the landing Y by twelve cells: ProjPos.Y 600 with unitHeight 40 gives
                // 120. Each case then places cells 1–3 on the same row as cell 0, or one row above
                // or below it, to match shape cbType. Types 0, 3, 4 and 6 keep all four cells on
                // one row, and type 18 drops cells 2 and 3 by two rows. Only Y changes; X values
                // are left as they are.
                ProjBLKoffest.Y = ProjPos.Y - (12 * unitHeight);
                actpiece[0].Y = (int)ProjBLKoffest.Y;
                // A cbType outside 0–18 matches no case and leaves cells 1–3 at their earlier Y.
                switch (cbType)
                {
                    case 0:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;
                        break;
                    case 1:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y - unitHeight;
                        actpiece[3].Y = (int)ProjBLKoffest.Y - unitHeight;
                        break;
                    case 2:
                        actpiece[1].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;

                        break;
                    case 3:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;
                        break;
                    case 4:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;
                        break;
                    case 5:
                        actpiece[1].Y = (int)ProjBLKoffest.Y - unitHeight;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y - unitHeight;
                        break;
                    case 6:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;
                        break;
                    case 7:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 8:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 9:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 10:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 11:
                        actpiece[1].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;
                        break;
                    case 12:
                        actpiece[1].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[2].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 13:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;
                        break;
                    case 14:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 15:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 16:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight;
                        break;
                    case 17:
                        actpiece[1].Y = (int)ProjBLKoffest.Y + unitHeight;
                        actpiece[2].Y = (int)ProjBLKoffest.Y;
                        actpiece[3].Y = (int)ProjBLKoffest.Y;
                        break;
                    case 18:
                        actpiece[1].Y = (int)ProjBLKoffest.Y;
                        actpiece[2].Y = (int)ProjBLKoffest.Y + unitHeight*2;
                        actpiece[3].Y = (int)ProjBLKoffest.Y + unitHeight*2;
                        break;

                }
            }
            else
            {
                // Clamping stops ProjPos from drifting further up. A Y of -40 also fails the row
                // bound tested before the actpiece cells are drawn, so the cells stay hidden.
                ProjPos.Y = -40;
                ProjBLKoffest.Y = ProjPos.Y;
                actpiece[0].Y = (int)ProjBLKoffest.Y;
                actpiece[1].Y = (int)ProjBLKoffest.Y;
                actpiece[2].Y = (int)ProjBLKoffest.Y;
                actpiece[3].Y = (int)ProjBLKoffest.Y;
            }
            GraphicsDevice.Clear(Color.Black);

            // With Deferred sorting, the order of the calls decides which sprite covers which, so
            // the text drawn after a background lies on top of it. PointClamp keeps the block
            // pixels sharp when scaled.
            spriteBatch.Begin(SpriteSortMode.Deferred, null,
                            SamplerState.PointClamp, null, null);

            //-------------------------------------------------DRAW STUFF HERE-----------------------
            spriteBatch.Draw(background, new Rectangle(0, 0, WindowSizeWidth, WindowSizeHeight), Color.White);
            // Mode 1 layout has two parts. A pipe runs down the left side with a fixed large gear
            // and a small gear spun by GearRot around its 40,40 center. A header strip runs across
            // the top with a large gear at each corner. Positions mix fixed pixels (202, 75, 102)
            // with multiples of the cell size.
            if (Draw_mode == 1)
            {
                spriteBatch.Draw(Pipe, new Rectangle((int)(-2.2 * scale), WindowSizeHeight - (6 * unitHeight + 4), 202, WindowSizeHeight - (6 * unitHeight + 5)), Color.White);
                spriteBatch.Draw(LGear, new Rectangle(202 - 75 - (int)(1.3 * scale), WindowSizeHeight - 75 - (6 * unitHeight - 4), 100, 100), null, Color.White, 0, new Vector2(50, 50), SpriteEffects.None, 0f);
                spriteBatch.Draw(SGear, new Rectangle(202 - 75 - (int)(1.3 * scale), WindowSizeHeight - 75 - (6 * unitHeight - 4), 80, 80), null, Color.White, GearRot, new Vector2(40, 40), SpriteEffects.None, 0f);

                spriteBatch.Draw(PipeGC, new Rectangle(0, 0, WindowSizeWidth, unitHeight), Color.White);
                spriteBatch.Draw(LGear, new Rectangle(0 - (int)(0.45 * unitHeight), -(int)(0.3f * unitWidth), 102, 102), null, Color.White, 0, new Vector2(50, 50), SpriteEffects.None, 0f);
                spriteBatch.Draw(LGear, new Rectangle(WindowSizeWidth - 102 + (int)(0.45 * unitWidth), -(int)(0.3f * unitHeight), 102, 102), null, Color.White, 0, new Vector2(50, 50), SpriteEffects.None, 0f);
            }
            else if (Draw_mode == 0)
            {
                // game_mode_1 runs before the grid overlay, so the overlay is drawn on top of
                // whatever it adds to the batch.
                game_mode_1();
                spriteBatch.Draw(dummygrid, new Rectangle(70 + (int)(0.125f * unitWidth), (int)(WindowSizeHeight - 20 * unitHeight) + (int)(1.5f * unitHeight) - 4, (int)(unitWidth * 12.5f), (int)(unitHeight * 22.25f)), Color.White);
            }
            else if (Draw_mode == 2)
            {

                // Mode 2 title screen inside modeInfoRect: the title text scaled by 1.82, the
                // logo, and the help image, whose width applies the same 1.82 factor to 355
                // pixels.
                spriteBatch.Draw(background, modeInfoRect, Color.White);
                spriteBatch.DrawString(titleFont, "Stack Attack", new Vector2(modeInfoRect.X + 80, unitHeight * 2), Color.White, 0f, new Vector2(0, 0), 1.82f, 0, 0.5f);
                spriteBatch.Draw(Logo, new Rectangle(modeInfoRect.X + 80, (int)(unitHeight * 4.25), 350, 300), Color.White);
                spriteBatch.Draw(helper, new Rectangle(modeInfoRect.X + 80, unitHeight * 15, (int)(355 * 1.82), 240), Color.White);

            }
            // Modes 0 and 1 share the play-field overlay; mode 2 only reaches the CbVL check after
            // this block.
            if (Draw_mode == 0 || Draw_mode == 1)
            {

                // Draws actpiece only while cell 0 lies within columns 1 to NumberOfColumn1 and
                // rows 7 to 19, each bound pulled back half a cell. With unitWidth 40, the X range
                // is 20 to 40 × NumberOfColumn1 − 20. Every entry of actpiece is then drawn with
                // unitTex.
                if (actpiece[0].X >= unitWidth * 1 - (int)(unitWidth / 2))
                    if (actpiece[0].X <= unitWidth * NumberOfColumn1 - (int)(unitWidth / 2))
                        if (actpiece[0].Y >= unitHeight * 7 - (int)(unitHeight / 2))
                            if (actpiece[0].Y <= unitHeight * 19 - (int)(unitHeight / 2))
                                for (int i = 0; i <= (actpiece.Length - 1); i++)
                                {
                                    spriteBatch.Draw(unitTex, actpiece[i], Color.White);
                                }

                //GioPos Draw
//==============================Option piece draws
                if (optionproj)
                    spriteBatch.Draw(ProjBlock, ProjBLK, ShapeType[cbType], Color.White, ProjRotTemp, unitCenter, SpriteEffects.None, 0.0f); // Projection draw
                // Like the projection above, the hold piece comes from the ProjBlock sheet with a
                // ShapeType source cell and rotates around unitCenter, so HoldspNum and cbType
                // must stay within 0–18.
                if (optionhold)
                    spriteBatch.Draw(ProjBlock, HoldBLKPos, ShapeType[HoldspNum], Color.White, HoldRotation, unitCenter, SpriteEffects.None, 0.0f);     //hold piece draw
//-------------------------------------------------------------------------
                spriteBatch.Draw(pointer, gridpointer, Color.White);

                // Covers grid rows 0–13. A row is drawn only when gridfull marks it; all ten of
                // its cells then come from GioN, with the sheet index in gridcolor and the
                // rotation in gridrot, so every gridcolor value must index ShapeType.
                for (int i = 0; i <= 13; i++)
                {

                    if (gridfull[i])
                        for (int j = 0; j <= 9; j++)
                        {
                            spriteBatch.Draw(ProjBlock, GioN[i, j], ShapeType[gridcolor[i, j]], Color.White, gridrot[i, j], unitCenter, SpriteEffects.None, 0.0f);
                        }
                }
                //Background to sceen
                if (Draw_mode == 0)
                    spriteBatch.Draw(background, new Rectangle(60 + (int)(0.125f * unitWidth), (int)(unitHeight * 2.25f), (int)(unitWidth * 3.25f), (int)(unitHeight * 3.75f)), Color.White);
                // The HUD backing panel for the current mode is drawn after the grid so it covers
                // it, and before the strings so the text sits on top.
                if (Draw_mode == 1)
                    spriteBatch.Draw(background, new Rectangle(WindowSizeWidth - 126 - (int)(1.3f * scale), unitHeight - 4, (int)(unitWidth * 3.25f), (int)(unitHeight * 3.75f)), Color.White);
                //Level Board
                if (optiongrid)
                    spriteBatch.DrawString(spriteFont, LevelBoard(gp), new Vector2(unitWidth / 2 + 3, unitHeight / 2), Color.White, 0.0f, new Vector2(0, 0), 1.12f, 0, 0.1f);
                else
                    spriteBatch.DrawString(spriteFont, ScoreBoard(gp), new Vector2(unitWidth / 2 - 10, unitHeight / 2 + 1), Color.White, 0.0f, new Vector2(0, 0), 1.12f, 0, 0.1f);
                //Score Board
                if (optionhold == false)
                    if (optiongrid)
                        spriteBatch.DrawString(spriteFont, ComboRollBoard(gp), new Vector2(100 * ((float)unitWidth / (float)(40)) + unitWidth / 2 * ((float)unitWidth / (float)(40)), 0.75f * (float)(WindowSizeHeight - 10 * unitHeight) + unitHeight / 2 * ((float)unitWidth / (float)(40)) - 1), Color.White, 0.0f, new Vector2(0, 0), 0.6f, 0, 0.1f);
                // Positions scale by unitWidth / 40, so at unitWidth 40 the factor is 1 and X is
                // 100 + 20 = 120. unitWidth / 2 is integer division, done before the float
                // multiply. With optiongrid on, the level board and the auto-roll timer are shown,
                // plus the combo-roll count when hold is off. With optiongrid off, only the score
                // is shown.
                if (optiongrid)
                    spriteBatch.DrawString(spriteFont, AutoRollBoard(gp), new Vector2(100 * ((float)unitWidth / (float)(40)) + unitWidth / 2 * ((float)unitWidth / (float)(40)), (float)(WindowSizeHeight - 10 * unitHeight) - unitHeight + unitHeight / 2 * ((float)unitWidth / (float)(40)) - 2.5f), Color.White, 0.0f, new Vector2(0, 0), 0.6f, 0, 0.1f);

            }


            // An X of 0 marks an empty actpiece slot, here and in ProjectionLoc. CbVL runs at most
            // once per frame, on the first occupied slot among the eight, and before End, so
            // anything it draws joins this batch.
            for (int i = 0; i <= 7; i++)
            {
                if (actpiece[i].X != 0)
                {
                    CbVL();
                    break;
                }
            }


            // End flushes the deferred batch in call order; base.Draw then lets registered game
            // components draw.
            spriteBatch.End();

            base.Draw(gameTime);
        }

    }
}
