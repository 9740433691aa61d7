/*
 * Draws a straight line segment by stretching one texel of the "Square" texture from EndPointOne
 * toward EndPointTwo in LineColor.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Bugs
{
    public class Line
    {
        public static Texture2D mSquare;
        public Vector2 EndPointOne, EndPointTwo;
        public Color LineColor = Color.Black;
        public Line(Vector2 thePointOne, Vector2 thePointTwo, ContentManager theContent)
        {
            EndPointOne = thePointOne;
            EndPointTwo = thePointTwo;
            // mSquare is static, so each new Line reloads it and all lines share it.
            mSquare = theContent.Load<Texture2D>("Square");
        }
        public void Draw(SpriteBatch theSpriteBatch)
        {
            float distance = Vector2.Distance(EndPointOne, EndPointTwo);
            // From (0,0) to (3,4): distance 5 and angle atan2(4,3), so the 1 by 1 source is scaled
            // to 5 by 1 and rotated about its top-left corner.
            float angle = (float)Math.Atan2((EndPointTwo.Y - EndPointOne.Y), (EndPointTwo.X - EndPointOne.X));

            theSpriteBatch.Draw(mSquare, EndPointOne, new Rectangle(0, 0, 1, 1),
                LineColor, angle, Vector2.Zero, new Vector2(distance, 1), SpriteEffects.None, 0);
        }
    }
}
