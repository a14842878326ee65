using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of the Lucky Cricket history strip: the player's name on the bonus background, and the
/// bonus multiplier beside it. SetResult(prevResult) copies another cell so the strip can be shifted
/// along.
/// </summary>
public class LCHistoryResult : MonoBehaviour
{
    public Text textResult;
    public Text textBonusResult;
    public Image background;

    public void SetResult(string result, string bonusResult, Color textColor)
    {
        textResult.text = result;
        textResult.color = textColor;
        textBonusResult.text = bonusResult + "X";
    }

    public void SetResult(LCHistoryResult prevResult)
    {
        textResult.text = prevResult.textResult.text;
        textResult.color = prevResult.textResult.color;
        textBonusResult.text = prevResult.textBonusResult.text;
        background.sprite = prevResult.background.sprite;
    }
}
