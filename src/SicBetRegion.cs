/*
 * Base class for one clickable betting area. It registers itself with the scene's game logic,
 * forwards clicks as bet placement or removal, and keeps a bet record with limits, payout, running
 * total and the chip objects drawn on it. Whenever the total changes, the chips are redrawn either
 * as one chip or as a stack made by splitting the total into the available chip values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class SicBetRegion : MonoBehaviour
{
    /// <summary>
    /// A struct held in a field, so betInfo.x assignments change this region's own record; BetInfo
    /// returns a copy, though that copy shares the chipsPlaced list.
    /// </summary>
    protected SBetInfo betInfo;
    public SBetInfo BetInfo { get { return betInfo; } }
    protected SicboBetRegionGameLogic gameLogic;
    Vector3 chipPos = Vector3.zero;
    Vector3 startingChipPos = Vector3.zero;
    string previousPos = "";

    protected float timeShiftPressed = 0;
    protected bool bRemoveBet;
    bool isFirst = false;

    protected virtual void Awake()
    {
        // Requires an object tagged GameController that carries SicboBetRegionGameLogic.
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<SicboBetRegionGameLogic>();
    }

    protected void CreateBetInfo(int _bettype, string _betpos, string _bettypename)
    {
        betInfo = new SBetInfo(_bettype, _betpos, _bettypename);
    }

    void Start()
    {
        // Registration waits for Start, so every Awake, including a subclass's CreateBetInfo, has
        // already run.
        gameLogic.OnBetRegionCreated(this);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnClick()
    {
            if (bRemoveBet)
                gameLogic.RemoveBet(this);
            else
                gameLogic.PlaceBet(this);
    }

    public void OnRightClick()
    {
        gameLogic.RemoveBet(this);
    }

    public void SetBetDetail(double minBetLimit, double maxBetLimit)
    {
        betInfo.minRegionLimit = minBetLimit;
        betInfo.maxRegionLimit = maxBetLimit;
    }

    public virtual void SetPayoutDetail(double payout)
    {
        betInfo.payout = payout;
    }

    /// <summary>
    /// Greedy split starting from the last chip value, which assumes the values are in ascending
    /// order. The i++ cancels the loop's i--, so a value is reused until it no longer fits; e.g.
    /// chips 1, 5 and 10 with 27 give 10, 10, 5, 1, 1. Any remainder smaller than every chip is
    /// dropped.
    /// </summary>
    List<double> FindChips(double betamt)
    {
        double[] allBetamt = gameLogic.GetChips().Select(x => x.ChipValue).ToArray();
        List<double> tempchips = new List<double>();
        for (int i = allBetamt.Length - 1; i >= 0; i--)
        {
            if (betamt >= allBetamt[i])
            {
                tempchips.Add(allBetamt[i]);
                betamt -= allBetamt[i];
                if (betamt == 0)
                    break;
                i++;
            }
        }
        return tempchips;
    }

    public void OnBetAdded(double betamt)
    {
        betInfo.totalBetPlaced += betamt;
        UpdateChips(betInfo.totalBetPlaced);
    }

    public void OnBetRemoved(double betamt)
    {
        betInfo.totalBetPlaced -= betamt;
        UpdateChips(betInfo.totalBetPlaced);
    }

    void UpdateChips(double betamt)
    {
        // The first update records this region's position; later updates for the same position set
        // the game logic's MultipleChipsOnBetRegion flag, which every region reads here.
        if (betInfo.betPos != previousPos)
        {
            previousPos = betInfo.betPos;
            chipPos = transform.position;
        }
        else
        {
            gameLogic.MultipleChipsOnBetRegion = true;
        }

        // A zero or negative total clears all chips.
        if (betamt <= 0)   
        {
            RemoveChips();
            return;
        }
        // Without a chip prefab nothing is drawn, but the total has already been updated.
        if (gameLogic.pfChipPlaced == null)         
            return;
        // Stack mode rebuilds from scratch: the first chip keeps its placed position and each
        // later one sits 3.2 higher, e.g. three chips at y, y+3.2 and y+6.4.
        if (gameLogic.MultipleChipsOnBetRegion)
        {
            RemoveChips();
            isFirst = true;

            var chipsList = FindChips(betamt);
            foreach (var item in chipsList)
            {
                bool multiple;
                multiple = chipsList.Count > 1 && !isFirst ? true : false;
                InstantiateChip(item, gameLogic.pfChipPlaced, multiple, isFirst);
                isFirst = false;
            }
        }
        else
        {
            // Single mode draws one chip, named after the total, only when none is drawn yet, so
            // later changes keep the existing chip.
            if (betInfo.chipsPlaced.Count == 0)
            {
                InstantiateChip(betInfo.totalBetPlaced, gameLogic.pfChipPlaced, false, true);
            }
        }        
    }

    Transform InstantiateChip(double betamt, Transform pfChip, bool isMultiple, bool isFirstChip = false)
    {
        Transform chip = Instantiate(pfChip);
        RectTransform rectTransform = chip.GetComponent<RectTransform>();
        // The sprite name is the amount as text, e.g. 25 gives "25"; SetParent with false keeps
        // the prefab's local values.
        chip.GetComponent<UnityEngine.UI.Image>().sprite = SpriteManager.Instance.GetSpriteOfName(betamt.ToString());
        chip.SetParent(transform, false);
        rectTransform.localScale = gameLogic.ChipScale;
        // The first chip keeps the prefab's anchoredPosition, and that position becomes the base
        // for any chips stacked after it.
        if (isFirstChip)
        {
            chipPos = new Vector3(startingChipPos.x, startingChipPos.y, startingChipPos.z);
            startingChipPos = chipPos;
        }
        else
        {
            rectTransform.anchoredPosition = isMultiple ? new Vector3(chipPos.x, chipPos.y + 3.2f, chipPos.z) : chipPos;
        }
        chipPos = rectTransform.anchoredPosition;       
        chip.localEulerAngles = new Vector3(0, 0, 0);
        betInfo.chipsPlaced.Add(chip);
        return chip;
    }

    void RemoveChips()
    {
    
        foreach (Transform chip in betInfo.chipsPlaced)
        {
            Destroy(chip.gameObject);
        }
        betInfo.chipsPlaced.Clear();
        
    }

    public struct SBetInfo
    {
        public int betType;
        public string betPos;
        public string betName;

        public double minRegionLimit;
        public double maxRegionLimit;
        public double payout;
        public double totalBetPlaced;

        /// <summary>
        /// Until SetBetDetail runs, maxRegionLimit is 0, so any total counts as having reached the
        /// limit.
        /// </summary>
        public bool IsBetRegionMaxLimitReached { get { return totalBetPlaced >= maxRegionLimit; } }

        public List<Transform> chipsPlaced;

        public SBetInfo(int _bettype, string _betpos, string _betname)
        {
            betType = _bettype;
            betPos = _betpos;
            betName = _betname;
            minRegionLimit = 0;
            maxRegionLimit = 0;
            payout = 0;
            totalBetPlaced = 0;
            chipsPlaced = new List<Transform>();


        }
    }
}
