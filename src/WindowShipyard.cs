/*
 * Drives the shipyard window, which has two views on one background sprite. The main view shows
 * the ship's health, the repair cost and four ship icons; the trade view shows one ship type's
 * stats, price and buy controls. The static constructor builds every control hidden, placed
 * relative to windowImage. Show subscribes UpdateContent, freezes the town subinterface, prices
 * the repair and opens the main view. The four *TradeMode methods fill the stats and switch to the
 * trade view, BuyShip, RepairShip and BackToShipyard act on button clicks, and Hide undoes Show
 * and hides both views.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using OpenSea.Constants;

namespace OpenSea
{
    /// <summary>
    /// For description, see names of datamembers. 
    /// </summary>
    static class WindowShipyard
    {
        /// <summary>
        /// windowImage is the background, whose asset is swapped between the main and trade
        /// backgrounds; shipBigIcon is the large ship picture used in the trade view.
        /// </summary>
        private static Sprite windowImage, shipBigIcon;
        private static Button closeButton, repair, barque, caravel, fleut, galleon, 
            buyShip, buyShipPassive, goBack;
        private static StringSprite shipHealth, repairCost, maxCargo, cannonsPower, maxCrew, maxHealth, 
            accelerationRate, maxSpeed, shipType, shipPrice, fleutName, galleonName, caravelName,
            barqueName;
        /// <summary>
        /// repairCostSum is priced in Show and zeroed by a repair or a purchase. shipPriceSum is
        /// the price of the type last shown in the trade view, and it is what BuyShip charges.
        /// </summary>
        private static int repairCostSum, shipPriceSum;
        /// <summary>
        /// A ShipyardStates value cast to byte, set by the *TradeMode methods and read by BuyShip
        /// to choose which ship to give the player.
        /// </summary>
        private static byte tradeState;
        /// <summary>
        /// Create the window's controls.
        /// </summary>                                                
        static WindowShipyard()
        {            
            windowImage = new Sprite(250, 180, 
                "Sprites/interface/windowsBg/shipyard", 0.08f);
            windowImage.Hide();
            // The close button is placed at fixed screen coordinates, while most other controls
            // are offset from windowImage.
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x",
                630, 230, 5);
            closeButton.Hide();
            // These labels start empty; ShowShipyard or the *TradeMode methods fill in their text
            // before showing them.
            shipHealth = new StringSprite(windowImage.X + 115, windowImage.Y + 290, "", 
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), 
                InterfaceConsts.colorInfo_2);
            shipHealth.Hide();
            repairCost = new StringSprite(windowImage.X + 115, windowImage.Y + 320, "", 
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), 
                InterfaceConsts.colorInfo_2);
            repairCost.Hide();
            shipType = new StringSprite(windowImage.X + 230, windowImage.Y + 170, "", 
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), 
                InterfaceConsts.colorInfo_2);
            shipType.Hide();
            cannonsPower = new StringSprite(windowImage.X + 230, windowImage.Y + 190, "",
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            cannonsPower.Hide();
            maxCrew = new StringSprite(windowImage.X + 230, windowImage.Y + 210, "",
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            maxCrew.Hide();
            maxHealth = new StringSprite(windowImage.X + 230, windowImage.Y + 230, "",
                 ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                 InterfaceConsts.colorInfo_2);
            maxHealth.Hide();
            accelerationRate = new StringSprite(windowImage.X + 230, windowImage.Y + 250, "",
                 ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                 InterfaceConsts.colorInfo_2);
            accelerationRate.Hide();
            maxSpeed = new StringSprite(windowImage.X + 230, windowImage.Y + 270, "",
                 ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                 InterfaceConsts.colorInfo_2);
            maxSpeed.Hide();
            maxCargo = new StringSprite(windowImage.X + 230, windowImage.Y + 290, "", 
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            maxCargo.Hide();
            shipPrice = new StringSprite(windowImage.X + 230, windowImage.Y + 310, "",
                ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_2);
            shipPrice.Hide();

            repair = new Button("Sprites/interface/buttons/window/repair",
                "Sprites/interface/buttons/window/repair", 
                windowImage.X + 300, windowImage.Y + 300, 46);
            repair.Hide();
            // Both sums are set again before use: repairCostSum in Show and shipPriceSum in a
            // *TradeMode method.
            repairCostSum = 0;  // no cost
            shipPriceSum = 0;   // no cost
            barque = new Button("Sprites/interface/buttons/window/shipyardIcons/shipIcon",
                "Sprites/interface/buttons/window/shipyardIcons/shipIcon", 
                windowImage.X + 50, windowImage.Y + 150, 50);
            barque.Hide();
            caravel = new Button("Sprites/interface/buttons/window/shipyardIcons/shipIcon",
                 "Sprites/interface/buttons/window/shipyardIcons/shipIcon",
                 windowImage.X + 140, windowImage.Y + 150, 49);
            caravel.Hide();
            fleut = new Button("Sprites/interface/buttons/window/shipyardIcons/shipIcon", 
                "Sprites/interface/buttons/window/shipyardIcons/shipIcon", 
                windowImage.X + 230, windowImage.Y + 150, 48);
            fleut.Hide();
            galleon = new Button("Sprites/interface/buttons/window/shipyardIcons/shipIcon",
                "Sprites/interface/buttons/window/shipyardIcons/shipIcon", 
                windowImage.X + 320, windowImage.Y + 150, 47);
            galleon.Hide();
            // buyShipPassive and buyShip share one position; ShowTradeMode shows exactly one of
            // them, the passive one when the purchase is not allowed.
            buyShipPassive = new Button("Sprites/interface/buttons/window/shipyardIcons/buyPassive", 
                "Sprites/interface/buttons/window/shipyardIcons/buyPassive", 
                windowImage.X + 60, windowImage.Y + 310, 52);
            buyShipPassive.Hide();
            buyShip = new Button("Sprites/interface/buttons/window/shipyardIcons/buy", 
                "Sprites/interface/buttons/window/shipyardIcons/buy", 
                windowImage.X + 60, windowImage.Y + 310, 51);
            buyShip.Hide();
            goBack = new Button("Sprites/interface/buttons/window/shipyardIcons/backShipyard",
                 "Sprites/interface/buttons/window/shipyardIcons/backShipyard",
                 windowImage.X + 120, windowImage.Y + 310, 53);
            goBack.Hide();
            shipBigIcon = new Sprite(windowImage.X + 45, windowImage.Y + 145,
                "Sprites/interface/ships/billander", 0.04f);
            shipBigIcon.Hide();

            // Name labels are offset from each icon button's image position, 70 units lower in Y.
            fleutName = new StringSprite(fleut.ButtonImage.X + 25, fleut.ButtonImage.Y + 70,
                "Fleut", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), 
                InterfaceConsts.colorInfo_1);
            fleutName.Hide();
            galleonName = new StringSprite(galleon.ButtonImage.X + 20, galleon.ButtonImage.Y + 70,
                "Galleon", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), 
                InterfaceConsts.colorInfo_1);
            galleonName.Hide();
            caravelName = new StringSprite(caravel.ButtonImage.X + 20, caravel.ButtonImage.Y + 70,
                "Caravel", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"), 
                InterfaceConsts.colorInfo_1);
            caravelName.Hide();
            barqueName = new StringSprite(barque.ButtonImage.X + 20, barque.ButtonImage.Y + 70,
                "Barque", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/Font2"),
                InterfaceConsts.colorInfo_1);
            barqueName.Hide();
        }
        /// <summary>
        /// Register events.
        /// </summary>
        public static void RegisterEvents()
        {
            // UpdateContent is subscribed only while the window is open: Show adds it and Hide
            // removes it.
            Engine.GameUpdated += UpdateContent; 
        }
        /// <summary>
        /// Unregister events.
        /// </summary>
        public static void KillEvents()
        {
            Engine.GameUpdated -= UpdateContent; 
        }
        /// <summary>
        /// Close the window when the close button is clicked.
        /// </summary>
        private static void UpdateContent()
        {
            // A click on the close button runs Hide, which also unsubscribes this handler.
            if (closeButton.OnClick)
                Hide();      
        }
        #region Modes
        /// <summary>
        /// Each *TradeMode method follows the same pattern: record the type in tradeState, copy
        /// that type's stats from ShipTypes into the labels, set the displayed and charged price,
        /// then switch to the trade view. The price text and shipPriceSum are written separately,
        /// so a price change must update both.
        /// </summary>
        public static void GalleonTradeMode()
        {
            tradeState = (byte)ShipyardStates.Galleon;
            shipBigIcon.AssetName = "Sprites/interface/ships/shipBigIcon";
            shipType.Text = ShipTypes.Galleon.name;
            cannonsPower.Text = "Cannons power: " + ShipTypes.Galleon.cannonsPower;
            accelerationRate.Text = "Acceleration: " + ShipTypes.Galleon.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + ShipTypes.Galleon.maxCargo;
            maxCrew.Text = "Max crew: " + ShipTypes.Galleon.maxCrew;
            maxHealth.Text = "Max health: " + ShipTypes.Galleon.maxHealth;
            maxSpeed.Text = "Max speed: " + ShipTypes.Galleon.maxSpeed;
            shipPrice.Text = "Price: 10000";
            shipPriceSum = 10000;
            ShowTradeMode();
        }
        public static void CaravelTradeMode()
        {
            tradeState = (byte)ShipyardStates.Caravel;
            shipBigIcon.AssetName = "Sprites/interface/ships/shipBigIcon";
            shipType.Text = ShipTypes.Caravel.name;
            cannonsPower.Text = "Cannons power: " + ShipTypes.Caravel.cannonsPower;
            accelerationRate.Text = "Acceleration: " + ShipTypes.Caravel.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + ShipTypes.Caravel.maxCargo;
            maxCrew.Text = "Max crew: " + ShipTypes.Caravel.maxCrew;
            maxHealth.Text = "Max health: " + ShipTypes.Caravel.maxHealth;
            maxSpeed.Text = "Max speed: " + ShipTypes.Caravel.maxSpeed;
            shipPrice.Text = "Price: 400";
            shipPriceSum = 400;
            ShowTradeMode();
        }
        public static void FleutTradeMode()
        {
            tradeState = (byte)ShipyardStates.Fleut;
            shipBigIcon.AssetName = "Sprites/interface/ships/shipBigIcon";
            shipType.Text = ShipTypes.Fleut.name;
            cannonsPower.Text = "Cannons power: " + ShipTypes.Fleut.cannonsPower;
            accelerationRate.Text = "Acceleration: " + ShipTypes.Fleut.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + ShipTypes.Fleut.maxCargo;
            maxCrew.Text = "Max crew: " + ShipTypes.Fleut.maxCrew;
            maxHealth.Text = "Max health: " + ShipTypes.Fleut.maxHealth;
            maxSpeed.Text = "Max speed: " + ShipTypes.Fleut.maxSpeed;
            shipPrice.Text = "Price: 300";
            shipPriceSum = 300;
            ShowTradeMode();
        }
        public static void BarqueTradeMode()
        {
            tradeState = (byte)ShipyardStates.Barque;
            shipBigIcon.AssetName = "Sprites/interface/ships/shipBigIcon";
            shipType.Text = ShipTypes.Barque.name;
            cannonsPower.Text = "Cannons power: " + ShipTypes.Barque.cannonsPower;
            accelerationRate.Text = "Acceleration: " + ShipTypes.Barque.accelerationRate;
            maxCargo.Text = "Cargo capacity: " + ShipTypes.Barque.maxCargo;
            maxCrew.Text = "Max crew: " + ShipTypes.Barque.maxCrew;
            maxHealth.Text = "Max health: " + ShipTypes.Barque.maxHealth;
            maxSpeed.Text = "Max speed: " + ShipTypes.Barque.maxSpeed;
            shipPrice.Text = "Price: 200";
            shipPriceSum = 200;
            ShowTradeMode();
        }
        /// <summary>
        /// Switches to the trade view by swapping the background asset instead of showing a second
        /// sprite, while HideMain clears the main controls.
        /// </summary>
        private static void ShowTradeMode()
        {
            windowImage.AssetName = "Sprites/interface/windowsBg/shipyardTrade";
            shipBigIcon.Show();
            shipType.Show();
            cannonsPower.Show();
            accelerationRate.Show();
            maxCargo.Show();
            maxCrew.Show();
            maxHealth.Show();
            maxSpeed.Show();
            shipPrice.Show();
            HideMain();
            goBack.Show();
            // Buying is blocked when the price exceeds the balance, or when the player's ship type
            // already matches the displayed type name. For example, with a balance of 350, a Fleut
            // at 300 leaves 50, so buy is active unless the player already has a Fleut. A Galleon
            // at 10000 would go negative, so the passive button shows.
            if ((MainDatabase.currentBalance - shipPriceSum < 0) || 
                (MainDatabase.PlayerShip.shipType.Equals(shipType.Text) == true))
            {
                buyShip.Hide();
                buyShipPassive.Show();
            }
            else
            {
                buyShip.Show();
                buyShipPassive.Hide();
            }
        }
        #endregion Modes
        #region Called in Button.cs
        /// <summary>
        /// Method initializes new ship object.
        /// </summary>
        public static void BuyShip()
        {
            // Only the four ShipyardStates cases change the ship; shipPriceSum is charged after
            // the switch.
            switch (tradeState)
            {
                case (byte)ShipyardStates.Galleon:
                    MainDatabase.PlayerShip.ChangePlayerShipToGalleon();
                    break;
                case (byte)ShipyardStates.Fleut:
                    MainDatabase.PlayerShip.ChangePlayerShipToFleut();
                    break;
                case (byte)ShipyardStates.Caravel:
                    MainDatabase.PlayerShip.ChangePlayerShipToCaravel();
                    break;
                case (byte)ShipyardStates.Barque:
                    MainDatabase.PlayerShip.ChangePlayerShipToBarque();
                    break;
            }            
            // MoneyStatus.UpdateBalance follows each change to currentBalance, here and in
            // RepairShip.
            MainDatabase.currentBalance -= shipPriceSum;
            MoneyStatus.UpdateBalance();
            // A new ship type can hold fewer crew than the old one, so excess crew is cut to the
            // new maxCrew; for example, 40 crew moving to a ship with maxCrew 25 leaves 25.
            if (MainDatabase.PlayerShip.currentCrew > MainDatabase.PlayerShip.maxCrew)
            {
                MainDatabase.PlayerShip.currentCrew = MainDatabase.PlayerShip.maxCrew;
            }
            // The newly bought ship starts at full health, so there is nothing to repair.
            PlayerShip.Health = MainDatabase.PlayerShip.maxHealth;
            repairCostSum = 0;
            // Re-running ShowTradeMode rechecks the buy button against the reduced balance and the
            // player's current ship type.
            ShowTradeMode();            
        }
        /// <summary>
        /// Show main 'Shipyard' menu
        /// </summary>
        public static void BackToShipyard() 
        {
            // Hides the trade view before rebuilding the main view; ShowShipyard also restores the
            // main background and refreshes the health and cost text.
            HideTrade();
            ShowShipyard();
        }
        /// <summary>
        /// Repair ship
        /// </summary>
        public static void RepairShip() 
        {
            // The cost is zeroed after charging, so a second click in the same visit charges
            // nothing. A balance below the cost repairs nothing.
            if (MainDatabase.currentBalance < repairCostSum)
                return;
            MainDatabase.currentBalance -= repairCostSum;
            MoneyStatus.UpdateBalance();
            repairCostSum = 0;
            PlayerShip.Health = MainDatabase.PlayerShip.maxHealth;
            // Refreshes the main view, so the health label shows the full value and the cost reads
            // 0.
            ShowShipyard();
        }
        #endregion Called in Button.cs
        #region Show and Hide methods.
        /// <summary>
        /// Set visible all datamembers of this class
        /// </summary>
        public static void Show()
        {
            // Show adds UpdateContent each time it runs, and only Hide removes it, so Show and
            // Hide are meant to alternate.
            RegisterEvents();
            MainDatabase.InterfaceStatus.windowShipyardActive = true;
            // Hide sets this flag and windowShipyardActive back to false.
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();
            // Repair costs 2 per missing health point and is priced once per opening; health 70 of
            // maxHealth 100 gives (100 - 70) * 2 = 60, and full health gives 0.
            repairCostSum = (MainDatabase.PlayerShip.maxHealth - PlayerShip.Health) *2;
            ShowShipyard();
        }      
        /// <summary>
        /// Show main 'Shipyard' menu
        /// </summary>
        private static void ShowShipyard()
        {
            // Restores the main background, which ShowTradeMode replaces with the trade
            // background.
            windowImage.AssetName = "Sprites/interface/windowsBg/shipyard";
            // Health is read from the static PlayerShip.Health, while the maximum comes from the
            // MainDatabase.PlayerShip instance; BuyShip and RepairShip update the same pair.
            shipHealth.Text = "Ship's health: " + PlayerShip.Health.ToString() + " / " + 
                MainDatabase.PlayerShip.maxHealth.ToString();
            repairCost.Text = "Repair cost: " + repairCostSum.ToString();
            shipHealth.Show();
            repairCost.Show();
            repair.Show();
            barque.Show();
            caravel.Show();
            fleut.Show();
            galleon.Show();
            fleutName.Show();
            galleonName.Show();
            caravelName.Show();
            barqueName.Show();
        }
        /// <summary>
        /// Hide all datamembers of this class.
        /// </summary>
        public static void Hide()
        {
            // Hides both views, whichever one was showing, so Hide works from either view.
            KillEvents();
            MainDatabase.InterfaceStatus.windowShipyardActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            HideMain();
            HideTrade();
        }          
        /// <summary>
        /// Hide 'trade' - info about ships, which you buy.
        /// </summary>
        private static void HideTrade()
        {
            // Both buy buttons are hidden here, because ShowTradeMode always leaves one of them
            // visible.
            maxCargo.Hide();
            cannonsPower.Hide();
            maxCrew.Hide();
            maxHealth.Hide();
            accelerationRate.Hide();
            maxSpeed.Hide();
            shipType.Hide();
            shipPrice.Hide();
            shipBigIcon.Hide();
            goBack.Hide();
            buyShip.Hide();
            buyShipPassive.Hide();
        }
        /// <summary>
        /// Hide 'main' - ship's health, repair cost, and list of ships.
        /// </summary>
        private static void HideMain()
        {
            shipHealth.Hide();
            repairCost.Hide();
            barque.Hide();
            caravel.Hide();
            fleut.Hide();
            galleon.Hide();
            repair.Hide();
            fleutName.Hide();
            galleonName.Hide();
            caravelName.Hide();
            barqueName.Hide();
        }
        #endregion Show and Hide methods.
    }
}
