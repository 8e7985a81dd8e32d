/*
 * Drives the town bank window. It shows deposit and credit controls for the current colony, holds
 * the amounts the player is picking, and moves gold between MainDatabase.currentBalance and the
 * per-colony bank totals. Show subscribes UpdateContent to Engine.GameUpdated, marks the window
 * active, freezes the town subinterface and, for colony 0 or 1, picks the Zero or NonZero view of
 * deposit and credit from the stored totals. The public actions change the pending sums or commit
 * them, refresh MoneyStatus and switch to the matching view. Hide undoes all of this and resets
 * both pending sums.
 */
#region Using Statements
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
    static class WindowBank
    {
        #region Private Dataviews
        private static Sprite windowImage;
        private static Button closeButton;

        /// <summary>
        /// While no deposit exists this label shows the pending depositSum; otherwise it shows the
        /// stored colony deposit.
        /// </summary>
        private static StringSprite totalDeposit;
        /// <summary>
        /// Sits at the same position (320, 440) as credit. ZeroCredit and NonZeroCredit show one of
        /// the two and hide the other.
        /// </summary>
        private static StringSprite returnCredit;
        private static StringSprite credit;

        /// <summary>
        /// Sits at the same position (320, 370) as putOnDeposit, so each deposit view shows only
        /// one of the two.
        /// </summary>
        private static Button withdrawal;
        private static Button takeCredit;
        private static Button returnCreditButton;
        private static Button putOnDeposit;

        /// <summary>
        /// Pending amounts picked with the arrow buttons and not yet committed. Both are uint. As
        /// long as they start at 0 and move only in moneyDiff steps, the != 0 guards in the
        /// decrease methods keep them from wrapping below zero.
        /// </summary>
        public static uint creditSum;
        public static uint depositSum;

        private static Button increaseCredit;
        private static Button decreaseCredit;
        private static Button increaseDeposit;
        private static Button decreaseDeposit;
        #endregion

        #region Constructors
        /// <summary>
        /// Every sprite is created hidden; Show decides which ones appear.
        /// </summary>
        static WindowBank()
        {
            windowImage = new Sprite(250, 180, "Sprites/interface/windowsBg/bank", 0.08f);
            windowImage.Hide();
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/xOverlay", 630, 230, 5);
            closeButton.Hide();

            totalDeposit = new StringSprite(320, 340, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            totalDeposit.Hide();

            putOnDeposit = new Button("Sprites/interface/buttons/window/putDeposit", "Sprites/interface/buttons/window/putDeposit","Sprites/interface/buttons/window/putDepositOverlay", 320, 370, 20);
            putOnDeposit.Hide();

            withdrawal = new Button("Sprites/interface/buttons/window/withdrawal", "Sprites/interface/buttons/window/withdrawal", "Sprites/interface/buttons/window/withdrawalOverlay",320, 370, 13);
            withdrawal.Hide();


            credit = new StringSprite(320, 440, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            credit.Hide();

            creditSum = 0;
            depositSum = 0;
            increaseCredit = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward","Sprites/interface/buttons/window/forwardOverlay", 580, 455, 14);
            increaseCredit.Hide();

            decreaseCredit = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backwardOverlay",550, 455, 15);
            decreaseCredit.Hide();

            increaseDeposit = new Button("Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forward", "Sprites/interface/buttons/window/forwardOverlay",580, 358, 18);
            increaseDeposit.Hide();

            decreaseDeposit = new Button("Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backward", "Sprites/interface/buttons/window/backwardOverlay",550, 358, 19);
            decreaseDeposit.Hide();

            takeCredit = new Button("Sprites/interface/buttons/window/take", "Sprites/interface/buttons/window/take", "Sprites/interface/buttons/window/takeOverlay", 320, 470, 16);
            takeCredit.Hide();

            returnCredit = new StringSprite(320, 440, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            returnCredit.Hide();

            // The Y position is read from windowImage, so this line must stay after windowImage is
            // created.
            returnCreditButton = new Button("Sprites/interface/buttons/window/returnCredit", "Sprites/interface/buttons/window/returnCredit", "Sprites/interface/buttons/window/returnCreditOverlay",320, windowImage.Y+290, 17);
            returnCreditButton.Hide();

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

        #region Methods

        private static void UpdateContent()
        {
            // The close button is the only one polled on each update.
            if (closeButton.OnClick)
            {
                Hide();
            }
        }


        #endregion

        #region Show/Hide
        public static void Show()
        {
            // Subscribing first lets the close button be polled from the next update; Hide removes
            // the same handler.
            RegisterEvents();

            MainDatabase.InterfaceStatus.windowBankActive = true;
            TownScene.FreezeSubinterface = true;

            closeButton.Show();

            windowImage.Show();

            // Only colonies 0 and 1 have bank fields. For any other value, only the background and
            // the close button appear.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    // A stored deposit of 0 means there is no deposit, so the picker controls are
                    // shown instead of the balance and the withdrawal button.
                    if (MainDatabase.Banks.depositSantoDomingo == 0)
                    {
                        ZeroDeposit();
                    }

                    else
                    {
                        NonZeroDeposit();
                    }
                    // Neither deposit view calls Show on this label, so it is made visible here.
                    totalDeposit.Show();
                    if (MainDatabase.Banks.creditSantoDomingo == 0)
                    {
                        ZeroCredit();
                    }

                    else
                    {
                        NonZeroCredit();
                    }
                    break;

                case 1:
                    if (MainDatabase.Banks.depositPortRoyal == 0)
                    {
                        ZeroDeposit();
                    }

                    else
                    {
                        NonZeroDeposit();
                    }
                    totalDeposit.Show();
                    if (MainDatabase.Banks.creditPortRoyal == 0)
                    {
                        ZeroCredit();
                    }

                    else
                    {
                        NonZeroCredit();
                    }
                    break;
            }


        }

        /// <summary>
        /// View for when no credit is open: shows the picker, the Take button and the pending
        /// creditSum.
        /// </summary>
        static void ZeroCredit()
        {
            credit.Show();
            increaseCredit.Show();
            decreaseCredit.Show();
            takeCredit.Show();

            returnCreditButton.Hide();
            returnCreditButton.Hide();
            returnCredit.Hide();

            credit.Text = "Take: " + creditSum.ToString() + " gold pieces";
        }

        /// <summary>
        /// View for when a credit is open: hides the picker and shows the amount owed with the
        /// return button. The owed text is set only for colonies 0 and 1.
        /// </summary>
        static void NonZeroCredit()
        {
            credit.Hide();
            increaseCredit.Hide();
            decreaseCredit.Hide();
            takeCredit.Hide();

            returnCreditButton.Show();
            switch (MainDatabase.currentColony)
            {
                case 0:
                    returnCredit.Text = "You must return the credit, total: " + MainDatabase.Banks.creditSantoDomingo.ToString() + " gp";
                    break;

                case 1:
                    returnCredit.Text = "You must return the credit, total: " + MainDatabase.Banks.creditPortRoyal.ToString() + " gp";
                    break;

                default:
                    break;
            }
          
            returnCredit.Show();
        }

        static void ZeroDeposit()
        {
            // Shows the pending depositSum rather than a stored total, because no deposit exists
            // in this view.
            totalDeposit.Text = "Deposit: " + depositSum.ToString() + " gold pieces";
            withdrawal.Hide();
            
            increaseDeposit.Show();
            decreaseDeposit.Show();
            putOnDeposit.Show();
        }

        /// <summary>
        /// View for when a deposit exists: shows the stored colony total and the withdrawal button,
        /// and hides the picker.
        /// </summary>
        static void NonZeroDeposit()
        {
            switch (MainDatabase.currentColony)
            {
                case 0:
                    totalDeposit.Text = "Your deposit in Santo Domingo: " + MainDatabase.Banks.depositSantoDomingo.ToString() + " gp";
                    break;

                case 1:
                    totalDeposit.Text = "Your deposit in Port Royal: " + MainDatabase.Banks.depositPortRoyal.ToString() + " gp";
                    break;
                default:
                    break;
            }
            withdrawal.Show();

            putOnDeposit.Hide();
            increaseDeposit.Hide();
            decreaseDeposit.Hide();
        }

        public static void Hide()
        {
            KillEvents();

            MainDatabase.InterfaceStatus.windowBankActive = false;
            TownScene.FreezeSubinterface = false;

            increaseCredit.Hide();
            decreaseCredit.Hide();
            increaseDeposit.Hide();
            decreaseDeposit.Hide();
            putOnDeposit.Hide();
            withdrawal.Hide();
            takeCredit.Hide();
            returnCreditButton.Hide();
            returnCredit.Hide();
            totalDeposit.Hide();
            credit.Hide();
            closeButton.Hide();

            windowImage.Hide();

            // Clearing the pending sums makes the pickers start at 0 on the next Show.
            creditSum = 0;
            depositSum = 0;
        }

        public static void Withdrawal()
        {
            switch (MainDatabase.currentColony)
            {
                case 0:
                    // The whole deposit returns to the balance in one step. For example, a balance
                    // of 200 and a deposit of 500 become a balance of 700 and a deposit of 0, and
                    // the picker is shown again.
                    MainDatabase.currentBalance += MainDatabase.Banks.depositSantoDomingo;
                    MainDatabase.Banks.depositSantoDomingo=0;
                    ZeroDeposit();
                    break;

                case 1:
                    MainDatabase.currentBalance += MainDatabase.Banks.depositPortRoyal;
                    MainDatabase.Banks.depositPortRoyal = 0;
                    ZeroDeposit();
                    break;

                default:
                    break;
            }

            MoneyStatus.UpdateBalance();
        }

        public static void IncreaseCredit()
        {
            // The cap is tested before the step is added. With moneyDiff 100 and maxMoney 1000,
            // the sum goes from 900 to 1000 and then stays there.
            if (creditSum < Constants.BankWindow.maxMoney)
            {
                creditSum += Constants.BankWindow.moneyDiff;
            }
            credit.Text = "Take: " + creditSum.ToString() + " gold pieces";
        }

        public static void DecreaseCredit()
        {
            // At 0 the click only refreshes the text, which keeps the uint from wrapping.
            if (creditSum != 0)
            {
                creditSum -= Constants.BankWindow.moneyDiff;
            }
            credit.Text = "Take: " + creditSum.ToString() + " gold pieces";
        }

        public static void TakeCredit()
        {
            // A pending sum of zero commits nothing, and the picker view stays.
            if (creditSum != 0)
            {
                switch (MainDatabase.currentColony)
                {
                    case 0:
                        // The colony credit is replaced by the pending sum rather than added to,
                        // and the same gold goes into the balance. For example, creditSum 300 with
                        // a balance of 100 gives a credit of 300 and a balance of 400.
                        MainDatabase.Banks.creditSantoDomingo = (int)creditSum;
                        MainDatabase.currentBalance += MainDatabase.Banks.creditSantoDomingo;
                        break;

                    case 1:
                        MainDatabase.Banks.creditPortRoyal = (int)creditSum;
                        MainDatabase.currentBalance += MainDatabase.Banks.creditPortRoyal;
                        break;

                    default:
                        break;
                }

                MoneyStatus.UpdateBalance();
                // The pending sum is cleared before switching to the owed view, which reads the
                // stored credit instead.
                creditSum = 0;
                NonZeroCredit();
            }
        }

        public static void ReturnCredit()
        {
            switch (MainDatabase.currentColony)
            {
                case 0:
                    // The full stored credit is repaid from the balance at once. The picker view
                    // that follows shows creditSum, which TakeCredit or Hide has already reset to
                    // 0.
                    MainDatabase.currentBalance -= MainDatabase.Banks.creditSantoDomingo;
                    MainDatabase.Banks.creditSantoDomingo = 0;
                    break;

                case 1:
                    MainDatabase.currentBalance -= MainDatabase.Banks.creditPortRoyal;
                    MainDatabase.Banks.creditPortRoyal = 0;
                    break;

                default:
                    break;
            }

            MoneyStatus.UpdateBalance();
            ZeroCredit();
        }

        public static void DepositSum()
        {
            // This mirrors TakeCredit. A zero pending sum does nothing.
            if (depositSum != 0)
            {
                switch (MainDatabase.currentColony)
                {
                    case 0:
                        // The stored deposit is set to depositSum, and that amount leaves the
                        // balance. For example, depositSum 500 with a balance of 800 leaves a
                        // balance of 300 and a deposit of 500.
                        MainDatabase.Banks.depositSantoDomingo = (int)depositSum;
                        MainDatabase.currentBalance -= MainDatabase.Banks.depositSantoDomingo;
                        break;

                    case 1:
                        MainDatabase.Banks.depositPortRoyal = (int)depositSum;
                        MainDatabase.currentBalance -= MainDatabase.Banks.depositPortRoyal;
                        break;

                    default:
                        break;
                }

                MoneyStatus.UpdateBalance();
                depositSum = 0;
                NonZeroDeposit();
            }
        }

        public static void DecreaseDeposit()
        {
            if (depositSum != 0)
            {
                // Uses the same zero guard as DecreaseCredit, so the uint does not wrap.
                depositSum -= Constants.BankWindow.moneyDiff;
            }
            totalDeposit.Text = "Deposit: " + depositSum.ToString() + " gold pieces";
        }

        public static void IncreaseDeposit()
        {
            if (depositSum < Constants.BankWindow.maxMoney)
            {
                depositSum += Constants.BankWindow.moneyDiff;
            }
            totalDeposit.Text = "Deposit: " + depositSum.ToString() + " gold pieces";
        }
        #endregion
    }
}
