// Stand-in game server: accepts connections on 127.0.0.1 and hands each JSON line to SfsLayer ("sfs") or SocketLayer ("en").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class Server : IDisposable
    {
        readonly TcpListener listener;
        readonly List<Client> clients = new List<Client>();
        public int Port { get; }
        public Client[] Clients { get { lock (clients) return clients.ToArray(); } }
        public Users Users { get; }
        public LegacyTcp Legacy { get; private set; }

        Server(int port, Users users)
        {
            Users = users;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            try { Legacy = new LegacyTcp(this, Port + 1); }
            catch (SocketException) { listener.Stop(); throw; }
            RuleVideos.Start(Port + 2);
            new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer accept" }.Start();
        }

        // Port 0 picks a free port whose next one is free too (read it back from Port). usersFile defaults to users.txt
        // beside the program.
        public static Server Start(int port, string usersFile = null)
        {
            SocketLayer.AddGames();
            Users users = Users.Load(usersFile ?? Path.Combine(AppContext.BaseDirectory, "users.txt"));
            for (int tries = 1; ; tries++)
            {
                try { return new Server(port, users); }
                catch (SocketException) when (port == 0 && tries < 10) { }
            }
        }

        void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = listener.AcceptTcpClient(); }
                catch (Exception) { return; }   // listener stopped
                Client c = new Client(this, tcp);
                lock (clients) clients.Add(c);
                new Thread(() => ReadLoop(c)) { IsBackground = true, Name = "GameServer client " + c.Id }.Start();
            }
        }

        void ReadLoop(Client c)
        {
            Console.WriteLine("client " + c.Id + " connected");
            string line;
            while ((line = c.Connection.ReceiveLine()) != null)
            {
                Console.WriteLine("recv " + c.Id + ": " + line);
                JsonObject msg;
                try { msg = JsonNode.Parse(line) as JsonObject; }
                catch (JsonException) { msg = null; }
                try
                {
                    if (msg == null) Console.WriteLine("not a JSON object, ignored");
                    else if (msg["sfs"] != null) SfsLayer.Handle(c, msg);
                    else if (msg["en"] != null) SocketLayer.Handle(c, msg);
                    else Console.WriteLine("no \"sfs\" or \"en\", ignored");
                }
                catch (Exception e) { Console.WriteLine("error handling message from client " + c.Id + ": " + e); }
            }
            c.Close();
            lock (clients) clients.Remove(c);
            Console.WriteLine("client " + c.Id + " disconnected");
        }

        public void Dispose()
        {
            listener.Stop();
            Legacy.Dispose();
            Client[] all;
            lock (clients) all = clients.ToArray();
            foreach (Client c in all) c.Close();
        }
    }
}
