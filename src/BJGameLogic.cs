/*
 * Base controller for a blackjack table's betting phase. Init gathers the bet regions and chips
 * from tagged scene objects and sorts them, then selects the region at BetPos 3 as the starting
 * target. A chip click sends its value through PlaceBet for the selected region; once the state
 * and limit checks pass, AddBet updates the running total, the player's balance via networkManager
 * and the matching deck region. RemoveLastBet reverses this for the most recent chip on a region.
 * The flags IsGameInProgress, IsRefreshChips and IsRebet gate both paths, and the virtual hooks
 * (card sprites, deal button, history) return nothing here.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;

public class BJGameLogic : MonoBehaviour
{
    public Text txtName;
    public Text txtBalance;
    public GameObject pfCard;
    public Transform pfChipPlaced;
    public Text txtHandId;
    public int total;
    public AudioClip cardflip, clipSound, trySound, winSound, takeSound, splitSound;
    public AudioClip hitSound, doubleSound, standSound, bjSound;
    public List<Sprite> SpriteChips;
    public Transform dealPos;
    public Transform cardFinalPos;
    public Transform dealerChipsPos;
    public Transform playerChipsPos;
    public BJHistory historyPanel;
    public BJGameRules rulesPanel;
    public GameObject panelWinning;
    public Text txtWinAmount;
    public Transform highlight;

    public Sprite[] resultSprites;
    public GameObject AlertBox;
    public Button BtnClear;
    public bool MultipleChipsOnBetRegion = true;

    public Vector3 ChipScale = Vector3.one;

    public GameEnums.BJAction LastAction { get; set; }
    protected bool IsWindowOpend { get; set; }
    protected bool IsRefreshChips { get; set; }
    public float cardOffset { get; set; }
    protected bool IsRebet { get; set; }
    protected bool IsGameInProgress { get; set; }
    protected bool IsRebetDone { get; set; }

    protected double minBetLimit = 10;
    /// <summary>
    /// Ceiling on one deck region's DeckInfo.totalBetPlaced, not on the table total.
    /// </summary>
    private double maxBetLimit = 10000;

    /// <summary>
    /// Sum over all regions, raised in AddBetOnDeck and lowered in RemoveBet; it drives the play
    /// label and the deal button.
    /// </summary>
    public double totalBetPlaced;
    protected NetworkManager networkManager;
    protected double refreshAmt;
    protected bool InsufficientWarning;
    /// <summary>
    /// Regions holding at least one chip, each listed once; a region leaves the list when its own
    /// deck total falls to zero.
    /// </summary>
    protected List<BlackjackBetRegion> betsPlaced;
    private BJChipScript[] chips;
    protected BJDeckRegion[] DeckRegions;
    protected Dictionary<int, BJDeckRegion> dictDeckPositions;
    protected Dictionary<string, Sprite> dictCards;
    /// <summary>
    /// Index into the sorted betRegions array; -1 makes BetRegionSelected return null.
    /// </summary>
    private int iBetRegionSelected;
    protected BlackjackBetRegion[] betRegions;
    /// <summary>
    /// True while an alert is on screen; ShowAlert drops any other message until HideAlert clears
    /// it.
    /// </summary>
    private bool bMsgDirty;


    protected virtual void Awake()
    {
        betsPlaced = new List<BlackjackBetRegion>();
    }

    public void Init()
    {
        betRegions = GameObject.FindWithTag("BetRegion").GetComponentsInChildren<BlackjackBetRegion>();
        // Sorting by BetPos puts betRegions in seat order, so iBetRegionSelected indexes regions
        // in that order.
        System.Array.Sort(betRegions, (script1, script2) => script1.BetPos.CompareTo(script2.BetPos));
        // Needs betRegions filled first, because selection looks the region up by BetPos.
        SelectBetRegion(3);

        chips = GameObject.FindWithTag("Chips").GetComponentsInChildren<BJChipScript>();
        // Ascending order makes GetChipsValue list the smallest chip first.
        System.Array.Sort(chips, (script1, script2) => script1.ChipValue.CompareTo(script2.ChipValue));
        IsGameInProgress = false;
        AlertBox.SetActive(false);
        panelWinning.SetActive(false);
        EnableHistoryWindow(false);
        EnableRulesWindow(false);
    }

    public virtual void OnDeckRegionCreated(BJDeckRegion deck)
    {
        
    }

    public virtual Texture GetCardTexture(string card)
    {
        return null;
    }

    public virtual Sprite GetCardSprite(string card)
    {
        return null;
    }

    protected BlackjackBetRegion GetBetRegion(int pos)
    {
        // Enumerable.First throws InvalidOperationException when no region has this BetPos.
        return betRegions.First(i => i.BetPos.Equals(pos));
    }

    private void Update()
    {

    }

    #region History button

    public void ShowHistory()
    {
        Debug.Log("Show History");
        // History stays closed while a refresh amount awaits acceptance; the rules window has no
        // such check.
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        EnableHistoryWindow(true);
    }

    public void HideHistory()
    {
        EnableHistoryWindow(false);
        IsWindowOpend = false;
    }

    private void EnableHistoryWindow(bool enable)
    {
        historyPanel.gameObject.SetActive(enable);
        IsWindowOpend = enable;
    }

    protected virtual void UpdateHistory()
    {

    }

    #endregion

    #region GameRules button

    public void ShowGameRules()
    {
        Debug.Log("Show Game Rules");
        EnableRulesWindow(true);
    }

    public void HideGameRules()
    {
        EnableRulesWindow(false);
        IsWindowOpend = false;
    }

    private void EnableRulesWindow(bool enable)
    {
        rulesPanel.gameObject.SetActive(enable);
        IsWindowOpend = enable;
    }

    #endregion

    public double[] GetChipsValue()
    {
        return chips.Select(x => x.ChipValue).ToArray();
    }

    public virtual void SelectBetRegion(int betPos)
    {
        // Hides the highlight of the previous region, which is its first child SpriteRenderer,
        // before moving it to the new one.
        if (iBetRegionSelected != - 1)
        {
            BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = false;
        }

        iBetRegionSelected = System.Array.FindIndex(betRegions, x => x.BetPos.Equals(betPos));
        BetRegionSelected.GetComponentInChildren<SpriteRenderer>().enabled = true;
    }

    public BlackjackBetRegion BetRegionSelected
    {
        get
        {
            if(iBetRegionSelected == -1)
            {
                return null;
            }

            return betRegions[iBetRegionSelected];
        }
    }

    public void OnChipClicked(double chipValue)
    {
        PlaceBet(BetRegionSelected, chipValue);
        // Clear is shown only when none of these three flags stopped the bet; a bet refused by the
        // table limits still shows it.
        if (!IsGameInProgress && !IsRebet && !InsufficientWarning)
        {
            BtnClear.gameObject.SetActive(true);
        }
    }

    public void PlaceBet(BlackjackBetRegion bet, double betAmt)
    {
        // The checks run in order: game in progress, refresh pending, rebet pending, balance, then
        // the two limit checks. The first one that fails shows its alert and places nothing.
        if (IsGameInProgress)
        {
            ShowAlert("Please wait!");
            return;
        }
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please Click On Rebet");
            return;
        }
        if (betAmt > networkManager.Player.GetBalance())
        {
            ShowAlert("Not enough balance");
            // Keeps OnChipClicked from showing Clear; the next AddBetOnDeck or successful
            // RemoveLastBet resets it.
            InsufficientWarning = true;
            return;
        }
        // DeckRegions is indexed directly by BetPos, so each region's BetPos must be a valid index
        // into it.
        if (DeckRegions[bet.BetPos].DeckInfo.totalBetPlaced >= maxBetLimit)
        {
            ShowAlert("Max bet limit reached");
            return;
        }
        // With 9,900 already on the region, a 500 chip gives 10,400, which is over 10,000, so it
        // is refused, while a 100 chip would fit.
        if ((DeckRegions[bet.BetPos].DeckInfo.totalBetPlaced + betAmt) > maxBetLimit)
        {
            ShowAlert("With this chip it will reach max bet try with another chip");
            return;
        }
        AddBet(bet, betAmt);
        ClearWinAmt();
        // During a rebet replay (IsRebetDone) chips are added silently and the deal button is left
        // unchanged.
        if (!IsRebetDone)
        {
            PlayAudio(clipSound, false);
            ShowDealButton(true);
        }
    }

    protected virtual void ShowDealButton(bool show)
    {

    }

    public void RemoveLastBet(BlackjackBetRegion bet)
    {

        if (IsGameInProgress)
        {
            ShowAlert("Please wait");
            return;
        }
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
            return;
        }
        BJDeckRegion deck = DeckRegions[bet.BetPos];
        if (betsPlaced.Contains(bet))
        {
            // The amount removed is the top of the deck's betsStack, so chips come off in reverse
            // order of placement.
            RemoveBet(bet, deck.DeckInfo.betsStack.Peek());
            InsufficientWarning = false;
        }
        // Clear hides once no region holds any chip.
        if (betsPlaced.Count == 0)
        {
            BtnClear.gameObject.SetActive(false);
        }


    }

    protected void AddBet(BlackjackBetRegion bet, double betAmt)
    {
        if (!betsPlaced.Contains(bet))
        {
            betsPlaced.Add(bet);
        }
        AddBetOnDeck(bet.BetPos, betAmt);
    }

    protected void AddBetOnDeck(int betPos, double betAmt)
    {
        totalBetPlaced += betAmt;
        SetPLayAmt(totalBetPlaced);

        InsufficientWarning = false;
        // Passing false debits the player by betAmt; RemoveBet passes true to credit the chip
        // back.
        SetBalance(betAmt, false);
        DeckRegions[betPos].OnBetAdded(betAmt);
    }

    private void RemoveBet(BlackjackBetRegion bet, double betAmt)
    {
        totalBetPlaced -= betAmt;
        SetPLayAmt(totalBetPlaced);
        // The deal button goes away once the table total drops to zero.
        if (totalBetPlaced <= 0)
        {
            ShowDealButton(false);
        }
        SetBalance(betAmt, true);
        BJDeckRegion deck = DeckRegions[bet.BetPos];
        deck.OnBetRemoved(betAmt);
        // Removing the region here makes later RemoveLastBet calls on it do nothing until a chip
        // is placed again.
        if(deck.DeckInfo.totalBetPlaced <= 0)
        {
            betsPlaced.Remove(bet);
        }
    }

    public void PlayAudio(AudioClip clip, bool loop)
    {
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
        // Loop is set after Play starts, so it applies to the clip that is already playing.
        GetComponent<AudioSource>().loop = loop;
    }

    protected void StopAudio()
    {
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Stop();
    }

    public void ShowAlert(string msg)
    {
        if (!bMsgDirty)
        {
            bMsgDirty = true;
            AlertBox.SetActive(true);
            AlertBox.GetComponentInChildren<Text>().text = msg;
            // The coroutine hides the box after 1.5 seconds and reopens ShowAlert for new
            // messages.
            StartCoroutine(HideAlert());
        }
    }

    private IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(1.5f);
        AlertBox.SetActive(false);
        bMsgDirty = false;
    }

    public void SetBalance(double amt, bool bAdd)
    {
        networkManager.Player.SetBalance(amt, bAdd);
        // Shows the balance with two decimals, e.g. 1234.5 appears as "1234.50".
        txtBalance.text = string.Format("{0:0.00}", networkManager.Player.GetBalance());
    }

    [SerializeField]
    protected TextMeshProUGUI winAmtLabel;
    public void SetWinAmt(double amt)
    {
        // Uses the default double formatting, so 25.5 shows as "25.5" and 20 as "20".
        winAmtLabel.text =amt.ToString();
    }

    [SerializeField]
    protected TextMeshProUGUI playAmtLabel;
    public void SetPLayAmt(double amt)
    {
        playAmtLabel.text = amt.ToString();
    }

    public void ClearWinAmt()
    {
        winAmtLabel.text =  "";
    }

    public void ClearPlayAmt()
    {
        playAmtLabel.text = "";
    }
}
