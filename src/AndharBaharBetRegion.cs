/*
 * Lets a bet area take a click and, when the shared AndharBaharGameManager allows betting and a
 * chip is selected, registers itself with the manager, clears the win text and disables rebet.
 * SetBetAmt copies the manager's chip amount and works out the stake total shown on screen. On
 * rebet it builds that total from the previous-total label, and otherwise it reads the total
 * label. It shows the total with the balance only while it is within maxTotBet.
 */
using Debug = UnityEngine.Debug;
using UnityEngine;
using UnityEngine.UI;

public class AndharBaharBetRegion : MonoBehaviour,IBetRegion
{
    public double betAmt;
    private int prevAmt;
    private int finalPlayAmt;

    public BetPos BetPos = BetPos.Bahar;
    public BetType BetType = BetType.None;

    // Activate Bet Button on Click//
    public void OnClick()
    {
        // The alert ends the click; no bet is sent.
        if (AndharBaharGameManager.Instance.dBalance < AndharBaharGameManager.Instance.minBet) 
        {
            AndharBaharGameManager.Instance.ShowAlert("Insufficient Balance To Place Bet!!", true, 1);
            return;
            
        }
        // This alert does not return; the hasSelected check below still decides whether the bet
        // goes through.
        if (AndharBaharGameManager.Instance.BetAmt == 0 && AndharBaharGameManager.Instance.canBet && AndharBaharGameManager.Instance.dBalance >= AndharBaharGameManager.Instance.minBet) 
        {
            AndharBaharGameManager.Instance.ShowAlert("Please Select a Chip Before Placing Bet!", true, 1);
        }
        if (AndharBaharGameManager.Instance.hasSelected && AndharBaharGameManager.Instance.canBet )
        {
            // While keepAlerting is set, the click only shows a wait box.
            if (AndharBaharGameManager.Instance.keepAlerting) //rebet after select chip
            {
                UiManager.Instance.ShowAlertBox("Please wait");
                return;
            }

            AndharBaharGameManager.Instance.AddSFSBetObject(this);
            Debug.Log("I clicked");
            UiManager.Instance.SetWinAmount("");
            UiManager.Instance.EnableDisableBtn(false, Buttons.Rebet);
            AndharBaharGameManager.Instance.handPlayed = true;
        }
    
    }

    public void SetBetAmt( )
    {
        betAmt = AndharBaharGameManager.Instance.BetAmt;
        if (AndharBaharGameManager.Instance.previousTotalBetLabel != null)
            int.TryParse(AndharBaharGameManager.Instance.previousTotalBetLabel, out prevAmt);
        if (AndharBaharGameManager.Instance.BisRebet)
        {
            // This prevAmt is a new local, so the field parsed above is not changed here; a label
            // that fails to parse gives 0.
            int.TryParse(AndharBaharGameManager.Instance.previousTotalBetLabel, out var prevAmt);
            // For example, a label of 200 and a chip of 50 give 250, which is stored back only if
            // it is within maxTotBet; the cast drops any fraction.
            prevAmt += (int)betAmt;
            if (prevAmt <= AndharBaharGameManager.Instance.maxTotBet)
            {
                Debug.LogError("BetAmt" + prevAmt.ToString());
                AndharBaharGameManager.Instance.previousTotalBetLabel = prevAmt.ToString();
                AndharBaharGameManager.Instance.prevBetTotal = prevAmt;
                int.TryParse(AndharBaharGameManager.Instance.previousTotalBetLabel, out finalPlayAmt);
            }
         }
        else
            int.TryParse(AndharBaharGameManager.Instance.totalBetLabel, out finalPlayAmt);

        if (finalPlayAmt <= AndharBaharGameManager.Instance.maxTotBet)
        {
            UiManager.Instance.SetPlayAmout(finalPlayAmt.ToString());
            UiManager.Instance.SetBalance(AndharBaharGameManager.Instance.dBalance,
                AndharBaharGameManager.Instance.double_dBalance, AndharBaharGameManager.Instance.fractdBalance);
        }
    }

    // The hand's stake total as last shown by SetBetAmt.
    public double getTotalBetAmount()
    {
        return finalPlayAmt;
    }
}
