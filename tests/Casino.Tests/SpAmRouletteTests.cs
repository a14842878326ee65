/*
 * Drives two timed American roulette scenes end to end against the in-process server. A stubbed
 * generator fixes the ball, and FirstSecond shifts the round clock. Each test sets the clock,
 * opens the table through Open, places chips, and then checks the labels and the server balance as
 * the round moves from betting to spin to payout. FunRouletteTimer charges only when BetOK is
 * clicked and credits only when TakeWin is. SpecialAmRouletteTimer charges when betting closes and
 * credits the win by itself.
 */
using System;
using GameServer;
using UnityEngine;
using Xunit;

// The American roulette tables on a timer: "FunRouletteTimer" (SpAmGameLogicTimer2) and "SpecialAmRouletteTimer"
// (SpAmGameLogicTimer), played from the scene after a login. The server's clock opens near the result, and the ball
// always lands on 17.
public class SpAmRouletteTests : IDisposable
{
    /// <summary>
    /// Returns the same number for every Next(max) call whatever max is, so every draw the server
    /// makes yields it.
    /// </summary>
    sealed class Always : System.Random
    {
        readonly int n;
        public Always(int n) { this.n = n; }
        public override int Next(int max) => n;
    }

    public SpAmRouletteTests()
    {
        // Rng is static, so each test installs the stub here, and Dispose puts a fresh generator
        // back for the tests that follow.
        SpAmRoulette.Rng = new Always(17);
    }

    public void Dispose()
    {
        // Both statics outlive this instance, so they are reset rather than left for the next test
        // class.
        SpAmRoulette.FirstSecond = 0;
        SpAmRoulette.Rng = new System.Random();
    }

    /// <summary>
    /// Logs in, waits for the lobby room, opens the scene and waits until its room is joined. The
    /// returned server balance is the baseline for every expected amount.
    /// </summary>
    static double Open(string scene)
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open(scene);
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == scene);
        return H.Server.Users.GetBalance("player1");
    }

    /// <summary>
    /// Matches the balance label's format of at least two integer digits and two decimals, so 4970
    /// becomes "4970.00".
    /// </summary>
    static string Chips(double amount) => string.Format("{0:00.00}", amount);

    [Fact]
    public void FunRouletteTimer_BetsOnTwoSpots_BetOkSendsThem_ResultWinIsTaken_HistoryUpdates_Leaves()
    {
        SpAmRoulette.FirstSecond = 36;
        double start = Open("FunRouletteTimer");
        var logic = UnityEngine.Object.FindObjectOfType<SpAmGameLogicTimer2>();
        // The table's round is the server's: betting is late, 14 s before its result.
        H.Until(() => H.Text("TimerLabel").StartsWith("Time Left: "), 2);
        // Substring(11) skips the eleven characters of "Time Left: ", leaving only the seconds.
        Assert.InRange(int.Parse(H.Text("TimerLabel").Substring(11)), 12, 14);
        H.Do("click Chip10");
        H.Do("click Numbers/17");
        H.Do("click Numbers/20");
        H.Do("click Numbers/5");
        // The right-click takes back the chip just placed on 5, so the stake is 10 each on 17, 20
        // and the split, 30 in all.
        H.Do("click Numbers/5 right");
        H.Do("click Split/17");
        Assert.Equal("30", H.Text("totalBetLabel"));
        Assert.Equal(Chips(start - 30), H.Text("balanceLabel"));

        // Only BetOK charges the server. Until then, the lower balance is shown only on the
        // client.
        H.Do("click BetOK");
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 30);
        H.Do("click Numbers/5");
        Assert.Equal("Bet are confirmed, cant change now !", H.Text("AlertMsg"));
        Assert.Equal("30", H.Text("totalBetLabel"));

        // 17 pays 36 times and the split of 17 and 20 18 times.
        H.Until(() => logic.isWheelRotating, 20);
        H.Do("trigger BaseWheel Ball");
        // 10 × 36 + 10 × 18 = 540. The server balance stays at start - 30 until the win is taken.
        H.Until(() => H.Text("winLabel") == "540");
        Assert.Contains(">17<", H.Text("resultsLabel"));
        Assert.Equal(start - 30, H.Server.Users.GetBalance("player1"));

        H.Do("click TakeWin");
        // start - 30 + 540 = start + 510.
        H.Until(() => H.Text("balanceLabel") == Chips(start + 510));
        Assert.Equal(start + 510, H.Server.Users.GetBalance("player1"));

        // History and leaving are open again once the next round's betting is.
        H.Until(() => logic.leaveTable.interactable, 15);
        H.Do("click History");
        // Each history column begins with an empty line before the round's entry.
        Assert.Equal(new[] { "", "17" }, H.Text("m_lBallPosLabel").Split('\n'));
        Assert.Equal(new[] { "", "30" }, H.Text("m_lPlayLabel").Split('\n'));
        Assert.Equal(new[] { "", "540" }, H.Text("m_lWonLabel").Split('\n'));
        H.Do("click CloseHistory");
        H.Leave("click LeaveTable");
    }

    [Fact]
    public void SpecialAmRouletteTimer_BetsPlacedAndRemoved_SentWhenTheRoundCloses_ResultWinAndHistory()
    {
        SpAmRoulette.FirstSecond = 37;
        double start = Open("SpecialAmRouletteTimer");
        var logic = UnityEngine.Object.FindObjectOfType<SpAmGameLogicTimer>();
        H.Until(() => logic.BetAcceptFlag);
        H.Do("click Chip10");
        H.Do("click Numbers/17");
        // Two clicks stack 20 on 17, the right-click removes the chip on 20, and Outside/4 adds
        // 10, giving 30.
        H.Do("click Numbers/17");
        H.Do("click Numbers/20");
        H.Do("click Numbers/20 right");
        H.Do("click Outside/4");
        Assert.Equal("30", H.Text("totalBetLabel"));
        Assert.Equal(Chips(start - 30), H.Text("balanceLabel"));

        H.Until(() => !logic.BetAcceptFlag);
        H.Do("click Numbers/5");
        Assert.Equal("No More Play Please", H.Text("AlertLabel"));
        // The bets are held on the client until the round closes, so the server still shows the
        // starting balance.
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 30);

        // 17 pays 36 times and odd twice.
        H.Until(() => logic.isWheelRotating, 10);
        H.Do("trigger BaseWheel Ball");
        // 20 × 36 + 10 × 2 = 740, credited without any TakeWin step: start - 30 + 740 = start +
        // 710.
        H.Until(() => H.Text("winLabel") == "740");
        Assert.Equal(Chips(start + 710), H.Text("balanceLabel"));
        Assert.Equal(start + 710, H.Server.Users.GetBalance("player1"));
        H.Do("click History");
        Assert.Equal("17", H.Text("m_lBallPosLabel"));
        Assert.Equal("30", H.Text("m_lPlayLabel"));
        Assert.Equal("740", H.Text("m_lWonLabel"));
        H.Do("click CloseHistory");
        H.Frames(5);
        // A few frames let the results strip refresh, and it then holds the result with a leading
        // space.
        Assert.Equal(" 17", H.Text("resultsLabel"));
        Assert.Contains("17", string.Concat(logic.pr));
        H.Leave("click Leave");
    }
}
