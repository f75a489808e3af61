#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Initialize the game variables, color, sound, ect.
        /// </summary>
        protected override void Initialize()
        {
            // Setting the previous pad state before the first Update means a button already held
            // at startup reads as held, not as a fresh press.
            previousGamePadState = GamePad.GetState(PlayerIndex.One);
            graphics.PreferredBackBufferHeight = 720;
            graphics.PreferredBackBufferWidth = 1280;
            graphics.ApplyChanges();
            // Type 8 is set here and in BlockselectRot, so a piece is always tagged with type 8
            // whatever its colours.
            blocktype = 8;//designate no type block as first type block
            // The random colours are taken from ColorType before ColorType is filled below, so
            // they come from whatever the array holds at this point, not from the yellow/blue/red
            // entries.
            for (int i = 0; i <= 2; i++) acpcolor[i] = ColorType[rand.Next(0, 3)];
            nextblock = 8;//designate no type block as second type block
            for (int i = 0; i <= 2; i++) nxpcolor[i] = ColorType[rand.Next(0, 3)];

            // rand.Next(-2, 2) returns -2 to 1 because the upper bound is exclusive. The next move
            // is therefore 2 to 5 past prcount, e.g. prcount 10 gives 12 to 15.
            nextmove = prcount+4+ rand.Next(-2, 2);

            // Both values are in 0..99. They are reset after every grid turn.
            rotateright = rand.Next(0, 100);
            rotateleft = rand.Next(0, 100);

            colorset();//call the color set method
            initializecharstring();//call the onitialize character method

            //Select file for Audio/sound effect file
            soundEngine = new AudioEngine("Content\\Sounds\\AmassCollapse.xgs");
            waveBank = new WaveBank(soundEngine, "Content\\Sounds\\SoundEffects.xwb");
            BGMBank = new WaveBank(soundEngine, "Content\\Sounds\\BGM.xwb");
            FFBGMBank = new WaveBank(soundEngine, "Content\\Sounds\\FFBGM.xwb");
            soundBank = new SoundBank(soundEngine, "Content\\Sounds\\SoundControl.xsb");

            //Sound effects
            SoundFX = soundEngine.GetCategory("SoundEffect");
            // The cues below need the sound bank loaded above. Every wave bank and the sound bank
            // must be created from the same engine before GetCue is called.
            BackGM = soundEngine.GetCategory("Music");

            //select the cue only if xact has exported it
            rotate = soundBank.GetCue("dipon");
            error = soundBank.GetCue("errorbang");
            grotate = soundBank.GetCue("GridRotate");
            bplace = soundBank.GetCue("dipoff");
            lclear = soundBank.GetCue("gongclear");
            IntroBGM = soundBank.GetCue("IntroBGM");
            BGM = soundBank.GetCue("EBBGM02");

            ColorType[0] = Color.Yellow;//Butter
            ColorType[1] = Color.Blue;//blueberry
            ColorType[2] = Color.Red;//Strawberry
            ColorType[3] = Color.Purple;//Grapes
            ColorType[4] = Color.Green;//Green grape/pear
            ColorType[5] = Color.Pink;//Pink lady
            ColorType[6] = Color.Gray;//Dunno Must be illegal
            ColorType[7] = Color.YellowGreen;//squash
            ColorType[8] = Color.SkyBlue;//Star fruit
            ColorType[9] = Color.SandyBrown;//Crumble
            ColorType[10] = Color.PowderBlue;//Blue orchid
            ColorType[11] = Color.PeachPuff;//Peach
            ColorType[12] = Color.Orchid;//orchid
            ColorType[13] = Color.Olive;//Olive
            ColorType[14] = Color.Moccasin;
            ColorType[15] = Color.MintCream;//mint
            ColorType[16] = Color.Maroon;//Murderer's Bane
            ColorType[17] = Color.LimeGreen;//Crazy limeade
            ColorType[18] = Color.White;

            // The HPBint tables hold indices into ColorType, so every entry must stay within
            // 0..18.
            HPBintR[0] = 0;//black
            HPBintR[1] = 2;//red
            HPBintR[2] = 3;//purple
            HPBintS[0] = 3;//purple
            HPBintS[1] = 4;//yellow-green
            HPBintS[2] = 1;//blue
            HPBintD[0] = 0;//black
            HPBintD[1] = 4;//yellowgreen
            HPBintD[2] = 1;//Blue
            HPBintM[0] = 2;//red
            HPBintM[1] = 2;//red
            HPBintM[2] = 2;//red

            HPcolor[0] = ColorType[0];//yellow
            HPcolor[1] = ColorType[1];//blue
            HPcolor[2] = ColorType[2];//red

            HPcolor1[0] = ColorType[1];//blue
            HPcolor1[1] = ColorType[4];//dark green
            HPcolor1[2] = ColorType[2];//red

            HPcolorD[0] = ColorType[1];//Blue
            HPcolorD[1] = ColorType[1];//Blue
            HPcolorD[2] = ColorType[1];//Blue

            // The index runs 0..8 in steps of 0.25 volume, e.g. index 6 gives 1.5. Values above
            // 1.0 boost the category level past its default.
            VolValue[0] = 0f;//0
            VolValue[1] = 0.25f;//0.25
            VolValue[2] = 0.50f;//0.50
            VolValue[3] = 0.75f;//0.75
            VolValue[4] = 1.0f;//1.0
            VolValue[5] = 1.25f;//1.25
            VolValue[6] = 1.50f;//1.50
            VolValue[7] = 1.75f;// 1.75
            VolValue[8] = 2.0f; //2.0
            // base.Initialize is called last so that LoadContent runs after the audio and colour
            // tables above are set up.
            base.Initialize();
        }

        /// <summary>
        /// this will be used to set the style and Bool array to false for the levels color value
        /// </summary>
        /// <param name="crlevel">current level value passed</param>
        private void ColorLevelSet(int crlevel)
        {
            // This remaps any cell whose style index is above the current colour limit to 18,
            // which is White in ColorType. Cells already 18 or below the limit are left alone.
            bool escape = false;
            // Column 0 is skipped in both scans, so only columns 1..10 are remapped. The center
            // grid scans rows 0..10 and the N grid scans rows 0..11.
            for (int j = 10; j >= 0; j--)
            {
                for (int i = 1; i <= 10; i++)
                {
                    if (centerstyle[i, j] <= 18)//for the centergrid
                    {
                        // The inner loop does the same test on every pass, so the outcome depends
                        // only on centerstyle[i, j] <= ColorLvlSet(). For example, with a limit of
                        // 4, a style of 6 becomes 18 and a style of 3 is kept.
                        for (int j4 = 0; j4 <= ColorLvlSet(); j4++)
                        {
                            if (centerstyle[i, j] <= ColorLvlSet())
                            {
                                escape = true;
                                break;
                            }
                            else escape = false;
                        }
                        if (!escape)
                        {
                            centerstyle[i, j] = 18;
                        }
                    }
                }
            }
            // Only the center grid and the N grid are remapped. The W, S and E grids keep their
            // styles until a turn moves them into the N grid.
            escape = false;
            for (int j = 11; j >= 0; j--)
            {
                for (int i = 1; i <= 10; i++)
                {
                    if (gridNstyle[i, j] <= 18)//for the gridN grid
                    {
                        for (int j4 = 0; j4 <= ColorLvlSet(); j4++)
                        {
                            if (gridNstyle[i, j] <= ColorLvlSet())
                            {
                                escape = true;
                                break;
                            }
                            else escape = false;
                        }
                        if (!escape)
                        {
                            gridNstyle[i, j] = 18;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This function allows you to draw on the screen without going off the visable screen unless you wish to.
        /// </summary>
        /// <param name="spriteWidth">how far over your draw</param>
        /// <param name="spriteHeight">how far down your draw</param>
        /// <returns></returns>
        private Rectangle TitleSafeRegion(int spriteWidth, int spriteHeight)
        {
            // The rectangle is inset by the given margin on every side. For example, margins of 50
            // and 30 on a 1280x720 client give x=50, y=30, width 1180 and height 660.
            return new Rectangle(
            spriteWidth,
            spriteHeight,
            Window.ClientBounds.Width - 2 * spriteWidth,
            Window.ClientBounds.Height - 2 * spriteHeight);
        }
        /// <summary>
        /// A list of strings that hold the characters for the Sprite Font
        /// </summary>
        private void initializecharstring()
        {
            charselect[0] = "A";charselect[11] = "L"; charselect[22] = "W"; charselect[33] = "h";
            charselect[1] = "B";charselect[12] = "M"; charselect[23] = "X"; charselect[34] = "i";
            charselect[2] = "C";charselect[13] = "N"; charselect[24] = "Y"; charselect[35] = "j";
            charselect[3] = "D";charselect[14] = "O"; charselect[25] = "Z"; charselect[36] = "k";
            charselect[4] = "E";charselect[15] = "P"; charselect[26] = "a"; charselect[37] = "l";
            charselect[5] = "F";charselect[16] = "Q"; charselect[27] = "b"; charselect[38] = "m";
            charselect[6] = "G";charselect[17] = "R"; charselect[28] = "c"; charselect[39] = "n";
            charselect[7] = "H";charselect[18] = "S"; charselect[29] = "d"; charselect[40] = "o";
            charselect[8] = "I";charselect[19] = "T"; charselect[30] = "e"; charselect[41] = "p";
            charselect[9] = "J";charselect[20] = "U"; charselect[31] = "f"; charselect[42] = "q";
            charselect[10] = "K";charselect[21] = "V"; charselect[32] = "g"; charselect[43] = "r";
            charselect[44] = "s";charselect[55] = "3"; charselect[66] = "End";
            charselect[45] = "t";charselect[56] = "4";
            charselect[46] = "u";charselect[57] = "5";
            charselect[47] = "v";charselect[58] = "6";
            charselect[48] = "w";charselect[59] = "7";
            charselect[49] = "x";charselect[60] = "8";
            charselect[50] = "y";charselect[61] = "9";
            charselect[51] = "z";charselect[62] = " ";
            charselect[52] = "0";charselect[63] = "?";
            charselect[53] = "1";charselect[64] = "!";
            charselect[54] = "2";charselect[65] = "-";
        }

        /// <summary>
        /// This function allows the user to lock the text in one spot
        /// </summary>
        /// <param name="outputString">String passed to be locked</param>
        /// <param name="font">font</param>
        /// <returns></returns>
        private Rectangle TitleSafeRegion2(string outputString,SpriteFont font)
        {
            // The result holds the string's top-left corner in X/Y. Its Width/Height fields hold
            // the furthest right/bottom position at which the string still fits, not a size.
            Vector2 stringSize = font.MeasureString(outputString);
            int spriteHeight = (int)stringSize.Y;//should be the WString height
            int spriteWidth = (int)stringSize.X;//Should be the WString width
            // Both paddings are multiplied by zero, so the position is always (0,0). Change the
            // factors to add a margin.
            int hi = (int)(Window.ClientBounds.Height * 0f); // pad from top of viewport.
            int lo = (int)(Window.ClientBounds.Width * 0f); // pad from left of viewport
            // For example, a 200-pixel-wide string on a 1280-wide client gives 1080 here.
            int hi2 = (int)((1f * Window.ClientBounds.Width) - spriteWidth);//pad from right screen
            int lo2 = (int)((1f * Window.ClientBounds.Height) - spriteHeight);// pad from bottom of screen

            return new Rectangle(
            lo,
            hi,
            hi2,
            lo2);
        }

        /// <summary>
        /// This function determines the the block shapes, the color and the position of the block to be controlled
        /// </summary>
        private void BlockselectRot()
        {
            // These three draws are overwritten before they are read. They only advance the random
            // sequence.
            int rng = rand.Next(0, 3);
            rng = rand.Next(0, 3);
            rng = rand.Next(0, 3);
            // Each new piece spawns at column 5, row 0 of the N grid, with its rotation and
            // rotation timer reset.
            cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
            RotateTime = 0;
            cbRotation = 0;

            // The "next" piece becomes the active one. Its colour indices are copied by value into
            // actblock before nbintval is refilled below, so the two do not share data.
            blocktype = nextblock;
            for (int i = 0; i <= 2; i++) actblock[i] = nbintval[i];
            nextblock = 8;
            for (int i = 0; i <= 2; i++)
            {
                // The upper bound of Next is exclusive, so indices run from 0 to ColorLvlSet()
                // inclusive. That matches the limit ColorLevelSet keeps on the grids.
                rng = rand.Next(0, ColorLvlSet()+1);
                nbintval[i] = rng;
            }
            blockready = true;//set the condition of the block being spawned and ready to proceed
            BlockFall = true;
        }

        #region ColorLevelSet Function

        /// <summary>
        /// Determines the available block colors based on current level.
        /// </summary>
        /// <returns>val1(the color limit)</returns>
        private int ColorLvlSet()
        {
            // The result is I + 2, so the smallest value in any mode is 2. The "limit to" notes in
            // the branches count from I, not from the returned value.
            int I=0;
            if (EasyMode == true && HardMode == false)
            {//Easy_Mode is selected
                if (cnlevel >= 12)
                {
                    I=3; //limit to 4
                }
                else if (cnlevel >= 8)
                {
                    I=2;//limit to 3   
                }
                else if (cnlevel >= 4)
                {
                    I=1;//limit to 2
                }
                else
                {
                    I=0;//limit to 1
                }
            }
            else if (EasyMode == false && HardMode == false)
            {//Normal_Mode is selected
                if (cnlevel >= 15)
                {
                    I = 7;//limit to 8
                }
                else if (cnlevel >= 13)
                {
                    I = 6;//limit to 7
                }
                else if (cnlevel >= 11)
                {
                    I = 5;//limit to 6
                }
                else if (cnlevel >= 9)
                {
                    I = 4;//limit to 5
                }
                else if (cnlevel >= 7)
                {
                    I = 3;//limit to 4
                }
                else if (cnlevel >= 5)
                {
                    I = 2;//limit to 3
                }
                else if (cnlevel >= 3)
                {
                    I = 1;  //limit to 2
                }
                else
                {
                    I = 0;//limit to 1
                }
            }
            else if (EasyMode == false && HardMode == true)
            {//Hard_Mode is selected
                // For example, level 1 gives I = 0 and returns 2, and level 10 returns 11. Once
                // cnlevel is above 17, the return passes 18 and colour indices can exceed the
                // 0..18 range of ColorType.
                I = cnlevel-1;//no limit
            }
            cncolor = I + 2;
            return cncolor;
        }

        #endregion

        /// <summary>
        /// This determines the rotation of the center block mask symetrical.
        /// </summary>
        /// <param name="gameTime">gametime for the game1 class</param>
        /// <returns>GearRotation(returns the as a percent of Pi)</returns>
        private float RotateGear(GameTime gameTime)
        {
            // Milliseconds is only the millisecond part of the elapsed TimeSpan, so a frame of one
            // second or more loses its whole seconds. The turn rate is 1 radian per 300 ms, e.g. a
            // 16 ms frame gives about 0.053 rad.
            float rotateGear = (float)gameTime.ElapsedGameTime.Milliseconds / 300;
            GearRotation += rotateGear;
            GearRotation %= MathHelper.TwoPi;
            GearRotation2 -= rotateGear;
            GearRotation2 %= MathHelper.TwoPi;
            // The C# % operator keeps the sign of a negative dividend. This clamp pulls the
            // counter-rotating angle back just below 2π once it reaches zero or less.
            if (GearRotation2 <= 0) GearRotation2 = 6.2657323819399977705489478437602f;
            return GearRotation;
        }

        #region "Block Rotate" Function
        /// <summary>
        /// This code calculates the rotation of a unit block passed the center of gravity of a masked block on an in game grid in real time. it also checks collision. The base rotation is 90 degrees.
        /// </summary>
        /// <param name="gameTime">Passed from update method.</param>
        /// <returns>cbRotation in regards to pi</returns>
        private float RotateBlockNew(GameTime gameTime)
        {
            float rotatedBlock = 0;
            float rotateCube = gameTime.ElapsedGameTime.Milliseconds / 300f;
            // Rotation is locked while the grid is turning, falling, scanning colours, or while a
            // drop is in progress. In that case 0 is returned instead of the current angle.
            if (gridmove == true || gridfall == true || moveleft == true || moveright == true || drop == true || colorscan == true) return rotatedBlock;
            else if (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released && drop == false)
            {
                // Each press adds a quarter turn, wrapped to 0..2π. The collision flags are
                // cleared so the push-out logic in Collchecker starts fresh for this rotation.
                cbRotation += MathHelper.PiOver2;
                cbRotation %= MathHelper.TwoPi;
                this.PlayBlockRotate();
                ColError = false;
                ColWError = false;
                currentTime = 0;
            }
            else if (rotcheck(2))
            {//if the center piece of the block is occupied let rotate the blocks again so they will appear again on a new axis
                // If the center cell is blocked, the quarter turn is undone. This branch runs on a
                // later frame than the press, because the press branch returns before any check.
                cbRotation -= MathHelper.PiOver2;
                cbRotation %= MathHelper.TwoPi;
                this.PlayError();
            }
            else if (!rotcheck(2))
            {//Will check for collison of the other blocks
                for (int i = 0; i <= 1; i++)
                {//Will check for collison of the other blocks
                    // Pass 0 tests the center grid plus the ghost grid. Pass 1 tests the top grid
                    // only, because Collchecker ignores the ghost grid unless NC is 0.
                    if (i == 0) Collchecker(i, 7, 11, 11, actpiece, centrblck, ghostblck);//static center grid
                    else if (i == 1) Collchecker(i, 7, 11, 11, actpiece, gridNblck, ghostblck);//static top grid
                    // Once a collision is handled on one grid, the other is not checked in this
                    // frame.
                    if (escapecc) break;
                }
            }
            return cbRotation;
        }
        #endregion

        /// <summary>
        /// Checks the rotated block against a grid and pushes it out of any collision, undoing the rotation when it cannot be pushed.
        /// </summary>
        private void Collchecker(int NC,int CP,int col, int row,Rectangle[] actpce,Rectangle[,] rblock,Rectangle[,] gblock)
        {
            // The scan covers indices 0..row and 0..col, and actpce indices 0..CP, so every array
            // passed in must be at least that large.
            escapecc = false;
            for (int j = 0; j <= row; j++)
            {
                for (int i = 0; i <= col; i++)
                {
                    for (int k = 0; k <= CP; k++)
                    {
                        // The && binds tighter than ||. The NC == 0 test therefore applies only to
                        // the ghost grid; the main grid is tested on every pass.
                        if (actpce[k].Intersects(rblock[i, j]) || actpiece[k].Intersects(gblock[i, j]) && (NC == 0))
                        {
                            if (!rotcheck(2))
                            {
                                // A cell with X or Y of 0 counts as empty and never pushes the
                                // piece. Here the piece moves one unit away from a block on its
                                // left.
                                if ((cbPosition.X > rblock[i, j].X && rblock[i, j].X != 0 && rblock[i, j].Y != 0) || (cbPosition.X > gblock[i, j].X && gblock[i, j].X != 0 && gblock[i, j].Y != 0 && NC == 0)) { if (ColWError == false)// if the block at a certain coord dots nt have a block at that coord move it into positionwhere there is no block
                                {
                                    // The position before the push is saved so that the second
                                    // collision in a row can restore it and undo the rotation.
                                    precbpos = cbPosition;
                                    cbPosition.X += unitWidth;
                                    this.currentTime = 0;
                                    // The flag arms the undo path for the next collision. For
                                    // piece index 2 it is armed only when pieces 3 and 7 sit at X
                                    // = 0.
                                    if (((actpce[3].X == 0 && actpce[7].X == 0) || k != 2)) ColWError = true;
                                }
                                else if (ColWError == true)
                                {
                                    // After a second sideways collision, the push and the quarter
                                    // turn are both undone and the error cue plays. The flag is
                                    // then cleared so the next rotation can push again.
                                    cbPosition = precbpos;
                                    cbRotation -= MathHelper.PiOver2;
                                    this.PlayError();
                                    ColWError = false;
                                }
                                    escapecc = true; break; }
                                if ((cbPosition.X < rblock[i, j].X && rblock[i, j].X != 0 && rblock[i, j].Y != 0) || (cbPosition.X < gblock[i, j].X && gblock[i, j].X != 0 && gblock[i, j].Y != 0 && NC == 0)) { if (ColWError == false)
                                {
                                    precbpos = cbPosition;
                                    cbPosition.X -= unitWidth;
                                    this.currentTime = 0;
                                    if (((actpce[3].X == 0 && actpce[7].X == 0) || k != 2)) ColWError = true;
                                }
                                else if (ColWError == true)
                                {
                                    cbPosition = precbpos;
                                    cbRotation -= MathHelper.PiOver2;
                                    this.PlayError();
                                    ColWError = false;
                                }
                                    escapecc = true; break; }
                                // The vertical pushes apply only when the piece shares the block's
                                // column. They use unitWidth as the step, so cells are assumed to
                                // be square.
                                if ((cbPosition.X == rblock[i, j].X && cbPosition.Y > rblock[i, j].Y && rblock[i, j].X != 0 && rblock[i, j].Y != 0) || (cbPosition.X == gblock[i, j].X && cbPosition.Y > gblock[i, j].Y && gblock[i, j].X != 0 && gblock[i, j].Y != 0 && NC == 0))
                                {
                                    if (ColError == false)// if the block at a certain coord dots nt have a block at that coord move it into positionwhere there is no block
                                    {
                                        precbpos = cbPosition;
                                        cbPosition.Y += unitWidth;
                                        this.currentTime = 0;
                                        if (((actpce[3].X == 0 && actpce[7].X == 0) || k != 2)) ColError = true;
                                    }
                                    else if (ColError == true)
                                    {
                                        cbPosition = precbpos;
                                        cbRotation -= MathHelper.PiOver2;
                                        this.PlayError();
                                        ColError = false;
                                    }
                                    escapecc = true; break;
                                }
                                if ((cbPosition.X == rblock[i, j].X && cbPosition.Y < rblock[i, j].Y && rblock[i, j].X != 0 && rblock[i, j].Y != 0) || (cbPosition.X == gblock[i, j].X && cbPosition.Y < gblock[i, j].Y && gblock[i, j].X != 0 && gblock[i, j].Y != 0 && NC == 0))
                                {
                                    if (ColError == false)// if the block at a certain coord dots nt have a block at that coord move it into positionwhere there is no block
                                    {
                                        precbpos = cbPosition;
                                        cbPosition.Y -= unitWidth;
                                        this.currentTime = 0;
                                        if (((actpce[3].X == 0 && actpce[7].X == 0) || k != 2)) ColError = true;
                                    }
                                    else if (ColError == true)
                                    {
                                        cbPosition = precbpos;
                                        cbRotation -= MathHelper.PiOver2;
                                        this.PlayError();
                                        ColError = false;
                                    }
                                    escapecc = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (escapecc) break;
                }
                // The scan stops after the first handled collision, so only one push or undo
                // happens per call.
                if (escapecc) return;
            }
        }

        /// <summary>
        /// This code rotates the grid and determines the new grid coordinates on raotation axis point in 90 degree increments.
        /// </summary>
        /// <param name="gameTime">Passed from update method.</param>
        /// <returns>grrotation in regards to pi</returns>
        float RotateGrid(GameTime gameTime)
        {
            // Milliseconds drops whole seconds, so frames longer than a second advance the timers
            // by less than their real length.
            float elapsed = gameTime.ElapsedGameTime.Milliseconds;
            float fallspeed = 15;
            int currentmove = 0;

            // There are 46 steps of 2°, from 0 to π/2 in π/90 increments. For example, step 45 is
            // 90°, which completes a quarter turn.
            float[] rotatestopper = new float[46];

            // copying values into temporary array to reassign next rotation
            for (int k3 = 0; k3 <= 11; k3++)
            {
                for (int k4 = 0; k4 <= 11; k4++)
                {
                    centhold[k4, k3] = centerfull[k4, k3];
                    styleholdc[k4, k3] = centerstyle[k4, k3];
                }
            }
            for (int k4 = 0; k4 <= 45; k4++) rotatestopper[k4] = MathHelper.Pi * k4 / 90f;

            if (gridfall == true)
            {
                if (!moveright && !moveleft)
                {//if gridfall is still being called, it will continuely call CenterGridFall and ColorChk. This will continue until gridfall = false
                    // The center grid drops one step every 15 ms of accumulated time, not every
                    // frame.
                    if (FalcurTime >= fallspeed)
                    {
                        CenterGridFall(currentmove, gameTime);
                        if (InChck == false) this.PlayFall();
                        FalcurTime = 0;
                    }
                    else FalcurTime += elapsed;

                    // Colours are scanned only after the fall has settled. A new piece is spawned
                    // only once the scan finishes and no new turn or fall has started.
                    if (gridfall == false && colorscan == false)
                    {
                        ColorChck(combo, gridpos, gameTime);
                        if (FinishedScan(centerstyle, gridNstyle))
                        {
                            colorscan = false;
                            ColorLevelSet(cnlevel);
                            DirofGridRot(gridpos);
                            if ((moveright == false && moveleft == false) && gridfall == false && colorscan == false)
                            {
                                if (TimeOut == true)
                                {
                                    cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                                    RotateTime = 0;
                                    cbRotation = 0;
                                    blockready = true;
                                    BlockFall = true;
                                    TimeOut = false;
                                }
                                else BlockselectRot();
                            }
                            cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                            currentTime = 0;
                        }
                    }
                }
                else gridfall = false;
            }
            else if ((gamePad.Buttons.RightStick == ButtonState.Pressed && previousGamePadState.Buttons.RightStick == ButtonState.Released && debugon == true) || moveright == true)
            {
                // The first frame of a turn cancels any drop and resets the timers, so the
                // animation starts at step 0.
                if (!gridmove) { drop = false; RotateTime = 0; grrotation = 0; }
                gridmove = true;
                moveright = true;
                // RotateTime is compared against this frame's length, so the animation advances at
                // most one 2° step per frame, once at least one frame has passed.
                if (RotateTime >= elapsed)
                {
                    gridstil = false;
                    grrotation = rotatestopper[rotateselector];
                    if (rotateselector == 45)
                    {//if grid has completed a full rotation = 90 degrees
                        // A right turn steps the position down through 3,2,1,0 and wraps. A left
                        // turn steps up and wraps back to 0.
                        gridpos--;//designate position on grid;
                        if (gridpos == -1) gridpos = 3;
                        //copying values into temporary array to reassign next rotation
                        for (int k3 = 0; k3 <= 11; k3++)
                        {
                            for (int k4 = 0; k4 <= 11; k4++)
                            {
                                // N is saved first because it is overwritten first. Its copy then
                                // goes to E, which is the last grid filled.
                                rothold[k4, k3] = gridNfull[k4, k3];
                                styleholdr[k4, k3] = gridNstyle[k4, k3];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                // The array is transposed with the column reversed, which is a
                                // quarter-turn of each 12x12 array. The ring moves as W→N, S→W,
                                // E→S, N→E, and the center rotates in the same direction.
                                gridNfull[11 - k1, k2] = gridWfull[k2, k1];
                                gridNstyle[11 - k1, k2] = gridWstyle[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                gridWfull[11 - k1, k2] = gridSfull[k2, k1];
                                gridWstyle[11 - k1, k2] = gridSstyle[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                gridSfull[11 - k1, k2] = gridEfull[k2, k1];
                                gridSstyle[11 - k1, k2] = gridEstyle[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                gridEfull[11 - k1, k2] = rothold[k2, k1];
                                gridEstyle[11 - k1, k2] = styleholdr[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                centerfull[11 - k1, k2] = centhold[k2, k1];
                                centerstyle[11 - k1, k2] = styleholdc[k2, k1];
                            }
                        }
                        gridstil = true;
                        moveright = false;
                        gridmove = false;
                        // to keep track of how many time the block has dropped at a certain position.
                        if (!TimeOut && (EasyMode == true && HardMode == false)) { combo += 1; comboTime = 15000; }
                        else if (!TimeOut && (EasyMode == false || HardMode == true)) { combo += 2; comboTime = 10000; }
                        switch (gridpos)
                        {
                            case 0: prcount = bcontz0; break;
                            case 1: prcount = bcontz1; break;
                            case 2: prcount = bcontz2; break;
                            case 3: prcount = bcontz3; break;
                        }
                        // The next turn is scheduled relative to the block count saved for the new
                        // position. For example, prcount 7 gives 21 in Easy, 17 in Normal and 13
                        // in Hard.
                        if ((EasyMode == true && HardMode == false)) nextmove = prcount + 14;
                        else if ((EasyMode == false && HardMode == false)) nextmove = prcount + 10;
                        else nextmove = prcount + 6;
                        CallRotTime = 30000;
                        rotateright = rand.Next(0, 100); rotateleft = rand.Next(0,100);
                        ColorChck(combo, gridpos, gameTime);
                        if (FinishedScan(centerstyle, gridNstyle))
                        {
                            ColorLevelSet(cnlevel);
                            DirofGridRot(gridpos);
                            if (moveleft == false && moveright == false && colorscan == false && gridfall == false)
                            {
                                if (TimeOut == true)
                                {
                                    cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                                    RotateTime = 0;
                                    cbRotation = 0;
                                    blockready = true;
                                    BlockFall = true;
                                    TimeOut = false;
                                }
                                else BlockselectRot();
                            }
                            cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                            currentTime = 0;
                        }
                    }
                    rotateselector += 1;
                    this.PlayGridRotate();
                    RotateTime = 0;
                }
                // Step 45 triggers the swap, and the increment after it reaches 46, which wraps to
                // 0 for the next turn.
                if (rotateselector == 46) rotateselector = 0;
                RotateTime += elapsed;
            }
            else if ((gamePad.Buttons.LeftStick == ButtonState.Pressed && previousGamePadState.Buttons.LeftStick == ButtonState.Released && debugon == true)|| moveleft == true)
            {
                if (!gridmove) { drop = false; RotateTime = 0; grrotation = 0; }
                gridmove = true;
                moveleft = true;
                if (RotateTime >= elapsed)
                {
                    gridstil = false;
                    // The left turn uses the same step table with the sign flipped, so the drawn
                    // angle runs from 0 to -90°.
                    grrotation = -rotatestopper[rotateselector];
                    if (rotateselector == 45)
                    {//if grid has completed a full rotation = 90 degrees
                        gridpos += 1;//designate position on grid;
                        if (gridpos == 4) gridpos = 0;
                        //copying values into temporary array to reassign next rotation
                        for (int k3 = 0; k3 <= 11; k3++)
                        {
                            for (int k4 = 0; k4 <= 11; k4++)
                            {
                                rothold[k4, k3] = gridNfull[k4, k3];
                                styleholdr[k4, k3] = gridNstyle[k4, k3];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                // This is the mirror of the right turn: transposed with the row
                                // reversed, moving E→N, S→E, W→S, N→W.
                                gridNfull[k1, 11 - k2] = gridEfull[k2, k1];
                                gridNstyle[k1, 11 - k2] = gridEstyle[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                gridEfull[k1, 11 - k2] = gridSfull[k2, k1];
                                gridEstyle[k1, 11 - k2] = gridSstyle[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                gridSfull[k1, 11 - k2] = gridWfull[k2, k1];
                                gridSstyle[k1, 11 - k2] = gridWstyle[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                gridWfull[k1, 11 - k2] = rothold[k2, k1];
                                gridWstyle[k1, 11 - k2] = styleholdr[k2, k1];
                            }
                        }
                        //assign values from one array to other
                        for (int k1 = 0; k1 <= 11; k1++)
                        {
                            for (int k2 = 0; k2 <= 11; k2++)
                            {
                                centerfull[k1, 11 - k2] = centhold[k2, k1];
                                centerstyle[k1, 11 - k2] = styleholdc[k2, k1];
                            }
                        }
                        gridstil = true;
                        moveleft = false;
                        gridmove = false;
                        // to keep track of how many time the block has dropped at a certain position.
                        if (!TimeOut && (EasyMode == true && HardMode == false)) { combo += 1; comboTime = 15000; }
                        else if (!TimeOut && (EasyMode == false || HardMode == true)) { combo += 2; comboTime = 10000; }
                        switch (gridpos)
                        {
                            case 0: prcount = bcontz0; break;
                            case 1: prcount = bcontz1; break;
                            case 2: prcount = bcontz2; break;
                            case 3: prcount = bcontz3; break;
                        }
                        if ((EasyMode == true && HardMode == false)) nextmove = prcount + 14;
                        else if ((EasyMode == false && HardMode == false)) nextmove = prcount + 10;
                        else nextmove = prcount + 6;
                        CallRotTime = 30000;
                        rotateright = rand.Next(0, 100); rotateleft = rand.Next(0, 100);
                        ColorChck(combo, gridpos, gameTime);
                        if (FinishedScan(centerstyle, gridNstyle))
                        {
                            ColorLevelSet(cnlevel);
                            DirofGridRot(gridpos);
                            if (moveleft == false && moveright == false && colorscan == false && gridfall == false)
                            {
                                if (TimeOut == true)
                                {
                                    cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                                    RotateTime = 0;
                                    cbRotation = 0;
                                    blockready = true;
                                    BlockFall = true;
                                    TimeOut = false;
                                }
                                else BlockselectRot();
                            }
                            cbPosition = new Vector2(gridNgrid[5, 0].X, gridNgrid[5, 0].Y);
                            currentTime = 0;
                        }
                    }
                    rotateselector += 1;
                    this.PlayGridRotate();
                    RotateTime = 0;
                }
                if (rotateselector == 46) rotateselector = 0;
                RotateTime += elapsed;
            }
            // While idle, the last angle is returned unchanged. After a full turn it stays at ±π/2
            // until the next turn resets it to 0.
            return grrotation;
        }

    }
}
