// Stand-in game server: Dice Twister, scenes "DiceTwister" and "DiceTwisterTimer" (DiceTwisterGameLogic,
// DiceTwisterTimerGameLogic). On joining, a player gets BETDETAILS {MINBET, MAXBET (double), MAXSTRAIGHTPLAYS (int)} and
// PAYOUTDETAILS {ONEOFAKINDBETSPAY .. MIXBETSPAY (double), total (double[16])}. MD {MDOS: [{bettype (int), betpos (utf),
// betamount (double)}]} plays three dice; bet types: 1 straight on a face (pays ONE/TWO/THREEOFAKIND as 1, 2 or 3 dice
// show it), 2 hi (13-18) / mid (9-12) / low (3-8) as betpos 0/1/2, 3 all even / all odd / mix as 0/1/2, 4 the total
// (betpos = total - 3). A payout is what a unit stake returns. The answer is MR {comment "0", dice1result..dice3result,
// dicestotal, totalflag (betpos of the total), hmlflag (hi/mid/low), eomflag (even/odd/mix), facesflag (the faces shown,
// "face1,face4"), handid, realchips, winamount ("0.0" on a loss)}, all utf; stakes the balance can't cover get MR with
// comment "Insufficient Balance". The timer room "DiceTwisterTimer" plays on Clock (RoundClock.cs): its players get PMR
// with the dice at the round's game time, then MR (handid "0" for a round without bets).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class DiceTwister : SfsGame
    {
        public static Random Rng = new Random();
        public static double MinBet = 10, MaxBet = 1000;
        public static int MaxStraightPlays = 2;
        static readonly double[] Kinds = { 2, 3, 4 }, HiMidLow = { 3.5, 2, 3.5 }, EvenOddMix = { 7.5, 7.5, 1.25 };
        static readonly double[] Totals = { 150, 50, 25, 15, 10, 7, 6, 6, 6, 6, 7, 10, 15, 25, 50, 150 };
        // The timer room's round: the client closes betting at second 40.
        static readonly RoundClock Clock = new RoundClock(45, 9, Play);
        static int hands;

        public override string[] Rooms => new[] { "DiceTwister", "DiceTwisterTimer" };

        // Sent a little after the join: the engine stand-in hands SmartFox events out before the new scene's Start (where
        // the table subscribes) in the frame the scene loads, which Unity does not.
        public override void Joined(Client c) => System.Threading.Tasks.Task.Delay(100).ContinueWith(_ =>
        {
            Details(c);
            if (c.Room == "DiceTwisterTimer") Clock.Joined(c);
        });

        static void Details(Client c)
        {
            SFSObject b = new SFSObject();
            b.PutDouble("MINBET", MinBet);
            b.PutDouble("MAXBET", MaxBet);
            b.PutInt("MAXSTRAIGHTPLAYS", MaxStraightPlays);
            SfsLayer.SendExt(c, "BETDETAILS", b);
            SFSObject p = new SFSObject();
            string[] names = { "ONEOFAKINDBETSPAY", "TWOOFAKINDBETSPAY", "THREEOFAKINDBETSPAY", "HIGHBETSPAY", "MIDBETSPAY", "LOWBETSPAY", "ALLEVENBETSPAY", "ALLODDBETSPAY", "MIXBETSPAY" };
            double[] pays = Kinds.Concat(HiMidLow).Concat(EvenOddMix).ToArray();
            for (int i = 0; i < names.Length; i++) p.PutDouble(names[i], pays[i]);
            p.PutDoubleArray("total", Totals);
            SfsLayer.SendExt(c, "PAYOUTDETAILS", p);
        }

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("DiceTwister: no handler for " + cmd); return; }
            Move(c, p, Clock, bets => Settle(c, bets, Roll()));
        }

        // An MD at a dice table: in a timer room the bets wait for the clock; else they play at once, or are refused with
        // MR "Insufficient Balance" when the balance can't cover them.
        internal static void Move(Client c, SFSObject p, RoundClock clock, Func<(int type, int pos, double amount)[], SFSObject> play)
        {
            var bets = Bets(p);
            if ((c.Room ?? "").EndsWith("Timer")) { clock.Stake(c, bets); return; }
            Users users = c.Server.Users;
            if (bets.Sum(b => b.amount) > users.GetBalance(c.UserName))
            {
                SFSObject o = new SFSObject();
                o.PutUtfString("comment", "Insufficient Balance");
                SfsLayer.SendExt(c, "MR", o);
                return;
            }
            users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
            SfsLayer.SendExt(c, "MR", play(bets));
        }

        static void Play((Client c, (int type, int pos, double amount)[] bets)[] hand)
        {
            int[] dice = Roll();
            foreach (var (c, bets) in hand)
            {
                SFSObject o = Settle(c, bets, dice);
                SfsLayer.SendExt(c, "PMR", o);
                SfsLayer.SendExt(c, "MR", o);
            }
        }

        static int[] Roll()
        {
            lock (Rng) return new[] { Rng.Next(1, 7), Rng.Next(1, 7), Rng.Next(1, 7) };
        }

        // Pays staked bets on the dice.
        static SFSObject Settle(Client c, (int type, int pos, double amount)[] bets, int[] dice)
        {
            SFSObject o = new SFSObject();
            double win = Win(dice, bets);
            Result(o, dice);
            o.PutUtfString("comment", "0");
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            o.PutUtfString("realchips", c.Server.Users.AddBalance(c.UserName, win).ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("winamount", win == 0 ? "0.0" : win.ToString(CultureInfo.InvariantCulture));
            return o;
        }

        internal static (int type, int pos, double amount)[] Bets(SFSObject p)
        {
            SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
            return Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                .Select(b => (b.GetInt("bettype"), int.Parse(b.GetUtfString("betpos")), b.GetDouble("betamount"))).Where(b => b.Item3 > 0).ToArray();
        }

        static int Hml(int total) => total >= 13 ? 0 : total >= 9 ? 1 : 2;
        static int Eom(int[] dice) => dice.All(d => d % 2 == 0) ? 0 : dice.All(d => d % 2 == 1) ? 1 : 2;

        internal static double Win(int[] dice, (int type, int pos, double amount)[] bets)
        {
            int total = dice.Sum();
            return bets.Sum(b =>
            {
                int n = dice.Count(d => d == b.pos);
                return b.type == 1 ? (n > 0 ? b.amount * Kinds[n - 1] : 0)
                    : b.type == 2 ? (Hml(total) == b.pos ? b.amount * HiMidLow[b.pos] : 0)
                    : b.type == 3 ? (Eom(dice) == b.pos ? b.amount * EvenOddMix[b.pos] : 0)
                    : b.type == 4 && total - 3 == b.pos ? b.amount * Totals[b.pos] : 0;
            });
        }

        // The dice and the spots they make win, as MR carries them.
        internal static void Result(SFSObject o, int[] dice)
        {
            for (int i = 0; i < 3; i++) o.PutUtfString("dice" + (i + 1) + "result", dice[i].ToString());
            o.PutUtfString("dicestotal", dice.Sum().ToString());
            o.PutUtfString("totalflag", (dice.Sum() - 3).ToString());
            o.PutUtfString("hmlflag", new[] { "hi", "mid", "low" }[Hml(dice.Sum())]);
            o.PutUtfString("eomflag", new[] { "even", "odd", "mix" }[Eom(dice)]);
            o.PutUtfString("facesflag", string.Join(",", dice.Distinct().Select(d => "face" + d)));
        }
    }
}
