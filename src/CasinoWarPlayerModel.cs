/*
 * Holds the per-table player state that the controller and view share: balance, bet limits, chip
 * amounts, cards, chip lists and hand flags. SetSelectedChips and SetSelectedTieChips add the
 * selected chip value to the main or tie amount, recompute totalBet as their sum and raise an
 * event with the new amount and that spot's transform. SetSelectedDoubleChips only recomputes and
 * notifies, because its caller has already doubled the main amount.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using RalneVio.Cards_NS;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class CasinoWarPlayerModel : CasinoWarElement
{
    /// <summary>
    /// Balance on the client; the controller changes it only through SetBalance, for deductions,
    /// refunds and winnings.
    /// </summary>
    public double dbalance;
    public double winAmountInOneHand;
    public double tieWinAmountInOneHand;
    public double totalWinAmounInOneHand;

    public string maxBet;
    public string minBet;
    public int MaxBetInt;
    public int MinBetInt;
    public SFSArray allBets;
    public string handID;
    public string previoudHandId;
    /// <summary>
    /// Value of the currently chosen chip; selectedChipAmt and selectedTieAmt accumulate it per
    /// spot, and totalBet is their sum plus any war stake the controller adds.
    /// </summary>
    public int selectedChips;
    public int selectedChipAmt;
    public int selectedTieAmt;
    public int totalBet;
    public string playerCard;
    public string dealerCard;
    public GameObject cardsPrefab;
    public Transform chipsPrefab;
    public Transform cardOrigin;
    public Transform cardsParent;
    public Transform playerDeck;
    public Transform dealerDeck;

    public Transform BetRegion;
    public Transform TieRegion;
    public Transform WarRegion;
    public List<Transform> betPlacedList = new List<Transform>();
    public List<Transform> TieBetPlacedList = new List<Transform>();
    public List<Transform> warBetPlacedList = new List<Transform>();
    public bool canSendDeal = false;
    public bool canPlaceBet = false;
    public bool isNormalBetPlaced = false;
    public bool isTieBetPlaced = false;
    public bool isGameOn = false;
    public bool bIsRebet = false;
    public bool isAllowedToRebet = false;
    public bool isAllowedToGoWar = false;
    public bool folded = false;
    public bool isMenuClosed = true;

    NetworkManager netManager;
    public delegate void OnselectedChip(int selectedChips,Transform chipPlacement);
    public event OnselectedChip onselectedChipSub;
    public delegate void OnselectedTieChip(int selectedChips, Transform chipsPlacement);
    public event OnselectedTieChip onTieselectedChipSub;

    void Awake()
    {
        netManager = FindObjectOfType<NetworkManager>();
    }

    void Start()
    {
        allBets = new SFSArray();
    }
    public double GetBalance()
    {
        return dbalance;
    }
    public void SetBalance(double value)
    {
        dbalance = value;

    }
    /// <summary>
    /// Adds rather than sets; the controller zeroes the total in Reset when the hand ends.
    /// </summary>
    public void SetTotalWinAmt(double value)
    {
        totalWinAmounInOneHand += value;
    }
    public double GetTotalWinAmt()
    {
        return totalWinAmounInOneHand;
    }
    public int GetSelectedChips()
    {
        return selectedChips;
    }

    /// <summary>
    /// Returns the same selectedChips as GetSelectedChips, so main and tie bets use one chip
    /// selection.
    /// </summary>
    public int GetSelectedTieChips()
    {
        return selectedChips;
    }

    public void SetSelectedChips()
    {
        selectedChipAmt += selectedChips;
        totalBet = selectedChipAmt + selectedTieAmt;
        onselectedChipSub?.Invoke(selectedChipAmt,BetRegion);
    }
    
    public void SetSelectedDoubleChips()
    {
        totalBet = selectedChipAmt + selectedTieAmt;
        onselectedChipSub?.Invoke(selectedChipAmt,BetRegion);
    }

    public void SetSelectedTieChips()
    {
        selectedTieAmt += selectedChips;
        totalBet = selectedTieAmt + selectedChipAmt;
        onTieselectedChipSub?.Invoke(selectedTieAmt, TieRegion);
    }

}
