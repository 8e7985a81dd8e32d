/*
 * Runs the church window, where the player can pray and donate money, each of which raises
 * playerRespect. Show and Hide toggle every part and hook UpdateContent into Engine.GameUpdated,
 * so the close button can hide the window. Pray, ResumePray and DonateDonationSum rescale both
 * taverns' willingness by dividing by the old respect and multiplying by the new one.
 * IncreaseDonationSum and DecreaseDonationSum step the pending sum by moneyDiff, and the sum
 * resets to 0 on donation or Hide.
 */
using Microsoft.Xna.Framework;

namespace OpenSea
{
    static class WindowChurch
    {
        static Sprite windowImage;
        static Button closeButton;
        static Button prayButton;
        static Button prayPassiveButton;

        static Button donateButton;
        static Button increaseButton;
        static Button decreaseButton;

        static StringSprite prayText;
        static StringSprite donationSumText;
        static StringSprite donationText;

        /// <summary>
        /// The pending donation only changes in steps of moneyDiff from 0. It therefore stays a
        /// multiple of moneyDiff, and DecreaseDonationSum stops at exactly 0.
        /// </summary>
        static int donationSum;

        static WindowChurch()
        {
            donationSum = 0;
            // Every part sits at fixed screen coordinates; nothing here slides.
            windowImage = new Sprite(250, 180, "Sprites/interface/windowsBg/church", 0.08f);
            windowImage.Hide();
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, 5);
            closeButton.Hide();
            prayButton = new Button("Sprites/interface/buttons/window/pray", "Sprites/interface/buttons/window/pray", "Sprites/interface/buttons/window/prayOverlay", 357, 450, 37);
            prayButton.Hide(); 
            // This button sits at the same place as prayButton; Show picks one of the two using
            // stopPraying.
            prayPassiveButton = new Button("Sprites/interface/buttons/window/prayPassive", "Sprites/interface/buttons/window/prayPassive", 357, 450, 38);
            prayPassiveButton.Hide();

            prayText = new StringSprite(328, 380, "Come in, my son.\r\nWould you pray?",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            prayText.Hide();
            donationSumText = new StringSprite(520, 410, "Total: " + donationSum.ToString() + " gp",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            donationSumText.Hide();
            donationText = new StringSprite(500, 360, "Donate money to \r\n      the church",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            donationText.Hide();

            increaseButton = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward", 610, 460, 39);
            increaseButton.Hide();
            decreaseButton = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward", 575, 460, 40);
            decreaseButton.Hide();
            donateButton = new Button("Sprites/interface/buttons/window/donate", "Sprites/interface/buttons/window/donate", 490, 450, 41);
            donateButton.Hide();
            stopPraying = false;
        }
        /// <summary>
        /// Set by Pray and cleared by ResumePray. While it is set, Show offers the passive button
        /// instead of prayButton.
        /// </summary>
        static bool stopPraying;
        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }
        /// <summary>
        /// Checked on each update while the window is open; a click closes it at once, with no
        /// slide.
        /// </summary>
        private static void UpdateContent()
        {
            if(closeButton.OnClick == true)
            {
                Hide();
            }
        }
        public static void Pray()
        {
            prayButton.Hide();
            prayPassiveButton.Show();
            stopPraying = true;
            // Dividing by the old respect and multiplying by the new keeps willingness in
            // proportion to respect: 30 at respect 3 becomes 40 at respect 4.
            MainDatabase.Taverns.willingToServePortRoyal /= MainDatabase.playerRespect;
            MainDatabase.Taverns.willingToServeSantoDomingo /= MainDatabase.playerRespect;
            // Respect rises by one but is capped at 10; at 10 it stays 10.
            if (MainDatabase.playerRespect + 1 < 11)
            {
                MainDatabase.playerRespect++;
            }
            else
            {
                MainDatabase.playerRespect = 10;
            }
            MainDatabase.Taverns.willingToServePortRoyal *= MainDatabase.playerRespect;
            MainDatabase.Taverns.willingToServeSantoDomingo *= MainDatabase.playerRespect;
        }
        public static void ResumePray()
        {
            // Acts only after Pray; the pray buttons themselves switch back the next time Show
            // runs.
            if (stopPraying == true )
            {
                stopPraying = false;
                // Lowers respect by one but never below 1. Respect is used as a divisor, so it
                // must not reach 0. Tavern willingness is rescaled as in Pray.
                if (MainDatabase.playerRespect - 1 > 0)
                {
                    MainDatabase.Taverns.willingToServePortRoyal /= MainDatabase.playerRespect;
                    MainDatabase.Taverns.willingToServeSantoDomingo /= MainDatabase.playerRespect;
                    MainDatabase.playerRespect--;
                    MainDatabase.Taverns.willingToServePortRoyal *= MainDatabase.playerRespect;
                    MainDatabase.Taverns.willingToServeSantoDomingo *= MainDatabase.playerRespect;
                }
            }
        }
        public static void Show()
        {
            RegisterEvents();
            MainDatabase.InterfaceStatus.windowChurchActive = true;
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();
            prayText.Show();
            donationSumText.Show();
            if (!stopPraying)
            {
                prayButton.Show();
            }
            else
            {
                prayPassiveButton.Show();
            }
            increaseButton.Show();
            decreaseButton.Show();
            donateButton.Show();
            donationText.Show();
        }
        public static void Hide()
        {
            KillEvents();
            MainDatabase.InterfaceStatus.windowChurchActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            prayText.Hide();
            donationSumText.Hide();
            prayButton.Hide();
            prayPassiveButton.Hide();
            increaseButton.Hide();
            decreaseButton.Hide();
            donateButton.Hide();
            donationText.Hide();

            // Closing the window drops any pending sum that was not donated.
            donationSum = 0;
            donationSumText.Text = "Total: " + donationSum.ToString() + " gp";
        }

        public static void DonateDonationSum()
        {
            // The sum must be strictly below the balance, so the whole balance cannot be given. A
            // refused sum is still reset to 0 below.
            if (donationSum < MainDatabase.currentBalance)
            {
                MainDatabase.currentBalance -= donationSum;
                MoneyStatus.UpdateBalance();
                MainDatabase.Taverns.willingToServePortRoyal /= MainDatabase.playerRespect;
                MainDatabase.Taverns.willingToServeSantoDomingo /= MainDatabase.playerRespect;
                // Every full 100 adds one respect. Donating 250 at respect 4 gives 6, donating
                // 1000 gives the cap of 10, and 50 adds nothing.
                if (MainDatabase.playerRespect + donationSum / 100 < 11)
                {
                    MainDatabase.playerRespect += (byte)(donationSum / 100);
                }
                else
                {
                    MainDatabase.playerRespect = 10;
                }
                MainDatabase.Taverns.willingToServePortRoyal *= MainDatabase.playerRespect;
                MainDatabase.Taverns.willingToServeSantoDomingo *= MainDatabase.playerRespect;
            }
            donationSum = 0;
            donationSumText.Text = "Total: " + donationSum.ToString() + " gp";
        }
        public static void IncreaseDonationSum()
        {
            // The check comes before adding, so the sum can pass the balance by less than
            // moneyDiff. With balance 120 and moneyDiff 50, it goes 0, 50, 100, 150 and then
            // stops, and DonateDonationSum then refuses 150.
            if (donationSum < MainDatabase.currentBalance)
            {
                donationSum += Constants.ChurchWindow.moneyDiff;
                donationSumText.Text = "Total: " + donationSum.ToString() + " gp";
            }
        }
        public static void DecreaseDonationSum()
        {
            if (donationSum > 0)
            {
                donationSum -= Constants.ChurchWindow.moneyDiff;
                donationSumText.Text = "Total: " + donationSum.ToString() + " gp";
            }
        }
    }
}
