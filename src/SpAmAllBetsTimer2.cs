/*
 * Handles one betting spot on the roulette table for SpAmGameLogicTimer2, turning clicks, right
 * clicks and long touches into bet add or remove requests. Each entry point runs gate checks in a
 * fixed order and reports the first failure through ShowTweenLabel. Beyond the basic gates, it
 * refuses changes once the game logic marks bets as sent, placed or confirmed. It also blocks
 * clicks during a spin through canAllowClick and a raycast blocker. Hovering over the spot or
 * adding a bet shows the shared GlobalToolTip, passing this spot along with its type and key.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class SpAmAllBetsTimer2 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler, IBetRegion
{


    /// <summary>
    /// Cast to int for the game logic, so the declaration order fixes the codes from OTHER at 0 to
    /// COLORUP at 9.
    /// </summary>
    public enum BetType { OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP };
    public BetType betType = BetType.OTHER;
    public bool bIsRed = true;
    /// <summary>
    /// Minimum and maximum stake, forwarded with each added bet.
    /// </summary>
    public int maxBetLimit;
    public int minBetLimit;


    private SpAmGameLogicTimer2 gameLogic;
    /// <summary>
    /// This spot's key for the game logic, copied from the GameObject name in Start; hover, add and
    /// remove all use it.
    /// </summary>
    private string betPos;

    /// <summary>
    /// Handed by ref to AddSFSBetObject, so that call can reassign it.
    /// </summary>
    public Collider thisCollider;

    /// <summary>
    /// Touch-hold tracking from Update; m_bRemoveBet turns the next OnClick into a removal after
    /// 0.5 s of holding.
    /// </summary>
    bool m_bPressed;
    bool m_bRemoveBet;

    float m_fTimer;
    void Awake()
    {
        // Needs a GameController-tagged object with SpAmGameLogicTimer2 before any handler runs.
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAmGameLogicTimer2>();
    }

    void Start()
    {
        betPos = this.gameObject.name;
        thisCollider = GetComponent<Collider>();
    }

    public  void OnClick()
    {
        // A click during a spin raises the blocker and clears canAllowClick; this class never sets
        // it back, so clicks stay refused until something else does.
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            gameLogic.RaycastBlockerWhenWheelRotating.SetActive(true);
            gameLogic.canAllowClick = false;
            return;
        }
        else
        {
            // With the wheel still, a cleared canAllowClick still ends the click silently.
            if (!gameLogic.canAllowClick)
                return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (gameLogic.BetAcceptFlag)
        {
            if (gameLogic.rebetButton.active)
            {
                // This message names the Prev button, while the right-click paths say Rebet for
                // the same check.
                gameLogic.ShowTweenLabel("Please Click on Prev button");
                return;
            }
            // A low balance only warns; the remaining checks still run.
            if (gameLogic.getDBalance() <= 0)
            {
                gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
            }
            if (gameLogic.BetAmt() == 0)
            {
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
                return;
            }
            if (m_bRemoveBet)
            {
                // Long-press removal is refused once the bet has been sent, placed or confirmed.
                if (gameLogic.betSentToServer || gameLogic.betsPlaced || gameLogic.betConfirmed)
                {
                    gameLogic.ShowTweenLabel("Bet are confirmed, cant cancel now !");
                    return;
                }
                gameLogic.RemoveBet((int)betType, betPos);
                return;
            }
            if (!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
            {
                // Adding a bet is refused once betSentToServer is set. Removal in OnClick is
                // also refused by this flag.
                if (gameLogic.betSentToServer)
                {
                    gameLogic.ShowTweenLabel("Bet are confirmed, cant change now !");
                    return;
                }
                if (gameLogic.canAllowClick)
                {
                    gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
                    // Opens the tooltip at the mouse position right after the add request.
                    GlobalToolTip.instance.showToolTip(this, (int)betType, betPos, Input.mousePosition);
                }
            }
        }
        else
        {
            // Any click while BetAcceptFlag is false only shows this message.
            gameLogic.ShowTweenLabel("No More Play Please");
        }
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Only the right button is acted on.
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            OnRightClick();
            
        }
    }

    /// <summary>
    /// Right-click removal uses the same gates as OnClick, except that closed betting returns
    /// silently; removal is refused once bets are placed or confirmed, but betSentToServer alone
    /// does not block it here.
    /// </summary>
    void OnRightClick()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (!gameLogic.BetAcceptFlag)
        {
            return;
        }

        if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }

        if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }
        if (!gameLogic.betsPlaced  && !gameLogic.betConfirmed)
        {
            gameLogic.RemoveBet((int)betType, betPos);
        }
        else
        {
            gameLogic.ShowTweenLabel("Bet are confirmed, cant cancel now !");
            return;
        }
    }

    /// <summary>
    /// Asks the game logic for the stake on this spot and bet type; any exception from that lookup
    /// yields 0 instead of propagating.
    /// </summary>
    public double getTotalBetAmount() {

        try
        {
            return gameLogic.getBetRegionAmount(betPos, (int)betType);
        }
        catch {
            return 0;
        }
       
    
    }

    /// <summary>
    /// Leaving the spot hides the shared tooltip; entering shows it at the pointer position.
    /// </summary>
    public void OnPointerExit(PointerEventData eventData)
    {
        GlobalToolTip.instance.hideToolTip();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        GlobalToolTip.instance.showToolTip(this, (int)betType, betPos, eventData.position);
    }

    void Update()
    {
        // Reads only the first touch and runs on every spot, wherever that touch lands.
        if (Input.touchCount > 0)
        {
            Touch _touch = Input.GetTouch(0);
            if (_touch.phase == TouchPhase.Began)
            {
                m_bPressed = true;
                // Each new touch starts in add mode.
                m_bRemoveBet = false;
                m_fTimer = 0;
            }
            if (_touch.phase == TouchPhase.Ended)
            {
                m_bPressed = false;
            }
            if (m_bPressed)
            {
                m_fTimer += Time.deltaTime;
                // At 60 fps, the 0.5 s hold is about 30 frames; the flag stays set until the next
                // touch begins.
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }

        }

    }

    /// <summary>
    /// Disables the collider one second after the coroutine starts.
    /// </summary>
    IEnumerator TurnOffCollider()
    {
        yield return new WaitForSeconds(1f);
        thisCollider.enabled = false;
    }

    /// <summary>
    /// Same checks and outcome as OnRightClick, for callers outside the pointer event system.
    /// </summary>
    public void RCRemoveBet()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (!gameLogic.BetAcceptFlag)
        {
            return;
        }

        if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }

        if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }
        if (gameLogic.betsPlaced || gameLogic.betConfirmed)
        {
            gameLogic.ShowTweenLabel("Bet are confirmed, cant cancel now !");
            return;
        }
        gameLogic.RemoveBet((int)betType, betPos);
    }

    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        // Editor context-menu action that copies the GameObject name, which is also betPos, into
        // the child Text.
        transform.GetComponentInChildren<Text>().text = this.gameObject.name;
    }
}
