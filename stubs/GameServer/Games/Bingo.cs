// Stand-in game server: Bingo, scene "Bingo" (BingoGameLogic). Five numbers are drawn from 0..25 (0 matches no cell).
// Ticket t (0..5) is a 5x5 grid of 1..25, cell (r, c) holding 1 + ((5r + c) * M[t]) % 25; a ticket wins on its best row
// holding 3, 4 or 5 of the draw, paying 5, 20 or 100 times its stake. Every MD {MDOS: [{state}, ...]} is answered
// MR {prevstate, jackpot (stars), gameover, winamount (the win still in play, 0.0 when none), jackpotamt (the pool),
// realchips, oncorners, handid}; state 0 ({bettype 0-5, betamount} per ticket) stakes and draws, adding result1..result5,
// bonusimage, winontickets ("t:amount" joined by '), winon ("t:cell'cell'cell" per winning row, joined by `) and
// jackpotwinamount. A winning draw earns a star; at StarsForJackpot stars it also wins the pool (jackpotwinamount).
// State 1 takes the win, state 3 takes the jackpot (the win stays in play), state 2 doubles up ({bettype 11 big, 10 small}
// on a card: big above 7, small below 7, 7 loses), adding doubleupcard (suit then rank: "HQ") and jackpotwinamount 0.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public class Bingo : SfsGame
    {
        // Rng draws the numbers and cards; tests may replace it, and lower the stars a jackpot needs.
        public static Random Rng = new Random();
        public static int StarsForJackpot = 10;
        static readonly int[] M = { 1, 2, 3, 4, 6, 7 };
        static readonly double[] Pays = { 0, 0, 0, 5, 20, 100 };

        sealed class Player { public double Win, JackpotWin; public int Stars; public string Hand = "0"; }
        readonly Dictionary<Client, Player> players = new Dictionary<Client, Player>();
        double pool = 1000;
        int hands;

        public override string[] Rooms => new[] { "Bingo" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
            lock (players)
            {
                if (!players.TryGetValue(c, out Player pl)) players[c] = pl = new Player();
                SFSArray mdos = p.GetSFSArray("MDOS");
                int state = mdos.GetSFSObject(0).GetInt("state");
                var o = new SFSObject();
                var users = c.Server.Users;
                if (state == 0)
                {
                    var bets = Enumerable.Range(1, mdos.Size() - 1).Select(i => mdos.GetSFSObject(i))
                        .Select(b => (t: b.GetInt("bettype"), amount: b.GetDouble("betamount"))).ToList();
                    if (bets.Sum(b => b.amount) > users.GetBalance(c.UserName)) bets.Clear();
                    users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
                    pool += bets.Sum(b => b.amount) / 20;
                    pl.Hand = bets.Count == 0 ? "0" : Interlocked.Increment(ref hands).ToString();
                    var draw = new List<int>();
                    lock (Rng) while (draw.Count < 5) { int n = Rng.Next(26); if (!draw.Contains(n)) draw.Add(n); }
                    var wins = new double[6];
                    var winon = new List<string>();
                    foreach (var (t, amount) in bets)
                    {
                        var row = Enumerable.Range(0, 5).Select(r => Enumerable.Range(0, 5).Select(k => 1 + (5 * r + k) * M[t] % 25).Where(draw.Contains).ToArray())
                            .OrderByDescending(x => x.Length).First();
                        wins[t] += amount * Pays[row.Length];
                        if (row.Length >= 3) winon.Add(t + ":" + string.Join("'", row));
                    }
                    pl.Win = wins.Sum();
                    pl.JackpotWin = 0;
                    if (pl.Win > 0 && ++pl.Stars >= StarsForJackpot) { pl.JackpotWin = pool; pool = 1000; pl.Stars = 0; }
                    for (int i = 0; i < 5; i++) o.PutInt("result" + (i + 1), draw[i]);
                    o.PutBool("bonusimage", false);
                    o.PutUtfString("winontickets", string.Join("'", wins.Select((w, t) => t + ":" + w)));
                    o.PutUtfString("winon", string.Join("`", winon));
                    o.PutDouble("jackpotwinamount", pl.JackpotWin);
                }
                else if (state == 1) { users.AddBalance(c.UserName, pl.Win); pl.Win = 0; }
                else if (state == 3) { users.AddBalance(c.UserName, pl.JackpotWin); pl.JackpotWin = 0; }
                else if (state == 2)
                {
                    bool big = mdos.GetSFSObject(1).GetInt("bettype") == 11;
                    int rank, suit;
                    lock (Rng) { rank = Rng.Next(13) + 1; suit = Rng.Next(4); }
                    pl.Win = (big ? rank > 7 : rank < 7) ? pl.Win * 2 : 0;
                    o.PutUtfString("doubleupcard", "SHDC"[suit] + "A23456789TJQK"[rank - 1].ToString());
                    o.PutDouble("jackpotwinamount", 0);
                }
                o.PutInt("prevstate", state);
                o.PutInt("jackpot", pl.Stars);
                o.PutBool("gameover", pl.Win == 0 && pl.JackpotWin == 0);
                o.PutDouble("winamount", pl.Win);
                o.PutDouble("jackpotamt", pool);
                o.PutDouble("realchips", users.GetBalance(c.UserName));
                o.PutUtfString("oncorners", "");
                o.PutUtfString("handid", pl.Hand);
                SfsLayer.SendExt(c, "MR", o);
            }
        }
    }
}
