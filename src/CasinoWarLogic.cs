/*
 * Keeps track of bets on Casino War bet regions and of the one bet region that is highlighted as
 * selected. Init sorts the bet regions by BetPos and the chips by ChipValue, then selects position
 * 9. After that, a chip click adds its value to the selected region: the region joins betsPlaced
 * and the amount goes to the deck region at index BetPos. RemoveLastBet takes back the amount on
 * top of that deck's bet stack and drops the region once its deck total reaches zero.
 */
using RalneVio.Cards_NS;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Exceptions;
using Sfs2X.Logging;
using Sfs2X.Requests;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CasinoWarLogic : MonoBehaviour
{

    public bool MultipleChipsOnBetRegion = true;
    public Vector3 ChipScale = Vector3.one;
    public Transform chipPlacedPrefab;
    public Transform pfChipPlaced;
    protected double minBetLimit = 2;
    private double maxBetLimit = 25000;
    private Vector3 chipPos = Vector3.zero;
    private double chipamt;
    public List<Sprite> SpriteChips;

    protected List<CWBetRegion> betsPlaced;
    protected double totalBetPlaced;
    private CWChip[] chips;
    protected CWDeckRegion[] DeckRegions;
    protected Dictionary<int, CWDeckRegion> dictDeckPositions;
    protected Dictionary<string, Sprite> dictCards;

    protected CWBetRegion[] betRegions;
    /// <summary>
    /// Starts at 0, not -1, so the first SelectBetRegion call turns off the sprite of the region at
    /// index 0.
    /// </summary>
    int iBetRegionSelected;
    public CWBetRegion BetRegionSelected
    {
        get
        {
            if (iBetRegionSelected == -1)
            {
                return null;
            }

            return betRegions[iBetRegionSelected];
        }
    }

    private void Awake()
    {

        betsPlaced = new List<CWBetRegion>();
    }

    void Start()
    {

    }

    public void Init()
    {
        betRegions = GameObject.FindWithTag("BetRegion").GetComponentsInChildren<CWBetRegion>();
        // After sorting, array order follows BetPos, which SelectBetRegion searches by.
        Array.Sort(betRegions, (script1, script2) => script1.BetPos.CompareTo(script2.BetPos));
        SelectBetRegion(9);


        chips = GameObject.FindWithTag("Chips").GetComponentsInChildren<CWChip>();
        Array.Sort(chips, (script1, script2) => script1.ChipValue.CompareTo(script2.ChipValue));
    }

    public void OnChipClicked(double chipValue)
    {
        PlaceBet(BetRegionSelected, chipValue);
    }

    public void PlaceBet(CWBetRegion bet, double betAmt)
    {
        AddBet(bet, betAmt);
    }

    protected void AddBet(CWBetRegion bet, double betAmt)
    {
        if (betsPlaced.Contains(bet) == false)
        {
            betsPlaced.Add(bet);
        }
        // DeckRegions is indexed by BetPos, so each region's BetPos must be a valid index into it.
        AddBetOnDeck(bet.BetPos, betAmt);
    }

    protected void AddBetOnDeck(int betPos, double betAmt)
    {
        totalBetPlaced += betAmt;
        DeckRegions[betPos].OnBetAdded(betAmt);
    }

    void UpdateChips(double betamt)
    {
        chipamt = chipamt + betamt;
    }

    public void placeBet1(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {

        if (!CheckForOverrideBet(_betPos, _betType, chipamt, _maxBet))
        {
            Transform t = Instantiate<Transform>(chipPlacedPrefab);
            t.parent = GameObject.Find("BetRegion").transform;
            t.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            t.position = _betCollider.bounds.center;
            t.localEulerAngles = new Vector3(0, 0, 0);
            Debug.Log("betamt is:" + chipamt.ToString());
            t.GetComponentInChildren<Text>().text = chipamt.ToString();
        }
    }

    /// <summary>
    /// Returns true whenever chipamt is above 1 and ignores its other parameters; placeBet1 creates
    /// a chip label only when this returns false.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {

        if ((chipamt) > 1)
        {
            return true;
        }

        else
        {
            return false;
        }
    }


    public double[] GetChipsValue()
    {
        return chips.Select(x => x.ChipValue).ToArray();
    }

    public void RemoveLastBet(CWBetRegion bet)
    {
        if (betsPlaced.Contains(bet))
        {
            // Takes back the amount on top of the deck's betsStack, read with Peek.
            RemoveBet(bet, DeckRegions[bet.BetPos].DeckInfo.betsStack.Peek());
        }
    }

    void RemoveBet(CWBetRegion bet, double betAmt)
    {
        totalBetPlaced -= betAmt;
        CWDeckRegion deck = DeckRegions[bet.BetPos];
        deck.OnBetRemoved(betAmt);

        // The region leaves betsPlaced once its deck total falls to zero or below, so the next
        // AddBet adds it back.
        if (deck.DeckInfo.totalBetPlaced <= 0)
        {
            betsPlaced.Remove(bet);
        }
    }


    public virtual void SelectBetRegion(int betPos)
    {
        if (iBetRegionSelected != -1)
        {
            BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = false;
        }

        // If no region has this BetPos, FindIndex gives -1, BetRegionSelected returns null and the
        // next line throws.
        iBetRegionSelected = Array.FindIndex(betRegions, x => x.BetPos.Equals(betPos));
        BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = true;
    }

    public virtual void OnDeckRegionCreated(CWDeckRegion deck)
    {
        // to be overriden
    }

    // Update is called once per frame
    void Update()
    {

    }

}
