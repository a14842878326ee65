/*
 * Shows and hides chip markers for bets on the neighbours board. Each serialized BetClass groups
 * the markers of one bet type. SetChips turns on the marker at the index given by betPos and
 * writes the amount on it, ClearChips turns off every marker, and ClearChipsOnRightClick turns off
 * one marker in the matching groups.
 */
using System.Collections.Generic;
using UnityEngine;

public class NeighboursTableBetRegion : MonoBehaviour
{
    [SerializeField] private List<BetClass> betRegions;

    public void SetChips(int betType, string betPos, double betAmt)
    {
        for(int i = 0; i < betRegions.Count; i++)
        {
            if (betType == betRegions[i].betType)
            {
                // betPos must parse as an integer or int.Parse throws, and the parsed value
                // indexes allBets directly.
                int balancePos = int.Parse(betPos);
                // 5 is the value ZERO has in the BetType enums. For that type, ChangeBetPos packs
                // the key down to a marker index; for example, "6" becomes 3.
                if (betType == 5) { 
                    balancePos = ChangeBetPos(balancePos);
                }
                betRegions[i].allBets[balancePos].gameObject.SetActive(true);
                betRegions[i].allBets[balancePos].transform.GetComponentInChildren<TMPro.TextMeshProUGUI>().text = betAmt.ToString();
                Debug.Log("betAmt is"+ betAmt.ToString());
            }
        }
    }

    public void ClearChips()
    {
        for (int i = 0; i < betRegions.Count; i++)
        {
            for(int j=0; j < betRegions[i].allBets.Count; j++) {
                betRegions[i].allBets[j].gameObject.SetActive(false);
            }
        }
    }

    public void ClearChipsOnRightClick(int betType, int index)
    {
        for (int i = 0; i < betRegions.Count; i++)
        {
            if (betRegions[i].betType == betType)
            {
                for (int j = 0; j < betRegions[i].allBets.Count; j++)
                {
                    betRegions[i].allBets[index].gameObject.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Maps 2, 3, 5, 6, 8 and 9 to 0 through 5 in that order, and any other value falls back to 0.
    /// </summary>
    private int ChangeBetPos(int pos)
    {
        int changedPos = 0;
        switch (pos)
        {
            case 2:
                changedPos = 0;
                break;
            case 3:
                changedPos = 1;
                break;
            case 5:
                changedPos = 2;
                break;
            case 6:
                changedPos = 3;
                break;
            case 8:
                changedPos = 4;
                break;
            case 9:
                changedPos = 5;
                break;
        }
        return changedPos;
    }
}
