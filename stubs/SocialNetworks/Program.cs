// Stand-in for Facebook, LinkedIn and Twitter: see Server.cs.
using System;
using System.IO;
using System.Threading;

namespace SocialNetworks
{
    static class Program
    {
        /// <summary>SocialNetworks.exe [prefix, default http://127.0.0.1:8091/] [people file, default people.json beside the program]</summary>
        static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8091/";
            string people = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "people.json");
            Server server = new Server(prefix, people);
            server.Start();
            Console.WriteLine("social networks stand-in listening on " + prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
