// Stand-in game server: the round clock of a timer room (TripleWheelTimer, DoubleChanceTimer, DiceTwisterTimer,
// SicBoTimer, RouletteNeighboursTimer, RouletteNeighboursMiniTimer). A round is GameTime seconds and EffectsTime more; a
// room's clock starts at FirstSecond (tests may start it later in the round) with its first request. Joined sends a
// joining player GAME_TIME {timer (the second of the round), gametime, effectstime (int)}. Stake takes the player's bets
// for the round (none when the balance can't cover them), a later stake in the same round replacing them; at GameTime the
// game plays the round for every player who staked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class RoundClock
    {
        public static int FirstSecond;
        public readonly int GameTime, EffectsTime;
        readonly Action<(Client c, (int type, int pos, double amount)[] bets)[]> play;

        sealed class Table
        {
            public DateTime Zero;
            public Timer Timer;
            public readonly Dictionary<Client, (int type, int pos, double amount)[]> Hand = new Dictionary<Client, (int, int, double)[]>();
        }

        readonly Dictionary<(Server, string), Table> tables = new Dictionary<(Server, string), Table>();

        public RoundClock(int gameTime, int effectsTime, Action<(Client c, (int type, int pos, double amount)[] bets)[]> play)
        {
            (GameTime, EffectsTime, this.play) = (gameTime, effectsTime, play);
        }

        // The second of the round in the player's room.
        public int Second(Client c)
        {
            lock (tables)
            {
                DateTime zero = TableOf(c).Zero;
                return (int)(DateTime.UtcNow - zero).TotalSeconds % (GameTime + EffectsTime);
            }
        }

        public void Joined(Client c)
        {
            SFSObject o = new SFSObject();
            o.PutInt("timer", Second(c));
            o.PutInt("gametime", GameTime);
            o.PutInt("effectstime", EffectsTime);
            SfsLayer.SendExt(c, "GAME_TIME", o);
        }

        public void Stake(Client c, (int type, int pos, double amount)[] bets)
        {
            Users users = c.Server.Users;
            lock (tables)
            {
                Table t = TableOf(c);
                if (t.Hand.TryGetValue(c, out var old)) users.AddBalance(c.UserName, old.Sum(b => b.amount));
                t.Hand[c] = Charge(c, bets);
            }
        }

        // Takes the bets' stakes from the balance; none are taken when it can't cover them all.
        public static (int type, int pos, double amount)[] Charge(Client c, (int type, int pos, double amount)[] bets)
        {
            if (bets.Sum(b => b.amount) > c.Server.Users.GetBalance(c.UserName)) bets = new (int, int, double)[0];
            c.Server.Users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
            return bets;
        }

        Table TableOf(Client c)
        {
            if (tables.TryGetValue((c.Server, c.Room), out Table t))
                return t;
            int round = GameTime + EffectsTime, due = ((GameTime - FirstSecond) % round + round) % round;
            string room = c.Room;
            tables[(c.Server, room)] = t = new Table { Zero = DateTime.UtcNow.AddSeconds(-FirstSecond) };
            t.Timer = new Timer(_ => Play(c.Server, room, t), null, (due == 0 ? round : due) * 1000, round * 1000);
            return t;
        }

        // The round's result, to everyone who sent bets for it; a table nobody sits at any more closes.
        void Play(Server server, string room, Table t)
        {
            (Client, (int, int, double)[])[] hand;
            lock (tables)
            {
                if (!server.Clients.Any(c => c.Room == room))
                {
                    t.Timer.Dispose();
                    tables.Remove((server, room));
                    return;
                }
                hand = t.Hand.Select(h => (h.Key, h.Value)).ToArray();
                t.Hand.Clear();
            }
            if (hand.Length > 0) play(hand);
        }
    }
}
