using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The base class for all bet regions.
/// </summary>
public class BetRegion : MonoBehaviour
{
    //public accessors
    public SBetInfo BetInfo { get { return betInfo; } }

    //member vars
    protected SBetInfo betInfo;
    protected BetRegionGameLogic gameLogic;
    protected float timeShiftPressed = 0.0f;
    protected bool bRemoveBet = false;

    //template methods
    protected virtual void Awake()
    {
        // Needs an object tagged GameController with a BetRegionGameLogic already in the scene.
        gameLogic	= GameObject.FindWithTag("GameController").GetComponent<BetRegionGameLogic>();
    }

    /// <summary>
    /// Must run before Start registers this region; until then betInfo has a null chipsPlaced list.
    /// </summary>
    protected void CreateBetInfo(int _bettype, string _betpos, string _bettypename)
    {
        betInfo = new SBetInfo(_bettype, _betpos, _bettypename);
    }

    void Start()
    {
        gameLogic.OnBetRegionCreated(this);
    }

    void Update()
    {
    }

    public void OnClick()
    {
        // bRemoveBet turns a left click into a removal, the same as a right click.
        if (bRemoveBet)
        {
            gameLogic.RemoveBet(this);
        }
        else
        {
            gameLogic.PlaceBet(this);
        }
    }

    public void OnRightClick()
    {
        gameLogic.RemoveBet(this);
    }

    public void callTooltip(int _betType, string _betPos, Vector3 position)
    {
        gameLogic.showToolTip(this, _betType, _betPos, position);
    }

    //Set the Min and Max Limits for the specific BetRegion
    public void SetBetDetail(double minBetLimit, double maxBetLimit)
    {
        betInfo.minRegionLimit = minBetLimit;
        betInfo.maxRegionLimit = maxBetLimit;
    }

    //Set the Payout for the specific BetRegion
    public virtual void SetPayoutDetail(double payout)
    {
        betInfo.payout = payout;
    }

    //Find the chips to be used for betting the amount...
    //for eg. if the amount is 170, then it would find 1 100 chip, 1 50 chip and 2 10 chips...
    private List<double> FindChips(double betamt)
    {
        double[] ACHIP_TYPE = {1.0, 2.0, 5.0, 10.0, 50.0, 100.0, 500.0, 1000.0, 3000.0};

        List<double> Chips = new List<double>();

        // Largest denomination first; i++ cancels the loop's i-- so the same chip can be taken
        // again. Any remainder below 1 gets no chip.
        for(int i=ACHIP_TYPE.Length-1;i>=0;i--)
        {
            if(betamt >= ACHIP_TYPE[i])
            {
                Chips.Add(ACHIP_TYPE[i]);
                betamt -= ACHIP_TYPE[i];

                if(betamt == 0)
                {
                    break;
                }
                else
                {
                    i++;
                }
            }
        }

        return Chips;
    }

    public void OnBetAdded(double betamt)
    {
        // betInfo is a struct field, so this edits it in place; edits made through BetInfo change
        // only a copy.
        betInfo.totalBetPlaced += betamt;

        UpdateChips(betInfo.totalBetPlaced);
    }

    public void OnBetRemoved(double betamt)
    {
        betInfo.totalBetPlaced -= betamt;

        UpdateChips(betInfo.totalBetPlaced);
    }

    //Find the chips needed to represent the bet amount.
    private void UpdateChips(double betamt)
    {
        //DESTROY CHIP PREFAB IF BET AMOUNT IS ZERO
        //----- no need to process any further
        if (betamt <= 0)
        {
            // Zero or negative totals clear the stack even when no chip prefab is set.
            RemoveChips();
            return;
        }
        // ----------------------

        if (!gameLogic.pfChipPlaced)
            return;

        // Stacking restarts at the region's position, and each new chip sits 0.01 higher.
        chipPos = transform.position; 

        if (gameLogic.MultipleChipsOnBetRegion)
        {
            if (betInfo.chipsPlaced.Count == 0)
            {
                //If there are no chips placed on the betting zone yet...
                //We would look for the correct chips to use and instantiate them
                //and aggregrate...
                foreach (double betAmt in FindChips(betamt))
                {
                    InstantiateChip(betAmt, gameLogic.pfChipPlaced);
                }
            }
            else
            {
                //if there are already chips placed on the betting zone...
                //We would find the correct chips to use and then find the chips
                //that are required
                RemoveChips();
                foreach (double betAmt in FindChips(betamt))
                {
                    InstantiateChip(betAmt, gameLogic.pfChipPlaced);
                }
            }
        }
        else
        {
            //for Single Chip in the BetRegion...
            if (betInfo.chipsPlaced.Count == 0)
            {
                //Instantiate a chip...
                InstantiateChip(0, gameLogic.pfChipPlaced);
            }

            //Update only the Text on it...
            Text text = betInfo.chipsPlaced[0].GetComponentInChildren<Text>();
            text.enabled = true;
            text.text = betInfo.totalBetPlaced.ToString();
        }
    }

    //Instantiate a chip prefab, set required details on it and
    //update the BetInfo variable 
    private Transform InstantiateChip(double betamt, Transform pfChip)
    {
        Transform ChipPacking = Instantiate(pfChip) as Transform;
        // SpriteChips needs a sprite named exactly betamt.ToString(), such as "100" or "0"; First
        // throws if none matches.
        ChipPacking.GetComponent<Image>().sprite = gameLogic.SpriteChips.First(x => x.name.Equals(betamt.ToString()));
        
        // Parenting keeps local values, then the world position is set to the stack point.
        ChipPacking.SetParent(transform, false);
        ChipPacking.localScale = gameLogic.ChipScale;
        ChipPacking.position = chipPos; 

        //Increasing chip position so that there are no overlaps...
        chipPos.Set(chipPos.x, chipPos.y + 0.01f, chipPos.z);

        ChipPacking.localEulerAngles = new Vector3(0, 0, 0);

        betInfo.chipsPlaced.Add(ChipPacking);

        return ChipPacking;
    }

    //Destroy all the chips attached to the BetRegion...
    private void RemoveChips()
    {
        foreach (Transform ChipPacking in betInfo.chipsPlaced)
        {
            Destroy(ChipPacking.gameObject);
        }

        // Cleared so the next stack starts empty; destroyed objects linger until the end of the
        // frame.
        betInfo.chipsPlaced.Clear();
    }

    //data structures

    /*
     * Structure specific to the BetRegion class that has all the BetDetails and 
     * other structures specific to it.
     * 
     * This struct's object is then passed onto the Game Logic object that
     * would then do the rest of the book-keeping and place the bets!
     */
    public struct SBetInfo
    {
        public SBetInfo(int _bettype, string _betpos, string _betname)
        {
            betType				= _bettype;
            betPos				= _betpos;
            betName 			= _betname;
            minRegionLimit		= 0.0;
            maxRegionLimit		= 0.0;
            totalsMaxRegionLimit= 0.0;
            payout				= 0.0;
            totalBetPlaced		= 0.0;
            // Each region gets its own list, but copies of the struct still share it.
            chipsPlaced			= new List<Transform> ();
        }

        // public accessors
        public bool IsBetRegionMaxLimitReached { get { return totalBetPlaced >= maxRegionLimit; } }


        //member vars
        public int 	betType;
        public string 	betPos;
        public string 	betName;
        public double 	minRegionLimit;
        /// <summary>
        /// Stays 0 until SetBetDetail, so IsBetRegionMaxLimitReached is true from the start.
        /// </summary>
        public double 	maxRegionLimit;
        public double   totalsMaxRegionLimit;
        public double   payout;
        public double 	totalBetPlaced;
        public List<Transform> 	chipsPlaced;
    }

    /// <summary>
    /// Next stacking point, shared by UpdateChips and InstantiateChip.
    /// </summary>
    private Vector3 chipPos = Vector3.zero;
}
