using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RouletteZeroTests
{
    readonly List<string> exceptions = new List<string>();

    public RouletteZeroTests()
    {
        // Short rounds: a 1 s pause, 3 s of betting, a 1 s spin.
        GameServer.RouletteZero.PauseSeconds = 1;
        GameServer.RouletteZero.BetSeconds = 3;
        GameServer.RouletteZero.SpinSeconds = 1;
    }

    void Open()
    {
        Debug.Logged += (s, t) => { if (t == LogType.Exception) exceptions.Add(s); };
        H.Login();
        HostCommands.Click(Object.FindObjectsOfType<JoinRoom>().First(t => t.roomName == "Roulate_0").gameObject);
        H.Until(() => H.Scene == "Roulate_0" && H.Text("TxtGameID").StartsWith("GAME ID : RZ"));
    }

    // Waits for the next round's betting to open (INIT_GAME, then GAME_TIMER_START restarts the countdown).
    static void NextBetting()
    {
        H.Until(() => H.Text("TxtAdminText").StartsWith("Next game starts in"));
        H.Until(() => H.Text("TxtTimer") == "3");
    }

    static string Stake(string box) => H.Text("Stake_" + box);
    static double Balance => H.Server.Users.GetBalance("player1");

    // What the stake of 10 on each of 17, first dozen, Even, Odd and 0 wins on n.
    static int Win(int n) => (n == 17 ? 360 : 0) + (n >= 1 && n <= 12 ? 30 : 0) + (n > 0 && n % 2 == 0 ? 20 : 0) + (n % 2 == 1 ? 20 : 0) + (n == 0 ? 360 : 0);

    // A click on a box: the mouse's press and its release, a frame each.
    static void Click(string box)
    {
        H.Do("click " + box);
        H.Frames(2);
    }

    static void BetTens()
    {
        H.Do("click Chip_10");
        foreach (string box in new[] { "17", "_1st12", "Even", "Odd", "0" }) Click(box);
    }

    static int Result() => int.Parse(H.Text("Hist_9"));

    [Fact]
    public void BetsPlayARoundWinIsClaimedAndTheBoardButtonsWork()
    {
        // a box clicked in the pause before the first round's timer starts takes the chip (the one worth 1 is picked at
        // start); a right click takes it off
        GameServer.RouletteZero.PauseSeconds = 5;
        Open();
        GameServer.RouletteZero.PauseSeconds = 1;
        Click("17");
        Assert.Equal(("1", "1", "4999"), (Stake("17"), H.Text("TxtPlayChips"), H.Text("TxtTotalBalance")));
        H.Do("click 17 right");
        Assert.Empty(exceptions);
        NextBetting();
        // the board: chips on boxes, Double, Remove, Clear
        H.Do("click Chip_5");
        foreach (string box in new[] { "17", "_1st12", "Even", "Odd", "0" }) Click(box);
        Assert.Equal(("5", "25", "4975"), (Stake("17"), H.Text("TxtPlayChips"), H.Text("TxtTotalBalance")));
        H.Do("click BTN_DOUBLE");
        Assert.Equal(("10", "10", "50", "4950"), (Stake("17"), Stake("Odd"), H.Text("TxtPlayChips"), H.Text("TxtTotalBalance")));
        H.Do("click BTN_REMOVE_BET");
        Click("Odd");
        H.Do("click BTN_REMOVE_BET");
        Assert.Equal(("", "40", "4960"), (Stake("Odd"), H.Text("TxtPlayChips"), H.Text("TxtTotalBalance")));
        // a right click takes the box's stake off
        H.Do("click Even right");
        H.Frames(2);
        Assert.Equal(("", "30", "4970"), (Stake("Even"), H.Text("TxtPlayChips"), H.Text("TxtTotalBalance")));
        // a chip over the balance on an empty box is refused with a message
        H.Do("click Chip_500");
        for (int i = 0; i < 9; i++) Click("17");
        Click("Odd");
        Assert.Equal(("4510", "", "470", "Insufficient Balance!"), (Stake("17"), Stake("Odd"), H.Text("TxtTotalBalance"), H.Text("TxtAdminText")));
        H.Do("click BTN_CLEAR");
        Assert.Equal(("", "", "0", "5000"), (Stake("17"), Stake("Even"), H.Text("TxtPlayChips"), H.Text("TxtTotalBalance")));
        // the bet: sent, the stake taken, a ticket given
        BetTens();
        H.Do("click BTN_BET");
        H.Until(() => H.Text("TxtHandId").StartsWith("R0"));
        string ticket = H.Text("TxtHandId");
        H.Until(() => H.Text("TxtTotalBalance") == "4950");
        Assert.Equal(4950, Balance);
        // the spin and the result: Even, Odd and 0 cover every number, so it wins; auto claim is off, so it waits
        H.Until(() => H.Text("TxtWinChips") != "0");
        int win = Win(Result());
        Assert.Equal(win.ToString(), H.Text("TxtWinChips"));
        Assert.Equal(4950, Balance);
        // the history panel lists the ticket; claiming it pays once
        H.Do("click BTN_INFO");
        H.Until(() => GameObject.Find("Game_InfoContent")?.transform.childCount == 1);
        Assert.Equal((ticket, "50", win.ToString(), Result().ToString()), (H.Text("TxtTicketID"), H.Text("TxtPlay"), H.Text("TxtWin"), H.Text("TxtResult")));
        Assert.Equal(ticket, H.Text("Txt_TicketID_Details"));
        H.Do("click BTN_CLAIM");
        H.Until(() => H.Text("TxtTotalBalance") == (4950 + win).ToString());
        Assert.Equal(4950 + win, Balance);
        H.Do("click BTN_CLAIM");
        H.Do("click BTN_ALLCLAIM");
        H.Do("click BTN_GAME_REPORT");
        H.Until(() => GameObject.Find("Game_InfoContent").transform.GetChild(0).name.StartsWith("PFB_GAME_REPORT"));
        Assert.Equal((System.DateTime.Now.ToString("d/M/yyyy"), "50", win.ToString()), (H.Text("TxtDate"), H.Text("TxtPlay"), H.Text("TxtWin")));
        Assert.Equal(4950 + win, Balance);
        H.Do("click BTN_CLOSE_INFO");
        H.Until(() => GameObject.Find("Txt_TicketID_Details") == null, 2);
        // the next round files the last one in the table's history; Repeat puts the last bet back on the board
        NextBetting();
        Assert.Equal((ticket, "50", win.ToString(), "Win"), (H.Text("handId"), H.Text("play"), H.Text("win"), H.Text("status")));
        Assert.Equal("", Stake("17"));
        H.Do("click BTN_REPET");
        Assert.Equal(("10", "10", "10", "50"), (Stake("17"), Stake("_1st12"), Stake("0"), H.Text("TxtPlayChips")));
        // leaving: back to the lobby with the balance
        H.Do("click BTN_EXIT");
        H.Until(() => H.Scene == "MainMenu");
        H.Frames(2);
        Assert.Equal((4950 + win).ToString(), H.Text("realChips"));
        Assert.Equal(4950 + win, Balance);
        Assert.Empty(EngineLoop.Errors);
        Assert.Empty(exceptions);
    }

    [Fact]
    public void WithAutoClaimAWinIsPaidAtOnceAndNotAgainOnClaim()
    {
        Open();
        H.Do("click Toggle_AC");
        NextBetting();
        BetTens();
        H.Do("click BTN_BET");
        H.Until(() => Balance == 4950);
        H.Until(() => H.Text("TxtWinChips") != "0");
        int win = Win(Result());
        H.Until(() => H.Text("TxtTotalBalance") == (4950 + win).ToString());
        Assert.Equal(4950 + win, Balance);
        H.Do("click BTN_INFO");
        H.Until(() => GameObject.Find("Game_InfoContent")?.transform.childCount == 1);
        H.Do("click BTN_ALLCLAIM");
        H.Do("click BTN_CLAIM");
        H.Do("click BTN_GAME_REPORT");
        H.Until(() => GameObject.Find("Game_InfoContent").transform.GetChild(0).name.StartsWith("PFB_GAME_REPORT"));
        Assert.Equal(4950 + win, Balance);
        Assert.Empty(EngineLoop.Errors);
        Assert.True(exceptions.Count == 0, string.Join("\n", exceptions));   // each exception's whole text: message and stack
    }
}
