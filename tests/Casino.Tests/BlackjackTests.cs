using TMPro;
using UnityEngine;
using Xunit;

// Blackjack (scene "Blackjack", BJGameLogic): its code offers the betting only (no deal and no server requests), played
// from the scene after a login.
public class BlackjackTests
{
    static string T(string name) => GameObject.Find(name).GetComponent<TMP_Text>().text;

    [Fact]
    public void ChipsStackOnTheSelectedSpot_TopChipTakenBack_BalanceFollows_PanelsOpenAndClose()
    {
        H.Login();
        double start = H.Server.Users.GetBalance("player1");
        H.Do("scene Blackjack");
        H.Until(() => H.Scene == "Blackjack");
        H.Frames(2);

        H.Do("click Chip100");
        H.Do("click BetPos9");
        H.Do("click Chip500");
        H.Do("click Chip50");
        Assert.Equal(("100", "550"), (H.Text("chipsTotal3"), H.Text("chipsTotal9")));
        Assert.Equal(("650", (start - 650).ToString("0.00")), (T("playAmtLabel"), H.Text("txtBalance")));
        H.Frames(1);
        Assert.Equal(3, GameObject.FindObjectsOfType<ChipAnimationScript>().Length);

        H.Do("call BetPos9 OnRightClicked");
        Assert.Equal(("500", "600", (start - 600).ToString("0.00")), (H.Text("chipsTotal9"), T("playAmtLabel"), H.Text("txtBalance")));
        // Nothing is sent: the server's balance stays.
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));

        H.Do("click History");
        Assert.NotNull(GameObject.Find("historyPanel"));
        H.Frames(1);
        H.Do("click CloseHistory");
        Assert.Null(GameObject.Find("historyPanel"));
        H.Do("click Rules");
        H.Frames(1);
        H.Do("click CloseRules");
        Assert.Null(GameObject.Find("rulesPanel"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AChipAboveTheBalanceIsRefused()
    {
        H.Login();
        double start = H.Server.Users.GetBalance("player1");
        H.Do("scene Blackjack");
        H.Until(() => H.Scene == "Blackjack");
        H.Frames(2);
        int n = (int)(start / 1000);
        for (int i = 0; i < n; i++) H.Do("click Chip1000");
        H.Do("click Chip1000");
        Assert.Equal("Not enough balance", H.Text("AlertText"));
        Assert.Equal(((n * 1000).ToString(), (start - n * 1000).ToString("0.00")), (H.Text("chipsTotal3"), H.Text("txtBalance")));
    }
}
