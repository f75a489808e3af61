using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AmassCollapse.Tests
{
    /// <summary>
    /// Checks the colour-match scans on a combined 12x24 grid, where rows 0 to 11 are the north
    /// grid and rows 12 to 23 the centre grid.
    /// </summary>
    public class ScanRuleTests
    {
        // A combined 12x24 style grid, all empty (24), with the given cells of one row set.
        static int[,] Row(int row, params int[] styles)
        {
            int[,] grid = new int[12, 24];
            for (int i = 0; i < 12; i++)
                for (int j = 0; j < 24; j++)
                    grid[i, j] = 24;
            // Cells start at column 1, so Row(22, 4, 4, 4) sets columns 1, 2 and 3 of row 22.
            for (int i = 0; i < styles.Length; i++)
                grid[1 + i, row] = styles[i];
            return grid;
        }

        /// <summary>
        /// Stacks the styles upwards: the first goes at row bottom, the next one row above, and so
        /// on.
        /// </summary>
        static int[,] Column(int column, int bottom, params int[] styles)
        {
            // With no styles, Row returns an all-empty grid.
            int[,] grid = Row(0);
            for (int j = 0; j < styles.Length; j++)
                grid[column, bottom - j] = styles[j];
            return grid;
        }

        [Fact]
        public void ThreeOfAColourMatchWithTheWhiteWildCardAndNothingElse()
        {
            using (GameHarness g = new GameHarness())
            {
                bool Horizontal(int[,] grid) => (bool)g.Call("HorzCScan", grid, 1, 22, 2);
                bool Vertical(int[,] grid) => (bool)g.Call("VerticalCScan", grid, 3, 22, 0);
                // Style 18 matches any colour. The empty style 24 and a different colour break the
                // triple.
                Assert.True(Horizontal(Row(22, 4, 4, 4)));
                Assert.True(Horizontal(Row(22, 4, 18, 4)));
                Assert.True(Horizontal(Row(22, 18, 18, 7)));
                Assert.False(Horizontal(Row(22, 4, 18, 5)));
                Assert.False(Horizontal(Row(22, 4, 4, 24)));
                Assert.True(Vertical(Column(3, 22, 2, 2, 18)));
                Assert.False(Vertical(Column(3, 22, 2, 3, 2)));
                // The centred window and the any-position test see the same triple.
                Assert.True((bool)g.Call("HorzCScan", Row(22, 4, 4, 4), 2, 22, 1));
                Assert.True((bool)g.Call("NxtHzCScan", Row(22, 4, 4, 4), 3, 22));
                // Three 1s stacked in column 3 pass. Alternating 1, 2, 1, 2 in a row never forms a
                // triple.
                Assert.True((bool)g.Call("ValidScan", Column(3, 22, 1, 1, 1)));
                Assert.False((bool)g.Call("ValidScan", Row(22, 1, 2, 1, 2)));
            }
        }

        [Fact]
        public void TheBoardIsSettledOnlyWithNoMatchAndNothingHanging()
        {
            using (GameHarness g = new GameHarness())
            {
                int[,] north = Row(0);
                bool Settled(int[,] grid)
                {
                    // Keeps only rows 12 to 23, so combined row 22 becomes centre row 10.
                    int[,] center = new int[12, 12];
                    for (int i = 0; i < 12; i++)
                        for (int j = 0; j < 12; j++)
                            center[i, j] = grid[i, j + 12];
                    return (bool)g.Call("FinishedScan", center, north);
                }
                Assert.True(Settled(Row(22, 1, 2, 1)));
                Assert.False(Settled(Row(22, 1, 1, 1)));
                // A block over an empty cell has yet to fall.
                Assert.False(Settled(Column(2, 22, 24, 5)));
            }
        }

        [Fact]
        public void AScanClearsOnlyOnItsPulseAndScoresByDifficulty()
        {
            using (GameHarness g = PlayTests.NewGame())
            {
                // Fill rows are combined rows, so row 22 shows up as centre row 10 below.
                PlayTests.Fill(g, 1, 22, 3);
                PlayTests.Fill(g, 2, 22, 3);
                PlayTests.Fill(g, 3, 22, 18);
                // With RingTimer at 0 the triple is still in place after the check. At 96 the same
                // check clears it.
                g.Set("RingTimer", 0f);
                g.Call("ColorChck", 1, 0, GameHarness.Time());
                Assert.True(g.Get<bool[,]>("centerfull")[1, 10]);
                g.Set("RingTimer", 96f);
                g.Call("ColorChck", 2, 0, GameHarness.Time());
                Assert.False(g.Get<bool[,]>("centerfull")[1, 10]);
                // The white cell that completed the triple is emptied along with the two coloured
                // ones.
                Assert.Equal(24, g.Get<int[,]>("centerstyle")[3, 10]);
                // Normal: combo 2 x level 1 x 20 x one window counted twice.
                Assert.Equal(80ul, g.Get<ulong>("score"));

                g.Set("EasyMode", true);
                // A vertical triple of style 0 in column 4, rows 20 to 22.
                PlayTests.Fill(g, 4, 22, 0);
                PlayTests.Fill(g, 4, 21, 0);
                PlayTests.Fill(g, 4, 20, 0);
                g.Set("RingTimer", 96f);
                g.Call("ColorChck", 1, 0, GameHarness.Time());
                // The second clear adds 20 in EasyMode, so 80 becomes 100. bcontz0 counts both
                // clears.
                Assert.Equal(100ul, g.Get<ulong>("score"));
                Assert.Equal(2, g.Get<int>("bcontz0"));
            }
        }
    }

    public class TableRuleTests
    {
        [Fact]
        public void LevelsFollowTheClearCountOfTheGridInPlace()
        {
            using (GameHarness g = new GameHarness())
            {
                // LevelSet reads the counter of the grid given, bcontz0 to bcontz3.
                int Level(int gridpos, int count)
                {
                    g.Set("bcontz" + gridpos, count);
                    g.Call("LevelSet", gridpos);
                    return g.Get<int>("cnlevel");
                }
                // The expected levels fit one level per ten clears, capped at 16: 9 gives 1, 47
                // gives 5, and both 150 and 400 give 16.
                Assert.Equal(1, Level(0, 9));
                Assert.Equal(2, Level(0, 10));
                Assert.Equal(5, Level(2, 47));
                Assert.Equal(16, Level(3, 150));
                Assert.Equal(16, Level(1, 400));
            }
        }

        [Fact]
        public void SpeedsAndColourLimitsFollowLevelAndDifficulty()
        {
            using (GameHarness g = new GameHarness())
            {
                Assert.Equal(800f, (float)g.Call("TimeSet", 1));
                Assert.Equal(95f, (float)g.Call("TimeSet", 16));
                // Level 17 is past the table and gives 0.
                Assert.Equal(0f, (float)g.Call("TimeSet", 17));

                int Colours(bool easy, bool hard, int level)
                {
                    g.Set("EasyMode", easy);
                    g.Set("HardMode", hard);
                    g.Set("cnlevel", level);
                    return (int)g.Call("ColorLvlSet");
                }
                Assert.Equal(2, Colours(true, false, 3));
                Assert.Equal(5, Colours(true, false, 12));
                Assert.Equal(3, Colours(false, false, 3));
                Assert.Equal(9, Colours(false, false, 15));
                Assert.Equal(11, Colours(false, true, 10));

                // Only one difficulty flag is set at a time, so each result belongs to one mode.
                g.Set("EasyMode", true);
                Assert.Equal(4f, (float)g.Call("SpeedSet", 12));
                g.Set("EasyMode", false);
                g.Set("HardMode", true);
                Assert.Equal(3f, (float)g.Call("SpeedSet", 12));
                g.Set("HardMode", false);
                Assert.Equal(4f, (float)g.Call("SpeedSet", 12));
                // At level 1 on normal the speed is 11.25. By level 12 it is 4.
                Assert.Equal(11.25f, (float)g.Call("SpeedSet", 1));
            }
        }

        [Fact]
        public void ColoursAboveTheLevelLimitTurnWhite()
        {
            using (GameHarness g = PlayTests.NewGame())
            {
                PlayTests.Fill(g, 2, 22, 2);
                PlayTests.Fill(g, 3, 22, 5);
                PlayTests.Fill(g, 4, 5, 9);
                // At level 1, style 2 is kept and style 5 turns white (18), in the north grid as
                // well as the centre.
                g.Call("ColorLevelSet", 1);
                Assert.Equal(2, g.Get<int[,]>("centerstyle")[2, 10]);
                Assert.Equal(18, g.Get<int[,]>("centerstyle")[3, 10]);
                Assert.Equal(18, g.Get<int[,]>("gridNstyle")[4, 5]);
            }
        }

        [Fact]
        public void TheComboFallsBackOneStepWhenItsTimeRunsOut()
        {
            using (GameHarness g = PlayTests.NewGame())
            {
                g.Set("combo", 3);
                g.Set("comboTime", 0f);
                g.Frame();
                Assert.Equal(2, g.Get<int>("combo"));
                // The timer is reset to 10000, and the same frame's 16 is counted off it.
                Assert.Equal(10000f - 16, g.Get<float>("comboTime"));
                Assert.Equal("x2", g.Game.ComboBoard(default(GamePadState)));
            }
        }

        [Fact]
        public void TheBoardShowsHitsLeftAndAutoRollSecondsZeroPadded()
        {
            using (GameHarness g = PlayTests.NewGame())
            {
                g.Set("bcontz0", 3);
                // Shows 10 minus the clear count, two digits: 3 gives 07. From 12 it stays at 00.
                Assert.Equal("Combo-Roll: 07 Hits", g.Game.ComboRollBoard(default(GamePadState)));
                g.Set("bcontz0", 12);
                Assert.Equal("Combo-Roll: 00 Hits", g.Game.ComboRollBoard(default(GamePadState)));
                g.Set("CallRotTime", 9500f);
                // 9500 shows as 09 seconds. Negative time shows 00.
                Assert.Equal("Auto-Roll : 09 sec", g.Game.AutoRollBoard(default(GamePadState)));
                g.Set("CallRotTime", -5f);
                Assert.Equal("Auto-Roll : 00 sec", g.Game.AutoRollBoard(default(GamePadState)));
            }
        }
    }

    public class CollisionRuleTests
    {
        [Fact]
        public void ABlockStopsAtTheWallsAndAtOtherBlocks()
        {
            using (GameHarness g = PlayTests.NewGame())
            {
                int unit = g.Get<int>("unitWidth");
                float start = g.Get<Vector2>("cbPosition").X;
                // Each press is followed by a frame with nothing held, so every press counts as
                // new. Eight presses move the block only three columns.
                for (int press = 0; press < 8; press++)
                {
                    g.Press(Buttons.DPadLeft);
                    g.Frame();
                    g.Press();
                    g.Frame();
                }
                // The block's left cell stops in column 1, against the wall of column 0.
                Assert.Equal(start - 3 * unit, g.Get<Vector2>("cbPosition").X);
                for (int press = 0; press < 12; press++)
                {
                    g.Press(Buttons.DPadRight);
                    g.Frame();
                    g.Press();
                    g.Frame();
                }
                // The block spans seven columns from the left stop to the right stop.
                Assert.Equal(start + 4 * unit, g.Get<Vector2>("cbPosition").X);

                // Blocks in the next column over stop the move back.
                for (int row = 0; row < 12; row++)
                    PlayTests.Fill(g, 7, row, 1);
                g.Frame();
                g.Press(Buttons.DPadLeft);
                g.Frame();
                Assert.Equal(start + 4 * unit, g.Get<Vector2>("cbPosition").X);
            }
        }

        [Fact]
        public void ABlockTurnedIntoTheWallIsPushedBackOut()
        {
            using (GameHarness g = PlayTests.NewGame())
            {
                g.Press(Buttons.A);
                g.Frame();
                for (int press = 0; press < 8; press++)
                {
                    g.Press(Buttons.DPadLeft);
                    g.Frame();
                    g.Press();
                    g.Frame();
                }
                float x = g.Get<Vector2>("cbPosition").X;
                // The upright block stops with its x on column 1.
                Assert.Equal(g.Get<Rectangle[,]>("gridNgrid")[1, 0].X, (int)x);
                // A half turn lays the upright block across columns 2, 1 and the wall's 0.
                g.Press(Buttons.A);
                g.Frame();
                g.Press();
                g.Frame();
                // The turn pushes the block one unit right, so no cell stays over the wall column.
                Assert.Equal(x + g.Get<int>("unitWidth"), g.Get<Vector2>("cbPosition").X);
                for (int cell = 0; cell < 3; cell++)
                    Assert.True(g.Get<Rectangle[]>("actpiece")[cell].X >= (int)x);
            }
        }

        [Fact]
        public void ABlockLandsOnTheStackBelowIt()
        {
            using (GameHarness g = PlayTests.NewGame())
            {
                // A two-high white stack in column 5 at combined rows 21 and 22.
                PlayTests.Fill(g, 5, 22, 18);
                PlayTests.Fill(g, 5, 21, 18);
                g.Press(Buttons.B);
                g.Frame();
                // The block lands on centre row 8, which is combined row 20, just above the stack.
                // Columns 4 to 6 fill, and the wait is capped at 120 frames.
                PlayTests.FramesUntil(g, () => g.Get<bool[,]>("centerfull")[4, 8], 120);
                bool[,] center = g.Get<bool[,]>("centerfull");
                Assert.True(center[4, 8] && center[5, 8] && center[6, 8]);
            }
        }
    }
}
