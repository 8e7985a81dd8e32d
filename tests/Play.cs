using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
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

        /// <summary>The screen on the first frame and a second later, taken whenever the game starts.</summary>
        public static Bitmap FirstScreen, MenuScreen, ArrivalScreen;

        /// <summary>Frames from the intro's start to its prompt, and what the town showed on arrival.</summary>
        public static int PromptFrames;
        public static int[] Arrival;
        public static string ArrivalShows;

        public static Play Game { get { return game; } }

        /// <summary>The digits the bar shows: money, then day, month and year; -1 is an empty slot.</summary>
        public static string Shows()
        {
            string shows = "";
            foreach (string name in new[] { "DigitN0", "DigitN1", "DigitN2", "DigitN3", "DigitN4", "DigitN5" })
                shows += Field<Sprite>(typeof(MoneyStatus), name).AssetName.Replace("Sprites/interface/numbers/", "") + " ";
            foreach (string name in new[] { "dayDigitN0", "dayDigitN1", "monthN", "yearDigitN0", "yearDigitN1", "yearDigitN2", "yearDigitN3" })
                shows += Field<Sprite>(typeof(DateStatus), name).AssetName.Replace("Sprites/interface/numbers/", "").Replace("Sprites/interface/months/", "") + " ";
            return shows.Trim();
        }

        public static void Start()
        {
            MainDatabase.random = new Random(7);
            if (game != null)
                return;
            game = new Play();
            game.Initialize();
            Frames(1, true);
            FirstScreen = new Bitmap(game.GraphicsDevice.BackBuffer);
            Frames(59, true);
            MenuScreen = new Bitmap(game.GraphicsDevice.BackBuffer);
        }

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
        public static void Until(Func<bool> condition, int limit = 2000, [CallerLineNumber] int line = 0)
        {
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < limit, "the game did not get there in " + limit + " frames (line " + line + ")");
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
                for (PromptFrames = 0; !Field<Sprite>(typeof(Engine3D), "pressEnter").Visible && PromptFrames < 2000; PromptFrames++)
                    Frames(1);
                Hold(Keys.Enter, 1);
                Until(() => !MainDatabase.is3DSceneActive);
                Frames(60);
                Arrival = new[] { MainDatabase.currentBalance, MainDatabase.currentDay, MainDatabase.currentMonth, MainDatabase.currentYear, MainDatabase.currentColony };
                ArrivalShows = Shows();
                Frames(1, true);
                ArrivalScreen = new Bitmap(game.GraphicsDevice.BackBuffer);
            }
            MainDatabase.random = new Random(7);
            Field<Sprite>(typeof(GameInterface), "gameOver").Hide();
            PlayerShip.Hide();
            EnemyShip.Hide();
            PlayerShip.Health = MainDatabase.PlayerShip.maxHealth;
            // A voyage that ended in a lost battle stays where it stopped.
            Set(typeof(WorldMapScene), "routeCount", (byte)0);
            foreach (string voyage in new[] { "FromSantoDomingoToPortRoyal", "FromPortRoyalToSantoDomingo" })
                Engine.GameUpdated -= (DelegateGameUpdated)Delegate.CreateDelegate(typeof(DelegateGameUpdated),
                    typeof(WorldMapScene).GetMethod(voyage, BindingFlags.Static | BindingFlags.NonPublic));
            GameInterface.HideAllWindows();
            WindowMeeting.Hide();
            WindowBooty.Hide();
            if (colony == 0)
                TownScene.ChangeSceneToSantoDomingo();
            else
                TownScene.ChangeSceneToPortRoyal();
            Frames(110);
            MouseAt(0, 0);
            Frames(1);
        }

        /// <summary>From Santo Domingo's sea to the world map, then towards Port Royal with these rolls.</summary>
        public static Dice Sail(Func<int, int, int?> force)
        {
            Town();
            var dice = new Dice { Force = force };
            MainDatabase.random = dice;
            Press(typeof(TownScene), "waves");
            Until(() => Field<Sprite>(typeof(WorldMapScene), "markPortRoyal").Visible && !FadeScene.Faded);
            Press(typeof(WorldMapScene), "markPortRoyal");
            return dice;
        }

        /// <summary>Meets a French barque on the way and attacks it.</summary>
        public static void Battle()
        {
            Sail((min, max) => min == 1 && max == 4 ? 1 : min == 1 && max == 6 ? 1 : min == 0 && max == 4 ? 0 : (int?)null);
            Until(() => Shown(typeof(WindowMeeting), "attackButton"));
            ((Dice)MainDatabase.random).Force = (min, max) => min == 1 && max == 4 ? 2 : (int?)null;
            Press(typeof(WindowMeeting), "attackButton");
            Until(() => Field<bool>(typeof(PlayerShip), "active") && !FadeScene.Faded);
        }

        /// <summary>Clicks the middle of a button or sprite that a static class holds.</summary>
        public static void Press(Type type, string name)
        {
            object item = Field<object>(type, name);
            Sprite sprite = item is Button ? ((Button)item).ButtonImage : (Sprite)item;
            Click(sprite.X + sprite.SpriteTexture.Width / 2, sprite.Y + sprite.SpriteTexture.Height / 2);
        }

        public static void Hover(Type type, string name)
        {
            Sprite sprite = Field<Sprite>(type, name);
            MouseAt(sprite.X + sprite.SpriteTexture.Width / 2, sprite.Y + sprite.SpriteTexture.Height / 2);
            Frames(1);
        }

        /// <summary>The colour a screen shot shows at a point.</summary>
        public static uint Color(Bitmap screen, int x, int y)
        {
            return (uint)screen.GetPixel(x, y).ToArgb();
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

        public static T Field<T>(Type type, string name, object instance = null)
        {
            const BindingFlags all = BindingFlags.Static | BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            return (T)type.GetField(name, all).GetValue(instance);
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

    }

    /// <summary>Random rolls that a test can fix: Force answers (min, max) or leaves it to chance.</summary>
    class Dice : Random
    {
        public Func<int, int, int?> Force;

        public Dice() : base(7)
        {
        }

        public override int Next(int minValue, int maxValue)
        {
            int? forced = Force == null ? null : Force(minValue, maxValue);
            return forced ?? base.Next(minValue, maxValue);
        }
    }
}
