// The older SmartFox lobby (Lobby): the top buttons it finds by name, with the animators its hover methods drive,
// and its Exit button. Its name and chips labels are placeholders.
using UnityEngine;

public static partial class Scenes
{
    static void OldLobby()
    {
        var lobby = Obj("Lobby", null, null, typeof(Lobby)).GetComponent<Lobby>();
        Obj("BtnTop", null, null, typeof(Animator));
        Obj("BtnTop1", null, null, typeof(Animator));
        Btn("Exit", null, lobby.Exit);
    }
}
