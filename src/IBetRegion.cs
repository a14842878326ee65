/// <summary>
/// A spot on the table that takes bets; the tooltip shows its total stake.
/// </summary>
public interface IBetRegion
{
    double getTotalBetAmount();
}
