/*
 * Shows a timed two-image full-screen advert at 1280x720. Load fetches both textures, and Update
 * adds elapsed game time to a timer and picks the current image. Draw paints that image, and Game1
 * exits the game once Update returns -1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Bugs
{
    class AdSplash
    {
        Texture2D m_objAdSplash1;
        Texture2D m_objAdSplash2;
        int timer, SplashFrame = 1;

        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            m_objAdSplash1 = contentManager.Load<Texture2D>(strContentDirectory + "\\ad1");
            m_objAdSplash2 = contentManager.Load<Texture2D>(strContentDirectory + "\\ad2");
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            if (SplashFrame == 1)
                spriteBatch.Draw(m_objAdSplash1, new Rectangle(0, 0, 1280, 720), Color.White);
            else
                spriteBatch.Draw(m_objAdSplash2, new Rectangle(0, 0, 1280, 720), Color.White);
        }

        public int Update(GameTime gameTime)
        {
            timer += gameTime.ElapsedGameTime.Milliseconds;
            // The first image shows from 0 to 3499 ms and the second from 3500 ms. From 8000 ms
            // on, Update returns -1 instead of 0.
            if (timer >= 3500 && timer < 8000)
                SplashFrame = 2;
            else if (timer >= 8000)
                return -1;

            return 0;
        }
    }
}
