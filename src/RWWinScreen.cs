/*
 * Shows a round's win breakdown on UI labels: the total win, a bonus caption, and the total split
 * into a game win and a bonus win.
 */
using UnityEngine;
using UnityEngine.UI;

public class RWWinScreen : MonoBehaviour
{
    [SerializeField] Text m_winAmountLabel;
    [SerializeField] Text m_bonusLabel;
    [SerializeField] Text m_gameWinAmountLabel;
    [SerializeField] Text m_bonusWinLabel;

    public void SetWinAmount(string winAmt, string bonus, int totBonus)
    {
        if (m_winAmountLabel != null)
        {
            m_winAmountLabel.text = "Total Win: " + winAmt;
        }

        if (m_bonusLabel != null)
        {
            // winAmt must parse as a double under the current culture; e.g. winAmt "150" with
            // totBonus 50 shows Game Win: 100 and Bonus Win: 50.
            double winAmount = double.Parse(winAmt);
            m_bonusLabel.text = bonus;
            m_gameWinAmountLabel.text = "Game Win: " + (winAmount - totBonus).ToString();
            m_bonusWinLabel.text = "Bonus Win: " + totBonus.ToString();
        }
    }

}
