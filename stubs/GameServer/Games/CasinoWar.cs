// Stand-in game server: Casino War of scene "CasinoWar" (CasinoWarController). Joining the room sends betdetails
// {maxbet, minbet} (utf). MD {md: utf "action,bets"}: "0,0`main" or "0,0`main-1`tie" deals one card each (the stakes come
// off the balance); "4,main" goes to war after a tie (a second stake as large as the main bet), "3,main" folds (half
// the main bet back). Each is answered by MR {playerCards, dealerCards, handid, gameOver, tiewin, winamount, realchips}
// (utf; cards by rank and suit, e.g. "10H"; gameOver "0" while a tie waits for war or fold; amounts as "0.0", wins
// including the stake: a higher card pays 1:1, a war won pays the raise 1:1 and returns the main bet, a tie bet 10:1;
// winamount is the whole hand's win, tiewin the tie bet's part of it).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class CasinoWar : SfsGame
    {
        public static int MaxBet = 10000, MinBet = 10;
        // Draws the cards (index into Deck); tests may replace it.
        public static Random Rng = new Random();
        static readonly string[] Ranks = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };
        static readonly string[] Deck = (from s in "SHDC" from r in Ranks select r + s).ToArray();

        // The main bet and cards of a hand tied at the deal, waiting for war or fold, by player.
        readonly Dictionary<Client, (double main, string player, string dealer)> tied = new Dictionary<Client, (double, string, string)>();
        int hands;

        public override string[] Rooms => new[] { "CasinoWar" };

        // Sent a moment after the join: the client listens from its Start, which in Unity runs before the frame's
        // network events are processed (the stand-in engine raises them first).
        public override void Joined(Client c)
        {
            SFSObject o = new SFSObject();
            o.PutUtfString("maxbet", MaxBet.ToString());
            o.PutUtfString("minbet", MinBet.ToString());
            Timer t = null;
            t = new Timer(_ => { SfsLayer.SendExt(c, "betdetails", o); t.Dispose(); }, null, 500, Timeout.Infinite);
        }

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
            string md = p.GetUtfString("md") ?? "";
            Users users = c.Server.Users;
            lock (tied)
            {
                string[] parts = md.Split(',');
                double main = 0, tie = 0;
                if (parts.Length != 2) { Console.WriteLine("bad md " + md); return; }
                if (parts[0] == "0")
                {
                    foreach (string bet in parts[1].Split('-'))
                    {
                        string[] kv = bet.Split('`');
                        double amount = kv.Length == 2 && double.TryParse(kv[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double a) ? a : -1;
                        if (kv[0] == "0") main = amount; else if (kv[0] == "1") tie = amount; else main = -1;
                    }
                    if (tied.ContainsKey(c) || main < MinBet || tie < 0 || main + tie > MaxBet || tie > 1000 || main + tie > users.GetBalance(c.UserName))
                    { Console.WriteLine("refused md " + md); return; }
                    users.AddBalance(c.UserName, -main - tie);
                    Deal(c, main, tie, false);
                }
                else if ((parts[0] == "4" || parts[0] == "3") && tied.Remove(c, out var hand))
                {
                    main = hand.main;
                    if (parts[0] == "4")
                    {
                        users.AddBalance(c.UserName, -main);
                        Deal(c, main, 0, true);
                    }
                    else Result(c, hand.player, hand.dealer, "1", 0, main / 2);
                }
                else Console.WriteLine("refused md " + md);
            }
        }

        // One card each; the higher rank wins, a tie at the deal waits for war or fold, a tie in war is the player's.
        void Deal(Client c, double main, double tie, bool war)
        {
            string player = Deck[Rng.Next(52)], dealer = Deck[Rng.Next(52)];
            int pr = Array.IndexOf(Ranks, player[..^1]), dr = Array.IndexOf(Ranks, dealer[..^1]);
            double tieWin = pr == dr ? tie * 11 : 0;
            if (pr == dr && !war) { tied[c] = (main, player, dealer); Result(c, player, dealer, "0", tieWin, 0); }
            else Result(c, player, dealer, "1", tieWin, war ? (pr >= dr ? 3 * main : 0) : (pr > dr ? 2 * main : 0));
        }

        void Result(Client c, string player, string dealer, string gameOver, double tieWin, double win)
        {
            double balance = c.Server.Users.AddBalance(c.UserName, tieWin + win);
            SFSObject o = new SFSObject();
            o.PutUtfString("playerCards", player);
            o.PutUtfString("dealerCards", dealer);
            o.PutUtfString("handid", Interlocked.Increment(ref hands).ToString());
            o.PutUtfString("gameOver", gameOver);
            o.PutUtfString("tiewin", tieWin.ToString("0.0", CultureInfo.InvariantCulture));
            o.PutUtfString("winamount", (tieWin + win).ToString("0.0", CultureInfo.InvariantCulture));
            o.PutUtfString("realchips", balance.ToString("0.0", CultureInfo.InvariantCulture));
            SfsLayer.SendExt(c, "MR", o);
        }
    }
}
