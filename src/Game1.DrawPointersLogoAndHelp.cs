/*
 * Draws menu and options pointers, a brightness-cycling logo and the help screen (background,
 * pipes, sample blocks and text labels), and writes settings plus high scores to an XML file in
 * storage. Each draw method opens and closes its own spriteBatch Begin/End pair, so callers must
 * not invoke one while another batch is still open. The pointer methods read the shared selector,
 * ProjectOn and Music8B fields to pick a row. The help methods place sprites and text through the
 * centrgrid, gridNgrid, gridEgrid and gridWgrid position tables, using the shared unitCenter,
 * scale and unitWidth. SaveHighScores copies the current mode flags into the passed object before
 * serializing it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.Xml.Serialization;

namespace AmassCollapse
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Chooses one precomputed row from gamemode and selector and draws the pointer tinted red,
        /// 40 pixels left and 5 down from that row's anchor, rotated about its centre. Only
        /// gamemode 0, 1, 2 and 12 draw anything; any other value still runs Begin and End but
        /// draws nothing.
        /// </summary>
        private void DrawSelectPointer(GameTime gameTime, int gamemode)
        {
            // Integer division truncates, so a 25-pixel-wide pointer gets an origin X of 12 rather
            // than 12.5.
            Vector2 pointerCenter = new Vector2(pointer.Width / 2, pointer.Height / 2);
            // WideSpacing gives the wider 120-pixel gaps in the gamemode 1 layout; both values
            // are vertical offsets.
            float VerticalSpacing = 40, WideSpacing = 120;          
            
            // Rows for gamemodes 0 and 2 step down 40 pixels from this anchor: y 420, 460, 500 and
            // 540, all at x 540.
            Vector2 vPointerPos = new Vector2(540, 420);

            Vector2 vCPointerPos = new Vector2(vPointerPos.X, vPointerPos.Y+VerticalSpacing);

            Vector2 vDPointerPos = new Vector2(vPointerPos.X, vPointerPos.Y+2*VerticalSpacing);

            Vector2 vEPointerPos = new Vector2(vPointerPos.X, vPointerPos.Y + 3 * VerticalSpacing);

            // Gamemode 1 starts higher at y 280 and uses wide gaps first: H 280, I 400, J 520,
            // then 40-pixel steps to K 560 and L 600.
            Vector2 vHPointerPos = new Vector2(vPointerPos.X, 280);
            Vector2 vIPointerPos = new Vector2(vPointerPos.X, vHPointerPos.Y + WideSpacing);
            Vector2 vJPointerPos = new Vector2(vPointerPos.X, vHPointerPos.Y+2*WideSpacing);
            Vector2 vKPointerPos = new Vector2(vPointerPos.X, 
                vHPointerPos.Y+2*WideSpacing + VerticalSpacing);
            Vector2 vLPointerPos = new Vector2(vPointerPos.X, 
                vHPointerPos.Y + 2*WideSpacing + 2*VerticalSpacing);
            // These three equal the C, D and E rows (y 460, 500, 540), so gamemode 12's three
            // entries line up with the second to fourth rows of gamemode 0.
            Vector2 vBPointerPos = new Vector2(vPointerPos.X,vPointerPos.Y+VerticalSpacing);
            Vector2 vCpPointerPos = new Vector2(vPointerPos.X,vPointerPos.Y+2*VerticalSpacing);
            Vector2 vDpPointerPos = new Vector2(vPointerPos.X,vPointerPos.Y+3*VerticalSpacing);
            
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            switch (gamemode)
            {               
                // Selector 0 to 2 pick the first three rows; any other value, including negatives
                // or values above 3, falls through to the fourth row at y 540.
                case 0:
                        if (selector == 0)
                            spriteBatch.Draw(pointer, new Vector2(vPointerPos.X-40,vPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                        else if (selector == 1)
                            spriteBatch.Draw(pointer, new Vector2(vCPointerPos.X-40,vCPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                        else if (selector == 2)
                            spriteBatch.Draw(pointer, new Vector2(vDPointerPos.X-40,vDPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                        else
                            spriteBatch.Draw(pointer, new Vector2(vEPointerPos.X-40,vEPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);                        break;         
                // Five rows; for example, selector 2 draws at (500, 525), and any selector outside
                // 0 to 3 lands on row L at (500, 605).
                case 1:
                    if (selector == 0)
                            spriteBatch.Draw(pointer, new Vector2(vHPointerPos.X-40, vHPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                    else if (selector == 1)
                            spriteBatch.Draw(pointer, new Vector2(vIPointerPos.X-40, vIPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                    else if (selector == 2)
                            spriteBatch.Draw(pointer, new Vector2(vJPointerPos.X-40, vJPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                    else if (selector == 3)
                            spriteBatch.Draw(pointer, new Vector2(vKPointerPos.X-40, vKPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1, SpriteEffects.None, 0f);
                    else  
                        spriteBatch.Draw(pointer, new Vector2(vLPointerPos.X-40, vLPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                        break;
                // Only selector 0 to 3 match here, so any other selector draws no pointer in this
                // mode.
                case 2:
                    if (selector == 0)
                            spriteBatch.Draw(pointer, new Vector2(vPointerPos.X-40, vPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                    else if (selector == 1)
                            spriteBatch.Draw(pointer, new Vector2(vCPointerPos.X-40, vCPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                    else if (selector == 2)
                            spriteBatch.Draw(pointer, new Vector2(vDPointerPos.X-40, vDPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                    else if (selector == 3)
                            spriteBatch.Draw(pointer, new Vector2(vEPointerPos.X-40, vEPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1, SpriteEffects.None, 0f);
                        break;
                    // Selector 0 draws at (500, 465) and 1 at (500, 505); every other value goes
                    // to the third row at (500, 545).
                    case 12:
                    if (selector == 0)
                            spriteBatch.Draw(pointer, new Vector2(vBPointerPos.X - 40, vBPointerPos.Y + 5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                    else if (selector == 1)
                            spriteBatch.Draw(pointer, new Vector2(vCpPointerPos.X-40, vCpPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                        else
                            spriteBatch.Draw(pointer, new Vector2(vDpPointerPos.X-40, vDpPointerPos.Y+5), null, Color.Red, 0f,
                            pointerCenter, 1f, SpriteEffects.None, 0f);
                        break;

            }
            spriteBatch.End();
        }

        /// <summary>
        /// Draws two pointers in the same batch, one for each two-way option, so both current
        /// choices show at once. Text anchors sit at (540, 280) and 120 below at (540, 400), and
        /// each pointer sits 20 right and 45 or 85 below its anchor.
        /// </summary>
        private void DrawDiffProjPointer(GameTime gameTime)
        {

            Vector2 vTextPos = new Vector2(540, 280);
            Vector2 vBtextpos = new Vector2(vTextPos.X, vTextPos.Y+120);

            Vector2 vBpointerPos = new Vector2(vTextPos.X + 20, vTextPos.Y + 45);
            Vector2 vCpointerPos = new Vector2(vTextPos.X + 20, vTextPos.Y + 85);

            Vector2 aNpointerPos = new Vector2(vBtextpos.X + 20, vBtextpos.Y + 45);
            Vector2 aPpointerPos = new Vector2(vBtextpos.X + 20, vBtextpos.Y + 85);

            // Float division keeps the half pixel here, so this origin can differ by 0.5 from the
            // one DrawSelectPointer uses.
            Vector2 pointerCenter = new Vector2(pointer.Width / 2f, pointer.Height / 2f);            

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // ProjectOn true marks the upper choice at (560, 325); false marks the lower one at
            // (560, 365).
            if (ProjectOn == true)
            {
                spriteBatch.Draw(pointer, vBpointerPos, null, Color.Red, 0f,
                    pointerCenter, 1f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(pointer, vCpointerPos, null, Color.Red, 0f,
                    pointerCenter, 1f, SpriteEffects.None, 0f);
            }

            // The test is on false, so false marks the lower choice at (560, 485) and true the
            // upper choice at (560, 445).
            if (Music8B == false)
            {
                spriteBatch.Draw(pointer, aPpointerPos, null, Color.Red, 0f,
                    pointerCenter, 1f, SpriteEffects.None, 0f);
            }
            else
            {
                spriteBatch.Draw(pointer, aNpointerPos, null, Color.Red, 0f,
                    pointerCenter, 1f, SpriteEffects.None, 0f);
            }

            spriteBatch.End();

        }

        /// <summary>
        /// Draws the logo with a grey tint taken from Fcount, so its brightness changes as Fcount
        /// changes.
        /// </summary>
        private void DrawLogo(GameTime gameTime)
        {

            Vector2 LogoCenter = new Vector2(Logo.Width / 2, Logo.Height / 2);
            // With the origin at the logo's centre, adding the centre back puts the logo's
            // top-left corner at (240, 60).
            Vector2 LogoPosition = new Vector2(LogoCenter.X+240,LogoCenter.Y+60);
            
            Color newColor;

            // Convert the int to a byte array.
            Byte[] bytes = BitConverter.GetBytes(Fcount * 5);
            // bytes[3] is the low byte only in big-endian order, as on the Xbox 360.
            if (BitConverter.IsLittleEndian) Array.Reverse(bytes);
            // After the reversal on little-endian machines, bytes[3] is the least significant
            // byte, so each channel is (Fcount * 5) & 255. For example, Fcount 51 gives 255 (full
            // brightness) and Fcount 52 gives 260, which wraps to 4 (nearly black). Overflow of
            // Fcount * 5 wraps as well, but the low byte stays defined.
            newColor = new Color();
                 newColor.R = bytes[3];
                 newColor.G = bytes[3];
                 newColor.B = bytes[3];
                 // Alpha stays 255, so the logo is always opaque and only its RGB is darkened by
                 // the grey tint.
                 newColor.A = 255;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.Draw(Logo, LogoPosition, null, newColor,0f,LogoCenter, 1f, SpriteEffects.None, 0f);
            spriteBatch.End();

        }

        /// <summary>
        /// Draws the help background, then the pipes and four button sprites over it on the grid,
        /// all at the shared unit scale.
        /// </summary>
        private void DrawVHelpScreen(GameTime gameTime)
        {
            Vector2 helperCenter = new Vector2(helper.Width / 2, helper.Height / 2);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // Position and origin are both the texture centre, so the background's top-left lands
            // at the screen origin.
            spriteBatch.Draw(helper, helperCenter, null, Color.White, 0f, helperCenter, 1f, SpriteEffects.None, 0f);

            // The same pipe texture is flipped on the left edge (column 0) and drawn unflipped on
            // the right (column 11), giving mirror images.
            spriteBatch.Draw(PipeGC, new Vector2(this.centrgrid[0, 11].X, this.centrgrid[0, 11].Y),
                null, Color.White, 0f, unitCenter, scale, SpriteEffects.FlipHorizontally, 0f);
            spriteBatch.Draw(PipeGC, new Vector2(centrgrid[11, 11].X, centrgrid[11, 11].Y),
                null, Color.White, 0f, unitCenter, scale, SpriteEffects.None, 0f); 
            
            // Each of these sprites takes X from one cell and Y from a neighbouring cell, so
            // changing one index moves the sprite on only one axis.
            spriteBatch.Draw(HPAB, new Vector2(gridNgrid[8, 3].X, gridNgrid[7, 3].Y),
                null, Color.White, 0f, unitCenter, scale, SpriteEffects.None, 0f);
            spriteBatch.Draw(HPBB, new Vector2(centrgrid[8, 10].X, centrgrid[7, 10].Y),
               null, Color.White, 0f, unitCenter, scale, SpriteEffects.None, 0f);
            spriteBatch.Draw(HPLB, new Vector2(gridNgrid[8,7].X, gridNgrid[7,7].Y),
                null, Color.White, 0f, unitCenter, scale, SpriteEffects.None, 0f);
            spriteBatch.Draw(HPRB, new Vector2(gridNgrid[9,7].X, gridNgrid[8,7].Y),
                null, Color.White, 0f, unitCenter, scale, SpriteEffects.None, 0f);

            spriteBatch.End();

        }

        /// <summary>
        /// Draws four rows of sample blocks from the Blocks sheet. ShapeType, ColorType and
        /// RotationType supply the source rectangle, tint and rotation for each entry. Columns
        /// start at i+1, so column 0 stays empty. The arrays need at least 18 entries and gridEgrid
        /// needs at least 11 columns.
        /// </summary>
        private void DrawHelpCBlocks(GameTime gameTime)
        {            
            
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // Row 3 shows six blocks, entries 0 to 5, in columns 1 to 6.
            for (int i = 0; i <= 5; i++)
            {

                spriteBatch.Draw(Blocks, new Vector2(gridEgrid[i + 1, 3].X, gridEgrid[i + 1, 3].Y),
                            ShapeType[i], ColorType[i], RotationType[i], unitCenter, scale, SpriteEffects.None, 0.0f);

            }
            // Rows 5 and 7 both draw entries 0 to 9 in columns 1 to 10, so within one call they
            // show the same ten blocks.
            for (int i = 0; i <= 9; i++)
            {
                spriteBatch.Draw(Blocks, new Vector2(gridEgrid[i+1, 5].X, gridEgrid[i+1, 5].Y),
                            ShapeType[i], ColorType[i], RotationType[i], unitCenter, scale, SpriteEffects.None, 0.0f);
            }
            for (int i = 0; i <= 9; i++)
            {
                spriteBatch.Draw(Blocks, new Vector2(gridEgrid[i + 1, 7].X, gridEgrid[i + 1, 7].Y),
                            ShapeType[i], ColorType[i], RotationType[i], unitCenter, scale, SpriteEffects.None, 0.0f);
            }

            // Row 8 is offset by 10 in the arrays, showing entries 10 to 17 in columns 1 to 8.
            for (int i = 0; i <= 7; i++)
            {
                spriteBatch.Draw(Blocks, new Vector2(gridEgrid[i+1, 8].X, gridEgrid[i+1, 8].Y),
                            ShapeType[i+10], ColorType[i+10], RotationType[i+10], unitCenter, scale, SpriteEffects.None, 0.0f);
            }
            spriteBatch.End();
        }


        /// <summary>
        /// Computes each label's position from the grid tables and draws the help text in white
        /// with titleFont. Each string is passed to TitleSafeRegion2 with spriteFont before it is
        /// drawn.
        /// </summary>
        private void DrawHelpFonts(GameTime gameTime)
        {
            string text;
            Vector2 RotatePos = new Vector2(gridNgrid[3,1].X, gridNgrid[3, 1].Y-10);
            Vector2 ShiftPos = new Vector2(gridNgrid[3, 5].X, gridNgrid[3, 5].Y);
            Vector2 DropPos = new Vector2(centrgrid[3, 8].X, centrgrid[3, 8].Y);
            // HitsPos sits half a unit left of cell [2,0], and CountPos another half unit left of
            // that, on the row of cell [3,1]. For example, with unitWidth 40 they sit 20 and 40
            // pixels left of the cell's X.
            Vector2 HitsPos = new Vector2(centrgrid[2, 0].X - (unitWidth / 2f), centrgrid[2, 0].Y);            
            Vector2 CountPos = new Vector2(HitsPos.X - (unitWidth / 2f), centrgrid[3, 1].Y);
            // The four difficulty lines share the X of gridWgrid column 0 and take their Y from
            // column 1, rows 2 to 5, so they stack as one paragraph.
            Vector2 DifficultyPos = new Vector2(gridWgrid[0, 2].X, gridWgrid[1, 2].Y);
            Vector2 LevelPos = new Vector2(gridWgrid[0, 3].X, gridWgrid[1, 3].Y);
            Vector2 ColorsPos = new Vector2(gridWgrid[0, 4].X, gridWgrid[1, 4].Y);
            Vector2 ManagePos = new Vector2(gridWgrid[0, 5].X, gridWgrid[1, 5].Y);
            // The combo bar block mixes tables, taking X from gridEgrid[3,0] and Y from gridNgrid
            // rows 2 to 7, which gives six stacked lines.
            Vector2 ComboBarPos = new Vector2(gridEgrid[3, 0].X, gridNgrid[3, 2].Y);
            Vector2 RotateGridPos = new Vector2(gridEgrid[3, 0].X, gridNgrid[3, 3].Y);
            Vector2 IncreasePos = new Vector2(gridEgrid[3, 0].X, gridNgrid[3, 4].Y);
            Vector2 EasyPerPos = new Vector2(gridEgrid[3, 0].X, gridNgrid[3, 5].Y);
            Vector2 NormalPerPos = new Vector2(gridEgrid[3, 0].X, gridNgrid[3, 6].Y);
            Vector2 HardPerPos = new Vector2(gridEgrid[3, 0].X, gridNgrid[3, 7].Y);
            // These headings are raised 5 pixels above their grid row.
            Vector2 EasyPos = new Vector2(gridEgrid[1, 2].X, gridEgrid[1, 2].Y - 5);
            Vector2 NormalPos = new Vector2(gridEgrid[1, 4].X, gridEgrid[1, 4].Y - 5);
            Vector2 HardPos = new Vector2(gridEgrid[1, 6].X, gridEgrid[1, 6].Y - 5);
            Vector2 BlockColorsPos = new Vector2(gridEgrid[1, 1].X, gridEgrid[1, 1].Y - 5);
            // Both lines are shifted half a unit right of gridEgrid[2,0] and sit on gridNgrid rows
            // 9 and 10.
            Vector2 DirectionPos = new Vector2(gridEgrid[2, 0].X+(unitWidth/2f), gridNgrid[0, 9].Y);
            Vector2 NextRotatePos = new Vector2(gridEgrid[2, 0].X + (unitWidth / 2f), gridNgrid[0, 10].Y);

            Vector2 WildPos = new Vector2(gridNgrid[2, 7].X, gridNgrid[5, 8].Y);

                // Deferred mode draws the strings in call order at End. SaveState restores the
                // device's render states after End, so settings made elsewhere are not left
                // changed by text drawing.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);


                text = "Rotate";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, RotatePos, Color.White);

                text = "Shift";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, ShiftPos, Color.White);

                text = "Drop";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, DropPos, Color.White);

                text = "Wild Card";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, WildPos, Color.White);

                text = "3 & Up Hits";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, HitsPos, Color.White);

                text = "Accrues Count";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, CountPos, Color.White);

                text = "Difficulty:";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, DifficultyPos, Color.White);

                text = "Higher the level";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, LevelPos, Color.White);

                text = "the more colors";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, ColorsPos, Color.White);

                text = "to manage.";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, ManagePos, Color.White);

                text = "Combo Bar:";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, ComboBarPos, Color.White);

                text = "Rotate grid";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, RotateGridPos, Color.White);

                text = "to increase";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, IncreasePos, Color.White);

                text = "Easy  - x1 per";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, EasyPerPos, Color.White);

                text = "Normal- x2 per";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, NormalPerPos, Color.White);

                text = "Hard  - x2 per";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, HardPerPos, Color.White);

                text = "Easy:";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, EasyPos, Color.White);

                text = "Normal:";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, NormalPos, Color.White);

                text = "Hard:";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, HardPos, Color.White);


                text = "Block Colors:";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, BlockColorsPos, Color.White);

                text = "Direction of"; 
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, DirectionPos, Color.White);

                text = "Next Rotate";
                TitleSafeRegion2(text, spriteFont);
                spriteBatch.DrawString(titleFont, text, NextRotatePos, Color.White);
            
                spriteBatch.End();
        }


        /// <summary>
        /// Writes HighScores as XML into the "AmassCollapse" storage container on device, replacing
        /// any existing file of that name. The caller's object is changed first: its ProjectOn,
        /// Hardmode and Easymode are overwritten with the current game flags. The device must
        /// already be selected and connected before this is called.
        /// </summary>
        private void SaveHighScores(SaveGameData HighScores, string filename)
        {
            HighScores.ProjectOn = ProjectOn;
            HighScores.Hardmode = HardMode;
            HighScores.Easymode = EasyMode;

            //Open the file, creating it if necessary
            StorageContainer container = device.OpenContainer("AmassCollapse");

            // The file lives under the container's own path, so filename should be a bare file
            // name, not a full path.
            string filePath = Path.Combine(container.Path, filename);
            // Removes any earlier save under this name before the new file is created.
            if (File.Exists(filePath))
                File.Delete(filePath);

            // Convert the object to XML data and put it in the stream
            using (FileStream stream = File.Open(filePath, FileMode.Create, FileAccess.ReadWrite))          
            {
                // XmlSerializer writes SaveGameData's public fields and properties, which requires
                // the type to be public with a parameterless constructor.
                XmlSerializer serializer = new XmlSerializer(typeof(SaveGameData));
                serializer.Serialize(stream, HighScores);
            }

            // Disposing the container releases it; in XNA, this is also the point at which writes
            // to the container are committed.
            container.Dispose();
        }
    }
}
