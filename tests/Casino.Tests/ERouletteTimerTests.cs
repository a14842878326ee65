using System;
using System.Linq;
using System.Text.RegularExpressions;
using GameServer;
using UnityEngine;
using Xunit;

// Lucky 36 Timer and Lucky 36 mini Timer, played from the lobby. The clocks are wall-clock time: each test joins a
// table whose server round is a few seconds from closing (ERouletteTimerGame.JoinTimer).
public class ERouletteTimerTests
{
    // Logs in, sets the server's table clock to `left` seconds of betting and opens the game's lobby tile.
    static void Open(string scene, int left)
    {
        H.Login();
        ERouletteTimerGame.JoinTimer = ERouletteMiniTimerGame.JoinTimer = left;
        HostCommands.Click(UnityEngine.Object.FindObjectsOfType<JoinRoom>().First(t => t.roomName == scene).gameObject);
        H.Until(() => H.Scene == scene && GameObject.Find("TimerLabel") != null && TimeLeft() <= left);
    }

    // The seconds of betting the table's timer shows; none once betting has closed.
    static int? TimeLeft() => int.TryParse(H.Text("TimerLabel").Replace("Time Left: ", ""), out int s) ? s : null;

    static string Balance(double b) => string.Format("{0:00.00}", b);

    // Pick a chip, 10 on 17 and 10 on red, Clear, the same again with 10 on 0-00 and Double; the bets go out at the close; the spin's
    // number stops the wheel once the ball meets it; result, win and balance; Replay next round; History; Leave.
    static void PlayRound(string scene, int left, Func<int> numberToStop)
    {
        try
        {
            Open(scene, left);
            H.Do("click Chip10");
            H.Do("click Straight/17");
            H.Do("click RED/1");
            Assert.Equal(Balance(4980), H.Text("balanceLabel"));
            Assert.Equal("20", H.Text("totalBetLabel"));
            H.Do("click Clear");
            Assert.Equal(Balance(5000), H.Text("balanceLabel"));
            H.Do("click Straight/17");
            H.Do("click RED/1");
            H.Do("click Five/1");
            H.Do("click Double");
            Assert.Equal(Balance(4940), H.Text("balanceLabel"));
            Assert.Equal("60", H.Text("totalBetLabel"));

            H.Until(() => H.Server.Users.GetBalance("player1") == 4940, left);
            H.Until(() => numberToStop() >= 0, 10);
            int n = numberToStop();
            H.Frames(2);
            H.Do("trigger Wheel Ball");
            H.Do("trigger Wheel/Pockets/" + n + " Ball");
            H.Until(() => H.Text("winLabel") != "");
            int[] red = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
            double win = (n == 17 ? 720 : 0) + (red.Contains(n) ? 40 : 0) + (n == 0 || n == 37 ? 360 : 0);
            string shown = n == 37 ? "00" : n.ToString();
            Assert.Equal(shown, Regex.Replace(H.Text("resultsLabel"), "<[^>]*>", "").Trim());
            Assert.Contains("You Won  : " + win, H.Text("winLabel"));
            Assert.Equal(4940 + win, H.Server.Users.GetBalance("player1"));
            Assert.Equal(Balance(4940 + win), H.Text("balanceLabel"));
            Assert.Contains(shown, H.Text("previousResultsLabel"));

            H.Until(() => GameObject.Find("Replay") != null && TimeLeft() > 10, 12);
            H.Do("click Replay");
            Assert.Equal(Balance(4880 + win), H.Text("balanceLabel"));
            Assert.Equal("60", H.Text("totalBetLabel"));
            H.Do("click History");
            Assert.EndsWith("\n" + shown, H.Text("m_lBallPosLabel"));
            H.Do("click CloseHistory");
            H.Leave("click Leave");
            Assert.Equal(4940 + win, H.Server.Users.GetBalance("player1"));
            Assert.Empty(EngineLoop.Errors);
        }
        finally { ERouletteTimerGame.JoinTimer = 60; ERouletteMiniTimerGame.JoinTimer = 40; }
    }

    [Fact]
    public void TimerRoundPlaysFromBetToResultAndLeaves() =>
        PlayRound("ERouletteTimer", 13, () => UnityEngine.Object.FindObjectOfType<ERGameLogicTimer>().isWheelRotating ? UnityEngine.Object.FindObjectOfType<ERBallSpeedManagerTimer>().numberToStop : -1);

    [Fact]
    public void MiniTimerRoundPlaysFromBetToResultAndLeaves() =>
        PlayRound("ERouletteMiniTimer", 8, () => UnityEngine.Object.FindObjectOfType<ERGameLogicMiniTimer>().isWheelRotating ? UnityEngine.Object.FindObjectOfType<ERBallSpeedManagerMiniTimer>().numberToStop : -1);

    // The server refuses bets the wallet no longer covers: the player is told nothing was taken and leaves the table.
    [Fact]
    public void RefusedBetIsNotTakenAndLeavesTheTable()
    {
        try
        {
            Open("ERouletteTimer", 13);
            H.Do("click Chip100");
            H.Do("click Straight/17");
            H.Server.Users.AddBalance("player1", -4950);
            H.Until(() => GameObject.Find("AlertMsg") != null && H.Text("AlertMsg").StartsWith("Play request did not reach"), 13);
            H.Until(() => H.Scene == "MainMenu", 5);
            Assert.Equal(50, H.Server.Users.GetBalance("player1"));
        }
        finally { ERouletteTimerGame.JoinTimer = 60; }
    }
}
