/*
 * Builds the in-game heads-up display once, in the static constructor, and afterwards only toggles
 * and repositions it: a navbar image, a location badge, six navbar buttons, a close-map button, a
 * game-over image, a stat image, three progress bars and one message line. Show and Hide switch
 * the navbar set together with the money and date readouts. The three ChangeTo methods swap the
 * navbar art and move the navbar and both readouts to a mode-specific X offset of 0, 100 or 250.
 * The alert methods reuse the single message sprite, so a new alert replaces the current text.
 */
using OpenSea.Constants;

namespace OpenSea
{
    static class GameInterface
    {
        static Sprite navbar, gameOver, stat;
        public static Sprite locationNameBadge;
        static Button cargoButton, relationsButton, logbookButton, shipButton, menuButton, inventoryButton, closeMapButton;

        /// <summary>
        /// The bars are reachable both as public fields and through the properties below; both
        /// routes read and write the same static fields.
        /// </summary>
        public static ProgressBar leftCannonsBar, rightCannonsBar, healthBar;
        static TexturedStringSprite gameMessage;

        public static Button CloseMapButton
        {
            get { return closeMapButton; }
            set { closeMapButton = value; }
        }
        public static Sprite Stat
        {
            get { return GameInterface.stat; }
            set { GameInterface.stat = value; }
        }
        public static ProgressBar LeftCannonsBar
        {
            get { return GameInterface.leftCannonsBar; }
            set { GameInterface.leftCannonsBar = value; }
        }
        public static ProgressBar RightCannonsBar
        {
            get { return GameInterface.rightCannonsBar; }
            set { GameInterface.rightCannonsBar = value; }
        }
        public static ProgressBar HealthBar
        {
            get { return GameInterface.healthBar; }
            set { GameInterface.healthBar = value; }
        }
        /// <summary>
        /// Runs before any member is first used. The images, bars and close-map button start hidden
        /// here, but the six navbar buttons are created without a Hide call.
        /// </summary>
        static GameInterface()
        {
            navbar = new Sprite(0, 0, "Sprites/interface/menu", 0.1f);
            navbar.Hide();


            // The badge starts on the Santo_Domingo art; Show reveals it only when the stored
            // placement is InColony.
            locationNameBadge = new Sprite(InterfaceConsts.nameBadgeX, InterfaceConsts.nameBadgeY, "Sprites/interface/names/Santo_Domingo", 0.09f);
            	locationNameBadge.Hide();

            logbookButton = new Button("Sprites/interface/buttons/navbar/menu_logbook", "Sprites/interface/buttons/navbarActive/menu_logbook", InterfaceConsts.logbookButtonX, InterfaceConsts.logbookButtonY, 2);
            menuButton = new Button("Sprites/interface/buttons/navbar/menu_menu", "Sprites/interface/buttons/navbarActive/menu_menu", InterfaceConsts.menuButtonX, InterfaceConsts.menuButtonY, 4);
            cargoButton = new Button("Sprites/interface/buttons/navbar/menu_cargo", "Sprites/interface/buttons/navbarActive/menu_cargo", InterfaceConsts.cargoButtonX, InterfaceConsts.cargoButtonY, 0);
            relationsButton = new Button("Sprites/interface/buttons/navbar/menu_relations", "Sprites/interface/buttons/navbarActive/menu_relations", InterfaceConsts.relationsButtonX, InterfaceConsts.relationsButtonY, 1);
            shipButton = new Button("Sprites/interface/buttons/navbar/menu_ship", "Sprites/interface/buttons/navbarActive/menu_ship", InterfaceConsts.shipButtonX, InterfaceConsts.shipButtonY, 3);
            inventoryButton = new Button("Sprites/interface/buttons/navbar/menu_inventory", "Sprites/interface/buttons/navbarActive/menu_inventory", InterfaceConsts.inventoryButtonX, InterfaceConsts.inventoryButtonY, 8);
            // Unlike the navbar buttons, this one sits at a fixed (632, 48) and stays hidden until
            // ChangeToSeaMapMode shows it.
            closeMapButton = new Button("Sprites/interface/buttons/navbar/close", "Sprites/interface/buttons/navbarActive/close", 632, 48, 21);


            closeMapButton.Hide();

            gameOver = new Sprite(300, 300, "Sprites/interface/gameOver", 0.04f);
            gameOver.Hide();

            stat = new Sprite(100, 600, "Textures/stat", 0.06f);
            stat.Hide();

            // Both cannon bars share the same end and middle textures and differ only in X (105
            // and 624). The health bar sits between them at 366 with its own texture set, and all
            // three use row 651.
            leftCannonsBar = new ProgressBar("Textures/left1", "Textures/right1", "Textures/middle1", 105, 651);
            rightCannonsBar = new ProgressBar("Textures/left1", "Textures/right1", "Textures/middle1", 624, 651);
            healthBar = new ProgressBar("Textures/left2", "Textures/right2", "Textures/middle2", 366, 651);


            leftCannonsBar.Hide();
            rightCannonsBar.Hide();
            healthBar.Hide();

            // Starts with empty text and unhooked via KillEvents, so nothing runs for it until an
            // alert calls RegisterEvents.
            gameMessage = new TexturedStringSprite(20, 20, "");
            gameMessage.KillEvents();

        }

        /// <summary>
        /// Closes the five navbar windows and the seven building windows; the navbar itself is left
        /// as it is.
        /// </summary>
        public static void HideAllWindows()
        {
            WindowCargo.Hide();
            WindowInventory.Hide();
            WindowLogbook.Hide();
            WindowRelations.Hide();
            WindowShip.Hide();

            WindowBank.Hide();
            WindowChurch.Hide();
            WindowPrison.Hide();
            WindowShipyard.Hide();
            WindowStore.Hide();
            WindowTavern.Hide();
            WindowGovernor.Hide();

        }

        /// <summary>
        /// Hides only the town navbar set and the two readouts; the close-map button, progress
        /// bars, stat and game-over images keep their current visibility.
        /// </summary>
        public static void Hide()
        {
            navbar.Hide();
            locationNameBadge.Hide();
            cargoButton.Hide();
            relationsButton.Hide();
            logbookButton.Hide();
            shipButton.Hide();
            inventoryButton.Hide();
            menuButton.Hide();
            MoneyStatus.Hide();
            DateStatus.Hide();
        }
        public static void Show()
        {
            navbar.Show();
           
            // The badge is tied to being in a colony, so outside one Show keeps it hidden.
            if (MainDatabase.InterfaceStatus.placement == (byte)Placements.InColony)
            {
                locationNameBadge.Show();
            }

            cargoButton.Show();
            relationsButton.Show();
            logbookButton.Show();
            shipButton.Show();
            inventoryButton.Show();
            menuButton.Show();
            MoneyStatus.Show();
            DateStatus.Show();
        }
        public static void ShowGameOver()
        {
            gameOver.Show();
        }
        public static void ChangeToSeaMapMode()
        {
            // Sea-map layout: the six navbar buttons and the badge go away, and the close-map
            // button takes their place.
            navbar.AssetName = "Sprites/interface/menuSail";
            
           
            cargoButton.Hide();
            relationsButton.Hide();
            logbookButton.Hide();
            shipButton.Hide();
            inventoryButton.Hide();
            menuButton.Hide();
            closeMapButton.Show();
            locationNameBadge.Hide();

            // The navbar and both readouts shift by the same 100 pixels; each readout is refreshed
            // after its IndentX changes.
            navbar.X = 100;


            DateStatus.IndentX = 100;
            DateStatus.UpdateDate();
            MoneyStatus.IndentX = 100;
            MoneyStatus.UpdateBalance();
        }
        public static void ChangeToTownMode()
        {
           // Restores the layout undone by ChangeToSeaMapMode, but does not re-show the location
           // badge; that happens only through Show.
           navbar.AssetName = "Sprites/interface/menu";
           


            cargoButton.Show();
            relationsButton.Show();
            logbookButton.Show();
            shipButton.Show();
            inventoryButton.Show();
            menuButton.Show();
            closeMapButton.Hide();

            navbar.X = 0;


            DateStatus.IndentX = 0;
            DateStatus.UpdateDate();
            MoneyStatus.IndentX = 0;
            MoneyStatus.UpdateBalance();
        }
        /// <summary>
        /// Only the navbar art, the close-map button and the shared 250 offset change; button
        /// visibility stays as the previous mode left it.
        /// </summary>
        public static void ChangeToBattleMode()
        {
            navbar.AssetName = "Sprites/interface/menuBattle";
            closeMapButton.Hide();

            navbar.X = 250;

            DateStatus.IndentX = 250;
            DateStatus.UpdateDate();
            MoneyStatus.IndentX = 250;
            MoneyStatus.UpdateBalance();
        }

        /// <summary>
        /// Sets the text, hooks the message back into updates and starts its fade; AlertNewItem
        /// follows the same three steps.
        /// </summary>
        public static void AlertNewEntry()
        {
            gameMessage.Text = "New entry in the logbook";
            gameMessage.RegisterEvents();
            gameMessage.SetToDisappearing();
        }
        public static void AlertNewItem()
        {
            gameMessage.Text = "New item added";
            gameMessage.RegisterEvents();
            gameMessage.SetToDisappearing();
        }
        public static void EnableCloseMapButton()
        {
            // Restores the two different images used in the constructor. DisableCloseMapButton
            // sets both to the same passive image, so the button's look no longer changes between
            // states.
            CloseMapButton.ActiveLoc = "Sprites/interface/buttons/navbarActive/close";
            CloseMapButton.IdleLoc = "Sprites/interface/buttons/navbar/close";
        }

        public static void DisableCloseMapButton()
        {
            CloseMapButton.ActiveLoc = "Sprites/interface/buttons/navbar/closePassive";
            CloseMapButton.IdleLoc = "Sprites/interface/buttons/navbar/closePassive";
        }
    }
}
