using System;
using System.Collections.Generic;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Dice Twister ("DiceTwister", DiceTwisterGameLogic), played from the scene after a login: the server sends the table's
// limits and payouts on joining; MD plays the bets on three dice, which the tests choose. "DiceTwisterTimer" plays the
// same table on the server's round clock, opened near the end of betting.
public class DiceTwisterTests : IDisposable
{
    // Gives the dice in order.
    sealed class Dice : System.Random
    {
        readonly Queue<int> faces;
        public Dice(params int[] faces) { this.faces = new Queue<int>(faces); }
        public override int Next(int min, int max) => faces.Dequeue();
    }

    public void Dispose()
    {
        GameServer.DiceTwister.Rng = new System.Random();
        GameServer.RoundClock.FirstSecond = 0;
    }

    static double Open(string scene = "DiceTwister")
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open(scene);
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == scene);
        H.Until(() => H.Text("Lbl_MaxBet") == "Max Play: 1000");
        return H.Server.Users.GetBalance("player1");
    }

    static Color Spot(string path) => GameObject.Find(path.Split('/')[0]).transform.Find(path.Split('/')[1]).GetComponent<Button>().image.color;

    // 10 on the face 4 and 10 on hi; dice 4 5 6 (15: hi, one 4): 10 x 2 + 10 x 3.5 = 55 won; the dice show, the two
    // spots turn green (and every face shown), the win and the balance (start - 20 + 55) show and the server holds the same balance.
    [Fact]
    public void BetOnFaceAndHi_ThreeDice_WinningSpotsHighlighted_WinAndBalance()
    {
        double start = Open();
        // The rules list each payout ten times over: the first (one of a kind) pays 2, the last (a total of 18) 150.
        H.Do("click Btn_GameRules");
        H.Until(() => H.Text("Payout25") == "1500.00");
        Assert.Equal("20.00", H.Text("Payout01"));
        H.Do("click CloseRules");
        GameServer.DiceTwister.Rng = new Dice(4, 5, 6);
        H.Do("click Chip10");
        H.Do("click Straight/4");
        H.Do("click HiMidLow/0");
        Assert.Equal("20", H.Text("Lbl_BetAmt"));
        Assert.Equal((start - 20).ToString(), H.Text("Lbl_Balance"));
        H.Do("click Btn_PlayGame");
        H.Until(() => H.Text("Lbl_WinAmt") != "");
        Assert.Equal("55", H.Text("Lbl_WinAmt"));
        Assert.Equal(new[] { "4", "5", "6", "15" }, new[] { H.Text("Die1Results"), H.Text("Die2Results"), H.Text("Die3Results"), H.Text("TotalResults") });
        Assert.Equal(Color.green, Spot("Straight/4"));
        Assert.Equal(Color.green, Spot("HiMidLow/0"));
        Assert.Equal(Color.white, Spot("Straight/1"));
        Assert.Equal((start + 35).ToString(), H.Text("Lbl_Balance"));
        Assert.Equal(start + 35, H.Server.Users.GetBalance("player1"));
        SicBoTests.HistoryClosed_RebetTaken("4     5     6    20    55", "Straight/5");
        Assert.Equal((start + 5).ToString(), H.Text("Lbl_Balance"));
        H.Leave("click Btn_LeaveRoom");
        Assert.Empty(EngineLoop.Errors);
    }

    // The table allows two straight spots (MAXSTRAIGHTPLAYS 2): a third is refused with the message and costs nothing;
    // more chips on a spot already played are still taken.
    [Fact]
    public void ThirdStraightSpotRefused()
    {
        double start = Open();
        H.Do("click Chip10");
        H.Do("click Straight/1");
        H.Do("click Straight/2");
        H.Do("click Straight/3");
        Assert.Equal("Player can place max 2 Straight bets", H.Text("Lbl_AlertMsg"));
        H.Do("click Straight/2");
        Assert.Equal("30", H.Text("Lbl_BetAmt"));
        Assert.Equal((start - 30).ToString(), H.Text("Lbl_Balance"));
        Assert.Empty(EngineLoop.Errors);
    }

    // Joined at second 38 of the 45-second round: the clock shows the seconds left; the bets (10 on the face 4, 10 on
    // hi) stay with the player until betting closes at 40, then go to the server without Play; at 45 the dice 4 5 6
    // roll: 55 won, the spots green, the balance start + 35 here and on the server.
    [Fact]
    public void Timer_BetsSentWhenBettingCloses_DiceAtGameTime_WinAndBalance()
    {
        GameServer.RoundClock.FirstSecond = 38;
        double start = Open("DiceTwisterTimer");
        H.Until(() => H.Text("lblTimeLeft") != "");
        Assert.InRange(int.Parse(H.Text("lblTimeLeft")), 5, 7);
        GameServer.DiceTwister.Rng = new Dice(4, 5, 6);
        H.Do("click Chip10");
        H.Do("click Straight/4");
        H.Do("click HiMidLow/0");
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 20, 5);
        H.Until(() => H.Text("Lbl_WinAmt") != "", 10);
        Assert.Equal("55", H.Text("Lbl_WinAmt"));
        Assert.Equal(new[] { "4", "5", "6", "15" }, new[] { H.Text("Die1Results"), H.Text("Die2Results"), H.Text("Die3Results"), H.Text("TotalResults") });
        Assert.Equal(Color.green, Spot("Straight/4"));
        Assert.Equal(Color.green, Spot("HiMidLow/0"));
        Assert.Equal((start + 35).ToString(), H.Text("Lbl_Balance"));
        Assert.Equal(start + 35, H.Server.Users.GetBalance("player1"));
        H.Leave("click Btn_LeaveRoom");
        Assert.Empty(EngineLoop.Errors);
    }

    // A player who joins after the round's game time (second 47: the dice of this round are out) finds the table closed
    // and is taken out of the room.
    [Fact]
    public void Timer_JoinedAfterTheGameTime_TableClosed()
    {
        GameServer.RoundClock.FirstSecond = 47;
        Open("DiceTwisterTimer");
        H.Until(() => H.Text("Lbl_AlertMsg") == "Please ReOpen the Table!");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom == null, 5);
    }
}
