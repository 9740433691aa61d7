/*
 * Shows a splash screen that alternates between two images while waiting for Start on any of the
 * four gamepads or a fresh Enter key press. The pad that presses becomes the controlling player.
 * Its signed-in gamer and gamertag go into static fields that other code reads, and from then on
 * Update returns 1 on every call. DoStorage then creates the EasyStorage save device for that
 * player and prompts for a storage device.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using EasyStorage;

namespace Bugs
{
    class Splash
    {
        public static IAsyncSaveDevice saveDevice;
        public static PlayerSaveDevice sharedSaveDevice;

        private Texture2D m_objSplash;
        private Texture2D m_objSplash2;

        public static PlayerIndex controllingPlayer = PlayerIndex.One;
        public static String PlayerName = null;
        public static String OldName = null;
        KeyboardState mPreviousKeyState = Keyboard.GetState();
        public static Game game = new Game();
        /// <summary>
        /// Captured for player one when the class is first used. Update replaces it with the
        /// pressing player's gamer, which is null if nobody is signed in on that pad.
        /// </summary>
        public static SignedInGamer gamer = Gamer.SignedInGamers[controllingPlayer];

        private GamePadState currentState;

        private int GoToMenu = 0;
        private int counter = 0;
        private bool played = false;


        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            m_objSplash = contentManager.Load<Texture2D>(strContentDirectory + "\\splashx");
            m_objSplash2 = contentManager.Load<Texture2D>(strContentDirectory + "\\splashx2");
        }

        /// <summary>
        /// counter adds the elapsed milliseconds. Below 500 the first image shows, from 500 to 1000
        /// the second, and past 1000 it resets to 0, so the images alternate about every half
        /// second. E.g. at 16 ms per frame the first image lasts about 32 frames.
        /// </summary>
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

        public int Update(GameTime gameTime)
        {
            // Start counts while it is held, but Enter must be down now and up on the previous
            // update, so holding Enter triggers only once.
            for (PlayerIndex playerIndex = PlayerIndex.One; playerIndex <= PlayerIndex.Four; playerIndex++)
            {
                KeyboardState currentKeyboardState = Keyboard.GetState();
                if (GamePad.GetState(playerIndex).Buttons.Start == ButtonState.Pressed || (currentKeyboardState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter)))
                {
                    controllingPlayer = playerIndex;
                    gamer = Gamer.SignedInGamers[controllingPlayer];
                    
                    // With nobody signed in on that pad, the sign-in guide opens for one pane and
                    // PlayerName keeps its earlier value; the menu flag is set either way.
                    if (gamer != null)
                        PlayerName = gamer.Gamertag;
                    else
                        Guide.ShowSignIn(1, false);

                    GoToMenu = 1;
                    Game1.storage = true;
                    mPreviousKeyState = currentKeyboardState;
                    break;
                }
            }
            // Refreshed after the loop as well, so the next update compares Enter against this
            // frame's state.
            mPreviousKeyState = Keyboard.GetState();

            if (GoToMenu == 0)
            {
                // played limits the sound to a single play while the splash waits.
                if (played == false)
                {
                    Play.iYum[0].Play();
                    played = true;
                }
                
                return 0;
            }
            else
                return 1;
        }

        /// <summary>
        /// Binds the save device to the current controllingPlayer, so it must run after Update has
        /// set that player.
        /// </summary>
        public void DoStorage()
        {
            EasyStorageSettings.SetSupportedLanguages(Language.English);

            // add the save device component to our list of components
            sharedSaveDevice = new PlayerSaveDevice(controllingPlayer);
            game.Components.Add(sharedSaveDevice);
         
            // change the save device we're working with
            saveDevice = sharedSaveDevice;

            // attach eventhandlers
            sharedSaveDevice.DeviceSelectorCanceled += (s, e) =>
            {
                // Answering Prompt asks the player to choose a device again instead of going on
                // without one.
                e.Response = SaveDeviceEventResponse.Prompt;
            };
            sharedSaveDevice.DeviceDisconnected += (s, e) =>
            {
                e.Response = SaveDeviceEventResponse.Prompt;
            };

            // show the device selector
            sharedSaveDevice.PromptForDevice();
        }

    }
}
