/*
 * Holds a socket, an 8192-byte receive buffer and the response text for one read.
 */
using System.Net.Sockets;

public class SocketPacket
{
    public Socket thisSocket;
    public int responseStringSize;
    public byte[] dataBuffer = new byte[8192];
    public string responseString;
}
