// Scene "DiceTwisterTimer": Dice Twister on the server's round clock (DiceTwisterTimerGameLogic), the table of scene
// "DiceTwister" with its clock TimerScript on "Timer" (seconds left in lblTimeLeft). Bets are taken until second 40 of
// the round and sent then; at 45 the dice roll for every player.
using UnityEngine;

public static partial class Scenes
{
    static void DiceTwisterTimer()
    {
        var timer = DTTable<DiceTwisterTimerGameLogic>().timer = Obj("Timer", null, null, typeof(TimerScript)).GetComponent<TimerScript>();
        timer.isTimeEnabledFlag = true;
    }
}
