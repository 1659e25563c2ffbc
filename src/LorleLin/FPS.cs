/*
 * Counts frames in Draw, and in Update copies that count into the shown value each time a whole
 * second of game time has built up. It then draws the value in yellow at (5, 5). The font is
 * loaded by name in LoadContent, which must run before Draw.
 */
using System;
using SilverArcade.SilverSprite;
using SilverArcade.SilverSprite.Graphics;
namespace LorleLin
{
    /// <summary>
    /// Counts the frames drawn in each second and draws the last count in the top left corner.
    /// </summary>
    public class FPS : DrawableGameComponent
    {
        private string nomeFonte;
        private SpriteFont font;
        private SpriteBatch spriteBatch;
        private int quadros = 0;
        private int quadrosPorSegundo = 0;
        private double segundos = 0.0;

        public FPS(Game game, string nomeFonte)
            : base(game)
        {
            this.nomeFonte = nomeFonte;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            font = Game.Content.Load<SpriteFont>(nomeFonte);
        }

        public override void Update(GameTime gameTime)
        {
            segundos += gameTime.ElapsedGameTime.TotalSeconds;
            if (segundos >= 1.0)
            {
                quadrosPorSegundo = quadros;
                quadros = 0;
                // Subtracting rather than zeroing keeps the surplus, e.g. 1.02 s leaves 0.02 s
                // toward the next second.
                segundos -= 1.0;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            quadros++;
            spriteBatch.Begin();
            spriteBatch.DrawString(font, "FPS: " + quadrosPorSegundo, new Vector2(5, 5), Color.Yellow);
            spriteBatch.End();
        }
    }
}
