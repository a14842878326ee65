// Stand-in game server: a game played over the socket layer. Each subclass in this assembly is made once at start
// and gets the events whose names start with its Prefix, from logged-in players.
using System.Text.Json.Nodes;

namespace GameServer
{
    public abstract class SocketGame
    {
        public abstract string Prefix { get; }
        public abstract void Handle(Client c, string en, JsonObject data);
    }
}
