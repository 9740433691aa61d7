/*
 * Plays ten-frame sprite animations for smoke with fire, for a cross-shaped zap, and for a T-bomb
 * blast built from sixteen smoke tiles. Load must run first to fill the static frame arrays. The
 * three static draw methods share one frame index and one millisecond timer, which they advance as
 * they draw. When an effect finishes, they reset the index and clear Play's SmokeOn, BigSmokeOn
 * and TBombOn flags.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Bugs
{
    class Anim
    {
        //prep smoke/fire/zap textures and position index
        static Texture2D[] smoke = new Texture2D[11];
        /// <summary>
        /// Each array holds 11 slots, but only indices 1 to 10 are loaded and drawn, so slot 0
        /// stays empty.
        /// </summary>
        static Texture2D[] fire = new Texture2D[11];
        static Texture2D[] zap = new Texture2D[11];
        static Texture2D[] zapup = new Texture2D[11];

        /// <summary>
        /// Every caller shares this index and Timer, so two effects drawn in the same frame advance
        /// the same counters.
        /// </summary>
        public static int AnimPosition = 1;
        static int Timer = 0;

        //used for loading images
        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            //Load each SMOKE frame
            for (int i = 1; i < 11; i++)
            {
                smoke[i] = contentManager.Load<Texture2D>(strContentDirectory + "\\Animation\\smoke\\smoke_plume_000" + i);
            }

            //Load each FIRE frame
            for (int i = 1; i < 11; i++)
            {
                fire[i] = contentManager.Load<Texture2D>(strContentDirectory + "\\Animation\\fire\\fireball_hit_000" + i);
            }

            //Load each ZAP frame
            for (int i = 1; i < 11; i++)
            {
                zap[i] = contentManager.Load<Texture2D>(strContentDirectory + "\\Animation\\zap\\bolt_tesla_000" + i);
            }

            //Load each ZAP frame
            for (int i = 1; i < 11; i++)
            {
                zapup[i] = contentManager.Load<Texture2D>(strContentDirectory + "\\Animation\\zapup\\bolt_tesla_000" + i);
            }
        }

        //used to draw the smoke/fire
        public static void DrawSmoke(SpriteBatch spriteBatch, GameTime gametime, int x, int y, int w, int h, int AnimationTime, int IsNotTBomb)
        {
            // Only a call that passes 2 can end the animation here: it clears the three Play
            // effect flags and rewinds to frame 1 without drawing. A call that passes 1 skips this
            // check.
            if (AnimPosition >= 10 && IsNotTBomb == 2)
            {
                Play.SmokeOn = false;
                Play.BigSmokeOn = false;
                Play.TBombOn = false;
                
                AnimPosition = 1;
                return;
            }

            // The current frame is held until Timer reaches AnimationTime. The call that finds
            // Timer at or past that limit steps to the next frame, draws it and restarts Timer at
            // 0.
            if (Timer < AnimationTime)
            {
                spriteBatch.Draw(smoke[AnimPosition], new Rectangle(x, y, w, h), Color.White);
                spriteBatch.Draw(fire[AnimPosition], new Rectangle(x, y, w, h), Color.White);
                Timer += gametime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                AnimPosition += 1;
                spriteBatch.Draw(smoke[AnimPosition], new Rectangle(x, y, w, h), Color.White);
                spriteBatch.Draw(fire[AnimPosition], new Rectangle(x, y, w, h), Color.White);
                Timer = 0;
            }
        }

        //used to draw horizontal/verticle zap
        public static void DrawZap(SpriteBatch spriteBatch, GameTime gametime, int x, int y, int x2, int y2)
        {
            // The three smoke and bomb flags are cleared on every call, so starting a zap cancels
            // any of those effects.
            Play.BigSmokeOn = false;
            Play.TBombOn = false;
            Play.SmokeOn = false;

            // Once frame 10 has been drawn, the next call draws nothing and rewinds the index,
            // which ends the zap.
            if (AnimPosition >= 10)
            {
                AnimPosition = 1;
                return;
            }

            // Frames advance every 100 ms. The horizontal bolt is 620x100 and the vertical bolt is
            // 100x620, each shifted up and left from its anchor point.
            if (Timer < 100)
            {
                spriteBatch.Draw(zap[AnimPosition], new Rectangle(x-10, y-14, 620, 100), Color.White);
                spriteBatch.Draw(zapup[AnimPosition], new Rectangle(x2-14, y2-10, 100, 620), Color.White);
                Timer += gametime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                AnimPosition += 1;
                spriteBatch.Draw(zap[AnimPosition], new Rectangle(x - 10, y - 14, 620, 100), Color.White);
                spriteBatch.Draw(zapup[AnimPosition], new Rectangle(x2 - 14, y2 - 10, 100, 620), Color.White);
                Timer = 0;
            }
        }

        //used to draw Tbomb explosion
        public static void DrawTBomb(SpriteBatch spriteBatch, GameTime gametime, int x, int y, int x2, int y2)
        {
            // Tiles are 72 px square: eight run right from (x, y) and eight run down from (x2,
            // y2).
            int width = 72;

            if (AnimPosition < 10)
            {
                // All sixteen calls add elapsed time to the one shared Timer, so it fills sixteen
                // times faster than one call would. At 16 ms per frame it gains 256 ms per frame
                // and is at 1536 after six frames. On the seventh, the fourth call lifts it to
                // 1600, and the fifth call advances the frame for the tiles after it.
                DrawSmoke(spriteBatch, gametime, x, y, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + width, y, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + width * 2, y, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + width * 3, y, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + width * 4, y, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + width * 5, y, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + width * 6, y, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x + width * 7, y, width, width, 1600, 1);

                DrawSmoke(spriteBatch, gametime, x2, y2, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + width, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + width * 2, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + width * 3, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + width * 4, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + width * 5, width, width, 1600, 1);
                DrawSmoke(spriteBatch, gametime, x2, y2 + width * 6, width, width, 1600, 1);
                // The last tile alone passes 2, so it is the call that clears the effect flags
                // once the shared index reaches 10.
                DrawSmoke(spriteBatch, gametime, x2, y2 + width * 7, width, width, 1600, 2);
            }
        }
    }
}
