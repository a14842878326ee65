// Stand-in game server entry: `GameServer [port]` (default 9933) listens on 127.0.0.1 until killed.
using System;
using System.Text.Json.Nodes;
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
                // Standard input: `push USER EVENT {json data}` sends a server push (UPDATED_WALLET, OSR, USER_BLOCK).
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    string[] w = line.Split(' ', 4);
                    if (w.Length >= 3 && w[0] == "push")
                        Console.WriteLine("pushed to " + SocketLayer.Push(server, w[1], w[2], (JsonObject)JsonNode.Parse(w.Length > 3 ? w[3] : "{}")) + " connection(s)");
                }
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
