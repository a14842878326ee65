using System;
using GameServer;
using UnityEngine;
using Xunit;

// The European neighbours roulettes on a timer: "RouletteNeighboursTimer" (NERGameLogicTimer, 2D wheel) and
// "RouletteNeighboursMiniTimer" (NERGameLogicMiniTimer), played from the scene after a login. The rounds run on the wall
// clock: each test starts the server's room clock a few seconds before the close; the ball always lands on 17.
public class RouletteNeighboursTests : IDisposable
{
    sealed class Always : System.Random
    {
        readonly int n;
        public Always(int n) { this.n = n; }
        public override int Next(int max) => n;
    }

    public RouletteNeighboursTests()
    {
        RouletteNeighbours.Rng = new Always(17);
    }

    public void Dispose()
    {
        RoundClock.FirstSecond = 0;
        RouletteNeighbours.Rng = new System.Random();
    }

    // Logs in and opens the table, whose server clock starts at `second`; returns the player's chips.
    static double Open(string scene, int second)
    {
        RoundClock.FirstSecond = second;
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open(scene);
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == scene);
        H.Frames(2);
        return H.Server.Users.GetBalance("player1");
    }

    static int Left()
    {
        H.Until(() => H.Text("TimerLabel").Replace("Time Left: ", "") != "");
        return int.Parse(H.Text("TimerLabel").Replace("Time Left: ", ""));
    }

    static string Chips(double amount) => string.Format("{0:00.00}", amount);

    // The clock is the server's (second 37 of 50 s of betting, not the unsynced -1); 10 on 17, 10 on 20 and 10 on the
    // second dozen stay on the table until the closing seconds, then go out in one MD; PMR turns the 2D wheel to 17, which shows the number when
    // it stops there; MR's win and balance show then.
    [Fact]
    public void Timer_ClockFromServer_TwoBetsSentAtClose_WheelStopsOnResult_WinAndBalance()
    {
        double start = Open("RouletteNeighboursTimer", 37);
        Assert.InRange(Left(), 12, 13);
        H.Do("click Chip10");
        H.Do("click Straight/17");
        H.Do("click Straight/20");
        H.Do("click Dozen/2");
        Assert.Equal("30", H.Text("totalBetLabel"));
        Assert.Equal(Chips(start - 30), H.Text("balanceLabel"));
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));

        H.Until(() => H.Server.Users.GetBalance("player1") == start - 30, 8);
        Assert.InRange(Left(), 0, 9);
        var logic = UnityEngine.Object.FindObjectOfType<NERGameLogicTimer>();
        H.Until(() => logic.isWheelRotating, 15);
        Assert.Equal(17, UnityEngine.Object.FindObjectOfType<RotateCoroutine>().numberToStop);
        Assert.Equal("", H.Text("resultsLabel"));
        H.Do("trigger Wheel Ball");

        H.Until(() => H.Text("winLabel") != "", 30);
        Assert.Equal("17", GameObject.Find("HighLightText").GetComponent<TMPro.TextMeshProUGUI>().text);
        Assert.Equal(" 17", H.Text("resultsLabel"));
        Assert.Equal("<color=#11F02EFF>390</color>", H.Text("winLabel"));
        Assert.Equal(Chips(start + 360), H.Text("balanceLabel"));
        Assert.Equal(start + 360, H.Server.Users.GetBalance("player1"));
        H.Until(() => GameObject.Find("History").GetComponent<UnityEngine.UI.Button>().interactable, 15);
        H.Do("click History");
        Assert.Equal(new[] { "", "17" }, H.Text("m_lBallPosLabel").Split('\n'));
        Assert.Equal(new[] { "", "390" }, H.Text("m_lWonLabel").Split('\n'));
        H.Do("click CloseHistory");
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    // The neighbour bet on 9 stakes 10 on each of 9, 14, 18, 22 and 31, its neighbours on the wheel; the ball on 18
    // pays that straight.
    [Fact]
    public void Timer_NeighbourBetOnNineStakesItsWheelNeighbours()
    {
        RouletteNeighbours.Rng = new Always(18);
        double start = Open("RouletteNeighboursTimer", 37);
        H.Do("click Chip10");
        H.Do("click Neighbours/9");
        Assert.Equal("50", H.Text("totalBetLabel"));
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 50, 8);
        var logic = UnityEngine.Object.FindObjectOfType<NERGameLogicTimer>();
        H.Until(() => logic.isWheelRotating, 15);
        H.Do("trigger Wheel Ball");
        H.Until(() => H.Text("winLabel") != "", 30);
        Assert.Equal("<color=#11F02EFF>360</color>", H.Text("winLabel"));
        Assert.Equal(start + 310, H.Server.Users.GetBalance("player1"));
    }

    // The same round on the short clock (second 27 of 35): here the wheel turns until the ball meets it, and the number,
    // win and balance show 3 s later; Leave leaves the room, asks for the chips and goes back to the lobby.
    [Fact]
    public void MiniTimer_ClockFromServer_TwoBetsSentAtClose_ResultAfterTheBallsTrigger_WinAndBalance_Leaves()
    {
        double start = Open("RouletteNeighboursMiniTimer", 27);
        Assert.InRange(Left(), 7, 8);
        H.Do("click Chip10");
        H.Do("click Straight/17");
        H.Do("click Straight/20");
        Assert.Equal(Chips(start - 20), H.Text("balanceLabel"));
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));

        H.Until(() => H.Server.Users.GetBalance("player1") == start - 20, 8);
        Assert.InRange(Left(), 0, 4);
        var logic = UnityEngine.Object.FindObjectOfType<NERGameLogicMiniTimer>();
        H.Until(() => logic.isWheelRotating, 10);
        Assert.Equal(17, UnityEngine.Object.FindObjectOfType<NERBallSpeedManagerMiniTimer>().numberToStop);
        H.Run(5);
        Assert.Equal("", H.Text("resultsLabel"));
        Assert.Equal("", H.Text("winLabel"));

        H.Do("trigger Wheel Ball");
        H.Run(2.5);
        Assert.Equal("", H.Text("resultsLabel"));
        H.Until(() => H.Text("winLabel") != "", 5);
        Assert.Equal(" 17", H.Text("resultsLabel"));
        Assert.Equal("<color=#11F02EFF> You Won  : 360</color>", H.Text("winLabel"));
        Assert.Equal(Chips(start + 340), H.Text("balanceLabel"));
        Assert.Equal(start + 340, H.Server.Users.GetBalance("player1"));

        H.Leave("click Leave");
        Assert.DoesNotContain(H.Server.Clients, c => c.Room == "RouletteNeighboursMiniTimer");
        Assert.Empty(EngineLoop.Errors);
    }

    // Joining as betting closes (second 50): the table's MD reaches the server after the close; INVALID_BET's comment
    // shows as the alert, and the player leaves the table for the lobby.
    [Fact]
    public void Timer_BetsAfterTheClose_InvalidBetShown_LeavesTheTable()
    {
        double start = Open("RouletteNeighboursTimer", 50);
        H.Until(() => GameObject.Find("AlertMsg") != null && H.Text("AlertMsg") != "", 5);
        Assert.Equal("Play request did not reach the server in time,Play amount not deducted", H.Text("AlertMsg"));
        H.Until(() => H.Scene == "MainMenu", 10);
        Assert.DoesNotContain(H.Server.Clients, c => c.Room == "RouletteNeighboursTimer");
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));
        Assert.Empty(EngineLoop.Errors);
    }
}
