/*
 * Runs the game's main menu: it loads the menu art, click sound and background video, reads
 * keyboard and controller input, moves a highlighted line through nine entries, edits settings,
 * and draws the screen. Update does the per-call housekeeping, then hands input to ScrollMenu.
 * ScrollMenu's return value tells the caller what was chosen: 0 for nothing, ContinueLevel × 10 to
 * start play, 1 for the trophy room, and -1 to quit. New presses are found by comparing each input
 * with the keyboard and pad states that Update saves at its end, so Update must run between frames
 * for a press to count once. Load must come before Update or Draw, because both use the video
 * player and the textures it creates.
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
    class MainMenu
    {
        /// <summary>
        /// Both previous states are taken when the object is built. A key or button already held at
        /// that moment is treated as old, so it does not count as a new press on the first update.
        /// </summary>
        KeyboardState mPreviousKeyState = Keyboard.GetState();
        GamePadState mPreviousPadState = GamePad.GetState(Splash.controllingPlayer);

        Video video;
        VideoPlayer player;
        /// <summary>
        /// Holds the last frame taken from the player. Draw only shows it while the player is not
        /// stopped.
        /// </summary>
        Texture2D videoTexture;

        Texture2D m_objMenuPic;

        Texture2D m_objLogoText;

        Texture2D m_objQuit;
        Texture2D m_objYesPos;
        Texture2D m_objYesNeg;
        Texture2D m_objNoPos;
        Texture2D m_objNoNeg;

        Texture2D m_objGray;

        Texture2D m_objRightArrow;
        Texture2D m_objLeftArrow;

        SoundEffect m_objClick;

        /// <summary>
        /// QuitYes and QuitNo mark which quit-dialog button is highlighted. QuitYes starts at the
        /// default 0 and QuitNo at 1, so the dialog opens with No highlighted.
        /// </summary>
        int QuitYes;
        /// <summary>
        /// 440 = 640 − 200. 640 is half of the 1280-pixel width that QuitScreen's overlay covers;
        /// this value is the dialog's left edge.
        /// </summary>
        int QuitX = 640 - 200;
        int QuitY = 60;
        int QuitNo = 1;

        /// <summary>
        /// ScrollMenu keeps this between 1 and 5. Every change is also applied as the same +1 or −1
        /// step to Play.MaxDiscards; the value is not copied across.
        /// </summary>
        int MaxDiscards = 3;
        
        /// <summary>
        /// Level chosen on the Select Level row, kept between 1 and MaxContinueLevel. Choosing Play
        /// Game or the level row returns it times ten, so level 3 gives 30.
        /// </summary>
        int ContinueLevel = 1;

        Vector2 nStartMenu = Vector2.Zero;

        public static bool StopRepeat = true;

        /// <summary>
        /// An index here equals m_nSelectedLine. Navigation skips indices 1 and 3, so "Select
        /// Level" and "Max Discards" are label rows. The cursor lands on 2 and 4, which show only
        /// the appended level or discard number.
        /// </summary>
        string[] m_MenuList = { "Play Game", "Select Level", "", "Max Discards", "", "Sound", "Music", "Trophy Room", "Quit" };

        public static bool Music = true;

        public static bool Sound = true;

        /// <summary>
        /// Set to 1 while the quit dialog is open. Up/down navigation, selection and Purchase all
        /// require it to be 0.
        /// </summary>
        public int QuitMenuOn = 0;

        static string m_On = "ON";
        static string m_slash = " / ";
        static string m_Off = "OFF";

        SpriteFont m_objMenuFont;

        /// <summary>
        /// Refreshed from Game1.nContinue on every Update, just before ScrollMenu uses it as the
        /// upper bound for ContinueLevel.
        /// </summary>
        int MaxContinueLevel;
        /// <summary>
        /// Cursor row, 0 to 8.
        /// </summary>
        int m_nSelectedLine = 0;
        /// <summary>
        /// These hold counters pace a held stick. Each call with the stick past ±0.5 adds one; on
        /// the 11th call the step happens and the counter resets, so holding repeats about every 11
        /// calls. The counters are not cleared when the stick is released, so a partial count
        /// carries over to the next hold. leftcounter and rightcounter are shared by the level and
        /// discards rows.
        /// </summary>
        int leftcounter = 0;
        int rightcounter = 0;
        int upcounter = 0;
        int downcounter = 0;

        /// <summary>
        /// Every asset path is the content directory plus a "\Menu\" subpath. The video player is
        /// created here rather than in the constructor, so Update and Draw depend on this call.
        /// </summary>
        public void Load(ContentManager contentManager, string strContentDirectory)
        {
            video = contentManager.Load<Video>(strContentDirectory + "\\Menu\\menuBack");
            player = new VideoPlayer();

            m_objMenuPic = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\MenuPic");
            m_objClick = contentManager.Load<SoundEffect>(strContentDirectory + "\\Menu\\Click");
            m_objGray = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\Gray");
            m_objLogoText = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\LogoText");
            m_objQuit = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\ExitBox");
            m_objYesPos = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\YesPos");
            m_objYesNeg = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\YesNeg");
            m_objNoPos = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\NoPos");
            m_objNoNeg = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\NoNeg");
            m_objLeftArrow = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\Left");
            m_objRightArrow = contentManager.Load<Texture2D>(strContentDirectory + "\\Menu\\Right");
            m_objMenuFont = contentManager.Load<SpriteFont>(strContentDirectory + "\\Menu\\MenuFont");
        }

        /// <summary>
        /// Does nothing and returns 0 unless Game1.ControlTrigger is 0 and the system Guide is
        /// hidden. Inside, there are four independent if-chains: left/right on rows 5, 6 and 2;
        /// left/right on row 4; down; up. A fifth chain handles selection and the quit dialog.
        /// Because they are separate chains, one call can both move the cursor and change a value.
        /// </summary>
        int ScrollMenu(KeyboardState mCurrentKeyState, GamePadState mPadState)
        {
            if (Game1.ControlTrigger == 0 && !Guide.IsVisible)
            {
                // On Sound and Music, left picks ON and right picks OFF, matching the ON / OFF
                // order drawn by DrawMainMenu. D-pad and arrow keys act on the press edge only.
                if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 5 &&
                    mPreviousPadState.DPad.Left == ButtonState.Released)
                    || ((mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 5) && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    Sound = true;
                    // Sound was just set true, so turning sound on always clicks.
                    if (Sound == true)
                        m_objClick.Play();

                }
                else if (m_nSelectedLine == 5 && mPadState.ThumbSticks.Left.X <= -0.5f &&
                   mPreviousPadState.ThumbSticks.Left.X > -0.5f ||
                   (m_nSelectedLine == 5 && mPadState.ThumbSticks.Right.X <= -0.5f &&
                   mPreviousPadState.ThumbSticks.Right.X > -0.5f))
                {
                    Sound = true;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 5 &&
                    mPreviousPadState.DPad.Right == ButtonState.Released)
                    || ((mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 5) && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    // Sound is set false before the check, so turning sound off never clicks.
                    Sound = false;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if (m_nSelectedLine == 5 && mPadState.ThumbSticks.Left.X >= 0.5f &&
                   mPreviousPadState.ThumbSticks.Left.X < 0.5f ||
                   (m_nSelectedLine == 5 && mPadState.ThumbSticks.Right.X >= 0.5f &&
                   mPreviousPadState.ThumbSticks.Right.X < 0.5f))
                {
                    Sound = false;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 6 &&
                    mPreviousPadState.DPad.Left == ButtonState.Released)
                    || ((mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 6) && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    Music = true;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if (m_nSelectedLine == 6 && mPadState.ThumbSticks.Left.X <= -0.5f &&
                   mPreviousPadState.ThumbSticks.Left.X > -0.5f ||
                   (m_nSelectedLine == 6 && mPadState.ThumbSticks.Right.X <= -0.5f &&
                   mPreviousPadState.ThumbSticks.Right.X > -0.5f))
                {
                    Music = true;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 6 &&
                   mPreviousPadState.DPad.Right == ButtonState.Released)
                   || ((mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 6) && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    Music = false;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if (m_nSelectedLine == 6 && mPadState.ThumbSticks.Left.X >= 0.5f &&
                   mPreviousPadState.ThumbSticks.Left.X < 0.5f ||
                   (m_nSelectedLine == 6 && mPadState.ThumbSticks.Right.X >= 0.5f &&
                   mPreviousPadState.ThumbSticks.Right.X < 0.5f))
                {
                    Music = false;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel &&
                    mPreviousPadState.DPad.Left == ButtonState.Released)
                    || ((mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel) && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    ContinueLevel -= 1;
                    if (Sound == true)
                        m_objClick.Play();
                }

                else if (m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel && mPadState.ThumbSticks.Left.X <= -0.5f ||
                   (m_nSelectedLine == 2 && ContinueLevel > 1 && ContinueLevel <= MaxContinueLevel && mPadState.ThumbSticks.Right.X <= -0.5f))
                {
                    leftcounter++;
                    if (leftcounter > 10)
                    {
                        ContinueLevel -= 1;
                        if (Sound == true)
                            m_objClick.Play();
                        leftcounter = 0;
                    }
                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel &&
                   mPreviousPadState.DPad.Right == ButtonState.Released)
                   || ((mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel) && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    ContinueLevel += 1;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if (m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel && mPadState.ThumbSticks.Left.X >= 0.5f ||
                   (m_nSelectedLine == 2 && ContinueLevel > 0 && ContinueLevel < MaxContinueLevel && mPadState.ThumbSticks.Right.X >= 0.5f))
                {
                    rightcounter++;
                    if (rightcounter > 10)
                    {
                        ContinueLevel += 1;
                        if (Sound == true)
                            m_objClick.Play();
                        rightcounter = 0;
                    }
                }
                // This starts a new chain, so the Max Discards row is checked even after the chain
                // above has acted. Left needs MaxDiscards > 1 and right needs < 5, which keeps the
                // value within 1..5.
                if ((mPadState.DPad.Left == ButtonState.Pressed && m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5 &&
                    mPreviousPadState.DPad.Left == ButtonState.Released)
                    || ((mCurrentKeyState.IsKeyDown(Keys.Left) && m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5) && mPreviousKeyState.IsKeyUp(Keys.Left)))
                {
                    MaxDiscards -= 1;
                    Play.MaxDiscards -= 1;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if ((m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5 && mPadState.ThumbSticks.Left.X <= -0.5f) ||
                  (m_nSelectedLine == 4 && MaxDiscards > 1 && MaxDiscards <= 5 && mPadState.ThumbSticks.Right.X <= -0.5f))
                {
                    leftcounter++;
                    if (leftcounter > 10)
                    {
                        MaxDiscards -= 1;
                        Play.MaxDiscards -= 1;
                        if (Sound == true)
                            m_objClick.Play();
                        leftcounter = 0;
                    }
                }
                else if ((mPadState.DPad.Right == ButtonState.Pressed && m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5 &&
                    mPreviousPadState.DPad.Right == ButtonState.Released)
                    || ((mCurrentKeyState.IsKeyDown(Keys.Right) && m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5) && mPreviousKeyState.IsKeyUp(Keys.Right)))
                {
                    MaxDiscards += 1;
                    Play.MaxDiscards += 1;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if ((m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5 && mPadState.ThumbSticks.Left.X >= 0.5f) ||
                  (m_nSelectedLine == 4 && MaxDiscards > 0 && MaxDiscards < 5 && mPadState.ThumbSticks.Right.X >= 0.5f))
                {
                    rightcounter++;
                    if (rightcounter > 10)
                    {
                        MaxDiscards += 1;
                        Play.MaxDiscards += 1;
                        if (Sound == true)
                            m_objClick.Play();
                        rightcounter = 0;
                    }
                }
                // Down moves only from rows 0 to 7, so the cursor stops at row 8 and does not
                // wrap. Moving from 0 lands on 1 and is pushed on to 2, and 2 goes to 3 and on to
                // 4. Each of these two-step moves plays the click twice.
                if ((mPadState.DPad.Down == ButtonState.Pressed &&
                    mPreviousPadState.DPad.Down == ButtonState.Released && QuitMenuOn == 0)
                    || (mCurrentKeyState.IsKeyDown(Keys.Down) && mPreviousKeyState.IsKeyUp(Keys.Down) && QuitMenuOn == 0))
                {
                    // The bound check and the skip below work together. Removing the skip would
                    // let the cursor rest on a blank or label row.
                    if (m_nSelectedLine >= 0 && m_nSelectedLine < 8)
                    {

                        m_nSelectedLine += 1;
                        if (Sound == true)
                            m_objClick.Play();
                    }

                    if (m_nSelectedLine == 1)
                    {
                        m_nSelectedLine = 2;
                        if (Sound == true)
                            m_objClick.Play();
                    }
                    else if (m_nSelectedLine == 3)
                    {
                        m_nSelectedLine = 4;
                        if (Sound == true)
                            m_objClick.Play();
                    }
                }
                else if ((mPadState.ThumbSticks.Left.Y <= -0.5f && QuitMenuOn == 0) ||
                    (mPadState.ThumbSticks.Right.Y <= -0.5f && QuitMenuOn == 0))
                {
                    downcounter++;
                    if (downcounter > 10)
                    {
                        if (m_nSelectedLine >= 0 && m_nSelectedLine < 8)
                        {

                            m_nSelectedLine += 1;
                            if (Sound == true)
                                m_objClick.Play();
                        }

                        if (m_nSelectedLine == 1)
                        {
                            m_nSelectedLine = 2;
                            if (Sound == true)
                                m_objClick.Play();
                        }
                        else if (m_nSelectedLine == 3)
                        {
                            m_nSelectedLine = 4;
                            if (Sound == true)
                                m_objClick.Play();
                        }
                        downcounter = 0;
                    }
                }
                // Up mirrors down. Rows 1 to 8 can move up, and landing on 3 or 1 is pushed on to
                // 2 or 0. From 4, one press reaches 2.
                if ((mPadState.DPad.Up == ButtonState.Pressed &&
                    mPreviousPadState.DPad.Up == ButtonState.Released && QuitMenuOn == 0)
                    || (mCurrentKeyState.IsKeyDown(Keys.Up) && mPreviousKeyState.IsKeyUp(Keys.Up) && QuitMenuOn == 0))
                {
                    if (m_nSelectedLine > 0 && m_nSelectedLine <= 8)
                    {
                        m_nSelectedLine -= 1;
                        if (Sound == true)
                            m_objClick.Play();
                    }

                    if (m_nSelectedLine == 1)
                    {
                        m_nSelectedLine = 0;
                        if (Sound == true)
                            m_objClick.Play();
                    }
                    else if (m_nSelectedLine == 3)
                    {
                        m_nSelectedLine = 2;
                        if (Sound == true)
                            m_objClick.Play();
                    }
                }

                else if ((mPadState.ThumbSticks.Left.Y >= 0.5f && QuitMenuOn == 0) ||
                   (mPadState.ThumbSticks.Right.Y >= 0.5f && QuitMenuOn == 0))
                {
                    upcounter++;
                    if (upcounter > 10)
                    {
                        if (m_nSelectedLine > 0 && m_nSelectedLine <= 8)
                        {
                            m_nSelectedLine -= 1;
                            if (Sound == true)
                                m_objClick.Play();
                        }

                        if (m_nSelectedLine == 1)
                        {
                            m_nSelectedLine = 0;
                            if (Sound == true)
                                m_objClick.Play();
                        }
                        else if (m_nSelectedLine == 3)
                        {
                            m_nSelectedLine = 2;
                            if (Sound == true)
                                m_objClick.Play();
                        }
                        upcounter = 0;
                    }
                }

                // Selection uses the A key on the keyboard or the pad's A button. Rows 0 and 2
                // both start play at ContinueLevel × 10.
                if ((m_nSelectedLine == 0 && QuitMenuOn == 0) && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) ||
                    (m_nSelectedLine == 0 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed &&
                    mPreviousPadState.Buttons.A == ButtonState.Released
                    ))
                {
                    return (ContinueLevel * 10);
                }
                else if ((m_nSelectedLine == 2 && QuitMenuOn == 0) && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) ||
                   (m_nSelectedLine == 2 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed &&
                   mPreviousPadState.Buttons.A == ButtonState.Released
                   ))
                {
                    return (ContinueLevel * 10);
                }
                else if ((m_nSelectedLine == 7 && QuitMenuOn == 0) && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) ||
                   (m_nSelectedLine == 7 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed &&
                   mPreviousPadState.Buttons.A == ButtonState.Released
                   ))
                {
                    // TrophyRoom.ReturnValue is set before returning 1, which the caller receives
                    // as the trophy room choice.
                    TrophyRoom.ReturnValue = -1;
                    return 1;
                }
                else if ((m_nSelectedLine == 8 && QuitMenuOn == 0) && mCurrentKeyState.IsKeyDown(Keys.A) && mPreviousKeyState.IsKeyUp(Keys.A) ||
                   (m_nSelectedLine == 8 && QuitMenuOn == 0 && mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released
                   ))
                {
                    // Opening the dialog only sets the flag. On the next call the pad's A is still
                    // pressed in the previous state, so the same press cannot also confirm.
                    QuitMenuOn = 1;
                    if (Sound == true)
                        m_objClick.Play();
                }
                else if (QuitMenuOn == 1)
                {
                    if (mPadState.DPad.Left == ButtonState.Pressed && mPreviousPadState.DPad.Left == ButtonState.Released
                        || mCurrentKeyState.IsKeyDown(Keys.Left) && mPreviousKeyState.IsKeyUp(Keys.Left))
                    {
                        QuitNo = 0;
                        QuitYes = 1;
                        if (Sound == true)
                            m_objClick.Play();
                    }
                    // Stick moves in the dialog are edge-detected. The hold counters are reset
                    // here so a stale count does not fire a step after the dialog closes.
                    if (mPadState.ThumbSticks.Left.X <= -0.5f && mPreviousPadState.ThumbSticks.Left.X > -0.5f ||
                        mPadState.ThumbSticks.Right.X <= -0.5f && mPreviousPadState.ThumbSticks.Right.X > -0.5f)
                    {
                        QuitNo = 0;
                        QuitYes = 1;
                        if (Sound == true)
                            m_objClick.Play();
                        leftcounter = 0;
                    }
                    if (mPadState.ThumbSticks.Left.X >= 0.5f && mPreviousPadState.ThumbSticks.Left.X < 0.5f ||
                        mPadState.ThumbSticks.Right.X >= 0.5f && mPreviousPadState.ThumbSticks.Right.X < 0.5f)
                    {
                        QuitYes = 0;
                        QuitNo = 1;
                        if (Sound == true)
                            m_objClick.Play();
                        rightcounter = 0;
                    }
                    if (mPadState.DPad.Right == ButtonState.Pressed && mPreviousPadState.DPad.Right == ButtonState.Released
                        || mCurrentKeyState.IsKeyDown(Keys.Right) && mPreviousKeyState.IsKeyUp(Keys.Right))
                    {
                        QuitYes = 0;
                        QuitNo = 1;
                        if (Sound == true)
                            m_objClick.Play();
                    }
                    // Confirming uses the pad's A button or the Enter key, not the A key used to
                    // open the dialog. With No highlighted, the dialog closes and No stays the
                    // default.
                    if ((mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released
                        && QuitNo == 1) || (mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitNo == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter)))
                    {
                        QuitNo = 1;
                        QuitYes = 0;
                        if (Sound == true)
                            m_objClick.Play();
                        QuitMenuOn = 0;
                    }
                    else if ((mPadState.Buttons.B == ButtonState.Pressed && mPreviousPadState.Buttons.B == ButtonState.Released
                        && QuitMenuOn == 1))
                    {
                        QuitNo = 1;
                        QuitYes = 0;
                        if (Sound == true)
                            m_objClick.Play();
                        QuitMenuOn = 0;
                    }
                    else if ((mPadState.Buttons.A == ButtonState.Pressed && mPreviousPadState.Buttons.A == ButtonState.Released
                        && QuitYes == 1) || (mCurrentKeyState.IsKeyDown(Keys.Enter) && QuitYes == 1 && mPreviousKeyState.IsKeyUp(Keys.Enter)))
                    {
                        if (Sound == true)
                            m_objClick.Play();
                        QuitMenuOn = 0;
                        return -1;
                    }
                }
            }
            // Also the result whenever input is blocked by ControlTrigger or the Guide.
            return 0;

            
        }

        /// <summary>
        /// Restarting the video whenever it reports Stopped makes the background loop. The save
        /// game is read again, Play.iFuse is stopped, and every signed-in gamer's presence is set
        /// on each call, not once.
        /// </summary>
        public int Update(GameTime gameTime, SpriteBatch spriteBatch, KeyboardState keyState, MouseState mouseState)
        {
            if (player.State == MediaState.Stopped)
            {
                player.Play(video);
            }

            ReadFile.ReadSaveGame();
            // The old name is saved before PlayerName may be replaced by the controlling player's
            // gamertag. If nobody is signed in there, the name stays as it was.
            Splash.OldName = Splash.PlayerName;
            Play.iFuse.Stop();
            foreach (SignedInGamer gamer in Gamer.SignedInGamers)
            {
                gamer.Presence.PresenceMode = GamerPresenceMode.StuckOnAHardBit;
            }
            GamePadState mPadState = GamePad.GetState(Splash.controllingPlayer);
            // SignedInGamers is indexed by the controlling player and can give null when that slot
            // has no profile. The check below relies on that.
            Splash.gamer = Gamer.SignedInGamers[Splash.controllingPlayer];

            if (Splash.gamer != null)
            {
                Splash.PlayerName = Splash.gamer.Gamertag;
            }
            StopRepeat = true;
            // Get the current keyboard state
            KeyboardState mCurrentKeyState = Keyboard.GetState();
            // Copied before ScrollMenu so the level range checks use the current unlocked count.
            MaxContinueLevel = Game1.nContinue;
            int nCheck = ScrollMenu(mCurrentKeyState, mPadState);
            // Purchase runs after ScrollMenu but before the previous states are stored, so it sees
            // the same press edges.
            if (Guide.IsTrialMode)
            {
                Purchase(mPadState);
            }
            // Update previous keyboard state.
            mPreviousKeyState = mCurrentKeyState;
            mPreviousPadState = mPadState;
            return nCheck;


        }

        /// <summary>
        /// Draws a blue-tinted gray overlay across 1280×720, then the dialog box at its own size at
        /// (440, 60). Both buttons sit at y = 60 + 425 = 485. Yes is at x = 455, and No is at 455 +
        /// button width + 70.
        /// </summary>
        void QuitScreen(SpriteBatch spriteBatch)
        {
            spriteBatch.Draw(m_objGray, new Rectangle(0, 0, 1280, 720), Color.Blue);
            spriteBatch.Draw(m_objQuit, new Rectangle(QuitX, QuitY, m_objQuit.Width, m_objQuit.Height), Color.White);
            // The "Neg" image goes on the highlighted button and "Pos" on the other. The last
            // branch, with both "Pos", is used only when QuitYes and QuitNo are not an opposite
            // pair.
            if (QuitYes == 1 && QuitNo == 0)
            {
                spriteBatch.Draw(m_objYesNeg, new Rectangle(QuitX + 15, QuitY + 425, m_objYesNeg.Width, m_objYesNeg.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle((QuitX + 15) + m_objNoPos.Width + 70, QuitY + 425, m_objNoPos.Width, m_objNoPos.Height), Color.White);
            }
            else if (QuitYes == 0 && QuitNo == 1)
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 15, QuitY + 425, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoNeg, new Rectangle((QuitX + 15) + m_objNoNeg.Width + 70, QuitY + 425, m_objNoNeg.Width, m_objNoPos.Height), Color.White);
            }
            else
            {
                spriteBatch.Draw(m_objYesPos, new Rectangle(QuitX + 15, QuitY + 425, m_objYesPos.Width, m_objYesPos.Height), Color.White);
                spriteBatch.Draw(m_objNoPos, new Rectangle((QuitX + 15) + m_objNoPos.Width + 70, QuitY + 425, m_objNoPos.Width, m_objNoPos.Height), Color.White);
            }
        }

        /// <summary>
        /// Rows start at (320, 175) and go down 50 pixels each, so row n is at y = 175 + 50n. X is
        /// reset to 320 at the end of each row, so any sideways offset inside a row does not carry
        /// over.
        /// </summary>
        void DrawMainMenu(SpriteBatch spriteBatch) 
        {
            nStartMenu.X = 320;
            nStartMenu.Y = 175;

            for (int nOut = 0; nOut < m_MenuList.Length; nOut++)
            {
                Color m_colorString = Color.Black;
                if (nOut == m_nSelectedLine)
                {
                    m_colorString = Color.White;
                }
                // Row 2, at y = 275, draws its empty label plus the level number 60 pixels to the
                // right at x = 380, between arrows at x = 320 and 420.
                if (nOut == 2)
                {
                    nStartMenu.X = nStartMenu.X + 60;
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nOut] + ContinueLevel.ToString(), nStartMenu, m_colorString);
                    nStartMenu.X = nStartMenu.X - 60;
                    spriteBatch.Draw(m_objLeftArrow, new Rectangle(320, 288, m_objLeftArrow.Width, m_objLeftArrow.Height), Color.White);
                    spriteBatch.Draw(m_objRightArrow, new Rectangle(420, 288, m_objRightArrow.Width, m_objRightArrow.Height), Color.White);
                }
                else if (nOut == 4)
                {
                    nStartMenu.X = nStartMenu.X + 60;
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nOut] + MaxDiscards.ToString(), nStartMenu, m_colorString);
                    nStartMenu.X = nStartMenu.X - 60;
                    spriteBatch.Draw(m_objLeftArrow, new Rectangle(320, 388, m_objLeftArrow.Width, m_objLeftArrow.Height), Color.White);
                    spriteBatch.Draw(m_objRightArrow, new Rectangle(420, 388, m_objRightArrow.Width, m_objRightArrow.Height), Color.White);
                }
                else if (nOut == 5)
                {
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nOut], nStartMenu, m_colorString);
                    if (Sound == true)
                    {
                        m_colorString = Color.Yellow;
                    }
                    else
                    {
                        m_colorString = Color.Black;
                    }
                    nStartMenu.X = nStartMenu.X + 150;
                    spriteBatch.DrawString(m_objMenuFont, m_On, nStartMenu, m_colorString);
                    m_colorString = Color.Black;
                    nStartMenu.X = nStartMenu.X + 75;
                    spriteBatch.DrawString(m_objMenuFont, m_slash, nStartMenu, m_colorString);
                    if (Sound == false)
                    {
                        m_colorString = Color.Yellow;
                    }
                    else
                    {
                        m_colorString = Color.Black;
                    }
                    nStartMenu.X = nStartMenu.X + 50;
                    spriteBatch.DrawString(m_objMenuFont, m_Off, nStartMenu, m_colorString);
                    nStartMenu.X = nStartMenu.X - 275;
                    m_colorString = Color.Yellow;
                }
                else if (nOut == 6)
                {
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nOut], nStartMenu, m_colorString);
                    if (Music == true)
                    {
                        m_colorString = Color.Yellow;
                    }
                    else
                    {
                        m_colorString = Color.Black;
                    }
                    nStartMenu.X = nStartMenu.X + 150;
                    spriteBatch.DrawString(m_objMenuFont, m_On, nStartMenu, m_colorString);
                    m_colorString = Color.Black;
                    nStartMenu.X = nStartMenu.X + 75;
                    spriteBatch.DrawString(m_objMenuFont, m_slash, nStartMenu, m_colorString);
                    if (Music == false)
                    {
                        m_colorString = Color.Yellow;
                    }
                    else
                    {
                        m_colorString = Color.Black;
                    }
                    nStartMenu.X = nStartMenu.X + 50;
                    spriteBatch.DrawString(m_objMenuFont, m_Off, nStartMenu, m_colorString);
                    nStartMenu.X = nStartMenu.X - 275;
                    m_colorString = Color.Yellow;
                }
                else
                {
                    spriteBatch.DrawString(m_objMenuFont, m_MenuList[nOut], nStartMenu, m_colorString);
                }


                nStartMenu.Y = nStartMenu.Y + 50;
                nStartMenu.X = 320;
            }
            // Clears Play.GameOver on every menu draw.
            Play.GameOver = false;
            
        }

        /// <summary>
        /// Only the background image and video use w and h. Everything else is placed in fixed
        /// 1280×720 coordinates.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, int w, int h)
        {
            spriteBatch.Draw(m_objMenuPic, new Rectangle(0, 0, w, h), Color.White);
            // The texture is fetched only while the video plays, and the last fetched frame is
            // kept in the field.
            if (player.State != MediaState.Stopped)
            {
                videoTexture = player.GetTexture();
            }

            if (videoTexture != null && player.State != MediaState.Stopped)
            {
                spriteBatch.Draw(videoTexture, new Rectangle(0, 0, w, h), Color.White);
            }

            spriteBatch.Draw(m_objLogoText, new Rectangle(320, 80, 316, 100), Color.White);
            DrawMainMenu(spriteBatch);

            if (Guide.IsTrialMode)
            {
                // The light-green rectangle is inset 5 pixels on each side of the green one,
                // leaving a green border around the purchase prompt.
                spriteBatch.Draw(Line.mSquare, new Rectangle(625, 220, 515, 100), Color.Green);
                spriteBatch.Draw(Line.mSquare, new Rectangle(630, 225, 505, 90), Color.LightGreen);
                spriteBatch.Draw(Play.m_objButtonX, new Rectangle(630, 227, Play.m_objButtonX.Width, Play.m_objButtonX.Height), Color.White);
                spriteBatch.DrawString(Play.m_objPlayScreen, "Purchase Full Game", new Vector2(710, 220), Color.Black);
                spriteBatch.DrawString(Play.m_objPlayScreen, "To Unlock Trophies,", new Vector2(710, 245), Color.Black);
                spriteBatch.DrawString(Play.m_objPlayScreen, "Level Select & More!", new Vector2(710, 270), Color.Black);
            }

            // Drawn last so the dialog and its overlay sit above the menu.
            if (QuitMenuOn == 1)
            {
                QuitScreen(spriteBatch);
            }
        }

        /// <summary>
        /// Completion callback for the message box opened in Purchase. It only ends the
        /// asynchronous call.
        /// </summary>
        public static void PurchaseWarning(IAsyncResult Result)
        {
            Guide.EndShowMessageBox(Result);
        }

        /// <summary>
        /// Acts on a new press of the pad's X button or the X key, and only while the quit dialog
        /// is closed. The keyboard is read again here, and compared against the previous state that
        /// Update has not yet replaced.
        /// </summary>
        public void Purchase(GamePadState mPadState)
        {
            if ((mPadState.Buttons.X == ButtonState.Pressed && mPreviousPadState.Buttons.X == ButtonState.Released
             || Keyboard.GetState().IsKeyDown(Keys.X) && mPreviousKeyState.IsKeyUp(Keys.X)) && QuitMenuOn == 0)
            {
                // The Marketplace opens only in trial mode for a signed-in controlling player
                // whose profile allows purchases. Any other case shows the message box instead.
                // Both paths skip when the Guide is already visible.
                if (Guide.IsTrialMode && Splash.gamer != null && Splash.gamer.Privileges.AllowPurchaseContent)
                {
                    if (!Guide.IsVisible)
                    {
                        Guide.ShowMarketplace(Splash.controllingPlayer);
                    }

                }
                else
                {
                    if (!Guide.IsVisible)
                    {
                        Guide.BeginShowMessageBox(Splash.controllingPlayer,
                                                  "Purchase Game",
                                                  "You Must Be Logged Into an Xbox Account with Marketplace Purchase Priveleges and Online Access To Purchase This Game. \n\n Please Try Again",
                                                  new string[] { "Ok" }, 0, MessageBoxIcon.Alert, PurchaseWarning, null);

                    }

                }
            }
        }

    }
}
