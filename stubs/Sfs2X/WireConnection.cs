// Stand-in for the SmartFox (Sfs2X) transport: one TCP connection carrying newline-delimited JSON, shared by the client stand-in and stubs/GameServer.
//
// Wire format: each message is one JSON object on one line, UTF-8, ended by "\n".
//   client -> server
//     {"sfs":"login","user":U,"pass":P,"zone":Z}
//     {"sfs":"join","room":R}
//     {"sfs":"leave"}
//     {"sfs":"ext","cmd":C,"room":R|null,"params":<typed SFSObject>}     (room null: zone-level request)
//   server -> client
//     {"sfs":"login","ok":true}  or  {"sfs":"login","ok":false,"error":E}
//     {"sfs":"join","room":R}    or  {"sfs":"join","room":R,"error":E}
//     {"sfs":"leave","room":R}   the player left room R (asked, or on joining another room)
//     {"sfs":"ext","cmd":C,"params":<typed SFSObject>}
//   Messages with "en" instead of "sfs" belong to the program's own socket layer (stubs/GameServer/SocketLayer.cs).
//
// Typed SFSObject: a JSON object whose every value is a pair [type, value]:
//   "b" bool, "i" int, "d" double, "s" utf string, "ia" int[], "da" double[],
//   "o" nested SFSObject (a typed SFSObject), "a" SFSArray (a JSON array of [type, value] pairs).
//   e.g. {"amount":["d",1.5],"pos":["s","A1"],"bets":["a",[["o",{"n":["i",3]}]]]}
// SFSObject.ToJson() writes it and SFSObject.NewFromJsonData(string) reads it.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;

namespace Sfs2X.Bitswarm
{
    public sealed class WireConnection : IDisposable
    {
        readonly TcpClient tcp;
        readonly StreamReader reader;
        readonly StreamWriter writer;
        readonly object sendLock = new object();

        public WireConnection(TcpClient tcp)
        {
            this.tcp = tcp;
            tcp.NoDelay = true;
            NetworkStream stream = tcp.GetStream();
            reader = new StreamReader(stream, new UTF8Encoding(false));
            writer = new StreamWriter(stream, new UTF8Encoding(false)) { NewLine = "\n", AutoFlush = true };
        }

        public static WireConnection Open(string host, int port)
        {
            return new WireConnection(new TcpClient(host, port));
        }

        public void Send(JsonObject message)
        {
            SendLine(message.ToJsonString());
        }

        public void SendLine(string jsonLine)
        {
            lock (sendLock) writer.WriteLine(jsonLine);
        }

        // Next line as text; null once the connection is closed.
        public string ReceiveLine()
        {
            try { return reader.ReadLine(); }
            catch (IOException) { return null; }
            catch (ObjectDisposedException) { return null; }
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }
}
