/*
 * After login the SmartFox client is in the MainMenu room. Opening SpecialAmRouletteTimer moves it
 * to that room, and the server lists player1 there.
 */
using Xunit;

public class SmartFoxTests
{
    [Fact]
    public void LoginConnectsSmartFoxAndEachSceneJoinsItsRoom()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Open("SpecialAmRouletteTimer");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "SpecialAmRouletteTimer");
        Assert.Contains(H.Server.Clients, c => c.Room == "SpecialAmRouletteTimer" && c.UserName == "player1");
    }
}
