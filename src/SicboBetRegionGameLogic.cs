/*
 * Runs the betting side of a Sic Bo table in Unity: it keeps chips placed per bet region, checks
 * them against balance and table and region limits, and records every change on undo and redo
 * stacks. When the player plays, it sends the bets to the SmartFox server as an extension request.
 * The round is settled once each result piece reports that it has stopped: the win and any pending
 * refresh chips are credited, the round's bets are saved for rebet, and the table is cleared.
 * Awake must run before regions register through OnBetRegionCreated, and Init must run before
 * play. The many empty virtual methods are UI hooks, so visible buttons, labels and alerts come
 * from subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class SicboBetRegionGameLogic : MonoBehaviour
{
    /// <summary>
    /// Sentinel for TimerValue; Update's keypad-enter branch plays only when TimerValue differs
    /// from it.
    /// </summary>
    public const int INFINITE = -1;
    public int TimerValue = INFINITE;
    public bool MultipleChipsOnBetRegion = true;
    /// <summary>
    /// Table-wide limits: PlayGame checks MinBetLimit against the round total, while IsBetValid,
    /// PlaceBet and DoubleBet check against MaxBetLimit.
    /// </summary>
    protected double MinBetLimit = 2.0;
    protected double MaxBetLimit = 1000.0;
    /// <summary>
    /// When true, a chip larger than the remaining balance or region room is trimmed to fit instead
    /// of rejected; for example, a balance of 3 with a chip of 5 places 3.
    /// </summary>
    public bool PlaceBetPartially = false;
    /// <summary>
    /// When true, a remove click takes off at most the selected chip value; otherwise it takes the
    /// region's whole amount.
    /// </summary>
    public bool RemoveBetPartially = false;
    public Transform pfChipPlaced;
    public Vector3 ChipScale;

    public GameHistory History;

    public GameRules GameRules;

    public AudioClip ClickSound;
    public AudioClip SpinSound;
    public AudioClip TryAgainSound;
    public AudioClip WinSound;
    public Transform Chips;
    /// <summary>
    /// Sorted by ascending ChipValue in Init; iChipSelected indexes into it, with -1 meaning no
    /// chip is selected.
    /// </summary>
    private SicboBetRegionChipScript[] betChips;
    private int iChipSelected = -1;
    [SerializeField] protected Button MenuButton;
    [SerializeField] protected Button historyButton;
    [SerializeField] protected Button rulesButton;
    [SerializeField] protected Button leaveButton;
    [SerializeField] protected GameObject raycastMenu;
    protected NetworkManager networkManager;
    protected SicboUiView uiView;
    protected SmartFox sfxServer = NetworkManager.sfs;
    /// <summary>
    /// Bet types mapped to their regions; regions of one type are told apart by betPos, which the
    /// payout and limit setters parse as an int.
    /// </summary>
    protected Dictionary<int, List<SicBetRegion>> dictBetRegions;
    /// <summary>
    /// Regions holding a positive amount this round, each listed once.
    /// </summary>
    protected List<SicBetRegion> betsPlaced;
    protected double totalBetPlaced;
    /// <summary>
    /// Last round's per-region amounts, saved by ResetBets and replayed by Rebet.
    /// </summary>
    protected Dictionary<SicBetRegion, double> dictPrevBets;
    protected double dBalance;
    /// <summary>
    /// Chips announced by the server but not yet moved into the balance; while positive, most
    /// actions are blocked with an alert.
    /// </summary>
    protected double RefreshAmt;
    protected string HandId;
    protected string Comments;
    protected bool IsGameInProgress, canAcceptBet;
    /// <summary>
    /// Its length is the number of stop reports CheckOnStopRotation waits for before settling.
    /// </summary>
    protected int[] Results;
    protected double WinningAmount;
    /// <summary>
    /// Set after a round that had bets; IsAbleToPlaceOrder then refuses new bets until Rebet clears
    /// it.
    /// </summary>
    protected bool IsRebet;
    protected List<string> hands;

    protected virtual bool IsTimerGame => false;

    /// <summary>
    /// The selected chip's value, or 0 when none is selected.
    /// </summary>
    protected double BetAmount
    {
        get
        {
            if (iChipSelected == -1) return 0.0;
            return betChips[iChipSelected].ChipValue;
        }
    }

    /// <summary>
    /// Uses &gt;=, so a total exactly at MaxBetLimit already counts as reached.
    /// </summary>
    public bool IsTableMaxBetLimitReached => totalBetPlaced >= MaxBetLimit;

    protected bool IsRefreshChips => RefreshAmt > 0.0;

    protected double PrevBetsPlaced => dictPrevBets.Sum(item => item.Value);

    /// <summary>
    /// Each entry is one user action mapping regions to signed amounts: positive means chips were
    /// added, negative means removed.
    /// </summary>
    private Stack<Dictionary<SicBetRegion, double>> undoList, redoList;
    /// <summary>
    /// Set while an undo or redo is being applied, so a second call during that work returns at
    /// once.
    /// </summary>
    private bool bUndoRedo;

    /// <summary>
    /// Creates the collections here because regions can register before Init runs.
    /// </summary>
    private void Awake()
    {
        try
        {
            dictBetRegions = new Dictionary<int, List<SicBetRegion>>();
            betsPlaced = new List<SicBetRegion>();
            dictPrevBets = new Dictionary<SicBetRegion, double>();
            undoList = new Stack<Dictionary<SicBetRegion, double>>();
            redoList = new Stack<Dictionary<SicBetRegion, double>>();
        }
        catch (Exception) { }
    }

    /// <summary>
    /// Each try block swallows its own exceptions, so a failure in one step does not stop the steps
    /// after it. The chips are sorted ascending, so array order follows chip value.
    /// </summary>
    public void Init()
    {
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception) { }

        canAcceptBet = true;
        try
        {
            uiView = GetComponent<SicboUiView>();
            sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
            betChips = Chips.GetComponentsInChildren<SicboBetRegionChipScript>();
            Array.Sort(betChips, (SicboBetRegionChipScript script1, SicboBetRegionChipScript script2) => script1.ChipValue.CompareTo(script2.ChipValue));
        }
        catch (Exception) { }

        // The private overloads hide both windows, enable the leave button and clear
        // isWindowOpened.
        ShowHistory(false);
        ShowGameRules(false);

        try
        {
            ResetResult();
            ResetHandDetailsLabels();
            OnPostInit();
        }
        catch (Exception) { }
    }

    protected virtual void OnPostInit()
    {
        EnableRebetButton(false);
        EnablePlayButton(false);
        EnableClearButton(false);
        EnableDoubleButton(false);
        EnableUndoButton(false);
        EnableRedoButton(false);
        EnableRefreshButton(false);
    }

    protected virtual void ResetResult()
    {
    }

    protected virtual void ResetHandDetailsLabels()
    {
        SetHandId("");
        SetTotalBetLabel(-1);
        SetWinningAmount(-1);
    }

    /// <summary>
    /// Groups regions by betType, creating the list on the first region of each type.
    /// </summary>
    public void OnBetRegionCreated(SicBetRegion region)
    {
        List<SicBetRegion> regionsList;
        if (!dictBetRegions.TryGetValue(region.BetInfo.betType, out regionsList))
        {
            regionsList = new List<SicBetRegion>();
            dictBetRegions.Add(region.BetInfo.betType, regionsList);
        }

        regionsList.Add(region);
    }

    /// <summary>
    /// Whole balances show with no decimals; others use specifier, so 12.5 shows as "12.50".
    /// </summary>
    protected void SetBalance(double amt, bool bAdd)
    {
        if (bAdd)
            dBalance += amt;
        else
            dBalance -= amt;

        SetBalanceText((dBalance % 1 == 0 ? dBalance.ToString() : dBalance.ToString(SicboBetRegionGameLogic.specifier)));
    }

    protected double GetBalance()
    {
        return dBalance;
    }

    protected virtual void SetBalanceText(string text)
    {

    }

    void Update()
    {
        Debug.Log("winAmount :" + WinningAmount.ToString());
        if (Input.GetKeyDown(KeyCode.C))
            ClearBet();
        else if (Input.GetKeyDown(KeyCode.D))
            DoubleBet();
        else if (Input.GetKeyDown(KeyCode.Return) || (Input.GetKeyDown(KeyCode.KeypadEnter) && TimerValue != INFINITE))
            PlayGame();
    }

    protected virtual void CheckNetwork()
    {
    }

    protected virtual void OnGameMoveResponse(BaseEvent evt)
    {
    }

    /// <summary>
    /// The refresh button starts blinking only for the first pending amount and only when no round
    /// is running; later amounts are just added on.
    /// </summary>
    protected void OnReceivedRefreshChips(double realchips, double refreshamt)
    {
        if (RefreshAmt == 0 && !IsGameInProgress)
            StartBlinkRefresh();
        RefreshAmt += refreshamt;
    }

    protected virtual void RefreshButtonClicked()
    {
        if (!isWindowOpened)
            AddRefreshAmount();
    }

    /// <summary>
    /// Moves the whole pending amount into the balance and stops the blinking.
    /// </summary>
    protected void AddRefreshAmount()
    {
        SetBalance(RefreshAmt, true); RefreshAmt = 0;
        StopBlinkRefresh();
    }

    protected void StartBlinkRefresh()
    {
        EnableRefreshButton(true);
        // Started by name so StopBlinkRefresh can stop it with StopCoroutine("BlinkRefresh").
        StartCoroutine("BlinkRefresh");
    }
    protected void StopBlinkRefresh()
    {
        StopCoroutine("BlinkRefresh");
        EnableRefreshButton(false);
    }

    /// <summary>
    /// Swaps the refresh sprite between two atlas entries every 0.4 seconds until stopped.
    /// </summary>
    private IEnumerator BlinkRefresh()
    {
        while (true)
        {
            SetRefreshSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("Refresh_Green"));
            yield return new WaitForSeconds(0.4f);

            SetRefreshSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("Refresh_Red"));
            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// The dictionary indexer throws KeyNotFoundException if no region of this bet type has
    /// registered.
    /// </summary>
    protected void SetPayoutDetails(int bettype, double payout)
    {
        foreach (var region in dictBetRegions[bettype])
            region.SetPayoutDetail(payout);
    }

    /// <summary>
    /// Each region takes the array element at its parsed betPos, so betPos must be a valid int
    /// within the array's bounds.
    /// </summary>
    protected void SetPayoutDetails(int bettype, double[] payouts)
    {
        foreach (var region in dictBetRegions[bettype])
            region.SetPayoutDetail(payouts[int.Parse(region.BetInfo.betPos)]);
    }

    protected void SetBetDetails(int bettype, double minlimit, double maxlimit)
    {
        foreach (var region in dictBetRegions[bettype])
            region.SetBetDetail(minlimit, maxlimit);
    }

    protected void SetBetDetails(int bettype, double[] minlimits, double[] maxlimits)
    {
        foreach (var region in dictBetRegions[bettype])
            region.SetBetDetail(minlimits[int.Parse(region.BetInfo.betPos)], maxlimits[int.Parse(region.BetInfo.betPos)]);
    }

    /// <summary>
    /// Returns the first region of the type whose parsed betPos equals betpos, or null if none
    /// matches.
    /// </summary>
    protected SicBetRegion GetBetRegion(int bettype, int betpos)
    {
        return dictBetRegions[bettype].Find(item => betpos.Equals(int.Parse(item.BetInfo.betPos)));
    }

    public void LevelSelect()
    {
        LeaveRoom();
    }

    /// <summary>
    /// Checks run in order, and only the first one that fails shows its alert.
    /// </summary>
    public bool IsAbleToPlaceOrder()
    {
        if (IsGameInProgress)
        {
            ShowAlert("Please wait", false);
            return false;
        }
        if (IsRefreshChips && IsRefreshButtonEnabled())
        {
            ShowAlert("Accept Refresh Amount", false);
            return false;
        }
        if (!canAcceptBet)
        {
            ShowAlert("No more play Please", false);
            return false;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", false);
            return false;
        }
        if (iChipSelected == -1)
        {
            ShowAlert("Please select a chip before placing bets!", false);
            return false;
        }
        return true;
    }

    /// <summary>
    /// With partial placement, only a zero balance or an already reached limit rejects the bet,
    /// because PlaceBet trims the amount. Otherwise the full chip must fit: for example, a total of
    /// 990 plus a chip of 25 gives 1015, which exceeds 1000 and is rejected.
    /// </summary>
    public virtual bool IsBetValid(SicBetRegion bet)
    {
        if (bet.BetInfo.minRegionLimit > BetAmount)
        {
            ShowAlert("The minimum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.minRegionLimit + ".", false);
            return false;
        }

        if (PlaceBetPartially)
        {
            if (GetBalance() <= 0)
            {
                ShowAlert("Insufficient Balance To Place Bet!", false);
                return false;
            }
            if (IsTableMaxBetLimitReached)
            {
                ShowAlert("The maximum allowed bet is " + MaxBetLimit.ToString() + ".", false);
                return false;
            }

            if (bet.BetInfo.IsBetRegionMaxLimitReached)
            {
                ShowAlert("The maximum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.maxRegionLimit + ".", false);
                return false;
            }
        }
        else
        {
            if (BetAmount > GetBalance())
            {
                ShowAlert("Insufficient Balance To Place Bet!", false);
                return false;
            }

            if ((BetAmount + totalBetPlaced) > MaxBetLimit)
            {
                ShowAlert("The maximum allowed bet is " + MaxBetLimit.ToString() + ".", false);
                return false;
            }

            if (bet.BetInfo.maxRegionLimit < (BetAmount + bet.BetInfo.totalBetPlaced))
            {
                ShowAlert("The maximum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.maxRegionLimit + ".", false);
                return false;
            }
        }
        return true;
    }

    protected virtual bool CheckMaxBetForStraightBets(SicBetRegion bet, out double straightMAX)
    {
        straightMAX = 0;
        return false;
    }
    protected virtual void UpdateStraightBets(SicBetRegion bet, double betamt) { }

    public void PlaceBet(SicBetRegion bet)
    {
        if (!IsAbleToPlaceOrder() || !IsBetValid(bet)) return;

        double betamt = BetAmount;
        // Trims first to the balance, then to the region's room; for example, a region with max 50
        // holding 48 gets 2 from a chip of 5.
        if (PlaceBetPartially)
        {
            if (betamt > GetBalance())
                betamt = GetBalance();
            if ((betamt + bet.BetInfo.totalBetPlaced) > (bet.BetInfo.maxRegionLimit))
                betamt = bet.BetInfo.maxRegionLimit - bet.BetInfo.totalBetPlaced;
            // When the region is already full, the trim leaves 0 or less and nothing is placed.
            if (betamt <= 0) return;
            if ((betamt + totalBetPlaced) > MaxBetLimit)
            {
                ShowAlert("The maximum allowed bet is " + MaxBetLimit.ToString() + ".", false);
                return;
            }
        }

        PlayAudio(ClickSound, false);

        AddBet_Private(bet, betamt);
        // The undo entry records the trimmed amount, so undo removes exactly what was placed.
        UpdateUndoList(bet, betamt, true);
    }

    /// <summary>
    /// Shared by place, rebet, double, undo and redo; it does no validation of its own. The play,
    /// clear and double buttons are enabled only on the change from an empty table.
    /// </summary>
    private void AddBet_Private(SicBetRegion bet, double betamt)
    {
        bool bFirstBet = totalBetPlaced <= 0;

        totalBetPlaced += betamt;
        SetTotalBetLabel(totalBetPlaced);
        SetBalance(betamt, false);

        if (!betsPlaced.Contains(bet))
            betsPlaced.Add(bet);

        bet.OnBetAdded(betamt);
        ResetResult();

        if (bFirstBet)
        {
            EnablePlayButton(true);
            EnableClearButton(true);
            EnableDoubleButton(true);
        }
    }

    /// <summary>
    /// While IsRebet is set, the balance and total label are not restored, because settlement
    /// clears the table without refunding stakes. A region leaves betsPlaced once its own total
    /// reaches zero.
    /// </summary>
    private void RemoveBet_Private(SicBetRegion bet, double betamt)
    {
        totalBetPlaced -= betamt;
        if (!IsRebet)
        {
            SetTotalBetLabel(totalBetPlaced);
            SetBalance(betamt, true);
        }
        bet.OnBetRemoved(betamt);

        if (bet.BetInfo.totalBetPlaced <= 0)
            betsPlaced.Remove(bet);

        if (totalBetPlaced <= 0)
        {
            EnablePlayButton(false);
            EnableClearButton(false);
            EnableDoubleButton(false);
        }
    }

    /// <summary>
    /// With RemoveBetPartially, a chip of 10 on a region holding 25 removes 10; without it, all 25
    /// are removed.
    /// </summary>
    public virtual void RemoveBet(SicBetRegion bet)
    {
        if (bet.BetInfo.totalBetPlaced <= 0 || !IsAbleToPlaceOrder()) return;

        double betamt = BetAmount;
        if (RemoveBetPartially)
            betamt = Math.Min(betamt, bet.BetInfo.totalBetPlaced);
        else
            betamt = bet.BetInfo.totalBetPlaced;

        RemoveBet_Private(bet, betamt);
        UpdateUndoList(bet, betamt, false);
    }

    public virtual void OnButtonClicked(string strElement)
    {
    }

    public SicboBetRegionChipScript[] GetChips()
    {
        return betChips;
    }

    /// <summary>
    /// Re-enables the previously selected chip and disables the new one. The value must match a
    /// chip exactly, because FindIndex compares with Equals.
    /// </summary>
    public virtual void SelectChip(double chipvalue)
    {
        if (iChipSelected != -1)
            betChips[iChipSelected].IsEnabled = true;

        iChipSelected = System.Array.FindIndex(betChips, x => (x.ChipValue.Equals(chipvalue)));
        betChips[iChipSelected].IsEnabled = false;
    }

    protected virtual void LeaveRoom()
    {
        // Leaving the room is followed by a separate "getchips" extension request with an empty
        // payload.
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
    }

    /// <summary>
    /// The total must reach MinBetLimit; for example, with a minimum of 2 a total of 1 only shows
    /// an alert. Once sent, the outcome arrives later through the OnGameMoveResponse hook.
    /// </summary>
    protected virtual void PlayGame()
    {
        if (!IsAbleToPlaceOrder()) return;

        if (totalBetPlaced < MinBetLimit)
        {
            ShowAlert("The Minimum allowed bet is " + MinBetLimit.ToString() + ". Place more bets.", false);
            return;
        }

        IsGameInProgress = true;
        isMenuClosed = false;
        OpenButtonTabsInMenu();

        // A pending alert is hidden and its HideAlert coroutine stopped before the bets are sent.
        if (bMsgDirty)
        {
            StopCoroutine("HideAlert");
            HideAlertBox();
        }

        SendBetDetails(false);
        DisableButtons();
    }
    /// <summary>
    /// Counts stop reports; with three Results, the first two calls return early and the third
    /// settles the round and resets the count.
    /// </summary>
    int nStopped;
    public void CheckOnStopRotation()
    {
        nStopped++;
        if (Results.Length > nStopped)
            return;

        StopAudio();
        nStopped = 0;
        // "0" is the value ResetHand leaves, so it means no hand id arrived; the label then shows
        // dashes and history is not updated.
        if (!HandId.Equals("0"))
        {
            SetHandId(HandId);
            UpdateHistory();
        }
        else
        {
            SetHandId("-----");
        }

        ShowResult();

        SetWinningAmount(WinningAmount);
        // On a win, IsGameInProgress stays true here, so the EnableButtons call at the end is
        // skipped.
        if (WinningAmount > 0)
        {
            ShowWinningScreen(WinningAmount % 1 == 0 ? WinningAmount.ToString() : WinningAmount.ToString(SicboBetRegionGameLogic.specifier));
            PlayAudio(WinSound, false);
        }
        else
        {
            IsGameInProgress = false;
            if (totalBetPlaced > 0)
                PlayAudio(TryAgainSound, false);
        }

        // Pending refresh chips are credited together with the win in one balance update.
        double toadd = WinningAmount;
        if (IsRefreshChips)
        {
            toadd += RefreshAmt;
            RefreshAmt = 0;
        }
        if (toadd > 0)
        {
            SetBalance(toadd, true);
        }

        // IsRebet is set before ResetBets, so clearing the table through RemoveBet_Private does
        // not refund the stakes already taken from the balance.
        if (totalBetPlaced > 0)
            IsRebet = true;

        ResetBets(true);

        ResetHand();
        if (!IsGameInProgress && !IsTimerGame)
            this.EnableButtons();
    }

    protected void ClearPreviousBets()
    {
        dictPrevBets.Clear();
    }

    protected virtual void ShowResult()
    {
    }

    private void ResetHand()
    {
        HandId = "0";
        WinningAmount = 0;
    }

    /// <summary>
    /// Copies each region's amount into dictPrevBets before clearing. Dictionary.Add throws if a
    /// region is already there, so dictPrevBets must not still hold that region.
    /// </summary>
    private void ResetBets(bool bEndLastRound)
    {
        if (!bEndLastRound) return;

        foreach (var chip in betsPlaced)
            dictPrevBets.Add(chip, chip.BetInfo.totalBetPlaced);

        // Clearing pushes an undo entry, which ClearUndo then discards along with the rest.
        ClearAllBetsOnTable();
        ClearUndo();
        ClearRedo();
    }

    /// <summary>
    /// Buttons return only while bets are accepted and no window is open. Rebet takes priority over
    /// play, clear and double when a previous round is pending.
    /// </summary>
    protected void EnableButtons()
    {
        if (IsRefreshChips && !IsGameInProgress)
            StartBlinkRefresh();

        if (canAcceptBet && !isWindowOpened)
        {
            isMenuClosed = true;
            MenuButton.interactable = true;
            MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.white;
            EnableHistoryButton(true);
            EnableGameRulesButton(true);

            if (undoList.Count > 0)
                EnableUndoButton(true);
            if (redoList.Count > 0)
                EnableRedoButton(true);

            if (CheckRebet())
                EnableRebetButton(true);
            else if (totalBetPlaced > 0)
            {
                EnablePlayButton(true);
                EnableClearButton(true);
                EnableDoubleButton(true);
            }
        }
    }

    /// <summary>
    /// Turns off every betting and window button while a round runs.
    /// </summary>
    protected void DisableButtons()
    {
        if (IsRebet)
            EnableRebetButton(false);

        EnableHistoryButton(false);
        EnableGameRulesButton(false);

        EnablePlayButton(false);
        EnableClearButton(false);
        EnableDoubleButton(false);
        EnableUndoButton(false);
        EnableRedoButton(false);
    }

    protected virtual bool CheckRebet()
    {
        return IsRebet;
    }

    /// <summary>
    /// The saved bets are replayed only if the balance covers their sum; for example, previous bets
    /// of 10 and 5 against a balance of 12 only show an alert. Either way the saved bets are
    /// discarded and IsRebet is cleared.
    /// </summary>
    protected virtual void Rebet()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", false);
            return;
        }

        ResetResult();
        ResetHandDetailsLabels();

        if (PrevBetsPlaced > GetBalance())
        {
            ShowAlert("Insufficient Balance", false);
        }
        else
        {
            foreach (var item in dictPrevBets)
                AddBet_Private(item.Key, item.Value);

            List<SicBetRegion> lstBets = new List<SicBetRegion>(dictPrevBets.Keys);
            List<double> lstBetamts = new List<double>(dictPrevBets.Values);
            // The whole rebet becomes one undo entry.
            UpdateUndoList(lstBets, lstBetamts);
        }

        ClearPreviousBets();

        EnableRebetButton(false);

        IsRebet = false;
    }

    /// <summary>
    /// The base IsClearButtonEnabled returns false, so clearing does nothing unless a subclass
    /// overrides it.
    /// </summary>
    protected virtual void ClearBet()
    {
        if (!IsAbleToPlaceOrder() || !IsClearButtonEnabled()) return;
        ClearAllBetsOnTable();
        isMenuClosed = false;
        OpenButtonTabsInMenu();
    }

    private void ClearAllBetsOnTable()
    {
        // Iterates over a copy because RemoveBet_Private removes regions from betsPlaced. The
        // amounts are stored negative so that undo adds them back.
        List<SicBetRegion> lstBets = new List<SicBetRegion>(betsPlaced);
        List<double> lstBetamts = new List<double>(betsPlaced.Count);

        foreach (var chip in lstBets)
        {
            double chipvalue = chip.BetInfo.totalBetPlaced;
            RemoveBet_Private(chip, chipvalue);
            lstBetamts.Add(-chipvalue);
        }

        UpdateUndoList(lstBets, lstBetamts);
        lstBets.Clear();
    }

    /// <summary>
    /// All three checks use the current total; for example, a total of 600 with a max of 1000 would
    /// double to 1200 and is refused.
    /// </summary>
    protected virtual void DoubleBet()
    {
        if (!IsAbleToPlaceOrder() || !IsDoubleButtonEnabled()) return;

        if ((totalBetPlaced * 2.0) > MaxBetLimit)
        {
            ShowAlert("Spot play will exceed max limit on next double.", false);
            return;
        }
        else if (IsAnyBetReachedMaxLimit())
        {
            ShowAlert("Some bets will reach max limit, while doubling.", false);
            return;
        }
        else if (totalBetPlaced > GetBalance())
        {
            ShowAlert("Insufficient Balance!", false);
            return;
        }

        // Each region adds its own current amount, and the loop does not change betsPlaced because
        // every region is already in it.
        List<double> lstBetamts = new List<double>(betsPlaced.Count);
        foreach (var chip in betsPlaced)
        {
            double betamt = chip.BetInfo.totalBetPlaced;
            AddBet_Private(chip, betamt);
            lstBetamts.Add(betamt);
        }

        PlayAudio(ClickSound, false);
        // Passing betsPlaced is fine, because UpdateUndoList copies the entries into a new
        // dictionary at once.
        UpdateUndoList(betsPlaced, lstBetamts);
    }

    /// <summary>
    /// True if doubling any region would take it past its maxRegionLimit.
    /// </summary>
    private bool IsAnyBetReachedMaxLimit()
    {
        foreach (var bet in betsPlaced)
        {
            if ((bet.BetInfo.totalBetPlaced * 2) > bet.BetInfo.maxRegionLimit)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Applies the inverse of the popped action, removing positive amounts and re-adding negative
    /// ones, then moves the action to the redo stack.
    /// </summary>
    protected virtual void UndoBet()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", false);
            return;
        }

        if (undoList.Count == 0 || bUndoRedo) return;

        bUndoRedo = true;
        var dictUndo = undoList.Pop();
        if (undoList.Count == 0)
            EnableUndoButton(false);

        foreach (var undo in dictUndo)
        {
            var betAmt = undo.Value;
            if (betAmt > 0)
                RemoveBet_Private(undo.Key, betAmt);
            else
                AddBet_Private(undo.Key, -betAmt);
        }

        AddIntoRedoList(dictUndo);

        bUndoRedo = false;
    }

    /// <summary>
    /// Reapplies the popped action and pushes it back with AddIntoUndoList rather than
    /// UpdateUndoList, so the rest of the redo stack survives.
    /// </summary>
    protected virtual void RedoBet()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", false);
            return;
        }

        if (redoList.Count == 0 || bUndoRedo) return;

        bUndoRedo = true;
        var dictRedo = redoList.Pop();
        if (redoList.Count == 0)
            EnableRedoButton(false);

        foreach (var redo in dictRedo)
        {
            var betAmt = redo.Value;
            if (betAmt > 0)
                AddBet_Private(redo.Key, betAmt);
            else
                RemoveBet_Private(redo.Key, -betAmt);
        }

        AddIntoUndoList(dictRedo);

        bUndoRedo = false;
    }

    /// <summary>
    /// Turns a single add or remove into a one-entry signed action.
    /// </summary>
    private void UpdateUndoList(SicBetRegion bet, double betamt, bool bAdded)
    {
        if (!bAdded)
            betamt = -betamt;
        List<SicBetRegion> lstBets = new List<SicBetRegion>(); lstBets.Add(bet);
        List<double> lstBetamts = new List<double>(); lstBetamts.Add(betamt);

        UpdateUndoList(lstBets, lstBetamts);
    }

    /// <summary>
    /// A new action clears the redo stack. Dictionary.Add throws if one region appears twice in the
    /// list.
    /// </summary>
    private void UpdateUndoList(List<SicBetRegion> bets, List<double> betamts)
    {
        var dictUndo = new Dictionary<SicBetRegion, double>(bets.Count);
        for (int i = 0; i < bets.Count; ++i)
            dictUndo.Add(bets[i], betamts[i]);

        AddIntoUndoList(dictUndo);
        ClearRedo();
    }

    /// <summary>
    /// The undo button is enabled only when the stack goes from empty to one entry; the redo helper
    /// follows the same rule.
    /// </summary>
    private void AddIntoUndoList(Dictionary<SicBetRegion, double> dictUndo)
    {
        if (undoList.Count == 0) EnableUndoButton(true);
        undoList.Push(dictUndo);
    }

    private void AddIntoRedoList(Dictionary<SicBetRegion, double> dictRedo)
    {
        if (redoList.Count == 0) EnableRedoButton(true);
        redoList.Push(dictRedo);
    }

    private void ClearUndo()
    {
        if (undoList.Count > 0)
        {
            undoList.Clear();
            EnableUndoButton(false);
        }
    }

    private void ClearRedo()
    {
        if (redoList.Count > 0)
        {
            redoList.Clear();
            EnableRedoButton(false);
        }
    }

    private void OpenButtonTabsInMenu()
    {
    }

    public void OpenMenu()
    {

        OpenButtonTabsInMenu();
    }
    public void Clickedcoroutine()
    {
        StartCoroutine("ButtonClickable");
    }
    private bool isMenuClosed = true;
    /// <summary>
    /// Turns raycastMenu on for 0.55 seconds and then off again.
    /// </summary>
    private IEnumerator ButtonClickable()
    {
        float showtime = 0.55F;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(showtime);
        raycastMenu.SetActive(false);
    }
    /// <summary>
    /// Set while the history or rules window is shown; it blocks the refresh button and
    /// EnableButtons.
    /// </summary>
    protected bool isWindowOpened = false;
    protected bool bMsgDirty;

    public virtual void ShowHistory()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", false);
            return;
        }

        ShowHistory(true);
    }

    /// <summary>
    /// The leave button is disabled while the window is shown and enabled again when it hides.
    /// </summary>
    private void ShowHistory(bool bShow)
    {
        EnableLeaveTableButton(!bShow);
        History.gameObject.SetActive(bShow);
        isWindowOpened = bShow;
    }
    public virtual void HideHistory()
    {
        ShowHistory(false);
    }

    protected virtual void UpdateHistory()
    {
    }

    public void ShowGameRules()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", false);
            return;
        }

        ShowGameRules(true);
    }

    private void ShowGameRules(bool bShow)
    {
        EnableLeaveTableButton(!bShow);
        this.GameRules.gameObject.SetActive(bShow);
        isWindowOpened = bShow;
    }

    public virtual void HideGameRules()
    {
        ShowGameRules(false);
    }

    protected virtual void EnableBetRegions(bool enabled)
    {
        foreach (var v in dictBetRegions.Values)
        {
            foreach (var region in v)
                region.gameObject.SetActive(enabled);
        }
    }

    /// <summary>
    /// Each placed region becomes one object with its type, position and full amount. With bEmpty
    /// set, an empty array is sent instead, and the request goes to the last joined room.
    /// </summary>
    protected virtual void SendBetDetails(bool bEmpty = false)
    {
        var betMessage = new SFSArray();
        if (!bEmpty)
        {
            foreach (var item in betsPlaced)
            {
                var bet = CreateSfsObject(item);
                betMessage.AddSFSObject(bet);
            }
        }
        var send = new SFSObject();
        send.PutSFSArray("MDOS", betMessage);
        sfxServer.Send(new ExtensionRequest("MD", send, sfxServer.LastJoinedRoom));
    }

    private SFSObject CreateSfsObject(SicBetRegion bet)
    {
        SFSObject sfsObject = new SFSObject();
        sfsObject.PutInt("bettype", bet.BetInfo.betType);
        sfsObject.PutUtfString("betpos", bet.BetInfo.betPos);
        sfsObject.PutDouble("betamount", bet.BetInfo.totalBetPlaced);
        return sfsObject;
    }

    protected virtual void ShowAlert(string msg, bool permanent = false)
    {
    }

    protected virtual void HideAlertBox()
    {
    }

    protected virtual void ShowWinningScreen(string msg)
    {
    }

    protected virtual void EnableLeaveTableButton(bool enabled) { }
    protected virtual void EnablePlayButton(bool enabled) { }
    protected virtual void EnableRebetButton(bool enabled) { }
    protected virtual void EnableClearButton(bool enabled) { }
    protected virtual void EnableDoubleButton(bool enabled) { }
    protected virtual void EnableUndoButton(bool enabled) { }
    protected virtual void EnableRedoButton(bool enabled) { }
    protected virtual void EnableRefreshButton(bool enabled) { }
    protected virtual void EnableGameRulesButton(bool enabled) { }
    protected virtual void EnableHistoryButton(bool enabled) { }
    protected virtual void SetTotalBetLabel(double betamt) { }
    protected virtual void SetHandId(string handid) { }
    protected virtual void SetWinningAmount(double winamt) { }
    protected virtual void SetTotalScore(string totalscore) { }
    protected virtual void SetRefreshSprite(Sprite sprite) { }
    protected virtual bool IsRefreshButtonEnabled() { return false; }
    protected virtual bool IsDoubleButtonEnabled() { return false; }
    protected virtual bool IsClearButtonEnabled() { return false; }

    /// <summary>
    /// Sets the clip and starts playback, then applies the loop flag.
    /// </summary>
    protected void PlayAudio(AudioClip clip, bool loop)
    {
        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = loop;
    }
    protected void StopAudio()
    {
        GetComponent<AudioSource>().Stop();
    }
    /// <summary>
    /// Two-decimal fixed format used whenever an amount has a fractional part.
    /// </summary>
    public static string specifier = "F2";

    public enum BetOrder
    {
        ADD,
        REMOVE,
        DOUBLE,
        CLEAR,
        UNDO,
        REDO
    }
}
