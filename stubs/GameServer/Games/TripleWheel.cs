// Stand-in game server: Triple Wheel, scenes "TripleWheel" and "TripleWheelTimer" (TripleWheelGameLogic and
// TripleWheelTimerLogic), and the round Double Chance plays with two wheels (DoubleChance.cs). Each wheel draws a digit.
// MD {MDOS: [{bettype, betpos, betamount, maxbetlimit, tabletype}]} stakes the bets (none when the balance can't cover
// them); the draw goes back as MR {wheelresult (the digits, outer wheel first), winamount, realchips, handid} (utf; handid
// "0" for a hand without bets). Triple Wheel: tabletype 0 (Single) wins on the outer digit and returns 9 times the stake,
// 1 (Double) on the outer two digits, 90 times, 2 (Triple) on all three, 900 times.
// An untimed room answers MD at once. A timer room ("...Timer") plays on a round clock (RoundClock.cs: 50 seconds and
// 10 more): GET_TIME is answered TIME {game_name, timer (the second)}; MD (the client sends it when betting closes, at
// second 45) stakes the hand; at second 50 one draw goes to every player who sent MD.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public class TripleWheel : SfsGame
    {
        // Rng draws the digits; tests may replace it.
        public static Random Rng = new Random();
        readonly RoundClock clock;
        int hands;

        public TripleWheel()
        {
            clock = new RoundClock(50, 10, Play);
        }

        public override string[] Rooms => new[] { "TripleWheel", "TripleWheelTimer" };
        protected virtual int Wheels => 3;

        // What a bet returns for each chip staked when the wheels show digits d (outer first): 0 when it loses.
        protected virtual double Multiplier(int table, int pos, int[] d) =>
            pos == d.Take(table + 1).Aggregate(0, (n, x) => n * 10 + x) ? 9 * Math.Pow(10, table) : 0;

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            string room = c.Room ?? "";
            if (cmd == "MD" && !room.EndsWith("Timer"))
                Settle(c, RoundClock.Charge(c, Bets(p)), Draw());
            else if (cmd == "MD")
                clock.Stake(c, Bets(p));
            else if (cmd == "GET_TIME" && room.EndsWith("Timer"))
            {
                SFSObject o = new SFSObject();
                o.PutUtfString("game_name", room);
                o.PutInt("timer", clock.Second(c));
                SfsLayer.SendExt(c, "TIME", o);
            }
            else Console.WriteLine("no handler for " + cmd);
        }

        // The hand's draw, to everyone who sent bets for it.
        void Play((Client c, (int type, int pos, double amount)[] bets)[] hand)
        {
            int[] d = Draw();
            foreach (var (c, bets) in hand) Settle(c, bets, d);
        }

        int[] Draw()
        {
            lock (Rng) return Enumerable.Range(0, Wheels).Select(_ => Rng.Next(10)).ToArray();
        }

        // An MD's bets as (tabletype, position, stake). betpos is read for its digits.
        static (int type, int pos, double amount)[] Bets(SFSObject p)
        {
            SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
            return Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                .Select(b => (b.GetInt("tabletype"), int.Parse(new string(b.GetUtfString("betpos").Where(char.IsDigit).ToArray())), b.GetDouble("betamount")))
                .ToArray();
        }

        void Settle(Client c, (int type, int pos, double amount)[] bets, int[] d)
        {
            double win = bets.Sum(b => b.amount * Multiplier(b.type, b.pos, d));
            SFSObject o = new SFSObject();
            o.PutUtfString("wheelresult", string.Concat(d));
            o.PutUtfString("winamount", win.ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("realchips", c.Server.Users.AddBalance(c.UserName, win).ToString(CultureInfo.InvariantCulture));
            o.PutUtfString("handid", bets.Length == 0 ? "0" : Interlocked.Increment(ref hands).ToString());
            SfsLayer.SendExt(c, "MR", o);
        }
    }
}
