// A stand-in for SilverSprite (the XNA game API on Silverlight): keyboard, mouse and gamepad input,
// fed by the game window's events (and by the tests, through the same members).
using System.Collections.Generic;

namespace SilverArcade.SilverSprite.Input
{
    /// <summary>The keys the game uses, valued as Windows key codes.</summary>
    public enum Keys
    {
        Enter = 13, Escape = 27, Space = 32, Left = 37, Up = 38, Right = 39, Down = 40,
        C = 67, F = 70, I = 73, M = 77, N = 78, P = 80, R = 82, S = 83, V = 86, W = 87,
    }

    public enum ButtonState { Released, Pressed }

    public static class Keyboard
    {
        private static readonly HashSet<Keys> keysDown = new HashSet<Keys>();

        public static KeyboardState GetState()
        {
            return new KeyboardState(new HashSet<Keys>(keysDown));
        }

        internal static void Press(Keys key)
        {
            keysDown.Add(key);
        }

        internal static void Release(Keys key)
        {
            keysDown.Remove(key);
        }
    }

    public struct KeyboardState
    {
        private readonly HashSet<Keys> keysDown;

        internal KeyboardState(HashSet<Keys> keysDown)
        {
            this.keysDown = keysDown;
        }

        public bool IsKeyDown(Keys key)
        {
            return keysDown != null && keysDown.Contains(key);
        }

        public bool IsKeyUp(Keys key)
        {
            return !IsKeyDown(key);
        }
    }

    public static class Mouse
    {
        private static MouseState state;

        public static MouseState GetState()
        {
            return state;
        }

        internal static void Move(int x, int y)
        {
            state = new MouseState(x, y, state.LeftButton);
        }

        internal static void SetLeftButton(ButtonState leftButton)
        {
            state = new MouseState(state.X, state.Y, leftButton);
        }
    }

    public struct MouseState
    {
        internal MouseState(int x, int y, ButtonState leftButton)
        {
            X = x;
            Y = y;
            LeftButton = leftButton;
        }

        public int X { get; }
        public int Y { get; }
        public ButtonState LeftButton { get; }
    }

    /// <summary>No gamepad is connected here: no button is pressed and the sticks are at rest.</summary>
    public static class GamePad
    {
        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            return new GamePadState();
        }
    }

    public struct GamePadState
    {
        public GamePadButtons Buttons { get; }
        public GamePadThumbSticks ThumbSticks { get; }
    }

    public struct GamePadButtons
    {
        public ButtonState BigButton { get; }
        public ButtonState Back { get; }
        public ButtonState Y { get; }
    }

    public struct GamePadThumbSticks
    {
        public Vector2 Left { get; }
    }
}
