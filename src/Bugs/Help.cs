/*
 * Runs the help screen: a menu with an A button to start a video tutorial and a B button to go
 * back. Update watches for new presses of A or B, on the controlling gamepad or the keyboard, by
 * comparing each frame with the stored previous state. It stops background music while the screen
 * is open and returns -1 to leave. Draw paints the menu and lays the playing video over the full
 * screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Bugs
{
    class Help
    {
        //Hold help images
        Video video;
        VideoPlayer player;

        Texture2D videoTexture;

        Texture2D m_objMenuBack;
        Texture2D m_objLogoText;

        bool ChangedMusic;

        /// <summary>
        /// Game1 sets this to 1 when it opens the help screen through B on the controls overlay.
        /// That blocks the same B press from going straight back, until Update ends a frame and
        /// sets it to 0.
        /// </summary>
        public static int Stop = 1;
        int ShowScreen;

        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            //Load the backdrop
            video = contentManager.Load<Video>(strContentDirectory + "\\Help\\tutorial2");
            m_objMenuBack = contentManager.Load<Texture2D>(strContentDirectory + "\\backpic");
            m_objLogoText = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\LogoText");

            player = new VideoPlayer();
        }

        /// <summary>
        /// These fields take their first values when the object is constructed, so the first Update
        /// has a state to compare against.
        /// </summary>
        private GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);
        private KeyboardState mPreviousKeyState = Keyboard.GetState();
        public int Update(GameTime gameTime, SpriteBatch spriteBatch, KeyboardState keyState, MouseState mouseState)
        {
            GamePadState PadState = GamePad.GetState(Splash.controllingPlayer);
            KeyboardState key = Keyboard.GetState();

            if (!Guide.IsVisible)
            {
                // When sound is off, the video player is muted. Nothing here unmutes it again.
                if (!MainMenu.Sound)
                {
                    player.IsMuted = true;
                }

                // ChangedMusic records that the menu music was stopped, so leaving the screen can
                // reset Play.BeginMusic.
                if (MainMenu.Music)
                {
                    MediaPlayer.Stop();
                    ChangedMusic = true;
                }

                // This fires only on the frame where A goes from released to pressed, and it
                // starts the video only when the player is stopped.
                if ((PadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && ShowScreen < 6) || (key.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) && ShowScreen < 6))
                {
                    if (player.State == MediaState.Stopped)
                        player.Play(video);
                }

                if ((PadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && Stop == 0) || (key.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B) && Stop == 0))
                {
                    player.Stop();
                    if (ChangedMusic)
                    {
                        Play.BeginMusic = 0;
                    }
                    // This return skips the state update below, so Stop keeps its value and the
                    // previous states stay one frame old.
                    return -1;
                }
            }

            mPreviousPadState = PadState;
            mPreviousKeyState = key;
            Stop = 0;
            return 0;
        }

        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            spriteBatch.Draw(m_objMenuBack, new Rectangle(0, 0, w, h), Color.White);
            spriteBatch.Draw(m_objLogoText, new Rectangle(720, 90, 316, 100), Color.White);

            // The A button is drawn using the B texture's width and height.
            spriteBatch.Draw(Play.m_objButtonA, new Rectangle
                (650, 215, Play.m_objButtonB.Width, Play.m_objButtonB.Height), Color.White);

            spriteBatch.DrawString(Play.m_objPlayScreen, "Start Video Tutorial", 
                                    new Vector2(735, 232), Color.Black);

            spriteBatch.DrawString(Play.m_objPlayScreen, "Go Back",
                                    new Vector2(735, 332), Color.Black);

            spriteBatch.Draw(Play.m_objButtonB, new Rectangle
                (650, 315, Play.m_objButtonB.Width, Play.m_objButtonB.Height), Color.White);

            // A new frame is fetched only while the video plays. Once it stops, the overlay is no
            // longer drawn, even though the old texture is kept.
            if (player.State != MediaState.Stopped)
                videoTexture = player.GetTexture();

            if (videoTexture != null && player.State != MediaState.Stopped)
                spriteBatch.Draw(videoTexture, new Rectangle(0, 0, w, h), Color.White);

            // Both labels are drawn after the video overlay, so they stay visible while the
            // tutorial plays.
            spriteBatch.DrawString(Play.m_objPlayScreen, "Tutorial",
                                    new Vector2(136, 637), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, "Tutorial",
                                    new Vector2(540, 80), Color.Black);
        }
    }
}
