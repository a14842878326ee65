// Scene "SicBoTimer": SicBo on the server's round clock (SicBoGameLogicTimer), the table of scene "SicBo" with its clock
// SicboTimer on "Timer" (seconds left in lblTimeLeft). Bets are taken until second 50 of the round and sent then; at 60
// the dice roll for every player.
using UnityEngine;

public static partial class Scenes
{
    static void SicBoTimer()
    {
        SBTable<SicBoGameLogicTimer>().timer = Obj("Timer", null, null, typeof(SicboTimer)).GetComponent<SicboTimer>();
    }
}
