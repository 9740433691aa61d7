using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using EasyStorage;

namespace Bugs
{
    /// <summary>
    /// Top-level game. m_nGamePhase picks the active screen: 0 splash, 1 main menu, 2 play, 3
    /// trophy room, 4 help, 5 ad splash (the exit path). Each screen's Update return value drives
    /// the switch between phases.
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        ContentManager contentManager;
        
        //if the save game was successful or not
        public static bool storage = false;
        
        //easy storage junk
        public static IAsyncSaveDevice saveDevice;
        public static PlayerSaveDevice sharedSaveDevice;

        //inits the high score and name values
        public static string strName = string.Empty;
        /// <summary>
        /// nContinue starts at 1 and is the highest level the menu lets the player select. MainMenu
        /// copies it into MaxContinueLevel every frame.
        /// </summary>
        public static int nHighScore = 0, nAllTimeScore = 0, nTotals = 0, nBombs = 0, nGames = 0

        //helps to trigger the loading of a game
        , nContinue = 1

        //trophies
        , nPics = 0; 
        /// <summary>
        /// 25 trophy slots. This length decides how many trophy lines the save file writes and
        /// reads.
        /// </summary>
        public static int[] nTrophy = new int[25];
        public static int LoggedIn = 0;
        public static int GetStorage = 0;

        //display how to play screen
        public static int ControlTrigger = 0;
        bool alreadyran = false;

        //load howtoplay
        HowToPlay mHowToPlay;

        //check to see what screen we are coming from
        int PhaseShifter = 0;

        //empty animation
        Anim m_objAnim = new Anim();

        //load splash / menu / play / trophy / help screens
        Splash m_objSplash = new Splash();
        AdSplash m_objAdSplash = new AdSplash();
        MainMenu m_objMainMenu = new MainMenu();
        Play m_objPlay = new Play();
        TrophyRoom m_objTrophy = new TrophyRoom();
        Help m_objHelp = new Help();

        //init width/height of the monitor we are playing on
        int m_nScreenWidth, m_nScreenHeight;

        //used to keep track of what screen we are on
        int m_nGamePhase;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // The back buffer is 1280x720. Screen size, viewport and layout coordinates elsewhere
            // are hard-coded to these numbers.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";

            contentManager = new ContentManager(Services);
            Components.Add(new Microsoft.Xna.Framework.GamerServices.GamerServicesComponent(this));

            graphics.PreparingDeviceSettings += new EventHandler<PreparingDeviceSettingsEventArgs>(graphics_PreparingDeviceSettings);
        }

        //force the game to run at 720p
        void graphics_PreparingDeviceSettings(object sender, PreparingDeviceSettingsEventArgs e)
        {
            // The loop does not break, so the last supported 1280x720 mode wins. If no such mode
            // exists, the device settings are left untouched and fullscreen is not forced.
            foreach (var mode in GraphicsAdapter.DefaultAdapter.SupportedDisplayModes)
            {
                if (mode.Width == 1280 && mode.Height == 720)
                {
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferFormat = mode.Format;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferHeight = mode.Height;
                    e.GraphicsDeviceInformation.PresentationParameters.BackBufferWidth = mode.Width;
                    e.GraphicsDeviceInformation.PresentationParameters.IsFullScreen = true;
                }
            }
        }

        protected override void Initialize()
        {
            //hid the mouse coz using controller
            this.IsMouseVisible = false;
            // Limits the EasyStorage prompts to English.
            EasyStorageSettings.SetSupportedLanguages(Language.English);
            base.Initialize();
        }

        protected override void LoadContent()
        {
            //clears the board
            Play.ResetBoard();

            //Set up screen for how to play images
            Viewport VP = new Viewport();
            VP.X = 0;
            VP.Y = 0;
            VP.Width = 1280;
            VP.Height = 720;

            //Load How To Play
            this.mHowToPlay = new HowToPlay(this.Content, VP, graphics.GraphicsDevice);
            this.mHowToPlay.LeftTriggerText = "Trophy Room";
            this.mHowToPlay.RightTriggerText = "Stat Screen";
            this.mHowToPlay.DPadText = "Move";
            this.mHowToPlay.LeftThumbStickText = "Move";
            this.mHowToPlay.RightThumbStickText = "Move";
            this.mHowToPlay.RightShoulderText = "Select Music";
            this.mHowToPlay.LeftShoulderText = "Select Music";
            this.mHowToPlay.BackButtonText = "Exit";
            this.mHowToPlay.StartButtonText = "Show Controls";
            this.mHowToPlay.AButtonText = "Place Tile";
            this.mHowToPlay.BButtonText = "Discard Tile";
            this.mHowToPlay.XButtonText = "Sound Volume";
            this.mHowToPlay.YButtonText = "Music Volume";

            //to render, you need...
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //send things to be drawn
            m_objSplash.Load(contentManager, "Content");

            //load the menu backdrop
            m_objMainMenu.Load(contentManager, "Content");
            m_objPlay.Load(contentManager, "Content");
            m_objTrophy.Load(contentManager, "Content");
            m_objHelp.Load(contentManager, "Content");
            m_objAnim.Load(contentManager, "Content");
            m_objAdSplash.Load(contentManager, "Content");

            //load the current width and height of the game
            m_nScreenWidth = 1280;
            m_nScreenHeight = 720;
        }

        protected override void UnloadContent()
        {
         
        }

        protected override void Update(GameTime gameTime)
        {
            IsMouseVisible = false;

            //auto login, get gamertag, save files
            if (Splash.gamer != null && storage && !alreadyran)
            {
                // The component is created and added only once, even if this block were reached
                // again.
                if (sharedSaveDevice == null)
                {
                    sharedSaveDevice = new PlayerSaveDevice(Splash.controllingPlayer);
                    Components.Add(sharedSaveDevice);
                }

                saveDevice = sharedSaveDevice;

                // Force on cancel or disconnect makes the player choose a device again rather than
                // carry on without one.
                sharedSaveDevice.DeviceSelectorCanceled += (s, e) => e.Response = SaveDeviceEventResponse.Force;
                sharedSaveDevice.DeviceDisconnected += (s, e) => e.Response = SaveDeviceEventResponse.Force;
                sharedSaveDevice.PromptForDevice();

                alreadyran = true;
            }

            KeyboardState keyState = Keyboard.GetState();
            MouseState mouseState = Mouse.GetState();


            //get return value of frome the drawing screen
            int nGamePhaseReturned = 0;
            switch (m_nGamePhase)
            {
                case 0:
                    //check if the user is on the splash screen
                    nGamePhaseReturned = m_objSplash.Update(gameTime);
                    // Any nonzero return from the splash screen moves to the main menu.
                    if (nGamePhaseReturned != 0)
                        m_nGamePhase = 1;
                    break;
                case 1:
                    //check to see if the user is on the menu screen
                    nGamePhaseReturned = m_objMainMenu.Update(gameTime,
                                                              spriteBatch,
                                                              keyState,
                                                              mouseState);
                    
                    //switch screens appropriatly
                    if (nGamePhaseReturned == -1)
                        m_nGamePhase = 5;
                    else if (nGamePhaseReturned >= 2)
                    {
                        // The menu returns ContinueLevel * 10, so dividing by 10 recovers the
                        // level. For example, 30 starts level 3.
                        Play.CurrentLevel = nGamePhaseReturned / 10;
                        m_nGamePhase = 2;


                    }
                    else if (nGamePhaseReturned == 1)
                        m_nGamePhase = 3;
                    break;
                case 2:
                    //check to see if the user is on the play screen
                    nGamePhaseReturned = m_objPlay.Update(gameTime,
                                                            keyState,
                                                            mouseState);

                    //switch screens appropriatly
                    if (nGamePhaseReturned == -1)
                        m_nGamePhase = 1;
                    else if (nGamePhaseReturned == 1)
                        m_nGamePhase = 3;
                    break;
                case 3:
                    //check to see if the user is on the trophy room
                    nGamePhaseReturned = m_objTrophy.Update(gameTime,
                                                            spriteBatch,
                                                            keyState,
                                                            mouseState);

                    //switch screens appropriatly
                    if (nGamePhaseReturned == -1)
                        m_nGamePhase = 1;
                    else if (nGamePhaseReturned == 2)
                        m_nGamePhase = 2;
                    break;
                case 4:
                    //check to see if the user is on the help screen
                    nGamePhaseReturned = m_objHelp.Update(gameTime,
                                                            spriteBatch,
                                                            keyState,
                                                            mouseState);

                    //switch screens appropriatly
                    if (nGamePhaseReturned == -1)
                        m_nGamePhase = PhaseShifter;
                    break;
                case 5:
                    //check to see if the user is on the Adsplash screen
                    nGamePhaseReturned = m_objAdSplash.Update(gameTime);

                    //exit game
                    if (nGamePhaseReturned == -1)
                        this.Exit();
                    break;

            }

            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.DeepSkyBlue);

            spriteBatch.Begin();

            switch (m_nGamePhase)
            {
                case 0:
                    //splash screen
                    m_objSplash.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight, gameTime);
                    break;
                case 1:
                    //main menu
                    m_objMainMenu.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
                case 2:
                    //play screen
                    m_objPlay.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight, gameTime);
                    break;
                case 3:
                    //trophy room
                    m_objTrophy.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
                case 4:
                    //help screen
                    m_objHelp.Draw(spriteBatch, m_nScreenWidth, m_nScreenHeight);
                    break;
                case 5:
                    m_objAdSplash.Draw(spriteBatch);
                    break;
            }

            
            //display instr screen if start is pressed
            if (GamePad.GetState(Splash.controllingPlayer).Buttons.Start == ButtonState.Pressed || Keyboard.GetState().IsKeyDown(Keys.C))
            {
                if (m_nGamePhase != 4 && m_nGamePhase != 5)
                {
                    PhaseShifter = m_nGamePhase;
                    ControlTrigger = 1;
                } 
            }

            //draw the control scheme image
            if (ControlTrigger == 1)
                this.mHowToPlay.Draw(spriteBatch);

            // Overlay buttons are ignored while the Guide is open.
            if (!Guide.IsVisible)
            {
                //exit control screen manually with a or b
                if ((ControlTrigger == 1 && GamePad.GetState(Splash.controllingPlayer).Buttons.A == ButtonState.Pressed)
                    || (ControlTrigger == 1 && Keyboard.GetState().IsKeyDown(Keys.A)))
                {
                    ControlTrigger = 0;
                }
                else if ((ControlTrigger == 1 && GamePad.GetState(Splash.controllingPlayer).Buttons.B == ButtonState.Pressed)
                      || (ControlTrigger == 1 && Keyboard.GetState().IsKeyDown(Keys.B)))
                {
                    // Help.Stop = 1 makes Help ignore B on its first frame. Without it, the same B
                    // press that left the overlay could immediately leave help as well.
                    Help.Stop = 1;
                    m_nGamePhase = 4;
                    ControlTrigger = 0;
                }
            }

            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
