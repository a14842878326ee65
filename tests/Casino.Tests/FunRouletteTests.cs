using System.Linq;
using UnityEngine;
using Xunit;

public class FunRouletteTests
{
    static string Mesh(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

    // From the lobby to the table, once the join's game info has set the clock (12 s rounds unless given: betting is open the first 2 s).
    static void Open(int roundSeconds = 12)
    {
        GameServer.FunRoulette.RoundSeconds = roundSeconds;
        H.Login();
        HostCommands.Click(Object.FindObjectsOfType<JoinRoom>().First(t => t.roomName == "FunRoulette").gameObject);
        H.Until(() => H.Scene == "FunRoulette" && Mesh("timeText") != "");
    }

    [Fact]
    public void ABetOnTwoSpotsWinsIsTakenAndExitGoesToTheLobby()
    {
        GameServer.FunRoulette.Result = () => 37;   // 00
        Open();
        H.Do("click Coin_5");
        H.Frames(2);
        H.Do("key B");          // the selected slot at the start: 00
        H.Frames(3);
        H.Do("key DownArrow");  // 0-00
        H.Frames(2);
        H.Do("key B");
        H.Frames(3);
        Assert.Equal("10", Mesh("totalBetText"));
        Assert.Equal("4990.00", Mesh("scoreText"));
        H.Do("key Return");
        H.Until(() => Mesh("MsgText") == "Your Bet Has Been Accepted.");
        Assert.Equal(4990, H.Server.Users.GetBalance("player1"));
        // 00 pays 36 times the stake on 00 and 18 times the stake on 0-00
        H.Until(() => Mesh("winBetText") == "270", 20);
        Assert.Equal("Congratulations!!! You Win.", Mesh("MsgText"));
        Assert.Equal("00", Mesh("LastResult5"));
        Assert.Equal(4990, H.Server.Users.GetBalance("player1"));
        H.Run(2);               // the wheel zooms out, Take blinks
        H.Do("key Space");
        H.Until(() => Mesh("scoreText") == "5260.00");
        Assert.Equal(5260, H.Server.Users.GetBalance("player1"));
        H.Do("key Escape");
        H.Until(() => H.Scene == "MainMenu");
        H.Frames(2);
        Assert.Equal("5260", H.Text("realChips"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ABetUnderTheMinimumIsRefusedAndGivenBack()
    {
        GameServer.FunRoulette.Result = () => 17;
        Open();
        H.Do("key B");          // one chip of 1, the minimum is 5
        H.Frames(3);
        Assert.Equal("Minimum Bet ", Mesh("MsgText"));
        H.Do("key Return");
        H.Until(() => Mesh("MsgText") == "Bet Time Over.");
        Assert.Equal("0", Mesh("totalBetText"));
        Assert.Equal("5000.00", Mesh("scoreText"));   // the chip is given back
        H.Until(() => Mesh("timeText") == "0 : 60", 20);   // the spin
        Assert.Equal(5000, H.Server.Users.GetBalance("player1"));
        H.Run(2);
        H.Do("click Coin_5");   // the next round's bet carries nothing of the refused one
        H.Frames(2);
        H.Do("key B");
        H.Frames(3);
        H.Do("key Return");
        H.Until(() => Mesh("MsgText") == "Your Bet Has Been Accepted.");
        Assert.Equal(4995, H.Server.Users.GetBalance("player1"));
    }

    [Fact]
    public void AChipTakenOnTheOpenChartLeavesTheSelectedSlot()
    {
        Open(40);
        H.Do("click BetChartCollider");
        H.Run(3);               // the chart zooms in
        H.Do("click Coin_5");
        H.Frames(2);
        H.Do("click Slot_17");
        H.Frames(3);
        Assert.Equal(("5", "4995.00"), (Mesh("totalBetText"), Mesh("scoreText")));
        H.Do("click Coin_10");
        H.Frames(2);
        H.Do("click CancelSpecificBetButton");   // takes back slot 17's stake
        H.Frames(3);
        Assert.Equal(("0", "5000.00"), (Mesh("totalBetText"), Mesh("scoreText")));
        Assert.Empty(EngineLoop.Errors);
    }
}
