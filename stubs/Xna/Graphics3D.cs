// Stand-in for Microsoft XNA Framework 3.1 (the game's host): the 3D and shader types. The 3D
// renderer is not rebuilt: these keep what is set on them and draw nothing.
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum PrimitiveType
    {
        TriangleList
    }

    public enum BufferUsage
    {
        WriteOnly
    }

    public partial class GraphicsDevice
    {
        public RenderState RenderState { get; private set; }

        public VertexDeclaration VertexDeclaration { get; set; }

        public VertexStreamCollection Vertices { get; private set; }

        public void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int primitiveCount)
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount)
        {
        }
    }

    public class RenderState
    {
        public bool DepthBufferEnable { get; set; }

        public bool AlphaBlendEnable { get; set; }

        public bool AlphaTestEnable { get; set; }
    }

    public class VertexStreamCollection
    {
        readonly VertexStream[] streams = { new VertexStream(), new VertexStream(), new VertexStream(), new VertexStream() };

        public VertexStream this[int index]
        {
            get { return streams[index]; }
        }
    }

    public class VertexStream
    {
        public VertexBuffer VertexBuffer { get; private set; }

        public void SetSource(VertexBuffer vertexBuffer, int offsetInBytes, int vertexStride)
        {
            VertexBuffer = vertexBuffer;
        }
    }

    public struct VertexElement
    {
    }

    public class VertexDeclaration
    {
        public VertexDeclaration(GraphicsDevice graphicsDevice, VertexElement[] elements)
        {
        }
    }

    public struct VertexPositionTexture
    {
        public const int SizeInBytes = 20;

        public static readonly VertexElement[] VertexElements = new VertexElement[2];

        public Vector3 Position;

        public Vector2 TextureCoordinate;
    }

    public class VertexBuffer
    {
        public VertexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage)
        {
            SizeInBytes = sizeInBytes;
        }

        public int SizeInBytes { get; private set; }

        public void SetData<T>(T[] data) where T : struct
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Takes any technique or parameter name; each technique has one pass.</summary>
    public class Effect
    {
        readonly Dictionary<string, EffectTechnique> techniques = new Dictionary<string, EffectTechnique>();
        readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        public Effect()
        {
            CurrentTechnique = new EffectTechnique();
        }

        public EffectTechnique CurrentTechnique { get; set; }

        public Named<EffectTechnique> Techniques { get { return new Named<EffectTechnique>(techniques); } }

        public Named<EffectParameter> Parameters { get { return new Named<EffectParameter>(parameters); } }

        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    public struct Named<T> where T : new()
    {
        readonly Dictionary<string, T> items;

        internal Named(Dictionary<string, T> items)
        {
            this.items = items;
        }

        public T this[string name]
        {
            get
            {
                if (!items.ContainsKey(name))
                    items[name] = new T();
                return items[name];
            }
        }
    }

    public class EffectTechnique
    {
        public EffectTechnique()
        {
            Passes = new List<EffectPass> { new EffectPass() };
        }

        public List<EffectPass> Passes { get; private set; }
    }

    public class EffectPass
    {
        public void Begin()
        {
        }

        public void End()
        {
        }
    }

    public class EffectParameter
    {
        public object Value { get; private set; }

        public void SetValue(Matrix value) { Value = value; }

        public void SetValue(Texture2D value) { Value = value; }

        public void SetValue(float value) { Value = value; }
    }

    public class BasicEffect
    {
        public Matrix World { get; set; }

        public Matrix View { get; set; }

        public Matrix Projection { get; set; }

        public void EnableDefaultLighting()
        {
        }
    }

    /// <summary>A model with no meshes.</summary>
    public class Model
    {
        public Model()
        {
            Meshes = new List<ModelMesh>();
        }

        public List<ModelMesh> Meshes { get; private set; }
    }

    public class ModelMesh
    {
        public List<BasicEffect> Effects { get; private set; }

        public void Draw()
        {
        }
    }
}
