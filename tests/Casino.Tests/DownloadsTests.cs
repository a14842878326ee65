using UnityEngine;
using Xunit;

// The outside addresses the program can't reach: the update check at start, the bundle downloads.
public class DownloadsTests
{
    [Fact]
    public void UnreachableDownloadsFailAndTheProgramGoesOn()
    {
        H.Login();   // the update check at start found no update: the login button stayed and the player got in
        Assert.Equal("MainMenu", H.Scene);
        H.Do("scene Downloads");
        H.Until(() => H.Scene == "Downloads");
        H.Do("click Download");
        // DownloadChecker can't read the bundles' version list: it says so once the request fails,
        // and downloads nothing.
        H.Until(() => H.Text("percent") != "", 20);
        Assert.Equal("Game Version not found at Server", H.Text("percent"));
        Assert.Equal(0f, GameObject.Find("greenBar").GetComponent<UnityEngine.UI.Image>().fillAmount);
        // LoadBundlesScene's download fails; the coroutine stops at the missing bundle, the program runs on.
        H.Until(() => EngineLoop.Errors.Count > 0, 20);
        Assert.IsType<System.NullReferenceException>(EngineLoop.Errors[0]);
        H.Frames(5);
        H.Do("scene MainMenu");
        H.Until(() => H.Scene == "MainMenu");
    }
}
