/*
 * Draws frame-based sprite effects from four sets of ten textures: a smoke-and-fire burst, a
 * crossed pair of lightning bolts, and a row-plus-column chain of bursts. All methods step through
 * the same static AnimPosition frame index and Timer millisecond counter, so every effect drawn in
 * a frame moves those counters on. Load must run before any Draw method. Ending a burst effect
 * clears flags on Play.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;

namespace teldaFen
{
    class Anim
    {

        /// <summary>
        /// Current frame, 1 through 10; index 0 of the texture arrays is never loaded. Public and
        /// shared by all three effects.
        /// </summary>
        public static int AnimPosition = 1;
        /// <summary>
        /// Milliseconds the current frame has been shown; reset to 0 each time AnimPosition
        /// advances.
        /// </summary>
        private static int Timer = 0;

        /// <summary>
        /// Eleven slots so AnimPosition can index frames 1 to 10 directly.
        /// </summary>
        private static Texture2D[] smoke = new Texture2D[11];
        private static Texture2D[] fire = new Texture2D[11];
        private static Texture2D[] zap = new Texture2D[11];
        private static Texture2D[] zapup = new Texture2D[11];


        /// <summary>
        /// Fills the static arrays, so one call serves every Anim. Asset names are the stem plus
        /// "000" plus the index, giving smoke_plume_0001 for 1 and smoke_plume_00010 for 10.
        /// </summary>
        public void Load(ContentManager contentManager, String strContentDirectory)
        {

            for (int i = 1; i < 11; i++)
            {
                smoke[i] = contentManager.Load<Texture2D>(strContentDirectory + @"\Animation\smoke\smoke_plume_000" + i);
            }

            for (int j = 1; j < 11; j++)
            {
                fire[j] = contentManager.Load<Texture2D>(strContentDirectory + @"\Animation\fire\fireball_hit_000" + j);
            }

            for (int j = 1; j < 11; j++)
            {
                zap[j] = contentManager.Load<Texture2D>(strContentDirectory + @"\Animation\zap\bolt_tesla_000" + j);
            }

            for (int j = 1; j < 11; j++)
            {
                // Same file stem as zap, read from the zapup folder; DrawZap stretches these
                // frames vertically.
                zapup[j] = contentManager.Load<Texture2D>(strContentDirectory + @"\Animation\zapup\bolt_tesla_000" + j);
            }

        }

        /// <summary>
        /// Draws one frame of smoke with fire on top into the given rectangle, and advances the
        /// shared frame once Timer reaches AnimationTime ms. Only a call with IsNotTBomb equal to 2
        /// can end the effect: once the frame is 10 or more, it clears the smoke, big smoke and
        /// TBomb flags and rewinds to frame 1 without drawing.
        /// </summary>
        public static void DrawSmoke(SpriteBatch spriteBatch, GameTime gametime, int x, int y, int w, int h, int AnimationTime, int IsNotTBomb)
        {
            
            
                if (AnimPosition >= 10 && IsNotTBomb == 2)
                {
                    Play.SmokeOn = false;
                    Play.BigSmokeOn = false;
                    Play.TBombOn = false;
                    AnimPosition = 1;
                }
                else
                {

                    // Holding the frame: with AnimationTime 1600 and 16 ms per call, the frame
                    // stays for 100 calls.
                    if (Timer < AnimationTime)
                    {
                        spriteBatch.Draw(smoke[AnimPosition], new Rectangle(x, y, w, h), Color.White);

                        spriteBatch.Draw(fire[AnimPosition], new Rectangle(x, y, w, h), Color.White);

                        Timer += gametime.ElapsedGameTime.Milliseconds;
                    }
                    else
                    {
                        // The advancing call draws the new frame and restarts Timer without adding
                        // this call's elapsed time.
                        AnimPosition++;

                        spriteBatch.Draw(smoke[AnimPosition], new Rectangle(x, y, w, h), Color.White);

                        spriteBatch.Draw(fire[AnimPosition], new Rectangle(x, y, w, h), Color.White);

                        Timer = 0;
                    }
                }

        }

        /// <summary>
        /// Draws a horizontal bolt from (x, y) and a vertical bolt from (x2, y2), each 620 by 100
        /// pixels and tinted yellow. Frames step every 100 ms and loop back to frame 1 after frame
        /// 10. Every call clears the three smoke and bomb flags.
        /// </summary>
        public static void DrawZap(SpriteBatch spriteBatch, GameTime gametime, int x, int y, int x2, int y2)
        {
            Play.BigSmokeOn = false;
            Play.TBombOn = false;

            Play.SmokeOn = false;
            
                 if (AnimPosition >= 10)
                {
                    
                    // The wrap call draws nothing, so each loop has one blank frame.
                    AnimPosition = 1;
                
                }

                 else if (Timer < 100)
                 {
                     spriteBatch.Draw(zap[AnimPosition], new Rectangle(x - 10, y - 14, 550 + 50 + 20, 100), Color.Yellow);

                     spriteBatch.Draw(zapup[AnimPosition], new Rectangle(x2 - 14, y2 - 10, 100, 550 + 50 + 20), Color.Yellow);

                     Timer += gametime.ElapsedGameTime.Milliseconds;
                 }
                 else
                 {
                     AnimPosition++;

                     spriteBatch.Draw(zap[AnimPosition], new Rectangle(x - 10, y - 14, 550 + 50 + 20, 100), Color.Yellow);

                     spriteBatch.Draw(zapup[AnimPosition], new Rectangle(x2 - 14, y2 - 10, 100, 550 + 50 + 20), Color.Yellow);

                     Timer = 0;
                 }
            

        }

        /// <summary>
        /// Lays sixteen 72-pixel bursts: a row of eight from (x, y) and a column of eight from (x2,
        /// y2), each line spanning 576 pixels. Every DrawSmoke call adds the elapsed time to the
        /// shared Timer, so the 1600 ms hold is reached about sixteen times faster than for one
        /// burst. A frame that advances mid-batch shows on the later bursts only.
        /// </summary>
        public static void DrawTBomb(SpriteBatch spriteBatch, GameTime gametime, int x, int y, int x2, int y2)
        {

            
            int IncNumber = 72;

            // Draws nothing once the shared frame is 10 or more.
            if (AnimPosition < 10)
            {
                DrawSmoke(spriteBatch, gametime, x, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + IncNumber, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + IncNumber * 2, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + IncNumber * 3, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + IncNumber * 4, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + IncNumber * 5, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + IncNumber * 6, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + IncNumber * 7, y, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + IncNumber, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + IncNumber * 2, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + IncNumber * 3, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + IncNumber * 4, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + IncNumber * 5, 72, 72, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + IncNumber * 6, 72, 72, 1600, 1);
                // Only this last call passes 2, so only it can clear the flags and rewind the
                // frame, and it does so after the other fifteen bursts have drawn.
                DrawSmoke(spriteBatch, gametime, x2, y2 + IncNumber * 7, 72, 72, 1600, 2);
            }
        

        }
    }
}
