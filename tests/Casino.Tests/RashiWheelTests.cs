/*
 * Plays Rashi Wheel both spun by the player and on the server's timer, with the server's draws
 * fixed through Draws. Each test stakes 10 on signs 3 and 7 and then waits for the result. It
 * checks the win amounts, the server balance, where the wheel stopped relative to its pointer, the
 * win screens and the history.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RashiWheelTests
{
    // The server's draws in order: sign, bonus roll (8 is 2X, 9 is 3X, else none).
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

    static void Open(string scene)
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open(scene);
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == scene);
        // Two extra frames let the scene finish setting up before the first click.
        H.Frames(2);
    }

    static void StakeTenOnPiscesAndCancer()
    {
        H.Do("click Chip10");
        H.Do("click Board/3");
        H.Do("click Board/7");
        H.Frames(1);
        // Two chips of 10 leave 4980 shown and 20 staked.
        Assert.Equal(("4980.00", "20"), (H.Text("balanceLabel"), H.Text("totalBetLabel")));
    }

    // The angle between the pointer and the sign, from the wheel's centre.
    static float OffPointer(int sign) => Vector3.Angle(GameObject.Find("Wheel/" + sign).transform.position - GameObject.Find("WheelCentre").transform.position,
        GameObject.Find("WheelPointer").transform.position - GameObject.Find("WheelCentre").transform.position);

    [Fact]
    public void TwoSignsSpinStopsOnTheResultWithBonusWinAndHistory()
    {
        // Sign 3 is drawn, then bonus roll 8, which is 2X.
        GameServer.RashiWheel.Rng = new Draws(3, 8);
        Open("RashiWheel");
        StakeTenOnPiscesAndCancer();
        H.Do("click Spin");
        H.Until(() => H.Text("lastWin") != "", 20);

        // Pisces with 2X: 10 x 11 x 2.
        Assert.True(OffPointer(3) < 1);
        // Only the Pisces stake wins: game win 10 x 11 = 110, doubled by the bonus to 220, so the
        // balance is 4980 + 220 = 5200.
        Assert.Equal("220", H.Text("lastWin"));
        Assert.Equal(4980 + 220, ServerBalance);
        Assert.Equal("5200.00", H.Text("balanceLabel"));
        Assert.True(GameObject.Find("BonusWinScreen").GetComponent<Animator>().GetBool("Play"));
        Assert.Equal(("Total Win: 220", "Game Win: 110", "Bonus Win: 110"),
            (H.Text("BonusWinScreenWinAmountLabel"), H.Text("BonusWinScreenGameWinAmountLabel"), H.Text("BonusWinScreenBonusWinLabel")));
        Assert.Equal(("3", "2X"), (H.Text("History1Number"), H.Text("History1Bonus")));

        // The win screen closes, Rebet is offered for the next spin and the history window opens again.
        H.Until(() => GameObject.Find("Rebet") != null, 5);
        Assert.False(GameObject.Find("BonusWinScreen").GetComponent<Animator>().GetBool("Play"));
        H.Do("click Historybutton");
        // The history row shows the whole stake of 20 and the 220 won.
        Assert.Equal(("\nPisces (2X)", "\n20", "\n220"), (H.Text("LblWinningHand"), H.Text("m_lPlayLabel"), H.Text("m_lWonLabel")));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TimerStakesGoOutInTheRedZoneAndTheWheelStopsOnTheResult()
    {
        // Starts the server's clock at 31 so the red zone comes soon after joining.
        GameServer.RashiWheel.FirstSecond = 31;
        // Sign 7 and bonus roll 0, so no bonus.
        GameServer.RashiWheel.Rng = new Draws(7, 0);
        Open("RashiWheelTimer");
        H.Until(() => H.Text("Countdown") != "");
        StakeTenOnPiscesAndCancer();

        // The stakes go out once the countdown is red; after that a stake is refused.
        H.Until(() => ServerBalance != 5000, 15);
        // The stakes left the client only once the countdown was at 5 or below.
        Assert.True(int.Parse(H.Text("Countdown")) <= 5);
        Assert.Equal(4980, ServerBalance);
        H.Do("click Board/1");
        // Board/1 is refused after the stakes have gone out, so the total stays at 20.
        Assert.Equal("20", H.Text("totalBetLabel"));

        // Cancer without bonus: 10 x 11.
        H.Until(() => H.Text("lastWin") != "", 20);
        Assert.True(OffPointer(7) < 1);
        Assert.Equal("110", H.Text("lastWin"));
        Assert.Equal(4980 + 110, ServerBalance);
        Assert.Equal("5090.00", H.Text("balanceLabel"));
        Assert.True(GameObject.Find("WinScreen").GetComponent<Animator>().GetBool("Play"));
        Assert.Equal("Total Win: 110", H.Text("WinScreenWinAmountLabel"));
        // With no bonus, the History1Bonus object is absent.
        Assert.Equal(("7", false), (H.Text("History1Number"), GameObject.Find("History1Bonus") != null));
        H.Leave("click Leave");
        Assert.Empty(EngineLoop.Errors);
    }
}
