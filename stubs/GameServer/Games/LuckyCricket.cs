// Stand-in game server: Lucky Cricket, scenes "LuckyCricket" and "LuckyCricketTimer" (the timer game keeps its own round
// clock and sends R1 when betting closes, with no bets too). R1 {md: "0,<count>,type`pos`amount,...", betamt (double)}
// draws a player 0-9 and a bonus multiplier from Bonuses; a bet on the drawn player wins amount x 10 x bonus. The reply
// is MR {handid, comment, result, bonus, bonusamount, bonuscomboamount, winamount, realchips} (all utf); handid is "0"
// for a hand without bets and for stakes the balance can't cover (then comment says why and nothing is taken).
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class LuckyCricket : SfsGame
    {
        // The multipliers on the board's bonus slots (the scene's m_UsedMultipliers). Tests may replace Rng, which draws
        // first the player, then the bonus slot.
        public static readonly int[] Bonuses = { 1, 2, 3, 4, 6 };
        public static Random Rng = new Random();
        int hands;

        public override string[] Rooms => new[] { "LuckyCricket", "LuckyCricketTimer" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "R1") { Console.WriteLine("no handler for " + cmd); return; }
            var bets = (p.GetUtfString("md") ?? "").Split(',').Skip(2).Where(s => s != "").Select(s => s.Split('`'))
                .Select(b => (pos: int.Parse(b[1]), amount: double.Parse(b[2], CultureInfo.InvariantCulture))).ToArray();
            double stake = bets.Sum(b => b.amount);
            Users users = c.Server.Users;
            SFSObject o = new SFSObject();
            int result, bonus;
            lock (Rng) { result = Rng.Next(10); bonus = Bonuses[Rng.Next(Bonuses.Length)]; }
            string comment = "";
            if (stake > users.GetBalance(c.UserName)) { comment = "Insufficient balance"; bets = new (int, double)[0]; stake = 0; }
            double won = bets.Where(b => b.pos == result).Sum(b => b.amount) * 10;
            users.AddBalance(c.UserName, won * bonus - stake);
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            o.PutUtfString("comment", comment);
            o.PutUtfString("result", result.ToString());
            o.PutUtfString("bonus", bonus.ToString());
            o.PutUtfString("bonusamount", (won * (bonus - 1)).ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("bonuscomboamount", "0");
            o.PutUtfString("winamount", (won * bonus).ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("realchips", users.GetBalance(c.UserName).ToString(CultureInfo.InvariantCulture));
            SfsLayer.SendExt(c, "MR", o);
        }
    }
}
