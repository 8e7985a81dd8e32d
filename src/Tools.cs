/*
 * Base types for drawable objects. GraphicObject keeps a float position with integer and float
 * views of each axis. It also keeps an alpha byte that starts at 255, the largest byte value, and
 * a visibility flag that starts false; the flag has no public setter, so only derived classes
 * change it. TextGraphicObject adds the text and font used by string sprites. BasicVertexObject
 * keeps an effect, three coordinates and a textured-vertex declaration built from the shared
 * graphics device.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;

namespace OpenSea
{
    internal class GraphicObject
    {
        protected Vector2 position;
        protected bool visible;
        protected byte alphaValue;

        /// <summary>
        /// The int views truncate toward zero, so a position of 12.9 reads as 12 and -0.5 reads as
        /// 0; Xfloat and Yfloat keep the fraction.
        /// </summary>
        public int X
        {
            get { return (int)position.X; }
            set { position.X = value; }
        }

        public float Xfloat
        {
            get { return position.X; }
            set { position.X = value; }
        }

        public int Y
        {
            get { return (int)position.Y; }
            set { position.Y = value; }
        }

        public float Yfloat
        {
            get { return position.Y; }
            set { position.Y = value; }
        }

        public bool Visible
        {
            get { return visible; }
        }

        public byte AlphaValue
        {
            get { return alphaValue; }
            set { alphaValue = value; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        /// <summary>
        /// The constructor is protected, so only derived classes create these objects, and every
        /// object starts hidden.
        /// </summary>
        protected GraphicObject(Vector2 position)
        {
            this.position = position;
            visible = false;
            alphaValue = 255;
        }
    }

    internal class TextGraphicObject : GraphicObject
    {
        protected SpriteFont font;
        protected string text;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public SpriteFont Font
        {
            get { return font; }
            set { font = value; }
        }

        /// <summary>
        /// The font is not set here and stays null until Font is assigned, so it must be set before
        /// anything measures or draws the text.
        /// </summary>
        protected TextGraphicObject(string text, Vector2 position)
            : base(position)
        {
            this.text = text;
        }
    }

    internal class BasicVertexObject
    {
        protected Effect effect;

        protected float x;
        protected float z;
        protected float y;
        protected VertexDeclaration texturedVertexDeclaration;

        /// <summary>
        /// Parameters arrive in x, z, y order, not x, y, z. ContentConsts.device must already
        /// exist, because the vertex declaration is built from it here.
        /// </summary>
        protected BasicVertexObject(Effect effect, float x, float z, float y)
        {
            this.effect = effect;
            this.x = x;
            this.z = z;
            this.y = y;

            //VertexPositionTexture это формат текстурированой вершины.
            texturedVertexDeclaration = new VertexDeclaration(ContentConsts.device, VertexPositionTexture.VertexElements);
        }
    }
}
