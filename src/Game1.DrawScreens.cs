/*
 * Draws the menu-side screens of the game: the title prompt, the top-score boards, the animated
 * pipe-and-gear backdrop shared by the title, pause and option scenes, and the pause menu labels
 * with volume bars. Each method opens its own spriteBatch.Begin/End pair, so each can be called
 * alone or stacked with the others in one frame; methods drawn later appear on top. All of them
 * only read shared Game1 state (textures, fonts, Holddata, selector, SFXSelect, BGMSelect,
 * GearRotation, steamspeed and the unit sizes) and change none of it. Gear and steam movement
 * comes from fields updated elsewhere before drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Scene
        /// <summary>
		/// タイトル・スコアボードハンドル
		/// </summary>
        private void DrawBeginFonts(GameTime gameTime)
        {
            string ScoreText = null;
            // The prompt sits at a fixed screen position rather than a measured one, unlike the
            // sign-in message below, which is centred.
            Vector2 strvector1 = new Vector2(390f, 440f);
            // Centre of a 1280x960 area; only its X centres the sign-in text and its Y sets that
            // line's height.
            Vector2 center = new Vector2(640, 480);
            Vector2 strsize = new Vector2();

            //ゲームパッド情報更新
            GamePad.GetState(PlayerIndex.One);

            Color labelcolor = new Color();
            labelcolor = Color.White;

            // SaveState makes End restore the graphics device state this batch changed, so 3D or
            // other drawing after this call is not affected; Deferred keeps draw order, so later
            // strings appear on top.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            ScoreText = "- Push Start to Continue -";
            // The result is discarded and measuring uses spriteFont while drawing uses titleFont;
            // the call is kept before each DrawString as elsewhere in this file.
            TitleSafeRegion2(ScoreText, spriteFont);
            spriteBatch.DrawString(titleFont, ScoreText, strvector1, labelcolor);

            // Shown only while NotSigned is true; the Start prompt above is drawn in both cases.
            if (NotSigned)
            {
                ScoreText = "Please Sign in to Continue";
                TitleSafeRegion2(ScoreText, spriteFont);
                // Centres the line horizontally: with a measured width of 300 the text starts at x
                // = 640 - 150 = 490, y = 480.
                strsize = titleFont.MeasureString(ScoreText);

                spriteBatch.DrawString(
                    titleFont,
                    ScoreText,
                    new Vector2(center.X - strsize.X / 2, center.Y),
                    labelcolor);
            }

            spriteBatch.End();
        }

        //簡易スコアボード
        private void DrawTopScores(GameTime gameTime)
        {
            string ScoreText = null;
            // Vertical gap between the three mode blocks: headers land at y = 100, 280 and 460.
            float vertsize = 180f;
            Vector2 strvector1 = new Vector2(200, 100);
            Vector2 strvector2 = new Vector2(strvector1.X, strvector1.Y + vertsize);
            Vector2 strvector3 = new Vector2(strvector2.X, strvector2.Y + vertsize);

            // First name row for Hard; the Normal and Easy rows start 180 and 360 lower, at y =
            // 320 and 500, one block per mode.
            Vector2 strvector4 = new Vector2(340, 140);
            Vector2 strvector5 = new Vector2(strvector4.X, strvector4.Y + vertsize);
            Vector2 strvector6 = new Vector2(strvector5.X, strvector5.Y + vertsize);
            Vector2 strvector = new Vector2(0f, 0f);

            //ゲームパッド情報更新
            GamePad.GetState(PlayerIndex.One);

            Color labelcolor = new Color();
            labelcolor = Color.White;
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            // タイトル表示
            ScoreText = "TOP SCORES - Hard Mode -";
            TitleSafeRegion2(ScoreText, spriteFont);
            spriteBatch.DrawString(titleFont, ScoreText, strvector1, labelcolor);

            //スコア表示～人名 
            for (int i = 0; i < Holddata.Maxnumber; i++)
            {
                // Rows are spaced 20 pixels apart, so with Maxnumber 5 the Hard rows sit at y =
                // 140, 160, 180, 200 and 220. Each HName, HScore, EName, EScore, NName and NScore
                // array must hold at least Maxnumber entries or indexing throws.
                strvector.X = strvector4.X;
                strvector.Y = strvector4.Y + i * 20;
                // Rank is 1-based for display while the array index stays 0-based.
                ScoreText = (i + 1).ToString() + ". " + Holddata.HName[i];
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);

                //得点
                strvector.X = strvector4.X + 180;
                ScoreText = " ............... " + Holddata.HScore[i].ToString();
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);
            }

            // タイトル表示
            ScoreText = "TOP SCORES - Easy Mode -";
            // Easy is drawn with strvector3, the lowest block, though it comes second in code;
            // screen order is Hard, Normal, Easy.
            TitleSafeRegion2(ScoreText, spriteFont);
            spriteBatch.DrawString(titleFont, ScoreText, strvector3, labelcolor);
            //スコア表示～人名 
            for (int i = 0; i < Holddata.Maxnumber; i++)
            {
                // Same layout as the Hard loop, shifted down by two block heights (strvector6 =
                // 340, 500).
                strvector.X = strvector6.X;
                strvector.Y = strvector6.Y + i * 20;
                ScoreText = (i + 1).ToString() + ". " + Holddata.EName[i];
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);

                //得点
                strvector.X = strvector6.X + 180;
                ScoreText = " ............... " + Holddata.EScore[i].ToString();
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);
            }

            // タイトル表示
            ScoreText = "TOP SCORES - Normal Mode -";
            // Normal uses the middle block (strvector2 = 200, 280).
            TitleSafeRegion2(ScoreText, spriteFont);
            spriteBatch.DrawString(titleFont, ScoreText, strvector2, labelcolor);

            //スコア表示～人名 
            for (int i = 0; i < Holddata.Maxnumber; i++)
            {
                // Rows start at (340, 320), 40 pixels below the Normal header.
                strvector.X = strvector5.X;
                strvector.Y = strvector5.Y + i * 20;
                ScoreText = (i + 1).ToString() + ". " + Holddata.NName[i];
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);

                //得点
                strvector.X = strvector5.X + 180;
                ScoreText = " ............... " + Holddata.NScore[i].ToString();
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);
            }

            // The return hint is drawn last at a fixed bottom-right position, after all three
            // boards.
            ScoreText = "Press Y/A to Return";
            TitleSafeRegion2(ScoreText, spriteFont);
            spriteBatch.DrawString(titleFont, ScoreText, new Vector2(680, 640), labelcolor);
            spriteBatch.End();
        }

        //スコアボード２
        private void DrawTopScores2(GameTime gameTime)
        {
            // Single-board variant: only the Hard board is drawn, with its header moved left to x
            // = 100.
            string ScoreText = null;
            Vector2 strvector1 = new Vector2(100, 100);
            // strvector5 is declared but nothing below draws at it.
            Vector2 strvector5 = new Vector2(100, 300);

            // Rows keep the same origin as the Hard rows in DrawTopScores, so only the header
            // position differs between the two methods.
            Vector2 strvector4 = new Vector2(340, 140);
            Vector2 strvector = new Vector2(0f, 0f);

            //ゲームパッド情報更新
            GamePad.GetState(PlayerIndex.One);

            Color labelcolor = new Color();
            labelcolor = Color.White;
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            ScoreText = "TOP SCORES - Hard Mode -";
            TitleSafeRegion2(ScoreText, spriteFont);
            spriteBatch.DrawString(titleFont, ScoreText, strvector1, labelcolor);

            // Reads the same Hard arrays as DrawTopScores, with the same requirement that they
            // hold Maxnumber entries.
            for (int i = 0; i < Holddata.Maxnumber; i++)
            {
                strvector.X = strvector4.X;
                strvector.Y = strvector4.Y + i * 20;
                ScoreText = (i + 1).ToString() + ". " + Holddata.HName[i];
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);

                //得点
                strvector.X = strvector4.X + 180;
                ScoreText = " ............... " + Holddata.HScore[i].ToString();
                TitleSafeRegion2(ScoreText, spriteFont);
                spriteBatch.DrawString(titleFont, ScoreText, strvector, labelcolor);
            }

            // Same return hint and position as in DrawTopScores.
            ScoreText = "Press Y/A to Return";
            TitleSafeRegion2(ScoreText, spriteFont);
            spriteBatch.DrawString(titleFont, ScoreText, new Vector2(680, 640), labelcolor);
            spriteBatch.End();
        }
        #endregion

        #region TitleScreen
        // タイトル背景
        private void DrawStartScreen(GameTime gameTime)
        {
            // Backdrop layout around (640, 200): large gears on top of the two pipes at x = 565
            // and 715, y = 150, and small gears at (700, 210) and (580, 210).
            Vector2 center = new Vector2(640, 200);
            Vector2 ucenter = new Vector2(center.X - 75, center.Y - 50);
            Vector2 ucenter2 = new Vector2(center.X + 75, center.Y - 50);
            Vector2 scenter = new Vector2(center.X + 60, center.Y + 10);
            Vector2 scenter2 = new Vector2(center.X - 60, center.Y + 10);
            // Origins at the texture centres, so each gear spins about its own middle instead of
            // its top-left corner.
            Vector2 oscenter = new Vector2((float)LGear.Width / 2, (float)LGear.Height / 2);
            Vector2 oscenter2 = new Vector2((float)SGear.Width / 2, (float)SGear.Height / 2);
            Vector2 vector = new Vector2(0f, 0f);

            // With no sort mode given the batch draws in call order, so the pipes go down first
            // and the gears are drawn over them.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // 左側管
            for (int i = 0; i <= 6; i++)
            {
                // Each pipe grows upward from the gear: segment i sits unitHeight * i above
                // ucenter, so i = 0 is centred on the gear and i = 6 is topmost.
                vector.X = ucenter.X;
                vector.Y = ucenter.Y - i * unitHeight;

                // The top slot (i == 6) shows steam; steamspeed is passed as the source rectangle,
                // so whatever region it selects that frame is what appears.
                if (i == 6)
                {
                    spriteBatch.Draw(steam, vector, steamspeed
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);

                }
                else
                {
                    // The segment just below the steam (i == 5) takes the tile in column 1 of the
                    // Pipe sheet.
                    if (i == 5)
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        // Segments 0 to 4 take the tile in column 3 of the sheet, each tile
                        // unitWidthRaw by unitHeightRaw, drawn about unitCenter at the shared
                        // scale.
                        spriteBatch.Draw(Pipe, vector, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                }
            }

            // 右側管
            for (int i = 0; i <= 6; i++)
            {
                // Mirror of the left pipe, built up from the right gear at x = 715.
                vector.X = ucenter2.X;
                vector.Y = ucenter2.Y - i * unitHeight;

                if (i == 6)
                {
                    spriteBatch.Draw(steam, vector, steamspeed
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                }

                else
                {
                    if (i == 5)
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                }
            }

            // 背景大歯車
            spriteBatch.Draw(LGear, center, null
                                         , Color.White, GearRotation2, oscenter, 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(LGear, ucenter, null
                                         , Color.White, GearRotation, oscenter, 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(LGear, ucenter2, null
                                          , Color.White, GearRotation, oscenter, 1f, SpriteEffects.None, 0);

            // Small gears use their own texture-centre origin, oscenter2, since SGear has
            // different dimensions from LGear.
            spriteBatch.Draw(SGear, scenter, null
                                         , Color.White, GearRotation, oscenter2, 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(SGear, scenter2, null
                                         , Color.White, GearRotation, oscenter2, 1f, SpriteEffects.None, 0);

            // No SaveState here, so this batch's device state changes are not undone at End.
            spriteBatch.End();
        }
        #endregion

        #region PausedScene
        // ポーズ時点での画面（前面）
        private void DrawPauseScreen(GameTime gameTime)
        {
            // Same backdrop geometry as DrawStartScreen, so moving from title to pause or option
            // does not shift the pipes and gears.
            Vector2 center = new Vector2(640, 200);
            Vector2 ucenter = new Vector2(center.X - 75, center.Y - 50);
            Vector2 ucenter2 = new Vector2(center.X + 75, center.Y - 50);
            Vector2 scenter = new Vector2(center.X + 60, center.Y + 10);
            Vector2 scenter2 = new Vector2(center.X - 60, center.Y + 10);
            Vector2 oscenter = new Vector2((float)LGear.Width / 2, (float)LGear.Height / 2);
            Vector2 oscenter2 = new Vector2((float)SGear.Width / 2, (float)SGear.Height / 2);
            Vector2 vector = new Vector2(0f, 0f);
            // pausecenter and pausecenter2 are computed but no draw call below reads them; label
            // positions come from DrawPauseControlFonts.
            Vector2 pausecenter = new Vector2(640, 420);
            Vector2 pausecenter2 = new Vector2(pausecenter.X, pausecenter.Y + 40);

            // Drawn before DrawPauseControlFonts so the labels appear over the gears, since each
            // method's batch is flushed in call order.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // 左側管
            for (int i = 0; i <= 6; i++)
            {
                vector.X = ucenter.X;
                // Same upward stacking as the title pipes: unitHeight per segment, steam at the
                // seventh slot.
                vector.Y = ucenter.Y - i * unitHeight;

                if (i == 6)
                {
                    spriteBatch.Draw(steam, vector, steamspeed
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);

                }
                else
                {
                    if (i == 5)
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                }
            }

            // 右側管
            for (int i = 0; i <= 6; i++)
            {
                vector.X = ucenter2.X;
                vector.Y = ucenter2.Y - i * unitHeight;

                if (i == 6)
                {
                    spriteBatch.Draw(steam, vector, steamspeed
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                }

                else
                {
                    if (i == 5)
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                }
            }

            // 背景大歯車
            spriteBatch.Draw(LGear, center, null
                                         , Color.White, GearRotation2, oscenter, 1f, SpriteEffects.None, 0);

            // The two side gears turn with GearRotation, matching the title scene.
            spriteBatch.Draw(LGear, ucenter, null
                                         , Color.White, GearRotation, oscenter, 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(LGear, ucenter2, null
                                          , Color.White, GearRotation, oscenter, 1f, SpriteEffects.None, 0);

            // 小歯車
            spriteBatch.Draw(SGear, scenter, null
                                         , Color.White, GearRotation, oscenter2, 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(SGear, scenter2, null
                                         , Color.White, GearRotation, oscenter2, 1f, SpriteEffects.None, 0);

            // Ends the backdrop batch; the pause labels start their own batch.
            spriteBatch.End();
        }

        // Pause中のコントロールフォント
        private void DrawPauseControlFonts(GameTime gameTime)
        {
            // Row spacing: labels sit at x = 540, y = 420, 460, 500 and 540 for Resume, SFX, BGM
            // and Menu.
            float size = 40;
            string str = null;
            Vector2 strvector1 = new Vector2(540, 420);
            Vector2 strvector2 = new Vector2(strvector1.X, strvector1.Y + size);
            Vector2 strvector3 = new Vector2(strvector1.X, strvector1.Y + 2 * size);
            Vector2 strvector4 = new Vector2(strvector1.X, strvector1.Y + 3 * size);
            // ucenterh is declared but nothing below uses it.
            Vector2 ucenterh = new Vector2(strvector1.X - 50, strvector1.Y - 60);

            GamePad.GetState(PlayerIndex.One);

            // Index 0 is the normal white label and index 1 is the red highlight. The four
            // row colour indices below select between them, so only 0 and 1 are valid.
            Color[] labelcolor = new Color[2];
            // These starting values are overwritten by every branch below, so only selector
            // decides the highlight.
            int ResumeColor = 0;
            int MenuColor = 1;
            int SFXColor = 0;
            int BGMColor = 0;
            // Scale for the volume squares, 20% of the unit texture.
            float scale1 = 0.2f;

            labelcolor[0] = Color.White;
            labelcolor[1] = Color.Red;

            // selector maps to the highlighted row: 0 is Resume Game, 1 is SFX, 2 is BGM, and any
            // other value falls through to Menu. Each row's index picks from labelcolor, where 1
            // is red and 0 is white.
            if (selector == 0)
            {
                ResumeColor = 1;
                MenuColor = 0;
                SFXColor = 0;
                BGMColor = 0;
            }
            else if (selector == 1)
            {
                ResumeColor = 0;
                MenuColor = 0;
                SFXColor = 1;
                BGMColor = 0;
            }
            else if (selector == 2)
            {
                ResumeColor = 0;
                MenuColor = 0;
                SFXColor = 0;
                BGMColor = 1;
            }
            else
            {
                ResumeColor = 0;
                MenuColor = 1;
                SFXColor = 0;
                BGMColor = 0;
            }

            // SaveState returns the device to its prior state at End, matching the score and title
            // text methods.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            // ゲームに戻る
            str = "Resume Game";
            TitleSafeRegion2(str, spriteFont);
            // Screen order is Resume, SFX, BGM, Menu, while selector numbers them 0, 1, 2 and
            // other; Menu is the fall-through row.
            spriteBatch.DrawString(titleFont, str, strvector1, labelcolor[ResumeColor]);

            // SFX
            str = "SFX";
            TitleSafeRegion2(str, spriteFont);
            spriteBatch.DrawString(titleFont, str, strvector2, labelcolor[SFXColor]);

            str = "BGM";
            TitleSafeRegion2(str, spriteFont);
            spriteBatch.DrawString(titleFont, str, strvector3, labelcolor[BGMColor]);

            // 戻る
            str = "Menu";
            TitleSafeRegion2(str, spriteFont);
            spriteBatch.DrawString(titleFont, str, strvector4, labelcolor[MenuColor]);

            // Draws SFXSelect + 1 squares, so level 0 still shows one square and a negative value
            // shows none. Squares start 100 pixels right of the SFX label.
            for (int i = 0; i <= SFXSelect; i++)
            {
                // Each square steps right by scale1 * unitWidthRaw; with unitWidthRaw 50 that is
                // 10 pixels, so level 3 covers x = 640 to 670. The origin is taken from 20% of the
                // raw unit size, in texture pixels.
                spriteBatch.Draw(unitTex, new Vector2(strvector2.X + 100 + i * scale1 * unitWidthRaw, strvector2.Y), null
                               , Color.Red, 0, new Vector2(unitWidthRaw * scale1, unitHeightRaw * scale1), scale1, SpriteEffects.None, 0);
            }

            // Same bar for BGMSelect on the BGM row, also starting at x = 640.
            for (int i = 0; i <= BGMSelect; i++)
            {
                spriteBatch.Draw(unitTex, new Vector2(strvector3.X + 100 + i * scale1 * unitWidthRaw, strvector3.Y), null
                               , Color.Red, 0, new Vector2(unitWidthRaw * scale1, unitHeightRaw * scale1), scale1, SpriteEffects.None, 0);
            }
            spriteBatch.End();
        }
        #endregion

        #region OptionScene
        // Option画面
        private void DrawOptionScreen(GameTime gameTime)
        {
            // Same backdrop geometry as the title and pause scenes.
            Vector2 center = new Vector2(640, 200);
            Vector2 ucenter = new Vector2(center.X - 75, center.Y - 50);
            Vector2 ucenter2 = new Vector2(center.X + 75, center.Y - 50);
            Vector2 scenter = new Vector2(center.X + 60, center.Y + 10);
            Vector2 scenter2 = new Vector2(center.X - 60, center.Y + 10);
            Vector2 oscenter = new Vector2((float)LGear.Width / 2, (float)LGear.Height / 2);
            Vector2 oscenter2 = new Vector2((float)SGear.Width / 2, (float)SGear.Height / 2);
            Vector2 vector = new Vector2(0f, 0f);
            // optioncenter and optioncenter2 are computed but no draw call below uses them.
            Vector2 optioncenter = new Vector2(640, 420);
            Vector2 optioncenter2 = new Vector2(640, optioncenter.Y + 40);

            // Call-order drawing again: pipes first, gears over them.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // 左側管
            for (int i = 0; i <= 6; i++)
            {
                vector.X = ucenter.X;
                // Segment i sits unitHeight * i above the left gear; i = 6 gets steam, i = 5
                // column 1, the rest column 3.
                vector.Y = ucenter.Y - i * unitHeight;

                if (i == 6)
                {
                    spriteBatch.Draw(steam, vector, steamspeed
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);

                }
                else
                {
                    if (i == 5)
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                }
            }

            // 右側管
            for (int i = 0; i <= 6; i++)
            {
                vector.X = ucenter2.X;
                // Right pipe, mirrored at x = 715 with the same segment rules.
                vector.Y = ucenter2.Y - i * unitHeight;

                if (i == 6)
                {
                    spriteBatch.Draw(steam, vector, steamspeed
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                }

                else
                {
                    if (i == 5)
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(Pipe, vector, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw)
                                     , Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
                    }
                }
            }

            // 背景大歯車
            spriteBatch.Draw(LGear, center, null
                                         , Color.White, GearRotation2, oscenter, 1f, SpriteEffects.None, 0);

            // The side gears share GearRotation with the small gears below; only the centre gear
            // uses GearRotation2.
            spriteBatch.Draw(LGear, ucenter, null
                                         , Color.White, GearRotation, oscenter, 1f, SpriteEffects.None, 0);

            spriteBatch.Draw(LGear, ucenter2, null
                                          , Color.White, GearRotation, oscenter, 1f, SpriteEffects.None, 0);

            // 小歯車
            spriteBatch.Draw(SGear, scenter, null
                                         , Color.White, GearRotation, oscenter2, 1f, SpriteEffects.None, 0);

            // Second small gear at (580, 210), opposite the one at (700, 210).
            spriteBatch.Draw(SGear, scenter2, null
                                         , Color.White, GearRotation, oscenter2, 1f, SpriteEffects.None, 0);

            // Closes this scene's only batch; any option text must be drawn by a separate method
            // with its own Begin/End.
            spriteBatch.End();
        }
        #endregion
    }
}
