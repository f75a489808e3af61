/*
 * Draws the fixed parts of the playfield with XNA's SpriteBatch: a 12×12 center grid of blocks,
 * four 12×12 side grids framed by pipe tiles, a white U-shaped outline over the center grid,
 * compass labels on the side grids, and two tiled plaques. Each method opens and closes its own
 * Begin/End pair, so none may be called while another batch is open. Cells are indexed [column,
 * row]. The grid-drawing methods also store the screen rectangle of each cell they draw in the
 * matching blck array, for the rest of the class to read after the draw.
 */
namespace AmassCollapse
{
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


	public partial class Game1 : Microsoft.Xna.Framework.Game
	{
		/// <summary>
		/// Redraws the center grid and the four side grids every call. The center grid draws only
		/// its filled cells. Each side grid draws a pipe frame plus whichever of its inner cells
		/// are filled.
		/// </summary>
		void DrawStillGrid(GameTime gameTime)
		{
			Vector2 NorthUL, CenterUL, WestUL, SouthUL, EastUL, blockPos;
			int gridloc, xbeforecount, ybehindcount;

			// Only the [0,0] position of each grid array is read. Every other cell is placed at
			// that corner plus j*unitWidth and i*unitHeight, so each grid is treated as a uniform
			// lattice.
			NorthUL = new Vector2(gridNgrid[0, 0].X, gridNgrid[0, 0].Y);
			CenterUL = new Vector2(centrgrid[0, 0].X, centrgrid[0, 0].Y);
			WestUL = new Vector2(gridWgrid[0, 0].X, gridWgrid[0, 0].Y);
			SouthUL = new Vector2(gridSgrid[0, 0].X, gridSgrid[0, 0].Y);
			EastUL = new Vector2(gridEgrid[0, 0].X, gridEgrid[0, 0].Y);
			blockPos = new Vector2(0, 0);

			gridloc = gridpos;

			// Resetting all five rectangle arrays first means a cell that has emptied since the
			// last frame is left with an empty Rectangle rather than a stale one. Only cells drawn
			// below get a real rectangle.
			for (int i = 0; i <= 11; i++)
				for (int j = 0; j <= 11; j++)
				{
					centrblck[j, i] = new Rectangle();
					gridNblck[j, i] = new Rectangle();
					gridSblck[j, i] = new Rectangle();
					gridWblck[j, i] = new Rectangle();
					gridEblck[j, i] = new Rectangle();
				}
			// Each side's pipe tint is TubeColor at gridpos plus an offset, wrapped mod 4: North
			// +0, East +1, South +2, West +3. For gridpos 3 that gives East 0, South 1, West 2,
			// North 3. North's index is not wrapped, so gridpos itself must be a valid TubeColor
			// index.
			ybehindcount = gridloc + 1; ybehindcount %= 4;
			xbeforecount = ybehindcount + 1; xbeforecount %= 4;
			int ncount = xbeforecount + 1; ncount %= 4;

			// Begin with only a blend mode draws sprites in call order, so grids drawn later cover
			// earlier ones wherever they overlap.
			spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

			for (int i = 0; i <= 11; i++)
				for (int j = 0; j <= 11; j++)
				{
					blockPos.X = CenterUL.X + j * unitWidth;
					blockPos.Y = CenterUL.Y + i * unitHeight;

					// The center grid has no frame. Empty cells draw nothing and keep the empty
					// rectangle set above.
					if (centerfull[j, i])
					{
						// One style value picks the source rectangle, tint and rotation from three
						// parallel tables. The origin is unitCenter, so a rotated tile turns about
						// its own middle.
						spriteBatch.Draw(Blocks, blockPos, ShapeType[centerstyle[j, i]], ColorType[centerstyle[j, i]], RotationType[centerstyle[j, i]], unitCenter, scale, SpriteEffects.None, 0);
						centrblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
					}
				}

			for (int i = 0; i <= 11; i++)
				for (int j = 0; j <= 11; j++)
				{
					blockPos.X = NorthUL.X + (j) * unitWidth;
					blockPos.Y = NorthUL.Y + (i) * unitHeight;

					// North and South are framed on their left and right columns. Each border
					// branch ends in continue, so a border cell is never drawn as a block even if
					// gridNfull is set there. Top corners use Pipe sheet column 1 row 0, bottom
					// corners column 1 row 1, and sides column 3 row 0.
					if ((j == 0 && i == 0) || (j == 11 && i == 0))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), TubeColor[gridloc], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridNblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((j == 0 && i == 11) || (j == 11 && i == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(unitWidthRaw, unitHeightRaw, unitWidthRaw, unitHeightRaw), TubeColor[gridloc], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridNblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((j == 0) || (j == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), TubeColor[gridloc], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridNblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if (gridNfull[j, i])
					{
						spriteBatch.Draw(Blocks, blockPos, ShapeType[gridNstyle[j, i]], ColorType[gridNstyle[j, i]], RotationType[gridNstyle[j, i]], unitCenter, scale, SpriteEffects.None, 0);
						gridNblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
				}

			for (int i = 0; i <= 11; i++)
				for (int j = 0; j <= 11; j++)
				{
					blockPos.X = WestUL.X + (j) * unitWidth;
					blockPos.Y = WestUL.Y + (i) * unitHeight;
					// West and East are framed on their top and bottom rows instead. Left corners
					// use Pipe sheet column 0 row 0, right corners column 0 row 1, and the
					// straight runs column 3 row 1.
					if ((j == 0 && i == 0) || (j == 0 && i == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), TubeColor[ncount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridWblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((j == 11 && i == 0) || (j == 11 && i == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(0, unitHeightRaw, unitWidthRaw, unitHeightRaw), TubeColor[ncount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridWblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((i == 0) || (i == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(3 * unitWidthRaw, unitHeightRaw, unitWidthRaw, unitHeightRaw), TubeColor[ncount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridWblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if (gridWfull[j, i])
					{
						spriteBatch.Draw(Blocks, blockPos, ShapeType[gridWstyle[j, i]], ColorType[gridWstyle[j, i]], RotationType[gridWstyle[j, i]], unitCenter, scale, SpriteEffects.None, 0);
						gridWblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
				}

			for (int i = 0; i <= 11; i++)
				for (int j = 0; j <= 11; j++)
				{
					blockPos.X = SouthUL.X + j * unitWidth;
					blockPos.Y = SouthUL.Y + i * unitHeight;

					// South repeats North's frame layout, tinted with the +2 index.
					if ((i == 0 && j == 0) || (i == 0 && j == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), TubeColor[xbeforecount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridSblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((i == 11 && j == 0) || (i == 11 && j == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(unitWidthRaw, unitHeightRaw, unitWidthRaw, unitHeightRaw), TubeColor[xbeforecount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridSblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((j == 0) || (j == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), TubeColor[xbeforecount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridSblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if (gridSfull[j, i])
					{
						spriteBatch.Draw(Blocks, blockPos, ShapeType[gridSstyle[j, i]], ColorType[gridSstyle[j, i]], RotationType[gridSstyle[j, i]], unitCenter, scale, SpriteEffects.None, 0);
						gridSblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
				}

			for (int i = 0; i <= 11; i++)
				for (int j = 0; j <= 11; j++)
				{
					blockPos.X = EastUL.X + j * unitWidth;
					blockPos.Y = EastUL.Y + i * unitHeight;

					// East repeats West's frame layout, tinted with the +1 index.
					if ((i == 0 && j == 0) || (i == 11 && j == 0))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), TubeColor[ybehindcount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridEblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((i == 11 && j == 11) || (i == 0 && j == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(0, unitHeightRaw, unitWidthRaw, unitHeightRaw), TubeColor[ybehindcount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridEblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if ((i == 0) || (i == 11))
					{
						spriteBatch.Draw(Pipe, blockPos, new Rectangle(3 * unitWidthRaw, unitHeightRaw, unitWidthRaw, unitHeightRaw), TubeColor[ybehindcount], 0, unitCenter, scale, SpriteEffects.None, 0);
						gridEblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
					if (gridEfull[j, i])
					{
						spriteBatch.Draw(Blocks, blockPos, ShapeType[gridEstyle[j, i]], ColorType[gridEstyle[j, i]], RotationType[gridEstyle[j, i]], unitCenter, scale, SpriteEffects.None, 0);
						gridEblck[j, i] = new Rectangle((int)blockPos.X, (int)blockPos.Y, unitWidth, unitHeight);
						continue;
					}
				}
			spriteBatch.End();

		}



		/// <summary>
		/// Draws a white pipe outline down the left and right columns and along the bottom row of
		/// the center grid, leaving the top row between the two corners open. That is 34 cells: 2
		/// top corners, 20 side cells and 12 bottom cells. Each position is read from centrgrid
		/// directly. ghostblck is never cleared here, but every call writes the same 34 entries.
		/// </summary>
		void DrawGhostU(GameTime gameTime)
		{
			Vector2 UL;

			UL = new Vector2(0, 0);

			spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

			for (int i = 0; i <= 11; i++)
				for (int j = 0; j <= 11; j++)
				{
					UL.X = centrgrid[j, i].X;
					UL.Y = centrgrid[j, i].Y;

					if ((j == 11 && i == 0) || (j == 0 && i == 0))
					{
						spriteBatch.Draw(Pipe, UL, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
						ghostblck[j, i] = new Rectangle((int)UL.X, (int)UL.Y, unitWidth, unitHeight);
						continue;
					}
					// The bottom corners use the whole PipeGC texture (null source). The left one
					// is mirrored with FlipHorizontally so a single image serves both sides.
					if ((j == 11 && i == 11))
					{
						spriteBatch.Draw(PipeGC, UL, null, Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
						ghostblck[j, i] = new Rectangle((int)UL.X, (int)UL.Y, unitWidth, unitHeight);
						continue;
					}
					if ((j == 0 && i == 11))
					{
						spriteBatch.Draw(PipeGC, UL, null, Color.White, 0, unitCenter, scale, SpriteEffects.FlipHorizontally, 0);
						ghostblck[j, i] = new Rectangle((int)UL.X, (int)UL.Y, unitWidth, unitHeight);
						continue;
					}
					if ((i == 11))
					{
						spriteBatch.Draw(Pipe, UL, new Rectangle(3 * unitWidthRaw, unitHeightRaw, unitWidthRaw, unitHeightRaw), Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
						ghostblck[j, i] = new Rectangle((int)UL.X, (int)UL.Y, unitWidth, unitHeight);
						continue;
					}
					if ((j == 0) || (j == 11))
					{
						spriteBatch.Draw(Pipe, UL, new Rectangle(3 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Color.White, 0, unitCenter, scale, SpriteEffects.None, 0);
						ghostblck[j, i] = new Rectangle((int)UL.X, (int)UL.Y, unitWidth, unitHeight);
						continue;
					}
				}

			spriteBatch.End();
		}

		void DrawCompass(GameTime gameTime)
		{
			// The origin is half of North's size, using integer division (a width of 65 gives 32).
			// It is used for all four labels, so each label is centered on cell (5,5) of its grid
			// when it matches North's size.
			Vector2 object_centre = new Vector2(North.Width / 2, North.Height / 2);
			// This value goes in the scale slot, so labels are drawn at their natural size. Only
			// East is rotated.
			float rotation = 1.0f;

			Vector2 Ncenter = new Vector2(gridNgrid[5, 5].X, gridNgrid[5, 5].Y);
			Vector2 Wcenter = new Vector2(gridWgrid[5, 5].X, gridWgrid[5, 5].Y);
			Vector2 Scenter = new Vector2(gridSgrid[5, 5].X, gridSgrid[5, 5].Y);
			Vector2 Ecenter = new Vector2(gridEgrid[5, 5].X, gridEgrid[5, 5].Y);

			spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
			spriteBatch.Draw(North, Ncenter, null, Color.White, 0, object_centre, rotation, SpriteEffects.None, 0);

			spriteBatch.Draw(West, Wcenter, null, Color.White, 0, object_centre, rotation, SpriteEffects.None, 0);

			spriteBatch.Draw(South, Scenter, null, Color.White, 0, object_centre, rotation, SpriteEffects.None, 0);

			// East is turned a quarter turn (Pi/2 radians) about its center, which on screen,
			// where y points down, is clockwise.
			spriteBatch.Draw(East, Ecenter, null, Color.White, MathHelper.PiOver2, object_centre, rotation, SpriteEffects.None, 0);


			spriteBatch.End();
		}

		/// <summary>
		/// Draws two framed panels tiled from the background sheet and tinted DarkKhaki. Each tile
		/// is chosen by whether its cell is a corner, an edge or an interior cell.
		/// </summary>
		void DrawPlaques(GameTime gameTime)
		{

			// width and height are last indices and the loops include them, so the large plaque is
			// 14×5 tiles and the small one is 6×3.
			int width = 13, height = 4, ghostwidth = 5, ghostheight = 2;
			Vector2 DestVector, AmassLoc, GhostLoc;
			Color Copper;

			// This initial value is overwritten before its first use.
			DestVector = new Vector2(1, 10);
			AmassLoc = new Vector2(100, 72);
			// The large plaque's rows sit at offsets 0 to 4 tiles, so an offset of 6 leaves one
			// empty row between the plaques. With unitHeight 32, for example, the small plaque
			// starts at Y = 72 + 192 = 264.
			GhostLoc = new Vector2(AmassLoc.X, (AmassLoc.Y + (unitHeight * (height + 2))));

			Copper = Color.DarkKhaki;

			spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

			for (int i = 0; i <= height; i++)
				for (int j = 0; j <= width; j++)
				{
					DestVector.X = AmassLoc.X + (j * unitWidth);
					DestVector.Y = AmassLoc.Y + (i * unitHeight);

					// Corner tests come first in the chain so corners never get an edge tile. All
					// corners use sheet column 1, turned by quarter turns about unitCenter: 0 for
					// top-left, Pi/2 for top-right, Pi for bottom-right and -Pi/2 for bottom-left.
					if ((j == width && i == height))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((j == 0 && i == height))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((j == 0 && i == 0))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, 0, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((j == width && i == 0))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((i == 0))
					{
						// Edge tiles use sheet column 0, rotated per side: Pi/2 on top, -Pi/2 on
						// the bottom, Pi on the right and 0 on the left.
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);

					}
					else if ((i == height))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);

					}
					else if ((j == width))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0);

					}
					else if ((j == 0))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, 0, unitCenter, scale, SpriteEffects.None, 0);

					}
					else
					{
						// Interior cells use sheet column 2, turned -Pi/2.
						spriteBatch.Draw(background, DestVector, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
					}
				}

			// The small plaque uses the same corner, edge and interior chain as the large one,
			// with ghostwidth and ghostheight as its last indices.
			for (int i = 0; i <= ghostheight; i++)
				for (int j = 0; j <= ghostwidth; j++)
				{
					DestVector.X = GhostLoc.X + (j * unitWidth);
					DestVector.Y = GhostLoc.Y + (i * unitHeight);

					if ((j == ghostwidth && i == ghostheight))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((j == 0 && i == ghostheight))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((j == 0 && i == 0))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, 0, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((j == ghostwidth && i == 0))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
					}
					else if ((i == 0))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);

					}
					else if ((i == ghostheight))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);

					}
					else if ((j == ghostwidth))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, MathHelper.Pi, unitCenter, scale, SpriteEffects.None, 0);

					}
					else if ((j == 0))
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(0, 0, unitWidthRaw, unitHeightRaw), Copper, 0, unitCenter, scale, SpriteEffects.None, 0);

					}
					else
					{
						spriteBatch.Draw(background, DestVector, new Rectangle(2 * unitWidthRaw, 0, unitWidthRaw, unitHeightRaw), Copper, -MathHelper.PiOver2, unitCenter, scale, SpriteEffects.None, 0);
					}
				}

			spriteBatch.End();
		}


	}//End of class
}//End of namespace
