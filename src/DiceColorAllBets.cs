/*
 * Acts as one betting spot on a dice-colour table. A tap places a chip through DiceColorLogic, but
 * if the touch was held for at least 0.5 s the same tap removes the bet instead. Update keeps
 * track of how long the first touch has been held. Bets are refused while play is off or no chip
 * is selected.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DiceColorAllBets : MonoBehaviour
{
    public enum BetType
    {
        /// <summary>
        /// Passed to the game logic as its index plus one, so STRAIGHT becomes 1.
        /// </summary>
        STRAIGHT,
    }

    public BetType betType;
    public int maxBetLimit;

    private NetworkManager networkManager;

    // local reference to game logic
    private DiceColorLogic gameLogic;

    /// <summary>
    /// Identifies this spot to AddSFSBetObject and RemoveBet.
    /// </summary>
    public string betPos;
    private int betTypes;
    private Collider thisCollider;
    private bool m_bPressed;
    private bool m_bRemoveBet;
    private float m_fTimer;

    void Awake()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<DiceColorLogic>();
    }

    // Use this for initialization
    void Start()
    {
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        thisCollider = this.GetComponent<Collider>();
    }

    public void OnClick()
    {
        // No bet action is taken while the network manager reports that play is off.
        if (networkManager.getGamePlayState == false)
            return;

        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }

        // Set by Update once a touch has been held 0.5 s; it stays set until the next touch begins.
        if (m_bRemoveBet)
        {
            if (gameLogic.BIsDiceRotating())
            {
                gameLogic.ShowTweenLabel("Please wait");
                return;
            }

            if (gameLogic.BetAmt() == 0)
            {
                gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
                return;
            }

            gameLogic.RemoveBet((int)betType + 1, betPos);
        }
        else
        {
            // Also skipped while the dice rotate or the table has reached its maximum bet.
            if (!gameLogic.BIsDiceRotating() && !gameLogic.BIsTableMaxBetLimit())
            {
                betTypes = (int)betType;
                // The collider is passed by reference along with this spot's position and limit.
                gameLogic.AddSFSBetObject(betTypes + 1, betPos, transform.position, ref thisCollider, maxBetLimit);
            }
        }
    }

    void Update()
    {
        // Only touch is tracked, so with no touches the hold timer neither runs nor resets.
        if (Input.touchCount <= 0)
        {
            return;
        }

        var currentTouch = Input.GetTouch(0);

        if (currentTouch.phase == TouchPhase.Began)
        {
            m_bPressed = true;
            m_bRemoveBet = false;
            m_fTimer = 0.0f;
        }

        if (currentTouch.phase == TouchPhase.Ended)
        {
            m_bPressed = false;
        }

        if (m_bPressed)
        {
            m_fTimer += Time.deltaTime;
            if (m_fTimer >= 0.5f)
            {
                // Stays true after release, so the following OnClick sees the long press.
                m_bRemoveBet = true;
            }
        }
    }

    IEnumerator TurnOffCollider()
    {
        // Waits one second and then disables this spot's collider.
        yield return new WaitForSeconds(1.0f);
        thisCollider.enabled = false;
    }

    [ContextMenu("ChangeLabel")]
    void ChangeLabel()
    {
        // Editor-only menu action that sets the child label to the object's name.
        this.transform.GetComponentInChildren<Text>().text = this.gameObject.name;
    }

    /// <summary>
    /// Removes this spot's bet without needing a long press, under the same rotation and chip
    /// checks.
    /// </summary>
    public void RCRemoveBet()
    {
        if (gameLogic.BIsDiceRotating())
        {
            gameLogic.ShowTweenLabel("Please wait");
            return;
        }
        if (gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
            return;
        }

        gameLogic.RemoveBet((int)betType + 1, betPos);
    }
}
