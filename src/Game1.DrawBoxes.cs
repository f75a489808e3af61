/*
 * Draws the game's framed overlays: a title banner, a help panel, a game-over screen with two stat
 * panels, and a column of plaque tiles. Each tile is cut from the shared background texture and
 * stamped onto a grid. Each framed box is a nested loop over rows (ns) and columns (ew) with
 * inclusive bounds, each tile one unitWidth or unitHeight from its neighbour, and the cell's
 * position picks a corner, edge or fill tile. Every tile draw uses the same three-cell source
 * strip, the unitCenter origin and scale, with rotations turning one corner piece and one edge
 * piece to fit every side. DrawGameOver, DrawHelpBox and DrawTitleBox each open and close their
 * own spriteBatch, while ComboPlaq draws into whatever batch its caller has open.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace AmassCollapse
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
         /// <summary>
         /// Draws a single column of fill tiles in DarkKhaki, anchored at the x of gridEgrid[2,0]
         /// and the y of gridNgrid[11,1]. It calls neither Begin nor End, so it must run while the
         /// caller has spriteBatch open; XNA's SpriteBatch.Draw throws outside a Begin/End pair.
         /// </summary>
         void ComboPlaq(GameTime gameTime)
        {
               Vector2 drawbox;

  
                drawbox = new Vector2();

               Vector2 drawboxc = new Vector2(gridEgrid[2,0].X,gridNgrid[11,1].Y);





               int EW;
               int NS;


               EW = 4;
               NS = 0;

               Color color;

               color = Color.DarkKhaki;

               
               // The outer loop is bounded by EW (4) and the inner by NS (0), so ns runs 0 to 4
               // while ew only takes 0: five tiles stacked downward, each unitHeight below the
               // previous one.
               for (int ns = 0; ns <= EW; ns++)
               {

                   for (int ew = 0; ew <= NS; ew++)
               {
                   drawbox.X = drawboxc.X + ew * unitWidth;
                   drawbox.Y = drawboxc.Y + ns * unitHeight;
               



                   // Source cell 2 is the fill tile also used for box interiors, drawn at the same
                   // -90 degree turn as those interiors.
                   spriteBatch.Draw(background, drawbox, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);

               }
       
               }
         }
        

         /// <summary>
         /// Builds the game-over screen: the "GAME OVER" heading near the fixed point (640, 240),
         /// then two 12-by-4-tile panels side by side 100 pixels lower. The left panel shows the
         /// score under "Amassed:" and the right the summed bcontz counters under "Collapsed:".
         /// </summary>
         void DrawGameOver(GameTime gameTime)
        {
            string showscore;


            ulong usedscore = 0;

            //rapped Box
            int EW;
            int NS;
            int bcontz_result;
          


            // Inclusive loop bounds: EW = 11 and NS = 3 give 12 columns and 4 rows per panel.
            EW = 11;
            NS = 3;

            // this is the middle

            Vector2 middle = new Vector2(640f, 240f);
             Vector2 usedbox = new Vector2(0, 0);
             Vector2 drawbox = new Vector2(0, 0);
             


            // The left panel's first tile is 13 tiles left of x = 640, so its last tile sits at
            // 640 - 2 tile widths. The right panel's first tile is one tile right of 640, leaving
            // two empty tile positions between the panels.
            Vector2 boxc = new Vector2(middle.X - (13) * unitWidth, middle.Y + 100);
           Vector2 boxc2 = new Vector2(middle.X + 1 * unitWidth, middle.Y + 100);
           Vector2 textVector;
           textVector = new Vector2();

           Vector2 textVector1;
           textVector1 = new Vector2();



           Color color;

           color = Color.Goldenrod;

           GamePadState pad = GamePad.GetState(PlayerIndex.One);


           // Deferred sorting draws sprites in call order, so the strings drawn later appear over
           // the tiles; SaveState restores the device's render states at End.
           spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
           showscore = "GAME OVER";
           TitleSafeRegion2(showscore, titleFont);
           scoreFont.MeasureString(showscore);
            // The heading is placed by character count, not measured width. For "GAME OVER" (9
            // characters), integer division gives 4, so the text starts 4.5 tile widths left of x
            // = 640.
            spriteBatch.DrawString(scoreFont, showscore, new Vector2(middle.X - (showscore.Length / 2) * unitWidth - unitWidth / 2f,middle.Y - 0), Color.WhiteSmoke);

            


           // Cells are visited row by row, so after these loops usedbox still holds the
           // bottom-right cell's position, which the score line below relies on.
           for (int ns = 0; ns <= NS; ns++)
            {
                
            for (int ew = 0; ew <= EW; ew++)
            {


                      usedbox.X = boxc.X + ew * unitWidth;
                      usedbox.Y = boxc.Y + ns * unitHeight;



                      // Corners are tested before sides because a corner cell also matches ns ==
                      // 0, ns == NS, ew == 0 or ew == EW and would otherwise get an edge piece.
                      // Source cell 1 is the corner piece, drawn unrotated at top-left and turned
                      // clockwise in quarter steps for top-right, bottom-right and bottom-left.
                      // Cell 0 is the edge piece, unrotated on the left side and turned likewise
                      // for top, right and bottom; cell 2 fills the inside.
                      if (ew == EW  && ns == NS) { spriteBatch.Draw(background, usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == NS) { spriteBatch.Draw(background, usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == 0) { spriteBatch.Draw(background, usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == EW && ns == 0) { spriteBatch.Draw(background, usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == 0)  { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == NS) { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == EW) { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0)  { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else               { spriteBatch.Draw(background, usedbox, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }

                


            }
        }


            showscore = "Amassed:";
             TitleSafeRegion2(showscore, spriteFont);
            spriteBatch.DrawString(titleFont, showscore, new Vector2(boxc.X + unitWidth, boxc.Y + 10), Color.WhiteSmoke);

            // score is copied into the ulong usedscore before it is formatted as text.
            usedscore = score;
            
            showscore = usedscore.ToString();
            TitleSafeRegion2(showscore, spriteFont);

            textVector = titleFont.MeasureString(showscore);
            // Right-aligns the score inside the left panel so it ends one tile width left of the
            // last tile's x. With unitWidth 32, boxc.X = 640 - 416 = 224 and the last tile sits at
            // 224 + 352 = 576, so the text's right edge lands at 544 whatever its length.
            spriteBatch.DrawString(titleFont, showscore, new Vector2(usedbox.X - textVector.X - unitWidth, boxc.Y + 50), Color.WhiteSmoke);


            // The second panel uses the same tile rules placed from boxc2, and drawbox ends at its
            // bottom-right cell for the hit-count alignment.
            for (int ns = 0; ns <= NS; ns++)
            {

                for (int ew = 0; ew <= EW; ew++)
                {


                    drawbox.X = boxc2.X + ew * unitWidth;
                    drawbox.Y = boxc2.Y + ns * unitHeight;



                    if (ew == EW  && ns == NS) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == NS) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == 0) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == EW && ns == 0) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == 0)  { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == NS) { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == EW) { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0)  { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else               { spriteBatch.Draw(background, drawbox, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }


                }
            }
            showscore = "Collapsed:";
            TitleSafeRegion2(showscore, spriteFont);
            spriteBatch.DrawString(titleFont, showscore, new Vector2(boxc2.X + unitWidth, boxc2.Y + 10), Color.WhiteSmoke);


            usedscore = score;

            // The hit count is the sum of the four bcontz counters, shown as text such as "7
            // Hits".
            bcontz_result = bcontz0 + bcontz1 + bcontz2 + bcontz3;
            showscore = bcontz_result.ToString() + " Hits";
            TitleSafeRegion2(showscore, spriteFont);
            textVector1 = titleFont.MeasureString(showscore);
            // Right-aligned against the second panel's last tile, the same way the score line uses
            // the first panel's.
            spriteBatch.DrawString(titleFont, showscore, new Vector2(drawbox.X - textVector1.X - unitWidth, boxc2.Y + 50), Color.WhiteSmoke);



            // End flushes the deferred batch, drawing everything queued since Begin in order.
            spriteBatch.End();

        }
        /// <summary>
        /// Draws an empty 29-by-9 tile help panel in Goldenrod, its starting point scaled from a
        /// 1280x720 frame.
        /// </summary>
        void DrawHelpBox(GameTime gameTime)
        {
            float holder;
            holder = 0.2f;


            //some holders...
            Vector2 viewPort;

            // 20% of 1280x720 gives (256, 144); drawbox then starts 20 pixels further up and left,
            // so the first tile is placed at (236, 124).
            viewPort = new Vector2(1280*holder, 720*holder);

            const int HelpBoxNS = 8;
            const int HelpBoxEW = 28;

            Vector2 usedbox = new Vector2(0, 0);
            Vector2 drawbox = new Vector2(viewPort.X - 20, viewPort.Y - 20);

            GamePadState pad = GamePad.GetState(PlayerIndex.One);


            Color color;

            color = Color.Goldenrod;


            


            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            { 


            // Inclusive bounds: HelpBoxNS counts rows and HelpBoxEW counts columns, so the constants
            // are one less than the tile counts.
            for (int ns = 0; ns <= HelpBoxNS; ns++)
            {
                
            for (int ew = 0; ew <= HelpBoxEW; ew++)
            {


                      // Each tile is one unit right of or below the previous one, so the panel
                      // reaches 28 tile widths and 8 tile heights past its first tile.
                      usedbox.X = drawbox.X + ew * unitWidth;
                      usedbox.Y = drawbox.Y + ns * unitHeight;




                        // Same corner-first selection and rotations as the game-over panels.
                        if (ew == HelpBoxEW && ns == HelpBoxNS) { spriteBatch.Draw(background,  usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == HelpBoxNS) { spriteBatch.Draw(background,  usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == 0) { spriteBatch.Draw(background,  usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == HelpBoxEW && ns == 0) { spriteBatch.Draw(background, usedbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == 0)  { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == HelpBoxNS) { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == HelpBoxEW) { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0)  { spriteBatch.Draw(background, usedbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else               { spriteBatch.Draw(background, usedbox, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }


            }
                   }
                }
            
            spriteBatch.End();

        }
        /// <summary>
        /// Draws the title banner: a 21-by-3 tile frame centred on x = 640 with the game's name
        /// drawn inside it in scoreFont.
        /// </summary>
        void DrawTitleBox(GameTime gameTime)
        {
            string showscore;
            int TitleBoxEW = 20;
            int TitleBoxNS = 2;
            Vector2 middle = new Vector2(640f, 200f);



            // TitleBoxEW + 1 is the column count, so the corner sits half the banner's width left
            // of x = 640 and 20 pixels above y = 200. With unitWidth 32: 640 - 21 * 32 / 2 = 304.
            Vector2 TitleBoxCorner = new Vector2(middle.X - (TitleBoxEW + 1f) * unitWidth / 2f, middle.Y - 20);
            Vector2 drawbox = new Vector2(0f, 0f);
            // The first tile is placed half a tile right of the corner and one row above it, x =
            // 320 in the example above.
            Vector2 TitleBoxDrawCenter = new Vector2(TitleBoxCorner.X + unitWidth / 2f, TitleBoxCorner.Y - unitHeight);

            // The title text starts 2.5 tiles right of and half a tile below the first tile's
            // position.
            Vector2 TitleBoxTextCenter = new Vector2(TitleBoxDrawCenter.X + 2.5f * unitWidth, TitleBoxDrawCenter.Y + 0.5f * unitHeight);


            GamePadState pad = GamePad.GetState(PlayerIndex.One);



            Color color;

            color = Color.Goldenrod;


            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            for (int ns = 0; ns <= TitleBoxNS; ns++)
            {

                for (int ew = 0; ew <= TitleBoxEW; ew++)
                {


                    drawbox.X = TitleBoxDrawCenter.X + ew * unitWidth;
                    drawbox.Y = TitleBoxDrawCenter.Y + ns * unitHeight;



                    // With TitleBoxNS = 2 there is one middle row, holding edge pieces at both
                    // ends and fill tiles between them.
                    if (ew == TitleBoxEW && ns == TitleBoxNS) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == TitleBoxNS) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0 && ns == 0) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == TitleBoxEW && ns == 0) { spriteBatch.Draw(background, drawbox, new Rectangle(1 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == 0) { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ns == TitleBoxNS) { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == TitleBoxEW) { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0); }
                    else if (ew == 0) { spriteBatch.Draw(background, drawbox, new Rectangle(0 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, 0f, unitCenter, scale, SpriteEffects.None, 0); }
                    else { spriteBatch.Draw(background, drawbox, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), color, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0); }


                }
            }

            
            showscore = "Amass & Collapse";
            TitleSafeRegion2(showscore, spriteFont);
            // Drawn after the tiles in the same deferred batch, so the title appears on top of the
            // banner.
            spriteBatch.DrawString(scoreFont, showscore, TitleBoxTextCenter, Color.WhiteSmoke);

            spriteBatch.End();

        }
    }
}
