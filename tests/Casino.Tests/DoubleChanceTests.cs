/*
 * Drives the Double Chance scenes through the H helper: log in, join the scene's room, click chips
 * and betting cells, then compare the labels with the balance stored on H.Server. xUnit builds a
 * new instance for each test, so the constructor fixes the server's draws to 4 then 7 before every
 * test. Dispose puts back a fresh Random and resets RoundClock.FirstSecond, so neither setting
 * leaks into later tests. All the expected amounts follow from that fixed result of 47.
 */
using System;
using GameServer;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Double Chance, played from the scene after a login: "DoubleChance" (spun by the player) and "DoubleChanceTimer" (on the
// server's round clock, opened near the end of betting). The server's wheels always draw 4 (outer) and 7 (inner).
public class DoubleChanceTests : IDisposable
{
    /// <summary>
    /// Returns the given digits in a cycle on every Next call and ignores max, so Digits(4, 7)
    /// yields 4, 7, 4, 7 and so on.
    /// </summary>
    sealed class Digits : System.Random
    {
        readonly int[] d;
        /// <summary>
        /// Counts the calls made so far; taken modulo the array length, it wraps the sequence back
        /// to its start.
        /// </summary>
        int i;
        public Digits(params int[] d) { this.d = d; }
        public override int Next(int max) => d[i++ % d.Length];
    }

    public DoubleChanceTests()
    {
        DoubleChance.Rng = new Digits(4, 7);
    }

    public void Dispose()
    {
        RoundClock.FirstSecond = 0;
        DoubleChance.Rng = new System.Random();
    }

    /// <summary>
    /// Waits for the MainMenu room before opening the scene, then waits for the scene's own room.
    /// The balance is read after that, so it is the amount before any bet.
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
    /// Formats with two decimals and at least two integer digits: 4760 gives "4760.00" and 0 gives
    /// "00.00".
    /// </summary>
    static string Chips(double amount) => string.Format("{0:00.00}", amount);

    /// <summary>
    /// Lets a test call a cell's pointer handlers directly, for input that a "click" command cannot
    /// express.
    /// </summary>
    static DCAllBets Cell(string path) => HostCommands.Find(path).GetComponent<DCAllBets>();

    // The digit a wheel shows at its pointer.
    static bool Shows(string wheel, int digit) =>
        Vector3.Angle(GameObject.Find(wheel + "/" + digit).transform.position, GameObject.Find(wheel + "Pointer").transform.position) < 0.1f;

    [Fact]
    public void DoubleChance_BetsOnBothSingles_TheDouble_AStreetAndACorner_OneRemoved_SpinStopsTheWheelsOnTheResult_WinsPaid()
    {
        double start = Open("DoubleChance");
        H.Do("click Chip10");
        H.Do("click A4");
        H.Do("click B7");
        H.Do("click Doubles/47");
        H.Do("click Doubles/47");
        H.Do("click Doubles/12");
        // A right click takes back the single chip on 12. That leaves A4 10, B7 10, 47 20, the
        // street's ten cells 100 and the corner's ten cells 100, for the total of 240.
        Cell("Doubles/12").OnPointerClick(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Right });
        H.Do("click Streets/4");
        H.Do("click Corners/7");
        // The hover tooltip shows the amount on 47, which is two chips of 10.
        Cell("Doubles/47").OnPointerEnter(null);
        Assert.Equal("20", H.Text("tooltip"));
        Assert.Equal("240", H.Text("totalBetLabel"));
        // The stake is taken off the displayed balance as soon as it is placed, before the spin.
        Assert.Equal(Chips(start - 240), H.Text("balanceLabel"));

        // A4 and B7 pay 90 each, 47 1800, and 47 of the street 40-49 and of the corner 7-97 900 each.
        H.Do("click Spin");
        H.Until(() => H.Text("winLabel") == "3780", 20);
        Assert.Equal("47", H.Text("resultsLabel"));
        // Net change: 3780 won minus 240 staked gives 3540.
        Assert.Equal(Chips(start + 3540), H.Text("balanceLabel"));
        Assert.Equal(start + 3540, H.Server.Users.GetBalance("player1"));
        Assert.True(Shows("OuterRing", 4) && Shows("InnerRing", 7));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void DoubleChanceTimer_BetsTakenUntilBettingCloses_ThenSent_TheTablesDrawPaysThem()
    {
        // Sets where the server's round clock starts, so the table reaches the end of betting soon
        // after joining.
        RoundClock.FirstSecond = 41;
        double start = Open("DoubleChanceTimer");
        var logic = UnityEngine.Object.FindObjectOfType<DCTimerGameLogic>();
        H.Until(() => logic.BetAcceptFlag);
        H.Do("click Chip10");
        H.Do("click B7");
        H.Do("click Corners/7");
        // The label drops by 110 (B7 10 plus the corner's ten cells at 10), but the server balance
        // stays unchanged: timer bets are held by the client until betting closes.
        Assert.Equal(Chips(start - 110), H.Text("balanceLabel"));
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));

        H.Until(() => !logic.BetAcceptFlag, 10);
        // Once betting has closed, a click is refused with an alert and adds no stake.
        H.Do("click A4");
        Assert.Equal("No More Play Please", H.Text("AlertLabel"));
        // Only after the close does the server take the 110.
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 110);

        // B7 pays 90, 47 of the corner 900.
        H.Until(() => H.Text("resultsLabel") == "47", 20);
        Assert.Equal("990", H.Text("winLabel"));
        Assert.Equal(Chips(start + 880), H.Text("balanceLabel"));
        // 990 won minus 110 staked gives 880.
        Assert.Equal(start + 880, H.Server.Users.GetBalance("player1"));
    }

    [Fact]
    public void DoubleChance_ASpotTakesNoMoreThanItsMaximum_NorABetMoreThanTheBalance()
    {
        Open("DoubleChance");
        H.Do("click Chip500");
        H.Do("click Doubles/47");
        H.Do("click Doubles/47");
        H.Do("click Doubles/47");
        // Two 500 chips bring 47 to its limit of 1000, so the third click is refused.
        Assert.Equal("Maximum Bet Amount is :1000", H.Text("AlertLabel"));
        // 4000 left: the street's 40-47 take 500 each, 48 and 49 nothing.
        H.Do("click Streets/4");
        Assert.Equal("Insufficient Balance To Place Bet", H.Text("AlertLabel"));
        // 1000 on 47 plus 4000 across eight street cells.
        Assert.Equal("5000", H.Text("totalBetLabel"));
        Assert.Equal(Chips(0), H.Text("balanceLabel"));
    }
}
