using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AmassCollapse.Tests
{
    // Runs the real Game1 (window, content, audio) for the tests and reaches its private members.
    public sealed class GameHarness : IDisposable
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        static readonly System.Collections.Generic.List<Game1> Kept = new System.Collections.Generic.List<Game1>();

        public readonly Game1 Game = new Game1();

        public GameHarness(bool trial = true)
        {
            // The store stand-in answers trial; only a test turns it off.
            typeof(Guide).GetProperty("IsTrialMode").SetValue(null, trial);
            Game.RunOneFrame();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(Game1).GetField(name, Any).GetValue(Game);
        }

        public void Set(string name, object value)
        {
            typeof(Game1).GetField(name, Any).SetValue(Game, value);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(Game1).GetMethod(name, Any).Invoke(Game, args);
        }

        // Points the storage device's folder ($XDG_DATA_HOME) at a new temporary directory and
        // returns the path ScoreSave.sav is kept at.
        public static string NewStorage()
        {
            string root = System.IO.Directory.CreateTempSubdirectory("amass").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", root);
            return System.IO.Path.Combine(root, "AmassCollapse", "ScoreSave.sav");
        }

        public static GameTime Time(int milliseconds = 16)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(milliseconds));
        }

        // Sets this frame's pad to the given buttons held and the previous frame's to none.
        public void Press(params Buttons[] buttons)
        {
            Set("previousGamePadState", new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, new Buttons[0]));
            Set("gamePad", new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, buttons));
        }

        // Presses the buttons and hands the frame to a screen's own handler.
        public void Press(string handler, params Buttons[] buttons)
        {
            Press(buttons);
            Call(handler, Time());
        }

        // One tick as the game runs it: Update, then Draw, which also lays out the piece and the
        // collision edges that the next Update reads.
        public void Frame(int milliseconds = 16)
        {
            Call("Update", Time(milliseconds));
            Call("Draw", Time(milliseconds));
        }

        public int Mode
        {
            get { return Get<int>("gamemode"); }
            set { Set("gamemode", value); }
        }

        public void Dispose()
        {
            typeof(Guide).GetProperty("IsTrialMode").SetValue(null, true);
            // A disposed Game shuts OpenAL down for the whole process, and a finalized one tears
            // its window down off the main thread, so every game stays open until the run ends.
            Kept.Add(Game);
        }
    }
}
