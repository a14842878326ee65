// Scene "RouletteNeighboursMiniTimer": the European neighbours roulette on a short timer (NERGameLogicMiniTimer), the
// timer table's board (NERTable in Scenes.RouletteNeighboursTimer.cs) with the mini classes. The spin ends when the ball
// meets the wheel, `trigger Wheel Ball`; the number shows 3 s later.
public static partial class Scenes
{
    static void RouletteNeighboursMiniTimer() =>
        NERTable(typeof(NERGameLogicMiniTimer), typeof(NERCloseCamMiniTimer), typeof(NERShowResultsMiniTimer), typeof(NERBaseRotationMiniTimer),
            typeof(NERBallSpeedManagerMiniTimer), typeof(NERAllBetsMiniTimer));
}
