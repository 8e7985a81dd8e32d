/*
 * Draws a single textured rectangle in the 3D scene through Engine.Draw3D. The constructor hands
 * position and size to the base, loads the wall texture, then builds six vertices forming two
 * triangles into a vertex buffer. Draw is subscribed only after that, so the texture and buffer
 * exist before the first draw. Draw selects the effect's Textured technique and renders the buffer
 * once per pass.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace OpenSea
{
    class Wall : VertexObject
    {
        Texture2D texture;
        VertexPositionTexture[] vertices;
        VertexBuffer vertexBuffer;

        /// <summary>
        /// Arguments come in x, z, y order and are passed to the base in that same order.
        /// </summary>
        public Wall(int x, int z, int y, int lengthX, int lengthZ, int lengthY, Effect effect)
            : base(effect, x, z, y, lengthX, lengthZ, lengthY)
        {
            InitDataMembers();
            SetUpVertices();
            RegisterEvents();
        }

        void InitDataMembers()
        {
            texture = Constants.ContentConsts.theContentManager.Load<Texture2D>("Ambient/wall");
        }
        void SetUpVertices()
        {
            // The rectangle sits in the plane at depth z + 10 * lengthZ and spans x ± (10 + 10 *
            // lengthX) across, with y - 10 to y + 10 + 10 * lengthY vertically. For x and y at 0
            // with both lengths 1, that is -20 to 20 across and -10 to 20 up.
            vertices = new VertexPositionTexture[6];
            vertices[0].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY + y, 0 + z + 10 * lengthZ);
            // Top corners use texture Y 0 and bottom corners Y 1, so the whole image is stretched
            // upright over the face.
            vertices[0].TextureCoordinate.X = 0;
            vertices[0].TextureCoordinate.Y = 0;
            vertices[1].Position = new Vector3(10 + x + 10 * lengthX, -10 + y, 0 + z + 10 * lengthZ);
            vertices[1].TextureCoordinate.X = 1;
            vertices[1].TextureCoordinate.Y = 1;
            vertices[2].Position = new Vector3(-10 + x - 10 * lengthX, -10 + y, 0 + z + 10 * lengthZ);
            vertices[2].TextureCoordinate.X = 0;
            vertices[2].TextureCoordinate.Y = 1;

            // The second triangle reuses the bottom-right and top-left corners, sharing the
            // diagonal with the first.
            vertices[3].Position = new Vector3(10 + x + 10 * lengthX, -10 + y, 0 + z + 10 * lengthZ);
            vertices[3].TextureCoordinate.X = 1;
            vertices[3].TextureCoordinate.Y = 1;
            vertices[4].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY + y, 0 + z + 10 * lengthZ);
            vertices[4].TextureCoordinate.X = 0;
            vertices[4].TextureCoordinate.Y = 0;
            vertices[5].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY + y, 0 + z + 10 * lengthZ);
            vertices[5].TextureCoordinate.X = 1;
            vertices[5].TextureCoordinate.Y = 0;

            // Sized for exactly six vertices. WriteOnly suits a buffer that is filled once here
            // and never read back.
            vertexBuffer = new VertexBuffer(Constants.ContentConsts.device, vertices.Length *
                VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            vertexBuffer.SetData<VertexPositionTexture>(vertices);
        }
        void RegisterEvents()
        {
            Engine.Draw3D += new Engine.DelegateDraw3D(Draw);
        }

        void Draw()
        {
            effect.CurrentTechnique = effect.Techniques["Textured"];
            effect.Parameters["xTexture"].SetValue(texture);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();
                // Declaration and vertex source are set inside every pass, just before drawing.
                Constants.ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                Constants.ContentConsts.device.Vertices[0].SetSource(vertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                // Triangle count is the vertex count divided by 3, so six vertices give 2
                // triangles.
                Constants.ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);
                pass.End();
            }
            effect.End();
        }
    }
}
