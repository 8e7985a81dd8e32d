using System;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OpenSea.Tests
{
    /// <summary>
    /// The game as the program runs it: Engine's own Initialize and LoadContent once, over the real
    /// Content/, then frames through Engine's Update (and Draw) with the mouse and keys a player
    /// uses. The game's state is static, so each test first brings it where it needs it.
    /// </summary>
    class Play : Engine
    {
        static Play game;
        static TimeSpan total;

        public static void Start()
        {
            if (game != null)
                return;
            game = new Play();
            game.Initialize();
        }

        public static bool Quitting { get; private set; }

        public static void Frames(int count, bool draw = false)
        {
            TimeSpan step = TimeSpan.FromTicks(TimeSpan.TicksPerSecond / 60);
            for (int i = 0; i < count; i++)
            {
                total += step;
                game.Update(new GameTime(total, step));
                if (draw)
                    game.Draw(new GameTime(total, step));
            }
        }

        /// <summary>Runs frames until the condition holds; fails past the limit.</summary>
        public static void Until(Func<bool> condition, int limit = 2000)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < limit, "the game did not get there in " + limit + " frames");
                Frames(1);
            }
        }

        public static void MouseAt(int x, int y, bool pressed = false)
        {
            Mouse.state = new MouseState { X = x, Y = y, LeftButton = pressed ? ButtonState.Pressed : ButtonState.Released };
        }

        /// <summary>Points, presses for a frame and releases, as a player clicks.</summary>
        public static void Click(int x, int y)
        {
            MouseAt(x, y);
            Frames(1);
            MouseAt(x, y, true);
            Frames(1);
            MouseAt(x, y);
            Frames(2);
        }

        public static void Hold(Keys key, int frames)
        {
            Keyboard.pressed.Add(key);
            Frames(frames);
            Keyboard.pressed.Remove(key);
            Frames(1);
        }

        /// <summary>New game, the harbour intro and Enter, once; then Santo Domingo or Port Royal
        /// with no window open.</summary>
        public static void Town(byte colony = 0)
        {
            Start();
            if (!MainDatabase.gameStarted)
            {
                Until(() => !FadeScene.Faded && Field<Sprite>(typeof(FadeScene), "blackScreen").AlphaValue == 0);
                Click(100, 290);
                Until(() => MainDatabase.is3DSceneActive);
                Hold(Keys.Enter, 1);
                Until(() => !MainDatabase.is3DSceneActive);
                Frames(60);
            }
            GameInterface.HideAllWindows();
            if (colony == 0)
                TownScene.ChangeSceneToSantoDomingo();
            else
                TownScene.ChangeSceneToPortRoyal();
            Frames(110);
            MouseAt(0, 0);
            Frames(1);
        }

        /// <summary>The colour the window shows at a point of the screen.</summary>
        public static uint Screen(int x, int y)
        {
            Frames(1, true);
            return (uint)game.GraphicsDevice.BackBuffer.GetPixel(x, y).ToArgb();
        }

        /// <summary>The colour of a placeholder texture at one of its own pixels.</summary>
        public static uint Pixel(string asset, int x, int y)
        {
            var data = new uint[Texture(asset).Width * Texture(asset).Height];
            Texture(asset).GetData(data);
            return data[x + y * Texture(asset).Width];
        }

        public static Texture2D Texture(string asset)
        {
            return Constants.ContentConsts.theContentManager.Load<Texture2D>(asset);
        }

        public static T Field<T>(Type type, string name)
        {
            return (T)type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null);
        }

        public static string Text(Type type, string name)
        {
            return Field<StringSprite>(type, name).Text;
        }

        public static bool Shown(Type type, string name)
        {
            object item = Field<object>(type, name);
            return item is Button ? ((Button)item).ButtonImage.Visible : ((GraphicObject)item).Visible;
        }

        public static void Set(Type type, string name, object value)
        {
            type.GetField(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
        }

        protected override void Update(GameTime gameTime)
        {
            base.Update(gameTime);
        }
    }
}
