using System;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AmassCollapse.Tests
{
    public class MenuTests
    {
        static float Volume(GameHarness g, string category)
        {
            AudioCategory audio = g.Get<AudioCategory>(category);
            // This reads the first element of AudioCategory's non-public _volume array by
            // reflection, so it relies on that field's name and type.
            return ((float[])typeof(AudioCategory).GetField("_volume", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(audio))[0];
        }

        [Fact]
        public void MainMenuWrapsAndOpensEachEntry()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Mode = 0;
                // The main menu has four entries. Up from 0 wraps to 3, and Down from 3 wraps to
                // 0.
                g.Press("ActionSelector", Buttons.DPadUp);
                Assert.Equal(3, g.Get<int>("selector"));
                g.Press("ActionSelector", Buttons.DPadDown);
                Assert.Equal(0, g.Get<int>("selector"));
                g.Press("ActionSelector", Buttons.DPadDown);
                g.Press("ActionSelector", Buttons.DPadDown);
                Assert.Equal(2, g.Get<int>("selector"));

                // Entry 2 opens mode 7. Entry 1 opens mode 1 with Start as well as A.
                g.Press("ActionSelector", Buttons.A);
                Assert.Equal(7, g.Mode);
                g.Mode = 0;
                g.Set("selector", 1);
                g.Press("ActionSelector", Buttons.Start);
                Assert.Equal(1, g.Mode);
                g.Mode = 0;
                g.Press("ActionSelector", Buttons.A);
                Assert.Equal(12, g.Mode);

                g.Mode = 0;
                // Y and B act as shortcuts only through Update, reaching modes 6 and 5.
                g.Press(Buttons.Y);
                g.Call("Update", GameHarness.Time());
                Assert.Equal(6, g.Mode);
                g.Mode = 0;
                g.Press(Buttons.B);
                g.Call("Update", GameHarness.Time());
                Assert.Equal(5, g.Mode);

                g.Mode = 0;
                g.Set("selector", 3);
                g.Press("ActionSelector", Buttons.A);
                // Entry 3 requests exit. The test reads the framework's non-public _shouldExit
                // field instead of letting the run end.
                Assert.True((bool)typeof(Microsoft.Xna.Framework.Game).GetField("_shouldExit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(g.Game));
            }
        }

        [Fact]
        public void EachDifficultyStartsAGameWithItsMoveAllowance()
        {
            using (GameHarness g = new GameHarness())
            {
                // These are the moves allowed for rows 0, 1 and 2. Only row 0 sets EasyMode and
                // only row 2 sets HardMode.
                int[] allowance = { 14, 10, 6 };
                for (int row = 0; row < 3; row++)
                {
                    g.Mode = 12;
                    g.Set("selector", row);
                    // A nonzero score shows that starting a game resets it.
                    g.Set("score", 99ul);
                    g.Press("ModeSelector", Buttons.A);
                    Assert.Equal(3, g.Mode);
                    Assert.Equal(allowance[row], g.Get<int>("nextmove"));
                    Assert.Equal(row == 0, g.Get<bool>("EasyMode"));
                    Assert.Equal(row == 2, g.Get<bool>("HardMode"));
                    Assert.Equal(0ul, g.Get<ulong>("score"));
                }
                g.Mode = 12;
                g.Press(Buttons.B);
                g.Call("Update", GameHarness.Time());
                Assert.Equal(0, g.Mode);
            }
        }

        [Fact]
        public void OptionsToggleAndStepVolumesWithWrap()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Mode = 1;
                // ProjectOn starts on, so one A turns it off.
                g.Press("OptionSelector", Buttons.A);
                Assert.False(g.Get<bool>("ProjectOn"));
                // The options menu has five entries. Up from 0 wraps to 4.
                g.Press("OptionSelector", Buttons.DPadUp);
                Assert.Equal(4, g.Get<int>("selector"));

                g.Set("selector", 1);
                g.Press("OptionSelector", Buttons.A);
                Assert.False(g.Get<bool>("Music8B"));

                g.Set("selector", 2);
                g.Set("SFXSelect", 8);
                // Volume steps run 0..8 and wrap both ways. Step 0 is silent and step 8 is volume
                // 2.
                g.Press("OptionSelector", Buttons.DPadRight);
                Assert.Equal(0, g.Get<int>("SFXSelect"));
                Assert.Equal(0f, Volume(g, "SoundFX"));
                g.Press("OptionSelector", Buttons.DPadLeft);
                Assert.Equal(8, g.Get<int>("SFXSelect"));
                Assert.Equal(2f, Volume(g, "SoundFX"));

                g.Set("selector", 3);
                g.Set("BGMSelect", 0);
                g.Press("OptionSelector", Buttons.DPadLeft);
                Assert.Equal(8, g.Get<int>("BGMSelect"));
                Assert.Equal(2f, Volume(g, "BackGM"));
                // A on the music row steps forward like Right, wrapping 8 to 0.
                g.Press("OptionSelector", Buttons.A);
                Assert.Equal(0, g.Get<int>("BGMSelect"));
                Assert.Equal(0f, Volume(g, "BackGM"));

                g.Set("selector", 4);
                // Entry 4 returns to the main menu.
                g.Press("OptionSelector", Buttons.A);
                Assert.Equal(0, g.Mode);
            }
        }

        [Fact]
        public void StartPausesAndResumesAndMenuLeavesTheGame()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Mode = 12;
                g.Press("ModeSelector", Buttons.A);
                // Start toggles between play, mode 3, and pause, mode 2. Each press needs a full
                // frame.
                g.Press(Buttons.Start);
                g.Frame();
                Assert.Equal(2, g.Mode);
                g.Press(Buttons.Start);
                g.Frame();
                Assert.Equal(3, g.Mode);

                g.Mode = 2;
                g.Set("selector", 1);
                g.Set("SFXSelect", 8);
                // Row 1 of the pause menu steps the effects volume with the same wrap.
                g.Press("PauseSelector", Buttons.DPadRight);
                Assert.Equal(0, g.Get<int>("SFXSelect"));
                Assert.Equal(0f, Volume(g, "SoundFX"));
                g.Set("selector", 0);
                // The pause menu has four entries, and the last returns to the main menu.
                g.Press("PauseSelector", Buttons.DPadUp);
                Assert.Equal(3, g.Get<int>("selector"));
                g.Press("PauseSelector", Buttons.A);
                Assert.Equal(0, g.Mode);
            }
        }

        [Fact]
        public void HighScoresReturnToTheMenu()
        {
            using (GameHarness g = new GameHarness())
            {
                foreach (Buttons button in new[] { Buttons.Y, Buttons.A })
                {
                    g.Mode = 6;
                    g.Press(button);
                    g.Frame();
                    Assert.Equal(0, g.Mode);
                }
            }
        }

        [Fact]
        public void HelpAnimatesAndLeavesThroughTheTrialPage()
        {
            using (GameHarness g = new GameHarness())
            {
                g.Mode = 7;
                // With no buttons held, the help page only animates.
                g.Press();
                for (int frame = 0; frame < 10; frame++)
                    g.Frame(100);
                // After ten Frame(100) calls the help piece has turned π/2 and matched once.
                Assert.Equal((float)Math.PI / 2, g.Get<float>("HProtation"), 3);
                Assert.Equal(1, g.Get<int>("HPMatchCount"));

                // With the harness default, B leads to the trial page, mode 10, and A there
                // returns to the menu.
                g.Press(Buttons.B);
                g.Frame();
                Assert.Equal(10, g.Mode);
                g.Press(Buttons.A);
                g.Frame();
                Assert.Equal(0, g.Mode);
            }
            using (GameHarness g = new GameHarness(trial: false))
            {
                g.Mode = 7;
                // With trial off, A leaves help straight for the menu.
                g.Press(Buttons.A);
                g.Frame();
                Assert.Equal(0, g.Mode);
            }
        }
    }
}
