// Scene "DoubleChanceTimer": the Double Chance table (Host/Scenes.DoubleChance.cs) on the server's round clock
// (DCTimerGameLogic): bets are taken while TimerLabel counts down, sent when it ends; the result comes with the server's
// draw at second 50 of the minute's round.
using UnityEngine;

public static partial class Scenes
{
    static void DoubleChanceTimer()
    {
        var logic = DCTable<DCTimerGameLogic>();
        var outer = logic.outerWheel = Obj("OuterRing", null, null, typeof(AudioSource), typeof(DCTimerWheelSpin)).GetComponent<DCTimerWheelSpin>();
        (outer.childObjects, outer.BasePosition, outer.StopPosition) = DCRing(outer);
        var inner = logic.innerWheel = Obj("InnerRing", null, null, typeof(DCTimerInnerWheelSpin)).GetComponent<DCTimerInnerWheelSpin>();
        (inner.childObjects, inner.BasePosition, inner.StopPosition) = DCRing(inner);
    }
}
