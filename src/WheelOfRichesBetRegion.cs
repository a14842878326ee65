using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One place on the Wheel of Riches board: a number (STRAIGHT) or a colour (COLOR). Its GameObject
/// name is the bet position sent to the server, and betColor is the colour of a number. A left
/// click places the selected chip, a right click takes the bet off.
/// </summary>
public class WheelOfRichesBetRegion : MonoBehaviour, IPointerClickHandler
{
    public BetType betType;
    public NumberColor betColor;
    public int maxBetLimit;
    public int minBetLimit;

    private WheelOfRichesLogic gameLogic;
    private string betPos;

    public enum BetType {NONE = 0, STRAIGHT, COLOR};
    public enum NumberColor {RED, YELLOW, CYAN, PINK};

    public int BetTypeNumber {get{return ((int)betType);}}
    public string BetPos {get{return betPos;}}

    void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<WheelOfRichesLogic>();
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
            gameLogic.ShowAlert("Please Wait!");
            return;
        }
        if (!gameLogic.IsReady)
        {
            return;
        }

        if(gameLogic.IsRefreshChips)
        {
            gameLogic.ShowAlert("Please Accept Refresh Amount");
            return;
        }

        if(gameLogic.BetAmt() == 0)
        {
            gameLogic.ShowAlert("Please select a Chip before placing bets!");
            return;
        }

        if(gameLogic.BIsTableMaxBetLimit())
        {
            gameLogic.ShowAlert("Total Max Bet limit reached");
            return;
        }

        gameLogic.AddSFSBetObject(this);
    }

    //To remove the bet on this place
    void OnRightClick()
    {
        if(gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!");
            return;
        }
        if (gameLogic.IsReady)
        {
            if (gameLogic.IsRefreshChips)
            {
                gameLogic.ShowAlert("Please Accept Refresh Amount");
                return;
            }

            gameLogic.RemoveBet((int)betType, betPos);
        }
    }
}
