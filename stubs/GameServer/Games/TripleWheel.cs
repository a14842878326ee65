// Stand-in game server: Triple Wheel, scenes "TripleWheel" and "TripleWheelTimer" (TripleWheelGameLogic and
// TripleWheelTimerLogic), and the round Double Chance plays with two wheels (DoubleChance.cs). Each wheel draws a digit.
// MD {MDOS: [{bettype, betpos, betamount, maxbetlimit, tabletype}]} stakes the bets (none when the balance can't cover
// them); the draw goes back as MR {wheelresult (the digits, outer wheel first), winamount, realchips, handid} (utf; handid
// "0" for a hand without bets). Triple Wheel: tabletype 0 (Single) wins on the outer digit and returns 9 times the stake,
// 1 (Double) on the outer two digits, 90 times, 2 (Triple) on all three, 900 times.
// An untimed room answers MD at once. A timer room ("...Timer") keeps a round clock of Seconds, started at FirstSecond by
// its first request: GET_TIME is answered TIME {game_name, timer (the second)}; MD (the client sends it when betting closes,
// at second 45) stakes the hand, a later one in the same hand replacing it; at ResultSecond one draw goes to every player
// who sent MD.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public class TripleWheel : SfsGame
    {
        // The clock; tests may start a room's clock near the end of betting. Rng draws the digits; tests may replace it.
        public static int Seconds = 60, ResultSecond = 50, FirstSecond = 0;
        public static Random Rng = new Random();

        sealed class Table
        {
            public Server Server;
            public string Room;
            public DateTime Zero;
            public Timer Timer;
            public readonly Dictionary<Client, (int table, int pos, double amount)[]> Hand = new Dictionary<Client, (int, int, double)[]>();
        }

        readonly Dictionary<(Server, string), Table> tables = new Dictionary<(Server, string), Table>();
        int hands;

        public override string[] Rooms => new[] { "TripleWheel", "TripleWheelTimer" };
        protected virtual int Wheels => 3;

        // What a bet returns for each chip staked when the wheels show digits d (outer first): 0 when it loses.
        protected virtual double Multiplier(int table, int pos, int[] d) =>
            pos == d.Take(table + 1).Aggregate(0, (n, x) => n * 10 + x) ? 9 * Math.Pow(10, table) : 0;

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            lock (tables)
            {
                string room = c.Room ?? "";
                if (!room.EndsWith("Timer"))
                {
                    if (cmd == "MD") Settle(c, Stake(c, p), Draw());
                    else Console.WriteLine("no handler for " + cmd);
                    return;
                }
                if (!tables.TryGetValue((c.Server, room), out Table t))
                {
                    tables[(c.Server, room)] = t = new Table { Server = c.Server, Room = room, Zero = DateTime.UtcNow.AddSeconds(-FirstSecond) };
                    int due = ((ResultSecond - FirstSecond) % Seconds + Seconds) % Seconds;
                    t.Timer = new Timer(_ => Spin(t), null, (due == 0 ? Seconds : due) * 1000, Seconds * 1000);
                }
                switch (cmd)
                {
                    case "GET_TIME":
                        SFSObject o = new SFSObject();
                        o.PutUtfString("game_name", room);
                        o.PutInt("timer", (int)(DateTime.UtcNow - t.Zero).TotalSeconds % Seconds);
                        SfsLayer.SendExt(c, "TIME", o);
                        break;
                    case "MD":
                        if (t.Hand.TryGetValue(c, out var old)) c.Server.Users.AddBalance(c.UserName, old.Sum(b => b.amount));
                        t.Hand[c] = Stake(c, p);
                        break;
                    default: Console.WriteLine("no handler for " + cmd); break;
                }
            }
        }

        // The hand's draw, to everyone who sent bets for it; a table nobody sits at any more closes.
        void Spin(Table t)
        {
            lock (tables)
            {
                if (!t.Server.Clients.Any(c => c.Room == t.Room))
                {
                    t.Timer.Dispose();
                    tables.Remove((t.Server, t.Room));
                    return;
                }
                int[] d = Draw();
                foreach (var (c, bets) in t.Hand) Settle(c, bets, d);
                t.Hand.Clear();
            }
        }

        int[] Draw()
        {
            lock (Rng) return Enumerable.Range(0, Wheels).Select(_ => Rng.Next(10)).ToArray();
        }

        // Takes an MD's stakes from the balance. betpos is read for its digits.
        static (int table, int pos, double amount)[] Stake(Client c, SFSObject p)
        {
            SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
            var bets = Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                .Select(b => (b.GetInt("tabletype"), int.Parse(new string(b.GetUtfString("betpos").Where(char.IsDigit).ToArray())), b.GetDouble("betamount")))
                .ToArray();
            if (bets.Sum(b => b.Item3) > c.Server.Users.GetBalance(c.UserName)) bets = new (int, int, double)[0];
            c.Server.Users.AddBalance(c.UserName, -bets.Sum(b => b.Item3));
            return bets;
        }

        void Settle(Client c, (int table, int pos, double amount)[] bets, int[] d)
        {
            double win = bets.Sum(b => b.amount * Multiplier(b.table, b.pos, d));
            SFSObject o = new SFSObject();
            o.PutUtfString("wheelresult", string.Concat(d));
            o.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("realchips", c.Server.Users.AddBalance(c.UserName, win).ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            SfsLayer.SendExt(c, "MR", o);
        }
    }
}
