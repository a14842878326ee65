/*
 * Displays one history entry with TextMeshPro text: a result, a background color and a bonus text
 * that may be hidden. A row is set from raw values or made to mirror another row of the same type.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class SCHistoryResult2 : MonoBehaviour
{
    public TMP_Text textResult;
    public TMP_Text textBonusResult;
    public Image background;

    /// <summary>
    /// Missing Inspector references fall back to the first TMP_Text on this object or its children
    /// and to this object's Image; textBonusResult must still be assigned by hand.
    /// </summary>
    private void Awake()
    {
        if (!textResult)
        {
            textResult = GetComponentInChildren<TMP_Text>();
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

        // A bonus of "N" hides the bonus text; any other string is shown as given.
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
    public void SetResult(SCHistoryResult2 prevResult)
    {
        textResult.text = prevResult.textResult.text;
        background.color = prevResult.background.color;

        // Whether the bonus is copied depends on the source row's active state, so a hidden source
        // bonus hides this one too.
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
