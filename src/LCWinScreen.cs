/*
 * Fills the win-screen labels from a win amount passed as text and a whole-number bonus total,
 * splitting the total into a game part and a bonus part.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LCWinScreen : MonoBehaviour {
	[SerializeField] private Text m_winAmountLabel;
	[SerializeField] private Text m_bonusLabel;
	[SerializeField] private Text m_gameWinAmountLabel;
	[SerializeField] private Text m_bonusWinLabel;


	public void SetWinAmount(string winAmt,string bonus, int totBonus) {
		if(m_winAmountLabel != null) {
			m_winAmountLabel.text = "Total Win: "+ winAmt;
		}
		if(m_bonusLabel != null) {			
			// The total is parsed as a number so the bonus can be subtracted; for example "150"
			// with totBonus 50 shows "Game Win: 100" and "Bonus Win: 50".
			double gwin =double.Parse(winAmt);
			m_bonusLabel.text = bonus;
			m_gameWinAmountLabel.text = "Game Win: " + (gwin - totBonus).ToString();
			m_bonusWinLabel.text = "Bonus Win: " + totBonus.ToString();
		}
	}
}
