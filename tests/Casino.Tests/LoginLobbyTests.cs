/*
 * Covers login and the main lobby through the UI, with H.Login and H.Start booting the program and
 * H.Server holding the accounts. The tests cover failed and remembered logins, the categories and
 * tiles of the lobby, exit, and the checks on a password change. They also cover the pushes the
 * server sends over the socket layer: wallet updates, blocks and forced logout. The last test
 * checks that heartbeats run and that the client logs in again when its connection drops. OpenTile
 * clicks a lobby tile by room name and waits for its scene.
 */
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginLobbyTests
{
    [Fact]
    public void LoginShowsTheLobbyWithNameAndBalance()
    {
        H.Login();
        Assert.Equal("player1", H.Text("playerName"));
        // 5000 is player1's starting balance on the server.
        Assert.Equal("5000", H.Text("realChips"));
        Assert.Equal("player1", GS.Inst._userData.Name);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void WrongOrEmptyCredentialsStayOnLogin()
    {
        H.Start();
        H.Until(() => H.Scene == "Loading");
        H.Frames(2);
        H.Do("key Return");
        H.Frames(2);
        // Checked after two frames rather than with Until, because the empty-field message is
        // expected without waiting for a server reply.
        Assert.Equal("Username and Password should not be empty", H.Text("errorLabel"));
        H.Do("type userName player1");
        H.Do("type password nope");
        H.Do("key Return");
        H.Until(() => H.Text("errorLabel") == "Invalid username or password");
        // A refused login clears both fields and keeps the Loading scene.
        Assert.Equal("", GameObject.Find("userName").GetComponent<InputField>().text);
        Assert.Equal("", GameObject.Find("password").GetComponent<InputField>().text);
        Assert.Equal("Loading", H.Scene);
    }

    [Fact]
    public void RememberMeFillsTheFieldsOnTheNextStart()
    {
        H.Start();
        H.Until(() => H.Scene == "Loading");
        H.Frames(2);
        H.Do("type userName player2");
        H.Do("type password secret2");
        H.Do("click rememberMeToggle");
        H.Do("click LoginButton");
        H.Until(() => H.Scene == "MainMenu");
        // The remember-me choice made before the restart is what fills the fields and the toggle
        // afterwards.
        H.Restart();
        H.Until(() => H.Scene == "Loading");
        H.Frames(2);
        Assert.Equal("player2", GameObject.Find("userName").GetComponent<InputField>().text);
        Assert.Equal("secret2", GameObject.Find("password").GetComponent<InputField>().text);
        Assert.True(GameObject.Find("rememberMeToggle").GetComponent<Toggle>().isOn);
    }

    [Fact]
    public void LobbyBuildsCategoriesAndTilesThatOpenTheirGames()
    {
        H.Login();
        var cats = GameObject.Find("Categories").transform;
        // The ROULETTE category is shown first, so its FunRoulette tile is present and the DRAW
        // game FunTarget is not; clicking DRAW swaps the tile set.
        Assert.Equal(new[] { "ROULETTE", "DRAW", "OTHERS" }, Enumerable.Range(0, cats.childCount).Select(i => cats.GetChild(i).name));
        JoinRoom[] tiles = Object.FindObjectsOfType<JoinRoom>();
        Assert.Contains(tiles, t => t.roomName == "FunRoulette");
        Assert.DoesNotContain(tiles, t => t.roomName == "FunTarget");
        H.Do("click DRAW");
        H.Frames(1);
        tiles = Object.FindObjectsOfType<JoinRoom>();
        Assert.Contains(tiles, t => t.roomName == "FunTarget");
        Assert.DoesNotContain(tiles, t => t.roomName == "FunRoulette");
        // a tile without a room name opens its game too: a SmartFox game joins its room
        HostCommands.Click(tiles.First(t => t.roomName == "LuckyCricket").gameObject);
        H.Until(() => H.Scene == "LuckyCricket" && NetworkManager.sfs.LastJoinedRoom?.Name == "LuckyCricket");
    }

    [Fact]
    public void ExitReturnsToLogin()
    {
        H.Login();
        H.Do("click Exit");
        H.Until(() => H.Scene == "Loading");
    }

    [Fact]
    public void ChangePasswordChecksAndReachesTheServer()
    {
        H.Login();
        H.Do("click ChangePassword");
        H.Do("click UpdatePassword");
        // The first three checks fail at once, in this order: empty current password, then a new
        // password under 6 characters ("abc" has 3), then a mismatched confirmation.
        Assert.Equal("Enter Current Password", H.Text("passupdatetext"));
        H.Do("type currentpassword secret1");
        H.Do("type newpassword abc");
        H.Do("click UpdatePassword");
        Assert.Equal("Enter New Password Minimum 6 Characters", H.Text("passupdatetext"));
        H.Do("type newpassword newsecret");
        H.Do("type confirmnewpassword other99");
        H.Do("click UpdatePassword");
        Assert.Equal("New Password and Confirm Password Need to be Same", H.Text("passupdatetext"));
        H.Do("type confirmnewpassword newsecret");
        H.Do("type currentpassword wrong1");
        H.Do("click UpdatePassword");
        // Only this check needs the server's reply, so it is awaited; the old password must still
        // work afterwards.
        H.Until(() => H.Text("passupdatetext") == "Invalid Old Password");
        Assert.True(H.Server.Users.Check("player1", "secret1"));
        H.Do("type currentpassword secret1");
        H.Do("click UpdatePassword");
        H.Until(() => H.Text("passupdatetext").Contains("Successfully New Password Updated"));
        Assert.True(H.Server.Users.Check("player1", "newsecret"));
    }

    [Fact]
    public void ServerPushesWalletBlockAndLogout()
    {
        H.Login();
        // A game is opened first so that the pushes arrive while a game scene is showing.
        OpenTile("FunRoulette");
        GameServer.SocketLayer.Push(H.Server, "player1", "UPDATED_WALLET", new JsonObject { ["chips"] = 1234.5 });
        // The wallet push updates both NetworkManager's chips and GS's user data.
        H.Until(() => NetworkManager.Instance.DRealChips == 1234.5);
        Assert.Equal(1234.5, GS.Inst._userData.TotalChips);
        GameServer.SocketLayer.Push(H.Server, "player1", "USER_BLOCK", new JsonObject { ["is_block"] = true });
        // A block push sends the player back to login, and a fresh login then works.
        H.Until(() => H.Scene == "Loading");
        H.Frames(2);
        H.Do("type userName player1");
        H.Do("type password secret1");
        H.Do("key Return");
        H.Until(() => H.Scene == "MainMenu");
        H.Frames(2);
        Assert.Equal("player1", H.Text("playerName"));
        OpenTile("FunRoulette");
        GameServer.SocketLayer.Push(H.Server, "player1", "OSR", new JsonObject());
        H.Until(() => H.Scene == "Loading");
        // After the OSR push the client stays on Loading for ten more frames and has cleared the
        // saved username.
        H.Frames(10);
        Assert.Equal("Loading", H.Scene);
        Assert.Equal("", PlayerPrefs.GetString("username"));
    }

    static void OpenTile(string scene)
    {
        HostCommands.Click(Object.FindObjectsOfType<JoinRoom>().First(t => t.roomName == scene).gameObject);
        H.Until(() => H.Scene == scene);
    }

    [Fact]
    public void HeartbeatsRunAndADroppedConnectionLogsInAgain()
    {
        H.Login();
        H.Until(() => SocketHandler.Inst.isPongReceived && SocketHandler.Inst._socketState == SocketState.Running);
        // The client with no room is the one socket connection; Single throws if there are none or
        // more than one. Closing it simulates a drop, and a new connection for player1 must then
        // appear.
        var before = H.Server.Clients.Single(c => c.Room == null);
        before.Close();
        H.Until(() => H.Server.Clients.Any(c => c != before && c.Room == null && c.UserName == "player1"));
        Assert.True(SocketHandler.Inst.socketopen);
    }
}
