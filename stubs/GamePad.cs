// Stand-in for the Xbox 360 controller, a device this machine lacks: pad One is connected and reads the
// keyboard (arrow keys: D-pad; A, B, X, Y: those buttons; Enter: Start; Backspace: Back; Q, E: left and
// right shoulder), pads Two to Four are not connected. Declared in the game's namespace, it takes
// precedence over MonoGame's GamePad in the game's files.
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AmassCollapse
{
    public static class GamePad
    {
        static readonly Dictionary<Keys, Buttons> KeyButtons = new Dictionary<Keys, Buttons>
        {
            { Keys.Up, Buttons.DPadUp }, { Keys.Down, Buttons.DPadDown },
            { Keys.Left, Buttons.DPadLeft }, { Keys.Right, Buttons.DPadRight },
            { Keys.A, Buttons.A }, { Keys.B, Buttons.B }, { Keys.X, Buttons.X }, { Keys.Y, Buttons.Y },
            { Keys.Enter, Buttons.Start }, { Keys.Back, Buttons.Back },
            { Keys.Q, Buttons.LeftShoulder }, { Keys.E, Buttons.RightShoulder },
        };

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One)
                return GamePadState.Default;
            KeyboardState keyboard = Keyboard.GetState();
            List<Buttons> pressed = new List<Buttons>();
            foreach (KeyValuePair<Keys, Buttons> keyButton in KeyButtons)
            {
                if (keyboard.IsKeyDown(keyButton.Key))
                    pressed.Add(keyButton.Value);
            }
            return new GamePadState(Vector2.Zero, Vector2.Zero, 0f, 0f, pressed.ToArray());
        }
    }
}
