/*
 * Runs the 3D opening scene shown after a new game is started. The static constructor builds the
 * whole scene once: walls, sea, lamps, a citizen, a ship, buildings and a 15 by 15 ground grid. It
 * then subscribes Update to Engine.GameUpdated. Activate starts a fade, and WaitForStart polls it;
 * once the screen has faded, the menus are hidden and MoveCamera pushes the camera along Z until
 * it stops and shows the Enter prompt. Update rebuilds the camera matrices every tick and bobs the
 * sea and the ship, and Enter triggers the town scene change. WaitForClose then waits for that
 * fade before unsubscribing every handler.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


using System.Collections.Generic;

using OpenSea.Constants;
namespace OpenSea
{
    /// <summary>
    /// 3D ambient of begining of game.
    /// </summary>
    static class Engine3D
    {        
        /// <summary>
        /// Enter prompt; it is created hidden, shown by MoveCamera when the camera stops and hidden
        /// again in WaitForClose.
        /// </summary>
        private static Sprite pressEnter;
        private static Effect effect;
        /// <summary>
        /// Projection settings plus the camera yaw (rot, in radians) and position; SetUp3DCamera
        /// turns these into viewMatrix and projectionMatrix.
        /// </summary>
        private static float viewAngle, nearClip, farClip,
             rot, camX, camY, camZ;
        private static Matrix viewMatrix, projectionMatrix;
        private static Clip3D citizen, ship, lmp0, lmp1, lmp2; //clips
        private static Sea sea;
        /// <summary>
        /// Holds a Water3DStatus value cast to int, which chooses whether Update raises or lowers
        /// the sea.
        /// </summary>
        private static int waterStatus;
        private static Building b1, b2, b3, b4, b5, b6, b7, b8, b9, b10, b11, b12, 
            b13, b14, b15, b16, b17, b18, b19, b20, b21;
        private static List<Ground> terrain;
        private static List<Wall> wall;
        static Engine3D()
        {          
            rot = 2.6415927f;
            farClip = 2000.0f;
            nearClip = 1.0f;
            // Field of view in radians for CreatePerspectiveFieldOfView, which is π/4, or 45
            // degrees.
            viewAngle = 0.7853982f;
            pressEnter = new Sprite(100, 600,"Textures/enter", 0.04f);
            pressEnter.Hide();
            terrain = new List<Ground>();
            wall = new List<Wall>();
            camX = 5.0f;
            camY = 0.0f;
            camZ = 140.0f;
            // The shared effect must be loaded before the walls, sea and buildings below, because
            // each of them takes it as an argument.
            effect = ContentConsts.theContentManager.Load<Effect>("effects");
            // The matrices are computed here so the Clip3D instances below receive initialised
            // values rather than all-zero default matrices.
            SetUp3DCamera();
            waterStatus = (int)Water3DStatus.Up;
            keyLock = false;
            // Fifteen walls spaced 20 units apart along X, from 0 to 280.
            for (int i = 0; i < 15; i++)
                wall.Add(new Wall(20 * i, 130, -30, 0, 15, 1, effect));
            sea = new Sea(130, 230, 15, 30, -4.0f, effect);
            lmp0 = new Clip3D("Ambient/lampa", viewMatrix, projectionMatrix, 0.3f, 100.0f, -10.0f, 250.0f);
            lmp1 = new Clip3D("Ambient/lampa", viewMatrix, projectionMatrix, 0.3f, 190.0f, -10.0f, 250.0f);
            lmp2 = new Clip3D("Ambient/lampa", viewMatrix, projectionMatrix, 0.3f, 30.0f, -10.0f, 250.0f);
            citizen = new Clip3D("citizen", viewMatrix, projectionMatrix, 0.06f, 50.0f, -10.0f, 250.0f);
            ship = new Clip3D("jy",viewMatrix, projectionMatrix, 0.01f, 150.0f, -30.0f, 330.0f);
            b2 = new Building(270 , 140, 1, 6, 4, effect, 
                "BuildingsTextures/fr2", "BuildingsTextures/si2");
            b3 = new Building( 80 , 0 , 2, 1, 2, effect, 
                "BuildingsTextures/si3", "BuildingsTextures/fr3");
            b4 = new Building(150, 0, 3, 2, 3, effect, 
                "BuildingsTextures/si4", "BuildingsTextures/fr4");
            b21 = new Building(200, 130, 0, 5, 1, effect,
                "BuildingsTextures/si12", "BuildingsTextures/fr12");
            b16 = new Building(80, -50, 3, 2, 3, effect,
                "BuildingsTextures/si4", "BuildingsTextures/fr4");
            b1 = new Building(0, 0, 3, 2, 3, effect, 
                 "BuildingsTextures/si1", "BuildingsTextures/fr1");
            b5 = new Building(220, 6, 2, 1, 4, effect, 
                "BuildingsTextures/si5", "BuildingsTextures/fr5");
            b17=new Building(10, -50, 2, 1, 4, effect, 
                "BuildingsTextures/si5", "BuildingsTextures/fr5");
            b6 = new Building(150, 220, 2, 1, 1, effect, 
                "BuildingsTextures/si7", "BuildingsTextures/fr7");
            b7 = new Building(260, 110, 1, 1, 4, effect, 
                "BuildingsTextures/fr8", "BuildingsTextures/fr8");
            b18 = new Building(200, -50, 1, 1, 4, effect,
                "BuildingsTextures/fr8", "BuildingsTextures/fr8");
            b20 = new Building(-50, 200, 1, 1, 3, effect, 
                "BuildingsTextures/fr9", "BuildingsTextures/fr9");
            b8 = new Building(60, 100, 1, 0, 1, effect,
                "BuildingsTextures/si10", "BuildingsTextures/fr10");
            b9 = new Building(-20, 40, 0, 5, 3, effect, 
                "BuildingsTextures/si11", "BuildingsTextures/fr11");
            b10 = new Building(-18, 110, 0, 5, 2, effect, 
                "BuildingsTextures/si12", "BuildingsTextures/fr12");
            b11 = new Building(-17, 180, 0, 5, 2, effect, 
                "BuildingsTextures/si13", "BuildingsTextures/fr13");
            b12 = new Building(-20, 230, 0, 5, 2, effect, 
                "BuildingsTextures/si14", "BuildingsTextures/fr14");
            b13 = new Building(260, 35, 0, 6, 2, effect, 
                "BuildingsTextures/si15", "BuildingsTextures/fr15");
            b14 = new Building(150, 150, 0, 0, 2, effect, 
                "BuildingsTextures/si16", "BuildingsTextures/fr16");
            b15 = new Building(275, 220, 1, 6, 3, effect, 
                "BuildingsTextures/fr17", "BuildingsTextures/si17");
            b19 = new Building(-50, 120, 1, 1, 3, effect,
                "BuildingsTextures/si18", "BuildingsTextures/fr18");
            // 225 ground tiles in a 15 by 15 grid at 20-unit steps, covering 0 to 280 on both
            // axes.
            for (int i = 0; i < 15; i++)
                for (int j = 0; j < 15; j++)
                    terrain.Add(new Ground(20*j,20*i, effect));
            // Subscribing last means Update only runs once the ship and sea it changes already
            // exist.
            RegisterEvents();
        }
        /// <summary>
        /// Register events.
        /// </summary>
        private static void RegisterEvents()
        {
            Engine.GameUpdated += Update;
        }
        private static bool keyLock;
        /// <summary>
        /// Update content.
        /// </summary>
        private static void Update()
        {
            // keyLock makes the Enter transition fire once, even though Update keeps running and
            // the key stays down across many ticks.
            if (Keyboard.GetState().IsKeyDown(Keys.Enter) == true && keyLock == false)
            {
                TownScene.ChangeSceneToSantoDomingo();
                keyLock = true;
                // WaitForClose is added only here, so teardown waits until Enter has started the
                // scene change.
                Engine.GameUpdated += WaitForClose;
            }
            // The camera matrices are rebuilt each tick so that MoveCamera's changes to camZ show
            // up.
            SetUp3DCamera();
            ship.X -= 0.01f;
            // In Up, LengthY climbs 0.001 per tick until it passes -3.0; in Down, it falls until
            // it is below -4.0. A band of 1.0 at 0.001 per tick takes about 1000 ticks each way,
            // while the ship moves 0.01 per tick, about 10 units per leg. The second test is not
            // an else, so the tick that flips Up to Down also runs one Down step.
            if (waterStatus == (int)Water3DStatus.Up)
            {
                sea.LengthY += 0.001f;
                ship.Y += 0.01f;
                if (sea.LengthY > -3.0f) waterStatus = (int)Water3DStatus.Down;
            }
            if (waterStatus == (int)Water3DStatus.Down)
            {
                sea.LengthY -= 0.001f;
                ship.Y -= 0.01f;
                if (sea.LengthY < -4.0f) waterStatus = (int)Water3DStatus.Up;
            }
        }
        /// <summary>
        /// Polls FadeScene.Faded each tick after Enter. Once the screen has faded, it restores the
        /// game interface and removes every handler of this class. Removing MoveCamera after it has
        /// already unsubscribed itself is a no-op for a C# event.
        /// </summary>
        private static void WaitForClose()
        {            
            if (FadeScene.Faded == true)
            {
                pressEnter.Hide();
                GameInterface.Show();
                MainDatabase.is3DSceneActive = false;
                Engine.GameUpdated -= Update;
                Engine.GameUpdated -= WaitForClose;
                Engine.GameUpdated -= MoveCamera;
            }
        }
        /// <summary>
        /// Called by the New game button to animate opening scene.
        /// </summary>
        public static void Activate()
        {
            FadeScene.Fade();
            Engine.GameUpdated += WaitForStart;
        }
        /// <summary>
        /// Polls the fade started in Activate; only once the screen has faded are the menu and
        /// interface hidden and the camera movement started.
        /// </summary>
        private static void WaitForStart()
        {            
            if (FadeScene.Faded == true)
            {
                MainMenuScene.Hide();
                GameInterface.Hide();
                MainDatabase.is3DSceneActive = true;
                Engine.GameUpdated -= WaitForStart;
                Engine.GameUpdated += MoveCamera;
            }
        }
        /// <summary>
        /// Moves the camera 0.3 units along Z per tick. From the start value of 140, it takes about
        /// 867 ticks to reach 400, where it unsubscribes itself and shows the Enter prompt.
        /// </summary>
        private static void MoveCamera()
        {
            camZ += 0.3f;
            if (camZ >= 400.0f)
            {
                Engine.GameUpdated -= MoveCamera;
                pressEnter.Show();
            }
        }
        
        #region 3D

        /// <summary>
        /// SetUp3DCamera overwrites both matrices every tick, so values set through these setters
        /// last only until the next Update.
        /// </summary>
        public static Effect Effect3D
        {
            get { return effect; }
            set { effect = value; }
        }
        public static Matrix ProjectionMatrix
        {
            get { return projectionMatrix; }
            set { projectionMatrix = value; }
        }
        public static Matrix ViewMatrix
        {
            get { return viewMatrix; }
            set { viewMatrix = value; }
        }
        /// <summary>
        /// Method which prepares 3D camera using.
        /// </summary>
        private static void SetUp3DCamera()
        {         
            // Create a Vector3 variable containing our camera's position.
            Vector3 camPos = new Vector3(camX, camY, camZ);

            // Create a rotation matrix using our rotation float.
            Matrix rotationMatrix = Matrix.CreateRotationY(rot);

            // Create a Vector3 for our camera's target.
            Vector3 camTarget = Vector3.Transform(new Vector3(0f, 0f, 10f), rotationMatrix);
            // Rotating (0, 0, 10) about Y by rot gives (10·sin rot, 0, 10·cos rot). Adding this to
            // the position gives the look-at point, so rot alone sets the viewing direction and
            // the camera never pitches.
            camTarget = camPos + camTarget;            
            //Create our view and projection matrices. We'll use the other constants we added.
            viewMatrix = Matrix.CreateLookAt(camPos, camTarget, new Vector3(0f, 1f, 0f));
            // The aspect ratio is read from the current viewport on each call, so a change in
            // viewport size is picked up on the next tick.
            projectionMatrix = Matrix.CreatePerspectiveFieldOfView(viewAngle,
                ContentConsts.device.Viewport.AspectRatio, nearClip, farClip);           
        }

        #endregion 3D
    }
}
