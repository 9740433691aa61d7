/*
 * Shows a trophy screen: a 5 by 5 grid of 110-pixel tiles over one of nine hidden pictures, with a
 * looping background video, a selection cursor and a side panel naming the trophy under the
 * cursor. Load must run first, since Update and Draw use the video player, textures and click
 * sound it creates. Each frame Update reads the keyboard and pad, then handles back, picture
 * cycling and cursor moves. It then saves that input as the previous state. Draw lays out the
 * tiles, records each tile's corners in nCoords, turns the cursor position into a 1-based trophy
 * number and passes it to DrawName.
 */
namespace Bugs
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.GamerServices;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Media;

    class TrophyRoom
    {
        //Load Video and Sounds.
        Video video;
        VideoPlayer player;
        Texture2D videoTexture = null;
        Texture2D backpic;
        /// <summary>
        /// One sound instance is created in Load and reused for every cursor step, with its volume
        /// set from Play.SoundVolume just before each play.
        /// </summary>
        SoundEffect m_objMoveClick;
        SoundEffectInstance iMove;

       /// <summary>
       /// Both previous states are captured when the room is constructed, so a key or button
       /// already held then is not treated as a new press on the first Update.
       /// </summary>
       KeyboardState mPreviousKeyState = Keyboard.GetState();             //GamePad
       GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);

        /// <summary>
        /// Tile size in pixels; both are 110 and are used interchangeably for horizontal and
        /// vertical steps. nNameX and nNameY place the trophy text in the side panel.
        /// </summary>
        int nWidth = 110, nHeight = 110, nNameX = 700, nNameY = 125;

        Texture2D m_objClearTile, m_objTrophyTile, m_objBackTile, m_objYes;        //Tile Textures
        Texture2D[] m_objBackPic = new Texture2D[9];                              // Background Picture Textures
        /// <summary>
        /// Twenty-five names, one per tile in row-major order, read at index SelectNumber - 1.
        /// </summary>
        string[] str_TrophyNames = new string[]{ "Apiologists", "Myrmecologists", "Lepidopterist", "Entomologist", "Flea Flicker", 
                    "Fly Swatter", "Bug Stomper", "Big Bug On Campus", "Larva", "Pupa", "Imago", "Bug Lover", "Hobbyist", "True Collector",
                    "Housefly", "Mayfly", "Damselfly", "Dragonfly", "Exterminator","Glue Trap",
                    "Flypaper","Not Addicted", "Okay, Addicted","OOOOH, Pretty","LOCUSTS!"};
        /// <summary>
        /// Requirement lines, matched index for index with str_TrophyNames.
        /// </summary>
        string[] str_TrophyLine1 = new string[]{ "125 Tiles - No Discards", "250 Tiles - No Discards", "500 Tiles - No Discards", 
                "1000 Tiles - No Discards", "Use 400 Tiles - Lifetime", "Use 1,000 Tiles - Lifetime", "Use 5,000 Tiles - Lifetime", 
                "Score 250,000 - Lifetime", "Reach Level 5", "Reach Level 10", "Reach Level 15", "No Discards for 1 Level", "No Discard for 3 Levels",
                "No Discard for 5 Levels", "25,000 Points in a Game", "50,000 Points in a Game", "100,000 Points in a Game",
                "200,000 Points in a Game", "Discard 50 Tiles - Game", "Place 100 Tiles In 1 Level",
                "Place 200 Tiles In 1 Level" ,"Play 25 Games", "Play 50 Games", "Unlock 6 Colors", "Clear 250 Rows - 1 Game" };

        // Setup Board Data
        int TileStartX = 135, TileStartY = 80, CursorX = 135, CursorY = 80, rightcounter = 0, upcounter = 0, downcounter = 0,
                leftcounter = 0, SelectNumber = 0, nCurrentBackPic = 0, nCurrentTile = 0, nRow = 0, nCol = 0, DrawX = 135, DrawY = 80;

        /// <summary>
        /// A 5 by 5 board gives 25 tiles, matching the 25 entries of each string array and the
        /// indices 0 to 24 read from Game1.nTrophy.
        /// </summary>
        static int BoardWidth = 5, BoardHeight = 5;   // Height and Width of the Board. Monitors Number of Rows and Columns
        /// <summary>
        /// Four ints per tile (left, top, right, bottom), 100 in all, rewritten on every Draw.
        /// Static initializers run in textual order, so BoardWidth and BoardHeight are already 5
        /// when this size is computed.
        /// </summary>
        static int[] nCoords = new int[BoardHeight * BoardWidth * 4];   // Tells us the Location of Each Tile
             
        int[, ,] BoardData = new int[BoardWidth, BoardHeight, 1];       // Data of the Board.  Which Tiles are and are not clear
        int nBoardStartX = 135, nBoardStartY = 80;
        public static bool StopRepeat = true;
        public static int ReturnValue = 0;


        /// <summary>
        /// Needs SelectNumber between 1 and 25 because it indexes the name arrays at SelectNumber -
        /// 1; Draw computes it just before calling here.
        /// </summary>
        public void DrawName(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Play.m_objPlayScreen, "Trophy Room", new Vector2(nNameX, 90), Color.White);

            spriteBatch.DrawString(Play.m_objPlayScreen, str_TrophyNames[SelectNumber - 1], new Vector2(nNameX, nNameY), Color.Red);
            spriteBatch.DrawString(Play.m_objPlayScreen, str_TrophyLine1[SelectNumber - 1], new Vector2(nNameX, nNameY + 35), Color.Yellow);
            spriteBatch.DrawString(Play.m_objPlayScreen, "Next Picture", new Vector2(700, 300), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, "To Exit", new Vector2(975, 300), Color.White);
            // Both counters are shown plus one because nCurrentBackPic and Game1.nPics are
            // 0-based.
            spriteBatch.DrawString(Play.m_objPlayScreen, "Picture " + (nCurrentBackPic + 1) + " of 9", new Vector2(700, 375), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, (Game1.nPics + 1) + " Pictures Unlocked", new Vector2(700, 415), Color.White);
            spriteBatch.DrawString(Play.m_objPlayScreen, "High Score: " + Game1.nHighScore, new Vector2(nNameX, 455), Color.Yellow);

        }

        /// <summary>
        /// Moves the cursor one tile per fresh key or d-pad press, and repeatedly while a
        /// thumbstick is held. The key and d-pad branches form an else-if chain, so at most one of
        /// those directions acts per call. Stick moves are checked separately and can add a second
        /// step in the same call. CursorX and CursorY are pixel positions. nRow counts horizontal
        /// steps and nCol counts vertical steps, each from 0 to 4.
        /// </summary>
        public void MoveTile(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if (mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right)
                || mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released)
            {
                // Columns sit at X = 135, 245, 355, 465, 575; the limit 110*5 - 5 = 545 allows the
                // step from 465 to 575 and blocks it at 575.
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
            else if (mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left)
                || mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released)
            {
                // Stops at the first column, X = 135, which is also TileStartX.
                if (CursorX > TileStartX)
                {
                    CursorX -= nHeight;
                    nRow -= 1;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                }
            }
            else if (mCurrentKeyState.IsKeyDown(Keys.Down) && mPreviousKeyState.IsKeyUp(Keys.Down)
                || mPadState.DPad.Down == ButtonState.Pressed && mPreviousPadState.DPad.Down == ButtonState.Released)
            {
                // Rows sit at Y = 80, 190, 300, 410, 520; the limit 110*5 - 110 = 440 allows the
                // step from 410 to 520 and blocks it at 520.
                if (CursorY <= nHeight * BoardHeight - nHeight)
                {
                    CursorY += nHeight;
                    nCol += 1;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                }
            }
            else if (mCurrentKeyState.IsKeyDown(Keys.Up) && mPreviousKeyState.IsKeyUp(Keys.Up)
                || mPadState.DPad.Up == ButtonState.Pressed && mPreviousPadState.DPad.Up == ButtonState.Released)
            {
                if (CursorY > TileStartY)
                {
                    CursorY -= nHeight;
                    nCol -= 1;
                    if (MainMenu.Sound)
                    {
                        iMove.Volume = Play.SoundVolume;
                        iMove.Play();
                    }
                }
            }
            //For The Thumb Stick Movement
            //----------------------------------------------------------------
            if (mPadState.ThumbSticks.Left.X >= .75 || mPadState.ThumbSticks.Right.X >= .75)
            {
                rightcounter++;
                if (rightcounter > 8)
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
                        rightcounter = 0;
                    }
                }
            }
            if (mPadState.ThumbSticks.Left.X <= -.75 || mPadState.ThumbSticks.Right.X <= -.75)
            {
                leftcounter++;
                if (leftcounter > 8)
                {
                    if (CursorX > TileStartX)
                    {
                        CursorX -= nHeight;
                        nRow -= 1;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = Play.SoundVolume;
                            iMove.Play();
                        }
                        leftcounter = 0;
                    }
                }
            }
            if (mPadState.ThumbSticks.Left.Y >= .75 || mPadState.ThumbSticks.Right.Y >= .75)
            {
                upcounter++;

                if (upcounter > 8)
                {
                    if (CursorY > TileStartY)
                    {
                        CursorY -= nHeight;
                        nCol -= 1;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = Play.SoundVolume;
                            iMove.Play();
                        }
                        upcounter = 0;
                    }
                }
            }
            if (mPadState.ThumbSticks.Left.Y <= -.75 || mPadState.ThumbSticks.Right.Y <= -.75)
            {
                downcounter++;
                if (downcounter > 8)
                {
                    if (CursorY <= nHeight * BoardHeight - nHeight)
                    {
                        CursorY += nHeight;
                        nCol += 1;
                        if (MainMenu.Sound)
                        {
                            iMove.Volume = Play.SoundVolume;
                            iMove.Play();
                        }
                    }
                    // The down counter resets after its ninth call even when the cursor is already
                    // on the bottom row and did not move.
                    downcounter = 0;
                }
            }    //End of Thumb Stick

        }

        /// <summary>
        /// On a fresh B press, sets Play.TPop to 1 and returns the static ReturnValue; otherwise
        /// returns 0. Update hands this result back to its own caller.
        /// </summary>
        public int GoBack(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if (mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B)
                || mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released)
            {
                Play.TPop = 1;
                return ReturnValue;
            }
            return 0;

        }

        /// <summary>
        /// Cycles the picture index through 0 to Game1.nPics on a fresh X press, wrapping to 0;
        /// with nPics = 2 the sequence is 0, 1, 2, 0. m_objBackPic has nine entries, so the index
        /// stays in range while nPics is at most 8.
        /// </summary>
        public void NextPic(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if (mCurrentKeyState.IsKeyDown(Keys.X) && mPreviousKeyState.IsKeyUp(Keys.X)
                || mPadState.Buttons.X == ButtonState.Pressed && mPreviousPadState.Buttons.X == ButtonState.Released)
            {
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
        /// Paths are joined with backslashes under strContentDirectory, and the nine hidden
        /// pictures are loaded as hidden0 to hidden8.
        /// </summary>
        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            video = contentManager.Load<Video>(strContentDirectory + "\\playBack");  //Create video
            player = new VideoPlayer();
            backpic = contentManager.Load<Texture2D>(strContentDirectory + "\\backpic");

            m_objTrophyTile = contentManager.Load<Texture2D>(strContentDirectory + "\\Trophy\\Trophy");
            m_objBackTile = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTile");
            m_objYes = contentManager.Load<Texture2D>(strContentDirectory + "\\Trophy\\Select");
            m_objClearTile = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Clear");

            for (int i = 0; i < 9; i++)
            {
                m_objBackPic[i] = contentManager.Load<Texture2D>(strContentDirectory + "\\Trophy\\hidden" + i);
            }

            m_objMoveClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\CLICK");
            iMove = m_objMoveClick.CreateInstance();
        }

        public int Update(GameTime gameTime, SpriteBatch spriteBatch, KeyboardState keyState, MouseState mouseState)
        {
            // Restarting the video whenever it is stopped makes it loop for as long as this screen
            // is updated.
            if (player.State == MediaState.Stopped)
                player.Play(video);

            Play.iFuse.Stop();
            //Gamerprescence 
            foreach (SignedInGamer gamer in SignedInGamer.SignedInGamers)
            {
                gamer.Presence.PresenceMode = GamerPresenceMode.PuzzleMode;
            }
            //End Gamerprescence

            ReadFile.ReadSaveGame();

            Splash.OldName = Splash.PlayerName;
            
            // Keeps Game1.nHighScore at least as large as Play.CurrentScore, so the panel's High
            // Score line includes the latest game.
            if (Play.CurrentScore > Game1.nHighScore)
            {
                Game1.nHighScore = Play.CurrentScore;
            }

            // The Play popup flags are cleared and StopRepeat is set on every call while this room
            // is shown.
            Play.TrophyPop = 0;
            Play.PicPop = 0;
            StopRepeat = true;
            
            //Keyboard/GamePad
            KeyboardState keyboard = Keyboard.GetState();
            GamePadState mPadState = GamePad.GetState(Splash.controllingPlayer);

            // The local ReturnValue holds GoBack's result, and the static field of the same name
            // is not assigned here. GoBack, NextPic and MoveTile all compare against the previous
            // states, so these must be saved only after all three have run.
            int ReturnValue = GoBack(keyboard, mPadState);
            NextPic(keyboard, mPadState);
            MoveTile(keyboard, mPadState);//End Keyboard/GamePad
            
            //Save Current State to Old State
            mPreviousPadState = mPadState;
            mPreviousKeyState = keyboard;

            return ReturnValue; 
        }

        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            spriteBatch.Draw(backpic, new Rectangle(0, 0, w, h), Color.White);
            // videoTexture keeps the last frame fetched and is drawn over the background only
            // while the player is not stopped.
            if (player.State != MediaState.Stopped)
                videoTexture = player.GetTexture();
            if (videoTexture != null)
            {
                if (player.State != MediaState.Stopped)
                    spriteBatch.Draw(videoTexture, new Rectangle(0, 0, w, h), Color.White);
            }

            // Tile layout restarts from DrawX and DrawY each frame, and nBoardStartX and
            // nBoardStartY are then advanced tile by tile.
            nBoardStartY = DrawY;
            nBoardStartX = DrawX;

           spriteBatch.Draw(Play.m_objBar, new Rectangle(690, 80, 500, 425), Color.Black);

           // Both button icons take their size from the B button texture.
           spriteBatch.Draw(Play.m_objButtonX, new Rectangle(755, 230, Play.m_objButtonB.Width, Play.m_objButtonB.Height), Color.White);
           spriteBatch.Draw(Play.m_objButtonB, new Rectangle(992, 230, Play.m_objButtonB.Width, Play.m_objButtonB.Height), Color.White);
            // 550 is five tiles of 110, so the hidden picture fills exactly the grid area starting
            // at (135, 80).
            spriteBatch.Draw(m_objBackPic[nCurrentBackPic], new Rectangle(135, 80, 550, 550), Color.White);
            
            int r = 0;
            // Walks the 25 tiles in row-major order. At each nonzero multiple of 5, X resets and Y
            // drops one tile; otherwise X advances one tile. Tile 7, for example, lands at (135 +
            // 2*110, 80 + 110) = (355, 190).
            for (int i = 0; i < BoardHeight * BoardWidth; i++)
            {
                if (i % BoardWidth == 0 && i != 0)
                {
                    nBoardStartX = DrawX;
                    nBoardStartY += nHeight;
                }
                else if (i != 0)
                {
                    nBoardStartX += nHeight;
                }

                //---------------------------
                //Draw Tiles
                //---------------------------
                if (Game1.nTrophy[i] == 0)
                {
                    spriteBatch.Draw(m_objBackTile, new Rectangle(nBoardStartX, nBoardStartY, nWidth, nHeight), Color.White);
                }
                // Corners are stored for every tile, whether or not a back tile was drawn, so the
                // second loop can look up any tile.
                nCurrentTile = i * 4;
                nCoords[nCurrentTile + 0] = nBoardStartX;
                nCoords[nCurrentTile + 1] = nBoardStartY;
                nCoords[nCurrentTile + 2] = nBoardStartX + nWidth;
                nCoords[nCurrentTile + 3] = nBoardStartY + nHeight;

            }

            // r follows the same row-major order as i above, so nCoords[r*4] is the left edge of
            // the same tile.
            for (int y = 0; y < BoardHeight; y++)
            {
                for (int x = 0; x < BoardWidth; x++)
                {
                    switch (Game1.nTrophy[r])
                    {
                        case 0:
                            // Icon inset 8 pixels on each side, giving 94 by 94; for tile 0 the
                            // rectangle is (143, 88, 94, 94).
                            spriteBatch.Draw
                                (m_objTrophyTile, new Rectangle
                                    (nCoords[(r * 4)] + 8, nCoords[(r * 4) + 1] + 8,
                                        nWidth - 16, nHeight - 16), Color.White);
                            break;
                    }
                    r++;
                }
            }
            

            // Turns the cursor steps into a 1-based trophy number: ((nCol+1)*5) - (5-(nRow+1))
            // equals nCol*5 + nRow + 1, so nCol 2 and nRow 3 give 15 - 1 = 14.
            SelectNumber = ((nCol + 1) * BoardWidth) - (BoardWidth - (nRow + 1));
            // The cursor starts at (135, 80), the same as DrawX and DrawY, and moves in 110-pixel
            // steps, so the select frame lines up with a tile.
            spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                        
            DrawName(spriteBatch);

        }
    }
}
