using System;

namespace Example
{
    public static class Program
    {
        /// <summary>Starts at the scene named by the first argument (default SceneMenu1) and reads commands from standard input.</summary>
        public static void Main(string[] args)
        {
            Host.Start(args.Length > 0 ? string.Join(" ", args) : "SceneMenu1");
            Host.Run(Console.In);
        }
    }
}
