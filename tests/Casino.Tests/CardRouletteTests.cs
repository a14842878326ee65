using System;
using GameServer;
using UnityEngine;
using Xunit;

// Card Roulette, plain ("CardRoulette", JQKLogic) and on the server's round clock ("CardRouletteTimer", JQKTimerLogic),
// played from the scene after a login. The wheel always draws the same card and bonus.
public class CardRouletteTests : IDisposable
{
    // Draws result for the wheel (13 positions) and roll for the bonus (8: 2X, 9: 3X, else none).
    sealed class Draw : System.Random
    {
        readonly int result, roll;
        public Draw(int result, int roll) { this.result = result; this.roll = roll; }
        public override int Next(int max) => max == 13 ? result : roll;
    }

    public void Dispose()
    {
        CardRoulette.FirstSecond = 1;
        CardRoulette.Rng = new System.Random();
    }

    static double Open(string scene)
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open(scene);
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == scene);
        H.Frames(2);
        return H.Server.Users.GetBalance("player1");
    }

    static string Chips(double amount) => string.Format("{0:0.00}", amount);

    // The angle between the segment of the drawn number and the wheel's pointer.
    static float Misalignment(int number) =>
        Vector3.Angle(GameObject.Find("Wheel/" + number).transform.position, GameObject.Find("Pointer").transform.position);

    [Fact]
    public void CardRoulette_BetsOnTwoCards_SpinStopsOnTheResult_BonusWinHistoryAndBalanceShow()
    {
        CardRoulette.Rng = new Draw(3, 8);
        double start = Open("CardRoulette");
        H.Do("click Chip10");
        H.Do("click Board/3");
        H.Do("click Board/7");
        Assert.Equal("20", H.Text("totalBetLabel"));
        Assert.Equal(Chips(start - 20), H.Text("balanceLabel"));

        H.Do("click Spin");
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 20 + 220);
        H.Until(() => H.Text("lastWin") == "220", 20);
        Assert.True(Misalignment(3) < 0.1f);
        Assert.Equal("220", H.Text("winLabel"));
        Assert.Equal("2X", H.Text("txtBonus"));
        Assert.Equal("2X", GameObject.Find("imageBonus").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.True(GameObject.Find("BonusWinScreen").GetComponent<Animator>().GetBool("Play"));
        Assert.Equal(Chips(start + 200), H.Text("balanceLabel"));
        Assert.Equal("3", H.Text("ResultText0"));
        Assert.Equal("2X", H.Text("ResultBonus0"));

        // The history window shows the round; the next round starts from Rebet, which stakes the same bets again.
        H.Until(() => GameObject.Find("Rebet") != null, 10);
        H.Do("click HistoryButton");
        Assert.Equal(new[] { "", "Spade J (2X)" }, H.Text("LblWinningHand").Split('\n'));
        Assert.Equal(new[] { "", "20" }, H.Text("m_lPlayLabel").Split('\n'));
        Assert.Equal(new[] { "", "220" }, H.Text("m_lWonLabel").Split('\n'));
        H.Do("click CloseHistory");
        H.Do("click Rebet");
        Assert.Equal(Chips(start + 180), H.Text("balanceLabel"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void CardRoulette_BetTheServerRefuses_DoesNotSpinNorTakeChips()
    {
        double start = Open("CardRoulette");
        // The balance went elsewhere since the table opened: the server can't cover the stake.
        H.Server.Users.AddBalance("player1", -start);
        H.Do("click Chip10");
        H.Do("click Board/3");
        H.Do("click Spin");
        H.Until(() => GameObject.Find("AlertText")?.GetComponent<UnityEngine.UI.Text>().text == "ERROR - Server response: Insufficient balance");
        H.Frames(50);
        Assert.Equal(0, H.Server.Users.GetBalance("player1"));
        Assert.Equal("", H.Text("lastWin"));
        Assert.Null(GameObject.Find("ResultText0"));
        // The table plays on: with the chips back, the same bet spins.
        H.Server.Users.AddBalance("player1", start);
        H.Do("click Spin");
        H.Until(() => H.Text("lastWin") != "", 20);
        Assert.Equal(start - 10 + double.Parse(H.Text("lastWin")), H.Server.Users.GetBalance("player1"));
    }

    [Fact]
    public void CardRouletteTimer_BetsOnTwoCards_SentAsBettingCloses_ResultWinHistoryAndBalanceShow()
    {
        CardRoulette.Rng = new Draw(3, 0);
        CardRoulette.FirstSecond = 31;
        double start = Open("CardRouletteTimer");
        var logic = UnityEngine.Object.FindObjectOfType<JQKTimerLogic>();
        H.Until(() => logic.BetAcceptFlag);
        H.Do("click Chip10");
        H.Do("click Board/3");
        H.Do("click Board/3");
        H.Do("click Board/7");
        Assert.Equal("30", H.Text("totalBetLabel"));
        Assert.Equal(Chips(start - 30), H.Text("balanceLabel"));

        // Betting closes 5 seconds before the result, and the bets go to the server.
        H.Until(() => !logic.BetAcceptFlag);
        Assert.Equal("Betting Time is over Now!", H.Text("AlertText"));
        H.Do("click Board/5");
        Assert.Equal("30", H.Text("totalBetLabel"));
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 30);

        H.Until(() => H.Text("lastWin") == "220", 20);
        Assert.True(Misalignment(3) < 0.1f);
        Assert.Equal("N", H.Text("txtBonus"));
        Assert.True(GameObject.Find("WinScreen").GetComponent<Animator>().GetBool("Play"));
        Assert.Equal(Chips(start + 190), H.Text("balanceLabel"));
        Assert.Equal(start + 190, H.Server.Users.GetBalance("player1"));
        Assert.Equal("3", H.Text("ResultText0"));
        H.Until(() => GameObject.Find("HistoryButton").GetComponent<UnityEngine.UI.Button>().interactable);
        H.Do("click HistoryButton");
        Assert.Equal(new[] { "", "Spade J" }, H.Text("LblWinningHand").Split('\n'));
        Assert.Equal(new[] { "", "30" }, H.Text("m_lPlayLabel").Split('\n'));
        H.Do("click CloseHistory");
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }
}
