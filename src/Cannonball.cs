/*
 * Moves one cannonball each game tick, tests it pixel by pixel against both the enemy and the
 * player ship, applies damage and a speed penalty on a hit, and retires balls that hit something
 * or stray too far from the player. The constructor subscribes Update to Engine.GameUpdated, and
 * Hide unsubscribes it. Retiring goes through the shared MainDatabase.Cannonballs.ToRemove list.
 * Each ball's Update drains that list after its own checks, hiding every queued ball and dropping
 * it from cannonBalls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace OpenSea
{
    class Cannonball
    {
        private Sprite cannonballSprite;
        private Vector2 velocity;
        /// <summary>
        /// Pixel colour grids are built once at construction, so the per-tick collision tests never
        /// read texture data again.
        /// </summary>
        private Color[,] cannonballColorArray;
        private Color[,] enemyShipColorArray;
        private Color[,] playerShipColorArray;

        public Cannonball(Vector2 position, Vector2 velocity)
        {
            InitDataMembers(position, velocity);
            RegisterEvents();
        }

        private void InitDataMembers(Vector2 position, Vector2 velocity)
        {
            // Position components are cast to int, which truncates toward zero: a spawn point of
            // (10.7, -3.2) becomes (10, -3).
            this.cannonballSprite = new Sprite((int)position.X, (int)position.Y, "Textures/cannonball", 0.05f, (byte)Constants.Draws.Camera2D);
            this.velocity = velocity;
            cannonballColorArray = CollectionOfMethods.TextureTo2DArray(cannonballSprite.SpriteTexture);
            // Reads the ship sprites through EnemyShip and PlayerShip, so both ships must already
            // have textures when a ball is created.
            enemyShipColorArray = CollectionOfMethods.TextureTo2DArray(EnemyShip.ShipSprite.SpriteTexture);
            playerShipColorArray = CollectionOfMethods.TextureTo2DArray(PlayerShip.ShipSprite.SpriteTexture);
        }

        private void RegisterEvents()
        {
            Engine.GameUpdated += this.Update;
        }

        private void KillEvents()
        {
            Engine.GameUpdated -= this.Update;
        }

        /// <summary>
        /// Order matters: the ball moves first and both hit tests use the new position. Removal
        /// runs last, so a ball queued by a hit is hidden and dropped in the same tick.
        /// </summary>
        private void Update()
        {
            this.Move();
            CollisionCheckEnemy();
            CollisionCheckPlayer();
            CannonballRemovingActions();
        }

        private void Move()
        {
            // Velocity is added once per tick with no time scaling, so it is measured in pixels
            // per update.
            this.cannonballSprite.Position += this.velocity;
        }

        private void CollisionCheckEnemy()
        {
            // Maps ship texture pixels to world space: shift so the texture centre is the origin,
            // rotate by the sprite rotation, then move to the sprite position. Width / 2 is
            // integer division, so a 61-pixel width centres at 30.
            Matrix enemyShipMatrix = Matrix.CreateTranslation(
                -EnemyShip.ShipSprite.SpriteTexture.Width / 2, -EnemyShip.ShipSprite.SpriteTexture.Height / 2, 0) * 
                Matrix.CreateRotationZ(EnemyShip.ShipSprite.Rotation) * 
                Matrix.CreateTranslation(EnemyShip.ShipSprite.X, EnemyShip.ShipSprite.Y, 0);

            Matrix cannonMatrix = Matrix.CreateTranslation(
                -cannonballSprite.SpriteTexture.Width/2, -cannonballSprite.SpriteTexture.Height/2, 0) *
                Matrix.CreateRotationZ(cannonballSprite.Rotation) *
                Matrix.CreateTranslation(cannonballSprite.X, cannonballSprite.Y, 0);

            // The ball is tested against the enemy whichever ship fired it.
            if (CollectionOfMethods.TexturesCollide(enemyShipColorArray, enemyShipMatrix, cannonballColorArray, cannonMatrix))
            {
                new Explosion(cannonballSprite.X, cannonballSprite.Y);
                MainDatabase.Cannonballs.ToRemove.Add(this);

                // Speed loss compounds across hits. With maxHealth 100 and power 10, the first hit
                // leaves 90 and scales maxSpeed by 0.9. The second leaves 80 and scales it by 0.8
                // again, giving 0.72 of the starting value.
                EnemyShip.Health -= MainDatabase.PlayerShip.cannonsPower;
                float lifePercent = (float)EnemyShip.Health / (float)MainDatabase.EnemyShip.maxHealth;
                MainDatabase.EnemyShip.maxSpeed *= lifePercent;
            }
        }

        private void CollisionCheckPlayer()
        {
            Matrix playerShipMatrix = Matrix.CreateTranslation(
                -PlayerShip.ShipSprite.SpriteTexture.Width / 2, -PlayerShip.ShipSprite.SpriteTexture.Height / 2, 0) *
                Matrix.CreateRotationZ(PlayerShip.ShipSprite.Rotation) *
                Matrix.CreateTranslation(PlayerShip.ShipSprite.X, PlayerShip.ShipSprite.Y, 0);

            Matrix cannonMatrix = Matrix.CreateTranslation(
                -cannonballSprite.SpriteTexture.Width / 2, -cannonballSprite.SpriteTexture.Height / 2, 0) *
                Matrix.CreateRotationZ(cannonballSprite.Rotation) *
                Matrix.CreateTranslation(cannonballSprite.X, cannonballSprite.Y, 0);

            if (CollectionOfMethods.TexturesCollide(playerShipColorArray, playerShipMatrix, cannonballColorArray, cannonMatrix))
            {
                new Explosion(cannonballSprite.X, cannonballSprite.Y);
                MainDatabase.Cannonballs.ToRemove.Add(this);

                // The bar drop is computed as a percentage and truncated: power 15 against
                // maxHealth 200 gives 7.5, so the bar decreases by 7.
                float healthLosePercent = (float)MainDatabase.EnemyShip.cannonsPower / (float)MainDatabase.PlayerShip.maxHealth * 100;
                GameInterface.HealthBar.Decrease((int)healthLosePercent);
                PlayerShip.Health -= MainDatabase.EnemyShip.cannonsPower;
                float lifePercent = (float)PlayerShip.Health / (float)MainDatabase.PlayerShip.maxHealth;
                MainDatabase.PlayerShip.maxSpeed *= lifePercent;
            }
        }

        private void CannonballRemovingActions()
        {
            // A ball is retired once it is more than half the viewport width or height from the
            // player's position on either axis.
            Vector2 fromPlayerToCannonball = cannonballSprite.Position - PlayerShip.Position;

            if (Math.Abs(fromPlayerToCannonball.X) > Constants.ContentConsts.viewport.Width / 2 
                || Math.Abs(fromPlayerToCannonball.Y) > Constants.ContentConsts.viewport.Height / 2)
            {
                MainDatabase.Cannonballs.ToRemove.Add(this);
            }

            // The whole shared list is drained here, including entries queued by any other caller,
            // and it is then cleared so no ball is processed twice.
            foreach (Cannonball cannonball in MainDatabase.Cannonballs.ToRemove)
            {
                cannonball.Hide();
                MainDatabase.Cannonballs.cannonBalls.Remove(cannonball);
            }

            MainDatabase.Cannonballs.ToRemove.Clear();
        }

        /// <summary>
        /// Unsubscribing stops further updates for this ball; the sprite is hidden as well.
        /// </summary>
        public void Hide()
        {
            KillEvents();
            this.cannonballSprite.Hide();
        }
    }
}
