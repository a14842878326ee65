// Stand-in game server: the three-card slot of scene "ThreeReelSlots". PAYOUTDETAILS_REQ answers PAYOUTDETAILS with the
// payout of each hand (int, x the stake): "Trio-AAA", "Trio-KtoJ-Same", "Trio-Tto2-Same", "Trio-KtoJ-Any", "Trio-Tto2-Any",
// RoyalFlush, StrtFlush, Strt, Color, Pair. MD {MDOS: {totalbet (double)}} takes the stake and deals three random cards
// (suit C/D/H/S + rank 2-9/T/J/Q/K/A); the reply is MR {slots (the cards joined by '`'), handid, highlight (the winning
// cards: "0-1-2", or a pair's "0-1"/"1-2"/"0-2"; "" for a loss) (utf), winamt (double, stake x payout)}.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class ThreeReelSlots : SfsGame
    {
        public static readonly (string name, int pays)[] Payouts =
        {
            ("Trio-AAA", 100), ("Trio-KtoJ-Same", 80), ("Trio-Tto2-Same", 60), ("Trio-KtoJ-Any", 40), ("Trio-Tto2-Any", 30),
            ("RoyalFlush", 50), ("StrtFlush", 25), ("Strt", 6), ("Color", 4), ("Pair", 2)
        };
        const string Ranks = "23456789TJQKA", Suits = "CDHS";
        // Tests may replace Rng, which draws the three cards (0-51: suit = n / 13, rank = n % 13).
        public static Random Rng = new Random();
        int hands;

        public override string[] Rooms => new[] { "ThreeReelSlots" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            SFSObject o = new SFSObject();
            if (cmd == "PAYOUTDETAILS_REQ")
            {
                foreach (var (name, pays) in Payouts) o.PutInt(name, pays);
                SfsLayer.SendExt(c, "PAYOUTDETAILS", o);
                return;
            }
            if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
            Users users = c.Server.Users;
            double stake = p.GetSFSObject("MDOS")?.GetDouble("totalbet") ?? 0;
            if (stake <= 0 || stake > users.GetBalance(c.UserName)) stake = 0;
            int[] cards;
            lock (Rng) cards = new[] { Rng.Next(52), Rng.Next(52), Rng.Next(52) };
            var (hand, highlight) = Evaluate(cards);
            double win = hand == null ? 0 : stake * Payouts.First(h => h.name == hand).pays;
            users.AddBalance(c.UserName, win - stake);
            o.PutUtfString("slots", string.Join("`", cards.Select(n => Suits[n / 13] + "" + Ranks[n % 13])));
            o.PutUtfString("handid", stake == 0 ? "0" : "TR" + Interlocked.Increment(ref hands));
            o.PutUtfString("highlight", hand == null ? "" : highlight);
            o.PutDouble("winamt", win);
            SfsLayer.SendExt(c, "MR", o);
        }

        // The best hand of the three cards and the cards that make it.
        static (string hand, string highlight) Evaluate(int[] cards)
        {
            int[] r = cards.Select(n => n % 13).ToArray();
            bool sameSuit = cards.All(n => n / 13 == cards[0] / 13);
            int[] s = r.OrderBy(x => x).ToArray();
            bool straight = (s[1] == s[0] + 1 && s[2] == s[1] + 1) || s.SequenceEqual(new[] { 0, 1, 12 });
            bool high = r[0] >= 9;
            if (r.All(x => x == r[0]))
                return (r[0] == 12 ? "Trio-AAA" : "Trio-" + (high ? "KtoJ" : "Tto2") + (sameSuit ? "-Same" : "-Any"), "0-1-2");
            if (straight && sameSuit) return (s.SequenceEqual(new[] { 10, 11, 12 }) ? "RoyalFlush" : "StrtFlush", "0-1-2");
            if (straight) return ("Strt", "0-1-2");
            if (sameSuit) return ("Color", "0-1-2");
            if (r[0] == r[1]) return ("Pair", "0-1");
            if (r[1] == r[2]) return ("Pair", "1-2");
            if (r[0] == r[2]) return ("Pair", "0-2");
            return (null, "");
        }
    }
}
