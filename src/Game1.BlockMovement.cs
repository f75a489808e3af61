/*
 * Drives a falling piece made of eight rectangles: timed or smooth descent, hard drop, sideways
 * steps, cycling the piece queue, and clearing full rows. UpdateBlockFallR and
 * UpdateBlockFallSmooth are two fall updates driven by elapsed game time. Both sense collisions
 * through EWColNew, and on landing run PaintPlusGridFill and ColorChck, then wait for FinishedScan
 * before DirofGridRot decides between moveleft and moveright. The flags moveleft, moveright,
 * gridfall, drop and colorscan are shared by these methods and gate almost every step, so most
 * input is ignored while any of them is set. The timers currentTime, moveTime, comboTime and
 * CallRotTime are counted in milliseconds. chckline removes full rows and feeds the north grid
 * into the center grid, and GridReset sets up the walls and empty styles.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace AmassCollapse
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Variable allocation
        /// <summary>
        /// Maps the level to the millisecond interval between automatic one-unit steps in
        /// UpdateBlockFallR and between repeated sideways steps in MoveBlockNew; higher levels wait
        /// less, e.g. level 1 waits 800 ms and level 16 waits 95 ms. Any level outside 1..16,
        /// including 0, leaves the result at 0, so a timer compared against it passes on every
        /// frame.
        /// </summary>
        private float TimeSet(int cnlevel)
        {
            float returnSpeed = 0.0f;
            switch (cnlevel)
            {
                case 1: returnSpeed = 800.0f; break;
                case 2: returnSpeed = 600.0f; break;
                case 3: returnSpeed = 500.0f;break;
                case 4: returnSpeed = 400.0f; break;
                case 5: returnSpeed = 300.0f; break;
                case 6: returnSpeed = 260.0f; break;
                case 7: returnSpeed = 220.0f; break;
                case 8: returnSpeed = 180.0f;break;
                case 9: returnSpeed = 160.0f; break;
                case 10: returnSpeed = 150.0f; break;
                case 11: returnSpeed = 140.0f; break;
                case 12: returnSpeed = 130.0f; break;
                case 13: returnSpeed = 120.0f; break;
                case 14: returnSpeed = 110.0f; break;
                case 15: returnSpeed = 100.0f; break;
                case 16: returnSpeed = 95.0f; break;
            }
            return returnSpeed;
        }
        #endregion
        #region functions
        #region Minor functions

        /// <summary>
        /// Hard drop. It fires on a fresh B press (pressed now, released last frame) or whenever
        /// drop is already set, since &amp;&amp; binds before ||, and only while nothing moves, the
        /// grid is not falling and no color scan runs. It sets drop, then waits three frame-lengths
        /// of accumulated time before snapping the piece to ProjPos.Y. With steady 16 ms frames
        /// flDelta is 48, deltime goes 0, 16, 32, 48, and the snap happens on the fourth call,
        /// after which deltime restarts at 0. currentTime is cleared on every such call.
        /// </summary>
        private void BlockDrop(GameTime gameTime, int blocktype, float rotation)
        {
            float flAdjust = gameTime.ElapsedGameTime.Milliseconds;
            float flDelta = 3.0f * flAdjust;
            if (gamePad.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released || drop)
            {
                if (!moveleft && !moveright && !gridfall && !colorscan)
                {
                    drop = true;
                     if (deltime >= flDelta)
                    {
                        cbPosition.Y = ProjPos.Y; deltime=0;
                    }
                    else { deltime += flAdjust; }
                    currentTime = 0.0f;
                    
                }
            }
        }
        /// <summary>
        /// Stepwise fall: the piece moves one unitHeight at a time, either when currentTime reaches
        /// the level interval or when the player flicks down. While moveleft, moveright or gridfall
        /// is set, the piece is parked off screen at (-40, -40) and nothing else runs. Landing is
        /// detected when EWColNew reports an overlap with NorthColR.
        /// </summary>
        private void UpdateBlockFallR(GameTime gameTime)
        {
            float flAdjust = gameTime.ElapsedGameTime.Milliseconds;
            LevelSet(gridpos);
            Rectangle framegame;
            if (!moveleft && !moveright && !gridfall)
            {
                framegame = TitleSafeRegion(unitWidth, unitHeight);

                LevelSet(gridpos);
                float CompTime = TimeSet(cnlevel);

                // Once the piece has passed row 2 of the spawn column, it no longer qualifies for
                // the timed side move below, because that trigger requires blockready.
                if (cbPosition.Y > gridNgrid[5, 2].Y) { blockready = false; }

                // Combo decay: each time comboTime runs out, a combo above 1 drops by one and the
                // timer restarts at 15000 ms in easy-only mode or 10000 ms otherwise. At 1 the
                // combo stays at 1 with the timer at 0. For example, combo 3 in normal mode falls
                // to 2, and 10000 ms later to 1.
                if (comboTime <= 0)
                {
                    if (combo > 1)
                    {
                        combo--;
                        if (EasyMode && !HardMode) { comboTime = 15000.0f; } else { comboTime = 10000.0f; }
                    }
                    else if (combo <= 1) { combo = 1; comboTime = 0.0f; }
                }
                // Holding down on the D-pad halves the step interval for this frame, e.g. 400 ms
                // at level 4 becomes 200 ms.
                if (gamePad.DPad.Down == ButtonState.Pressed) { CompTime /= 2.0f; }
                // Fires on a fresh B press or whenever drop is already set; the hard drop then
                // takes over this frame and the rest of the update is skipped.
                if (gamePad.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released || drop)
                {
                    if (!moveleft && !moveright && !gridfall && !colorscan)
                    { BlockDrop(gameTime, blocktype, cbRotation); currentTime = 0.0f; return; }
                }


                // Left shoulder rotates the first three queue slots, using actblock[3] as a
                // temporary: [0] takes [1], [1] takes [2], and [2] takes the old [0]. Slot 3 is
                // then reset to 24, the same value GridReset writes into every style cell.
                if (gamePad.Buttons.LeftShoulder == ButtonState.Pressed && previousGamePadState.Buttons.LeftShoulder == ButtonState.Released && !moveleft && !moveright && !gridfall)
                { actblock[3] = actblock[0]; actblock[0] = actblock[1]; actblock[1] = actblock[2]; actblock[2] = actblock[3]; actblock[3] = 24; return; }

                // Right shoulder rotates the other way: [0] takes the old [2], [1] the old [0],
                // and [2] the old [1]. Both shoulder handlers return, so the piece does not also
                // step this frame.
                if (gamePad.Buttons.RightShoulder == ButtonState.Pressed)
                {
                    if (previousGamePadState.Buttons.RightShoulder == ButtonState.Released && !moveleft && !moveright && !gridfall)
                    { actblock[3] = actblock[2]; actblock[2] = actblock[1]; actblock[1] = actblock[0]; actblock[0] = actblock[3]; actblock[3] = 24; return; }
                }

                // Timed step: fires when the interval has elapsed and the piece is above the
                // bottom of the title-safe frame. EWColNew returns false when any piece rectangle
                // overlaps a collision rectangle, so the negated test below is the landing case.
                if (cbPosition.Y < framegame.Bottom && currentTime >= CompTime) //Primary case - drop by itself
                {
                    if (!EWColNew(NorthColR))
                    {
                        PaintPlusGridFill();
                        ColorChck(combo, gridpos, gameTime);

                        // currentTime is not reset in the landing branch, so it runs again on each
                        // following frame until FinishedScan returns true.
                        if (FinishedScan(centerstyle, gridNstyle))
                        {
                            colorscan = false;
                            ColorLevelSet(cnlevel);
                            DirofGridRot(gridpos);

                            if (!moveleft && !moveright && !gridfall && !colorscan)
                            {
                                // TimeOut marks that a timed side move was started for this piece.
                                // In that case a new piece is placed at the spawn cell
                                // gridNgrid[5, 0] with rotation and rotation timer cleared;
                                // otherwise BlockselectRot is called.
                                if (TimeOut)
                                {
                                    cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                                    RotateTime = 0.0f;
                                    cbRotation = 0.0f;
                                    blockready = true;
                                    BlockFall = true;
                                    TimeOut = false;
                                }
                                else
                                {
                                    BlockselectRot();
                                }
                            }
                        }
                    }
                    else
                    {
                        // The piece is still free. If CallRotTime has run out and the piece is
                        // still near the top, a side move starts toward whichever of rotateleft
                        // and rotateright is larger, with ties going right. TimeOut is then set so
                        // that the later post-scan step places a fresh piece at the spawn cell,
                        // and this step is skipped.
                        if (CallRotTime <= 0 && blockready)
                        {
                            if (rotateleft > rotateright)
                            { moveleft = true; }
                            else
                            { moveright = true; }
                            TimeOut = true;
                            return;
                        }
                        cbPosition.Y += unitHeight;
                        
                        currentTime = 0.0f;
                    }
                }
                else
                {
                    // Manual step: releasing D-pad down, or pushing the left stick down from rest
                    // while X stays at or below 0.1, runs the same step-or-land logic at once,
                    // regardless of currentTime.
                    if (gamePad.DPad.Down == ButtonState.Released && previousGamePadState.DPad.Down == ButtonState.Pressed || (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0 && gamePad.ThumbSticks.Left.X <= 0.1f)) //Drop using down button
                    {
                        if (!EWColNew(NorthColR)) ////Ensures that bock fall stops at the grid above.
                        {
                            PaintPlusGridFill();
                            ColorChck(combo, gridpos, gameTime);

                            if (FinishedScan(centerstyle, gridNstyle))
                            {
                                colorscan = false;
                                ColorLevelSet(cnlevel);
                                DirofGridRot(gridpos);

                                if (!moveleft && !moveright)
                                {
                                    if (TimeOut)
                                    {
                                        cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                                        RotateTime = 0.0f;
                                        cbRotation = 0.0f;
                                        blockready = true;
                                        BlockFall = true;
                                        TimeOut = false;
                                    }
                                    else
                                    {
                                        BlockselectRot();
                                    }
                                }
                            }
                        }
                        else
                        {
                            cbPosition.Y += unitHeight;
                            currentTime = 0.0f;
                        }
                    }
                    else
                    {
                        // No step this frame: currentTime counts toward the next step, while
                        // comboTime and CallRotTime count down by the frame's milliseconds.
                        if (!gridfall)
                        {
                            currentTime += flAdjust;
                            comboTime -= flAdjust;
                            CallRotTime -= flAdjust;
                        }
                    }
                }
            }
            else { cbPosition = new Vector2(-40, -40); }
        }
        /// <summary>
        /// Performs the same queue rotation as the shoulder handlers inside UpdateBlockFallR,
        /// without their early return.
        /// </summary>
        private void BlockShift(GameTime gameTime)
        {
            if (gamePad.Buttons.LeftShoulder == ButtonState.Pressed && previousGamePadState.Buttons.LeftShoulder == ButtonState.Released && !moveleft && !moveright && !gridfall)
            { actblock[3] = actblock[0]; actblock[0] = actblock[1]; actblock[1] = actblock[2]; actblock[2] = actblock[3]; actblock[3] = 24; }
            if (gamePad.Buttons.RightShoulder == ButtonState.Pressed)
            {
                if (previousGamePadState.Buttons.RightShoulder == ButtonState.Released && !moveleft && !moveright && !gridfall)
                { actblock[3] = actblock[2]; actblock[2] = actblock[1]; actblock[1] = actblock[0]; actblock[0] = actblock[3]; actblock[3] = 24; }
            }
        } 
        /// <summary>
        /// Maps the level to the divisor used by UpdateBlockFallSmooth, where DownSpeed = elapsed
        /// ms / divisor, so a smaller divisor means a faster fall. Up to level 11, every non-easy
        /// game uses three quarters of the easy value. From level 12 on, only HardMode keeps that
        /// ratio, and the remaining mode uses the easy value. Example: a 16 ms frame at level 4
        /// moves 16/12 ≈ 1.33 in easy mode and 16/9 ≈ 1.78 otherwise. Levels above 15 or below 0
        /// take the default row.
        /// </summary>
        private float SpeedSet(int cnlevel)
        {
            float returnSpeed = 1.0f;
            switch (cnlevel)
            {
                case 0: if (EasyMode) { returnSpeed = 16.0f; } else { returnSpeed = 12.0f; } break;
                case 1: if (EasyMode) { returnSpeed = 15.0f; } else { returnSpeed = 11.25f; } break;
                case 2: if (EasyMode) { returnSpeed = 14.0f; } else { returnSpeed = 10.5f; } break;
                case 3: if (EasyMode) { returnSpeed = 13.0f; } else { returnSpeed = 9.75f; } break;
                case 4: if (EasyMode) { returnSpeed = 12.0f; } else { returnSpeed = 9.0f; } break;
                case 5: if (EasyMode) { returnSpeed = 11.0f; } else { returnSpeed = 8.25f; } break;
                case 6: if (EasyMode) { returnSpeed = 10.0f; } else { returnSpeed = 7.5f; } break;
                case 7: if (EasyMode) { returnSpeed = 9.0f; } else { returnSpeed = 6.75f; } break;
                case 8: if (EasyMode) { returnSpeed = 8.0f; } else { returnSpeed = 6.0f; } break;
                case 9: if (EasyMode) { returnSpeed = 7.0f; } else { returnSpeed = 5.25f; } break;
                case 10: if (EasyMode) { returnSpeed = 6.0f; } else { returnSpeed = 4.50f; } break;
                case 11: if (EasyMode) { returnSpeed = 5.0f; } else { returnSpeed = 3.75f; } break;
                case 12: if (EasyMode) { returnSpeed = 4.0f; } else if (HardMode) { returnSpeed = 3.0f; } else { returnSpeed = 4.00f; } break;
                case 13: if (EasyMode)  { returnSpeed = 3.0f; } else if (HardMode) { returnSpeed = 2.25f; } else { returnSpeed = 3.00f; } break;
                case 14: if (EasyMode)  { returnSpeed = 2.0f; } else if (HardMode) { returnSpeed = 1.50f; } else { returnSpeed = 2.00f; } break;
                case 15: if (EasyMode)  { returnSpeed = 1.0f; } else if (HardMode) { returnSpeed = 0.75f; } else { returnSpeed = 1.00f; } break;
                default: if (EasyMode)  { returnSpeed = 1.0f; } else if (HardMode) { returnSpeed = 0.75f; } else { returnSpeed = 1.00f; } break;
            }
            return returnSpeed;
        }
        /// <summary>
        /// Smooth fall: the piece moves by DownSpeed each frame instead of by whole cells, and that
        /// value is returned on every path. While drop is set, the method returns at once. While
        /// colorscan is set, it only drives the color check until FinishedScan, then runs the same
        /// respawn-or-select step as the stepwise fall and resets currentTime.
        /// </summary>
        private float UpdateBlockFallSmooth(GameTime gameTime)
        {
            float flAdjust = gameTime.ElapsedGameTime.Milliseconds;
            LevelSet(gridpos);
            float DownSpeed = flAdjust / SpeedSet(cnlevel);
            
            // Lock delay measured in frames: a blocked piece locks once currentTime reaches 12
            // times the current frame's milliseconds, e.g. 192 ms with 16 ms frames.
            int MoveDelay = 12;
            if (drop)
            {
                return DownSpeed;
            }

            if (colorscan && !drop)
            {
                ColorChck(combo, gridpos, gameTime);

                if (FinishedScan(centerstyle, gridNstyle))
                {
                    colorscan = false;
                    ColorLevelSet(cnlevel);
                    DirofGridRot(gridpos);

                    if (!moveleft && !moveright && !colorscan)
                    {
                        if (TimeOut)
                        {
                            cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                            RotateTime = 0.0f;
                            cbRotation = 0.0f;
                            blockready = true;
                            BlockFall = true;
                            TimeOut = false;
                        }
                        else
                        {
                            BlockselectRot();
                        }
                    }
                    currentTime = 0.0f;
                }
                return DownSpeed;
            }

            if (!moveleft && !moveright && !gridfall)
            {
                // Snaps to the projected landing Y when this frame's move would reach or pass it.
                // Otherwise the piece advances only while it is clear of NorthColR and BlockFall
                // is set.
                if (cbPosition.Y + DownSpeed >= ProjPos.Y) { cbPosition.Y = ProjPos.Y; }
                else if (EWColNew(NorthColR) && BlockFall) { cbPosition.Y += DownSpeed; }

                if (cbPosition.Y > gridNgrid[5, 2].Y) { blockready = false; }

                if (comboTime <= 0)
                {
                    if (combo > 1)
                    {
                        combo--;
                        if (EasyMode && !HardMode) { comboTime = 15000.0f; } else { comboTime = 10000.0f; }
                    }
                    else if (combo <= 1) { combo = 1; comboTime = 0.0f; }
                }

                // Lock: the piece overlaps NorthColR, BlockFall is set, rotcheck(7) is false and
                // the lock delay has passed. currentTime then resets, BlockFall clears and drop is
                // set, so later calls return early at the drop check.
                if (!EWColNew(NorthColR) && BlockFall && !rotcheck(7) && currentTime >= MoveDelay * flAdjust)
                {
                    currentTime = 0.0f; BlockFall = false;
                    drop = true; return DownSpeed;
                }

                // While blocked, currentTime builds toward the lock delay. While clear, the timed
                // side move is checked as in the stepwise fall; otherwise BlockFall is re-armed so
                // the piece keeps moving.
                if (!EWColNew(NorthColR)) { currentTime += flAdjust; }
                else
                {
                    if (CallRotTime <= 0 && blockready)
                    {
                        if (rotateleft > rotateright)
                        { moveleft = true; }
                        else
                        { moveright = true; }
                        TimeOut = true; return DownSpeed;
                    }
                    BlockFall = true;
                }

                // Manual one-cell push on a down release or a fresh downward stick push. It is
                // allowed only while the piece is more than one unitHeight above ProjPos.Y, so it
                // cannot pass the landing spot.
                if ((gamePad.DPad.Down == ButtonState.Released && previousGamePadState.DPad.Down == ButtonState.Pressed && cbPosition.Y < ProjPos.Y-unitHeight) ||
                    (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0 && cbPosition.Y < ProjPos.Y-unitHeight && gamePad.ThumbSticks.Left.X <= 0.1f)) 
                { BlockFall = true; cbPosition.Y += unitHeight ; }
                
                // The combo and rotation countdowns run only while nothing is moving and no drop
                // is in progress.
                if (!gridfall && !moveleft && !moveright && !drop)
                { comboTime -= flAdjust; CallRotTime -= flAdjust;
                }
            }
            
            return DownSpeed;
        }
        /// <summary>
        /// For gridpos 0 to 3, compares that side's cleared-row counter bcontz0..bcontz3, which
        /// chckline increments, with nextmove. Once the counter reaches nextmove, it sets moveleft
        /// when rotateleft exceeds rotateright and moveright otherwise. Any other gridpos does
        /// nothing, and no flag is cleared here.
        /// </summary>
        private void DirofGridRot(int gridpos)
        {
            switch (gridpos)
            {
                case 0: if (bcontz0 >= nextmove)
                    {
                        if (rotateleft > rotateright)
                        { moveleft = true; }
                        else
                        { moveright = true; }break;
                    }
                    break;

                case 1:
                    if (bcontz1 >= nextmove)
                    {
                        if (rotateleft > rotateright)
                        { moveleft = true; }
                        else
                        { moveright = true; }break;
                    }
                    break;

                case 2: if (bcontz2 >= nextmove)
                    {
                        if (rotateleft > rotateright)
                        { moveleft = true; }
                        else
                        { moveright = true; }break;
                    }
                    break;

                case 3: if (bcontz3 >= nextmove)
                    {
                        if (rotateleft > rotateright)
                        { moveleft = true; }
                        else
                        { moveright = true; }break;
                    }
                    break;
                default: break;
            }
        }//See UpdateBlockFall
        /// <summary>
        /// Returns true only when cells 1 through 10 of row pos are all set; indexes 0 and 11,
        /// which GridReset makes walls in the north and south grids, are ignored. Cell 1 is tested
        /// first, and a miss there or at any later cell ends the scan with false.
        /// </summary>
        private bool fullline(bool[,] Gfull, int pos)
        {
            bool returnval = false;
            for (int cntr = 1; cntr <= 10; cntr++)
            {
                if (!returnval)
                {
                    if (!Gfull[1, pos]) { returnval = false; break; }
                    else { returnval = true; }
                }
                
                if (returnval && Gfull[cntr, pos]) { returnval = true; }
                else { returnval = false; break; }
            }
            
            return returnval;
        }
        /// <summary>
        /// Clears full rows in two passes: the north grid first (rows 0..11), then the center grid
        /// (rows 0..10). Each cleared row increments the current gridpos counter, adds combo ×
        /// level × 10 to the score in easy mode or × 20 otherwise (combo 2 at level 3 outside easy
        /// mode adds 120), extends comboTime by 300 or 600 ms, and sets CallRotTime to 30000 ms.
        /// Playclear runs once if any row was cleared.
        /// </summary>
        private void chckline(int combo, int cnlevel, int gridpos, GameTime gameTime)
        {
            float comboAdjust = 300.0f;
            bool clearcall = false;

            for (int down = 1; down >= 0; down--)
            {
                if (down == 0)
                {
                    for (int cdeg = 0; cdeg <= 10; cdeg++)
                    {
                        if (fullline(centerfull, cdeg))
                        {
                            clearcall = true;
                            // Rows above the cleared one move down one step, with row x taking row
                            // x-1, only across indexes 1..10, so wall cells keep their values.
                            for (int x = cdeg; x >= 1; x--)
                            {
                                for (int i = 1; i <= 10; i++)
                                {
                                    centerfull[i, x] = centerfull[i, x - 1];
                                    centercolor[i, x] = centercolor[i, x - 1];
                                }
                            }
                            // The emptied top row of the center grid is refilled from the north
                            // grid's last row 11. The whole north grid then shifts down one row
                            // and its row 0 is cleared, so the north stack feeds into the center.
                            for (int i = 1; i <= 10; i++)//gridNfull(center) must be filled all 10 with own data
                            {
                                centerfull[i, 0] = gridNfull[i, 11];
                                centercolor[i, 0] = gridNcolor[i, 11];
                            }
                            for (int x = 11; x >= 1; x--)
                            {
                                for (int i = 1; i <= 10; i++)
                                {
                                    gridNfull[i, x] = gridNfull[i, x - 1];
                                    gridNcolor[i, x] = gridNcolor[i, x - 1];
                                }
                            }
                            for (int i = 1; i <= 10; i++) { gridNfull[i, 0] = false; gridNcolor[i, 0] = new Color(); }

                            if (gridpos == 0) { bcontz0 += 1; }
                            else if (gridpos == 1) { bcontz1 += 1; }
                            else if (gridpos == 2) { bcontz2 += 1; }
                            else if (gridpos == 3) { bcontz3 += 1; }

                            // Casting each factor to ulong before multiplying keeps the product in
                            // 64-bit arithmetic.
                            if (EasyMode) { score += ((ulong)combo*(ulong)cnlevel*10ul); comboTime += comboAdjust; CallRotTime = 30000; }
                            else { score += ((ulong)combo*(ulong)cnlevel * 20ul); comboTime += comboAdjust*2.0f; CallRotTime = 30000; }
                        }
                    }
                }
                else if (down == 1)
                {
                    // Performs the same shift as the center pass, but within the north grid only:
                    // rows above the cleared one move down, and row 0 becomes empty with a default
                    // Color.
                    for (int cdeg = 0; cdeg <= 11; cdeg++)
                    {
                        if (fullline(gridNfull, cdeg))
                        {
                            clearcall = true;
                            for (int x = cdeg; x >= 1; x--)
                            {
                                for (int i = 1; i <= 10; i++)
                                {
                                    gridNfull[i, x] = gridNfull[i, x - 1];
                                    gridNcolor[i, x] = gridNcolor[i, x - 1];
                                }
                            }
                            for (int i = 1; i <= 10; i++) { gridNfull[i, 0] = false; gridNcolor[i, 0] = new Color(); }
                            if (gridpos == 0) { bcontz0 += 1; }
                            else if (gridpos == 1) { bcontz1 += 1; }
                            else if (gridpos == 2) { bcontz2 += 1; }
                            else if (gridpos == 3) { bcontz3 += 1; }

                            if (EasyMode) { score += ((ulong)combo*(ulong)cnlevel * 10ul); comboTime += comboAdjust; CallRotTime=30000; }
                            else { score += ((ulong)combo*(ulong)cnlevel * 20ul); comboTime += comboAdjust*2.0f; CallRotTime=30000; }
                        }
                    }
                }
            }
            if (clearcall) { Playclear(); }
        }
        /// <summary>
        /// Sideways movement, at most one cell per frame, since every step returns. It runs only
        /// while rotcheck(0) and rotcheck(2) are false, no motion, drop or scan is active, and the
        /// piece lies between columns 1 and 10 of row 0. A fresh push steps at once; holding adds
        /// frame time to moveTime and steps again whenever moveTime reaches the level interval,
        /// e.g. every 400 ms at level 4. Stick moves need the vertical axis within ±0.1. Right
        /// steps test WestColR, and left steps test EastColR.
        /// </summary>
        private void MoveBlockNew(GameTime gameTime)
        {
            float flAdjust = gameTime.ElapsedGameTime.Milliseconds;
            float CompTime = TimeSet(cnlevel);

            if (!rotcheck(0) && !rotcheck(2) && !moveleft && !moveright && !gridfall && !drop && !colorscan &&
                cbPosition.X >= gridNgrid[1, 0].X && cbPosition.X <= gridNgrid[10, 0].X)
                
            {
                if (!rotcheck(0) && !rotcheck(2))
                {
                    if (gamePad.ThumbSticks.Left.X > 0f || gamePad.DPad.Right == ButtonState.Pressed)
                    {
                        if (moveTime >= CompTime && EWColNew(WestColR)
                            && gamePad.ThumbSticks.Left.Y < 0.1f && gamePad.ThumbSticks.Left.Y > -0.1f)
                        {
                            cbPosition.X += unitWidth;
                            moveTime = 0.0f;
                            return;
                        }
                    }

                    if ((gamePad.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released
                        || (gamePad.ThumbSticks.Left.X > 0.1f && previousGamePadState.ThumbSticks.Left.X <= 0.1f
                        && gamePad.ThumbSticks.Left.Y < 0.1f && gamePad.ThumbSticks.Left.Y > -0.1f))
                        && EWColNew(WestColR))
                    {
                        cbPosition.X += unitWidth; moveTime = 0.0f;
                        return;
                    }


                    if (gamePad.ThumbSticks.Left.X < 0f || gamePad.DPad.Left == ButtonState.Pressed)
                    {

                        if (moveTime >= CompTime && EWColNew(EastColR)
                            && gamePad.ThumbSticks.Left.Y < 0.1f && gamePad.ThumbSticks.Left.Y > -0.1f)
                        { cbPosition.X -= unitWidth; moveTime = 0.0f; return; }
                    }

                    if ((gamePad.DPad.Left == ButtonState.Pressed && previousGamePadState.DPad.Left == ButtonState.Released
                        || (gamePad.ThumbSticks.Left.X < -0.1f && previousGamePadState.ThumbSticks.Left.X >= -0.1f))
                        && gamePad.ThumbSticks.Left.Y < 0.1f && gamePad.ThumbSticks.Left.Y > -0.1f
                        && EWColNew(EastColR))
                    { cbPosition.X -= unitWidth; moveTime = 0.0f; return; }

                    
                    // Any held direction keeps building moveTime, including frames where a step
                    // was refused because the target was blocked.
                    if (gamePad.DPad.Left == ButtonState.Pressed || gamePad.DPad.Right == ButtonState.Pressed
                        || gamePad.ThumbSticks.Left.X > 0f || gamePad.ThumbSticks.Left.X < 0f)
                    { moveTime += flAdjust; }
                }
            }
        }

        /// <summary>
        /// Returns true when none of the eight actpiece rectangles intersects any rectangle in
        /// ColColl at indexes 0..11 by 0..23, and false at the first overlap; the callers move the
        /// piece only on true. The array must be at least 12 by 24.
        /// </summary>
        public bool EWColNew(Rectangle[,] ColColl)
        {
            bool ColReturn = true;
            bool allsee = false;
            for (int nY = 0; nY <= 23; nY++)
            {
                for (int cCcx = 0; cCcx <= 11; cCcx++)
                {
                    for (int gb = 0; gb <= 7; gb++)
                    {
                        if (actpiece[gb].Intersects(ColColl[cCcx, nY]))
                        {
                            { ColReturn = false; allsee = true; break; }
                        }
                    }
                    if (allsee) { break; }
                }
                if (allsee) { break; }
            }
            return ColReturn;
        }
        /// <summary>
        /// Performs the same overlap test as EWColNew, but only over second indexes 0..11 of the
        /// given array.
        /// </summary>
        public bool FullCol(Rectangle[,] ColColl)
        {
            bool ColReturn = true;
            bool allsee = false;
            for (int nY = 0; nY <= 11; nY++)
            {
                for (int cCcx = 0; cCcx <= 11; cCcx++)
                {
                    for (int gb = 0; gb <= 7; gb++)
                    {
                        if (actpiece[gb].Intersects(ColColl[cCcx, nY]))
                        {
                            { ColReturn = false; allsee = true; break; }
                        }
                    }
                    if (allsee) { break; }
                }
                if (allsee) { break; }
            }
            return ColReturn;
        }
        #endregion
        #region Major functions/methods
        /// <summary>
        /// Restores all five 12 × 12 grids to their starting state: every cell is emptied, then
        /// walls are marked full, then every style is set to 24. North and south grids get walls
        /// where the first index is 0 or 11, east and west grids where the second index is 0 or 11,
        /// and the center grid has none. This matches fullline, which checks only indexes 1..10.
        /// </summary>
        private void GridReset()
        {
            for (int RCountO = 0; RCountO <= 11; RCountO++)
            {
                for (int RCountI = 0; RCountI <= 11; RCountI++)
                {
                    centerfull[RCountI, RCountO] = false;
                    gridNfull[RCountI, RCountO] = false;
                    gridSfull[RCountI, RCountO] = false;
                    gridWfull[RCountI, RCountO] = false;
                    gridEfull[RCountI, RCountO] = false;
                }
            };
            for (int RCountO = 0; RCountO <= 11; RCountO++)
            {
                for (int RCountI = 0; RCountI <= 11; RCountI++)
                {
                    if (RCountI == 0 || RCountI == 11)
                    {
                        gridNfull[RCountI, RCountO] = true;

                        gridSfull[RCountI, RCountO] = true;

                    }
                    if (RCountO == 11 || RCountO == 0)
                    {
                        gridEfull[RCountI, RCountO] = true;

                        gridWfull[RCountI, RCountO] = true;
                    }
                }
            }
            for (int RCountO = 0; RCountO <= 11; RCountO++)
            {
                for (int RCountI = 0; RCountI <= 11; RCountI++)
                {
                    centerstyle[RCountI, RCountO] = 24;
                    gridNstyle[RCountI, RCountO] = 24;
                    gridSstyle[RCountI, RCountO] = 24;
                    gridWstyle[RCountI, RCountO] = 24;
                    gridEstyle[RCountI, RCountO] = 24;
                }
            }
        }
        #endregion
        #endregion
    }
}
