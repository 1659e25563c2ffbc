// A stand-in for SilverSprite (the XNA game API on Silverlight): the game loop and its components,
// hosted in a Windows Forms window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SilverArcade.SilverSprite.Content;
using SilverArcade.SilverSprite.Graphics;

namespace SilverArcade.SilverSprite
{
    public class Game
    {
        internal GraphicsDeviceManager graphicsDeviceManager;
        internal GameWindow window;

        public ContentManager Content { get; } = new ContentManager();
        public List<GameComponent> Components { get; } = new List<GameComponent>();
        public GraphicsDevice GraphicsDevice { get { return graphicsDeviceManager.GraphicsDevice; } }

        /// <summary>Opens a window of the back buffer's size and runs the frames until it is closed.</summary>
        public void Run()
        {
            Start();
            using (window = new GameWindow(this))
                Application.Run(window);
            UnloadContent();
        }

        /// <summary>Initializes the game; the window and the tests start here.</summary>
        internal void Start()
        {
            Initialize();
        }

        /// <summary>One frame: Update, then Draw into the back buffer.</summary>
        internal void Step(TimeSpan elapsed)
        {
            GameTime gameTime = new GameTime(elapsed);
            Update(gameTime);
            Draw(gameTime);
        }

        protected virtual void Initialize()
        {
            // Only components already in the list are initialized; XNA also initializes a
            // component added to Components after the game has initialized, which this stub never
            // does.
            foreach (GameComponent component in Components.ToArray())
                component.Initialize();
            LoadContent();
        }

        protected virtual void LoadContent() { }

        protected virtual void UnloadContent() { }

        protected virtual void Update(GameTime gameTime)
        {
            foreach (GameComponent component in Components.Where(c => c.Enabled).ToArray())
                component.Update(gameTime);
        }

        protected virtual void Draw(GameTime gameTime)
        {
            foreach (DrawableGameComponent component in Components.OfType<DrawableGameComponent>().Where(c => c.Visible).ToArray())
                component.Draw(gameTime);
        }
    }

    public class GameComponent
    {
        public GameComponent(Game game)
        {
            Game = game;
        }

        public Game Game { get; }
        public bool Enabled { get; set; } = true;

        public virtual void Initialize() { }

        public virtual void Update(GameTime gameTime) { }
    }

    public class DrawableGameComponent : GameComponent
    {
        public DrawableGameComponent(Game game) : base(game) { }

        public bool Visible { get; set; } = true;

        public override void Initialize()
        {
            LoadContent();
        }

        protected virtual void LoadContent() { }

        public virtual void Draw(GameTime gameTime) { }
    }

    public class GameTime
    {
        public GameTime(TimeSpan elapsedGameTime)
        {
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan ElapsedGameTime { get; }
    }

    public class GraphicsDeviceManager
    {
        private readonly Game game;

        public GraphicsDeviceManager(Game game)
        {
            this.game = game;
            game.graphicsDeviceManager = this;
            // The device is made here at the default 800x480, so a preferred size set later takes
            // effect only through ApplyChanges; XNA creates its device when the game runs and uses
            // the preferred size then.
            GraphicsDevice = new GraphicsDevice(PreferredBackBufferWidth, PreferredBackBufferHeight);
        }

        public int PreferredBackBufferWidth { get; set; } = 800;
        public int PreferredBackBufferHeight { get; set; } = 480;
        public GraphicsDevice GraphicsDevice { get; }

        public void ApplyChanges()
        {
            GraphicsDevice.Resize(PreferredBackBufferWidth, PreferredBackBufferHeight);
        }

        public void ToggleFullScreen()
        {
            game.window?.ToggleFullScreen();
        }
    }

    public enum PlayerIndex { One }
}
