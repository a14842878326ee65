/// <summary>
/// Event arguments that carry one response string to whoever handles the event.
/// </summary>
public class ResponseEvent : System.EventArgs
{
    public string response;
}
