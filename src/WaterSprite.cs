/*
 * Draws an image through a shader effect whose speed parameter rises on every update, so the
 * shader receives a steadily growing value. The constructor picks the effect by draw mode but
 * leaves the sprite hidden. Show hooks Draw to one of two immediate-sorting draw events and Update
 * to Engine.GameUpdated, and Hide removes the same pair.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;

namespace OpenSea
{
    class WaterSprite : ImageGraphicObject
    {
        private Effect waterEffect;
        private float speed;
        private byte drawType;

        public WaterSprite(int x, int y, string assetName, byte drawType) : base(assetName, new Vector2(x, y))
        {
            speed = 0.0f;
            this.drawType = drawType;
            // The mode selects both the effect asset here and, in Show and Hide, which draw event
            // is used.
            switch (this.drawType)
            {
                case (byte)WaterSpriteDraws.ImmediateSorting:
                    this.waterEffect = ContentConsts.theContentManager.Load<Effect>("Water");
                    break;
                case (byte)WaterSpriteDraws.Camera2D:
                    this.waterEffect = ContentConsts.theContentManager.Load<Effect>("Water2");
                    break;
            }
        }

        private void Update()
        {
            // Advances by 0.05 per tick with no time scaling, reaching 3.0 after 60 updates.
            this.speed += 0.05f;
            this.waterEffect.Parameters["speed"].SetValue(speed);
        }

        private void Draw(SpriteBatch spriteBatch)
        {
            // Only the first pass of the current technique is applied around the image draw.
            waterEffect.Begin();
            EffectPass currentPass = waterEffect.CurrentTechnique.Passes[0];
            currentPass.Begin();

            spriteBatch.Draw(image, position, Color.White);

            currentPass.End();
            waterEffect.End();
        }

        public void Hide()
        {
            if (visible == true)
            {
                switch (this.drawType)
                {
                    case (byte)WaterSpriteDraws.ImmediateSorting:
                        Engine.Draw2DImmediateSortingExtra -= Draw;
                        break;
                    case (byte)WaterSpriteDraws.Camera2D:
                        Engine.Draw2DImmediateSortingCamera -= Draw;
                        break;
                }
                Engine.GameUpdated -= Update;
                visible = false;
            }
        }

        public void Show()
        {
            if (visible == false)
            {
                switch (this.drawType)
                {
                    case (byte)WaterSpriteDraws.ImmediateSorting:
                        Engine.Draw2DImmediateSortingExtra += Draw;
                        break;
                    case (byte)WaterSpriteDraws.Camera2D:
                        Engine.Draw2DImmediateSortingCamera += Draw;
                        break;
                }
                Engine.GameUpdated += this.Update;
                visible = true;
            }
        }
    }
}
