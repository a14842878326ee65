/// <summary>
/// The two sides of the Andar Bahar table; the value is the bet position sent to the server.
/// </summary>
public enum BetPos
{
    Andar = 0,
    Bahar = 1
}
