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

        public int Mode
        {
            get { return Get<int>("gamemode"); }
            set { Set("gamemode", value); }
        }

        public void Dispose()
        {
            typeof(Guide).GetProperty("IsTrialMode").SetValue(null, true);
            Game.Dispose();
        }
    }
}
