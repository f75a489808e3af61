/*
 * Handles gamepad-driven entry of a five-character high-score name, a debug mode that writes fixed
 * block layouts into the play grids and nudges four offset counters with the triggers, teardown of
 * the audio banks and engine, horizontal placement of the next-piece preview, and the timing of an
 * animated help demonstration. Button presses are detected as edges by comparing gamePad with
 * previousGamePadState, so each press acts once however long it is held. NameBuilder and
 * HelpElements keep their progress in class fields (letter index, slot, timers), so they are
 * called every frame and pick up where the last call stopped.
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


namespace AmassCollapse
{
	public partial class Game1 : Game
	{

		/// <summary>
		/// For saving high scores for the 10 user slots
		/// </summary>
		private void NameBuilder(int Pos, bool diffmode1, bool diffmode2)
		{
		   // Set on every call; it only turns false in the frame where the name is finished, which
		   // the block at the end of the method uses to publish the name once.
		   nameactive = true;

		   #region timing

		   //forward loop
		   if ((gamePad.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released)
				|| (gamePad.ThumbSticks.Left.Y < 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
		   {
			   // The selector walks a ring of 67 entries, 0 to 66, so pressing down on 66 wraps to
			   // 0. The thumbstick counts only when it leaves centre (previous Y exactly 0),
			   // giving one step per push.
			   charslectr++; charslectr %= 67;
			   rotate = soundBank.GetCue("menumove");
			   rotate.Play();

		   }



		   //backward loop
		   else if ((gamePad.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
			   || (gamePad.ThumbSticks.Left.Y > 0 && previousGamePadState.ThumbSticks.Left.Y == 0))
		   {

			   charslectr--;
			   rotate = soundBank.GetCue("menumove");
			   rotate.Play();

			   // The decrement has no modulo, so a step up from 0 gives -1, which is mapped back
			   // to 66, the last entry of the ring.
			   if (charslectr < 0)
			   {
				   charslectr = 66;
			   }


		   }

		   #endregion

		   //assign the current letter for development and reference purposes
		  
		   currentletter = charselect[charslectr];

		   //declare END option, which stops the character select and starts SCORE DATA selection
		   #region Modes


		   if (charslectr == 66
				   && gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released
				   && fullname == false)
		   {
			   // Index 66 is the END entry: pressing A on it finishes the name early from any
			   // slot, and because this test comes first in the else-if chain it wins over the
			   // per-slot letter branches.
			   nameactive = false;
			   rotate = soundBank.GetCue("menusel");
			   rotate.Play();

			   // Unfilled slots are null; they become single spaces so the joined name is always
			   // five characters, e.g. picking A and B then END gives "AB" followed by three
			   // spaces.
			   for (int x = 0; x <= 4; x++)
			   {
				   if (TempName[x] == null)
				   {
					   TempName[x] = " ";
				   }


			   }


			   // The two mode flags pick the name table: true/false writes EName, false/false
			   // NName, false/true HName; with both true no branch matches and nothing is stored
			   // for Pos.
			   if (diffmode1 == true && diffmode2 == false)
			   {
				   Holddata.EName[Pos] = "" + TempName[0] + TempName[1] + TempName[2] + TempName[3] + TempName[4];
			   }
			   else if (diffmode1 == false && diffmode2 == false)
			   {

				   Holddata.NName[Pos] = "" + TempName[0] + TempName[1] + TempName[2] + TempName[3] + TempName[4];

			   }
			   else if (diffmode1 == false && diffmode2 == true)
			   {
				   Holddata.HName[Pos] = "" + TempName[0] + TempName[1] + TempName[2] + TempName[3] + TempName[4];

			   }




			   //save high scores to file using xbox live storage
			   if (Guide.IsTrialMode == false && NoSaveData == false && device != null && device.IsConnected)
			   {

				   // Saving is skipped in trial mode, when NoSaveData is set, or when the storage
				   // device is missing or disconnected; the name still stays in Holddata.
				   SaveHighScores(Holddata, filepathname);


			   }




			   //clear data for re-entry
			   nameslctr = 0;
			   // Slot index, letters and fill flags are reset so the next name entry starts empty
			   // at slot 0.
			   for (int x = 0; x <= 4; x++)
			   {
				   TempName[x] = null;
				   namefull[x] = false;


			   }



		   }




			//position 0 to position 1
		   else if (nameslctr == 0
			   && (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
			   && fullname == false)
		   {

			   #region save letter and advance to next position

			   // A commits the highlighted entry to the current slot and advances; slots 0 to 3
			   // each have their own identical branch because the slot number is part of the
			   // condition.
			   TempName[nameslctr] = currentletter;
			   namefull[nameslctr] = true;
			   nameslctr++;
			   rotate = soundBank.GetCue("menusel");
			   rotate.Play();

			   #endregion
		   }


		   //position 1 to position 2
		   else if (nameslctr == 1
			   && (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
			   && fullname == false)
		   {

			   #region save letter and advance to next position

			   TempName[nameslctr] = currentletter;
			   namefull[nameslctr] = true;
			   nameslctr++;
			   rotate = soundBank.GetCue("menusel");
			   rotate.Play();

			   #endregion
		   }






		   //position 1 to position 0
		   else if (nameslctr == 1
			   && (gamePad.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
			   && fullname == false)
		   {


			   #region move to prevoius letter
			   // B steps back one slot and clears the fill flag of that earlier slot; the letter
			   // stored there stays until the next A press overwrites it.
			   TempName[nameslctr] = null;
			   namefull[nameslctr - 1] = false;
			   nameslctr--;
			   #endregion

		   }



		   //position 2 to position 3
		   else if (nameslctr == 2
			   && (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
			   && fullname == false)
		   {

			   #region save letter and advance to next position


			   TempName[nameslctr] = currentletter;
			   namefull[nameslctr] = true;
			   nameslctr++;
			   rotate = soundBank.GetCue("menusel");
			   rotate.Play();

			   #endregion
		   }


		   //position 2 to position 1
		   else if (nameslctr == 2
			   && (gamePad.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
			   && fullname == false)
		   {


			   #region move to prevoius letter
			   TempName[nameslctr] = null;
			   namefull[nameslctr - 1] = false;
			   nameslctr--;
			   #endregion

		   }



		   //position 3 to position 4
		   else if (nameslctr == 3
			   && (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
			   && fullname == false)
		   {

			   #region save letter and advance to next position

			   TempName[nameslctr] = currentletter;
			   namefull[nameslctr] = true;
			   nameslctr++;
			   rotate = soundBank.GetCue("menusel");
			   rotate.Play();

			   #endregion

		   }


		   else if (nameslctr == 3
			   && (gamePad.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
			   && fullname == false)
		   {


			   #region move to prevoius letter
			   TempName[nameslctr] = null;
			   namefull[nameslctr - 1] = false;
			   nameslctr--;
			   rotate = soundBank.GetCue("menusel");
			   rotate.Play();
			   #endregion

		   }




		   //name filled - advance backup to options menu
		   //name complete
		   else if (nameslctr == 4
			   && (gamePad.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released && fullname == false))
		   {

			   #region save letter and exit option menu

			   // At the fifth slot A stores the last letter and completes the name, taking the
			   // same store-and-save path as the END entry.
			   TempName[nameslctr] = currentletter;
			   namefull[nameslctr] = true;
			   nameslctr++;
			   // nameslctr goes from 4 to 5 and the modulo turns it back to 0.
			   nameslctr %= 5;
			   nameactive = false; //advance back to options menu



			   if (diffmode1 == true && diffmode2 == false)
			   {
				   Holddata.EName[Pos] = "" + TempName[0] + TempName[1] + TempName[2] + TempName[3] + TempName[4];
			   }
			   else if (diffmode1 == false && diffmode2 == false)
			   {

					Holddata.NName[Pos] = "" + TempName[0] + TempName[1] + TempName[2] + TempName[3] + TempName[4];
				   
			   }
			   else if(diffmode1 == false && diffmode2 == true)
			   {
				   Holddata.HName[Pos] = "" + TempName[0] + TempName[1] + TempName[2] + TempName[3] + TempName[4];
			   
			   }




			   //save high scores to file using xbox live storage
			   if (Guide.IsTrialMode == false && NoSaveData == false && device != null && device.IsConnected)
			   {

				   SaveHighScores(Holddata, filepathname);


			   }

			   rotate = soundBank.GetCue("menusel");
			   rotate.Play();




			   //Clear data for repeated usage
			   nameslctr = 0;
			   for (int x = 0; x <= 4; x++)
			   {

				   TempName[x] = null;
				   namefull[x]= false;

			   }

			   #endregion

		   }
		   #endregion

		   //name highlighted is the last in the row, current letter, to the right.

		   #region move to prevoius letter

		   //not essential - need to erase and then back up

		   else if (nameslctr == 4
									   && (gamePad.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released))
		   {

			   // Once fullname is set, B at the last slot does nothing, matching the fullname
			   // guard on every A branch.
			   if (fullname == false)
			   {


				   TempName[nameslctr]=null;
				   namefull[nameslctr - 1] = false;
				   nameslctr--;
			   }

		   }
		   #endregion


		   // Runs only in the frame a name was completed: copies the stored name for this
		   // difficulty into NewScore, then sets fullname, which blocks every A edit and the
		   // slot-4 B edit until fullname is set back to false.
		   if (nameactive == false)
			{
				if (diffmode1 == true && diffmode2 == false)
				{
					NewScore = Holddata.EName[Pos];
				}
				else if (diffmode1 == false && diffmode2 == false)
				{

					NewScore = Holddata.NName[Pos];

				}
				else if (diffmode1 == false && diffmode2 == true)
				{
					NewScore = Holddata.HName[Pos];

				}



			   fullname = true;

			}



		}


		//Used to start debugging mode
		private void DebugFall(GameTime gameTime, bool Debugstate)
		{
		   //if debug mode is true

			if (Debugstate == true)
			{

			   #region back pattern testing mode
			   // Everything below runs only when Debugstate is true.
			   if (gamePad.Buttons.X == ButtonState.Pressed)
			   {



				   if ((gamePad.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released))
				   {
					   // X must be newly pressed this frame; TestPatt is set right before the
					   // pattern checks, so this value alone decides which layout below is
					   // written.
					   TestPatt = 6;



				   
					   #region Test patterns info

					   #region test pattern 1
					   // Pattern 1 fills centre columns 1 to 10, rows 0 to 10, with style 18, then
					   // the second loop empties row 0 and gives it style 24, leaving rows 1 to 10
					   // full.
					   if (TestPatt == 1)
					   {

						   //fill top 1 row

						   for (int x = 1; x <= 10; x++)
						   {

							   for (int y = 0; y <= 10; y++)
							   {

								   //top row is inactive
								   //all other blocks are set to active

								   centerfull[x, y] = true;
								   centerstyle[x, y] = 18;


							   }

						   }


						   for (int x = 1; x <= 10; x++)
						   {

							   

							   //top row is inactive
							   centerstyle[x,0] = 24;
							   centerfull[x, 0] = false;

							  


						   }

					   }
					   #endregion

					   #region test pattern 2

					   // Pattern 2 fills row 10 across columns 1 to 10 with style 2, adds style-2
					   // cells at (2,9), (2,8) and columns 5 to 7 of row 8, then fills row 9 from
					   // column 3 to 8.
					   if (TestPatt == 2)
					   {

						   //fill top 2 rows

						   for (int x = 1; x <= 10; x++)
						   {

							   //top row is special
							   centerstyle[x, 10] = 2;
							   centerfull[x, 10] = true;



						   }

						   //fill L shape
						   centerstyle[2, 9] = 2;
						   centerfull[2, 9] = true;
						   centerstyle[2, 8] = 2;
						   centerfull[2, 8] = true;

						   centerstyle[5, 8] = 2;
						   centerfull[5, 8] = true;
						   centerstyle[6, 8] = 2;
						   centerfull[6, 8] = true;
						   centerstyle[7, 8] = 2;
						   centerfull[7, 8] = true;
						   

						   for (int x = 3; x <= 8; x++)
						   {

							   

							   // Columns 3, 5 and 7 get style 1 and the continue skips the style-0
							   // write below; columns 4, 6 and 8 fall through to style 0.
							   switch (x)
							   {
								    //for the following indexes
								   case 3:
								   case 5:
								   case 7:

								   //top row is red
								   centerstyle[x,9] = 1;
								   centerfull[x, 9] = true;

									   //continue to the next loop index
								   continue;
							   }

							   //otherwise top row is blue

							   centerstyle[x, 9] = 0;
							   centerfull[x, 9] = true;

							  

						   }








					   }
					   #endregion

					   #region test pattern 3
					   if (TestPatt == 3)
					   {
						   // Patterns 3 and 4 set all three actblock entries to 2 and place
						   // two-wide stacks in the centre grid; pattern 4 has no stack at columns
						   // 7 and 8 and extends the column 5 to 6 stack up to row 7.
						   actblock[0] = 2;
						   actblock[1] = 2;
						   actblock[2] = 2;


						   //l block in the special act and set as rainbow
						   centerstyle[2, 10] = 2;
						   centerfull[2, 10] = true;
						   centerstyle[3, 10] = 2;
						   centerfull[3, 10] = true;

						   centerstyle[2, 9] = 2; centerfull[2, 9] = true;
						   centerstyle[3, 9] = 2; centerfull[3, 9] = true;

						   centerstyle[5, 10] = 0;
						   centerfull[5, 10] = true;
						   centerstyle[6, 10] = 0;
						   centerfull[6, 10] = true;
						   centerstyle[5, 9] = 2; centerfull[5, 9] = true;
						   centerstyle[6, 9] = 2; centerfull[6, 9] = true;
						   centerstyle[5, 8] = 2; centerfull[5, 8] = true;
						   centerstyle[6, 8] = 2; centerfull[6, 8] = true;

						   centerstyle[7, 10] = 0;
						   centerfull[7, 10] = true;
						   centerstyle[8, 10] = 0;
						   centerfull[8, 10] = true;
						   centerstyle[7, 9] = 2; centerfull[7, 9] = true;
						   centerstyle[8, 9] = 2; centerfull[8, 9] = true;
						   centerstyle[7, 8] = 2; centerfull[7, 8] = true;
						   centerstyle[8, 8] = 2; centerfull[8, 8] = true;

						   




					   }
					   #endregion

					   #region test patter 4

					   if (TestPatt == 4)
					   {
						   actblock[0] = 2;
						   actblock[1] = 2;
						   actblock[2] = 2;


						   //l block in the special act and set as rainbow
						   centerstyle[2, 10] = 2;
						   centerfull[2, 10] = true;
						   centerstyle[3, 10] = 2;
						   centerfull[3, 10] = true;

						   centerstyle[2, 9] = 2; centerfull[2, 9] = true;
						   centerstyle[3, 9] = 2; centerfull[3, 9] = true;

						   centerstyle[5, 10] = 0;
						   centerfull[5, 10] = true;
						   centerstyle[6, 10] = 0;
						   centerfull[6, 10] = true;
						   centerstyle[5, 9] = 2; centerfull[5, 9] = true;
						   centerstyle[6, 9] = 2; centerfull[6, 9] = true;
						   centerstyle[5, 8] = 2; centerfull[5, 8] = true;
						   centerstyle[6, 8] = 2; centerfull[6, 8] = true;
						   centerstyle[5, 7] = 2; centerfull[5, 7] = true;
						   centerstyle[6, 7] = 2; centerfull[6, 7] = true;



					   }

					   #endregion


					   //Reset grids
					   if (TestPatt == 0)
					   {

						   //Reset both grids for checking

						   cbPosition = new Vector2(gridNgrid[6, 5].X, gridNgrid[6, 5].Y);


					   #region Original code - Normal behavor of grids. grids act as they normally do
						   // Pattern 0 moves cbPosition to gridNgrid cell (6,5), then fills
						   // columns 1 to 4 of both grids with style 2: rows 0 to 11 in gridN,
						   // rows 0 to 10 in the centre grid.
						   for (int x = 1; x <= 4; x++)
						   {
							   for (int y = 0; y <= 11; y++)
							   {
								   gridNstyle[x, y] = 2;
								   gridNfull[x, y] = true;



							   }
						   }

						   for (int x = 1; x <= 4; x++)
						   {
							   for (int y = 0; y <= 10; y++)
							   {
								   centerstyle[x, y] = 2;
								   centerfull[x, y] = true;



							   }
						   }


					   #endregion
					   }
					   #region contrast test mode 1
					   if (TestPatt == 5)
					   {

						   cbPosition = new Vector2(gridNgrid[6, 5].X, gridNgrid[6, 5].Y);


					   #region All patterns set to burnt in to check draw behavior for enabled user color setting options
					   // Only x = 1 and 3 pass the test, so columns 1 and 3 are filled and column
					   // 2 is left as it was.
					   for (int x = 1; x <= 3; x++)
					   {
						   for (int y = 0; y <= 11; y++)
						   {

							   //Test pattern exclusions are here,

							   //the other shades of grey set as burnt in
							   if (x == 1 || x == 3)
							   {
								   gridNstyle[x, y] = 2;
								   gridNfull[x, y] = true;
							   }
							   

						   }


					   }

					   for (int x = 1; x <= 3; x++)
					   {
						   for (int y = 0; y <= 10; y++)
						   {
							   //exclude the pattern in contrast test mode.

							   //only one block is burnt in, no grids, used to check that its value doesn't get destroyed, black level blocks.
							   //when selecting a block burn in pattern that my be destroyed

							   //the other shades of grey set as burnt in
							   if (x == 1 || x == 3)
							   {

								   centerstyle[x, y] = 0;
								   centerfull[x, y] = true;
							   }



						   }
					   }

					   // Runs after the column loops, so row 1 of gridN, including the cells of
					   // columns 1 and 3 just set to style 2, ends up style 1 across columns 1 to
					   // 10.
					   for (int x = 1; x <= 10; x++)
					   {
						   gridNstyle[x, 1] = 1; gridNfull[x, 1] = true;

						   //y's 0,1 and 2 are all fine
					   }
					   #endregion
					   }
					   #endregion

					   #region contrast test mode 2
					   if (TestPatt == 6)
					   {
						   // Pattern 6 writes a winding path of style-1 cells in gridN and another
						   // in the centre grid, each cell set to full.
						   cbPosition = new Vector2(gridNgrid[9, 10].X, centrgrid[9, 10].Y);

						   //l block of red
						   gridNstyle[5, 11] = 1;
						   gridNfull[5, 11] = true;
						   gridNstyle[5, 10] = 1;
						   gridNfull[5, 10] = true;
						   gridNstyle[4, 10] = 1;
						   gridNfull[4, 10] = true;
						   gridNstyle[3, 10] = 1;
						   gridNfull[3, 10] = true;
						   gridNstyle[3, 9] = 1;
						   gridNfull[3, 9] = true;
						   gridNstyle[3, 9] = 1;
						   gridNfull[3, 9] = true;
						   gridNstyle[2, 9] = 1;
						   gridNfull[2, 9] = true;
						   gridNstyle[1, 9] = 1;
						   gridNfull[1, 9] = true;
						   gridNstyle[1, 8] = 1;
						   gridNfull[1, 8] = true;
						   gridNstyle[1, 7] = 1;
						   gridNfull[1, 7] = true;
						   gridNstyle[2, 7] = 1;
						   gridNfull[2, 7] = true;
						   gridNstyle[3, 7] = 1;
						   gridNfull[3, 7] = true;
						   gridNstyle[3, 6] = 1;
						   gridNfull[3, 6] = true;
						   gridNstyle[3, 5] = 1;
						   gridNfull[3, 5] = true;
						   gridNstyle[2, 5] = 1;
						   gridNfull[2, 5] = true;
						   gridNstyle[1, 5] = 1;
						   gridNfull[1, 5] = true;
						   gridNstyle[1, 4] = 1;
						   gridNfull[1, 4] = true;
						   gridNstyle[1, 3] = 1;
						   gridNfull[1, 3] = true;
						   gridNstyle[2, 3] = 1;
						   gridNfull[2, 3] = true;
						   gridNstyle[3, 3] = 1;
						   gridNfull[3, 3] = true;
						   gridNstyle[3, 2] = 1;
						   gridNfull[3, 2] = true;
						   gridNstyle[3, 1] = 1;
						   gridNfull[3, 1] = true;

						   //create an L red block in center grid
						   centerstyle[1, 10] = 1;
						   centerfull[1, 10] = true;
						   centerstyle[2, 10] = 1;
						   centerfull[2, 10] = true;
						   centerstyle[3, 10] = 1;
						   centerfull[3, 10] = true;
						   centerstyle[3, 9] = 1;
						   centerfull[3, 9] = true;
						   centerstyle[3, 8] = 1;
						   centerfull[3, 8] = true;
						   centerstyle[4, 8] = 1;
						   centerfull[4, 8] = true;
						   centerstyle[5, 8] = 1;
						   centerfull[5, 8] = true;
						   centerstyle[5, 7] = 1;
						   centerfull[5, 7] = true;
						   centerstyle[5, 6] = 1;
						   centerfull[5, 6] = true;
						   centerstyle[6, 6] = 1;
						   centerfull[6, 6] = true;
						   centerstyle[7, 6] = 1;
						   centerfull[7, 6] = true;
						   centerstyle[7, 5] = 1;
						   centerfull[7, 5] = true;
						   centerstyle[7, 4] = 1;
						   centerfull[7, 4] = true;
						   centerstyle[8, 4] = 1;
						   centerfull[8, 4] = true;
						   centerstyle[9, 4] = 1;
						   centerfull[9, 4] = true;
						   centerstyle[9, 3] = 1;
						   centerfull[9, 3] = true;
						   centerstyle[9, 2] = 1;
						   centerfull[9, 2] = true;
						   centerstyle[8, 2] = 1;
						   centerfull[8, 2] = true;
						   centerstyle[7, 2] = 1;
						   centerfull[7, 2] = true;
						   centerstyle[7, 1] = 1;
						   centerfull[7, 1] = true;
						   centerstyle[7, 0] = 1;
						   centerfull[7, 0] = true;
						   centerstyle[6, 0] = 1;
						   centerfull[6, 0] = true;
						   centerstyle[5, 0] = 1;
						   centerfull[5, 0] = true;




					   }

					   #endregion

					   #endregion


				   }

			   }
			   #endregion
					
					
				#region gridpos Manual Grid Positioning

				#region gridpos 0-3

				// Any rise in the analog left trigger since last frame adds 1 to the counter
				// chosen by gridpos, so a slow pull can add 1 on several frames; gridpos values
				// outside 0 to 3 change nothing, and nothing happens while cnlevel is 16.
				if (gamePad.Triggers.Left > previousGamePadState.Triggers.Left && cnlevel != 16)
				{


					switch (gridpos)
					{
						//x
						case 0:
							bcontz0 += 1;
							break;
						//y
						case 1:
							bcontz1 += 1;
							break;

						case 2:
							bcontz2 += 1;
							break;
						//y
						case 3:
							bcontz3 += 1;
							break;
					}



				}
				#endregion

				#region gridpos 0-3

				// The right trigger mirrors this, subtracting 1, and is disabled while cnlevel is
				// 1.
				if (gamePad.Triggers.Right > previousGamePadState.Triggers.Right && cnlevel != 1)
				{


					switch (gridpos)
					{
						//x
						case 0:
							bcontz0 -= 1;
							break;
						//y
						case 1:
							bcontz1 -= 1;
							break;

						case 2:
							bcontz2 -= 1;
							break;
						//y
						case 3:
							bcontz3 -= 1;
							break;
					}



				}
				#endregion 
				#endregion


			}


		}








		/// <summary>
		/// Destroys audio engine
		/// </summary>
		private void DeleteAudio()
		{
			// Banks are disposed ahead of the engine; soundBank must not be used for cues
			// afterwards, as NameBuilder does on every menu move.
			soundBank.Dispose();
			waveBank.Dispose();
			soundEngine.Dispose();


		}




		//used to center title screen blocks when toggling between iitems
		Vector2 NextPShift(int nextbt)
		{





			//position for the shape
			Vector2 gametextrafPos0 = new Vector2(100, 285);

			//storage for title block shifting
			Vector2 gametextrafPos = new Vector2(100, 285);

			// The offset is half of five unit widths; stp / 2 is integer division done before the
			// float assignment, so for example unitWidth 25 gives stp 125 and stp2 62, not 62.5.
			int stp = (unitWidth * 5);

			float stp2 = stp / 2;


			// X is the base 100 plus stp2, shifted 10 right when nxtpiece entries 6 and 2 have X 0
			// (and 7 and 3 are not both 0), and 10 left otherwise; with stp2 62 that gives 162,
			// 172 or 152, while Y stays 285.
			if ((nxtpiece[7].X == 0) && (nxtpiece[3].X == 0))
			{

				gametextrafPos.X = gametextrafPos0.X + (stp2);

			}

			else if ((nxtpiece[6].X == 0) && (nxtpiece[2].X == 0))
			{
				gametextrafPos.X = gametextrafPos0.X + (stp2) + 10;

			}

			else
			{
				gametextrafPos.X = gametextrafPos0.X + (stp2) - 10;
			}




			return gametextrafPos;


		}



		/// <summary>
		/// Advances a four-step help demonstration each frame: every 750 ms it turns a rotation
		/// angle, shuffles the HPBintS entries and moves the target to the next of four cells, and
		/// at the last cell it hides the display.
		/// </summary>
		private void HelpElements(GameTime gameTime)
		{
			// ElapsedGameTime.Milliseconds is the millisecond part of the frame time, which equals
			// the whole frame time for frames shorter than one second.
			float elapsed = gameTime.ElapsedGameTime.Milliseconds;


			// Each demo step lasts 750 ms: HPTimer drives the step, HPTimerD the hide at the end.
			float Delta = 750f;




			//position blocks

			Vector2[] Helpmatch = new Vector2[4];

			//match 4

			Helpmatch[0] = new Vector2(centrgrid[6, 3].X, centrgrid[6, 3].Y);

			// The four target cells share the X of centrgrid cell (6,3) and take Y from rows 3 to
			// 6, a vertical line of four.
			Helpmatch[1] = new Vector2(centrgrid[6, 3].X, centrgrid[6, 4].Y);
			Helpmatch[2] = new Vector2(centrgrid[6, 3].X, centrgrid[6, 5].Y);
			Helpmatch[3] = new Vector2(centrgrid[6, 3].X, centrgrid[6, 6].Y);


			if (HPTimer >= Delta)
			{



				// The rotation advances a quarter turn per step and wraps at a full turn, cycling
				// 0, π/2, π, 3π/2.
				HProtation = HProtation + MathHelper.PiOver2;

				HProtation = HProtation % MathHelper.TwoPi;

				// HPBintS[3] is used as scratch to rotate entries 0 to 2 left by one (new 0 = old
				// 1, new 1 = old 2, new 2 = old 0), then entry 3 is set to 24.
				HPBintS[3] = HPBintS[0];
				HPBintS[0] = HPBintS[1];
				HPBintS[1] = HPBintS[2];
				HPBintS[2] = HPBintS[3];
				HPBintS[3] = 24;
				HPMatchCount++;

				// HPMatchCount cycles 0, 1, 2, 3, selecting the next Helpmatch cell.
				HPMatchCount %= 4;
				HPTimer = 0;

			}
			else
			{

				HPTimer += elapsed;
			}

			//Position for the desirable match
			HPMatchPos = Helpmatch[HPMatchCount];


			// On the last cell (row 6) with HPTimerD at 750 ms or more, the display is hidden,
			// Playclear is called and the timer restarts; the return skips the accumulation below
			// for this frame.
			if ((HPMatchPos.Y == Helpmatch[3].Y) && HPTimerD >= Delta)
			{
				HPdisplay = false;

				Playclear();

				HPTimerD = 0;

				return;

			}
			else if ((HPMatchPos.Y != Helpmatch[3].Y))
			{
		

				// On any other cell the display is shown again; on the last cell before HPTimerD
				// reaches Delta the flag is left unchanged.
				HPdisplay = true;


			}


			// HPTimerD is reset only in the branch above, so it keeps counting through cells 0 to
			// 2.
			HPTimerD += elapsed;

		}







	}
}
