/*
 * Provides the basic drawable object. When shown, it attaches one of its draw methods to the
 * engine draw event chosen by drawType, and when hidden it detaches that same method; the visible
 * flag prevents a second attachment. The texture, position and alpha used by the draw methods live
 * in the base object, and AssetName reloads the texture and resets the crop size. It also answers
 * mouse queries by testing the pointer against the texture bounds and then against the alpha of
 * the pixel under it.
 */
#region Using directives

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;

#endregion

namespace OpenSea
{
    class Sprite : ImageGraphicObject
    {
        /// <summary>
        /// Size in pixels drawn by Draw, cropped from the top-left of the texture; AssetName resets
        /// both limits to the full texture size.
        /// </summary>
        protected int widthLimit;
        protected int heightLimit;
        protected float layer;
        /// <summary>
        /// Selects the engine event that Show attaches to. Hide detaches using the current value,
        /// so changing DrawType while the sprite is shown leaves the old handler attached.
        /// </summary>
        byte drawType;
        protected float rotation;          
        Vector2 origin;
        float scale;
        string assetName;

        public int WidthLimit
        {
            get { return widthLimit; }
            set { widthLimit = value; }
        }
        public int HeightLimit
        {
            get { return heightLimit; }
            set { heightLimit = value; }
        }
        public string AssetName
        {
            set
            {
                assetName = value;
                // The texture is loaded through the content manager on every assignment, including
                // repeated assignments of the same name.
                image = ContentConsts.theContentManager.Load<Texture2D>(value);
                widthLimit = image.Width;
                heightLimit = image.Height;
            }
            get { return assetName; }
        }
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }
        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
        public byte DrawType
        {
            set { drawType = value; }
            get { return drawType; }
        }
        public Vector2 Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public Sprite(int x, int y, string assetName, float layer)
            : base (assetName, new Vector2(x, y))
        {
            InitDataMembers(x, y, assetName, layer);
            Show();
        }
        public Sprite(int x, int y, string assetName, float layer, byte drawType)
            : base(assetName, new Vector2(x, y))
        {
            this.layer = layer;
            rotation = 0f;
            origin = Vector2.Zero;
            this.drawType = drawType;
            scale = 1;
            Show();
        }
        public Sprite(int x, int y, string assetName, float layer, byte drawType, float scale, float rotation)
            : base(assetName, new Vector2(x, y))
        {
            this.layer = layer;
            this.rotation = rotation;
            origin = Vector2.Zero;
            this.drawType = drawType;
            this.scale = scale;
            Show();
        }
        /// <summary>
        /// No asset name is given here; a texture can be supplied later through AssetName, and
        /// every draw method skips while image is null.
        /// </summary>
        public Sprite(float layer)
            :base("", Vector2.Zero)
        {
            InitDataMembers(layer);
            Show();
        }
        public Sprite(int x, int y, float layer)
            : base("", new Vector2(x, y))
        {
            InitDataMembers(x, y, layer);
            Show();
        }
        void InitDataMembers(int x, int y, string assetName, float layer)
        {
            InitDataMembers(x, y, layer);
            // The width and height limits come from the texture only when an asset name was given.
            if (!assetName.Equals(""))
            {
                widthLimit = image.Width;
                heightLimit = image.Height;
                this.assetName = assetName;
            }
        }
        void InitDataMembers(int x, int y, float layer)
        {
            this.layer = layer;
            rotation = 0f;
            origin = Vector2.Zero;
            // Constructors that go through here draw with Static2D.
            drawType = (byte)Draws.Static2D;
        }
        void InitDataMembers(float layer)
        {
            InitDataMembers(0, 0, layer);
        }
        public virtual void Show()
        {
            if (!visible)
            {
                switch (drawType)
                {
                    case (byte)Draws.Static2D:
                        Engine.Draw2D += Draw;
                        break;
                    case (byte)Draws.ImmediateSorting2D:
                        Engine.Draw2DImmediateSorting += DrawImmediate;
                        break;
                    case (byte)Draws.StaticScale2D:
                        Engine.Draw2D += DrawWithScale;
                        break;
                    case (byte)Draws.Camera2D:
                        Engine.DrawCamera2D += DrawCamera2D;
                        break;
                    case (byte)Draws.CameraAdditiveBlending2D:
                        Engine.DrawCameraAdditiveBlending2D += DrawCameraAdditive2D;
                        break;
                    // An unknown drawType attaches nothing but still marks the sprite visible, and
                    // Hide then detaches nothing.
                    default:
                        break;
                }
                visible = true;
            }
        }
        public virtual void Hide()
        {
            if (visible)
            {
                switch (drawType)
                {
                    case (byte)Draws.Static2D:
                        Engine.Draw2D -= Draw;
                        break;
                    case (byte)Draws.ImmediateSorting2D:
                        Engine.Draw2DImmediateSorting -= DrawImmediate;
                        break;
                    case (byte)Draws.StaticScale2D:
                        Engine.Draw2D -= DrawWithScale;
                        break;
                    case (byte)Draws.Camera2D:
                        Engine.DrawCamera2D -= DrawCamera2D;
                        break;
                    case (byte)Draws.CameraAdditiveBlending2D:
                        Engine.DrawCameraAdditiveBlending2D -= DrawCameraAdditive2D;
                        break;
                    default:
                        break;
                }
                visible = false;
            }
        }
        void DrawCamera2D(SpriteBatch cameraSpriteBatch)
        {
            // The origin is the texture centre, so position marks the sprite's centre and rotation
            // and scale turn about it. Alpha is clamped to 0–255 before the byte cast.
            if (image != null)
                cameraSpriteBatch.Draw(image, position, null, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, new Vector2(image.Width / 2, image.Height / 2), scale, SpriteEffects.None, layer);
        }
        void DrawCameraAdditive2D(SpriteBatch cameraSpriteBatch)
        {
            // This draws exactly as DrawCamera2D does; only the engine event it is attached to
            // differs.
            if (image != null)
                cameraSpriteBatch.Draw(image, position, null, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, new Vector2(image.Width / 2, image.Height / 2), scale, SpriteEffects.None, layer);
        }
        protected void Draw(SpriteBatch spriteBatch)
        {
            // The destination size works out to widthLimit by heightLimit, and the source
            // rectangle crops from the top-left, so a smaller limit clips the image instead of
            // squashing it.
            if (image != null)
                spriteBatch.Draw(image, new Rectangle((int)position.X, (int)position.Y, image.Width - (image.Width - widthLimit), heightLimit), new Rectangle(0, 0, widthLimit, heightLimit), new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, origin, SpriteEffects.None, layer);
        }
        protected void DrawWithScale(SpriteBatch spriteBatch)
        {
            // This uses the origin field, which starts at the top-left corner, and scales the
            // whole texture instead of cropping it.
            if (image != null)
                spriteBatch.Draw(image, position, null, new Color(255, 255, 255, (byte)MathHelper.Clamp(alphaValue, 0f, 255f)), rotation, origin, scale, SpriteEffects.None, layer);
        }
        protected void DrawImmediate(SpriteBatch spriteBatch)
        {
            // Draws the whole texture at position, with no rotation, scale, origin or layer.
            if (image != null)
                spriteBatch.Draw(image, position, new Color(255, 255, 255, alphaValue));
        }
        //ClickHandler
        public bool OnClick()
        {
            // Returns true on every update while the left button is held over the sprite, not only
            // on the update where the press begins.
            if (Microsoft.Xna.Framework.Input.Mouse.GetState().LeftButton == Microsoft.Xna.Framework.Input.ButtonState.Pressed && MouseOver())
                return true;
            else return false;
        }
        public bool MouseOver()
        {
            // The bounds test runs before HitAlpha so the pixel index is never built from a point
            // outside the texture; a sprite with no texture yet is never under the mouse.
            if (visible && image != null)
                if (
                    Microsoft.Xna.Framework.Input.Mouse.GetState().X < X + image.Width &&
                    Microsoft.Xna.Framework.Input.Mouse.GetState().X >= X &&
                    Microsoft.Xna.Framework.Input.Mouse.GetState().Y >= Y &&
                    Microsoft.Xna.Framework.Input.Mouse.GetState().Y <= Y + image.Height
                   )
                    if (
                        HitAlpha(X, Y, image, Microsoft.Xna.Framework.Input.Mouse.GetState().X, Microsoft.Xna.Framework.Input.Mouse.GetState().Y)
                       )
                        return true;
            return false;
        }
        public bool HitAlpha(float tx, float ty, Texture2D tex, int x, int y)
        {
            // The whole texture is copied into a new array on each call.
            uint[] imageData = new uint[tex.Width * tex.Height];
            tex.GetData(imageData);

            // This bound catches points on the bottom edge that MouseOver lets through. For a 32
            // by 32 texture at (100, 100), the point (110, 132) gives index 10 + 32 × 32 = 1034,
            // which is not below 1024, so it counts as a miss.
            if (x - (int)tx + (y - (int)ty) * tex.Width < (tex.Width * tex.Height))
            {
                // The top byte of the pixel is compared with 20, and anything above counts as a
                // hit: a pixel of 0x80FFFFFF gives 128, which is a hit.
                if (((imageData[x - (int)tx + (y - (int)ty) * tex.Width] & 0xFF000000) >> 24) > 20)
                {
                    return true;
                }
            }
            return false;
        }

    }
}
