/*
 * Runs the town store window, whose one background sprite serves two views: a list of eight goods
 * buttons, and a trade view for one good with its icon, price, stock, hold amount, description and
 * buy, sell and back buttons. Show opens the list view and subscribes to the game update, where
 * only the close button is watched; Hide unsubscribes and hides everything. A trade mode method
 * fills the trade view from the current colony's store, records the good in tradeState and swaps
 * views. Buy and Sell then move one unit between store and hold, change the balance by the store
 * price and redraw the figures.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;

namespace OpenSea
{
    /// <summary>
    /// All state is static, so the game has exactly one store window; which store it trades with is
    /// not kept here but read from MainDatabase.currentColony on every call that touches prices or
    /// stock.
    /// </summary>
    static class WindowStore
    {
        /// <summary>
        /// Backdrop for both views. Rather than two sprites, its AssetName is switched between the
        /// list background and the storeTrade background, and both Hide and GoBackToStore put the
        /// list one back.
        /// </summary>
        static Sprite windowImage;
        /// <summary>
        /// Visible while the window is open in either view; UpdateContent polls its OnClick on
        /// every game update to close the window.
        /// </summary>
        static Button closeButton;
        /// <summary>
        /// The eight goods buttons make up the list view; they are shown together by Show or
        /// GoBackToStore and hidden together when a trade mode opens or the window closes.
        /// </summary>
        static Button weaponsButton;
        static Button cannonballsButton;
        static Button bricksButton;
        static Button tobaccoButton;
        static Button beefButton;
        static Button fruitsButton;
        static Button rumButton;
        static Button coconutButton;
        /// <summary>
        /// Large picture of the selected good; each trade mode method sets its AssetName before the
        /// trade view becomes visible.
        /// </summary>
        static Sprite tradeIcon;
        /// <summary>
        /// Fixed captions of the trade view; their text never changes after construction, only
        /// their visibility.
        /// </summary>
        static StringSprite priceText;
        static StringSprite inStockText;
        static StringSprite cargoText;
        /// <summary>
        /// Figures of the trade view. They hold only text copied from the database, so after any
        /// change to stock, cargo or price they are stale until a trade mode method or UpdateTrade
        /// rewrites them.
        /// </summary>
        static StringSprite priceNum;
        static StringSprite inStockNum;
        static StringSprite cargoNum;
        /// <summary>
        /// Starts empty and receives a fixed text per good from the trade mode methods; the \r\n
        /// sequences in those texts break it over several lines.
        /// </summary>
        static StringSprite description;
        /// <summary>
        /// Trade view controls; this class manages only their visibility and polls none of their
        /// clicks.
        /// </summary>
        static Button buyButton;
        static Button sellButton;
        static Button backButton;
        /// <summary>
        /// Set only by the trade mode methods and read by Buy, Sell and UpdateTrade to choose which
        /// good's fields they touch. As a static byte it holds 0 until the first trade mode call,
        /// and a value matching no TradeStates case makes those three methods change no data or
        /// text.
        /// </summary>
        static byte tradeState; //0 weapons, 1 cannonballs, 2 bricks, 3 tobacco, 4 beef, 5 fruits, 6 rum, 7 coconut

        /// <summary>
        /// Builds every element once, before the first use of any WindowStore member, and hides
        /// each one right after creating it so nothing appears until Show. The initial figure texts
        /// come from the SantoDomingoStore coconut values and the player's coconut cargo whatever
        /// the colony; for colonies 0 and 1 each trade mode method overwrites them before the trade
        /// view is shown.
        /// </summary>
        static WindowStore()
        {
            // Created with the list background, the state Show relies on because it never sets the
            // background itself.
            windowImage = new Sprite(250,180,"Sprites/interface/windowsBg/store", 0.07f);
            windowImage.Hide();
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x",
                630, 230, 5);
            closeButton.Hide();
            coconutButton = new Button("Sprites/interface/buttons/window/storeicons/coconutStore", "Sprites/interface/buttons/window/storeicons/coconutStore",
                570, 310, 26);
            coconutButton.Hide();
            rumButton = new Button("Sprites/interface/buttons/window/storeicons/rumStore", "Sprites/interface/buttons/window/storeicons/rumStore",
                310, 310, 27);
            rumButton.Hide();
            tobaccoButton = new Button("Sprites/interface/buttons/window/storeicons/tobaccoStore", "Sprites/interface/buttons/window/storeicons/tobaccoStore",
                400, 310, 28);
            tobaccoButton.Hide();
            beefButton = new Button("Sprites/interface/buttons/window/storeicons/beefStore", "Sprites/interface/buttons/window/storeicons/beefStore",
                485, 310, 29);
            beefButton.Hide();
            bricksButton = new Button("Sprites/interface/buttons/window/storeicons/bricksStore", "Sprites/interface/buttons/window/storeicons/bricksStore",
                310, 410, 30);
            bricksButton.Hide();
            fruitsButton = new Button("Sprites/interface/buttons/window/storeicons/fruitsStore", "Sprites/interface/buttons/window/storeicons/fruitsStore",
                400, 410, 31);
            fruitsButton.Hide();
            cannonballsButton = new Button("Sprites/interface/buttons/window/storeicons/cannonballsStore", "Sprites/interface/buttons/window/storeicons/cannonballsStore",
                570, 410, 32);
            cannonballsButton.Hide();
            weaponsButton = new Button("Sprites/interface/buttons/window/storeicons/weaponsStore", "Sprites/interface/buttons/window/storeicons/weaponsStore",
                485, 410, 33);
            weaponsButton.Hide();
            // Starting asset only; every trade mode call replaces it before the icon is shown.
            tradeIcon = new Sprite(343, 308, "Sprites/interface/buttons/window/tradeWindow/coconutBigIcon", 0.04f);
            tradeIcon.Hide();
            // ContentManager.Load caches assets by name, so each of these repeated loads of the
            // same font after the first returns the already loaded font rather than reading it
            // again.
            priceText = new StringSprite(465, 310, "Price", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            priceText.Hide();
            inStockText = new StringSprite(465, 348, "In stock", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            inStockText.Hide();
            cargoText = new StringSprite(465, 385, "In your hold", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            cargoText.Hide();
            // The colony is not consulted here, so these starting figures are always the
            // SantoDomingoStore ones.
            priceNum = new StringSprite(600, 310, MainDatabase.Stores.SantoDomingoStore.coconutPrice.ToString(),
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            priceNum.Hide();
            inStockNum = new StringSprite(600, 348, MainDatabase.Stores.SantoDomingoStore.coconutQuantity.ToString(),
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            inStockNum.Hide();
            cargoNum = new StringSprite(600, 385, MainDatabase.CargoGoods.coconutQuantity.ToString(),
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            cargoNum.Hide();
            // Empty until a trade mode method assigns a good's description.
            description = new StringSprite(355, 430, "",
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            description.Hide();
            buyButton = new Button("Sprites/interface/buttons/window/tradeWindow/buy", "Sprites/interface/buttons/window/tradeWindow/buy",
                310, 338, 34);
            buyButton.Hide();
            sellButton = new Button("Sprites/interface/buttons/window/tradeWindow/sell", "Sprites/interface/buttons/window/tradeWindow/sell",
                310, 308, 35);
            sellButton.Hide();
            // Shown only in the trade view alongside buy and sell; GoBackToStore and Hide hide it
            // again.
            backButton = new Button("Sprites/interface/buttons/window/backToLogbook", "Sprites/interface/buttons/window/backToLogbook",
                300, 530, 36);
            backButton.Hide();
        }

        #region Events
        /// <summary>
        /// Adds UpdateContent to Engine.GameUpdated. Show calls this on every open and each call
        /// adds one more subscription, so the handler runs once per update only while Show and Hide
        /// alternate.
        /// </summary>
        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }
        /// <summary>
        /// Removes the handler by passing a fresh delegate; delegate equality compares target and
        /// method, so this removes one earlier subscription of UpdateContent, and when none exists
        /// the removal does nothing.
        /// </summary>
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }


        /// <summary>
        /// Only the close button is checked on each update. Hide, called from here, also
        /// unsubscribes this handler, so no further updates reach it until Show subscribes again.
        /// </summary>
        private static void UpdateContent()
        {
            // A click from either view closes the whole window at once; there is no separate step
            // back to the list view here.
            if (closeButton.OnClick == true) Hide();
        }
        #endregion

        /// <summary>
        /// Returns from the trade view to the list view: shows the eight goods buttons, hides all
        /// eleven trade elements and restores the list background. The close button,
        /// windowStoreActive and tradeState are left untouched, so the window stays open and the
        /// last chosen good stays in tradeState until another trade mode call.
        /// </summary>
        public static void GoBackToStore()
        {
            coconutButton.Show();
            tobaccoButton.Show();
            bricksButton.Show();
            cannonballsButton.Show();
            fruitsButton.Show();
            weaponsButton.Show();
            beefButton.Show();
            rumButton.Show();

            sellButton.Hide();
            buyButton.Hide();
            backButton.Hide();
            tradeIcon.Hide();
            priceText.Hide();
            inStockText.Hide();
            cargoText.Hide();
            priceNum.Hide();
            inStockNum.Hide();
            cargoNum.Hide();
            description.Hide();
            // Needed here as well as in Hide, because HideStoreListAndShowTradeContent switched
            // the background to the trade one.
            windowImage.AssetName = "Sprites/interface/windowsBg/store";
        }
        /// <summary>
        /// Moves one unit of the selected good from the current colony's store to the hold.
        /// Example: with price 30, stock 5 and balance 100, a click leaves stock 4, one more unit
        /// in the hold and balance 70. With balance exactly 30 the purchase still goes through
        /// because the test is &gt;=, leaving 0; with balance 29 nothing changes.
        /// </summary>
        public static void Buy()
        {
            // One unit is bought only while currentCargo is below maxCargo; with a full hold the
            // whole method returns without touching stock, cargo, balance or the display. The
            // store stock and the balance against the price gate each purchase below.
            if (MainDatabase.PlayerShip.currentCargo < MainDatabase.PlayerShip.maxCargo)
            {
                // tradeState picks the good; all eight cases share one shape and differ only in
                // which store and cargo fields they read and write.
                switch (tradeState)
                {
                    //Coconut
                    case (byte)TradeStates.Coconut:
                        // currentColony 0 selects SantoDomingoStore and 1 selects PortRoyalStore;
                        // any other value matches no case, so no data changes, though the refresh
                        // calls after the switch still run.
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                // Stock and balance are checked before the transfer, so store
                                // quantity and balance never drop below zero here; with empty
                                // stock or too little money the click changes nothing.
                                if (MainDatabase.Stores.SantoDomingoStore.coconutQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.coconutPrice)
                                {
                                    // The three updates form one transfer: store stock down by
                                    // one, hold up by one, and balance down by the very price that
                                    // was just tested.
                                    MainDatabase.Stores.SantoDomingoStore.coconutQuantity -= 1;
                                    MainDatabase.CargoGoods.coconutQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.coconutPrice;
                                }
                                break;

                            case 1:
                                // Same gate and transfer against PortRoyalStore. The hold fields
                                // in MainDatabase.CargoGoods are the same for both colonies, so a
                                // unit bought here can be sold at the other store.
                                if (MainDatabase.Stores.PortRoyalStore.coconutQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.coconutPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.coconutQuantity -= 1;
                                    MainDatabase.CargoGoods.coconutQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.coconutPrice;
                                }
                                break;
                        }
                        break;
                    //Beef
                    case (byte)TradeStates.Beef:
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                if (MainDatabase.Stores.SantoDomingoStore.beefQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.beefPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.beefQuantity -= 1;
                                    MainDatabase.CargoGoods.beefQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.beefPrice;
                                }
                                break;

                            case 1:
                                if (MainDatabase.Stores.PortRoyalStore.beefQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.beefPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.beefQuantity -= 1;
                                    MainDatabase.CargoGoods.beefQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.beefPrice;
                                }
                                break;
                        }
                        break;
                    //Bricks
                    case (byte)TradeStates.Bricks:
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                if (MainDatabase.Stores.SantoDomingoStore.bricksQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.bricksPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.bricksQuantity -= 1;
                                    MainDatabase.CargoGoods.bricksQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.bricksPrice;
                                }
                                break;

                            case 1:
                                if (MainDatabase.Stores.PortRoyalStore.bricksQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.bricksPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.bricksQuantity -= 1;
                                    MainDatabase.CargoGoods.bricksQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.bricksPrice;
                                }
                                break;
                        }
                        break; 
                    //Cannonballs
                    case (byte)TradeStates.Cannonballs:
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                if (MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.cannonballsPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity -= 1;
                                    MainDatabase.CargoGoods.cannonballsQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.cannonballsPrice;
                                }
                                break;

                            case 1:
                                if (MainDatabase.Stores.PortRoyalStore.cannonballsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.cannonballsPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.cannonballsQuantity -= 1;
                                    MainDatabase.CargoGoods.cannonballsQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.cannonballsPrice;
                                }
                                break;
                        }
                        break; 
                    //Fruits
                    case (byte)TradeStates.Fruits:
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                if (MainDatabase.Stores.SantoDomingoStore.fruitsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.fruitsPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.fruitsQuantity -= 1;
                                    MainDatabase.CargoGoods.fruitsQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.fruitsPrice;
                                }
                                break;

                            case 1:
                                if (MainDatabase.Stores.PortRoyalStore.fruitsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.fruitsPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.fruitsQuantity -= 1;
                                    MainDatabase.CargoGoods.fruitsQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.fruitsPrice;
                                }
                                break;
                        }
                        break;
                    //Rum
                    case (byte)TradeStates.Rum:
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                if (MainDatabase.Stores.SantoDomingoStore.rumQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.rumPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.rumQuantity -= 1;
                                    MainDatabase.CargoGoods.rumQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.rumPrice;
                                }
                                break;

                            case 1:
                                if (MainDatabase.Stores.PortRoyalStore.rumQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.rumPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.rumQuantity -= 1;
                                    MainDatabase.CargoGoods.rumQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.rumPrice;
                                }
                                break;
                        }
                        break;
                    //Tabacco
                    case (byte)TradeStates.Tobacco:
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                if (MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.tobaccoPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity -= 1;
                                    MainDatabase.CargoGoods.tobaccoQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.tobaccoPrice;
                                }
                                break;

                            case 1:
                                if (MainDatabase.Stores.PortRoyalStore.tobaccoQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.tobaccoPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.tobaccoQuantity -= 1;
                                    MainDatabase.CargoGoods.tobaccoQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.tobaccoPrice;
                                }
                                break;
                        }
                        break;
                    //Weapons
                    case (byte)TradeStates.Weapons:
                        switch (MainDatabase.currentColony)
                        {
                            case 0:
                                if (MainDatabase.Stores.SantoDomingoStore.weaponsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.SantoDomingoStore.weaponsPrice)
                                {
                                    MainDatabase.Stores.SantoDomingoStore.weaponsQuantity -= 1;
                                    MainDatabase.CargoGoods.weaponsQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.SantoDomingoStore.weaponsPrice;
                                }
                                break;

                            case 1:
                                if (MainDatabase.Stores.PortRoyalStore.weaponsQuantity > 0 && MainDatabase.currentBalance >= MainDatabase.Stores.PortRoyalStore.weaponsPrice)
                                {
                                    MainDatabase.Stores.PortRoyalStore.weaponsQuantity -= 1;
                                    MainDatabase.CargoGoods.weaponsQuantity += 1;
                                    MainDatabase.currentBalance -= MainDatabase.Stores.PortRoyalStore.weaponsPrice;
                                }
                                break;
                        } 
                        break;
                }
                // These refreshes run whenever the hold had room, even if stock or money blocked
                // the purchase, so the figures re-read the database after each such click. The
                // balance display is updated first, then UpdateTrade rewrites this window's three
                // figures.
                MoneyStatus.UpdateBalance();
                UpdateTrade();
            }
        }
        /// <summary>
        /// Moves one unit of the selected good from the hold to the current colony's store and pays
        /// that store's price. Only the hold quantity is tested: store stock has no cap here, and
        /// neither currentCargo nor maxCargo is consulted. Buy and Sell use the same price field,
        /// so buying at 30 and selling back at the same colony returns the balance to where it
        /// started.
        /// </summary>
        public static void Sell()
        {
            // Unlike Buy, the switch runs with no outer condition; the per-good hold test is the
            // only gate.
            switch (tradeState)
            {
                //Coconut
                case (byte)TradeStates.Coconut:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            // With none of this good in the hold the click changes nothing, so the
                            // hold quantity cannot go below zero through this method.
                            if (MainDatabase.CargoGoods.coconutQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.coconutQuantity += 1;
                                MainDatabase.CargoGoods.coconutQuantity -= 1;
                                // The payment is the receiving store's price, so the same unit
                                // earns SantoDomingoStore's price in colony 0 and PortRoyalStore's
                                // in colony 1.
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.coconutPrice;
                            }
                            break;

                        case 1:
                            // The hold test is identical in both colonies because CargoGoods is
                            // shared; only the receiving store and its price differ.
                            if (MainDatabase.CargoGoods.coconutQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.coconutQuantity += 1;
                                MainDatabase.CargoGoods.coconutQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.coconutPrice;
                            }
                            break;
                    }
                    break;
                //Beef
                case (byte)TradeStates.Beef:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            if (MainDatabase.CargoGoods.beefQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.beefQuantity += 1;
                                MainDatabase.CargoGoods.beefQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.beefPrice;
                            }
                            break;

                        case 1:
                            if (MainDatabase.CargoGoods.beefQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.beefQuantity += 1;
                                MainDatabase.CargoGoods.beefQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.beefPrice;
                            }
                            break;
                    }
                    break;
                //Bricks
                case (byte)TradeStates.Bricks:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            if (MainDatabase.CargoGoods.bricksQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.bricksQuantity += 1;
                                MainDatabase.CargoGoods.bricksQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.bricksPrice;
                            }
                            break;

                        case 1:
                            if (MainDatabase.CargoGoods.bricksQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.bricksQuantity += 1;
                                MainDatabase.CargoGoods.bricksQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.bricksPrice;
                            }
                            break;
                    }
                    break; 
                //Cannonballs
                case (byte)TradeStates.Cannonballs:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            if (MainDatabase.CargoGoods.cannonballsQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity += 1;
                                MainDatabase.CargoGoods.cannonballsQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.cannonballsPrice;
                            }
                            break;

                        case 1:
                            if (MainDatabase.CargoGoods.cannonballsQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.cannonballsQuantity += 1;
                                MainDatabase.CargoGoods.cannonballsQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.cannonballsPrice;
                            }
                            break;
                    }
                    break; 
                //Fruits
                case (byte)TradeStates.Fruits:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            if (MainDatabase.CargoGoods.fruitsQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.fruitsQuantity += 1;
                                MainDatabase.CargoGoods.fruitsQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.fruitsPrice;
                            }
                            break;

                        case 1:
                            if (MainDatabase.CargoGoods.fruitsQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.fruitsQuantity += 1;
                                MainDatabase.CargoGoods.fruitsQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.fruitsPrice;
                            }
                            break;
                    }
                    break;
                //Rum
                case (byte)TradeStates.Rum:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            if (MainDatabase.CargoGoods.rumQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.rumQuantity += 1;
                                MainDatabase.CargoGoods.rumQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.rumPrice;
                            }
                            break;

                        case 1:
                            if (MainDatabase.CargoGoods.rumQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.rumQuantity += 1;
                                MainDatabase.CargoGoods.rumQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.rumPrice;
                            }
                            break;
                    }
                    break;
                //Tabacco
                case (byte)TradeStates.Tobacco:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            if (MainDatabase.CargoGoods.tobaccoQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity += 1;
                                MainDatabase.CargoGoods.tobaccoQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.tobaccoPrice;
                            }
                            break;

                        case 1:
                            if (MainDatabase.CargoGoods.tobaccoQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.tobaccoQuantity += 1;
                                MainDatabase.CargoGoods.tobaccoQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.tobaccoPrice;
                            }
                            break;
                    }
                    break;
                //Weapons
                case (byte)TradeStates.Weapons:
                    switch (MainDatabase.currentColony)
                    {
                        case 0:
                            if (MainDatabase.CargoGoods.weaponsQuantity > 0)
                            {
                                MainDatabase.Stores.SantoDomingoStore.weaponsQuantity += 1;
                                MainDatabase.CargoGoods.weaponsQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.SantoDomingoStore.weaponsPrice;
                            }
                            break;

                        case 1:
                            if (MainDatabase.CargoGoods.weaponsQuantity > 0)
                            {
                                MainDatabase.Stores.PortRoyalStore.weaponsQuantity += 1;
                                MainDatabase.CargoGoods.weaponsQuantity -= 1;
                                MainDatabase.currentBalance += MainDatabase.Stores.PortRoyalStore.weaponsPrice;
                            }
                            break;
                    } 
                    break;
            }
            // Always run, even when the sale was refused or the colony matched no case, so both
            // displays re-read the database after every Sell.
            MoneyStatus.UpdateBalance();
            UpdateTrade();
        }
        /// <summary>
        /// Rewrites only the three figures for the good in tradeState, taking price and stock from
        /// the current colony's store and the hold amount from CargoGoods. Icon and description are
        /// left alone because buying or selling never changes the selected good. The outer switch
        /// is on colony and the inner on good, the reverse of Buy and Sell; a colony other than 0
        /// or 1 leaves all three texts unchanged.
        /// </summary>
        private static void UpdateTrade()
        {
            switch (MainDatabase.currentColony)
            {
                case 0:
                    switch (tradeState)
                    {
                        // Example: in colony 0, after buying one coconut from a stock of 5 with 2
                        // already in the hold, the texts become the coconut price, 4 and 3.
                        case (byte)TradeStates.Coconut:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.coconutQuantity.ToString();
                            break;
                        case (byte)TradeStates.Beef:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.beefPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.beefQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.beefQuantity.ToString();
                            break;
                        case (byte)TradeStates.Bricks:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.bricksQuantity.ToString();
                            break;
                        case (byte)TradeStates.Cannonballs:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString();
                            break;
                        case (byte)TradeStates.Fruits:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString();
                            break;
                        case (byte)TradeStates.Rum:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.rumPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.rumQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.rumQuantity.ToString();
                            break;
                        case (byte)TradeStates.Tobacco:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString();
                            break;
                        case (byte)TradeStates.Weapons:
                            priceNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString();
                            break;
                    } break;
                // Mirror of the colony 0 branch reading PortRoyalStore; the hold figure comes from
                // the same CargoGoods field in both branches.
                case 1:
                    switch (tradeState)
                    {
                        case (byte)TradeStates.Coconut:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.coconutPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.coconutQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.coconutQuantity.ToString();
                            break;
                        case (byte)TradeStates.Beef:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.beefPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.beefQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.beefQuantity.ToString();
                            break;
                        case (byte)TradeStates.Bricks:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.bricksPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.bricksQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.bricksQuantity.ToString();
                            break;
                        case (byte)TradeStates.Cannonballs:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString();
                            break;
                        case (byte)TradeStates.Fruits:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString();
                            break;
                        case (byte)TradeStates.Rum:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.rumPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.rumQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.rumQuantity.ToString();
                            break;
                        case (byte)TradeStates.Tobacco:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString();
                            break;
                        case (byte)TradeStates.Weapons:
                            priceNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsPrice.ToString();
                            inStockNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsQuantity.ToString();
                            cargoNum.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString();
                            break;
                    }
                    break;
            }
        }
        //Coconut
        public static void CoconutTradeMode()
        {
            // Opens the trade view for coconuts. Price and stock come from the current colony's
            // store; for a colony other than 0 or 1 those two texts keep whatever they showed
            // before, which may belong to another good.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.coconutQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.coconutPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.coconutQuantity.ToString();
                    break;
            }
            // Icon, hold amount, description and tradeState are set for any colony, and all before
            // the views swap, so the trade view appears already filled.
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/coconutBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.coconutQuantity.ToString();
            description.Text = "Coconut is a well populated\r\nCaribbean fruit. Used for preparing \r\nexotic dishes.";
            // Buy, Sell and UpdateTrade go by this value alone, not by the icon or description, so
            // it must match the good just displayed.
            tradeState = (byte)TradeStates.Coconut;
            HideStoreListAndShowTradeContent();
        }
        //Rum
        public static void RumTradeMode()
        {
            // Same sequence as CoconutTradeMode with the rum fields and texts: price and stock per
            // colony, then icon, hold amount, description and tradeState, then the view swap.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.rumPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.rumQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.rumPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.rumQuantity.ToString();
                    break;
            }
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/rumBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.rumQuantity.ToString();
            description.Text = "Rum is a cheap alocholic beverage\r\nthat became popular in the\r\nCaribbean.";
            // From here on Buy and Sell move rum until another trade mode method replaces
            // tradeState.
            tradeState = (byte)TradeStates.Rum;
            HideStoreListAndShowTradeContent();
        }
        //Fruits
        public static void FruitsTradeMode()
        {
            // Fills the trade view for fruits from the current colony's store and the shared hold,
            // then selects fruits and swaps views.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.fruitsQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.fruitsQuantity.ToString();
                    break;
            }
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/fruitsBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString();
            description.Text = "Selling fruits is a good way\r\nfor money making. Especially\r\nexporting them to Europe.";
            tradeState = (byte)TradeStates.Fruits;
            // The swap comes last, so the trade view is never shown with the previous good's
            // figures for colonies 0 and 1.
            HideStoreListAndShowTradeContent();
        }
        //Beef
        public static void BeefTradeMode()
        {
            // Fills the trade view for beef the same way; only the fields, icon asset and
            // description differ.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.beefPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.beefQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.beefPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.beefQuantity.ToString();
                    break;
            }
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/beefBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.beefQuantity.ToString();
            description.Text = "A good solution for hungry\r\nmates!";
            // Selects beef for later Buy, Sell and UpdateTrade calls.
            tradeState = (byte)TradeStates.Beef;
            HideStoreListAndShowTradeContent();
        }
        //Tabacco
        public static void TobaccoTradeMode()
        {
            // Fills the trade view for tobacco: store price and stock for colony 0 or 1, then
            // icon, hold amount, description and tradeState.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.tobaccoQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.tobaccoQuantity.ToString();
                    break;
            }
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/tobaccoBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString();
            description.Text = "Tobacco is a pupular product\r\namong the sailors.";
            tradeState = (byte)TradeStates.Tobacco;
            HideStoreListAndShowTradeContent();
        }
        //Bricks
        public static void BricksTradeMode()
        {
            // Fills the trade view for bricks in the same order as the other trade mode methods.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.bricksQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.bricksPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.bricksQuantity.ToString();
                    break;
            }
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/bricksBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.bricksQuantity.ToString();
            description.Text = "Used for building constructions.";
            // Selects bricks; the description set just above is a single line, unlike most others.
            tradeState = (byte)TradeStates.Bricks;
            HideStoreListAndShowTradeContent();
        } 
        //Cannonballs
        public static void CannonballsTradeMode()
        {
            // Fills the trade view for cannonballs from the current colony's store and the shared
            // hold.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.cannonballsQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.cannonballsQuantity.ToString();
                    break;
            }
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/cannonballsBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString();
            description.Text = "Cannonballs are used for firings.\r\nAlways remember to keep them in\r\nyour hold.";
            tradeState = (byte)TradeStates.Cannonballs;
            HideStoreListAndShowTradeContent();
        }
        //Weapons
        public static void WeaponsTradeMode()
        {
            // Fills the trade view for weapons, the last of the eight trade mode methods, each of
            // which ends by calling HideStoreListAndShowTradeContent.
            switch (MainDatabase.currentColony)
            {
                case 0:
                    priceNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.SantoDomingoStore.weaponsQuantity.ToString();
                    break;
                case 1:
                    priceNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsPrice.ToString();
                    inStockNum.Text = MainDatabase.Stores.PortRoyalStore.weaponsQuantity.ToString();
                    break;
            }
            tradeIcon.AssetName = "Sprites/interface/buttons/window/tradeWindow/weaponsBigIcon";
            cargoNum.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString();
            description.Text = "Weapons are used furing the\r\nboardings. Always remember to\r\nequip you crew.";
            // Selects weapons for later Buy, Sell and UpdateTrade calls before the view is
            // swapped.
            tradeState = (byte)TradeStates.Weapons;
            HideStoreListAndShowTradeContent();
        }

        /// <summary>
        /// Switches from the list view to the trade view: hides the eight goods buttons, shows all
        /// eleven trade elements and sets the trade background. It sets no text, so the calling
        /// trade mode method must fill icon, figures and description first.
        /// </summary>
        private static void HideStoreListAndShowTradeContent()
        {
            coconutButton.Hide();
            beefButton.Hide();
            fruitsButton.Hide();
            rumButton.Hide();
            cannonballsButton.Hide();
            bricksButton.Hide();
            weaponsButton.Hide();
            tobaccoButton.Hide();

            sellButton.Show();
            buyButton.Show();
            backButton.Show();
            tradeIcon.Show();
            priceText.Show();
            inStockText.Show();
            cargoText.Show();
            priceNum.Show();
            inStockNum.Show();
            cargoNum.Show();
            description.Show();
            // The only place the trade background is set; GoBackToStore and Hide each set the list
            // background back.
            windowImage.AssetName = "Sprites/interface/windowsBg/storeTrade";
        }
        /// <summary>
        /// Shows only the eight goods buttons. Unlike GoBackToStore it neither hides trade elements
        /// nor changes the background, so it relies on the closed state left by the constructor or
        /// Hide, where all of those are already hidden and the background is the list one.
        /// </summary>
        private static void ShowStoreList()
        {
            coconutButton.Show();
            rumButton.Show();
            fruitsButton.Show();
            tobaccoButton.Show();
            cannonballsButton.Show();
            beefButton.Show();
            bricksButton.Show();
            weaponsButton.Show();
        }

        /// <summary>
        /// Closes the window from either view: unsubscribes from updates, clears both flags, hides
        /// the close button, background and every list and trade element, and restores the list
        /// background so the next Show starts in the list view. tradeState and the element texts
        /// are kept.
        /// </summary>
        public static void Hide()
        {
            // Counterpart of RegisterEvents in Show; after this the close button is no longer
            // polled.
            KillEvents();
            MainDatabase.InterfaceStatus.windowStoreActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();

            coconutButton.Hide();
            tobaccoButton.Hide();
            beefButton.Hide();
            weaponsButton.Hide();
            fruitsButton.Hide();
            cannonballsButton.Hide();
            bricksButton.Hide();
            sellButton.Hide();
            buyButton.Hide();
            backButton.Hide();
            rumButton.Hide();
            tradeIcon.Hide();
            priceText.Hide();
            inStockText.Hide();
            cargoText.Hide();
            priceNum.Hide();
            inStockNum.Hide();
            cargoNum.Hide();
            description.Hide();
            // Resetting here covers closing straight from the trade view, which never passes
            // through GoBackToStore.
            windowImage.AssetName = "Sprites/interface/windowsBg/store";
        }
        /// <summary>
        /// Opens the window in the list view. Each call adds one subscription and only Hide removes
        /// one, so the handler runs once per update while Show and Hide alternate.
        /// </summary>
        public static void Show()
        {
            RegisterEvents();
            MainDatabase.InterfaceStatus.windowStoreActive = true;
            // Set true here and cleared by Hide, so these two flags follow whether the window is
            // open.
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();
            // Only the list view is shown; trade elements stay hidden from the constructor or
            // Hide, and the background is already the list one.
            ShowStoreList();
        }
    }
}
