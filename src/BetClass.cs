/*
 * Serializable record of one bet category: its type number, name and list of NERAllBetsTimer
 * entries.
 */
using System.Collections.Generic;
[System.Serializable]
public class BetClass
{
    public int betType;
    public string betName;
    public List<NERAllBetsTimer> allBets;
}
