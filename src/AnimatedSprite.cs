/*
 * Plays a frame animation by swapping the sprite's texture on a timer. While the sprite is shown,
 * Animate is attached to the engine's update event, and each time the elapsed time passes the
 * interval it loads the next numbered texture and resizes the draw limits to match it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;

namespace OpenSea
{
    class AnimatedSprite : Sprite
    {
        string animationFolderName;
        byte currentFrameNumber;
        float timer;
        float interval;
        int maxNum;

        /// <summary>
        /// This must be set before the first interval passes after showing, since Animate appends
        /// the frame number to it to name each texture.
        /// </summary>
        public string AnimationFolderName
        {
            get { return animationFolderName; }
            set { animationFolderName = value; }
        }
      
        public AnimatedSprite(float layer, int maxNum)
            : base(0, 0, layer)
        {
            InitDataMembers(maxNum);
            Show();
        }
        void InitDataMembers(int maxNum)
        {
            this.maxNum = maxNum;
            currentFrameNumber = 0;
            timer = 0;
            // About 83 ms per frame, roughly twelve frame changes a second.
            interval = 83.333333f;
        }
        void Animate()
        {
            timer += ContentConsts.gameTimeMilliseconds;

            if (timer > interval)
            {
                // Frames 0 through maxNum are loaded, so maxNum 3 plays four textures. The tick
                // that resets to 0 loads nothing, so frame 3 stays on screen one interval longer.
                if (currentFrameNumber <= maxNum)
                {                    
                    image = ContentConsts.theContentManager.Load<Texture2D>(animationFolderName + currentFrameNumber);
                    widthLimit = image.Width;
                    heightLimit = image.Height;
                    currentFrameNumber++;
                }
                else
                    currentFrameNumber = 0;
                timer = 0;
            }
        }
        public override void Show()
        {
            // The visible check runs before base.Show sets the flag, so Animate is attached at
            // most once while shown.
            if (!visible)
            {
                Engine.GameUpdated += Animate;
            }
                base.Show();
        }
        public override void Hide()
        {
            if (visible)
            {
                Engine.GameUpdated -= Animate;
            }
            base.Hide();
        }
    }
}
