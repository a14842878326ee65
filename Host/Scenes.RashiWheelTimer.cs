// Scene "RashiWheelTimer": the Rashi Wheel table (Host/Scenes.RashiWheel.cs) with a 40 s round: a player picks a chip
// and stakes on signs (click Board/0 .. Board/11) while the Countdown runs; its last 5 seconds are the red zone, when
// the stakes go out. Clear, Double, Rebet (keys C, D, KeypadPeriod) act between rounds.
using System.Collections.Generic;
using UnityEngine.UI;

public static partial class Scenes
{
    static void RashiWheelTimer()
    {
        var logic = RwTable<RWTimerLogic>("bonusWinScreen");
        var timer = Obj("Timer", null, null, typeof(TimerControllerModule)).GetComponent<TimerControllerModule>();
        RwSet(timer, "zones", new List<TimerControllerModule.ZoneData> { new TimerControllerModule.ZoneData { name = "RedZone", timeValue = 5 } });
        RwSet(timer, "countDownTxt", Obj("Countdown", null, null, typeof(Text)).GetComponent<Text>());
        RwSet(logic, "timerController", timer);
        var afterRed = Obj("AlertBoxAfterRedZone", null, null);
        Obj("AlertAfterRedZoneText", afterRed.transform, null, typeof(Text));
        RwSet(logic, "alertBoxAferRedZone", afterRed.transform);
    }
}
