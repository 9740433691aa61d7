/*
 * Runs the game's top-level loop as a state machine over five screens: splash, main menu, play,
 * trophy room and help. Each screen is one object whose Update returns a code that picks the next
 * phase, and whose Draw is chosen by the same phase number. Public static fields carry counters,
 * flags and the save device so the screen classes can reach them. Once the splash screen has
 * produced a gamer and the storage flag is set, Update creates a per-player save device and
 * prompts for it a single time. Draw overlays a controls panel on Start or C, and from there A
 * closes it or B opens the help screen, which later returns to the remembered phase.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using EasyStorage;


namespace teldaFen
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The device manager must be created in the constructor so the device-settings handler
        /// below is attached before the graphics device exists.
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// A second content manager on the same services: the screen objects load through it, while
        /// HowToPlay uses the built-in Content whose root directory is set in the constructor.
        /// </summary>
        ContentManager contentManager;
        
        //GUI
        public static bool storage = false;
        /// <summary>
        /// Screen objects are built at field initialization, before any graphics device exists, so
        /// their textures are only loaded later in LoadContent.
        /// </summary>
        Anim m_objAnim = new Anim();
        Splash m_objSplash = new Splash();
        MainMenu m_objMainMenu = new MainMenu();
        Play m_objPlay = new Play();
        TrophyRoom m_objTrophy = new TrophyRoom();
        Help m_objHelp = new Help();
        
        public static string strName = String.Empty;
        public static int nHighScore = 0;
        public static int nAllTimeScore = 0;
        public static int nTotals = 0;
        public static int nBombs = 0;
        public static int nGames = 0;
        public static int nContinue = 1;
        public static int nPics = 0;
        /// <summary>
        /// Fixed at 25 slots; any index outside 0 to 24 throws.
        /// </summary>
        public static int[] nTrophy = new int[25];

        //Gamer Stuff
        public static IAsyncSaveDevice saveDevice;
        /// <summary>
        /// Created lazily in Update; saveDevice ends up referring to this same object.
        /// </summary>
        public static PlayerSaveDevice sharedSaveDevice;
        public static int LoggedIn = 0;
        public static int GetStorage = 0;
        
        //Misc
        bool alreadyran;
        /// <summary>
        /// Phase to go back to when the help screen reports -1; recorded when the controls overlay
        /// opens.
        /// </summary>
        int PhaseShifter;
        /// <summary>
        /// 1 while the controls overlay is showing, 0 otherwise.
        /// </summary>
        public static int ControlTrigger = 0;

        //Misc Screen Stuff
        int m_nScreenWidth;
        int m_nScreenHeight;
        /// <summary>
        /// 0 splash, 1 main menu, 2 play, 3 trophy room, 4 help; defaults to 0, so the game starts
        /// on the splash screen.
        /// </summary>
        int m_nGamePhase;
        
        //Help Class
        HowToPlay mHowToPlay;


        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            contentManager = new Microsoft.Xna.Framework.Content.ContentManager(this.Services);

            // The gamer services component backs Guide.IsVisible and the signed-in profiles used
            // by the save device.
            this.Components.Add(new GamerServicesComponent(this));

            this.graphics.PreparingDeviceSettings +=
         new EventHandler<PreparingDeviceSettingsEventArgs>(
             graphics_PreparingDeviceSettings);
        }

        void graphics_PreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
        {
            // The loop does not break, so if several 1280x720 modes are listed the last one's
            // format wins; if none match, the default presentation settings are left untouched and
            // the game is not forced full screen.
            foreach (DisplayMode displayMode in
                GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {


                if (displayMode.Width == 1280 && displayMode.Height == 720)
                {
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferFormat =
                        displayMode.Format;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight =
                        displayMode.Height;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth =
                        displayMode.Width;
                    e.GraphicsDeviceInformation.PresentationParameters.IsFullScreen = true;
                }

            }
        }
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            this.IsMouseVisible = false;

            // Configures EasyStorage's prompts for English before base.Initialize runs the
            // components.
            EasyStorageSettings.SetSupportedLanguages(
                Language.English);

            base.Initialize();


        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Board state is reset statically before any screen loads its content.
            Play.ResetBoard();

            // Fixed 1280x720 viewport matching the back buffer requested above, given to HowToPlay
            // to lay out its panel.
            Viewport viewport = new Viewport();
            viewport.X = 0;
            viewport.Y = 0;
            viewport.Width = 1280;
            viewport.Height = 720;

            mHowToPlay = new HowToPlay(Content, viewport, GraphicsDevice);
            mHowToPlay.LeftTriggerText = "Trophy Room";
            mHowToPlay.RightTriggerText = "Stat Screen";
            mHowToPlay.DPadText = "Move";
            mHowToPlay.LeftThumbStickText = "Move";
            mHowToPlay.RightThumbStickText = "Move";
            mHowToPlay.RightShoulderText = "Select Music";
            mHowToPlay.LeftShoulderText = "Select Music";
            mHowToPlay.BackButtonText = "Exit";
            mHowToPlay.StartButtonText = "Show Controls";
            mHowToPlay.AButtonText = "Place Tile";
            mHowToPlay.BButtonText = "Discard Tile";
            mHowToPlay.XButtonText = "Sound Volume";
            mHowToPlay.YButtonText = "Music Volume";

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            m_objSplash.Load(contentManager, "Content");
            m_objMainMenu.Load(contentManager, "Content");
            m_objPlay.Load(contentManager, "Content");
            m_objTrophy.Load(contentManager, "Content");
            m_objHelp.Load(contentManager, "Content");
            m_objAnim.Load(contentManager, "Content");            

            // Hard-coded to match the requested back buffer rather than read from the device.
            m_nScreenWidth = 1280;
            m_nScreenHeight = 720;            
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            this.IsMouseVisible = false;



            // alreadyran makes this block run once; until the splash screen sets a gamer and the
            // storage flag is true, no save device is created.
            if (Splash.gamer != null && storage && !alreadyran)
            {

                if (sharedSaveDevice == null)
                {
                    sharedSaveDevice = new PlayerSaveDevice(Splash.controllingPlayer);
                    this.Components.Add(sharedSaveDevice);
                }

                saveDevice = sharedSaveDevice;

                // On a cancelled selector or a removed device the handlers answer Retry, so the
                // player is asked again instead of going on without storage.
                sharedSaveDevice.DeviceSelectorCanceled +=
delegate(object s, SaveDeviceEventArgs e)
{
    e.Response = SaveDeviceEventResponse.Retry;
};

                sharedSaveDevice.DeviceDisconnected +=
            delegate(object s, SaveDeviceEventArgs e)
            {
                e.Response = SaveDeviceEventResponse.Retry;
            };

                sharedSaveDevice.PromptForDevice();
                alreadyran = true;

            }


            // Keyboard and mouse are sampled once per frame and handed to whichever screen is
            // active.
            KeyboardState keyState = Keyboard.GetState();
            MouseState mouse = Mouse.GetState();


            ///////////////////////////////
            //Game Phases Changing
            int phase = 0;

            switch (m_nGamePhase)
            {                
                case 0: //Splash
                    phase = m_objSplash.Update(gameTime);
                    // Any nonzero result from the splash screen moves on to the main menu.
                    if (phase != 0)
                        m_nGamePhase = 1; //Go to next Phase
                    break;

                    ////////////////////////////

                case 1: //Main Menu
                    phase = m_objMainMenu.Update(gameTime, spriteBatch, keyState, mouse);

                    // Menu codes: -1 quits, 1 opens the trophy room, 0 stays, and 2 or more starts
                    // play with the level in the tens digit.
                    if (phase == -1)
                    {
                        this.Exit();
                    }
                    else if (phase >= 2)
                    {
                        // Integer division drops the units, e.g. 30 gives level 3 and 25 gives
                        // level 2.
                        Play.CurrentLevel = phase / 10;
                        m_nGamePhase = 2;
                    }
                    else if (phase == 1)//levels and trophy room
                        m_nGamePhase = 3;


                    break;

                    ///////////////////////////   

                case 2: //PLAY
                    phase = m_objPlay.Update(gameTime, keyState, mouse);
                    // From play, -1 returns to the menu and 1 goes to the trophy room; any other
                    // code keeps playing.
                    if (phase == -1)
                    {
                        m_nGamePhase = 1;
                        break;
                    }
                    if (phase == 1)
                    {
                        m_nGamePhase = 3;
                        break;
                    }
                    break;

                    ////////////////////////

                case 3: //Trophy Room
                    phase = m_objTrophy.Update(gameTime, spriteBatch, keyState, mouse);                    

                    // From the trophy room, -1 returns to the menu and 2 goes to play.
                    if (phase == -1)
                    {
                        m_nGamePhase = 1;
                    }
                    else if (phase == 2)
                    {
                        m_nGamePhase = 2;
                    }


                    break;  
           
                    ////////////////////////////

                case 4: //Help Screen
                    phase = m_objHelp.Update(gameTime, spriteBatch, keyState, mouse);
                    if (phase == -1)
                    {
                        // Returns to whichever phase was active when the controls overlay was
                        // opened.
                        m_nGamePhase = PhaseShifter;
                    }
                    break;                    
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The whole frame is cleared to purple before the active screen draws.
            graphics.GraphicsDevice.Clear(Color.Purple);


            // One Begin/End pair spans both the screen and the overlay, so the overlay is drawn on
            // top of the screen.
            spriteBatch.Begin();

            switch (m_nGamePhase)
            {
                case 0: //Splash
                    m_objSplash.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight, gameTime);
                    break;

                    ////////////////////////////

                case 1: //Main Menu
                    m_objMainMenu.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;

                    ///////////////////////////

                case 2: //PLAY
                    m_objPlay.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight, gameTime);
                    break;

                    ////////////////////////

                case 3: //Trophy Room
                    m_objTrophy.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;

                    ////////////////////////////

                case 4: //Help Screen
                    m_objHelp.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
            }


            // Overlay input is read here in Draw, not in Update, so it is checked once per drawn
            // frame.
            GamePadState padState = GamePad.GetState(Splash.controllingPlayer);

            GamePadButtons padButtons = padState.Buttons;

            KeyboardState keyState = Keyboard.GetState();

            if (padButtons.Start == ButtonState.Pressed || keyState.IsKeyDown(Keys.C))
            {
                // On the help screen the saved phase is left alone; overwriting it with 4 would
                // make leaving help return to help.
                if (m_nGamePhase != 4)
                {
                    PhaseShifter = m_nGamePhase;
                    ControlTrigger = 1;
                }               
           }


            if (ControlTrigger == 1)
            {
                mHowToPlay.Draw(spriteBatch);
            }

            // While the system Guide is showing, the overlay cannot be dismissed or turned into
            // the help screen.
            if (!Guide.IsVisible)
            {
                if (ControlTrigger == 1)
                {



                    padState = GamePad.GetState(Splash.controllingPlayer);

                    padButtons = padState.Buttons;
                    // A on the controlling pad closes the overlay.
                    if (padButtons.A == ButtonState.Pressed)
                        ControlTrigger = 0;

                }

                if (ControlTrigger == 1)
                {
                    keyState = Keyboard.GetState();

                    // The A key does the same from the keyboard.
                    if (keyState.IsKeyDown(Keys.A))
                        ControlTrigger = 0;

                }

                // B, on pad or keyboard, while the overlay is open switches to the help screen.
                if ((ControlTrigger == 1 && GamePad.GetState(Splash.controllingPlayer).Buttons.B == ButtonState.Pressed) ||
           (ControlTrigger == 1 && Keyboard.GetState().IsKeyDown(Keys.B)))
                {
                    
                    // Sets a static flag on Help before the help screen starts updating.
                    Help.Stop = 1;
                    
                    m_nGamePhase = 4;
                    // Clearing the trigger hides the overlay, so the help screen is drawn alone
                    // from the next frame.
                    ControlTrigger = 0;
                    
                }

            }

            // Ends the batch after the overlay so everything queued this frame is submitted
            // together.
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
