using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bonus panel: when the wheel stops on the bonus (37) it shows the multiplier the server drew
/// for a few seconds, then hands the round back to the game logic, which settles the win.
/// </summary>
public class WheelOfRichesBonusLogic : MonoBehaviour
{
    public Text bonusLabel;
    public float showTime = 3.0f;

    private WheelOfRichesLogic gameLogic;

    void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<WheelOfRichesLogic>();
    }

    public void SetBonusValue(string value)
    {
        bonusLabel.text = "Bonus x" + value;
    }

    public void ActivateBonus(bool bActivate)
    {
        StopAllCoroutines();
        if (bActivate)
            StartCoroutine(ShowBonus());
    }

    IEnumerator ShowBonus()
    {
        yield return new WaitForSeconds(showTime);
        gameLogic.SetWinAmount();
    }
}
