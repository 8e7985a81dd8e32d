/*
 * Runs the town governor window, where the player buys a letter of marque and takes or completes
 * the French-ship mission. All state is static. Show subscribes the close-button poll to
 * Engine.GameUpdated, marks the window active and freezes the town subinterface. It then reads the
 * MainDatabase.Quests flags for colony 0, with the Spanish buttons, or colony 1, with the English
 * buttons, to choose the texts and buttons. Acquired and HasLetter change the open window in place
 * for the current colony, and Hide undoes Show.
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
    class WindowGovernor
    {
        #region Private data
        private static Sprite windowImage;
        private static Button closeButton;

        private static StringSprite issueText;
        private static StringSprite acquireText;

        /// <summary>
        /// Both colonies' issue buttons sit at one spot and both acquire buttons at another, and
        /// only the current colony's button is shown.
        /// </summary>
        private static Button acquireSpain;
        private static Button acquireEngland;

        private static Button issueSpain;
        private static Button issueEngland;
        #endregion

        #region Constructors
        /// <summary>
        /// Every sprite is created hidden. The two texts are placed at offsets from windowImage, so
        /// they follow the background.
        /// </summary>
        static WindowGovernor()
        {
            windowImage = new Sprite(250, 180, "Sprites/interface/windowsBg/governor", 0.08f);
            windowImage.Hide();
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, 5);
            closeButton.Hide();

            issueText = new StringSprite(windowImage.X + 70, windowImage.Y + 170, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            issueText.Hide();

            acquireText = new StringSprite(windowImage.X + 70, windowImage.Y + 280, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), Constants.InterfaceConsts.colorInfo_2);
            acquireText.Hide();

            issueSpain = new Button("Sprites/interface/buttons/window/governor/issue", "Sprites/interface/buttons/window/governor/issue", 578, 350, 59);
            issueSpain.Hide();

            issueEngland = new Button("Sprites/interface/buttons/window/governor/issue", "Sprites/interface/buttons/window/governor/issue", 578, 350, 60);
            issueEngland.Hide();

            acquireSpain = new Button("Sprites/interface/buttons/window/governor/acquire", "Sprites/interface/buttons/window/governor/acquire", 565, 460, 57);
            acquireSpain.Hide();

            acquireEngland = new Button("Sprites/interface/buttons/window/governor/acquire", "Sprites/interface/buttons/window/governor/acquire", 565, 460, 58);
            acquireEngland.Hide();
        }
        #endregion

        #region Events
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
                WindowGovernor.Hide();
            }
        }
        #endregion

        #region Show/Hide
        /// <summary>
        /// Opening the window also settles quest state. If destroyedFrenchShip is set, 1000 gp is
        /// paid and both quest flags are cleared, so the reward is paid once per completed mission.
        /// </summary>
        public static void Show()
        {
            // Subscribing here lets the close button work from the next update; Hide removes the
            // same handler.
            RegisterEvents();

            MainDatabase.InterfaceStatus.windowGovernorActive = true;
            TownScene.FreezeSubinterface = true;

            closeButton.Show();

            windowImage.Show();
            issueText.Show();
            acquireText.Show();

            // Only colonies 0 and 1 are handled. For any other value no text is set and no action
            // button is shown.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    // The states are checked in this order: no letter, then a reward due
                    // (destroyedFrenchShip), then a mission not yet taken, then a mission in
                    // progress.
                    if (!MainDatabase.Quests.spanishLetterOfMarque)
                    {
                        issueSpain.Show();
                        issueText.Text = "You don't have the Spanish\r\nletter of marque. Issue for 1k gp.";
                        acquireText.Text = "You don't have the letter of marque,\r\ntherefore you can't acqire a mission.";
                        acquireSpain.Hide();
                    }
                    else
                    {
                        issueSpain.Hide();
                        issueText.Text = "You have the letter of marque.\r\nNow you are a privateer.";

                        // destroyFrenchShip means the mission has been taken but not finished. In
                        // that case Acquired shows the waiting text instead of the acquire button.
                        if(!MainDatabase.Quests.destroyedFrenchShip)
                        {
                            acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                            if (!MainDatabase.Quests.destroyFrenchShip)
                            {
                                acquireSpain.Show();
                            }
                            else
                            {
                                Acquired();
                            }
                        }

                        else
                        {
                            acquireText.Text = "Well done! Here is your reward.";
                            // After the reward is paid, both flags are cleared, so on the next
                            // Show the mission is offered again through the acquire button.
                            MainDatabase.currentBalance += 1000;
                            MoneyStatus.UpdateBalance();
                            MainDatabase.Quests.destroyedFrenchShip = false;
                            MainDatabase.Quests.destroyFrenchShip = false;
                        }
                    }
                    break;

                case 1:
                    // Uses the same branching as colony 0, but with the English letter flag and
                    // buttons.
                    if (!MainDatabase.Quests.englishLetterOfMarque)
                    {
                        issueEngland.Show();
                        issueText.Text = "You don't have the English\r\nletter of marque. Issue for 1k gp.";
                        acquireText.Text = "You don't have the letter of marque,\r\ntherefore you can't acqire a mission.";
                    }
                    else
                    {
                        issueEngland.Hide();
                        issueText.Text = "You have the letter of marque.\r\nNow you are a privateer.";

                        if(!MainDatabase.Quests.destroyedFrenchShip)
                        {
                            acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                            if (!MainDatabase.Quests.destroyFrenchShip)
                            {
                                acquireEngland.Show();
                            }
                            else
                            {
                                Acquired();
                            }
                        }

                        else
                        {
                            acquireText.Text = "Well done! Here is your reward.";
                            MainDatabase.currentBalance += 1000;
                            MoneyStatus.UpdateBalance();
                            MainDatabase.Quests.destroyedFrenchShip = false;
                            MainDatabase.Quests.destroyFrenchShip = false;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Moves the mission area to the waiting state: hides the current colony's acquire button
        /// and asks the player to come back. Other colonies are left unchanged.
        /// </summary>
        public static void Acquired()
        {
            switch (MainDatabase.currentColony)
            {
                case 0:
                    acquireSpain.Hide();
                    acquireText.Text = "Come here when you are done.";
                    break;

                case 1:
                    acquireEngland.Hide();
                    acquireText.Text = "Come here when you are done.";
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Moves the open window to the letter-held state without reopening it. It hides the issue
        /// button and offers the mission. It does not read the quest flags, so for colony 0 or 1
        /// the acquire button is shown in every case.
        /// </summary>
        public static void HasLetter()
        {
            issueText.Text = "You have the letter of marque.\r\nNow you are a privateer.";
            switch (MainDatabase.currentColony)
            {
                case 0:
                    issueSpain.Hide();
                    acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                    acquireSpain.Show();
                    break;

                case 1:
                    issueEngland.Hide();
                    acquireText.Text = "I will pay you 1000 gold pieces\r\nif you sink a French ship.";
                    acquireEngland.Show();
                    break;

                default:
                    break;
            }
        }

        public static void Hide()
        {
            KillEvents();

            // Clearing these flags gives control back to the town interface.
            MainDatabase.InterfaceStatus.windowGovernorActive = false;
            TownScene.FreezeSubinterface = false;

            closeButton.Hide();

            windowImage.Hide();
            issueText.Hide();
            acquireText.Hide();
            // All four colony buttons are hidden, whichever colony was open.
            issueSpain.Hide();
            issueEngland.Hide();
            acquireSpain.Hide();
            acquireEngland.Hide();
        }
        #endregion
    }
}
