// Stand-in game server: the bonus wheel of scene "FunTargetTimer" (the client keeps the round clock and sends MD when
// betting closes, or at once when the player confirms with Bet). MD {MDOS: [{bettype, betpos, betamount, maxbetlimit}],
// left out for a round without bets} takes the stake and draws a number 0-9 and a bonus (0 N, 1 2X, 2 3X); a number
// bet wins amount x 9 x (bonus + 1), held until REQ_TAKE. MR {handid ("0" without bets), comment "0", wheelresult,
// bonus, bonusamount, bonuscomboamount, winamount, totalbet, realchips} (all utf). REQ_TAKE credits the held win and
// answers TAKE {"game_name " utf, realchips, winamt, betamt (double), betssent utf "0", bonus int, lastresult utf, handid int}.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class FunTargetTimer : SfsGame
    {
        // Tests may replace Rng, which draws first the number, then the bonus.
        public static Random Rng = new Random();
        readonly Dictionary<Client, (double win, double bet, int bonus, string result, int hand)> held = new Dictionary<Client, (double, double, int, string, int)>();
        int hands;

        public override string[] Rooms => new[] { "FunTargetTimer" };

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            Users users = c.Server.Users;
            SFSObject o = new SFSObject();
            string S(double d) => d.ToString(CultureInfo.InvariantCulture);
            if (cmd == "MD")
            {
                SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
                var bets = Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                    .Select(b => (type: b.GetInt("bettype"), pos: int.Parse(b.GetUtfString("betpos")), amount: b.GetDouble("betamount"))).ToArray();
                double stake = bets.Sum(b => b.amount);
                string comment = "0";
                if (stake > users.GetBalance(c.UserName)) { comment = "Insufficient balance"; bets = new (int, int, double)[0]; stake = 0; }
                int result, bonus;
                lock (Rng) { result = Rng.Next(10); bonus = Rng.Next(3); }
                double won = bets.Where(b => b.pos == result).Sum(b => b.amount) * 9;
                users.AddBalance(c.UserName, -stake);
                int hand = bets.Length == 0 ? 0 : Interlocked.Increment(ref hands);
                lock (held) held[c] = (won * (bonus + 1), stake, bonus, result.ToString(), hand);
                o.PutUtfString("handid", hand.ToString());
                o.PutUtfString("comment", comment);
                o.PutUtfString("wheelresult", result.ToString());
                o.PutUtfString("bonus", bonus.ToString());
                o.PutUtfString("bonusamount", S(won * bonus));
                o.PutUtfString("bonuscomboamount", "0");
                o.PutUtfString("winamount", S(won * (bonus + 1)));
                o.PutUtfString("totalbet", S(stake));
                o.PutUtfString("realchips", S(users.GetBalance(c.UserName)));
                SfsLayer.SendExt(c, "MR", o);
            }
            else if (cmd == "REQ_TAKE")
            {
                (double win, double bet, int bonus, string result, int hand) h;
                lock (held) { held.TryGetValue(c, out h); held.Remove(c); }
                users.AddBalance(c.UserName, h.win);
                o.PutUtfString("game_name ", "FunTargetTimer");
                o.PutDouble("realchips", users.GetBalance(c.UserName));
                o.PutDouble("winamt", h.win);
                o.PutUtfString("betssent", "0");
                o.PutDouble("betamt", h.bet);
                o.PutInt("bonus", h.bonus);
                o.PutUtfString("lastresult", h.result ?? "");
                o.PutInt("handid", h.hand);
                SfsLayer.SendExt(c, "TAKE", o);
            }
            else Console.WriteLine("no handler for " + cmd);
        }
    }
}
