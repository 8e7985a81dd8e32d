/*
 * Runs the player's battle ship as one static object: a single sprite, speed, health and a reload
 * counter per side, shared by every member. Show hooks UpdateHandler onto Engine.GameUpdated and
 * Hide resets the state and unhooks it. Each update then moves the ship, reads steering keys,
 * fires broadsides, drops wake particles, checks health and checks the map bounds, in that order.
 * Firing a broadside spends three cannonballs and starts a reload that counts up one step per
 * update. Zero health shows game over, and sailing out of bounds returns to the world map scene.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;


namespace OpenSea
{
    internal static class PlayerShip
    {
        private static Sprite sprite;
        private static Vector2 velocity;
        private static float timer;
        /// <summary>
        /// Set once in the static constructor to 10; AddWaterTrack compares the accumulated timer
        /// against it.
        /// </summary>
        private static readonly float interval;
        private static float speed;
        private static int health;
        /// <summary>
        /// Counts updates since the last left broadside, from 0 up to maxFireWait;
        /// LeftCannonsLoaded exposes this counter.
        /// </summary>
        private static byte fireWaitLeft;
        private static byte fireWaitRight;
        /// <summary>
        /// True while reloading, after death and while hidden; FireCannonBallLeft does nothing
        /// while it is set.
        /// </summary>
        private static bool stopFiringLeft;
        private static bool stopFiringRight;
        /// <summary>
        /// Written by Conn but read by Move, which runs first in each update, so acceleration
        /// follows the previous update's key state.
        /// </summary>
        private static bool turning;
        /// <summary>
        /// Faded particles are pruned only when a new one is added, so the list keeps them while no
        /// new particle is spawned.
        /// </summary>
        private static List<WaterTrackParticle> trackList;
        /// <summary>
        /// Keeps RegisterEvents and KillEvents from subscribing twice or unsubscribing a handler
        /// that was never added.
        /// </summary>
        private static bool active;

        public static Vector2 Position
        {
            get
            {
                return sprite.Position;
            }
            set
            {
                sprite.Position = value;
            }
        }

        /// <summary>
        /// Shifts by minus half the texture size (integer division), rotates, then moves to the
        /// sprite position, mapping texture-local coordinates to world coordinates with rotation
        /// about the texture centre.
        /// </summary>
        public static Matrix PlayerShipMatrix
        {
            get
            {
                return Matrix.CreateTranslation(-(sprite.SpriteTexture.Width / 2), -(sprite.SpriteTexture.Height / 2), 0) *
                   Matrix.CreateRotationZ(sprite.Rotation) *
                       Matrix.CreateTranslation(sprite.X, sprite.Y, 0);
            }
        }

        public static float Rotation
        {
            get
            {
                return sprite.Rotation;
            }
            set
            {
                sprite.Rotation = value;
            }
        }

        public static int Health
        {
            get
            {
                return health;
            }
            set
            {
                health = value;
            }
        }

        public static float Speed
        {
            get
            {
                return speed;
            }

            set
            {
                speed = value;
            }
        }

        public static byte LeftCannonsLoaded
        {
            get
            {
                return fireWaitLeft;
            }

            set
            {
                fireWaitLeft = value;
            }
        }

        public static byte RightCannonsLoaded
        {
            get
            {
                return fireWaitRight;
            }

            set
            {
                fireWaitRight = value;
            }
        }

        public static Sprite ShipSprite
        {
            get
            {
                return sprite;
            }

            set
            {
                sprite = value;
            }
        }

        public static bool StopFiringLeft
        {
            get
            {
                return stopFiringLeft;
            }

            set
            {
                stopFiringLeft = value;
            }
        }

        public static bool StopFiringRight
        {
            get
            {
                return stopFiringRight;
            }

            set
            {
                stopFiringRight = value;
            }
        }

        /// <summary>
        /// Only Show calls this, so updates start only once the ship is shown.
        /// </summary>
        private static void RegisterEvents()
        {
            if (!active)
            {
                Engine.GameUpdated += UpdateHandler;
                active = true;
            }
        }

        public static void KillEvents()
        {
            if (active)
            {
                Engine.GameUpdated -= UpdateHandler;
                active = false;
            }
        }



        /// <summary>
        /// The ship starts hidden with no update handler, full health, both reload counters at
        /// maxFireWait and both sides allowed to fire.
        /// </summary>
        static PlayerShip()
        {
            active = false;
            turning = false;
            timer = 0f;
            interval = 10;
            trackList = new List<WaterTrackParticle>();

            speed = 1.4f;
            fireWaitLeft = Constants.GameObjects.maxFireWait;
            stopFiringLeft = false;
            fireWaitRight = Constants.GameObjects.maxFireWait;
            stopFiringRight = false;
            health = MainDatabase.PlayerShip.maxHealth;

            velocity = Vector2.Zero;
            sprite = new Sprite(0, 0, "Textures/ship",
                                0.09f,
                                (byte)Constants.Draws.Camera2D);

            sprite.Hide();
        }

        /// <summary>
        /// Order matters: CheckCoordLimits runs last because it may call Hide, which unhooks this
        /// handler.
        /// </summary>
        private static void UpdateHandler()
        {
            Move();
            Conn();
            Fire();
            AddWaterTrack();
            CheckHealth();
            CheckCoordLimits();
        }

        /// <summary>
        /// Position advances along the current heading by the old speed before speed is recomputed,
        /// so a new speed shows next update; at rotation 0 and speed 1.4, X grows by 1.4.
        /// </summary>
        private static void Move()
        {
            velocity.X = (float)Math.Cos(sprite.Rotation);
            velocity.Y = (float)Math.Sin(sprite.Rotation);
            sprite.Position += speed * velocity;
            float angleDifference;

            if (turning == false)
            {
                speed += MainDatabase.PlayerShip.accelerationRate;
            }

            // The difference is wrapped into 0..π, so headings near 0 and near 2π count as close.
            angleDifference = Math.Abs(MathHelper.WrapAngle(MainDatabase.Nature.windDirection - sprite.Rotation));
            // The wind caps the speed at maxSpeed divided by half the angle difference. With max
            // speed 3 and a difference of π the cap is 3 / 1.57 = 1.9, and a difference under 2
            // rad leaves the cap at maxSpeed. A zero difference gives a float infinity, which
            // leaves the speed as it is.
            speed = Math.Min(speed, MainDatabase.PlayerShip.maxSpeed / (angleDifference / 2));

            // The minimum is applied before the maximum, so maxSpeed wins if the two ever
            // conflict.
            if (speed < Constants.GameObjects.minimalShipSpeed)
            {
                speed = Constants.GameObjects.minimalShipSpeed;
            }

            if (speed > MainDatabase.PlayerShip.maxSpeed)
            {
                speed = MainDatabase.PlayerShip.maxSpeed;
            }
        }

        /// <summary>
        /// Right takes priority when both arrows are held; with health at zero or below, no key
        /// steers and turning stays false.
        /// </summary>
        private static void Conn()
        {
            if (Keyboard.GetState().IsKeyDown(Keys.Right) && health > 0)
            {
                TurnRight();
                turning = true;
            }
            else if (Keyboard.GetState().IsKeyDown(Keys.Left) && health > 0)
            {
                TurnLeft();
                turning = true;
            }
            else
            {
                turning = false;
            }
        }

        /// <summary>
        /// Each broadside spends three cannonballs, so both bars are zeroed on every update while
        /// fewer than three remain.
        /// </summary>
        private static void Fire()
        {
            if (MainDatabase.CargoGoods.cannonballsQuantity < 3)
            {
                GameInterface.RightCannonsBar.SetToZero();
                GameInterface.LeftCannonsBar.SetToZero();
            }

            // A is checked before D, so at most one side fires per update, and A wins when both
            // are held.
            if (Keyboard.GetState().IsKeyDown(Keys.A))
            {
                if (MainDatabase.CargoGoods.cannonballsQuantity > 2)
                {
                    FireCannonBallLeft();
                }
            }
            else if (Keyboard.GetState().IsKeyDown(Keys.D))
            {
                if (MainDatabase.CargoGoods.cannonballsQuantity > 2)
                {
                    FireCannonBallRight();
                }
            }

            // The counter starts at 0 after a broadside and re-enables firing only when it equals
            // maxFireWait, so a reload lasts maxFireWait updates.
            if (stopFiringLeft)
            {
                fireWaitLeft++;
                GameInterface.LeftCannonsBar.Increase();

                if (fireWaitLeft == Constants.GameObjects.maxFireWait)
                {
                    stopFiringLeft = false;
                }
            }

            if (stopFiringRight)
            {
                fireWaitRight++;
                GameInterface.RightCannonsBar.Increase();

                if (fireWaitRight == Constants.GameObjects.maxFireWait)
                {
                    stopFiringRight = false;
                }
            }
        }

        /// <summary>
        /// The timer grows by a fixed gameTimeMilliseconds per update rather than real elapsed
        /// time; with a step of 4 a particle appears every third update (12 &gt; 10) and the excess
        /// is dropped on reset.
        /// </summary>
        private static void AddWaterTrack()
        {
            timer += Constants.ContentConsts.gameTimeMilliseconds;

            // No particles are spawned once health is gone, but the timer keeps growing.
            if (timer > interval && health > 0)
            {
                trackList.Add(new WaterTrackParticle(sprite.X, sprite.Y, sprite.Rotation));
                trackList.RemoveAll(track => track.Faded);
                timer = 0;
            }
        }

        /// <summary>
        /// Runs on every update while health is zero or below, repeating the game-over steps each
        /// time.
        /// </summary>
        private static void CheckHealth()
        {
            if (health <= 0)
            {
                GameInterface.ShowGameOver();

                // Move runs before this in the next update, so the zero speed moves the ship by
                // nothing before Move raises it again, and this line then zeroes it once more.
                speed = 0;
                EnemyShip.Speed = 0;
                EnemyShip.StopFiringLeft = true;
                EnemyShip.StopFiringRight = true;
                GameInterface.HealthBar.Hide();
                GameInterface.LeftCannonsBar.Hide();
                GameInterface.RightCannonsBar.Hide();
                GameInterface.Stat.Hide();
                stopFiringLeft = true;
                stopFiringRight = true;
            }
        }

        private static void CheckCoordLimits()
        {
            // Leaves the battle once the sprite sails out of this box. The Y range is wider than
            // the X range.
            if (!(ShipSprite.X > -1000 && ShipSprite.Y > -1000 && ShipSprite.X < 1000 && ShipSprite.Y < 2000))
            {
                ExitBattleAfterLimit();
            }
        }

        /// <summary>
        /// Hide unhooks this handler, so no later step in the current update depends on it.
        /// </summary>
        private static void ExitBattleAfterLimit()
        {
            Hide();
            EnemyShip.Hide();
            WorldMapScene.ChangeSceneToWorldMap();
        }

        /// <summary>
        /// Three balls leave with identical velocity, at heading minus 1.4 rad, but from three
        /// different hull offsets; afterwards the side reloads from 0 and three cannonballs are
        /// spent.
        /// </summary>
        private static void FireCannonBallLeft()
        {
            if (!stopFiringLeft)
            {
                Vector2 velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f),
                                               (float)Math.Sin(sprite.Rotation - 1.4f)) *
                                   Constants.BasicShip.cannonBallSpeed;
                // Rotating the hull-relative offset by the heading keeps each muzzle at the same
                // spot on the hull as the ship turns.
                Vector2 indent = Vector2.Transform(new Vector2(Constants.GameObjects.firstBallLOffsetX, Constants.GameObjects.firstBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                Vector2 position = sprite.Position + indent;
                Cannonball cannonBall = new Cannonball(position, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonBall);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f),
                                       (float)Math.Sin(sprite.Rotation - 1.4f)) *
                           Constants.BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(Constants.GameObjects.secondBallLOffsetX, Constants.GameObjects.secondBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                position = sprite.Position + indent;
                cannonBall = new Cannonball(position, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonBall);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f),
                                       (float)Math.Sin(sprite.Rotation - 1.4f)) *
                           Constants.BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(Constants.GameObjects.thirdBallLOffsetX, Constants.GameObjects.thirdBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                position = sprite.Position + indent;
                cannonBall = new Cannonball(position, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonBall);

                fireWaitLeft = 0;
                GameInterface.LeftCannonsBar.SetToZero();
                stopFiringLeft = true;

                MainDatabase.CargoGoods.cannonballsQuantity -= 3;
            }
        }

        /// <summary>
        /// The firing angle is heading minus 1.65 plus π, about heading plus 1.49 rad, so at
        /// rotation 0 the right broadside goes at about 1.49 rad while the left goes at minus 1.4
        /// rad.
        /// </summary>
        private static void FireCannonBallRight()
        {
            if (!stopFiringRight)
            {
                Vector2 velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f + MathHelper.Pi),
                                               (float)Math.Sin(sprite.Rotation - 1.65f + MathHelper.Pi)) *
                                   Constants.BasicShip.cannonBallSpeed;
                Vector2 indent = Vector2.Transform(new Vector2(Constants.GameObjects.firstBallROffsetX, Constants.GameObjects.firstBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                Vector2 position = sprite.Position + indent;
                Cannonball cannonBall = new Cannonball(position, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonBall);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f + MathHelper.Pi),
                                       (float)Math.Sin(sprite.Rotation - 1.65f + MathHelper.Pi)) *
                           Constants.BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(Constants.GameObjects.secondBallROffsetX, Constants.GameObjects.secondBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                position = sprite.Position + indent;
                cannonBall = new Cannonball(position, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonBall);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f + MathHelper.Pi),
                                       (float)Math.Sin(sprite.Rotation - 1.65f + MathHelper.Pi)) *
                           Constants.BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(Constants.GameObjects.thirdBallROffsetX, Constants.GameObjects.thirdBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                position = sprite.Position + indent;
                cannonBall = new Cannonball(position, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonBall);

                fireWaitRight = 0;
                GameInterface.RightCannonsBar.SetToZero();
                stopFiringRight = true;
                MainDatabase.CargoGoods.cannonballsQuantity -= 3;
            }
        }

        /// <summary>
        /// Keeps the heading within 0..2π and costs 1% of speed per turning update, so 2.0 becomes
        /// 1.98.
        /// </summary>
        private static void TurnRight()
        {
            sprite.Rotation += Constants.BasicShip.turningRate;
            if (sprite.Rotation > 2 * MathHelper.Pi)
            {
                sprite.Rotation -= 2 * MathHelper.Pi;
            }

            speed *= 0.99f;
        }

        /// <summary>
        /// Mirrors TurnRight, wrapping a negative heading back up by 2π.
        /// </summary>
        private static void TurnLeft()
        {
            sprite.Rotation -= Constants.BasicShip.turningRate;
            if (sprite.Rotation < 0)
            {
                sprite.Rotation += 2 * MathHelper.Pi;
            }

            speed *= 0.99f;
        }

        /// <summary>
        /// The null check covers only LeftCannonsBar, yet it guards every interface call in the
        /// block.
        /// </summary>
        public static void Hide()
        {
            if (GameInterface.LeftCannonsBar != null)
            {
                GameInterface.RightCannonsBar.SetToMax();
                GameInterface.LeftCannonsBar.SetToMax();
                GameInterface.LeftCannonsBar.Hide();
                GameInterface.RightCannonsBar.Hide();
                GameInterface.HealthBar.Hide();
                GameInterface.Stat.Hide();
            }
            // Both sides are left loaded, but the stop flags stay set until Show clears them, so
            // nothing fires while hidden.
            fireWaitLeft = Constants.GameObjects.maxFireWait;
            fireWaitRight = Constants.GameObjects.maxFireWait;
            stopFiringLeft = true;
            stopFiringRight = true;
            // The ship returns to the origin facing angle 0; health is not reset here.
            sprite.X = 0;
            sprite.Y = 0;
            sprite.Rotation = 0;
            sprite.Hide();
            trackList.Clear();

            speed = 0;

            KillEvents();
        }

        /// <summary>
        /// Speed stays 0 from Hide until the first Move raises it to minimalShipSpeed; health keeps
        /// its last value.
        /// </summary>
        public static void Show()
        {
            MainDatabase.is2DCameraActive = true;
            sprite.Show();
            stopFiringLeft = false;
            stopFiringRight = false;
            GameInterface.LeftCannonsBar.Show();
            GameInterface.RightCannonsBar.Show();
            GameInterface.HealthBar.Show();
            GameInterface.Stat.Show();
            RegisterEvents();
        }
    }
}
