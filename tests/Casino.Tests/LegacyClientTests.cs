/*
 * Runs the older TCP client, CSharpSocket, against the server's legacy listener. OpenLegacyLogin
 * starts the program and waits for the Loading scene and a NetworkManager. It then switches to
 * LegacyLogin and returns the socket once the login prompt shows. LogIn types the credentials and
 * submits them. The tests check refused logins, the lobby, the table-join message, password change
 * and logout, and check that numbers on the wire keep a decimal point whatever the device's
 * culture.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The older TCP client (CSharpSocket) against the stand-in server's legacy listener.
public class LegacyClientTests
{
    static CSharpSocket OpenLegacyLogin()
    {
        H.Start();
        H.Until(() => H.Scene == "Loading" && Object.FindObjectOfType<NetworkManager>() != null);
        H.Frames(2);
        H.Do("scene LegacyLogin");
        // The prompt text signals that the legacy login screen is ready; the wait may take up to
        // 15.
        H.Until(() => H.Scene == "LegacyLogin" && H.Text("errorLabel") == "Please Try Login", 15);
        return Object.FindObjectOfType<CSharpSocket>();
    }

    static void LogIn(string user, string pass)
    {
        H.Do("type userName " + user);
        H.Do("type password " + pass);
        H.Do("click loginbutton");
    }

    [Fact]
    public void LoginRefusesBadOrDoubleLoginsThenOpensTheLobbyWithTheGameList()
    {
        CSharpSocket socket = OpenLegacyLogin();
        LogIn("player1", "bad");
        H.Until(() => H.Text("errorLabel") == "Invalid user details");
        // Marking player2 as logged in on the server makes the next login for player2 refuse as a
        // double login.
        H.Server.Legacy.LoggedIn.TryAdd("player2", true);   // player2 is playing elsewhere
        LogIn("player2", "secret2");
        H.Until(() => H.Text("errorLabel") == "Already login");
        LogIn("player1", "secret1");
        H.Until(() => H.Scene == "MainMenu");
        Assert.Equal(5000, socket.DRealChips);
        Assert.Equal("player1", socket.userID);
        // gameIds maps lower-case game names to table id strings; the join message below uses the
        // triplewheel id.
        Assert.Equal("104", CSharpSocket.gameIds["triplewheel"]);
        Assert.Equal("101", CSharpSocket.gameIds["earealroulette"]);
        // the lobby builds its menu with no SmartFox connection: its categories and their tiles
        H.Frames(2);
        var cats = GameObject.Find("Categories").transform;
        Assert.Equal(new[] { "ROULETTE", "DRAW", "OTHERS" }, Enumerable.Range(0, cats.childCount).Select(i => cats.GetChild(i).name));
        Assert.NotEmpty(Object.FindObjectsOfType<JoinRoom>());
        H.Do("click Exit");
        H.Until(() => H.Scene == "Loading");
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SitInLoadsTheGameWhileHeartbeatsGoOnThenPasswordChangeAndLogout()
    {
        CSharpSocket socket = OpenLegacyLogin();
        LogIn("player1", "secret1");
        H.Until(() => H.Scene == "MainMenu");
        // A heartbeat sent between the table request and its reply must not lose the reply.
        H.Until(() => H.Server.Legacy.Received.Any(m => m.Contains("CN=3")), 10);
        H.Do("call CSharpSocket sendGameJoinRequest TripleWheel");
        H.Until(() => H.Scene == "TripleWheel");
        // The join carries the player's balance of 5000 as MAMT and table 104 as TID, the id
        // gameIds gave triplewheel.
        Assert.Contains(H.Server.Legacy.Received, m => m.Contains("&CN=7&MV=10&MAMT=5000&MPOS=0&TID=104"));
        socket.sendChangePasswordRequest("player1", "secret1", "fresh1", "fresh1");
        H.Until(() => H.Server.Users.Check("player1", "fresh1"));
        // Quitting makes the client log out, and the server then drops player1 from its logged-in
        // set.
        H.Do("call CSharpSocket OnApplicationQuit");
        H.Until(() => !H.Server.Legacy.LoggedIn.ContainsKey("player1"));
    }

    // On a device whose numbers take a decimal comma, the balance is still read and sent in the wire's format.
    [Fact]
    public void BalanceIsReadAndSentInTheWireFormatUnderADecimalCommaCulture()
    {
        // Keeps the culture in place before the test so the finally block can restore it.
        var culture = System.Globalization.CultureInfo.CurrentCulture;
        // de-DE formats 5000.5 as "5000,5", so the assertions show whether the client parses and
        // writes with the culture or with a fixed point format.
        System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try
        {
            CSharpSocket socket = OpenLegacyLogin();
            // Adds half a chip so the balance has a fraction that the culture could change.
            H.Server.Users.AddBalance("player1", 0.5);
            LogIn("player1", "secret1");
            H.Until(() => H.Scene == "MainMenu");
            Assert.Equal(5000.5, socket.DRealChips);
            H.Do("call CSharpSocket sendGameJoinRequest TripleWheel");
            H.Until(() => H.Server.Legacy.Received.Any(m => m.Contains("&CN=7&")));
            Assert.Contains(H.Server.Legacy.Received, m => m.Contains("&MAMT=5000.5&"));
        }
        finally
        {
            // Runs even when an assertion fails, so later tests do not inherit the comma culture.
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = null;
            System.Globalization.CultureInfo.CurrentCulture = culture;
        }
    }
}
