/*
 * Advances the game by one frame as a state machine keyed on the integer gamemode, with menus,
 * startup, play, pause and game-over screens each handled in their own case. Each frame reads the
 * controller first, runs the branch for the current mode, then stores that frame's pad state and
 * block rotation for the next frame. Every button reaction is edge-triggered: a button counts only
 * when it is Pressed now and was Released in previousGamePadState, so holding it fires once. A new
 * mode set in a branch takes effect on the next frame, and the rest of the current branch still
 * runs.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace AmassCollapse
{
    public partial class Game1 : Game
    {
        /// <summary>
        /// Called once per frame by the XNA game loop; all screen changes are made by writing
        /// gamemode, and no case reads the mode it has just set until the next call.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Must run before the switch so that gamePad holds this frame's input for every edge
            // test below.
            Setcontroller();
            // There is no default case, so an unmatched gamemode skips all branch logic, but the
            // saved pad state and rotation at the bottom are still updated.
            switch (this.gamemode)
            {
                case 0:
                    {
                        this.IntroRun();
                        // Y goes to mode 6 (the credits branch). B is tested afterwards, so if
                        // both are pressed on the same frame, B's mode 5 wins.
                        if (this.gamePad.Buttons.Y == ButtonState.Pressed && this.previousGamePadState.Buttons.Y == ButtonState.Released)
                        {
                            this.gamemode = 6;
                        }
                        if (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released)
                        {
                            // Going to mode 5 clears the pad, sign-in and load flags and drops the
                            // device reference, so the startup branch's BeginGame starts again
                            // from scratch.
                            this.gamemode = 5;
                            this.gamepadset = false;
                            this.GameLoadRequested = false;
                            this.GamerSignedIn = false;
                            this.device = null;
                            this.selector = 0;
                        }
                        // Runs after the button checks on every frame, so it can still overwrite a
                        // gamemode set just above.
                        this.ActionSelector(gameTime);
                        this.RotateGear(gameTime);
                        this.animationtimer(gameTime);
                        break;
                    }
                case 1:
                    {
                        this.IntroRun();
                        // B returns to mode 0 and resets selector, so the first item is
                        // highlighted when that menu reappears.
                        if (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released)
                        {
                            this.gamemode = 0;
                            this.selector = 0;
                        }
                        this.OptionSelector(gameTime);
                        this.RotateGear(gameTime);
                        break;
                    }
                case 2:
                    {
                        // Game paused, control access idle
                        this.PlayBG();
                        //---access options
                        if (this.gamePad.Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released)
                        {
                            this.gamemode = 3;
                            this.selector = 0;
                        }
                        // Runs on the same frame even when Start has just set mode 3, so this
                        // selector can still change gamemode.
                        this.PauseSelector(gameTime);
                        break;
                    }
                case 3:
                    {
                        // Game running, control access active
                        this.PlayBG();
                        // Losing the controller or opening the system guide forces pause, but the
                        // rest of the play logic still runs once on this frame.
                        if (Guide.IsVisible || gamePad.IsConnected == false)
                        {
                            this.gamemode = 2;
                        }
                        // Start toggles play into pause; in mode 2, Start switches back to 3.
                        if (this.gamePad.Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released)
                        {
                            this.gamemode = 2;
                        }
                        //---clear actings
                        if (this.moveleft || this.moveright || this.gridfall)
                        {
                            // (-40, -40) acts as a marker: once cbPosition holds it, later frames
                            // skip the clear. So actpiece slots 0 to 7 are reset only on the first
                            // frame of each move, fall or shift.
                            if (this.cbPosition.X != -40 || this.cbPosition.Y != -40)
                            {
                                for (int i = 0; i <= 7; i++)
                                {
                                    this.actpiece[i] = default(Rectangle);
                                }
                            }
                            // Setting the marker unconditionally also makes the loss test below
                            // fail while the block is parked here, unless gridNgrid[5, 0].Y
                            // happens to lie in that range.
                            this.cbPosition = new Vector2(-40, -40);
                        }
                        //---Check Loss
                        bool gameLost = false;
                        #region loss
                        // Both alternatives need cbPosition.Y inside the band just above
                        // gridNgrid[5, 0].Y. With that Y at 100 and unitHeight at 40, the band is
                        // 20 < Y <= 100. The first alternative also needs EWColNew to fail and
                        // currentTime to be at least twelve frames' worth of elapsed milliseconds
                        // (16 ms gives 192). The second needs only FullCol to fail.
                        if ((!(this.EWColNew(this.NorthColR)) && (this.cbPosition.Y <= this.gridNgrid[5, 0].Y && this.cbPosition.Y > this.gridNgrid[5, 0].Y - 2 * this.unitHeight) && (gameTime.ElapsedGameTime.Milliseconds * 12) <= this.currentTime) || ((!this.FullCol(this.gridNblck)) && (this.cbPosition.Y <= this.gridNgrid[5, 0].Y && this.cbPosition.Y > this.gridNgrid[5, 0].Y - 2 * this.unitHeight)))
                        {
                            // A loss is declared only while nothing is moving, falling or
                            // dropping, so a block still in motion inside the band does not end
                            // the game.
                            if (!(this.moveleft || this.moveright || this.gridfall || this.drop))
                            {
                                this.gamemode = 4;
                                gameLost = true;
                            }
                        }
                        #endregion
                        //---check level
                        if (!gameLost && this.drop && !(this.EWColNew(this.NorthColR)))
                        {
                            // Painting and ColorChck run before drop is cleared below, which
                            // limits this work to one pass per landed block.
                            this.PaintPlusGridFill();
                            this.ColorChck(this.combo, this.gridpos, gameTime);
                            // Clearing drop here means a failed FinishedScan is not retried on
                            // later frames until drop is set again elsewhere.
                            this.drop = false;
                            // Only when the scan reports finished is the colour level applied, the
                            // grid turned and the next block prepared.
                            if (this.FinishedScan(this.centerstyle, this.gridNstyle))
                            {
                                this.colorscan = false;
                                this.ColorLevelSet(this.cnlevel);
                                this.DirofGridRot(this.gridpos);
                                //---Initialize first block
                                if (!(this.moveleft || this.moveright || this.colorscan || this.gridfall))
                                {
                                    // With TimeOut set, a new block is placed directly at
                                    // gridNgrid[5, 0] with rotation and rotation timer at zero,
                                    // and both ready and falling flags are raised. TimeOut is
                                    // cleared so this happens once.
                                    if (this.TimeOut)
                                    {
                                        this.cbPosition = new Vector2(this.gridNgrid[5, 0].X, this.gridNgrid[5, 0].Y);
                                        this.RotateTime = 0;
                                        this.cbRotation = 0;
                                        this.blockready = true;
                                        this.BlockFall = true;
                                        this.TimeOut = false;
                                    }
                                    else
                                    {
                                        // Without a timeout the next block comes from
                                        // BlockselectRot instead of the direct spawn above.
                                        this.BlockselectRot();
                                    }
                                }
                            }
                        }
                        #region game animation
                        // These steps run in a fixed order each frame. ProjectionLoc reads
                        // cbRotation and blocktype before RotateBlockNew and MoveBlockNew update
                        // them, so it sees the previous frame's values. BlockDrop likewise gets
                        // the rotation as it stands after the move and grid steps.
                        this.ProjectionLoc(gameTime, this.cbRotation, this.blocktype);
                        this.animationtimer(gameTime);
                        this.locanimationtimer(gameTime);
                        this.RotateBlockNew(gameTime);
                        this.MoveBlockNew(gameTime);
                        this.RotateGrid(gameTime);
                        this.BlockDrop(gameTime, this.blocktype, this.cbRotation);
                        this.BlockShift(gameTime);
                        this.UpdateBlockFallSmooth(gameTime);
                        this.DebugFall(gameTime, this.debugon);
                        #endregion
                        // TrialTime is a millisecond budget reduced by each frame's elapsed
                        // milliseconds. It only counts while mode 3 runs, so time spent paused or
                        // in menus is not charged.
                        if (Guide.IsTrialMode)
                        {
                            if (this.TrialTime <= 0)
                            {
                                this.gamemode = 4;
                                // Refilled to 300000 ms (five minutes) on expiry, so the next
                                // trial game starts with a full budget.
                                this.TrialTime = 300000;
                            }
                            else
                            {
                                this.TrialTime -= gameTime.ElapsedGameTime.Milliseconds;
                            }
                        }
                        break;
                    }
                case 4:
                    {
                        // Game Over
                        this.PlayBG();
                        // Any one of Start, A or B counts, each with its own edge test.
                        bool buttonPressed = (this.gamePad.Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released)
                            || (this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released)
                            || (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released);
                        // Leaving is refused while nameactive or NewSaveAttempt is set, so a press
                        // cannot cut short name entry or a save in progress. On leaving, the
                        // name-entry fields are reset for the next game over.
                        if (buttonPressed && this.nameactive == false && this.NewSaveAttempt == false)
                        {
                            this.gamemode = 6;
                            this.fullname = false;
                            this.NewScore = null;
                            this.drawname = false;
                            this.SaveNewName = false;
                            this.charslectr = 0;
                        }
                        else
                        {
                            // Runs on every frame without a qualifying press, including the frame
                            // a button is pressed during name entry.
                            this.HighScoreCheck(this.score);
                        }
                        break;
                    }
                case 5:
                    {
                        // StartUp Process
                        this.IntroRun();
                        this.RotateGear(gameTime);
                        this.animationtimer(gameTime);
                        this.BeginGame(gameTime);
                        break;
                    }
                case 6:
                    {
                        // Credits Page
                        this.IntroRun();
                        if ((this.gamePad.Buttons.Y == ButtonState.Pressed && this.previousGamePadState.Buttons.Y == ButtonState.Released) || (this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released))
                        {
                            this.gamemode = 0;
                        }
                        break;
                    }
                case 7:
                    {
                        // Help Page
                        this.IntroRun();
                        if ((this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released) || (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released))
                        {
                            // In trial mode the help screen leads to mode 10 rather than straight
                            // back to mode 0.
                            if (Guide.IsTrialMode)
                            {
                                this.gamemode = 10;
                            }
                            else
                            { 
                                this.gamemode = 0;
                            }
                            // The cue is stored in rotate, replacing any earlier reference held
                            // there, and plays on each confirming press.
                            this.rotate = soundBank.GetCue("menusel");
                            this.rotate.Play(); 
                        }
                        this.HelpElements(gameTime);
                        break;
                    }
                case 8:
                    {
                        // About Us Page
                        this.IntroRun();
                        if ((this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released) || (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released))
                        {
                            // Mode 8 leads to 14, 14 leads to 9, and 9 leads to 10 or 0. Each step
                            // plays the same menu sound.
                            this.gamemode = 14;
                            this.rotate = soundBank.GetCue("menusel");
                            this.rotate.Play(); 
                        }
                        break;
                    }
                case 9:
                    {
                        // Trial Go Page
                        this.IntroRun();
                        if ((this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released) || (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released))
                        {
                            // The trial flag is read at press time, so a game unlocked meanwhile
                            // returns to mode 0 instead of mode 10.
                            if (Guide.IsTrialMode)
                            {
                                this.gamemode = 10;
                                this.rotate = soundBank.GetCue("menusel");
                                this.rotate.Play();
                            }
                            else
                            {
                                this.gamemode = 0;
                                this.rotate = soundBank.GetCue("menusel");
                                this.rotate.Play();
                            }
                        }
                        break;
                    }
                case 10:
                    {
                        // Trial Page Active
                        this.IntroRun();
                        if ((this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released) || (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released))
                        {
                            this.gamemode = 0;
                        }
                        break;
                    }
                case 11:
                    {
                        //LogoPage
                        this.IntroRun();
                        // Any of six buttons skips ahead to startup. Fcount is reset there,
                        // presumably for LogoFade's own use.
                        if ((this.gamePad.Buttons.Start == ButtonState.Pressed && this.previousGamePadState.Buttons.Start == ButtonState.Released) || (this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released) || (this.gamePad.Buttons.X == ButtonState.Pressed && this.previousGamePadState.Buttons.X == ButtonState.Released) || (this.gamePad.Buttons.Y == ButtonState.Pressed && this.previousGamePadState.Buttons.Y == ButtonState.Released) || (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released) || (this.gamePad.Buttons.Back == ButtonState.Pressed && this.previousGamePadState.Buttons.Back == ButtonState.Released))
                        {
                            this.gamemode = 5;
                            this.Fcount = 0;
                        }
                        // Keeps running after a skip on this frame, so it sees the Fcount that has
                        // just been reset.
                        this.LogoFade(gameTime);
                        break;
                    }
                case 12:
                    {
                        // after pause menu
                        #region inlogo action
                        if (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released)
                        {
                            // selector is reset before leaving, as on other return paths, so the
                            // target menu opens on its first item.
                            this.selector = 0;
                            this.gamemode = 0;
                        }
                        // Unlike most menu branches, this one does not call IntroRun; it only
                        // rotates the gear and runs the selector.
                        this.ModeSelector(gameTime);
                        this.RotateGear(gameTime);
                        #endregion
                        break;
                    }
                case 13:
                    {
                        this.IntroRun();
                        // Either Y or A returns to mode 0; B is ignored here.
                        if ((this.gamePad.Buttons.Y == ButtonState.Pressed && this.previousGamePadState.Buttons.Y == ButtonState.Released) || (this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released))
                        {
                            this.gamemode = 0;
                        }
                        break;
                    }
                case 14:
                    {
                        // dismissal msg window
                        this.IntroRun();
                        if ((this.gamePad.Buttons.A == ButtonState.Pressed && this.previousGamePadState.Buttons.A == ButtonState.Released) || (this.gamePad.Buttons.B == ButtonState.Pressed && this.previousGamePadState.Buttons.B == ButtonState.Released))
                        {
                            // Continues the chain started in mode 8 toward mode 9.
                            this.gamemode = 9;
                            this.rotate = soundBank.GetCue("menusel");
                            this.rotate.Play();
                        }
                        break;
                    }
            }
            #region Continue container

            // Update saved state.
            this.previousrotation = this.cbRotation;
            // Must come after the switch: if it were saved earlier, current and previous states
            // would match, and no edge test would ever fire.
            this.previousGamePadState = this.gamePad;

            // Lets the base Game update its registered components after this frame's own logic.
            base.Update(gameTime);
            #endregion
        }
    }
}
