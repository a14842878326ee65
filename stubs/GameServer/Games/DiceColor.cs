// Stand-in game server: Dice Color, scene "DiceColor" (DiceColorLogic). Three dice of six colours (1 yellow, 2 green,
// 3 black, 4 red, 5 white, 6 blue). MD {MDOS: [{bettype, betpos (the colour's face), betamount, maxbetlimit}]} stakes the
// bets (none when the balance can't cover them) and rolls at once: MR {dice1result, dice2result, dice3result, dicestotal,
// facesflag (the faces shown, "face<N>" comma-separated), winamount ("0.0" for a loss), realchips, handid} (all utf).
// A colour that shows on n dice returns its stake and n times it.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public class DiceColor : SfsGame
    {
        // Rng rolls the dice; tests may replace it.
        public static Random Rng = new Random();
        int hands;

        public override string[] Rooms => new[] { "DiceColor" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
            SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
            var bets = Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                .Select(b => (face: b.GetUtfString("betpos"), amount: b.GetDouble("betamount"))).ToArray();
            if (bets.Sum(b => b.amount) > c.Server.Users.GetBalance(c.UserName)) bets = bets.Take(0).ToArray();
            c.Server.Users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
            int[] d;
            lock (Rng) d = Enumerable.Range(0, 3).Select(_ => Rng.Next(1, 7)).ToArray();
            double win = bets.Sum(b => { int n = d.Count(x => x.ToString() == b.face); return n == 0 ? 0 : b.amount * (1 + n); });
            SFSObject o = new SFSObject();
            for (int i = 0; i < 3; i++) o.PutUtfString("dice" + (i + 1) + "result", d[i].ToString());
            o.PutUtfString("dicestotal", d.Sum().ToString());
            o.PutUtfString("facesflag", string.Join(",", d.Distinct().Select(x => "face" + x)));
            o.PutUtfString("winamount", win.ToString("0.0###", CultureInfo.InvariantCulture));
            o.PutUtfString("realchips", c.Server.Users.AddBalance(c.UserName, win).ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            SfsLayer.SendExt(c, "MR", o);
        }
    }
}
