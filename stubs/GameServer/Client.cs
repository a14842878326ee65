// Stand-in game server: one client connection, its logged-in user and joined room.
using System.Net.Sockets;
using System.Threading;
using Sfs2X.Bitswarm;

namespace GameServer
{
    public sealed class Client
    {
        static int lastId;
        public int Id { get; }
        public Server Server { get; }
        internal WireConnection Connection { get; }
        public string UserName { get; set; }
        public string Room { get; set; }

        internal Client(Server server, TcpClient tcp)
        {
            Id = Interlocked.Increment(ref lastId);
            Server = server;
            Connection = new WireConnection(tcp);
        }

        // Thread-safe; a closed connection drops the line.
        public void Send(string jsonLine)
        {
            try { Connection.SendLine(jsonLine); }
            catch (System.Exception) { }
        }

        public void Close() => Connection.Dispose();
    }
}
