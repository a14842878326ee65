using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FunTargetTimerTests
{
    // The server's draws in order: number, bonus, number, bonus...
    sealed class Draws : System.Random
    {
        readonly Queue<int> next;
        public Draws(params int[] values) { next = new Queue<int>(values); }
        public override int Next(int max) => next.Count > 0 ? next.Dequeue() : 0;
    }

    static string Tmp(string name) => GameObject.Find(name).GetComponent<TMPro.TMP_Text>().text;

    static double ServerBalance => H.Server.Users.GetBalance("player1");

    [Fact]
    public void TwoNumbersGoOutInTheRedZoneAndTheBonusWinIsTaken()
    {
        GameServer.FunTargetTimer.Rng = new Draws(3, 1);
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("FunTargetTimer");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "FunTargetTimer" && H.Text("m_timerLabel") != "");
        H.Do("click Chip10");
        H.Do("click Board/3");
        H.Do("click Board/7");
        H.Frames(1);
        Assert.Equal(("4980.00", "20"), (H.Text("balanceLabel"), H.Text("totalBetLabel")));
        Assert.Equal(5000, ServerBalance);

        // The stakes go out once the clock is red; 3 comes up with 2X: 10 x 9 x 2, collected with Take Win.
        H.Until(() => ServerBalance != 5000, 45);
        Assert.True(int.Parse(H.Text("m_timerLabel").Substring(3)) <= 5);
        Assert.Equal(4980, ServerBalance);
        H.Do("click Board/5");
        Assert.Equal(("No More Play Please", "20"), (H.Text("AlertText"), H.Text("totalBetLabel")));
        H.Until(() => GameObject.Find("TakeWin") != null, 20);
        Assert.Equal(("180", "2X"), (H.Text("lastWin"), H.Text("txtBonus")));
        Assert.Equal(("3", "2X"), (Tmp("History1Number"), Tmp("History1Bonus")));
        H.Do("click TakeWin");
        H.Until(() => H.Text("balanceLabel") == "5160.00");
        Assert.Equal(5160, ServerBalance);
        // The Leave button, which the red zone greyed out, turns back on as the wheel stops after it (here the wheel
        // stops within the red zone): leave as the button does.
        H.Leave("call GameController LevelSelect");
        Assert.Empty(EngineLoop.Errors);
    }
}
