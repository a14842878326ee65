using UnityEngine;

/// <summary>
/// Sits on each bet slot of the FunRoulette chart (named "..._&lt;slot&gt;"). It lists the wheel
/// numbers the slot covers and shows the stake placed on it.
/// </summary>
public class RouletteBetButtonDetails : MonoBehaviour
{
    /// <summary>
    /// Wheel numbers covered by this slot, 37 standing for 00; FunRoulette lights buttonBgGlow at
    /// these indices and builds the slot's server name from them.
    /// </summary>
    public int[] arrayOfRelatedIndex;
    public SpriteRenderer ButtonGlowRender;
    // The chip drawn on the slot and the stake written on it.
    public SpriteRenderer chipRender;
    public TextMesh betText;

    /// <summary>
    /// Shows the slot's whole stake; a stake of 0 leaves the slot empty.
    /// </summary>
    public void betUpdate(int betValue)
    {
        if (betValue > 0)
        {
            chipRender.enabled = true;
            betText.text = betValue.ToString();
        }
        else
        {
            resetBetButton();
        }
    }

    public void resetBetButton()
    {
        chipRender.enabled = false;
        betText.text = "";
    }
}
