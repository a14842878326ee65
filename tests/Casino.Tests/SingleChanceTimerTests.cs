/*
 * Plays one Single Chance Timer round and the following one with the server's draws fixed, using
 * the keyboard for stakes, double, clear and rebet. Join goes through the DRAW category to the
 * table's tile and waits for a visible countdown. The stakes stay on the client until the
 * countdown turns red, then the server charges them and pays the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SingleChanceTimerTests
{
    // The server's draws in order: number, bonus, number, bonus...
    sealed class Draws : System.Random
    {
        readonly Queue<int> next;
        public Draws(params int[] values) { next = new Queue<int>(values); }
        /// <summary>
        /// Hands out the queued values in order for any max, then 0 once the queue is empty.
        /// </summary>
        public override int Next(int max) => next.Count > 0 ? next.Dequeue() : 0;
    }

    static double ServerBalance => H.Server.Users.GetBalance("player1");

    static void Join()
    {
        H.Login();
        H.Do("click DRAW");
        H.Frames(1);
        HostCommands.Click(UnityEngine.Object.FindObjectsOfType<JoinRoom>().First(t => t.roomName == "SingleChanceTimer").gameObject);
        H.Until(() => H.Scene == "SingleChanceTimer" && GameObject.Find("Countdown") != null && H.Text("Countdown") != "");
    }

    [Fact]
    public void TwoNumbersSpinWithBonusThenClearDoubleRebetAndLeave()
    {
        GameServer.SingleChanceTimer.RoundSeconds = 16;
        // Round one draws 7 with bonus 1 (2X); round two draws 0 with bonus 0.
        GameServer.SingleChanceTimer.Rng = new Draws(7, 1, 0, 0);
        Join();
        H.Do("click Chip10");
        // Both Alpha and Keypad digit keys place a chip of 10 on their number, so 3 and 7 take 20.
        H.Do("key Alpha3");
        H.Frames(1);
        H.Do("key Keypad7");
        H.Frames(1);
        Assert.Equal("4980.00", H.Text("balanceLabel"));
        H.Do("key D");
        H.Frames(1);
        // D doubles every stake: 40 in all, 4960 shown.
        Assert.Equal(("4960.00", "40"), (H.Text("balanceLabel"), H.Text("totalBetLabel")));
        H.Do("key C");
        H.Frames(1);
        // C clears the stakes: the balance returns and the total label empties.
        Assert.Equal(("5000.00", ""), (H.Text("balanceLabel"), H.Text("totalBetLabel")));
        H.Do("key Alpha3");
        H.Frames(1);
        H.Do("key Alpha7");
        H.Frames(1);
        H.Do("key D");
        H.Frames(1);
        Assert.Equal(("4960.00", "40"), (H.Text("balanceLabel"), H.Text("totalBetLabel")));
        // The server has not been charged yet.
        Assert.Equal(5000, ServerBalance);

        // The stakes go out once the countdown is red; 7 comes up with 2X: 20 x 9 x 2.
        H.Until(() => ServerBalance != 5000, 20);
        Assert.True(int.Parse(H.Text("Countdown")) <= 5);
        Assert.Equal(4960, ServerBalance);
        H.Until(() => H.Text("lastWin") == "360", 15);
        // Only the stake of 20 on 7 wins: 20 x 9 x 2 = 360, so 4960 + 360 = 5320.
        Assert.Equal(4960 + 360, ServerBalance);
        Assert.Equal("5320.00", H.Text("balanceLabel"));
        Assert.Equal(("360", "2X"), (H.Text("BonusWinScreenWinAmountLabel"), H.Text("BonusWinScreenBonusLabel")));
        Assert.Equal(("7", "2X"), (H.Text("History1Number"), H.Text("History1Bonus")));
        Assert.StartsWith("SC", H.Text("HandIdLabel"));
        H.Do("click Historybutton");
        Assert.Equal("\n360", H.Text("m_lWonLabel"));
        H.Do("click CloseHistory");

        // Next round: Rebet puts the same stakes back, and they go out again.
        H.Until(() => H.Text("Countdown") == "", 10);
        H.Until(() => H.Text("Countdown") != "", 15);
        H.Do("key KeypadEnter");
        H.Frames(1);
        // Rebet repeats the 40 from the last round: 5320 - 40 = 5280.
        Assert.Equal(("5280.00", "40"), (H.Text("balanceLabel"), H.Text("totalBetLabel")));
        H.Until(() => ServerBalance == 5280, 10);

        // Once the round's result has come, Leave: the lobby shows the balance.
        H.Until(() => NetworkManager.Instance.DRealChips == ServerBalance, 20);
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }
}
