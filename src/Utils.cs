using System;

/// <summary>
/// Small number helpers shared by the roulette tables.
/// </summary>
public class Utils
{
    /// <summary>
    /// Rounds to the given number of decimal places. Example: (2.456, 2) gives 2.46.
    /// </summary>
    public static double getCustomRoundedNumber(double value, int places)
    {
        return Math.Round(value, places);
    }
}
