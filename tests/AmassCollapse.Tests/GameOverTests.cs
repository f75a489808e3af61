using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AmassCollapse.Tests
{
    public class GameOverTests
    {
        // Runs game-over frames the way Update hands them to the screen.
        static void Frame(GameHarness g, params Buttons[] buttons)
        {
            g.Press(buttons);
            g.Call("Update", GameHarness.Time());
        }

        static GameHarness GameOver(bool trial, ulong score)
        {
            // Mode 5 and A through BeginGame fill Holddata with the stored table before the
            // game-over state is set. Frames in mode 4 then place the score in that table.
            GameHarness g = new GameHarness(trial);
            g.Mode = 5;
            g.Press("BeginGame", Buttons.A);
            g.Set("EasyMode", true);
            g.Set("HardMode", false);
            g.Set("score", score);
            g.Mode = 4;
            return g;
        }

        [Fact]
        public void ATieRanksBelowAndTheNameIsEnteredLetterByLetter()
        {
            GameHarness.NewStorage();
            using (GameHarness g = GameOver(true, 4000))
            {
                Frame(g);
                Game1.SaveGameData table = g.Get<Game1.SaveGameData>("Holddata");
                // The new 4000 goes below the stored 4000, at index 2. The old third entry moves
                // to index 3 and the old last entry drops off.
                Assert.Equal(new ulong[] { 5000, 4000, 4000, 3000, 2000 }, table.EScore);
                Assert.Equal("Rock ", table.EName[3]);

                Frame(g, Buttons.A);                // "A" into the first place
                Frame(g, Buttons.B);                // and back out of the second
                // B removes the letter and moves the selector back to place 0.
                Assert.Equal(0, g.Get<int>("nameslctr"));
                Frame(g, Buttons.A);
                Frame(g, Buttons.DPadDown);
                Frame(g, Buttons.A);                // "B" into the second
                Frame(g, Buttons.DPadUp);
                Frame(g, Buttons.DPadUp);           // wraps from "A" to END
                Assert.Equal("End", g.Get<string>("currentletter"));
                Frame(g, Buttons.A);
                // Choosing End pads the name with spaces to five characters and writes it at index
                // 2. The mode stays 4 until the next A moves to mode 6.
                Assert.Equal("AB   ", g.Get<Game1.SaveGameData>("Holddata").EName[2]);
                Assert.Equal(4, g.Mode);

                Frame(g, Buttons.A);
                Assert.Equal(6, g.Mode);
            }
        }

        [Fact]
        public void AFullGameSavesTheNewEntryAndReadsItBack()
        {
            string save = GameHarness.NewStorage();
            using (GameHarness g = GameOver(false, 9000))
            {
                Frame(g);
                // A score of 9000 beats every stored score, so the entry goes to the top.
                Assert.Equal(0, g.Get<int>("pos"));
                // Five letters complete the name with no End needed.
                for (int letter = 0; letter < 5; letter++)
                    Frame(g, Buttons.A);
                Assert.Equal("AAAAA", g.Get<string>("NewScore"));
            }
            // This is checked after the first game is disposed. The second game reads the same
            // storage and finds the new entry first and the old top entry moved to index 1.
            Assert.Contains("AAAAA", System.IO.File.ReadAllText(save));
            using (GameHarness g = new GameHarness(trial: false))
            {
                g.Mode = 5;
                g.Press("BeginGame", Buttons.A);
                Game1.SaveGameData table = g.Get<Game1.SaveGameData>("Holddata");
                Assert.Equal(9000ul, table.EScore[0]);
                Assert.Equal("Steel", table.EName[1]);
            }
        }

        [Fact]
        public void TheLastPlaceOfTheHardTableIsReplaced()
        {
            GameHarness.NewStorage();
            using (GameHarness g = GameOver(true, 1500))
            {
                // Difficulty is switched after setup, so only HScore receives 1500 and the easy
                // table keeps its last 1000.
                g.Set("EasyMode", false);
                g.Set("HardMode", true);
                Frame(g);
                Game1.SaveGameData table = g.Get<Game1.SaveGameData>("Holddata");
                Assert.Equal(new ulong[] { 5000, 4000, 3000, 2000, 1500 }, table.HScore);
                Assert.Equal(1000ul, table.EScore[4]);
                Assert.Equal(4, g.Get<int>("pos"));
            }
        }

        [Fact]
        public void AScoreBelowTheTableOpensNoNameEntry()
        {
            GameHarness.NewStorage();
            using (GameHarness g = GameOver(true, 1000))
            {
                Frame(g);
                // A score equal to the last place does not enter, which matches the tie rule
                // above. B then leads to mode 6.
                Assert.False(g.Get<bool>("nameactive"));
                Assert.Equal(1000ul, g.Get<Game1.SaveGameData>("Holddata").EScore[4]);
                Frame(g, Buttons.B);
                Assert.Equal(6, g.Mode);
            }
        }
    }
}
