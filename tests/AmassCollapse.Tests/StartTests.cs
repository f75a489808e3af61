/*
 * Drives Game1 through a GameHarness to check how play starts: the logo screen (mode 11) hands
 * over to the title (mode 5) either through its own fade or on a button press, and the title's
 * BeginGame moves to mode 0 with the high-score table loaded. Get, Set and Call reach Game1
 * members by name as strings, so renaming one of those members breaks these tests when they run
 * rather than when they compile. Each title test first takes a fresh save path from NewStorage, so
 * whether the file exists depends only on that test.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AmassCollapse.Tests
{
    public class StartTests
    {
        [Fact]
        public void LogoFadesToTitleByItself()
        {
            using (GameHarness g = new GameHarness())
            {
                Assert.Equal(11, g.Mode);
                // The 60-frame cap stops the loop from running forever if the fade never ends, and
                // the loop exits as soon as the mode leaves 11.
                for (int frame = 0; frame < 60 && g.Mode == 11; frame++)
                    g.Frame(100);
                Assert.Equal(5, g.Mode);
                // The fade counter must be back at zero once the hand-over is done.
                Assert.Equal(0, g.Get<int>("Fcount"));
            }
        }

        [Fact]
        public void TheLogoBrightensWithTheFade()
        {
            using (GameHarness g = new GameHarness())
            {
                // Sets the fade step directly, draws one frame and reads back the single pixel at
                // 640,360.
                Microsoft.Xna.Framework.Color Centre(int step)
                {
                    g.Set("Fcount", step);
                    g.Call("Draw", GameHarness.Time());
                    Microsoft.Xna.Framework.Color[] pixel = new Microsoft.Xna.Framework.Color[1];
                    g.Game.GraphicsDevice.GetBackBufferData(new Microsoft.Xna.Framework.Rectangle(640, 360, 1, 1), pixel, 0, 1);
                    return pixel[0];
                }
                // The expected values fit a rise of 5 per step: step 0 gives 0, step 20 gives 100
                // and step 51 gives 255, the top of a byte channel.
                Assert.Equal(0, Centre(0).R);
                Assert.Equal(100, Centre(20).G);
                Assert.Equal(255, Centre(51).B);
            }
        }

        [Fact]
        public void AButtonSkipsLogo()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Press(Buttons.X);
                // A single Update with X held is enough, with no fade frames run first.
                g.Call("Update", GameHarness.Time());
                Assert.Equal(5, g.Mode);
            }
        }
    }

    public class TitleTests
    {
        [Fact]
        public void TrialUsesDefaultScoresAndWritesNothing()
        {
            string save = GameHarness.NewStorage();
            using (GameHarness g = new GameHarness())
            {
                g.Mode = 5;
                // Trial is the harness default, so the save path from NewStorage must stay absent.
                g.Press("BeginGame", Buttons.Start);
                Assert.Equal(0, g.Mode);
                Game1.SaveGameData scores = g.Get<Game1.SaveGameData>("Holddata");
                Assert.Equal(new ulong[] { 5000, 4000, 3000, 2000, 1000 }, scores.NScore);
                Assert.Equal("Steel", scores.EName[0]);
                Assert.False(System.IO.File.Exists(save));
            }
        }

        [Fact]
        public void FullGameWritesDefaultScoresOnFirstRunAndReadsThemBack()
        {
            string save = GameHarness.NewStorage();
            using (GameHarness g = new GameHarness(trial: false))
            {
                g.Mode = 5;
                g.Press("BeginGame", Buttons.A);
                Assert.Equal(0, g.Mode);
                Assert.True(System.IO.File.Exists(save));
                Assert.Equal("Radon", g.Get<Game1.SaveGameData>("Holddata").HName[4]);
            }
            // A later start reads what is in the file rather than the defaults.
            System.IO.File.WriteAllText(save, System.IO.File.ReadAllText(save).Replace("Radon", "Rn222"));
            // A new harness has nothing cached, so the name can only come from the edited file.
            using (GameHarness g = new GameHarness(trial: false))
            {
                g.Mode = 5;
                g.Press("BeginGame", Buttons.Start);
                Assert.Equal("Rn222", g.Get<Game1.SaveGameData>("Holddata").HName[4]);
            }
            // After a cancelled device choice (NoSaveData) nothing is written, and the defaults
            // are loaded all the same.
            save = GameHarness.NewStorage();
            using (GameHarness g = new GameHarness(trial: false))
            {
                g.Set("NoSaveData", true);
                g.Mode = 5;
                g.Press("BeginGame", Buttons.A);
                Assert.Equal(0, g.Mode);
                Assert.Equal("Radon", g.Get<Game1.SaveGameData>("Holddata").HName[4]);
                Assert.False(System.IO.File.Exists(save));
            }
        }
    }
}
