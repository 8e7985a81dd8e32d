/*
 * Draws a line of text on the 2D layer with an alpha that can fade out. The visible flag records
 * whether Draw is hooked into Engine.Draw2D. SetToDisappearing hooks a per-update fade; at alpha 0
 * it unhooks Draw, restores alpha to 255 and unhooks itself.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class TexturedStringSprite : TextGraphicObject
    {
        public TexturedStringSprite(int x, int y, string text)
            : base(text, new Vector2(x, y))
        {
            InitDataMembers();
            RegisterEvents();
        }
        private void InitDataMembers()
        {
            font = Constants.ContentConsts.theContentManager.Load<SpriteFont>("Font textures/Texture");
        }
        public void RegisterEvents()
        {
            // Because visible doubles as the subscription flag, repeated calls add Draw only once.
            if (visible == false)
            {
                Engine.Draw2D += new Engine.DelegateDraw2D(Draw);
                visible = true;
            }
        }
        public void KillEvents()
        {
            if (visible == true)
            {
                Engine.Draw2D -= new Engine.DelegateDraw2D(Draw);
                visible = false;
            }
        }
        private void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(font, text, position, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0, 255)));
        }

        //Disappearing

        private void Engine_GameUpdated()
        {
            // Alpha drops one step per game update, so a fade from 255 takes 255 updates before
            // the text is removed.
            if (alphaValue > 0)
            {
                alphaValue--;
            }
            else
            {
                KillEvents();
                alphaValue = 255;
                Engine.GameUpdated -= new Engine.DelegateGameUpdated(Engine_GameUpdated);
            }
        }
        public void SetToDisappearing()
        {
            Engine.GameUpdated += new Engine.DelegateGameUpdated(Engine_GameUpdated);
        }
    }
}
