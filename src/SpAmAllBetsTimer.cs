/*
 * Turns clicks and touches on one roulette betting spot into add and remove requests on the
 * scene's SpAmGameLogicTimer. Each entry point runs the same gate checks in order (wheel spinning,
 * pending refresh, betting open, rebet pending, chip selected) and shows a message through
 * ShowTweenLabel when a check fails. A plain click adds a bet. A right click, RCRemoveBet, or a
 * click after holding a touch for half a second removes one. The spot is identified to the game
 * logic by its GameObject name and its BetType.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;

public class SpAmAllBetsTimer : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler {
	
	
	/// <summary>
	/// Passed to the game logic as an int, so the declaration order sets the codes: OTHER is 0,
	/// STRAIGHT is 1, up to COLORUP at 9.
	/// </summary>
	public enum BetType {OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO,LINE,DOZEN,COLUMN,COLORUP };
	public BetType betType = BetType.OTHER;
	public bool bIsRed = true;
    /// <summary>
    /// Forwarded with each added bet for the game logic to apply.
    /// </summary>
    public int maxBetLimit;
    public int minBetLimit;


    private SpAmGameLogicTimer gameLogic;
    /// <summary>
    /// This spot's key, taken from the GameObject name in Start.
    /// </summary>
    private string betPos;

    /// <summary>
    /// Passed by ref to AddSFSBetObject, so that call can reassign this field.
    /// </summary>
    public Collider thisCollider;

    /// <summary>
    /// Touch-hold state kept by Update: m_bPressed while a touch is down, m_bRemoveBet once it has
    /// been held 0.5 s, and m_fTimer for the time held.
    /// </summary>
    bool m_bPressed;
    bool m_bRemoveBet;

    float m_fTimer;
    void Awake() {
        // Needs an object tagged GameController that carries SpAmGameLogicTimer; without it,
        // gameLogic stays null for every handler.
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<SpAmGameLogicTimer>();
    }

    void Start()
    {
        betPos = this.gameObject.name;
        thisCollider = GetComponent<Collider>();
    }

    /// <summary>
    /// Checks run in this order, and the first failing one ends the call.
    /// </summary>
    public void OnClick()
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
        if (gameLogic.BetAcceptFlag)
        {
            if (gameLogic.rebetButton.active)
            {
                gameLogic.ShowTweenLabel("Please Click on Rebet button");
                return;
            }
            // A zero or negative balance only shows the message; the call goes on to the next
            // checks.
            if (gameLogic.getDBalance() <= 0)
            {
                gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
            }
            if (gameLogic.BetAmt() == 0)
            {
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
                return;
            }
            // A touch held for 0.5 s turns this click into a removal.
            if (m_bRemoveBet)
            {
                gameLogic.RemoveBet((int)betType, betPos);
                return;
            }
            // Adds the bet only if the wheel is still and the table-wide maximum is not reached;
            // otherwise nothing happens and no message is shown.
            if (!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
            {
                gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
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
        // Only the right button is acted on; other buttons are ignored by this handler.
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            OnRightClick();
            
        }
    }

    /// <summary>
    /// Uses the same gates as OnClick, but closed betting returns silently, and a call that passes
    /// always removes rather than adds.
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
        gameLogic.RemoveBet((int)betType, betPos);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
    }
    void Update()
    {
        // Only the first touch is tracked, and it counts wherever it lands on screen, not only on
        // this spot.
        if (Input.touchCount > 0)
        {
            Touch _touch = Input.GetTouch(0);
            if (_touch.phase == TouchPhase.Began)
            {
                m_bPressed = true;
                // Each new touch clears removal mode, so every press starts as an add.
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
                // At 60 fps, about 30 frames of holding reach 0.5 s; the flag then stays set until
                // the next touch begins.
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }

        }

    }

    /// <summary>
    /// Switches the collider off after a one-second delay.
    /// </summary>
    IEnumerator TurnOffCollider()
    {
        yield return new WaitForSeconds(1f);
        thisCollider.enabled = false;
    }

    /// <summary>
    /// Public twin of OnRightClick with identical checks, for callers outside the pointer event
    /// system.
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
        gameLogic.RemoveBet((int)betType, betPos);
    }

    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        // Editor context-menu action that copies the GameObject name, which is also betPos, into
        // the child label.
        transform.GetComponentInChildren<Text>().text = this.gameObject.name;
    }
}
