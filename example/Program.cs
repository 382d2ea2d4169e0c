// The start: plays the game's scenes on the engine stand-in from typed commands.
//   dotnet run --project example -- [--data DIR] [--banners URL]
using System;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = null, banners = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--data")
                {
                    data = args[i + 1];
                }
                else if (args[i] == "--banners")
                {
                    banners = args[i + 1];
                }
            }
            Host host = new Host(data, banners);
            Console.WriteLine(host.Do("show"));
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(host.Do(line));
                if (line.Trim() == "quit")
                {
                    break;
                }
            }
            host.Do("quit");
            return 0;
        }
    }
}
