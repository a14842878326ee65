/// <summary>
/// What each kind of bet on the American wheel pays to one chip (35 means 35 to 1). The rules
/// window shows these for ten chips.
/// </summary>
public class WheelGamesPayoutDetails
{
    public static int getStraightBet()
    {
        return 35;
    }

    public static int getSplitBet()
    {
        return 17;
    }

    public static int getStreetBet()
    {
        return 11;
    }

    public static int getCarnorBet()
    {
        return 8;
    }

    public static int getDozenBet()
    {
        return 2;
    }

    public static int getEvenoddBet()
    {
        return 1;
    }

    public static int getSixBet()
    {
        return 5;
    }

    /// <summary>
    /// The top line: 0, 00, 1, 2 and 3.
    /// </summary>
    public static int getDoublezeroonerowBet()
    {
        return 6;
    }
}
