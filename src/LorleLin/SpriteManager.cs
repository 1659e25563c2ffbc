/*
 * In LoadContent, builds one animated sprite from the bola_pac sheet, centred in the viewport.
 * Each frame it then updates the sprite within the viewport's bounds and draws it in its own
 * batch.
 */
using System;
using SilverArcade.SilverSprite;
using SilverArcade.SilverSprite.Graphics;
namespace LorleLin
{
    /// <summary>
    /// Holds the intro's sprite: the ball running through all the frames of its sheet.
    /// </summary>
    public class SpriteManager : DrawableGameComponent
    {
        private SpriteBatch spriteBatch;
        private UserControlledSprite bola;

        public SpriteManager(Game game)
            : base(game)
        {
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            Viewport janela = Game.GraphicsDevice.Viewport;
            // Subtracting 27 from half the viewport centres the 55-pixel frame, e.g. 800x480 gives
            // (373, 213); the sheet is 14 frames in one row, each shown for 50 ms.
            bola = new UserControlledSprite(Game.Content.Load<Texture2D>("bola_pac"),
                new Vector2(janela.Width / 2 - 27, janela.Height / 2 - 27), new Point(55, 55), 10,
                new Point(0, 0), new Point(14, 1), new Vector2(6, 6), 50, "sombolabateu");
        }

        public override void Update(GameTime gameTime)
        {
            Viewport janela = Game.GraphicsDevice.Viewport;
            bola.Update(gameTime, new Rectangle(0, 0, janela.Width, janela.Height));
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();
            bola.Draw(gameTime, spriteBatch);
            spriteBatch.End();
        }
    }
}
