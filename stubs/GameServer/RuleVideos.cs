// Stand-in for the rule videos' web host: the program's outside web requests reach it as an HTTP proxy (http_proxy),
// on a port of its own (the main port + 2). It answers GET of the list's URL with the list, one video per game;
// any other URL gets 502, as a proxy that can't reach the host would.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public static class RuleVideos
    {
        public const string ListUrl = "http://zaltato.example/ruleVideoConfigUrl.json";
        static readonly string[] Games = { "ERouletteMiniTimer", "ERouletteTimer", "ERoulette", "FunRoulette", "Roulate_0", "SingleChanceTimer", "FunTarget", "AndarBaharTimer" };
        static TcpListener listener;
        public static int Port { get; private set; }

        public static string VideoUrl(string game) => "http://zaltato.example/videos/" + game + ".mp4";

        // One listener for the process (the program's proxy setting is read once); a later call keeps it.
        public static int Start(int port)
        {
            lock (Games)
            {
                if (listener != null) return Port;
                try
                {
                    listener = new TcpListener(IPAddress.Loopback, port);
                    listener.Start();
                }
                catch (SocketException e)
                {
                    // The game server still runs; outside requests then fail as they would without the setting.
                    Console.WriteLine("rule videos: no listener on port " + port + ": " + e.Message);
                    listener = null;
                    return 0;
                }
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            }
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient tcp;
                    try { tcp = listener.AcceptTcpClient(); }
                    catch (Exception) { return; }
                    new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
                }
            }) { IsBackground = true, Name = "RuleVideos" }.Start();
            return Port;
        }

        static void Serve(TcpClient tcp)
        {
            using (tcp)
            try
            {
                var s = tcp.GetStream();
                var r = new StreamReader(s, Encoding.ASCII);
                string[] request = (r.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(r.ReadLine())) { }
                bool list = request.Length > 1 && request[0] == "GET" && request[1] == ListUrl;
                Console.WriteLine("rule videos: " + string.Join(" ", request.Take(2)));
                string body = list ? "{\"games\":[" + string.Join(",", Games.Select(g => "{\"gameName\":\"" + g + "\",\"videoUrl\":\"" + VideoUrl(g) + "\"}")) + "]}" : "";
                byte[] b = Encoding.UTF8.GetBytes(body);
                byte[] head = Encoding.ASCII.GetBytes((list ? "HTTP/1.1 200 OK\r\nContent-Type: application/json" : "HTTP/1.1 502 Bad Gateway")
                    + "\r\nContent-Length: " + b.Length + "\r\nConnection: close\r\n\r\n");
                s.Write(head);
                s.Write(b);
            }
            catch (IOException) { }
        }
    }
}
