using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cell of the Rashi Wheel history strip: the sign's number on its picture, and the bonus
/// beside it. SetResult(prevResult) copies another cell so the strip can be shifted along.
/// </summary>
public class RWHistoryResult : MonoBehaviour
{
    public Text textResult;
    public Text textBonusResult;
    public Image background;

    public void SetResult(string result, string bonusResult, Color textColor)
    {
        textResult.text = result;
        textResult.color = textColor;

        // "N" is the marker for no bonus and hides the bonus label.
        if (bonusResult.Equals("N"))
        {
            textBonusResult.gameObject.SetActive(false);
        }
        else
        {
            textBonusResult.text = bonusResult;
            textBonusResult.gameObject.SetActive(true);
        }
    }

    public void SetResult(RWHistoryResult prevResult)
    {
        textResult.text = prevResult.textResult.text;
        textResult.color = prevResult.textResult.color;

        if (prevResult.textBonusResult.gameObject.activeSelf)
        {
            textBonusResult.text = prevResult.textBonusResult.text;
            textBonusResult.gameObject.SetActive(true);
        }
        else
        {
            textBonusResult.gameObject.SetActive(false);
        }
    }
}
