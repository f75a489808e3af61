/*
 * Loads the textures and fonts the game draws, derives the on-screen and raw cell sizes from the
 * block texture, and fills the sprite-sheet source table. The other methods turn shared game
 * fields into the HUD strings that Draw renders each frame. LoadContent has to finish before any
 * of them is used, because the sizes and the ShapeType table come from unitTex and are read while
 * drawing. The board methods only read fields such as score, gridpos, the counters bcontz0 to
 * bcontz3, nextmove, CallRotTime, combo and comboTime, and format them.
 */
using System;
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
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Paths are relative to the content root. If an asset is missing, Content.Load throws
            // and nothing after that call is set, so the sizes and tables below stay unbuilt.
            Logo = Content.Load<Texture2D>("Images\\LANNEVEXLogo");
            unitTex = Content.Load<Texture2D>("Images\\HIBlockunit3");
            unit2Tex = Content.Load<Texture2D>("Images\\HIBlockunit3invert");
            Pipe = Content.Load<Texture2D>("Images\\PipeNew3");
            PipeGC = Content.Load<Texture2D>("Images\\PipeGCU");
            ProjBlock = Content.Load<Texture2D>("Images\\blocksCProject");
            pointer = Content.Load<Texture2D>("Images\\Pointer");
            pointer2 = Content.Load<Texture2D>("Images\\pointernew2");
            ComboBar = Content.Load<Texture2D>("Images\\Combo2");
            ComTex = Content.Load<Texture2D>("Images\\ComboTxt");
            steam = Content.Load<Texture2D>("Images\\steam");
            background = Content.Load<Texture2D>("Images\\PlaqNew");
            North = Content.Load<Texture2D>("Images\\North");
            South = Content.Load<Texture2D>("Images\\South");
            East = Content.Load<Texture2D>("Images\\East");
            West = Content.Load<Texture2D>("Images\\West");
            dummygrid = Content.Load<Texture2D>("Images\\BlankGridTest");
            LGear = Content.Load<Texture2D>("Images\\LargeGear");
            SGear = Content.Load<Texture2D>("Images\\SmallGear");
            helper = Content.Load<Texture2D>("Images\\HelpScreen");
            HPAB = Content.Load<Texture2D>("Images\\HPAButton");
            HPBB = Content.Load<Texture2D>("Images\\HPBButton");
            HPLB = Content.Load<Texture2D>("Images\\HPLBButton");
            HPRB = Content.Load<Texture2D>("Images\\HPRBButton");
            Blocks = Content.Load<Texture2D>("Images\\blocksC");

            // Scaled cell size in screen pixels, truncated to int: a 32-pixel texture at scale
            // 1.25 gives 40. Draw positions most things in multiples of these.
            unitWidth = (int)(scale * unitTex.Width);
            unitHeight = (int)(scale * unitTex.Height);

            // The unscaled size addresses cells inside the sprite sheets, so every sheet cell must
            // have the same pixel size as unitTex.
            unitWidthRaw = unitTex.Width;
            unitHeightRaw = unitTex.Height;

            // Integer halves, so an odd width of 33 gives 16. Draw uses this as the rotation
            // origin, so sheet sprites turn around the cell center.
            unitCenter = new Vector2((unitWidthRaw / 2), (unitHeightRaw / 2));

            // The array is sized width × height because GetData fills one Color per texel of the
            // texture.
            unitColor = new Color[unitTex.Width * unitTex.Height];
            unitTex.GetData(unitColor);

            // Selects column anipoint of a horizontal strip at the scaled cell size, so anipoint
            // must already hold its starting value here.
            steamspeed = new Rectangle(anipoint * unitWidth, 0, unitWidth, unitHeight);

            spriteFont = Content.Load<SpriteFont>("ScoreCount");
            scoreFont = Content.Load<SpriteFont>("ScoreFont");
            titleFont = Content.Load<SpriteFont>("TitleFont");

            // Both builders run last because they read the cell sizes computed above.
            GenGrid();
            GenShapeType();
        }

        /// <summary>
        /// Fills ShapeType 0–18 with sheet cells in row-major order, five per row, so index n maps
        /// to column n % 5 and row n / 5. Index 7 gives (2 × w, 1 × h), and row 3 holds only
        /// indices 15–18. RotationType gets 0 for the same 19 indices. Any sheet index used later
        /// must stay within 0–18.
        /// </summary>
        private void GenShapeType()
        {
            ShapeType[0] = new Rectangle(0, 0, unitWidthRaw, unitHeightRaw);
            ShapeType[1] = new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw);
            ShapeType[2] = new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw);
            ShapeType[3] = new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw);
            ShapeType[4] = new Rectangle(4 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw);

            ShapeType[5] = new Rectangle(0, 1 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[6] = new Rectangle(1 * unitWidthRaw, 1 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[7] = new Rectangle(2 * unitWidthRaw, 1 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[8] = new Rectangle(3 * unitWidthRaw, 1 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[9] = new Rectangle(4 * unitWidthRaw, 1 * unitHeightRaw, unitWidthRaw, unitHeightRaw);

            ShapeType[10] = new Rectangle(0, 2 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[11] = new Rectangle(1 * unitWidthRaw, 2 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[12] = new Rectangle(2 * unitWidthRaw, 2 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[13] = new Rectangle(3 * unitWidthRaw, 2 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[14] = new Rectangle(4 * unitWidthRaw, 2 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[15] = new Rectangle(0, 3 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[16] = new Rectangle(1 * unitWidthRaw, 3 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[17] = new Rectangle(2 * unitWidthRaw, 3 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            ShapeType[18] = new Rectangle(3 * unitWidthRaw, 3 * unitHeightRaw, unitWidthRaw, unitHeightRaw);
            for (int i = 0; i <= 18; i++)
                RotationType[i] = 0.0f;
        }
       

        public string ScoreBoard(GamePadState gp)
        {
            // A score of 1200 yields "Score: 1200".
            return "Score: " + score;
        }

        /// <summary>
        /// Shows the counter of the active grid: gridpos 2 with bcontz2 = 45 and cnlevel 5 gives
        /// "Lvl: 5 Cnt: 45". A gridpos outside 0–3 leaves "Void" in place of the counter.
        /// </summary>
        public string LevelBoard(GamePadState gp)
        {
            string gridchange = "Void";
            switch (gridpos)
            {
                case 0:
                    gridchange = "Cnt: " + bcontz0;
                    break;
                case 1:
                    gridchange = "Cnt: " + bcontz1;
                    break;
                case 2:
                    gridchange = "Cnt: " + bcontz2;
                    break;
                case 3:
                    gridchange = "Cnt: " + bcontz3;
                    break;
            }
            return "Lvl: " + cnlevel + " " + gridchange;
        }
        /// <summary>
        /// Hits left equal nextmove minus the active grid's counter, padded to two digits: nextmove
        /// 30 and counter 25 give "Combo-Roll: 05 Hits". A negative difference shows "00 Hits", and
        /// so does a gridpos outside 0–3, because the difference then stays 0.
        /// </summary>
        public string ComboRollBoard(GamePadState gp)
        {
            int gridchange = 0;
            switch (gridpos)
            {
                case 0:
                    gridchange = nextmove - bcontz0;
                    break;
                case 1:
                    gridchange = nextmove - bcontz1;
                    break;
                case 2:
                    gridchange = nextmove - bcontz2;
                    break;
                case 3:
                    gridchange = nextmove - bcontz3;
                    break;
            }

            if (gridchange < 0)
            {
                return "Combo-Roll: " + "00 Hits";
            }
            else if (gridchange < 10 && gridchange >= 0)
            {
                return "Combo-Roll: " + "0" + gridchange + " Hits";
            }
            else
            {
                return "Combo-Roll: " + gridchange + " Hits";
            }
        }
        /// <summary>
        /// CallRotTime is cast to int and divided by 1000, which truncates: 12500 gives "12 sec",
        /// 9999 gives "09 sec", and anything below 1000, including negatives, gives "00 sec". The
        /// three branches cover every int, so the "Right" default is always replaced.
        /// </summary>
        public string AutoRollBoard(GamePadState gp)
        {
            string text = "Right";
            int timer = 0;
            timer = ((int)CallRotTime / 1000);

            if (timer >= 10)
            {
                text = "" + "Auto-Roll : " + timer + " sec";
            }
            else if (timer < 10 && timer > 0)
            {
                text = "" + "Auto-Roll : " + "0" + timer + " sec";
            }
            else if (timer <= 0)
            {
                text = "" + "Auto-Roll : " + "00" + " sec";
            }
            return text;
        }
        public string NextBoard(GamePadState gp)
        {
            return "" + "Next:";
        }
        public string ComboBoard(GamePadState gp)
        {
            return "x" + combo;
        }
        public string ComboTimeBoard(GamePadState gp)
        {
            // The cast drops the fraction, so 4.9 shows as 4.
            int timer = (int)comboTime;
            return "Time Remining: " + timer;
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

    }
}
