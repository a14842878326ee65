using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One zodiac sign on the Rashi Wheel board. Its GameObject name is the bet position sent to the
/// server, and it holds a child named "BetPos" where the placed chip goes. A left click places the
/// selected chip, a right click takes the bet off.
/// </summary>
public class RWBetRegion : MonoBehaviour, IPointerClickHandler
{
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;

    private RWGameManager gameLogic;
    private string betPos;

    public enum BetType {NONE = 0, STRAIGHT};

    public int BetTypeNumber {get{return ((int)betType);}}
    public string BetPos {get{return betPos;}}

    void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<RWGameManager>();
        betPos = gameObject.name;
    }

    void Start ()
    {
        // notify the game logic
        gameLogic.OnBetRegionCreated(this);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
            OnRightClick();
        else
            PlaceBet();
    }

    // place a bet
    private void PlaceBet()
    {
        if(gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", true);
            return;
        }
        if (!gameLogic.IsReady)
        {
            return;
        }

        if(!(gameLogic.BetAcceptFlag))
        {
            gameLogic.ShowAlert("No More Play Please", true);
            return;
        }

        if (gameLogic.IsRebet)
        {
            gameLogic.ShowAlert("Please click on Rebet button", true);
            return;
        }

        if(gameLogic.BetAmt == 0)
        {
            gameLogic.ShowAlert("Please select a Chip before placing bets!", true);
            return;
        }

        if(gameLogic.BIsTableMaxBetLimit())
        {
            gameLogic.ShowAlert("Total Max Bet limit reached", true);
            return;
        }

        gameLogic.AddSFSBetObject(this);
    }

    //To remove the bet on this sign
    void OnRightClick()
    {
        if(gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", true);
            return;
        }
        if (gameLogic.IsReady)
        {
            if (!(gameLogic.BetAcceptFlag))
            {
                gameLogic.ShowAlert("No More Play Please", true);
                return;
            }

            gameLogic.RemoveBet((int)betType, betPos);
        }
    }
}
