/*
 * Game1 is the XNA game class for a falling-block puzzle laid out as a plus: a center grid with
 * north, west, south and east grids around it, each 12 by 12 cells. The code here holds the shared
 * state in fields and provides the helpers that work on it: binding a gamepad, filling the colour
 * tables, running the frame timers, sizing the combo bar, fading the logo into the title screen
 * and copying loaded high scores. GenGrid builds the cell rectangles and the stacked SuperGrid
 * from unitWidth and unitHeight, so those sizes must be set first. The paint methods then test the
 * active piece's rectangles against those cells and mark them full and styled. Each method reads
 * or writes the fields directly, so the order of calls decides what state it sees.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Field Region

        //Col and Row represent the number of columns and rows respecively
        private const int col = 12;
        private const int row = 12;
        private GraphicsDeviceManager graphics;
        // Declare Vectors for Center block (cb), next block (nb), entry piece position(cbPosition), Exit piece position
        //(nbPosition), Start position for game when on (strtPos), Start Position for game when off (gstrtPos)
        Vector2 cbPosition = new Vector2(480, 120);
        Vector2 nbPosition = new Vector2(130, 230);
        Vector2 strtPos = new Vector2(340, 80);
        Vector2 gstrtPos = new Vector2(300, 80);
        SpriteBatch spriteBatch;
        Texture2D unitTex;      // texture for the sprites used in the game
        Texture2D unit2Tex;
        Texture2D dummygrid;
        Texture2D Pipe;
        Texture2D PipeGC;
        Texture2D ProjBlock;
        Texture2D Blocks;
        Texture2D ComboBar;
        Texture2D ComTex;
        Texture2D LGear;
        Texture2D SGear;
        Texture2D helper;
        Texture2D background;
        Texture2D steam;
        Texture2D pointer;
        Texture2D pointer2;
        Texture2D HPAB;
        Texture2D HPBB;
        Texture2D HPRB;
        Texture2D HPLB;
        Texture2D North;
        Texture2D South;
        Texture2D East;
        Texture2D West;
        Texture2D Logo;
        int cncolor = 0;


        /// <summary>
        /// Milliseconds added up by locanimationtimer while the lock animation is running; it goes
        /// back to 0 on each step.
        /// </summary>
        float locAniTimer = 0.0f;
        /// <summary>
        /// Cycles 0, 1, 2 in animationtimer, one step per animation tick.
        /// </summary>
        int Pointerspot = 0;

        float GearRotation = 0.0f;
        float GearRotation2 = 0.0f;
        /// <summary>
        /// Toggles between 0 and 1 in locanimationtimer and picks the frame column of GearlocA.
        /// </summary>
        int locpoint = 0;
        /// <summary>
        /// locanimationtimer rebuilds this source rectangle on every call, so the 20 by 20 starting
        /// size only holds until that first call.
        /// </summary>
        Rectangle GearlocA = new Rectangle(0, 0, 20, 20);
        Rectangle GearlocB = new Rectangle(20, 0, 20, 20);
        Vector2 ProjPos = new Vector2(-40, -40);
        Vector2 precbpos = new Vector2();
        

        // The active gamepad (index).
        int gamepadact = 1;

        bool SaveNewName = false;
        bool GamerSignedIn = false;
        bool NoSaveData = false;
        bool escapecc = false;
        bool blockready = false;
        bool colorscan = false;
        int colorscrcnt = 0;
        float HProtation = 0.0f;
        float HPTimer = 0.0f;
        float HPTimerD = 0.0f;
        int HPMatchCount = 0;
        bool TestPass = false;
        int TestPatt = 0;


        float[] gridX = new float[16];
        float[] gridY = new float[40];




        //Timers and rotation related
        float currentTime = 0; // Faller
        float FalcurTime = 0; //Falling Blocks and will control the speed difference in between
        float RotateTime = 0;
        float moveTime = 0; //Auto Sliding is this case when a block has reached the bottom
        /// <summary>
        /// ComboTime divides this by 10000, or by 15000 in easy mode, to fill the combo bar.
        /// </summary>
        float comboTime = 0;
        /// <summary>
        /// Milliseconds added up by animationtimer toward its current step interval.
        /// </summary>
        float aniTimer = 0;
        float CallRotTime = 30000.0f; //How long before it writes the time back to the system timer for taking to storage.
        float RingTimer = 0.0f;
        float cbRotation = 0.0f;
        float grrotation = 0.0f;
        float previousrotation = 0.0f;
        

        //boolean conditions and variables
        bool ProjectOn = true;
        bool BlockFall = false;
        bool InChck = false;
        int blocktype = 0;
        int nextblock = 0;
        int rotateleft = 0;
        int rotateright = 0;
        int charslectr = 0;
        bool moveleft = false;
        bool moveright = false;
        int selector = 0;
        int rotateselector = 0;
        bool gridmove = false;
        bool gridfall = false;
        bool drop = false;
        bool gridstil = true; //This is what keeps the inputs from being read during the gridscan function.
        float deltime = 0;
        bool TimeOut = false;
        int gridpos = 0;
        int bcontz0 = 0;
        int bcontz1 = 0;
        int bcontz2 = 0;
        int bcontz3 = 0;
        bool[] IsRowEmpty = new bool[12];
        int levelz0 = 1;
        int levelz1 = 1;
        int levelz2 = 1;
        int levelz3 = 1;
        int cnlevel = 1;
        int combo = 1;
        int prcount = 1;
        /// <summary>
        /// Starts at 11, the logo stage: LogoFade only acts in mode 11 and switches to 5 when the
        /// fade ends. Setcontroller releases a disconnected pad only in mode 5, and the paint
        /// methods call Playlock only in mode 3.
        /// </summary>
        int gamemode = 11;

        // Grid data for sliding Collision reads.
        Rectangle[,] centrblck = new Rectangle[12, 12];
        Rectangle[,] ghostblck = new Rectangle[12, 12];
        Rectangle[,] gridNblck = new Rectangle[12, 12];
        Rectangle[,] gridWblck = new Rectangle[12, 12];
        Rectangle[,] gridSblck = new Rectangle[12, 12];
        Rectangle[,] gridEblck = new Rectangle[12, 12];
       
        //Grid data cubes

        Rectangle[,] centrgrid = new Rectangle[12, 12];
        /// <summary>
        /// GenGrid fills these cell rectangles, indexed [column, row]. The N grid starts at (500,
        /// 20), the center grid sits below N, W is left of center, E is right of center and S is
        /// below center.
        /// </summary>
        Rectangle[,] gridNgrid = new Rectangle[12, 12];
        Rectangle[,] gridWgrid = new Rectangle[12, 12];
        Rectangle[,] gridSgrid = new Rectangle[12, 12];
        Rectangle[,] gridEgrid = new Rectangle[12, 12];

        //Column Row data

        Rectangle[,] NorthColR = new Rectangle[12, 24];
        Rectangle[,] EastColR = new Rectangle[12, 24];
        Rectangle[,] WestColR = new Rectangle[12, 24];
        Rectangle steamspeed = new Rectangle();
        //New grid data for making a 10x20 combination grid for row collapse
        Rectangle[,] SuperGrid = new Rectangle[12, 24];


        //Boolean conditional for when a block is considered full or empty in the separate grids
        bool[,] centerfull = new bool[12, 12];
        /// <summary>
        /// Occupancy flags set by the paint methods, which only ever set them to true.
        /// PaintPlusGridFillOG also marks the outer columns of N and S and the outer rows of W and
        /// E as full, with no style.
        /// </summary>
        bool[,] gridNfull = new bool[12, 12];
        bool[,] gridWfull = new bool[12, 12];
        bool[,] gridSfull = new bool[12, 12];
        bool[,] gridEfull = new bool[12, 12];
        bool[,] rothold = new bool[12, 12];
        bool[,] bcenterfull = new bool[12, 12];
        bool[,] bgridNfull = new bool[12, 12];
        bool[,] bgridWfull = new bool[12, 12];
        bool[,] bgridSfull = new bool[12, 12];
        bool[,] bgridEfull = new bool[12, 12];
        bool[,] centhold = new bool[12, 12];

        //these whill control the style of the block generated
        int[,] centerstyle = new int[12, 12];
        /// <summary>
        /// Holds the actblock value of the piece cell that landed in each cell. Border cells marked
        /// full keep whatever style they already had.
        /// </summary>
        int[,] gridNstyle = new int[12, 12];
        int[,] gridWstyle = new int[12, 12];
        int[,] gridSstyle = new int[12, 12];
        int[,] gridEstyle = new int[12, 12];
        int[,] styleholdc = new int[12, 12];
        int[,] styleholdr = new int[12, 12];

        //This will control the individual color of the grid blocks
        Color[,] centercolor = new Color[12, 12];
        Color[,] gridNcolor = new Color[12, 12];
        Color[,] gridWcolor = new Color[12, 12];
        Color[,] gridScolor = new Color[12, 12];
        Color[,] gridEcolor = new Color[12, 12];
        Color[,] colorholdc = new Color[12, 12];
        Color[,] colorholdr = new Color[12, 12];

        //Same style pattern as the block shapes.  Basically a subset.
        Color[] acpcolor = new Color[8];
        Color[] nxpcolor = new Color[8];


        //Individual Block Characteristics
        Color[] ColorType = new Color[19];
        Rectangle[] ShapeType = new Rectangle[19];
        float[] RotationType = new float[19];

        bool[] namefull = new bool[5];
        string[] TempName = new string[5];
        string[] cuename = new string[16];
        string[] bcuename = new string[79];
        string[] gcuename = new string[7];
        /// <summary>
        /// locanimationtimer only advances while this is 3 or less, so the starting value of 99
        /// keeps the lock animation idle. PaintPlusGridFillOG resets it to 0, which allows exactly
        /// four steps before it stops.
        /// </summary>
        int loccount = 99;
        int pos = 99;
        string currentletter = " ";
        bool GameLoadRequested = true;
        /// <summary>
        /// LHighScores copies loaded tables into this and takes the difficulty flags from it.
        /// </summary>
        SaveGameData Holddata = new SaveGameData(5);

        //Help Panel Data
        Color[] HPcolor = new Color[8];
        Rectangle[] HPpiece = new Rectangle[8];
        public readonly string filepathname = "ScoreSave.sav";

        Color[] HPcolor1 = new Color[8];
        Color[] HPcolorD = new Color[8];
        bool HPdisplay = true;
        /// <summary>
        /// Style value for each of the eight piece cells, copied into the style grids when the
        /// piece is painted.
        /// </summary>
        int[] actblock = new int[8];
        int[] nbintval = new int[8];
        int[] HPBintR = new int[8];
        int[] HPBintS = new int[8];
        int[] HPBintD = new int[8];
        int[] HPBintM = new int[8];
        Vector2 HPMatchPos = new Vector2();


        /// <summary>
        /// Rectangles of the active piece's cells. The paint methods test them against grid cells,
        /// and PaintPlusGridFill moves all eight to (-40, -40) once it has painted them.
        /// </summary>
        Rectangle[] actpiece = new Rectangle[8];
        Rectangle[] nxtpiece = new Rectangle[8];
        string[] charselect = new string[67];

        /// <summary>
        /// Filled with 16 entries by colorset. Until that runs every slot holds the default Color,
        /// transparent black.
        /// </summary>
        Color[] levelcol = new Color[16];
        Color[] TubeColor = new Color[4];

        float scale = 0.28f;  //Scale for the image - Not exactly the way I want to use it but will use for now.
        
 
        Vector2 unitCenter;

        /// <summary>
        /// GenGrid uses this as the cell width. If it is still 0 when GenGrid runs, every cell of a
        /// grid collapses onto that grid's origin.
        /// </summary>
        int unitWidth;  //This will store the width of unitTex.
        int unitHeight;
        /// <summary>
        /// ComboTime uses this as the height of the combo bar's source rectangle.
        /// </summary>
        int unitHeightRaw;
        int unitWidthRaw;
       

        //Gamepad handling
        GamePadState gamePad;
        GamePadState previousGamePadState;
        //Current gamepad settings
        bool gamepadset = false;
        //Current Game Score
        ulong score = 0;


     

        Color[] unitColor;
        int nextmove = 10;
        /// <summary>
        /// LHighScores sets this and HardMode from the save data. ComboTime uses the longer period
        /// only when easy mode is on and hard mode is off.
        /// </summary>
        bool EasyMode = false;
        bool HardMode = false;

        string NewScore;

        //SpriteFont for the display
        SpriteFont spriteFont;
        SpriteFont titleFont;
        SpriteFont scoreFont;

        System.Random rand = new System.Random();

        //SFX Stuff
        static AudioEngine soundEngine;
        static WaveBank waveBank;
        static WaveBank BGMBank;
        static WaveBank FFBGMBank;
        static SoundBank soundBank;

        Cue error;
        Cue rotate;
        Cue bplace;
        Cue grotate;
        Cue lclear;

        AudioCategory BackGM;
        AudioCategory SoundFX;
        Cue BGM;
        Cue IntroBGM;

        //Storage device setup.
        IAsyncResult result;

        StorageDevice device;

        bool debugon = false;
        bool GameSaveRequested = false;
        bool NewSaveAttempt = false;
        bool NotSigned = false;
        
        /// <summary>
        /// Fade step counter for LogoFade, from 0 to 51, reset to 0 when the title screen takes
        /// over.
        /// </summary>
        int Fcount = 0;
        /// <summary>
        /// Total milliseconds spent in the logo stage, used by LogoFade.
        /// </summary>
        float FadeTime = 0;
        bool ColError = false;
        bool ColWError = false;
        bool drawname = false;
        
        /// <summary>
        /// Toggles between 0 and 1 each time animationtimer ticks.
        /// </summary>
        int anipoint = 0;
        int songselect;
        float[] VolValue = new float[9];
        int SFXSelect = 4;
        int BGMSelect = 4;
        bool Music8B = true;
        float TrialTime = 300000.0f;
        int nameslctr = 0;
        bool nameactive = false;
        bool fullname = false;
        #endregion

        #region Constructor Region

        /// <summary>
        /// Creates the graphics manager in the constructor, as XNA requires, and sets the content
        /// root. It also registers the GamerServicesComponent so gamer services are started and
        /// updated with the game loop.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            Components.Add(new GamerServicesComponent(this));
        }
        #endregion

        /// <summary>
        /// Polls all four pads every call. With no pad bound, the first pad in order 1 to 4 that is
        /// connected and pressing Start or A becomes the active one; if pads 2 and 3 both press A
        /// in the same frame, pad 2 wins. Once a pad is bound, its new state is copied into gamePad
        /// on each call.
        /// </summary>
        private void Setcontroller()
        {
            GamePadState pad1 = GamePad.GetState(PlayerIndex.One);
            GamePadState pad2 = GamePad.GetState(PlayerIndex.Two);
            GamePadState pad3 = GamePad.GetState(PlayerIndex.Three);
            GamePadState pad4 = GamePad.GetState(PlayerIndex.Four);

            // gamePad still holds the state stored by the previous call, so a pulled pad is
            // noticed one call late. The binding is only dropped on the title screen (mode 5); in
            // other modes the disconnected state simply keeps being copied.
            if (gamepadset == true && gamePad.IsConnected == false && gamemode == 5)
            {
                gamepadset = false;
            }


            if (gamepadset == false)
            {
                if (pad1.IsConnected == true && (pad1.Buttons.Start == ButtonState.Pressed || pad1.Buttons.A == ButtonState.Pressed))
                {
                    gamepadset = true;
                    gamepadact = 1;
                }
                else if (pad2.IsConnected == true && (pad2.Buttons.Start == ButtonState.Pressed || pad2.Buttons.A == ButtonState.Pressed))
                {
                    gamepadset = true;
                    gamepadact = 2;
                }
                else if (pad3.IsConnected == true && (pad3.Buttons.Start == ButtonState.Pressed || pad3.Buttons.A == ButtonState.Pressed))
                {
                    gamepadset = true;
                    gamepadact = 3;
                }
                else if (pad4.IsConnected == true && (pad4.Buttons.Start == ButtonState.Pressed || pad4.Buttons.A == ButtonState.Pressed))
                {
                    gamepadset = true;
                    gamepadact = 4;
                }
            }

            if (gamepadset == true)
            {
                switch (gamepadact)
                {
                    case 1:
                        gamePad = pad1;
                        break;
                    case 2:
                        gamePad = pad2;
                        break;
                    case 3:
                        gamePad = pad3;
                        break;
                    case 4:
                        gamePad = pad4;
                        break;
                    default:
                        break;
                }
            }
        }


        //This is to set the colors from 0 -9 respectively,
        // Also to set the colors for the tubes.
        private void colorset()
        {
            // Fills all 16 levelcol slots (0 to 15), not just 0 to 9, and all four tube colours.
            // It must run before anything reads those arrays.
            levelcol[0] = Color.Blue;
            levelcol[1] = Color.BlueViolet;
            levelcol[2] = Color.Aquamarine;
            levelcol[3] = Color.Tomato;
            levelcol[4] = Color.SteelBlue;
            levelcol[5] = Color.White;
            levelcol[6] = Color.Plum;
            levelcol[7] = Color.PowderBlue;
            levelcol[8] = Color.Purple;
            levelcol[9] = Color.RosyBrown;
            levelcol[10] = Color.Salmon;
            levelcol[11] = Color.SeaShell;
            levelcol[12] = Color.Sienna;
            levelcol[13] = Color.SlateGray;
            levelcol[14] = Color.Snow;
            levelcol[15] = Color.SpringGreen;
            TubeColor[0] = Color.Red;
            TubeColor[1] = Color.Blue;
            TubeColor[2] = Color.Green;
            TubeColor[3] = Color.Orange;
        }
        /// <summary>
        /// The step interval is 800 ms by default. The loop checks row 6 of columns 1 to 10, and
        /// the first column where an N-grid block overlaps its cell gives 300 ms; a center-grid
        /// block there gives 500 ms. Within a column the N test comes first. Across columns, order
        /// decides: if column 3 has a center match and column 5 an N match, the result is 500.
        /// </summary>
        private void animationtimer(GameTime gameTime)
        {
            // TimeSpan.Milliseconds is the millisecond part only (0 to 999), not
            // TotalMilliseconds.
            float elapsed = gameTime.ElapsedGameTime.Milliseconds;
            float stepTime = 800;


            for (int i = 1; i <= 10; i++)
            {
                if (gridNblck[i, 6].Intersects(gridNgrid[i, 6]) == true)
                {
                    stepTime = 300;
                    // Setting i past 10 ends the loop at the first column that matches.
                    i = 20;
                }

                else if (centrblck[i, 6].Intersects(centrgrid[i, 6]) == true)
                {
                    stepTime = 500;
                    i = 20;
                }
            }
            // When the interval is reached, that frame's elapsed time is not added, and resetting
            // to 0 drops any overshoot, so each tick takes a little longer than stepTime.
            if (aniTimer >= stepTime)
            {
                anipoint++;
                anipoint = anipoint % 2;
                Pointerspot++;
                Pointerspot = Pointerspot %3;
                aniTimer = 0;
            }
            else
            {
                aniTimer = aniTimer + elapsed;
            }


        }


        /// <summary>
        /// Returns the combo bar's source rectangle, whose width is the fraction comboTime / x of
        /// ComboBar.Width, capped at 1. For example, with comboTime at 5000 and a 200-pixel bar,
        /// the width is 100 normally and (int)(0.333 × 200) = 66 in easy mode.
        /// </summary>
        private Rectangle ComboTime(GameTime gameTime)
        {
            float x = 10000f;
            float hldx = 0f;
            if (EasyMode == true && HardMode == false)
            {
                x = 15000f;
            }

            Rectangle CB = new Rectangle();

            hldx = 1 * (comboTime / x);
            // The cap keeps the rectangle from growing wider than the texture once comboTime runs
            // past the period.
            if (hldx > 1.0f)
            {
                hldx = 1.0f;
            }

            CB = new Rectangle(0, 0, (int)(hldx * ComboBar.Width), unitHeightRaw);
            return CB;
        }

        /// <summary>
        /// Runs only in the logo stage. Fcount goes up by at most one per call, and only once
        /// FadeTime has reached 30 × (Fcount + 1) ms, so step n needs about 30(n+1) ms in total.
        /// Fcount reaches 51 after roughly 1530 ms, and the title screen (mode 5) follows once
        /// FadeTime also reaches 2500.
        /// </summary>
        private void LogoFade(GameTime gameTime)
        {
            float FadeInt = gameTime.ElapsedGameTime.Milliseconds;
            float FadeCycle = 30 * (1 + Fcount);
            float FadeEndTime = 2500.0f;
            


            if (gamemode == 11)
            {
                if (FadeTime >= FadeEndTime && Fcount >= 51)
                {
                    //Change game mode to title screen.
                    gamemode = 5;
                    Fcount = 0;
                }
                else if (FadeTime >= FadeCycle && Fcount < 51)
                {
                    Fcount++;
                }


                // Time is added after the checks, so each check sees the total from the previous
                // call.
                FadeTime = FadeTime + FadeInt;
            }

        }

        /// <summary>
        /// Copies the first Maxnumber entries of the E, N and H name and score tables from the
        /// loaded data into Holddata. It then copies the mode flags and applies them to EasyMode
        /// and HardMode, so loading a save also sets the difficulty.
        /// </summary>
        private void LHighScores(SaveGameData HighScores)
        {
            for (int i = 0; i < HighScores.Maxnumber; i++)
            {
                Holddata.EName[i] = HighScores.EName[i];
                Holddata.EScore[i] = HighScores.EScore[i];
                Holddata.NName[i] = HighScores.NName[i];
                Holddata.NScore[i] = HighScores.NScore[i];
                Holddata.HName[i] = HighScores.HName[i];
                Holddata.HScore[i] = HighScores.HScore[i];
            }
            Holddata.Hardmode = HighScores.Hardmode;
            Holddata.Easymode = HighScores.Easymode;
            HardMode = Holddata.Hardmode;
            EasyMode = Holddata.Easymode;
        }

        /// <summary>
        /// While loccount is 3 or less, every 400 ms it toggles locpoint and counts a step. After
        /// the reset to 0 that happens at about 400, 800, 1200 and 1600 ms, leaving loccount at 4
        /// and locpoint back where it started. GearlocA is recomputed on every call either way.
        /// </summary>
        private void locanimationtimer(GameTime gameTime)
        {
            //loccount records how many firework images are going to be blasted off
            float elapsed = gameTime.ElapsedGameTime.Milliseconds;
            float stepTime = 400;

            
            if (loccount <= 3)
             {
                if (locAniTimer >= stepTime)
                {
                    locpoint++;
                    locpoint %= 2;
                    loccount++;
                    locAniTimer = 0;
                }
                else
                {
                    locAniTimer = locAniTimer + elapsed;
                }
             }
             // Picks frame 0 or 1 from a strip of cells unitWidth wide.
             GearlocA = new Rectangle(locpoint * unitWidth, 0, unitWidth, unitHeight);
        }
 
        /// <summary>
        /// Lays out the five grids from the current unitWidth and unitHeight. With 20-pixel cells,
        /// N covers x 500 to 740 and y 20 to 260, center covers y 260 to 500, W starts at x 260, E
        /// at x 740 and S at y 500. It then joins N (rows 0 to 11) and center (rows 12 to 23) into
        /// the 12 by 24 SuperGrid.
        /// </summary>
        private void GenGrid()
        {
            Vector2 gridpos = new Vector2(500, 20);
            // Despite its name, this is the origin of centrgrid: one full grid height below N, so
            // N's bottom edge meets the center grid's top edge.
            Vector2 nGridPos = new Vector2(gridpos.X , gridpos.Y + (12 * unitHeight));
            Vector2 wGridPos = new Vector2(gridpos.X - (12 * unitWidth), gridpos.Y + (12 * unitHeight));
            Vector2 sGridPos = new Vector2(gridpos.X, gridpos.Y + (24 * unitHeight));
            Vector2 eGridPos = new Vector2(gridpos.X + (12 * unitWidth), gridpos.Y + (12 * unitHeight));
            Vector2 cGridPos = new Vector2(0, 0);
            Rectangle center = new Rectangle();
            
            for (int r = 0; r <= 11; r++)
            {
                for (int c = 0; c <= 11; c++)
                {
                    cGridPos.X = nGridPos.X + (c * unitWidth);
                    cGridPos.Y = nGridPos.Y + (r * unitHeight);
                    centrgrid[c, r] = new Rectangle((int)cGridPos.X, (int)cGridPos.Y, unitWidth, unitHeight);
                }
            }
            
           

                
            for (int r = 0; r <= 11; r++)
                {
                    for (int c = 0; c <= 11; c++)
                    {
                            cGridPos.X = gridpos.X + (c * unitWidth);
                            cGridPos.Y = gridpos.Y + (r * unitHeight);
                            center = new Rectangle((int)cGridPos.X, (int)cGridPos.Y, unitWidth, unitHeight);
                        gridNgrid[c,r] = center;
                    }
                }
            
            
                for (int r = 0; r <= 11; r++)
                {
                    for (int c = 0; c <= 11; c++)
                    {
                            cGridPos.X = wGridPos.X + (c * unitWidth);
                            cGridPos.Y = wGridPos.Y + (r * unitHeight);
                            center = new Rectangle((int)cGridPos.X, (int)cGridPos.Y, unitWidth, unitHeight);
                        gridWgrid[c, r] = center;
                    }
                }
            
           
                for (int r = 0; r <= 11; r++)
                {
                    for (int c = 0; c <= 11; c++)
                    {
                            cGridPos.X = sGridPos.X + (c * unitWidth);
                            cGridPos.Y = sGridPos.Y + (r * unitHeight);
                            center = new Rectangle((int)cGridPos.X, (int)cGridPos.Y, unitWidth, unitHeight);
                        gridSgrid[c, r] = center;
                    }
                }
            
            
                for (int r = 0; r <= 11; r++)
                {
                    for (int c = 0; c <= 11; c++)
                    {
                            cGridPos.X = eGridPos.X + (c * unitWidth);
                            cGridPos.Y = eGridPos.Y + (r * unitHeight);
                            center = new Rectangle((int)cGridPos.X, (int)cGridPos.Y, unitWidth, unitHeight);
                        gridEgrid[c, r] = center;
                    }
                }


            // Rectangle is a struct, so SuperGrid keeps copies; it only reflects new sizes if
            // GenGrid runs again.
            for (int r = 0; r <= 11; r++)
            {
                for (int c = 0; c <= 11; c++)
                {
                    SuperGrid[c, r] = gridNgrid[c, r];
                    SuperGrid[c, r + 12] = centrgrid[c, r];
                    
                }
            }
                


        }

        /// <summary>
        /// For each grid (n = 1 center, 2 N, 3 W, 4 S, 5 E), every cell and all eight piece slots,
        /// an overlap marks the cell full and records actblock[j]. If several slots overlap one
        /// cell, the highest j sets the style. Afterwards it starts the lock animation, calls
        /// Playlock in mode 3 and moves cbPosition to (-40, -40).
        /// </summary>
        private void PaintPlusGridFillOG()
        {
            for (int n = 1; n <= 5; n++)
            {
                for (int m = 0; m <= 11; m++)
                {
                    for (int k = 0; k <= 11; k++)
                    {
                        for (int j = 0; j <= 7; j++)
                        {
                            if (n == 1)
                            {
                                if (centrgrid[k, m].Intersects(actpiece[j]))
                                {
                                    centerfull[k, m] = true;
                                    centerstyle[k, m] = actblock[j];
                                }
                            }
                            else if (n == 2)
                            {
                                // On the N and S grids, columns 0 and 11 are always marked full,
                                // and on W and E rows 0 and 11 are. This makes fixed walls along
                                // the outer lanes of each arm.
                                if (k == 0 || k == 11)
                                {
                                    gridNfull[k, m] = true;
                                }
                                else if (gridNgrid[k, m].Intersects(actpiece[j]))
                                {
                                    gridNfull[k, m] = true;
                                    gridNstyle[k, m] = actblock[j];
                                }
                            }
                            else if (n == 3)
                            {
                                if (m == 0 || m == 11)
                                {
                                    gridWfull[k, m] = true;
                                }
                                else if (gridWgrid[k, m].Intersects(actpiece[j]))
                                {
                                    gridWfull[k, m] = true;
                                    gridWstyle[k, m] = actblock[j];
                                }
                            }
                            else if (n == 4)
                            {
                                if (k == 11 || k == 0)
                                {
                                    gridSfull[k, m] = true;
                                }
                                else if (gridSgrid[k, m].Intersects(actpiece[j]))
                                {
                                    gridSfull[k, m] = true;
                                    gridSstyle[k, m] = actblock[j];
                                }
                            }
                            else if (n == 5)
                            {
                                if (m == 11 || m == 0)
                                {
                                    gridEfull[k, m] = true;
                                }
                                else if (gridEgrid[k, m].Intersects(actpiece[j]))
                                {
                                    gridEfull[k, m] = true;
                                    gridEstyle[k, m] = actblock[j];
                                }
                            }
                        }
                    }
                }
            }
            loccount = 0;
            if (gamemode == 3)
                Playlock();

            
            cbPosition = new Vector2(-40, -40);
        }

        /// <summary>
        /// Paints only piece slots 0 to 2, into the combined SuperGrid. Rows are scanned from 23
        /// upward and columns from the left, and each slot claims only the first cell it overlaps,
        /// which is the lowest and then leftmost one. For example, a slot overlapping SuperGrid
        /// (4,13) and (4,14) lands in (4,14), which is center cell (4,2).
        /// </summary>
        private void PaintPlusGridFill()
        {
            // These local tables start empty on every call, so existing full flags and styles are
            // only added to, never cleared.
            bool[,] hold = new bool[12, 24];
            int[,] holds = new int[12,24];
            bool[] hold1 = new bool[3];
            for (int i = 23; i>=0; i--)
            {
                for (int j = 0; j <= 11; j++)
                {
                    for (int k = 0; k <= 2; k++)
                    {
                        if (SuperGrid[j, i].Intersects(actpiece[k]) && hold1[k]== false)
                        {
                            hold[j,i] = true;
                            holds[j, i] = actblock[k];
                            hold1[k] = true;
                        }
                    }
                            
                }
            }

            // Rows 0 to 11 of the table go to the N grid and rows 12 to 23 go to the center grid
            // at row i, undoing the offset SuperGrid added.
            for (int i = 11; i >= 0; i--)
            {
                for (int j = 0; j <= 11; j++)
                {
                    if (hold[j, i] == true)
                    {
                        gridNfull[j, i] = true;
                        gridNstyle[j, i] = holds[j,i];
                    }
                    if (hold[j, i + 12] == true)
                    {
                        
                        centerfull[j, i] = true;
                        centerstyle[j, i] = holds[j, i+12];
                    }
                }
            }
            


            // Unlike PaintPlusGridFillOG, the lock sound is skipped while colorscan is set.
            if(gamemode == 3 && colorscan == false)
                Playlock();


            cbPosition = new Vector2(-40, -40);
            // Moves all eight slots to (-40, -40) at unit size, so the painted piece is no longer
            // held in actpiece.
            for (int i = 0; i <= 7; i++)
            {
                actpiece[i] = new Rectangle(-40, -40, unitWidth, unitHeight);
            }
        }
    }
}
