/*
 * Writes a win result into four UI labels, prefixing the total with "Total Win: " and splitting it
 * into game win and bonus win.
 */
using UnityEngine;
using UnityEngine.UI;

public class SingleChanceWinScreen2 : MonoBehaviour
{
    [SerializeField]
    Text m_winAmountLabel;

    [SerializeField]
    Text m_bonusLabel;

    [SerializeField]
    Text m_gameWinAmountLabel;

    [SerializeField]
    Text m_bonusWinLabel;

    public void SetWinAmount(string winAmt, string bonus, int totBonus)
    {
        if (m_winAmountLabel != null)
        {
            m_winAmountLabel.text = "Total Win: " + winAmt;

        }

        if (m_bonusLabel != null)
        {
            // Only m_bonusLabel is null-checked, so the other two labels must be assigned whenever
            // it is; a non-numeric winAmt makes double.Parse throw before the remaining labels
            // change.
            double winAmt1 = double.Parse(winAmt);
            m_bonusLabel.text = bonus;
            // Example: winAmt "80" with totBonus 30 gives "Game Win: 50".
            m_gameWinAmountLabel.text = "Game Win: " + (winAmt1 - totBonus).ToString();
            m_bonusWinLabel.text = "Bonus Win: " + totBonus.ToString();
        }
    }
}
