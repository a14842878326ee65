/// <summary>
/// Receiver of the raw TCP client's responses, as an Observer hands them on from the Subject.
/// </summary>
public interface TcpObserver
{
    void handleTCPResponse(string response);
}
