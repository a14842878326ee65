/*
 * Runs one flow on two roulette scenes, SpecialRoulette12 and CRoulette. It fixes the winning
 * number, checks that the stakes on a position are removed and capped, and spins. Once the ball
 * manager is stopped on the result, the ball is triggered into the matching pocket. It then checks
 * the result, the win and both balances.
 */
using UnityEngine;
using Xunit;

public class Roulette12Tests
{
    [Fact]
    public void BetsArePlacedRemovedAndLimitedAndTheBallLandsOnTheResult()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Do("scene SpecialRoulette12");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "SpecialRoulette12");
        H.Frames(2);
        double start = H.Server.Users.GetBalance("player1");
        // A Random with the same seed gives the same sequence, so result is the number the
        // server's first Next(37) call will draw.
        int result = new System.Random(7).Next(37);
        GameServer.Roulette12.Rng = new System.Random(7);
        // The neighbouring number, wrapping 36 to 0, so it never equals result.
        int other = (result + 1) % 37;

        H.Do("click Board/" + other);
        H.Do("click Board/" + other);
        Assert.Equal("20", H.Text("totalBetLabel"));
        // RCRemoveBet clears the whole position: both chips go and the total returns to 0.
        H.Do("call Board/" + other + " RCRemoveBet");
        Assert.Equal("0", H.Text("totalBetLabel"));
        // Eleven clicks of 10 on one position: ten are accepted up to the limit of 100 and the
        // eleventh is refused.
        for (int i = 0; i < 11; i++) H.Do("click Board/" + other);   // 10 chips of 10 reach the position's limit of 100
        Assert.Equal("100", H.Text("totalBetLabel"));
        Assert.Equal("Maximum bet on this position is 100", H.Text("tweenLabel"));
        H.Do("click Board/" + result);
        // 100 on other plus 10 on result is 110 taken.
        Assert.Equal((start - 110).ToString(), H.Text("balanceLabel"));

        H.Do("click Spin");
        var ball = Object.FindObjectOfType<Roulette12BallSpeedManager>();
        // Waits until the ball manager aims at result, has stopped rotating and has been running,
        // before the ball is dropped.
        H.Until(() => ball.numberToStop == result && !ball.ballRotate && ball.mRunningTime > 0);
        // The reply is expected to be empty after the ball is triggered into the pocket for
        // result.
        Assert.Equal("", H.Do("trigger Wheel/InnerWheel/" + result + " Ball"));
        H.Frames(2);
        Assert.Equal(result.ToString(), H.Text("resultLabel"));
        // Only the 10 on result wins, paying 360 (36 times the stake); the 100 on other is lost,
        // so the balance ends at start - 110 + 360.
        Assert.Equal("360", H.Text("winLabel"));
        Assert.Equal(start - 110 + 360, H.Server.Users.GetBalance("player1"));
        Assert.Equal((start - 110 + 360).ToString(), H.Text("balanceLabel"));
        Assert.Equal("0", H.Text("totalBetLabel"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void CardRouletteBetsArePlacedRemovedAndLimitedAndTheBallLandsOnTheResult()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Do("scene CRoulette");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "CRoulette");
        H.Frames(2);
        double start = H.Server.Users.GetBalance("player1");
        int result = new System.Random(7).Next(37);
        GameServer.Roulette12.Rng = new System.Random(7);
        int other = (result + 1) % 37;

        H.Do("click Board/" + other);
        H.Do("click Board/" + other);
        Assert.Equal("20", H.Text("totalBetLabel"));
        H.Do("call Board/" + other + " RCRemoveBet");
        Assert.Equal("0", H.Text("totalBetLabel"));
        for (int i = 0; i < 11; i++) H.Do("click Board/" + other);   // 10 chips of 10 reach the position's limit of 100
        Assert.Equal("100", H.Text("totalBetLabel"));
        Assert.Equal("Maximum bet on this position is 100", H.Text("tweenLabel"));
        H.Do("click Board/" + result);
        Assert.Equal((start - 110).ToString(), H.Text("balanceLabel"));

        H.Do("click Spin");
        var ball = Object.FindObjectOfType<CRBallSpeedManager>();
        // This ball manager signals readiness with Ballfall instead of a running time.
        H.Until(() => ball.numberToStop == result && !ball.ballRotate && ball.Ballfall);
        Assert.Equal("", H.Do("trigger Wheel/InnerWheel/" + result + " Ball"));
        H.Frames(2);
        Assert.Equal(result.ToString(), H.Text("resultLabel"));
        Assert.Equal("360", H.Text("winLabel"));
        Assert.Equal(start - 110 + 360, H.Server.Users.GetBalance("player1"));
        Assert.Equal((start - 110 + 360).ToString(), H.Text("balanceLabel"));
        Assert.Equal("0", H.Text("totalBetLabel"));
        Assert.Empty(EngineLoop.Errors);
    }
}
