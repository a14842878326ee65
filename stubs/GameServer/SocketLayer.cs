// Stand-in game server: the program's own socket protocol (messages with "en"); skeleton for the lead to fill in.
using System;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class SocketLayer
    {
        public static void Handle(Client c, JsonObject msg)
        {
            Console.WriteLine("en " + (string)msg["en"]);
        }
    }
}
