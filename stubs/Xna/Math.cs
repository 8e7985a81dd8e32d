// Stand-in for Microsoft XNA Framework 3.1 (the game's host): the math types the game calls.
// XNA's conventions: row vectors, translation in M41..M43, products composed left to right.
using System;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        public const float Pi = (float)Math.PI;

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : (value > max ? max : value);
        }

        /// <summary>The same angle within -π..π.</summary>
        public static float WrapAngle(float angle)
        {
            return (float)Math.IEEERemainder(angle, 2 * Math.PI);
        }
    }

    public struct Vector2
    {
        public float X, Y;

        public Vector2(float x, float y) { X = x; Y = y; }

        public static Vector2 Zero { get { return new Vector2(0, 0); } }

        public static Vector2 Transform(Vector2 position, Matrix matrix)
        {
            return new Vector2(position.X * matrix.M11 + position.Y * matrix.M21 + matrix.M41,
                               position.X * matrix.M12 + position.Y * matrix.M22 + matrix.M42);
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
        public static Vector2 operator *(Vector2 a, float s) { return new Vector2(a.X * s, a.Y * s); }
        public static Vector2 operator *(float s, Vector2 a) { return new Vector2(a.X * s, a.Y * s); }
        public static Vector2 operator /(Vector2 a, float s) { return new Vector2(a.X / s, a.Y / s); }
    }

    public struct Vector3
    {
        public float X, Y, Z;

        public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

        public static Vector3 Transform(Vector3 position, Matrix matrix)
        {
            float[] m = matrix.ToArray();
            var v = new float[3];
            for (int c = 0; c < 3; c++)
                v[c] = position.X * m[c] + position.Y * m[4 + c] + position.Z * m[8 + c] + m[12 + c];
            return new Vector3(v[0], v[1], v[2]);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }

        internal static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        internal Vector3 Normalized()
        {
            float length = (float)Math.Sqrt(Dot(this, this));
            return new Vector3(X / length, Y / length, Z / length);
        }
    }

    public struct Matrix
    {
        public float M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44;

        public static Matrix Identity { get { return CreateScale(1, 1, 1); } }

        public static Matrix CreateTranslation(float x, float y, float z)
        {
            Matrix m = Identity;
            m.M41 = x; m.M42 = y; m.M43 = z;
            return m;
        }

        public static Matrix CreateTranslation(Vector3 position) { return CreateTranslation(position.X, position.Y, position.Z); }

        public static Matrix CreateRotationY(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            Matrix m = Identity;
            m.M11 = c; m.M13 = -s; m.M31 = s; m.M33 = c;
            return m;
        }

        public static Matrix CreateRotationZ(float radians)
        {
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            Matrix m = Identity;
            m.M11 = c; m.M12 = s; m.M21 = -s; m.M22 = c;
            return m;
        }

        public static Matrix CreateScale(float x, float y, float z) { return new Matrix { M11 = x, M22 = y, M33 = z, M44 = 1 }; }

        public static Matrix CreateScale(Vector3 scales) { return CreateScale(scales.X, scales.Y, scales.Z); }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            Vector3 z = (cameraPosition - cameraTarget).Normalized();
            Vector3 x = Vector3.Cross(cameraUpVector, z).Normalized();
            Vector3 y = Vector3.Cross(z, x);
            return new Matrix
            {
                M11 = x.X, M12 = y.X, M13 = z.X,
                M21 = x.Y, M22 = y.Y, M23 = z.Y,
                M31 = x.Z, M32 = y.Z, M33 = z.Z,
                M41 = -Vector3.Dot(x, cameraPosition), M42 = -Vector3.Dot(y, cameraPosition), M43 = -Vector3.Dot(z, cameraPosition), M44 = 1
            };
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            float yScale = 1f / (float)Math.Tan(fieldOfView / 2);
            float depth = farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            return new Matrix { M11 = yScale / aspectRatio, M22 = yScale, M33 = depth, M34 = -1, M43 = nearPlaneDistance * depth };
        }

        /// <summary>Gauss-Jordan elimination with partial pivoting.</summary>
        public static Matrix Invert(Matrix matrix)
        {
            float[] a = matrix.ToArray(), inverse = Identity.ToArray();
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                    if (Math.Abs(a[row * 4 + col]) > Math.Abs(a[pivot * 4 + col]))
                        pivot = row;
                for (int k = 0; k < 4; k++)
                {
                    Swap(a, col * 4 + k, pivot * 4 + k);
                    Swap(inverse, col * 4 + k, pivot * 4 + k);
                }
                float diagonal = a[col * 4 + col];
                for (int k = 0; k < 4; k++)
                {
                    a[col * 4 + k] /= diagonal;
                    inverse[col * 4 + k] /= diagonal;
                }
                for (int row = 0; row < 4; row++)
                {
                    float factor = a[row * 4 + col];
                    if (row == col || factor == 0)
                        continue;
                    for (int k = 0; k < 4; k++)
                    {
                        a[row * 4 + k] -= factor * a[col * 4 + k];
                        inverse[row * 4 + k] -= factor * inverse[col * 4 + k];
                    }
                }
            }
            return FromArray(inverse);
        }

        public static Matrix operator *(Matrix a, Matrix b)
        {
            float[] x = a.ToArray(), y = b.ToArray(), r = new float[16];
            for (int row = 0; row < 4; row++)
                for (int col = 0; col < 4; col++)
                    for (int k = 0; k < 4; k++)
                        r[row * 4 + col] += x[row * 4 + k] * y[k * 4 + col];
            return FromArray(r);
        }

        internal float[] ToArray()
        {
            return new[] { M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44 };
        }

        static Matrix FromArray(float[] m)
        {
            return new Matrix
            {
                M11 = m[0], M12 = m[1], M13 = m[2], M14 = m[3], M21 = m[4], M22 = m[5], M23 = m[6], M24 = m[7],
                M31 = m[8], M32 = m[9], M33 = m[10], M34 = m[11], M41 = m[12], M42 = m[13], M43 = m[14], M44 = m[15]
            };
        }

        static void Swap(float[] values, int i, int j)
        {
            float keep = values[i];
            values[i] = values[j];
            values[j] = keep;
        }
    }

    public struct Color
    {
        byte r, g, b, a;

        public Color(byte r, byte g, byte b) : this(r, g, b, 255) { }

        public Color(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public byte R { get { return r; } }
        public byte G { get { return g; } }
        public byte B { get { return b; } }
        public byte A { get { return a; } }

        /// <summary>ARGB packed, alpha in the top byte.</summary>
        public uint PackedValue { get { return (uint)a << 24 | (uint)r << 16 | (uint)g << 8 | b; } }

        public static Color White { get { return new Color(255, 255, 255, 255); } }
        public static Color CornflowerBlue { get { return new Color(100, 149, 237, 255); } }

        internal static Color FromPacked(uint argb)
        {
            return new Color((byte)(argb >> 16), (byte)(argb >> 8), (byte)argb, (byte)(argb >> 24));
        }
    }

    public struct Rectangle
    {
        public int X, Y, Width, Height;

        public Rectangle(int x, int y, int width, int height) { X = x; Y = y; Width = width; Height = height; }
    }
}
