/*
 * Runs the betting table of a chip-based Unity game that talks to a SmartFoxServer extension. A
 * selected chip is staked on a BetRegion through PlaceBet, which checks IsAbleToPlaceOrder and
 * IsBetValid and then calls AddBet_Private to move money from dBalance into totalBetPlaced. Every
 * stake change is also pushed as one signed region-to-amount entry on an undo stack, with a
 * matching redo stack. PlayGame sends the stakes as an "MD" extension request; once all result
 * items have stopped, CheckOnStopRotation credits winnings, keeps the stakes for a rebet and
 * clears the table. Awake must run before regions register or Init runs, and the many empty
 * virtual methods are UI hooks for subclasses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Logging;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

public class BetRegionGameLogic : MonoBehaviour
{
    /// <summary>
    /// Sentinel for TimerValue meaning no countdown; Update lets KeypadEnter start a game only when
    /// TimerValue differs from it, while Return always does.
    /// </summary>
    public const int INFINITE = -1;

    public int TimerValue = -1;
    /// <summary>
    /// When true, CheckOnStopRotation warns if no result message arrived, and it leaves re-enabling
    /// the buttons to the subclass.
    /// </summary>
    protected virtual bool IsTimerGame => false;
    public bool MultipleChipsOnBetRegion = true;
    /// <summary>
    /// When true, a chip larger than the balance or the region's remaining room is trimmed in
    /// PlaceBet instead of being rejected.
    /// </summary>
    public bool PlaceBetPartially = false;
    /// <summary>
    /// When true, a click removes at most the selected chip value from a region; otherwise it
    /// removes the region's whole stake.
    /// </summary>
    public bool RemoveBetPartially = false;
    /// <summary>
    /// PlayGame compares MinBetLimit with the round total, and MaxBetLimit caps the sum of all
    /// stakes on the table.
    /// </summary>
    protected double MinBetLimit = 1, MaxBetLimit = 1000, TotalsMaxBetLimit = 2500;
    public Transform pfChipPlaced;
    public Vector3 ChipScale = new Vector3(0.03f, 0.03f, 0.03f);
    public List<Sprite> SpriteChips = new List<Sprite>();

    public GameHistory History;
    public GameRules GameRules;
    public AudioClip ClickSound, SpinSound, TryAgainSound, WinSound;
    public Transform Chips;
    private Button PlayBtn;
    /// <summary>
    /// Sorted by ascending ChipValue in Init; iChipSelected indexes this array.
    /// </summary>
    BetRegionChipScript[] betChips;

    public RectTransform MinMaxTitle;

    protected bool toolStatus;
    [SerializeField]
    protected GameObject tooltip;
    public Canvas parentCanvas;

    public bool isMenuClosed = true;
    protected NetworkManager networkManager;
    /// <summary>
    /// Read from the static NetworkManager.sfs when the component is constructed.
    /// </summary>
    protected SmartFox sfxServer = NetworkManager.sfs;
    protected UiView uiView;
    protected UiElement uiElement;
    /// <summary>
    /// Groups regions by bet type, filled by OnBetRegionCreated; the payout, limit and lookup
    /// methods index it directly, so an unregistered type throws KeyNotFoundException.
    /// </summary>
    protected Dictionary<int, List<BetRegion>> dictBetRegions;
    /// <summary>
    /// Regions holding a stake this round, each listed once; a region leaves the list when its
    /// stake falls to zero.
    /// </summary>
    protected List<BetRegion> betsPlaced;
    protected double totalBetPlaced;
    /// <summary>
    /// Stakes of the last settled round, filled by ResetBets and replayed by Rebet.
    /// </summary>
    protected Dictionary<BetRegion, double> dictPrevBets;
    /// <summary>
    /// -1 means no chip is selected, and BetAmount is then 0.
    /// </summary>
    int iChipSelected = -1;
    protected double BetAmount => (iChipSelected == -1) ? 0 : betChips[iChipSelected].ChipValue;
    public bool IsTableMaxBetLimitReached => this.totalBetPlaced >= this.MaxBetLimit;

    /// <summary>
    /// RefreshAmt holds chips received but not yet credited to dBalance; while it is positive,
    /// several actions ask the player to accept it first.
    /// </summary>
    protected double dBalance, RefreshAmt;
    protected string HandId, Comments;
    /// <summary>
    /// Cleared at the end of CheckOnStopRotation; in a timer game, a false value there triggers the
    /// unstable-network alert.
    /// </summary>
    protected bool isMRCame;
    protected bool IsGameInProgress;
    protected bool canAcceptBet;
    protected bool IsRefreshChips => RefreshAmt > 0;
    protected int[] Results;
    protected double WinningAmount;
    /// <summary>
    /// Set after a round that had stakes and cleared by Rebet; while set, IsAbleToPlaceOrder
    /// refuses new bets and RemoveBet_Private does not refund.
    /// </summary>
    protected bool IsRebet;
    protected double PrevBetsPlaced => dictPrevBets.Sum(item => item.Value);

    [SerializeField]
    protected Button MenuButton;

    [SerializeField]
    protected Button
        historyButton,
        rulesButton,
        leaveButton,
        historyBtn,
        rulesBtn,
        leaveBtn;

    [SerializeField]
    protected GameObject raycastMenu;

    /// <summary>
    /// Format used for non-integer amounts, so 12.5 shows as "12.50" while 12 shows as "12".
    /// </summary>
    public static string specifier = "F2";

    protected List<string> hands;

    /// <summary>
    /// Counts CheckOnStopRotation calls in the current round and is reset once the round is
    /// settled.
    /// </summary>
    int nStopped;

    /// <summary>
    /// Creates the shared collections, so it must run before OnBetRegionCreated, Init or any
    /// betting call.
    /// </summary>
    private void Awake()
    {
        dictBetRegions = new Dictionary<int, List<BetRegion>>();
        betsPlaced = new List<BetRegion>();
        dictPrevBets = new Dictionary<BetRegion, double>();
        undoList = new Stack<Dictionary<BetRegion, double>>();
        redoList = new Stack<Dictionary<BetRegion, double>>();

    }

    /// <summary>
    /// The order matters: the listener is registered, then the chips are sorted so that SelectChip
    /// can index them, then panels and labels are reset, and finally the OnPostInit hook runs.
    /// </summary>
    public void Init()
    {
        try
        {
            // Any exception is swallowed so the rest of Init still runs.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception) { }

        canAcceptBet = true;
        uiView = GetComponent<UiView>();
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        betChips = Chips.GetComponentsInChildren<BetRegionChipScript>();

        // For example, chip values 100, 5 and 25 become 5, 25, 100.
        Array.Sort(betChips, (script1, script2) => script1.ChipValue.CompareTo(script2.ChipValue));

        ShowHistory(false);
        ShowGameRules(false);
        GameRules.gameObject.SetActive(false);
        MenuButton.gameObject.SetActive(false);

        ResetResult();
        ResetHandDetailsLabels();

        OnPostInit();
    }

    /// <summary>
    /// Should be called after init..
    /// </summary>
    protected virtual void OnPostInit()
    {
        EnableRebetButton(false);
        StopBlinkRebet();

        EnablePlayButton(true);

        EnableClearButton(false);
        EnableDoubleButton(false);
        StopBlinkDouble();

        EnableUndoButton(false);
        EnableRedoButton(false);

        EnableRefreshButton(false);
    }

    /// <summary>
    /// Shows the tooltip only when the region's total stake exceeds 1, so a stake of exactly 1
    /// shows nothing; Update then keeps it under the mouse.
    /// </summary>
    public void showToolTip(BetRegion bet, int _betType, string _betPos, Vector3 position)
    {
        double total = bet.BetInfo.totalBetPlaced;
        if (total > 1)
        {
            tooltip.SetActive(true);
            tooltip.transform.position = position;
            tooltip.GetComponentInChildren<Text>().text = total.ToString();
            toolStatus = true;
        }
    }
    public void hideToolTip()
    {
        if (toolStatus)
        {
            tooltip.SetActive(false);
            tooltip.GetComponentInChildren<Text>().text = "";
            toolStatus = false;
        }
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
    /// Called as regions are created; the list for a new bet type is made on first use.
    /// </summary>
    public void OnBetRegionCreated(BetRegion region)
    {
        List<BetRegion> list;
        if (!dictBetRegions.TryGetValue(region.BetInfo.betType, out list))
        {
            list = new List<BetRegion>();
            dictBetRegions.Add(region.BetInfo.betType, list);
        }
        list.Add(region);
    }

    /// <summary>
    /// bAdd true credits amt and false debits it; the label is then refreshed from the running
    /// balance.
    /// </summary>
    protected void SetBalance(double amt, bool bAdd)
    {
        if (bAdd)
            dBalance += amt;
        else
            dBalance -= amt;

        // A whole balance such as 250 shows as "250", and 250.5 shows as "250.50".
        SetBalanceText(string.Format(dBalance % 1 == 0 ? dBalance.ToString() : dBalance.ToString(specifier)));
    }

    protected double GetBalance()
    {
        return dBalance;
    }

    protected virtual void SetBalanceText(string text) { }

    /// <summary>
    /// Runs each frame; the else-if chain means at most one of the C, D and Enter shortcuts acts
    /// per frame.
    /// </summary>
    private void Update()
    {
        CheckNetwork();

        if (Input.GetKeyDown(KeyCode.C))
        {
            ClearBet();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            DoubleBet();
        }
        else if (Input.GetKeyDown(KeyCode.Return) || (Input.GetKeyDown(KeyCode.KeypadEnter) && TimerValue != INFINITE))
        {
            PlayGame();
        }

        if (toolStatus)
        {
            Vector2 pos;
            // Converts the mouse's screen point to canvas-local coordinates and then to world
            // space, so the tooltip follows the cursor.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);
            Vector3 position = parentCanvas.transform.TransformPoint(pos);
            tooltip.transform.position = position;
        }
    }

    protected virtual void CheckNetwork()
    {

    }

    protected virtual void OnGameMoveResponse(BaseEvent evt)
    {

    }

    /// <summary>
    /// Blinking starts only on the first pending amount while no game runs; later amounts only add
    /// to the total.
    /// </summary>
    protected void OnReceivedRefreshChips(double realchips, double refreshamt)
    {
        if (RefreshAmt == 0 && !IsGameInProgress)
            StartBlinkRefresh();
        RefreshAmt += refreshamt;
    }
    protected virtual void RefreshButtonClicked()
    {
        if (isWindowOpened)
            return;

        AddRefreshAmount();
    }
    /// <summary>
    /// Credits the whole pending amount at once, clears it and stops the blinking.
    /// </summary>
    protected void AddRefreshAmount()
    {
        SetBalance(RefreshAmt, true);
        RefreshAmt = 0;
        StopBlinkRefresh();
    }
    protected void StartBlinkRefresh()
    {
        EnableRefreshButton(true);
        // Started by name so that StopBlinkRefresh can stop it by the same name.
        StartCoroutine("BlinkRefresh");
    }
    protected void StopBlinkRefresh()
    {
        StopCoroutine("BlinkRefresh");
        EnableRefreshButton(false);
    }
    /// <summary>
    /// Alternates two sprites every 0.4 seconds until stopped by name.
    /// </summary>
    IEnumerator BlinkRefresh()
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
    /// Stopping the replay blink also disables the play button, so only the rebet action stays
    /// prominent.
    /// </summary>
    protected void StartBlinkRebet()
    {
        StartCoroutine("BlinkRebet");
        StopBlinkReplay();
    }
    protected void StartBlinkDouble()
    {
        StartCoroutine("BlinkDouble");
    }
    protected void StopBlinkRebet()
    {
        StopCoroutine("BlinkRebet");
        EnableRebetButton(false);
    }
    protected void StopBlinkDouble()
    {
        StopCoroutine("BlinkDouble");
    }
    IEnumerator BlinkRebet()
    {
        while (true)
        {
            SetRebetSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("rebet1"));
            yield return new WaitForSeconds(0.4f);
            SetRebetSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("rebet2"));
            yield return new WaitForSeconds(0.4f);
        }
    }
    IEnumerator BlinkDouble()
    {
        while (true)
        {
            SetDoubleSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("double"));
            yield return new WaitForSeconds(0.4f);
            SetDoubleSprite(GetComponent<SpriteAtlas>().GetSpriteOfName("double_mo"));
            yield return new WaitForSeconds(0.4f);
        }
    }

    protected void StartBlinkReplay()
    {
        EnablePlayButton(true);
        StartCoroutine("BlinkReplay");
    }
    protected void StopBlinkReplay()
    {
        StopCoroutine("BlinkReplay");
        EnablePlayButton(false);
    }
    IEnumerator BlinkReplay()
    {
        while (true)
        {
            SetReplaySprite(GetComponent<SpriteAtlas>().GetSpriteOfName("Roll1"));
            yield return new WaitForSeconds(0.4f);
            SetReplaySprite(GetComponent<SpriteAtlas>().GetSpriteOfName("Roll2"));
            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// Gives every region of the type the same payout.
    /// </summary>
    protected void SetPayoutDetails(int bettype, double payout)
    {
        foreach (BetRegion region in dictBetRegions[bettype])
            region.SetPayoutDetail(payout);
    }
    /// <summary>
    /// Indexes payouts by each region's betPos parsed as an integer; for example, betPos "3" takes
    /// payouts[3]. betPos must be numeric.
    /// </summary>
    protected void SetPayoutDetails(int bettype, double[] payouts)
    {
        foreach (BetRegion region in dictBetRegions[bettype])
            region.SetPayoutDetail(payouts[int.Parse(region.BetInfo.betPos)]);
    }

    protected void SetBetDetails(int bettype, double minlimit, double maxlimit)
    {
        foreach (BetRegion region in dictBetRegions[bettype])
            region.SetBetDetail(minlimit, maxlimit);
    }
    /// <summary>
    /// Both arrays are indexed by the region's parsed betPos, as in the payout overload.
    /// </summary>
    protected void SetBetDetails(int bettype, double[] minlimits, double[] maxlimits)
    {
        foreach (BetRegion region in dictBetRegions[bettype])
            region.SetBetDetail(minlimits[int.Parse(region.BetInfo.betPos)], maxlimits[int.Parse(region.BetInfo.betPos)]);
    }

    /// <summary>
    /// Returns the first region of the type whose parsed betPos equals betpos, or null if none
    /// does.
    /// </summary>
    protected BetRegion GetBetRegion(int bettype, int betpos)
    {
        return dictBetRegions[bettype].Find(item => betpos.Equals(int.Parse(item.BetInfo.betPos)));
    }

    /// <summary>
    /// The checks run in this order, and only the first failing one shows its alert. The refresh
    /// check blocks only when IsRefreshButtonEnabled is true, and the base version returns false.
    /// </summary>
    public bool IsAbleToPlaceOrder()
    {
        if (IsGameInProgress)
        {
            ShowAlert("Please wait", false);
            return false;
        }
        else if (IsRefreshChips && IsRefreshButtonEnabled())
        {
            ShowAlert("Accept Refresh Amount", false);
            return false;
        }
        else if (!canAcceptBet)
        {
            ShowAlert("No more play Please", false);
            return false;
        }
        else if (IsRebet)
        {
            ShowAlert("Please click on Replay button", false);
            return false;
        }
        else if (iChipSelected == -1)
        {
            ShowAlert("Please place the bets", false);
            return false;
        }

        return true;
    }

    /// <summary>
    /// A 1-value chip added to an already-staked region, while other stakes exist and no limit is
    /// hit, is accepted at once and skips the region minimum. For example, with a region minimum of
    /// 5, a chip of 1 and an existing stake of 5, the bet is allowed.
    /// </summary>
    public virtual bool IsBetValid(BetRegion bet)
    {
        if (this.totalBetPlaced != 0 && this.BetAmount == 1 && bet.BetInfo.totalBetPlaced != 0 && this.BetAmount <= this.GetBalance() && !IsTableMaxBetLimitReached && !bet.BetInfo.IsBetRegionMaxLimitReached)
            return true;

        // A chip below the region minimum is refused; with a minimum of 10 and a chip of 5, the
        // alert reads "...is 10.".
        if ((bet.BetInfo.minRegionLimit > this.BetAmount) && !IsTableMaxBetLimitReached && !bet.BetInfo.IsBetRegionMaxLimitReached)
        {
            if (this.totalBetPlaced != 0 && this.BetAmount > this.GetBalance())
            {
                ShowAlert("Insufficient Balance To Place Bet!", false);
                return false;
            }
            else
            {
                ShowAlert("The minimum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.minRegionLimit + ".", false);
                return false;
            }
        }

        // In partial mode, the bet is refused only when nothing at all could be placed; PlaceBet
        // trims the amount afterwards.
        if (PlaceBetPartially)
        {
            if (this.GetBalance() <= 0)
            {
                ShowAlert("Insufficient Balance To Place Bet!", false);
                return false;
            }
            else if (IsTableMaxBetLimitReached)
            {
                ShowAlert("The maximum allowed bet is " + this.MaxBetLimit + ".", false);
                return false;
            }
            else if (bet.BetInfo.IsBetRegionMaxLimitReached)
            {
                ShowAlert("The maximum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.maxRegionLimit + ".", false);
                return false;
            }
        }
        else
        {
            if (this.BetAmount > this.GetBalance())
            {
                ShowAlert("Insufficient Balance To Place Bet!", false);
                return false;
            }
            else if ((totalBetPlaced + this.BetAmount) > this.MaxBetLimit)
            {
                ShowAlert("The maximum allowed bet is " + this.MaxBetLimit + ".", false);
                return false;
            }
            else if ((bet.BetInfo.maxRegionLimit < (bet.BetInfo.totalBetPlaced + this.BetAmount)))
            {
                ShowAlert("The maximum allowed bet for " + bet.BetInfo.betName + " is " + bet.BetInfo.maxRegionLimit + ".", false);
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// The base version reports no straight-bet cap and sets the out value to 0.
    /// </summary>
    protected virtual bool CheckMaxBetForStraightBets(BetRegion bet, out double straightMAX)
    {
        straightMAX = 0;

        return false;
    }

    protected virtual void UpdateStraightBets(BetRegion bet, double betamt)
    {

    }

    /// <summary>
    /// Validates, trims in partial mode, applies the stake and then records one undo entry with a
    /// positive amount.
    /// </summary>
    public void PlaceBet(BetRegion bet)
    {
        if (!IsAbleToPlaceOrder() || !IsBetValid(bet))
            return;

        double betamt = BetAmount;
        if (this.PlaceBetPartially)
        {
            // For example, a balance of 30 with a chip of 100 gives 30; a region max of 50 with 40
            // already staked then gives 10.
            if (betamt > this.GetBalance())
                betamt = this.GetBalance();

            if ((betamt + bet.BetInfo.totalBetPlaced) > bet.BetInfo.maxRegionLimit)
                betamt = bet.BetInfo.maxRegionLimit - bet.BetInfo.totalBetPlaced;

            // When the trimmed amount is zero or less, the method returns without any alert.
            if (betamt <= 0)
                return;

            // Checks the table limit again, because IsBetValid's partial branch only tests whether
            // that limit was already reached.
            if ((totalBetPlaced + betamt) > this.MaxBetLimit)
            {
                ShowAlert("The maximum allowed bet is " + this.MaxBetLimit + ".", false);
                return;
            }
        }

        PlayAudio(ClickSound, false);
        AddBet_Private(bet, betamt);
        UpdateUndoList(bet, betamt, true);
    }
    /// <summary>
    /// Applies a stake without validation or undo bookkeeping; PlaceBet, DoubleBet, Rebet, UndoBet
    /// and RedoBet share it. firstbet is taken before the total changes, so the play, clear and
    /// double buttons switch on only when the table goes from empty to staked.
    /// </summary>
    private void AddBet_Private(BetRegion bet, double betamt)
    {
        bool firstbet = (totalBetPlaced <= 0);
        totalBetPlaced += betamt;
        SetTotalBetLabel(totalBetPlaced);
        SetBalance(betamt, false);


        if (!betsPlaced.Contains(bet))
            betsPlaced.Add(bet);

        bet.OnBetAdded(betamt);

        if (firstbet)
        {
            EnablePlayButton(true);
            EnableClearButton(true);
            EnableDoubleButton(true);
            StartBlinkDouble();
        }
    }
    /// <summary>
    /// The mirror of AddBet_Private. While IsRebet is set, the label and balance are left alone, so
    /// clearing the table after a settled round does not refund stakes already paid.
    /// </summary>
    private void RemoveBet_Private(BetRegion bet, double betamt)
    {
        totalBetPlaced -= betamt;
        if (!IsRebet)
        {
            SetTotalBetLabel(totalBetPlaced);
            SetBalance(betamt, true);
        }

        bet.OnBetRemoved(betamt);

        if (bet.BetInfo.totalBetPlaced <= 0)   //if zero make active for further betting
            betsPlaced.Remove(bet);

        // When the table becomes empty, the play, clear and double buttons turn off.
        if (totalBetPlaced <= 0)
        {
            EnablePlayButton(false);
            EnableClearButton(false);
            EnableDoubleButton(false);
            StopBlinkDouble();
        }

    }

    /// <summary>
    /// In partial mode, a chip of 25 on a stake of 10 removes 10; otherwise the whole stake is
    /// removed. The undo entry stores the amount as negative.
    /// </summary>
    public virtual void RemoveBet(BetRegion bet)
    {
        if (bet.BetInfo.totalBetPlaced <= 0)
            return;

        if (!IsAbleToPlaceOrder())
            return;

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

    public BetRegionChipScript[] GetChips()
    {
        return betChips;
    }

    /// <summary>
    /// Re-enables the previously selected chip and disables the new one. chipvalue must equal one
    /// of the chip values, because the FindIndex result is used directly as an index.
    /// </summary>
    public virtual void SelectChip(double chipvalue)
    {
        if (iChipSelected != -1)
            betChips[iChipSelected].IsEnabled = true;

        iChipSelected = Array.FindIndex(betChips, x => x.ChipValue.Equals(chipvalue));
        betChips[iChipSelected].IsEnabled = false;
    }

    /// <summary>
    /// Sends a leave-room request, then a "getchips" extension request with an empty object.
    /// </summary>
    protected virtual void LeaveRoom()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));

    }
    protected bool bMsgDirty = false;
    protected bool isWindowOpened = false;

    public void LevelSelect()
    {
        LeaveRoom();
    }

    public void OpenButtonTabsInMenu()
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

    /// <summary>
    /// Shows raycastMenu for 0.55 seconds and then hides it again.
    /// </summary>
    IEnumerator ButtonClickable()
    {
        float time = .55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(time);
        raycastMenu.SetActive(false);
    }

    /// <summary>
    /// For example, with MinBetLimit 1 and nothing staked, the alert is shown and nothing is sent.
    /// IsGameInProgress is set before sending, so input is refused until the result is settled.
    /// </summary>
    protected virtual void PlayGame()
    {
        if (!IsAbleToPlaceOrder())
            return;

        if (totalBetPlaced < MinBetLimit)
        {
            ShowAlert("The Minimum allowed bet is " + MinBetLimit + ". Place more bets.", false);
            return;
        }

        IsGameInProgress = true;

        // Hides an alert that is still showing before the round starts.
        if (bMsgDirty)
        {
            StopCoroutine("HideAlert");
            HideAlertBox();
        }

        SendBetDetails(false);
        isMenuClosed = false;

        OpenButtonTabsInMenu();
        DisableButtons();
    }


    /// <summary>
    /// Called once for each result item that stops. Settlement runs only when the count reaches
    /// Results.Length, so with three results the first two calls return early. The timer-game
    /// network check runs on every call, before counting.
    /// </summary>
    public void CheckOnStopRotation()
    {
        if (this.IsTimerGame && !this.isMRCame)
        {
            UpdateHistory();
            showAlertBox("Network Is Unstable To Fetch Results", 10);
        }

        nStopped++;

        if (Results.Length > nStopped)
            return;
        StopAudio();
        nStopped = 0;
        // "0" is the value ResetHand leaves, so it is shown as "-----".
        if (!this.HandId.Equals("0"))
        {
            this.SetHandId(HandId);
        }
        else
        {
            this.SetHandId("-----");
        }

        UpdateHistory();

        ShowResult();

        SetWinningAmount(WinningAmount);

        // On a win, IsGameInProgress stays set here; only the losing branch clears it.
        if (WinningAmount > 0)
        {
            ShowWinningScreen(WinningAmount % 1 == 0 ? WinningAmount.ToString() : WinningAmount.ToString(specifier));
            PlayAudio(WinSound, false);
        }
        else
        {
            IsGameInProgress = false;

            if (totalBetPlaced > 0)
                ShowLoosingScreen(WinningAmount % 1 == 0 ? WinningAmount.ToString() : WinningAmount.ToString(specifier));

            PlayAudio(TryAgainSound, false);
        }
        // Any pending refresh is credited together with the win; for example, a win of 40 and a
        // refresh of 100 credit 140.
        double _WinningAmount = WinningAmount;

        if (IsRefreshChips)
        {
            _WinningAmount += RefreshAmt;
            RefreshAmt = 0;
        }

        if (_WinningAmount > 0)
            SetBalance(_WinningAmount, true);

        // IsRebet is set before ResetBets, so RemoveBet_Private skips the refund while the table
        // is cleared.
        if (totalBetPlaced > 0)
        {
            this.IsRebet = true;
        }

        // ResetBets records the stakes in dictPrevBets and clears the table, then ResetHand resets
        // HandId and WinningAmount.
        ResetBets(true);
        ResetHand();
        if (!IsGameInProgress && !this.IsTimerGame)
            this.EnableButtons();

        isMRCame = false;
    }

    protected void ClearPreviousBets()
    {
        dictPrevBets.Clear();
    }

    protected virtual void ShowResult() { }

    void ResetHand()
    {
        HandId = "0";
        WinningAmount = 0;
    }

    /// <summary>
    /// Does nothing when bEndLastRound is false. Otherwise it records each stake for Rebet and
    /// clears the table; the undo entry made by clearing is then thrown away with both stacks.
    /// </summary>
    void ResetBets(bool bEndLastRound)
    {
        if (!bEndLastRound)
            return;

        foreach (var bet in this.betsPlaced)
        {
            dictPrevBets.Add(bet, bet.BetInfo.totalBetPlaced);
        }

        ClearAllBetsOnTable();
        ClearUndo();
        ClearRedo();
    }

    /// <summary>
    /// Starts the refresh blink if chips are pending, and restores the menu and action buttons only
    /// when bets can be accepted and no history or rules window is open.
    /// </summary>
    protected void EnableButtons()
    {
        if (IsRefreshChips && !IsGameInProgress)
            StartBlinkRefresh();

        if (canAcceptBet && !isWindowOpened)
        {
            isMenuClosed = true;
            MenuButton.interactable = true;
            // Tints the Image on the menu button's fourth child white.
            MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.white;

            EnableHistoryButton(true);
            EnableGameRulesButton(true);
            EnableLeaveTableButton(true);

            if (undoList.Count > 0)
                EnableUndoButton(true);
            if (redoList.Count > 0)
                EnableRedoButton(true);

            // An available rebet takes priority over the play, clear and double buttons.
            if (CheckRebet())
            {
                EnableRebetButton(true);
                StartBlinkRebet();
            }
            else if (totalBetPlaced > 0)
            {
                EnablePlayButton(true);
                EnableClearButton(true);
                EnableDoubleButton(true);
                StartBlinkDouble();
            }
        }
    }

    /// <summary>
    /// Turns off every action button for the round in progress and stops the rebet and double
    /// blinks.
    /// </summary>
    protected void DisableButtons()
    {
        if (this.IsRebet)
        {
            EnableRebetButton(false);
            StopBlinkRebet();
        }

        EnableHistoryButton(false);
        EnableGameRulesButton(false);
        EnableLeaveTableButton(false);

        EnablePlayButton(false);
        EnableClearButton(false);
        EnableDoubleButton(false);
        StopBlinkDouble();

        EnableUndoButton(false);
        EnableRedoButton(false);
    }

    protected virtual bool CheckRebet()
    {
        return IsRebet;
    }

    /// <summary>
    /// Refused while a refresh is pending. If the previous round's total exceeds the balance (for
    /// example, 20 + 30 = 50 against 40), nothing is placed. In both cases the snapshot is then
    /// discarded and IsRebet cleared.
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

        if (this.PrevBetsPlaced > this.GetBalance())
        {
            this.ShowAlert("Insufficient Balance", false);
            EnablePlayButton(false);
        }
        else
        {
            // Replays each previous stake with AddBet_Private, which does not check limits, and
            // records the whole replay as one undo entry.
            foreach (var item in dictPrevBets)
            {
                AddBet_Private(item.Key, item.Value);
            }

            UpdateUndoList(new List<BetRegion>(dictPrevBets.Keys), new List<double>(dictPrevBets.Values));
        }
        ClearPreviousBets();
        StopBlinkRebet();
        EnableRebetButton(false);
        IsRebet = false;
    }

    /// <summary>
    /// Also requires IsClearButtonEnabled, and the base version returns false.
    /// </summary>
    protected virtual void ClearBet()
    {
        if (!IsAbleToPlaceOrder() || !IsClearButtonEnabled())
            return;

        ClearAllBetsOnTable();
        isMenuClosed = false;
        OpenButtonTabsInMenu();
    }
    /// <summary>
    /// Iterates over a copy because RemoveBet_Private can remove regions from betsPlaced. The
    /// amounts are stored as negative so that UndoBet adds the stakes back, and the whole clear is
    /// a single undo step.
    /// </summary>
    void ClearAllBetsOnTable()
    {
        List<BetRegion> bets = new List<BetRegion>(this.betsPlaced);
        List<double> betamts = new List<double>(this.betsPlaced.Count);
        foreach (var bet in bets)
        {
            double betamt = bet.BetInfo.totalBetPlaced;
            RemoveBet_Private(bet, betamt);
            betamts.Add(-betamt);
        }
        UpdateUndoList(bets, betamts);
        bets.Clear();
    }

    /// <summary>
    /// Adds each region's current stake to itself and records one undo entry. For example, a total
    /// of 600 with MaxBetLimit 1000 would reach 1200, so it is refused; the balance must also cover
    /// the current total.
    /// </summary>
    protected virtual void DoubleBet()
    {
        if (!IsAbleToPlaceOrder() || !IsDoubleButtonEnabled())
            return;

        if ((this.totalBetPlaced * 2) > this.MaxBetLimit)
        {
            ShowAlert("Spot play will exceed max limit.", false);
            return;
        }
        else if (IsAnyBetReachedMaxLimit())
        {
            this.ShowAlert("Some bets will reach max limit, while doubling.", false);
            return;
        }
        else if (this.totalBetPlaced > this.GetBalance())
        {
            ShowAlert("Insufficient Balance!", false);
            return;
        }

        List<double> betamts = new List<double>(betsPlaced.Count);
        foreach (var bet in betsPlaced)
        {
            double betamt = bet.BetInfo.totalBetPlaced;
            AddBet_Private(bet, betamt);

            betamts.Add(betamt);
        }
        PlayAudio(ClickSound, false);
        UpdateUndoList(this.betsPlaced, betamts);
    }

    /// <summary>
    /// True when doubling any region's stake would exceed its own maximum; for example, a stake of
    /// 30 against a maximum of 50.
    /// </summary>
    private bool IsAnyBetReachedMaxLimit()
    {
        foreach (var bet in this.betsPlaced)
        {
            if ((bet.BetInfo.totalBetPlaced * 2) > bet.BetInfo.maxRegionLimit)
                return true;
        }

        return false;
    }
    /// <summary>
    /// Each entry maps regions to signed amounts, positive for added and negative for removed.
    /// UndoBet applies the opposite of an entry and RedoBet applies it again.
    /// </summary>
    Stack<Dictionary<BetRegion, double>> undoList, redoList;
    /// <summary>
    /// Set while an entry is being applied, so that a nested undo or redo call returns at once.
    /// </summary>
    bool bUndoRedo;

    /// <summary>
    /// For example, an entry {A: +25} removes 25 from A, and a clear entry {A: -10, B: -5} puts 10
    /// and 5 back. The entry then moves onto the redo stack.
    /// </summary>
    protected virtual void UndoBet()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", false);
            return;
        }

        if (undoList.Count == 0 || bUndoRedo)
            return;

        bUndoRedo = true;
        var undo = undoList.Pop();
        if (undoList.Count == 0)
            EnableUndoButton(false);

        foreach (var item in undo)
        {
            double betamt = item.Value;
            if (betamt > 0)
                RemoveBet_Private(item.Key, betamt);
            else
                AddBet_Private(item.Key, -betamt);
        }

        AddIntoRedoList(undo);

        bUndoRedo = false;
    }

    /// <summary>
    /// Reapplies the newest undone entry as recorded and pushes it back onto the undo stack without
    /// clearing redo.
    /// </summary>
    protected virtual void RedoBet()
    {
        if (IsRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", false);
            return;
        }

        if (redoList.Count == 0 || bUndoRedo)
            return;

        bUndoRedo = true;
        var redo = redoList.Pop();
        if (redoList.Count == 0)
            EnableRedoButton(false);

        foreach (var item in redo)
        {
            double betamt = item.Value;
            if (betamt > 0)
                AddBet_Private(item.Key, betamt);
            else
                RemoveBet_Private(item.Key, -betamt);
        }

        AddIntoUndoList(redo);

        bUndoRedo = false;
    }
    /// <summary>
    /// A removal of 10 is stored as -10.
    /// </summary>
    private void UpdateUndoList(BetRegion bet, double betamt, bool bAdded)
    {
        if (!bAdded)
            betamt *= -1;

        this.UpdateUndoList(new List<BetRegion>() { bet }, new List<double>() { betamt });
    }

    /// <summary>
    /// Builds one entry from the parallel lists, pushes it and clears redo, because a new action
    /// invalidates undone steps. UndoBet and RedoBet call AddIntoUndoList directly, so they keep
    /// redo history.
    /// </summary>
    private void UpdateUndoList(List<BetRegion> bets, List<double> betamts)
    {
        Dictionary<BetRegion, double> dictUndo = new Dictionary<BetRegion, double>(bets.Count);
        for (int i = 0; i < bets.Count; i++)
            dictUndo.Add(bets[i], betamts[i]);

        AddIntoUndoList(dictUndo);
        ClearRedo();
    }

    /// <summary>
    /// The undo button is switched on only when the stack goes from empty to non-empty.
    /// </summary>
    private void AddIntoUndoList(Dictionary<BetRegion, double> dictUndo)
    {
        if (undoList.Count == 0)
            EnableUndoButton(true);

        undoList.Push(dictUndo);
    }
    private void AddIntoRedoList(Dictionary<BetRegion, double> dictRedo)
    {
        if (redoList.Count == 0)
            EnableRedoButton(true);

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
    /// <summary>
    /// Refused while a refresh is pending, otherwise opens the history panel.
    /// </summary>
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
    /// Opening sets isWindowOpened, which blocks RefreshButtonClicked and EnableButtons, and
    /// disables the leave button until the panel closes.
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
        GameRules.gameObject.SetActive(bShow);
        isWindowOpened = bShow;
    }
    public virtual void HideGameRules()
    {
        ShowGameRules(false);
    }
    /// <summary>
    /// Shows or hides every registered region of every bet type.
    /// </summary>
    protected virtual void EnableBetRegions(bool enabled)
    {
        foreach (var list in dictBetRegions.Values)
            foreach (var item in list)
                item.gameObject.SetActive(enabled);
    }


    /// <summary>
    /// Sends betarr as the hand's bets: "MD" {MDOS}.
    /// </summary>
    protected virtual void SendBetDetails(bool bEmpty = false)
    {
        // When bEmpty is false, each staked region becomes an object with bettype, betpos and its
        // total betamount; when it is true, an empty array is sent. The request goes to the last
        // joined room.
        SFSArray betarr = new SFSArray();
        if (!bEmpty)
        {
            foreach (var bet in this.betsPlaced)
            {
                SFSObject sfsobj = this.CreateSfsObject(bet);
                betarr.AddSFSObject(sfsobj);
            }
        }
        SFSObject send = new SFSObject();
        send.PutSFSArray("MDOS", betarr);
        sfxServer.Send(new ExtensionRequest("MD", send, sfxServer.LastJoinedRoom));
    }

    SFSObject CreateSfsObject(BetRegion bet)
    {
        SFSObject obj = new SFSObject();
        obj.PutInt("bettype", bet.BetInfo.betType);
        obj.PutUtfString("betpos", bet.BetInfo.betPos);
        obj.PutDouble("betamount", bet.BetInfo.totalBetPlaced);

        return obj;
    }

    protected virtual void ShowAlert(string msg, bool permanent = false)
    {
    }

    protected virtual void showAlertBox(string msg, int type)
    {

    }

    protected virtual void HideAlertBox()
    {

    }

    protected virtual void ShowWinningScreen(string msg)
    {
    }
    protected virtual void ShowLoosingScreen(string msg)
    {
    }

    protected virtual void EnableLeaveTableButton(bool enabled)
    {
    }
    protected virtual void EnablePlayButton(bool enabled)
    {
    }

    protected virtual void EnableRebetButton(bool enabled)
    {
    }

    protected virtual void EnableClearButton(bool enabled)
    {
    }

    protected virtual void EnableDoubleButton(bool enabled)
    {
    }
    protected virtual void EnableUndoButton(bool enabled)
    {
    }
    protected virtual void EnableRedoButton(bool enabled)
    {
    }
    protected virtual void EnableRefreshButton(bool enabled)
    {
    }
    protected virtual void EnableGameRulesButton(bool enabled)
    {
    }
    protected virtual void EnableHistoryButton(bool enabled)
    {
    }

    protected virtual void SetTotalBetLabel(double betamt)
    {
    }

    protected virtual void SetHandId(string handid)
    {
    }

    protected virtual void SetWinningAmount(double winamt)
    {
    }

    protected virtual void SetTotalScore(string totalscore)
    {
    }

    protected virtual void SetRefreshSprite(Sprite sprite)
    {
    }

    protected virtual void SetRebetSprite(Sprite sprite)
    {
    }

    protected virtual void SetDoubleSprite(Sprite sprite)
    {
    }

    protected virtual void SetReplaySprite(Sprite sprite)
    {
    }

    protected virtual bool IsRefreshButtonEnabled() { return false; }

    protected virtual bool IsDoubleButtonEnabled() { return false; }

    protected virtual bool IsClearButtonEnabled() { return false; }

    /// <summary>
    /// Replaces the clip on the shared AudioSource, so a new sound cuts off the one playing; the
    /// loop flag is set after Play is called.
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

    public enum BetOrder
    {
        ADD, REMOVE, DOUBLE, CLEAR, UNDO, REDO
    }
}
