/*
 * Draws a rectangle's outline by stretching a one-pixel white texture into four bars, each one
 * pixel thick and tinted with the box colour. LoadContent has to run before Draw, because Draw
 * uses the batch and texture it makes; Menu calls Initialize on its boxes for this.
 */
using System;
using SilverArcade.SilverSprite;
using SilverArcade.SilverSprite.Graphics;
namespace LorleLin
{
    /// <summary>
    /// Draws the outline of a rectangle, one pixel wide, in its colour while it is visible.
    /// </summary>
    public class BoxComponent : DrawableGameComponent
    {
        private SpriteBatch spriteBatch;
        private Texture2D pixel;
        public Rectangle RetanguloOrigem { get; set; }
        public Color Colorbox { get; set; }

        public BoxComponent(Game game, Rectangle retangulo, Color cor)
            : base(game)
        {
            RetanguloOrigem = retangulo;
            Colorbox = cor;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            pixel = new Texture2D(Game.GraphicsDevice, 1, 1);
            // White, so the colour given to each Draw becomes exactly the colour of the bar.
            pixel.SetData(new Color[] { Color.White });
        }

        public override void Draw(GameTime gameTime)
        {
            Rectangle r = RetanguloOrigem;
            spriteBatch.Begin();
            spriteBatch.Draw(pixel, new Rectangle(r.X, r.Y, r.Width, 1), Colorbox);
            // Bottom edge: Y + Height - 1 is the last row inside, e.g. Y 10 and Height 20 give row
            // 29.
            spriteBatch.Draw(pixel, new Rectangle(r.X, r.Y + r.Height - 1, r.Width, 1), Colorbox);
            spriteBatch.Draw(pixel, new Rectangle(r.X, r.Y, 1, r.Height), Colorbox);
            spriteBatch.Draw(pixel, new Rectangle(r.X + r.Width - 1, r.Y, 1, r.Height), Colorbox);
            spriteBatch.End();
        }
    }
}
