/*
 * Turns one betting spot on the table into an input target. Left presses, keys and touches place
 * bets; right clicks and long touches remove them; hovering an odd or even group spot highlights
 * its numbers. Every request goes through PlaceBet or OnRightClick, which check the manager's
 * state flags in a fixed order and stop with an alert or silently at the first one that blocks.
 * The spot reads its number from its GameObject name in Awake and registers with the manager in
 * Start. Holding the left mouse button repeats the bet every half second through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Serialization;

public class SingleChanceBetRegion : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IPointerDownHandler
{
    /// <summary>
    /// STRAIGHT spots get their odd or even parity from their number. OTHER spots act as group
    /// spots whose hover lights up the matching STRAIGHT spots.
    /// </summary>
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    /// <summary>
    /// Either key places a bet on this spot, but only on frames with no touch and only while the
    /// manager's isAbleToBet is true.
    /// </summary>
    public KeyCode KeyToDetect;
    public KeyCode KeyToDetect2;
    /// <summary>
    /// Only read by OTHER spots: EVEN or ODD selects which STRAIGHT numbers OnHover lights.
    /// </summary>
    public OtherType otherType = OtherType.NONE;

    private SingleChanceGameManager gameLogic;
    private SingleChanceLogic logic;
    /// <summary>
    /// Parsed from the GameObject name in Awake, and -1 until then.
    /// </summary>
    private int nbetpos = -1;
    private string betPos;
    /// <summary>
    /// 0 for even, 1 for odd, and -1 for spots that are not STRAIGHT. For example, the name "17"
    /// gives 17 % 2 = 1, so IsOdd is true.
    /// </summary>
    private int oddOrEven = -1;

    public enum OtherType {NONE = -1, EVEN, ODD};
    public enum BetType {NONE = 0, STRAIGHT, OTHER};

    /// <summary>
    /// Integer form of betType passed to RemoveBet: NONE is 0, STRAIGHT is 1, OTHER is 2.
    /// </summary>
    public int BetTypeNumber {get{return ((int)betType);}}
    public int BetPosNumber {get{return nbetpos;}}
    public string BetPos {get{return betPos;}}
    /// <summary>
    /// Both IsEven and IsOdd are false for non-STRAIGHT spots, because oddOrEven stays -1.
    /// </summary>
    public bool IsEven {get{return oddOrEven == 0;}}
    public bool IsOdd {get{return oddOrEven == 1;}}

    /// <summary>
    /// Touch-hold state written by Update. Once m_fTimer reaches 0.5 s, m_bRemoveBet switches
    /// PlaceBet from adding a bet to removing one.
    /// </summary>
    private bool m_bPressed;
    private bool m_bRemoveBet;
    private float m_fTimer;
    //For continous bets 
    private float elapsedTime;
    /// <summary>
    /// Loop condition of PlaceTheBetContinously. OnPointerDown sets it, and
    /// StartOneSecondUpdateLoop recomputes it every frame.
    /// </summary>
    private bool mouseButtonheld = false;
    /// <summary>
    /// Cached so the repeat loop reuses one wait object instead of creating one per bet.
    /// </summary>
    private WaitForSeconds watingTime = new WaitForSeconds(0.5f);
    private Coroutine placeBetRoutine;

    void Awake()
    {
        // Throws if no object carries the GameController tag, or if that object has no manager
        // component.
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<SingleChanceGameManager>();
        // int.Parse throws on a non-numeric name, so every spot, OTHER ones included, must be
        // named with an integer.
        nbetpos = int.Parse(gameObject.name);
        betPos = gameObject.name;

        if (betType == BetType.STRAIGHT) {
            oddOrEven = nbetpos % 2;
        }
    }

    /// <summary>
    /// Running in Start means every scene Awake, the manager's included, has already finished when
    /// the spot registers.
    /// </summary>
    void Start ()
    {
        // notify the game logic
        gameLogic.OnBetRegionCreated(this);
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("Other Hover" + gameObject.name);
        // Only OTHER spots fan hover out, and only while their Button is interactable, so the spot
        // needs a Button component.
        if (betType == BetType.OTHER && GetComponent<Button>().IsInteractable()) {
            OnHover(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        if (betType == BetType.OTHER && GetComponent<Button>().IsInteractable()) {
            OnHover(false);
        }
        // Ends a running repeat-bet loop when the pointer leaves the spot with the button still
        // held.
        StopAllCoroutines();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only right clicks act here. Left presses go through OnPointerDown.
        if(eventData.button == PointerEventData.InputButton.Right)
            OnRightClick();
    }
    
    void OnHover(bool flag)
    {
        // The indexer throws KeyNotFoundException if the manager has no STRAIGHT list.
        List<SingleChanceBetRegion> theList = gameLogic.dictBetRegions[BetType.STRAIGHT];

        switch (otherType) 
        {
            case OtherType.EVEN:
                foreach (SingleChanceBetRegion Region in theList) 
                {
                    // Positive even numbers only, so spot 0 is not lit. For example, spots 0, 2
                    // and 4 light only 2 and 4.
                    if (Region.BetPosNumber > 0 && Region.BetPosNumber % 2 == 0) {
                        Region.OnMouseHover(flag);
                    }
                }
                break;
            case OtherType.ODD:
                foreach (SingleChanceBetRegion Region in theList) 
                {
                    // Matches 1, 3, 5 and so on. 0 never matches.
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
        // Fires this spot's own enter or exit handler with a new event. On a STRAIGHT spot this
        // does not recurse, because OnHover runs only for OTHER spots.
        PointerEventData pointer = new PointerEventData(EventSystem.current);

        if (flag) {
            ExecuteEvents.Execute<IPointerEnterHandler>(gameObject, pointer, ExecuteEvents.pointerEnterHandler);
        }
        else {
            ExecuteEvents.Execute<IPointerExitHandler>(gameObject, pointer, ExecuteEvents.pointerExitHandler);
        }
    }

    public void OnClick()
    {

    }

    /// <summary>
    /// Bets first, then waits 0.5 s between repeats. For example, a 1.2 s hold places bets at 0,
    /// 0.5 and 1.0 s, three in all, before the release stops the coroutine.
    /// </summary>
    IEnumerator PlaceTheBetContinously()
    {
        while (mouseButtonheld)
        {
            PlaceBet();
            yield return watingTime;
        }
    }

    // place a bet
    private void PlaceBet()
    {
        // The first failing check wins, so only one alert shows. During a spin, the wait alert
        // appears even when no chip is selected.
        if(gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", 1, true);
            return;
        }
        // This is the only check that returns without an alert.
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
            gameLogic.ShowAlert("Please click on Rebet button", 1, true);
            
            return;
        }

        // Exact zero test on the chip value; any nonzero value passes.
        if(gameLogic.BetAmt == 0)
        {
            gameLogic.ShowAlert("Please select a Chip before placing bets!", 1, true);
            return;
        }

        // After a 0.5 s touch hold the same input path removes this spot's bet, and the
        // table-limit check is skipped for removal.
        if (m_bRemoveBet){
            gameLogic.RemoveBet((int)betType, betPos);
        }
        else 
        {
            if(gameLogic.BIsTableMaxBetLimit())
            {
                gameLogic.ShowAlert("Total Max Bet limit reached", 1, true);
                return;
            }
            // Closes only an alert of type 3 before adding; alerts of other types stay on screen.
            if (gameLogic.isAlertBoxActive && gameLogic.alertType == 3)
            {
              gameLogic.HideAlertBoxDirectly();
            }

            // Passes the whole region, whereas removal passes the type number and the position
            // string.
            gameLogic.AddSFSBetObject(this);
        }
    }



    //To remove the last bet 
    //If any selection of chip
    void OnRightClick(){
        // Uses the same gate order as PlaceBet, but when the manager is not ready it skips the
        // whole block, and it has no chip or limit check.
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
                gameLogic.ShowAlert("Please click on Repeat button", 1, true);

                return;
            }

            gameLogic.RemoveBet((int)betType,betPos);
        }
    }

    void Update(){
        // Only the first touch is read; once its press timer passes 0.5 seconds, the remove flag
        // stays set until the touch ends or is cancelled.
        if(Input.touchCount>0){
            Touch TouchBegan = Input.GetTouch(0);
           
           if(TouchBegan.phase == TouchPhase.Began){
                    m_bPressed = true;
            }
            
            // Ended and Canceled both reset the timer, so the next touch counts from zero.
            if(TouchBegan.phase == TouchPhase.Canceled || TouchBegan.phase == TouchPhase.Ended){
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer=0.0f;
            }
            if(m_bPressed){
                    m_fTimer +=Time.deltaTime;
                    // At 60 frames per second this is about 30 frames of holding.
                    if(m_fTimer>=0.5f){
                        m_bRemoveBet = true;
                    }
            }
        }
        else if ((Input.GetKeyDown(KeyToDetect) && gameLogic.isAbleToBet) || (Input.GetKeyDown(KeyToDetect2) && gameLogic.isAbleToBet))
        {
            // An open window blocks keyboard bets.
            if (!gameLogic.IsWindowOpened)
            {
               PlaceBet();
            }
        }
        //For conitnous places a bet
        elapsedTime = elapsedTime + Time.deltaTime;
        if (Mathf.RoundToInt(elapsedTime) == 1)
        {
            elapsedTime = 0;
        }
        // Runs every frame, so releasing the button or losing isAbleToBet ends continuous betting
        // on the next frame.
        StartOneSecondUpdateLoop();
    }

    //For Continous Placing a bet
    void StartOneSecondUpdateLoop()
    {
        // GetMouseButton reports the button anywhere on screen, so this only keeps the flag true;
        // the loop itself starts only from OnPointerDown on this spot.
        if (Input.GetMouseButton(0) && gameLogic.isAbleToBet)
        {
            mouseButtonheld = true;
        }
        else
        {
            mouseButtonheld = false;
            // placeBetRoutine is null until the first left press on this spot.
            if (placeBetRoutine != null)
            {
                StopCoroutine(placeBetRoutine);
            }

        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Each left press starts a new loop, and its first bet is placed immediately.
        if(eventData.button == PointerEventData.InputButton.Left)
        {
            mouseButtonheld = true;
            placeBetRoutine = StartCoroutine(PlaceTheBetContinously());
        }
    }
}
