/*
 * Menu input for the game, run once per frame: each method compares the current gamePad state with
 * previousGamePadState, so a button only acts on the frame it goes from released to pressed, and a
 * stick axis only acts when it leaves exactly zero. ActionSelector and PauseSelector move the
 * shared selector index around a ring of four entries. Confirming an entry changes gamemode,
 * changes an audio volume, or exits. BeginGame runs over several frames: a press asks for the
 * storage device selector, later frames poll for the result, and then save data is loaded or
 * initialised and gamemode returns to 0. Each move or confirm plays a new cue from soundBank, and
 * rotate keeps only the most recent one.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Game
    {
        #region Custom Methods and other stuff
        /// <summary>
        /// Down adds one to selector and wraps 3 to 0, and up subtracts one and wraps 0 to 3; for
        /// example, up on entry 0 lands on 3. Either A or Start confirms. Because the tests are
        /// chained with else-if, down wins over up and up wins over confirm, so at most one action
        /// happens per frame.
        /// </summary>
        private void ActionSelector(GameTime gameTime)
        {
            if (selector == 0)
            {
                // Edge test: DPad Down must be pressed now and released last frame, or the stick
                // must be below zero now and exactly zero last frame. A stick held down therefore
                // moves the cursor only once, and it must come back to exactly zero before it can
                // move it again.
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 1;
                    // GetCue returns a new cue on every call, and it is played right away; storing
                    // it in rotate only keeps a reference to the latest one.
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 3;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                    gamePad.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                {
                    // Entry 0 sets gamemode to 12, but unlike the other confirms it leaves
                    // selector at 1 instead of 0, so the next code that reads selector starts from
                    // entry 1.
                    gamemode = 12;
                    selector = 1;
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
            }
            else if (selector == 1)
            {
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                    gamePad.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                {
                    // Entry 1 switches gamemode to 1 and sets selector back to 0 for the next menu
                    // that uses it.
                    gamemode = 1;
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                    selector = 0;
                }
            }
            else if (selector == 2)
            {
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 3;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 1;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                    gamePad.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                {
                    // Entry 2 switches gamemode to 7 and clears HPTimer and HProtation, so both
                    // floats start from zero each time this entry is chosen.
                    gamemode = 7;
                    selector = 0;
                    HPTimer = 0f;
                    HProtation = 0f;
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
            }
            else if (selector == 3)
            {
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                    gamePad.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                {
                    // The selection cue is started, then DeleteAudio runs, and then Exit ends the
                    // game; this is the only entry in either selector that does not change
                    // gamemode.
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                    DeleteAudio();
                    Exit();
                }
            }
        }
        /// <summary>
        /// This is code for beginning the game
        /// </summary>
        private void BeginGame(GameTime gameTime)
        {
            // The starting value is overwritten later in every call, because gamerConnect is
            // always set again from Guide.IsVisible.
            bool gamerConnect = false;//used to find if the device picker may be shown

            // && binds tighter than ||, so the unbracketed A and Start edge tests still combine as
            // two separate conditions; the same holds for the Start tests in ActionSelector.
            if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released ||
                gamePad.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
            {
                // A press only sets the flags when no request is already pending. Presses made
                // while GamerSignedIn is true are ignored, so one request is made per press.
                if (!GamerSignedIn)
                {
                    GamerSignedIn = true;
                    GameLoadRequested = true;
                }
            }

            // Opening the storage selector while the Guide is already visible is not allowed in
            // XNA, so a request waits until the Guide is closed.
            if (!Guide.IsVisible)//makes sure there is no device picker menu
            {
                gamerConnect = true;
            }
            else
            {
                gamerConnect = false;
            }
            if (GamerSignedIn)//a gamer has signed in
            {
                    if (gamerConnect)
                    {
                        // The selector opens asynchronously and its handle is kept in result.
                        // GamerSignedIn is cleared straight away so that later frames do not open
                        // it a second time while it is still showing.
                        result = Guide.BeginShowStorageDeviceSelector(null, null);
                        GamerSignedIn = false;
                    }
            }
            // This block runs on every frame after a request, and it only finishes the selection
            // once result reports IsCompleted.
            if (GameLoadRequested)//if the game has been asked to be loaded, do it
            {
                if (result != null && result.IsCompleted)
                {
                    // EndShowStorageDeviceSelector is called once per handle, and result is set to
                    // null afterwards so that later frames skip this branch.
                    device =
                    Guide.EndShowStorageDeviceSelector(result);
                    result = null;
                    // If the player cancelled or the device is gone, play falls back to default
                    // data: NoSaveData is set, InitSaveData runs, gamemode goes back to 0, and the
                    // request flags are cleared.
                    if (device == null || !device.IsConnected)
                    {
                        GameLoadRequested = false;
                        NoSaveData = true;
                        InitSaveData();
                        gamemode = 0;
                        GamerSignedIn = false;
                    }
                }
                // This is checked separately from the completion test, so it runs whenever a
                // connected device is held, including the frame on which the selector has just
                // returned one.
                if (device != null && device.IsConnected)
                {
                    // In trial mode no high scores are read from filepathname; InitSaveData
                    // supplies the data instead.
                    if (!Guide.IsTrialMode)
                        LHighScores(LoadHighScores(filepathname));
                    else
                        InitSaveData();
                    GameLoadRequested = false;
                    gamemode = 0;
                    GamerSignedIn = false;
                    NoSaveData = false;
                }
            }
        }
        /// <summary>
        /// The same four-entry ring and edge tests as ActionSelector are used here, but only A
        /// confirms; Start has no effect. Entries 1 and 2 act as volume sliders rather than
        /// actions: A, right on the DPad, or the stick moving right raises the level, and left
        /// lowers it.
        /// </summary>
        private void PauseSelector(GameTime gameTime)
        {
            if (selector == 0)
            {
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 1;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 3;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                {
                    // Entry 0 sets gamemode to 3 and sets selector back to 0.
                    gamemode = 3;
                    selector = 0;
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
            }
            else if (selector == 1)
            {
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                   gamePad.ThumbSticks.Left.X > 0 && previousGamePadState.ThumbSticks.Left.X == 0 ||
                    (gamePad.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released))
                {
                    // The A button counts the same as right here, so repeated A presses also cycle
                    // the level upward. The level index wraps within 0 to 8: 8 plus 1 gives 9 and
                    // becomes 0, so VolValue needs at least nine entries.
                    SFXSelect += 1;
                    if (SFXSelect == 9)
                        SFXSelect = 0;
                    SoundFX.SetVolume(VolValue[SFXSelect]);
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
                else if ((gamePad.DPad.Left == ButtonState.Pressed && previousGamePadState.DPad.Left == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.X < 0 && previousGamePadState.ThumbSticks.Left.X == 0))
                {
                    // Going down wraps the other way: 0 minus 1 gives -1 and becomes 8, the top
                    // level, and that VolValue entry is applied at once.
                    SFXSelect -= 1;
                    if (SFXSelect == -1)
                        SFXSelect = 8;
                    SoundFX.SetVolume(VolValue[SFXSelect]);
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
            }
            else if (selector == 2)
            {
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 3;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 1;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released) ||
                   (gamePad.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released
                    || (gamePad.ThumbSticks.Left.X > 0 && previousGamePadState.ThumbSticks.Left.X == 0)))
                {
                    // Background music volume uses the same nine-step ring as the effects slider,
                    // kept in its own index BGMSelect and applied to BackGM.
                    BGMSelect += 1;
                    if (BGMSelect == 9)
                        BGMSelect = 0;
                    BackGM.SetVolume(VolValue[BGMSelect]);
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
                else if ((gamePad.DPad.Left == ButtonState.Pressed && previousGamePadState.DPad.Left == ButtonState.Released)
                    || (gamePad.ThumbSticks.Left.X < 0 && previousGamePadState.ThumbSticks.Left.X == 0))
                {
                    // For example, with BGMSelect at 0 a left press gives -1, which wraps to 8,
                    // and VolValue[8] is set on BackGM.
                    BGMSelect -= 1;
                    if (BGMSelect == -1)
                        BGMSelect = 8;
                    BackGM.SetVolume(VolValue[BGMSelect]);
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
            }
            else if (selector == 3)
            {
                if ((gamePad.DPad.Down == ButtonState.Pressed &&
                    previousGamePadState.DPad.Down == ButtonState.Released) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
                {
                    selector = 0;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if ((gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0) ||
                    (gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released))
                {
                    selector = 2;
                    rotate = soundBank.GetCue("menumove");
                    rotate.Play();
                }

                else if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                {
                    // Entry 3 sets gamemode to 0 and sets selector back to 0.
                    gamemode = 0;
                    selector = 0;
                    rotate = soundBank.GetCue("menusel");
                    rotate.Play();
                }
            }
        }
        #endregion
    }
}
