/*
 * Shows the player's ship statistics in a window that slides up from the bottom, waits for its
 * close button, and slides back down. windowMode holds the state, moving from Closed to Opening to
 * Static to Disappearing and back to Closed. OpenAnimated shows the elements and subscribes
 * UpdateContent to Engine.GameUpdated. On each update windowImage moves and DrawContent places
 * every other element relative to it, so they move as one. Hide unsubscribes, clears the interface
 * flags and parks the window at the bottom edge for the next opening.
 */
namespace OpenSea
{
    using Microsoft.Xna.Framework.Graphics;
    using OpenSea.Constants;

    internal static class WindowShip
    {
        /// <summary>
        /// Text elements start at X 0 with the window's Y. DrawContent gives them their real
        /// positions, and RefreshData rebuilds their texts whenever the window is shown.
        /// </summary>
        static WindowShip()
        {
            windowMode = (byte)WindowModes.Closed;

            windowImage = new Sprite(InterfaceConsts.windowX, InterfaceConsts.windowY, "Sprites/interface/windowsBg/ship", 0.07f);
            windowImage.Hide();

            // Only the close button's Y follows the window; its X stays at 630.
            closeButton = new Button("Sprites/interface/buttons/window/x", "Sprites/interface/buttons/window/x", 630, 230, 5);
            closeButton.Hide();

            crew = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.currentCrew.ToString() + " / " + MainDatabase.PlayerShip.maxCrew.ToString(), ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            crew.Hide();

            health = new StringSprite(0, windowImage.Y, PlayerShip.Health.ToString() + " / " + MainDatabase.PlayerShip.maxHealth.ToString(), ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            health.Hide();

            cargo = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.currentCargo.ToString() + " / "  + MainDatabase.PlayerShip.maxCargo.ToString(), ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            cargo.Hide();

            cannons = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.cannonsPower.ToString(), ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            cannons.Hide();

            crewText = new StringSprite(0, windowImage.Y, "Crew", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            crewText.Hide();

            healthText = new StringSprite(0, windowImage.Y, "Health", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            healthText.Hide();

            cargoText = new StringSprite(0, windowImage.Y, "Cargo", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            cargoText.Hide();

            cannonsText = new StringSprite(0, windowImage.Y, "Cannons power", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            cannonsText.Hide();

            shipType = new StringSprite(0, windowImage.Y, MainDatabase.PlayerShip.shipType, ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_1);
            shipType.Hide();

            shipIcon = new Sprite(0, windowImage.Y, "Sprites/interface/ships/billander", 0.06f);
            shipIcon.Hide();
        }

        private static Sprite windowImage;

        private static Button closeButton;

        /// <summary>
        /// Holds WindowModes values as a byte. It starts Closed, so UpdateContent does nothing
        /// until OpenAnimated runs.
        /// </summary>
        private static byte windowMode;

        /// <summary>
        /// Each call adds one more subscription, so Show must not run again before Hide. Two
        /// subscriptions would run UpdateContent twice per update and move the window twice as
        /// fast.
        /// </summary>
        public static void RegisterEvents()
        {
            Engine.GameUpdated += UpdateContent;
        }

        /// <summary>
        /// Removing a handler that is not attached leaves the event unchanged, so Hide can run on a
        /// closed window.
        /// </summary>
        public static void KillEvents()
        {
            Engine.GameUpdated -= UpdateContent;
        }

        private static StringSprite crew, health, cargo, cannons;

        private static StringSprite crewText, healthText, cargoText, cannonsText;

        private static StringSprite shipType;

        private static Sprite shipIcon;

        private static void UpdateContent()
        {
            // In the Closed state nothing happens, not even repositioning.
            if (windowMode != (byte)WindowModes.Closed)
            {
                switch (windowMode)
                {
                    case (byte)WindowModes.Opening:
                        // Screen Y grows downward, so subtracting moves the window up. The value
                        // is not clamped: with Y at 105, a speed of 10 and a minimum of 100, the
                        // window stops at 95.
                        windowImage.Y -= InterfaceConsts.windowSpeed;
                        if (windowImage.Y <= InterfaceConsts.windowMinY)
                        {
                            windowMode = (byte)WindowModes.Static;
                        }

                        DrawContent();
                        break;

                    case (byte)WindowModes.Disappearing:
                        windowImage.Y += InterfaceConsts.windowSpeed;
                        // The test is strictly greater, so the window must pass the screen height
                        // before Hide runs. Hide also sets Closed.
                        if (windowImage.Y > ContentConsts.gameHeight)
                        {
                            Hide();
                            windowMode = (byte)WindowModes.Closed;
                        }

                        DrawContent();
                        break;

                    case (byte)WindowModes.Static:
                        // The close button is read only in Static, so clicks during either slide
                        // have no effect.
                        if (closeButton.OnClick == true)
                        {
                            windowMode = (byte)WindowModes.Disappearing;
                        }

                        DrawContent();
                        break;

                    default: break;
                }
            }
        }

        /// <summary>
        /// Keeps the layout fixed relative to windowImage, which is why it runs after every move.
        /// </summary>
        private static void DrawContent()
        {
            closeButton.ButtonImage.Y = windowImage.Y + InterfaceConsts.closeButtonY;

            // Centers each value on a column at infoShipX + 30 from the window's left edge by
            // subtracting half the measured text width. For example, a 60-pixel-wide text starts
            // at windowImage.X + infoShipX.
            crew.X = windowImage.X + InterfaceConsts.infoShipX + 30 - (int)crew.Font.MeasureString(crew.Text).X / 2;
            crew.Y = windowImage.Y + InterfaceConsts.crewY;

            health.X = windowImage.X + InterfaceConsts.infoShipX + 30 - (int)health.Font.MeasureString(health.Text).X / 2;
            health.Y = windowImage.Y + InterfaceConsts.healthY;
            
            cargo.X = windowImage.X + InterfaceConsts.infoShipX + 30 - (int)cargo.Font.MeasureString(cargo.Text).X / 2;
            cargo.Y = windowImage.Y + InterfaceConsts.cargoY;
            
            cannons.X = windowImage.X + InterfaceConsts.infoShipX + 30 - (int)cannons.Font.MeasureString(cannons.Text).X / 2;
            cannons.Y = windowImage.Y + InterfaceConsts.cannonsY;


            // Labels are left-aligned at namesShipX and share each row's Y with their value.
            crewText.X = windowImage.X + InterfaceConsts.namesShipX;
            crewText.Y = windowImage.Y + InterfaceConsts.crewY;

            healthText.X = windowImage.X + InterfaceConsts.namesShipX;
            healthText.Y = windowImage.Y + InterfaceConsts.healthY;

            cargoText.X = windowImage.X + InterfaceConsts.namesShipX;
            cargoText.Y = windowImage.Y + InterfaceConsts.cargoY;

            cannonsText.X = windowImage.X + InterfaceConsts.namesShipX;
            cannonsText.Y = windowImage.Y + InterfaceConsts.cannonsY;
            
            // The ship name is centered 125 pixels from the window's left edge and 280 below its
            // top; the icon sits at 75, 158.
            shipType.X = windowImage.X + 50 + 75 - (int)shipType.Font.MeasureString(shipType.Text).X / 2;
            shipType.Y = windowImage.Y + 280; 
            
            shipIcon.X = windowImage.X + 75;
            shipIcon.Y = windowImage.Y + 158;
        }

        public static void OpenAnimated()
        {
            // The mode is set before Show, so the first update already slides the window.
            windowMode = (byte)WindowModes.Opening;
            Show();
        }

        /// <summary>
        /// Private; callers open the window through OpenAnimated, which sets a mode for
        /// UpdateContent first.
        /// </summary>
        private static void Show()
        {
            RegisterEvents();
            MainDatabase.PlayerShip.CalculateCurrentCargo();
            RefreshData();

            // Both flags stay set until Hide clears them.
            MainDatabase.InterfaceStatus.windowShipActive = true;
            TownScene.FreezeSubinterface = true;
            
            closeButton.Show();
            windowImage.Show();

            crew.Show();
            health.Show();
            cargo.Show();
            cannons.Show();

            crewText.Show();
            healthText.Show();
            cargoText.Show();
            cannonsText.Show();

            shipType.Show();
            shipIcon.Show();

            // Places everything once now, so a frame drawn before the next update already shows
            // the layout in position.
            DrawContent();
        }

        public static void Hide()
        {
            KillEvents();
            MainDatabase.InterfaceStatus.windowShipActive = false;
            TownScene.FreezeSubinterface = false;
            
            closeButton.Hide();
            windowImage.Hide();

            crewText.Hide();
            healthText.Hide();
            cargoText.Hide();
            cannonsText.Hide();

            crew.Hide();
            health.Hide();
            cargo.Hide();
            cannons.Hide();

            shipType.Hide();
            shipIcon.Hide();

            // Parks the window at the bottom edge, where the next Opening starts.
            windowImage.Y = ContentConsts.gameHeight;

            windowMode = (byte)WindowModes.Closed;
        }

        /// <summary>
        /// Recomputes cargo itself, so it can be called while the window is open without going
        /// through Show. The icon asset is the same fixed path on every call.
        /// </summary>
        public static void RefreshData()
        {
            MainDatabase.PlayerShip.CalculateCurrentCargo();
            crew.Text = MainDatabase.PlayerShip.currentCrew.ToString() + " / " + MainDatabase.PlayerShip.maxCrew.ToString();
            health.Text = PlayerShip.Health.ToString() + " / " + MainDatabase.PlayerShip.maxHealth.ToString();
            cargo.Text = MainDatabase.PlayerShip.currentCargo.ToString() + " / " + MainDatabase.PlayerShip.maxCargo.ToString();
            cannons.Text = MainDatabase.PlayerShip.cannonsPower.ToString();
            shipType.Text = MainDatabase.PlayerShip.shipType;
            shipIcon.AssetName = "Sprites/interface/ships/billander";
        }

        
    }
}
