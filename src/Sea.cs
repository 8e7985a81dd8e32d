/*
 * Builds one textured water quad at a fixed height and draws it on every Engine.Draw3D event. The
 * constructor loads the texture, builds the six-vertex buffer and then subscribes Draw. Draw
 * rebuilds the vertices and the buffer before each render, so a change to LengthY moves the
 * surface on the next frame. The values x, z, lengthX, lengthZ and lengthY, and the effect, are
 * passed to the VertexObject base constructor and are read back here through members this class
 * does not declare.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace OpenSea
{
    class Sea : VertexObject
    {
        #region Private Dataviews
        /// <summary>
        /// Loaded once in InitDataMembers and bound to the effect's xTexture parameter on every
        /// Draw.
        /// </summary>
        Texture2D texture;

        /// <summary>
        /// Two TriangleList triangles that share the quad's diagonal: vertex 3 repeats vertex 2 and
        /// vertex 5 repeats vertex 0.
        /// </summary>
        VertexPositionTexture[] verticesWater;
        VertexBuffer waterVertexBuffer;
        #endregion

        #region Properties
        /// <summary>
        /// Sets the surface height, since every vertex sits at y = 10 + 8 * lengthY.
        /// </summary>
        public float LengthY
        {
            get { return lengthY; }
            set { lengthY = value; }
        }
        #endregion

        #region Constructors
        public Sea(int x, int z, int lengthX, int lengthZ, float lengthY, Effect effect)
            : base(effect, x, z, 0, lengthX, lengthZ, lengthY)
        {
            // The order matters: the texture and the vertex buffer must exist before
            // RegisterEvents lets Draw run.
            InitDataMembers();
            SetUpVertices();
            RegisterEvents();
        }
        #endregion

        #region Inits
        private void InitDataMembers()
        {
            this.texture = Constants.ContentConsts.theContentManager.Load<Texture2D>(@"Ambient/wasserlevel");
        }
        #endregion

        #region 3DConsts
        private void SetUpVertices()
        {
            //water
            verticesWater = new VertexPositionTexture[6];
            // The corners span x from x - 10 - 10*lengthX to x + 10 + 10*lengthX and z from z - 20
            // to z + 10*lengthZ. For example, x = 0, z = 0, lengthX = 2, lengthZ = 3 and lengthY =
            // 1 give corners (±30, 18, 30) and (±30, 18, -20).
            verticesWater[0].Position =
                new Vector3(10  +   x   +   10  *   lengthX,
                                                     10 + 8 * lengthY,
                            0  +   z   +   10  *   lengthZ);
            // Texture coordinates run from 0 to 1 across the quad, so the texture is stretched
            // once over the whole surface.
            verticesWater[0].TextureCoordinate.X = 1;
            verticesWater[0].TextureCoordinate.Y = 1;

            verticesWater[1].Position =
                new Vector3(-10 +   x   -   10 *   lengthX,
                                                    10 + 8 * lengthY,
                            0   +   z   +   10 *   lengthZ);
            verticesWater[1].TextureCoordinate.X = 0;
            verticesWater[1].TextureCoordinate.Y = 1;

            verticesWater[2].Position =
                new Vector3(-10 +   x   -   10 *   lengthX,
                                                    10 + 8 * lengthY,
                            -20 +   z);
            verticesWater[2].TextureCoordinate.X = 0;
            verticesWater[2].TextureCoordinate.Y = 0;

            verticesWater[3].Position =
                new Vector3(-10 +   x   -   10 *   lengthX,
                                                    10 + 8 * lengthY,
                            -20 +   z);
            verticesWater[3].TextureCoordinate.X = 0;
            verticesWater[3].TextureCoordinate.Y = 0;

            verticesWater[4].Position =
                new Vector3(10  +   x   +   10 *   lengthX,
                                                    10 + 8 * lengthY,
                            -20 +   z);
            verticesWater[4].TextureCoordinate.X = 1;
            verticesWater[4].TextureCoordinate.Y = 0;

            verticesWater[5].Position =
                new Vector3(10  +   x   +   10 *   lengthX,
                                                   10 + 8 * lengthY,
                            0   +   z   +   10 *   lengthZ);
            verticesWater[5].TextureCoordinate.X = 1;
            verticesWater[5].TextureCoordinate.Y = 1;


            // The buffer size is counted in bytes, so it is vertex count times SizeInBytes; Draw
            // divides this back to get the triangle count. The previous frame's buffer is released.
            if (waterVertexBuffer != null)
                waterVertexBuffer.Dispose();
            waterVertexBuffer = new VertexBuffer(Constants.ContentConsts.device, verticesWater.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            waterVertexBuffer.SetData<VertexPositionTexture>(verticesWater);
        }
        #endregion

        #region Events
        private void RegisterEvents()
        {
            Engine.Draw3D += new Engine.DelegateDraw3D(Draw);
        }
        #endregion

        #region Draw
        private void Draw()
        {
            SetUpVertices();

            // The effect must provide a technique named Textured and a texture parameter named
            // xTexture.
            effect.CurrentTechnique = effect.Techniques["Textured"];
            effect.Parameters["xTexture"].SetValue(this.texture);

            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();

                // The declaration and the stream source are set inside each pass, so this object's
                // vertex layout and buffer are the ones bound when it draws.
                Constants.ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                Constants.ContentConsts.device.Vertices[0].SetSource(this.waterVertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                // Buffer bytes divided by the vertex size give 6 vertices, and dividing by 3 gives
                // 2 triangles.
                Constants.ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList,
                                    0,
                                    waterVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);

                pass.End();
            }
            effect.End();
        }
        #endregion
    }
}
