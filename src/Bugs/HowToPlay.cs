/*
 * Draws a controls screen: a background, the controller's front image, and its top image when any
 * shoulder or trigger has a label. Each button whose text is set gets a leader line and a label.
 * Callers fill the public text fields, which start empty. Draw recomputes the image layout and
 * rebuilds the lines every frame, so text set after construction still changes the layout. Each
 * label is anchored at the first endpoint of its button's line and placed to the left or right of
 * it. Two fixed button prompts at the bottom reuse textures and a font from Play.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using System.Collections.Generic;

namespace Bugs
{
    class HowToPlay
    {
        /// <summary>
        /// Label for each control; an empty string hides that control's line and text. Only the
        /// four shoulder and trigger fields decide whether the top image is shown.
        /// </summary>
        public string DPadText = string.Empty;
        public string LeftThumbStickText = string.Empty;
        public string RightThumbStickText = string.Empty;
        public string LeftShoulderText = string.Empty;
        public string RightShoulderText = string.Empty;
        public string LeftTriggerText = string.Empty;
        public string RightTriggerText = string.Empty;
        public string BackButtonText = string.Empty;
        public string StartButtonText = string.Empty;
        public string AButtonText = string.Empty;
        public string BButtonText = string.Empty;
        public string XButtonText = string.Empty;
        public string YButtonText = string.Empty;

        private Texture2D mControllerFront;
        private Texture2D mControllerTop;
        private Texture2D mbgcolor;

        /// <summary>
        /// Set by PositionControllerImages and read by InitializeControllerLines and Draw, so it
        /// must be computed before either uses it.
        /// </summary>
        private bool mIsControllerTopDisplayed = true;


        private Viewport mViewport;
        private ContentManager mContent;

        private Vector2 mControllerFrontPosition;
        private Vector2 mControllerTopPosition;

        private SpriteFont mControllerText;

        /// <summary>
        /// One line per labelled control, keyed by the Buttons value DrawControllerText looks up;
        /// the d-pad uses DPadDown as its key.
        /// </summary>
        private Dictionary<Buttons, Line> mControllerLines;

        /// <summary>
        /// Loads the images and font, then lays out using the still-empty text fields; Draw redoes
        /// both layout steps once the fields are set.
        /// </summary>
        public HowToPlay(ContentManager theContent, Viewport theViewport, GraphicsDevice theGraphicsDevice)
        {
            mViewport = theViewport;
            mContent = theContent;

            mControllerFront = theContent.Load<Texture2D>("con_front_ortho");
            mControllerTop = theContent.Load<Texture2D>("con_top_ortho");
            mControllerText = theContent.Load<SpriteFont>("ControllerText");
            mbgcolor = theContent.Load<Texture2D>("bgcolor");

            PositionControllerImages();

            InitializeControllerLines();
        }

        /// <summary>
        /// Centers both images horizontally and centers the stacked pair vertically with a 20-pixel
        /// gap. E.g. with a viewport 720 high, a top image 200 high and a front image 400 high:
        /// (720 - (200 + 400 + 20)) / 2 = 50. The top lands at Y 50 and the front at 200 + 50 + 20
        /// = 270. With the top hidden its height counts as 0 and the front alone is centered.
        /// </summary>
        private void PositionControllerImages()
        {
            mIsControllerTopDisplayed = true;
            
            if (LeftShoulderText == string.Empty && RightShoulderText == string.Empty && LeftTriggerText == string.Empty && RightTriggerText == string.Empty)
            { mIsControllerTopDisplayed = false; }

            int ControllerTopHeight = 0;
            if (mIsControllerTopDisplayed)
            { ControllerTopHeight = mControllerTop.Height; }


            int ControllerHeight = (mViewport.Height - (ControllerTopHeight + mControllerFront.Height + 20)) / 2;

            mControllerFrontPosition.X = (mViewport.Width - mControllerFront.Width) / 2;
            mControllerTopPosition.X = (mViewport.Width - mControllerTop.Width) / 2;

            mControllerTopPosition.Y = ControllerHeight;
            mControllerFrontPosition.Y = ControllerTopHeight + mControllerTopPosition.Y + 20;
        }

        /// <summary>
        /// Line endpoints are fixed screen coordinates that do not scale with the viewport or
        /// follow the computed image positions. When the top image is hidden, every Y is raised by
        /// 100 pixels.
        /// </summary>
        private void InitializeControllerLines()
        {
            int frontPositionAdjustment = 0;

            if (!mIsControllerTopDisplayed)
            {
                frontPositionAdjustment = 100;
            }

            // A new dictionary is built on each call. Draw calls this every frame, and Add would
            // throw on a key that is already present, so each frame replaces every Line object
            // instead.
            mControllerLines = new Dictionary<Buttons, Line>();

            mControllerLines.Add(Buttons.DPadDown, new Line(new Vector2(279, 468 - frontPositionAdjustment), new Vector2(565, 468 - frontPositionAdjustment), mContent));
           
            
            mControllerLines.Add(Buttons.X, new Line(new Vector2(896, 345 - frontPositionAdjustment), new Vector2(740, 385 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.Y, new Line(new Vector2(896, 305 - frontPositionAdjustment), new Vector2(777, 350 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.A, new Line(new Vector2(896, 425- frontPositionAdjustment), new Vector2(776, 425- frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.B, new Line(new Vector2(896, 385 - frontPositionAdjustment), new Vector2(815, 385 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.Back, new Line(new Vector2(420, 270 - frontPositionAdjustment), new Vector2(590, 390 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.Start, new Line(new Vector2(860, 270 - frontPositionAdjustment), new Vector2(690, 390 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.LeftStick, new Line(new Vector2(380, 390 - frontPositionAdjustment), new Vector2(505, 390 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.RightStick, new Line(new Vector2(928, 470 - frontPositionAdjustment), new Vector2(703, 470 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.LeftShoulder, new Line(new Vector2(335, 208 - frontPositionAdjustment), new Vector2(495, 208 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.RightShoulder, new Line(new Vector2(940, 208 - frontPositionAdjustment), new Vector2(780, 208 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.LeftTrigger, new Line(new Vector2(350, 150 - frontPositionAdjustment), new Vector2(510, 150 - frontPositionAdjustment), mContent));
            mControllerLines.Add(Buttons.RightTrigger, new Line(new Vector2(925, 150 - frontPositionAdjustment), new Vector2(765, 150 - frontPositionAdjustment), mContent));
            
        }

        public void Draw(SpriteBatch theBatch)
        {
            theBatch.Draw(mbgcolor, new Rectangle(0, 0, mViewport.Width, mViewport.Height), Color.White);
           
            // Recomputed every frame because the text fields may have changed since the last
            // layout. InitializeControllerLines depends on the flag PositionControllerImages sets,
            // so this order is required.
            PositionControllerImages();
            InitializeControllerLines();

            if (mIsControllerTopDisplayed)
            {
                theBatch.Draw(mControllerTop, mControllerTopPosition, Color.White);
            }
            theBatch.Draw(mControllerFront, mControllerFrontPosition, Color.White);

            // The bool chooses the side: true puts the text to the left of the line's first
            // endpoint, false to its right.
            DrawControllerText(DPadText, Buttons.DPadDown, theBatch, true);
            DrawControllerText(AButtonText, Buttons.A, theBatch, false);
            DrawControllerText(BButtonText, Buttons.B, theBatch, false);
            DrawControllerText(XButtonText, Buttons.X, theBatch, false);
            DrawControllerText(YButtonText, Buttons.Y, theBatch, false);
            DrawControllerText(LeftThumbStickText, Buttons.LeftStick, theBatch, true);
            DrawControllerText(RightThumbStickText, Buttons.RightStick, theBatch, false);
            DrawControllerText(LeftTriggerText, Buttons.LeftTrigger, theBatch, true);
            DrawControllerText(RightTriggerText, Buttons.RightTrigger, theBatch, false);
            DrawControllerText(LeftShoulderText, Buttons.LeftShoulder, theBatch, true);
            DrawControllerText(RightShoulderText, Buttons.RightShoulder, theBatch, false);
            DrawControllerText(BackButtonText, Buttons.Back, theBatch, true);
            DrawControllerText(StartButtonText, Buttons.Start, theBatch, false);

            // Prompt icons and captions are drawn at fixed coordinates regardless of viewport
            // size.
            theBatch.Draw(Play.m_objButtonB, new Rectangle(230, 500, 80, 80), Color.White);
            theBatch.DrawString(Play.m_objPlayScreen, "Instructions", new Vector2(150, 590), Color.Black);

            theBatch.Draw(Play.m_objButtonA, new Rectangle(940, 500, 80, 80), Color.White);
            theBatch.DrawString(Play.m_objPlayScreen, "Continue", new Vector2(900, 590), Color.Black);
        }

        /// <summary>
        /// E.g. the d-pad line's first endpoint is (279, 468) with the top shown. A label 120 wide
        /// and 30 high is drawn at x = 279 - 120 = 159 and y = 468 - 15 = 453. Its right edge meets
        /// the line and it is centered vertically on it.
        /// </summary>
        private void DrawControllerText(string theButtonText, Buttons theButton, SpriteBatch theBatch, bool isLeft)
        {
            // Empty labels draw neither line nor text, so unlabelled buttons leave nothing on the
            // image.
            if (theButtonText != string.Empty)
            {
                // Set before drawing because each Line is freshly built every frame.
                mControllerLines[theButton].LineColor = Color.Black;
                mControllerLines[theButton].Draw(theBatch);
                
                int x = 0;
                if (isLeft)
                {
                    x = (int)mControllerLines[theButton].EndPointOne.X - (int)mControllerText.MeasureString(theButtonText).X;
                }
                else
                {
                    x = (int)mControllerLines[theButton].EndPointOne.X;
                }

                int y = (int)mControllerLines[theButton].EndPointOne.Y - (int)(mControllerText.MeasureString(theButtonText).Y / 2);

                theBatch.DrawString(mControllerText, theButtonText, new Vector2(x, y), Color.Black);
            }
        }



    }
}
