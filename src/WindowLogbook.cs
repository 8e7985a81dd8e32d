/*
 * Drives the logbook window: a background that slides up from below, a paged list of notes from
 * MainDatabase.Logbook.noteBase, and a single-note view with a back button. OpenAnimated sets the
 * Opening mode and calls Show, which subscribes UpdateContent to Engine.GameUpdated. On each
 * update the window moves according to windowMode, and DrawContent repositions the close button
 * and lays out either the list or the note text according to currentState. ShowLog and
 * ShowSubjectsList switch between the two views, and indexStart and indexFinish choose which notes
 * the list shows. Hide unsubscribes, hides every note, resets paging and parks the window at the
 * bottom edge for the next opening.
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
    static class WindowLogbook
    {
        static Sprite windowImage;
        static Button closeButton;

        static StringSprite theLog;
        static Button back;

        static Button backward;
        static Button forward;

        /// <summary>
        /// windowMode drives the slide animation in UpdateContent; currentState chooses which view
        /// DrawContent lays out.
        /// </summary>
        static byte windowMode;
        static byte currentState;

        /// <summary>
        /// An inclusive range of note indices shown in the list, 0 to 3 by default, so four notes
        /// at a time. Other code can change it, and Hide resets it.
        /// </summary>
        public static int indexStart;
        public static int indexFinish;

        static WindowLogbook()
        {
            windowMode = (byte)WindowModes.Closed;

            windowImage = new Sprite(InterfaceConsts.windowX, InterfaceConsts.windowY, "Sprites/interface/windowsBg/logbook", 0.07f);
            windowImage.Hide();

            // Only Y follows the window in DrawContent; X stays at 630.
            closeButton = new Button(@"Sprites/interface/buttons/window/x", @"Sprites/interface/buttons/window/x", 630, 230, 5);
            closeButton.Hide();

            #region "Back" button
            back = new Button(@"Sprites/interface/buttons/window/backToLogbook", @"Sprites/interface/buttons/window/backToLogbook", windowImage.X + InterfaceConsts.backX, windowImage.Y + InterfaceConsts.backY, 7);
            back.Hide();
            #endregion

            #region Log
            theLog = new StringSprite(windowImage.X + InterfaceConsts.logX, windowImage.Y + InterfaceConsts.logY, "", ContentConsts.theContentManager.Load<SpriteFont>("Fonts/DefaultFont"), InterfaceConsts.colorInfo_2);
            theLog.Hide();
            #endregion

            currentState = (byte)LogbookStates.SubjectsList;

            #region "Backward" button
            // ListDrawing replaces the 999 Y, placing both paging buttons 100 below the window's
            // top.
            backward = new Button(@"Sprites/interface/buttons/window/backward", @"Sprites/interface/buttons/window/backward", @"Sprites/interface/buttons/window/backwardOverlay",
                windowImage.X + 50, 999, 11);
            backward.Hide();
            #endregion

            #region "Forward" button
            forward = new Button(@"Sprites/interface/buttons/window/forward", @"Sprites/interface/buttons/window/forward", @"Sprites/interface/buttons/window/forwardOverlay",
                windowImage.X + 90, 999, 12);
            forward.Hide();
            #endregion

            indexStart = 0;
            indexFinish = 3;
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
                        // Y is not clamped, so the window can end up to one windowSpeed step past
                        // windowMinY.
                        windowImage.Y -= InterfaceConsts.windowSpeed;
                        if (windowImage.Y <= InterfaceConsts.windowMinY) windowMode = (byte)WindowModes.Static;
                        DrawContent();
                        break;

                    //closing
                    case (byte)WindowModes.Disappearing:
                        // The contents are laid out at the new Y first; once the window is below
                        // gameHeight, Hide unsubscribes this handler and resets everything.
                        windowImage.Y += InterfaceConsts.windowSpeed;
                        DrawContent();
                        if (windowImage.Y > ContentConsts.gameHeight)
                        {
                            Hide();
                            windowMode = (byte)WindowModes.Closed;
                        }
                        break;

                    //steady
                    case (byte)WindowModes.Static:
                        // A click on the close button only starts the slide-out; Hide runs after
                        // the window has left the screen.
                        if (closeButton.OnClick) windowMode = (byte)WindowModes.Disappearing;
                        DrawContent();
                        break;
                }
            }        
        }

        /// <summary>
        /// Runs on every update of an open window, so the close button and the active view's items
        /// always follow the window's current Y.
        /// </summary>
        static void DrawContent()
        {
            closeButton.ButtonImage.Y = windowImage.Y + InterfaceConsts.closeButtonY;

            switch (currentState)
            {
                //list
                case (byte)LogbookStates.SubjectsList:
                    ListDrawing();
                    break;

                //log
                case (byte)LogbookStates.TheLog:
                    LogDrawing();                   
                    break;
            }                        
        }

        /// <summary>
        /// ShowHideSubjects shows notes 0 to indexFinish. The next ListDrawing, chosen by the state
        /// set below, hides the notes before indexStart again.
        /// </summary>
        public static void ShowSubjectsList()
        {
            theLog.Hide();
            back.Hide();
            ShowHideSubjects(true);
            currentState = (byte)LogbookStates.SubjectsList;
        }

        /// <summary>
        /// num indexes noteBase directly and is not checked. LogDrawing runs first so the text and
        /// back button are placed at the window's current Y before they appear.
        /// </summary>
        public static void ShowLog(short num)
        {
            LogDrawing();

            backward.Hide();
            forward.Hide();

            back.Show();
            theLog.Text = MainDatabase.Logbook.noteBase[num].Log;
            // Hides notes 0 to indexFinish, which covers every note the list can have shown.
            ShowHideSubjects(false);
            currentState = (byte)LogbookStates.TheLog;
            theLog.Show();
        }

        public static void OpenAnimated()
        {
            windowMode = (byte)WindowModes.Opening;
            Show();
        }

        /// <summary>
        /// Marks the logbook active and freezes the town scene's hover and clicks until Hide runs.
        /// </summary>
        static void Show()
        {
            RegisterEvents();

            MainDatabase.InterfaceStatus.windowLogbookActive = true;
            TownScene.FreezeSubinterface = true;
            closeButton.Show();
            windowImage.Show();

            ShowHideSubjects(true);
            ListDrawing();
        }

        public static void Hide()
        {
            KillEvents();

            MainDatabase.InterfaceStatus.windowLogbookActive = false;
            TownScene.FreezeSubinterface = false;
            closeButton.Hide();
            windowImage.Hide();
            currentState = (byte)LogbookStates.SubjectsList;
            indexStart = 0;
            indexFinish = 3;

            foreach (var note in MainDatabase.Logbook.noteBase)
            {
                note.Hide();
            }

            back.Hide();
            backward.Hide();
            forward.Hide();
            theLog.Hide();
            // Parking the window at gameHeight makes the next Opening slide start from the bottom
            // edge; the very first opening starts at InterfaceConsts.windowY.
            windowImage.Y = ContentConsts.gameHeight;
            windowMode = (byte)WindowModes.Closed;
        }

        static void LogDrawing()
        {
            theLog.X = windowImage.X + InterfaceConsts.logX;
            theLog.Y = windowImage.Y + InterfaceConsts.logY;

            back.ButtonImage.X = windowImage.X + InterfaceConsts.backX;
            back.ButtonImage.Y = windowImage.Y + InterfaceConsts.backY;
        }

        /// <summary>
        /// Example: with six notes and the range 0 to 3, forward shows because 3 is not 5, and
        /// backward hides because the start is 0. Notes 0 to 3 sit at subjButtonY plus 0, 1, 2 and
        /// 3 times logbookIndentY, and notes 4 and 5 are hidden. noteBase must hold at least
        /// indexFinish + 1 notes.
        /// </summary>
        static void ListDrawing()
        {
            backward.ButtonImage.Y = windowImage.Y + 100;
            forward.ButtonImage.Y = windowImage.Y + 100;

            short counter = 0;
            int i;

            // Forward hides only when indexFinish is exactly the last index.
            if (indexFinish == MainDatabase.Logbook.noteBase.Count - 1)
                forward.Hide();
            else
                forward.Show();

            if (indexStart == 0)
                backward.Hide();
            else
                backward.Show();

            for (i = indexStart; i <= indexFinish; i++)
            {
                MainDatabase.Logbook.noteBase[i].Show();
                MainDatabase.Logbook.noteBase[i].ButtonImage.X = windowImage.X + InterfaceConsts.subjButtonX;
                MainDatabase.Logbook.noteBase[i].ButtonImage.Y = windowImage.Y + InterfaceConsts.subjButtonY + counter;
                MainDatabase.Logbook.noteBase[i].Title.X = windowImage.X + InterfaceConsts.subjTitleX;
                MainDatabase.Logbook.noteBase[i].Title.Y = windowImage.Y + InterfaceConsts.subjTitleY + counter;

                counter += InterfaceConsts.logbookIndentY;
            }

            // Every note outside the range is hidden on each layout, so a change to indexStart or
            // indexFinish takes effect on the next update.
            for (i = indexFinish + 1; i < MainDatabase.Logbook.noteBase.Count; i++)
            {
                MainDatabase.Logbook.noteBase[i].Hide();
            }

            for (i = 0; i < indexStart; i++)
            {
                MainDatabase.Logbook.noteBase[i].Hide();
            }
            
        }

        /// <summary>
        /// Always covers indices 0 to indexFinish regardless of indexStart; when the list is shown,
        /// ListDrawing hides the ones before indexStart.
        /// </summary>
        static void ShowHideSubjects(bool state)
        {
            int counter = 0;
            if (state)
            {
                for (counter = 0; counter <= indexFinish; counter++)
                {
                    MainDatabase.Logbook.noteBase[counter].Show();
                }
            }
            else
            {
                for (counter = 0; counter <= indexFinish; counter++)
                {
                    MainDatabase.Logbook.noteBase[counter].Hide();
                }
            }
        }
    }
}
