/*
 * Runs a two-paddle Pong game on SilverSprite's XNA-style Game loop, moving between opening
 * credits, menu, play and end states held in estado. Initialize sizes the window, places paddles,
 * ball and scoreboard, and registers the menu, debug boxes, sprite manager and FPS counter as
 * components; LoadContent then replaces several sizes with ones measured from the loaded sprite
 * sheets. Each Update reads keyboard, gamepad and mouse once, and uses per-key flags so a held key
 * acts only once. In play, Update moves the paddles, rebuilds their hit rectangles and seven
 * bands, then calls AvaliaRodada to move the ball and score. Draw renders everything from the same
 * shared fields and scrolls the credits.
 */
#region Using Statements
using System;
using SilverArcade.SilverSprite;
using SilverArcade.SilverSprite.Content;
using SilverArcade.SilverSprite.Graphics;
using SilverArcade.SilverSprite.Input;
#endregion
namespace PongSilversprite
{
    public class Game1 : Game
    {
        /// <summary>
        /// Credit lines filled by InicializaCreditos; null until the credits are first built, which
        /// Draw checks before testing the scroll wrap.
        /// </summary>
        private string[] sCredits;
        private GraphicsDeviceManager graphics;
        private SilverArcade.SilverSprite.Graphics.SpriteBatch spriteBatch;
        /// <summary>
        /// Four-item menu; Update relies on SelectedNum and colisionRect indices 0 to 3 following
        /// the order items are added in Initialize (0 new game, 1 versus, 2 info, 3 credits).
        /// </summary>
        LorleLin.Menu menu;
        private SpriteFont font;
        /// <summary>
        /// Textures and sizes are public static, so they are readable outside this class;
        /// LoadContent overwrites tamanhoBola, tamanhoRaquete and tamanhoRaqueteReal with values
        /// measured from the loaded sheets.
        /// </summary>
        public static Texture2D tBola;
        public static Texture2D tRaqueteL;
        public static Texture2D tRaqueteR;
        public static Texture2D tPlacar;
        public static Texture2D tPontoL;
        public static Texture2D tPontoR;
        public static Texture2D tInfoL;
        public static Texture2D tInfoR;
        public static Texture2D tFundo;
        /// <summary>
        /// Viewport size captured once in Initialize and not recomputed here; ball re-centering and
        /// the bottom bounce limit use it.
        /// </summary>
        public static Vector2 tamanhoJanela;
        public static Vector2 tamanhoBola;
        public static Vector2 tamanhoPlacar;
        public static Vector2 tamanhoPontoL;
        public static Vector2 tamanhoPontoR;
        public static Vector2 tamanhoInfoL;
        public static Vector2 tamanhoInfoR;
        /// <summary>
        /// Top-left corner of the ball's drawn frame; the hit box sits inside it at ofsetBola.
        /// </summary>
        public static Vector2 posBola;
        public static Vector2 posJogador;
        public static Vector2 posComputador;
        public static Vector2 posPlacar;
        public static Vector2 posCreditos;
        /// <summary>
        /// One frame of the paddle sheet; tamanhoRaqueteReal is that frame minus ofsetRaquete and
        /// is what hit boxes and edge clamping use.
        /// </summary>
        public static Vector2 tamanhoRaquete;
        public static Vector2 tamanhoRaqueteReal;
        public static Vector2 ofsetRaquete;
        public static Vector2 ofsetBola;
        public static Vector2 tamanhoBolaReal;
        /// <summary>
        /// Paddle and ball hit rectangles, rebuilt on every unpaused play frame before AvaliaRodada
        /// tests them against each other.
        /// </summary>
        private Rectangle boundingBoxJogador;
        private Rectangle boundingBoxComputador;
        private Rectangle boundingBoxBola;
        /// <summary>
        /// Debug overlay rectangles drawn as components; their positions track the hit boxes, and
        /// they are hidden again at the start of every Update.
        /// </summary>
        private LorleLin.BoxComponent boxBola;
        private LorleLin.BoxComponent boxJog;
        private LorleLin.BoxComponent boxCpu;
        private LorleLin.BoxComponent boxColision;
        /// <summary>
        /// Seven stacked bands per paddle, top to bottom; AnalisaAngulo picks the rebound angle
        /// from the band the ball touches.
        /// </summary>
        private LorleLin.BoxComponent[] boxRaqueteJogador;
        private LorleLin.BoxComponent[] boxRaqueteCPU;
        /// <summary>
        /// Pixels per frame for the AI paddle; Initialize makes it equal to Passojogador.
        /// </summary>
        private int PassoCPU = 5;
        private int Passojogador = 5;
        /// <summary>
        /// Horizontal ball pixels per frame; reset to 5 on each serve and raised by 2 on every
        /// centre-band hit.
        /// </summary>
        private int PassoBola = 5;
        /// <summary>
        /// Vertical ball pixels per frame, negative meaning upward; its sign flips at the top and
        /// bottom walls.
        /// </summary>
        private int Angulo = 0;
        /// <summary>
        /// Ponto1 grows when the ball reaches the right paddle's line, Ponto2 when it reaches the
        /// left one; the first to 9 ends the game.
        /// </summary>
        private int Ponto1 = 0;
        private int Ponto2 = 0;
        /// <summary>
        /// Horizontal direction, -1 left or +1 right, multiplied by PassoBola; it flips on each
        /// paddle hit and each serve.
        /// </summary>
        private int Direcao = -1;
        /// <summary>
        /// Column of the 14-frame ball sheet: 13 while moving left, 0 otherwise.
        /// </summary>
        private int AnimacaoBola = 0;
        /// <summary>
        /// Row of the seven-frame paddle sheet for each paddle: 6 moving up, 0 moving down, 3 idle.
        /// </summary>
        private int AnimacaoJogador1 = 0;
        private int AnimacaoJogador2 = 0;
        public KeyboardState CurrentKeyboardState;
        public KeyboardState LastKeyboardState;
        public GamePadState CurrentGamePadState;
        public GamePadState LastGamePadState;
        /// <summary>
        /// Each flag is true only after its key is released; an action fires when the key is down
        /// and the flag is true, then clears the flag, so holding a key triggers it once.
        /// </summary>
        bool menuUp = false, menuDown = false, escUp = false,
            vUp = false, nUp = false, mUp=false, infoUp=false,
            pauseUp = false, returnUp = false, fullscreenUp=false;
        /// <summary>
        /// Numbering starts at 1 because Abertura is given that value.
        /// </summary>
        enum enEstado { Abertura=1, Menu, Jogo, Pausa, Fim }
        int iCredits = -1;
        System.Text.StringBuilder sbCredits = new System.Text.StringBuilder("");
        public enum enJogador { Jogador1 = 1, Jogador2, Computador };
        enEstado estado;
        enJogador jogador;
        /// <summary>
        /// info shows the debug text and FPS counter; paused freezes paddle and ball movement in
        /// play.
        /// </summary>
        bool paused = false, info = true;
        /// <summary>
        /// True when the right paddle is driven by the AI instead of W and S.
        /// </summary>
        bool boComputador = false;
        /// <summary>
        /// When true, the left paddle chases the mouse's Y instead of following the arrow keys.
        /// </summary>
        bool folowMouse = false;
        /// <summary>
        /// Seconds before the opening state switches to the menu on its own.
        /// </summary>
        int tempoAbertura = 4;
        LorleLin.Timer timerAbertura = new LorleLin.Timer("Abertura");
        int tempoCPU = 0;
        LorleLin.Timer timerCPU = new LorleLin.Timer("CPU");
        /// <summary>
        /// Seconds between revealing credit lines (tempoCreditos) and between scroll steps
        /// (tempoTexto); InicializaCreditos sets both.
        /// </summary>
        float tempoCreditos = 0.0f;
        LorleLin.Timer timerCreditos = new LorleLin.Timer("Creditos");
        float tempoTexto = 0.0f;
        LorleLin.Timer timerTexto = new LorleLin.Timer("Texto");
        LorleLin.SpriteManager spriteManager;
        /// <summary>
        /// Cursor sprite drawn every frame except during play.
        /// </summary>
        LorleLin.UserControlledSprite mouseJogo;
        LorleLin.FPS fps;

        /// <summary>
        /// The GraphicsDeviceManager must exist before Initialize, which applies the back-buffer
        /// size and reads graphics.GraphicsDevice.
        /// </summary>
        public Game1()
            : base()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load content.
        /// </summary>
        protected override void Initialize()
        {
            paused = false;
            info = true;
            folowMouse = false;
            // The requested 700x550 is shrunk to the display in each dimension separately; for
            // example, a 1024x500 display gives 700x500.
            Point clientSize = new Point(700, 550);
            if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width < clientSize.X)
                clientSize.X = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            if (GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height < clientSize.Y)
                clientSize.Y = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            graphics.PreferredBackBufferWidth = clientSize.X;
            graphics.PreferredBackBufferHeight = clientSize.Y;
            // ApplyChanges comes before the viewport is read, so tamanhoJanela reflects the new
            // back-buffer size.
            graphics.ApplyChanges();
            tamanhoJanela = new Vector2(graphics.GraphicsDevice.Viewport.Width, graphics.GraphicsDevice.Viewport.Height);
            jogador = enJogador.Jogador1;
            // Overwritten by Abertura further down, so the game opens on the credits screen.
            estado = enEstado.Menu;
            Angulo = -1;
            // Positions below are computed from these initial sizes, before LoadContent replaces
            // three of them; for a 700x550 window, posBola becomes (322.5, 247.5).
            tamanhoRaquete = new Vector2(64, 139);
            tamanhoRaqueteReal = new Vector2(64, 136);
            tamanhoBola = new Vector2(55, 55);
            tamanhoBolaReal = new Vector2(33, 33);
            tamanhoPlacar = new Vector2(413, 255);
            tamanhoPontoL = new Vector2(116, 109);
            tamanhoPontoR = new Vector2(118, 109);
            tamanhoInfoL = new Vector2(76, 80);
            tamanhoInfoR = new Vector2(79, 80);
            posBola = tamanhoJanela / 2 - tamanhoBola / 2;
            // Both paddles start vertically centred: Y = 275 - 69.5 = 205.5 for a 550-high window.
            // The left one sits at X 0, the right one at 700 - 64 = 636.
            posJogador = tamanhoJanela / 2 - tamanhoRaquete / 2;
            posJogador.X = 0;
            posComputador = tamanhoJanela / 2 - tamanhoRaquete / 2;
            posComputador.X = (tamanhoJanela.X) - (tamanhoRaquete.X);
            // Scoreboard centred horizontally at the top; for 700 wide, X = 350 - 206.5 = 143.5.
            posPlacar = tamanhoJanela / 2 - tamanhoPlacar / 2;
            posPlacar.Y = 0;
            // The debug boxes start on the ball's rectangle; the play loop moves them onto the
            // real hit boxes.
            boxBola = new LorleLin.BoxComponent(this, new Rectangle((int)posBola.X, (int)posBola.Y, (int)tamanhoBola.X, (int)tamanhoBola.Y), Color.Red);
            boxJog = new LorleLin.BoxComponent(this, new Rectangle((int)posBola.X, (int)posBola.Y, (int)tamanhoBola.X, (int)tamanhoBola.Y), Color.Red);
            boxCpu = new LorleLin.BoxComponent(this, new Rectangle((int)posBola.X, (int)posBola.Y, (int)tamanhoBola.X, (int)tamanhoBola.Y), Color.Red);
            boxColision = new LorleLin.BoxComponent(this, new Rectangle((int)posBola.X, (int)posBola.Y, (int)tamanhoBola.X, (int)tamanhoBola.Y), Color.Red);
            boxRaqueteJogador = new LorleLin.BoxComponent[7];
            boxRaqueteCPU = new LorleLin.BoxComponent[7];
            // Band colours are fixed here and overwritten per frame in Update; both arrays must
            // have the same length because Update and AnalisaAngulo index them together.
            for (var i = 0; i < boxRaqueteJogador.Length; i++)
            {
                boxRaqueteJogador[i] = new LorleLin.BoxComponent(this, new Rectangle((int)posBola.X, (int)posBola.Y, (int)tamanhoBola.X, (int)tamanhoBola.Y), Color.BlueViolet);
                boxRaqueteCPU[i] = new LorleLin.BoxComponent(this, new Rectangle((int)posBola.X, (int)posBola.Y, (int)tamanhoBola.X, (int)tamanhoBola.Y), Color.Cyan);
                Components.Add(boxRaqueteJogador[i]);
                Components.Add(boxRaqueteCPU[i]);
            }
            boxBola.Visible = false;
            Components.Add(boxBola);
            boxJog.Visible = false;
            Components.Add(boxJog);
            boxCpu.Visible = false;
            Components.Add(boxCpu);
            boxColision.Visible = false;
            Components.Add(boxColision);
            boundingBoxJogador = new Rectangle();
            boundingBoxComputador = new Rectangle();
            spriteManager = new LorleLin.SpriteManager(this);
            Components.Add(spriteManager);
            // Menu colours and the font asset path it loads.
            menu = new LorleLin.Menu(this, Color.Orange, Color.Red, Color.Silver, "font\\Arial");
            int yStep = 30;
            // Items sit at X = width/2 - 230, with Y values 280, 310, 340 and 370.
            int x = graphics.PreferredBackBufferWidth / 2 - 200;
            int y = 280;
            menu.addMenuItem("N - New Game (Player 1 x CPU)", new Vector2(x - 30, y), Keys.N);
            y += yStep;
            menu.addMenuItem("V - Versus (Player 1 x Player 2)", new Vector2(x - 30, y), Keys.V);
            y += yStep;
            menu.addMenuItem("i - Info", new Vector2(x - 30, y), Keys.I);
            y += yStep;
            menu.addMenuItem("C - Credits", new Vector2(x - 30, y), Keys.C);
            menu.setBoxVisible(false);
            Components.Add(menu);
            // The opening state starts the 4-second timer that Update checks through Expired.
            estado = enEstado.Abertura;
            timerAbertura.SetSecondsToExpire(tempoAbertura);
            timerAbertura.Start();
            // Sets the AI speed equal to the player speed (5), so the AI paddle is as fast as a
            // human's.
            tempoCPU = 10;
            PassoCPU = Passojogador;
            timerCPU.SetSecondsToExpire(tempoCPU);
            fps = new LorleLin.FPS(this, "font\\Arial");
            Components.Add(fps);
            // Draw sets fps.Visible from info on every frame, so this initial false lasts only
            // until the first Draw.
            fps.Visible = false;
            // base.Initialize initializes the added components; in the XNA model it also triggers
            // LoadContent.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // The ball sheet holds 14 frames side by side, so one frame is the sheet width divided
            // by 14.
            tBola = Content.Load<Texture2D>("bola_pac");
            tamanhoBola = new Vector2(tBola.Width / 14, tBola.Height);
            // The ball's 33x33 hit box (tamanhoBolaReal) starts 7 px right and 11 px down inside
            // the drawn frame.
            ofsetBola = new Vector2(7, 11);
            tRaqueteL = Content.Load<Texture2D>("pong_raquete_64x139");
            // The paddle sheet stacks 7 frames vertically. For a 64x973 sheet, a frame is 64x139
            // and tamanhoRaqueteReal becomes 60x124.
            tamanhoRaquete = new Vector2(tRaqueteL.Width, tRaqueteL.Height / 7);
            ofsetRaquete = new Vector2(4, 15);
            tamanhoRaqueteReal = new Vector2(tRaqueteL.Width - ofsetRaquete.X, (tRaqueteL.Height / 7) - ofsetRaquete.Y);
            // The same sheet serves the right paddle; Draw mirrors it with FlipHorizontally.
            tRaqueteR = Content.Load<Texture2D>("pong_raquete_64x139");
            tFundo = Content.Load<Texture2D>("fundo");
            tPlacar = Content.Load<Texture2D>("placar");
            font = Content.Load<SpriteFont>("font\\Arial");
            // Initial digit textures; Draw reloads them from the current scores every frame.
            tPontoL = Content.Load<Texture2D>("L0");
            tPontoR = Content.Load<Texture2D>("R0");
            tInfoL = Content.Load<Texture2D>("tela_tv_pq_p1_R");
            tInfoR = Content.Load<Texture2D>("tela_tv_pq_p2_L");
            Texture2D mouseTextura = Content.Load<Texture2D>("GG/mouse");
            // Cursor sprite sized to its whole texture and set to follow the mouse.
            mouseJogo = new LorleLin.UserControlledSprite(mouseTextura,
                new Vector2(80, 90), new Point(mouseTextura.Width, mouseTextura.Height), 10,
                new Point(0, 0), new Point(0, 0), new Vector2(6,6), 50, "sombolabateu");
            mouseJogo.followMouse = true;
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Every debug box is hidden at the start of each frame.
            boxBola.Visible = false;
            boxJog.Visible = false;
            boxCpu.Visible = false;
            boxColision.Visible = false;
            for (var i = 0; i < boxRaqueteJogador.Length; i++)
            {
                boxRaqueteJogador[i].Visible = false;
                boxRaqueteCPU[i].Visible = false;
            }
            // Timers advance before any Expired check this frame.
            timerAbertura.Update(gameTime);
            timerCPU.Update(gameTime);
            timerCreditos.Update(gameTime);
            timerTexto.Update(gameTime);
            // Keeps the cursor sprite within the back-buffer rectangle.
            mouseJogo.Update(gameTime, new Rectangle(0, 0, graphics.PreferredBackBufferWidth, graphics.PreferredBackBufferHeight));
            // Keyboardstates
            LastKeyboardState = CurrentKeyboardState;
            LastGamePadState = CurrentGamePadState;
            CurrentKeyboardState = Keyboard.GetState();
            CurrentGamePadState = GamePad.GetState(PlayerIndex.One);
            MouseState mouse = Mouse.GetState();
            mouseJogo.Visible = true;
            // F toggles full screen once per press.
            if (CurrentKeyboardState.IsKeyDown(Keys.F) && fullscreenUp)
            {
                fullscreenUp = false;
                graphics.ToggleFullScreen();
            }
            else if (CurrentKeyboardState.IsKeyUp(Keys.F))
                fullscreenUp = true;
            // Works in every state. Info toggles on the gamepad big button, I, Enter while item 2
            // is selected, or a left click inside item 2's rectangle. It re-arms only when the big
            // button, I, Enter and the left mouse button are all released.
            if ((CurrentGamePadState.Buttons.BigButton == ButtonState.Pressed ||
                CurrentKeyboardState.IsKeyDown(Keys.I) ||
                (CurrentKeyboardState.IsKeyDown(Keys.Enter) && menu.SelectedNum == 2) ||
                (Contains(menu.colisionRect[2], new System.Windows.Point(mouse.X, mouse.Y)) && mouse.LeftButton==SilverArcade.SilverSprite.Input.ButtonState.Pressed)
                ) && infoUp)
            {
                infoUp = false;
                info = !info;
            }
            else if (CurrentGamePadState.Buttons.BigButton == ButtonState.Released && CurrentKeyboardState.IsKeyUp(Keys.I) &&
                CurrentKeyboardState.IsKeyUp(Keys.Enter) && mouse.LeftButton == SilverArcade.SilverSprite.Input.ButtonState.Released)
                infoUp = true;
            // M toggles mouse-follow once per press.
            if (CurrentKeyboardState.IsKeyDown(Keys.M) && mUp)
            {
                mUp = false;
                folowMouse = !folowMouse;
            }
            else if (CurrentKeyboardState.IsKeyUp(Keys.M))
                mUp = true;
            // Opening state. The menu is hidden and the sprite manager runs; the timer or Space
            // switches to Menu. Because the Menu block follows, that switch takes effect within
            // the same frame.
            if (estado == enEstado.Abertura)
            {
                menu.Visible = false;
                spriteManager.Enabled = true;
                spriteManager.Visible = true;
                if (timerAbertura.Expired)
                {
                    estado = enEstado.Menu;
                }
                if (CurrentKeyboardState.IsKeyDown(Keys.Space))
                {
                    estado = enEstado.Menu;
                }
            }
            // Estado menu, inicializa parametros do jogo
            if (estado == enEstado.Menu)
            {
                // While in the menu, the opening timer is kept reset and stopped, and the sprite
                // manager is disabled.
                timerAbertura.Reset();
                timerAbertura.Stop();
                menu.Visible = true;
                spriteManager.Enabled = false;
                spriteManager.Visible = false;
                // Up and Down step the selection once per press.
                if (CurrentKeyboardState.IsKeyDown(Keys.Up) && menuUp)
                {
                    menu.selectPrev();
                    menuUp = false;
                }
                else if (CurrentKeyboardState.IsKeyUp(Keys.Up))
                    menuUp = true;
                if (CurrentKeyboardState.IsKeyDown(Keys.Down) && menuDown)
                {
                    menu.selectNext();
                    menuDown = false;
                }
                else if (CurrentKeyboardState.IsKeyUp(Keys.Down))
                    menuDown = true;
                // Versus: V, Enter on item 1, or a click on item 1. It loads the player-2 info
                // texture and sets up a two-human game; only the V path depends on the release
                // flag.
                if ((CurrentKeyboardState.IsKeyDown(Keys.V) && vUp) ||
                    (CurrentKeyboardState.IsKeyDown(Keys.Enter) && menu.SelectedNum == 1) ||
                (Contains(menu.colisionRect[1], new System.Windows.Point(mouse.X, mouse.Y)) && mouse.LeftButton == SilverArcade.SilverSprite.Input.ButtonState.Pressed)
                )
                {
                    vUp = false;
                    estado = enEstado.Jogo;
                    jogador = enJogador.Jogador1;
                    tInfoR = Content.Load<Texture2D>("tela_tv_pq_p2_L");
                    boComputador = false;
                    Novojogo();
                }
                else if (CurrentKeyboardState.IsKeyUp(Keys.V))
                    vUp = true;
                // Versus CPU: N, Enter on item 0, or a click on item 0; it loads the CPU info
                // texture and turns on the AI.
                if ((CurrentKeyboardState.IsKeyDown(Keys.N) && nUp) ||
                    (CurrentKeyboardState.IsKeyDown(Keys.Enter) && menu.SelectedNum == 0) ||
                (Contains(menu.colisionRect[0], new System.Windows.Point(mouse.X, mouse.Y)) && mouse.LeftButton == SilverArcade.SilverSprite.Input.ButtonState.Pressed)
                )
                {
                    nUp = false;
                    estado = enEstado.Jogo;
                    jogador = enJogador.Computador;
                    tInfoR = Content.Load<Texture2D>("tela_tv_pq_cpu_L");
                    boComputador = true;
                    Novojogo();
                }
                else if (CurrentKeyboardState.IsKeyUp(Keys.N))
                    nUp = true;
                // Credits: C, Enter on item 3, or a click on item 3 re-enters the opening state
                // and rebuilds the scrolling credits.
                if ((CurrentKeyboardState.IsKeyDown(Keys.C)) ||
                    (CurrentKeyboardState.IsKeyDown(Keys.Enter) && menu.SelectedNum == 3) ||
                (Contains(menu.colisionRect[3], new System.Windows.Point(mouse.X, mouse.Y)) && mouse.LeftButton == SilverArcade.SilverSprite.Input.ButtonState.Pressed)
                    )
                {
                    estado = enEstado.Abertura;
                    InicializaCreditos();
                }
            }
            if (estado == enEstado.Jogo)
            {
                mouseJogo.Visible = false;
                // Checked even while paused, so P or Y can unpause.
                checkPauseKey(CurrentKeyboardState, CurrentGamePadState);
                // Runs on every frame R is down, zeroing both scores and re-serving the ball.
                if (CurrentKeyboardState.IsKeyDown(Keys.R))
                {
                    estado = enEstado.Jogo;
                    Ponto1 = 0;
                    Ponto2 = 0;
                    IniciaBola();
                }
                if (!paused)
                {
                    // The thumbstick is scaled by 3, and Y is negated because stick-up is positive
                    // while screen-up is negative; arrow keys below override the stick.
                    float xStep = GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X * 3;
                    float yStep = -GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y * 3;
                    float yStepComputador = 0.0f;
                    // xStep never moves a paddle; it only decides whether the edge clamp below
                    // runs for the left paddle.
                    if (CurrentKeyboardState.IsKeyDown(Keys.Right))
                        xStep = Passojogador;
                    if (CurrentKeyboardState.IsKeyDown(Keys.Left))
                        xStep = -Passojogador;
                    AnimacaoJogador1 = 3;
                    if (CurrentKeyboardState.IsKeyDown(Keys.Up))
                    {
                        yStep = -Passojogador;
                        AnimacaoJogador1 = 6;
                    }
                    if (CurrentKeyboardState.IsKeyDown(Keys.Down))
                    {
                        yStep = Passojogador;
                        AnimacaoJogador1 = 0;
                    }
                    // The mouse overrides the keyboard, with a dead zone of ±Passojogador around
                    // the paddle frame's centre. For paddle Y 200 and frame height 139, the centre
                    // is 269.5: a mouse above 264.5 moves the paddle up and below 274.5 moves it
                    // down.
                    if (folowMouse)
                    {
                        if (mouse.Y < posJogador.Y + tamanhoRaquete.Y / 2 - Passojogador)
                        {
                            yStep = -Passojogador;
                            AnimacaoJogador1 = 6;
                        }
                        else if (mouse.Y > posJogador.Y + tamanhoRaquete.Y / 2 + Passojogador)
                        {
                            yStep = Passojogador;
                            AnimacaoJogador1 = 0;
                        }
                        else if (mouse.Y >= posJogador.Y + tamanhoRaquete.Y / 2 - Passojogador &&
                                 mouse.Y <= posJogador.Y + tamanhoRaquete.Y / 2 + Passojogador)
                        {
                            AnimacaoJogador1 = 3;
                        }
                    }
                    AnimacaoJogador2 = 3;
                    // Two-player mode: W and S drive the right paddle; S wins if both are held.
                    if (boComputador == false)
                    {
                        if (CurrentKeyboardState.IsKeyDown(Keys.W))
                        {
                            yStepComputador = -Passojogador;
                            AnimacaoJogador2 = 6;
                        }
                        if (CurrentKeyboardState.IsKeyDown(Keys.S))
                        {
                            yStepComputador = Passojogador;
                            AnimacaoJogador2 = 0;
                        }
                    }
                    else
                    {
                        // The AI compares the ball frame's top edge with its paddle centre, using
                        // the same ±Passojogador dead zone, and moves PassoCPU pixels toward it.
                        if (posBola.Y > (posComputador.Y + tamanhoRaquete.Y / 2) + Passojogador)
                        {
                            yStepComputador = PassoCPU;
                        }
                        else if (posBola.Y < (posComputador.Y + tamanhoRaquete.Y / 2) - Passojogador)
                        {
                            yStepComputador = -PassoCPU;
                        }
                        // The AI paddle's frame depends on which half of the screen it is in, not
                        // on its direction of travel.
                        if (posComputador.Y - Passojogador <= graphics.PreferredBackBufferHeight / 2)
                            AnimacaoJogador2 = 6;
                        else AnimacaoJogador2 = 0;
                    }
                    // The clamp runs on the position after this frame's step is added, so a
                    // paddle never rests beyond an edge.
                    posJogador = new Vector2(posJogador.X, posJogador.Y + yStep);
                    posComputador = new Vector2(posComputador.X, posComputador.Y + yStepComputador);
                    // The clamp only runs when a step was applied, which is the only time a
                    // position can cross an edge.
                    if (xStep != 0 || yStep != 0)
                    {
                        AvaliaColisaoRaqueteCenario(ref posJogador);
                    }
                    if (yStepComputador != 0)
                    {
                        AvaliaColisaoRaqueteCenario(ref posComputador);
                    }
                    // Hit boxes start 8 px below the paddle frame's top and use the trimmed size
                    // tamanhoRaqueteReal.
                    float ofsetYRaquete = 8;
                    boundingBoxComputador.X = (int)posComputador.X;
                    boundingBoxComputador.Y = (int)posComputador.Y + (int)ofsetYRaquete;
                    boundingBoxComputador.Width = (int)tamanhoRaqueteReal.X;
                    boundingBoxComputador.Height = (int)tamanhoRaqueteReal.Y;
                    // BOX da raquete CPU
                    boxCpu.RetanguloOrigem = boundingBoxComputador;
                    boundingBoxJogador.X = (int)posJogador.X;
                    boundingBoxJogador.Y = (int)posJogador.Y + (int)ofsetYRaquete;
                    boundingBoxJogador.Width = (int)tamanhoRaqueteReal.X;
                    boundingBoxJogador.Height = (int)tamanhoRaqueteReal.Y;
                    // BOX da raquete jogador
                    boxJog.RetanguloOrigem = boundingBoxJogador;
                    // Band height is the real height divided by 7; for 124 px that is about 17.7,
                    // truncated to 17 in the rectangles.
                    ofsetYRaquete = tamanhoRaqueteReal.Y / 7;
                    for (var i = 0; i < boxRaqueteJogador.Length; i++)
                    {
                        // Colours mirror around the middle band 3, matching the symmetric angles
                        // in AnalisaAngulo.
                        switch (i)
                        {
                            case 0:
                            case 6:
                                boxRaqueteJogador[i].Colorbox = boxRaqueteCPU[i].Colorbox = Color.Yellow;
                                break;
                            case 1:
                            case 5:
                                boxRaqueteJogador[i].Colorbox = boxRaqueteCPU[i].Colorbox = Color.Blue;
                                break;
                            case 2:
                            case 4:
                                boxRaqueteJogador[i].Colorbox = boxRaqueteCPU[i].Colorbox = Color.Green;
                                break;
                            case 3:
                                boxRaqueteJogador[i].Colorbox = boxRaqueteCPU[i].Colorbox = Color.White;
                                break;
                        }
                        // Band 0 starts at the hit box top. Each later band starts one pixel below
                        // the previous one's bottom, so with 17-px bands they span 7*17 + 6 = 125
                        // px with 1-px gaps between them.
                        if (i == 0)
                        {
                            boxRaqueteJogador[i].RetanguloOrigem =
                                new Rectangle(boundingBoxJogador.X, boundingBoxJogador.Y + ((int)ofsetYRaquete * i),
                                    (int)tamanhoRaqueteReal.X, (int)ofsetYRaquete);
                            boxRaqueteCPU[i].RetanguloOrigem =
                                new Rectangle(boundingBoxComputador.X, boundingBoxComputador.Y + ((int)ofsetYRaquete * i),
                                    (int)tamanhoRaqueteReal.X, (int)ofsetYRaquete);
                          }
                        else
                        {
                            boxRaqueteJogador[i].RetanguloOrigem =
                                new Rectangle(boundingBoxJogador.X, boxRaqueteJogador[i-1].RetanguloOrigem.Y + boxRaqueteJogador[i - 1].RetanguloOrigem.Height+1,
                                    (int)tamanhoRaqueteReal.X, (int)ofsetYRaquete);
                            boxRaqueteCPU[i].RetanguloOrigem =
                                new Rectangle(boundingBoxComputador.X, boxRaqueteCPU[i - 1].RetanguloOrigem.Y + boxRaqueteCPU[i - 1].RetanguloOrigem.Height + 1,
                                    (int)tamanhoRaqueteReal.X, (int)ofsetYRaquete);
                            
                        }
                    }
                    //Checa se houve algum vencedor
                    if (Ponto1 == 9 || Ponto2 == 9)
                    {
                        estado = enEstado.Fim;
                    }
                    else
                    {
                        AvaliaRodada();
                    }
                }
            }
            // This runs in every state. In Menu the block above has already cleared menuUp, so one
            // press still steps the selection only once.
            if (CurrentKeyboardState.IsKeyDown(Keys.Up) && menuUp)
            {
                menu.selectPrev();
                menuUp = false;
            }
            else if (CurrentKeyboardState.IsKeyUp(Keys.Up))
                menuUp = true;
            // Escape (once per press) or the gamepad Back button (while held) returns to the menu
            // from any state.
            if (CurrentGamePadState.Buttons.Back == ButtonState.Pressed ||
                (CurrentKeyboardState.IsKeyDown(Keys.Escape) && escUp))
            {
                escUp = false;
                estado = enEstado.Menu;
            }
            else if (CurrentKeyboardState.IsKeyUp(Keys.Escape))
                escUp = true;
            // In the end state, R starts a fresh game with zeroed scores.
            if (estado == enEstado.Fim)
            {
                if (CurrentKeyboardState.IsKeyDown(Keys.R))
                {
                    estado = enEstado.Jogo;
                    Novojogo();
                }
            }
            // Updates the registered components: menu, boxes, sprite manager and FPS counter.
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            //Desenha Fundo
            GraphicsDevice.Clear(Color.CornflowerBlue);
            // One batch draws everything in order, with later draws on top: background, the two
            // info screens, digits, then the scoreboard frame over them.
            spriteBatch.Begin();
            spriteBatch.Draw(tFundo, new Rectangle(0, 0, (int)tamanhoJanela.X, (int)tamanhoJanela.Y), Color.White);
            //Desenha Placar
            spriteBatch.Draw(tInfoL, new Vector2(posPlacar.X+55, posPlacar.Y+22),
                new Rectangle(0, 0, (int)tamanhoInfoL.X, (int)tamanhoInfoL.Y), Color.White);
            // Digit textures are loaded by name, "L" or "R" plus the score, each frame;
            // ContentManager returns cached assets for names already loaded.
            AtualizaTexturaPonto(ref tPontoL, Ponto1, enJogador.Jogador1);
            spriteBatch.Draw(tPontoL, new Vector2(posPlacar.X+5, posPlacar.Y + 139),
                new Rectangle(0, 0, (int)tamanhoPontoL.X, (int)tamanhoPontoL.Y), Color.White);

            spriteBatch.Draw(tInfoR, new Vector2(posPlacar.X+280, posPlacar.Y + 20),
                new Rectangle(0, 0, (int)tamanhoInfoR.X, (int)tamanhoInfoR.Y), Color.White);
            AtualizaTexturaPonto(ref tPontoR, Ponto2, enJogador.Jogador2);
            spriteBatch.Draw(tPontoR, new Vector2(posPlacar.X+290, posPlacar.Y + 139),
                new Rectangle(0, 0, (int)tamanhoPontoR.X, (int)tamanhoPontoR.Y), Color.White);

            spriteBatch.Draw(tPlacar, posPlacar, new Rectangle(0, 0, (int)tamanhoPlacar.X, (int)tamanhoPlacar.Y), Color.White);
            mouseJogo.Draw(gameTime, spriteBatch);
            
                // The mouse/keyboard hint and the angle and speed readout appear only during play
                // with info on.
                if (info)
                {
                    if (estado == enEstado.Jogo)
                    {
                        if (folowMouse)
                        {
                            spriteBatch.DrawString(font, "(press M for Keyboard) ", new Vector2(5, 40), Color.Red);
                        }
                        else
                        {
                            spriteBatch.DrawString(font, "(press M for Folow Mouse)", new Vector2(5, 40), Color.Red);
                        }
                        spriteBatch.DrawString(font, " Angle: " + Angulo + " Vel: " + PassoBola, new Vector2(40, 60), Color.Red);
                    }
                }
                // The FPS counter is shown and updated only while info is on.
                fps.Visible = info;
                fps.Enabled = info;
                if (estado == enEstado.Abertura)
                {
                    spriteBatch.DrawString(font, "Press Space...", new Vector2(40, 100), Color.Green);
                    // Wraps the scroll once the text has moved fully above the screen, assuming 21
                    // px per line. A 23-entry array gives -483, after which the credits rebuild
                    // and restart at the bottom edge.
                    if (sCredits != null)
                    {
                        if (posCreditos.Y <= -sCredits.Length * 21)
                        {
                            InicializaCreditos();
                            posCreditos.Y = graphics.PreferredBackBufferHeight;
                        }
                    }
                    // Every 0.1 s the text moves up 0.8 px.
                    if (timerTexto.Expired)
                    {
                        posCreditos.Y -= 0.8f;
                        timerTexto.Reset();
                        timerTexto.Start();
                    }
                    // Every 1.2 s the next line is revealed; once iCredits passes the end, nothing
                    // more is appended.
                    if (timerCreditos.Expired)
                    {
                        timerCreditos.Reset();
                        timerCreditos.Start();
                        iCredits++;
                        if (iCredits < sCredits.Length)
                        {
                            sbCredits.Append(sCredits[iCredits] + "\n");
                        }
                    }
                    spriteBatch.DrawString(font, sbCredits.ToString(),
                        posCreditos, Color.Orange);
                }
                if (estado == enEstado.Menu)
                {
                    menu.Visible = true;
                }
                else
                {
                    menu.Visible = false;
                }
                // Paddles and ball are drawn in play, pause and end states.
                if (estado == enEstado.Jogo || estado == enEstado.Pausa || estado == enEstado.Fim)
                {
                    if (info)
                    {
                        spriteBatch.DrawString(font, "R - Reset", new Vector2(40, 80), Color.Blue);
                    }
                    if (paused)
                    {
                        spriteBatch.DrawString(font, "PAUSE", new Vector2(40, 100), Color.Red);
                    }
                    //Raquetes e bola
                    spriteBatch.Draw(tRaqueteL, posJogador,
                        new Rectangle(0, (int)tamanhoRaquete.Y * AnimacaoJogador1, (int)tamanhoRaquete.X, (int)tamanhoRaquete.Y), Color.White);
                    Rectangle retRaqueteDireita = new Rectangle(0, (int)tamanhoRaquete.Y * AnimacaoJogador2, (int)tamanhoRaquete.X, (int)tamanhoRaquete.Y);
                    spriteBatch.Draw(tRaqueteR,
                        posComputador, retRaqueteDireita, Color.White,
                        0, Vector2.Zero, 1.0f, SilverArcade.SilverSprite.Graphics.SpriteEffects.FlipHorizontally, 0);
                    // The source rectangle picks ball column AnimacaoBola and skips the frame's
                    // leftmost 5 px.
                    spriteBatch.Draw(tBola, posBola, new Rectangle((int)tamanhoBola.X * AnimacaoBola + 5, 0, (int)tamanhoBola.X - 5, (int)tamanhoBola.Y), Color.White);
                    if (estado == enEstado.Fim)
                    {
                        // A tie cannot reach this point, because play stops as soon as either
                        // score hits 9.
                        if (Ponto1 > Ponto2)
                            spriteBatch.DrawString(font, "Player 1 Win", new Vector2(40, 100), Color.Red);
                        else
                            if (boComputador)
                                spriteBatch.DrawString(font, "CPU Win !", new Vector2(40, 100), Color.Red);
                            else
                                spriteBatch.DrawString(font, "Player 2 Win !", new Vector2(40, 100), Color.Red);
                        spriteBatch.DrawString(font, "R - Reset", new Vector2(40, 120), Color.Red);
                    }
                }
                spriteBatch.End();
                base.Draw(gameTime);
        }

         /// <summary>
         /// Toggles pause on P or the gamepad Y button, using the release flag.
         /// </summary>
         private void checkPauseKey(KeyboardState keyboardState, GamePadState gamePadState)
        {
           // Re-arms only when both the Y button and P are released.
           if (((gamePadState.Buttons.Y == ButtonState.Pressed)|| 
               keyboardState.IsKeyDown(Keys.P)) && pauseUp)
           {
               pauseUp = false;
               paused = !paused;
           }
           else if (gamePadState.Buttons.Y == ButtonState.Released && keyboardState.IsKeyUp(Keys.P))
            {
                pauseUp = true;
            }
        }

        /// <summary>
        /// Moves the ball one frame, bounces it off the top and bottom, resolves paddle hits or
        /// scores a point, then picks the ball frame. Update must rebuild the paddle boxes and
        /// bands first.
        /// </summary>
        private void AvaliaRodada()
        {
            // For example, with Direcao -1 and PassoBola 5, the ball moves 5 px left per frame.
            posBola.X = posBola.X + (Direcao * PassoBola);
            posBola.Y = posBola.Y + Angulo;
            // After flipping, the new angle is applied again at once so the ball moves back inward
            // this frame; Y -2 with Angulo -4 becomes Angulo 4 and Y 2.
            if (posBola.Y <= 0)
            {
                Angulo *= -1;
                posBola.Y = posBola.Y + Angulo;
            }
            // The bottom limit is the window height minus the drawn frame height.
            if (posBola.Y >= (tamanhoJanela.Y - tamanhoBola.Y))
            {
                Angulo *= -1;
                posBola.Y = posBola.Y + Angulo;
            }           
            // The ball's hit box is 33x33, offset by (7, 11) inside the drawn frame.
            boundingBoxBola.X = (int)posBola.X + (int)ofsetBola.X;
            boundingBoxBola.Y = (int)posBola.Y + (int)ofsetBola.Y;
            boundingBoxBola.Width = (int)tamanhoBolaReal.X;
            boundingBoxBola.Height = (int)tamanhoBolaReal.Y;
            boxBola.RetanguloOrigem = boundingBoxBola;
            if (boundingBoxBola.Intersects(boundingBoxJogador) ||
                boundingBoxBola.Intersects(boundingBoxComputador))
            {
                // On a left-paddle hit, the ball is moved just right of the paddle frame so it
                // does not hit again next frame. Direction flips, and the band sets the new angle,
                // which is applied once.
                if (boundingBoxBola.Intersects(boundingBoxJogador))
                {
                    posBola.X = posJogador.X + tamanhoRaquete.X;
                    Direcao *= -1;
                    AnalisaAngulo(posJogador.Y);
                    posBola.Y = posBola.Y + Angulo;
                }
                if (boundingBoxBola.Intersects(boundingBoxComputador))
                {
                    // On a right-paddle hit, the ball is placed one frame width left of the
                    // paddle.
                    posBola.X = posComputador.X - tamanhoBola.X;
                    Direcao *= -1;
                    AnalisaAngulo(posComputador.Y);
                    posBola.Y = posBola.Y + Angulo;
                }
            }
            else
            {
                // With no hit, the ball scores once it reaches a paddle's X line: 0 on the left
                // gives Ponto2, 636 on the right gives Ponto1. IniciaBola then flips direction, so
                // the serve heads toward the side that scored.
                if (posBola.X <= posJogador.X)
                {
                    Ponto2++;
                    IniciaBola();
                }
                if (posBola.X >= posComputador.X)
                {
                    Ponto1++;
                    IniciaBola();
                }
            }
            // Frame 13 while moving left, frame 0 otherwise.
            AnimacaoBola = 0;
            if (Direcao == -1)
            {
                AnimacaoBola = 13;
            }
        }

        /// <summary>
        /// Sets Angulo from the band containing a probe point; the parameter is not read.
        /// </summary>
        private void AnalisaAngulo(float posYJogador)
        {
            int iRetArea = 0;
            float ofsetYRaquete = tamanhoRaqueteReal.Y / 7;
            // Probe Y is the ball top plus half a band plus half the hit box. With posBola.Y 200
            // and 17.7-px bands: 200 + 8.86 + 16.5 = 225.36, which becomes 225.
            float posYBola = posBola.Y + ofsetYRaquete / 2 + tamanhoBolaReal.Y/2;
            System.Windows.Point pontoCenter=new System.Windows.Point(boxBola.RetanguloOrigem.X, (int)posYBola);
            // The probe's X sits on the inner edge of the paddle on the ball's half of the screen,
            // so only that paddle's bands can contain it.
            if (pontoCenter.X > (graphics.PreferredBackBufferWidth / 2))
            {
                pontoCenter.X = boxCpu.RetanguloOrigem.X;
            }
            else
            {
                pontoCenter.X = boxJog.RetanguloOrigem.X+boxJog.RetanguloOrigem.Width-1;
            }
            boxColision.Colorbox = Color.Blue;
            // Puts the 2x2 debug box on the probe point.
            boxColision.RetanguloOrigem = new Rectangle((int)pontoCenter.X, (int)pontoCenter.Y, 2, 2);
            iRetArea = 0;
            // Each band is tested separately, so a later match overrides an earlier one. A probe
            // in a 1-px gap or off the bands leaves Angulo as it was. Angles run -7, -6, -4, 0, 4,
            // 6, 7 from top to bottom.
            if (Contains(boxRaqueteJogador[iRetArea].RetanguloOrigem, pontoCenter) ||
                Contains(boxRaqueteCPU[iRetArea].RetanguloOrigem, pontoCenter))
               {
                    Angulo = -7;
               }
            iRetArea = 1;
            if (Contains(boxRaqueteJogador[iRetArea].RetanguloOrigem, pontoCenter) ||
                Contains(boxRaqueteCPU[iRetArea].RetanguloOrigem, pontoCenter))
            {
                Angulo = -6;
            }
            iRetArea = 2;
            if (Contains(boxRaqueteJogador[iRetArea].RetanguloOrigem, pontoCenter) ||
                Contains(boxRaqueteCPU[iRetArea].RetanguloOrigem, pontoCenter))
            {
                Angulo = -4;
            }
            iRetArea = 3;
            if (Contains(boxRaqueteJogador[iRetArea].RetanguloOrigem, pontoCenter) ||
                Contains(boxRaqueteCPU[iRetArea].RetanguloOrigem, pontoCenter))
            {
                    // A centre hit sends the ball flat and adds 2 px per frame to its speed until
                    // the next serve.
                    Angulo = 0;
                    PassoBola += 2;
            }
            iRetArea = 4;
            if (Contains(boxRaqueteJogador[iRetArea].RetanguloOrigem, pontoCenter) ||
                Contains(boxRaqueteCPU[iRetArea].RetanguloOrigem, pontoCenter))
            {
                Angulo = 4;
            }
            iRetArea = 5;
            if (Contains(boxRaqueteJogador[iRetArea].RetanguloOrigem, pontoCenter) ||
                Contains(boxRaqueteCPU[iRetArea].RetanguloOrigem, pontoCenter))
            {
                Angulo = 6;
            }
            iRetArea = 6;
            if (Contains(boxRaqueteJogador[iRetArea].RetanguloOrigem, pontoCenter) ||
                Contains(boxRaqueteCPU[iRetArea].RetanguloOrigem, pontoCenter))
            {
                Angulo = 7;
            }
            }

        /// <summary>
        /// Serves from the centre with a random upward angle from 1 to 6 px per frame (Next
        /// excludes its upper bound 7), a flipped direction, and speed reset to 5.
        /// </summary>
        private void IniciaBola()
        {
            Random r = new Random();
            posBola = tamanhoJanela / 2 - tamanhoBola / 2;
            Angulo = -r.Next(1,7);
            Direcao *= -1;
            PassoBola = 5;
        }

        /// <summary>
        /// Zeroes the scores, unpauses, serves, and recentres both paddles as Initialize does;
        /// Direcao is not reset, so serve direction carries over between games.
        /// </summary>
        private void Novojogo()
        {
            Ponto1 = 0;
            Ponto2 = 0;
            paused = false;
            IniciaBola();
            posJogador = tamanhoJanela / 2 - tamanhoRaquete / 2;
            posJogador.X = 0;
            posComputador = tamanhoJanela / 2 - tamanhoRaquete / 2;
            posComputador.X = (tamanhoJanela.X) - (tamanhoRaquete.X);
        }

        /// <summary>
        /// Loads the digit texture whose asset name is "L" or "R" followed by the score, for
        /// example "L3".
        /// </summary>
        void AtualizaTexturaPonto(ref Texture2D tPonto, int Ponto, enJogador jog)
        {
            if (jog == enJogador.Jogador1)
            {
                tPonto = Content.Load<Texture2D>("L" + Ponto);
            }
            else
            {
                tPonto = Content.Load<Texture2D>("R" + Ponto);
            }
        }

        /// <summary>
        /// Clamps a paddle's top Y into 0 to height minus real height; for 550 and 124, that is 0
        /// to 426.
        /// </summary>
        private void AvaliaColisaoRaqueteCenario(ref Vector2 posRaquete)
        {
            if (posRaquete.Y > graphics.PreferredBackBufferHeight - tamanhoRaqueteReal.Y)
            {
                posRaquete.Y = graphics.PreferredBackBufferHeight - tamanhoRaqueteReal.Y;
            }
            if (posRaquete.Y < 0)
            {
                posRaquete.Y = 0;
            }
        }

        public void InicializaCreditos()
        {
            // Clears the visible text so the reveal starts empty.
            sbCredits.Length = 0;
            iCredits = 0;
            tempoCreditos = 1.2f;
            tempoTexto = 0.1f;
            // The array length drives the wrap distance in Draw (length times 21 px).
            sCredits = new string[23];
            sCredits[iCredits] = "         Developer: John Doe          "; iCredits++;
            sCredits[iCredits] = "       http://developer.example/      "; iCredits++;
            sCredits[iCredits] = "            developer@mail.example            "; iCredits++;
            sCredits[iCredits] = "      Design: Jane Roe      "; iCredits++;
            sCredits[iCredits] = "              http://designer.example/             "; iCredits++;
            sCredits[iCredits] = "             designer@mail.example             "; iCredits++;
            sCredits[iCredits] = "                                              "; iCredits++;
            sCredits[iCredits] = "                   XNA 3.0                     "; iCredits++;
            sCredits[iCredits] = "                      +                        "; iCredits++;
            sCredits[iCredits] = "                Silversprite 1.0                "; iCredits++;
            sCredits[iCredits] = "               Resolution 700x550               "; iCredits++;
            sCredits[iCredits] = "                                              "; iCredits++;
            sCredits[iCredits] = "                  Pixel Studio                  "; iCredits++;
            sCredits[iCredits] = "                       +                       "; iCredits++;
            sCredits[iCredits] = "                   Art Studio                   "; iCredits++;
            sCredits[iCredits] = "                                              "; iCredits++;
            sCredits[iCredits] = "Tips:                                         "; iCredits++;
            sCredits[iCredits] = "* increase spead on center                    "; iCredits++;
            sCredits[iCredits] = "* increase angle on top and base              "; iCredits++;
            sCredits[iCredits] = "* press M for switch mouse and keyboard       "; iCredits++;
            sCredits[iCredits] = "* press I for enable and disable informations "; iCredits++;
            sCredits[iCredits] = "                Thanks for Play               "; iCredits++;
            // Reset to -1 after filling, so the first reveal appends index 0.
            iCredits = -1;
            // Each timer is stopped before its interval is set, then restarted, so the new
            // intervals apply from now.
            timerCreditos.Stop();
            timerCreditos.SetSecondsToExpire(tempoCreditos);
            timerCreditos.Start();
            timerTexto.Stop();
            timerTexto.SetSecondsToExpire(tempoTexto);
            timerTexto.Start();
            // Text starts at X = width/2 - 200, halfway down the screen.
            posCreditos = new Vector2(
                graphics.PreferredBackBufferWidth / 2 - 200,
                graphics.PreferredBackBufferHeight / 2);
        }

        /// <summary>
        /// Converts the framework Rectangle to a System.Windows.Rect and uses its Contains, which
        /// counts points on the right and bottom edges as inside.
        /// </summary>
        private static bool Contains(Rectangle rectangle, System.Windows.Point point)
        {
            System.Windows.Rect rect = new System.Windows.Rect();
            rect.X = rectangle.X;
            rect.Y = rectangle.Y;
            rect.Width = rectangle.Width;
            rect.Height = rectangle.Height;
            return rect.Contains(point);
        }
    }
}
