// The bundle download scripts (DownloadChecker, LoadBundlesScene), which no game scene hosts: the progress bar and
// label DownloadChecker finds by name and the button that starts it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Downloads()
    {
        var checker = Obj("DownloadChecker", null, null, typeof(DownloadChecker)).GetComponent<DownloadChecker>();
        Obj("greenBar", null, null, typeof(Image));
        Obj("percent", null, null, typeof(Text));
        Btn("Download", null, checker.loadThis);
        Obj("LoadBundlesScene", null, null, typeof(LoadBundlesScene));
    }
}
