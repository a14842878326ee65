using System.Linq;
using UnityEngine;
using Xunit;

public class FunTargetTests
{
    static string Mesh(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    [Fact]
    public void ABetOnTwoDigitsWinsIsTakenAndExitGoesToTheLobby()
    {
        GameServer.FunTarget.RoundSeconds = 16;   // betting is open 6 s
        GameServer.FunTarget.Result = () => (3, 1);   // digit 3, reward 1 (2X)
        H.Login();
        H.Do("click DRAW");
        H.Frames(1);
        HostCommands.Click(Object.FindObjectsOfType<JoinRoom>().First(t => t.roomName == "FunTarget").gameObject);
        H.Until(() => H.Scene == "FunTarget" && Mesh("timeText") != "");
        H.Do("click Coin_5");
        H.Frames(2);
        H.Do("key Alpha3");
        H.Frames(3);
        H.Do("key Alpha7");
        H.Frames(3);
        Assert.Equal("5", Mesh("betValue3"));
        Assert.Equal("5", Mesh("betValue7"));
        Assert.Equal("4990.00", Mesh("scoreText"));
        H.Do("key Return");
        H.Until(() => Mesh("MsgText") == "Your Bet Has Been Accepted.");
        Assert.Equal(4990, H.Server.Users.GetBalance("player1"));
        // 9 times the stake on 3, doubled by reward 1
        H.Until(() => Mesh("winBetText") == "90", 30);
        Assert.Equal("Congratulations!!! You Win.", Mesh("MsgText"));
        Assert.EndsWith("3  ", Mesh("lastTenDataMesh"));
        Assert.Equal(4990, H.Server.Users.GetBalance("player1"));
        H.Frames(2);
        H.Do("key Space");
        H.Until(() => Mesh("scoreText") == "5080.00");
        Assert.Equal(5080, H.Server.Users.GetBalance("player1"));
        // the next round opens as the table reads the server's round again after the take: a stake under the
        // minimum (5) is not sent and comes back at the close
        H.Until(() => Mesh("MsgText") == "Minimum Bet ");
        H.Do("click Coin_1");
        H.Frames(2);
        H.Do("key Alpha3");
        H.Frames(3);
        Assert.Equal("5079.00", Mesh("scoreText"));
        H.Until(() => Mesh("MsgText") == "Bet Time Over.");
        Assert.Equal("5080.00", Mesh("scoreText"));
        H.Do("key Escape");
        H.Until(() => H.Scene == "MainMenu");
        H.Frames(2);
        Assert.Equal("5080", H.Text("realChips"));
        Assert.Empty(EngineLoop.Errors);
    }
}
