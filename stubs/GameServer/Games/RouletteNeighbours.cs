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

        // The numbers a bet covers, by the bet types and positions of the board's spots (NERGameLogicTimer.getnos): those of
        // the American table but for the bets on zero (type 5).
        static int[] Numbers(int type, int pos) => type != 5 ? SpAmRoulette.Numbers(type, pos) : pos switch
        {
            1 => new[] { 0, 37 }, 2 => new[] { 0, 1 }, 3 => new[] { 0, 2 }, 5 => new[] { 3, 0 },
            6 => new[] { 0, 1, 2 }, 8 => new[] { 2, 0, 3 }, 9 => new[] { 0, 1, 2, 3 }, _ => new int[0]
        };
    }
}
