/*
 * Adds three extents, along X, Z and Y, to the effect and position kept by BasicVertexObject; the
 * protected constructor means only derived classes create it.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using OpenSea.Constants;

namespace OpenSea
{
    class VertexObject : BasicVertexObject
    {
        protected float lengthX;
        protected float lengthZ;
        protected float lengthY;

        protected VertexObject(Effect effect, float x, float z, float y,
            float lengthX, float lengthZ, float lengthY) : base(effect, x, z, y)
        {
            this.lengthX = lengthX;
            this.lengthZ = lengthZ;
            this.lengthY = lengthY;
        }
    }
}
