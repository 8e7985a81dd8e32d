/*
 * Static helpers: thin wrappers around the shared MainDatabase.random generator, a per-pixel
 * collision test between two transformed colour grids, and a conversion of a texture into the [x,
 * y] colour grid that the test consumes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace OpenSea
{
    static class CollectionOfMethods
    {
        public static int RandomNumber(int min, int max)
        {
            // Follows System.Random: min is inclusive and max exclusive, so RandomNumber(1, 4)
            // yields 1, 2 or 3.
            return MainDatabase.random.Next(min, max);
        }

        public static int RandomNumber(int max)
        {
            return MainDatabase.random.Next(max);
        }

        public static double RandomRationalNumber()
        {
            return MainDatabase.random.NextDouble();
        }

        public static bool TexturesCollide(Color[,] tex1, Matrix mat1, Color[,] tex2, Matrix mat2)
        {
            // Composing mat1 with the inverse of mat2 takes a pixel of texture 1 straight into
            // texture 2's pixel space, without stopping in world coordinates.
            Matrix mat1to2 = mat1 * Matrix.Invert(mat2);
            int width1 = tex1.GetLength(0);
            int height1 = tex1.GetLength(1);
            int width2 = tex2.GetLength(0);
            int height2 = tex2.GetLength(1);

            // Walks every pixel of texture 1, so the cost grows with its area. It returns at the
            // first pixel where both textures have non-zero alpha.
            for (int x1 = 0; x1 < width1; x1++)
            {
                for (int y1 = 0; y1 < height1; y1++)
                {
                    Vector2 pos1 = new Vector2(x1, y1);
                    Vector2 pos2 = Vector2.Transform(pos1, mat1to2);

                    // The cast truncates toward zero, so a transformed -0.6 becomes 0 and still
                    // counts as inside texture 2.
                    int x2 = (int)pos2.X;
                    int y2 = (int)pos2.Y;
                    if ((x2 >= 0) && (x2 < width2))
                    {
                        if ((y2 >= 0) && (y2 < height2))
                        {
                            if (tex1[x1, y1].A > 0)
                            {
                                if (tex2[x2, y2].A > 0)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        public static Color[,] TextureTo2DArray(Texture2D texture)
        {
            // GetData fills the array row by row, so in a 4-wide texture pixel (1, 2) sits at
            // index 1 + 2 * 4 = 9.
            Color[] colors1D = new Color[texture.Width * texture.Height];
            texture.GetData(colors1D);
            Color[,] colors2D = new Color[texture.Width, texture.Height];

            for (int x = 0; x < texture.Width; x++)
            {
                for (int y = 0; y < texture.Height; y++)
                {
                    colors2D[x, y] = colors1D[x + y * texture.Width];
                }
            }

            return colors2D;
        }
    }
}
