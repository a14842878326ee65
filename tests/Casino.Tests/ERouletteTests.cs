using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ERouletteTests
{
    static void Open()
    {
        H.Login();
        HostCommands.Click(UnityEngine.Object.FindObjectsOfType<JoinRoom>().First(t => t.roomName == "ERoulette").gameObject);
        H.Until(() => H.Scene == "ERoulette" && H.Text("balanceLabel") == "5000.00");
    }

    // Once the server's result has started the wheel, the ball reaches it (as physics would raise it) and the wheel stops.
    static void BallDrops()
    {
        H.Until(() => NERGameLogic.Instance.m_sHandID != "");
        H.Do("trigger Wheel Ball");
        H.Until(() => H.Text("winLabel").Contains("You Won"));
    }

    static string Shown(string label) => Regex.Replace(H.Text(label), "<.*?>", "").Trim();

    [Fact]
    public void BetTwoSpotsSpinAutoSpinRefuseOverBalanceAndLeave()
    {
        GameServer.ERoulette.Random = new System.Random(14);
        var wheel = new System.Random(14);
        int[] results = Enumerable.Range(0, 11).Select(_ => wheel.Next(37)).ToArray();
        Open();
        // a chip above what is left is refused with the game's message; clearing gives the stake back
        H.Do("click Chip3000");
        H.Do("click Straight/5");
        H.Do("click Straight/6");
        Assert.Equal("Insufficient Balance To Place Bet", H.Text("AlertMsg"));
        Assert.Equal("3000", H.Text("totalBetLabel"));
        Assert.Equal("2000.00", H.Text("balanceLabel"));
        H.Do("click Clear");
        Assert.Equal("5000.00", H.Text("balanceLabel"));

        // 10 on the first result's number (1), 10 on its street, 10 on red and 10 beside zero on 0-1: 36, 12, 2 and 18
        // times the stake come back
        int r = results[0], street = (r + 2) / 3;
        int[] red = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
        double Win(int x) => (x == r ? 360 : 0) + ((x + 2) / 3 == street && x > 0 ? 120 : 0) + (red.Contains(x) ? 20 : 0) + (x <= 1 ? 180 : 0);
        H.Do("click Chip10");
        H.Do("click Straight/" + r);
        H.Do("click Street/" + street);
        H.Do("click RED/1");
        H.Do("click Five/2");
        Assert.Equal("40", H.Text("totalBetLabel"));
        Assert.Equal("4960.00", H.Text("balanceLabel"));
        H.Do("click Spin");
        BallDrops();
        Assert.Equal(r.ToString(), Shown("resultsLabel"));
        Assert.Equal("You Won  : " + Win(r), Shown("winLabel"));
        Assert.Equal((4960 + Win(r)).ToString("0.00"), H.Text("balanceLabel"));
        Assert.Equal(4960 + Win(r), H.Server.Users.GetBalance("player1"));

        // auto-spin: the table is replayed 10 times, then the toggle turns off
        H.Do("click Toggle");
        H.Do("click Rebet");
        H.Do("click Spin");
        for (int i = 1; i <= 10; i++)
        {
            BallDrops();
            Assert.Equal((10 - i).ToString(), H.Text("autospinvalue"));
            Assert.Equal(results[i].ToString(), Shown("resultsLabel"));
        }
        H.Run(4);
        Assert.False(GameObject.Find("Toggle").GetComponent<UnityEngine.UI.Toggle>().isOn);
        Assert.Equal("10", H.Text("autospinvalue"));
        double balance = 4960 + Win(r) + results.Skip(1).Sum(x => Win(x) - 40);
        Assert.Equal(balance, H.Server.Users.GetBalance("player1"));
        Assert.Equal(balance.ToString("00.00"), H.Text("balanceLabel"));

        H.Leave("click Close");
        Assert.Empty(EngineLoop.Errors);
    }

    // A PLACE_BET the server refuses (the wallet was spent elsewhere) gives the stake back and leaves the table playable.
    [Fact]
    public void ServerRefusedBetIsGivenBackAndTheTablePlaysOn()
    {
        Open();
        H.Do("click Chip10");
        H.Do("click Straight/1");
        H.Do("click Straight/2");
        H.Server.Users.AddBalance("player1", -4990);
        H.Do("click Spin");
        H.Until(() => GameObject.Find("AlertMsg") != null);
        Assert.Equal("Internal server problem occured please try again", H.Text("AlertMsg"));
        Assert.Equal("5000.00", H.Text("balanceLabel"));
        Assert.Equal("", H.Text("totalBetLabel"));
        H.Do("click Straight/3");
        Assert.Equal("10", H.Text("totalBetLabel"));
        Assert.Equal(10, H.Server.Users.GetBalance("player1"));
    }
}
