using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AmassCollapse.Tests
{
    public class PlayTests
    {
        // Starts a Normal game and runs a frame so the first block is laid out.
        internal static GameHarness NewGame(bool trial = true)
        {
            GameHarness g = new GameHarness(trial);
            g.Mode = 12;
            g.Set("selector", 1);
            g.Press("ModeSelector", Buttons.A);
            g.Press();
            g.Frame();
            return g;
        }

        // Fills a cell of the combined column: rows 0-11 are the north grid, 12-23 the center.
        internal static void Fill(GameHarness g, int column, int row, int style)
        {
            g.Get<bool[,]>(row < 12 ? "gridNfull" : "centerfull")[column, row % 12] = true;
            g.Get<int[,]>(row < 12 ? "gridNstyle" : "centerstyle")[column, row % 12] = style;
        }

        static bool Full(GameHarness g, int column, int row)
        {
            return g.Get<bool[,]>(row < 12 ? "gridNfull" : "centerfull")[column, row % 12];
        }

        static int Style(GameHarness g, int column, int row)
        {
            return g.Get<int[,]>(row < 12 ? "gridNstyle" : "centerstyle")[column, row % 12];
        }

        internal static void FramesUntil(GameHarness g, Func<bool> done, int most = 600)
        {
            g.Press();
            for (int frame = 0; frame < most && !done(); frame++)
                g.Frame();
            Assert.True(done());
        }

        [Fact]
        public void ABlockMovesRotatesDropsAndIsPaintedIntoTheGrid()
        {
            using (GameHarness g = NewGame())
            {
                int unit = g.Get<int>("unitWidth");
                float x = g.Get<Vector2>("cbPosition").X;
                g.Press(Buttons.DPadLeft);
                g.Frame();
                Assert.Equal(x - unit, g.Get<Vector2>("cbPosition").X);
                g.Press(Buttons.DPadRight);
                g.Frame();
                Assert.Equal(x, g.Get<Vector2>("cbPosition").X);

                g.Press(Buttons.A);
                g.Frame();
                Assert.Equal(MathHelper.PiOver2, g.Get<float>("cbRotation"));
                g.Press();
                g.Frame();
                for (int turn = 0; turn < 3; turn++)
                {
                    g.Press(Buttons.A);
                    g.Frame();
                }
                Assert.Equal(0f, g.Get<float>("cbRotation"));

                int[] colours = (int[])g.Get<int[]>("actblock").Clone();
                g.Press(Buttons.B);
                g.Frame();
                Assert.True(g.Get<bool>("drop"));
                FramesUntil(g, () => Full(g, 5, 22));
                // The three cells land side by side on the floor, in the block's order.
                for (int i = 0; i < 3; i++)
                    Assert.Equal(colours[i], Style(g, 4 + i, 22));
            }
        }

        [Fact]
        public void AColourMatchClearsScoresAndTheRestFalls()
        {
            using (GameHarness g = NewGame())
            {
                int colour = g.Get<int[]>("actblock")[0];
                int other = (colour + 1) % 3;
                // Two of the block's first colour under its left cell, and one other colour
                // beside them that is left hanging once the match clears.
                Fill(g, 4, 22, colour);
                Fill(g, 4, 21, colour);
                Fill(g, 3, 21, other);
                Fill(g, 3, 22, other == 0 ? 1 : 0);
                g.Press(Buttons.B);
                g.Frame();
                FramesUntil(g, () => !Full(g, 4, 21) && !Full(g, 4, 22));
                Assert.True(g.Get<ulong>("score") > 0);
                Assert.Equal(1, g.Get<int>("bcontz0"));
                // The block's other two cells fall to the floor.
                FramesUntil(g, () => Full(g, 5, 22) && Full(g, 6, 22));
            }
        }

        [Fact]
        public void TheGridTurnsOnItsAutoRollTimerAndOnItsClearCount()
        {
            using (GameHarness g = NewGame())
            {
                g.Get<bool[,]>("gridWfull")[5, 5] = true;
                g.Get<int[,]>("gridWstyle")[5, 5] = 2;
                g.Set("rotateleft", 10);
                g.Set("rotateright", 20);
                g.Set("blockready", true);
                g.Set("CallRotTime", 0f);
                FramesUntil(g, () => g.Get<int>("gridpos") != 0);
                // A right turn brings the west grid round to the north; a timed-out turn adds no
                // combo.
                Assert.Equal(3, g.Get<int>("gridpos"));
                Assert.Equal(2, g.Get<int[,]>("gridNstyle")[6, 5]);
                Assert.Equal(1, g.Get<int>("combo"));
                Assert.Equal(30000f, g.Get<float>("CallRotTime"));

                // Once this position's clear count reaches the allowance, the next lock turns the
                // grid toward the larger roll count, adds two to the combo and sets the next
                // allowance from the count saved for the position it turns to.
                FramesUntil(g, () => g.Get<Vector2>("cbPosition").X > 0);
                g.Set("bcontz3", g.Get<int>("nextmove"));
                g.Set("bcontz0", 4);
                g.Set("rotateleft", 50);
                g.Set("rotateright", 0);
                g.Press(Buttons.B);
                g.Frame();
                FramesUntil(g, () => g.Get<int>("gridpos") != 3);
                Assert.Equal(0, g.Get<int>("gridpos"));
                Assert.Equal(3, g.Get<int>("combo"));
                Assert.Equal(14, g.Get<int>("nextmove"));
            }
        }

        [Fact]
        public void AStackThatReachesTheSpawnEndsTheGame()
        {
            using (GameHarness g = NewGame())
            {
                // The stack stands one row below the spawn row.
                for (int row = 1; row < 23; row++)
                    Fill(g, 5, row, 18);
                FramesUntil(g, () => g.Mode != 3, 60);
                Assert.Equal(4, g.Mode);
            }
        }

        [Fact]
        public void FiveMinutesOfTrialPlayEndTheGame()
        {
            using (GameHarness g = NewGame())
            {
                Assert.Equal(300000f - 16, g.Get<float>("TrialTime"));
                g.Set("TrialTime", 16f);
                g.Frame();
                Assert.Equal(3, g.Mode);
                g.Frame();
                Assert.Equal(4, g.Mode);
                Assert.Equal(300000f, g.Get<float>("TrialTime"));
            }
        }
    }
}
