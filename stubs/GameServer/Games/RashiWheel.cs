// Stand-in game server: Rashi Wheel, scenes "RashiWheel" (RWLogic) and "RashiWheelTimer" (RWTimerLogic). The wheel has the
// 12 signs 0-11, drawn with a bonus (0 "N", 1 "2X", 2 "3X"); a stake on the drawn sign pays 11 times itself, times 1, 2
// or 3 with the bonus. MD {MDOS: [{bettype, betpos, betamount (double), maxbetlimit}]} stakes a hand; MR answers with utf
// strings: handid ("0" for a hand without stakes), comment, the result (innerwheelresult in RashiWheel, wheelresult in
// RashiWheelTimer), bonus, bonusamount (the bonus part of the win), bonuscomboamount, winamount and realchips (the
// balance after the hand). Stakes the balance can't cover are refused: RashiWheel with handid "0", RashiWheelTimer with a
// comment other than "0" (the reason). RashiWheel answers MD at once. RashiWheelTimer keeps a round clock per room of
// Seconds, started at FirstSecond by the room's first request: seconds 1 to ResultSecond are the betting time (the client
// counts its 40 s and sends MD, empty without stakes, as betting closes), and at ResultSecond everyone who sent MD gets MR
// with the room's result. GET_TIME is answered with TIME {timer: the second of the betting time, nextHandStart: ms to the
// next round, game_name: "RashiWheelTimer"}, outside the betting time as the next round opens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class RashiWheel : SfsGame
    {
        // Rng draws the sign, then the bonus; tests may replace it, and may start a room's clock near the result.
        public static int Seconds = 50, ResultSecond = 40, FirstSecond = 1;
        public static Random Rng = new Random();

        // The timer room's round on one server: its clock, the hands staked for the coming result, who waits for the time.
        sealed class Table
        {
            public DateTime Zero;
            public Timer Clock;
            public int LastRound = -1;
            public readonly Dictionary<Client, (string pos, double amount)[]> Hand = new Dictionary<Client, (string, double)[]>();
            public readonly List<Client> Waiting = new List<Client>();
        }

        readonly Dictionary<Server, Table> tables = new Dictionary<Server, Table>();
        int hands;

        public override string[] Rooms => new[] { "RashiWheel", "RashiWheelTimer" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            lock (tables)
            {
                Users users = c.Server.Users;
                var bets = cmd == "MD" ? Bets(p) : null;
                if (cmd == "MD" && bets.Sum(b => b.amount) > users.GetBalance(c.UserName))
                {
                    SFSObject no = new SFSObject();
                    no.PutUtfString("handid", "0");
                    no.PutUtfString("comment", "Insufficient balance");
                    SfsLayer.SendExt(c, "MR", no);
                    return;
                }
                if (c.Room == "RashiWheel" && cmd == "MD")
                {
                    users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
                    var (result, bonus) = Draw();
                    SfsLayer.SendExt(c, "MR", Settle(c, bets, "innerwheelresult", result, bonus));
                    return;
                }
                if (c.Room != "RashiWheelTimer" || (cmd != "MD" && cmd != "GET_TIME")) { Console.WriteLine("no handler for " + cmd + " in " + c.Room); return; }
                if (!tables.TryGetValue(c.Server, out Table t))
                {
                    Server server = c.Server;
                    tables[server] = t = new Table { Zero = DateTime.UtcNow.AddSeconds(-FirstSecond) };
                    t.Clock = new Timer(_ => Tick(server, t), null, 250, 250);
                }
                if (cmd == "GET_TIME")
                {
                    if (!t.Waiting.Contains(c)) t.Waiting.Add(c);
                    Tick(c.Server, t);
                    return;
                }
                // A second MD in the same round replaces the first.
                if (t.Hand.TryGetValue(c, out var old)) users.AddBalance(c.UserName, old.Sum(b => b.amount));
                users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
                t.Hand[c] = bets;
            }
        }

        static (string pos, double amount)[] Bets(SFSObject p)
        {
            SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
            return Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                .Select(b => (b.GetUtfString("betpos"), b.GetDouble("betamount"))).Where(b => b.Item2 > 0).ToArray();
        }

        // A sign, and a bonus: one in ten 2X, one in ten 3X.
        static (int result, int bonus) Draw()
        {
            lock (Rng)
            {
                int result = Rng.Next(12), roll = Rng.Next(10);
                return (result, roll == 8 ? 1 : roll == 9 ? 2 : 0);
            }
        }

        // Pays the hand (its stake already taken) and builds its MR.
        SFSObject Settle(Client c, (string pos, double amount)[] bets, string resultKey, int result, int bonus)
        {
            double won = bets.Where(b => b.pos == result.ToString()).Sum(b => b.amount) * 11, win = won * (bonus + 1);
            double balance = c.Server.Users.AddBalance(c.UserName, win);
            SFSObject o = new SFSObject();
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            o.PutUtfString("comment", "0");
            o.PutUtfString(resultKey, result.ToString());
            o.PutUtfString("bonus", bonus.ToString());
            o.PutUtfString("bonusamount", ((int)(win - won)).ToString());
            o.PutUtfString("bonuscomboamount", "0");
            o.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("realchips", balance.ToString(CultureInfo.InvariantCulture));
            return o;
        }

        // The room clock: the result at ResultSecond to everyone who sent MD, in the betting time the time to those who
        // asked; a table nobody sits at any more closes.
        void Tick(Server server, Table t)
        {
            lock (tables)
            {
                if (!server.Clients.Any(c => c.Room == "RashiWheelTimer"))
                {
                    t.Clock.Dispose();
                    tables.Remove(server);
                    return;
                }
                double elapsed = (DateTime.UtcNow - t.Zero).TotalSeconds;
                int round = (int)(elapsed / Seconds), second = (int)elapsed % Seconds;
                if (second >= ResultSecond && t.LastRound != round)
                {
                    t.LastRound = round;
                    var (result, bonus) = Draw();
                    foreach (var (c, bets) in t.Hand) SfsLayer.SendExt(c, "MR", Settle(c, bets, "wheelresult", result, bonus));
                    t.Hand.Clear();
                }
                if (second >= 1 && second < ResultSecond && t.Waiting.Count > 0)
                {
                    SFSObject time = new SFSObject();
                    time.PutInt("timer", second);
                    time.PutInt("nextHandStart", (Seconds - second) * 1000);
                    time.PutUtfString("game_name", "RashiWheelTimer");
                    foreach (Client c in t.Waiting) SfsLayer.SendExt(c, "TIME", time);
                    t.Waiting.Clear();
                }
            }
        }
    }
}
