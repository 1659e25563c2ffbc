/*
 * Drives a whole Game1 through its screens frame by frame and checks the results through the
 * game's public statics, its components and the back buffer's pixels. Each test builds a fresh
 * game whose constructor has already run one frame. It then uses Press and Step to hold keys, move
 * the mouse and advance time. Dispose returns the static keyboard and mouse to their idle state
 * afterwards. Most match tests reach play through StartMatch, and the last test checks
 * LorleLin.Timer on its own, without a game.
 */
using System;
using System.Linq;
using LorleLin;
using SilverArcade.SilverSprite;
using SilverArcade.SilverSprite.Graphics;
using SilverArcade.SilverSprite.Input;
using Xunit;

// Game1's statics and the input state are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PongSilversprite.Tests
{
    /// <summary>
    /// Each test starts a Game1 on the stand-in host, as Program does, and steps its frames with
    /// keys held down and the mouse moved.
    /// </summary>
    public class GameTests : IDisposable
    {
        /// <summary>
        /// 700 / 2 is the integer 350 and 55 / 2f is 27.5, so the point is (322.5, 247.5); tests
        /// compare posBola against it after a serve or a reset.
        /// </summary>
        private static readonly Vector2 centre = new Vector2(700 / 2 - 55 / 2f, 550 / 2 - 55 / 2f);
        private readonly Game1 game = new Game1();

        public GameTests()
        {
            game.Start();
            // The extra frame runs the game's first update before any test acts, so each test
            // begins on the intro with its components in place.
            Step();
        }

        public void Dispose()
        {
            // Keyboard and Mouse are static, so a key left down or a button left pressed would
            // carry into the next test; ResetZeroesTheScoreAndServesFromTheCentre leaves R held
            // and relies on this.
            foreach (Keys key in Enum.GetValues(typeof(Keys)))
                Keyboard.Release(key);
            Mouse.Move(0, 0);
            Mouse.SetLeftButton(ButtonState.Released);
        }

        /// <summary>
        /// Single throws if the game holds no Menu or more than one, which fails the test.
        /// </summary>
        private Menu Menu { get { return game.Components.OfType<Menu>().Single(); } }

        /// <summary>
        /// Each frame advances game time by the same span; the default of 1/60 s is one frame at 60
        /// frames a second.
        /// </summary>
        private void Step(int frames = 1, double seconds = 1 / 60.0)
        {
            for (var i = 0; i < frames; i++)
                game.Step(TimeSpan.FromSeconds(seconds));
        }

        /// <summary>Holds the key down for the frames, then releases it for one more.</summary>
        private void Press(Keys key, int frames = 1)
        {
            Keyboard.Press(key);
            Step(frames);
            Keyboard.Release(key);
            Step();
        }

        private void StartMatch(Keys key)
        {
            // Space leaves the intro at once; the second key then picks a menu item, N for the
            // match against the CPU and V for two players, as the tests below use them.
            Press(Keys.Space);
            Press(key);
        }

        private Texture2D Asset(string name)
        {
            // Tests compare this with Assert.Same against the game's textures, which holds only if
            // loading a name again yields the same object.
            return game.Content.Load<Texture2D>(name);
        }

        private int BackBufferPixel(float x, float y)
        {
            // The casts truncate the float coordinates, and ToArgb turns the colour into an int so
            // it compares with System.Drawing colours.
            return game.GraphicsDevice.BackBuffer.GetPixel((int)x, (int)y).ToArgb();
        }

        [Fact]
        public void IntroGoesOnToTheMenuAfterFourSeconds()
        {
            // Seven half-second frames plus the constructor's 1/60 s make about 3.52 s, still in
            // the intro; the eighth frame passes four seconds, so the Menu shows and the
            // SpriteManager hides.
            Step(7, 0.5);
            Assert.False(Menu.Visible);
            Assert.True(game.Components.OfType<SpriteManager>().Single().Visible);
            Step(1, 0.5);
            Assert.True(Menu.Visible);
            Assert.False(game.Components.OfType<SpriteManager>().Single().Visible);
        }

        [Fact]
        public void SpaceLeavesTheIntroAtOnce()
        {
            Press(Keys.Space);
            Assert.True(Menu.Visible);
        }

        [Fact]
        public void MenuSelectionFollowsDownAndUpAndEnterStartsTheSelectedItem()
        {
            Press(Keys.Space);
            Press(Keys.Down);
            Assert.Equal(1, Menu.SelectedNum);
            Press(Keys.Up);
            Assert.Equal(0, Menu.SelectedNum);
            Press(Keys.Enter);
            Assert.False(Menu.Visible);
            // Item 0 is the CPU match, recognised by the info texture it shows.
            Assert.Same(Asset("tela_tv_pq_cpu_L"), Game1.tInfoR);
        }

        [Fact]
        public void MenuSelectionWrapsAtTheEnds()
        {
            Press(Keys.Space);
            Press(Keys.Up);
            // Up from item 0 wraps to 3, so the menu has four items.
            Assert.Equal(3, Menu.SelectedNum);
            Press(Keys.Down);
            Assert.Equal(0, Menu.SelectedNum);
        }

        [Fact]
        public void ClickingAnItemStartsIt()
        {
            Press(Keys.Space);
            Rectangle versus = Menu.colisionRect[1];
            // Integer halves give the centre of item 1's hit box, and the button is held for one
            // frame only.
            Mouse.Move(versus.X + versus.Width / 2, versus.Y + versus.Height / 2);
            Mouse.SetLeftButton(ButtonState.Pressed);
            Step();
            Mouse.SetLeftButton(ButtonState.Released);
            Assert.False(Menu.Visible);
            Assert.Same(Asset("tela_tv_pq_p2_L"), Game1.tInfoR);
        }

        [Fact]
        public void MatchAgainstTheCpuScoresUntilNineAndRStartsANewOne()
        {
            StartMatch(Keys.N);
            // Press(N) runs two frames, so the serve has already moved the ball off the centre.
            Assert.NotEqual(centre, Game1.posBola);
            float jogador = Game1.posJogador.Y;
            Press(Keys.Up, 5);
            Assert.True(Game1.posJogador.Y < jogador);
            jogador = Game1.posJogador.Y;
            Press(Keys.Down, 5);
            Assert.True(Game1.posJogador.Y > jogador);

            float computador = Game1.posComputador.Y;
            // A ball placed low on the centre line pulls the CPU paddle down within three frames.
            Game1.posBola = new Vector2(centre.X, 500);
            Step(3);
            Assert.True(Game1.posComputador.Y > computador);

            // A ball past the left edge scores once for the right side as R1; each ball placed at
            // X 650 scores once for the left side, counting L1 to L9.
            Game1.posBola = new Vector2(-20, 20);
            Step();
            Assert.Same(Asset("R1"), Game1.tPontoR);
            for (var ponto = 1; ponto <= 9; ponto++)
            {
                Game1.posBola = new Vector2(650, 20);
                Step();
                Assert.Same(Asset("L" + ponto), Game1.tPontoL);
            }
            // At nine the match stops, and the ball stays where it is over the next frames until R
            // starts a new one.
            Step();
            Vector2 bola = Game1.posBola;
            Step(3);
            Assert.Equal(bola, Game1.posBola);

            Press(Keys.R);
            Assert.Same(Asset("L0"), Game1.tPontoL);
            Assert.Same(Asset("R0"), Game1.tPontoR);
            bola = Game1.posBola;
            Step();
            Assert.NotEqual(bola, Game1.posBola);
        }

        [Fact]
        public void VersusMovesTheRightPaddleWithWAndS()
        {
            StartMatch(Keys.V);
            float y = Game1.posComputador.Y;
            Press(Keys.W, 5);
            Assert.True(Game1.posComputador.Y < y);
            y = Game1.posComputador.Y;
            Press(Keys.S, 5);
            Assert.True(Game1.posComputador.Y > y);
        }

        [Fact]
        public void PauseHoldsTheBallUntilPIsPressedAgain()
        {
            StartMatch(Keys.N);
            Press(Keys.P);
            Vector2 bola = Game1.posBola;
            Step(5);
            Assert.Equal(bola, Game1.posBola);
            Press(Keys.P);
            // The release frame of the second P already moves the ball again.
            Assert.NotEqual(bola, Game1.posBola);
        }

        [Fact]
        public void ResetZeroesTheScoreAndServesFromTheCentre()
        {
            StartMatch(Keys.N);
            Game1.posBola = new Vector2(650, 20);
            Step();
            Assert.Same(Asset("L1"), Game1.tPontoL);
            // R is held rather than pressed and released, since one frame is enough for the reset.
            Keyboard.Press(Keys.R);
            Step();
            Assert.Same(Asset("L0"), Game1.tPontoL);
            // The new serve has already taken its first step.
            Assert.InRange(Game1.posBola.X, centre.X - 5, centre.X + 5);
            Assert.InRange(Game1.posBola.Y, centre.Y - 6, centre.Y);
        }

        [Fact]
        public void InfoHidesAndShowsTheFpsCounter()
        {
            Press(Keys.Space);
            FPS fps = game.Components.OfType<FPS>().Single();
            Assert.True(fps.Visible);
            Press(Keys.I);
            Assert.False(fps.Visible);
            Press(Keys.I);
            Assert.True(fps.Visible);
        }

        [Fact]
        public void MouseControlMovesThePaddleTowardTheMouse()
        {
            StartMatch(Keys.N);
            float y = Game1.posJogador.Y;
            Mouse.Move(10, 0);
            Step(5);
            // Before M the paddle ignores the mouse; after M it heads up toward Y 0, then down
            // toward Y 540.
            Assert.Equal(y, Game1.posJogador.Y);
            Press(Keys.M);
            Assert.True(Game1.posJogador.Y < y);
            Mouse.Move(10, 540);
            y = Game1.posJogador.Y;
            Step(5);
            Assert.True(Game1.posJogador.Y > y);
        }

        [Fact]
        public void CreditsScrollUpAndSpaceGoesBackToTheMenu()
        {
            Press(Keys.Space);
            Press(Keys.C);
            Assert.False(Menu.Visible);
            float y = Game1.posCreditos.Y;
            // Ten frames of 0.1 s give the credits one second to scroll upward.
            Step(10, 0.1);
            Assert.True(Game1.posCreditos.Y < y);
            Press(Keys.Space);
            Assert.True(Menu.Visible);
        }

        [Fact]
        public void EscapeGoesBackToTheMenuFromAMatch()
        {
            StartMatch(Keys.N);
            Press(Keys.Escape);
            Assert.True(Menu.Visible);
        }

        [Fact]
        public void BallBouncesOffTheTopAndTheBottom()
        {
            StartMatch(Keys.V);
            Game1.posBola = new Vector2(centre.X, 1);
            Step(4);
            // The ball starts at Y 1 at the top and at 494 (550 - 55 - 1) at the bottom, and four
            // frames later it has turned back inside.
            Assert.True(Game1.posBola.Y > 1);
            Game1.posBola = new Vector2(centre.X, 550 - 55 - 1);
            Step(4);
            Assert.True(Game1.posBola.Y < 550 - 55 - 1);
        }

        [Fact]
        public void PaddleSendsTheBallBackSteepOffItsOuterSliceAndFlatAndFasterOffItsCentre()
        {
            // The first serve goes right, upward by 1 to 6 pixels a frame; the paddles stand
            // centred, their hit boxes from Y 213, in slices of 17 rows and a gap of one.
            // Frame 0 of the ball sheet is green, frame 13 blue and the rest red.
            using (var sheet = System.Drawing.Graphics.FromImage(Asset("bola_pac").Bitmap))
            {
                // The sheet is cleared to red, then frame 0 is painted lime and the frame at X 715
                // (13 × 55) blue, so one pixel shows which frame was drawn.
                sheet.Clear(System.Drawing.Color.Red);
                sheet.FillRectangle(System.Drawing.Brushes.Lime, 0, 0, 55, 55);
                sheet.FillRectangle(System.Drawing.Brushes.Blue, 715, 0, 55, 55);
            }
            StartMatch(Keys.V);
            // The ball travelling right shows frame 0 alone, and travelling left frame 13.
            Vector2 bola = Game1.posBola;
            Assert.Equal(System.Drawing.Color.Lime.ToArgb(), BackBufferPixel(bola.X + 2, bola.Y + 27));
            // Near the ball's right edge the pixel is not red, so frame 0 is drawn alone and no
            // neighbouring frame shows.
            Assert.NotEqual(System.Drawing.Color.Red.ToArgb(), BackBufferPixel(bola.X + 52, bola.Y + 27));
            // Placed here, the ball meets the right paddle's upper slice within one frame, then
            // moves 5 left and 7 up each frame, the steep return.
            Game1.posBola = new Vector2(600, 194);
            Step();
            bola = Game1.posBola;
            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), BackBufferPixel(bola.X + 2, bola.Y + 27));
            Step();
            Assert.Equal(new Vector2(bola.X - 5, bola.Y - 7), Game1.posBola);

            // At Y 257 the ball meets the left paddle's middle slice and leaves flat, 7 to the
            // right and no rows a frame.
            Game1.posBola = new Vector2(40, 257);
            Step();
            bola = Game1.posBola;
            Step();
            Assert.Equal(new Vector2(bola.X + 7, bola.Y), Game1.posBola);
        }

        [Fact]
        public void PaddleStaysInsideTheWindow()
        {
            StartMatch(Keys.N);
            Press(Keys.Up, 100);
            // A hundred frames up pin the paddle at 0, and two hundred frames down pin it at 426,
            // which is 550 - 124.
            Assert.Equal(0, Game1.posJogador.Y);
            Press(Keys.Down, 200);
            Assert.Equal(550 - 124, Game1.posJogador.Y);
        }

        [Fact]
        public void MousePointerFollowsTheMouseInsideTheWindow()
        {
            Press(Keys.Space);
            System.Drawing.Color pointer = Asset("GG/mouse").Bitmap.GetPixel(0, 0);
            Mouse.Move(600, 450);
            Step();
            // With the mouse at (600, 450), the pointer's top-left pixel lands 5 right and 5 down;
            // a point far outside is clamped so that pixel sits at (699, 549).
            Assert.Equal(pointer, game.GraphicsDevice.BackBuffer.GetPixel(605, 455));
            Mouse.Move(5000, 5000);
            Step();
            Assert.Equal(pointer, game.GraphicsDevice.BackBuffer.GetPixel(699, 549));
        }

        [Fact]
        public void TimerExpiresAfterItsSecondsOnlyWhileStarted()
        {
            LorleLin.Timer timer = new LorleLin.Timer("test");
            timer.SetSecondsToExpire(2);
            // Time passed before Start is ignored, so 5 s leaves the timer unexpired.
            timer.Update(new GameTime(TimeSpan.FromSeconds(5)));
            Assert.False(timer.Expired);
            timer.Start();
            timer.Update(new GameTime(TimeSpan.FromSeconds(1.5)));
            Assert.False(timer.Expired);
            // 1.5 s plus 0.5 s reaches the 2 s limit.
            timer.Update(new GameTime(TimeSpan.FromSeconds(0.5)));
            Assert.True(timer.Expired);
            timer.Reset();
            Assert.False(timer.Expired);
            timer.Update(new GameTime(TimeSpan.FromSeconds(1)));
            // Stop keeps the 1 s already counted: 5 s while stopped adds nothing, and one more
            // second after Start reaches 2 s.
            timer.Stop();
            timer.Update(new GameTime(TimeSpan.FromSeconds(5)));
            Assert.False(timer.Expired);
            timer.Start();
            timer.Update(new GameTime(TimeSpan.FromSeconds(1)));
            Assert.True(timer.Expired);
        }
    }
}
