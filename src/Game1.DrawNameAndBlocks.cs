/*
 * Draws four kinds of output for the game: a tiled frame with name entry for a new high score, a
 * text scoreboard, a piece built from up to eight unit tiles, and a single styled block. Each
 * drawing method opens and closes its own spriteBatch Begin/End pair, so callers must not call
 * them while another batch is open. The name-entry screen reads state kept on the class (namefull,
 * TempName, fullname, currentletter, pos, NewScore) and only displays it. DrawBlocks also writes a
 * rectangle for every tile it draws into the caller's currentpiece array.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Sizes stringspos in DrawNewName, giving one measured-size slot to each of the five
        /// TempName characters that can be shown.
        /// </summary>
        const int POS_COUNT=5;

        /// <summary>
        /// Lays out a 12-by-4 tile frame, then draws the "Nice Score:" label, the one-based rank,
        /// the letters entered so far and a red cursor letter. Once fullname is set, NewScore
        /// replaces the letters and the cursor. Each letter's x position is origin.X + unitWidth
        /// plus the measured widths of the letters before it.
        /// </summary>
        void DrawNewName(GameTime gameTime)
        {
            string strbuffer;
            int MAX_COLS = 11;
            int MAX_ROWS = 3;
            // The anchor is 540 across and half a unit below 360 down. For example, with
            // unitHeight 32 the origin is (540, 376).
            Vector2 origin = new Vector2(540,360+(unitHeight*0.5f));
            Vector2 unitPos = new Vector2();
            // The frame starts 100 px right of and below the origin, then moves six unit widths
            // left, so its twelve columns straddle origin.X + 100.
            Vector2 startofBlocksMatrixPos = new Vector2(origin.X + 100 - 6*unitWidth, origin.Y + 100 + (unitHeight*0.5f));
            Vector2 offset = new Vector2();
            // Entries start as Vector2.Zero, so a width that was never measured adds nothing to
            // the sums used for the letter and cursor offsets.
            Vector2[] stringspos = new Vector2[POS_COUNT];
            Color color = Color.Goldenrod;

            GamePadState Pad = GamePad.GetState(PlayerIndex.One);
     
            // Additive blending brightens overlapping sprites. SaveStateMode.SaveState restores
            // the device state when End is called.
            spriteBatch.Begin(SpriteBlendMode.Additive,SpriteSortMode.Deferred,SaveStateMode.SaveState);

            #region BorderBlocksSection
            // Both loop bounds use <=, so the frame has rows 0 to 3 and columns 0 to 11, which is
            // 48 tiles.
            for (int row = 0; row <= MAX_ROWS; row++)
            {
                for (int col = 0; col <= MAX_COLS; col++)
                {

                    unitPos.X = startofBlocksMatrixPos.X + col * unitWidth;
                    unitPos.Y = startofBlocksMatrixPos.Y + row * unitHeight;

                    // The four corner tests must stay ahead of the edge tests, because a corner
                    // would otherwise match row == 0 or col == 0 and get an edge tile. Corners use
                    // the second tile in the sheet (source x = unitWidthRaw), turned 0, Pi/2, Pi
                    // or -Pi/2 to face their corner.
                    if (col == MAX_COLS && row == MAX_ROWS)
                    {
                        // Bottom-right corner, turned half a circle.
                        spriteBatch.Draw(background, unitPos, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0);
                    }
                    else
                        if (col == 0 && row == MAX_ROWS)
                        {
                            // Bottom-left corner, turned a quarter circle back.
                            spriteBatch.Draw(background, unitPos, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
                        }
                        else
                            if (col == 0 && row == 0)
                            {
                                spriteBatch.Draw(background, unitPos, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0, unitCenter, scale, SpriteEffects.None, 0);
                            }
                            else
                                if (col == MAX_COLS && row == 0)
                                {
                                    // Top-right corner, turned a quarter circle forward.
                                    spriteBatch.Draw(background, unitPos, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
                                }
                                else
                                    if (row == 0)
                                    {
                                        // The edges use the first tile in the sheet. The top edge
                                        // is turned Pi/2 and the bottom edge -Pi/2.
                                        spriteBatch.Draw(background, unitPos, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
                                    }
                                    else
                                        if (row == MAX_ROWS)
                                        {
                                            spriteBatch.Draw(background, unitPos, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
                                        }
                                        else
                                            if (col == MAX_COLS)
                                            {
                                                // The right edge is turned Pi and the left edge is
                                                // unturned, so the two mirror each other.
                                                spriteBatch.Draw(background, unitPos, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0);
                                            }
                                            else
                                                if (col == 0)
                                                {
                                                    spriteBatch.Draw(background, unitPos, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), color, 0, unitCenter, scale, SpriteEffects.None, 0);
                                                }
                                                else
                                                {
                                                    // Interior tiles use the third tile in the sheet
                                                    // (source x = 2 * unitWidthRaw), all turned -Pi/2.
                                                    spriteBatch.Draw(background, unitPos, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
                                                }
                }
            }
            #endregion

            strbuffer = "Nice Score:";
            TitleSafeRegion2(strbuffer, spriteFont);
            // The label sits 20 px left of the origin and 10 px below the top of the frame.
            spriteBatch.DrawString(titleFont, strbuffer, new Vector2(origin.X-20, startofBlocksMatrixPos.Y + 10.0f), Color.WhiteSmoke);


			// pos is zero-based, so a pos of 0 is shown as "1: ".
			strbuffer = (pos+1).ToString()+": " ;
			TitleSafeRegion2(strbuffer, spriteFont);
			spriteBatch.DrawString(titleFont, strbuffer, new Vector2( origin.X-20, startofBlocksMatrixPos.Y + 50.0f), Color.WhiteSmoke);

			// A letter is shown only while its namefull flag is set and fullname is false. The
			// first letter sits one unit width right of the origin.
			if (namefull[0] && !fullname)
			{
				strbuffer = TempName[0].ToString();
				stringspos[0] = titleFont.MeasureString(strbuffer);
				TitleSafeRegion2(strbuffer, spriteFont);
				spriteBatch.DrawString(titleFont, strbuffer, new Vector2(origin.X + unitWidth, startofBlocksMatrixPos.Y + 50.0f), Color.WhiteSmoke);
			}

			if (namefull[1] && !fullname)
			{
				// The second letter is shifted right by the measured width of the first.
				strbuffer = TempName[1].ToString();
				stringspos[1] = titleFont.MeasureString(strbuffer);
				TitleSafeRegion2(strbuffer, spriteFont);
				spriteBatch.DrawString(titleFont, strbuffer, new Vector2(origin.X +(unitWidth+ stringspos[0].X), startofBlocksMatrixPos.Y + 50.0f), Color.WhiteSmoke);
			}
			
			if (namefull[2] && !fullname)
			{
                // For example, if the first two letters measure 20 and 18 px, this letter is drawn
                // at origin.X + unitWidth + 38.
                strbuffer = TempName[2].ToString();
                stringspos[2] = titleFont.MeasureString(strbuffer);
                TitleSafeRegion2(strbuffer, spriteFont);
                spriteBatch.DrawString(titleFont, strbuffer, new Vector2(origin.X + (unitWidth + stringspos[0].X + stringspos[1].X),startofBlocksMatrixPos.Y + 50.0f), Color.WhiteSmoke);
			}

			if (namefull[3] && !fullname)
			{
				// The fourth letter is shifted by the sum of the first three widths.
				strbuffer = TempName[3].ToString();
				stringspos[3] = titleFont.MeasureString(strbuffer);
				TitleSafeRegion2(strbuffer, spriteFont);
				spriteBatch.DrawString(titleFont, strbuffer, new Vector2(origin.X + (unitWidth + stringspos[0].X + stringspos[1].X + stringspos[2].X), startofBlocksMatrixPos.Y + 50.0f), Color.WhiteSmoke);
			}

			if (namefull[4] && !fullname)
			{
				// The fifth letter is shifted by the sum of the first four widths.
				strbuffer = TempName[4].ToString();
				stringspos[4] = titleFont.MeasureString(strbuffer);
				TitleSafeRegion2(strbuffer, spriteFont);
				spriteBatch.DrawString(titleFont, strbuffer, new Vector2(origin.X + (unitWidth+ stringspos[0].X + stringspos[1].X + stringspos[2].X + stringspos[3].X), startofBlocksMatrixPos.Y + 50.0f), Color.WhiteSmoke);
			}

			// The cursor letter is drawn in red just after the furthest filled slot.
			if (!fullname)
			{
				strbuffer = currentletter;
				TitleSafeRegion2(strbuffer, spriteFont);

				// The cursor goes at the first slot while slot 0 is empty. Otherwise the checks
				// run from namefull[3] down to namefull[0], so the furthest filled slot wins.
				// Because namefull[0] is true in that branch, the last test always matches, so
				// offset is always set.
				if (!namefull[0])
					offset =new Vector2(origin.X + unitWidth, startofBlocksMatrixPos.Y + 50.0f);
				else
					if (namefull[3])
						offset =new Vector2(origin.X + (unitWidth + stringspos[0].X + stringspos[1].X + stringspos[2].X + stringspos[3].X), startofBlocksMatrixPos.Y + 50.0f);
				else
							if (namefull[2])
						offset = new Vector2(origin.X + (unitWidth + stringspos[0].X + stringspos[1].X + stringspos[2].X), startofBlocksMatrixPos.Y + 50.0f);
				else
							if (namefull[1])
						offset = new Vector2(origin.X + (unitWidth + stringspos[0].X + stringspos[1].X), startofBlocksMatrixPos.Y + 50.0f);
				else
							if (namefull[0])
						offset =new Vector2(origin.X + (unitWidth + stringspos[0].X), startofBlocksMatrixPos.Y + 50.0f);

				spriteBatch.DrawString(titleFont, strbuffer, offset, Color.Red);
			}
			else
				if (fullname)
				{

                    strbuffer = NewScore;
                    stringspos[4] = titleFont.MeasureString(strbuffer);
                    TitleSafeRegion2(strbuffer, spriteFont);
                    spriteBatch.DrawString(titleFont, strbuffer, new Vector2(origin.X + unitWidth, startofBlocksMatrixPos.Y + 50.0f), Color.WhiteSmoke);
				}

            spriteBatch.End();
        }

        /// <summary>
        /// Draws a heading and the text returned by ScoreBoard. Each string is placed at the
        /// top-left of the rectangle that TitleSafeRegion2 returns for it. The scoreboard text is
        /// pushed 30 px lower so it sits below the heading.
        /// </summary>
        void DrawFontsRot(GameTime gameTime)
        {
            GamePadState Pad = GamePad.GetState(PlayerIndex.One);
  
            string strbuffer;
            Rectangle safeScreen;

            spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            
            strbuffer = "Scoring Tracking and GameStats";
            safeScreen = TitleSafeRegion2(strbuffer, spriteFont);
            spriteBatch.DrawString(spriteFont, strbuffer, new Vector2(safeScreen.Left, safeScreen.Top), Color.Yellow);

            // ScoreBoard receives the current gamepad state and returns the whole text block drawn
            // below the heading.
            strbuffer = ScoreBoard(Pad);
            safeScreen = TitleSafeRegion2(strbuffer, spriteFont);
            spriteBatch.DrawString(spriteFont, strbuffer, new Vector2(safeScreen.Left, safeScreen.Top+30), Color.Yellow);
    
            spriteBatch.End();
        }

        /// <summary>
        /// Places eight candidate slots in two rows of four around unitPos and chooses the layout
        /// from one of four quarter-turn bands of rotation. blocktype selects which slots are
        /// drawn. For every tile drawn, a unitWidth-by-unitHeight rectangle is stored with
        /// bigCenter as its corner. currentpiece must hold at least eight elements. Style is read
        /// only for blocktype 8.
        /// </summary>
        void DrawBlocks(GameTime gameTime,int blocktype, Vector2 unitPos, float rotation, Rectangle[] currentpiece, int[] Style)
        {

            Vector2 bigCenter = unitPos;
            // The tolerance is Pi/10, or 18 degrees, either side of each quarter turn. If rotation
            // falls outside every band, bigCenter keeps its previous value, which is unitPos on
            // the first slot.
            float epsilon = (MathHelper.Pi / 10f);

            // Every slot is reset, so slots not drawn on this call are left as empty rectangles
            // rather than stale ones from an earlier frame.
            for (int p = 0; p <= 7; p++)
            {
                currentpiece[p] = new Rectangle();
            }


            spriteBatch.Begin(SpriteBlendMode.Additive);

            for (int i = 0; i <= 7; i++)
            {
                // Near zero rotation, slots 0 to 3 form a row starting one unit left of unitPos,
                // and slots 4 to 7 sit one row above. For example, with unitPos (200,100) and
                // unitWidth 32, slot 2 lands at (232,100) and slot 6 at (232, 100 - unitHeight).
                if (rotation >= 0 - epsilon && rotation <= 0 + epsilon)
                {
                    if (i <= 3)
                    {
                        bigCenter.X = unitPos.X - unitWidth + i * unitWidth;
                        bigCenter.Y = unitPos.Y;
                    }
                    else
                    {
                        bigCenter.X = unitPos.X - unitWidth + (i - 4) * unitWidth;
                        bigCenter.Y = unitPos.Y - unitHeight;
                    }
                }
                else
                    if (rotation >= MathHelper.PiOver2 - epsilon && rotation <= MathHelper.PiOver2 + epsilon)
                    {
                        if (i <= 3)
                        {
                            bigCenter.Y = unitPos.Y - unitWidth + i * unitWidth;
                            bigCenter.X = unitPos.X;
                        }
                        else
                        {
                            bigCenter.Y = unitPos.Y - unitWidth + (i - 4) * unitWidth;
                            bigCenter.X = unitPos.X + unitHeight;
                        }
                    }
                    else
                        if (rotation >= MathHelper.Pi - epsilon && rotation <= MathHelper.Pi + epsilon)
                        {
                            if (i <= 3)
                            {
                                bigCenter.X = unitPos.X + unitWidth - i * unitWidth;
                                bigCenter.Y = unitPos.Y;
                            }
                            else
                            {
                                bigCenter.X = unitPos.X + unitWidth - (i - 4) * unitWidth;
                                bigCenter.Y = unitPos.Y + unitHeight;
                            }
                        }
                        else
                            if (rotation >= 3 * MathHelper.PiOver2 - epsilon && rotation <= 3 * MathHelper.PiOver2 + epsilon || rotation >= -MathHelper.PiOver2 - epsilon && rotation <= -MathHelper.PiOver2 + epsilon)
                            {
                                if (i <= 3)
                                {
                                    bigCenter.Y = unitPos.Y + unitWidth - i * unitWidth;
                                    bigCenter.X = unitPos.X;
                                }
                                else
                                {
                                    bigCenter.Y = unitPos.Y + unitWidth - (i - 4) * unitWidth;
                                    bigCenter.X = unitPos.X - unitHeight;
                                }
                            }




                // Each case names the subset of the eight slots that make up that piece. Case 0
                // uses slots 0 to 3, a straight row of four.
                switch (blocktype)
                {
                    case 0:
                        if (i <= 3)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;

                    case 1:
                        // Case 1 (slots 0, 1, 4 and 5) overwrites the rotated position with the
                        // zero-rotation layout. The tiles still keep their place whatever the
                        // band, while each sprite is still drawn with the rotation angle.
                        if (i <= 1 || i == 4 || i == 5)
                        {
                            if (i <= 3)
                            {
                                bigCenter.X = unitPos.X - unitWidth + i * unitWidth;
                                bigCenter.Y = unitPos.Y;
                            }
                            else
                            {
                                bigCenter.X = unitPos.X - unitWidth + (i - 4) * unitWidth;
                                bigCenter.Y = unitPos.Y - unitHeight;
                            }

                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;

                    case 2:
                        // Slots 0 to 2 plus slot 4, a row of three with one tile above its first
                        // end.
                        if (i <= 2 || i == 4)
                        {
                        spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                        currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;

                    case 3:
                        // Slots 0 to 2 plus slot 5, a row of three with one tile above its middle.
                        if (i <= 2 || i == 5)
                        {
                        spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                        currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;

                    case 4:
                        // Slots 0 to 2 plus slot 6, a row of three with one tile above its far
                        // end.
                        if (i <= 2 || i == 6)
                        {

                        spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                        currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 5:
                        // Slots 1, 2, 4 and 5: two offset pairs, one in each row.
                        if (i == 4 || i == 5 || i == 1 || i == 2)
                        {
                        spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                        currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;

                    case 6:
                        // Slots 0, 1, 5 and 6: the opposite offset of the previous case.
                        if (i == 5 || i == 6 || i == 0 || i == 1)
                        {

                        spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                        currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;

                    case 7:
                        // Three tiles: slots 0 and 1 with slot 5 above slot 1.
                        if (i == 5 || i == 0 || i == 1)
                        {
                        spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                        currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 8:
                        // Unlike the other cases, case 8 draws from the Blocks sheet. Each slot's
                        // Style entry indexes ShapeType, ColorType and RotationType, so the
                        // rotation argument does not set the sprite angle here. Style needs at
                        // least three elements.
                        if (i == 2 || i == 0 || i == 1)
                        {
                        spriteBatch.Draw(Blocks, bigCenter, ShapeType[Style[i]], ColorType[Style[i]], RotationType[Style[i]], unitCenter, scale, SpriteEffects.None, 0);
                        currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 9:
                        // Slots 0 to 3 plus slot 7 above the far end.
                        if (i <= 3 || i == 7)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 10:
                        // Slots 0 to 4: the full lower row plus the first slot of the upper row.
                        if (i <= 4)
                        {

                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 11:
                        // Slots 0 to 2 with slots 4 and 6 above its ends.
                        if (i <= 2 || i == 4 || i == 6)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 12:
                        // The full lower row plus slot 6 above it.
                        if (i <= 3 || i == 6)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 13:
                        // The full lower row plus slot 5 above it.
                        if (i <= 3 || i == 5)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                   }
                        break;
                    case 14:
                        // Slots 0 to 2 with slots 6 and 7 above the right side.
                        if (i <= 2 || i == 6 || i == 7)
                        {

                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 15:
                        // Slots 0, 1 and 5 to 7: the pieces overlap in columns 1 and 2.
                        if (i <= 1 || i >= 5)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 16:
                        // Six tiles: every slot except 3 and 4.
                        if (i != 3 && i != 4)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 17:
                        // Six tiles: every slot except 4 and 5.
                        if (i != 4 && i != 5)
                        {
                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    case 18:
                        // Seven tiles: every slot except 6.
                        if (i != 6)
                        {


                            spriteBatch.Draw(unitTex, bigCenter, null, Color.White, rotation, unitCenter, scale, SpriteEffects.None, 0);
                            currentpiece[i] = new Rectangle((int)bigCenter.X, (int)bigCenter.Y, unitWidth, unitHeight);
                        }
                        break;
                    // An unknown blocktype draws nothing and leaves all eight rectangles empty.
                    default:
                        break;
                }
            }
            spriteBatch.End();

        }

        /// <summary>
        /// Draws one tile from the Blocks sheet at unitPos, with no slot layout. Style indexes
        /// ShapeType, ColorType and RotationType for the source rectangle, tint and angle, so it
        /// must be a valid index into all three.
        /// </summary>
        void DrawHPBlock(GameTime gameTime, int blocktype, Vector2 unitPos, int Style)
        {

            Vector2 bigCenter = unitPos;

            spriteBatch.Begin(SpriteBlendMode.Additive);

            spriteBatch.Draw(Blocks, bigCenter, ShapeType[Style], ColorType[Style], RotationType[Style], unitCenter, scale, SpriteEffects.None, 0);

            spriteBatch.End();
        }



    }
}
