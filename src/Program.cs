using System;
namespace PongSilversprite
{
    static class Program
    {
        /// <summary>
        /// The start: creates the game and runs it, the part that Silverlight played.
        /// </summary>
        [STAThread]
        static void Main()
        {
            new Game1().Run();
        }
    }
}
