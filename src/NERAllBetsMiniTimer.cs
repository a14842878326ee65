/*
 * Gives a bet spot the same behaviour as the plain table variant, but wired to
 * NERGameLogicMiniTimer. It adds the rule that bets are only added or removed while the logic's
 * BetAcceptFlag is set. A click passes the wheel and refresh guards first, then the acceptance
 * check, then the balance, chip and long-press checks before a bet is added or removed. Tooltips
 * are suppressed while the rebet button shows, and Update tracks the first touch to detect a long
 * press for removal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;

public class NERAllBetsMiniTimer : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public enum BetType { OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP, NEIGHBOUR };
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    private NERGameLogicMiniTimer gameLogic;
    private string betPos;
    public bool bIsRed = true;

    public Collider thisCollider;

    bool m_bPressed = false;
    bool m_bRemoveBet = false;

    float m_fTimer = 0;

    void Awake()
    {
        // Requires a GameController-tagged object with NERGameLogicMiniTimer at awake time,
        // because every handler dereferences gameLogic.
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<NERGameLogicMiniTimer>();
    }

    void Start()
    {
        betPos = gameObject.name;
        // With a threshold of 1, only fully opaque pixels of the spot's Image receive raycasts.
        GetComponent<Image>().alphaHitTestMinimumThreshold = 1;
    }
    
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

        // Outside the betting window every click just shows a message. Inside it, an active rebet
        // button first replays the previous bets through Rebet and ClearAllBet.
        if (gameLogic.BetAcceptFlag)
        {
            if (gameLogic.rebetButton.active)
            {
                gameLogic.Rebet();
                gameLogic.ClearAllBet();
            }

            // Shows a message only and does not return, so the chip check still runs.
            if (gameLogic.getDBalance() <= 0)
            {
                gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
            }
            if (gameLogic.BetAmt() == 0)
            {
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
                return;
            }
            // True after a touch is held for 0.5 s, which turns this tap into a removal.
            if (m_bRemoveBet)
            {
                gameLogic.RemoveBet((int)betType, betPos);
                return;
            }

            if (!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
            {
                if (betType == BetType.NEIGHBOUR)
                {
                    gameLogic.AddSFSBetObject(this);
                }
                else
                {
                    // This overload takes no server position argument.
                    gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, minBetLimit, maxBetLimit);
                }
            }
        }
        else
        {
            gameLogic.ShowTweenLabel("No More Play Please");
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // No tooltip appears while the rebet button is up.
        if (gameLogic.rebetButton.active)
        {
            return;
        }
        if (betType == BetType.NEIGHBOUR)
        {
            gameLogic.showToolTip((int)betType, betPos, transform.position, this);
        }
        else
        {
            gameLogic.showToolTip((int)betType, betPos, transform.position, this);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        gameLogic.hideToolTip();
    }

              void Update()
        {
            // Reads touch 0 regardless of where it lands, so all spots count the same hold. A hold
            // reaches the 0.5 s threshold after roughly 30 frames at 60 fps.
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

        // When betting is closed, a removal is ignored without any message.
        if (!gameLogic.BetAcceptFlag)
        {
            return;
        }
        // While the rebet button shows, removal is refused with a prompt instead of replaying
        // bets.
        if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please click on Replay button");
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
        transform.GetComponentInChildren<Text>().text = gameObject.name;
    }
   
}
