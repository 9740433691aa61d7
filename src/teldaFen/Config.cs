/*
 * Saves the player's name and stats as a text file with one value per line, and reads them back
 * into static Game1 fields. The line order is: name, high score, all-time score, totals, bombs,
 * games, continue, one line per trophy, then pics. The reader must follow exactly the same order.
 * The number of trophy lines written is the length of the array passed in, and the number read is
 * Game1.nTrophy.Length, so the two must match or every later value shifts. Each number is set to 0
 * before it is parsed, so a missing or malformed line leaves 0.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO;

namespace teldaFen
{
    static class Config
    {
        /// <summary>
        /// Writes nothing unless Splash.gamer is set and Game1.saveDevice reports IsReady.
        /// </summary>
        public static void WriteValues(string strName, int nHighScore, int nAllTimeScore, int nTotals, int nBombs, int nGames, int nContinue, int[] nTrophy, int nPics)
        {

            if (Splash.gamer != null && Game1.saveDevice.IsReady)
            {
                Game1.saveDevice.SaveAsync(


                "teldaFenStorage", // Name used to identify save file.


                "SaveGame.sav", // Name of the file to save.


                delegate(Stream stream)
                {
                    // Disposing the writer at the end of the using block flushes the lines and
                    // closes the stream.
                    using (StreamWriter writer = new StreamWriter(stream))
                    {

                        writer.WriteLine(strName);
                        writer.WriteLine(Convert.ToString(nHighScore));
                        writer.WriteLine(Convert.ToString(nAllTimeScore));
                        writer.WriteLine(Convert.ToString(nTotals));
                        writer.WriteLine(Convert.ToString(nBombs));
                        writer.WriteLine(Convert.ToString(nGames));
                        writer.WriteLine(Convert.ToString(nContinue));
                        // No count line is written, so the reader has to know the trophy count in
                        // advance.
                        for (int x = 0; x < nTrophy.Length; x++)
                        {
                            writer.WriteLine(Convert.ToString(nTrophy[x]));
                        }
                        writer.WriteLine(Convert.ToString(nPics));





                    }
                }
                );


            }








        }
        /// <summary>
        /// If the file does not exist, nothing is changed and the Game1 fields keep their current
        /// values.
        /// </summary>
        public static void ReadValues()
        {

            if (Game1.saveDevice.FileExists("teldaFenStorage", "SaveGame.sav"))
            {
                Game1.saveDevice.Load("teldaFenStorage", "SaveGame.sav",

                    delegate(Stream stream)
                    {
                        using (StreamReader reader = new StreamReader(stream))
                        {
                            // The name is stored as read. ReadLine returns null at the end of the
                            // stream.
                            Game1.strName = reader.ReadLine();

                            string strValue = reader.ReadLine();
                            // Convert.ToInt32(null) returns 0. Text such as "abc" or "" throws
                            // FormatException, and a value too large for an int throws
                            // OverflowException. The empty catch swallows both, which leaves the 0
                            // set here.
                            Game1.nHighScore = 0;
                            try
                            {
                                Game1.nHighScore = Convert.ToInt32(strValue);
                            }

                            catch
                            {
                            }

                            strValue = reader.ReadLine();
                            Game1.nAllTimeScore = 0;
                            try
                            {
                                Game1.nAllTimeScore = Convert.ToInt32(strValue);
                            }

                            catch
                            {
                            }

                            strValue = reader.ReadLine();
                            Game1.nTotals = 0;
                            try
                            {
                                Game1.nTotals = Convert.ToInt32(strValue);
                            }

                            catch
                            {
                            }

                            strValue = reader.ReadLine();
                            Game1.nBombs = 0;
                            try
                            {
                                Game1.nBombs = Convert.ToInt32(strValue);
                            }

                            catch
                            {
                            }

                            strValue = reader.ReadLine();
                            Game1.nGames = 0;
                            try
                            {
                                Game1.nGames = Convert.ToInt32(strValue);
                            }

                            catch
                            {
                            }

                            strValue = reader.ReadLine();
                            Game1.nContinue = 0;
                            try
                            {
                                Game1.nContinue = Convert.ToInt32(strValue);
                            }

                            catch
                            {
                            }

                            // Trial mode replaces whatever continue value was saved with 1.
                            if (Guide.IsTrialMode)
                            {
                                Game1.nContinue = 1;
                            }

                            // The loop count comes from Game1.nTrophy.Length, not from the file.
                            for (int x = 0; x < Game1.nTrophy.Length; x++)
                            {
                                strValue = reader.ReadLine();
                                Game1.nTrophy[x] = 0;
                                try
                                {
                                    Game1.nTrophy[x] = Convert.ToInt32(strValue);
                                }

                                catch
                                {
                                }
                            }

                            // Pics is the last line. A file written with a different trophy count
                            // reads some other line here.
                            strValue = reader.ReadLine();
                            Game1.nPics = 0;
                            try
                            {
                                Game1.nPics = Convert.ToInt32(strValue);
                            }

                            catch
                            {
                            }
                        }
                    });
            }
        }



    }
}
