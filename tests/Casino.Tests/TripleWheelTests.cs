/*
 * Plays the Triple Wheel scenes against the server with the rings' draws fixed. It checks bets on
 * the single, double and triple tables, row bets, removal, per-spot maximums and payouts. The
 * player-spun table charges and pays on Spin. The timed table shows the stake on the client and
 * charges only when betting closes, with RoundClock.FirstSecond shifting its round. Dispose resets
 * both statics, because later tests share them.
 */
using System;
using GameServer;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// Triple Wheel, played from the scene after a login: "TripleWheel" (spun by the player) and "TripleWheelTimer" (on the
// server's round clock, opened near the end of betting). The server's rings always draw 7, 4, 2.
public class TripleWheelTests : IDisposable
{
    sealed class Digits : System.Random
    {
        readonly int[] d;
        int i;
        public Digits(params int[] d) { this.d = d; }
        /// <summary>
        /// Cycles through the given digits and ignores max. The modulo wraps after the last digit,
        /// so further draws repeat 7, 4, 2.
        /// </summary>
        public override int Next(int max) => d[i++ % d.Length];
    }

    public TripleWheelTests()
    {
        TripleWheel.Rng = new Digits(7, 4, 2);
    }

    public void Dispose()
    {
        RoundClock.FirstSecond = 0;
        TripleWheel.Rng = new System.Random();
    }

    static double Open(string scene)
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open(scene);
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == scene);
        return H.Server.Users.GetBalance("player1");
    }

    static string Chips(double amount) => string.Format("{0:00.00}", amount);

    /// <summary>
    /// Gives direct access to a bet cell's handler, so a test can send right-clicks and hover
    /// events to it.
    /// </summary>
    static TripleWheelBets Cell(string path) => HostCommands.Find(path).GetComponent<TripleWheelBets>();

    // The digit a ring shows at the pointer.
    static bool Shows(string ring, int digit) =>
        Vector3.Angle(GameObject.Find(ring + "/" + digit).transform.position, GameObject.Find("Pointer").transform.position) < 0.1f;

    [Fact]
    public void TripleWheel_BetsOnTheThreeTables_ARow_OneRemoved_SpinStopsTheRingsOnTheResult_WinsPaid()
    {
        double start = Open("TripleWheel");
        H.Do("click Chip10");
        H.Do("click Single/7");
        H.Do("click Double/74");
        H.Do("click Double/74");
        H.Do("click Double/11");
        // The right-click takes back the 10 just placed on 11, leaving that cell empty.
        Cell("Double/11").OnPointerClick(new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Right });
        // A row bet puts the chip on each of the ten numbers from 30 to 39, 100 in all.
        H.Do("click Rows/3");
        // Range700 places no chip, as the total shows, and Triple/42 is then paid as 742.
        H.Do("click Range700");
        H.Do("click Triple/42");
        Cell("Double/74").OnPointerEnter(null);
        // Hovering shows the stake on a cell: here, two 10 chips on 74.
        Assert.Equal("20", H.Text("tooltip"));
        // 10 + 20 + 100 + 10 = 140.
        Assert.Equal("140", H.Text("totalBetLabel"));
        Assert.Equal(Chips(start - 140), H.Text("balanceLabel"));

        // 7 on Single pays 90, 74 on Double 1800, 742 on Triple 9000; the row 30-39 loses.
        H.Do("click Spin");
        H.Until(() => H.Text("winLabel") == "10890", 20);
        Assert.Equal(new[] { "7", "74", "742" }, new[] { H.Text("resultsLabel"), H.Text("resultsLabel2"), H.Text("resultsLabel3") });
        // start - 140 + 10890 = start + 10750, credited on the spin.
        Assert.Equal(Chips(start + 10750), H.Text("balanceLabel"));
        Assert.Equal(start + 10750, H.Server.Users.GetBalance("player1"));
        // The test waits on the rings after the payout, until each one rests with its drawn digit
        // at the pointer.
        H.Until(() => Shows("OuterRing", 7) && Shows("Inner1Ring", 4) && Shows("Inner0Ring", 2), 20);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TripleWheelTimer_BetsTakenUntilBettingCloses_ThenSent_TheTablesDrawPaysTheRow()
    {
        RoundClock.FirstSecond = 41;
        double start = Open("TripleWheelTimer");
        var logic = UnityEngine.Object.FindObjectOfType<TripleWheelTimerLogic>();
        H.Until(() => logic.BetAcceptFlag);
        H.Do("click Chip10");
        H.Do("click Single/7");
        // Rows/7 covers 70 to 79, 100 in all. So 110 leaves the shown balance while the server
        // still holds the start.
        H.Do("click Rows/7");
        Assert.Equal(Chips(start - 110), H.Text("balanceLabel"));
        Assert.Equal(start, H.Server.Users.GetBalance("player1"));

        H.Until(() => !logic.BetAcceptFlag, 10);
        H.Do("click Single/3");
        Assert.Equal("No More Play Please", H.Text("AlertLabel"));
        H.Until(() => H.Server.Users.GetBalance("player1") == start - 110);

        // 7 pays 90, 74 of the row 900.
        H.Until(() => H.Text("resultsLabel3") == "742", 20);
        // 90 for the 7 plus 900 for the 10 on 74 gives 990, and start - 110 + 990 = start + 880.
        Assert.Equal("990", H.Text("winLabel"));
        Assert.Equal(Chips(start + 880), H.Text("balanceLabel"));
        Assert.Equal(start + 880, H.Server.Users.GetBalance("player1"));
    }

    [Fact]
    public void TripleWheel_ASpotTakesNoMoreThanItsMaximum_ARowStopsAtTheFirstNumberRefused()
    {
        Open("TripleWheel");
        H.Do("click Chip500");
        H.Do("click Triple/42");
        // A second 500 chip on the same triple spot would exceed its 500 maximum, so it is
        // refused.
        H.Do("click Triple/42");
        Assert.Equal("Maximum Bet Amount is :500", H.Text("AlertLabel"));
        // Five 500 chips on Single/1 take 2500, which leaves 2000 after the 500 triple bet.
        for (int i = 0; i < 5; i++) H.Do("click Single/1");
        // 2000 left: 40-43 take 500 each, 44 finds no balance, and the rest of the row is not tried.
        H.Do("click TripleRows/4");
        Assert.Equal("Insufficient Balance To Place Bet", H.Text("AlertLabel"));
        Assert.Equal("5000", H.Text("totalBetLabel"));
        // All 5000 is staked, so the label reads 00.00.
        Assert.Equal(Chips(0), H.Text("balanceLabel"));
    }
}
