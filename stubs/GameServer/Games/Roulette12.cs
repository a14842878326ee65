// Stand-in game server: the special roulette 12 table (scene "SpecialRoulette12", Roulette12GameLogic) and the card
// roulette table (scene "CRoulette", CRGameLogic), which speak the same. MD {MDOS: [{bettype
// (int), betpos (utf), betamount (double), maxbetlimit (int)}]} takes the stakes and is answered at once with MR {comment
// ("0" = played), wheelresult, winamount, handid, realchips} (utf). The wheel has pockets 0-36; a straight bet (type 1)
// on the result pays 36 times its stake; the board's other bet kinds are not known here and pay nothing.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class Roulette12 : SfsGame
    {
        // The wheel; a test may seed it to know the next results.
        public static Random Rng = new Random();
        static int hands;

        public override string[] Rooms => new[] { "SpecialRoulette12", "CRoulette" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
            Users users = c.Server.Users;
            SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
            var bets = Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                .Select(b => (type: b.GetInt("bettype"), pos: b.GetUtfString("betpos"), amount: b.GetDouble("betamount"))).ToArray();
            double stake = bets.Sum(b => b.amount);
            SFSObject o = new SFSObject();
            if (stake <= 0 || stake > users.GetBalance(c.UserName))
            {
                o.PutUtfString("comment", stake <= 0 ? "No bets" : "Insufficient Balance");
                SfsLayer.SendExt(c, "MR", o);
                return;
            }
            users.AddBalance(c.UserName, -stake);
            int result;
            lock (Rng) result = Rng.Next(37);
            double win = bets.Where(b => b.type == 1 && b.pos == result.ToString()).Sum(b => b.amount * 36);
            o.PutUtfString("comment", "0");
            o.PutUtfString("wheelresult", result.ToString());
            o.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("handid", Interlocked.Increment(ref hands).ToString());
            o.PutUtfString("realchips", users.AddBalance(c.UserName, win).ToString(CultureInfo.InvariantCulture));
            SfsLayer.SendExt(c, "MR", o);
        }
    }
}
