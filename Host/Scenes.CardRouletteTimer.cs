// Scene "CardRouletteTimer": Card Roulette on the server's round clock (JQKTimerLogic with TimerGameModule and
// TimerControllerModule), on the table of Scenes.CardRoulette.cs. A player picks a chip and clicks cards while the
// countdown (countDownTxt) runs; at 5 seconds left betting closes and the bets go, the wheel stops on the round's result,
// the win, bonus, history and balance show, and the next round starts. Rebet puts the last bets back. Odd, Even,
// HistoryButton, CloseHistory, RulesButton and CloseRules work as on CardRoulette (no auto-spin here).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void CardRouletteTimer()
    {
        var logic = JqkTable<JQKTimerLogic>();
        JqkSet(logic, "bonusWinScreen", JqkWinScreen("BonusWinScreen"));
        var alert = Obj("AlertBoxAfterRedZone", null, null);
        Obj("AlertAfterRedZoneText", alert.transform, null, typeof(Text));
        JqkSet(logic, "alertBoxAferRedZone", alert.transform);
        // The countdown's red zone: the last 5 seconds of the round.
        var timer = Obj("Timer", null, null, typeof(TimerControllerModule)).GetComponent<TimerControllerModule>();
        JqkSet(timer, "zones", new List<TimerControllerModule.ZoneData> { new TimerControllerModule.ZoneData { name = "RedZone", timeValue = 5, color = Color.red } });
        JqkSet(logic, "timerController", timer);
    }
}
