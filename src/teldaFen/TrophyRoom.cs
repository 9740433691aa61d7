/*
 * Runs a trophy screen: a 5 by 5 grid of 110-pixel cells laid over one of nine pictures, with a
 * cursor that picks a trophy whose name and goal are printed beside the grid. Each Update rereads
 * the save and syncs the high score. It then handles exit, picture cycling and cursor moves from
 * keyboard and gamepad, comparing against the input stored at the end of the previous Update so
 * buttons act once per press. Draw covers cells by their Game1.nTrophy entry, records each cell's
 * rectangle, derives SelectNumber from the cursor and prints the text. Load must run first.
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
    class TrophyRoom
    {

        public static bool StopRepeat = true;
        private Texture2D[] m_objBackPic = new Texture2D[9];
        private SoundEffect m_objMoveClick;
        private SoundEffectInstance iMove;
        private Texture2D m_objClearTile, m_objPlayBackGround;
        private Texture2D m_objTrophyTile, m_objBackTile, m_objYes;

        /// <summary>
        /// Seeded at construction, so a key or button already held when the screen is created does
        /// not count as a fresh press.
        /// </summary>
        KeyboardState mPreviousKeyState = Keyboard.GetState();
        GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);

        /// <summary>
        /// Value GoBack hands to the caller when B is pressed.
        /// </summary>
        public static int ReturnValue = 0;
        private float nNameX = 700, nNameY = 125;
        /// <summary>
        /// Hold counters for the thumbsticks. They are not cleared when the stick is released, so a
        /// count built up earlier carries into the next push.
        /// </summary>
        private int rightcounter = 0, upcounter = 0, downcounter = 0, leftcounter = 0;
        /// <summary>
        /// SelectNumber is 1 to 25 once Draw has run, and 0 before.
        /// </summary>
        private int SelectNumber = 0, nCurrentBackPic = 0, nCurrentTile = 0;
        /// <summary>
        /// nRow counts horizontal cursor steps and nCol vertical ones, each 0 to 4.
        /// </summary>
        private int nRow = 0, nCol = 0, nWidth = 110, nHeight = 110;
        private int nBoardStartX = 135, nBoardStartY = 80;
        private int TileStartX = 135, TileStartY = 80;
        private int CursorX = 135, CursorY = 80;
        private int DrawX = 135, DrawY = 80;
        private static int BoardWidth = 5, BoardHeight = 5;
        private int[,,] BoardData = new int[BoardWidth, BoardHeight, 1];
        /// <summary>
        /// For cell i, slots 4i to 4i+3 hold left, top, right and bottom in screen pixels, written
        /// by Draw.
        /// </summary>
        private static int[] nCoords = new int[BoardHeight * BoardWidth * 4];
        /// <summary>
        /// 25 names indexed by SelectNumber - 1, which is the cursor cell's row-major index, the
        /// same order Draw uses for Game1.nTrophy.
        /// </summary>
        private string[] str_TrophyNames = { "Looking Good", "Sweeet!", "MMM Tasty", "Sexy Beast", "SSSmokin'", "That's Hot", "The New Hotness", "You Scored!", "Yeah Baby", "Heart Throb", "Whoa Mama", "Sugar Daddy", "Sweet Thang", "Mackin'", "First Base", "Roundin' Second", "Almost Home", "Home Run!", "Trading Up", "True Playa", "U Got Game", "Gentleman's Club", "VIP Room", "Wahoo!", "Hubba Hubba" };
        /// <summary>
        /// Goal text for each trophy, indexed like the names.
        /// </summary>
        private string[] str_TrophyLine1 = { "100 Tiles - No Discards", "250 Tiles - No Discards", "500 Tiles - No Discards", "1000 Tiles - No Discards", "Use 250 Tiles - Lifetime", "Use 1,000 Tiles - Lifetime", "Use 5,000 Tiles - Lifetime", "Score 250,000 - Lifetime", "Reach Level 5", "Reach Level 10", "Reach Level 15", "No Discards for 1 Level", "No Discard for 3 Levels", "No Discard for 5 Levels", "25,000 Points in a Game", "50,000 Points in a Game", "100,000 Points in a Game", "200,000 Points in a Game", "Discard 100 Tiles - Game", "Place 100 Tiles In 1 Level", "Place 250 Tiles In 1 Level", "Play 25 Games", "Play 50 Games", "Unlock 6 Colors", "Clear 250 Rows - 1 Game" };

        /// <summary>
        /// Prints the title, the selected trophy's name and goal, button labels, the current
        /// picture number, the unlocked count (Game1.nPics + 1) and the high score. It must run
        /// after Draw sets SelectNumber, since the starting value 0 would index -1.
        /// </summary>
        public void DrawName(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Play.m_objPlayScreen, "Trophy Room", new Vector2(nNameX, 90), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, str_TrophyNames[SelectNumber - 1], new Vector2(nNameX, nNameY), Color.Red);
            spriteBatch.DrawString(Play.m_objPlayScreen, str_TrophyLine1[SelectNumber - 1], new Vector2(nNameX, nNameY + 35), Color.Yellow);
            spriteBatch.DrawString(Play.m_objPlayScreen, "Next Picture", new Vector2(700, 300), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, "To Exit", new Vector2(975, 300), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, "Picture " + (nCurrentBackPic + 1) + " of 9", new Vector2(700, 375), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, (Game1.nPics + 1) + " Pictures Unlocked", new Vector2(700, 415), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, "High Score: " + Game1.nHighScore, new Vector2(nNameX, 455), Color.Yellow);
        }

        /// <summary>
        /// Moves the cursor one cell per fresh arrow key or D-pad press, testing one direction per
        /// call. It then separately repeats moves while either thumbstick is pushed past 0.75 on an
        /// axis. The bounds keep CursorX within 135 to 575: moving right from 465 is allowed since
        /// 465 &lt; 545, but from 575 it is not.
        /// </summary>
        public void MoveTile(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if ((mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right)) ||
                    (mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released))
            {
                if (CursorX < nWidth * BoardWidth - 5)
                {
                    CursorX += nWidth;
                    nRow++;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                }
            }

            else if ((mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left)) ||
                    (mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released))
            {
                if (CursorX > TileStartX)
                {
                    // nHeight equals nWidth, so left steps mirror right steps.
                    CursorX -= nHeight;
                    nRow--;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                }
            }

            else if ((mCurrentKeyState.IsKeyDown(Keys.Down) && mPreviousKeyState.IsKeyUp(Keys.Down)) ||
                    (mPadState.DPad.Down == ButtonState.Pressed && mPreviousPadState.DPad.Down == ButtonState.Released))
            {
                // 110 * 5 - 110 = 440, so CursorY 410 may step to 520, but 520 may not step
                // further.
                if (CursorY <= nHeight * BoardHeight - nHeight)
                {
                    CursorY += nHeight;
                    nCol++;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                }
            }

            else if ((mCurrentKeyState.IsKeyDown(Keys.Up) && mPreviousKeyState.IsKeyUp(Keys.Up)) ||
                    (mPadState.DPad.Up == ButtonState.Pressed && mPreviousPadState.DPad.Up == ButtonState.Released))
            {
                if (CursorY > TileStartY)
                {
                    CursorY -= nHeight;
                    nCol--;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                }
            }


            //Player controller movement
            if (mPadState.ThumbSticks.Left.X >= .75 || mPadState.ThumbSticks.Right.X >= .75)
            {
                // Counts calls while the stick is held; a move happens on the ninth call and then
                // every ninth call while the stick stays pushed and the cursor can move.
                rightcounter++;
                if (rightcounter > 8 && CursorX < nWidth * BoardWidth - 5)
                {
                    CursorX += nWidth;
                    nRow++;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                    rightcounter = 0;
                }
            }

            if (mPadState.ThumbSticks.Left.X <= -.75 || mPadState.ThumbSticks.Right.X <= -.75)
            {
                leftcounter++;
                if (leftcounter > 8 && CursorX > TileStartX)
                {
                    CursorX -= nHeight;
                    nRow--;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                    leftcounter = 0;
                }
            }

            // Stick up is positive Y, so it moves the cursor up the screen by decreasing CursorY.
            if (mPadState.ThumbSticks.Left.Y >= .75 || mPadState.ThumbSticks.Right.Y >= .75)
            {
                upcounter++;
                if (upcounter > 8 && CursorY > TileStartY)
                {
                    CursorY -= nHeight;
                    nCol--;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                    upcounter = 0;
                }
            }

            if (mPadState.ThumbSticks.Left.Y <= -.75 || mPadState.ThumbSticks.Right.Y <= -.75)
            {
                downcounter++;
                // Unlike the other stick directions, this counter resets even when the cursor is
                // already on the bottom row.
                if (downcounter > 8)
                {
                    if (CursorY <= nHeight * BoardHeight - nHeight)
                    {
                        CursorY += nHeight;
                        nCol++;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = Play.SoundVolume;
                            iMove.Play();
                        }
                    }
                    downcounter = 0;
                }
            }

        }

        /// <summary>
        /// On a fresh B press, sets Play.TPop to 1 and returns ReturnValue. Otherwise returns 0,
        /// which Update passes on to its caller.
        /// </summary>
        public int GoBack(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if ((mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B)) ||
                    (mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released))
            {
                Play.TPop = 1;
                return ReturnValue;
            }
            return 0;
        }

        public void NextPic(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if ((mCurrentKeyState.IsKeyDown(Keys.X) && mPreviousKeyState.IsKeyUp(Keys.X)) ||
                    (mPadState.Buttons.X == ButtonState.Pressed && mPreviousPadState.Buttons.X == ButtonState.Released))
            {
                // Cycles through pictures 0 to Game1.nPics; with nPics 2 the order is 0, 1, 2, 0.
                if (nCurrentBackPic >= Game1.nPics)
                {
                    nCurrentBackPic = 0;
                }
                else
                {
                    nCurrentBackPic++;
                }
            }
        }

        /// <summary>
        /// Loads the screen's textures, the nine pictures hidden0 to hidden8, and a click sound
        /// whose single instance serves every cursor move.
        /// </summary>
        public void Load(ContentManager contentManager, String strContentDirectory)
        {
            //Load the textures
            m_objPlayBackGround = contentManager.Load<Texture2D>(strContentDirectory + "\\PlayBackGround");
            m_objTrophyTile = contentManager.Load<Texture2D>(strContentDirectory + @"\Trophy\Trophy");
            m_objBackTile = contentManager.Load<Texture2D>(strContentDirectory + @"\Tiles\BackTile");
            m_objYes = contentManager.Load<Texture2D>(strContentDirectory + @"\Trophy\Select");
            m_objClearTile = contentManager.Load<Texture2D>(strContentDirectory + @"\Tiles\Clear");

            //Load the background pics
            for (int i = 0; i < 9; i++)
            {
                m_objBackPic[i] = contentManager.Load<Texture2D>(strContentDirectory + @"\Trophy\hidden" + i);
            }

            //Load the content for click
            m_objMoveClick = contentManager.Load<SoundEffect>(strContentDirectory + @"\Sounds\CLICK");
            iMove = m_objMoveClick.CreateInstance();

        }

        /// <summary>
        /// Per-frame logic for the screen. The save is reread and the high score raised before
        /// input is handled. The previous input states are stored only after GoBack, NextPic and
        /// MoveTile have all compared against them.
        /// </summary>
        public int Update(GameTime gameTime, SpriteBatch spriteBatch, KeyboardState keyState, MouseState mouseState)
        {

            // Stops Play's fuse sound while this screen runs.
            Play.iFuse.Stop();

            foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
            {
                gamer.Presence.PresenceMode = GamerPresenceMode.PuzzleMode;
            }

            // Called on every Update, not once on entry.
            ReadFile.ReadSaveGame();

            Splash.OldName = Splash.PlayerName;

            // Raises the stored high score if Play's current score is higher, so DrawName prints
            // the larger value.
            if (Play.CurrentScore > Game1.nHighScore)
            {
                Game1.nHighScore = Play.CurrentScore;
            }

            //Set pop ups here
            Play.TrophyPop = 0;
            // Together with TrophyPop, cleared every frame while this screen runs.
            Play.PicPop = 0;

            //Get inputs here
            StopRepeat = true;
            KeyboardState mCurrentKeyState = Keyboard.GetState();
            GamePadState mPadState;

            mPadState = GamePad.GetState(Splash.controllingPlayer);

            //Go back to the main menu
            int nEndLoop = GoBack(mCurrentKeyState, mPadState);
            NextPic(mCurrentKeyState, mPadState);
            MoveTile(mCurrentKeyState, mPadState);

            mPreviousPadState = mPadState;
            mPreviousKeyState = mCurrentKeyState;

            return nEndLoop;
        }

        /// <summary>
        /// Draws in layers: background, score box, the X and B buttons (both sized from the B
        /// texture), then the picture in the 550-pixel square that the 5 by 5 cells cover exactly.
        /// Tiles, cursor and text come last.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            // Restarts the cell walk at the board origin each call, since the loop moves
            // nBoardStartX and nBoardStartY.
            nBoardStartY = DrawY;
            nBoardStartX = DrawX;

            spriteBatch.Draw(m_objPlayBackGround, new Rectangle(0, 0, w, h),
                new Color(255, 255, 255));

            //Draw box for score
            spriteBatch.Draw(Play.m_objBar, new Rectangle(690, 80, 500, 425), Color.Black);

            //Draw next picture button
            spriteBatch.Draw(Play.m_objButtonX, new Rectangle(755, 270 - 40, Play.m_objButtonB.Width, Play.m_objButtonB.Height), new Color(255, 255, 255));

            //Draw exit button
            spriteBatch.Draw(Play.m_objButtonB, new Rectangle(992, 270 - 40, Play.m_objButtonB.Width, Play.m_objButtonB.Height), new Color(255, 255, 255));

            //Draw Background Pic
            spriteBatch.Draw(m_objBackPic[nCurrentBackPic], new Rectangle(135, 80, 550, 550), Color.White);

            //Draw the board
            int k = 0;
            // Walks cells in row-major order: X steps 110 per cell and wraps to 135 every fifth
            // cell, while Y steps 110. For example, cell 7 lands at (355, 190) and stores 355,
            // 190, 465, 300 in nCoords[28..31].
            for (int i = 0; i < BoardHeight * BoardWidth; i++)
            {
                if (i % BoardWidth == 0 && i != 0)
                {
                    nBoardStartX = 135;
                    nBoardStartY += nHeight;
                }
                else if (i != 0) nBoardStartX += nHeight;

                // Cells whose Game1.nTrophy entry is 0 are covered by the back tile, hiding that
                // part of the picture; other cells leave it visible.
                if (Game1.nTrophy[i] == 0)
                {
                    spriteBatch.Draw(m_objBackTile, new Rectangle(nBoardStartX, nBoardStartY, nWidth, nHeight),
                    new Color(255, 255, 255));
                }

                nCurrentTile = i * 4;
                nCoords[nCurrentTile] = nBoardStartX;
                nCoords[nCurrentTile + 1] = nBoardStartY;
                nCoords[nCurrentTile + 2] = nBoardStartX + nWidth;
                nCoords[nCurrentTile + 3] = nBoardStartY + nHeight;
            }

            // A second pass in the same order draws the trophy icon on those same cells, using the
            // stored rectangles inset 8 pixels per side (94 by 94).
            for (int j = 0; j < BoardHeight; j++)
            {
                for (int i = 0; i < BoardWidth; i++)
                {
                    if (Game1.nTrophy[k] == 0)
                    {
                        spriteBatch.Draw(m_objTrophyTile, new Rectangle(nCoords[k * 4] + 8,
                                          nCoords[(k * 4) + 1] + 8, nWidth - 16, nHeight - 16),
                                            new Color(255, 255, 255));
                    }

                    k++;
                }

            }

            // Reduces to nCol * 5 + nRow + 1; for nCol 2 and nRow 3 this gives 14, selecting entry
            // 13 of the name and goal arrays.
            SelectNumber = ((nCol + 1) * (BoardWidth)) - (BoardWidth - (nRow + 1));

            // Drawn after the tiles so the selection marker sits on top.
            spriteBatch.Draw(m_objYes, new Rectangle(CursorX,
                                CursorY, nWidth, nHeight),
                    new Color(255, 255, 255));

            DrawName(spriteBatch);

        }
    }
}
