using System;
using System.IO;
using System.Linq;
using System.Xml;
using Microsoft.Xna.Framework;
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
        protected override void Draw(GameTime gameTime)
        {
            // Every screen below clears to black again, so this wheat clear only stays visible
            // when gamemode is outside 0 to 14.
            GraphicsDevice.Clear(Color.Wheat);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.End();

            // Each case draws back to front, so a call placed later paints over the earlier ones
            // on the same screen.
            switch (gamemode)
            {
                case 0:						//Start Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawStartScreen(gameTime);
                    DrawTitleBox(gameTime);
                    DrawStartControlFonts(gameTime);
                    DrawSelectPointer(gameTime, gamemode);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;
                case 1:						//Option Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawOptionScreen(gameTime);
                    DrawTitleBox(gameTime);
                    DrawOptionControlFonts(gameTime);
                    DrawSelectPointer(gameTime, gamemode);
                    DrawDiffProjPointer(gameTime);

                    break;
                case 2:						//Pause Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawPauseScreen(gameTime);
                    DrawTitleBox(gameTime);
                    DrawPauseControlFonts(gameTime);
                    DrawSelectPointer(gameTime, gamemode);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }


                    break;
                case 3:						//Game Screen

                    GraphicsDevice.Clear(Color.Black);

                    // This box is drawn first so the wall, compass, plaques and labels after it
                    // sit on top of it.
                    DrawRotCollBox(gameTime);

                    DrawWall(gameTime);		//Draw Gray Grid
                    DrawCompass(gameTime);	//Draw Black Arrow
                    DrawPlaques(gameTime);	//Draw Wooden Plaque
                    DrawFontsFull(gameTime);	//Draw Score, Clear etc. (No Digits)

                    if (Guide.IsTrialMode)
                    {
                        DrawPlaqTrail(gameTime);	//Draw Time Plaque for Trial Mode
                    }

                    // While the grid is turning left or right, the rotating grid replaces the
                    // still grid for this frame.
                    if (moveright || moveleft)
                    {
                        DrawRotGrid(gameTime);	//Draw Rotation and Dust at rotation time

                    }

                    else if (gridstil)	//when gridstil = true
                    {
                        DrawStillGrid(gameTime);  //Draw Still and Dust
                        DrawGhostU(gameTime);	  //Draw Floating Dust
                        SteamOut(gameTime);		  //Vapor from top

                    }

                    // The falling block, its arrow and its projection are hidden while the grid
                    // falls or turns, so they never show over a moving grid.
                    if (!gridfall && !moveright && !moveleft)	//When Not Full Rotation
                    {
                        DrawDirect(gameTime,gamemode);			//Draw Rotation Arrow
                        DrawBlocks(gameTime, blocktype, cbPosition, cbRotation, actpiece,actblock);
                        //					indication of falling block
                        if (ProjectOn)
                        {
                            // The projection is drawn after the falling block, so it is layered
                            // over it.
                            DrawProjection(gameTime, cbRotation, blocktype);
                        }
                    }

                    //Draw Block at right-top shown Next   (Vector2 is Nagative to block width)
                    DrawBlocks(gameTime, nextblock, NextPShift(nextblock),
                        0f, nxtpiece,nbintval);

                    // Trial titles and timer come after the board and the next-block preview so
                    // they stay on top.
                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                        DrawTrialModeTimer(gameTime);
                    }
                    break;
                case 4:						//Game Over Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawGameOver(gameTime);

                    if (drawname)
                    {
                        DrawNewName(gameTime);
                    }
                    break;
                case 5:						//Begin Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawStartScreen(gameTime);
                    DrawTitleBox(gameTime);
                    DrawBeginFonts(gameTime);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;
                case 6:						//HighScore Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawTopScores(gameTime);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;
                case 7:						//Vertical Help Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawVHelpScreen(gameTime);

                    // The help screen shows each kind of block at fixed grid cells, column 5 at
                    // rows 3, 7 and 10.
                    DrawBlocks(gameTime, 8, new Vector2(gridNgrid[5, 3].X, gridNgrid[5, 3].Y), 
                        HProtation, HPpiece, HPBintR); //Rotation Block

                    //Still Block
                    DrawBlocks(gameTime, 8, new Vector2(gridNgrid[5, 7].X, gridNgrid[5, 7].Y),
                    0f, HPpiece, HPBintS); //Still Block
                    
                    //Dust Block
                    DrawHPBlock(gameTime, 8, new Vector2(gridNgrid[5, 10].X, gridNgrid[5, 10].Y),
                        18); //Dust Block;
                    // The captive block uses the centre point of the same cell as the dust block
                    // and is drawn after it, so it appears inside the dust.
                    DrawBlocks(gameTime, 8, new Vector2(centrgrid[5,10].X, centrgrid[5,10].Y),
                    0f, HPpiece, HPBintD); //Captive Block

                    //Matched Block
                    if (HPdisplay)
                    {
                        // The matched and erasable blocks show only while HPdisplay is set.
                        DrawBlocks(gameTime, 8, HPMatchPos,
                            0f, HPpiece, HPBintM); //Matched Block
                        // X comes from cell [4,3] and Y from cell [6,5], so this point is not the
                        // centre of a single cell.
                        DrawHPBlock(gameTime, 8, 
                            new Vector2(centrgrid[4, 3].X, centrgrid[6,5].Y),
                            2); // Eraseble Block
                    }
                        
                    DrawHelpFonts(gameTime);
                    DrawHelpCBlocks(gameTime);
                    DrawDirect(gameTime, gamemode);

                    break;
                case 8:						//Normal Help Screen

                    GraphicsDevice.Clear(Color.Black);
                    DrawHelpBox(gameTime);
                    DrawHelpNorm(gameTime);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;
                case 9:						//Easy Mode Help Screen

                    GraphicsDevice.Clear(Color.Black);
                    DrawHelpBox(gameTime);
                    DrawHelpEasy(gameTime);


                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;
                case 10:					//Credit Help Screen

                    GraphicsDevice.Clear(Color.Black);
                    DrawHelpBox(gameTime);
                    DrawHelpCreditTrial(gameTime);
                    break;
                case 11:					//Advertisement

                    GraphicsDevice.Clear(Color.Black);
                    DrawLogo(gameTime);
                    break;
                case 12:						//Start Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawStartScreen(gameTime);
                    DrawTitleBox(gameTime);
                    DrawModeControlFonts(gameTime);
                    DrawSelectPointer(gameTime, gamemode);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;
                case 13:						//Hi-Score Screen

                    GraphicsDevice.Clear(Color.Black);

                    DrawTopScores2(gameTime);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;

                case 14:						//Hard Mode Screen

                    GraphicsDevice.Clear(Color.Black);
                    DrawHelpBox(gameTime);
                    DrawHelpHard(gameTime);

                    if (Guide.IsTrialMode)
                    {
                        DrawTrialModeTitles(gameTime);
                    }
                    break;
            }


            base.Draw(gameTime);
        }
        /// <summary>
        /// Loads previously saved high scores.  If the stored scores are not
        /// available, initializes scores with default values.
        /// </summary>
        private SaveGameData LoadHighScores(string filename)
        {
            // Deserialize either returns a value or throws, so this empty data is replaced
            // whenever the method returns normally.
            SaveGameData data = new SaveGameData(5);

            // get the project save location
            StorageContainer container = device.OpenContainer("AmassCollapse");

            // Get the path of the save game.

            string filePath = Path.Combine(container.Path, filename);

            // Check to see whether the save exists.
            if (!File.Exists(filePath))
            {
                // If not, create default high scores.
                container.Dispose();
                // The container is closed first so none is open while InitSaveData runs, since
                // that can call SaveHighScores.
                InitSaveData();
                // In trial mode or with saving off, InitSaveData writes no file and hands the
                // defaults to LHighScores, so those are returned as they stand.
                if (!File.Exists(filePath))
                    return Holddata;
                // Reopened so the Dispose at the end of this method still has a container to
                // close.
                container = device.OpenContainer("AmassCollapse");
            }

            // Open the file
            FileStream stream = File.Open(filePath, FileMode.Open, FileAccess.Read);

            try
            {
                // Read the data from the file
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                XmlReaderSettings settings = new XmlReaderSettings();
                // The reader rejects any DTD and resolves no external references, so the save file
                // cannot pull in other content.
                settings.ProhibitDtd = true;
                settings.XmlResolver = null;
                XmlReader reader = XmlReader.Create(stream, settings);
                data = (SaveGameData)serializer.Deserialize(reader);
            }

            finally
            {
                // Close the file
                stream.Close();
                // Dispose the container, to commit changes
                container.Dispose();
            }

            return data;
        }
        /// <summary>
        /// Initialize highScore data to save at first time of game play
        /// </summary>

        private void InitSaveData()
        {
            // Five entries per level, matching the size the rest of the high score code is built
            // around.
            SaveGameData data = new SaveGameData(5);

            //Default High Scores
            //Student High ScoreS

            data.EName[0] = "Steel";
            // Default scores fall by 1000 from 5000 to 1000, so each table starts in descending
            // order.
            data.EScore[0] = 5000;
            data.EName[1] = "Metal";
            data.EScore[1] = 4000;
            // Names are padded to five characters, as in "Rock " and "Gold ", so every default
            // name has the same width.
            data.EName[2] = "Rock ";
            data.EScore[2] = 3000;
            data.EName[3] = "Stone";
            data.EScore[3] = 2000;
            data.EName[4] = "Earth";
            data.EScore[4] = 1000;

            // Normal Mode (Novice Score)
            data.NName[0] = "Plate";
            data.NScore[0] = 5000;
            data.NName[1] = "Gold ";
            data.NScore[1] = 4000;
            data.NName[2] = "Silvr";
            data.NScore[2] = 3000;
            data.NName[3] = "Bronz";
            data.NScore[3] = 2000;
            data.NName[4] = "Coper";
            data.NScore[4] = 1000;

            // Hard Mode (Professional Score)
            data.HName[0] = "Helum";
            data.HScore[0] = 5000;
            data.HName[1] = "Neon ";
            data.HScore[1] = 4000;
            data.HName[2] = "Argon";
            data.HScore[2] = 3000;
            data.HName[3] = "Xenon";
            data.HScore[3] = 2000;
            data.HName[4] = "Radon";
            data.HScore[4] = 1000;

            //InitialDefault--Mode & Projection
            data.Hardmode = false;
            data.Easymode = true;
            data.ProjectOn = true;

            // Data is written to storage only outside trial mode and when NoSaveData is false.
            if (!Guide.IsTrialMode && !NoSaveData)  // When not Tiral and saveavailable
            {

                // Outside trial mode with saving allowed, a missing or disconnected device means
                // nothing is written and LHighScores is not called either.
                if (device != null && device.IsConnected)
                {
                    SaveHighScores(data, filepathname);
                }
            }

            else   //Can't save
            {
                // In trial mode, or when saving is off, the defaults are handed to LHighScores
                // instead of being written.
                LHighScores(data);
            }
        }


        /// <summary>
        /// Serializable class that stores the high score save data.
        /// </summary>
        [Serializable]
        public struct SaveGameData
        {
            /// <summary>
            /// The fields are public because XmlSerializer only reads and writes public members.
            /// Each name array is paired with the score array of the same level, index by index.
            /// </summary>
            public string[] EName;
            /// <summary>
            /// Scores are ulong, so they can never be negative.
            /// </summary>
            public ulong[] EScore;
            public string[] NName;
            public ulong[] NScore;
            public string[] HName;
            public ulong[] HScore;


            public bool Easymode;
            public bool Hardmode;
            public bool ProjectOn;
            /// <summary>
            /// Maxnumber records the length given to the constructor. A default-constructed struct
            /// leaves every array null and Maxnumber at zero.
            /// </summary>
            public int Maxnumber;

            /// <summary>
            /// All six arrays get the same length, so one index addresses the same rank in every
            /// table.
            /// </summary>
            public SaveGameData(int maximum)
            {
                EName = new string[maximum];
                EScore = new ulong[maximum];
                NName = new string[maximum];
                NScore = new ulong[maximum];
                HName = new string[maximum];
                HScore = new ulong[maximum];

                Easymode = false; 
                Hardmode = false;
                ProjectOn = false;
                Maxnumber = maximum;
            }
        }
    }
}
