/*
 * Checks that game progress survives from one run to the next. The first test plays, sets a trophy
 * flag and a picture count, and quits in one Rig. It then opens a second Rig on the same folder
 * and expects those values back once the menu has loaded. The second test writes values with
 * Config.WriteValues and reads them back through ReadFile.ReadSaveGame, including how simulated
 * trial mode changes the continue level that is loaded.
 */
using System.IO;
using Bugs;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Bugs.Tests
{
    public class SaveTests
    {
        [Fact]
        public void Job12_ProgressSavedInOneRunIsLoadedAtTheNext()
        {
            // Both Rig instances share this folder, so the second run can see what the first one
            // saved; the finally block deletes it even when an assertion fails.
            string strFolder = Rig.NewFolder();
            try
            {
                using (Rig rig = new Rig(strFolder))
                {
                    rig.PlayGame();
                    Game1.nTrophy[5] = 1;
                    Game1.nPics = 2;
                    rig.Press(Keys.Enter, Keys.Q, Keys.Left, Keys.Enter);
                    Assert.Equal(1, rig.Phase);
                }
                using (Rig rig = new Rig(strFolder))
                {
                    // The high score is 0 right after the second Rig is built and 25 only after
                    // the menu frames run, so the value comes from reading the save.
                    Assert.Equal(0, Game1.nHighScore);
                    rig.Menu();
                    rig.Frame(2);
                    Assert.Equal(25, Game1.nHighScore);
                    Assert.Equal(1, Game1.nGames);
                    Assert.Equal(1, Game1.nTrophy[5]);
                    Assert.Equal(2, Game1.nPics);
                }
            }
            finally
            {
                Directory.Delete(strFolder, true);
            }
        }

        [Fact]
        public void ConfigWritesWhatReadFileReadsBackAndTrialHoldsTheLevelReached()
        {
            using (Rig rig = new Rig())
            {
                rig.Menu();
                int[] nTrophy = new int[25];
                nTrophy[3] = 1;
                Config.WriteValues("Demo Player", 700, 900, 40, 3, 7, 4, nTrophy, 1);
                Game1.nHighScore = 0;
                // Read is cleared before every ReadSaveGame call in this test.
                ReadFile.Read = false;
                ReadFile.ReadSaveGame();
                Assert.Equal(700, Game1.nHighScore);
                Assert.Equal(900, Game1.nAllTimeScore);
                Assert.Equal(40, Game1.nTotals);
                Assert.Equal(3, Game1.nBombs);
                Assert.Equal(7, Game1.nGames);
                Assert.Equal(1, Game1.nTrophy[3]);
                Assert.Equal(1, Game1.nPics);
                // With simulated trial mode on, nContinue comes back as 1 although 4 was written;
                // the next read, with trial mode off, returns the stored 4.
                Assert.Equal(1, Game1.nContinue);
                Guide.SimulateTrialMode = false;
                ReadFile.Read = false;
                ReadFile.ReadSaveGame();
                Assert.Equal(4, Game1.nContinue);
                // Down and then four Rights move the menu's continue choice up to the loaded level
                // of 4 and no further.
                rig.Press(Keys.Down, Keys.Right, Keys.Right, Keys.Right, Keys.Right);
                Assert.Equal(4, Rig.Get<int>(rig.Screen("m_objMainMenu"), "ContinueLevel"));
            }
        }
    }
}
