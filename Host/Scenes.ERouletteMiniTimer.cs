// Scene "ERouletteMiniTimer": the Lucky 36 mini Timer table (ERGameLogicMiniTimer), built as the timer table is
// (ERTimerTable in Scenes.ERouletteTimer.cs) with the mini timer's classes.
public static partial class Scenes
{
    static void ERouletteMiniTimer() => ERTimerTable(typeof(ERGameLogicMiniTimer), typeof(ERCloseCamMiniTimer), typeof(ERShowResultsMiniTimer), typeof(ERBaseRotationMiniTimer),
        typeof(ERBallSpeedManagerMiniTimer), typeof(ERBallCollisionForceMiniTimer), typeof(ERAllBetsMiniTimer), typeof(RouletteObjectRename));
}
