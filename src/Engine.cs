/*
 * Hosts the XNA game loop and turns it into static events that other classes subscribe to for
 * per-frame logic and drawing. The constructor and Initialize set a fixed 946 by 731 back buffer.
 * LoadContent then publishes the content manager, device, viewport and screen size through
 * ContentConsts and seeds the game's starting data. Each Update stores the frame time and raises
 * GameUpdated. Each Draw raises the drawing events inside SpriteBatch Begin/End pairs, taking a 2D
 * path or a 3D path by MainDatabase.is3DSceneActive, and QuitGame lets any class request an exit
 * that takes effect on the next Update.
 */
namespace OpenSea
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Constants;

    public class Engine : Game
    {
        // Representative game properties.
        GraphicsDeviceManager graphics;

        /// <summary>
        /// Same device as graphics.GraphicsDevice, captured in Initialize and later published as
        /// ContentConsts.device.
        /// </summary>
        GraphicsDevice device;

        /// <summary>
        /// Batch begun with Camera2D.Transform, so what it draws is moved by the 2D camera; it is
        /// used only while is2DCameraActive is true.
        /// </summary>
        SpriteBatch cameraSpriteBatch2D;

        /// <summary>
        /// Batch begun without a transform matrix, so its sprites stay in screen coordinates
        /// whatever the camera does.
        /// </summary>
        SpriteBatch spriteBatch2D;
        
        /// <summary>
        /// Static so QuitGame can set it without an Engine instance; Update reads it at the start
        /// of every frame.
        /// </summary>
        static bool quit;

        public Engine()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // Published so code outside this class can reach the graphics manager; it is set here,
            // before Initialize runs.
            ContentConsts.graphics = graphics;
        }

        /// <summary>
        /// Delegate types for the events below. Handlers receive a batch that is already begun, so
        /// they must only draw into it and not call Begin or End themselves.
        /// </summary>
        public delegate void DelegateDraw2D(SpriteBatch spriteBatch);

        public delegate void DelegateDraw3D();

        public delegate void DelegateDrawCamera2D(SpriteBatch cameraSpriteBatch2D);

        public delegate void DelegateDrawCameraAdditiveBlending2D(SpriteBatch cameraSpriteBatch2D);

        public delegate void DelegateGameUpdated();

        /// <summary>
        /// 2D events
        /// </summary>
        public static event DelegateDrawCamera2D DrawCamera2D;

        /// <summary>
        /// Raised with the camera batch in additive mode, so colors drawn here are added to what is
        /// already on screen.
        /// </summary>
        public static event DelegateDrawCameraAdditiveBlending2D DrawCameraAdditiveBlending2D;

        public static event DelegateDraw2D Draw2D;

        /// <summary>
        /// The three ImmediateSorting events are drawn with SpriteSortMode.Deferred, so sprites
        /// keep the order in which handlers draw them. The other 2D events use BackToFront and are
        /// sorted by layer depth.
        /// </summary>
        public static event DelegateDraw2D Draw2DImmediateSorting;

        public static event DelegateDraw2D Draw2DImmediateSortingExtra;

        public static event DelegateDraw2D Draw2DImmediateSortingCamera;

        /// <summary>
        /// 3D events.
        /// </summary>
        public static event DelegateDraw3D Draw3D;

        /// <summary>
        /// Raised once per Update; window and scene classes attach handlers here to run their
        /// per-frame logic.
        /// </summary>
        public static event DelegateGameUpdated GameUpdated;

        /// <summary>
        /// It is called once to initialize the game. It can be used 
        /// to initialize the graphics device and any non-graphics data. Once 
        /// the graphics device has been initialized, load content that relies 
        /// on the graphics device using LoadContent.
        /// Don't arrange the code here. Create a specific event handler.
        /// </summary>
        protected override void Initialize()
        {
            device = graphics.GraphicsDevice;
            IsMouseVisible = true;
            // Fixed window size. ApplyChanges makes it take effect now, so LoadContent, which
            // base.Initialize calls, already sees a viewport of this size.
            graphics.PreferredBackBufferWidth = 946;
            graphics.PreferredBackBufferHeight = 731;
            graphics.ApplyChanges();
            base.Initialize();
        }

        /// <summary>
        /// It is called once to load the content and set up 
        /// the starting data of the game.
        /// Don't arrange the code here. Create a specific event handler.
        /// </summary>
        protected override void LoadContent()
        {
            // EventsBugFix.Activate runs first, before any of the scene and database setup below.
            EventsBugFix.Activate();
            // The content manager must be published before anything that loads through
            // ContentConsts.theContentManager is created, such as ImageGraphicObject subclasses
            // and the static constructors of WindowMeeting and WindowShip.
            ContentConsts.theContentManager = Content;
            ContentConsts.services = Services;
            MainDatabase.PlayerShip.ChangePlayerShipToBarque();
            MainDatabase.Stores.SantoDomingoStore.Update();
            MainDatabase.Taverns.Update();
            MainMenuScene.ChangeSceneToMainMenuFirst();
            GameInterface.Hide();
            ContentConsts.device = device;
            ContentConsts.gameWidth = graphics.PreferredBackBufferWidth;
            ContentConsts.gameHeight = graphics.PreferredBackBufferHeight;
            // Starting logbook entries, added to noteBase in this order.
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("About", "'The Open Sea' is a first real time strategy\r\nabout the Golden Age of Piracy in the\r\nCaribbean sea, which is an open-source\r\nproject. The settlement - the Atlantic Ocean.\r\n\r\nVisit the project page at www.project-site.example\r\n\r\nAttention: this is a beta version of the game.\r\nStability is not guaranteed."));
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Technical support", "If you have a question, please email\r\nme at support@project-site.example"));
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Guide", "In the town you can access the\r\nmain buildings: shops, taverns e.t.c.\r\n\r\nYou can set a sail by clicking once on\r\nthe sea below.\r\n\r\nDuring the sailing you can meet friendly\r\nships and attack the enemies."));
            MainDatabase.Logbook.noteBase.Add(new LogbookSubject("Arriving at Santo Domingo", "I start my adventure here in a Spanish\r\ntown of Santo Domingo. My goal is to become\r\nrich and successful. What am I going to do\r\nnow?"));
            MainDatabase.Items.AddToBase("Parrot", "A parrot which you found in the jungle.", "Sprites/interface/items/parrot", "Sprites/interface/items/parrotOverlay");
            MainDatabase.Items.AddToBase("Map", "A treasure map", "Sprites/interface/items/map", "Sprites/interface/items/mapOverlay");
            MainDatabase.Items.AddToBase("Book", "Your logbook where you write your notes.", "Sprites/interface/items/book", "Sprites/interface/items/bookOverlay");
            MainDatabase.Items.AddToBase("Mixture", "A mixture which heals you from the local\r\ndiseases.", "Sprites/interface/items/medicine", "Sprites/interface/items/medicineOverlay");
            // The first 'Map' entry is removed by name and added again with a different
            // description and the same sprites.
            MainDatabase.Items.RemoveFromBase("Map");
            MainDatabase.Items.AddToBase("Map", "The map of the Caribbean Sea.", "Sprites/interface/items/map", "Sprites/interface/items/mapOverlay");
            MainDatabase.News.AddToBase("I see that you are\r\nnew here.");
            // The camera and both batches are built from the viewport set up in Initialize, 946 by
            // 731.
            Camera2D.Initialize(GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            cameraSpriteBatch2D = new SpriteBatch(GraphicsDevice);
            spriteBatch2D = new SpriteBatch(GraphicsDevice);
            ContentConsts.viewport = graphics.GraphicsDevice.Viewport;
            quit = false;
            // The game starts on the 2D branch of Draw.
            MainDatabase.is3DSceneActive = false;
            FadeScene.FadeFromBlack();
        }

        /// <summary>
        /// it is called once for each cycle. All game logic should 
        /// be written here.
        /// Don't arrange the code here. Create a specific event handler.
        /// </summary>
        protected override void Update(GameTime gameTime)
        {
            // Exit is requested here, but the rest of this Update still runs, so GameUpdated fires
            // once more in the quitting frame.
            if (quit == true)
            {
                Exit();
            }

            ContentConsts.gameTime = gameTime;
            // Frame length in milliseconds for handlers; for example, about 16.67 with XNA's
            // default fixed step of 60 updates per second.
            ContentConsts.gameTimeMilliseconds = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            // Handlers see the gameTime values stored just above.
            GameUpdated();
            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            // Cleared every frame so nothing from the previous frame remains under the sprites.
            GraphicsDevice.Clear(Color.CornflowerBlue);

            if (MainDatabase.is3DSceneActive == false)
            {
                // Camera-space layers are drawn first, so everything drawn afterwards in screen
                // space lands on top of them.
                if (MainDatabase.is2DCameraActive == true)
                {
                    // Deferred mode keeps handler draw order; this camera layer is the bottom
                    // layer of the frame.
                    cameraSpriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState, Camera2D.Transform);
                    Draw2DImmediateSortingCamera(cameraSpriteBatch2D);
                    cameraSpriteBatch2D.End();

                    cameraSpriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.SaveState, Camera2D.Transform);
                    DrawCamera2D(cameraSpriteBatch2D);
                    cameraSpriteBatch2D.End();

                    cameraSpriteBatch2D.Begin(SpriteBlendMode.Additive, SpriteSortMode.BackToFront, SaveStateMode.SaveState, Camera2D.Transform);
                    DrawCameraAdditiveBlending2D(cameraSpriteBatch2D);
                    cameraSpriteBatch2D.End();
                }

                // Screen-space layers follow in this order, and each End flushes its sprites.
                // Draw2DImmediateSorting is drawn last, so it appears above all other 2D output.
                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.SaveState);
                Draw2D(spriteBatch2D);
                spriteBatch2D.End();

                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                Draw2DImmediateSortingExtra(spriteBatch2D);
                spriteBatch2D.End();

                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
                Draw2DImmediateSorting(spriteBatch2D);
                spriteBatch2D.End();
            }

            else
            {
                // Only Draw3D and Draw2D are raised on this path, and the interface is hidden on
                // every frame while the 3D scene is active.
                GameInterface.Hide();

                //Draw3D
                Engine3D.Effect3D.CurrentTechnique = Engine3D.Effect3D.Techniques["Textured"];
                Engine3D.Effect3D.Parameters["xWorld"].SetValue(Matrix.Identity);
                Engine3D.Effect3D.Parameters["xView"].SetValue(Engine3D.ViewMatrix);
                Engine3D.Effect3D.Parameters["xProjection"].SetValue(Engine3D.ProjectionMatrix);
                
                // Copies of the matrices used this frame, for other code that reads them from
                // MainDatabase.
                MainDatabase.projectionMatrix = Engine3D.ProjectionMatrix;
                MainDatabase.viewMatrix = Engine3D.ViewMatrix;

                // These states are set again before each Draw3D. A SpriteBatch begun with
                // SaveStateMode.None does not restore the device state it changed, so the previous
                // frame's Draw2D leaves it altered.
                GraphicsDevice.RenderState.DepthBufferEnable = true;
                GraphicsDevice.RenderState.AlphaBlendEnable = false;
                GraphicsDevice.RenderState.AlphaTestEnable = false;
                Draw3D();

                // Draw2D
                spriteBatch2D.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.None);
                Draw2D(spriteBatch2D);
                spriteBatch2D.End();
            }

            base.Draw(gameTime);
        }

        /// <summary>
        /// Only sets the flag; the game exits at the start of the next Update.
        /// </summary>
        public static void QuitGame()
        {
            quit = true;
        }
    }
}
