using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SingleChanceTests
{
    // The server's draws in order: number, bonus, number, bonus...
    sealed class Draws : System.Random
    {
        readonly Queue<int> next;
        public Draws(params int[] values) { next = new Queue<int>(values); }
        public override int Next(int max) => next.Count > 0 ? next.Dequeue() : 0;
    }

    static double ServerBalance => H.Server.Users.GetBalance("player1");

    [Fact]
    public void TwoNumbersAndOddSpinToABonusWin()
    {
        GameServer.SingleChance.Rng = new Draws(3, 1);
        H.Login();
        H.Open("SingleChance");
        H.Until(() => H.Scene == "SingleChance" && GameObject.Find("balanceLabel") != null && H.Text("balanceLabel") != "");
        H.Do("click Chip10");
        H.Do("key Alpha2");
        H.Frames(1);
        H.Do("key Keypad4");
        H.Frames(1);
        H.Do("click Odd");
        H.Frames(1);
        Assert.Equal(("4930.00", "70"), (H.Text("balanceLabel"), H.Text("totalBetLabel")));
        Assert.Equal(5000, ServerBalance);

        // 3 comes up with 2X: the 10 on it (from Odd) wins 10 x 9 x 2.
        H.Do("click Spin");
        H.Until(() => H.Text("lastWin") == "180", 20);
        Assert.Equal(5000 - 70 + 180, ServerBalance);
        Assert.Equal("5110.00", H.Text("balanceLabel"));
        Assert.Equal(("180", "2X"), (H.Text("BonusWinScreenWinAmountLabel"), H.Text("BonusWinScreenBonusLabel")));
        Assert.Equal(("3", "2X"), (H.Text("History1Number"), H.Text("History1Bonus")));
        Assert.Empty(EngineLoop.Errors);

        // Leave closes the game on the server (SINGLE_CHANCE_TWO_CLOSE_GAME): the lobby shows the balance it answers with.
        H.Leave("click Leave");
    }
}
