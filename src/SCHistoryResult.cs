/*
 * Displays one entry of a result history as a result text, a background color and an optional
 * bonus text. A row is filled either from raw values or by copying what another row currently
 * shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class SCHistoryResult : MonoBehaviour
{
    public Text textResult;
    public Text textBonusResult;
    public Image background;

    /// <summary>
    /// When not set in the Inspector, textResult falls back to the first Text found on this object
    /// or its children, and background to this object's Image; textBonusResult has no fallback and
    /// must be assigned.
    /// </summary>
    private void Awake()
    {
        if (!textResult)
        {
            textResult = GetComponentInChildren<Text>();
        }

        if (!background)
        {
            background = GetComponent<Image>();
        }
    }

    public void SetResult(string result, string bonusResult, Color bgColor)
    {
        textResult.text = result;
        this.background.color = bgColor;

        // The string "N" means no bonus, so the bonus text is hidden rather than shown.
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
    public void SetResult(SCHistoryResult prevResult)
    {
        textResult.text = prevResult.textResult.text;
        background.color = prevResult.background.color;

        // The source row's bonus visibility, not its text, decides whether the bonus is copied or
        // hidden.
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
