/*
 * Builds and draws a textured box-shaped building from five faces: front and back walls, two side
 * walls and a roof, with no floor. The constructor loads three textures and fills three vertex
 * arrays from the position and size values of the base class. It copies each array into its own
 * vertex buffer and only then subscribes Draw to Engine.Draw3D. Each Draw renders the three
 * buffers in turn with the effect's Textured technique, swapping the texture between them, so each
 * face shows its texture stretched once across it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using OpenSea.Constants;

namespace OpenSea
{
    class Building : VertexObject
    {
        /// <summary>
        /// One texture per vertex buffer below; Draw binds each before drawing the matching buffer.
        /// </summary>
        Texture2D textureFrontback;
        Texture2D textureSides;
        Texture2D textureRoof;

        /// <summary>
        /// The arrays stay as fields after SetUpVertices, but Draw reads only the buffers.
        /// </summary>
        VertexPositionTexture[] verticesFrontback;
        VertexBuffer frontbackVertexBuffer;

        VertexPositionTexture[] verticesSides;
        VertexBuffer sidesVertexBuffer;

        VertexPositionTexture[] verticesRoof;
        VertexBuffer roofVertexBuffer;

        /// <summary>
        /// The base receives the same x, z and sizes, in this constructor's own order, with a 0
        /// inserted after z. Vertices must be built before RegisterEvents, because Draw3D could
        /// otherwise call Draw while the buffers are still null.
        /// </summary>
        public Building(int x, int z, int lengthX, int lengthZ, int lengthY, Effect effect, string textureSidesN, string textureFrontbackN) : base(effect, x, z, 0, lengthX, lengthZ, lengthY)
        {
            InitDataMembers(textureSidesN, textureFrontbackN);
            SetUpVertices();
            RegisterEvents();
        }

        void InitDataMembers(string textureSidesN, string textureFrontbackN)
        {
            // ContentManager caches loads by asset name, so buildings naming the same texture
            // share one Texture2D. Every building gets the same roof asset.
            textureFrontback = ContentConsts.theContentManager.Load<Texture2D>(textureFrontbackN);
            textureSides = ContentConsts.theContentManager.Load<Texture2D>(textureSidesN);
            textureRoof = ContentConsts.theContentManager.Load<Texture2D>("BuildingsTextures/roof");
        }

        /// <summary>
        /// Extents are X from x - 10 - 10*lengthX to x + 10 + 10*lengthX, Y from -10 to 10 +
        /// 10*lengthY, and Z from z - 20 to z + 10*lengthZ. For example, x = z = 0 with lengthX =
        /// 1, lengthY = 2 and lengthZ = 3 gives X -20..20, Y -10..30 and Z -20..30. The base of the
        /// walls is fixed at -10, whatever the base class does with its 0.
        /// </summary>
        void SetUpVertices()
        {
            // Each wall is two triangles, six vertices, in a triangle list. Every triangle in all
            // three arrays is wound clockwise as seen from outside the box, so each face survives
            // culling of counter-clockwise faces. The front wall lies at the +Z end, with U
            // running 0 to 1 from min X to max X and V running 0 at the top to 1 at the bottom.
            verticesFrontback = new VertexPositionTexture[12];
            // front wall
            verticesFrontback[0].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10  * lengthY, 0 + z +10*lengthZ);
            verticesFrontback[0].TextureCoordinate.X = 0;
            verticesFrontback[0].TextureCoordinate.Y = 0;
            verticesFrontback[1].Position = new Vector3(10 + x + 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesFrontback[1].TextureCoordinate.X = 1;
            verticesFrontback[1].TextureCoordinate.Y = 1;
            verticesFrontback[2].Position = new Vector3(-10 + x - 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesFrontback[2].TextureCoordinate.X = 0;
            verticesFrontback[2].TextureCoordinate.Y = 1;
            verticesFrontback[3].Position = new Vector3(10 + x + 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesFrontback[3].TextureCoordinate.X = 1;
            verticesFrontback[3].TextureCoordinate.Y = 1;
            verticesFrontback[4].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesFrontback[4].TextureCoordinate.X = 0;
            verticesFrontback[4].TextureCoordinate.Y = 0;
            verticesFrontback[5].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesFrontback[5].TextureCoordinate.X = 1;
            verticesFrontback[5].TextureCoordinate.Y = 0;

            // back wall
            verticesFrontback[6].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            // The back wall (from vertex 6) lies at z - 20. Its U runs 1 at min X to 0 at max X,
            // mirroring the front so the texture reads left to right when seen from behind.
            verticesFrontback[6].TextureCoordinate.X = 1;
            verticesFrontback[6].TextureCoordinate.Y = 1;
            verticesFrontback[7].Position = new Vector3(10 + x + 10 * lengthX, -10, -20 + z);
            verticesFrontback[7].TextureCoordinate.X = 0;
            verticesFrontback[7].TextureCoordinate.Y = 1;
            verticesFrontback[8].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesFrontback[8].TextureCoordinate.X = 0;
            verticesFrontback[8].TextureCoordinate.Y = 0;
            verticesFrontback[9].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesFrontback[9].TextureCoordinate.X = 0;
            verticesFrontback[9].TextureCoordinate.Y = 0;
            verticesFrontback[10].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesFrontback[10].TextureCoordinate.X = 1;
            verticesFrontback[10].TextureCoordinate.Y = 0;
            verticesFrontback[11].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            verticesFrontback[11].TextureCoordinate.X = 1;
            verticesFrontback[11].TextureCoordinate.Y = 1;

            // The side walls span the full depth. On the left wall U is 1 at the front edge, and
            // on the right wall U is 1 at the back edge, so each reads left to right from outside.
            verticesSides = new VertexPositionTexture[12];

            // left wall
            verticesSides[0].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[0].TextureCoordinate.X = 1;
            verticesSides[0].TextureCoordinate.Y = 0;
            verticesSides[1].Position = new Vector3(-10 + x - 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesSides[1].TextureCoordinate.X = 1;
            verticesSides[1].TextureCoordinate.Y = 1;
            verticesSides[2].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            verticesSides[2].TextureCoordinate.X = 0;
            verticesSides[2].TextureCoordinate.Y = 1;
            verticesSides[3].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[3].TextureCoordinate.X = 1;
            verticesSides[3].TextureCoordinate.Y = 0;
            verticesSides[4].Position = new Vector3(-10 + x - 10 * lengthX, -10, -20 + z);
            verticesSides[4].TextureCoordinate.X = 0;
            verticesSides[4].TextureCoordinate.Y = 1;
            verticesSides[5].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesSides[5].TextureCoordinate.X = 0;
            verticesSides[5].TextureCoordinate.Y = 0;

            // right wall
            verticesSides[6].Position = new Vector3(10 + x + 10 * lengthX, -10, -20 + z);
            verticesSides[6].TextureCoordinate.X = 1;
            verticesSides[6].TextureCoordinate.Y = 1;
            verticesSides[7].Position = new Vector3(10 + x + 10 * lengthX, -10, 0 + z + 10 * lengthZ);
            verticesSides[7].TextureCoordinate.X = 0;
            verticesSides[7].TextureCoordinate.Y = 1;
            verticesSides[8].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[8].TextureCoordinate.X = 0;
            verticesSides[8].TextureCoordinate.Y = 0;
            verticesSides[9].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesSides[9].TextureCoordinate.X = 0;
            verticesSides[9].TextureCoordinate.Y = 0;
            verticesSides[10].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesSides[10].TextureCoordinate.X = 1;
            verticesSides[10].TextureCoordinate.Y = 0;
            verticesSides[11].Position = new Vector3(10 + x + 10 * lengthX, -10, -20 + z);
            verticesSides[11].TextureCoordinate.X = 1;
            verticesSides[11].TextureCoordinate.Y = 1;




            // The roof covers the whole footprint at the top height. U runs along X and V runs 0
            // at the back to 1 at the front.
            verticesRoof = new VertexPositionTexture[6];
            //roof
            verticesRoof[0].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesRoof[0].TextureCoordinate.X = 1;
            verticesRoof[0].TextureCoordinate.Y = 1;
            verticesRoof[1].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesRoof[1].TextureCoordinate.X = 0;
            verticesRoof[1].TextureCoordinate.Y = 1;
            verticesRoof[2].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesRoof[2].TextureCoordinate.X = 0;
            verticesRoof[2].TextureCoordinate.Y = 0;
            verticesRoof[3].Position = new Vector3(-10 + x - 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesRoof[3].TextureCoordinate.X = 0;
            verticesRoof[3].TextureCoordinate.Y = 0;
            verticesRoof[4].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, -20 + z);
            verticesRoof[4].TextureCoordinate.X = 1;
            verticesRoof[4].TextureCoordinate.Y = 0;
            verticesRoof[5].Position = new Vector3(10 + x + 10 * lengthX, 10 + 10 * lengthY, 0 + z + 10 * lengthZ);
            verticesRoof[5].TextureCoordinate.X = 1;
            verticesRoof[5].TextureCoordinate.Y = 1;


            // Buffer size is in bytes: 12 vertices times VertexPositionTexture.SizeInBytes, 20,
            // gives 240. WriteOnly means the CPU does not read the data back, which Draw never
            // needs.
            frontbackVertexBuffer = new VertexBuffer(ContentConsts.device, verticesFrontback.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            frontbackVertexBuffer.SetData<VertexPositionTexture>(verticesFrontback);
            // The sides buffer is sized the same way from its own 12 vertices.
            sidesVertexBuffer = new VertexBuffer(ContentConsts.device, verticesSides.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            sidesVertexBuffer.SetData<VertexPositionTexture>(verticesSides);
            // The roof buffer holds only 6 vertices, so it gets half the size of the wall buffers.
            roofVertexBuffer = new VertexBuffer(ContentConsts.device, verticesRoof.Length * VertexPositionTexture.SizeInBytes, BufferUsage.WriteOnly);
            roofVertexBuffer.SetData<VertexPositionTexture>(verticesRoof);
        }

        void RegisterEvents()
        {
            // After this, the building is drawn on every Draw3D raise for as long as the handler
            // stays subscribed.
            Engine.Draw3D += Draw;
        }

        void Draw()
        {
            // All three face groups use the same Textured technique and differ only in the texture
            // bound to xTexture.
            effect.CurrentTechnique = effect.Techniques["Textured"];
            // The texture is set before effect.Begin so each pass starts with it already applied.
            effect.Parameters["xTexture"].SetValue(textureFrontback);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();

                // The declaration is reset inside every pass so the device reads the buffer with
                // the position-plus-texture layout.
                ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                ContentConsts.device.Vertices[0].SetSource(frontbackVertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                // Primitive count is worked out from the buffer: 240 bytes / 20 per vertex / 3
                // vertices per triangle = 4 triangles.
                ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, frontbackVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);
                pass.End();
            }
            effect.End();
            
             // The same sequence is repeated for the side walls, with the technique set again
             // before their texture is bound.
             effect.CurrentTechnique = effect.Techniques["Textured"];
               
            // Swapping the texture between Begin/End blocks lets the sides use a different image
            // from the front and back.
            effect.Parameters["xTexture"].SetValue(textureSides);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();

                ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                ContentConsts.device.Vertices[0].SetSource(sidesVertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                // The sides buffer also holds 12 vertices, so this draws 4 triangles.
                ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, sidesVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);

                pass.End();
            }
            effect.End();


            effect.CurrentTechnique = effect.Techniques["Textured"];

            // The roof texture is bound last, and its 6-vertex buffer yields 120 / 20 / 3 = 2
            // triangles.
            effect.Parameters["xTexture"].SetValue(textureRoof);
            effect.Begin();
            foreach (EffectPass pass in effect.CurrentTechnique.Passes)
            {
                pass.Begin();

                ContentConsts.device.VertexDeclaration = texturedVertexDeclaration;
                ContentConsts.device.Vertices[0].SetSource(roofVertexBuffer, 0, VertexPositionTexture.SizeInBytes);
                // The count is again derived from the buffer size, so it follows whatever array
                // length was used to build it.
                ContentConsts.device.DrawPrimitives(PrimitiveType.TriangleList, 0, roofVertexBuffer.SizeInBytes / VertexPositionTexture.SizeInBytes / 3);

                pass.End();
            }
            effect.End();
        }
    }
}
