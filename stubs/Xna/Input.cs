// Stand-in for Microsoft XNA Framework 3.1 (the game's host): mouse and keyboard, fed by the
// window's own events (see Game.cs).
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState
    {
        Released,
        Pressed
    }

    /// <summary>The values are the Windows virtual-key codes, as in XNA.</summary>
    public enum Keys
    {
        Enter = 13,
        Left = 37,
        Right = 39,
        A = 65,
        D = 68
    }

    public struct MouseState
    {
        public int X { get; internal set; }

        public int Y { get; internal set; }

        public ButtonState LeftButton { get; internal set; }
    }

    public static class Mouse
    {
        internal static MouseState state;

        public static MouseState GetState()
        {
            return state;
        }
    }

    public struct KeyboardState
    {
        readonly HashSet<Keys> pressed;

        internal KeyboardState(HashSet<Keys> pressed)
        {
            this.pressed = new HashSet<Keys>(pressed);
        }

        public bool IsKeyDown(Keys key)
        {
            return pressed != null && pressed.Contains(key);
        }
    }

    public static class Keyboard
    {
        internal static readonly HashSet<Keys> pressed = new HashSet<Keys>();

        public static KeyboardState GetState()
        {
            return new KeyboardState(pressed);
        }
    }
}
