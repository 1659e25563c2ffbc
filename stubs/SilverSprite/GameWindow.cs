// A stand-in for SilverSprite (the XNA game API on Silverlight): the window that hosts the game in
// place of Silverlight, runs about 60 frames a second, shows each frame and feeds the input.
using System;
using System.Diagnostics;
using System.Windows.Forms;
using SilverArcade.SilverSprite.Input;
using ButtonState = SilverArcade.SilverSprite.Input.ButtonState;
using Keys = SilverArcade.SilverSprite.Input.Keys;

namespace SilverArcade.SilverSprite
{
    internal class GameWindow : Form
    {
        private readonly Game game;
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private TimeSpan lastFrame;

        public GameWindow(Game game)
        {
            this.game = game;
            Text = game.GetType().Name;
            ClientSize = BackBufferSize;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            DoubleBuffered = true;
            // The game draws its own mouse pointer, so the system's is hidden over the window.
            Cursor.Hide();
            KeyDown += (sender, e) => Keyboard.Press((Keys)e.KeyCode);
            KeyUp += (sender, e) => Keyboard.Release((Keys)e.KeyCode);
            MouseMove += (sender, e) => Mouse.Move(e.X * BackBufferSize.Width / ClientSize.Width,
                e.Y * BackBufferSize.Height / ClientSize.Height);
            MouseDown += (sender, e) => { if (e.Button == MouseButtons.Left) Mouse.SetLeftButton(ButtonState.Pressed); };
            MouseUp += (sender, e) => { if (e.Button == MouseButtons.Left) Mouse.SetLeftButton(ButtonState.Released); };
            Timer frames = new Timer { Interval = 16 };
            frames.Tick += (sender, e) =>
            {
                TimeSpan now = clock.Elapsed;
                game.Step(now - lastFrame);
                lastFrame = now;
                Invalidate();
            };
            frames.Start();
        }

        private System.Drawing.Size BackBufferSize { get { return game.GraphicsDevice.BackBuffer.Size; } }

        /// <summary>Switches between full screen, the frame stretched over it, and the window.</summary>
        internal void ToggleFullScreen()
        {
            bool fullScreen = FormBorderStyle != FormBorderStyle.None;
            FormBorderStyle = fullScreen ? FormBorderStyle.None : FormBorderStyle.FixedSingle;
            if (fullScreen)
                Bounds = Screen.FromControl(this).Bounds;
            else
                ClientSize = BackBufferSize;
        }

        /// <summary>Lets the arrow keys reach KeyDown as game keys.</summary>
        protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
        {
            return true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(game.GraphicsDevice.BackBuffer, ClientRectangle);
        }
    }
}
