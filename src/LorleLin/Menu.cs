/*
 * Keeps parallel lists of text, position, key and screen rectangle, all indexed in the order of
 * the addMenuItem calls. Update selects an item whose key is held. Draw writes every item, with
 * the selected one in its own colour, and then, unless the boxes are hidden, outlines each item.
 * Rectangles and boxes get their real sizes only in LoadContent, once the font can measure text,
 * so items must be added before it runs.
 */
using System;
using System.Collections.Generic;
using SilverArcade.SilverSprite;
using SilverArcade.SilverSprite.Graphics;
using SilverArcade.SilverSprite.Input;
namespace LorleLin
{
    /// <summary>
    /// A list of text items, one of them selected. Items are added before the font is loaded, so
    /// their rectangles on the screen are measured in LoadContent.
    /// </summary>
    public class Menu : DrawableGameComponent
    {
        private Color corItem;
        private Color corSelecionado;
        private Color corBox;
        private string nomeFonte;
        private SpriteFont font;
        private SpriteBatch spriteBatch;
        private List<string> textos = new List<string>();
        private List<Vector2> posicoes = new List<Vector2>();
        private List<Keys> teclas = new List<Keys>();
        private List<BoxComponent> boxes = new List<BoxComponent>();
        private bool boxVisible = true;
        /// <summary>
        /// Each item's rectangle on the screen: its position and the size of its text.
        /// </summary>
        public List<Rectangle> colisionRect = new List<Rectangle>();
        public int SelectedNum { get; private set; }

        public Menu(Game game, Color corItem, Color corSelecionado, Color corBox, string nomeFonte)
            : base(game)
        {
            this.corItem = corItem;
            this.corSelecionado = corSelecionado;
            this.corBox = corBox;
            this.nomeFonte = nomeFonte;
        }

        public void addMenuItem(string texto, Vector2 posicao, Keys tecla)
        {
            textos.Add(texto);
            posicoes.Add(posicao);
            teclas.Add(tecla);
            // A zero-sized placeholder keeps colisionRect as long as the other lists until
            // LoadContent measures the text.
            colisionRect.Add(new Rectangle((int)posicao.X, (int)posicao.Y, 0, 0));
        }

        public void selectNext()
        {
            // Wraps from the last item to the first, e.g. item 2 of 3 becomes 0; needs at least
            // one item, since the count is the divisor.
            SelectedNum = (SelectedNum + 1) % textos.Count;
        }

        public void selectPrev()
        {
            // Adding Count - 1 instead of subtracting 1 keeps the operand non-negative, since C# %
            // keeps the sign: item 0 of 3 gives (0 + 2) % 3 = 2.
            SelectedNum = (SelectedNum + textos.Count - 1) % textos.Count;
        }

        public void setBoxVisible(bool visible)
        {
            boxVisible = visible;
        }

        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(Game.GraphicsDevice);
            font = Game.Content.Load<SpriteFont>(nomeFonte);
            for (var i = 0; i < textos.Count; i++)
            {
                Vector2 tamanho = font.MeasureString(textos[i]);
                colisionRect[i] = new Rectangle((int)posicoes[i].X, (int)posicoes[i].Y, (int)tamanho.X, (int)tamanho.Y);
                // Rectangle is a struct, so the box keeps its own copy and later changes to
                // colisionRect don't move the outline.
                boxes.Add(new BoxComponent(Game, colisionRect[i], corBox));
                // The boxes are not in Game.Components, so they are initialized here to load their
                // content, and Draw below draws them itself.
                boxes[i].Initialize();
            }
        }

        /// <summary>
        /// Pressing an item's key selects that item.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            KeyboardState teclado = Keyboard.GetState();
            for (var i = 0; i < teclas.Count; i++)
            {
                // Later items win: if several item keys are held at once, the highest index ends
                // up selected.
                if (teclado.IsKeyDown(teclas[i]))
                    SelectedNum = i;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            spriteBatch.Begin();
            for (var i = 0; i < textos.Count; i++)
            {
                spriteBatch.DrawString(font, textos[i], posicoes[i], i == SelectedNum ? corSelecionado : corItem);
            }
            spriteBatch.End();
            // Each box draws in its own batch after this one has ended, so the outlines land over
            // the text.
            if (boxVisible)
            {
                foreach (BoxComponent box in boxes)
                    box.Draw(gameTime);
            }
        }
    }
}
