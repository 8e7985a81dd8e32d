/*
 * Moves a cloud sprite and its shadow sprite together across the 2D camera view on each engine
 * update, heading along the wind direction read when the cloud is built. The constructor builds
 * both sprites from one numbered texture pair and subscribes UpdateCloud to Engine.GameUpdated.
 * Hide and Show switch both sprites and that subscription together. The starting position is kept
 * so a cloud that drifts too far can be put back where it began.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class Cloud
    {
        private Sprite cloudSprite;
        private Sprite cloudShadowSprite;
        /// <summary>
        /// Start point used by the reset in UpdateCloud; the shadow's start is derived from it
        /// rather than stored.
        /// </summary>
        private Vector2 originalPos;
        private float speed;

        public Sprite CloudSprite
        {
            get { return cloudSprite; }
        }

        public Cloud(int x, int y, int codeNum)
        {
            InitDataMembers(x, y, codeNum);
            RegisterEvents();
        }

        private void InitDataMembers(int x, int y, int codeNum)
        {
            originalPos = new Vector2(x, y);
            // Distance moved per update along the heading; with a rotation of 0 the cloud gains
            // 0.3 on X and nothing on Y each update.
            speed = 0.3f;
            cloudSprite = new Sprite(x, y, "Textures/cloud" + codeNum, 0.04f, (byte)Constants.Draws.Camera2D);
            // The wind direction is copied once here, so later changes to
            // MainDatabase.Nature.windDirection don't turn an existing cloud.
            cloudSprite.Rotation = MainDatabase.Nature.windDirection;
            cloudShadowSprite = new Sprite(x + Constants.GameObjects.cloudShadowIndent, y + Constants.GameObjects.cloudShadowIndent, "Textures/cloud" + codeNum + "Shadow", 0.05f, (byte)Constants.Draws.Camera2D);
            // Both sprites get the same rotation, so UpdateCloud moves them by the same vector
            // each update.
            cloudShadowSprite.Rotation = MainDatabase.Nature.windDirection;
        }

        private void RegisterEvents()
        {
            // Removing first keeps a single subscription, since the constructor and Show both
            // register.
            Engine.GameUpdated -= this.UpdateCloud;
            Engine.GameUpdated += this.UpdateCloud;
        }

        private void KillEvents()
        {
            Engine.GameUpdated -= this.UpdateCloud;
        }

        private void UpdateCloud()
        {
            // The heading is read from each sprite's Rotation on every update, so setting Rotation
            // later changes the drift direction.
            cloudSprite.Position += new Vector2(speed * (float)Math.Cos(cloudSprite.Rotation), speed * (float)Math.Sin(cloudSprite.Rotation));
            cloudShadowSprite.Position += new Vector2(speed * (float)Math.Cos(cloudShadowSprite.Rotation), speed * (float)Math.Sin(cloudShadowSprite.Rotation));
            // Past 1000 or -1000 on either axis the pair jumps back to its start, with the shadow
            // keeping its 25-pixel offset.
            if (cloudSprite.X >= Constants.GameObjects.cloudMaxX || cloudSprite.Y >= Constants.GameObjects.cloudMaxY || cloudSprite.X <= -Constants.GameObjects.cloudMaxX || cloudSprite.Y <= -Constants.GameObjects.cloudMaxY)
            {
                cloudSprite.X = (int)originalPos.X;
                cloudSprite.Y = (int)originalPos.Y;
                cloudShadowSprite.X = (int)originalPos.X + Constants.GameObjects.cloudShadowIndent;
                cloudShadowSprite.Y = (int)originalPos.Y + Constants.GameObjects.cloudShadowIndent;
            }
        }

        /// <summary>
        /// Unsubscribing stops movement while hidden; Show subscribes again.
        /// </summary>
        public void Hide()
        {
            cloudSprite.Hide();
            cloudShadowSprite.Hide();
            KillEvents();
        }

        public void Show()
        {
            cloudSprite.Show();
            cloudShadowSprite.Show();
            RegisterEvents();
        }
    }
}
