/*
 * Persists the player's name and game statistics to one text save file and loads them back into
 * Game1's static fields. WriteValues queues a save that writes one value per line, and ReadValues
 * reads the same lines back in the same order, so the two methods must change together. A numeric
 * line that is missing or not an integer loads as 0 rather than failing. Trial mode forces the
 * continue value to 1 after loading.
 */
using System;
using System.IO;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace Bugs
{
    static class Config
    {
        /// <summary>
        /// Writes nothing unless a gamer is signed in and the save device is ready. Otherwise the
        /// call returns at once and the delegate writes the file later. The line order here is the
        /// file format ReadValues expects.
        /// </summary>
        public static void WriteValues(String strName, int nHighScore, int nAllTimeScore, int nTotals, int nBombs, int nGames, int nContinue, int[] nTrophy, int nPics)
        {

            if (Splash.gamer != null && Game1.saveDevice.IsReady)
            {
                Game1.saveDevice.SaveAsync(
                    "BugsStorage",
                    "SaveGame.sav",
                    delegate(System.IO.Stream stream)
                    {
                        // Disposing the writer flushes the text and closes the stream the save
                        // device handed in.
                        using (StreamWriter streamWriter = new StreamWriter(stream))
                        {
                            streamWriter.WriteLine(strName);
                            streamWriter.WriteLine(Convert.ToString(nHighScore));
                            streamWriter.WriteLine(Convert.ToString(nAllTimeScore));
                            streamWriter.WriteLine(Convert.ToString(nTotals));
                            streamWriter.WriteLine(Convert.ToString(nBombs));
                            streamWriter.WriteLine(Convert.ToString(nGames));
                            streamWriter.WriteLine(Convert.ToString(nContinue));
                            // Writes one line per trophy entry. ReadValues reads back
                            // Game1.nTrophy.Length lines, so a trophy array of another length
                            // shifts every later line, including the pics count.
                            for (int i = 0; i < nTrophy.Length; i++)
                            {
                                streamWriter.WriteLine(Convert.ToString(nTrophy[i]));
                            }
                            streamWriter.WriteLine(Convert.ToString(nPics));                            
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Does nothing when no save file exists, leaving Game1's fields as they are. Otherwise it
        /// overwrites every field it reads, and the name becomes null if the file is empty.
        /// </summary>
        public static void ReadValues()
        {

            if (Game1.saveDevice.FileExists("BugsStorage", "SaveGame.sav"))
            {
                Game1.saveDevice.Load(
                    "BugsStorage",
                    "SaveGame.sav",
                    delegate(System.IO.Stream stream)
                    {

                        using (StreamReader streamReader = new StreamReader(stream))
                        {
                            Game1.strName = streamReader.ReadLine();

                            string strValue = streamReader.ReadLine();
                            // Each field is reset to 0 before parsing, so a non-numeric line such
                            // as "abc" leaves 0 after the exception is swallowed. A missing line
                            // gives null, which Convert.ToInt32 also turns into 0.
                            Game1.nHighScore = 0;
                            try
                            {
                                Game1.nHighScore = Convert.ToInt32(strValue);
                            }
                            catch { }
                            strValue = streamReader.ReadLine();
                            Game1.nAllTimeScore = 0;
                            try
                            {
                                Game1.nAllTimeScore = Convert.ToInt32(strValue);
                            }
                            catch { }
                            strValue = streamReader.ReadLine();
                            Game1.nTotals = 0;
                            try
                            {
                                Game1.nTotals = Convert.ToInt32(strValue);
                            }
                            catch { }
                            strValue = streamReader.ReadLine();
                            Game1.nBombs = 0;
                            try
                            {
                                Game1.nBombs = Convert.ToInt32(strValue);
                            }
                            catch { }
                            strValue = streamReader.ReadLine();
                            Game1.nGames = 0;
                            try
                            {
                                Game1.nGames = Convert.ToInt32(strValue);
                            }
                            catch { }
                            strValue = streamReader.ReadLine();
                            Game1.nContinue = 0;
                            try
                            {
                                Game1.nContinue = Convert.ToInt32(strValue);
                            }
                            catch { }

                            // Applied after the saved value is read, so a trial player always gets
                            // continue set to 1 whatever the file says.
                            if (Guide.IsTrialMode)
                                Game1.nContinue = 1;

                            // Reads exactly Game1.nTrophy.Length lines, whatever the file holds;
                            // if the file ends early, the remaining entries become 0.
                            for (int i = 0; i < Game1.nTrophy.Length; i++)
                            {
                                strValue = streamReader.ReadLine();
                                Game1.nTrophy[i] = 0;
                                try
                                {
                                    Game1.nTrophy[i] = Convert.ToInt32(strValue);
                                }
                                catch { }
                            }

                            // Last value in the file; a file that ends after the trophies leaves
                            // nPics at 0.
                            strValue = streamReader.ReadLine();
                            Game1.nPics = 0;
                            try
                            {
                                Game1.nPics = Convert.ToInt32(strValue);
                            }
                            catch { }                            
                        }
                    }
                );
            }
        }
    }
}
