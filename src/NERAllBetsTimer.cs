/*
 * Provides a bet spot for the NERGameLogicTimer table that lets the player hold the left mouse
 * button to stack bets. OnPointerDown starts a coroutine that places a bet at once and then again
 * every half second for as long as the button stays down. Update re-reads the mouse button each
 * frame and stops that coroutine on release, and leaving the spot stops all of its coroutines.
 * Every live instance is kept in a static list, so TriggerAllPointerEnter can run a show-then-hide
 * tooltip pass on all of them at once. OnClick is empty, so bets only come through the
 * pointer-down path.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class NERAllBetsTimer : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler
{
    public enum BetType { OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP, NEIGHBOUR };
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    private NERGameLogicTimer gameLogic;
    private string betPos;
    public bool bIsRed = true;

    public Collider thisCollider;

    bool m_bPressed = false;
    bool m_bRemoveBet = false;

    float m_fTimer = 0;

    bool mouseButtonheld;
    /// <summary>
    /// Cached and reused by every yield of the hold loop; it sets the 0.5 s gap between repeated
    /// bets.
    /// </summary>
    WaitForSeconds waitingTime = new WaitForSeconds(0.5f);
    /// <summary>
    /// Handle to the latest hold loop, used to stop it on release. Each pointer down overwrites it.
    /// </summary>
    Coroutine placeBetRoutine;

    /// <summary>
    /// Shared by all instances. Awake adds each spot and OnDestroy removes it, so destroyed spots
    /// drop out of the list.
    /// </summary>
    static List<NERAllBetsTimer> allBetsTimers = new List<NERAllBetsTimer>();

    void Awake()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<NERGameLogicTimer>();
        allBetsTimers.Add(this);
    }
    void OnDestroy()
    {
        allBetsTimers.Remove(this);
    }

    void Start()
    {
        betPos = gameObject.name;
        GetComponent<Image>().alphaHitTestMinimumThreshold = 1;
    }

    public void OnClick()
    {
        
    }

    /// <summary>
    /// StartCoroutine runs the body up to the first yield at once, so the first bet lands on the
    /// press itself. For example, holding for 1.2 s places bets at 0, 0.5 and 1.0 s, three in all,
    /// before Update sees the release.
    /// </summary>
    IEnumerator PlaceTheBetContinously()
    {
        while(mouseButtonheld)
        {
            PlaceBet();
            yield return waitingTime;
        }
    }

    /// <summary>
    /// Runs the same guard chain as the other table variants, but here it can run many times during
    /// one hold, repeating its messages each time.
    /// </summary>
    private void PlaceBet()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait", 1);
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount", 1);
            return;
        }

        if (gameLogic.BetAcceptFlag)
        {
            if (gameLogic.rebetButton.active)
            {
                gameLogic.Rebet();
                gameLogic.ClearAllBet();
            }

            if (gameLogic.getDBalance() <= 0)
            {
                gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ", 1);
            }
            if (gameLogic.BetAmt() == 0)
            {
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!", 1);
                return;
            }
            if (m_bRemoveBet)
            {
                gameLogic.RemoveBet((int)betType, betPos);
                return;
            }

            if (!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
            {
                GameObject cam = GameObject.FindWithTag("MainCamera");
                if (gameLogic.AlertBox.activeInHierarchy && gameLogic.alertType == 3)
                {
                    gameLogic.HideAlertBoxDirectly();
                }

                if (betType == BetType.NEIGHBOUR)
                {
                    gameLogic.AddSFSBetObject(this);
                }
                else
                {
                    // Passes -1 in the slot that the plain table variant fills with serverBetPos.
                    gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, minBetLimit, maxBetLimit,-1);
                }
            }
        }
        else
        {
            gameLogic.ShowTweenLabel("No More Play Please", 1);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!gameLogic.rebetButton.active)
        {
            if (betType == BetType.NEIGHBOUR)
            {
                gameLogic.showToolTip((int)betType, betPos, transform.position, this);
            }
            else
            {
                gameLogic.showToolTip((int)betType, betPos, transform.position, this);
            }
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        gameLogic.hideToolTip();
        // Also stops the hold loop, so dragging off a spot ends its stream of bets even while the
        // button is still down.
        StopAllCoroutines();
    }

    /// <summary>
    /// Shows and then immediately hides the tooltip for this spot, and is skipped while the rebet
    /// button shows. Being private, it is reached only through TriggerAllPointerEnter.
    /// </summary>
    void tempFunction()
    {
        if (!gameLogic.rebetButton.active)
        {
            if (betType == BetType.NEIGHBOUR)
            {
                gameLogic.showToolTip((int)betType, betPos, transform.position, this);
                gameLogic.hideToolTip();
            }
            else
            {
                gameLogic.showToolTip((int)betType, betPos, transform.position, this);
                gameLogic.hideToolTip();
            }
        }
    }

    public static void TriggerAllPointerEnter()
    {
        foreach(NERAllBetsTimer allBetsTimer in allBetsTimers) {
            allBetsTimer.tempFunction();
        }
    }

    public void temp2() {
        TriggerAllPointerEnter();
        
    }
    void Update()
    {
        
        // Tracks touch 0 the same way as the other variants; a hold of 0.5 s or more sets
        // m_bRemoveBet until the touch ends.
        if (UnityEngine.Input.touchCount > 0)
        {
            Touch touch = UnityEngine.Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                m_bPressed = true;
            }

            if (touch.phase == TouchPhase.Ended)
            {
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer = 0;
            }

            if (m_bPressed)
            {
                m_fTimer += Time.deltaTime;
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }

        }
        //mouse bet implementation
        StartOneSecondUpdateLoop();
    }

    public void RCRemoveBet()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait", 1);
            return;
        }
        if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount", 1);
            return;
        }

        // When betting is closed, removal is ignored without a message.
        if (!gameLogic.BetAcceptFlag)
        {
            return;
        }

        if (gameLogic.rebetButton.active)
        {

            gameLogic.ShowTweenLabel("Please Click on Replay button", 1);
            return;
        }
        // Shows a message only; the chip check below still runs.
        if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ", 1);
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!", 1);
            return;
        }

        gameLogic.RemoveBet((int)betType, betPos);
    }

    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        transform.GetComponentInChildren<Text>().text = gameObject.name;
    }

    /// <summary>
    /// Reads the global mouse state rather than this spot's pointer, so releasing the button
    /// anywhere stops this spot's loop.
    /// </summary>
    void StartOneSecondUpdateLoop()
    {
        if (Input.GetMouseButton(0))
        {
            mouseButtonheld = true;
        }
        else
        {
            mouseButtonheld = false;
            if(placeBetRoutine != null)
            {
                StopCoroutine(placeBetRoutine);
            }
        }
    }
    public void OnPointerDown(PointerEventData eventData)
	{
        // Only the left button starts the hold loop; other buttons do nothing here.
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            mouseButtonheld = true;
            placeBetRoutine = StartCoroutine(PlaceTheBetContinously());
        }
	}
}
