// The older login scene: CSharpSocket, the TCP client of the legacy protocol, pointed at this machine's stand-in
// server (its listener on the server port + 1) as the inspector would set its url and port.
using UnityEngine;

public static partial class Scenes
{
    static void LegacyLogin()
    {
        var socket = Obj("CSharpSocket", null, null, typeof(CSharpSocket)).GetComponent<CSharpSocket>();
        socket.url = "127.0.0.1";
        socket.port = ServerPort + 1;
        Obj("UpdatePanel", null, "Disable");
        socket.loginbutton = Btn("loginbutton", null, socket.sendLoginRequest);
    }
}
