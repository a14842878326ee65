using UnityEngine;

/// <summary>
/// Base for the European roulette table manager (socket game): the bet totals, limits and chip
/// references of the timer table's base, plus bets placed from a NERAllBets spot.
/// </summary>
public abstract class NERGameManager : ERGameManagerTimer
{
    public abstract void AddSFSBetObject(NERAllBets betRegion);
}
