using System;
using System.Collections.Generic;
using GameServer;
using UnityEngine;
using Xunit;

// Wheel of Riches (scene "WheelOfRiches", SmartFox), played from the scene after a login: chips on a number and a
// colour, Spin, the wheel stops on the server's result. The server's draws are set by each test.
public class WheelOfRichesTests : IDisposable
{
    // Gives the draws in order: the stop (0-38), the bonus slot on 37, each free spin's stop.
    sealed class Draws : System.Random
    {
        readonly Queue<int> next;
        public Draws(params int[] n) { next = new Queue<int>(n); }
        public override int Next(int max) => next.Dequeue();
    }

    public void Dispose() => WheelOfRiches.Rng = new System.Random();

    static string Chips(double amount) => string.Format("{0:0.00}", amount);

    // Opens the table and puts a 10 chip on 5 and on RED (5 is red): 20 staked.
    static void OpenAndBet()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("WheelOfRiches");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "WheelOfRiches" && H.Text("balanceLabel") == "5000.00");
        H.Do("click Chip10");
        H.Do("click Board/5");
        H.Do("click Board/RED");
        Assert.Equal("20", H.Text("totalBetLabel"));
        Assert.Equal("4980.00", H.Text("balanceLabel"));
        H.Do("click Spin");
    }

    // The round is over when Rebet comes up.
    static void RoundOver(double seconds = 30) => H.Until(() => GameObject.Find("Rebet") != null, seconds);

    [Fact]
    public void BetOnNumberAndColour_Spin_ResultWinAndBalance()
    {
        WheelOfRiches.Rng = new Draws(5, 12);
        OpenAndBet();
        RoundOver();
        Assert.Equal("<color=#FF3535>5</color>\n", H.Text("resultsLabel"));
        Assert.Equal("400", H.Text("lastWin"));       // 10 x 36 on the number, 10 x 4 on the colour
        Assert.Equal("5380.00", H.Text("balanceLabel"));
        Assert.Equal(5380, H.Server.Users.GetBalance("player1"));
        H.Do("click History");
        Assert.Equal(new[] { "", H.Text("HandIdLabel") }, H.Text("HistoryHandId").Split('\n'));
        Assert.Equal(new[] { "", "5" }, H.Text("HistoryResult").Split('\n'));
        H.Do("click CloseHistory");

        // Rules hides Rebet until its close is clicked; then Rebet stakes the same bets again; 12 (pink) loses both.
        H.Do("click Rules");
        Assert.Null(GameObject.Find("Rebet"));
        H.Do("click CloseRules");
        H.Do("click Rebet");
        Assert.Equal("5360.00", H.Text("balanceLabel"));
        H.Do("click Spin");
        RoundOver();
        Assert.Equal("<color=#FF69B4>12</color>\n", H.Text("resultsLabel"));
        Assert.Equal("0", H.Text("lastWin"));
        Assert.Equal("5360.00", H.Text("balanceLabel"));
        Assert.Equal(5360, H.Server.Users.GetBalance("player1"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void FreeSpins_ReplayTheBetsAtNoStake_UntilNoneRemain()
    {
        WheelOfRiches.Rng = new Draws(38, 5, 0, 9);
        OpenAndBet();
        H.Until(() => GameObject.Find("FreeSpinsLabel") != null, 30);
        Assert.Equal("3 Free Spins", H.Text("FreeSpinsLabel"));
        H.Until(() => GameObject.Find("FreeSpinsRemaining") != null, 10);
        H.Until(() => H.Text("lastWin") == "400", 30);          // the first free spin stops on 5
        Assert.Equal("5380.00", H.Text("balanceLabel"));
        Assert.Null(GameObject.Find("Rebet"));
        RoundOver(60);                                          // then 0 and 9 (red): 40
        Assert.Null(GameObject.Find("FreeSpinsRemaining"));
        Assert.Equal("5420.00", H.Text("balanceLabel"));
        Assert.Equal(5420, H.Server.Users.GetBalance("player1"));
        H.Do("click History");
        Assert.Equal(new[] { "", "Free Spins: 3", "", "5", "", "0", "", "9" }, H.Text("HistoryResult").Split('\n'));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void Bonus_PaysTheStakeTimesTheMultiplier()
    {
        WheelOfRiches.Rng = new Draws(37, 2);
        OpenAndBet();
        H.Until(() => GameObject.Find("BonusLabel") != null, 30);
        Assert.Equal("Bonus x5", H.Text("BonusLabel"));
        Assert.Equal("4980.00", H.Text("balanceLabel"));
        RoundOver();
        Assert.Equal("100", H.Text("lastWin"));
        Assert.Equal("5080.00", H.Text("balanceLabel"));
        Assert.Equal(5080, H.Server.Users.GetBalance("player1"));
        H.Do("click History");
        Assert.Equal(new[] { "", "Bonus: x5" }, H.Text("HistoryResult").Split('\n'));
        Assert.Empty(EngineLoop.Errors);
    }
}
