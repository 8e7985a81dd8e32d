/*
 * Adds a Texture2D to GraphicObject, loaded through the shared content manager when the object is
 * built and replaceable later through SpriteTexture.
 */
namespace OpenSea
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using OpenSea.Constants;

    class ImageGraphicObject : GraphicObject
    {
        public Texture2D SpriteTexture
        {
            get
            {
                return image;
            }

            set
            {
                image = value;
            }
        }

        protected Texture2D image;

        /// <summary>
        /// An empty asset name skips loading and leaves image null until SpriteTexture is set. The
        /// constructor is protected, so only subclasses build this object.
        /// </summary>
        protected ImageGraphicObject(string assetName, Vector2 position) : base(position)
        {
            // Check the asset name is not empty.
            if (assetName != "")
            {
                // Load the texture.
                image = ContentConsts.theContentManager.Load<Texture2D>(assetName);
            }
        }
    }
}
