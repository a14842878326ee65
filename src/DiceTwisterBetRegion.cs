/*
 * A clickable bet area on the twister table that registers its bet type when it wakes up. It
 * reacts to right-clicks, shows a hover image and tooltip, and displays its payout multiplier.
 */
using UnityEngine;
using Sfs2X.Core;
using UnityEngine.UI;
using Sfs2X.Entities.Data;

using UnityEngine.EventSystems;

/// <summary>
/// bet region for twister game
/// </summary>
public class DiceTwisterBetRegion : BetRegion, IPointerClickHandler, IPointerEnterHandler, IPointerExitHandler
{

    /// <summary>
    /// Values start at 1 for STRAIGHT, so HI_MID_LOW is 2, EVEN_ODD is 3 and TOTAL is 4. NONE (-1)
    /// stays in place unless set in the inspector.
    /// </summary>
    public enum BetType
    {
        NONE = -1,
        STRAIGHT = 1,
        HI_MID_LOW,
        EVEN_ODD,
        TOTAL
    }

    public Text LblPayout;
    public GameObject moImage;
    
    public BetType betType = BetType.NONE;

    protected override void Awake()
    {
        base.Awake();
        // Runs after base setup. It passes the numeric bet type, the object's name as the position
        // and the enum name.
        CreateBetInfo((int)betType, transform.name, betType.ToString());
    }


    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            OnRightClick();
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        moImage.SetActive(true);
        callTooltip((int)betType, transform.name,transform.position);
    }

    /// <summary>
    /// Clearing the selected object stops the button from keeping its selected look after the
    /// pointer leaves.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        gameLogic.hideToolTip();
        moImage.SetActive(false);
        EventSystem.current.SetSelectedGameObject(null);
    }

    public override void SetPayoutDetail(double payout)
    {
        this.betInfo.payout = payout;
        if (LblPayout != null)
        {
            // Stores the multiplier before touching the label, so it is kept even without a label;
            // for example, 3 shows "PAY x3".
            LblPayout.text = "PAY x"+payout.ToString();
        }
    }
}
