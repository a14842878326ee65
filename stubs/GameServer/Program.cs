// Stand-in game server entry: `GameServer [port]` (default 9933) listens on 127.0.0.1 until killed.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9933;
            using (Server server = Server.Start(port))
            {
                Console.WriteLine("GameServer listening on 127.0.0.1:" + server.Port);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
