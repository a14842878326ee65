/// <summary>
/// Bet type of an Andar Bahar region; the table has only plain side bets.
/// </summary>
public enum BetType
{
    None
}
