/*
 * Gives a bet region a bet type chosen in the Inspector and builds its bet record from that type
 * and the object's name.
 */
using UnityEngine;

public class SicBoBetRegion : SicBetRegion
{
    public enum BetType
    {
        NONE = -1,
        ONE_DICE,
        DOUBLE_DICE,
        PAIR_COMBINATION,
        TRIPLE_DICE,
        ANY_TRIPLE_DICE,
        SMALL_BIG,
        SUM,
    }
    public BetType betType = BetType.NONE;
    protected override void Awake()
    {
        base.Awake();

        // base.Awake runs first so the game logic is found; e.g. SUM gives type 6 and the name
        // "SUM", while NONE gives -1.
        CreateBetInfo((int)betType, this.transform.name, betType.ToString());
    }
}
