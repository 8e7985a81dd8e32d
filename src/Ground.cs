/*
 * Draws one textured square floor tile in 3D. The constructor loads the pavement texture, builds
 * six vertices for two triangles offset by the inherited x and z, and hooks Draw into
 * Engine.Draw3D. Draw then renders the vertex array through every pass of the effect given to the
 * constructor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    class Ground : BasicVertexObject
    {
        Texture2D texture;
        VertexPositionTexture[] vertices;
        VertexBuffer vertexBuffer;

        public Ground(int x, int z, Effect effect)
            : base(effect, x, z, 0)
        {
            InitDataMembers();
            SetUpVertices();
            RegisterEvents();
        }
        private void InitDataMembers()
        {
            texture = Constants.ContentConsts.theContentManager.Load<Texture2D>("Ambient/pavement");
        }
        private void SetUpVertices()
        {
            // Six vertices form two triangles covering x-30..x-10 and z-20..z at height -10.
            // Vertices 2 and 3 repeat, as do 0 and 5, because a triangle list needs each
            // triangle's three corners in full. Texture coordinates run 0 to 1 across the tile, so
            // the image is stretched once over it.
            vertices = new VertexPositionTexture[6];  

            vertices[0].Position = new Vector3(-10 + x, -10, 0 + z);
            vertices[0].TextureCoordinate.X = 1;
            vertices[0].TextureCoordinate.Y = 1;

            vertices[1].Position = new Vector3(-30 + x, -10, 0 + z);
            vertices[1].TextureCoordinate.X = 0;
            vertices[1].TextureCoordinate.Y = 1;

            vertices[2].Position = new Vector3(-30 + x, -10, -20 + z);
            vertices[2].TextureCoordinate.X = 0;
            vertices[2].TextureCoordinate.Y = 0;

            vertices[3].Position = new Vector3(-30 + x, -10, -20 + z);
            vertices[3].TextureCoordinate.X = 0;
            vertices[3].TextureCoordinate.Y = 0;

            vertices[4].Position = new Vector3(-10 + x, -10, -20 + z);
            vertices[4].TextureCoordinate.X = 1;
            vertices[4].TextureCoordinate.Y = 0;

            vertices[5].Position = new Vector3(-10 + x, -10, 0 + z);
            vertices[5].TextureCoordinate.X = 1;
            vertices[5].TextureCoordinate.Y = 1;
            vertexBuffer = new VertexBuffer(Constants.ContentConsts.device, vertices.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            vertexBuffer.SetData(vertices);
        }
        private void RegisterEvents()
        {
            Engine.Draw3D += new Engine.DelegateDraw3D(Draw);
        }
        #region Draw
        private void Draw()
        {
            // The texture is set on the effect each draw, before Begin, so the passes below use
            // it.
            effect.Parameters["xTexture"].SetValue(texture);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();

                Constants.ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                // The last argument counts triangles, not vertices: 6 / 3 gives 2.
                Constants.ContentConsts.device.DrawUserPrimitives(PrimitiveType.TriangleList, vertices, 0, vertices.Length / 3);

                pass.End();
            }
            effect.End();
        }
        #endregion
    }
}
