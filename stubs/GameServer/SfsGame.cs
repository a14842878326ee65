// Stand-in game server: a game played over SmartFox. Each subclass in this assembly is made once at start and gets
// the extension requests sent from (or, with no room, by a player in) one of its Rooms.
using Sfs2X.Entities.Data;

namespace GameServer
{
    public abstract class SfsGame
    {
        public abstract string[] Rooms { get; }
        public abstract void Handle(Client c, string cmd, SFSObject p);
        // A player has joined one of Rooms (a room extension's user-join event).
        public virtual void Joined(Client c) { }
    }
}
