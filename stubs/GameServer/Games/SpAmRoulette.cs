// Stand-in game server: the American roulette tables of scenes "FunRouletteTimer" and "SpecialAmRouletteTimer" (numbers
// 0-37, 37 standing for "00"). Each room has a round clock of Seconds, started at FirstSecond by the room's first request.
// A player joining FunRouletteTimer (a request too) gets GAME_TIME {timer (the second of the round), gametime (ResultSecond), effectstime}.
// GET_TIME answers TIME {game_name, timer}. MD {MDOS: [{bettype, betpos, betamount, maxbetlimit}]} stakes the hand (a later
// MD in the same hand replaces it). At ResultSecond a number is drawn and each player who sent MD gets MR {result,
// winamount, totalbet, realchips, handid} (utf; handid "0" without bets). SpecialAmRouletteTimer's win goes to the balance
// at once; FunRouletteTimer's waits for REQ_TAKE, answered by TAKE {"game_name ", realchips, winamt, betssent, betamt,
// lastresult, handid (int)}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class SpAmRoulette : SfsGame
    {
        // The clock (the client's round is 59 s, bets sent by second 44); tests may start a room's clock near the result.
        // Rng draws the results; tests may replace it.
        public static int Seconds = 59, ResultSecond = 50, FirstSecond = 0;
        public static Random Rng = new Random();

        sealed class Table
        {
            public Server Server;
            public string Room, LastResult = "";
            public DateTime Zero;
            public Timer Timer;
            public readonly Dictionary<Client, (int type, int pos, double amount)[]> Hand = new Dictionary<Client, (int, int, double)[]>();
            // FunRouletteTimer: wins not yet taken, by player: amount, stake and id of the last hand won.
            public readonly Dictionary<string, (double win, double bet, int hand)> Wins = new Dictionary<string, (double, double, int)>();
        }

        readonly Dictionary<(Server, string), Table> tables = new Dictionary<(Server, string), Table>();
        int hands;

        public override string[] Rooms => new[] { "FunRouletteTimer", "SpecialAmRouletteTimer" };

        public override void Joined(Client c) { if (c.Room == "FunRouletteTimer") Handle(c, "GAME_TIME", null); }

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            lock (tables)
            {
                if (!tables.TryGetValue((c.Server, c.Room ?? ""), out Table t))
                {
                    if (Array.IndexOf(Rooms, c.Room) < 0) { Console.WriteLine(cmd + " from outside the tables"); return; }
                    tables[(c.Server, c.Room)] = t = new Table { Server = c.Server, Room = c.Room, Zero = DateTime.UtcNow.AddSeconds(-FirstSecond) };
                    int due = (ResultSecond - FirstSecond + Seconds) % Seconds;
                    t.Timer = new Timer(_ => Spin(t), null, (due == 0 ? Seconds : due) * 1000, Seconds * 1000);
                }
                Users users = c.Server.Users;
                SFSObject o = new SFSObject();
                switch (cmd)
                {
                    case "GET_TIME":
                        o.PutUtfString("game_name", t.Room);
                        o.PutInt("timer", (int)(DateTime.UtcNow - t.Zero).TotalSeconds % Seconds);
                        SfsLayer.SendExt(c, "TIME", o);
                        break;
                    case "GAME_TIME":
                        o.PutInt("timer", (int)(DateTime.UtcNow - t.Zero).TotalSeconds % Seconds);
                        o.PutInt("gametime", ResultSecond);
                        o.PutInt("effectstime", Seconds - ResultSecond);
                        SfsLayer.SendExt(c, "GAME_TIME", o);
                        break;
                    case "MD":
                        if (t.Hand.TryGetValue(c, out var old)) users.AddBalance(c.UserName, old.Sum(b => b.amount));
                        SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
                        var bets = Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                            .Select(b => (b.GetInt("bettype"), int.Parse(b.GetUtfString("betpos")), b.GetDouble("betamount")))
                            .Where(b => b.Item3 > 0).ToArray();
                        // Stakes the balance can't cover are not taken: the player is in the hand without bets.
                        if (bets.Sum(b => b.Item3) > users.GetBalance(c.UserName)) bets = new (int, int, double)[0];
                        users.AddBalance(c.UserName, -bets.Sum(b => b.Item3));
                        t.Hand[c] = bets;
                        break;
                    case "REQ_TAKE":
                        t.Wins.Remove(c.UserName, out var w);
                        o.PutUtfString("game_name ", t.Room);
                        o.PutDouble("realchips", users.AddBalance(c.UserName, w.win));
                        o.PutDouble("winamt", w.win);
                        o.PutUtfString("betssent", t.Hand.TryGetValue(c, out var sent) && sent.Length > 0 ? "1" : "0");
                        o.PutDouble("betamt", w.bet);
                        o.PutUtfString("lastresult", t.LastResult);
                        o.PutInt("handid", w.hand);
                        SfsLayer.SendExt(c, "TAKE", o);
                        break;
                    default: Console.WriteLine("no handler for " + cmd); break;
                }
            }
        }

        // The result of the hand, to everyone who sent bets for it; a table nobody sits at any more closes.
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
                int result = Rng.Next(38);
                t.LastResult = result.ToString();
                foreach (var (c, bets) in t.Hand)
                {
                    double bet = bets.Sum(b => b.amount), win = bets.Sum(b => Numbers(b.type, b.pos) is int[] n && n.Contains(result) ? b.amount * (n.Length == 5 ? 7 : 36 / n.Length) : 0);
                    int hand = bets.Length == 0 ? 0 : Interlocked.Increment(ref hands);
                    if (t.Room == "SpecialAmRouletteTimer") t.Server.Users.AddBalance(c.UserName, win);
                    else if (win > 0) t.Wins[c.UserName] = (t.Wins.GetValueOrDefault(c.UserName).win + win, bet, hand);
                    SFSObject o = new SFSObject();
                    o.PutUtfString("result", t.LastResult);
                    o.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
                    o.PutUtfString("totalbet", bet.ToString(CultureInfo.InvariantCulture));
                    o.PutUtfString("realchips", t.Server.Users.GetBalance(c.UserName).ToString(CultureInfo.InvariantCulture));
                    o.PutUtfString("handid", hand.ToString());
                    SfsLayer.SendExt(c, "MR", o);
                }
                t.Hand.Clear();
            }
        }

        static bool Red(int n) => n <= 10 || (n >= 19 && n <= 28) ? n % 2 == 1 : n % 2 == 0;

        // The numbers a bet covers, by the bet types and positions of the board's spots (SpAmGameLogicTimer2.getnos).
        internal static int[] Numbers(int type, int pos)
        {
            switch (type)
            {
                case 0: // 1 red, 2 black, 3 even, 4 odd, 5 1-18, 6 19-36
                    return Enumerable.Range(1, 36).Where(n => pos == 1 ? Red(n) : pos == 2 ? !Red(n) : pos == 3 ? n % 2 == 0
                        : pos == 4 ? n % 2 == 1 : pos == 5 ? n <= 18 : pos == 6 && n > 18).ToArray();
                case 1: return new[] { pos };
                case 2: // split: 1-11 and 12-22 and 23-33 join rows, 34 on join neighbours in a row
                    int a = (pos - 1) / 11 == 0 ? 3 * pos - 2 : (pos - 1) / 11 == 1 ? 3 * (pos - 11) - 1 : (pos - 1) / 11 == 2 ? 3 * (pos - 22)
                        : 3 * ((pos - 34) % 12) + 1 + (pos - 34) / 12;
                    return (pos - 1) / 11 < 3 ? new[] { a, a + 3 } : new[] { a, a + 1 };
                case 3: return new[] { 3 * pos - 2, 3 * pos - 1, 3 * pos };
                case 4:
                    int r = pos < 12 ? 3 * pos - 2 : 3 * ((pos + 1) % 12) - 1;
                    return new[] { r, r + 1, r + 3, r + 4 };
                case 5:
                    return pos switch
                    {
                        1 => new[] { 0, 37 }, 2 => new[] { 0, 1 }, 3 => new[] { 0, 2 }, 4 => new[] { 2, 37 }, 5 => new[] { 3, 37 },
                        6 => new[] { 0, 1, 2 }, 7 => new[] { 0, 37, 2 }, 8 => new[] { 2, 37, 3 }, 9 => new[] { 0, 37, 1, 2, 3 }, _ => new int[0]
                    };
                case 6: return Enumerable.Range(3 * pos - 2, 6).ToArray();
                case 7: return Enumerable.Range(12 * (pos - 1) + 1, 12).ToArray();
                case 8: return Enumerable.Range(0, 12).Select(i => 3 * i + pos).ToArray();
                default: return new int[0];
            }
        }
    }
}
