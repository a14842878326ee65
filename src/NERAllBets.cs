/*
 * Handles one clickable spot on the roulette table. The spot reads its bet key from the object's
 * name, passes clicks and right-click removals to the scene's NERGameLogic, and shows a tooltip
 * while the pointer is over it. A click runs a chain of guards against the game state and then
 * either adds a bet or, after a long press, removes one. Update watches the first touch to decide
 * which of the two a tap means, so the flag it sets has to be in place before OnClick runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class NERAllBets : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public enum BetType { OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP, NEIGHBOUR };
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    private NERGameLogic gameLogic;
    private string betPos;
    [SerializeField]
    internal string serverBetPos;
    public bool bIsRed = true;

    public Collider thisCollider;

    /// <summary>
    /// Long-press state that Update writes and OnClick reads. m_bRemoveBet turns true once a touch
    /// has been held for half a second, and all three fields reset when the touch ends.
    /// </summary>
    bool m_bPressed = false;
    bool m_bRemoveBet = false;

    float m_fTimer = 0;

    void Awake()
    {
            // Needs an object tagged GameController that carries NERGameLogic when this awakes,
            // because every handler dereferences gameLogic.
            gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<NERGameLogic>();
    }

	void Start()
	{
		betPos = gameObject.name;
		// A threshold of 1 makes the Image accept raycasts only where its pixels are fully opaque,
		// so transparent parts of overlapping spots don't catch clicks.
		GetComponent<Image>().alphaHitTestMinimumThreshold = 1;
	}

    void OnMouseDown()
    {
    }

    public void OnClick()
    {
            if(gameLogic.autowaittime)
                return;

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
            // When the rebet button is showing, a click first calls Rebet and then ClearAllBet,
            // and only then goes on to place this bet.
            if (gameLogic.rebetButton.active)
            {
                gameLogic.Rebet();
                gameLogic.ClearAllBet();
            }

            // A low balance only shows a message; the method does not return here, so the chip
            // check below still decides the outcome.
            if (gameLogic.getDBalance() <= 0)
            {
                gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ", 1);
            }
            if (gameLogic.BetAmt() == 0)
            {
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!", 1);
                return;
            }
            // Set by Update after a 0.5 s hold, so a long press on a touch screen removes a bet
            // from this spot instead of adding one.
            if (m_bRemoveBet)
            {
                gameLogic.RemoveBet((int)betType, betPos);
                return;
            }
            if (!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
            {
                if (gameLogic.AlertBox.activeInHierarchy && gameLogic.alertType == 3)
                {
                    gameLogic.HideAlertBoxDirectly();
                }

                // Neighbour bets hand over the whole component; other bet types send their type,
                // key, world position, limits and serverBetPos.
                if (betType == BetType.NEIGHBOUR)
                {
                    gameLogic.AddSFSBetObject(this);
                }
                else
                {
                    gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, minBetLimit, maxBetLimit,serverBetPos);
                }
            }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
            if (betType == BetType.NEIGHBOUR)
            {
                gameLogic.showToolTip((int)betType, betPos, transform.position, this);
            }
            else
            {
                gameLogic.showToolTip((int)betType, betPos, transform.position, this);
            }
            return;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
            gameLogic.hideToolTip();
    }

    void Update()
        {
            // Only touch 0 is read, and it is not tied to this spot, so every spot's timer runs
            // during any held touch. For example, at 60 fps about 30 frames of holding reach the
            // 0.5 s mark.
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
                    m_fTimer+= Time.deltaTime;
                    if(m_fTimer >= 0.5f)
                    {
                        m_bRemoveBet = true;
                    }
                }

            }
    }

    IEnumerator TurnOffCollider()
    {
        yield return new WaitForSeconds(1);
        thisCollider.enabled = false;
    }

    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        transform.GetComponentInChildren<Text>().text = gameObject.name;
    }

    /// <summary>
    /// Uses the same guards as OnClick but always removes. An active rebet button blocks removal
    /// with a message instead of triggering Rebet.
    /// </summary>
    public void RCRemoveBet(){

            if(gameLogic.autowaittime)
                return;
                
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
            
            if (gameLogic.rebetButton.active)
            {
                gameLogic.ShowTweenLabel("Please Click on Replay button", 1);
                return;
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
                gameLogic.RemoveBet((int)betType, betPos);
            return;
    }

}
