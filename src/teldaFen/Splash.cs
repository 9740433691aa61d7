/*
 * Runs the title screen. Draw switches between two images on a 1000 ms cycle: the first while
 * counter is below 500, the second until counter passes 1000, then the cycle restarts. Update
 * waits for Start on any of the four gamepads, or a new Enter press. It then records the
 * controlling player, takes their gamertag or opens the sign-in screen, and returns 1 from then
 * on. Until then it returns 0 and plays a sound once. DoStorage then builds a save device for the
 * chosen player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using EasyStorage;


namespace teldaFen
{
    class Splash
    {
        public static IAsyncSaveDevice saveDevice;
        public static PlayerSaveDevice sharedSaveDevice;
        Texture2D m_objSplash;
        Texture2D m_objSplash2;
        GamePadState currentState;
        public static Game game = new Game();
        public static PlayerIndex controllingPlayer = PlayerIndex.One;
        public static string PlayerName = null;
        public static string OldName = null;
        /// <summary>
        /// Read once when the class is initialised, for player One. Update reads it again for
        /// whichever player presses Start.
        /// </summary>
        public static SignedInGamer gamer = Gamer.SignedInGamers[controllingPlayer];

        int GoToMenu;
        int counter;
        bool played;

        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            m_objSplash = contentManager.Load<Texture2D>(strContentDirectory + "\\splashx");
            m_objSplash2 = contentManager.Load<Texture2D>(strContentDirectory + "\\splashx2");
        }

        public void Draw(SpriteBatch spriteBatch, int w, int h, GameTime gameTime)
        {
            if (counter < 500)
            {
                spriteBatch.Draw(m_objSplash, new Rectangle(0, 0, w, h), Color.White);
                counter += gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                spriteBatch.Draw(m_objSplash2, new Rectangle(0, 0, w, h), Color.White);
                counter += gameTime.ElapsedGameTime.Milliseconds;
                if (counter > 1000)
                {
                    counter = 0;
                }
            }

        }

        KeyboardState mPreviousKeyState = Keyboard.GetState();

        public int Update(GameTime gameTime)
        {
            
            // Enter is checked inside the loop, so a keyboard press always selects
            // PlayerIndex.One, the first player tested.
            for (PlayerIndex nPlayer = PlayerIndex.One; nPlayer <= PlayerIndex.Four; ++nPlayer)
            {
                KeyboardState keyState = Keyboard.GetState();
                if (GamePad.GetState(nPlayer).Buttons.Start == ButtonState.Pressed || (keyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter)))
                {
                    controllingPlayer = nPlayer;
                    gamer = Gamer.SignedInGamers[controllingPlayer];

                    if (gamer != null)
                    {
                        PlayerName = gamer.Gamertag;
                    }
                    else
                    {
                        // With nobody signed in, PlayerName keeps its previous value and the
                        // sign-in screen is shown.
                        Guide.ShowSignIn(1, false);
                    }
                    GoToMenu = 1;
                    Game1.storage = true;
                    mPreviousKeyState = keyState;
                    break;
                }
                
            }
            // Saved on every call, so holding Enter does not count as a new press on the next
            // frame.
            mPreviousKeyState = Keyboard.GetState();
            if (GoToMenu == 0)
            {
                if (!played)
                {
                    // The played flag makes this sound play only on the first call that returns 0.
                    Play.iYum[0].Play();
                    played = true;
                }
                return 0;
            }
            else
            {
                return 1;
            }
        }

        public void DoStorage()
        {
            EasyStorageSettings.SetSupportedLanguages(Language.AmericanEnglish);
            // Bound to the player chosen in Update, so DoStorage should run after a player has
            // been selected.
            sharedSaveDevice = new PlayerSaveDevice(controllingPlayer);
            game.Components.Add(sharedSaveDevice);
            saveDevice = sharedSaveDevice;

            sharedSaveDevice.DeviceSelectorCanceled +=
                delegate(object s, SaveDeviceEventArgs e)
                {
                    // A cancelled device choice and a disconnected device both answer with the
                    // Force response.
                    e.Response = SaveDeviceEventResponse.Force;
                };

            sharedSaveDevice.DeviceDisconnected +=
                delegate(object s, SaveDeviceEventArgs e)
                {
                    e.Response = SaveDeviceEventResponse.Force;
                };

            // Opens the storage device selection for the controlling player.
            sharedSaveDevice.PromptForDevice();



        }
    }
}
