/*
 * Shows a sliding relations window with one status text each for Spain, Holland, England and
 * France, built from MainDatabase.Relations when the class is first used. OpenAnimated sets the
 * Opening mode and calls Show, which subscribes UpdateContent to Engine.GameUpdated. On each
 * update the window slides up to windowMinY, waits for the close button, then slides down past
 * gameHeight and hides. DrawContent keeps the close button and the four texts positioned relative
 * to the window, centring each text on its column. While the window is open, the town scene's
 * hover and clicks are frozen.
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
    static class WindowRelations
    {
        static Sprite windowImage;
        static Button closeButton;

        static StringSprite spainStatus;
        static StringSprite hollandStatus;
        static StringSprite englandStatus;
        static StringSprite franceStatus;

        //windowMode:
        //0 - opening
        //1 - steady
        //2 - closing
        //3 - deactive
        static byte windowMode;

        /// <summary>
        /// Creates everything hidden. The texts start at X 0 and the window's Y, and DrawContent
        /// places them once the window is shown.
        /// </summary>
        static WindowRelations()
        {
            windowMode = (byte)WindowModes.Closed;

            windowImage = new Sprite(InterfaceConsts.windowX, InterfaceConsts.windowY, "Sprites/interface/windowsBg/relations", 0.07f);
            windowImage.Hide();

            closeButton = new Button(@"Sprites/interface/buttons/window/x", @"Sprites/interface/buttons/window/x", 630, 230, 5);
            closeButton.Hide();

            #region Status text
            #region spain
            spainStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.Spain, ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_1);
            spainStatus.Hide();
            #endregion

            #region Holland
            hollandStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.Holland, ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_1);
            hollandStatus.Hide();
            #endregion

            #region England
            englandStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.England, ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_1);
            englandStatus.Hide();
            #endregion

            #region France
            franceStatus = new StringSprite(0, windowImage.Y, MainDatabase.Relations.France, ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"),
                InterfaceConsts.colorInfo_1);
            franceStatus.Hide();
            #endregion
            #endregion
        }

        public static void RegisterEvents()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(UpdateContent);
        }

        public static void KillEvents()
        {
            Engine.GameUpdated -= new Engine.DelegateGameUpdated(UpdateContent);
        }

        static void UpdateContent()
        {
            if (windowMode != (byte)WindowModes.Closed)
            {
                switch (windowMode)
                {
                    //opening
                    case (byte)WindowModes.Opening:
                        // Y is not clamped, so the window can stop up to one windowSpeed step past
                        // windowMinY.
                        windowImage.Y -= InterfaceConsts.windowSpeed;
                        if (windowImage.Y <= InterfaceConsts.windowMinY) windowMode = (byte)WindowModes.Static;
                        DrawContent();
                        break;

                    //closing
                    case (byte)WindowModes.Disappearing:
                        // Here Hide runs before the final DrawContent, so that last layout
                        // positions hidden items at the parked Y of gameHeight.
                        windowImage.Y += InterfaceConsts.windowSpeed;
                        if (windowImage.Y > ContentConsts.gameHeight)
                        {
                            Hide();
                            windowMode = (byte)WindowModes.Closed;
                        }
                        DrawContent();
                        break;

                    //steady
                    case (byte)WindowModes.Static:
                        // A click on the close button only starts the slide-out; Hide follows once
                        // the window is off screen.
                        if (closeButton.OnClick) windowMode = (byte)WindowModes.Disappearing;
                        DrawContent();
                        break;
                }
            }
        }

        /// <summary>
        /// Each text's X is the window X plus its column offset plus 33, minus half the text's
        /// measured width, so the text's middle sits 33 to the right of its column offset.
        /// </summary>
        static void DrawContent()
        {
            closeButton.ButtonImage.Y = windowImage.Y + InterfaceConsts.closeButtonY;
            // The cast applies to the measured width before the division. A width of 41.6 becomes
            // 41 and then 20; with a column offset of 100, the text then starts at windowX + 113.
            spainStatus.X = windowImage.X + InterfaceConsts.spainRelationsX + 33 - (int)spainStatus.Font.MeasureString(spainStatus.Text).X / 2;
            spainStatus.Y = windowImage.Y + InterfaceConsts.spainRelationsY;
            hollandStatus.X = windowImage.X + InterfaceConsts.hollandRelationsX + 33 - (int)hollandStatus.Font.MeasureString(hollandStatus.Text).X / 2;
            hollandStatus.Y = windowImage.Y + InterfaceConsts.hollandRelationsY;
            englandStatus.X = windowImage.X + InterfaceConsts.englandRelationsX + 33 - (int)englandStatus.Font.MeasureString(englandStatus.Text).X / 2;
            englandStatus.Y = windowImage.Y + InterfaceConsts.englandRelationsY;
            franceStatus.X = windowImage.X + InterfaceConsts.franceRelationsX + 33 - (int)franceStatus.Font.MeasureString(franceStatus.Text).X / 2;
            franceStatus.Y = windowImage.Y + InterfaceConsts.franceRelationsY;
        }

        public static void OpenAnimated()
        {
            windowMode = (byte)WindowModes.Opening;
            Show();
        }

        /// <summary>
        /// DrawContent runs here so the texts are placed before the first update moves the window.
        /// </summary>
        static void Show()
        {           
            RegisterEvents();

            TownScene.FreezeSubinterface = true;
            MainDatabase.InterfaceStatus.windowRelationsActive = true;
            closeButton.Show();
            windowImage.Show();
            spainStatus.Show();
            hollandStatus.Show();
            englandStatus.Show();
            franceStatus.Show();
            DrawContent();
        }

        /// <summary>
        /// Unsubscribes, clears the active flag and unfreezes the town scene, then parks the window
        /// at gameHeight so the next opening slides in from the bottom.
        /// </summary>
        public static void Hide()
        {            
            KillEvents();

            MainDatabase.InterfaceStatus.windowRelationsActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            spainStatus.Hide();
            hollandStatus.Hide();
            englandStatus.Hide();
            franceStatus.Hide();
            windowImage.Y = ContentConsts.gameHeight;
            windowMode = (byte)WindowModes.Closed;
        }
    }
}
