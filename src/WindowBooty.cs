/*
 * Shows the loot window after a won sea fight. OpenUsingBoardedMode and OpenUsingSunkMode each
 * turn off the camera, record the mode, show the window, text and continue button, and call
 * GenerateBooty. GenerateBooty draws random amounts for eight goods and shows them centered in
 * their columns; a sunk ship gives at most half as much per good. Both entry points complete the
 * French-ship quest when it is active and the beaten ship is French. Otherwise the boarded path
 * writes a logbook entry with the total loot. Hide clears the whole window.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace OpenSea
{
    class WindowBooty
    {
        static Sprite windowImage;
        static StringSprite text;

        /// <summary>
        /// One label per good; each row is fixed at y 438 or 482, and ShowBootyItems sets its X
        /// from the drawn number.
        /// </summary>
        static StringSprite rumQuantity,tobaccoQuantity,beefQuantity,coconutQuantity,bricksQuantity,fruitsQuantity,boardingWeaponsQuantity;
        static StringSprite cannonWeaponsQuantity;

        /// <summary>
        /// Last generated amounts, written by GenerateBootyNumbers and read both for the labels and
        /// for the loot total in the logbook entry.
        /// </summary>
        static int rumQuantityInt, tobaccoQuantityInt, beefQuantityInt, coconutQuantityInt, bricksQuantityInt, fruitsQuantityInt, boardingWeaponsQuantityInt;
        static int cannonWeaponsQuantityInt;

        static Button continueSailingButton;

        /// <summary>
        /// Set by the Open methods before GenerateBooty reads it to choose the amount limit.
        /// </summary>
        static byte mode;
        /// <summary>
        /// Set from outside through Nationality and compared with "French" for the quest check.
        /// </summary>
        static string nationality;

        public static string Nationality
        {
            get { return nationality; }
            set { nationality = value; }
        }

        static WindowBooty()
        {
            windowImage = new Sprite(250, 180, "Sprites/interface/windowsBg/booty", 0.09f);
            windowImage.Hide();

            text = new StringSprite(340, 330, "", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            text.Hide();

            continueSailingButton = new Button("Sprites/interface/buttons/window/continueSailingSmall", "Sprites/interface/buttons/window/continueSailingSmall", 525, 527, 25);
            continueSailingButton.Hide();

            rumQuantity = new StringSprite(0, 438, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            rumQuantity.Hide();

            tobaccoQuantity = new StringSprite(0, 482, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            tobaccoQuantity.Hide();

            beefQuantity = new StringSprite(0, 482, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            beefQuantity.Hide();

            coconutQuantity = new StringSprite(0, 482, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            coconutQuantity.Hide();

            bricksQuantity = new StringSprite(0, 438, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            bricksQuantity.Hide();

            fruitsQuantity = new StringSprite(0, 482, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            fruitsQuantity.Hide();

            boardingWeaponsQuantity = new StringSprite(0, 438, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            boardingWeaponsQuantity.Hide();

            cannonWeaponsQuantity = new StringSprite(0, 438, "0", Constants.ContentConsts.theContentManager.Load<SpriteFont>("Fonts/SmallFont"), Constants.InterfaceConsts.colorInfo_2);
            cannonWeaponsQuantity.Hide();
        }
        public static void OpenUsingBoardedMode()
        {
            Camera2D.Deactivate();
            mode = (byte)Constants.BootyWindowModes.Boarded;
            windowImage.Show();
            // The \r\n sequences split the message into three lines.
            text.Text = "Congratulations! You and your faithful crew \r\nwon the boarding battle. Now it's a time for a \r\nbooty. Let's see what do they have...";
            text.Show();

            continueSailingButton.Show();

            // The loot total below is summed after this call, so it reflects the amounts just
            // drawn.
            GenerateBooty();

            int curGoods = rumQuantityInt + tobaccoQuantityInt + beefQuantityInt + coconutQuantityInt + bricksQuantityInt + fruitsQuantityInt + boardingWeaponsQuantityInt + cannonWeaponsQuantityInt;

            // While the French-ship quest is active, only a French ship completes it and no
            // boarding entry is written; a ship of any other nationality produces no log entry or
            // alert.
            if (MainDatabase.Quests.destroyFrenchShip)
            {
                switch (nationality)
                {
                    case "French":
                        MainDatabase.Quests.destroyedFrenchShip = true;
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a ship", "Mission done!"));
                        GameInterface.AlertNewEntry();
                        break;
                }
            }
            else
            {
                // Writes one boarding entry per enemy state, with the date given as day, month and
                // year separated by spaces; any other state adds no entry.
                switch (EnemyShip.BattleState)
                {
                    case (byte)Constants.EnemyShipStates.ReachingOpponent:
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Boarded a ship", "Today, " + MainDatabase.currentDay.ToString() + " " + MainDatabase.currentMonth.ToString() + " " + MainDatabase.currentYear.ToString() + ". " + "The ship was trying to attack me, but I boarded it. Total loot:" + curGoods));
                        break;
                    case (byte)Constants.EnemyShipStates.Boarding:
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Boarded a ship", "Today, " + MainDatabase.currentDay.ToString() + " " + MainDatabase.currentMonth.ToString() + " " + MainDatabase.currentYear.ToString() + " . " + "The ship was trying to board me, but I won the battle. Total loot:" + curGoods));
                        break;
                    case (byte)Constants.EnemyShipStates.RunningAway:
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Boarded a ship", "Today, " + MainDatabase.currentDay.ToString() + " " + MainDatabase.currentMonth.ToString() + " " + MainDatabase.currentYear.ToString() + " . " + "The ship tried to run away, but I boarded it successfully. Total loot:" + curGoods));
                        break;
                }

                GameInterface.AlertNewEntry();
            }



        }
        public static void OpenUsingSunkMode()
        {
            Camera2D.Deactivate();

            // The quest check runs before the window is shown; unlike boarding, sinking writes no
            // loot entry.
            if (MainDatabase.Quests.destroyFrenchShip)
            {
                switch (nationality)
                {
                    case "French":
                        MainDatabase.Quests.destroyedFrenchShip = true;
                        MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Sink a ship", "Mission done!"));
                        GameInterface.AlertNewEntry();
                        break;
                }
            }

            mode = (byte)Constants.BootyWindowModes.Sunk;
            windowImage.Show();
            text.Text = "Congratulations! You and your faithful crew \r\nsank the ship. Now it's a time for a \r\nbooty. Let's see what do they have...";
            text.Show();

            continueSailingButton.Show();

            GenerateBooty();
        }
        static void GenerateBooty()
        {
            // Boarded divides the per-good limit by 1 and sunk by 2; with any other mode the
            // previous amounts stay and are shown again.
            if (mode == (byte)Constants.BootyWindowModes.Boarded)
                GenerateBootyNumbers(1);
            else if (mode == (byte)Constants.BootyWindowModes.Sunk)
                GenerateBootyNumbers(2);

            ShowBootyItems();
        }
        static void GenerateBootyNumbers(int decrease)
        {
            // Starts at 99999 so the loop body runs at least once for any capacity below that.
            int totalGoods = 99999;

            while (totalGoods > MainDatabase.EnemyShip.maxCargo)
            {

                // Locals named like the label fields shadow them here, so only the Int fields are
                // written. Each good is drawn between 0 and 20 / decrease, which is 20 when
                // boarded and 10 when sunk.
                int rumQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));
                int tobaccoQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));
                int beefQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));
                int coconutQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));
                int bricksQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));
                int fruitsQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));
                int boardingWeaponsQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));
                int cannonWeaponsQuantity = CollectionOfMethods.RandomNumber(0, (20 / decrease));

                totalGoods = rumQuantity + tobaccoQuantity + beefQuantity + coconutQuantity + bricksQuantity + fruitsQuantity + boardingWeaponsQuantity + cannonWeaponsQuantity;

                // A draw is kept only if the eight amounts fit the enemy's cargo capacity;
                // otherwise the whole set is drawn again. Example: with a capacity of 60, a total
                // of 73 is thrown away and a total of 55 is stored.
                if (totalGoods <= MainDatabase.EnemyShip.maxCargo)
                {
                    rumQuantityInt = rumQuantity;
                    tobaccoQuantityInt = tobaccoQuantity;
                    beefQuantityInt = beefQuantity;
                    coconutQuantityInt = coconutQuantity;
                    bricksQuantityInt = bricksQuantity;
                    fruitsQuantityInt = fruitsQuantity;
                    boardingWeaponsQuantityInt = boardingWeaponsQuantity;
                    cannonWeaponsQuantityInt = cannonWeaponsQuantity;
                }
            }
        }
        static void ShowBootyItems()
        {
            rumQuantity.Text = rumQuantityInt.ToString();
            tobaccoQuantity.Text = tobaccoQuantityInt.ToString();
            beefQuantity.Text = beefQuantityInt.ToString();
            coconutQuantity.Text = coconutQuantityInt.ToString();
            bricksQuantity.Text = bricksQuantityInt.ToString();
            fruitsQuantity.Text = fruitsQuantityInt.ToString();
            boardingWeaponsQuantity.Text = boardingWeaponsQuantityInt.ToString();
            cannonWeaponsQuantity.Text = cannonWeaponsQuantityInt.ToString();

            // Each number is centered on its column by subtracting half its measured width; for
            // example, a 14-pixel-wide number on column 450 gets X 443.
            rumQuantity.X = 620 - (int)rumQuantity.Font.MeasureString(rumQuantity.Text).X / 2;
            tobaccoQuantity.X = 534 - (int)tobaccoQuantity.Font.MeasureString(tobaccoQuantity.Text).X / 2;
            beefQuantity.X = 362 - (int)beefQuantity.Font.MeasureString(beefQuantity.Text).X / 2;
            coconutQuantity.X = 621 - (int)coconutQuantity.Font.MeasureString(coconutQuantity.Text).X / 2;
            bricksQuantity.X = 534 - (int)bricksQuantity.Font.MeasureString(bricksQuantity.Text).X / 2;
            fruitsQuantity.X = 450 - (int)fruitsQuantity.Font.MeasureString(fruitsQuantity.Text).X / 2;
            boardingWeaponsQuantity.X = 362 - (int)boardingWeaponsQuantity.Font.MeasureString(boardingWeaponsQuantity.Text).X / 2;
            cannonWeaponsQuantity.X = 450 - (int)cannonWeaponsQuantity.Font.MeasureString(cannonWeaponsQuantity.Text).X / 2;


            rumQuantity.Show();
            tobaccoQuantity.Show();
            beefQuantity.Show();
            coconutQuantity.Show();
            bricksQuantity.Show();
            fruitsQuantity.Show();
            boardingWeaponsQuantity.Show();
            cannonWeaponsQuantity.Show();

        }
        /// <summary>
        /// Only visibility changes; the mode and the last amounts remain until the next Open call.
        /// </summary>
        public static void Hide()
        {
            rumQuantity.Hide();
            tobaccoQuantity.Hide();
            beefQuantity.Hide();
            coconutQuantity.Hide();
            bricksQuantity.Hide();
            fruitsQuantity.Hide();
            boardingWeaponsQuantity.Hide();
            cannonWeaponsQuantity.Hide();
            continueSailingButton.Hide();

            windowImage.Hide();
            text.Hide();
        }

    }
}
