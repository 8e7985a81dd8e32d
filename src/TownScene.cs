using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using OpenSea.Constants;

namespace OpenSea
{
    /// <summary>
    /// Static scene shared by every colony: one set of sprites is re-pointed at a colony's assets
    /// and positions when the scene changes, rather than one object per town.
    /// </summary>
    class TownScene
    {
        static Sprite townBg;
        static AnimatedSprite nationFlag1;
        static AnimatedSprite nationFlag2;
        static Sprite waves;

        static Sprite bank;
        static Sprite church;
        static Sprite cityHall;
        static Sprite decoration;
        static Sprite prison;
        static Sprite shipyard;
        static Sprite store;
        static Sprite tavern;
        /// <summary>
        /// Single hover caption reused for all buildings; each hover moves it and swaps its asset.
        /// </summary>
        static Sprite splashBox;

        /// <summary>
        /// True while a window sits over the town or the scene is hidden; blocks hover captions,
        /// building clicks and sailing.
        /// </summary>
        static bool freezeSubinterface;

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

        static float waveTimer;
        static float waveInterval;

        /// <summary>
        /// Set elsewhere; cleared only once the left button is released, so a press that began
        /// outside the town cannot act as a click here.
        /// </summary>
        static bool noAccess;

        /// <summary>
        /// Wave sprite Y; it moves one pixel per step between 500 and 530.
        /// </summary>
        static short waveHeight;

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
        /// Every sprite starts hidden and the update handler starts unregistered; nothing shows
        /// until a ChangeSceneTo method runs.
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
            nationFlag1 = new AnimatedSprite(0.09f, 1);
            nationFlag2 = new AnimatedSprite(0.09f, 1);
            waves = new Sprite(0.1f);
            splashBox = new Sprite(0.07f);
            // Smaller depth values draw in front: captions at 0.07 sit over flags at 0.09,
            // buildings and waves at 0.1 and the background at 0.11.
            noAccess = false;

            splashBox.Hide();
            waveTimer = 0.0f;            
            // Milliseconds between wave steps: a full 30-pixel sweep takes about 30 x 19 = 570 ms
            // one way.
            waveInterval = 19.0f;
            freezeSubinterface = false;
            waveHeight = 500;

            Hide();
        }

        /// <summary>
        /// Uses += with no guard, so calling ShowContent twice without Hide in between adds Update
        /// twice and runs it twice per frame.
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
        /// Runs every frame. Once the timer passes the interval the wave moves one pixel and the
        /// timer restarts at zero, so any time beyond the interval is dropped.
        /// </summary>
        static void Waves()
        {
            waveTimer += ContentConsts.gameTimeMilliseconds;

            if (waveTimer > waveInterval)
            {
                #region Wave height
                // Direction flips only when the height is exactly 500 or 530. Set waveHeight only
                // inside that range, or it will never reach an end and flip.
                if (waveHeight == 500)
                    MainDatabase.Waves.santoDomingoBeach = 1;
                else if (waveHeight == 530)
                    MainDatabase.Waves.santoDomingoBeach = 0;
                #endregion
                #region Wave inclination
                switch (MainDatabase.Waves.santoDomingoBeach)
                {
                    case 0:
                        waveHeight--;
                        waves.Y = waveHeight;
                        break;
                    case 1:
                        waveHeight++;
                        waves.Y = waveHeight;
                        break;
                }
                #endregion

                waveTimer = 0.0f;

            }//wave
        }

        /// <summary>
        /// Starts a fade and waits for it to finish. The handler unhooks itself, so this runs once
        /// per call.
        /// </summary>
        public static void ChangeSceneToSantoDomingo()
        {
            MainDatabase.InterfaceStatus.placement = 0;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(SantoDomingoFadeWait);
        }

        /// <summary>
        /// Same path, but keeps the loaded sprites, caption spots and store/tavern data. Use it
        /// only when this colony is already set up.
        /// </summary>
        public static void ChangeSceneToSantoDomingoButKeepInfo()
        {
            MainDatabase.InterfaceStatus.placement = 0;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(SantoDomingoFadeWaitKeepInfo);
        }

        /// <summary>
        /// Checked every frame until the fade ends. Assets, caption spots and data are loaded
        /// before ShowContent, so the scene never shows old positions.
        /// </summary>
        static void SantoDomingoFadeWait()
        {
            if (FadeScene.Faded)
            {
                SetSantoDomingoObjects();
                SetSantoDomingoSplashBoxes();
                UpdateSantoDomingoInfo();
                SantoDomingoChangeBase();
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(SantoDomingoFadeWait);
            }
        }

        static void SantoDomingoFadeWaitKeepInfo()
        {
            if (FadeScene.Faded)
            {
                SantoDomingoChangeBase();
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(SantoDomingoFadeWaitKeepInfo);
            }
        }

        /// <summary>
        /// currentColony is also set by Port Royal, as 1; the two values must stay different.
        /// </summary>
        static void SantoDomingoChangeBase()
        {
            MainDatabase.currentColony = 0;//0 - Santo Domingo
            GameInterface.ChangeToTownMode();
            GameInterface.locationNameBadge.AssetName = "Sprites/interface/names/Santo_Domingo";
            GameInterface.locationNameBadge.Show();
            
            ShowContent();
            WorldMapScene.Hide();
            MainMenuScene.Hide();        
        }

        /// <summary>
        /// Only Y is ever set on waves, and Waves() moves it from 500.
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
            bank.X = 530;
            bank.Y = 145;

            church.X = 325;
            church.Y = 225;

            cityHall.X = 591;
            cityHall.Y = 217;

            decoration.X = 545;
            decoration.Y = 353;

            prison.X = 210;
            prison.Y = 210;

            shipyard.X = 250;
            shipyard.Y = 450;

            store.X = 330;
            store.Y = 365;

            tavern.X = 460;
            tavern.Y = 390;

            nationFlag1.X = 635;
            nationFlag1.Y = 218;

            nationFlag2.X = 695;
            nationFlag2.Y = 315;

            waves.X = -5;
            waves.Y = 500;
            #endregion
        }

        /// <summary>
        /// Each caption corner is fixed by hand to its building's art; moving a building here needs
        /// its caption moved too.
        /// </summary>
        static void SetSantoDomingoSplashBoxes()
        {
            bankSplashBoxX = 529;
            bankSplashBoxY = 180;

            churchSplashBoxX = 330;
            churchSplashBoxY = 170;

            cityHallSplashBoxX = 609;
            cityHallSplashBoxY = 187;

            shipyardSplashBoxX = 220;
            shipyardSplashBoxY = 400;

            storeSplashBoxX = 310;
            storeSplashBoxY = 330;

            tavernSplashBoxX = 447;
            tavernSplashBoxY = 334;

            prisonSplashBoxX = 180;
            prisonSplashBoxY = 150;
        }

        /// <summary>
        /// Refreshes this colony's store, the taverns and prayer state, but only on the full scene
        /// change and not on the keep-info path.
        /// </summary>
        static void UpdateSantoDomingoInfo()
        {
             MainDatabase.Stores.SantoDomingoStore.Update();
             MainDatabase.Taverns.Update();
             WindowChurch.ResumePray();
        }

        public static void ChangeSceneToPortRoyal()
        {
            MainDatabase.InterfaceStatus.placement = 0;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(PortRoyalFadeWait);
        }

        public static void ChangeSceneToPortRoyalButKeepInfo()
        {
            MainDatabase.InterfaceStatus.placement = 0;
            FadeScene.Fade();
            Engine.GameUpdated += new Engine.DelegateGameUpdated(PortRoyalFadeWaitKeepInfo);
        }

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
            bank.X = 690;
            bank.Y = 274;

            church.X = 245;
            church.Y = 170;

            cityHall.X = 377;
            cityHall.Y = 200;

            decoration.X = 420;
            decoration.Y = 435;

            prison.X = 74;
            prison.Y = 313;

            shipyard.X = 250;
            shipyard.Y = 450;

            store.X = 550;
            store.Y = 378;

            tavern.X = 230;
            tavern.Y = 280;

            nationFlag1.X = 372;
            nationFlag1.Y = 238;

            nationFlag2.X = 482;
            nationFlag2.Y = 273;

            waves.X = -5;
            waves.Y = 500;
            #endregion
        }

        static void SetPortRoyalSplashBoxes()
        {
            bankSplashBoxX = 700;
            bankSplashBoxY = 325;

            churchSplashBoxX = 235;
            churchSplashBoxY = 130;

            cityHallSplashBoxX = 425;
            cityHallSplashBoxY = 165;

            shipyardSplashBoxX = 240;
            shipyardSplashBoxY = 415;

            storeSplashBoxX = 545;
            storeSplashBoxY = 350;

            tavernSplashBoxX = 253;
            tavernSplashBoxY = 360;

            prisonSplashBoxX = 50;
            prisonSplashBoxY = 278;
        }

        static void UpdatePortRoyalInfo()
        {
            MainDatabase.Stores.PortRoyalStore.Update();
            MainDatabase.Taverns.Update();
            WindowChurch.ResumePray();
        }

        /// <summary>
        /// Runs before SplashBoxAndEntry in Update, so the release is seen in the same frame.
        /// </summary>
        static void SetAccess()
        {
            if (Mouse.GetState().LeftButton == ButtonState.Released)
                noAccess = false;
        }

        /// <summary>
        /// Each building block checks on its own. If sprites overlap, the last one checked (prison)
        /// decides the caption, and one click could open more than one window.
        /// </summary>
        static void SplashBoxAndEntry()
        {
            if (!(freezeSubinterface || noAccess))
            {
                if (bank.MouseOver())
                {//bank
                    splashBox.AssetName = "Sprites/scenes/colonyObjects/subinterface/bank";
                    splashBox.X = bankSplashBoxX;
                    splashBox.Y = bankSplashBoxY;
                    if (!splashBox.Visible && !freezeSubinterface)
                        splashBox.Show();

                    // The active flag stops the window being opened again while it is already up.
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

                if (waves.OnClick() && !freezeSubinterface)
                    WorldMapScene.ChangeSceneToWorldMap();


                // Hides the caption only when no building is under the pointer; otherwise the
                // caption stays on whatever building was last set.
                if (!church.MouseOver() && !prison.MouseOver() && !tavern.MouseOver() && !store.MouseOver() && !shipyard.MouseOver() && !bank.MouseOver() && !cityHall.MouseOver())
                if (splashBox.Visible)
                    splashBox.Hide();
            }
        }

        /// <summary>
        /// Handler order matters: waves, then the access reset, then hover and click.
        /// </summary>
        static void Update()
        {
            Waves();
            SetAccess();
            SplashBoxAndEntry();
        }

        /// <summary>
        /// Also clears the freeze flag, so a town entered from the map accepts input at once.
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
        /// Sets the freeze flag as well as unhooking Update, so stray calls cannot open windows
        /// while the town is off screen.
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
