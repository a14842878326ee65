/*
 * Makes one betting spot a target for tooltips, keys, touches and right clicks. It adds or removes
 * bets through SingleChanceGameManager2 and refuses both once SingleChanceTimerLogic2 reports
 * betsPlaced. OnClick and the key handler lead to PlaceBet, and right clicks lead to OnRightClick;
 * both check the manager's flags in order and alert at the first one that blocks. Awake finds the
 * manager and the timer logic on the GameController object and reads the spot number from the
 * object name, and Start registers the spot. getTotalBetAmount reads the amount shown on the
 * spot's chip label.
 */
using System;
using System.Collections.Generic;
using Sfs2X;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Serialization;

/// <summary>
/// There is no pointer-down handler or repeat loop here, so a left click reaches PlaceBet only
/// through the public OnClick.
/// </summary>
public class SingleChanceBetRegion2 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IBetRegion
{
    /// <summary>
    /// STRAIGHT spots get parity from their number. OTHER spots light matching STRAIGHT spots on
    /// hover.
    /// </summary>
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;

    /// <summary>
    /// Read every frame with no isAbleToBet check; only an open window or an active touch stops
    /// them.
    /// </summary>
    public KeyCode KeyToDetect;
    public KeyCode KeyToDetect2;
    public OtherType otherType = OtherType.NONE;

    private SingleChanceGameManager2 gameLogic;
    /// <summary>
    /// Supplies betsPlaced and the alert box. Once betsPlaced is true, spots neither add nor remove
    /// bets.
    /// </summary>
    private SingleChanceTimerLogic2 logic;
    private int nbetpos = -1;
    private string betPos;
    /// <summary>
    /// 0 for even, 1 for odd, and -1 for non-STRAIGHT spots. For example, "8" gives 8 % 2 = 0, so
    /// IsEven is true.
    /// </summary>
    private int oddOrEven = -1;

    public enum OtherType {NONE = -1, EVEN, ODD};
    public enum BetType {NONE = 0, STRAIGHT, OTHER};

    public int BetTypeNumber {get{return ((int)betType);}}
    public int BetPosNumber {get{return nbetpos;}}
    public string BetPos {get{return betPos;}}
    public bool IsEven {get{return oddOrEven == 0;}}
    public bool IsOdd {get{return oddOrEven == 1;}}

    /// <summary>
    /// Touch-hold state. A hold of 0.5 s sets m_bRemoveBet, which makes PlaceBet remove instead of
    /// add.
    /// </summary>
    private bool m_bPressed;
    private bool m_bRemoveBet;
    private float m_fTimer;

    void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<SingleChanceGameManager2>();
        logic = GameObject.FindWithTag("GameController").GetComponent<SingleChanceTimerLogic2>();
        // Throws for a non-numeric name, so every spot needs an integer name.
        nbetpos = int.Parse(gameObject.name);
        betPos = gameObject.name;

        if (betType == BetType.STRAIGHT) {
            oddOrEven = nbetpos % 2;
        }
    }

    /// <summary>
    /// Registers after every scene Awake has run.
    /// </summary>
    void Start ()
    {
        // notify the game logic
        gameLogic.OnBetRegionCreated(this);
    }

    /// <summary>
    /// Reads the Text under the second child's first child. A missing child, a missing Text or
    /// non-numeric text is caught, logged and returned as 0.
    /// </summary>
    public double getTotalBetAmount()
    {
        try {
            return double.Parse(transform.GetChild(1).gameObject.transform.GetChild(0).GetComponentInChildren<Text>().text);
        }
        catch (Exception e) {
            Debug.Log(e);
            return 0;
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // The tooltip shows for every spot type on entry, before the OTHER-only highlight.
        GlobalToolTip.instance.showToolTip(this, (int)betType, betPos, eventData.position);
        Debug.Log(getTotalBetAmount().ToString() + " getTotal amount");
        if (betType == BetType.OTHER && GetComponent<Button>().IsInteractable()) {
            OnHover(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        GlobalToolTip.instance.hideToolTip();

        Debug.Log("Other Hover");
        if (betType == BetType.OTHER && GetComponent<Button>().IsInteractable()) {
            OnHover(false);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only right clicks act here; left clicks come in through OnClick.
        if(eventData.button == PointerEventData.InputButton.Right)
            OnRightClick();
    }
    
    void OnHover(bool flag)
    {
        // Throws KeyNotFoundException if the manager has no STRAIGHT list.
        List<SingleChanceBetRegion2> theList = gameLogic.dictBetRegions[BetType.STRAIGHT];

        switch (otherType) 
        {
            case OtherType.EVEN:
                foreach (SingleChanceBetRegion2 Region in theList) 
                {
                    // Positive even numbers only, so spot 0 is not lit.
                    if (Region.BetPosNumber > 0 && Region.BetPosNumber % 2 == 0) {
                        Region.OnMouseHover(flag);
                    }
                }
                break;
            case OtherType.ODD:
                foreach (SingleChanceBetRegion2 Region in theList) 
                {
                    // Matches 1, 3, 5 and so on; 0 never matches.
                    if (Region.BetPosNumber % 2 == 1) {
                        Region.OnMouseHover(flag);
                    }
                }
                break;
            default:
                break;
        }
    }

    public void OnMouseHover(bool flag)
    {
        // The synthetic event reaches the target spot's enter or exit handler. For STRAIGHT
        // targets this does not loop back, because OnHover runs only for OTHER spots.
        PointerEventData pointer = new PointerEventData(EventSystem.current);

        if (flag) {
            ExecuteEvents.Execute<IPointerEnterHandler>(gameObject, pointer, ExecuteEvents.pointerEnterHandler);
        }
        else {
            ExecuteEvents.Execute<IPointerExitHandler>(gameObject, pointer, ExecuteEvents.pointerExitHandler);
        }
    }

    /// <summary>
    /// After a 0.5 s touch hold, this same call removes the bet instead of adding one.
    /// </summary>
    public void OnClick()
    {
        PlaceBet();
    }

    // place a bet
    private void PlaceBet()
    {
        // Checks run in a fixed order, so only the first blocking condition shows an alert.
        if(gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", 1, true);
            return;
        }
        // Not ready returns silently, unlike the other checks.
        if (!gameLogic.IsReady)
        {
            return;
        }

        if(gameLogic.IsRefreshChips)
        {
            gameLogic.ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        
        if(!(gameLogic.BetAcceptFlag))
        {
            gameLogic.ShowAlert("No More Play Please", 1, true);
            return;
        }

        if (gameLogic.IsRebet) 
        {
            gameLogic.ShowAlert("Please click on Prev button", 1, true);
            
            return;
        }

        if(gameLogic.BetAmt == 0)
        {
            gameLogic.ShowAlert("Please select a Chip before placing bets!", 1, true);
            return;
        }

        // Removal is refused once bets are confirmed, before the manager is called.
        if (m_bRemoveBet) {
            if (logic.betsPlaced)
            {
                gameLogic.ShowAlert("Bet are confirmed, cant cancel now !", 1, true);
                return;
            }
            gameLogic.RemoveBet((int)betType, betPos);
        }
        else 
        {
            if(gameLogic.BIsTableMaxBetLimit())
            {
                gameLogic.ShowAlert("Total Max Bet limit reached", 1, true);
                return;
            }

            // The table-limit check comes first, so a full table reports the limit even after
            // confirmation.
            if (logic.betsPlaced)
            {
                gameLogic.ShowAlert("Bets already placed", 1, true);
                return;
            }
            // Closes only an alert of type 3 before adding the bet.
            if (logic.alertBox.gameObject.activeInHierarchy && logic.alertType == 3)
            {
                logic.HideAlertBoxDirectly();
            }
            gameLogic.AddSFSBetObject(this);
            // Shows the tooltip again at the current mouse position after the bet is handed to the
            // manager.
            GlobalToolTip.instance.showToolTip(this, (int)betType, betPos, Input.mousePosition);
        }
    }

    //To remove the last bet 
    //If any selection of chip
    void OnRightClick(){
        // Same gate order as PlaceBet. When the manager is not ready the whole block is skipped,
        // and there is no chip or limit check.
        if(gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", 1, true);
            return;
        }
        if (gameLogic.IsReady)
        {
            if (gameLogic.IsRefreshChips)
            {
                gameLogic.ShowAlert("Please Accept Refresh Amount", 1, true);
                return;
            }

            if (!(gameLogic.BetAcceptFlag))
            {
                gameLogic.ShowAlert("No More Play Please", 1, true);
                return;
            }

            if (gameLogic.IsRebet)
            {
                gameLogic.ShowAlert("Please click on Rebet button", 1, true);
                return;
            }
            // Confirmed bets can't be removed by right click either.
            if (!logic.betsPlaced)
            {
                gameLogic.RemoveBet((int) betType, betPos);
            }
            else
            {
                gameLogic.ShowAlert("Bet are confirmed, cant cancel now !", 1, true);
            }
        }
    }

    void Update(){

        // A held first touch sets the remove flag after 0.5 seconds; it is cleared when the next
        // touch begins or on a cancelled touch.
        if(Input.touchCount>0){
            Touch TouchBegan = Input.GetTouch(0);
           
            // A new touch clears any remove flag left over from the previous long press.
            if(TouchBegan.phase == TouchPhase.Began){
                m_bPressed = true;
                m_bRemoveBet = false;
                m_fTimer=0.0f;
            }
            
            // Ended only lowers m_bPressed. m_bRemoveBet stays set, so a PlaceBet reached after
            // release, for example through OnClick or a key, still removes.
            if(TouchBegan.phase == TouchPhase.Ended){
                m_bPressed = false;
            }
            
            if(TouchBegan.phase == TouchPhase.Canceled){
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer=0.0f;
            }
            if(m_bPressed){
                m_fTimer +=Time.deltaTime;
                // At 60 frames per second this is about 30 held frames.
                if(m_fTimer>=0.5f){
                    m_bRemoveBet = true;
                }
            }
        }
        else if (Input.GetKeyDown(KeyToDetect) || Input.GetKeyDown(KeyToDetect2))
        {
            // An open window blocks keyboard bets.
            if (!gameLogic.IsWindowOpened)
            {
                PlaceBet();
            }
        }
    }
}
