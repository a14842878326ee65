// Stand-in game server: the European neighbours roulettes of scenes "RouletteNeighboursTimer" (59 s round, result at
// second 50) and "RouletteNeighboursMiniTimer" (49 s round, result at 35). Each room plays on a round clock (RoundClock.cs).
// GET_TIME answers TIME {game_name, timer (int)}. MD {MDOS: [{bettype, betpos, betamount, maxbetlimit}]} stakes the hand
// (a later MD in the same hand replaces it); an MD from the result second on gets INVALID_BET {comment "Request Arrived At
// Invalid Time", realchips}. At the result second each player who sent MD gets PMR {result} and MR {winamount, handid
// ("0" without bets), realchips, comment ""} (all utf).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class RouletteNeighbours : SfsGame
    {
        // Rng draws the results; tests may replace it.
        public static Random Rng = new Random();
        // Per room, the round as the client counts it: the result second and the seconds after it.
        readonly Dictionary<string, RoundClock> clocks;
        int hands;

        public RouletteNeighbours()
        {
            clocks = new Dictionary<string, RoundClock>
            {
                ["RouletteNeighboursTimer"] = new RoundClock(50, 9, Play), ["RouletteNeighboursMiniTimer"] = new RoundClock(35, 14, Play)
            };
        }

        public override string[] Rooms => clocks.Keys.ToArray();

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (c.Room == null || !clocks.TryGetValue(c.Room, out RoundClock clock)) { Console.WriteLine(cmd + " from outside the tables"); return; }
            SFSObject o = new SFSObject();
            switch (cmd)
            {
                case "GET_TIME":
                    o.PutUtfString("game_name", c.Room);
                    o.PutInt("timer", clock.Second(c));
                    SfsLayer.SendExt(c, "TIME", o);
                    break;
                case "MD":
                    if (clock.Second(c) >= clock.GameTime)
                    {
                        o.PutUtfString("comment", "Request Arrived At Invalid Time");
                        o.PutUtfString("realchips", c.Server.Users.GetBalance(c.UserName).ToString(CultureInfo.InvariantCulture));
                        SfsLayer.SendExt(c, "INVALID_BET", o);
                        break;
                    }
                    clock.Stake(c, DiceTwister.Bets(p));
                    break;
                default: Console.WriteLine("no handler for " + cmd); break;
            }
        }

        // The result of the hand, to everyone who sent MD for it.
        void Play((Client c, (int type, int pos, double amount)[] bets)[] hand)
        {
            int result;
            lock (Rng) result = Rng.Next(37);
            foreach (var (c, bets) in hand)
            {
                double win = bets.Sum(b => Numbers(b.type, b.pos) is int[] n && n.Contains(result) ? b.amount * 36 / n.Length : 0);
                int id = bets.Length == 0 ? 0 : Interlocked.Increment(ref hands);
                SFSObject pmr = new SFSObject();
                pmr.PutUtfString("result", result.ToString());
                SfsLayer.SendExt(c, "PMR", pmr);
                SFSObject o = new SFSObject();
                o.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
                o.PutUtfString("handid", id.ToString());
                o.PutUtfString("realchips", c.Server.Users.AddBalance(c.UserName, win).ToString(CultureInfo.InvariantCulture));
                o.PutUtfString("comment", "");
                SfsLayer.SendExt(c, "MR", o);
            }
        }

        static bool Red(int n) => n <= 10 || (n >= 19 && n <= 28) ? n % 2 == 1 : n % 2 == 0;

        // The numbers a bet covers, by the bet types and positions of the board's spots (NERGameLogicTimer.getnos).
        static int[] Numbers(int type, int pos)
        {
            switch (type)
            {
                case 0: // 1 red, 2 black, 3 even, 4 odd, 5 1-18, 6 19-36
                    return Enumerable.Range(1, 36).Where(n => pos == 1 ? Red(n) : pos == 2 ? !Red(n) : pos == 3 ? n % 2 == 0
                        : pos == 4 ? n % 2 == 1 : pos == 5 ? n <= 18 : pos == 6 && n > 18).ToArray();
                case 1: return new[] { pos };
                case 2: // split: 1-11, 12-22 and 23-33 join rows, from 34 on neighbours in a row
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
                        1 => new[] { 0, 37 }, 2 => new[] { 0, 1 }, 3 => new[] { 0, 2 }, 5 => new[] { 3, 0 },
                        6 => new[] { 0, 1, 2 }, 8 => new[] { 2, 0, 3 }, 9 => new[] { 0, 1, 2, 3 }, _ => new int[0]
                    };
                case 6: return Enumerable.Range(3 * pos - 2, 6).ToArray();
                case 7: return Enumerable.Range(12 * (pos - 1) + 1, 12).ToArray();
                case 8: return Enumerable.Range(0, 12).Select(i => 3 * i + pos).ToArray();
                default: return new int[0];
            }
        }
    }
}
