/*
 * Exercises trophy awards, picture unlocks and the trophy room through the Rig harness. Each test
 * builds a fresh Rig, sets Game1 and Play statics, steps frames or presses keys, and checks trophy
 * flags, pop-up state, phase and room fields read with Rig.Get. As observed here, phase 1 follows
 * the menu, phase 2 is play and phase 3 is the trophy room.
 */
using Bugs;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Bugs.Tests
{
    public class TrophyTests
    {
        [Fact]
        public void Job10_ATrophyIsSavedAndPopsUpAOpensTheRoomBReturnsToPlay()
        {
            using (Rig rig = new Rig())
            {
                // Starting at 399 totals awards trophy 4 after one Enter; the next test shows that
                // 398 does not.
                Game1.nTotals = 399;
                rig.PlayGame();
                rig.Press(Keys.Enter);
                Assert.Equal(1, Game1.nTrophy[4]);
                Assert.Equal(1, Play.TrophyPop);
                string[] lines = rig.SavedLines();
                // Trophy flags start at saved line index 7, so trophy 4 is at index 11.
                Assert.Equal("1", lines[7 + 4]);
                // A on the pop-up opens the room (phase 3); B there returns to play (phase 2) and
                // clears TrophyPop.
                rig.Press(Keys.A);
                Assert.Equal(3, rig.Phase);
                rig.Press(Keys.B);
                Assert.Equal(2, rig.Phase);
                Assert.Equal(0, Play.TrophyPop);
            }
        }

        [Fact]
        public void TrophiesAwardAtTheirThresholdsAndBDismissesThePopUp()
        {
            using (Rig rig = new Rig())
            {
                Game1.nTotals = 398;
                // A game count of 25 gives trophy 21 as soon as play starts.
                Game1.nGames = 25;
                rig.PlayGame();
                Assert.Equal(1, Game1.nTrophy[21]);
                rig.Press(Keys.B);
                Assert.Equal(0, Play.TrophyPop);
                Assert.Equal(2, rig.Phase);
                // A streak of 124 plus one Enter awards trophy 0, while totals of 398 still leave
                // trophy 4 unset.
                Rig.Set(rig.Play, "CurrentStreak", 124);
                rig.Press(Keys.Enter);
                Assert.Equal(0, Game1.nTrophy[4]);
                Assert.Equal(1, Game1.nTrophy[0]);
                // A score of 25000 at level 5 sets trophies 14 and 8 and leaves 15 and 9 at 0.
                Play.CurrentScore = 25000;
                Play.CurrentLevel = 5;
                rig.Frame();
                Assert.Equal(1, Game1.nTrophy[14]);
                Assert.Equal(1, Game1.nTrophy[8]);
                Assert.Equal(0, Game1.nTrophy[15] + Game1.nTrophy[9]);
            }
        }

        [Fact]
        public void EveryThirdLevelUnlocksAPicture()
        {
            using (Rig rig = new Rig())
            {
                rig.PlayGame();
                Play.CurrentLevel = 2;
                rig.Frame();
                Assert.Equal(0, Game1.nPics);
                // One picture per third level: level 2 gives none, while level 6 gives 2 (levels 3
                // and 6) and raises PicPop.
                Play.CurrentLevel = 6;
                rig.Frame();
                Assert.Equal(2, Game1.nPics);
                Assert.Equal(1, Play.PicPop);
            }
        }

        [Fact]
        public void Job11_TrophyRoomFromTheMenuSelectsCyclesPicturesAndReturns()
        {
            using (Rig rig = new Rig())
            {
                Game1.nPics = 1;
                rig.Menu();
                // Five Downs and then A pick the trophy room from the menu.
                rig.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.A);
                Assert.Equal(3, rig.Phase);
                object room = rig.Screen("m_objTrophy");
                // From slot 1, Right and Down move to row 1, column 1 of the five-wide grid: 1*5 +
                // 1 + 1 = 7.
                rig.Press(Keys.Right, Keys.Down);
                Assert.Equal(7, Rig.Get<int>(room, "SelectNumber"));
                // With one picture unlocked, X steps nCurrentBackPic from 0 to 1 and then wraps
                // back to 0.
                rig.Press(Keys.X);
                Assert.Equal(1, Rig.Get<int>(room, "nCurrentBackPic"));
                rig.Press(Keys.X);
                Assert.Equal(0, Rig.Get<int>(room, "nCurrentBackPic"));
                rig.Press(Keys.B);
                Assert.Equal(1, rig.Phase);
            }
        }

        [Fact]
        public void TrophyRoomCursorStaysOnTheFiveByFive()
        {
            using (Rig rig = new Rig())
            {
                rig.Menu();
                // Left and Up at the first slot are held at the edge, so SelectNumber stays 1.
                rig.Press(Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.Down, Keys.A, Keys.Left, Keys.Up);
                object room = rig.Screen("m_objTrophy");
                Assert.Equal(1, Rig.Get<int>(room, "SelectNumber"));
                // Six Right and Down pairs would pass the corner, but the cursor stops at row 4,
                // column 4: 4*5 + 4 + 1 = 25.
                for (int i = 0; i < 6; i++)
                    rig.Press(Keys.Right, Keys.Down);
                Assert.Equal(25, Rig.Get<int>(room, "SelectNumber"));
                Assert.Equal(4, Rig.Get<int>(room, "nRow"));
                Assert.Equal(4, Rig.Get<int>(room, "nCol"));
            }
        }
    }
}
