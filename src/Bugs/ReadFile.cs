namespace Bugs
{
    public static class ReadFile
    {
        //whether the save game has been read for the current player
        public static bool Read;

        //reads the save game once per player
        public static void ReadSaveGame()
        {
            if (Splash.PlayerName != Splash.OldName)
            {
                Read = false;
            }

            // A failed read leaves Read false, so the next call retries; a new player name forces
            // a reread.
            if (!Read)
            {
                try
                {
                    Config.ReadValues();
                    Read = true;
                }
                catch
                {
                }
            }
        }
    }
}
