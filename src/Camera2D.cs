/*
 * Keeps a static 2D view matrix that trails the player ship. Initialize stores the viewport centre
 * and zoom. Activate and Deactivate hook Update into Engine.GameUpdated. Each Update rebuilds
 * Transform from position, rotation, origin and scale, then eases position toward a point behind
 * the ship.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace OpenSea
{
    static class Camera2D
    {
        static float viewportHeight;
        static float viewportWidth;
        static float scale;
        static float moveSpeed;
        static float rotation;
        static Vector2 position;
        static Vector2 screenCenter;
        static Vector2 origin;
        static Matrix transform;
        /// <summary>
        /// Guards Activate and Deactivate so that Update is added to, or removed from, GameUpdated
        /// only once per state change.
        /// </summary>
        static bool active;

        public static Vector2 Position {
            get { return Camera2D.position; }
            set { Camera2D.position = value; }
        }
        public static Matrix Transform {
            get { return transform; }
            set { transform = value; }
        }

        public static void Initialize(float sourceViewportWidth, float sourceViewportHeight)
        {
            rotation = 0;
            viewportWidth = sourceViewportWidth;
            viewportHeight = sourceViewportHeight;
            screenCenter = new Vector2(viewportWidth / 2, viewportHeight / 2);
            scale = Constants.Camera.scale;
            moveSpeed =  PlayerShip.Speed;
            active = false;
        }

        public static void Activate()
        {
            if (!active)
            {
                Engine.GameUpdated += new Engine.DelegateGameUpdated(Update);
                active = true;
            }
        }

        public static void Deactivate()
        {
            if (active)
            {
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(Update);
                active = false;
            }
        }

        public static void Update()
        {
            moveSpeed = PlayerShip.Speed;
            // XNA multiplies row vectors, so the steps apply left to right: shift by -position,
            // rotate, shift by origin, then scale. With screenCenter (400, 300) and scale 2,
            // origin is (200, 150), and scaling maps position back to (400, 300), the screen
            // centre.
            transform =
            Matrix.Identity *  Matrix.CreateTranslation(new Vector3(-position.X, -position.Y, 0)) * //camera moves by these coordinates
                                 Matrix.CreateRotationZ(rotation) * //screen is rotated
                                 Matrix.CreateTranslation(new Vector3(origin.X, origin.Y, 0)) * //screen moves by these coordinates
            Matrix.CreateScale(new Vector3(scale, scale, scale)); //screen is zoomed
            // Origin is set after the matrix is built, so Transform uses the origin from the
            // previous Update. Before the first Update it is (0, 0).
            origin = screenCenter / scale;//zoom position

            float dt = (float)Constants.ContentConsts.gameTime.ElapsedGameTime.TotalSeconds;
            // Each update covers the fraction moveSpeed * dt of the gap to a target 50 units from
            // the ship along its rotation. With a gap of 100, moveSpeed 2 and dt 0.016, the camera
            // moves 3.2.
            position.X += (PlayerShip.Position.X - 50f*(float)Math.Sin(PlayerShip.Rotation) - position.X) * moveSpeed * dt;
            position.Y += (PlayerShip.Position.Y - 50f*(float)Math.Cos(PlayerShip.Rotation) - position.Y) * moveSpeed * dt;
        }
    }
}
