/*
 * Handles gamepad input for the options menu and the difficulty menu, starts a new game, records a
 * finished score in one of three five-entry high-score tables, and checks whether a controller has
 * a signed-in profile. Both menu handlers compare gamePad with previousGamePadState so that a
 * press counts only on the frame it begins. They step the shared selector index through a wrapping
 * cycle of rows and play cues through rotate. ModeSelector sets EasyMode and HardMode before
 * calling StartGameInit. HighScoreCheck reads those same two flags later to choose the Easy,
 * Normal or Hard table.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;

using System.Xml.Serialization;
#endregion

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region OptionsSelector

        /// <summary>
        /// Runs the five-row options menu. Down moves selector one row forward and Up one row back,
        /// wrapping between 4 and 0. Row 0 toggles ProjectOn and row 1 toggles Music8B. Rows 2 and
        /// 3 step the sound-effect and music volume levels. Row 4 leaves the menu on A. Cursor
        /// moves play "menumove"; value changes and the exit play "menusel".
        /// </summary>
        void OptionSelector(GameTime gameTime)//OptionsSELECT
        {
            if (selector == 0)
            {
                // && binds tighter than ||, so this is two separate edge tests. The stick test
                // needs the previous Y to be exactly 0, so holding the stick moves the cursor
                // once, and the stick must return to rest before it moves again.
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 1;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    // Up from the first row wraps to the last row, 4.
                    selector = 4;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else
                    if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    {
                        // Flips ProjectOn, which is the same as ProjectOn = !ProjectOn.
                        if (ProjectOn)
                            ProjectOn = false;
                        else
                            ProjectOn = true;
                        rotate = soundBank.GetCue("menusel");
                        rotate.Play();
                    }
            }
            else if (selector == 1)
            {
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else
                    if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    {
                        // Flips Music8B the same way row 0 flips ProjectOn.
                        if (Music8B)
                            Music8B = false;
                        else
                            Music8B = true;
                        rotate = soundBank.GetCue("menusel");
                        rotate.Play();
                    }
            }
            else if (selector == 2)
            {
                // On the volume rows, Down and Up still move the cursor. A, right on the pad or
                // right on the stick raises the level, and left lowers it.
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 3;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    selector = 1;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else
                    if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released ||
                    gamePad.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released ||
                    gamePad.ThumbSticks.Left.X > 0.0f && previousGamePadState.ThumbSticks.Left.X == 0)
                    {
                        // SFXSelect stays in 0 through 8 and wraps. Example: at 8, a press makes
                        // it 9, which resets to 0, so repeated A presses cycle through all nine
                        // levels.
                        SFXSelect += 1;
                            if (SFXSelect == 9)
                                SFXSelect = 0;
                        // VolValue is indexed by SFXSelect, so it must hold at least nine entries
                        // for indices 0 to 8.
                        SoundFX.SetVolume(VolValue[SFXSelect]);   
                        rotate = soundBank.GetCue("menusel");
                        rotate.Play();
                    }
                    else
                        if (gamePad.DPad.Left == ButtonState.Pressed && previousGamePadState.DPad.Left == ButtonState.Released ||
                            gamePad.ThumbSticks.Left.X < 0.0f && previousGamePadState.ThumbSticks.Left.X == 0)
                        {
                            // Stepping down wraps the other way: 0 becomes -1, which is reset to
                            // 8.
                            SFXSelect -= 1;
                            if (SFXSelect == -1)
                                SFXSelect = 8;
                            SoundFX.SetVolume(VolValue[SFXSelect]);   
                            rotate = soundBank.GetCue("menusel");
                            rotate.Play();
                        }
            }
            else if (selector == 3)
            {
                // Row 3 repeats row 2's rules for music, using BGMSelect and BackGM instead of
                // SFXSelect and SoundFX.
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 4;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else
                    if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released ||
                        gamePad.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released ||
                        gamePad.ThumbSticks.Left.X > 0.0f && previousGamePadState.ThumbSticks.Left.X == 0)
                    {
                        // BGMSelect uses the same 0 to 8 range and the same wrap at 9.
                        BGMSelect += 1;
                        if (BGMSelect == 9)
                            BGMSelect = 0;
                        BackGM.SetVolume(VolValue[BGMSelect]);
                        rotate = soundBank.GetCue("menusel");
                        rotate.Play();
                    }
                    else
                        if (gamePad.DPad.Left == ButtonState.Pressed && previousGamePadState.DPad.Left == ButtonState.Released ||
                            gamePad.ThumbSticks.Left.X < 0.0f && previousGamePadState.ThumbSticks.Left.X == 0)
                        {
                            // Below 0 the music level wraps to 8, the same as the effects level.
                            BGMSelect -= 1;
                            if (BGMSelect == -1)
                                BGMSelect = 8;
                            BackGM.SetVolume(VolValue[BGMSelect]);
                            rotate = soundBank.GetCue("menusel");
                            rotate.Play();
                        }
            }
            else if (selector == 4)
            {
                // Down from the last row wraps to row 0, which closes the five-row cycle.
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    selector = 3;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else
                    if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    {
                            // Switches gamemode to 0 and resets selector, so the next menu that
                            // reads selector starts on its first row.
                            gamemode = 0;
                            selector = 0;
                            rotate = soundBank.GetCue("menusel");
                            rotate.Play();
                    }
            }
        }
        #endregion

        #region Mode Selector

        /// <summary>
        /// Runs the three-row difficulty menu. Down moves selector 0, 1, 2 and back to 0, and Up
        /// moves the other way. A on a row sets EasyMode and HardMode and then calls StartGameInit,
        /// which plays the selection cue itself.
        /// </summary>
        void ModeSelector(GameTime gameTime)//MODE SELECT
        {   
            if (selector == 0)
            {
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 1;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    // Up from the first row wraps to row 2.
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else
                        if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                    {
                            // Easy is EasyMode true with HardMode false. StartGameInit and
                            // HighScoreCheck both test this exact pair.
                            EasyMode = true;
                            HardMode = false;
                            StartGameInit();
                    }
            }
            else if (selector == 1)
            {
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else                if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                {
                        // Normal is both flags false.
                        EasyMode = false;
                        HardMode = false;
                        StartGameInit();
                }
            }
            else if (selector == 2)
            {
                if (gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || gamePad.ThumbSticks.Left.Y < 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0)
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else if (gamePad.ThumbSticks.Left.Y > 0.0f && previousGamePadState.ThumbSticks.Left.Y == 0 ||
                    gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                {
                    selector = 1;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }
                else                if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                {
                        // Hard is EasyMode false with HardMode true. This menu never sets both
                        // flags true, so the three-way tests elsewhere always match one branch.
                        EasyMode = false;
                        HardMode = true;
                        StartGameInit();
                }
            }
        }
        #endregion

        #region StartSet

        /// <summary>
        /// Puts the game into gamemode 3 and resets the board, the current and next pieces, the
        /// score counters, the timers and the per-difficulty move allowance. It reads EasyMode and
        /// HardMode, so those must be set before it is called.
        /// </summary>
        void StartGameInit()
        {
            gamemode = 3;
            rotate = soundBank.GetCue("menusel");
            rotate.Play();

            // TrialTime is set only in trial mode. Otherwise it keeps its earlier value.
            if (Guide.IsTrialMode)
            {
                TrialTime = 300000f;
            }

            // The grid is reset before the next line reads gridNgrid[5, 0] to place the piece.
            GridReset();

            // The new piece starts at the X and Y of grid cell [5, 0] with no rotation.
            cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
            cbRotation = 0f;

            blocktype = 8;

            // Fills actblock[0] to actblock[2]. Each pass draws twice and keeps only the second
            // value, which rand.Next(0, 3) gives as 0, 1 or 2.
            for (int i = 0; i <= 2; i++)
            {
                rand.Next(0, 3);
                actblock[i] = rand.Next(0, 3);
            }

            nextblock = 8;

            // nbintval[0] to nbintval[2] are filled the same way as actblock, with values 0 to 2.
            for (int i = 0; i <= 2; i++)
            {
                rand.Next(0, 3);
                nbintval[i] = rand.Next(0, 3);
            }

            // All four bcontz counters are zeroed here, so bcontz0 is 0 in the lines below.
            score = 0; bcontz0 = 0; bcontz1 = 0; bcontz2 = 0; bcontz3 = 0; gridpos = 0;

            drop = false;

            combo = 1;

            // Because bcontz0 was just reset, nextmove becomes 14 on Easy, 10 on Normal and 6 on
            // Hard.
            if (EasyMode && !HardMode)
            {
                nextmove = bcontz0 + 14;
            }
            else if (!EasyMode && !HardMode)
            {
                nextmove = bcontz0 + 10;
            }
            else if (!EasyMode && HardMode)
            {
                nextmove = bcontz0 + 6;
            }

            // Clears both elapsed-time counters and sets CallRotTime to its starting value.
            comboTime = 0; currentTime = 0; CallRotTime = 30000f;

            // selector is reset so later menus start at row 0. BlockFall is set last, after every
            // piece and counter is ready.
            selector = 0;
            BlockFall = true;
        }
        #endregion

        #region NameBuilder Call

        /// <summary>
        /// Inserts score into the top-five table for the current difficulty. It tries ranks 0 to 4
        /// in order and takes the first slot whose stored score is strictly lower, so a tie never
        /// displaces an entry. Rows from that slot down shift one place and the old fifth entry is
        /// dropped. Example: with [500,400,300,200,100], a score of 350 fails ranks 0 and 1 and
        /// takes rank 2, giving [500,400,350,300,200]. SaveNewName blocks any further insert until
        /// something else clears it.
        /// </summary>
        void HighScoreCheck(ulong score)
        {
            if (EasyMode && !HardMode)
            {
                // Every branch also requires SaveNewName to be false, so a score is inserted at
                // most once. A score at or below all five entries changes nothing.
                if (score > Holddata.EScore[0] && SaveNewName == false)
                {
                    pos = 0;
                    // The names are shifted bottom-up, copying 3 into 4 first, so no entry is
                    // overwritten before it is copied. NameBuilder is called after the name shift
                    // and before the score shift.
                    Holddata.EName[4] = Holddata.EName[3];
                    Holddata.EName[3] = Holddata.EName[2];
                    Holddata.EName[2] = Holddata.EName[1];
                    Holddata.EName[1] = Holddata.EName[0];
                    NameBuilder(pos, EasyMode, HardMode);
                    // The scores shift in the same bottom-up order. The new score is then written
                    // at pos, which has already been copied one row down.
                    Holddata.EScore[4] = Holddata.EScore[3];
                    Holddata.EScore[3] = Holddata.EScore[2];
                    Holddata.EScore[2] = Holddata.EScore[1];
                    Holddata.EScore[1] = Holddata.EScore[0];
                    Holddata.EScore[pos] = score;
                    // drawname is raised together with SaveNewName on every successful insert.
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.EScore[1] && SaveNewName == false)
                {
                    // At rank 1 only entries 1 to 3 move down, and entry 0 stays in place.
                    pos = 1;
                    Holddata.EName[4] = Holddata.EName[3];
                    Holddata.EName[3] = Holddata.EName[2];
                    Holddata.EName[2] = Holddata.EName[1];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.EScore[4] = Holddata.EScore[3];
                    Holddata.EScore[3] = Holddata.EScore[2];
                    Holddata.EScore[2] = Holddata.EScore[1];
                    Holddata.EScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.EScore[2] && SaveNewName == false)
                {
                    // In this branch the names shift before pos is assigned. NameBuilder does not
                    // run until after pos is set, so the call order is the same as in the other
                    // branches.
                    Holddata.EName[4] = Holddata.EName[3];
                    Holddata.EName[3] = Holddata.EName[2];
                    pos = 2;
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.EScore[4] = Holddata.EScore[3];
                    Holddata.EScore[3] = Holddata.EScore[2];
                    Holddata.EScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.EScore[3] && SaveNewName == false)
                {
                    // At rank 3 only the fourth entry moves down into the fifth slot.
                    pos = 3;
                    Holddata.EName[4] = Holddata.EName[3];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.EScore[4] = Holddata.EScore[3];
                    Holddata.EScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.EScore[4] && SaveNewName == false)
                {
                    // Last place is overwritten directly, and the dropped entry is lost.
                    pos = 4;
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.EScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
            }
            else if (!EasyMode && !HardMode)
            {
                // The Normal table, NName and NScore, uses the same rank search and shift order as
                // Easy.
                if (score > Holddata.NScore[0] && SaveNewName == false)
                {
                    pos = 0;
                    Holddata.NName[4] = Holddata.NName[3];
                    Holddata.NName[3] = Holddata.NName[2];
                    Holddata.NName[2] = Holddata.NName[1];
                    Holddata.NName[1] = Holddata.NName[0];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.NScore[4] = Holddata.NScore[3];
                    Holddata.NScore[3] = Holddata.NScore[2];
                    Holddata.NScore[2] = Holddata.NScore[1];
                    Holddata.NScore[1] = Holddata.NScore[0];
                    Holddata.NScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.NScore[1] && SaveNewName == false)
                {
                    pos = 1;
                    Holddata.NName[4] = Holddata.NName[3];
                    Holddata.NName[3] = Holddata.NName[2];
                    Holddata.NName[2] = Holddata.NName[1];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.NScore[4] = Holddata.NScore[3];
                    Holddata.NScore[3] = Holddata.NScore[2];
                    Holddata.NScore[2] = Holddata.NScore[1];
                    Holddata.NScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.NScore[2] && SaveNewName == false)
                {
                    pos = 2;
                    Holddata.NName[4] = Holddata.NName[3];
                    Holddata.NName[3] = Holddata.NName[2];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.NScore[4] = Holddata.NScore[3];
                    Holddata.NScore[3] = Holddata.NScore[2];
                    Holddata.NScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.NScore[3] && SaveNewName == false)
                {
                    pos = 3;
                    Holddata.NName[4] = Holddata.NName[3];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.NScore[4] = Holddata.NScore[3];
                    Holddata.NScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.NScore[4] && SaveNewName == false)
                {
                    pos = 4;
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.NScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
            }
            else if (!EasyMode && HardMode)
            {
                // The Hard table, HName and HScore, uses the same rank search and shift order as
                // Easy.
                if (score > Holddata.HScore[0] && SaveNewName == false)
                {
                    pos = 0;
                    Holddata.HName[4] = Holddata.HName[3];
                    Holddata.HName[3] = Holddata.HName[2];
                    Holddata.HName[2] = Holddata.HName[1];
                    Holddata.HName[1] = Holddata.HName[0];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.HScore[4] = Holddata.HScore[3];
                    Holddata.HScore[3] = Holddata.HScore[2];
                    Holddata.HScore[2] = Holddata.HScore[1];
                    Holddata.HScore[1] = Holddata.HScore[0];
                    Holddata.HScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.HScore[1] && SaveNewName == false)
                {
                    pos = 1;
                    Holddata.HName[4] = Holddata.HName[3];
                    Holddata.HName[3] = Holddata.HName[2];
                    Holddata.HName[2] = Holddata.HName[1];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.HScore[4] = Holddata.HScore[3];
                    Holddata.HScore[3] = Holddata.HScore[2];
                    Holddata.HScore[2] = Holddata.HScore[1];
                    Holddata.HScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.HScore[2] && SaveNewName == false)
                {
                    pos = 2;
                    Holddata.HName[4] = Holddata.HName[3];
                    Holddata.HName[3] = Holddata.HName[2];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.HScore[4] = Holddata.HScore[3];
                    Holddata.HScore[3] = Holddata.HScore[2];
                    Holddata.HScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.HScore[3] && SaveNewName == false)
                {
                    pos = 3;
                    Holddata.HName[4] = Holddata.HName[3];
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.HScore[4] = Holddata.HScore[3];
                    Holddata.HScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
                else if (score > Holddata.HScore[4] && SaveNewName == false)
                {
                    pos = 4;
                    NameBuilder(pos, EasyMode, HardMode);
                    Holddata.HScore[pos] = score;
                    drawname = true;
                    SaveNewName = true;
                }
            }
            // Runs after any insert, so while nameactive is true NameBuilder is called on every
            // call. On a call that has just inserted, it therefore runs twice.
            if (nameactive)
                NameBuilder(pos, EasyMode, HardMode);
        }
        #endregion

        /// <summary>
        /// Maps controller numbers 1 to 4 to PlayerIndex One to Four and returns true when
        /// SignedInGamers has a gamer at that index. Any other number matches no case and returns
        /// false.
        /// </summary>
        private bool ProfileValid(int controller)
        {
            // temp starts false and is set true only when a signed-in gamer is found, so null at
            // the index or an out-of-range number gives false.
            bool temp = false;
            switch (controller)
            {
                case 1:
                    if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                    {
                        temp = true;
                    }
                    break;
                case 2:
                    if (Gamer.SignedInGamers[PlayerIndex.Two] != null)
                    {
                        temp = true;
                    }
                    break;
                case 3:
                    if (Gamer.SignedInGamers[PlayerIndex.Three] != null)
                    {
                        temp = true;
                    }
                    break;
                case 4:
                    if (Gamer.SignedInGamers[PlayerIndex.Four] != null)
                    {
                        temp = true;
                    }
                    break;
            }
            return temp;
        }
    }
}
