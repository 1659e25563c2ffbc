/*
 * Steps through a frame grid on a millisecond clock. It moves by the arrow keys, at speed pixels
 * per axis per update, or jumps to the mouse. It then clamps the position so that the whole frame
 * stays within the bounds given to Update. Draw cuts the current cell out of the texture and draws
 * it untinted while Visible.
 */
using System;
using SilverArcade.SilverSprite;
using SilverArcade.SilverSprite.Graphics;
using SilverArcade.SilverSprite.Input;
namespace LorleLin
{
    /// <summary>
    /// An animated sprite moved by the arrow keys, or by the mouse when followMouse is set, and kept
    /// inside the bounds it is updated with. The collision offset and cue name are for collision
    /// checks and their sound, which the game doesn't use.
    /// </summary>
    public class UserControlledSprite
    {
        private Texture2D textura;
        private Vector2 posicao;
        private Point frameSize;
        private Point currentFrame;
        private Point sheetSize;
        private Vector2 speed;
        private int millisecondsPerFrame;
        private double millisecondsSinceLastFrame = 0;
        public bool followMouse = false;
        public bool Visible = true;

        public UserControlledSprite(Texture2D texture, Vector2 position, Point frameSize, int collisionOffset,
            Point currentFrame, Point sheetSize, Vector2 speed, int millisecondsPerFrame, string collisionCueName)
        {
            textura = texture;
            posicao = position;
            this.frameSize = frameSize;
            this.currentFrame = currentFrame;
            this.sheetSize = sheetSize;
            this.speed = speed;
            this.millisecondsPerFrame = millisecondsPerFrame;
        }

        public void Update(GameTime gameTime, Rectangle clientBounds)
        {
            // Steps through the sheet row by row; a 0x0 sheet stays on its frame.
            millisecondsSinceLastFrame += gameTime.ElapsedGameTime.TotalMilliseconds;
            if (millisecondsSinceLastFrame >= millisecondsPerFrame && sheetSize.X > 0 && sheetSize.Y > 0)
            {
                // Reset to zero rather than reduced, so time beyond one frame's interval is
                // dropped.
                millisecondsSinceLastFrame = 0;
                // With a 14x1 sheet, X 13 steps to 14, which wraps to 0, and Y becomes (0 + 1) % 1
                // = 0, so the single row repeats.
                currentFrame.X++;
                if (currentFrame.X >= sheetSize.X)
                {
                    currentFrame.X = 0;
                    currentFrame.Y = (currentFrame.Y + 1) % sheetSize.Y;
                }
            }
            if (followMouse)
            {
                MouseState mouse = Mouse.GetState();
                posicao = new Vector2(mouse.X, mouse.Y);
            }
            else
            {
                KeyboardState teclado = Keyboard.GetState();
                Vector2 direcao = Vector2.Zero;
                if (teclado.IsKeyDown(Keys.Left))
                    direcao.X -= 1;
                if (teclado.IsKeyDown(Keys.Right))
                    direcao.X += 1;
                if (teclado.IsKeyDown(Keys.Up))
                    direcao.Y -= 1;
                if (teclado.IsKeyDown(Keys.Down))
                    direcao.Y += 1;
                // Speed multiplies per axis, so with (6, 6) holding Left and Up moves by (-6, -6);
                // diagonal moves are not normalised and cover more distance.
                posicao = posicao + direcao * speed;
            }
            // Keeps X within [bounds.X, bounds.X + Width - frame width], e.g. 800 wide with a 55
            // frame gives 0 to 745; Max is applied last, so a frame wider than the bounds pins to
            // the left edge.
            posicao.X = Math.Max(clientBounds.X, Math.Min(posicao.X, clientBounds.X + clientBounds.Width - frameSize.X));
            posicao.Y = Math.Max(clientBounds.Y, Math.Min(posicao.Y, clientBounds.Y + clientBounds.Height - frameSize.Y));
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            if (Visible)
            {
                // The source rectangle picks the frame's grid cell, e.g. frame (3, 0) with 55x55
                // frames starts at x 165.
                spriteBatch.Draw(textura, posicao, new Rectangle(currentFrame.X * frameSize.X, currentFrame.Y * frameSize.Y,
                    frameSize.X, frameSize.Y), Color.White);
            }
        }
    }
}
