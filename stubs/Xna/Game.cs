// Stand-in for Microsoft XNA Framework 3.1 (the game's host): the game loop and its window.
// Run opens a Windows Forms window and calls Update on XNA's fixed step (60 a second), with more
// than one Update before a Draw when drawing falls behind; the back buffer is then shown.
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        public GameTime(TimeSpan totalGameTime, TimeSpan elapsedGameTime)
        {
            TotalGameTime = totalGameTime;
            ElapsedGameTime = elapsedGameTime;
        }

        public TimeSpan TotalGameTime { get; private set; }

        public TimeSpan ElapsedGameTime { get; private set; }
    }

    public class GameServiceContainer
    {
    }

    public class GraphicsDeviceManager
    {
        public GraphicsDeviceManager(Game game)
        {
            PreferredBackBufferWidth = 800;
            PreferredBackBufferHeight = 600;
            GraphicsDevice = new GraphicsDevice(PreferredBackBufferWidth, PreferredBackBufferHeight);
            game.graphicsDevice = GraphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        public int PreferredBackBufferWidth { get; set; }

        public int PreferredBackBufferHeight { get; set; }

        public void ApplyChanges()
        {
            GraphicsDevice.Resize(PreferredBackBufferWidth, PreferredBackBufferHeight);
        }
    }

    public class Game : IDisposable
    {
        static readonly TimeSpan step = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
        internal GraphicsDevice graphicsDevice;
        bool exiting;
        Form window;

        public Game()
        {
            Content = new ContentManager();
            Services = new GameServiceContainer();
        }

        public ContentManager Content { get; private set; }

        public GameServiceContainer Services { get; private set; }

        public GraphicsDevice GraphicsDevice { get { return graphicsDevice; } }

        public bool IsMouseVisible { get; set; }

        public void Run()
        {
            window = new GameWindow();
            Initialize();
            window.ClientSize = new System.Drawing.Size(graphicsDevice.Viewport.Width, graphicsDevice.Viewport.Height);
            window.FormClosed += delegate { exiting = true; };
            window.Paint += delegate(object sender, PaintEventArgs e) { e.Graphics.DrawImageUnscaled(graphicsDevice.BackBuffer, 0, 0); };
            window.Show();

            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan total = TimeSpan.Zero, lag = TimeSpan.Zero, last = TimeSpan.Zero;
            while (!exiting)
            {
                Application.DoEvents();
                TimeSpan now = clock.Elapsed;
                lag += now - last;
                last = now;
                if (lag < step)
                {
                    Thread.Sleep(1);
                    continue;
                }
                // Behind by more than a few frames, the rest is dropped rather than caught up.
                if (lag > TimeSpan.FromTicks(step.Ticks * 5))
                    lag = TimeSpan.FromTicks(step.Ticks * 5);
                while (lag >= step && !exiting)
                {
                    total += step;
                    lag -= step;
                    Update(new GameTime(total, step));
                }
                if (exiting)
                    break;
                Draw(new GameTime(total, step));
                using (System.Drawing.Graphics screen = window.CreateGraphics())
                    screen.DrawImageUnscaled(graphicsDevice.BackBuffer, 0, 0);
            }
            if (!window.IsDisposed)
                window.Close();
            window.Dispose();
        }

        public void Exit()
        {
            exiting = true;
        }

        protected virtual void Initialize()
        {
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void Update(GameTime gameTime)
        {
        }

        protected virtual void Draw(GameTime gameTime)
        {
        }

        public void Dispose()
        {
            if (graphicsDevice != null)
                graphicsDevice.Dispose();
        }

        /// <summary>The window: its mouse and key events feed Mouse and Keyboard.</summary>
        class GameWindow : Form
        {
            public GameWindow()
            {
                Text = "OpenSea";
                FormBorderStyle = FormBorderStyle.FixedSingle;
                MaximizeBox = false;
                SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.Opaque | ControlStyles.UserPaint, true);
                KeyPreview = true;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                Mouse.state.X = e.X;
                Mouse.state.Y = e.Y;
                base.OnMouseMove(e);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                    Mouse.state.LeftButton = Input.ButtonState.Pressed;
                base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                    Mouse.state.LeftButton = Input.ButtonState.Released;
                base.OnMouseUp(e);
            }

            protected override void OnKeyDown(KeyEventArgs e)
            {
                Keyboard.pressed.Add((Input.Keys)(int)e.KeyCode);
                base.OnKeyDown(e);
            }

            protected override void OnKeyUp(KeyEventArgs e)
            {
                Keyboard.pressed.Remove((Input.Keys)(int)e.KeyCode);
                base.OnKeyUp(e);
            }

            protected override void OnDeactivate(EventArgs e)
            {
                Keyboard.pressed.Clear();
                base.OnDeactivate(e);
            }
        }
    }
}
