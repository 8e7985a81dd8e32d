/*
 * Runs the boarding fight as a chain of handlers on Engine.GameUpdated, each unhooking itself and
 * hooking the next. Show starts AnimateWindow, which grows the window to full size and calls
 * StartBoarding. That fades in the two crew counts, and then BoardingBattleHandler trades losses
 * once per interval. A player crew of zero shows game over; an enemy crew of zero waits one more
 * interval and opens the booty window. Losses depend on boarding weapons per player crew member,
 * and the static timer is shared by the battle and after-battle stages.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OpenSea
{
    class WindowBoarding
    {
        static Sprite windowImage;
        static StringSprite playersPeople, opponentsPeople;

        /// <summary>
        /// Milliseconds accumulated since the last round; interval is the 1000 ms round length.
        /// </summary>
        static float timer;
        static float interval;

        static WindowBoarding()
        {
            windowImage = new Sprite(241, 195, "Sprites/interface/windowsBg/boarding", 0.06f, (byte)Constants.Draws.StaticScale2D);
            windowImage.Hide();

            timer = 0;
            interval = 1000;

            windowImage.Scale = 0.1f;

            // Centering the origin and doubling the position to (482, 390) makes the window grow
            // around that point as its scale rises.
            windowImage.Origin = new Vector2(windowImage.SpriteTexture.Width / 2, windowImage.SpriteTexture.Height / 2);
            windowImage.Position = windowImage.Position * 2;

            playersPeople = new StringSprite(0, 405, MainDatabase.PlayerShip.currentCrew.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Boarding"), Constants.InterfaceConsts.colorInfo_2, (byte)Constants.StringDraws.ColorWithAlpha);
            playersPeople.Hide();

            opponentsPeople = new StringSprite(0, 405, MainDatabase.EnemyShip.currentCrew.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Boarding"), Constants.InterfaceConsts.colorInfo_2, (byte)Constants.StringDraws.ColorWithAlpha);
            opponentsPeople.Hide();

            CenterText();
        }
        static void AnimateWindow()
        {
            // Starting from 0.1 and rising 0.01 per tick, the window reaches full size after about
            // 90 ticks, then snaps to exactly 1.
            if (windowImage.Scale < 1)
            {
                windowImage.Scale += 0.01f;
            }
            else
            {
                windowImage.Scale = 1;
                Engine.GameUpdated -= AnimateWindow;
                StartBoarding();
            }
        }
        static void ShowCrewNumbersSmoothly()
        {
            // Both counts start at 0 and gain 3 per tick, so this stage takes 85 ticks before the
            // battle handler takes over.
            if (playersPeople.AlphaValue < 255 && opponentsPeople.AlphaValue < 255)
            {
                playersPeople.AlphaValue += 3;
                opponentsPeople.AlphaValue += 3;
            }
            else
            {
                Engine.GameUpdated += BoardingBattleHandler;
                Engine.GameUpdated -= ShowCrewNumbersSmoothly;
            }
        }
        static void BoardingBattleHandler()
        {
            timer += Constants.ContentConsts.gameTimeMilliseconds;

            if (timer > interval)
            {               
                // A round runs only while the enemy still has crew; the timer resets either way.
                if (MainDatabase.EnemyShip.currentCrew > 0)
                    AttackEachOther();

                timer = 0;
            }

            if (MainDatabase.PlayerShip.currentCrew == 0)
            {
                GameInterface.ShowGameOver();
                Engine.GameUpdated -= BoardingBattleHandler;
            }

            // The timer is not reset on this switch, so the after-battle pause is measured from
            // the last round's reset.
            if (MainDatabase.EnemyShip.currentCrew == 0 && MainDatabase.PlayerShip.currentCrew != 0)
            {
                Engine.GameUpdated -= BoardingBattleHandler;
                Engine.GameUpdated += AfterBattleHandler;
            }
        }
        static void AfterBattleHandler()
        {
            timer += Constants.ContentConsts.gameTimeMilliseconds;

            if (timer > interval)
            {
                Engine.GameUpdated -= AfterBattleHandler;
                WindowBoarding.Hide();
                WindowBooty.OpenUsingBoardedMode();
            }
        }
        static void StartBoarding()
        {
            playersPeople.Show();
            playersPeople.AlphaValue = 0;

            opponentsPeople.Show();
            opponentsPeople.AlphaValue = 0;

            Engine.GameUpdated += ShowCrewNumbersSmoothly;
        }
        static void AttackEachOther()
        {
            // Player losses are applied first and also cost the same number of boarding weapons,
            // clamped at 0. Enemy losses are drawn afterwards, so they use the already reduced
            // weapons and crew.
            int killedFromPlayer = KilledPositiveNumPlayer();
            MainDatabase.PlayerShip.currentCrew -= killedFromPlayer;

            if (MainDatabase.CargoGoods.weaponsQuantity - killedFromPlayer >= 0)
                MainDatabase.CargoGoods.weaponsQuantity -= killedFromPlayer;
            else
                MainDatabase.CargoGoods.weaponsQuantity = 0;

            int killedFromEnemy = KilledPositiveNumOpponent();
            MainDatabase.EnemyShip.currentCrew -= killedFromEnemy;

            UpdateText();
        }
        static byte PlayerCrewKilledRate()
        {
            // Rates by weapons per crew member: a ratio of at least 1 gives 1, 0.5 up to 1 gives
            // 2, below 0.5 with some weapons gives 3, and no weapons gives 4. Example: 30 weapons
            // and 40 crew give 0.75, so rate 2 for the player and rate 3 for the enemy.
            float playerWeapons = MainDatabase.CargoGoods.weaponsQuantity;
            float playerCrew = MainDatabase.PlayerShip.currentCrew;

            if (playerWeapons / playerCrew >= 1) return 1;
            if (playerWeapons / playerCrew >= 0.5 && playerWeapons/playerCrew < 1) return 2;
            if (playerWeapons /playerCrew < 0.5 && MainDatabase.CargoGoods.weaponsQuantity != 0) return 3;
            if (MainDatabase.CargoGoods.weaponsQuantity == 0) return 4;

            return 1;
        }
        static byte EnemyCrewKilledRate()
        {
            // Mirrors the player rate, so a well-armed crew loses few men while the enemy loses
            // many.
            switch (PlayerCrewKilledRate())
            {
                case 1:
                    return 4;
                case 2:
                    return 3;
                case 3:
                    return 2;
                case 4:
                    return 1;
                default:
                    return 1;
            }
        }
        static void CenterText()
        {
            // Centers each number on x 385 and 562 by subtracting half its measured width.
            playersPeople.X = 385 - (int)(playersPeople.Font.MeasureString(MainDatabase.PlayerShip.currentCrew.ToString()).X / 2);
            opponentsPeople.X = 562 - (int)(playersPeople.Font.MeasureString(MainDatabase.EnemyShip.currentCrew.ToString()).X / 2);
        }
        static void UpdateText()
        {
            playersPeople.Text = MainDatabase.PlayerShip.currentCrew.ToString();
            opponentsPeople.Text = MainDatabase.EnemyShip.currentCrew.ToString();

            CenterText();
        }
        static int KilledPositiveNumPlayer()
        {
            // Draws between 0 and 5 times the rate and draws again whenever the result exceeds the
            // remaining crew, so the crew count never goes below 0.
            int result = CollectionOfMethods.RandomNumber(0, (5 * PlayerCrewKilledRate()));


            if (MainDatabase.PlayerShip.currentCrew - result < 0)
                return KilledPositiveNumPlayer();
            else
                return result;
        }
        static int KilledPositiveNumOpponent()
        {
            int result = CollectionOfMethods.RandomNumber(0, (5 * EnemyCrewKilledRate()));


            if (MainDatabase.EnemyShip.currentCrew - result < 0)
                return KilledPositiveNumOpponent();
            else
                return result;
        }
        static void Hide()
        {
            // Puts the scale and alpha back to their starting values so the next Show animates
            // from the beginning.
            playersPeople.AlphaValue = 0;
            windowImage.Scale = 0.1f;
            windowImage.Hide();
            playersPeople.Hide();
            opponentsPeople.Hide();
        }
        public static void Show()
        {
            UpdateText();
            windowImage.Show();
            EnemyShip.Hide();
            PlayerShip.Hide();


            Engine.GameUpdated += AnimateWindow;
        }
    }
}
