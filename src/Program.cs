/*
 * Starts the game: builds the Engine, runs it, and disposes of it once Run returns.
 */
namespace OpenSea
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (Engine game = new Engine())
            {
                game.Run();
            }
        }
    }
}
