/// <summary>
/// Where the socket connection stands; a heartbeat reply marks it Running.
/// </summary>
public enum SocketState
{
    Connecting,
    Running,
    Closed
}
