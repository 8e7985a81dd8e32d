/*
 * Drives the main menu scene: the constructor builds the backdrop, lighthouse and its water
 * reflection, logo, cloud and three buttons, most of them hidden. ChangeSceneToMainMenuFirst shows
 * the menu with the new-game button. ChangeSceneToMainMenu instead fades out, waits for the fade,
 * hides the town and world map and shows the menu with the resume button. While the menu is shown,
 * Update moves the cloud right each tick; Hide stops that, puts the cloud back at 540 and brings
 * back the game HUD.
 */
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
     
    class MainMenuScene
    {
        static Button startGameButton, quitGameButton, resumeGameButton;

        static Sprite mainMenuBg, lighthouse,cloud,logo;
        static WaterSprite lighthouseReflection;

        /// <summary>
        /// Kept as a float so the 0.02 steps in Update add up; at that rate the cloud moves one
        /// pixel every 50 ticks.
        /// </summary>
        static float cloudX;
        static bool lockButtons;
        public static bool LockButtons
        {
            get { return MainMenuScene.lockButtons; }
            set { MainMenuScene.lockButtons = value; }
        }

        static MainMenuScene()
        {
            lighthouseReflection = new WaterSprite(0, 540, "MainMenu/lh2", (byte)Constants.WaterSpriteDraws.ImmediateSorting);

            mainMenuBg = new Sprite(0, 0, "MainMenu/bg", 0.11f);
            mainMenuBg.Hide();

            lighthouse = new Sprite(410, 70, "MainMenu/lh", 0.09f);
            lighthouse.Hide();

            cloudX = 540;
            
            logo = new Sprite(50, 50, "MainMenu/logo", 0.1f);
            logo.Hide();

            lockButtons = false;

            cloud = new Sprite((int)cloudX, 180, "MainMenu/cloud", 0.1f, (byte)Constants.Draws.StaticScale2D);
            cloud.Hide();

            // The new-game and resume buttons share (70, 260), and each entry path shows only one
            // of them.
            startGameButton = new Button("Sprites/interface/buttons/mainMenu/newGame", "Sprites/interface/buttons/mainMenu/newGame", 70, 260, 54);
            startGameButton.Hide();

            resumeGameButton = new Button("Sprites/interface/buttons/mainMenu/resumeGame", "Sprites/interface/buttons/mainMenu/resumeGame", 70, 260, 55);
            resumeGameButton.Hide();
                        
            quitGameButton = new Button("Sprites/interface/buttons/mainMenu/quit", "Sprites/interface/buttons/mainMenu/quit", 70, 370, 56);
            quitGameButton.Hide();
        }
        static void RegisterEvents()
        {
            Engine.GameUpdated += Update;
        }
        static void KillEvents()
        {
            Engine.GameUpdated -= Update;
        }
        public static void Hide()
        {
            mainMenuBg.Hide();
            lighthouse.Hide();
            lighthouseReflection.Hide();
            startGameButton.Hide();
            resumeGameButton.Hide();
            cloud.Hide();
            logo.Hide();
            quitGameButton.Hide();

            // Resetting here means the next menu visit starts the cloud from its original place.
            cloudX = 540;
            cloud.Xfloat = cloudX;

            KillEvents();
            GameInterface.Show();
        }
        public static void ChangeSceneToMainMenuFirst()
        {
            startGameButton.Show();
            quitGameButton.Show();
            lighthouse.Show();
            logo.Show();
            lighthouseReflection.Show();
            cloud.Show();
            mainMenuBg.Show();

            RegisterEvents();
        }
        public static void ChangeSceneToMainMenu()
        {
            FadeScene.Fade();

            // The scene switch is deferred: WaitForFade polls on each update until the fade has
            // finished.
            Engine.GameUpdated += WaitForFade;
            
        }
        static void WaitForFade()
        {
            if (FadeScene.Faded)
            {
                TownScene.Hide();
                WorldMapScene.Hide();

                lockButtons = false;
                resumeGameButton.Show();
                quitGameButton.Show();
                lighthouse.Show();
                logo.Show();
                lighthouseReflection.Show();
                cloud.Show();
                mainMenuBg.Show();

                RegisterEvents();
                GameInterface.Hide();
                // Unhooks itself so the switch happens once per ChangeSceneToMainMenu call.
                Engine.GameUpdated -= WaitForFade;
            }
        }

        static void Update()
        {
            cloudX += 0.02f;
            cloud.Xfloat = cloudX;
        }
    }
    
}
