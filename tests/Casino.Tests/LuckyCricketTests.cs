using System;
using GameServer;
using UnityEngine;
using Xunit;

// Lucky Cricket, plain ("LuckyCricket", LCLogic) and on its round clock ("LuckyCricketTimer", LCTimerLogic), played
// from the scene after a login. The server always draws player 3 and the bonus slot of multiplier 3.
public class LuckyCricketTests : IDisposable
{
    // Draws the player first, then the index of the bonus slot (LuckyCricket.Bonuses[2] is 3).
    sealed class Draws : System.Random
    {
        int n;
        public override int Next(int max) => n++ % 2 == 0 ? 3 : 2;
    }

    public LuckyCricketTests()
    {
        LuckyCricket.Rng = new Draws();
    }

    public void Dispose()
    {
        LuckyCricket.Rng = new System.Random();
    }

    static double Open(string scene)
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open(scene);
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == scene);
        return H.Server.Users.GetBalance("player1");
    }

    static string Tmp(string name) => GameObject.Find(name).GetComponent<TMPro.TextMeshProUGUI>().text;

    [Fact]
    public void LuckyCricket_ChoosesTeam_BetsOnTwoPlayers_Spin_ResultNamesPlayerAndBonus_WinAndBalance()
    {
        double start = Open("LuckyCricket");
        H.Frames(2);
        H.Do("click TeamSwitch");
        Assert.Contains("TeamSwitch: [AustraliaButton]", H.Do("show"));
        H.Do("click Chip10");
        H.Do("click Players/3");
        H.Do("click Players/7");
        Assert.Equal("20", H.Text("totalBetLabel"));
        Assert.Equal((start - 20).ToString("0.00"), H.Text("balanceLabel"));

        H.Do("click Spin");
        H.Until(() => H.Text("lastWin") == "300");
        Assert.Equal(start + 280, H.Server.Users.GetBalance("player1"));
        Assert.Equal((start + 280).ToString("0.00"), H.Text("balanceLabel"));
        Assert.Equal("300", H.Text("winLabel"));
        Assert.Equal("3", Tmp("multiplierText"));
        Assert.Equal("3X", H.Text("txtBonus"));
        Assert.Equal("4", H.Text("ResultName0"));

        // The round ends with the win announced and Rebet offered.
        H.Until(() => GameObject.Find("AlertLabel") != null && H.Text("AlertLabel") == "You Won 300", 5);
        Assert.True(GameObject.Find("Rebet") != null);
        // History hides Rebet until its close is clicked; then Rebet stakes the bets again.
        H.Do("click History");
        Assert.EndsWith("\nLabuschagne (3X)", H.Text("LblWinningHand"));
        Assert.Null(GameObject.Find("Rebet"));
        H.Do("click CloseHistory");
        H.Do("click Rebet");
        Assert.Equal((start + 260).ToString("0.00"), H.Text("balanceLabel"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void LuckyCricketTimer_BetsThenTeam_SentWhenBettingCloses_ResultNamesPlayer_WinAndBalance()
    {
        double start = Open("LuckyCricketTimer");
        var logic = UnityEngine.Object.FindObjectOfType<LCTimerLogic>();
        // The round clock starts 27 s into its 49 s round: betting closes at 35 and the bets go at 36.
        UnityEngine.Object.FindObjectOfType<NetworkManager>().timeValue = 27;
        H.Until(() => logic.BetAcceptFlag);
        H.Do("click Chip10");
        H.Do("click Players/3");
        H.Do("click Players/7");
        H.Do("click TeamSwitch");
        Assert.Contains("Flag: [AustraliaFlag]", H.Do("show"));
        Assert.Equal("20", H.Text("totalBetLabel"));
        Assert.Equal((start - 20).ToString("0.00"), H.Text("balanceLabel"));
        // Chips added from outside while betting is open wait for Refresh: the result's balance leaves them out.
        H.Server.Users.TopUp("player1", 100);
        NetworkManager.sfs.Send(new Sfs2X.Requests.ExtensionRequest("getchips", new Sfs2X.Entities.Data.SFSObject()));
        H.Until(() => GameObject.Find("Refresh") != null);

        H.Until(() => !logic.BetAcceptFlag, 15);
        H.Do("click Players/5");
        Assert.Equal("No More Play Please", H.Text("AlertLabel"));
        Assert.Equal("20", H.Text("totalBetLabel"));

        H.Until(() => H.Text("lastWin") == "300", 15);
        Assert.Equal(start + 380, H.Server.Users.GetBalance("player1"));
        Assert.Equal((start + 280).ToString("0.00"), H.Text("balanceLabel"));
        Assert.Equal("3", Tmp("multiplierText"));
        H.Do("click Refresh");
        Assert.Equal((start + 380).ToString("0.00"), H.Text("balanceLabel"));
        // The history rows show in the history window, until its close is clicked.
        H.Until(() => GameObject.Find("History").GetComponent<UnityEngine.UI.Button>().interactable);
        H.Do("click History");
        Assert.EndsWith("\nLabuschagne (3)", H.Text("LblWinningHand"));
        H.Do("click CloseHistory");
        Assert.Null(GameObject.Find("LblWinningHand"));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }
}
