// Stand-in game server: Card Roulette, scenes "CardRoulette" (JQKLogic) and "CardRouletteTimer" (JQKTimerLogic). The wheel
// has 13 positions: 0-11 the cards (Club, Spade, Heart, Diamond, each J, Q, K) and 12 the Joker, drawn with a bonus (0 "N",
// 1 "2X", 2 "3X"). A bet on the drawn position pays 11 times its stake, times 1, 2 or 3 with the bonus.
// MD {MDOS: [{bettype, betpos, betamount, maxbetlimit}]} stakes a hand; MR answers it with utf strings: handid ("0" when
// refused, the reason in comment), comment, the result (innerwheelresult in CardRoulette, result in CardRouletteTimer),
// bonus, bonusamount (the bonus part of the win), bonuscomboamount, winamount and realchips (the balance after the hand).
// CardRoulette answers MD at once. CardRouletteTimer runs a round clock per room of Seconds, started at FirstSecond by the
// room's first request: seconds 1 to ResultSecond are the betting time (the client counts its 40 s), the client sends
// MD (empty without bets) as betting closes, and at ResultSecond every player who sent MD gets MR with the room's result.
// GET_TIME answers TIME {timer: the second of the betting time, nextHandStart: ms to the next round}; asked outside the
// betting time, it is answered as the next round opens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class CardRoulette : SfsGame
    {
        // Rng draws the results and bonuses; tests may replace it, and may start a room's clock near the result.
        public static int Seconds = 50, ResultSecond = 40, FirstSecond = 1;
        public static Random Rng = new Random();

        sealed class Table
        {
            public Server Server;
            public string Room;
            public DateTime Zero;
            public Timer Result, Open;
            public readonly Dictionary<Client, (string pos, double amount)[]> Hand = new Dictionary<Client, (string, double)[]>();
            public readonly List<Client> Waiting = new List<Client>();
        }

        readonly Dictionary<(Server, string), Table> tables = new Dictionary<(Server, string), Table>();
        int hands;

        public override string[] Rooms => new[] { "CardRoulette", "CardRouletteTimer" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            lock (tables)
            {
                Users users = c.Server.Users;
                if (c.Room == "CardRoulette")
                {
                    if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
                    var bets = Bets(p);
                    double stake = bets.Sum(b => b.amount);
                    if (bets.Length == 0 || stake > users.GetBalance(c.UserName))
                    {
                        SFSObject no = new SFSObject();
                        no.PutUtfString("handid", "0");
                        no.PutUtfString("comment", bets.Length == 0 ? "No bets" : "Insufficient balance");
                        SfsLayer.SendExt(c, "MR", no);
                        return;
                    }
                    users.AddBalance(c.UserName, -stake);
                    int result = Rng.Next(13), bonus = Bonus();
                    SfsLayer.SendExt(c, "MR", Settle(c, bets, result, bonus, "innerwheelresult"));
                    return;
                }
                if (!tables.TryGetValue((c.Server, c.Room ?? ""), out Table t))
                {
                    if (c.Room != "CardRouletteTimer") { Console.WriteLine(cmd + " from outside the tables"); return; }
                    tables[(c.Server, c.Room)] = t = new Table { Server = c.Server, Room = c.Room, Zero = DateTime.UtcNow.AddSeconds(-FirstSecond) };
                    int due = (ResultSecond - FirstSecond + Seconds) % Seconds;
                    t.Result = new Timer(_ => Spin(t), null, (due == 0 ? Seconds : due) * 1000, Seconds * 1000);
                    // Waiting players are answered a little into the next round's first second.
                    t.Open = new Timer(_ => Open(t), null, ((1 - FirstSecond + Seconds) % Seconds) * 1000 + 200, Seconds * 1000);
                }
                switch (cmd)
                {
                    case "GET_TIME":
                        int second = (int)(DateTime.UtcNow - t.Zero).TotalSeconds % Seconds;
                        if (second >= 1 && second < ResultSecond) SfsLayer.SendExt(c, "TIME", Time(second));
                        else if (!t.Waiting.Contains(c)) t.Waiting.Add(c);
                        break;
                    case "MD":
                        // A second MD in the same hand replaces the first.
                        if (t.Hand.TryGetValue(c, out var old)) users.AddBalance(c.UserName, old.Sum(b => b.amount));
                        var bets = Bets(p);
                        // Stakes the balance can't cover are not taken: the player is in the hand without bets.
                        if (bets.Sum(b => b.amount) > users.GetBalance(c.UserName)) bets = new (string, double)[0];
                        users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
                        t.Hand[c] = bets;
                        break;
                    default: Console.WriteLine("no handler for " + cmd); break;
                }
            }
        }

        static (string pos, double amount)[] Bets(SFSObject p)
        {
            SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
            return Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                .Select(b => (b.GetUtfString("betpos"), b.GetDouble("betamount"))).Where(b => b.Item2 > 0).ToArray();
        }

        static int Bonus()
        {
            int roll = Rng.Next(10);
            return roll == 8 ? 1 : roll == 9 ? 2 : 0;
        }

        static SFSObject Time(int second)
        {
            SFSObject o = new SFSObject();
            o.PutInt("timer", second);
            o.PutInt("nextHandStart", (Seconds - second) * 1000);
            return o;
        }

        // Pays the hand (its stake already taken) and builds its MR.
        SFSObject Settle(Client c, (string pos, double amount)[] bets, int result, int bonus, string resultKey)
        {
            double won = bets.Where(b => b.pos == result.ToString()).Sum(b => b.amount) * 11, win = won * (bonus + 1);
            double balance = c.Server.Users.AddBalance(c.UserName, win);
            SFSObject o = new SFSObject();
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            o.PutUtfString("comment", "");
            o.PutUtfString(resultKey, result.ToString());
            o.PutUtfString("bonus", bonus.ToString());
            o.PutUtfString("bonusamount", ((int)(win - won)).ToString());
            o.PutUtfString("bonuscomboamount", "0");
            o.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("realchips", balance.ToString(CultureInfo.InvariantCulture));
            return o;
        }

        // The round's result, to everyone who sent MD for it; a table nobody sits at any more closes.
        void Spin(Table t)
        {
            lock (tables)
            {
                if (!t.Server.Clients.Any(c => c.Room == t.Room))
                {
                    t.Result.Dispose();
                    t.Open.Dispose();
                    tables.Remove((t.Server, t.Room));
                    return;
                }
                int result = Rng.Next(13), bonus = Bonus();
                foreach (var (c, bets) in t.Hand) SfsLayer.SendExt(c, "MR", Settle(c, bets, result, bonus, "result"));
                t.Hand.Clear();
            }
        }

        void Open(Table t)
        {
            lock (tables)
            {
                foreach (Client c in t.Waiting) SfsLayer.SendExt(c, "TIME", Time(1));
                t.Waiting.Clear();
            }
        }
    }
}
