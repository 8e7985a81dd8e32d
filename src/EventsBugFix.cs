/*
 * Attaches an empty static handler to each of the engine's update and draw events, so each event
 * keeps at least one subscriber even when no sprite or scene is attached to it.
 */
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{ 
    class EventsBugFix
    {

        /// <summary>
        /// Each call adds another copy of every handler, so this should run only once. The handlers
        /// are private and this class never detaches them.
        /// </summary>
        public static void Activate()
        {
            Engine.Draw2D += Engine_Draw2D;
            Engine.Draw2DImmediateSorting += Engine_Draw2DImmediateSorting;
            Engine.Draw2DImmediateSortingCamera += Engine_Draw2DImmediateSortingCamera;
            Engine.Draw2DImmediateSortingExtra += Engine_Draw2DImmediateSortingExtra;
            Engine.Draw3D += Engine_Draw3D;
            Engine.DrawCamera2D += Engine_DrawCamera2D;
            Engine.DrawCameraAdditiveBlending2D += Engine_DrawCameraAdditiveBlending2D;
            Engine.GameUpdated += Engine_GameUpdated;
        }

        /// <summary>
        /// Every handler is empty; subscribing them is their only effect.
        /// </summary>
        static void Engine_GameUpdated()
        {
        }

        static void Engine_DrawCameraAdditiveBlending2D(SpriteBatch cameraSpriteBatch2D)
        {
        }

        static void Engine_DrawCamera2D(SpriteBatch cameraSpriteBatch2D)
        {
        }

        static void Engine_Draw2DImmediateSortingExtra(SpriteBatch spriteBatch)
        {
        }

        static void Engine_Draw2DImmediateSortingCamera(SpriteBatch spriteBatch)
        {
        }

        static void Engine_Draw2DImmediateSorting(SpriteBatch spriteBatch)
        {
        }

        static void Engine_Draw2D(SpriteBatch spriteBatch)
        {
        }

        static void Engine_Draw3D()
        {

        }
    }
}
