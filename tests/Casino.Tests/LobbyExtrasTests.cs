/*
 * Covers lobby features outside game play. The sound button flips the mute flag that
 * NetworkManager.CheckForAudioValue reports and stores in PlayerPrefs. The old lobby shows the
 * name and chips and refreshes them on a getchips request, and the rule icon plays a video whose
 * URL RuleVideos supplies. RuleVideosProxy points http_proxy at a local RuleVideos host when the
 * module loads, so web requests go there.
 */
using UnityEngine;
using Xunit;

// The lobby's extras: the sound switch, and the outside addresses the program can't reach.
public class LobbyExtrasTests
{
    [Fact]
    public void MuteInTheLobbyReachesTheGamesSettingAndIsKept()
    {
        H.Login();
        // Starts unmuted; each click flips the flag and writes isMuted as 1 or 0.
        Assert.False(NetworkManager.CheckForAudioValue());
        H.Do("click SoundButton");
        Assert.True(NetworkManager.CheckForAudioValue());
        Assert.Equal(1, PlayerPrefs.GetInt("isMuted"));
        H.Do("click SoundButton");
        Assert.False(NetworkManager.CheckForAudioValue());
        Assert.Equal(0, PlayerPrefs.GetInt("isMuted"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void OldLobbyShowsNameAndChipsAndExitQuits()
    {
        H.Login();
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "MainMenu");
        H.Do("scene OldLobby");
        H.Until(() => NetworkManager.sfs.LastJoinedRoom?.Name == "OldLobby");
        double chips = H.Server.Users.GetBalance("player1");
        Assert.Equal("player1", H.Text("playerName"));
        // The expected text uses the same default ToString formatting as the label, so 5000 is
        // expected as "5000".
        Assert.Equal(chips.ToString(), H.Text("realChips"));
        H.Server.Users.AddBalance("player1", 100);
        // Sends getchips directly instead of waiting for the lobby, so the 100 added on the server
        // shows up.
        NetworkManager.sfs.Send(new Sfs2X.Requests.ExtensionRequest("getchips", new Sfs2X.Entities.Data.SFSObject()));
        H.Until(() => H.Text("realChips") == (chips + 100).ToString());
        H.Do("click Exit");
        // Exit in this lobby asks the engine to quit instead of going back to login.
        Assert.True(EngineLoop.QuitRequested);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void RuleIconPlaysTheGamesVideoFromTheList()
    {
        H.Login();
        H.Do("click RuleIcon");
        var player = Object.FindObjectOfType<GlobalRulePlayer>();
        H.Until(() => player.videoPlayer.isPlaying);
        // The rule icon is expected to play the AndarBaharTimer video.
        Assert.Equal(GameServer.RuleVideos.VideoUrl("AndarBaharTimer"), player.videoPlayer.url);
        Assert.True(player.videoRenderScreen.gameObject.activeSelf);
        H.Do("key Escape");
        H.Frames(2);
        Assert.False(player.videoPlayer.isPlaying);
        Assert.False(player.videoRenderScreen.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }
}

// Outside web requests go to the stand-in rule videos' host, as a proxy (read once per process, before any request).
static class RuleVideosProxy
{
    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Init() => System.Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + GameServer.RuleVideos.Start(0));
}
