/*
 * Runs the tavern window, where the player hires sailors from the colony's pool or hears a random
 * piece of news. Two pending values, hireNum and hireMoneySum, rise and fall together through
 * IncreaseHiring and DecreaseHiring. They are bounded by the ship's free places and by the colony
 * pool, and HireCrew commits them to the balance, the pool and the crew count. Show subscribes the
 * close-button poll to Engine.GameUpdated, marks the window active, freezes the town subinterface
 * and fills the labels for colony 0 or 1; Hide undoes this.
 */
#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace OpenSea
{
    static class WindowTavern
    {
        #region Private data
        private static Sprite windowImage;
        private static Button closeButton;

        private static StringSprite willingToServeHeadline;
        /// <summary>
        /// During picking this shows the pool minus the pending hires, not the stored pool.
        /// </summary>
        private static StringSprite willingToServeNum;
        private static StringSprite freePlaces;
        private static StringSprite hire;

        private static StringSprite newsText;

        private static Button hearTheNewsButton;
        private static Button hireCrewButton;

        private static Button increaseCrewButton;
        private static Button decreaseCrewButton;

        /// <summary>
        /// The pending crew count and its price. Each step changes them by 1 and by hireCost, so
        /// hireMoneySum equals hireNum * hireCost while the window is open. Show clears
        /// hireMoneySum and Hide clears hireNum, so closing and reopening starts both at 0.
        /// </summary>
        private static int hireNum;
        private static int hireMoneySum;
        #endregion

        #region Constructors
        static WindowTavern()
        {
            windowImage = new Sprite(250, 180, "Sprites/interface/windowsBg/tavern", 0.08f);
            windowImage.Hide();
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, 5);
            closeButton.Hide();

            hireNum = 0;
            hireMoneySum = 0;
            willingToServeHeadline = new StringSprite(320, 360, "Willing to serve:", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            willingToServeHeadline.Hide();
            // The starting text uses colony 0's pool; Show overwrites it for the current colony.
            willingToServeNum = new StringSprite(450, 360, MainDatabase.Taverns.willingToServeSantoDomingo.ToString(), Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            willingToServeNum.Hide();
            // Sits at the same position (320, 390) as hire. The hiring methods hide one when they
            // show the other.
            freePlaces = new StringSprite(320, 390, "You have " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew) + " free places", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            freePlaces.Hide();
            hire = new StringSprite(320, 390, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            hire.Hide();

            newsText = new StringSprite(320, 470, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            newsText.Hide();

            hireCrewButton = new Button("Sprites/interface/buttons/window/hireCrew", "Sprites/interface/buttons/window/hireCrew", 548, 388, 42);
            hireCrewButton.Hide();

            hearTheNewsButton = new Button("Sprites/interface/buttons/window/tavernNews", "Sprites/interface/buttons/window/tavernNews", 520, 477, 43);
            hearTheNewsButton.Hide();

            increaseCrewButton = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward", 575, 355, 44);
            increaseCrewButton.Hide();

            decreaseCrewButton = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward", 545, 355, 45);
            decreaseCrewButton.Hide();
        }
        #endregion

        #region Event handler
        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }

        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }
        #endregion

        #region Method
        static private void UpdateContent()
        {
            // The close button is the only one polled on each update.
            if(closeButton.OnClick)
            {
                Hide();
            }
        }

        public static void HireCrew()
        {
            // Commits the pending hire as it stands. For example, hireNum 3 with hireCost 10 takes
            // 30 gp, lowers the pool by 3 and raises currentCrew by 3. With hireNum 0, every
            // change is zero and only the labels are reset.
            MainDatabase.currentBalance -= hireMoneySum;
            MoneyStatus.UpdateBalance();

            switch (MainDatabase.currentColony)
            {
                case 0:
                    MainDatabase.Taverns.willingToServeSantoDomingo -= hireNum; break;
                case 1:
                    MainDatabase.Taverns.willingToServePortRoyal -= hireNum; break;
                default:
                    break;
            }

            MainDatabase.PlayerShip.currentCrew += hireNum;

            freePlaces.Text = "You have " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew).ToString() + " free places.";

            // The pending values are cleared here. willingToServeNum already showed the pool minus
            // these hires, so it now matches the stored pool.
            hireMoneySum = 0;
            hireNum = 0;
            freePlaces.Show();
            hire.Hide();
        }

        public static void HearTheNews()
        {
            // An empty list falls back to a fixed text. Otherwise the indexing relies on
            // RandomNumber returning a value below Count.
            if (MainDatabase.News.newsList.Count > 0)
            {
                int rand = CollectionOfMethods.RandomNumber(0, MainDatabase.News.newsList.Count);

                    newsText.Text = MainDatabase.News.newsList[rand].NewsText;
            }

            else
            {
                newsText.Text = "Nothing interesting happened";
            }

            newsText.Show();
        }

        public static void IncreaseHiring()
        {
            int left;

            // Refused when the ship is full or the pending hires already fill every free place.
            // For example, with maxCrew 20 and currentCrew 18, the first click gives "Hire 1 of 1
            // free", the second "Hire 2 of 0 free", and the third is refused because 20 - 18 - 2 =
            // 0.
            if (!(MainDatabase.PlayerShip.currentCrew == MainDatabase.PlayerShip.maxCrew || (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum) == 0))
            {
                switch (MainDatabase.currentColony)
                {
                    case 0:
                        // The pool must still hold a sailor who has not been picked. With 1
                        // willing, the first click passes (1 - 0 > 0) and the second fails (1 - 1
                        // = 0).
                        if (MainDatabase.Taverns.willingToServeSantoDomingo - hireNum > 0)
                        {
                            hireNum++;
                            hireMoneySum += Constants.TavernWindow.hireCost;

                            // Because of the check above, left cannot be negative here. It is
                            // shown before anything is committed.
                            left = MainDatabase.Taverns.willingToServeSantoDomingo - hireNum;

                            if (left >= 0)
                            {
                                // The "of" number is the free places left after the pending hires,
                                // not the total number of free places.
                                hire.Text = "Hire " + hireNum+" of " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum) + " free. Price " + hireMoneySum.ToString() + " gp";

                                willingToServeNum.Text = left.ToString();

                                freePlaces.Hide();
                                hire.Show();
                            }
                        }
                        break;

                    case 1:
                        if (MainDatabase.Taverns.willingToServePortRoyal - hireNum > 0)
                        {
                            hireNum++;
                            hireMoneySum += Constants.TavernWindow.hireCost;

                            left = MainDatabase.Taverns.willingToServePortRoyal - hireNum;

                            if (left >= 0)
                            {
                                hire.Text = "Hire " + hireNum + " of " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum) + " free. Price " + hireMoneySum.ToString() + " gp";
                                willingToServeNum.Text = left.ToString();
                                freePlaces.Hide();
                                hire.Show();
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
        }

        public static void DecreaseHiring()
        {
            // Each step gives back one sailor and one hireCost. At hireNum 0 the click does
            // nothing.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    if (hireNum > 0)
                    {
                        hireNum--;
                        hireMoneySum -= Constants.TavernWindow.hireCost;
                        // left is computed after the decrement, so the label counts the released
                        // sailor back into the pool.
                        int left = MainDatabase.Taverns.willingToServeSantoDomingo-hireNum;

                        if (left > 0)
                        {
                            hire.Text = "Hire " + hireNum + " of " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew -hireNum )+ " free. Price " + hireMoneySum.ToString() + " gp";
                            willingToServeNum.Text = left.ToString();
                            freePlaces.Hide();
                            hire.Show();
                        }
                    }
                    break;

                case 1:
                    if ( hireNum > 0)
                    {
                        hireNum--;
                        hireMoneySum -= Constants.TavernWindow.hireCost;
                        int left = MainDatabase.Taverns.willingToServePortRoyal - hireNum;

                        if (left > 0)
                        {
                            hire.Text = "Hire " + hireNum + " of " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew - hireNum) + " free. Price " + hireMoneySum.ToString() + " gp";
                            willingToServeNum.Text = left.ToString();
                            freePlaces.Hide();
                            hire.Show();
                        }
                    }
                    break;

                default:
                    break;
            }
        }
        #endregion

        #region Show/Hide
        public static void Show()
        {
            RegisterEvents();

            MainDatabase.InterfaceStatus.windowTavernActive = true;
            TownScene.FreezeSubinterface = true;

            closeButton.Show();

            windowImage.Show();

            // Free places are recomputed on every open, from the current crew numbers.
            freePlaces.Text = "You have " + (MainDatabase.PlayerShip.maxCrew - MainDatabase.PlayerShip.currentCrew).ToString() + " free places.";

            switch (MainDatabase.currentColony)
            {
                case 0:
                    willingToServeNum.Text = MainDatabase.Taverns.willingToServeSantoDomingo.ToString();
                    break;

                case 1:
                    willingToServeNum.Text = MainDatabase.Taverns.willingToServePortRoyal.ToString();
                    break;

                default:
                    break;
            }
            // Only hireMoneySum is cleared here. hireNum is cleared by the static constructor, by
            // Hide and by HireCrew.
            hireMoneySum = 0;
            willingToServeHeadline.Show();
            willingToServeNum.Show();
            freePlaces.Show();

            hireCrewButton.Show();
            hearTheNewsButton.Show();

            increaseCrewButton.Show();
            decreaseCrewButton.Show();
        }

        public static void Hide()
        {
            KillEvents();

            MainDatabase.InterfaceStatus.windowTavernActive = false;
            TownScene.FreezeSubinterface = false;

            closeButton.Hide();

            windowImage.Hide();

            // Closing throws away a pending hire. Nothing has been committed, and Show rebuilds
            // the pool label from MainDatabase.
            hireNum = 0;
            
            willingToServeHeadline.Hide();
            willingToServeNum.Hide();
            freePlaces.Hide();
            // The hire and news labels are hidden so that the next Show opens on the free-places
            // view.
            hire.Hide();

            newsText.Hide();

            hireCrewButton.Hide();
            hearTheNewsButton.Hide();

            increaseCrewButton.Hide();
            decreaseCrewButton.Hide();
        }
        #endregion
    }
}
