using UnityEngine;
using Xunit;

// The lobby's extras: the sound switch, and the outside addresses the program can't reach.
public class LobbyExtrasTests
{
    [Fact]
    public void MuteInTheLobbyReachesTheGamesSettingAndIsKept()
    {
        H.Login();
        Assert.False(NetworkManager.CheckForAudioValue());
        H.Do("click SoundButton");
        Assert.True(NetworkManager.CheckForAudioValue());
        Assert.Equal(1, PlayerPrefs.GetInt("isMuted"));
        H.Do("click SoundButton");
        Assert.False(NetworkManager.CheckForAudioValue());
        Assert.Equal(0, PlayerPrefs.GetInt("isMuted"));
        Assert.Empty(EngineLoop.Errors);
    }
}
