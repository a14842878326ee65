// Stand-in game server: the older TCP protocol CSharpSocket speaks, on a listener of its own (the main port + 1).
// Frame: 4-byte big-endian sequence, 4-byte big-endian length, then the text `K=V&...` in the client's own Base64
// alphabet (src/Base64.cs, linked into this project). One reply per request; heartbeats (CN=3) get none.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public sealed class LegacyTcp : IDisposable
    {
        // The tables of the game list (CN=4): id and name, as the client looks them up.
        static readonly string[][] Tables = { new[] { "101", "EARealRoulette" }, new[] { "102", "RealRouletteTimer" },
            new[] { "103", "lucky36minitimer" }, new[] { "104", "TripleWheel" } };
        readonly Server server;
        readonly TcpListener listener;
        readonly List<TcpClient> open = new List<TcpClient>();
        public int Port { get; }
        public readonly ConcurrentDictionary<string, bool> LoggedIn = new ConcurrentDictionary<string, bool>();
        public readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();
        static int sessions;

        public LegacyTcp(Server server, int port)
        {
            this.server = server;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = port;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient tcp;
                    try { tcp = listener.AcceptTcpClient(); } catch (Exception) { return; }
                    lock (open) open.Add(tcp);
                    new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "LegacyTcp accept" }.Start();
        }

        void Serve(TcpClient tcp)
        {
            string session = null, user = null;
            try
            {
                Stream s = tcp.GetStream();
                while (true)
                {
                    byte[] head = Read(s, 8);
                    if (head == null) break;
                    int len = head[4] << 24 | head[5] << 16 | head[6] << 8 | head[7];
                    byte[] body = Read(s, len);
                    if (body == null) break;
                    string msg = Encoding.UTF8.GetString(Base64.decode(Encoding.ASCII.GetString(body)));
                    Console.WriteLine("legacy recv: " + msg);
                    Received.Enqueue(msg);
                    var f = msg.Split('&').Select(p => p.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
                    string reply = null;
                    switch (f.GetValueOrDefault("CN"))
                    {
                        case "199": session = "S" + Interlocked.Increment(ref sessions); reply = "CN=199&CSID=" + session; break;
                        case "2":
                            string name = f.GetValueOrDefault("UN");
                            if (f.GetValueOrDefault("AFF") != "pir") reply = "CR=35";
                            else if (!server.Users.Check(name, f.GetValueOrDefault("UP"))) reply = "CR=0";
                            else if (!LoggedIn.TryAdd(name, true)) reply = "CR=23";
                            else { user = name; reply = "CR=1&URW=" + Balance(user); }
                            break;
                        case "4": reply = "RNAME=4&" + string.Join("&", Tables.Select((t, i) => "T" + i + "=id=" + t[0] + ",name=" + t[1] + ",min=1,max=1000")); break;
                        case "6": reply = "RNAME=6&TID=" + f.GetValueOrDefault("TID") + ",timer=0,"; break;
                        case "7":
                            if (f.GetValueOrDefault("MV") == "9") reply = "RNAME=20&URW=" + Balance(user);
                            else if (f.GetValueOrDefault("MV") == "10") reply = "RNAME=7&TID=" + f.GetValueOrDefault("TID") + "&URW=" + Balance(user);
                            break;
                        case "15": if (user != null) LoggedIn.TryRemove(user, out _); user = null; break;
                        case "53":
                            string un = f.GetValueOrDefault("UN");
                            int code = !server.Users.Check(un, f.GetValueOrDefault("UP")) ? 42 : f.GetValueOrDefault("NP1") != f.GetValueOrDefault("NP2") ? 40 : 1;
                            if (code == 1) server.Users.SetPassword(un, f["NP1"]);
                            reply = "CN=53&MC=" + code;
                            break;
                    }
                    if (reply != null) Send(s, reply);
                }
            }
            catch (Exception) { }
            tcp.Close();
        }

        string Balance(string user) => user == null ? "0" : server.Users.GetBalance(user).ToString(CultureInfo.InvariantCulture);

        static void Send(Stream s, string text)
        {
            Console.WriteLine("legacy send: " + text);
            byte[] body = Encoding.ASCII.GetBytes(Base64.encode(text));
            byte[] frame = new byte[8 + body.Length];
            frame[4] = (byte)(body.Length >> 24); frame[5] = (byte)(body.Length >> 16); frame[6] = (byte)(body.Length >> 8); frame[7] = (byte)body.Length;
            body.CopyTo(frame, 8);
            s.Write(frame, 0, frame.Length);
        }

        static byte[] Read(Stream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, r; got < n; got += r)
                if ((r = s.Read(b, got, n - got)) <= 0) return null;
            return b;
        }

        public void Dispose()
        {
            listener.Stop();
            lock (open) foreach (TcpClient t in open) t.Close();
        }
    }
}
