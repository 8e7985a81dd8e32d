/*
 * Drives the dialog shown when another ship is met at sea. The static constructor builds every
 * sprite, text and button hidden, so ContentConsts.theContentManager must already be set. Show
 * picks a random nation, then shows the peace or war layout according to the relation stored for
 * that nation, with pirates always hostile. The war layout also picks the enemy ship, sets a new
 * wind direction and hands the nationality to WindowBooty. ShowNews swaps the greeting for a
 * random news line, and Hide removes every element.
 */
namespace OpenSea
{
    using System;
    using System.Linq;
    using OpenSea.Constants;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;

    class WindowMeeting
    {
        /// <summary>
        /// Runs on first use of the class. Initial texts of "0" are placeholders that are replaced
        /// before the elements are shown.
        /// </summary>
        static WindowMeeting()
        {
            flag = new Sprite(300, 310, "Textures/franceMeeting", 0.07f);
            flag.Hide();

            windowImage = new Sprite(250, 180, "Sprites/interface/windowsBg/meeting", 0.1f);
            windowImage.Hide();
            
            keepSailingButton = new Button("Sprites/interface/buttons/window/keepSailing", "Sprites/interface/buttons/window/keepSailing", 420, 500, 23);
            keepSailingButton.Hide();

            continueSailingAfterNewsButton = new Button("Sprites/interface/buttons/window/continueSailing", "Sprites/interface/buttons/window/continueSailing", 530, 500, 23);
            continueSailingAfterNewsButton.Hide();

            // askForNewsButton and attackButton share one position. PeaceMode shows only the first
            // and WarMode only the second, so they never overlap on screen.
            askForNewsButton = new Button("Sprites/interface/buttons/window/news", "Sprites/interface/buttons/window/news", 550, 500, 24);
            askForNewsButton.Hide();

            attackButton = new Button("Sprites/interface/buttons/window/attack", "Sprites/interface/buttons/window/attack", 550, 500, 22);
            attackButton.Hide();

            part1 = new StringSprite(420, 320, "Captain, I see a ship which\r\nbelongs to ", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            part1.Hide();

            part2 = new StringSprite(420, 370, "It is a ", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            part2.Hide();

            country = new StringSprite(505, 339, "0", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            country.Hide();

            // newsText sits at part1's position, which is why ShowNews hides part1 before showing
            // it.
            newsText = new StringSprite(420, 320, "0", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            newsText.Hide();

            shipType = new StringSprite(465, 370, "0", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            shipType.Hide();
        }

        private static Sprite windowImage, flag;

        private static StringSprite part1, part2, country, newsText, shipType;

        private static Button keepSailingButton, continueSailingAfterNewsButton, askForNewsButton, attackButton;

        /// <summary>
        /// Hides every element, including those only one layout shows, so it closes the dialog from
        /// either layout or from the news view.
        /// </summary>
        public static void Hide()
        {
            windowImage.Hide();
            flag.Hide();
            country.Hide();
            part1.Hide();
            part2.Hide();
            shipType.Hide();
            attackButton.Hide();
            keepSailingButton.Hide();
            askForNewsButton.Hide();
            continueSailingAfterNewsButton.Hide();
            newsText.Hide();
        }

        public static void Show()
        {
            // The cases cover 1 to 5. Any other value keeps the flag and country from the previous
            // call; on first use country is still "0", which matches no case below.
            switch (CollectionOfMethods.RandomNumber(1, 6))
            {
                case 1:
                    flag.AssetName = "Textures/franceMeeting";
                    country.Text = "France.";
                    break;

                case 2:
                    flag.AssetName = "Textures/spainMeeting";
                    country.Text = "Spain.";
                    break;

                case 3:
                    flag.AssetName = "Textures/hollandMeeting";
                    country.Text = "Holland.";
                    break;

                case 4:
                    flag.AssetName = "Textures/englandMeeting";
                    country.Text = "England.";
                    break;

                case 5:
                    flag.AssetName = "Textures/piratesMeeting";
                    country.Text = "Pirates.";
                    break;

                default: break;
            }
            
            // Dispatches on the text set above, so these labels must match it exactly, trailing
            // period included.
            switch (country.Text)
            {
                case "France.":

                    // Any relation value other than "Peace" counts as war.
                    if (MainDatabase.Relations.France.Equals("Peace"))
                    {
                        PeaceMode();
                    }

                    else
                    {
                        WarMode();
                        // The nationality for WindowBooty is set only in the war layout, in
                        // adjective form rather than the country name.
                        WindowBooty.Nationality = "French";        
                    }

                    break;

                case "Spain.":

                    if (MainDatabase.Relations.Spain.Equals("Peace"))
                    {
                        PeaceMode();
                    }
                    
                    else
                    {
                        WarMode();
                        WindowBooty.Nationality = "Spanish";
                    }

                    break;

                case "Holland.":
                    if (MainDatabase.Relations.Holland.Equals("Peace"))
                    {
                        PeaceMode();
                    }

                    else
                    {
                        WarMode();
                        WindowBooty.Nationality = "Dutch";
                    }

                    break;

                case "England.":

                    if (MainDatabase.Relations.England.Equals("Peace"))
                    {
                        PeaceMode();
                    }

                    else
                    {
                        WarMode();
                        WindowBooty.Nationality = "English";
                    }

                    break;

                // Pirates skip the relation check and always get the war layout.
                case "Pirates.":

                        WarMode();
                        WindowBooty.Nationality = "Pirate";

                    break;

                default: break;
            }
        }

        /// <summary>
        /// Shows the greeting, flag and the keep-sailing and news buttons. part2 and shipType stay
        /// unshown because no enemy ship is picked in peace.
        /// </summary>
        private static void PeaceMode()
        {
            part1.Show();
            country.Show();
            windowImage.Show();
            flag.Show();
            attackButton.Hide();
            keepSailingButton.Show();
            askForNewsButton.Show();
        }

        private static void WarMode()
        {
            // Values 0 to 3 each pick one enemy ship; any other value keeps the ship chosen
            // before.
            switch (CollectionOfMethods.RandomNumber(0, 4))
            {
                case 0:
                    MainDatabase.EnemyShip.ChangeEnemyShipToBarque();
                    break;

                case 1:
                    MainDatabase.EnemyShip.ChangeEnemyShipToCaravel();
                    break;

                case 2:
                    MainDatabase.EnemyShip.ChangeEnemyShipToFleut();
                    break;

                case 3:
                    MainDatabase.EnemyShip.ChangeEnemyShipToGalleon();
                    break;
            }

            // Read after the switch, so the text names the ship just chosen.
            shipType.Text = MainDatabase.EnemyShip.shipType + ".";

            // Scales the random value by 2π, so 0.25 gives π/2. The wind changes on every hostile
            // meeting.
            MainDatabase.Nature.windDirection = (float)CollectionOfMethods.RandomRationalNumber() * MathHelper.Pi * 2;
            
            // Keep sailing is offered only when the player's cannons are strictly stronger. With
            // 20 against 20 the button is hidden, and attack is the only action button shown.
            if (MainDatabase.PlayerShip.cannonsPower > MainDatabase.EnemyShip.cannonsPower)
            {
                keepSailingButton.Show();
            }

            else
            {
                keepSailingButton.Hide();
            }

            part1.Show();
            part2.Show();
            shipType.Show();
            country.Show();
            windowImage.Show();
            flag.Show();
            attackButton.Show();
            askForNewsButton.Hide();
        }

        /// <summary>
        /// Replaces the greeting with one news line while the window and flag stay visible.
        /// continueSailingAfterNewsButton is the only button left shown.
        /// </summary>
        public static void ShowNews()
        {
            shipType.Hide();
            part1.Hide();
            country.Hide();
            keepSailingButton.Hide();
            askForNewsButton.Hide();

            // The count check keeps an empty list from being indexed. The index comes from
            // RandomNumber(0, Count) and is used directly, so it must be below Count.
            if (MainDatabase.News.newsList.Count > 0)
            {
                int newsNumber = CollectionOfMethods.RandomNumber(0, MainDatabase.News.newsList.Count);
                newsText.Text = MainDatabase.News.newsList[newsNumber].NewsText;
            }

            else
            {
                newsText.Text = "Nothing interesting happened";
            }
            
            newsText.Show();

            continueSailingAfterNewsButton.Show();
        } 
    }
}
