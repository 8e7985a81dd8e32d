/*
 * Runs the single enemy ship of a battle as static state: a sprite, two cannon-range sprites that
 * follow it, a health value, and a battle state chosen in Show. While active, UpdateHandler runs
 * each tick to steer, test for ramming the player, fire broadsides when the player overlaps a
 * range sprite, and leave a water trail. It also ends the battle on sinking, on contact with the
 * player, or on leaving the coordinate box. The active flag keeps the handler subscribed at most
 * once. Show starts a battle; Hide resets the ship and unsubscribes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;
using System;
using System.Collections.Generic;

namespace OpenSea
{
    static class EnemyShip
    {
        private static Sprite sprite;
        private static Sprite cannonsRangeLeft;
        private static Sprite cannonsRangeRight;
        /// <summary>
        /// SetDirectionAndGo and the running-away branch set this to unit length, and Move then
        /// scales it by speed.
        /// </summary>
        private static Vector2 velocity;
        private static float speed;
        private static int health;
        private static byte battleState;

        /// <summary>
        /// Ticks counted since each side's last volley; Fire compares them with
        /// GameObjects.maxFireWait.
        /// </summary>
        private static byte fireWaitLeft;
        private static byte fireWaitRight;
        /// <summary>
        /// True while a side is reloading; volleys on that side are skipped until Fire clears the
        /// flag.
        /// </summary>
        private static bool stopFiringRight;
        private static bool stopFiringLeft;
        private static Color[,] rangeLeftColorArray;
        private static Color[,] rangeRightColorArray;
        private static Color[,] playerShipColorArray;
        private static Color[,] enemyShipColorArray;
        /// <summary>
        /// Records whether UpdateHandler is currently subscribed to Engine.GameUpdated.
        /// </summary>
        private static bool active;
        /// <summary>
        /// Milliseconds accumulated toward the next water-track particle; interval is the
        /// threshold.
        /// </summary>
        private static float timer;
        private static readonly float interval;
        
        private static List<WaterTrackParticle> trackList;

        public static byte BattleState
        {
            get { return battleState; }
            set { battleState = value; }
        }

        public static Sprite ShipSprite
        {
            get { return sprite; }
            set { sprite = value; }
        }

        public static int Health
        {
            get { return health; }
            set { health = value; }
        }

        public static bool StopFiringRight
        {
            get { return stopFiringRight; }
            set { stopFiringRight = value; }
        }

        public static bool StopFiringLeft
        {
            get { return stopFiringLeft; }
            set { stopFiringLeft = value; }
        }

        public static float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        /// <summary>
        /// Runs once, on first access to EnemyShip. It creates hidden sprites at the default spot,
        /// starts at full health and max speed, and caches pixel grids for both range textures, the
        /// player ship and this ship. It reads PlayerShip.ShipSprite, so PlayerShip must already be
        /// usable. Updates are not subscribed here; that waits for Show.
        /// </summary>
        static EnemyShip()
        {
            active = false;
            health = MainDatabase.EnemyShip.maxHealth;
            battleState = (byte)EnemyShipStates.ReachingOpponent;
            speed = MainDatabase.EnemyShip.maxSpeed;

            sprite = new Sprite(GameObjects.enemyShipDefaultX, GameObjects.enemyShipDefaultY, "Textures/ship", 0.09f, (byte)Draws.Camera2D);
            sprite.Hide();

            timer = 0;
            interval = 10;
            trackList = new List<WaterTrackParticle>();

            cannonsRangeLeft = new Sprite(GameObjects.enemyShipDefaultX, GameObjects.enemyShipDefaultY, "Textures/enemyCannonsRange", 0.04f, (byte)Draws.Camera2D);
            cannonsRangeLeft.Hide();

            cannonsRangeRight = new Sprite(GameObjects.enemyShipDefaultX, GameObjects.enemyShipDefaultY, "Textures/enemyCannonsRange", 0.04f, (byte)Draws.Camera2D);
            cannonsRangeRight.Hide();

            velocity = new Vector2(speed * (float)Math.Sin(sprite.Rotation), -speed * (float)Math.Cos(sprite.Rotation));
            rangeLeftColorArray = CollectionOfMethods.TextureTo2DArray(cannonsRangeLeft.SpriteTexture);
            rangeRightColorArray = CollectionOfMethods.TextureTo2DArray(cannonsRangeRight.SpriteTexture);
            playerShipColorArray = CollectionOfMethods.TextureTo2DArray(PlayerShip.ShipSprite.SpriteTexture);
            enemyShipColorArray = CollectionOfMethods.TextureTo2DArray(sprite.SpriteTexture);
        }

        private static void RegisterEvents()
        {
            if (active == false)
            {
                Engine.GameUpdated += UpdateHandler;
                active = true;
            }
        }

        private static void KillEvents()
        {
            if (active == true)
            {
                Engine.GameUpdated -= UpdateHandler;
                active = false;
            }
        }

        /// <summary>
        /// Steps run in this order each tick. If CheckForCollisionWithPlayer unsubscribes, the
        /// remaining steps still finish this tick, because removing the handler only affects later
        /// invocations.
        /// </summary>
        private static void UpdateHandler()
        {
            Move();
            CheckForCollisionWithPlayer();
            Fire();
            AddWaterTrack();

            // The range sprites are repositioned after Fire, so Fire tests them where they were
            // left on the previous tick.
            UpdateCannonRanges();
            CheckHealth();
            CheckCoordLimits();
        }

        private static void Move()
        {
            // Each state picks a unit direction; the shared lines below then move the ship and
            // recompute speed.
            switch (battleState)
            {
                case (byte)EnemyShipStates.ReachingOpponent:
                    // Steers toward a point offset from the player by the indent, rotated with the
                    // player's heading.
                    SetDirectionAndGo(GameObjects.enemyShipDirIndentX, GameObjects.enemyShipDirIndentY, PlayerShip.Rotation);
                    break;
                case (byte)EnemyShipStates.Boarding:
                    // With a zero indent the target is the player's position itself.
                    SetDirectionAndGo(0, 0, 0);
                    break;
                case (byte)EnemyShipStates.RunningAway:
                    // State 2 sails with the wind.
                    sprite.Rotation = MainDatabase.Nature.windDirection;
                    velocity.X = (float)Math.Cos(sprite.Rotation);
                    velocity.Y = (float)Math.Sin(sprite.Rotation);
                    break;
            }

            // Moves with the speed from the previous tick, then recomputes speed for the next one.
            sprite.Position += velocity * speed;
            // WrapAngle brings the difference into -π..π and Abs into 0..π. For example, wind 3.0
            // and rotation -3.0 differ by 6.0, which wraps to about -0.28, so angle is about 0.28.
            float angle = Math.Abs(MathHelper.WrapAngle(MainDatabase.Nature.windDirection - sprite.Rotation));
            // Speed is the max speed divided by half the wind angle, wrapped into 0..π; an angle
            // of 0 gives infinity, which the max-speed clamp then caps.
            speed = MainDatabase.EnemyShip.maxSpeed / (angle / 2f);
            // With maxSpeed 2 and angle π, speed is 2 / 1.57 ≈ 1.27, inside both bounds, so
            // neither clamp fires.
            if (speed < GameObjects.minimalShipSpeed)
            {
                speed = GameObjects.minimalShipSpeed;
            }

            if (speed > MainDatabase.EnemyShip.maxSpeed)
            {
                speed = MainDatabase.EnemyShip.maxSpeed;
            }
        }

        /// <summary>
        /// Uses Atan2 from the ship to the target for the heading, then builds a unit velocity from
        /// that heading for Move to scale.
        /// </summary>
        private static void SetDirectionAndGo(int indentX, int indentY, float rotation)
        {
            Vector2 steering = new Vector2(PlayerShip.Position.X, PlayerShip.Position.Y) +
                Vector2.Transform(new Vector2(indentX, indentY), Matrix.CreateRotationZ(rotation));
            sprite.Rotation = (float)Math.Atan2((steering.Y - sprite.Y), (steering.X - sprite.X));
            velocity = new Vector2((float)Math.Cos(sprite.Rotation), (float)Math.Sin(sprite.Rotation));
        }

        private static void CheckForCollisionWithPlayer()
        {
            // Uses the same centre, rotate and translate mapping as the cannonball tests; the
            // player's matrix comes prebuilt from PlayerShip.
            Matrix enemyShipMatrix = Matrix.CreateTranslation(
                -sprite.SpriteTexture.Width / 2, -sprite.SpriteTexture.Height / 2, 0) *
                Matrix.CreateRotationZ(sprite.Rotation) *
                Matrix.CreateTranslation(sprite.X, sprite.Y, 0);

            if (CollectionOfMethods.TexturesCollide(enemyShipColorArray, enemyShipMatrix, playerShipColorArray, PlayerShip.PlayerShipMatrix))
            {
                // Contact ends the fight. The ship and battle bars are hidden, both sides stop
                // firing, the boarding window opens, and updates stop.
                sprite.Hide();
                speed = 0;
                GameInterface.HealthBar.Hide();
                GameInterface.LeftCannonsBar.Hide();
                GameInterface.RightCannonsBar.Hide();
                GameInterface.Stat.Hide();
                stopFiringRight = true;
                stopFiringLeft = true;
                WindowBoarding.Show();
                KillEvents();
            }
        }

        private static void Fire()
        {
            Matrix leftCannonsMatrix = Matrix.CreateTranslation(
                -cannonsRangeLeft.SpriteTexture.Width / 2, -cannonsRangeLeft.SpriteTexture.Height / 2, 0) *
                Matrix.CreateRotationZ(cannonsRangeLeft.Rotation) *
                Matrix.CreateTranslation(cannonsRangeLeft.X, cannonsRangeLeft.Y, 0);

            // The player overlapping the range sprite placed with the left offsets triggers
            // FireCannonBallRight. The right-offset range triggers FireCannonBallLeft.
            if (CollectionOfMethods.TexturesCollide(playerShipColorArray, PlayerShip.PlayerShipMatrix, rangeLeftColorArray, leftCannonsMatrix))
            {
                FireCannonBallRight();
            }

            Matrix rightCannonsMatrix = Matrix.CreateTranslation(
                -cannonsRangeRight.SpriteTexture.Width / 2, -cannonsRangeRight.SpriteTexture.Height / 2, 0) *
                Matrix.CreateRotationZ(cannonsRangeRight.Rotation) *
                Matrix.CreateTranslation(cannonsRangeRight.X, cannonsRangeRight.Y, 0);

            if (CollectionOfMethods.TexturesCollide(playerShipColorArray, PlayerShip.PlayerShipMatrix, rangeRightColorArray, rightCannonsMatrix))
            {
                FireCannonBallLeft();
            }

            // Reload counting runs after the firing checks, so the counter already reaches 1 in
            // the volley's own tick. With maxFireWait 60, the flag clears 59 ticks later and that
            // side can fire again on the 60th.
            if (stopFiringRight == true)
            {
                fireWaitRight++;
                if (fireWaitRight == GameObjects.maxFireWait)
                {
                    stopFiringRight = false;
                }
            }

            if (stopFiringLeft == true)
            {
                fireWaitLeft++;
                if (fireWaitLeft == GameObjects.maxFireWait)
                {
                    stopFiringLeft = false;
                }
            }
        }

        private static void UpdateCannonRanges()
        {
            // Each range sprite sits at a fixed offset rotated with the ship and shares its
            // rotation, so it stays on the same side of the hull as the ship turns.
            Vector2 offset = Vector2.Transform(new Vector2(GameObjects.enemyShipCannonRangeLOffsetX, GameObjects.enemyShipCannonRangeLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
            cannonsRangeLeft.Position = sprite.Position + offset;
            cannonsRangeLeft.Rotation = sprite.Rotation;

            offset = Vector2.Transform(new Vector2(GameObjects.enemyShipCannonRangeROffsetX, GameObjects.enemyShipCannonRangeROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
            cannonsRangeRight.Position = sprite.Position + offset;
            cannonsRangeRight.Rotation = sprite.Rotation;
        }

        private static void CheckHealth()
        {
            // Sinking hides both ships and opens the booty window. Hide unsubscribes the handler,
            // so this runs only once.
            if (health <= 0)
            {
                Hide();
                PlayerShip.Hide();
                WindowBooty.OpenUsingSunkMode();
            }
        }

        private static void AddWaterTrack()
        {
            // Example: with a tick of 4 ms, timer reaches 12 on the third tick, exceeds the
            // interval of 10, and drops one particle.
            timer += ContentConsts.gameTimeMilliseconds;
            if (timer > interval && health > 0)
            {
                trackList.Add(new WaterTrackParticle(sprite.X, sprite.Y, sprite.Rotation));
                // Faded particles are pruned only when a new one is added.
                trackList.RemoveAll(track => track.Faded);
                timer = 0;
            }
        }

        private static void CheckCoordLimits()
        {
            // The battle exits once the ship sails out of this box.
            if (!(ShipSprite.X > -1000 && ShipSprite.Y > -1000
                && ShipSprite.X < 1000 && ShipSprite.Y < 2000))
            {
                ExitBattleAfterLimit();
            }
        }

        /// <summary>
        /// Hides the player and then this ship before switching to the world map scene.
        /// </summary>
        private static void ExitBattleAfterLimit()
        {
            PlayerShip.Hide();
            Hide();
            WorldMapScene.ChangeSceneToWorldMap();
        }

        private static void FireCannonBallRight()
        {
            if (stopFiringRight == false)
            {
                // All three balls of a volley share this velocity, at angle rotation - 1.4 + π and
                // magnitude cannonBallSpeed. Only their spawn offsets differ, each rotated with
                // the ship.
                Vector2 velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f + MathHelper.Pi), (float)Math.Sin(sprite.Rotation - 1.4f + MathHelper.Pi)) * BasicShip.cannonBallSpeed;

                Vector2 indent;
                Vector2 cannonBallCoord;

                indent = Vector2.Transform(new Vector2(GameObjects.firstBallROffsetX, GameObjects.firstBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                cannonBallCoord = sprite.Position + indent;
                Cannonball cannonball = new Cannonball(cannonBallCoord, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonball);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f + MathHelper.Pi), (float)Math.Sin(sprite.Rotation - 1.4f + MathHelper.Pi)) * BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(GameObjects.secondBallROffsetX, GameObjects.secondBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                cannonBallCoord = sprite.Position + indent;
                cannonball = new Cannonball(cannonBallCoord, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonball);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.4f + MathHelper.Pi), (float)Math.Sin(sprite.Rotation - 1.4f + MathHelper.Pi)) * BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(GameObjects.thirdBallROffsetX, GameObjects.thirdBallROffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                cannonBallCoord = sprite.Position + indent;
                cannonball = new Cannonball(cannonBallCoord, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonball);

                // Resetting the counter and raising the flag starts the reload that Fire counts.
                fireWaitRight = 0;
                stopFiringRight = true;
            }
        }

        private static void FireCannonBallLeft()
        {
            if (stopFiringLeft == false)
            {
                // The left volley uses heading rotation - 1.65. The rest mirrors
                // FireCannonBallRight with the left offsets.
                Vector2 velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f), (float)Math.Sin(sprite.Rotation - 1.65f)) * BasicShip.cannonBallSpeed;

                Vector2 indent;
                Vector2 cannonBallCoord;

                indent = Vector2.Transform(new Vector2(GameObjects.firstBallLOffsetX, GameObjects.firstBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                cannonBallCoord = sprite.Position + indent;
                Cannonball cannonball = new Cannonball(cannonBallCoord, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonball);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f), (float)Math.Sin(sprite.Rotation - 1.65f)) * BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(GameObjects.secondBallLOffsetX, GameObjects.secondBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                cannonBallCoord = sprite.Position + indent;
                cannonball = new Cannonball(cannonBallCoord, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonball);

                velocity = new Vector2((float)Math.Cos(sprite.Rotation - 1.65f), (float)Math.Sin(sprite.Rotation - 1.65f)) * BasicShip.cannonBallSpeed;
                indent = Vector2.Transform(new Vector2(GameObjects.thirdBallLOffsetX, GameObjects.thirdBallLOffsetY), Matrix.CreateRotationZ(sprite.Rotation));
                cannonBallCoord = sprite.Position + indent;
                cannonball = new Cannonball(cannonBallCoord, velocity);
                MainDatabase.Cannonballs.cannonBalls.Add(cannonball);

                fireWaitLeft = 0;
                stopFiringLeft = true;
            }
        }

        /// <summary>
        /// Returns the ship to its default spot with zero rotation and speed. It raises both firing
        /// flags, which Show leaves set, so the Fire reload count decides when firing resumes.
        /// </summary>
        public static void Hide()
        {
            sprite.X = GameObjects.enemyShipDefaultX;
            sprite.Y = GameObjects.enemyShipDefaultY;
            sprite.Rotation = 0;
            speed = 0;
            stopFiringRight = true;
            stopFiringLeft = true;
            KillEvents();
            sprite.Hide();
            trackList.Clear();
        }

        public static void Show()
        {
            sprite.Show();
            health = MainDatabase.EnemyShip.maxHealth;
            // Health is reset just above, so the comparison below uses the enemy's max health.
            // Example: player crew 10 against enemy crew 12 gives Boarding. Otherwise a weaker
            // player, or player cannons no stronger than the enemy's, gives ReachingOpponent, and
            // anything else gives RunningAway.
            if (MainDatabase.PlayerShip.currentCrew < MainDatabase.EnemyShip.currentCrew)
            {
                battleState = (byte)EnemyShipStates.Boarding;
            }
            else if (PlayerShip.Health < health || MainDatabase.PlayerShip.cannonsPower <= MainDatabase.EnemyShip.cannonsPower)
            {
                battleState = (byte)EnemyShipStates.ReachingOpponent;
            }
            else
            {
                battleState = (byte)EnemyShipStates.RunningAway;
            }
            RegisterEvents();
        }
    }
}
