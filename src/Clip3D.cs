using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


using OpenSea.Constants;

namespace OpenSea
{
    /// <summary>
    /// This class is used to create 3D models, distributed in 3d 'game world'.
    /// </summary>
    class Clip3D
    {
        /// <summary>
        /// A loaded model drawn every Draw3D with default lighting. It is placed at x, y, z and
        /// scaled uniformly.
        /// </summary>
        private Model model;
        private Matrix viewMatrix, projectionMatrix;
        private float scale;
        private float x;
        private float y; //position of model in 3D space 
        private float z; //position of model in 3D space
        private float rotation;

        public float X
        {
            get { return x; }
            set { x = value; }
        }
        public float Y
        {
            get { return y; }
            set { y = value; }
        }
        public float Z
        {
            get { return z; }
            set { z = value; }
        }     
                    
        /// <summary>
        /// Construction alone subscribes the clip to Engine.Draw3D; nothing here unsubscribes it.
        /// </summary>
        public Clip3D(string locName, Matrix viewMatrix, Matrix projectionMatrix,
            float scale, float x, float y, float z)
        {  
            this.x = x;
            this.y = y;
            this.z = z;
            this.rotation = 0.0f;
            this.scale = scale;
            this.viewMatrix = viewMatrix;
            this.projectionMatrix = projectionMatrix;
            model = ContentConsts.theContentManager.Load<Model>(locName);
            Engine.Draw3D += Draw;
        }        
        private void Draw()
        {            
            // The matrices are re-read from MainDatabase on every draw, so the ones passed to the
            // constructor are replaced on the first draw.
            projectionMatrix = MainDatabase.projectionMatrix;
            viewMatrix = MainDatabase.viewMatrix;
            // Calculate our matrices - Scale, Translate, and Rotate
            Matrix worldMatrix = Matrix.CreateScale(scale, scale, scale) * 
                Matrix.CreateRotationY(MathHelper.Pi) * 
                Matrix.CreateTranslation(new Vector3(x, y, z)) *
                Matrix.CreateRotationY(rotation);
            foreach (ModelMesh mesh in model.Meshes)
            {
                // Take our (potentially) multiple BasicEffects in the mesh and set the lights of each one
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.World = worldMatrix;
                    effect.View = viewMatrix;
                    effect.Projection = projectionMatrix;                    
                    effect.EnableDefaultLighting();
                }
                // Draw the mesh
                mesh.Draw();
            }
        }          
    }
}
