using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// SicBo ("SicBo", SicBoGameLogic), played from the scene after a login: the server sends the table's limits and payouts
// on joining; MD rolls three dice, which the test chooses. "SicBoTimer" plays the same table on the server's round
// clock, opened near the end of betting.
public class SicBoTests : IDisposable
{
    sealed class Dice : System.Random
    {
        readonly Queue<int> faces;
        public Dice(params int[] faces) { this.faces = new Queue<int>(faces); }
        public override int Next(int min, int max) => faces.Dequeue();
    }

    public void Dispose()
    {
        GameServer.SicBo.Rng = new System.Random();
        GameServer.RoundClock.FirstSecond = 0;
    }

    // After a round on a dice table (SicBo, DiceTwister): the history lists the round (its row ends with the dice, bet and
    // win); once it is closed, the table takes the rebet (20) and a chip of 10 on the spot.
    internal static void HistoryClosed_RebetTaken(string row, string spot)
    {
        H.Until(() => GameObject.Find("Btn_Rebet") != null);
        H.Do("click Btn_History");
        Assert.EndsWith(row, H.Text("HistoryRows"));
        H.Do("click CloseHistory");
        Assert.Null(GameObject.Find("HistoryRows"));
        H.Do("click Btn_Rebet");
        H.Do("click " + spot);
        Assert.Equal("30", H.Text("Lbl_BetAmt"));
    }

    static Color Spot(string path) => GameObject.Find(path.Split('/')[0]).transform.Find(path.Split('/')[1]).GetComponent<Image>().color;

    // 10 on the face 3 and 10 on big; dice 3 3 5 (11, big, two 3s): 10 x 3 + 10 x 2 = 50 won; the score, the winning
    // spots (green; a face shown without a bet yellow), the win and the balance (start - 20 + 50) show, and the server
    // holds the same balance.
    [Fact]
    public void BetOnFaceAndBig_ThreeDice_WinningSpotsHighlighted_WinAndBalance()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("SicBo");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "SicBo");
        H.Until(() => UnityEngine.Object.FindObjectOfType<SicBoBetRegion>().BetInfo.maxRegionLimit > 0);
        // The rules list each payout ten times over: the first (one die of the face) pays 2, the last (a total of 17) 61.
        H.Do("click Btn_GameRules");
        H.Until(() => H.Text("Payout22") == "610.00");
        Assert.Equal("20.00", H.Text("Payout01"));
        H.Do("click CloseRules");
        double start = H.Server.Users.GetBalance("player1");
        GameServer.SicBo.Rng = new Dice(3, 3, 5);
        H.Do("click Chip10");
        H.Do("click Single/3");
        H.Do("click SmallBig/1");
        Assert.Equal("20", H.Text("Lbl_BetAmt"));
        Assert.Equal((start - 20).ToString(), H.Text("Lbl_Balance"));
        H.Do("click Btn_PlayGame");
        H.Until(() => H.Text("Lbl_WinAmt") != "");
        Assert.Equal("50", H.Text("Lbl_WinAmt"));
        Assert.Equal("11", H.Text("Lbl_Score"));
        Assert.Equal(Color.green, Spot("Single/3"));
        Assert.Equal(Color.green, Spot("SmallBig/1"));
        Assert.Equal(Color.yellow, Spot("Single/5"));
        Assert.Equal(Color.white, Spot("Single/1"));
        Assert.Equal((start + 30).ToString(), H.Text("Lbl_Balance"));
        Assert.Equal(start + 30, H.Server.Users.GetBalance("player1"));
        HistoryClosed_RebetTaken("3     3     5    20    50", "Single/5");
        Assert.Equal(start.ToString(), H.Text("Lbl_Balance"));
        H.Leave("click Btn_LeaveRoom");
        Assert.Empty(EngineLoop.Errors);
    }

    // Joined at second 48 of the 60-second round: the clock shows the seconds left; the bets (10 on the face 3, 10 on
    // big) go to the server when betting closes at 50, and at 60 the dice 3 3 5 roll: 50 won, the balance start + 30.
    [Fact]
    public void Timer_BetsSentWhenBettingCloses_DiceAtGameTime_WinAndBalance()
    {
        GameServer.RoundClock.FirstSecond = 48;
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("SicBoTimer");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "SicBoTimer");
        H.Until(() => UnityEngine.Object.FindObjectOfType<SicBoBetRegion>().BetInfo.maxRegionLimit > 0);
        H.Until(() => int.TryParse(H.Text("lblTimeLeft"), out int left) && left > 0);
        Assert.InRange(int.Parse(H.Text("lblTimeLeft")), 10, 12);
        double start = H.Server.Users.GetBalance("player1");
        GameServer.SicBo.Rng = new Dice(3, 3, 5);
        H.Do("click Chip10");
        H.Do("click Single/3");
        H.Do("click SmallBig/1");
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 20, 5);
        H.Until(() => H.Text("Lbl_WinAmt") != "", 15);
        Assert.Equal("50", H.Text("Lbl_WinAmt"));
        Assert.Equal("11", H.Text("Lbl_Score"));
        Assert.Equal(Color.green, Spot("SmallBig/1"));
        Assert.Equal((start + 30).ToString(), H.Text("Lbl_Balance"));
        Assert.Equal(start + 30, H.Server.Users.GetBalance("player1"));
        H.Leave("click Btn_LeaveRoom");
        Assert.Empty(EngineLoop.Errors);
    }
}
