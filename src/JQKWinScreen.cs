using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The win (or bonus win) panel of Card Roulette; its Animator's "Play" bool shows and hides it.
/// </summary>
public class JQKWinScreen : MonoBehaviour
{
    [SerializeField] Text m_winAmountLabel;
    [SerializeField] Text m_bonusLabel;
    [SerializeField] Text m_gameWinAmountLabel;
    [SerializeField] Text m_bonusWinLabel;

    /// <summary>
    /// winAmt must parse as a number. The bonus labels are filled only on a screen that has them (the
    /// bonus win screen): "150" with totBonus 100 shows Game Win 50 and Bonus Win 100.
    /// </summary>
    public void SetWinAmount(string winAmt, string bonus, int totBonus)
    {
        if (m_winAmountLabel != null)
        {
            m_winAmountLabel.text = "Total Win: " + winAmt;
        }

        if (m_bonusLabel != null)
        {
            double winAmount = double.Parse(winAmt);
            m_bonusLabel.text = bonus;
            m_gameWinAmountLabel.text = "Game Win: " + (winAmount - totBonus).ToString();
            m_bonusWinLabel.text = "Bonus Win: " + totBonus.ToString();
        }
    }
}
