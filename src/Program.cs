/*
 * Starts the game and disposes of it when its run loop ends.
 */
namespace LANTALORXnaAdventureBase
{
    public static class Program
    {
        static void Main()
        {
            using (AdventureGame Game = new AdventureGame())
                Game.Run();
        }
    }
}
