/*
 * Runs a cargo window that slides up from below, stays until its close button is clicked, then
 * slides back down. OpenAnimated sets the mode to Opening and calls Show, which hooks
 * UpdateContent into Engine.GameUpdated, fills the eight quantity labels from
 * MainDatabase.CargoGoods and shows every part. Each update then moves windowMode from Opening to
 * Static to Disappearing, and finally to Closed through Hide. DrawContent keeps the close button
 * and labels pinned to the moving background. Label texts are filled only in Show, so they stay
 * fixed while the window is open.
 */
using Microsoft.Xna.Framework;

namespace OpenSea
{
    static class WindowCargo
    {
        static Sprite windowImage;
        static Button closeButton;

        /// <summary>
        /// Holds a Constants.WindowModes value cast to byte; UpdateContent reads it every update to
        /// choose the animation step.
        /// </summary>
        static byte windowMode;

        static StringSprite rumQuantity;
        static StringSprite tobaccoQuantity;
        static StringSprite beefQuantity;
        static StringSprite coconutQuantity;

        static StringSprite bricksQuantity;
        static StringSprite fruitsQuantity;
        static StringSprite boardingWeaponsQuantity;
        static StringSprite cannonWeaponsQuantity;

        /// <summary>
        /// Every part is created hidden and the mode starts as Closed, so nothing appears until
        /// Show or OpenAnimated runs.
        /// </summary>
        static WindowCargo()
        {
            windowMode = (byte)Constants.WindowModes.Closed;
            windowImage = new Sprite(Constants.InterfaceConsts.windowX, Constants.InterfaceConsts.windowY, "Sprites/interface/windowsBg/cargo", 0.07f);
            windowImage.Hide();
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, 5);
            closeButton.Hide();

            // Labels start at X 0 and the window's Y; DrawContent gives them their real positions
            // at the end of Show.
            rumQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.rumQuantity.ToString()+" kg", 
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            rumQuantity.Hide();
            tobaccoQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.tobaccoQuantity.ToString() + " kg",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            tobaccoQuantity.Hide();
            beefQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.beefQuantity.ToString() + " kg",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            beefQuantity.Hide();
            coconutQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.coconutQuantity.ToString() + " kg",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            coconutQuantity.Hide();

            bricksQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.bricksQuantity.ToString() + " kg",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            bricksQuantity.Hide();
            fruitsQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.fruitsQuantity.ToString() + " kg",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            fruitsQuantity.Hide();
            boardingWeaponsQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.weaponsQuantity.ToString() + " kg",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            boardingWeaponsQuantity.Hide();
            cannonWeaponsQuantity = new StringSprite(0, windowImage.Y, MainDatabase.CargoGoods.cannonballsQuantity.ToString() + " kg",
                Constants.ContentConsts.theContentManager.Load<Microsoft.Xna.Framework.Graphics.SpriteFont>("Fonts/Font2"),
                Constants.InterfaceConsts.colorInfo_1);
            cannonWeaponsQuantity.Hide();
        }

        public static void RegisterEvents()
        {
            // Show calls this on every open and Hide calls KillEvents, so each open is paired with
            // one removal.
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }
        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }
        private static void UpdateContent()
        {
            // In the Closed mode nothing happens, and clicks on the close button are ignored.
            if (windowMode != (byte)Constants.WindowModes.Closed)
            {
                switch (windowMode)
                {
                    case (byte)Constants.WindowModes.Opening:
                        // The window rises windowSpeed pixels per update and is not snapped to
                        // windowMinY, so it can end up to windowSpeed - 1 pixels past it.
                        windowImage.Y -= Constants.InterfaceConsts.windowSpeed;
                        if (windowImage.Y <= Constants.InterfaceConsts.windowMinY)
                        {
                            windowMode = (byte)Constants.WindowModes.Static;
                        }
                        DrawContent();
                        break;
                    case (byte)Constants.WindowModes.Disappearing:
                        windowImage.Y += Constants.InterfaceConsts.windowSpeed;
                        // Once the window is fully below the screen, Hide unhooks UpdateContent
                        // and parks it at gameHeight. DrawContent below still repositions the now
                        // hidden parts one last time.
                        if (windowImage.Y > Constants.ContentConsts.gameHeight)
                        {
                            Hide();
                            windowMode = (byte)Constants.WindowModes.Closed;
                        }
                        DrawContent();
                        break;
                    case (byte)Constants.WindowModes.Static:
                        // Clicks count only in Static, so the button does nothing while the window
                        // is sliding.
                        if (closeButton.OnClick == true)
                        {
                            windowMode = (byte)Constants.WindowModes.Disappearing;
                        }
                        DrawContent();
                        break;
                }
            }
        }
        private static void DrawContent()
        {
            // Only the close button's Y follows the window; its X stays at the 630 given in the
            // constructor.
            closeButton.ButtonImage.Y = windowImage.Y + Constants.InterfaceConsts.closeButtonY;

            // Each label is centred on the point 37 pixels right of its slot. With a slot X of 100
            // and a text 50 pixels wide, X = windowX + 100 + 37 - 25.
            rumQuantity.X = windowImage.X + Constants.InterfaceConsts.rumX + 37 - (int)rumQuantity.Font.MeasureString(rumQuantity.Text).X/2;
            rumQuantity.Y = Constants.InterfaceConsts.rumY + windowImage.Y;
            tobaccoQuantity.X = windowImage.X + Constants.InterfaceConsts.tobaccoX + 37 - (int)tobaccoQuantity.Font.MeasureString(tobaccoQuantity.Text).X / 2;
            tobaccoQuantity.Y = Constants.InterfaceConsts.tobaccoY + windowImage.Y;
            beefQuantity.X = windowImage.X + Constants.InterfaceConsts.beefX + 37 - (int)beefQuantity.Font.MeasureString(beefQuantity.Text).X / 2;
            beefQuantity.Y = Constants.InterfaceConsts.beefY + windowImage.Y;
            coconutQuantity.X = windowImage.X + Constants.InterfaceConsts.coconutX + 37 - (int)coconutQuantity.Font.MeasureString(coconutQuantity.Text).X / 2;
            coconutQuantity.Y = Constants.InterfaceConsts.coconutY + windowImage.Y;

            bricksQuantity.X = windowImage.X + Constants.InterfaceConsts.bricksX + 37 - (int)bricksQuantity.Font.MeasureString(bricksQuantity.Text).X / 2;
            bricksQuantity.Y = Constants.InterfaceConsts.bricksY + windowImage.Y;
            fruitsQuantity.X = windowImage.X + Constants.InterfaceConsts.fruitsX + 37 - (int)fruitsQuantity.Font.MeasureString(fruitsQuantity.Text).X / 2;
            fruitsQuantity.Y = Constants.InterfaceConsts.fruitsY + windowImage.Y;
            cannonWeaponsQuantity.X = windowImage.X + Constants.InterfaceConsts.cannonX + 37 - (int)cannonWeaponsQuantity.Font.MeasureString(cannonWeaponsQuantity.Text).X / 2;
            cannonWeaponsQuantity.Y = Constants.InterfaceConsts.cannonY + windowImage.Y;
            boardingWeaponsQuantity.X = windowImage.X + Constants.InterfaceConsts.weaponsX + 37 - (int)boardingWeaponsQuantity.Font.MeasureString(boardingWeaponsQuantity.Text).X / 2;
            boardingWeaponsQuantity.Y = Constants.InterfaceConsts.weaponsY + windowImage.Y;
        }
        /// <summary>
        /// The slide starts from the window's current Y. Hide leaves this at gameHeight, while on
        /// the first open it is still windowY from the constructor.
        /// </summary>
        public static void OpenAnimated()
        {
            windowMode = (byte)Constants.WindowModes.Opening;
            Show();
        }
        /// <summary>
        /// Calling Show on its own keeps windowMode as it was, and while that is Closed,
        /// UpdateContent ignores the close button. Cargo is recalculated before RefreshData reads
        /// CargoGoods. DrawContent runs last, so the labels are positioned at once. The
        /// windowCargoActive and FreezeSubinterface flags set here are cleared in Hide.
        /// </summary>
        public static void Show()
        {
            RegisterEvents();
            MainDatabase.PlayerShip.CalculateCurrentCargo();
            RefreshData();
            MainDatabase.InterfaceStatus.windowCargoActive = true;
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();

            rumQuantity.Show();
            tobaccoQuantity.Show();
            beefQuantity.Show();
            coconutQuantity.Show();
            bricksQuantity.Show();
            fruitsQuantity.Show();
            boardingWeaponsQuantity.Show();
            cannonWeaponsQuantity.Show();

            DrawContent();
        }
        /// <summary>
        /// Also resets the window to Y = gameHeight and the mode to Closed, so the next
        /// OpenAnimated slides in from below the screen.
        /// </summary>
        public static void Hide()
        {
            KillEvents();
            MainDatabase.InterfaceStatus.windowCargoActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();

            rumQuantity.Hide();
            tobaccoQuantity.Hide();
            beefQuantity.Hide();
            coconutQuantity.Hide();
            bricksQuantity.Hide();
            fruitsQuantity.Hide();
            boardingWeaponsQuantity.Hide();
            cannonWeaponsQuantity.Hide();

            windowImage.Y = Constants.ContentConsts.gameHeight;
            windowMode = (byte)Constants.WindowModes.Closed;
        }
        /// <summary>
        /// Texts use the same "N kg" form as the constructor. The boarding label reads
        /// weaponsQuantity and the cannon label reads cannonballsQuantity.
        /// </summary>
        private static void RefreshData()
        {
            rumQuantity.Text = MainDatabase.CargoGoods.rumQuantity.ToString() + " kg";
            tobaccoQuantity.Text = MainDatabase.CargoGoods.tobaccoQuantity.ToString() + " kg";
            beefQuantity.Text = MainDatabase.CargoGoods.beefQuantity.ToString() + " kg";
            coconutQuantity.Text = MainDatabase.CargoGoods.coconutQuantity.ToString() + " kg";
            bricksQuantity.Text = MainDatabase.CargoGoods.bricksQuantity.ToString() + " kg";
            fruitsQuantity.Text = MainDatabase.CargoGoods.fruitsQuantity.ToString() + " kg";
            boardingWeaponsQuantity.Text = MainDatabase.CargoGoods.weaponsQuantity.ToString() + " kg";
            cannonWeaponsQuantity.Text = MainDatabase.CargoGoods.cannonballsQuantity.ToString() + " kg";
        }
    }
}
