/*
 * Draws the options menu, the help and credit pages, the trial-mode overlays and a steam effect
 * above the grid, as private drawing methods of the partial game class. Each method builds its
 * screen positions and a two-entry White/Red palette locally, then opens its own spriteBatch
 * Begin/End pair. For every string it calls TitleSafeRegion2 with the text and spriteFont before
 * drawing it, and ignores any result. What appears on screen comes from fields set elsewhere:
 * selector, ProjectOn, Music8B, SFXSelect, BGMSelect, TrialTime, Guide.IsTrialMode, the grid
 * rectangles and anipoint. XNA throws if Begin is called twice without End, so callers must not
 * leave spriteBatch open when invoking these methods.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#region File Input and Output Using Statements
using System.IO;
#endregion
#endregion

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Draws the options screen. The row picked by selector is red and the other rows are
        /// white. The active Projection and Music choice is red. SFX and BGM levels appear as rows
        /// of small red boxes.
        /// </summary>
        private void DrawOptionControlFonts(GameTime gameTime)
        {
            string fontType;

            // ****************** Option variables ******************
            Vector2 TitlePos = new Vector2(540.0f, 280.0f);
            // Rows sit below TitlePos at 40-pixel steps: Projection at y 280, Music Mode at 400,
            // SFX at 520, BGM at 560 and Back to Title at 600, all at x 540.
            Vector2 ModePos = new Vector2(TitlePos.X, TitlePos.Y + 120.0f); // 16
            Vector2 SFXpos = new Vector2(TitlePos.X, TitlePos.Y + 240.0f); // 40
            Vector2 BGMpos = new Vector2(TitlePos.X, TitlePos.Y + 280.0f); // 46
            Vector2 BackTitlePos = new Vector2(TitlePos.X, TitlePos.Y + 320.0f); // 52
            // Projection choices are indented 40 px under the title row: On at (580, 320), Off at
            // (580, 360).
            Vector2 ProONpos = new Vector2(TitlePos.X + 40.0f, TitlePos.Y + 40.0f); // 1
            Vector2 ProOFFpos = new Vector2(TitlePos.X + 40.0f, TitlePos.Y + 80.0f); // 2
            // Music choices are indented the same way under Music Mode: 8-Bit at (580, 440),
            // Classical at (580, 480).
            Vector2 MusicModepos = new Vector2(ModePos.X + 40.0f, ModePos.Y + 40.0f); // 17
            Vector2 MusicClasspos = new Vector2(ModePos.X + 40.0f, ModePos.Y + 80.0f); // 18
            Vector2 tempstate = new Vector2(250.0f, 300.0f);

            GamePadState gameState = GamePad.GetState(PlayerIndex.One);

            // ****************** color variables *****************************
            Color[] MakeColor = new Color[2];
            // Index 0 is white and index 1 is red. The int color variables below are used as
            // indices into this array, so each must stay 0 or 1 or the draw calls throw
            // IndexOutOfRangeException.
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;
            Color ON = new Color();
            Color OFF = new Color();
            Color Music8Color = new Color();
            Color MusicCLASSIColor = new Color();

            // ****************** option color changing variables *****************
            int TitleColor = 0;
            // These starting values never reach the draw calls, because every branch of the
            // selector chain below assigns all five indices.
            int TitleLevelBack = 1;
            int ModeColor = 1;
            int SFXColor = 1;
            int BGMColor = 1;
            float rel = 0.2f;

            // ****************** Selecting position ******************************
            if (selector == 0)
            {
                // Selector 0 highlights Projection. Selectors 1, 2 and 3 highlight Music Mode, SFX
                // and BGM in turn.
                TitleColor = 1;
                TitleLevelBack = 0;
                ModeColor = 0;
                SFXColor = 0;
                BGMColor = 0;
            }
            else if (selector == 1)
            {
                TitleColor = 0;
                ModeColor = 1;
                TitleLevelBack = 0;
                SFXColor = 0;
                BGMColor = 0;
            }
            else if (selector == 2)
            {
                TitleColor = 0;
                ModeColor = 0;
                TitleLevelBack = 0;
                SFXColor = 1;
                BGMColor = 0;
            }
            else if (selector == 3)
            {
                TitleColor = 0;
                ModeColor = 0;
                TitleLevelBack = 0;
                SFXColor = 0;
                BGMColor = 1;
            }
            else
            {
                // Any other selector value, including negatives and values above 3, highlights
                // Back to Title.
                TitleColor = 0;
                TitleLevelBack = 1;
                ModeColor = 0;
                SFXColor = 0;
                BGMColor = 0;
            }

            // ********************* Step 2, write the stuff *************************
            //This is for "On"
            if (ProjectOn == true)
            {
                // The chosen setting is drawn red and the alternative white. With ProjectOn true,
                // "On" is red and "Off" is white.
                ON = MakeColor[1];
                OFF = MakeColor[0];
            }
            else
            {
                ON = MakeColor[0];
                OFF = MakeColor[1];
            }

            // With Music8B true, "8-Bit" is red and "Classical" is white. Otherwise the colors
            // swap.
            if (Music8B == true)
            {
                Music8Color = MakeColor[1];
                MusicCLASSIColor = MakeColor[0];
            }
            else
            {
                Music8Color = MakeColor[0];
                MusicCLASSIColor = MakeColor[1];
            }
            // Step 1
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            #region displaying strings
            // writing Projection
            fontType = "Projection";
            // Each label follows the same two steps: TitleSafeRegion2 is called with the string
            // and spriteFont, then the text is drawn with titleFont at its fixed position and
            // color.
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, TitlePos, MakeColor[TitleColor]);
            // writing ON
            fontType = "On";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, ProONpos, ON);
            // writing Off
            fontType = "Off";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, ProOFFpos, OFF);
            // writing Music Mode Type.
            fontType = "Music Mode";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, ModePos, MakeColor[ModeColor]);
            // writing Type
            fontType = "8-Bit";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, MusicModepos, Music8Color);
            // writing Type Classical
            fontType = "Classical";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, MusicClasspos, MusicCLASSIColor);
            // writing SFX
            fontType = "SFX";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, SFXpos, MakeColor[SFXColor]);
            // writing BGM
            fontType = "BGM";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, BGMpos, MakeColor[BGMColor]);
            // writing Back to Title
            fontType = "Back to Title";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, BackTitlePos, MakeColor[TitleLevelBack]);
            #endregion
            #region SFX and BGM boxes
            // The loop runs from 0 up to SFXSelect inclusive, so it draws SFXSelect + 1 boxes. A
            // level of 0 still shows one box, and a negative level shows none. Each box is scaled
            // to rel (0.2), and neighbouring boxes sit 0.2 * unitWidthRaw apart, starting 100 px
            // right of the SFX label. For example, with unitWidthRaw 100 the boxes land at x 640,
            // 660, 680 and so on.
            for (int count3 = 0; count3 <= SFXSelect; count3++)
            {
                // The origin (unitWidthRaw * rel, unitHeightRaw * rel) is in unscaled
                // source-texture pixels. It is scaled together with the sprite, which shifts each
                // box up and left from its computed position.
                spriteBatch.Draw(unitTex, new Vector2(SFXpos.X + 100.0f + count3 * rel * unitWidthRaw, SFXpos.Y), null, Color.Red, 0.0f,//rotatee
                new Vector2(unitWidthRaw * rel, unitHeightRaw * rel), rel, SpriteEffects.None, 0.0f);//layerDepth
            }

            // This loop draws the BGM level the same way, one box more than BGMSelect, in the row
            // at y 560.
            for (int count4 = 0; count4 <= BGMSelect; count4++)
            {
                spriteBatch.Draw(unitTex, new Vector2(BGMpos.X + 100.0f + count4 * rel * unitWidthRaw, BGMpos.Y), null, Color.Red, 0.0f,//rotatee
                new Vector2(unitWidthRaw * rel, unitHeightRaw * rel), rel, SpriteEffects.None, 0.0f);//layerDepth
            }
            #endregion

            // End submits the deferred batch in the order the calls were made. Because SaveState
            // was requested, it also restores the device state captured at Begin.
            spriteBatch.End();
        }

        // ************* Drawing Help Screens ***********************
        private void DrawHelpCredit(GameTime gameTime)
        {
            // Writing Fonts, white.

            string fontType;

            // **************** New point arrange ****************
            Vector2 HPos = new Vector2(180.0f, 200.0f); // 1
            // Help rows step down 40 px from (180, 200) to y 240, 280 and 320. The footer block
            // moves 140 px right to y 440 and 480, and the prompt sits at (340, 520).
            Vector2 HPos2 = new Vector2(HPos.X, HPos.Y + 40.0f); // 2
            Vector2 HPos3 = new Vector2(HPos.X, HPos.Y + 80.0f); // 3
            Vector2 HPos4 = new Vector2(HPos.X, HPos.Y + 120.0f); // 4
            Vector2 HPos7 = new Vector2(HPos.X + 140.0f, HPos.Y + 240.0f); // 7
            Vector2 HPos8 = new Vector2(HPos.X + 140.0f, HPos.Y + 280.0f); // 8
            Vector2 HPos9 = new Vector2(HPos.X + 160.0f, HPos.Y + 320.0f); // 9

            // ************** Setting for Colors *********************
            Color[] MakeColor = new Color[2];
            // This page uses only index 0, so all of its text is white.
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;

            // ************** Old Point arrange **********************
            Vector2 HowTo = new Vector2(HPos.X, HPos.Y);
            Vector2 HowTo4 = new Vector2(HPos.X, HPos.Y + 170.0f);
            Vector2 HowTo5 = new Vector2(HPos.X, HPos.Y + 210.0f);
            // *********************** END ***************

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            #region text strings
            // The first four rows list the controls and the scoring rule. The next two rows are
            // the credit lines.
            fontType = "D-Pad to Move Block";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos, MakeColor[0]);

            fontType = "Press A to Rotate Block";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos2, MakeColor[0]);

            fontType = "Press B to Drop Block";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos3, MakeColor[0]);

            fontType = "Fill Line for Score";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos4, MakeColor[0]);

            fontType = "By";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos7, MakeColor[0]);

            fontType = "Sample Games Studio";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos8, MakeColor[0]);

            // This page always ends with a "Next" prompt, with no trial-mode check.
            fontType = "Press A/B to Next";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos9, MakeColor[0]);
            #endregion
            spriteBatch.End();
        }

        /// <summary>
        /// Draws the Easy Mode rules in the same layout as the other help pages. Only the final
        /// prompt changes with trial status.
        /// </summary>
        private void DrawHelpEasy(GameTime gameTime)
        {
            // Writing Fonts, white.

            string fontType;

            // **************** New point arrange ****************
            Vector2 HPos = new Vector2(180.0f, 200.0f); // 1
            // This page uses the same offsets as the controls page: rows at y 240, 280 and 320
            // under (180, 200), credits at (320, 440) and (320, 480), and the prompt at (340,
            // 520).
            Vector2 HPos2 = new Vector2(HPos.X, HPos.Y + 40.0f); // 2
            Vector2 HPos3 = new Vector2(HPos.X, HPos.Y + 80.0f); // 3
            Vector2 HPos4 = new Vector2(HPos.X, HPos.Y + 120.0f); // 4
            Vector2 HPos7 = new Vector2(HPos.X + 140.0f, HPos.Y + 240.0f); // 7
            Vector2 HPos8 = new Vector2(HPos.X + 140.0f, HPos.Y + 280.0f); // 8
            Vector2 HPos9 = new Vector2(HPos.X + 160.0f, HPos.Y + 320.0f); // 9

            // ************** Setting for Colors *********************
            Color[] MakeColor = new Color[2];
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;

            // ************** Old Point arrange **********************
            Vector2 HowTo = new Vector2(HPos.X, HPos.Y);
            Vector2 HowTo4 = new Vector2(HPos.X, HPos.Y + 170.0f);
            Vector2 HowTo5 = new Vector2(HPos.X, HPos.Y + 210.0f);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            #region text strings
            // The Easy page lists the rotate count range, the drop rule and the combo gain, one
            // fact per row.
            fontType = "Easy Mode:";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos, MakeColor[0]);

            fontType = "Rotate Count: 2-6";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos2, MakeColor[0]);

            fontType = "Block Drop: Empty Blocks";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos3, MakeColor[0]);

            fontType = "Combo Up: 1 per Rotate";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos4, MakeColor[0]);

            fontType = "By";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos7, MakeColor[0]);

            fontType = "Sample Games Studio";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos8, MakeColor[0]);

            #region next or return prompt
            // Guide.IsTrialMode decides the wording. Trial sessions are told "Next" and full-game
            // sessions are told "Return". Only the text changes here, since input handling happens
            // elsewhere.
            if (Guide.IsTrialMode == true)
            {
                fontType = "Press A/B to Next";
            }
            else
            {
                fontType = "Press A/B to Return";
            }
            // Both branches share this single draw, so the prompt always lands at HPos9 whichever
            // text was chosen.
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos9, MakeColor[0]);
            #endregion
            #endregion
            spriteBatch.End();
        }

        /// <summary>
        /// Draws the Normal Mode rules. Apart from the strings, it matches the Easy page, except
        /// that its prompt is always "Next".
        /// </summary>
        private void DrawHelpNorm(GameTime gameTime)
        {
            // Writing Fonts, white.

            string fontType;

            // **************** New point arrange ****************
            Vector2 HPos = new Vector2(180.0f, 200.0f); // 1
            Vector2 HPos2 = new Vector2(HPos.X, HPos.Y + 40.0f); // 2
            Vector2 HPos3 = new Vector2(HPos.X, HPos.Y + 80.0f); // 3
            Vector2 HPos4 = new Vector2(HPos.X, HPos.Y + 120.0f); // 4
            Vector2 HPos7 = new Vector2(HPos.X + 140.0f, HPos.Y + 240.0f); // 7
            Vector2 HPos8 = new Vector2(HPos.X + 140.0f, HPos.Y + 280.0f); // 8
            Vector2 HPos9 = new Vector2(HPos.X + 160.0f, HPos.Y + 320.0f); // 9

            // ************** Setting for Colors *********************
            Color[] MakeColor = new Color[2];
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;

            // ************** Old Point arrange **********************
            Vector2 HowTo = new Vector2(HPos.X, HPos.Y);
            Vector2 HowTo4 = new Vector2(HPos.X, HPos.Y + 170.0f);
            Vector2 HowTo5 = new Vector2(HPos.X, HPos.Y + 210.0f);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            #region text strings
            fontType = "Normal Mode:";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos, MakeColor[0]);

            // The Normal values sit alongside Easy's: rotate count 5–7 against 2–6, drop of empty
            // lines against empty blocks, and combo 2 per rotate against 1.
            fontType = "Rotate Count: 5-7";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos2, MakeColor[0]);

            fontType = "Block Drop: Empty Lines";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos3, MakeColor[0]);

            fontType = "Combo Up: 2 per Rotate";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos4, MakeColor[0]);

            fontType = "By";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos7, MakeColor[0]);

            fontType = "Sample Games Studio";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos8, MakeColor[0]);

            fontType = "Press A/B to Next";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos9, MakeColor[0]);
            #endregion
            spriteBatch.End();
        }

        /// <summary>
        /// Draws the Hard Mode page, which always ends with a "Next" prompt.
        /// </summary>
        private void DrawHelpHard(GameTime gameTime)
        {
            // Writing Fonts, white.

            string fontType;

            // **************** New point arrange ****************
            Vector2 HPos = new Vector2(180.0f, 200.0f); // 1
            Vector2 HPos2 = new Vector2(HPos.X, HPos.Y + 40.0f); // 2
            Vector2 HPos3 = new Vector2(HPos.X, HPos.Y + 80.0f); // 3
            Vector2 HPos4 = new Vector2(HPos.X, HPos.Y + 120.0f); // 4
            Vector2 HPos7 = new Vector2(HPos.X + 140.0f, HPos.Y + 240.0f); // 7
            Vector2 HPos8 = new Vector2(HPos.X + 140.0f, HPos.Y + 280.0f); // 8
            Vector2 HPos9 = new Vector2(HPos.X + 160.0f, HPos.Y + 320.0f); // 9

            // ************** Setting for Colors *********************
            Color[] MakeColor = new Color[2];
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;

            // ************** Old Point arrange **********************
            Vector2 HowTo = new Vector2(HPos.X, HPos.Y);
            Vector2 HowTo4 = new Vector2(HPos.X, HPos.Y + 170.0f);
            Vector2 HowTo5 = new Vector2(HPos.X, HPos.Y + 210.0f);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            #region text strings
            fontType = "Hard Mode:";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos, MakeColor[0]);

            // The description is split across three rows (HPos2, HPos3, HPos4), each about 40 px
            // apart, so that no single string has to be long.
            fontType = "Normal Count and Drop.";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos2, MakeColor[0]);
            // These two lines form one sentence that continues onto the next row.
            fontType = "New Blocks Appear and";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos3, MakeColor[0]);
            fontType = "Disappear With Rotate";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos4, MakeColor[0]);

            fontType = "By";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos7, MakeColor[0]);

            fontType = "Sample Games Studio";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos8, MakeColor[0]);

            fontType = "Press A/B to Next";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos9, MakeColor[0]);
            #endregion
            spriteBatch.End();
        }

        private void DrawHelpCreditTrial(GameTime gameTime)
        {
            // Writing Fonts, white.

            string fontType;

            // Here rel sets the first row at a fifth of a 1280x720 frame, which puts it at (256,
            // 144).
            float rel = 0.2f;

            // **************** New point arrange ****************
            Vector2 HPos = new Vector2(1280 * rel, 720 * rel); // 1
            Vector2 HPos2 = new Vector2(HPos.X, HPos.Y + 40.0f); // 2
            Vector2 HPos3 = new Vector2(HPos.X, HPos.Y + 80.0f); // 3
            // The lower block is anchored at (680, 640) and stacks upward, so HPos5 is at y 600
            // and HPos6 at y 560.
            Vector2 HPos4 = new Vector2(680.0f, 640.0f); // 4
            Vector2 HPos5 = new Vector2(HPos4.X, HPos4.Y - 40.0f); // 5
            Vector2 HPos6 = new Vector2(HPos5.X, HPos5.Y - 40.0f); // 6

            // ************** Setting for Colors *********************
            Color[] MakeColor = new Color[2];
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;

            // ************** Old Point arrange **********************
            Vector2 HowTo = new Vector2(HPos.X, HPos.Y);
            Vector2 HowTo4 = new Vector2(HPos.X, HPos.Y + 170.0f);
            Vector2 HowTo5 = new Vector2(HPos.X, HPos.Y + 210.0f);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            #region text strings
            // The three rule rows run down from (256, 144) at y 144, 184 and 224.
            fontType = "Trial Mode:";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos, MakeColor[0]);

            fontType = "5:00 Time Limit";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos2, MakeColor[0]);

            fontType = "Highscores Saved With Purchase";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos3, MakeColor[0]);

            // Because the anchors stack upward, the text reads top to bottom as "By" at y 560, the
            // studio line at 600 and the prompt at 640, even though the variable numbers run the
            // other way.
            fontType = "By";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos6, MakeColor[0]);

            fontType = "Sample Games Studio";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos5, MakeColor[0]);

            fontType = "Press A/B to Return";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos4, MakeColor[0]);

            #endregion

            spriteBatch.End();
        }

        /// <summary>
        /// Draws a single white "Trial Mode" caption at (128, 640) inside its own batch.
        /// </summary>
        private void DrawTrialModeTitles(GameTime gameTime)
        {
            // Writing Fonts, white.

            string fontType;

            // **************** New point arrange ****************
            Vector2 HPos = new Vector2(128.0f, 640.0f); // 1
            Vector2 HPos7 = new Vector2(240.0f, 175.0f); // 7

            // ************** Setting for Colors *********************
            Color[] MakeColor = new Color[2];
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            #region text strings
            fontType = "Trial Mode";
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(titleFont, fontType, HPos, MakeColor[0]);
            #endregion
            spriteBatch.End();
        }

        private void DrawTrialModeTimer(GameTime gameTime)
        {
            // Writing Fonts, white.

            string fontType;

            // **************** New point arrange ****************
            Vector2 HPos = new Vector2(270.0f + 3 * unitWidth, 270); // 1
            // Both timer positions depend on unitWidth. The value sits at (270 + 3 * unitWidth,
            // 270), and its "Left:" label sits 30 px left and 30 px up at (240 + 3 * unitWidth,
            // 240).
            Vector2 HPos2 = new Vector2(240.0f + 3 * unitWidth, 240); // 2

            // ************** Setting for Colors *********************
            Color[] MakeColor = new Color[2];
            MakeColor[0] = Color.White;
            MakeColor[1] = Color.Red;

            #region timer calculation

            // 60,000 is the number of milliseconds in one minute. Dividing TrialTime by it treats
            // that field as milliseconds and gives Timing in fractional minutes.
            double Sec = 1000 * 60;
            float Timing = TrialTime / (float)Sec;
            // The cast truncates toward zero, so min holds the whole minutes. For example,
            // TrialTime 150000 gives Timing 2.5 and min 2.
            int min = (int)Timing;
            int sec = 0;


            // Each branch subtracts the whole-minute part to leave the fraction of a minute, then
            // multiplies by 60 to get seconds, truncated. With Timing 2.5 the branch for 2 applies
            // and gives (2.5 - 2) * 60 = 30. The branches cover whole-minute parts from 0 to 5.
            if (Timing >= 5)
                sec = (int)((Timing - 5) * 60);
            else if (Timing >= 4)
                sec = (int)((Timing - 4) * 60);
            else if (Timing >= 3)
                sec = (int)((Timing - 3) * 60);
            else if (Timing >= 2)
                sec = (int)((Timing - 2) * 60);
            else if (Timing >= 1)
                sec = (int)((Timing - 1) * 60);
            else
                sec = (int)(Timing * 60);

            #endregion

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            #region time left fonts
            fontType = "Left:";
            TitleSafeRegion2(fontType, spriteFont);
            // Unlike the menu and help pages, the timer is drawn with spriteFont rather than
            // titleFont.
            spriteBatch.DrawString(spriteFont, fontType, HPos2, MakeColor[0]);

            // Seconds from 0 to 9 get a leading zero, so 2 minutes 5 seconds shows as "2:05"
            // rather than "2:5". A value of 30 shows as "2:30".
            if (sec <= 9)
            {
                fontType = min.ToString() + ":0" + sec.ToString();
            }
            else
            {
                fontType = min.ToString() + ":" + sec.ToString();
            }
            TitleSafeRegion2(fontType, spriteFont);
            spriteBatch.DrawString(spriteFont, fontType, HPos, MakeColor[0]);
            #endregion

            spriteBatch.End();
        }
        // blocks leaking steam when lose.

        private void SteamOut(GameTime gameTime)
        {
            // temppointing picks the row of the steam sheet. It stays 0 when no overlap is found,
            // becomes 2 for a gridN overlap and becomes 1 for a centr overlap.
            int temppointing = 0;
            Rectangle steampoint = new Rectangle();

            // The scan covers indices 1 to 10 at second index 6 and stops at the first hit. At
            // each index the gridN pair is tested before the centr pair, so if both overlap at the
            // same index, row 2 wins.
            for (int count3 = 1; count3 <= 10; count3++)
            {
                if (gridNblck[count3, 6].Intersects(gridNgrid[count3, 6]) == true)
                {
                    temppointing = 2;
                    break;
                }
                else if (centrblck[count3, 6].Intersects(centrgrid[count3, 6]) == true)
                {
                    temppointing = 1;
                    break;
                }
            }
            // The source cell is one unit in size. anipoint picks the column and temppointing the
            // row, so anipoint 3 with temppointing 1 reads the cell at (3 * unitWidth,
            // unitHeight).
            steampoint = new Rectangle(anipoint * unitWidth, temppointing * unitHeight, unitWidth, unitHeight);

            // This batch passes only the blend mode, so unlike the other methods it uses the
            // default sort and does not request SaveState.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // The same frame is drawn twice, one unit height above gridNgrid[0, 0] and above
            // gridNgrid[11, 0], with unitCenter as origin, at full scale and with no rotation.
            spriteBatch.Draw(steam, new Vector2(gridNgrid[0, 0].X, gridNgrid[0, 0].Y - unitHeight), steampoint, Color.White, 0.0f, unitCenter, 1.0f, SpriteEffects.None, 0.0f);
            spriteBatch.Draw(steam, new Vector2(gridNgrid[11, 0].X, gridNgrid[11, 0].Y - unitHeight), steampoint, Color.White, 0.0f, unitCenter, 1.0f, SpriteEffects.None, 0.0f);

            spriteBatch.End();
        }
    }
}
