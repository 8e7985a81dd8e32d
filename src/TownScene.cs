/*
 * Runs the colony town screen with one set of static sprites that is reused for every town. A
 * public ChangeSceneTo call records that the player is in a colony, starts a fade and subscribes a
 * handler that checks on each game update whether the fade has finished. When it has, the handler
 * points the shared sprites at that town's images and coordinates, refreshes town data unless a
 * KeepInfo variant was used, and shows the scene. While the scene is shown, Update is subscribed
 * to Engine.GameUpdated; on each tick it animates the waves, lifts the click block once the mouse
 * button is up, and handles hover tooltips and clicks that open building windows or leave for the
 * world map. Hide unsubscribes Update and sets the freeze flag, which ShowContent clears again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using OpenSea.Constants;

namespace OpenSea
{
    class TownScene
    {
        /// <summary>
        /// One instance of each sprite serves every town; the Set methods for each town swap asset
        /// names and positions instead of creating new sprites.
        /// </summary>
        static Sprite townBg;
        static AnimatedSprite nationFlag1;
        static AnimatedSprite nationFlag2;
        static Sprite waves;

        /// <summary>
        /// The seven buildings other than decoration each have a tooltip and a window in
        /// SplashBoxAndEntry.
        /// </summary>
        static Sprite bank;
        static Sprite church;
        static Sprite cityHall;
        static Sprite decoration;
        static Sprite prison;
        static Sprite shipyard;
        static Sprite store;
        static Sprite tavern;
        /// <summary>
        /// A single tooltip box is shared by all buildings; SplashBoxAndEntry moves it and swaps
        /// its image for whichever hovered building it handles last in a tick.
        /// </summary>
        static Sprite splashBox;

        /// <summary>
        /// While true, SplashBoxAndEntry does nothing. Hide and the logbook and relations Show
        /// methods set it; ShowContent and those windows' Hide methods clear it.
        /// </summary>
        static bool freezeSubinterface;

        /// <summary>
        /// Tooltip anchors for the current town. The SplashBoxes methods for each town copy them
        /// from constants, so the hover code needs no per-town branch.
        /// </summary>
        static int bankSplashBoxX;
        static int bankSplashBoxY;

        static int churchSplashBoxX;
        static int churchSplashBoxY;

        static int cityHallSplashBoxX;
        static int cityHallSplashBoxY;

        static int prisonSplashBoxX;
        static int prisonSplashBoxY;

        static int shipyardSplashBoxX;
        static int shipyardSplashBoxY;

        static int storeSplashBoxX;
        static int storeSplashBoxY;

        static int tavernSplashBoxX;
        static int tavernSplashBoxY;

        /// <summary>
        /// waveTimer adds up elapsed time until it passes waveInterval; each time it does, the wave
        /// moves one step.
        /// </summary>
        static float waveTimer;
        static float waveInterval;

        /// <summary>
        /// Blocks building hover and clicks just as freezeSubinterface does, but SetAccess clears
        /// it on its own once the left mouse button is up.
        /// </summary>
        static bool noAccess;

        /// <summary>
        /// The wave strip's current Y, which Waves keeps swinging between 500 and 530.
        /// </summary>
        static short waveHeight;

        /// <summary>
        /// Public so the window classes can freeze and unfreeze the town's hover and clicks while
        /// they are open.
        /// </summary>
        public static bool FreezeSubinterface
        {
            get { return TownScene.freezeSubinterface; }
            set { TownScene.freezeSubinterface = value; }

        }

        public static bool NoAccess
        {
            get { return TownScene.noAccess; }
            set { TownScene.noAccess = value; }
        }

        /// <summary>
        /// Creates all sprites once and ends hidden and frozen, so no town appears until a
        /// ChangeSceneTo method runs. Hide's KillEvents removes a handler that was never added,
        /// which C# treats as a no-op.
        /// </summary>
        static TownScene()
        {
            townBg = new Sprite(0.11f);
            bank = new Sprite(0.1f);
            church = new Sprite(0.1f);
            cityHall = new Sprite(0.1f);
            decoration = new Sprite(0.1f);
            prison = new Sprite(0.1f);
            shipyard = new Sprite(0.1f);
            store = new Sprite(0.1f);
            tavern = new Sprite(0.1f);
            // The flags are animated and take a folder of frames through AnimationFolderName
            // instead of a single asset.
            nationFlag1 = new AnimatedSprite(0.09f, 1);
            nationFlag2 = new AnimatedSprite(0.09f, 1);
            waves = new Sprite(0.1f);
            splashBox = new Sprite(0.07f);
            noAccess = false;

            // Hide does not touch the tooltip, so the tooltip is hidden separately here.
            splashBox.Hide();
            waveTimer = 0.0f;            
            waveInterval = 19.0f;
            freezeSubinterface = false;
            // Starting at the top endpoint makes the first wave step choose the Ebb direction.
            waveHeight = 500;

            Hide();
        }

        /// <summary>
        /// Subscriptions are added and removed with fresh delegate instances; this works because
        /// delegates to the same static method compare equal.
        /// </summary>
        static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(Update);
        }

        static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(Update);
        }

        /// <summary>
        /// Moves the wave strip one unit each time the timer passes the interval, so its speed
        /// depends on how much time each update adds.
        /// </summary>
        static void Waves()
        {
            // With 16.7 added per update, the timer passes 19 on every second update. A full sweep
            // from 500 to 530 is then 30 steps, or about 60 updates.
            waveTimer += ContentConsts.gameTimeMilliseconds;

            if (waveTimer > waveInterval)
            {
                #region Wave height
                // Direction changes only at the endpoints. At 500 the state becomes Ebb and Y
                // grows; at 530 it becomes Flood and Y shrinks. Any value in between keeps the
                // current direction.
                if (waveHeight == 500)
                    MainDatabase.Waves.santoDomingoBeach = (byte)Constants.Waves.Ebb;
                else if (waveHeight == 530)
                    MainDatabase.Waves.santoDomingoBeach = (byte)Constants.Waves.Flood;
                #endregion
                #region Wave inclination
                // The direction lives in MainDatabase.Waves.santoDomingoBeach, and both towns read
                // and write that same field.
                switch (MainDatabase.Waves.santoDomingoBeach)
                {
                    case (byte)Constants.Waves.Flood:
                        waveHeight--;
                        waves.Y = waveHeight;
                        break;
                    case (byte)Constants.Waves.Ebb:
                        waveHeight++;
                        waves.Y = waveHeight;
                        break;
                }
                #endregion

                // Resetting to zero drops any time past the interval instead of carrying it over,
                // so the wave moves at most once per update.
                waveTimer = 0.0f;

            }//wave
        }

        /// <summary>
        /// Full entry: after the fade it reloads Santo Domingo's sprites, tooltip anchors and
        /// store, tavern and church data, then shows the scene.
        /// </summary>
        public static void ChangeSceneToSantoDomingo()
        {
            MainDatabase.InterfaceStatus.placement = (byte)Placements.InColony;
            FadeScene.Fade();
            // The handler runs on each game update until FadeScene.Faded is true, then removes
            // itself, so the scene swap happens behind the finished fade.
            Engine.GameUpdated += new Engine.DelegateGameUpdated(SantoDomingoFadeWait);
        }

        /// <summary>
        /// Same entry, except that after the fade only the base switch runs. Sprite assets,
        /// positions, tooltip anchors and town data keep what an earlier full entry set, so the
        /// shared sprites must already hold Santo Domingo's setup.
        /// </summary>
        public static void ChangeSceneToSantoDomingoButKeepInfo()
        {
            MainDatabase.InterfaceStatus.placement = (byte)Placements.InColony;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(SantoDomingoFadeWaitKeepInfo);
        }

        static void SantoDomingoFadeWait()
        {
            // Setup runs before SantoDomingoChangeBase so the sprites already carry the new images
            // and positions when ShowContent makes them visible.
            if (FadeScene.Faded)
            {
                SetSantoDomingoObjects();
                SetSantoDomingoSplashBoxes();
                UpdateSantoDomingoInfo();
                SantoDomingoChangeBase();
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(SantoDomingoFadeWait);
            }
        }

        /// <summary>
        /// Waits for the fade like SantoDomingoFadeWait but skips the asset, anchor and data steps.
        /// </summary>
        static void SantoDomingoFadeWaitKeepInfo()
        {
            if (FadeScene.Faded)
            {
                SantoDomingoChangeBase();
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(SantoDomingoFadeWaitKeepInfo);
            }
        }

        /// <summary>
        /// Final step shared by both entry paths: it selects the colony, switches the interface to
        /// town mode, sets the name badge and shows this scene while hiding the others.
        /// </summary>
        static void SantoDomingoChangeBase()
        {
            MainDatabase.currentColony = 0;//0 - Santo Domingo
            GameInterface.ChangeToTownMode();
            GameInterface.locationNameBadge.AssetName = "Sprites/interface/names/Santo_Domingo";
            GameInterface.locationNameBadge.Show();
            
            // ShowContent also subscribes Update, so hover, clicks and waves start on the next
            // update.
            ShowContent();
            WorldMapScene.Hide();
            MainMenuScene.Hide();        
        }

        /// <summary>
        /// Points each shared sprite at Santo Domingo's images and fixed building coordinates.
        /// </summary>
        static void SetSantoDomingoObjects()
        {
            #region Picture assets
            townBg.AssetName = "Sprites/scenes/santoDomingo";
            bank.AssetName = "Sprites/scenes/colonyObjects/buildings/bank1";
            church.AssetName = "Sprites/scenes/colonyObjects/buildings/church1";
            cityHall.AssetName = "Sprites/scenes/colonyObjects/buildings/cityHall1";
            decoration.AssetName = "Sprites/scenes/colonyObjects/buildings/decoration1";
            prison.AssetName = "Sprites/scenes/colonyObjects/buildings/prison1";
            shipyard.AssetName = "Sprites/scenes/colonyObjects/buildings/shipyard1";
            store.AssetName = "Sprites/scenes/colonyObjects/buildings/store1";
            tavern.AssetName = "Sprites/scenes/colonyObjects/buildings/tavern1";
            nationFlag1.AnimationFolderName = "Sprites/scenes/colonyObjects/spanishFlag/";
            nationFlag2.AnimationFolderName = "Sprites/scenes/colonyObjects/spanishFlag/";
            waves.AssetName = "Textures/wave";
            #endregion

            #region Positions
            bank.X = BuildingCoordinates.SantoDomingo.santoDomingoBankX;
            bank.Y = BuildingCoordinates.SantoDomingo.santoDomingoBankY;

            church.X = BuildingCoordinates.SantoDomingo.santoDomingoChurchX;
            church.Y = BuildingCoordinates.SantoDomingo.santoDomingoChurchY;

            cityHall.X = BuildingCoordinates.SantoDomingo.santoDomingoCityHallX;
            cityHall.Y = BuildingCoordinates.SantoDomingo.santoDomingoCityHallY;

            decoration.X = BuildingCoordinates.SantoDomingo.santoDomingoDecorationX;
            decoration.Y = BuildingCoordinates.SantoDomingo.santoDomingoDecorationY;

            prison.X = BuildingCoordinates.SantoDomingo.santoDomingoPrisonX;
            prison.Y = BuildingCoordinates.SantoDomingo.santoDomingoPrisonY;

            shipyard.X = BuildingCoordinates.SantoDomingo.santoDomingoShipyardX;
            shipyard.Y = BuildingCoordinates.SantoDomingo.santoDomingoShipyardY;

            store.X = BuildingCoordinates.SantoDomingo.santoDomingoStoreX;
            store.Y = BuildingCoordinates.SantoDomingo.santoDomingoStoreY;

            tavern.X = BuildingCoordinates.SantoDomingo.santoDomingoTavernX;
            tavern.Y = BuildingCoordinates.SantoDomingo.santoDomingoTavernY;

            nationFlag1.X = BuildingCoordinates.SantoDomingo.santoDomingoFlag1X;
            nationFlag1.Y = BuildingCoordinates.SantoDomingo.santoDomingoFlag1Y;

            nationFlag2.X = BuildingCoordinates.SantoDomingo.santoDomingoFlag2X;
            nationFlag2.Y = BuildingCoordinates.SantoDomingo.santoDomingoFlag2Y;

            // The wave strip starts at 500, the top endpoint used by Waves; waveHeight itself is
            // not reset here.
            waves.X = -5;
            waves.Y = 500;
            #endregion
        }

        static void SetSantoDomingoSplashBoxes()
        {
            bankSplashBoxX = SplashBoxes.SantoDomingo.santoDomingoBankSplashBoxX;
            bankSplashBoxY = SplashBoxes.SantoDomingo.santoDomingoBankSplashBoxY;

            churchSplashBoxX = SplashBoxes.SantoDomingo.santoDomingoChurchSplashBoxX;
            churchSplashBoxY = SplashBoxes.SantoDomingo.santoDomingoChurchSplashBoxY;

            cityHallSplashBoxX = SplashBoxes.SantoDomingo.santoDomingoCityHallSplashBoxX;
            cityHallSplashBoxY = SplashBoxes.SantoDomingo.santoDomingoCityHallSplashBoxY;

            shipyardSplashBoxX = SplashBoxes.SantoDomingo.santoDomingoShipyardSplashBoxX;
            shipyardSplashBoxY = SplashBoxes.SantoDomingo.santoDomingoShipyardSplashBoxY;

            storeSplashBoxX = SplashBoxes.SantoDomingo.santoDomingoStoreSplashBoxX;
            storeSplashBoxY = SplashBoxes.SantoDomingo.santoDomingoStoreSplashBoxY;

            tavernSplashBoxX = SplashBoxes.SantoDomingo.santoDomingoTavernSplashBoxX;
            tavernSplashBoxY = SplashBoxes.SantoDomingo.santoDomingoTavernSplashBoxY;

            prisonSplashBoxX = SplashBoxes.SantoDomingo.santoDomingoPrisonSplashBoxX;
            prisonSplashBoxY = SplashBoxes.SantoDomingo.santoDomingoPrisonSplashBoxY;
        }

        /// <summary>
        /// Only the full entry path runs this; the KeepInfo path leaves store, tavern and church
        /// state as they were.
        /// </summary>
        static void UpdateSantoDomingoInfo()
        {
             MainDatabase.Stores.SantoDomingoStore.Update();
             MainDatabase.Taverns.Update();
             WindowChurch.ResumePray();
        }

        /// <summary>
        /// Follows the same flow as the Santo Domingo methods, with colony index 1 and Port Royal's
        /// assets and coordinates.
        /// </summary>
        public static void ChangeSceneToPortRoyal()
        {
            MainDatabase.InterfaceStatus.placement = (byte)Placements.InColony;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(PortRoyalFadeWait);
        }

        public static void ChangeSceneToPortRoyalButKeepInfo()
        {
            MainDatabase.InterfaceStatus.placement = (byte)Placements.InColony;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(PortRoyalFadeWaitKeepInfo);
        }

        /// <summary>
        /// Waits for the fade, then rebuilds Port Royal's sprites, anchors and data before the base
        /// switch, and finally unsubscribes itself.
        /// </summary>
        static void PortRoyalFadeWait()
        {
            if (FadeScene.Faded)
            {
                SetPortRoyalObjects();
                SetPortRoyalSplashBoxes();
                UpdatePortRoyalInfo();
                PortRoyalChangeBase();
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(PortRoyalFadeWait);
            }
        }

        /// <summary>
        /// The KeepInfo wait for Port Royal runs only the base switch, so Port Royal's sprites must
        /// already have been set up earlier.
        /// </summary>
        static void PortRoyalFadeWaitKeepInfo()
        {
            if (FadeScene.Faded)
            {           
                PortRoyalChangeBase();
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(PortRoyalFadeWaitKeepInfo);
            }
        }

        static void PortRoyalChangeBase()
        {
            MainDatabase.currentColony = 1;//1 - Port Royal
            GameInterface.ChangeToTownMode();
            GameInterface.locationNameBadge.AssetName = "Sprites/interface/names/portRoyalBadge";
            GameInterface.locationNameBadge.Show();

            ShowContent();
            MainMenuScene.Hide();
            WorldMapScene.Hide();
        }

        /// <summary>
        /// Swaps in Port Royal's images and coordinates; the decoration image is the same one Santo
        /// Domingo uses.
        /// </summary>
        static void SetPortRoyalObjects()
        {
            #region Picture assets
            townBg.AssetName = "Sprites/scenes/portRoyal";
            bank.AssetName = "Sprites/scenes/colonyObjects/buildings/bank2";
            church.AssetName = "Sprites/scenes/colonyObjects/buildings/church2";
            cityHall.AssetName = "Sprites/scenes/colonyObjects/buildings/cityHall2";
            decoration.AssetName = "Sprites/scenes/colonyObjects/buildings/decoration1";
            prison.AssetName = "Sprites/scenes/colonyObjects/buildings/prison2";
            shipyard.AssetName = "Sprites/scenes/colonyObjects/buildings/shipyard2";
            store.AssetName = "Sprites/scenes/colonyObjects/buildings/store2";
            tavern.AssetName = "Sprites/scenes/colonyObjects/buildings/tavern2";
            nationFlag1.AnimationFolderName = "Sprites/scenes/colonyObjects/englishFlag/";
            nationFlag2.AnimationFolderName = "Sprites/scenes/colonyObjects/englishFlag/";
            waves.AssetName = "Textures/wave2";
            #endregion

            #region Positions
            bank.X = BuildingCoordinates.PortRoyal.portRoyalBankX;
            bank.Y = BuildingCoordinates.PortRoyal.portRoyalBankY;

            church.X = BuildingCoordinates.PortRoyal.portRoyalChurchX;
            church.Y = BuildingCoordinates.PortRoyal.portRoyalChurchY;

            cityHall.X = BuildingCoordinates.PortRoyal.portRoyalCityHallX;
            cityHall.Y = BuildingCoordinates.PortRoyal.portRoyalCityHallY;

            decoration.X = BuildingCoordinates.PortRoyal.portRoyalDecorationX;
            decoration.Y = BuildingCoordinates.PortRoyal.portRoyalDecorationY;

            prison.X = BuildingCoordinates.PortRoyal.portRoyalPrisonX;
            prison.Y = BuildingCoordinates.PortRoyal.portRoyalPrisonY;

            shipyard.X = BuildingCoordinates.PortRoyal.portRoyalShipyardX;
            shipyard.Y = BuildingCoordinates.PortRoyal.portRoyalShipyardY;

            store.X = BuildingCoordinates.PortRoyal.portRoyalStoreX;
            store.Y = BuildingCoordinates.PortRoyal.portRoyalStoreY;

            tavern.X = BuildingCoordinates.PortRoyal.portRoyalTavernX;
            tavern.Y = BuildingCoordinates.PortRoyal.portRoyalTavernY;

            nationFlag1.X = BuildingCoordinates.PortRoyal.portRoyalFlag1X;
            nationFlag1.Y = BuildingCoordinates.PortRoyal.portRoyalFlag1Y;

            nationFlag2.X = BuildingCoordinates.PortRoyal.portRoyalFlag2X;
            nationFlag2.Y = BuildingCoordinates.PortRoyal.portRoyalFlag2Y;

            waves.X = -5;
            waves.Y = 500;
            #endregion
        }

        static void SetPortRoyalSplashBoxes()
        {
            bankSplashBoxX = SplashBoxes.PortRoyal.portRoyalBankSplashBoxX;
            bankSplashBoxY = SplashBoxes.PortRoyal.portRoyalBankSplashBoxY;

            churchSplashBoxX = SplashBoxes.PortRoyal.portRoyalChurchSplashBoxX;
            churchSplashBoxY = SplashBoxes.PortRoyal.portRoyalChurchSplashBoxY;

            cityHallSplashBoxX = SplashBoxes.PortRoyal.portRoyalCityHallSplashBoxX;
            cityHallSplashBoxY = SplashBoxes.PortRoyal.portRoyalCityHallSplashBoxY;

            shipyardSplashBoxX = SplashBoxes.PortRoyal.portRoyalShipyardSplashBoxX;
            shipyardSplashBoxY = SplashBoxes.PortRoyal.portRoyalShipyardSplashBoxY;

            storeSplashBoxX = SplashBoxes.PortRoyal.portRoyalStoreSplashBoxX;
            storeSplashBoxY = SplashBoxes.PortRoyal.portRoyalStoreSplashBoxY;

            tavernSplashBoxX = SplashBoxes.PortRoyal.portRoyalTavernSplashBoxX;
            tavernSplashBoxY = SplashBoxes.PortRoyal.portRoyalTavernSplashBoxY;

            prisonSplashBoxX = SplashBoxes.PortRoyal.portRoyalPrisonSplashBoxX;
            prisonSplashBoxY = SplashBoxes.PortRoyal.portRoyalPrisonSplashBoxY;
        }

        /// <summary>
        /// Refreshes Port Royal's store along with the shared taverns and church state on a full
        /// entry.
        /// </summary>
        static void UpdatePortRoyalInfo()
        {
            MainDatabase.Stores.PortRoyalStore.Update();
            MainDatabase.Taverns.Update();
            WindowChurch.ResumePray();
        }

        /// <summary>
        /// noAccess is set from outside through NoAccess and cleared here only on an update where
        /// the left button is up. While the button stays held after the flag is set, building hover
        /// and clicks stay blocked.
        /// </summary>
        static void SetAccess()
        {
            if (Mouse.GetState().LeftButton == ButtonState.Released)
                noAccess = false;
        }

        /// <summary>
        /// Tests each building with the same pattern. On hover, it moves and retextures the shared
        /// tooltip and shows it if hidden. On click, it opens that building's window unless its
        /// active flag says the window is already open, and hides the tooltip.
        /// </summary>
        static void SplashBoxAndEntry()
        {
            // Nothing here runs while a window has frozen the scene or a click block is pending.
            if (!(freezeSubinterface || noAccess))
            {
                if (bank.MouseOver())
                {//bank
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/bank";
                    splashBox.X = bankSplashBoxX;
                    splashBox.Y = bankSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    // The active flag prevents a second Show while the bank window is already
                    // open.
                    if (bank.OnClick() && !MainDatabase.InterfaceStatus.windowBankActive)
                    {
                        WindowBank.Show();
                        splashBox.Hide();
                    }
                }//bank

                if (church.MouseOver())
                {//church
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/church";
                    splashBox.X = churchSplashBoxX;
                    splashBox.Y = churchSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    if (church.OnClick() && !MainDatabase.InterfaceStatus.windowChurchActive)
                    {
                        WindowChurch.Show();
                        splashBox.Hide();
                    }
                }//church

                if (cityHall.MouseOver())
                {//cityHall
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/hall";
                    splashBox.X = cityHallSplashBoxX;
                    splashBox.Y = cityHallSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    if (cityHall.OnClick() && !MainDatabase.InterfaceStatus.windowGovernorActive)
                    {
                        WindowGovernor.Show();
                        splashBox.Hide();
                    }
                }//cityHall

                if (shipyard.MouseOver())
                {//shipyard
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/shipyard";
                    splashBox.X = shipyardSplashBoxX;
                    splashBox.Y = shipyardSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    if (shipyard.OnClick() && !MainDatabase.InterfaceStatus.windowShipyardActive)
                    {
                        WindowShipyard.Show();
                        splashBox.Hide();
                    }
                }//shipyard

                if (store.MouseOver())
                {//store
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/store";
                    splashBox.X = storeSplashBoxX;
                    splashBox.Y = storeSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    if (store.OnClick() && !MainDatabase.InterfaceStatus.windowStoreActive)
                    {
                        WindowStore.Show();
                        splashBox.Hide();
                    }
                }//store

                if (tavern.MouseOver())
                {//tavern
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/tavern";
                    splashBox.X = tavernSplashBoxX;
                    splashBox.Y = tavernSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    if (tavern.OnClick() && !MainDatabase.InterfaceStatus.windowTavernActive)
                    {
                        WindowTavern.Show();
                        splashBox.Hide();
                    }
                }//tavern

                // Prison is checked last, so its tooltip image and position win when its area
                // overlaps another building's.
                if (prison.MouseOver())
                {//prison
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/prison";
                    splashBox.X = prisonSplashBoxX;
                    splashBox.Y = prisonSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    if (prison.OnClick() && !MainDatabase.InterfaceStatus.windowPrisonActive)
                    {
                        WindowPrison.Show();
                        splashBox.Hide();
                    }
                }//prison

                // Clicking the wave strip leaves the town for the world map.
                if (waves.OnClick() && !freezeSubinterface)
                    WorldMapScene.ChangeSceneToWorldMap();


                // The decoration sprite is never tested, so it has no tooltip; when none of the
                // seven buildings is hovered, the tooltip is hidden.
                if (!church.MouseOver() && !prison.MouseOver() && !tavern.MouseOver() && !store.MouseOver() && !shipyard.MouseOver() && !bank.MouseOver() && !cityHall.MouseOver())
                if (splashBox.Visible)
                    splashBox.Hide();
            }
        }

        /// <summary>
        /// Runs once per game update while the town is shown. SetAccess comes before
        /// SplashBoxAndEntry so that a released button unblocks input in the same update.
        /// </summary>
        static void Update()
        {
            Waves();
            SetAccess();
            SplashBoxAndEntry();
        }

        /// <summary>
        /// Subscribes Update and shows every scene sprite except the tooltip, then unfreezes hover
        /// and clicks. Each call adds one subscription of Update, and each Hide removes one.
        /// </summary>
        public static void ShowContent()
        {
            RegisterEvents();

            bank.Show();
            church.Show();
            cityHall.Show();
            decoration.Show();
            prison.Show();
            shipyard.Show();
            store.Show();
            tavern.Show();
            nationFlag1.Show();
            nationFlag2.Show();
            waves.Show();
            townBg.Show();
            freezeSubinterface = false;
        }

        /// <summary>
        /// Unsubscribes Update and hides every scene sprite except the tooltip, leaving the scene
        /// frozen; the static constructor also calls this to start hidden.
        /// </summary>
        public static void Hide()
        {
            KillEvents();

            townBg.Hide();
            bank.Hide();
            church.Hide();
            cityHall.Hide();
            decoration.Hide();
            prison.Hide();
            shipyard.Hide();
            store.Hide();
            tavern.Hide();
            nationFlag1.Hide();
            nationFlag2.Hide();
            waves.Hide();
            freezeSubinterface = true;
        }

    }
}
