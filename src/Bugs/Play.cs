/*
 * Runs the play screen of a shape-and-colour matching game on an 8 by 8 board. Update reads
 * keyboard and gamepad, moves the cursor, places, bombs or discards the current tile, clears full
 * rows and columns, advances levels and awards trophies. It then returns 1 for the trophy room, -1
 * when the game ends or is quit, and 0 otherwise. Draw renders from BoardData and also promotes
 * and rolls tiles, so it must follow Update. State lives in fields and public statics shared with
 * MainMenu, TrophyRoom, Game1, BonusTiles and Anim; input states saved at the end of Update turn
 * held buttons into single presses.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace Bugs
{
    /// <summary>
    /// Holds all play-screen state as instance fields plus public statics that other classes read
    /// and write. Load must run before Update or Draw, because both use the sound instances,
    /// textures, songs, fonts and VideoPlayer that Load creates; nothing here checks that they are
    /// loaded.
    /// </summary>
    class Play
    {
        

        //Video Playback
        Video video;
        /// <summary>
        /// Created in Load. Update calls Play(video) whenever its state is Stopped, which starts
        /// the clip again after it ends. Draw copies the current frame into videoTexture while the
        /// player is not stopped.
        /// </summary>
        VideoPlayer player;
        Texture2D videoTexture;
        //
        Texture2D backpic;
        /// <summary>
        /// Draw calls this object's Bonus1, Bonus2 and BigAssBomb methods on every frame that the
        /// matching trigger field is 1. It passes the cell stored in BonusRow and BonusCol when the
        /// special tile was used.
        /// </summary>
        BonusTiles m_objBonusTiles = new BonusTiles();

       
        

        //Data Variables
        public static int BoardWidth = 8;
        /// <summary>
        /// BoardWidth and BoardHeight size nCoords and BoardData when the type is initialized.
        /// CheckFullCol and CheckFullRow test exactly eight cells through fixed offsets 0 to 7, so
        /// they rely on both staying 8.
        /// </summary>
        public static int BoardHeight = 8;
        /// <summary>
        /// Cell rectangles that Draw writes each frame, four ints per cell (left, top, right,
        /// bottom) in the order y * BoardWidth + x. With the board origin at 135,75 and 72-pixel
        /// cells, cell x=1, y=1 is cell 9, using slots 36 to 39, which hold 207, 147, 279 and 219.
        /// </summary>
        private static int[] nCoords = new int[BoardHeight * BoardWidth * 4];
        /// <summary>
        /// Indexed [x, y, layer]: x follows the horizontal cursor (nRow) and y the vertical one
        /// (nCol). Layer 0 is the shape index into m_objTiles and layer 1 the colour index, both 99
        /// for an empty cell; shape 21 marks the special tiles. Layer 2 becomes 1 once a tile is
        /// placed on the cell this level. Only ResetBoard sets layer 2 back to 0, so a cell stays
        /// counted for level completion after a clear or bomb empties it.
        /// </summary>
        public static int[,,] BoardData = new int[BoardWidth, BoardHeight, 3];
        /// <summary>
        /// Request for a new current tile, set to 1 after a placement, a small or big bomb, or a
        /// discard. Update consumes it only when NextTileOn is 2, which then lets the next Draw
        /// promote the preview tile. PlaceTile sets it to 0 when a target has no neighbours.
        /// </summary>
        public static int GenerateTile = 1;
        /// <summary>
        /// When 1, the next Update calls ResetBoard, which sets this back to 0, so the reset
        /// happens once.
        /// </summary>
        public static int ResetTrigger = 1;
        /// <summary>
        /// Set by Discard when the net discard count passes MaxDiscards. While it is true,
        /// CheckStatScreen forces the statistics screen open every frame and IsGameOver ends the
        /// game when B is held.
        /// </summary>
        public static bool GameOver = false;
        /// <summary>
        /// 1 while the trophy pop-up is shown. Placement, movement, discard, volume and quit
        /// handling all require 0, so play freezes until Update handles A (trophy room) or B
        /// (dismiss).
        /// </summary>
        public static int TrophyPop = 0;
        /// <summary>
        /// 1 while the picture pop-up is shown. Draw also sets TrophyPop whenever this is 1, so the
        /// same A and B handling applies to it.
        /// </summary>
        public static int PicPop = 0;
        /// <summary>
        /// Set to 1 for the single Update in which B dismisses the pop-up, so Discard ignores that
        /// same B press. It is cleared near the end of Update.
        /// </summary>
        public static int TPop = 0;
       
        //Sound variables-SOUND EFFECTS
        SoundEffect m_objBombFuse;
        SoundEffect m_objBombBoom;
        SoundEffect m_objTileClick;
        SoundEffect m_objMoveClick;
        SoundEffect m_objNoPlacement;
        SoundEffect m_objWhoosh;
        SoundEffect m_objCleared;
        SoundEffect m_objClick;
        SoundEffect m_objBigBomb;
        SoundEffect m_obj8bombs;
        SoundEffect m_objBloop;

        //SOUND EFFECTS-instances for playback
        public static SoundEffectInstance iBomb;
        /// <summary>
        /// Looped by Load. CheckFuse plays it while the current tile is either bomb. It stops when
        /// a small bomb is used, when CheckFuse sees a non-bomb tile, and in every Update that
        /// finds the board empty.
        /// </summary>
        public static SoundEffectInstance iFuse;
        public static SoundEffectInstance iClick;
        public static SoundEffectInstance iMove;
        /// <summary>
        /// One instance per yum sound loaded in Load; Discard plays one of the four at random.
        /// </summary>
        public static SoundEffectInstance[] iYum = new SoundEffectInstance[4];
        public static SoundEffectInstance iNoPlace;
        public static SoundEffectInstance iWhoosh;
        public static SoundEffectInstance iCleared;
        public static SoundEffectInstance iBigBomb;
        /// <summary>
        /// Started by Draw on every frame that Bonus1Trigger is 1, at the current effects volume.
        /// </summary>
        public static SoundEffectInstance i8Bombs;
        public static SoundEffectInstance iBloop;

        /// <summary>
        /// Set to 1 when special tile 21,2 is used on a filled cell. While this or Bonus2Trigger is
        /// 1, MoveTile and Discard do nothing and Clear neither clears nor scores. Draw runs the
        /// matching BonusTiles method each frame. ResetBoard sets both triggers to 0.
        /// </summary>
        public static int Bonus1Trigger=0;
        /// <summary>
        /// Set to 1 when special tile 21,3 is placed on an empty cell, together with ZapOn, which
        /// makes Draw show the zap animation.
        /// </summary>
        public static int Bonus2Trigger=0;

        //SOUND EFFECTS-variables
        public static int BigBombTrigger;

        //BACKGROUND MUSIC-declairation
        public static float SoundVolume = .5f;
        /// <summary>
        /// Six songs loaded in Load and selected by SongChoice 0 to 5. m_MusicList holds their
        /// display titles in the same order for ShowMusic.
        /// </summary>
        Song[] m_objMusicTracks = new Song[6];
        /// <summary>
        /// 0 makes PlayMusic start the selected song even when SongChoice has not changed.
        /// PlayMusic sets it to 1 once the song starts. Quitting or losing sets it back to 0, so
        /// the next game starts its music again.
        /// </summary>
        public static int BeginMusic=0;
        string[] m_MusicList = new string[] { "LADYBUGS", "CRICKETS", "FIREFLIES", "BUSY BEES", "WORKER ANTS", "WEEVILS" };

        //game over sound effects-variables
        SoundEffect[] m_objYum = new SoundEffect[4];
        SoundEffect[] m_objOver = new SoundEffect[2];
        /// <summary>
        /// Game-over sound instances. Discard plays one of the two at random when the discard limit
        /// is passed.
        /// </summary>
        SoundEffectInstance[] iOver = new SoundEffectInstance[2];

       
        //Variables for Fonts, Backgrounds, and buttons
        SpriteFont m_objStatFont;
        SpriteFont m_objScoreText;
        SpriteFont m_objMusicFont;
        public static SpriteFont m_objPlayScreen;
        SpriteFont m_objScoreFont;
        SpriteFont m_objAccentFont;
        /// <summary>
        /// Texture that DrawBar stretches and tints into the discard meter.
        /// </summary>
        public static Texture2D m_objBar;
        /// <summary>
        /// Tint that DrawBar picks each frame from the current discard count.
        /// </summary>
        Color BarColor;
        Texture2D m_objLevelComplete;
        Texture2D m_objGameOver;
        Texture2D m_objStatScreen;
        public static Texture2D m_objButtonA;
        public static Texture2D m_objButtonB;
        public static Texture2D m_objButtonX;
        Texture2D m_objButtonY;
        Texture2D m_objVolumeScreen;
        Texture2D m_objGray;
        Texture2D NextTile;
        Texture2D CurrentTile;
        Texture2D m_objDiscardPond;
        Texture2D m_objBackTile;
        Texture2D m_objClearTile;
        Texture2D m_objQuitTo;
        Texture2D m_objYesPos;
        Texture2D m_objYesNeg;
        Texture2D m_objNoPos;
        Texture2D m_objNoNeg;
        Texture2D m_objNo;
        Texture2D m_objYes;
        Texture2D m_objUsed;
        Texture2D m_objVolumeBar;
        Texture2D m_objTrophypop;
        Texture2D m_objPicPop;
        Texture2D m_objBug;
        Texture2D m_objLogoText;


        //Tile Imagery
        Texture2D[,] m_objTiles = new Texture2D[22, 9];
        //Controls and Input
        int BonusCol;
        /// <summary>
        /// Cell indices (horizontal, vertical) where the last bonus or big bomb was used. Draw
        /// hands them to BonusTiles.
        /// </summary>
        int BonusRow;

        //Vectors
        Vector2 nMusic = Vector2.Zero;
        /// <summary>
        /// Screen anchors of the music and effects widgets. ShowMusic and ShowSound reassign them
        /// on every call.
        /// </summary>
        Vector2 nSound = Vector2.Zero;
        
        /// <summary>
        /// Seeded from the clock tick count cast to int, so each run rolls a different tile
        /// sequence. It also picks the yum and game-over sounds.
        /// </summary>
        System.Random rand = new System.Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// Keyboard state from the previous Update, stored after all handlers have run. Handlers
        /// test IsKeyDown on the current state and IsKeyUp here, so a held key acts once per press,
        /// not once per frame.
        /// </summary>
        KeyboardState mPreviousKeyState = Keyboard.GetState();
        /// <summary>
        /// Gamepad state from the previous Update for the player index in Splash.controllingPlayer.
        /// Update also overwrites it with the current state when MainMenu.StopRepeat or
        /// TrophyRoom.StopRepeat is set. A button still held when play resumes is then not read as
        /// a new press.
        /// </summary>
        GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);
        int[] nCompareTrophy = new int[25];
        /// <summary>
        /// Count of picture rewards reached, one per three levels, up to 8. Update derives it each
        /// frame from the higher of CurrentLevel and Game1.nContinue. CheckForTrophies raises
        /// Game1.nPics to it.
        /// </summary>
        int nComparePics;

        //Thumbstick repeat counters
        int rightcounter;
        /// <summary>
        /// Frame counters for thumbstick auto-repeat. Each frame a stick is held past 0.75 in a
        /// direction adds one, and the action fires once the counter exceeds 8, so at most every
        /// ninth frame. GetVolume and MoveTile share leftcounter and rightcounter. MoveTile does
        /// nothing while VolumeMenuOn is 1, and GetVolume steps only while VolumeChange or
        /// MusicVolumeChange is 1; VolumeMenu sets those together with VolumeMenuOn.
        /// </summary>
        int upcounter;
        int downcounter;
        int leftcounter;

        //Sound Variables
        int Yum;
        //QUIT variable controls
        int QuitX = 440;
        /// <summary>
        /// Top-left corner of the quit dialog. QuitScreen places the Yes and No buttons 425 pixels
        /// below it.
        /// </summary>
        int QuitY = 60;
        /// <summary>
        /// QuitYes and QuitNo mark the highlighted quit answer. No starts highlighted, and each
        /// move, cancel or confirm sets the two as a pair.
        /// </summary>
        int QuitYes = 0;
        int QuitNo = 1;
        /// <summary>
        /// 1 while the quit dialog is open. Placement, movement, discard and the volume controls
        /// all require 0.
        /// </summary>
        int QuitMenuOn = 0;

            //Volume Menu variables and control
        int VolumeMenuOn = 0;
        /// <summary>
        /// Music volume from 0 to 1, stepped by 0.1 in GetVolume and applied to MediaPlayer.Volume
        /// on each PlayMusic call.
        /// </summary>
        float MusicVolume = .5f;
        /// <summary>
        /// Pixel offset of the slider sprite along the music bar, recomputed by ShowMusic.
        /// SoundSlider below is the same for effects.
        /// </summary>
        float MusicSlider;
        float SoundSlider;
        /// <summary>
        /// Index into m_objMusicTracks and m_MusicList; PlayMusic keeps it within 0 to 5.
        /// </summary>
        int SongChoice = 0;
        /// <summary>
        /// Copy of SongChoice taken at the end of each full Update. PlayMusic compares the two, so
        /// a newly chosen song starts only once.
        /// </summary>
        int PreviousSongChoice;
        /// <summary>
        /// 1 when X opened the volume menu, so left and right change effects volume.
        /// MusicVolumeChange does the same for Y and music. GetVolume sets both to 0 when A closes
        /// the menu.
        /// </summary>
        int VolumeChange = 0;
        int MusicVolumeChange = 0;

        //Score Positons
        float ScoreX = 900;
        /// <summary>
        /// ScoreX and ScoreY anchor the score, level and player name on the right side of the
        /// screen.
        /// </summary>
        float ScoreY = 85;

        //ScoreVariables
        public static int CurrentScore = 0;
        /// <summary>
        /// Points shown by the floating score text. FigureScore sets it, and Clear and
        /// CheckFullBoard add their bonuses later in the same Update, so one float shows the total
        /// for the move.
        /// </summary>
        int DisplayScore = 0;
        /// <summary>
        /// Vertical offset of the floating score. Update lowers it by 2 per frame from 0 while
        /// ScoreOn is 1, then hides the text and resets to 0 once it reaches -100, about 50 frames
        /// later.
        /// </summary>
        float Up = 0;

        
        //Player Board Variables
        int nBoardStartX = 135;
        /// <summary>
        /// nBoardStartX and nBoardStartY are scratch positions that Draw resets to DrawX and DrawY
        /// and walks across the board each frame.
        /// </summary>
        int nBoardStartY = 75;
        /// <summary>
        /// TileStartX and TileStartY are the top-left cell's pixel position. The cursor returns
        /// there on a new game or level, and MoveTile uses them as the left and top limits.
        /// </summary>
        int TileStartX = 135;
        int TileStartY = 75;
        /// <summary>
        /// Cursor pixel position. It moves in 72-pixel steps from 135,75, with nRow and nCol
        /// tracking the cell. It is parked on the pond spot PondX + PondXOffset, PondY +
        /// PondYOffset (875, 515) while discarding.
        /// </summary>
        int CursorX = 135;
        int CursorY = 75;
        /// <summary>
        /// Board origin used by Draw for the cell grid and by PlaceTileHelper for the floating
        /// score position.
        /// </summary>
        int DrawX = 135;
        int DrawY = 75;
        /// <summary>
        /// Scratch index into nCoords for the cell that Draw is laying out.
        /// </summary>
        int nCurrentTile;
        /// <summary>
        /// nRow is the first BoardData index and moves with the horizontal cursor; nCol is the
        /// second and moves vertically. MoveTile's pixel limits keep both within 0 to 7.
        /// </summary>
        int nRow = 0;
        int nCol = 0;
      
        //Discard Positions
        int PondX = 780;
        /// <summary>
        /// PondX to PondH place the discard pond. DrawBar puts the discard meter 30 pixels to the
        /// right of the pond.
        /// </summary>
        int PondY = 480;
        int PondH = 150;
        int PondW = 250;
        /// <summary>
        /// Offsets to the pond cursor spot. Discard, PlaceTile and MoveTile compare the cursor
        /// against this exact point, and VolumeMenu and CheckForQuit compare against its X, to tell
        /// discard mode.
        /// </summary>
        int PondXOffset = 95;
        int PondYOffset = 35;

        //Next Tile Position or Windows
        int NextTileWindwsStartX = 780;
        /// <summary>
        /// Position of the next-tile preview. Draw frames it with a back tile 10 pixels larger on
        /// each side.
        /// </summary>
        int NextTileWindwsStartY = 85;
        int NextTileWordStartX = 775;
        int NextTileWordStartY = 175;
       

        //Tile Variables
        int nWidth=72;
        /// <summary>
        /// Cell size in pixels. Every cursor step and cell rectangle uses 72 by 72.
        /// </summary>
        int nHeight=72;
        int nRandColor;
        int nRandShape;
        /// <summary>
        /// Number of colours the random roll can pick, used as the exclusive upper bound of
        /// rand.Next. It starts at 2 and grows with levels up to 9, the second dimension of
        /// m_objTiles.
        /// </summary>
        int nMaxColor = 2;
        /// <summary>
        /// Number of shapes the roll can pick. It starts at 2 and grows with levels up to 21, the
        /// number of normal shape rows Load fills.
        /// </summary>
        int nMaxShapes = 2;
        /// <summary>
        /// Tile queue state. 0 means no preview yet, so Draw rolls one. 1 tells Draw to promote the
        /// preview to current and roll a new preview. 2 means waiting until Update sees
        /// GenerateTile and sets this back to 1.
        /// </summary>
        int NextTileOn = 0;

        //ArrayVariables
        int[] ShapeColor = new int[2];

      

        //Statistics Screen variables
        int StatScreenOn = 0;
        /// <summary>
        /// StatX to StatH place the statistics panel. The StatText and StatLevel fields position
        /// its text.
        /// </summary>
        int StatX = 75;
        int StatY = 75;
        int StatW = 1130;
        int StatH = 570;
        float StatTextX = 300;
        float StatTextY = 200;
        /// <summary>
        /// Row spacing of the statistics text: row n sits at StatTextY + 30n, so row 5 is at y 350.
        /// </summary>
        float StatTextYInterval = 30;
        float StatLevelX = 300;
        float StatLevelY = 150;
       //Score Variables
        int ScoreOn = 0;
        
        //Board Variables
        int FullBoard;
        //Clearing Variables
        int ClearX;
        /// <summary>
        /// ClearX and ClearY are the indices of a full line found by CheckFullCol and CheckFullRow.
        /// ClearCol and ClearRow flag that such a line was found; Clear resets them in the same
        /// Update.
        /// </summary>
        int ClearY;
        int ClearCol;
        int ClearRow;
        /// <summary>
        /// Roll from 12 to 30 in Draw; only 30 produces a special tile.
        /// </summary>
        int BombOrWild;
        /// <summary>
        /// Sum of layer 0 over the board, computed by IsBoardEmpty. It equals 64 * 99 = 6336
        /// exactly when every cell is empty.
        /// </summary>
        int EmptyBoard; 
        //===========================Levels==========================================
        public static int CurrentLevel;

      

        //Setup and Initialization
        int NewGame = 1;
        /// <summary>
        /// Set when the quit dialog closes with No or B, so PlaceTile does not also read that press
        /// as a placement. PlaceTile clears it at the end of every call.
        /// </summary>
        int SkipGo = 0;

        //Score Floating Text
        float FloatX;
        /// <summary>
        /// FloatX and FloatY are where the floating score starts; PlaceTileHelper sets them.
        /// </summary>
        float FloatY;

        //Backup coordinates for shutting off tile placement when quit menu is active
        int BX;
        /// <summary>
        /// BX and BY save the board cursor before it jumps to the pond, so Discard can put it back.
        /// </summary>
        int BY;
        //BOMB-Bonus Animation Positions and variables for control
        int SmokeY;
        /// <summary>
        /// SmokeX, SmokeY, BigSmokeX and BigSmokeY keep the cursor position at the moment of a
        /// bomb, so the smoke stays on that cell after the cursor moves.
        /// </summary>
        int SmokeX;
        int BigSmokeY;
        int BigSmokeX;
        /// <summary>
        /// TBombX,TBombY is the left end of the cursor's horizontal line and TBombX2,TBombY2 the
        /// top end of its vertical line. They are set when tile 21,2 is used and passed to
        /// Anim.DrawTBomb.
        /// </summary>
        int TBombX;
        int TBombY;
        int TBombX2;
        int TBombY2;
        /// <summary>
        /// Animation flags that Draw reads; ResetBoard turns all four off.
        /// </summary>
        public static bool SmokeOn = false;
        public static bool BigSmokeOn = false;
        public static bool ZapOn=false;
        public static bool TBombOn=false;
        //Discard Variables
        public static int DiscardCounter=0;
        //Achievement Variables
        //Streaks
        int CurrentStreak = 0;
        /// <summary>
        /// CurrentStreak counts placements, bombs and bonuses since the last discard. RoundStreak
        /// is its best value this level and GameStreak its best value this game.
        /// </summary>
        int RoundStreak = 0;
        int GameStreak = 0;

        //Total Tiles
        int TotalPlacedRound = 0;
        /// <summary>
        /// Placement totals for this level and this game. Both are shown on the statistics screen,
        /// and trophies 19 and 20 check the level total.
        /// </summary>
        int TotalPlacedGame = 0;

        //Total Discards
        public static int TotalRoundDiscards=0;
        /// <summary>
        /// Discards this game; trophy 18 checks for exactly 50.
        /// </summary>
        public static int TotalGameDiscards = 0;

        //Total Cleared
        int ClearedTotalRound = 0;
        /// <summary>
        /// Lines cleared this game; trophy 24 checks for exactly 250.
        /// </summary>
        int ClearedTotalGame = 0;

        //Misc
        int TwoForTrophy = 0;
        /// <summary>
        /// Levels finished without a single discard, counted when the between-levels statistics
        /// screen is closed. Trophies 11, 12 and 13 check for 1, 3 and 5.
        /// </summary>
        int DidNotDiscard = 0;
        int DunkedABomb = 0;

        //Discard Threshold
        public static int MaxDiscards = 3;

        //Menu Volume Control
        int VolumeMenuOff = 0;
        /// <summary>
        /// Draws the discard meter beside the pond. It grows upward by PondH / MaxDiscards pixels
        /// per net discard, and its colour warns how close the count is to the limit.
        /// </summary>
        public void DrawBar(SpriteBatch spriteBatch)
        {

            // Thresholds scale with MaxDiscards. With 3, red needs more than 2.25 (a count of 3)
            // and yellow more than 1.5 (a count of 2); 0 and 1 stay green.
            if (DiscardCounter > (.75 * MaxDiscards))
            {
                BarColor = Color.Red;
            }
            else if (DiscardCounter > (.5 * MaxDiscards))
            {
                BarColor = Color.Yellow;
            }
            else 
            {
                BarColor = Color.LimeGreen;
            }
            // Integer division gives 150 / 3 = 50 pixels per discard. At 2 discards the bar is 100
            // tall with its top at 480 + 150 - 100 = 530, so it rises from the pond's bottom edge
            // at x 780 + 250 + 30 = 1060.
            spriteBatch.Draw(m_objBar, new Rectangle(PondX + PondW + 30, PondY + PondH-((PondH / MaxDiscards) * DiscardCounter), 20, ((PondH / MaxDiscards) * DiscardCounter)), BarColor);
        
        }

       
        //Methods to parse and determine scoring levels
        public void FigureScore()
        {
            // Counts how many orthogonal neighbours of the new tile at nRow, nCol are still empty
            // (99), then awards points by position: the more neighbours already filled, the more
            // points. The amount goes to CurrentScore, to Game1.nAllTimeScore and into
            // DisplayScore for the float.
            int CheckScore = 0;
            //Generic Code for non-border pieces
            if (nRow > 0 && nRow < BoardWidth - 1 && nCol > 0 && nCol < (BoardHeight - 1))
            {
                // Interior cell, so all four neighbours exist.
                if (BoardData[nRow + 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow - 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol + 1, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol - 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nRow == 0 && nCol == 0)
            {
                // Corner and edge cases test only the neighbours inside the board, so no index
                // leaves 0 to 7.
                if (BoardData[nRow + 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol + 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nRow == 0 && nCol == BoardHeight - 1)
            {
                if (BoardData[nRow + 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol - 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nRow == BoardWidth-1 && nCol == 0)
            {
                if (BoardData[nRow - 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol + 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nRow == BoardWidth-1 && nCol == BoardHeight - 1)
            {
                if (BoardData[nRow - 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol - 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nRow == 0)
            {
                if (BoardData[nRow + 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol + 1, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol - 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nRow == BoardWidth - 1)
            {
                if (BoardData[nRow - 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol + 1, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol - 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nCol == 0)
            {
                if (BoardData[nRow + 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow - 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol + 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            else if (nCol == BoardHeight - 1)
            {
                if (BoardData[nRow + 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow - 1, nCol, 0] == 99)
                {
                    CheckScore++;
                }
                if (BoardData[nRow, nCol - 1, 0] == 99)
                {
                    CheckScore++;
                }
            }
            // Interior cell: 0 empty neighbours gives 100, 1 gives 75, 2 gives 50, and 3 or 4 give
            // 25. For example, a tile with filled cells to its left and above and empty cells to
            // its right and below counts 2 and scores 50.
            if (nRow > 0 && nRow < BoardWidth - 1 && nCol > 0 && nCol < BoardHeight - 1)
            {
                if (CheckScore == 0)
                {
                    CurrentScore += 100;
                    DisplayScore = 100;
                    Game1.nAllTimeScore += 100;
                }
                else if (CheckScore == 1)
                {
                    CurrentScore += 75;
                    DisplayScore = 75;
                    Game1.nAllTimeScore += 75;
                }
                else if (CheckScore == 2)
                {
                    CurrentScore += 50;
                    DisplayScore = 50;
                    Game1.nAllTimeScore += 50;
                }
                else if (CheckScore == 3 || CheckScore == 4)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
            }
            else if ((nRow == 0 && nCol == 0) || (nRow == 0 && nCol == BoardHeight - 1) || (nRow == BoardWidth - 1 && nCol == 0) || (nRow == BoardWidth - 1 && nCol == BoardHeight - 1))
            {
                // Corner cell: 0 empty neighbours gives 50, and 1 or 2 give 25.
                if (CheckScore == 0)
                {
                    CurrentScore += 50;
                    DisplayScore = 50;
                    Game1.nAllTimeScore += 50;
                }
                else if (CheckScore == 1)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
                else if (CheckScore == 2)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
            }
            else if (nRow == 0 || nRow == BoardWidth - 1 || nCol == 0 || nCol == BoardHeight - 1)
            {
                // Edge cell: 0 empty neighbours gives 75, 1 gives 50, and 2 or 3 give 25.
                if (CheckScore == 0)
                {
                    CurrentScore += 75;
                    DisplayScore = 75;
                    Game1.nAllTimeScore += 75;
                }
                else if (CheckScore == 1)
                {
                    CurrentScore += 50;
                    DisplayScore = 50;
                    Game1.nAllTimeScore += 50;
                }
                else if (CheckScore == 2)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
                else if (CheckScore == 3)
                {
                    CurrentScore += 25;
                    DisplayScore = 25;
                    Game1.nAllTimeScore += 25;
                }
            }
           
        }
        /// <summary>
        /// Handles left and right (arrow key, D-pad or either thumbstick) while the volume menu is
        /// open. Each step moves the effects or music volume by 0.1 within 0 to 1, and A closes the
        /// menu. Changing a volume also sets MainMenu.Sound or MainMenu.Music to true. Every branch
        /// also requires the quit dialog, the statistics screen and the trophy pop-up to be closed.
        /// </summary>
        public void GetVolume(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
           
                // One step per fresh key or D-pad press, allowed only while the volume is above 0.
                if (mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left) && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    MainMenu.Sound = true;
                    // Repeated 0.1f steps need not land on exactly 0. Anything below 0.1 is
                    // snapped to 0, which then fails the > 0 guard and stops further steps.
                    if (SoundVolume >= .1)
                    {
                        SoundVolume = SoundVolume - .1f;
                    }
                    else
                    {
                        SoundVolume = 0;
                    }

                }
                // Held stick: the step repeats every ninth frame through leftcounter.
                if ( mPadState.ThumbSticks.Left.X <= -.75 && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.ThumbSticks.Right.X <= -.75 && SoundVolume > 0 && SoundVolume <= 1 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    leftcounter++;
                    if (leftcounter > 8)
                    {
                        MainMenu.Sound = true;
                        if (SoundVolume >= .1)
                        {
                            SoundVolume = SoundVolume - .1f;
                        }
                        else
                        {
                            SoundVolume = 0;
                        }
                        leftcounter = 0;
                    }
                }
                if (mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right) && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    MainMenu.Sound = true;
                    // Anything above 0.9 is snapped to exactly 1, the mirror of the lower clamp.
                    if (SoundVolume <= .9)
                    {
                        SoundVolume = SoundVolume + .1f;
                    }
                    else
                    {
                        SoundVolume = 1;
                    }
                }
                if (mPadState.ThumbSticks.Left.X >= .75 && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.ThumbSticks.Right.X >= .75 && SoundVolume < 1 && SoundVolume >= 0 && VolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    rightcounter++;
                    if (rightcounter > 8)
                    {
                        MainMenu.Sound = true;
                        if (SoundVolume <= .9)
                        {
                            SoundVolume = SoundVolume + .1f;
                        }
                        else
                        {
                            SoundVolume = 1;
                        }
                        rightcounter = 0;
                    }
                }


                //Music Volume Controls
                if (mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left) && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    // Same stepping for music, gated by MusicVolumeChange instead of VolumeChange.
                    MainMenu.Music = true;
                    if (MusicVolume >= .1)
                    {
                        MusicVolume = MusicVolume - .1f;
                    }
                    else
                    {
                        MusicVolume = 0;
                    }

                }
                if ( mPadState.ThumbSticks.Left.X <= -.75 && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.ThumbSticks.Right.X <= -.75 && MusicVolume > 0 && MusicVolume <= 1 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    leftcounter++;
                    if (leftcounter > 8)
                    {
                        MainMenu.Music = true;
                        if (MusicVolume >= .1)
                        {
                            MusicVolume = MusicVolume - .1f;
                        }
                        else
                        {
                            MusicVolume = 0;
                        }
                        leftcounter = 0;
                    }
                }
                if (mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right) && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    MainMenu.Music = true;
                    if (MusicVolume <= .9)
                    {
                        MusicVolume = MusicVolume + .1f;
                    }
                    else
                    {
                        MusicVolume = 1;
                    }
                }
                if (mPadState.ThumbSticks.Left.X >= .75 && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.ThumbSticks.Right.X >= .75 && mPreviousPadState.DPad.Right == ButtonState.Released && MusicVolume < 1 && MusicVolume >= 0 && MusicVolumeChange == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    rightcounter++;
                    if (rightcounter > 8)
                    {
                        MainMenu.Music = true;
                        if (MusicVolume <= .9)
                        {
                            MusicVolume = MusicVolume + .1f;
                        }
                        else
                        {
                            MusicVolume = 1;
                        }
                        rightcounter = 0;
                    }
                }


                //Volume Menu Controls
                if (mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) && VolumeMenuOn == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && VolumeMenuOn == 1 && QuitMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    // Closing with A sets VolumeMenuOff, which PlaceTileHelper checks, so the same
                    // A press cannot also place a tile. Update clears VolumeMenuOff at the start
                    // of the next frame.
                    VolumeMenuOn = 0;
                    MusicVolumeChange = 0;
                    VolumeChange = 0;
                    VolumeMenuOff = 1;
                }
           
        }
        /// <summary>
        /// Draws the score four times at small offsets in white and black, with the last white copy
        /// at -10,-10 on top, which gives the text an outline.
        /// </summary>
        public void DrawScore(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(ScoreX - 12, ScoreY - 13), Color.White);
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(ScoreX - 11, ScoreY - 12), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(ScoreX - 9, ScoreY - 9), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(ScoreX - 10, ScoreY - 10), Color.White);
           
        }
        public void DrawScoreFloat(SpriteBatch spriteBatch)
        {
            // FloatY + Up lifts the text as Update lowers Up from 0 toward -100.
            spriteBatch.DrawString(m_objScoreFont, "" + DisplayScore, new Vector2(FloatX, FloatY + Up), Color.MediumBlue);
    
        }
        
        /// <summary>
        /// Draws the music widget: the current track title from m_MusicList, the Y button hint, the
        /// volume bar, and the m_objBug sprite as its slider.
        /// </summary>
        public void ShowMusic(SpriteBatch spriteBatch)
        {
            nMusic.X = 770;
            nMusic.Y = 235;
            // The slider offset is bar width times volume, minus half the sprite width, which
            // centres the sprite on the volume point. For example, a 200-pixel bar at 0.5 with a
            // 20-pixel sprite gives 100 - 10 = 90.
            MusicSlider = m_objVolumeBar.Width * MusicVolume - (m_objBug.Width / 2);
            spriteBatch.DrawString(m_objAccentFont, "Music:", new Vector2(nMusic.X, nMusic.Y - 10), Color.Yellow);
            spriteBatch.DrawString(m_objAccentFont, m_MusicList[SongChoice], new Vector2(nMusic.X + 120, nMusic.Y - 10), Color.White);
            spriteBatch.Draw(m_objButtonY, new Rectangle((int)nMusic.X, (int)nMusic.Y + 80, 60, 60), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Music Volume", new Vector2(nMusic.X + 70, nMusic.Y + 85), Color.Yellow);
            spriteBatch.Draw(m_objVolumeBar, new Rectangle((int)nMusic.X, (int)nMusic.Y + 60, m_objVolumeBar.Width, m_objVolumeBar.Height), Color.White);
            spriteBatch.Draw(m_objBug, new Rectangle((int)nMusic.X + (int)MusicSlider, (int)nMusic.Y + 60 - (m_objBug.Height / 2), m_objBug.Width, m_objBug.Height), Color.White);
        }
        /// <summary>
        /// Drawn instead of ShowMusic when MainMenu.Music is false.
        /// </summary>
        public void ShowMusicOn(SpriteBatch spriteBatch)
        {
            
            spriteBatch.Draw(m_objButtonY, new Rectangle(770, 285, 60, 60), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Music On", new Vector2(830, 287), Color.White);

        }
        public void ShowSound(SpriteBatch spriteBatch)
        {
            nSound.X = 770;
            nSound.Y = 325;
            // Same centring as MusicSlider, using SoundVolume.
            SoundSlider = m_objVolumeBar.Width * SoundVolume - (m_objBug.Width /2);
            spriteBatch.Draw(m_objButtonX, new Rectangle((int)nSound.X, (int)(nSound.Y + 80), 60, 60), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Effects Volume", new Vector2(nSound.X + 70, nSound.Y + 95), Color.Yellow);
            spriteBatch.Draw(m_objVolumeBar, new Rectangle((int)nSound.X, (int)nSound.Y + 60, m_objVolumeBar.Width, m_objVolumeBar.Height), Color.White);
            spriteBatch.Draw(m_objBug, new Rectangle((int)nSound.X + (int)SoundSlider, (int)nSound.Y + 60 - (m_objBug.Height / 2), m_objBug.Width, m_objBug.Height), Color.White);

        }
        /// <summary>
        /// Drawn instead of ShowSound when MainMenu.Sound is false.
        /// </summary>
        public void ShowSoundOn(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_objButtonX, new Rectangle(770, 385, 60, 60), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Effects On", new Vector2(830, 387), Color.White);
        }
        /// <summary>
        /// Update calls this only while MainMenu.Music is true. Add or the right shoulder selects
        /// the next of the six tracks, Subtract or the left shoulder the previous one. Each change
        /// stops playback first, and the new track starts further down in the same call.
        /// </summary>
        public void PlayMusic(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
           

                // The bounds keep SongChoice within 0 to 5: next needs it below 5, previous needs
                // it above 0.
                if (mCurrentKeyState.IsKeyDown(Keys.Add) && mPreviousKeyState.IsKeyUp(Keys.Add) && SongChoice < 5 && SongChoice >= 0 || mPadState.Buttons.RightShoulder == ButtonState.Pressed && mPreviousPadState.Buttons.RightShoulder == ButtonState.Released  && SongChoice < 5 && SongChoice >= 0)
                {
                    MediaPlayer.Stop();
                    SongChoice++;
                    
                }
                else if (mCurrentKeyState.IsKeyDown(Keys.Subtract) && mPreviousKeyState.IsKeyUp(Keys.Subtract) && SongChoice <= 5 && SongChoice > 0 || mPadState.Buttons.LeftShoulder == ButtonState.Pressed && mPreviousPadState.Buttons.LeftShoulder == ButtonState.Released && SongChoice <= 5 && SongChoice > 0)
                {
                    MediaPlayer.Stop();
                    SongChoice--;
                   
                }

                // Applied on every call, so a volume change from GetVolume is heard at once.
                MediaPlayer.Volume = MusicVolume;

                // PreviousSongChoice is copied at the end of Update, so a changed choice starts
                // playing exactly once. BeginMusic 0 forces a start when a game begins.
                if (SongChoice != PreviousSongChoice || BeginMusic == 0)
                {
                    MediaPlayer.Play(m_objMusicTracks[SongChoice]);
                    BeginMusic = 1;
                }
        }
      
        /// <summary>
        /// Keeps the looping fuse going while the current tile is a bomb (shape 21 with colour 0 or
        /// 4) and stops it otherwise. Draw calls this each time it promotes a tile, using the new
        /// ShapeColor.
        /// </summary>
        public void CheckFuse()
        {
            if (ShapeColor[0] == 21 && ShapeColor[1] == 0 || (ShapeColor[0] == 21 && ShapeColor[1] == 4))
            {
                if (MainMenu.Sound == true)
                {
                    iFuse.Volume = SoundVolume;
                    iFuse.Play();
                }
            }
            else
            {
                iFuse.Stop();
            }
        }
        /// <summary>
        /// B moves the cursor between the board and the pond. A on the pond discards the current
        /// tile, and the game ends when net discards pass MaxDiscards. None of this runs while the
        /// trophy pop-up is up, in the frame it was dismissed, or while a bonus is running.
        /// </summary>
        public void Discard(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if (TrophyPop == 0 && TPop==0 && Bonus1Trigger == 0 && Bonus2Trigger == 0)
            {
                // B on the pond returns the cursor to the saved board cell. The else-if keeps that
                // same press from sending it straight back to the pond.
                if (mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B) && CursorX == PondX + PondXOffset && CursorY == PondY + PondYOffset && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && CursorX == PondX + PondXOffset && CursorY == PondY + PondYOffset && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {
                    CursorX = BX;
                    CursorY = BY;
                }
                else if (mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B) && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && NewGame == 0 && TrophyRoom.StopRepeat == false && TrophyPop == 0 && Game1.ControlTrigger == 0 || mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && NewGame == 0 && TrophyRoom.StopRepeat == false && TrophyPop == 0 && Game1.ControlTrigger == 0)
                {
                    // The board cell is saved first, so B or a completed discard can return to it.
                    BX = CursorX;
                    BY = CursorY;
                    CursorX = PondX + PondXOffset;
                    CursorY = PondY + PondYOffset;
                }
                if (mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) && CursorX == PondX + PondXOffset && CursorY == PondY + PondYOffset && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && CursorX == PondX + PondXOffset && CursorY == PondY + PondYOffset && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0)
                {

                    // Yum plays only while the count is below MaxDiscards before this discard.
                    // With 3, the first three consecutive discards play it, and the fourth plays a
                    // game-over sound instead.
                    if (MainMenu.Sound == true && DiscardCounter < MaxDiscards)
                    {
                        Yum = rand.Next(0, 4);
                        iYum[Yum].Volume = SoundVolume;
                        iYum[Yum].Play();
                    }

                    if (ShapeColor[0] == 21 && ShapeColor[1] == 0)
                    {
                        DunkedABomb = 1;
                    }
                    // A discard requests a new tile like a placement does, but it resets
                    // CurrentStreak and adds to the discard totals. Each later placement lowers
                    // DiscardCounter by one again.
                    GenerateTile = 1;
                    DiscardCounter++;
                    TotalRoundDiscards++;
                    TotalGameDiscards++;
                    CurrentStreak = 0;
                    VolumeMenuOff = 1;
                    // Back to the board cell saved when discard mode was entered.
                    CursorX = BX;
                    CursorY = BY;

                }

                // Net discards beyond MaxDiscards end the game. For example, discard, discard,
                // place, discard, discard leaves the count at 3 and play continues; one more
                // discard makes 4 and ends it.
                if (DiscardCounter > MaxDiscards)
                {
                    if (MainMenu.Sound == true)
                    {
                        int Randomize = rand.Next(0, 2);
                        // The game-over sound plays 0.1 louder than the other effects, capped at
                        // 1.
                        iOver[Randomize].Volume = MathHelper.Min(SoundVolume + .1f, 1);
                        iOver[Randomize].Play();
                    }
                    // The counter is reset here. GameOver then makes CheckStatScreen open the
                    // statistics screen, and IsGameOver waits for B.
                    DiscardCounter = 0;
                    GameOver = true;

                }
            }
        }
        /// <summary>
        /// Empties every cell (shape and colour 99, used flag 0), turns off the bonus triggers and
        /// animation flags, and resets the BonusTiles and Anim positions. It is static, so Update,
        /// CheckFullBoard, CheckForQuit and IsGameOver can all call it.
        /// </summary>
        public static void ResetBoard()
        {
            Bonus1Trigger = 0;
            Bonus2Trigger = 0;
            BonusTiles.BonusAnimPosition = 0;
            BonusTiles.CurrentBonusPosition = 0;
            SmokeOn = false;
            BigSmokeOn = false;
            TBombOn = false;
            ZapOn = false;
            Anim.AnimPosition = 1;
            for (int x = 0; x < BoardWidth; x++)
            {
                for (int y = 0; y < BoardHeight; y++)
                {
                    BoardData[x, y, 0] = 99;
                    BoardData[x, y, 1] = 99;
                    BoardData[x, y, 2] = 0;
                }
            }
            // Clears the request so Update does not reset the board again on the next frame.
            ResetTrigger = 0;
        }
        /// <summary>
        /// Sums layer 0 of every cell into EmptyBoard. Shape indices are 0 to 21, all below 99, so
        /// the sum equals 64 * 99 = 6336 only when the board is empty. Callers compare it against
        /// BoardHeight * BoardWidth * 99.
        /// </summary>
        public void IsBoardEmpty()
        {
            EmptyBoard = 0;
            for (int x = 0; x < BoardWidth; x++)
            {
                for (int y = 0; y < BoardHeight; y++)
                {
                    EmptyBoard = EmptyBoard + BoardData[x, y, 0];
                }
            }
        }
        /// <summary>
        /// Completes a level once every cell has been used at least once this level (layer 2), even
        /// if clears or bombs have emptied some cells since. It then widens the random tile range,
        /// adds 1000 times the level, plays the cleared sound, advances CurrentLevel, empties the
        /// board and opens the statistics screen.
        /// </summary>
        public void CheckFullBoard()
        {
            FullBoard = 0;
            for (int x = 0; x < BoardWidth; x++)
            {
                for (int y = 0; y < BoardHeight; y++)
                {
                    if (BoardData[x, y, 2] == 1)
                    {
                        FullBoard++;
                    }
                }
            }
            if (FullBoard == (BoardHeight * BoardWidth))
            {
                
                // CurrentLevel is still the finished level here. Levels 3, 6 and so on up to 21
                // add a colour (2 up to 9), other levels up to 24 add a shape, and finishing level
                // 25 sets the full 9 colours and 21 shapes. For example, finishing level 4 raises
                // nMaxShapes and finishing level 6 raises nMaxColor.
                if (CurrentLevel % 3 == 0 && CurrentLevel < 24)
                {
                    nMaxColor++;
                }
                else if (CurrentLevel < 25)
                {
                    nMaxShapes++;
                }
               
               else if (CurrentLevel == 25)
                {
                    nMaxColor = 9;
                    nMaxShapes = 21;
                }

                // Finishing level 3 adds 3000. DisplayScore gets the bonus too, so the float
                // includes it.
                CurrentScore += (1000 *CurrentLevel);
                DisplayScore += (1000 * CurrentLevel);
                Game1.nAllTimeScore += (1000 * CurrentLevel);



                if (MainMenu.Sound == true)
                {
                    iCleared.Volume = SoundVolume;
                    iCleared.Play();
                }
                // ResetBoard runs after the level advances. That leaves an empty board with
                // CurrentLevel not 1, which StatScreen and CheckStatScreen use to recognise the
                // between-levels screen.
                CurrentLevel++;
                DiscardCounter = 0;
                ResetBoard();
                StatScreenOn = 1;
            }
        }
        /// <summary>
        /// Draws the statistics overlay on top of a full-screen gray layer: a level heading, the
        /// score, this level's and this game's totals, and the B prompt. The game-over banner is
        /// added when GameOver is set.
        /// </summary>
        public void StatScreen(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_objGray, new Rectangle(0, 0, 1280, 720), Color.White);
            spriteBatch.Draw(m_objStatScreen, new Rectangle(StatX, StatY, StatW, StatH), Color.White);
            // An empty board with a level other than 1 means a level has just been finished and
            // CurrentLevel has already advanced, so the heading shows CurrentLevel - 1. From level
            // 25 on, it shows CurrentLevel itself.
            if (EmptyBoard == (BoardHeight * BoardWidth * 99) && CurrentLevel != 1)
            {
                if (CurrentLevel < 25)
                {
                    spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel - 1), new Vector2(StatLevelX - 2, StatLevelY - 3), Color.DarkBlue);
                    spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel - 1), new Vector2(StatLevelX - 1, StatLevelY - 2), Color.Black);
                    spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel - 1), new Vector2(StatLevelX, StatLevelY), Color.Red);
                }
                else
                {
                    spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel), new Vector2(StatLevelX - 2, StatLevelY - 3), Color.DarkBlue);
                    spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel), new Vector2(StatLevelX - 1, StatLevelY - 2), Color.Black);
                    spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel), new Vector2(StatLevelX, StatLevelY), Color.Red);
                }
                if (GameOver == false)
                {
                    // The banner is centred at x 640, sized by m_objGameOver's width and height.
                    spriteBatch.Draw(m_objLevelComplete, new Rectangle(640 - m_objGameOver.Width / 2, 72, m_objGameOver.Width, m_objGameOver.Height), Color.White);
                }
            }
            else
            {
                // During play, the heading shows the current level in a different colour order.
                spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel), new Vector2(StatLevelX - 2, StatLevelY - 3), Color.Red);
                spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel), new Vector2(StatLevelX - 1, StatLevelY - 2), Color.White);
                spriteBatch.DrawString(m_objPlayScreen, "LEVEL " + (CurrentLevel), new Vector2(StatLevelX, StatLevelY), Color.Black);
            }
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(StatLevelX + 600 - 2, StatLevelY - 3), Color.Red);
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(StatLevelX + 600 - 1, StatLevelY - 2), Color.White);
            spriteBatch.DrawString(m_objPlayScreen, "Score: " + CurrentScore, new Vector2(StatLevelX + 600, StatLevelY), Color.Black);


            spriteBatch.DrawString(m_objPlayScreen, "LEVEL STATISTICS", new Vector2(StatTextX, StatTextY), Color.DarkBlue);

            // Labels sit at StatTextX and values 700 pixels further right. Rows step by
            // StatTextYInterval, and row 6 stays blank before the game section starts at row 7.
            spriteBatch.DrawString(m_objPlayScreen, "Total Tiles Placed:", new Vector2(StatTextX, StatTextY + (StatTextYInterval)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalPlacedRound, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Longest Streak Without Discard:     ", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 2)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + RoundStreak, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 2)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Current Streak:", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 3)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + CurrentStreak, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 3)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Total Discards This Level:", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 4)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalRoundDiscards, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 4)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Rows & Columns Cleared This Level:", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 5)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + ClearedTotalRound, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 5)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "GAME STATISTICS", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 7)), Color.DarkBlue);
            spriteBatch.DrawString(m_objPlayScreen, "Total Tiles Placed:", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 8)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalPlacedGame, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 8)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Longest Streak Without Discard:", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 9)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + GameStreak, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 9)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Total Discards This Game:", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 10)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + TotalGameDiscards, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 10)), Color.Black);

            spriteBatch.DrawString(m_objPlayScreen, "Rows & Columns Cleared This Game:", new Vector2(StatTextX, StatTextY + (StatTextYInterval * 11)), Color.Black);
            spriteBatch.DrawString(m_objPlayScreen, "" + ClearedTotalGame, new Vector2(StatTextX + 700, StatTextY + (StatTextYInterval * 11)), Color.Black);

            // The prompt text sits to the right of the B icon drawn on row 12.
            spriteBatch.DrawString(m_objAccentFont, "To Continue", new Vector2(StatTextX + ((m_objButtonA.Width / 2f) + 10), StatTextY + (StatTextYInterval * 12) + 20), Color.Black);
            // Both branches draw the B icon at two thirds of the A button texture's size; the
            // game-over branch also adds the banner.
            if (StatScreenOn == 1 && GameOver == true)
            {
                spriteBatch.Draw(m_objGameOver, new Rectangle(640 - m_objGameOver.Width / 2, 72, m_objGameOver.Width, m_objGameOver.Height), Color.White);
                spriteBatch.Draw(m_objButtonB, new Rectangle((int)StatTextX, (int)StatTextY + ((int)(StatTextYInterval * 12)) + 15, (m_objButtonA.Width / 3) * 2, (m_objButtonA.Height / 3) * 2), Color.White);
            }
            else
            {
                spriteBatch.Draw(m_objButtonB, new Rectangle((int)StatTextX, (int)StatTextY + ((int)(StatTextYInterval * 12)) + 15, (m_objButtonA.Width / 3) * 2, (m_objButtonA.Height / 3) * 2), Color.White);
            }
           
            
        }
        /// <summary>
        /// Opens the statistics screen on T or a fully pulled right trigger, and keeps it open
        /// every frame while GameOver is true. B closes it. When the screen being closed is the
        /// between-levels one (empty board, level not 1), it also resets the per-level counters and
        /// returns the cursor to the top-left cell.
        /// </summary>
        public void CheckStatScreen(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {

            // The right trigger must read exactly 1 (fully pulled) and has no edge test, so
            // holding it reopens the screen every frame.
            if (mCurrentKeyState.IsKeyDown(Keys.T) && mPreviousKeyState.IsKeyUp(Keys.T) && StatScreenOn == 0 || mPadState.Triggers.Right == 1 && StatScreenOn == 0 || GameOver==true)
            {
                 StatScreenOn = 1;
            }
            if (mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B) && StatScreenOn == 1 ||mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released && StatScreenOn == 1)
            {
                StatScreenOn = 0;
                // Same between-levels test that StatScreen uses for its heading.
                if (EmptyBoard == (BoardHeight * BoardWidth * 99) && CurrentLevel != 1)
                {
                    RoundStreak = 0;
                    // A level finished with no discards counts toward DidNotDiscard before the
                    // per-level discard total is reset.
                    if(TotalRoundDiscards == 0)
                    {
                        DidNotDiscard++;
                    }

                    TotalRoundDiscards = 0;
                    TotalPlacedRound = 0;
                    // This level's line-clear count is kept in TwoForTrophy before it is zeroed.
                    TwoForTrophy = ClearedTotalRound;
                    ClearedTotalRound = 0;
                    CursorX = TileStartX;
                    CursorY = TileStartY;
                    nRow = 0;
                    nCol = 0;
                   
                }
                
              
            }
        }
        /// <summary>
        /// Replays CheckFullBoard's level progression for levels 1 to Level - 1, so a continued
        /// game starts with the same tile range. For example, InitLevel(7): x = 3 and 6 add colours
        /// (2 up to 4) and x = 1, 2, 4 and 5 add shapes (2 up to 6), matching finishing levels 1 to
        /// 6 in play. It expects nMaxColor and nMaxShapes to be at their starting value of 2.
        /// </summary>
        public void InitLevel(int Level) //This Method will be used for continuing and returning to a loaded level from a previous game
        {
            for (int x = 1; x < Level; x++)
            {
                if (x % 3 == 0)
                {
                    // Capped at 9, the number of colours in m_objTiles.
                    if (nMaxColor < 9)
                    {
                        nMaxColor++;
                    }
                }
                else if (Level == 25)
                {
                    // When continuing at level 25, each non-colour step sets all 21 shapes instead
                    // of adding one.
                    nMaxShapes = 21;
                }
                else
                {
                    nMaxShapes++;
                }
            }
            // Maps exact multiples of 3 to picture counts 1 to 8. Update also derives nComparePics
            // every frame from threshold ranges.
            if (CurrentLevel == 3)
            {
                nComparePics = 1;
            }
            else if (CurrentLevel == 6)
            {
                nComparePics = 2;
            }
            else if (CurrentLevel == 9)
            {
                nComparePics = 3;
            }
            else if (CurrentLevel == 12)
            {
                nComparePics = 4;
            }
            else if (CurrentLevel == 15)
            {
                nComparePics = 5;
            }
            else if (CurrentLevel == 18)
            {
                nComparePics = 6;
            }
            else if (CurrentLevel == 21)
            {
                nComparePics = 7;
            }
            else if (CurrentLevel == 24)
            {
                nComparePics = 8;
            }


        }


        /// <summary>
        /// Empties the full column and/or row flagged this frame (shape and colour set to 99, layer
        /// 2 kept) and scores it: 100 times the level for one line, 500 times the level when a row
        /// and a column complete together. Nothing is cleared or scored while a bonus is running.
        /// The flags are reset at the end in every case.
        /// </summary>
        public void Clear()
        {
            int nClearCol = 0;
            int nClearRow = 0;
            // Fixed x = ClearX with y walking 0 to 7: a vertical line on screen.
            if (ClearCol == 1 && Bonus1Trigger!=1 && Bonus2Trigger!=1)
            {
                for (int x = 0; x < BoardHeight; x++)
                {
                    BoardData[ClearX, nClearCol+x, 0] = 99;
                    BoardData[ClearX, nClearCol + x, 1] = 99;
                }
                ClearedTotalRound++;
                ClearedTotalGame++;
            }
            // Fixed y = ClearY with x walking 0 to 7: a horizontal line on screen.
            if (ClearRow == 1 && Bonus1Trigger != 1 && Bonus2Trigger != 1)
            {
                for (int x = 0; x < BoardWidth; x++)
                {
                    BoardData[nClearRow + x, ClearY, 0] = 99;
                    BoardData[nClearRow + x, ClearY, 1] = 99;
                }
                ClearedTotalRound++;
                ClearedTotalGame++;
            }
            // For example, at level 4 a tile that completes both a row and a column adds 2000, and
            // completing only one adds 400.
            if (ClearRow == 1 && ClearCol == 1 && Bonus1Trigger == 0 && Bonus2Trigger == 0)
            {
                CurrentScore += (500 * CurrentLevel);
                DisplayScore += (500 * CurrentLevel);
                Game1.nAllTimeScore += (500 * CurrentLevel);
                if (MainMenu.Sound == true)
                {
                    iWhoosh.Volume = SoundVolume;
                    // The whoosh is skipped while a big bomb is running.
                    if (BigBombTrigger != 1 && Bonus1Trigger != 1 && Bonus2Trigger != 1)
                    {
                        iWhoosh.Play();
                    }
                }
            }
            else if (ClearRow == 1 || ClearCol == 1)
            {
                if (Bonus1Trigger == 0 && Bonus2Trigger == 0)
                {
                    CurrentScore += (100 * CurrentLevel);
                    DisplayScore += (100 * CurrentLevel);
                    Game1.nAllTimeScore += (100 * CurrentLevel);
                    if (MainMenu.Sound == true)
                    {
                        iWhoosh.Volume = SoundVolume;
                        if (BigBombTrigger != 1 && Bonus1Trigger != 1 && Bonus2Trigger != 1)
                        {
                            iWhoosh.Play();
                        }
                    }
                }
            }
            // Reset so each line is cleared once. If two columns fill at the same time,
            // CheckFullCol kept only the last one; the other is found and cleared on the next
            // frame.
            ClearCol = 0;
            ClearRow = 0;
        }
        /// <summary>
        /// Sets ClearCol and ClearX when every cell at some x is filled across all eight y values;
        /// a layer 1 value below 99 is what marks a filled cell. If several columns are full, the
        /// highest x wins for this frame.
        /// </summary>
        public void CheckFullCol()
        {
            int StartIndex = 0;
            for (int x = 0; x < BoardWidth; x++)
            {
                if (BoardData[x, StartIndex, 0] > -1 && BoardData[x, StartIndex, 1] < 99 && BoardData[x, StartIndex + 1, 0] > -1 && BoardData[x, StartIndex + 1, 1] < 99 && BoardData[x, StartIndex + 2, 0] > -1 && BoardData[x, StartIndex + 2, 1] < 99 && BoardData[x, StartIndex + 3, 0] > -1 && BoardData[x, StartIndex + 3, 1] < 99 && BoardData[x, StartIndex + 4, 0] > -1 && BoardData[x, StartIndex + 4, 1] < 99 && BoardData[x, StartIndex + 5, 0] > -1 && BoardData[x, StartIndex + 5, 1] < 99 && BoardData[x, StartIndex + 6, 0] > -1 && BoardData[x, StartIndex + 6, 1] < 99 && BoardData[x, StartIndex + 7, 0] > -1 && BoardData[x, StartIndex + 7, 1] < 99)
                {
                    ClearX = x;
                    ClearCol = 1;
                }
            }
        }
        /// <summary>
        /// Same scan for a fixed y across all eight x values, setting ClearRow and ClearY. If
        /// several rows are full, the highest y wins for this frame.
        /// </summary>
        public void CheckFullRow()
        {
            int StartIndex = 0;
            for (int x = 0; x < BoardHeight; x++)
            {
                if (BoardData[StartIndex, x, 0] > -1 && BoardData[StartIndex, x, 1] < 99 && BoardData[StartIndex + 1, x, 0] > -1 && BoardData[StartIndex + 1, x, 1] < 99 && BoardData[StartIndex + 2, x, 0] > -1 && BoardData[StartIndex + 2, x, 1] < 99 && BoardData[StartIndex + 3, x, 0] > -1 && BoardData[StartIndex + 3, x, 1] < 99 && BoardData[StartIndex + 4, x, 0] > -1 && BoardData[StartIndex + 4, x, 1] < 99 && BoardData[StartIndex + 5, x, 0] > -1 && BoardData[StartIndex + 5, x, 1] < 99 && BoardData[StartIndex + 6, x, 0] > -1 && BoardData[StartIndex + 6, x, 1] < 99 && BoardData[StartIndex + 7, x, 0] > -1 && BoardData[StartIndex + 7, x, 1] < 99)
                {
                    ClearY = x;
                    ClearRow = 1;
                }
            }
        }
        /// <summary>
        /// Commits the current tile at nRow, nCol. It writes shape and colour, marks the cell used
        /// for level completion, scores it, requests a new tile, plays the click, and updates
        /// streaks and totals. It does nothing in the frame A closed the volume menu, while the
        /// trophy pop-up or statistics screen is up, or while Game1.ControlTrigger is not 0.
        /// </summary>
        public void PlaceTileHelper()
        {
            if (VolumeMenuOff == 0 && TrophyPop == 0 && StatScreenOn == 0 && Game1.ControlTrigger == 0)
            {
                BoardData[nRow, nCol, 0] = ShapeColor[0];
                BoardData[nRow, nCol, 1] = ShapeColor[1];
                BoardData[nRow, nCol, 2] = 1;
                FigureScore();
                ScoreOn = 1;
                GenerateTile = 1;
                // The float starts near the cell centre: for nRow 2, x = 135 + 144 + 36 - 5 = 310.
                FloatX = DrawX + ((nRow * nWidth) + (nWidth * .5f)) - 5;
                FloatY = DrawY + ((nCol * nHeight) + (nHeight * .5f)) - 5;
                if (MainMenu.Sound == true)
                {
                    iClick.Volume = SoundVolume;
                    iClick.Play();
                }
                // Each placement takes one off the discard count, never going below 0.
                if (DiscardCounter > 0)
                {
                    DiscardCounter--;
                }

                // == START COUNTING STREAKS = =
                CurrentStreak++;
                // RoundStreak and GameStreak keep the best values reached.
                if (CurrentStreak > RoundStreak)
                {
                    RoundStreak = CurrentStreak;
                }

                if (RoundStreak > GameStreak)
                {
                    GameStreak = RoundStreak;
                }
                // == END COUNTING STREAKS = =
                TotalPlacedRound++;
                TotalPlacedGame++;
                
                // Game1.nTotals counts moves across games. CheckForTrophies tests it against 400,
                // 1000 and 5000.
                Game1.nTotals++;
            }
        }
        
        /// <summary>
        /// Handles A or Enter on the board according to the current tile in ShapeColor. The small
        /// bomb (21,0) empties a filled cell, while the big bomb (21,4) and bonus 21,2 need a
        /// filled cell and start BonusTiles effects. Bonus 21,3 needs an empty cell, and the stone
        /// (21,1) goes on any empty cell next to a tile, or anywhere on an empty board. Any other
        /// tile needs an empty cell with at least one filled neighbour, and each neighbour must
        /// share its shape or colour, be empty, or be special.
        /// </summary>
        public void PlaceTile(KeyboardState mCurrentKeyState, GamePadState mPadState, GameTime gameTime)
        {
            // Skipped while the cursor is on the pond, while any overlay is open, or in the frame
            // the quit dialog was closed (SkipGo).
            if (Game1.ControlTrigger==0 && ((CursorX != PondX + PondXOffset && CursorY != PondY + PondYOffset) && QuitMenuOn == 0 && VolumeMenuOn == 0 && SkipGo == 0 && StatScreenOn == 0 && TrophyPop == 0))
            {
                if (BoardData[nRow, nCol, 0] != 99)
                {
                    // This test holds for every shape index except 21, so only normal tiles get
                    // the rejection sound for an occupied cell.
                    if (MainMenu.Sound == true && ((ShapeColor[0] != 21 && ShapeColor[0] != 2) || (ShapeColor[0] != 21 && ShapeColor[0] != 3)))
                    {
                        if (mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released)
                        {

                            iNoPlace.Volume = SoundVolume;
                            iNoPlace.Play();
                        }
                    }

                }
                if (ShapeColor[0] == 21 && ShapeColor[1] == 0)
                {
                    if (mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) && BoardData[nRow, nCol, 0] != 99 || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && BoardData[nRow, nCol, 0] != 99)
                    {
                        // Only shape and colour are cleared. Layer 2 stays 1, so the cell still
                        // counts toward level completion.
                        BoardData[nRow, nCol, 0] = 99;
                        BoardData[nRow, nCol, 1] = 99;
                        SmokeX = CursorX;
                        SmokeY = CursorY;

                        // Bombs count as moves: they request a new tile, lower the discard count
                        // and extend the streak like a placement.
                        GenerateTile = 1;
                        Game1.nBombs++;
                        SmokeOn = true;
                        if (MainMenu.Sound == true)
                        {

                            iFuse.Stop();
                            iBomb.Volume = SoundVolume;
                            iBomb.Play();
                        }
                        if (DiscardCounter > 0)
                        {
                            DiscardCounter--;
                        }
                        // == START COUNTING STREAKS = =
                        CurrentStreak++;
                        if (CurrentStreak > RoundStreak)
                        {
                            RoundStreak = CurrentStreak;
                        }

                        if (RoundStreak > GameStreak)
                        {
                            GameStreak = RoundStreak;
                        }
                        // == END COUNTING STREAKS = =
                        TotalPlacedRound++;
                        TotalPlacedGame++;
                        Game1.nTotals++;
                    }
                    else
                    {
                        if (mCurrentKeyState.IsKeyDown(Keys.Enter) || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released)
                        {
                            if (MainMenu.Sound == true && ShapeColor[0] != 21)
                            {
                                iNoPlace.Volume = SoundVolume;
                                iNoPlace.Play();
                            }
                        }
                    }

                }
                else if (ShapeColor[0] == 21 && ShapeColor[1] == 4)
                {
                    if (mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) && BoardData[nRow, nCol, 0] != 99 || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && BoardData[nRow, nCol, 0] != 99)
                    {
                        BonusCol = nCol;
                        BonusRow = nRow;
                        BigSmokeX = CursorX;
                        BigSmokeY = CursorY;
                        BigSmokeOn = true;
                        // The effect and its sound then run in Draw through BonusTiles.BigAssBomb
                        // for as long as this stays 1.
                        BigBombTrigger = 1;
                        GenerateTile = 1;
                        Game1.nBombs++;
                        if (DiscardCounter > 0)
                        {
                            DiscardCounter--;
                        }
                        // == START COUNTING STREAKS = =
                        CurrentStreak++;
                        if (CurrentStreak > RoundStreak)
                        {
                            RoundStreak = CurrentStreak;
                        }

                        if (RoundStreak > GameStreak)
                        {
                            GameStreak = RoundStreak;
                        }
                        // == END COUNTING STREAKS = =
                        TotalPlacedRound++;
                        TotalPlacedGame++;
                        

                        Game1.nTotals++;
                    }
                }
                else if (ShapeColor[0] == 21 && ShapeColor[1] == 2 && Bonus1Trigger == 0 && Bonus2Trigger == 0)
                {
                    if (mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) && BoardData[nRow, nCol, 0] != 99 || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && BoardData[nRow, nCol, 0] != 99)
                    {
                        BonusCol = nCol;
                        BonusRow = nRow;
                        Bonus1Trigger = 1;
                        // Line ends for the T-bomb animation: the left end of the cursor's row
                        // line and the top end of its column line.
                        TBombX = TileStartX;
                        TBombY = CursorY;
                        TBombY2 = TileStartY;
                        TBombX2 = CursorX;
                        if (DiscardCounter > 0)
                        {
                            DiscardCounter--;
                        }
                        // == START COUNTING STREAKS = =
                        CurrentStreak++;
                        if (CurrentStreak > RoundStreak)
                        {
                            RoundStreak = CurrentStreak;
                        }

                        if (RoundStreak > GameStreak)
                        {
                            GameStreak = RoundStreak;
                        }
                        // == END COUNTING STREAKS = =
                        TotalPlacedRound++;
                        TotalPlacedGame++;
                        
                        Game1.nTotals++;
                        
                    }

                }
                else if (ShapeColor[0] == 21 && ShapeColor[1] == 3 && Bonus1Trigger == 0 && Bonus2Trigger == 0)
                {
                    // Unlike the other special tiles, 21,3 needs an empty target cell.
                    if (mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) && BoardData[nRow, nCol, 0] == 99 || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && BoardData[nRow, nCol, 0] == 99)
                    {
                        BonusCol = nCol;
                        BonusRow = nRow;
                        Bonus2Trigger = 1;
                        ZapOn = true;
                        if (DiscardCounter > 0)
                        {
                            DiscardCounter--;
                        }
                        // == START COUNTING STREAKS = =
                        CurrentStreak++;
                        if (CurrentStreak > RoundStreak)
                        {
                            RoundStreak = CurrentStreak;
                        }

                        if (RoundStreak > GameStreak)
                        {
                            GameStreak = RoundStreak;
                        }
                        // == END COUNTING STREAKS = =
                        TotalPlacedRound++;
                        TotalPlacedGame++;
                        Game1.nTotals++;
                    }
                    
                }
                else
                {
                
                    if (mCurrentKeyState.IsKeyDown(Keys.Enter) && mPreviousKeyState.IsKeyUp(Keys.Enter) && BoardData[nRow, nCol, 0] == 99 || mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released && BoardData[nRow, nCol, 0] == 99)
                    {
                        // The stone has no matching rule, only adjacency to some filled cell, or
                        // any cell when the board is empty. Update forces the stone onto an empty
                        // board, which is how the first tile of each level gets placed.
                        if (ShapeColor[0] == 21 && ShapeColor[1] == 1 && BoardData[nRow, nCol, 0] == 99)
                        {
                            IsBoardEmpty();
                            if (EmptyBoard == (BoardHeight * BoardWidth * 99))
                            {
                                PlaceTileHelper();
                                EmptyBoard = 0;
                            }
                            else if (nRow > 0 && nRow < BoardWidth - 1 && nCol > 0 && nCol < BoardHeight - 1)
                            {
                                // Interior stone: at least one of the four neighbours must be
                                // filled.
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nRow == 0 && nCol == 0)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nRow == 0 && nCol == BoardHeight - 1)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nRow == BoardWidth - 1 && nCol == 0)
                            {
                                if (BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nRow == BoardWidth - 1 && nCol == BoardHeight - 1)
                            {
                                if (BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nRow == 0)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nRow == BoardWidth - 1)
                            {
                                if (BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nCol == 0)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                            else if (nCol == BoardHeight - 1)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow > 0 && nRow < BoardWidth - 1 && nCol > 0 && nCol < BoardHeight - 1)
                        {
                            // All neighbours empty: nothing is placed, and GenerateTile is cleared
                            // instead of the rejection sound playing.
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                // Each neighbour must match the tile's shape or colour, be empty,
                                // or hold a special tile. For example, shape 3 colour 1 passes
                                // next to shape 3 colour 5 and shape 0 colour 1, but fails next to
                                // shape 2 colour 4.
                                if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol,0]==99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == 0 && nCol == 0)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                // Corner version of the same rule, over its two neighbours.
                                if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21))
                                {
                                    PlaceTileHelper();

                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == 0 && nCol == BoardHeight - 1)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == BoardWidth - 1 && nCol == 0)
                        {
                            if (BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                if ((BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == BoardWidth - 1 && nCol == BoardHeight - 1)
                        {
                            if (BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                if ((BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == 0)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nRow == BoardWidth - 1)
                        {
                            if (BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                if ((BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nCol == 0)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                        else if (nCol == BoardHeight - 1)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                GenerateTile = 0;

                            }
                            else
                            {
                                if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                                {
                                    PlaceTileHelper();
                                }
                                else
                                {
                                    if (MainMenu.Sound == true)
                                    {
                                        iNoPlace.Volume = SoundVolume;
                                        iNoPlace.Play();
                                    }
                                }
                            }
                        }
                    }
                }
                
            }
           
            // Cleared on every call, so SkipGo suppresses only the frame in which the quit dialog
            // closed.
            SkipGo = 0;
            
            
        }

        /// <summary>
        /// Tints the cursor cell green (m_objYes) or red (m_objNo) by the same rules PlaceTile
        /// applies to the current tile, so the player can see beforehand whether A will act.
        /// </summary>
        public void ShowGreenOrRed(SpriteBatch spriteBatch)
        {
            // Board cursor x is at most 639, left of the pond at 780, so this skips the tint in
            // discard mode.
            if (CursorX < PondX)
            {
                // Both bombs need an occupied cell.
                if (ShapeColor[0] == 21 && ShapeColor[1] == 0 || (ShapeColor[0] == 21 && ShapeColor[1] == 4))
                {
                    if (BoardData[nRow, nCol, 0] != 99)
                    {
                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                }
                else if (ShapeColor[0] == 21 && ShapeColor[1] == 2)
                {
                    // Bonus 21,2 also needs an occupied cell.
                    if (BoardData[nRow, nCol, 0] != 99)
                    {
                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                }
                else if (ShapeColor[0] == 21 && ShapeColor[1] == 3)
                {
                    // Bonus 21,3 needs an empty cell.
                    if (BoardData[nRow, nCol, 0] == 99)
                    {
                        spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                    else
                    {
                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                }
                else
                {
                    if (BoardData[nRow, nCol, 0] == 99)
                    {
                        if (ShapeColor[0] == 21 && ShapeColor[1] == 1 && BoardData[nRow, nCol, 0] == 99)
                        {
                            // IsBoardEmpty is called from drawing code here, which refreshes
                            // EmptyBoard partway through the frame.
                            IsBoardEmpty();
                            if (EmptyBoard == (BoardHeight * BoardWidth * 99))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if (nRow > 0 && nRow < BoardWidth - 1 && nCol > 0 && nCol < BoardHeight - 1)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == 0 && nCol == 0)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == 0 && nCol == BoardHeight - 1)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == BoardWidth - 1 && nCol == 0)
                            {
                                if (BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == BoardWidth - 1 && nCol == BoardHeight - 1)
                            {
                                if (BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == 0)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nRow == BoardWidth - 1)
                            {
                                if (BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == 0)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol + 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else if (nCol == BoardHeight - 1)
                            {
                                if (BoardData[nRow + 1, nCol, 0] != 99 || BoardData[nRow - 1, nCol, 0] != 99 || BoardData[nRow, nCol - 1, 0] != 99)
                                {
                                    spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                                else
                                {
                                    spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                                }
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        //if we are not using a wild card or bomb piece
                        else if (nRow > 0 && nRow < BoardWidth - 1 && nCol > 0 && nCol < BoardHeight - 1)
                        {
                            // An empty cell with no filled neighbours shows red, since PlaceTile
                            // would refuse it.
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nRow == 0 && nCol == 0)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nRow == 0 && nCol == BoardHeight - 1)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nRow == BoardWidth - 1 && nCol == 0)
                        {
                            if (BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nRow == BoardWidth - 1 && nCol == BoardHeight - 1)
                        {
                            if (BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nRow == 0)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nRow == BoardWidth - 1)
                        {
                            if (BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nCol == 0)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol + 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol + 1, 0] == ShapeColor[0] || BoardData[nRow, nCol + 1, 1] == ShapeColor[1] || BoardData[nRow, nCol + 1, 0] == 99 || BoardData[nRow, nCol + 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                        else if (nCol == BoardHeight - 1)
                        {
                            if (BoardData[nRow + 1, nCol, 0] == 99 && BoardData[nRow - 1, nCol, 0] == 99 && BoardData[nRow, nCol - 1, 0] == 99)
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else if ((BoardData[nRow + 1, nCol, 0] == ShapeColor[0] || BoardData[nRow + 1, nCol, 1] == ShapeColor[1] || BoardData[nRow + 1, nCol, 0] == 99 || BoardData[nRow + 1, nCol, 0] == 21) && (BoardData[nRow - 1, nCol, 0] == ShapeColor[0] || BoardData[nRow - 1, nCol, 1] == ShapeColor[1] || BoardData[nRow - 1, nCol, 0] == 99 || BoardData[nRow - 1, nCol, 0] == 21) && (BoardData[nRow, nCol - 1, 0] == ShapeColor[0] || BoardData[nRow, nCol - 1, 1] == ShapeColor[1] || BoardData[nRow, nCol - 1, 0] == 99 || BoardData[nRow, nCol - 1, 0] == 21))
                            {
                                spriteBatch.Draw(m_objYes, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                            }
                        }
                    }
                    else
                    {
                        // An occupied cell is always red for a normal tile or the stone.
                        spriteBatch.Draw(m_objNo, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);
                    }
                }
                
            }
        }
        /// <summary>
        /// Moves the cursor one 72-pixel cell per fresh arrow key or D-pad press, one direction per
        /// frame, and repeats every ninth frame while a thumbstick is held past 0.75. Cursor pixels
        /// and nRow or nCol change together. Nothing moves while the guide, any overlay or a bonus
        /// is active, or while the cursor is on the pond.
        /// </summary>
        public void MoveTile(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if (!Guide.IsVisible && QuitMenuOn == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && TrophyPop == 0 && Bonus2Trigger != 1 && Bonus1Trigger != 1 && (CursorX != PondX + PondXOffset && CursorY != PondY + PondYOffset))
            {
                if (mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right) || mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released)
                {

                    // The limit is tested on the old position. From x 567 (nRow 6) the cursor may
                    // step to 639 (nRow 7), but 639 exceeds 8 * 72 = 576, so nRow stops at 7.
                    if (CursorX <= nWidth * BoardWidth)
                    {
                        CursorX = CursorX + nWidth;
                        nRow++;
                        if (MainMenu.Sound == true)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                        
                    }
                }
                else if (mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left) || mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released)
                {

                    // Left stops at TileStartX (nRow 0). nHeight equals nWidth, so the step is the
                    // same size.
                    if (CursorX > TileStartX)
                    {
                        CursorX = CursorX - nHeight;
                        nRow--;
                        if (MainMenu.Sound == true)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                    }
                }
                else if (mCurrentKeyState.IsKeyDown(Keys.Down) && mPreviousKeyState.IsKeyUp(Keys.Down) || mPadState.DPad.Down == ButtonState.Pressed && mPreviousPadState.DPad.Down == ButtonState.Released)
                {

                    // Same limit downward: from y 507 (nCol 6) to 579 (nCol 7), and then 579 > 576
                    // stops it.
                    if (CursorY <= nHeight * BoardHeight)
                    {
                        CursorY = CursorY + nHeight;
                        nCol++;
                        if (MainMenu.Sound == true)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                    }
                }
                else if (mCurrentKeyState.IsKeyDown(Keys.Up) && mPreviousKeyState.IsKeyUp(Keys.Up) || mPadState.DPad.Up == ButtonState.Pressed && mPreviousPadState.DPad.Up == ButtonState.Released)
                {

                    if (CursorY > TileStartY)
                    {
                        CursorY = CursorY - nHeight;
                        nCol--;
                        if (MainMenu.Sound == true)
                        {
                            iMove.Volume = SoundVolume;
                            iMove.Play();
                        }
                    }
                }

                // The thumbsticks are read separately from the key and D-pad branch above, so both
                // can move the cursor in the same frame.
                if ( mPadState.ThumbSticks.Left.X >= .75 || mPadState.ThumbSticks.Right.X >= .75)
                {
                    rightcounter++;
                    // Fires on the ninth held frame, and the counter restarts at 0 after the move.
                    if (rightcounter > 8)
                    {
                        if (CursorX <= nWidth * BoardWidth)
                        {
                            CursorX = CursorX + nWidth;
                            nRow++;
                            if (MainMenu.Sound == true)
                            {
                                iMove.Volume = SoundVolume;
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
                            CursorX = CursorX - nHeight;
                            nRow--;
                            if (MainMenu.Sound == true)
                            {
                                iMove.Volume = SoundVolume;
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
                            CursorY = CursorY - nHeight;
                            nCol--;
                            if (MainMenu.Sound == true)
                            {
                                iMove.Volume = SoundVolume;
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
                        if (CursorY <= nHeight * BoardHeight)
                        {
                            CursorY = CursorY + nHeight;
                            nCol++;
                            if (MainMenu.Sound == true)
                            {
                                iMove.Volume = SoundVolume;
                                iMove.Play();
                            }
                        }
                        // Here the counter resets after the ninth frame even when the cursor is
                        // already on the bottom row.
                        downcounter = 0;
                    }
                }

            }
        }
        /// <summary>
        /// Opens the volume menu, with X for effects volume (VolumeChange) and Y for music
        /// (MusicVolumeChange). It won't open while the statistics screen or quit dialog is up or
        /// the cursor is on the pond. GetVolume does the adjusting and closing.
        /// </summary>
        public void VolumeMenu(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if (VolumeMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.X) && mPreviousKeyState.IsKeyUp(Keys.X) && StatScreenOn == 0 && QuitMenuOn == 0 && StatScreenOn == 0 && CursorX != PondX + PondXOffset || VolumeMenuOn == 0 && mPadState.Buttons.X == ButtonState.Pressed && mPreviousPadState.Buttons.X == ButtonState.Released && StatScreenOn == 0 && QuitMenuOn == 0 && StatScreenOn == 0 && CursorX != PondX + PondXOffset)
            {
                VolumeMenuOn = 1;
                VolumeChange = 1;
            }
               
                // Requires VolumeMenuOn still 0, so if X and Y are pressed in the same frame, X
                // wins.
                if (VolumeMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.Y) && mPreviousKeyState.IsKeyUp(Keys.Y) && StatScreenOn == 0 && QuitMenuOn == 0 && CursorX != PondX + PondXOffset || VolumeMenuOn == 0 && mPadState.Buttons.Y == ButtonState.Pressed && mPreviousPadState.Buttons.Y == ButtonState.Released && StatScreenOn == 0 && QuitMenuOn == 0 && CursorX != PondX + PondXOffset)
                {
                    VolumeMenuOn = 1;
                    MusicVolumeChange = 1;
                }
            
            
        }
        /// <summary>
        /// Draws the volume menu box at 140, 500 at its texture size.
        /// </summary>
        public void VolumeScreen(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_objVolumeScreen, new Rectangle(140, 500, m_objVolumeScreen.Width, m_objVolumeScreen.Height), Color.White);
        }

        /// <summary>
        /// Runs the quit dialog. Q or Back opens it; left and right keys, the D-pad or a thumbstick
        /// crossing 0.5 move the highlight; Enter or A confirms; pad B cancels. Confirming Yes
        /// counts the game, saves if a gamer is signed in, resets the board and per-game state, and
        /// returns -1, which Update passes on. Otherwise it returns 0.
        /// </summary>
        public int CheckForQuit(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            // Opening is the if of an if/else with the dialog handling, so the press that opens
            // the dialog is never read as a choice in the same frame.
            if (QuitMenuOn == 0 && mCurrentKeyState.IsKeyDown(Keys.Q) && mPreviousKeyState.IsKeyUp(Keys.Q) && TrophyPop == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && CursorX != PondX + PondXOffset && Game1.ControlTrigger==0 || QuitMenuOn == 0 && mPadState.Buttons.Back == ButtonState.Pressed && mPreviousPadState.Buttons.Back == ButtonState.Released && TrophyPop == 0 && VolumeMenuOn == 0 && StatScreenOn == 0 && CursorX != PondX + PondXOffset && Game1.ControlTrigger == 0)
            {
                QuitMenuOn = 1;
                if (MainMenu.Sound == true)
                {
                    m_objClick.Play();
                }
            }
            else if (QuitMenuOn == 1 && TrophyPop == 0)
            {
               
                if (mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left) || mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released)
                {
                    QuitNo = 0;
                    QuitYes = 1;
                    if (MainMenu.Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                else if (mPadState.ThumbSticks.Left.X <= -.5 && mPreviousPadState.ThumbSticks.Left.X > -.5 || mPadState.ThumbSticks.Right.X <= -.5 && mPreviousPadState.ThumbSticks.Right.X > -.5)
                {
                    // Thumbstick moves fire only on the frame the stick crosses 0.5 (compared with
                    // the previous pad state), so holding the stick does not repeat.
                    QuitNo = 0;
                    QuitYes = 1;
                    if (MainMenu.Sound == true)
                    {
                        m_objClick.Play();
                    }
                }
                else if (mPadState.ThumbSticks.Left.X >= .5 && mPreviousPadState.ThumbSticks.Left.X < .5 || mPadState.ThumbSticks.Right.X >= .5 && mPreviousPadState.ThumbSticks.Right.X < .5)
                {
                    QuitNo = 1;
                    QuitYes = 0;
                    if (MainMenu.Sound == true)
                    {
                        m_objClick.Play();
                    }
                }
                else if (mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right) || mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released)
                {
                    QuitYes = 0;
                    QuitNo = 1;
                    if (MainMenu.Sound == true)
                    {
                        m_objClick.Play();
                    }

                }
                // No, the default, closes the dialog. SkipGo stops PlaceTile, which runs later in
                // this Update, from reading the same A or Enter as a placement.
                if (mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitNo == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter) || mPadState.Buttons.A == ButtonState.Pressed && QuitNo == 1 && mPreviousPadState.Buttons.A == ButtonState.Released)
                {
                    QuitNo = 1;
                    QuitYes = 0;
                    if (MainMenu.Sound == true)
                    {
                        m_objClick.Play();
                    }
                    QuitMenuOn = 0;
                    SkipGo = 1;
                }
                else if (QuitMenuOn == 1)
                {
                    if (mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released)
                    {
                        QuitNo = 1;
                        QuitYes = 0;
                        if (MainMenu.Sound == true)
                        {
                            m_objClick.Play();
                        }
                        QuitMenuOn = 0;
                        SkipGo = 1;
                    }
                }
                // Checked after the No branch, so with Yes highlighted this press ends the game.
                if (mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitYes == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter) || mPadState.Buttons.A == ButtonState.Pressed && QuitYes == 1 && mPreviousPadState.Buttons.A == ButtonState.Released)
                {
                    
                        if (MainMenu.Sound == true)
                        {
                            m_objClick.Play();
                        }
                        Game1.nGames++;
                        
                        // SaveValues runs only when Splash.gamer is set; Update refreshes it each
                        // frame from the signed-in gamers.
                        if (Splash.gamer != null)
                        {
                            SaveValues();
                        }
                        QuitYes = 0;
                        QuitNo = 1;
                        QuitMenuOn = 0;
                        MediaPlayer.Stop();
                        ResetBoard();
                        ResetTrigger = 0;
                    
                    
                    // The in-memory high score is updated after saving; SaveValues itself writes
                    // the higher of the two scores.
                    if (CurrentScore > Game1.nHighScore)
                    {
                        Game1.nHighScore = CurrentScore;
                    }

                    // BeginMusic 0 and NewGame 1 make the next Update restart the music and, for a
                    // level above 1, replay InitLevel.
                    BeginMusic = 0;
                    CurrentScore = 0;
                    DiscardCounter = 0;
                    // Back to the starting two shapes and two colours.
                    nMaxColor = 2;
                    nMaxShapes = 2;

                    GenerateTile = 1;
                    NextTileOn = 0;
                    NewGame = 1;
                    CursorX = TileStartX;
                    CursorY = TileStartY;
                    nRow = 0;
                    nCol = 0;

                    //Achievement Vars
                    DidNotDiscard = 0;
                    DiscardCounter = 0;
                    TotalRoundDiscards = 0;
                    TotalGameDiscards = 0;
                    TotalPlacedGame = 0;
                    TotalPlacedRound = 0;
                    ClearedTotalGame = 0;
                    ClearedTotalRound = 0;
                    CurrentStreak = 0;
                    RoundStreak = 0;
                    GameStreak = 0;


                    GameOver = false;
                    StatScreenOn = 0;
                    VolumeMenuOn = 0;
                    TrophyPop = 0;
                    PicPop = 0;
                    // Returning here skips the rest of the handling, and Update returns -1 at
                    // once.
                    return -1;
                   
                }
            }
            
            return 0;
            }
        /// <summary>
        /// Dims the screen, draws the dialog, and picks the Yes and No button textures by the
        /// highlighted answer. The last branch covers any other pairing of the two flags.
        /// </summary>
        public void QuitScreen(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_objGray, new Rectangle(0, 0, 1280, 720), Color.Black);
            spriteBatch.Draw(m_objQuitTo, new Rectangle(QuitX, QuitY, m_objQuitTo.Width, m_objQuitTo.Height), Color.White);
            // Yes highlighted draws YesNeg with NoPos; No highlighted draws YesPos with NoNeg.
            if (QuitYes == 1 && QuitNo == 0)
            {
                spriteBatch.Draw(m_objYesNeg, new Rectangle(QuitX + 15, QuitY + 425, m_objYesNeg.Width, m_objYesNeg.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle(QuitX + 15 + m_objNoPos.Width + 70, QuitY + 425, m_objNoPos.Width, m_objNoPos.Height), Color.White);
                
            }
            else if (QuitYes == 0 && QuitNo == 1)
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 15, QuitY + 425, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoNeg, new Rectangle(QuitX + 15 + m_objNoNeg.Width + 70, QuitY + 425, m_objNoNeg.Width, m_objNoPos.Height), Color.White);
            }
            else
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 15, QuitY + 425, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle(QuitX + 15 + m_objNoPos.Width + 70, QuitY + 425, m_objNoPos.Width, m_objNoPos.Height), Color.White);
            }
        }

        /// <summary>
        /// Loads every sound, song, font, the video and all textures from strContentDirectory, and
        /// creates the sound instances that the rest of the class plays. It must run before Update
        /// or Draw.
        /// </summary>
        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            //Sound loading
            m_objClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Menu\\Click");
            m_objBombFuse = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\BombFuse");
            iFuse = m_objBombFuse.CreateInstance();
            // Looping lets CheckFuse keep the fuse going for as long as a bomb is the current
            // tile.
            iFuse.IsLooped = true;
            m_objBombBoom = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\BombBoom");
            iBomb = m_objBombBoom.CreateInstance();
            m_objMoveClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\CLICK");
            iMove = m_objMoveClick.CreateInstance();
            m_objNoPlacement = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\No");
            iNoPlace = m_objNoPlacement.CreateInstance();
            m_objTileClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\TileClick");
            iClick = m_objTileClick.CreateInstance();
            m_objWhoosh = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\Whoosh1");
            iWhoosh = m_objWhoosh.CreateInstance();
            m_objCleared = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\Cleared");
            iCleared = m_objCleared.CreateInstance();
            m_obj8bombs = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\8Bombs");
            i8Bombs = m_obj8bombs.CreateInstance();
            m_objBigBomb = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\BigBomb");
            iBigBomb = m_objBigBomb.CreateInstance();
            m_objBloop = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\bloop");
            iBloop = m_objBloop.CreateInstance();
            for (int x = 0; x < 4; x++)
            {
                // Asset names carry a numeric suffix from 0 to 3.
                m_objYum[x] = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\yum" + x);
                iYum[x] = m_objYum[x].CreateInstance();
            }
            for (int x = 0; x < 2; x++)
            {
                m_objOver[x] = contentManager.Load<SoundEffect>(strContentDirectory + "\\Sounds\\gameover" + x);
                iOver[x] = m_objOver[x].CreateInstance();
            }

            for (int x = 0; x < 6; x++)
            {
                m_objMusicTracks[x] = contentManager.Load<Song>(strContentDirectory + "\\Music\\Music" + x);
                // Set on every pass through the loop, so songs played through MediaPlayer repeat.
                MediaPlayer.IsRepeating = true;
            }
            m_objMusicFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\MusicFont");
            m_objPlayScreen = contentManager.Load<SpriteFont>(strContentDirectory + "\\PlayScreen");
            m_objScoreText = contentManager.Load<SpriteFont>(strContentDirectory + "\\ScoreText");
            m_objScoreFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\ScoreFont");
            m_objAccentFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\AccentFont");
            m_objStatFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\StatScreen");
            video = contentManager.Load<Video>(strContentDirectory + "\\playBack");
            player = new VideoPlayer();

            backpic = contentManager.Load<Texture2D>(strContentDirectory + "\\backpic");

            m_objLevelComplete = contentManager.Load<Texture2D>(strContentDirectory + "\\LevelComplete");
            m_objGameOver = contentManager.Load<Texture2D>(strContentDirectory + "\\GameOver");
            m_objButtonA = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonA");
            m_objButtonB = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonB");
            m_objButtonX = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonX");
            m_objButtonY = contentManager.Load<Texture2D>(strContentDirectory + "\\ButtonY");
            m_objVolumeScreen = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\VolumeBox");
            m_objTrophypop = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\TrophyPop");
            m_objPicPop = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\PicPop");
            m_objQuitTo = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\BackBox");
            m_objYesPos = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\YesPos");
            m_objYesNeg = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\YesNeg");
            m_objNoPos = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\NoPos");
            m_objNoNeg = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\NoNeg");
            m_objGray = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\Gray");
            m_objDiscardPond = contentManager.Load<Texture2D>(strContentDirectory + "\\Water");
            m_objLogoText = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\LogoText");
            m_objBackTile = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTile");
            m_objClearTile = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Clear");
            m_objNo = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTileRed");
            m_objYes = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTileGreen");
            m_objUsed = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\BackTileGold");
            m_objBar = contentManager.Load<Texture2D>(strContentDirectory + "\\SplashBar");
            m_objBug = contentManager.Load<Texture2D>(strContentDirectory + "\\bug");
            m_objVolumeBar = contentManager.Load<Texture2D>(strContentDirectory + "\\volumebar");
            m_objStatScreen = contentManager.Load<Texture2D>(strContentDirectory + "\\StatMenu");
            // Normal tiles, 21 shapes by 9 colours, loaded from Tile1-1 to Tile21-9 and stored at
            // [shape, colour] with 0-based indices.
            for (int x = 0; x < 21; x++)
            {
                for (int y = 0; y < 9; y++)
                {
                    m_objTiles[x, y] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Tile" + (x + 1) + "-" + (y + 1));
                }
            }
            // Row 21 holds the five special tiles by colour index, by asset name: 0 Bomb, 1
            // Stone2, 2 Bonus2, 3 Bonus1, 4 Bomb2.
            m_objTiles[21, 0] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Bomb");
            m_objTiles[21, 1] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Stone2");
            m_objTiles[21, 3] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Bonus1");
            m_objTiles[21, 2] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Bonus2");
            m_objTiles[21, 4] = contentManager.Load<Texture2D>(strContentDirectory + "\\Tiles\\Bomb2");
        }
        
        /// <summary>
        /// Raises Game1.nContinue to the current level if that is higher, then writes the
        /// persistent totals through Config.WriteValues using the higher of the stored high score
        /// and the current score.
        /// </summary>
        public void SaveValues()
        {
            if (CurrentLevel > Game1.nContinue)
            {
                Game1.nContinue = CurrentLevel;
            }
            if (Game1.nHighScore < CurrentScore)
            {
                Config.WriteValues("Demo Player", CurrentScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            else
            {
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }

        }
       
        /// <summary>
        /// Runs every Update and awards each of trophies 0 to 24 once, when its condition holds and
        /// its flag in Game1.nTrophy is still 0. An award sets the flag, shows the pop-up and
        /// writes all totals through Config.WriteValues. Conditions using == rely on the counter
        /// rising one at a time, so that exact value is seen on some frame; GameStreak reaching 125
        /// is an example.
        /// </summary>
        public void CheckForTrophies()
        {
            //Streak Trophies
            if (GameStreak == 125 && Game1.nTrophy[0] == 0)
            {
                // Streak trophies at 125, 250, 500 and 1000 consecutive moves without a discard.
                Game1.nTrophy[0] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
               
            }
            if (GameStreak == 250 && Game1.nTrophy[1] == 0)
            {
                Game1.nTrophy[1] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (GameStreak == 500 && Game1.nTrophy[2] == 0)
            {
                Game1.nTrophy[2] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);

            }
            if (GameStreak == 1000 && Game1.nTrophy[3] == 0)
            {
                Game1.nTrophy[3] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
                

            }
            //Totals Trophies
            if (Game1.nTotals == 400 && Game1.nTrophy[4] == 0)
            {
                // Move-count trophies read Game1.nTotals, which PlaceTileHelper and the bomb and
                // bonus paths increment.
                Game1.nTrophy[4] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (Game1.nTotals == 1000 && Game1.nTrophy[5] == 0)
            {
                Game1.nTrophy[5] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (Game1.nTotals == 5000 && Game1.nTrophy[6] == 0)
            {
                Game1.nTrophy[6] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            //AllTime Trophy
            if (Game1.nAllTimeScore >= 250000 && Game1.nTrophy[7] == 0)
            {
                // Uses >= because the all-time score jumps by varying amounts.
                Game1.nTrophy[7] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            //Level Trophies
            if (CurrentLevel == 5 && Game1.nTrophy[8] == 0)
            {
                // Level trophies fire while CurrentLevel equals 5, 10 or 15, and further down, 13.
                Game1.nTrophy[8] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (CurrentLevel == 10 && Game1.nTrophy[9] == 0)
            {
                Game1.nTrophy[9] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (CurrentLevel == 15 && Game1.nTrophy[10] == 0)
            {
                Game1.nTrophy[10] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (DidNotDiscard==1 && Game1.nTrophy[11] == 0)
            {
                // Trophies for 1, 3 and 5 levels finished without a discard.
                Game1.nTrophy[11] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            //NO Discard Levels Trophy
            if (DidNotDiscard == 3 && Game1.nTrophy[12] == 0)
            {
                Game1.nTrophy[12] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (DidNotDiscard == 5 && Game1.nTrophy[13] == 0)
            {
                Game1.nTrophy[13] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            //HighScore Trophies
            if (CurrentScore >= 25000 && Game1.nTrophy[14] == 0)
            {
                // Score trophies use >= on this game's score: 25000, 50000, 100000 and 200000.
                Game1.nTrophy[14] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (CurrentScore >= 50000  && Game1.nTrophy[15] == 0)
            {
                Game1.nTrophy[15] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (CurrentScore >= 100000 && Game1.nTrophy[16] == 0)
            {
                Game1.nTrophy[16] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);

            }
            if (CurrentScore >= 200000 && Game1.nTrophy[17] == 0)
            {
                Game1.nTrophy[17] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            // The remaining trophies need 50 discards this game, 100 or 200 placements in one
            // level, 25 or 50 games played, level 13, or 250 lines cleared this game.
            if (TotalGameDiscards == 50 && Game1.nTrophy[18] == 0)
            {
                Game1.nTrophy[18] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (TotalPlacedRound == 100 && Game1.nTrophy[19] == 0)
            {
                Game1.nTrophy[19] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (TotalPlacedRound == 200 && Game1.nTrophy[20] == 0)
            {
                Game1.nTrophy[20] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (Game1.nGames == 25 && Game1.nTrophy[21] == 0)
            {
                Game1.nTrophy[21] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (Game1.nGames == 50 && Game1.nTrophy[22] == 0)
            {
                Game1.nTrophy[22] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (CurrentLevel == 13 && Game1.nTrophy[23] == 0)
            {
                Game1.nTrophy[23] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
            }
            if (ClearedTotalGame == 250 && Game1.nTrophy[24] == 0)
            {
                Game1.nTrophy[24] = 1;
                TrophyPop = 1;
                Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);

            }
            
                // Picture reward: when nComparePics exceeds the stored count, the new count is
                // stored and both pop-ups are shown.
                if (nComparePics > Game1.nPics)
                {
                    Game1.nPics = nComparePics;
                    TrophyPop = 1;
                    PicPop = 1;
                    Config.WriteValues("Demo Player", Game1.nHighScore, Game1.nAllTimeScore, Game1.nTotals, Game1.nBombs, Game1.nGames, Game1.nContinue, Game1.nTrophy, Game1.nPics);
                }
            
        }
       
        /// <summary>
        /// Draws the trophy or picture pop-up at 130, 280; the picture one is drawn second, on top.
        /// </summary>
        public void TrophyPopUp(SpriteBatch spriteBatch)
        {
            if (TrophyPop == 1)
            {
                spriteBatch.Draw(m_objTrophypop, new Rectangle(130, 280, m_objTrophypop.Width, m_objTrophypop.Height), Color.White);
            }
            if (PicPop == 1)
            {
                spriteBatch.Draw(m_objPicPop, new Rectangle(130, 280, m_objPicPop.Width, m_objPicPop.Height), Color.White);
            }
        }
        /// <summary>
        /// Ends a lost game. With GameOver set and the statistics screen open, B counts the game,
        /// saves, resets the board and per-game state, and returns -1; otherwise it returns 0. B is
        /// tested as held, not as a new press. Update calls CheckStatScreen just before this, which
        /// reopens the screen every frame while GameOver stays true.
        /// </summary>
        public int IsGameOver(KeyboardState mCurrentKeyState,GamePadState mPadState)
        {
            if (mCurrentKeyState.IsKeyDown(Keys.B) && StatScreenOn == 1 && GameOver == true || StatScreenOn == 1 && GameOver == true && mPadState.Buttons.B == ButtonState.Pressed)
            {

                Game1.nGames++;

                if (Splash.gamer != null)
                {
                    SaveValues();
                }
                QuitYes = 0;
                QuitMenuOn = 0;
                MediaPlayer.Stop();
                ResetBoard();
                ResetTrigger = 0;


                // The high score is raised in memory after SaveValues has already written the
                // higher value.
                if (CurrentScore > Game1.nHighScore)
                {
                    Game1.nHighScore = CurrentScore;
                }

               
                CurrentScore = 0;
                DiscardCounter = 0;
                nMaxColor = 2;
                nMaxShapes = 2;
                GenerateTile = 1;
                NextTileOn = 0;
                NewGame = 1;

                //Resets for other Vars
                DiscardCounter = 0;
                TotalRoundDiscards = 0;
                TotalGameDiscards = 0;
                TotalPlacedGame = 0;
                TotalPlacedRound = 0;
                ClearedTotalGame = 0;
                ClearedTotalRound = 0;
                CurrentStreak = 0;
                RoundStreak = 0;
                GameStreak = 0;
                DidNotDiscard = 0;
                VolumeMenuOn = 0;

                CursorX = TileStartX;
                CursorY = TileStartY;
                nRow = 0;
                nCol = 0;

                TrophyPop = 0;
                PicPop = 0;
                StatScreenOn = 0;
                BeginMusic = 0;
                // Update returns this value, so -1 leaves the play screen.
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// One frame of play, in this order: pop-up and trophy-room checks, volume and music,
        /// new-game setup, the quit dialog, tile promotion, movement, placement and discard. Then
        /// come the level, line and trophy checks, the statistics screen, saving this frame's
        /// input, and the game-over test. Returns 1 for the trophy room, -1 when the game ends or
        /// is quit, otherwise 0.
        /// </summary>
        public int Update(GameTime gameTime, KeyboardState keyState, MouseState mouseState)
        {

            

            // Restarts the background video whenever it has stopped, so it loops.
            if (player.State == MediaState.Stopped)
            {
                player.Play(video);
            }
            // Refreshes the signed-in gamer for the controlling player every frame. The gamertag
            // becomes the displayed name, with a fixed fallback name when nobody is signed in.
            Splash.gamer = Gamer.SignedInGamers[Splash.controllingPlayer];
            if (Splash.gamer != null)
            {
                Splash.PlayerName = Splash.gamer.Gamertag;
            }
            else
            {
                Splash.PlayerName = "BugMan";
            }

             // Uses the EmptyBoard value left from earlier in the previous frame; an empty board
             // silences the fuse.
             if (EmptyBoard == (BoardHeight * BoardWidth * 99))
            {
                iFuse.Stop();
            }

            // Picture count from the higher of the current level and the furthest level reached
            // (Game1.nContinue), one per three levels. Level 10 gives 3, and level 24 or more
            // gives 8. Below level 3 the value is left unchanged.
            if (CurrentLevel >= 24 || Game1.nContinue>= 24)
            {
                nComparePics = 8;
                
            }
            else if (CurrentLevel >= 21 || Game1.nContinue >= 21)
            {
                nComparePics = 7;
            }
            else if (CurrentLevel >= 18 || Game1.nContinue >= 18)
            {
                nComparePics = 6;
            }
            else if (CurrentLevel >= 15 || Game1.nContinue >= 15)
            {
                nComparePics = 5;
            }
            else if (CurrentLevel >= 12 || Game1.nContinue >= 12)
            {
                nComparePics = 4;
            }
            else if (CurrentLevel >= 9 || Game1.nContinue >= 9)
            {
                nComparePics = 3;
            }
            else if (CurrentLevel >= 6 || Game1.nContinue >= 6)
            {
                nComparePics = 2;
            }
            else if (CurrentLevel >= 3 || Game1.nContinue >= 3)
            {
                nComparePics = 1;
            }

            foreach (SignedInGamer sigGamer in Gamer.SignedInGamers)
            {
                sigGamer.Presence.PresenceMode = GamerPresenceMode.FreePlay;
            }
            // Cleared each frame. GetVolume sets it when A closes the volume menu, so
            // PlaceTileHelper ignores that press.
            VolumeMenuOff = 0;
            KeyboardState mCurrentKeyState = Keyboard.GetState();
            GamePadState mPadState = GamePad.GetState(Splash.controllingPlayer);

            // Coming back from the main menu, the current pad state is treated as already seen, so
            // held buttons do not act, and the statistics screen is closed.
            if(MainMenu.StopRepeat)
            {
                mPreviousPadState = mPadState;
                MainMenu.StopRepeat = false;
                 StatScreenOn = 0;
            }
            if (TrophyRoom.StopRepeat)
            {
                mPreviousPadState = mPadState;
                TrophyRoom.StopRepeat = false;
                
            }


            // While the pop-up shows, A sets TrophyRoom.ReturnValue to 2 and returns 1 at once,
            // skipping the rest of the frame.
            if ( TrophyPop == 1 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released || TrophyPop == 1 && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A))
            {
                TrophyRoom.ReturnValue = 2;
                return 1;
            }
            // B closes the pop-up. TPop makes Discard ignore this B, so the cursor does not also
            // jump to the pond.
            if (TrophyPop == 1 && mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released || TrophyPop == 1 && mCurrentKeyState.IsKeyDown(Keys.B) && mPreviousKeyState.IsKeyUp(Keys.B))
            {
                TPop = 1;

                TrophyPop = 0;
                PicPop = 0;
            }
            // A fully pulled left trigger also goes to the trophy room at any point in play.
            if (mPadState.Triggers.Left == 1)
            {
                TrophyRoom.ReturnValue = 2;
                return 1;
            }
            VolumeMenu(mCurrentKeyState, mPadState);
            // First frame of a game: rebuild the tile range when continuing above level 1, then
            // clear the flag.
            if (NewGame == 1)
            {
                if (CurrentLevel>1)
                {
                    InitLevel(CurrentLevel);
                }
                
                NewGame = 0;
            }

            if (MainMenu.Music)
            {
                PlayMusic(mCurrentKeyState, mPadState);
            }
            GetVolume(mCurrentKeyState, mPadState);
            // Moves the floating score up 2 pixels per frame. When it reaches -100, or no score is
            // showing, the text is hidden and the offset reset.
            if (Up > -100 && ScoreOn == 1)
            {
                Up-=2;
            }
            else
            {
                ScoreOn = 0;
                Up = 0;
            }
            // Any code that sets ResetTrigger to 1 gets a fresh board on this frame.
            if (ResetTrigger == 1)
            {
                ResetBoard();
                ResetTrigger = 0;
            }
            // The quit dialog is handled before movement and placement, so an open dialog blocks
            // them and SkipGo is set before PlaceTile runs.
            int nQuitReturnValue = CheckForQuit(mCurrentKeyState, mPadState);
            if (nQuitReturnValue == -1)
            {
                return -1;
            }
            
            // Tile queue handshake: a placement, bomb or discard set GenerateTile, and NextTileOn
            // 2 means Draw has finished its last promotion. Setting 1 makes the next Draw promote
            // the preview.
            if (GenerateTile == 1 && NextTileOn == 2)
            {
                GenerateTile = 0;
                NextTileOn = 1;
            }

            // On an empty board the current tile is forced to the stone (21,1) every frame, so the
            // first tile of each level can go anywhere. Any tile Draw promotes meanwhile is
            // replaced again by the next Update until a tile is placed.
            IsBoardEmpty();
            if (EmptyBoard == BoardHeight * BoardWidth * 99)
            {
                ShapeColor[0] = 21;
                ShapeColor[1] = 1;
                CurrentTile = m_objTiles[21, 1];
            }
            // Movement, placement and discard pause while the platform guide is visible. MoveTile
            // runs first, so a placement uses the cursor position moved this frame.
            if (!Guide.IsVisible)
            {
                MoveTile(mCurrentKeyState, mPadState);

                PlaceTile(mCurrentKeyState, mPadState, gameTime);

                Discard(mCurrentKeyState, mPadState);

            }
            
            // CheckFullBoard runs before the line checks. If the move that finished the level also
            // filled a line, the board has already been reset, so no line bonus is given.
            CheckFullBoard();
            CheckFullCol();
            CheckFullRow();
            Clear();
            CheckForTrophies();
            CheckStatScreen(mCurrentKeyState, mPadState);
            // Saved after every handler, so all of them compared against the same previous frame.
            mPreviousKeyState = mCurrentKeyState;
            mPreviousPadState = mPadState;
            TPop = 0;

            
            
                    // The game-over test comes last, after CheckStatScreen has reopened the
                    // statistics screen for a lost game.
                    int nGameOverReturnValue = IsGameOver(mCurrentKeyState, mPadState);
                    
                    ReadFile.ReadSaveGame();
            

                    Splash.OldName = Splash.PlayerName;
                    // Lets PlayMusic detect a track change only on the frame the choice moved.
                    PreviousSongChoice = SongChoice;
                    return nGameOverReturnValue;
                
        } //if in game must return -1

        /// <summary>
        /// Draws the play screen back to front: background picture, video, board cells, used-cell
        /// markers, tiles, cursor tint, pond, preview, current tile at the cursor, text, discard
        /// meter, score, volume widgets, then overlays and bonus animations. It also changes game
        /// state: it rolls and promotes tiles, sets TrophyPop when the picture pop-up is up, and
        /// runs BonusTiles and sounds for active bonuses.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int w, int h, GameTime gameTime)
        {
            // Layout restarts from the board origin each frame.
            nBoardStartY = DrawY;
            nBoardStartX = DrawX;
            //draw Screen Background
            spriteBatch.Draw(backpic, new Rectangle(0, 0, w, h), Color.White);

            //Video Playback
            if (player.State != MediaState.Stopped)
            {
                // Grabs the current video frame while the player is running.
                videoTexture = player.GetTexture();
            }
            if (videoTexture != null && player.State != MediaState.Stopped)
            {
                spriteBatch.Draw(videoTexture, new Rectangle(0, 0, w, h), Color.White);
            }
            //=====================================================  
            //DRAW BACKGROUND TILES
            for (int x = 0; x < BoardHeight * BoardWidth; x++)
            {
                // Wraps after every BoardWidth cells. Cell 8 starts the second row at 135, 147,
                // and cell 9 sits at 207, 147.
                if (x % BoardWidth == 0 && x != 0)
                {
                    nBoardStartX = DrawX;
                    nBoardStartY = nBoardStartY + nHeight;
                }
                else if (x != 0)
                {
                    nBoardStartX = nBoardStartX + nHeight;
                }
                spriteBatch.Draw(m_objBackTile, new Rectangle(nBoardStartX, nBoardStartY, nWidth, nHeight), Color.White);
                // Four slots per cell, read by the marker and tile loops below.
                nCurrentTile = x * 4;
                nCoords[nCurrentTile] = nBoardStartX;
                nCoords[nCurrentTile + 1] = nBoardStartY;
                nCoords[nCurrentTile + 2] = nBoardStartX + nWidth;
                nCoords[nCurrentTile + 3] = nBoardStartY + nHeight;
            }

            //draw board marker tiles
            int draws = 0;
            // The loops run y outer and x inner, so the running counter draws equals y * 8 + x,
            // the same order in which nCoords was filled.
            for (int y = 0; y < BoardHeight; y++)
            {
                for (int x = 0; x < BoardWidth; x++)
                {
                    // The gold backing marks cells used this level, the same cells CheckFullBoard
                    // counts.
                    if (BoardData[x, y, 2] == 1)
                    {
                        spriteBatch.Draw(m_objUsed, new Rectangle(nCoords[draws * 4], nCoords[(draws * 4) + 1], nWidth, nHeight), Color.White);
                    }

                    draws++;
                }
            }

            //draw board game tiles
            draws = 0;
            for (int y = 0; y < BoardHeight; y++)
            {
                for (int x = 0; x < BoardWidth; x++)
                {
                    if (BoardData[x, y, 0] != 99 && BoardData[x, y, 1] != 99)
                    {
                        // The tile texture is picked by [shape, colour] straight from BoardData.
                        spriteBatch.Draw(m_objTiles[BoardData[x, y, 0], BoardData[x, y, 1]], new Rectangle(nCoords[draws * 4], nCoords[(draws * 4) + 1], nWidth, nHeight), Color.White);
                    }
                    
                    draws++;
                }
            }
            //draw Cursor over game board
           
            ShowGreenOrRed(spriteBatch);

           // No preview yet, as at the start of a game: roll one from the current shape and colour
           // range.
           if (NextTileOn == 0)
            {
                nRandColor = rand.Next(0,nMaxColor);
                nRandShape = rand.Next(0, nMaxShapes);
                NextTile= m_objTiles[nRandShape,nRandColor];
                NextTileOn = 1;
            }
           // Promotion: the preview becomes the current tile (ShapeColor and CurrentTile), a new
           // preview is rolled and the fuse is updated. NextTileOn 2 then waits for Update.
           if (NextTileOn == 1)
           {
               ShapeColor[0] = nRandShape;
               ShapeColor[1] = nRandColor;
               CurrentTile = NextTile;
               // rand.Next(12, 31) yields 12 to 30, so 30 comes up about once in 19 rolls and
               // gives a special tile from row 21 with one of its five variants.
               BombOrWild = rand.Next(12, 31);
               if (BombOrWild == 30)
               {
                   nRandColor = rand.Next(0, 5);
                   nRandShape = 21;
               }
               else
               {
                   nRandColor = rand.Next(0, nMaxColor);
                   nRandShape = rand.Next(0, nMaxShapes);
               }
               // ShapeColor now holds the new current tile, so the fuse follows it.
               CheckFuse();
               NextTile = m_objTiles[nRandShape, nRandColor];
               NextTileOn = 2;
           }

            spriteBatch.Draw(m_objDiscardPond, new Rectangle(PondX, PondY, PondW, PondH), Color.White);

            spriteBatch.Draw(m_objBackTile, new Rectangle(NextTileWindwsStartX - 10, NextTileWindwsStartY- 10, nWidth + 20, nHeight+20), Color.White);
            spriteBatch.Draw(NextTile, new Rectangle(NextTileWindwsStartX, NextTileWindwsStartY, nWidth, nHeight), Color.White);

            if (ZapOn == true)
            {
                Anim.DrawZap(spriteBatch, gameTime, TileStartX - 20, CursorY, CursorX, TileStartY - 20 );
            }
            // The current tile follows the cursor, including onto the pond in discard mode.
            spriteBatch.Draw(CurrentTile, new Rectangle(CursorX, CursorY, nWidth, nHeight), Color.White);

            
            // The clear overlay is drawn over the pond and any tile resting on it.
            spriteBatch.Draw(m_objClearTile, new Rectangle(PondX - 10, PondY - 10, PondW + 20, PondH + 20), Color.White);
            spriteBatch.DrawString(m_objAccentFont, "Next Tile", new Vector2(NextTileWordStartX, NextTileWordStartY), Color.Yellow);
            //draw Score
            spriteBatch.DrawString(m_objStatFont, "Level: " + CurrentLevel, new Vector2(ScoreX, ScoreY + 28), Color.White);
            spriteBatch.DrawString(m_objStatFont, "" + Splash.PlayerName, new Vector2(ScoreX, ScoreY + 56), Color.GreenYellow);
            DrawBar(spriteBatch);
            DrawScore(spriteBatch);
            if (ScoreOn == 1)
            {
                DrawScoreFloat(spriteBatch);
            }
            //Draw Volume and Music Levels
            if (MainMenu.Music)
            {
                ShowMusic(spriteBatch);
            }
            else
            {
                ShowMusicOn(spriteBatch);
            }
            if (MainMenu.Sound)
            {
                ShowSound(spriteBatch);
             }
            else
            {
                ShowSoundOn(spriteBatch);
            }
            if (VolumeMenuOn == 1)
            {
                VolumeScreen(spriteBatch);
            }
            if (StatScreenOn == 1)
            {
                StatScreen(spriteBatch);
            }
            if (QuitMenuOn == 1 && TrophyPop == 0)
            {
                QuitScreen(spriteBatch);
            }
            if (TrophyPop == 1)
            {
                TrophyPopUp(spriteBatch);
            }
            // The picture pop-up also sets TrophyPop, so Update's A and B handling and the input
            // blocks apply to it as well.
            if (PicPop == 1)
            {
                TrophyPop = 1;
                TrophyPopUp(spriteBatch);
            }
            // While the bonus is active, the eight-bomb sound is started each frame and BonusTiles
            // runs the effect for the stored cell.
            if (Bonus1Trigger == 1)
            {
                if (MainMenu.Sound == true)
                {
                    i8Bombs.Volume = SoundVolume;
                    i8Bombs.Play();
                }
                m_objBonusTiles.Bonus1(BonusRow,BonusCol, gameTime);
            }
            if (Bonus2Trigger == 1)
            {
                m_objBonusTiles.Bonus2(BonusRow, BonusCol, gameTime);
            }
            // Same pattern for the big bomb, with iBomb as its sound.
            if (BigBombTrigger == 1)
            {
                if (MainMenu.Sound == true)
                {
                    iBomb.Volume = SoundVolume;
                    iBomb.Play();
                }
                m_objBonusTiles.BigAssBomb(BonusRow, BonusCol, gameTime, BoardWidth, BoardHeight);
            }
            if (BigSmokeOn == true)
            {
                // 216-pixel smoke centred on the bombed cell: x = BigSmokeX - 108 + 36. For a
                // cursor at 279 that gives 207, spanning to 423 around the cell centre at 315.
                Anim.DrawSmoke(spriteBatch, gameTime, BigSmokeX - 216 / 2 + 36, BigSmokeY - 216 / 2 + 36, 216, 216, 80, 2);
            }
            if (SmokeOn == true)
            {
                // The small smoke sits on the bombed cell itself at 65 by 65.
                Anim.DrawSmoke(spriteBatch, gameTime, SmokeX, SmokeY, 65, 65, 80, 2);
            }
            if (TBombOn == true)
            {
                Anim.DrawTBomb(spriteBatch, gameTime, TBombX, TBombY, TBombX2, TBombY2);
            }

        }
    }
}
