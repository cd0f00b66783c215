// Host stand-in (not Android): the app's start. Typed touches on stdin, one a line; the screen on stdout.
namespace AndroidHost
{
    using System;

    public static class Program
    {
        public static void Main(string[] args)
        {
            using (var host = new Host(args))
            {
                Console.WriteLine(host.Screen());
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    Console.WriteLine(host.Run(line));
                    if (host.Quit)
                    {
                        break;
                    }
                }
            }
        }
    }
}
