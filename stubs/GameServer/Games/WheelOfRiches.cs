// Stand-in game server: Wheel of Riches, scene "WheelOfRiches". The wheel has 0-36, 37 (bonus) and 38 (free spins); the
// numbers 1-36 take the colours of Colors in turn (the scene colours its board the same way). "MD" {MDOS: [{bettype int
// (1 a number, 2 a colour), betpos utf (the number or the colour's name), betamount double, maxbetlimit int}]} takes the
// stake and answers MR {handid, wheelresult, comment, winamount, realchips (utf), freespin (bool), freespincount (int),
// bonus (bool), bonusvalue (utf)}: a number pays 36 x its stake, a colour 4 x; the bonus pays the whole stake x bonusvalue;
// free spins replay the same bets FreeSpins times at no stake, each asked for with "MD" {MDOS: [{freespin: true}]} and
// answered MRFS {freespinresult, freespinwin, realchips (utf), remainingspins (int)}. A stake the balance can't cover
// takes nothing: handid "0" and the comment says why.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class WheelOfRiches : SfsGame
    {
        public static readonly string[] Colors = { "RED", "YELLOW", "CYAN", "PINK" };
        public static readonly int[] Bonuses = { 2, 3, 5 };
        // Free spins won on 38. Tests may replace Rng, which draws the stop 0-38, then on 37 the bonus, and 0-36 per free spin.
        public static int FreeSpins = 3;
        public static Random Rng = new Random();

        sealed class Pending { public (int type, string pos, double amount)[] Bets; public int Left; }
        readonly Dictionary<Client, Pending> freeSpins = new Dictionary<Client, Pending>();
        int hands;

        public override string[] Rooms => new[] { "WheelOfRiches" };

        static string S(double d) => d.ToString(CultureInfo.InvariantCulture);

        static double Win((int type, string pos, double amount)[] bets, int stop) => bets.Sum(b =>
            b.type == 1 && b.pos == stop.ToString() ? b.amount * 36
            : b.type == 2 && stop >= 1 && stop <= 36 && b.pos == Colors[(stop - 1) % 4] ? b.amount * 4 : 0);

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
            SFSArray md = p.GetSFSArray("MDOS") ?? new SFSArray();
            var items = Enumerable.Range(0, md.Size()).Select(i => md.GetSFSObject(i)).ToArray();
            Users users = c.Server.Users;
            SFSObject o = new SFSObject();
            if (items.Length > 0 && items[0].GetKeys().Contains("freespin"))
            {
                Pending f;
                lock (freeSpins) if (!freeSpins.TryGetValue(c, out f) || --f.Left <= 0) freeSpins.Remove(c);
                if (f == null) { Console.WriteLine("no free spins left"); return; }
                int spin;
                lock (Rng) spin = Rng.Next(37);
                double fsWin = Win(f.Bets, spin);
                o.PutUtfString("freespinresult", spin.ToString());
                o.PutUtfString("freespinwin", S(fsWin));
                o.PutUtfString("realchips", S(users.AddBalance(c.UserName, fsWin)));
                o.PutInt("remainingspins", Math.Max(f.Left, 0));
                SfsLayer.SendExt(c, "MRFS", o);
                return;
            }
            var bets = items.Select(b => (type: b.GetInt("bettype"), pos: b.GetUtfString("betpos"), amount: b.GetDouble("betamount"))).ToArray();
            double stake = bets.Sum(b => b.amount);
            string comment = "0";
            if (stake > users.GetBalance(c.UserName)) { comment = "Insufficient balance"; bets = new (int, string, double)[0]; stake = 0; }
            int stop, bonus = 0;
            lock (Rng) { stop = Rng.Next(39); if (stop == 37) bonus = Bonuses[Rng.Next(Bonuses.Length)]; }
            bool free = stop == 38 && bets.Length > 0;
            double won = stop == 37 ? stake * bonus : Win(bets, stop);
            if (free) lock (freeSpins) freeSpins[c] = new Pending { Bets = bets, Left = FreeSpins };
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            o.PutUtfString("wheelresult", stop.ToString());
            o.PutUtfString("comment", comment);
            o.PutUtfString("winamount", S(won));
            o.PutUtfString("realchips", S(users.AddBalance(c.UserName, won - stake)));
            o.PutBool("freespin", free);
            o.PutInt("freespincount", free ? FreeSpins : 0);
            o.PutBool("bonus", stop == 37);
            o.PutUtfString("bonusvalue", bonus.ToString());
            SfsLayer.SendExt(c, "MR", o);
        }
    }
}
