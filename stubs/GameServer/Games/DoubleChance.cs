// Stand-in game server: Double Chance, scenes "DoubleChance" and "DoubleChanceTimer" (DCGameLogic and DCTimerGameLogic):
// the Triple Wheel round (TripleWheel.cs: MD, MR, GET_TIME and TIME, and its clock settings) with two wheels. tabletype 0
// (SingleA) wins on the outer digit, 1 (SingleB) on the inner one, each returning 9 times the stake; 2 (Double) on both,
// outer first, 90 times.
namespace GameServer
{
    public sealed class DoubleChance : TripleWheel
    {
        public override string[] Rooms => new[] { "DoubleChance", "DoubleChanceTimer" };
        protected override int Wheels => 2;

        protected override double Multiplier(int table, int pos, int[] d) =>
            table == 2 ? (pos == d[0] * 10 + d[1] ? 90 : 0) : pos == d[table] ? 9 : 0;
    }
}
