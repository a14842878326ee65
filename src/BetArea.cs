/// <summary>
/// Side of the Andar Bahar table as a bet position number; 1 is Bahar (0 is Andar, see BetPos).
/// </summary>
public enum BetArea
{
    BAHAR = 1
}
