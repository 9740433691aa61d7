/*
 * Drives the main menu through Rig: signing in from the splash, the option lines and their limits,
 * the purchase message in trial mode and the two-step quit. Menu state is read from private fields
 * by name, so renaming one of those fields in the game breaks these tests when they run, not when
 * they build.
 */
using System;
using System.Diagnostics;
using System.IO;
using Bugs;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Bugs.Tests
{
    public class MenuTests
    {
        [Fact]
        public void Job01_EnterOnTheSplashSignsInAndOpensTheMenu()
        {
            using (Rig rig = new Rig())
            {
                rig.Frame(3);
                Assert.Equal(0, rig.Phase);
                // The window's position depends on the desktop, so the with expression zeroes X
                // and Y and only the 1280x720 size is compared.
                Assert.Equal(new Rectangle(0, 0, 1280, 720), rig.Game.Window.ClientBounds with { X = 0, Y = 0 });
                rig.Menu();
                Assert.Equal(1, rig.Phase);
                // The sign-in stub names the local profile after Environment.UserName, and opening
                // the menu must give the save device its root folder, which is what IsReady
                // checks.
                Assert.Equal(Environment.UserName, Splash.PlayerName);
                Assert.True(Game1.saveDevice.IsReady);
            }
        }

        [Fact]
        public void Job02_MenuSetsDiscardsSoundAndMusicThenPlays()
        {
            using (Rig rig = new Rig())
            {
                rig.Menu();
                object menu = rig.Screen("m_objMainMenu");
                rig.Press(Keys.Down, Keys.Down, Keys.Right);
                Assert.Equal(4, Rig.Get<int>(menu, "m_nSelectedLine"));
                // A Right on the discards line raises the default of 3 to 4.
                Assert.Equal(4, Play.MaxDiscards);
                rig.Press(Keys.Down, Keys.Right, Keys.Down, Keys.Right);
                Assert.False(MainMenu.Sound);
                Assert.False(MainMenu.Music);
                // Up then Left turns the sound back on, three more Ups reach the first line, and A
                // starts a game at level 1.
                rig.Press(Keys.Up, Keys.Left, Keys.Up, Keys.Up, Keys.Up, Keys.A);
                Assert.True(MainMenu.Sound);
                Assert.Equal(2, rig.Phase);
                Assert.Equal(1, Play.CurrentLevel);
            }
        }

        [Fact]
        public void MenuKeepsLevelWithinReachedAndDiscardsWithinOneToFive()
        {
            using (Rig rig = new Rig())
            {
                Game1.nContinue = 3;
                rig.Menu();
                object menu = rig.Screen("m_objMainMenu");
                // With nContinue at 3, the level line must stay within 1 to 3: Left at 1 stays at
                // 1, and four Rights stop at 3.
                rig.Press(Keys.Down, Keys.Left);
                Assert.Equal(1, Rig.Get<int>(menu, "ContinueLevel"));
                rig.Press(Keys.Right, Keys.Right, Keys.Right, Keys.Right);
                Assert.Equal(3, Rig.Get<int>(menu, "ContinueLevel"));
                rig.Press(Keys.Down, Keys.Right, Keys.Right, Keys.Right);
                // Three Rights from 3 would give 6, so 5 is the upper limit; five Lefts from 5
                // stop at 1.
                Assert.Equal(5, Play.MaxDiscards);
                rig.Press(Keys.Left, Keys.Left, Keys.Left, Keys.Left, Keys.Left);
                Assert.Equal(1, Play.MaxDiscards);
                rig.Press(Keys.Up, Keys.A);
                Assert.Equal(2, rig.Phase);
                Assert.Equal(3, Play.CurrentLevel);
                //levels 1 and 2 done: one more shape each
                Assert.Equal(4, rig.PlayInt("nMaxShapes"));
                Assert.Equal(2, rig.PlayInt("nMaxColor"));
            }
        }

        [Fact]
        public void Job15_XInTrialShowsThePurchaseMessage()
        {
            using (Rig rig = new Rig())
            {
                rig.Menu();
                TextWriter console = Console.Out;
                StringWriter output = new StringWriter();
                Console.SetOut(output);
                // The Guide stub prints message boxes to Console.Out, so the output is captured
                // here; the finally restores it even if the press throws.
                try
                {
                    rig.Press(Keys.X);
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.Contains("Purchase Game", output.ToString());
                Assert.True(Guide.IsTrialMode);
                Assert.Equal(1, rig.Phase);
            }
        }

        [Fact]
        public void Job16_QuitNoStaysYesShowsBothFarewellScreensAndExits()
        {
            using (Rig rig = new Rig())
            {
                bool bExited = false;
                rig.Game.Exiting += (s, e) => bExited = true;
                rig.Menu();
                // Six Downs reach the quit line, A opens the prompt, and Enter on its first answer
                // keeps the menu open.
                rig.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.A, Keys.Enter);
                Assert.Equal(1, rig.Phase);
                Assert.Equal(0, Rig.Get<int>(rig.Screen("m_objMainMenu"), "QuitMenuOn"));
                rig.Press(Keys.A, Keys.Left, Keys.Enter);
                Assert.Equal(5, rig.Phase);
                object farewell = rig.Screen("m_objAdSplash");
                Stopwatch clock = Stopwatch.StartNew();
                // SplashFrame is 1 while the first farewell screen shows, and FrameWhile stops
                // after ten seconds, so the timings show that the first screen lasts over three
                // seconds and both together over seven.
                rig.FrameWhile(() => Rig.Get<int>(farewell, "SplashFrame") == 1);
                Assert.False(bExited);
                Assert.True(clock.ElapsedMilliseconds > 3000);
                rig.FrameWhile(() => !bExited);
                Assert.True(bExited);
                Assert.True(clock.ElapsedMilliseconds > 7000);
            }
        }
    }
}
