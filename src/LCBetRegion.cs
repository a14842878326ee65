using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One player on the Lucky Cricket board. Its GameObject name is the bet position sent to the
/// server (the player's number on the wheel), and it holds a child named "BetPos" where the placed
/// chip goes. A left click places the selected chip, a right click takes the bet off.
/// </summary>
public class LCBetRegion : MonoBehaviour, IPointerClickHandler
{
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;

    private LCGameManager gameLogic;
    private int nbetpos = -1;
    private string betPos;

    public enum BetType {NONE = 0, STRAIGHT};

    public int BetTypeNumber {get{return ((int)betType);}}
    public int BetPosNumber {get{return nbetpos;}}
    public string BetPos {get{return betPos;}}

    void Awake()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<LCGameManager>();
        betPos = gameObject.name;
        int.TryParse(betPos, out nbetpos);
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
            gameLogic.ShowAlert("Please Wait!", 1, true);
            return;
        }
        if (!gameLogic.IsReady)
        {
            return;
        }

        if(!(gameLogic.BetAcceptFlag))
        {
            gameLogic.ShowAlert("No More Play Please", 1, true);
            return;
        }

        if(gameLogic.BetAmt == 0)
        {
            gameLogic.ShowAlert("Please select a Chip before placing bets!", 1, true);
            return;
        }

        if(gameLogic.BIsTableMaxBetLimit())
        {
            gameLogic.ShowAlert("Total Max Bet limit reached", 1, true);
            return;
        }

        gameLogic.AddSFSBetObject(this);
    }

    //To remove the bet on this player
    void OnRightClick()
    {
        if(gameLogic.BIsWheelRotating())
        {
            gameLogic.ShowAlert("Please Wait!", 1, true);
            return;
        }
        if (gameLogic.IsReady)
        {
            if (!(gameLogic.BetAcceptFlag))
            {
                gameLogic.ShowAlert("No More Play Please", 1, true);
                return;
            }

            gameLogic.RemoveBet((int)betType, betPos);
        }
    }
}
