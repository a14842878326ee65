using System;
using GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Dice Color, played from the scene after a login. The server's dice roll red, red, yellow, then green, black, white.
public class DiceColorTests : IDisposable
{
    sealed class Faces : System.Random
    {
        readonly int[] d;
        int i;
        public Faces(params int[] d) { this.d = d; }
        public override int Next(int min, int max) => d[i++ % d.Length];
    }

    public DiceColorTests()
    {
        DiceColor.Rng = new Faces(4, 4, 1, 2, 3, 5);
    }

    public void Dispose()
    {
        DiceColor.Rng = new System.Random();
    }

    static bool Lit(string name) => GameObject.Find(name).GetComponent<Image>().enabled;

    [Fact]
    public void DiceColor_BetOnTwoColours_SpinShowsTheDiceAndFaces_AWinThenATryAgain_BalanceFollows()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("DiceColor");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "DiceColor");
        double start = H.Server.Users.GetBalance("player1");
        H.Until(() => H.Text("balanceLabel") == " " + start);
        H.Do("click Chip10");
        H.Do("click Red");
        H.Do("click Blue");
        Assert.Equal("20", H.Text("totalBetLabel"));
        Assert.Equal(string.Format("{0:00.00}", start - 20), H.Text("balanceLabel"));

        // Red shows twice: 10 back and 20 won; blue loses.
        H.Do("click Spin");
        H.Until(() => H.Text("paidAmt") == "30.0", 10);
        Assert.True(Lit("youWinSprite"));
        Assert.False(Lit("tryAgainSprite"));
        Assert.True(Lit("face4") && Lit("face1") && !Lit("face6"));
        Assert.Equal(Color.red, GameObject.Find("Result1/Dice1").GetComponent<Image>().color);
        Assert.Equal(Color.yellow, GameObject.Find("Result1/Dice3").GetComponent<Image>().color);
        Assert.Equal(string.Format("{0:00.00}", start + 10), H.Text("balanceLabel"));
        Assert.Equal(start + 10, H.Server.Users.GetBalance("player1"));

        // The same bets again: green, black, white, so try again.
        H.Do("click Spin");
        H.Until(() => H.Text("paidAmt") == "0.0", 10);
        Assert.True(Lit("tryAgainSprite"));
        Assert.False(Lit("youWinSprite"));
        Assert.False(Lit("face4"));
        Assert.Equal(string.Format("{0:00.00}", start - 10), H.Text("balanceLabel"));
        Assert.Equal(start - 10, H.Server.Users.GetBalance("player1"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    // Double after a lost round stakes the kept bets again, and doubles them only as far as the balance covers: with
    // 20 left for the kept 20, the 20 is taken and nothing more.
    [Fact]
    public void DiceColor_DoubleAfterALoss_TakesTheKeptBetsAsFarAsTheBalanceCovers()
    {
        DiceColor.Rng = new Faces(2, 3, 5);
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Server.Users.AddBalance("player1", 40 - H.Server.Users.GetBalance("player1"));
        NetworkManager.sfs.Send(new Sfs2X.Requests.ExtensionRequest("getchips", new Sfs2X.Entities.Data.SFSObject()));
        H.Until(() => NetworkManager.Instance.DRealChips == 40);
        H.Open("DiceColor");
        H.Until(() => H.Text("balanceLabel") == " 40");
        H.Do("click Chip10");
        H.Do("click Red");
        H.Do("click Blue");
        H.Do("click Spin");
        H.Until(() => H.Text("paidAmt") == "0.0", 10);
        H.Do("click Double");
        Assert.Equal(("20", "00.00"), (H.Text("totalBetLabel"), H.Text("balanceLabel")));
    }
}
