// Scene "TripleWheelTimer": the Triple Wheel table (Host/Scenes.TripleWheel.cs) on the server's round clock
// (TripleWheelTimerLogic): bets are taken while TimerLabel counts down, sent when it ends; the result comes with the
// server's draw at second 50 of the minute's round.
public static partial class Scenes
{
    static void TripleWheelTimer()
    {
        TWTable<TripleWheelTimerLogic>();
    }
}
