/*
 * Runs the world map scene: a background, two colony marks and a route sprite for each direction.
 * Clicking the mark of a colony the player is not in sets currentColony to 255, stores the route
 * and attaches a stepper to the update event. On each interval the stepper advances the route
 * picture, the day, the news and the date, may stop for a meeting, and after the last step hands
 * over to the destination town. routeCount survives a meeting, so returning to the map resumes the
 * trip, and freezeWorldMap keeps a second voyage from starting meanwhile.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;

namespace OpenSea
{
    static class WorldMapScene
    {
        static Sprite sceneBg;
        static Sprite markPortRoyal;
        static Sprite markSantoDomingo;
        static Sprite PortRoyalToSantoDomingoRoute;
        static Sprite SantoDomingoToPortRoyalRoute;
        /// <summary>
        /// Number of route steps taken on the current voyage; both directions share it, and it is
        /// reset to 0 when a voyage ends.
        /// </summary>
        static byte routeCount;
        /// <summary>
        /// Milliseconds since the last step, shared by both steppers. Only one stepper runs at a
        /// time because freezeWorldMap blocks a second departure.
        /// </summary>
        static float timer;
        static readonly float interval;

        static bool freezeWorldMap;
        static bool lockButtons;
        public static bool LockButtons
        {
            get { return lockButtons; }
            set { lockButtons = value; }
        }

        static WorldMapScene()
        {
            // The background and both route sprites are created without an asset name; their
            // textures are set later through AssetName.
            sceneBg = new Sprite(0.11f);
            markPortRoyal = new Sprite(400, 492, "Sprites/interface/windows/components/mark", 0.09f);
            markPortRoyal.Hide();
            markSantoDomingo = new Sprite(511, 470, "Sprites/interface/windows/components/mark", 0.09f);
            markSantoDomingo.Hide();
            PortRoyalToSantoDomingoRoute = new Sprite(0.1f);
            PortRoyalToSantoDomingoRoute.X = 408;
            PortRoyalToSantoDomingoRoute.Y = 500;
            SantoDomingoToPortRoyalRoute = new Sprite(0.1f);
            SantoDomingoToPortRoyalRoute.X = 408;
            SantoDomingoToPortRoyalRoute.Y = 500;

            routeCount = 0;
            timer = 0;
            interval = 833f;
            lockButtons = false;
            freezeWorldMap = false;
        }

        static void RegisterEvents()
        {
            // ChangeSceneToWorldMap attaches this handler and Hide removes it, so a second call
            // without a Hide in between attaches GameUpdated twice.
            Engine.GameUpdated += GameUpdated;
        }

        static void KillEvents()
        {
            Engine.GameUpdated -= GameUpdated;
        }

        static void GameUpdated()
        {
            MarkClick();
            ChangeMarks();
        }


        static void MarkClick()
        {
            // ChangeMarks treats colony 1 as Port Royal and colony 0 as Santo Domingo, so a click
            // departs only when the player is elsewhere. Both checks run in one update, but the
            // first departure sets freezeWorldMap, so the second is ignored.
            if (markPortRoyal.OnClick() && MainDatabase.currentColony != 1)
            {
                if (!freezeWorldMap)
                {
                    freezeWorldMap = true;
                    // 255 matches no colony case, so ChangeMarks shows both marks as inactive
                    // while at sea.
                    MainDatabase.currentColony = 255;
                    SantoDomingoToPortRoyalRoute.Show();

                    MainDatabase.Route.route = (byte)Routes.SantoDomingoToPortRoyal;
                    Engine.GameUpdated += FromSantoDomingoToPortRoyal;
                }
            }
            if (markSantoDomingo.OnClick() && MainDatabase.currentColony != 0)
            {
                if (!freezeWorldMap)
                {
                    freezeWorldMap = true;
                    MainDatabase.currentColony = 255;
                    PortRoyalToSantoDomingoRoute.Show();

                    MainDatabase.Route.route = (byte)Routes.PortRoyalToSantoDomingo;
                    Engine.GameUpdated += FromPortRoyalToSantoDomingo;
                }
            }
        }
        static void ChangeMarks()
        {
            switch (MainDatabase.currentColony)
            {
                case 1:
                    markPortRoyal.AssetName = "Sprites/interface/windows/components/activeMark";
                    markSantoDomingo.AssetName = "Sprites/interface/windows/components/mark";
                    break;
                case 0:
                    markSantoDomingo.AssetName = "Sprites/interface/windows/components/activeMark";
                    markPortRoyal.AssetName = "Sprites/interface/windows/components/mark";
                    break;
                default:
                    markSantoDomingo.AssetName = "Sprites/interface/windows/components/mark";
                    markPortRoyal.AssetName = "Sprites/interface/windows/components/mark";
                    break;
            }
        }
        public static void ChangeSceneToWorldMap()
        {
            RegisterEvents();
            MainDatabase.InterfaceStatus.placement = (byte)Placements.OnMap;
            FadeScene.Fade();
            Engine.GameUpdated += WorldMapFadeWait;
        }
        static void WorldMapFadeWait()
        {
            // This is polled on each update; once the fade finishes, it swaps the other scenes out
            // and then detaches itself, so it runs once per map change.
            if (FadeScene.Faded)
            {
                BattleScene.Hide();
                TownScene.Hide();
                GameInterface.ChangeToSeaMapMode();
                ChangeContentToDefault();
                sceneBg.Show();
                freezeWorldMap = routeCount > 0;
                lockButtons = false;
                // A voyage stopped by an encounter keeps routeCount, so on return to the map the
                // trip resumes from that step, and the marks stay frozen until it ends.
                if (routeCount > 0)
                {
                    ContinueSailingRoute();
                }
                Engine.GameUpdated -= WorldMapFadeWait;
            }
        }
        public static void ChangeContentToDefault()
        {
            sceneBg.AssetName = "Sprites/scenes/worldMap";
            markPortRoyal.Show();
            markSantoDomingo.Show();
            // Reshows the route sprite for the stored route, so a trip paused by a meeting is
            // drawn again with its current step image.
            switch (MainDatabase.Route.route)
            {
                case (byte)Routes.SantoDomingoToPortRoyal:
                    SantoDomingoToPortRoyalRoute.Show();
                    break;
                case (byte)Routes.PortRoyalToSantoDomingo:
                    PortRoyalToSantoDomingoRoute.Show();
                    break;
            }            
        }
        static void ChangeContentToVoid()
        {
            // Used while a meeting window is open: the background texture changes and the marks
            // and routes are hidden.
            sceneBg.AssetName = "Textures/mapPassive";
            markPortRoyal.Hide();
            markSantoDomingo.Hide();
            SantoDomingoToPortRoyalRoute.Hide();
            PortRoyalToSantoDomingoRoute.Hide();
        }
        public static void ContinueSailingRoute()
        {
            // Reattaches the stepper for the stored route; routeCount and timer carry on from
            // their saved values.
            switch (MainDatabase.Route.route)
            {
                case (byte)Routes.SantoDomingoToPortRoyal: //sail to port royal            
                    SantoDomingoToPortRoyalRoute.Show();                    
                    Engine.GameUpdated += FromSantoDomingoToPortRoyal;
                    break;
                case (byte)Routes.PortRoyalToSantoDomingo: //sail to santo domingo      
                    PortRoyalToSantoDomingoRoute.Show();                    
                    Engine.GameUpdated += FromPortRoyalToSantoDomingo;
                    break;
            }
        }
        static void FromSantoDomingoToPortRoyal()
        {
            timer += ContentConsts.gameTimeMilliseconds;
            if (timer > interval)
            {
                // Respect drops on every tick of the voyage, including the final one.
                MainDatabase.DecreasePlayerRespect();
                // A meeting can start only on steps 2 through 6, when RandomNumber(1, 4) returns
                // 1. The stepper is then detached and the map blanked, but the step below still
                // runs on this tick, so the trip resumes one step further on.
                if (CollectionOfMethods.RandomNumber(1, 4) == 1 && routeCount <= 6 && routeCount > 1)
                {
                    WindowMeeting.Show();
                    Engine.GameUpdated -= FromSantoDomingoToPortRoyal;
                    ChangeContentToVoid();
                }
                // Steps 0 through 7 each load the matching route image and advance the day, so a
                // full trip takes eight days. The ninth tick, with routeCount at 8, ends the
                // voyage; at 833 ms per interval that is at least about 7.5 seconds.
                if (routeCount <= 7)
                {
                    GameInterface.DisableCloseMapButton();
                    SantoDomingoToPortRoyalRoute.AssetName = "Sprites/scenes/map/routes/SantoDomingoToPortRoyal/sd2pr" + routeCount;
                    routeCount++;
                    MainDatabase.currentDay++;
                    MainDatabase.News.UpdateNews();
                    DateStatus.UpdateDate();
                }
                else
                {
                    GameInterface.EnableCloseMapButton();
                    SantoDomingoToPortRoyalRoute.Hide();
                    // Resetting the count and the route image to step 0 leaves the sprite ready
                    // for the next departure.
                    routeCount = 0;
                    SantoDomingoToPortRoyalRoute.AssetName = "Sprites/scenes/map/routes/SantoDomingoToPortRoyal/sd2pr" + routeCount;
                    Engine.GameUpdated -= FromSantoDomingoToPortRoyal;
                    TownScene.ChangeSceneToPortRoyal();
                }
                // Resetting to 0 drops any time past the interval.
                timer = 0;
            }
        }
        static void FromPortRoyalToSantoDomingo()
        {
            timer += ContentConsts.gameTimeMilliseconds;
            if (timer > interval)
            {
                // This mirrors FromSantoDomingoToPortRoyal, using the other route's images and
                // destination.
                MainDatabase.DecreasePlayerRespect();
                if (CollectionOfMethods.RandomNumber(1, 4) == 1 && routeCount <= 6 && routeCount > 1)
                {
                    WindowMeeting.Show();
                    Engine.GameUpdated -= FromPortRoyalToSantoDomingo;
                    ChangeContentToVoid();
                }
                if (routeCount <= 7)
                {
                    GameInterface.DisableCloseMapButton();
                    PortRoyalToSantoDomingoRoute.AssetName = "Sprites/scenes/map/routes/PortRoyalToSantoDomingo/pr2sd" + routeCount;
                    routeCount++;
                    MainDatabase.currentDay++;
                    MainDatabase.News.UpdateNews();
                    DateStatus.UpdateDate();
                }
                else
                {
                    GameInterface.EnableCloseMapButton();
                    PortRoyalToSantoDomingoRoute.Hide();
                    routeCount = 0;
                    PortRoyalToSantoDomingoRoute.AssetName = "Sprites/scenes/map/routes/PortRoyalToSantoDomingo/pr2sd" + routeCount;
                    Engine.GameUpdated -= FromPortRoyalToSantoDomingo;
                    TownScene.ChangeSceneToSantoDomingo();
                }
                timer = 0;
            }
        }

        public static void Hide()
        {
            markPortRoyal.Hide();
            markSantoDomingo.Hide();
            PortRoyalToSantoDomingoRoute.Hide();
            SantoDomingoToPortRoyalRoute.Hide();
            sceneBg.Hide();
            // Detaching GameUpdated stops mark clicks, while a voyage stepper, attached
            // separately, stays attached.
            KillEvents();
        }
    } 
}
