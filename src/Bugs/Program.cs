/*
 * Entry point: creates a Game1, runs its loop, then disposes it.
 */
namespace Bugs
{
    static class Program
    {
        [System.STAThread]
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
