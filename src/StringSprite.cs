/*
 * Draws a line of text through the engine's Draw2D event, either in a fixed colour or with an
 * alpha read each frame from the inherited alphaValue. Both constructors store the draw mode and
 * call Show, so a new instance is visible at once. Show and Hide add and remove the matching draw
 * method, and the inherited visible flag keeps it from being added twice.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class StringSprite : TextGraphicObject
    {
        private Color color;
        /// <summary>
        /// Fixed at construction; Hide relies on it to remove the same handler Show added.
        /// </summary>
        private byte drawType;

        public Color TextColor
        {
            get { return color; }
            set { color = value; }
        }

        public StringSprite(int x, int y, string text, SpriteFont font, Color color) : base(text, new Vector2(x, y))
        {
            InitDataMembers(x, y, text, font, color);

            Show();
        }

        public StringSprite(int x, int y, string text, SpriteFont font, Color color, byte drawType) : base(text, new Vector2(x, y))
        {
            InitDataMembers(x, y, text, font, color, drawType);

            Show();
        }

        /// <summary>
        /// The five-argument form always uses RegularColor and keeps the colour's own alpha.
        /// </summary>
        private void InitDataMembers(int x, int y, string text, SpriteFont font, Color color)
        {
            drawType = (byte)Constants.StringDraws.RegularColor;
            this.font = font;
            this.color = color;
        }

        private void InitDataMembers(int x, int y, string text, SpriteFont font, Color color, byte drawType)
        {
            this.drawType = drawType;
            this.font = font;
            // Replaces the colour's alpha with alphaValue as it stands at construction time.
            this.color = new Color(color.R, color.G, color.B, this.alphaValue);
        }

        public void Show()
        {
            if (visible == false)
            {
                switch (drawType)
                {
                    case (byte)Constants.StringDraws.RegularColor:
                        Engine.Draw2D += Draw;
                        break;
                    case (byte)Constants.StringDraws.ColorWithAlpha:
                        Engine.Draw2D += this.DrawWithAlpha;
                        break;
                }
                // With any other drawType nothing is subscribed, but visible still becomes true.
                visible = true;
            }
        }

        public void Hide()
        {
            if (visible == true)
            {
                switch (drawType)
                {
                    case (byte)Constants.StringDraws.RegularColor:
                        Engine.Draw2D -= Draw;
                        break;
                    case (byte)Constants.StringDraws.ColorWithAlpha:
                        Engine.Draw2D -= this.DrawWithAlpha;
                        break;
                }
                visible = false;
            }
        }

        private void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(font, text, position, color, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.05f);
        }

        private void DrawWithAlpha(SpriteBatch spriteBatch)
        {
            // Alpha is clamped to 0..255 before the byte cast, so a value of 300 draws as 255.
            spriteBatch.DrawString(font, text, position, 
                new Color(color.R, color.G, color.B, (byte)MathHelper.Clamp(this.alphaValue, 0, 255)),
                0f, Vector2.Zero, 1f, SpriteEffects.None, 0.05f);
        }
    }
}
