// Stand-in game server: SicBo, scene "SicBo" (SicBoGameLogic). On joining, a player gets BETDETAILS {minbet, maxbet,
// min/max singlebet, doublebet, paircombinationbet, triplebet, anytriplebet, smallbigbet (double)} and PAYOUTDETAILS
// {onedice1match, onedice2match, onedice3match, double, anydouble, triple, anytriple, small, big (double), total
// (double[14])}; a payout is what a unit stake returns. MD {MDOS: [{bettype (int), betpos (utf), betamount (double)}]}
// rolls three dice; bet types: 0 a face (betpos 1-6, pays onedice1/2/3match as 1, 2 or 3 dice show it), 1 a double of a
// face (1-6), 2 a pair of two faces (betpos "ab", a < b), 3 a triple of a face (1-6), 4 any triple (0), 5 small (0,
// total 4-10) / big (1, 11-17), no triple, 6 a total (betpos = total - 4, totals 4-17). The answer is MR {comment "0",
// result1..3, smallbigpos (-1 none), pairwinpositions, tripletpositions (the face, 0 none), totalwinpositions (-1 none),
// winon_* (int: 1 when that kind of bet won), paircombinationwinpositions, winon_onedice, winon_twodice_comb (int[3], -1
// unused), handid (utf), realchips, winamount (double, 0.0 on a loss)}; stakes the balance can't cover get MR with
// comment "Insufficient Balance". The timer room "SicBoTimer" plays on Clock (RoundClock.cs): its players get MR at the
// round's game time (handid "0" for a round without bets).
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class SicBo : SfsGame
    {
        public static Random Rng = new Random();
        static readonly double[] OneDice = { 2, 3, 4 };
        static readonly double[] Totals = { 61, 31, 18, 13, 9, 7, 7, 7, 7, 9, 13, 18, 31, 61 };
        const double Double = 11, Pair = 6, Triple = 181, AnyTriple = 31, SmallBig = 2;
        // The timer room's round: the client closes betting at second 50.
        static readonly RoundClock Clock = new RoundClock(60, 9, Play);
        static int hands;

        public override string[] Rooms => new[] { "SicBo", "SicBoTimer" };

        // Sent a little after the join, as DiceTwister's (the new scene subscribes in its Start).
        public override void Joined(Client c) => Task.Delay(100).ContinueWith(_ =>
        {
            Details(c);
            if (c.Room == "SicBoTimer") Clock.Joined(c);
        });

        static void Details(Client c)
        {
            SFSObject b = new SFSObject();
            b.PutDouble("minbet", 10);
            b.PutDouble("maxbet", 1000);
            foreach (string k in new[] { "single", "double", "paircombination", "triple", "anytriple", "smallbig" })
            {
                b.PutDouble("min" + k + "bet", 10);
                b.PutDouble("max" + k + "bet", 500);
            }
            SfsLayer.SendExt(c, "BETDETAILS", b);
            SFSObject p = new SFSObject();
            for (int i = 0; i < 3; i++) p.PutDouble("onedice" + (i + 1) + "match", OneDice[i]);
            p.PutDouble("double", Double);
            p.PutDouble("anydouble", Pair);
            p.PutDouble("triple", Triple);
            p.PutDouble("anytriple", AnyTriple);
            p.PutDouble("small", SmallBig);
            p.PutDouble("big", SmallBig);
            p.PutDoubleArray("total", Totals);
            SfsLayer.SendExt(c, "PAYOUTDETAILS", p);
        }

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("SicBo: no handler for " + cmd); return; }
            DiceTwister.Move(c, p, Clock, bets => Settle(c, bets, Roll()));
        }

        static void Play((Client c, (int type, int pos, double amount)[] bets)[] hand)
        {
            int[] d = Roll();
            foreach (var (c, bets) in hand) SfsLayer.SendExt(c, "MR", Settle(c, bets, d));
        }

        static int[] Roll()
        {
            lock (Rng) return new[] { Rng.Next(1, 7), Rng.Next(1, 7), Rng.Next(1, 7) };
        }

        // Pays staked bets on the dice d.
        static SFSObject Settle(Client c, (int type, int pos, double amount)[] bets, int[] d)
        {
            SFSObject o = new SFSObject();
            int total = d.Sum();
            bool triple = d.Distinct().Count() == 1;
            int dbl = Enumerable.Range(1, 6).FirstOrDefault(f => d.Count(x => x == f) >= 2);
            int[] pairs = d.Distinct().OrderBy(x => x).SelectMany((a, i) => d.Distinct().OrderBy(x => x).Skip(i + 1).Select(b => a * 10 + b)).ToArray();
            int smallbig = triple ? -1 : total <= 10 ? 0 : 1;
            int totalpos = total >= 4 && total <= 17 ? total - 4 : -1;
            double Won(int type, int pos, double amt)
            {
                int n = d.Count(x => x == pos);
                switch (type)
                {
                    case 0: return n > 0 ? amt * OneDice[n - 1] : 0;
                    case 1: return dbl == pos ? amt * Double : 0;
                    case 2: return pairs.Contains(pos) ? amt * Pair : 0;
                    case 3: return triple && d[0] == pos ? amt * Triple : 0;
                    case 4: return triple ? amt * AnyTriple : 0;
                    case 5: return smallbig == pos ? amt * SmallBig : 0;
                    case 6: return totalpos == pos ? amt * Totals[pos] : 0;
                }
                return 0;
            }
            double win = bets.Sum(b => Won(b.type, b.pos, b.amount));
            int Any(int type) => bets.Any(b => b.type == type && Won(b.type, b.pos, b.amount) > 0) ? 1 : 0;
            int[] Three(int[] a) => a.Concat(new[] { -1, -1, -1 }).Take(3).ToArray();
            o.PutUtfString("comment", "0");
            for (int i = 0; i < 3; i++) o.PutInt("result" + (i + 1), d[i]);
            o.PutInt("smallbigpos", smallbig);
            o.PutInt("pairwinpositions", dbl);
            o.PutInt("tripletpositions", triple ? d[0] : 0);
            o.PutInt("totalwinpositions", totalpos);
            o.PutIntArray("paircombinationwinpositions", Three(pairs));
            o.PutIntArray("winon_onedice", Three(d.Distinct().Where(f => bets.Any(b => b.type == 0 && b.pos == f)).ToArray()));
            o.PutInt("winon_smallbig", Any(5));
            o.PutInt("winon_twodice", Any(1));
            o.PutInt("winon_tripledice", Any(3));
            o.PutInt("winon_anytripledice", Any(4));
            o.PutInt("winon_total", Any(6));
            o.PutIntArray("winon_twodice_comb", Three(pairs.Where(x => bets.Any(b => b.type == 2 && b.pos == x)).ToArray()));
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            o.PutDouble("realchips", c.Server.Users.AddBalance(c.UserName, win));
            o.PutDouble("winamount", win);
            return o;
        }
    }
}
