using System;
using System.Collections.Generic;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Dice Twister ("DiceTwister", DiceTwisterGameLogic), played from the scene after a login: the server sends the table's
// limits and payouts on joining; MD plays the bets on three dice, which the tests choose.
public class DiceTwisterTests : IDisposable
{
    // Gives the dice in order.
    sealed class Dice : System.Random
    {
        readonly Queue<int> faces;
        public Dice(params int[] faces) { this.faces = new Queue<int>(faces); }
        public override int Next(int min, int max) => faces.Dequeue();
    }

    public void Dispose() => GameServer.DiceTwister.Rng = new System.Random();

    static double Open()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Do("scene DiceTwister");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "DiceTwister");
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
}
