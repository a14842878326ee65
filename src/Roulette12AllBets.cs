/*
 * Handles one bet area on a roulette table, placing or removing bets through the
 * Roulette12GameLogic on the GameController-tagged object. Update tracks the first touch and, once
 * it has been held for 0.5 s, flags this area so that OnClick removes a bet instead of adding one.
 * OnClick and RCRemoveBet run the same chain of guard checks before acting. Both pass the bet type
 * as its enum integer and this object's name as the bet position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/**
 * everything related to roulette bets
 */
public class Roulette12AllBets : MonoBehaviour
{
    //bet type
    public enum BetType { OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP };
    /// <summary>
    /// Sent to the game logic as an int, so reordering the enum changes the values it receives.
    /// </summary>
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    Roulette12GameLogic gameLogic;
    /// <summary>
    /// Copied from the object name in Start, so renaming the object changes the position key sent
    /// with bets.
    /// </summary>
    private string betPos;
    public Collider thisCollider;

    private bool m_bPressed = false;//Pressed or Long pressed in a particular bet area
    private bool m_bRemoveBet = false;
    private float m_fTimer = 0.0f;
    public bool bIsRed=true;

    void Awake()
    {
        // Throws if no object carries the GameController tag, since GetComponent is then called on
        // null.
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<Roulette12GameLogic>();
    }

    void Start()
    {
        betPos = gameObject.name;
        thisCollider = GetComponent<Collider>();
    }

    //When player clicks on this chip map
    public void OnClick()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        else if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        else if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        else if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }
        // Set by Update after a long press, so a held touch turns this click into a removal.
        if (m_bRemoveBet)
        {
            gameLogic.RemoveBet((int)betType, betPos);
        }
        else 
        {
            if (!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
            {
                // The collider is passed by reference, so the game logic can replace this area's
                // collider field.
                gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Any touch on screen counts, not only one on this area, and every instance runs its own
        // timer. Mouse input never sets the remove flag.
        if (Input.touchCount > 0)
        {
            Touch m_Touchs = Input.GetTouch(0);
            if (m_Touchs.phase == TouchPhase.Began)
            {
                m_bPressed = true;
            }
            if (m_Touchs.phase == TouchPhase.Ended)
            {
                // Lifting the finger clears both the press state and the removal flag, so each
                // long press affects only the interaction in progress.
                m_bPressed = false;
                m_bRemoveBet = false;
                m_fTimer = 0.0f;
            }
            if (m_bPressed)
            {
                m_fTimer += Time.deltaTime;
                // At 0.02 s per frame, 25 frames of holding reach the 0.5 s threshold.
                if (m_fTimer >= 0.5f)
                {
                    m_bRemoveBet = true;
                }
            }
        }
    }
    public void RCRemoveBet()
    {
        if (gameLogic.isWheelRotating)
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        else if (gameLogic.isRefreshChips)
        {
            gameLogic.ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        else if (gameLogic.rebetButton.active)
        {
            gameLogic.ShowTweenLabel("Please Click on Rebet button");
            return;
        }
        else if (gameLogic.getDBalance() <= 0)
        {
            gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }
            // Removes a bet directly after the guards, without needing a long press.
            gameLogic.RemoveBet((int)betType, betPos);
    }

    /// <summary>
    /// Disables this area's collider one second after being started.
    /// </summary>
    IEnumerator TurnOffCollider()
    {
        yield return new WaitForSeconds(1f);
        thisCollider.enabled = false;
    }

    /// <summary>
    /// Editor context-menu action that copies the object name into the child Text label.
    /// </summary>
    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        transform.GetComponentInChildren<Text>().text = gameObject.name;
    }
}
