/*
 * Runs one player's side of a single-number wheel game: the player picks a chip, places bets on
 * board regions, sends them over the socket, animates the spin and shows the result. Bets live in
 * two parallel lists, `allBets` (SFS objects with type, position, amount and limit) and
 * `allBetsInfo` (the chip transforms), kept at matching indices. `dBalance` is a local running
 * balance that each bet, removal, double or rebet adjusts, until the server's wallet arrives with
 * the spin reply. A spin flows from `SendBetInfo` to `OnGameMoveResponse`, then
 * `StartWheelRotation`, then `CheckIfWheelHasStop` and `SetWinAmount`, then `ShowTweenLabel` and
 * `ResetWinScreen`. It ends in `ActivateMainWindow`, which either starts the next auto-spin or
 * offers a rebet. Flags such as `bIsnewBet`, `bIsRebetNSpinOn`, `bIsWheelRotating` and
 * `isWaitingForResponse` gate which actions are allowed at each stage.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Many members used here, such as `allBets`, `totalBet`, `betAmt`, `maxTotalBetLimit`,
/// `dictBetRegions` and `bonusStrings`, are inherited from `SingleChanceGameManager` rather than
/// declared in this class.
/// </summary>
public class SingleChanceLogic : SingleChanceGameManager
{
    /// <summary>
    /// Static handle assigned in `Awake`; if more than one instance wakes, the last one assigned
    /// wins.
    /// </summary>
    public static SingleChanceLogic Instance;
    /// <summary>
    /// Winning number as the server's text, set in `DestFinalWheelPosition`; `UpdateHistoryBar`
    /// parses it with `int.Parse` and uses it as an index into `numberColors`.
    /// </summary>
    public string SC_Result { get; set; }
    /// <summary>
    /// Copy of `m_winAmt` made in `SetWinAmount`, written into the Won column of the history rows.
    /// </summary>
    public string m_sWon { get; set; }
    /// <summary>
    /// Filled in `ShowTweenLabel` from `bonusAmt + comboBonus` for a bonus win, passed to the win
    /// screen, then reset to 0 in the same call.
    /// </summary>
    public int m_totalBonusAmount { get; set; }

    /// <summary>
    /// Sprite thresholds for `UpdatePlacedChip`: the highest index whose value is at or below the
    /// amount picks the sprite in `chips`, so the two arrays are matched by index.
    /// </summary>
    int[] chipsAmount = { 5, 10, 50, 100, 500 };
    [SerializeField]
    Button spinButton, stopAutoSpinButton, clearButton, rebetButton, doubleButton,RefreshButton;

    public GameObject EffectForDouble,EffectForRebet;
    public ParticleSystem upperPart, lowerPart,upperPartRebet,lowerPartRebet;

    [SerializeField]
    Button autoIncreaseButton, autoDecreaseButton;
    [SerializeField]
    Text txtAutoSpinAmount;
    [SerializeField]
    public Transform alertBox;
    [SerializeField]
    Transform winScreen, bonuWinScreen;
    [SerializeField]
    Text winLabel, previousResultsLabel, balanceLabel, playerIDLabel, HandIdLabel, LblMessage;
    [SerializeField]
    Image highlightBG, imgAlpha;
    [SerializeField]
    AudioClip clickSound, spinSound, trySound, winSound;
    [SerializeField]
    Text LblWinningHand, m_lPlayLabel, m_lWonLabel, m_lNoLabel, LbHandId;
    [SerializeField]
    Text LblWinningHand1, m_lPlayLabel1, m_lWonLabel1, m_lNoLabel1, LbHandId1;

    /// <summary>
    /// Raw `win_amount` text from the spin reply, kept as a string so labels show it unchanged;
    /// `SetWinAmount` parses it with `Double.Parse`.
    /// </summary>
    string m_winAmt = "0";
    /// <comment1>
    /// Keep track of new bet associated with rebet button
    /// </comment1>
    bool bIsnewBet = true;
    private SingleChanceWinScreen m_currentWinScreen;
    private string loadLevelLabel = "SingleChance";
    /// <summary>
    /// `SendBetInfo` refuses to spin when `totalBet` is below this, so at least one smallest chip
    /// must be on the table.
    /// </summary>
    double minBetAmount = 5;

    LinkedList<string> prevResults = new LinkedList<string>();
    /// <summary>
    /// Auto-spin counts chosen with `indexAutoSpin`; only the text of `txtAutoSpinAmount` is read
    /// back in `ActivateMainWindow`, so the label carries the remaining count between spins.
    /// </summary>
    int[] autoSpinOption = { 1, 3, 5, 10, 25, 50, 100, 200 };
    public Text[] payoutLabels;
    /// <summary>
    /// These ten objects are switched on or off together by `RemoveBetChipOnTables`, according to
    /// `isStopRotating`.
    /// </summary>
    public GameObject betpos1, betpos2, betpos3, betpos4, betpos5, betpos6, betpos7, betpos8, betpos9, betpos10;
    public GameObject BlockerForNoMiddleBet, RulesBlocker, FullBlocker;

    public GameObject androidIcon;
    string bonusValue = "";
    private int bonusAmt;
    private int comboBonus;
    /// <summary>
    /// `SetBalanceAmout` splits the balance three ways. `double_dBalance` holds the full value,
    /// `dBalance` its whole part used for all bet arithmetic, and `fractdBalance` the fraction
    /// added back only for display. For example, 123.45 gives 123 and 0.45, shown as "123.45".
    /// </summary>
    double double_dBalance;
    double dBalance;
    double fractdBalance;

    /// <summary>
    /// Tracks the drop-down menu state so `OpenButtonTabsInMenu` toggles; callers set it to false
    /// first to force a close.
    /// </summary>
    bool isMenuClosed = true;
    /// <summary>
    /// The dictionary is created here, before `Start`, so it exists when bet regions register
    /// through `OnBetRegionCreated`. History slots start hidden and are revealed one by one in
    /// `UpdateHistoryBar`.
    /// </summary>
    void Awake()
    {
        Instance = this;
        dictBetRegions = new Dictionary<SingleChanceBetRegion.BetType, List<SingleChanceBetRegion>>();
        for (int i = 0; i < m_prevResults.Length; i++)
        {
            m_prevResults[i].gameObject.SetActive(false);
        }

        BetAcceptFlag = true;
        for (int i = 0; i < EnableButtons.Count; i++)
        {
            EnableButtons[i].isTimer = false;
        }
        RebetScript.isTimer = false;

    }
    [SerializeField]
    private Sprite[] chips;
    SingleChanceResults results;
    [SerializeField]
    private List<GreyEffect> Greyscripts;
    [SerializeField]
    private List<EnableButtons> EnableButtons;
    [SerializeField]
    private SpinButtonTween SpinTweenScripts;
    [SerializeField]
    private RebetSpriteChange RebetScript;
    Tween historyBtnTween, rulesBtnTween, closeBtnTween;

    /// <summary>
    /// Wallet total from the spin reply, held back and applied only in `SetWinAmount` once the
    /// wheel has stopped, so the balance label changes together with the result display.
    /// </summary>
    double arrivedBalance;
    bool individualMaxFlag = false, totalMaxFlag = false;
    bool isStopRotating = false, NowClose = false;


    /// <summary>
    /// `tempDBalance` is applied instead of `arrivedBalance` in `SetWinAmount` while
    /// `isRefreshChips` is set; `refreshAmt` is added to `dBalance` when the refresh is accepted in
    /// `stopBlinkRefresh`.
    /// </summary>
    double tempDBalance = 0, refreshAmt = 0;
    bool isRefreshTaken = false;
    /// <summary>
    /// Filled once in `Start` from objects tagged "Disable"; `SetClickButtons` toggles every
    /// `Button` beneath them while a rules or history window is open.
    /// </summary>
    GameObject[] m_gDisableClick;

    private AudioSource audioSrc;
    /// <summary>
    /// Index into `autoSpinOption`; 0 means a single spin. It is reset by `ActivateRebet` and
    /// `StopAutoSpin`, and when above 0 `SendBetInfo` shows the stop-auto-spin button.
    /// </summary>
    private int indexAutoSpin;
    private bool bFreeSpins;
    private bool bfsWheel;
    private int freeSpinsRemaining;
    private int freeSpinsResult;
    private double freeSpinsWinAmt;
    private bool bBonus;
    private bool clr;
    /// <summary>
    /// While true, `ShowAlert` drops new temporary alerts so the current message stays readable;
    /// `HideAlertBox`, `HideAlertBoxDirectly` and `ResetWinScreen` clear it.
    /// </summary>
    private bool bMsgDirty;
    /// <summary>
    /// Set by `StartAutoSpin` so that `Rebet1` finishes by calling `SendBetInfo`; it is cleared
    /// after that send, or when the rebet fails for lack of balance.
    /// </summary>
    private bool isrebetforauto;
    /// <summary>
    /// Marks that the rebet button is being offered; placing a bet, spinning or rebetting withdraws
    /// the offer by resetting the rebet sprite and disabling the button.
    /// </summary>
    private bool isActiveRebet;


    /// <summary>
    /// The network manager must be looked up before `playerIDLabel` reads its `userID` and
    /// `GetBalance` reads its chips. Window and alert objects start hidden, and `IsReady` is set
    /// last, which enables the keyboard shortcuts in `Update`.
    /// </summary>
    void Start()
    {

        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (System.Exception) { }
        results = GetComponent<SingleChanceResults>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();

        audioSrc = GetComponent<AudioSource>();
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        // `FindGameObjectsWithTag` returns only active objects, so anything tagged "Disable" that
        // is inactive at this point, or created later, is not toggled by `SetClickButtons`.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        RulesWindow.SetActive(false);
        RulesBlocker.SetActive(false);
        FullBlocker.SetActive(false);
        alertBox.gameObject.SetActive(false);
        Menubutton.gameObject.SetActive(false);
        // Green is the resting colour; `blinkButton` alternates it with red, and
        // `stopBlinkRefresh` restores green.
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        try
        {
            isActiveRebet = false;
            rebetButton.interactable = false;
            spinButton.gameObject.SetActive(true);
            stopAutoSpinButton.gameObject.SetActive(false);
            highlightBG.gameObject.SetActive(false);
            txtBonus.gameObject.SetActive(false);
            imageBonus.gameObject.SetActive(false);
            audioSrc.clip = clickSound;
        }
        catch (System.Exception)        { }

        playerIDLabel.text = "Welcome, " + networkManager.userID.ToUpper();
        HandIdLabel.text = "";
        StartCoroutine(GetBalance());
        previousResultsLabel.text = "";
        IsReady = true;
        historybtn.interactable = true;
        rulesbtn.interactable = true;
        Menubutton.gameObject.SetActive(false);
        historybtn.gameObject.SetActive(true);
        rulesbtn.gameObject.SetActive(true);
        androidIcon.gameObject.SetActive(true);
    }
    bool stopResultAnimation = false;
    /// <summary>
    /// Polls the socket every physics step; while it is closed, the non-temporary alert is shown
    /// again each step and is not auto-hidden.
    /// </summary>
    void FixedUpdate()
    {
        CheckNetwork();
    }
    /// <summary>
    /// Keyboard shortcuts are ignored while a window is open or before `Start` has finished. The
    /// else-if chain handles at most one key per frame, in the order clear, double, rebet, spin,
    /// and each is allowed only when its button's GameObject is active.
    /// </summary>
    void Update()
    {
        if (IsWindowOpened || !IsReady)
            return;
        if (Input.GetKeyDown(KeyCode.C))
        {
            if (clearButton.gameObject.activeSelf)
                ClearAllBet();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            if (doubleButton.gameObject.activeSelf)
                DoubleBet();
        }
        else if (Input.GetKeyDown(KeyCode.KeypadPeriod))
        {
            if (rebetButton.gameObject.activeSelf && isAbleToBet)
                Rebet();
        }
        else if (Input.GetKeyDown(KeyCode.Return) ||
                    Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (spinButton.gameObject.activeSelf)
                SendBetInfo();
        }
    }

    /// <summary>
    /// `ShowAlert` is called with `temp` false, which bypasses `bMsgDirty` and starts no hide
    /// timer, so the message stays up until something hides the alert box.
    /// </summary>
    void CheckNetwork()
    {
        if (!SocketHandler.Inst.socketopen)
        {
            ShowAlert("Please Wait Network is not Responding", 1, false);
        }
    }
    /// <summary>
    /// Shows the same persistent alert without checking the socket; used when a spin reply cannot
    /// be read.
    /// </summary>
    void CheckNetwork1()
    {
        ShowAlert("Please Wait Network is not Responding", 1, false);
    }

    /// <summary>
    /// Picks the first matching aspect band. At 1.7 or above, for example 1.78, the panel is moved
    /// and scaled. From 1.6 up to 1.7 (1.65, say) or from 1.5 up to 1.6, only the `sizeDelta`
    /// changes. Below 1.5 nothing changes.
    /// </summary>
    void SetWheelPosition()
    {
        RectTransform rect = wheelPanel.GetComponent<RectTransform>();
        if (m_aspect >= (1.7f))
        {
            wheelPanel.localPosition = new Vector3(306, 0, 0);
            wheelPanel.localScale = new Vector3(83.7f, 85.5f, 0);
        }
        else if (m_aspect >= 1.6)
        {
            rect.sizeDelta = new Vector3(637.348f, 638.348f, 0);
        }
        else if (m_aspect >= 1.5)
        {
            rect.sizeDelta = new Vector3(617.348f, 618.348f, 0);
        }
    }

    /// <summary>
    /// Groups regions by bet type, creating each list the first time that type appears; a region
    /// reported twice is added twice.
    /// </summary>
    public override void OnBetRegionCreated(SingleChanceBetRegion region)
    {
        List<SingleChanceBetRegion> betCategory;
        if (!dictBetRegions.TryGetValue(region.betType, out betCategory))
        {
            // no mapping yet, create one
            betCategory = new List<SingleChanceBetRegion>();
            dictBetRegions.Add(region.betType, betCategory);
        }
        betCategory.Add(region);
    }
    /// <summary>
    /// `flag` stays 0 until the first history row is written and then adds the spacer line between
    /// rows. `count` numbers the rows.
    /// </summary>
    int flag = 0;
    int count = 0;
    /// <summary>
    /// Ticket id of the current hand from the spin reply; `SetWinAmount` resets it to "0", which
    /// later means no hand is pending.
    /// </summary>
    string handId;
    /// <summary>
    /// Appends one row across five parallel Text columns, one line per column, so rows stay aligned
    /// only if every column gets the same number of lines. After the first row each column first
    /// receives a blank spacer line, and every branch below appends exactly one more line to each
    /// column.
    /// </summary>
    public void HistoryContent()
    {
        
        if (flag != 0)
        {
            LbHandId.text = LbHandId.text + "\n";
            LblWinningHand.text = LblWinningHand.text + "\n";
            m_lPlayLabel.text = m_lPlayLabel.text + "\n";
            m_lWonLabel.text = m_lWonLabel.text + "\n";
            m_lNoLabel.text = m_lNoLabel.text + "\n";
        }
        // Rows for a wheel-only result, with `bfsWheel` set outside free spins, leave the number
        // and hand id blank and show "-" as the stake.
        if (bfsWheel == false || bFreeSpins == true)
        {
            count++;
            m_lNoLabel.text = m_lNoLabel.text + "\n" + count.ToString();//keep_No_count
            LbHandId.text = LbHandId.text + "\n" + handId; //keep_LbHandId
            m_lPlayLabel.text = m_lPlayLabel.text + "\n" + totalBet.ToString();
            // During free spins the Won column shows "-" until `freeSpinsRemaining` reaches 0,
            // when the amount is written.
            if (bFreeSpins == false)
            {
                m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            }
            else if (freeSpinsRemaining > 0)
            {
                m_lWonLabel.text = m_lWonLabel.text + "\n-";
            }
            else
            {
                m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            }

        }
        else
        {
            m_lNoLabel.text = m_lNoLabel.text + "\n";
            LbHandId.text = LbHandId.text + "\n";
            m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            m_lPlayLabel.text = m_lPlayLabel.text + "\n-";
        }
        LblWinningHand.text = LblWinningHand.text + "\n" + SC_Result;
        // A bonus index above 0 appends its label, for example a result "7" with index 2 becomes
        // "7 (" + bonusStrings[2] + ")".
        if (m_indexBonusResult > 0)
        {
            LblWinningHand.text = LblWinningHand.text + " (" + bonusStrings[m_indexBonusResult] + ")";
        }

        flag = 1;


    }


    /// <summary>
    /// Same row-building as `HistoryContent`, but writes to the second set of labels. It shares
    /// `count` and `flag`, so a round recorded in both advances the row number by two.
    /// </summary>
    public void HistoryContent1()
    {
        if (flag != 0)
        {
            LbHandId1.text = LbHandId1.text + "\n";
            LblWinningHand1.text = LblWinningHand1.text + "\n";
            m_lPlayLabel1.text = m_lPlayLabel1.text + "\n";
            m_lWonLabel1.text = m_lWonLabel1.text + "\n";
            m_lNoLabel1.text = m_lNoLabel1.text + "\n";
        }
        if (bfsWheel == false || bFreeSpins == true)
        {
            count++;
            m_lNoLabel1.text = m_lNoLabel1.text + "\n" + count.ToString();//keep_No_count
            LbHandId1.text = LbHandId1.text + "\n" + handId; //keep_LbHandId
            m_lPlayLabel1.text = m_lPlayLabel1.text + "\n" + totalBet.ToString();
            if (bFreeSpins == false)
            {
                m_lWonLabel1.text = m_lWonLabel1.text + "\n" + m_sWon;
            }
            else if (freeSpinsRemaining > 0)
            {
                m_lWonLabel1.text = m_lWonLabel1.text + "\n-";
            }
            else
            {
                m_lWonLabel1.text = m_lWonLabel1.text + "\n" + m_sWon;
            }

        }
        else
        {
            m_lNoLabel1.text = m_lNoLabel1.text + "\n";
            LbHandId1.text = LbHandId1.text + "\n";
            m_lWonLabel1.text = m_lWonLabel1.text + "\n" + m_sWon;
            m_lPlayLabel1.text = m_lPlayLabel1.text + "\n-";
        }
        LblWinningHand1.text = LblWinningHand1.text + "\n" + SC_Result;
        if (m_indexBonusResult > 0)
        {
            LblWinningHand1.text = LblWinningHand1.text + " (" + bonusStrings[m_indexBonusResult] + ")";
        }

        flag = 1;


    }

    /// <summary>
    /// `true` shows the history tab as selected and the rules tab as plain; `false` does the
    /// reverse.
    /// </summary>
    public void TabClicked(bool isSelected)
    {
        if (isSelected)
        {
            histImage.sprite = selectedHImage;
            ruleImage.sprite = ruleImg;
        }
        else
        {
            ruleImage.sprite = selectedRImage;
            histImage.sprite = histImg;
        }
    }

    //for casinoapk
    public void ShowHistoryForApk()
    {
        if (isDirty)
            return;

        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }

        isDirty = true;
        if (spinButton.gameObject.activeSelf)
        {
            spinflag = true;
        }
        else
        {
            spinflag = false;
        }
        HistoryWindow1.SetActive(true);
        IsWindowOpened = true;
        NowClose = false;
    }

    /// <summary>
    /// Same guards and `spinflag` capture as `ShowHistoryForApk`, for the second rules window.
    /// </summary>
    public void ShowRulesForApk()
    {
        if (isDirty)
            return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        isDirty = true;
        if (spinButton.gameObject.activeSelf)
        {
            spinflag = true;
        }
        else
        {
            spinflag = false;
        }
        RulesWindow1.gameObject.SetActive(true);
        IsWindowOpened = true;
    }
    //for casinoapk
    public void ShowHistory()
    {
        if (isDirty)
            return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        isDirty = true;
        if (spinButton.gameObject.activeSelf)
        {
            spinflag = true;
        }
        else
        {
            spinflag = false;
        }
        DisplayHistory(true);
        NowClose = false;
        TabClicked(true);
    }
    //for casinoapk
    public void HideHistoryForApk()
    {
        HistoryWindow1.SetActive(false);
        IsWindowOpened = false;
        isDirty = false;
    }

    public void HideRulesForApk()
    {
        RulesWindow1.SetActive(false);
        IsWindowOpened = false;
        isDirty = false;

    }

    public void HideHistory()
    {
        DisplayHistory(false);
        isDirty = false;
    }

    /// <summary>
    /// Showing history hides the rules access through `EnableRulesButton` and disables the tagged
    /// buttons; hiding does the reverse.
    /// </summary>
    void DisplayHistory(bool bShow)
    {
            EnableRulesButton(!bShow);
        SetClickButtons(!bShow);
        IsWindowOpened = bShow;

    }

    /// <summary>
    /// Drops the history canvas back to its parent's sorting; `ShowRules` turns the override on
    /// when rules open over an open history window.
    /// </summary>
    public void onClickOnHistoryButton()
    {
        HistoryWindow.GetComponent<Canvas>().overrideSorting = false;
    }

    /// <summary>
    /// The arrow's sorting order is lowered to 2 while rules are shown and restored to 3 in
    /// `HideRules`. When history is already open, its canvas also gets its own sorting override.
    /// </summary>
    public void ShowRules()
    {
        if (isDirty)
            return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        isDirty = true;
        if (spinButton.gameObject.activeSelf)
        {
            spinflag = true;
        }
        else
        {
            spinflag = false;
        }
        Arrow.GetComponent<SpriteRenderer>().sortingOrder = 2;
        if (HistoryWindow.gameObject.activeSelf)
        {
            DisplayRules(true);
            HistoryWindow.GetComponent<Canvas>().overrideSorting = true;
        }
        else
        {
            DisplayRules(true);
        }
        TabClicked(false);

    }

    /// <summary>
    /// `RotateWheel` also calls this on every spin, which closes rules and clears `isDirty`.
    /// </summary>
    public void HideRules()
    {
        Arrow.GetComponent<SpriteRenderer>().sortingOrder = 3;
        DisplayRules(false);
        isDirty = false;
    }

    void DisplayRules(bool bShow)
    {
        IsWindowOpened = bShow;
        RulesWindow.SetActive(bShow);
       
        SetClickButtons(!bShow);
    }

    /// <summary>
    /// Toggles the `enabled` flag of every `Button` under each tagged object, including nested
    /// children, rather than their `interactable` state.
    /// </summary>
    void SetClickButtons(bool bEnable)
    {
        foreach (GameObject button in m_gDisableClick)
        {
            Button[] button1 = button.GetComponentsInChildren<Button>();
            foreach (var item in button1)
            {
                item.enabled = bEnable;
            }

        }
    }
    /// <summary>
    /// Reads the network manager's chip count once and then yields one frame.
    /// </summary>
    IEnumerator GetBalance()
    {
        SetBalanceAmout(networkManager.DRealChips);
        yield return null;
    }
    /// <summary>
    /// Splits the balance, for example 57.8 into `dBalance` 57 and `fractdBalance` 0.8. The cast
    /// truncates toward zero, so a negative value such as -1.5 gives -1 and -0.5.
    /// </summary>
    void SetBalanceAmout(double _balanceAmt)
    {
        double_dBalance = _balanceAmt;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
    }
    /// <summary>
    /// Opening drops the three buttons to Y -90, -137 and -183, over 0.55 s, 0.75 s and 1 s with a
    /// bounce. Closing pulls them all back to -30. Both paths raise the click blocker through
    /// `Clickedcoroutine`.
    /// </summary>
    void OpenButtonTabsInMenu()
    {
        if (isMenuClosed)
        {
            historyBtnTween = historybtn.transform.DOLocalMoveY(-90, 0.55f).SetEase(Ease.OutBounce);
            rulesBtnTween = rulesbtn.transform.DOLocalMoveY(-137, 0.75f).SetEase(Ease.OutBounce);
            closeBtnTween = closebtn.transform.DOLocalMoveY(-183, 1f).SetEase(Ease.OutBounce);
            isMenuClosed = false;
            Clickedcoroutine();

        }
        else
        {
            historybtn.transform.DOLocalMoveY(-30, 0.30f).SetEase(Ease.InBack);
            rulesbtn.transform.DOLocalMoveY(-30, 0.45f).SetEase(Ease.InBack);
            closebtn.transform.DOLocalMoveY(-30, 0.55f).SetEase(Ease.InBack);
            isMenuClosed = true;
            Clickedcoroutine();
        }
    }
   public void Clickedcoroutine(){
        StartCoroutine("ButtonClickable");
    } 
    /// <summary>
    /// `raycastMenu` blocks input for 0.55 s, covering the first tween but not the full 1 s tween
    /// of the close button.
    /// </summary>
    IEnumerator ButtonClickable()
    {
        float time;
        time = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(time);
        raycastMenu.SetActive(false);
    }
    public void OpenMenu()
    {
        OpenButtonTabsInMenu();
    }

    /// <summary>
    /// After 3 seconds shows a relogin alert and loads the scene at build index 0.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3f);
        ShowAlert("ReLogin Again", 1, true);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Runs every check without returning early, so several failures each call `ShowAlert`. With
    /// temporary alerts only the first is shown, because `bMsgDirty` then drops the rest. Example:
    /// minimum 10, chip 5, nothing on the spot gives 5 &lt; 10, which is rejected with the minimum
    /// message, or with the balance message if the balance is below 10.
    /// </summary>
    bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool isAllow = true;

        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!", 3, true);
            isAllow = false;
        }

        if (betAmt > dBalance)
        {
                ShowAlert("Insufficient Balance To Place Bet", 3, true);
            isAllow = false;

        }

        // check with the prev amount on that bet.
        if ((getBetAmtOnPos(bettype, betpos) + betAmt) < minBet)
        {
            if (dBalance < minBet)
            {
                ShowAlert("Insufficient Balance To Place Bet", 3, true);
            }
            else
            {
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position", 3, true);
            }
            isAllow = false;
        }

        if ((getBetAmtOnPos(bettype, betpos)) >= maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position", 3, true);
            isAllow = false;

        }

        return isAllow;
    }

    /// <summary>
    /// Sums every entry whose position and type both match; `CheckForOverrideBet` merges repeat
    /// bets into one entry, so this is normally that single entry's amount.
    /// </summary>
    double getBetAmtOnPos(int bettype, string betPos)
    {
        double totalBetAmt = 0;
        SFSObject tempBet = new SFSObject();

        for (int i = 0; i < allBets.Size(); i++)
        {
            tempBet = (SFSObject)allBets.GetSFSObject(i);
            if ((tempBet.GetUtfString(betPosition) == betPos) && (tempBet.GetInt(betType) == bettype))
                totalBetAmt = totalBetAmt + tempBet.GetDouble(betAmount);
        }
        return totalBetAmt;
    }

    /// <summary>
    /// Cancels the pending 10 s auto-hide, blanks the text and clears `bMsgDirty`, so the next
    /// temporary alert can show.
    /// </summary>
    public override void HideAlertBoxDirectly()
    {
        StopCoroutine(alertBoxHiding);
        alertBox.gameObject.SetActive(false);
        isAlertBoxActive = false;
        alertBox.GetComponentInChildren<Text>().text = " ";
        bMsgDirty = false;
    }

    /// <summary>
    /// Adds the selected chip (`betAmt`) to a region. Blocked while a result is waiting for rebet.
    /// Otherwise it is validated, merged into an existing bet on the same spot if one exists, or
    /// recorded as a new entry in both parallel lists.
    /// </summary>
    public override void AddSFSBetObject(SingleChanceBetRegion betRegion)
    {
        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Rebet button", 1, true);
            return;
        }

        // before all this, check if the bet is valid or not
        if (checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt) == false)
            return;


        // The first bet after a spin keeps last round's chips. If the balance still covers
        // `prevBetTotal` they are charged again locally; otherwise `checkNclearRebet` clears them
        // without a refund.
        if (!bIsnewBet)
        {
            if (checkNclearRebet())
            {
                totalBet = prevBetTotal;
                dBalance = dBalance - totalBet;
            }
            prevBetTotal = 0;
            bIsnewBet = true;
            bIsRebetNSpinOn = false;
        }

        double requiredBetAmt = betAmt;


        /// already bet on the similar spot and reached max bet limit
        if (requiredBetAmt > betRegion.maxBetLimit)
        {
            requiredBetAmt = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position", 3, true);
            return;
        }

        // new bet, and check for insufficient balance condition
        if (requiredBetAmt > dBalance)
        {
            /// new client requirement. mostly someone left over amt of 3,4 is left due to insufficient balance..
            /// to provide them with an opportunity to place that bet das should be allowed place bet of 3,4..           
            if ((getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos) + dBalance) > betRegion.minBetLimit)
            {
                requiredBetAmt = dBalance;
            }
            else
            {
                ShowAlert("Insufficient balance to play", 3, true);
                return;
            }
        }


        // Placing a bet ends any blinking highlight left from the previous result.
        StopHighLighting();
        // When the spot already holds a bet, `CheckForOverrideBet` either merges the chip into it
        // or rejects it, and in both cases no new entry is created.
        if (CheckForOverrideBet(betRegion.BetPos, betRegion.BetTypeNumber, requiredBetAmt, betRegion.maxBetLimit))
        {           
            return;
        }

        /// new bet, and check for max bet limit..
        if ((totalBet + requiredBetAmt) > maxTotalBetLimit)
        {            
            ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 3, true);
            return;
        }

        totalBet = (totalBet + requiredBetAmt);
        totalBetLabel.text = totalBet.ToString();
        dBalance -= requiredBetAmt;
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();

      
        // `SetParent` keeps the world scale by default, so the local scale is set to 1 again after
        // parenting; the chip sits on the region's child named "BetPos".
        Transform placedChip = Instantiate(chipPlacedPrefab);
        placedChip.localScale = new Vector3(1, 1, 1);
        Transform trans = betRegion.transform.Find("BetPos");
        placedChip.SetParent(trans);
        placedChip.position = trans.position;
        
        placedChip.localScale = new Vector3(1, 1, 1);
        UpdatePlacedChip(placedChip, requiredBetAmt);
        // Added at the same index as the `allBets` entry below. `CheckForOverrideBet`, `RemoveBet`
        // and `DoubleBet` pair the two lists by index.
        allBetsInfo.Add(new betInfo(placedChip, betRegion.maxBetLimit, requiredBetAmt.ToString(), (int)(betRegion.betType), betRegion.BetPos));

        SFSObject tempBet = new SFSObject();
        tempBet.PutInt(betType, betRegion.BetTypeNumber);
        tempBet.PutUtfString(betPosition, betRegion.BetPos);
        tempBet.PutDouble(betAmount, requiredBetAmt);
        tempBet.PutInt(maxbetlimit, betRegion.maxBetLimit);
        allBets.AddSFSObject(tempBet);
        try
        {
            audioSrc.clip = clickSound;
            audioSrc.Play();
        }
        catch (System.Exception) { }

        // Placing a fresh bet withdraws a pending rebet offer.
        if (isActiveRebet)
        {
            RebetScript.isActiveRebet = false;
            RebetScript.ChangeInSprite();
            rebetButton.interactable = false;
        }
        for (int i = 0; i < EnableButtons.Count; i++)
        {
            EnableButtons[i].isActivebutton = true;
            EnableButtons[i].ActiveBetbutton();
        }
    }

    /// <summary>
    /// Checks for the condition if rebet may be calling same position again of emptied pos grid
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double remainingAmt = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double _totalBet = totalBet;
        SFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {

            tempBet = (SFSObject)allBets.GetSFSObject(i);
            double _betAmt = tempBet.GetDouble(betAmount);
            if ((_betPos == tempBet.GetUtfString(betPosition)) &&
                (_betType == tempBet.GetInt(betType)))
            {
                /// reached max bet limit and no more bet is possible on the same pos
                /// 
                /// OR
                /// betting with an amount which satisfies the individual and total bet..  
                /// but one bet like 5/- reaches individual max bet limit but agrigareted value still not reached table max bet limit.. 
                /// so user can bet his one chip there..
                /// 
                if ((_betAmt == _maxBet) || bIsTableMaxBetLimit)
                {
                    ShowAlert("Max Bet Limit Reached!", 3, true);
                    return true;
                }

                /// new defination-- every bet is allowed minInternalBet..
                /// 
                /// only allow the insert if
                /// 1. doesnt reach total max limit
                /// 2. doesnt reach individual max limit
                /// if bet amt > range -- calculate which limit is been hit -- assgin bet amt and update the label and the chip

                double _amtToAdd = amt;
                amt += _betAmt;
                if (_amtToAdd + _totalBet > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", 3, true);
                    return true;
                }
                if (amt > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3, true);
                    return true;
                }

                if (amt > _maxBet)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3, true);
                    return true;
                }

                // Running table total after this chip; the earlier check has already refused any
                // chip that would take it past `maxTotalBetLimit`.
                _totalBet = _totalBet + _amtToAdd;
                if (_totalBet > maxTotalBetLimit)
                {
                    /// get only the remaining amt for the individual
                    if (!individualMaxFlag)
                    {
                        remainingAmt = _maxBet - totalBet;
                        amt = remainingAmt + _betAmt;
                    }
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = _totalBet;
                }

                if (individualMaxFlag == true)
                {
                    dBalance = dBalance - _amtToAdd;
                }
                else if (totalMaxFlag)
                {
                    dBalance = dBalance - remainingAmt;
                }
                else
                {
                    dBalance = dBalance - _amtToAdd;
                }
                // deduct the balance from the local..
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
                totalBetLabel.text = totalBet.ToString();
                // Index `i` of `allBets` matches index `i` of `allBetsInfo`, so the same chip
                // transform shows the merged amount.
                UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);


                // The existing entry is updated in place, so each spot keeps a single entry in
                // `allBets`.
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                try
                {
                    audioSrc.clip = clickSound;
                    audioSrc.Play();
                }
                catch (System.Exception) { }

                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// Sets the chip's text and picks its sprite by threshold. For example 75 uses `chips[2]` (the
    /// 50 chip), 1000 uses `chips[4]`, and any amount under 5 falls back to `chips[0]`.
    /// </summary>
    void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<Text>().text = amt.ToString();
        Image chipColor = bet.GetComponentInChildren<Image>();
        int id = 0;
        for (int i = 0; i < chipsAmount.Length; i++)
        {
            if (amt >= chipsAmount[i])
                id = i;
        }
        chipColor.sprite = chips[id];
    }

    /// <summary>
    /// Messages carry the event name in "en" and the payload in "data"; the quotes around the
    /// serialized name are trimmed before matching.
    /// </summary>
    internal void OnGameMoveResponse(JSONObject data)
    {
        string eventname = data.GetField("en").ToString().Trim('"');
        JSONObject datafield = data.GetField("data");
        Debug.Log(eventname + "      =>>  " + datafield.ToString());

        switch (eventname)
        {
            // The spin reply answers this table's SINGLE_CHANCE_TWO_PLACE_BET (THREE is the timer table's).
            case "SINGLE_CHANCE_TWO_START_SPIN":

                // When the parsed "err" flag is true the payload is handled as a spin result; when
                // it is false the server's "msg" is shown as an error and nothing starts.
                bool err = bool.Parse(datafield.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                if (err)
                {
                    handId = datafield.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    // The wheel starts turning before its stop number is known;
                    // `DestFinalWheelPosition` then sets `NumberToStop` on the turning wheel.
                    isWaitingForResponse = false;
                    StartWheelRotation();
                    try
                    {
                        // A missing field makes `GetField` return null and the chained `ToString`
                        // throw; the catch shows the network alert.
                        string winCard = datafield.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                        if (winCard != null)
                        {
                            DestFinalWheelPosition(winCard);
                        }

                        // if result is a bonus //
                        // The bonus index comes with the result (reward), as at the timer table; it was fixed at "0".
                        string resultBonus = datafield.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                        string bonusamnt = "0";
                        string bonuscomboamnt = "0";

                        // `TryParse` stores 0 when the reward text is not a number, which the rest
                        // of the class treats as no bonus. `bonusAmt` and `comboBonus` come out as
                        // 0 here.
                        int.TryParse(resultBonus, out m_indexBonusResult);
                        int.TryParse(bonusamnt, out bonusAmt);
                        int.TryParse(bonuscomboamnt, out comboBonus);

                        
                    }
                    catch (System.Exception)
                    {
                        CheckNetwork1();
                    }
                    m_winAmt = datafield.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);

                    try
                    {
                        // If the wallet cannot be read, `dBalance` is set to -1 and
                        // `arrivedBalance` keeps its earlier value.
                        arrivedBalance = double.Parse(datafield.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    }
                    catch (System.Exception)
                    {
                        dBalance = -1;
                    }
                    clr = false;
                }
                else
                {
                    ShowAlert("ERROR - Server response: " + datafield.GetField("msg"), 1);
                }

                break;

            case "SINGLE_CHANCE_TWO_GAME_INFO":
                
                // Only stores the wallet on the network manager; the balance label here changes
                // only through `SetBalanceAmout`.
                NetworkManager.Instance.dRealChips = double.Parse(datafield.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                break;
            case "SINGLE_CHANCE_TWO_CLOSE_GAME":

                loadLobby();
                break;
        }
    }
    /// <summary>
    /// Loads the lobby scene and destroys this component only, not its GameObject.
    /// </summary>
    void loadLobby()
    {

        SceneManager.LoadScene("MainMenu");

        Destroy(this);

    }
    /// <summary>
    /// Each label shows ten times its payout with two decimals, for example 3.5 gives "35.00". A
    /// payout index past the label array throws inside the try and is only logged.
    /// </summary>
    void UpdatePayoutWithLabels(List<double> payouts)
    {
        for (int i_ = 0; i_ < payouts.Count; i_++)
        {
            try
            {
                    payoutLabels[i_].text = (10 * payouts[i_]).ToString("F2");
            }
            catch (System.Exception wtf)
            {
                Debug.Log("exception coming " + wtf.Message);
            }
        }
    }

    /// <summary>
    /// Builds the place-bet message: "card_details" maps each bet position to its amount as a
    /// float, and "device_type" is 2. The message is sent only when "card_details" does not
    /// serialize as "null".
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        SFSObject obj = new SFSObject();
        JSONObject jsonObj = new JSONObject();
        JSONObject jsonObj1 = new JSONObject();
        JSONObject jsonObj2 = new JSONObject();

        Debug.Log(allBets.Size().ToString());

        for (int i = 0; i < allBets.Size(); i++)
        {
            obj = (SFSObject)allBets.GetSFSObject(i);
            double bet = obj.GetDouble(betAmount);
          
                jsonObj2.AddField(obj.GetUtfString(betPosition), (float)bet);
        }
        if (jsonObj2.ToString() != "null")
        {
            jsonObj.AddField("en", "SINGLE_CHANCE_TWO_PLACE_BET");
            jsonObj.AddField("_id", GS.Inst._userData.Id);
            jsonObj1.AddField("card_details", jsonObj2);
            jsonObj1.AddField("device_type", 2);
            jsonObj.AddField("data", jsonObj1);
            jsonObj.AddField("AC", true);
            Debug.Log(jsonObj.ToString());
            SocketHandler.Inst.SendData(jsonObj);

        }

    }


    /// <summary>
    /// `int.Parse` throws on non-numeric text; the caller's try block catches it. The number is
    /// also stored for highlighting.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos)
    {
        baseWheel.NumberToStop = int.Parse(r1Pos);
        SC_Result = r1Pos;
        int highlightResult = int.Parse(SC_Result);
        SetHighLightResultValue(highlightResult);
    }

    /// <summary>
    /// Fills history slots left to right until all are used. After that each result shifts every
    /// slot one place left, dropping the oldest, and writes the newest into the last slot. With 5
    /// slots, the sixth result pushes out the first. `numberColors` needs an entry for every
    /// possible result number.
    /// </summary>
    void UpdateHistoryBar()
    {
        int r1Index = int.Parse(SC_Result);
        if (m_prevResultCount < m_prevResults.Length)
        {
            SCHistoryResult history = m_prevResults[m_prevResultCount];
            history.gameObject.SetActive(true);
            history.SetResult(SC_Result, bonusStrings[m_indexBonusResult], numberColors[r1Index]);

            m_prevResultCount++;
        }
        else
        {
            for (int i = 0; i < m_prevResults.Length - 1; i++)
            {
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }
            // set result to last history
            m_prevResults[m_prevResults.Length - 1].SetResult(SC_Result, bonusStrings[m_indexBonusResult], numberColors[r1Index]);
        }
    }

    /// <summary>
    /// Guards run in order: pending refresh, not ready, pending rebet, total below minimum. Then a
    /// spin requires a stopped wheel, a chosen chip and at least one placed bet.
    /// </summary>
    public void SendBetInfo()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        if (!IsReady)
            return;
        if (IsRebet)
        {
            ShowAlert("Please click on Repeat button", 1, true);
            return;
        }
        if (totalBet < minBetAmount)
        {
            ShowAlert("Minimum bet amount is: " + minBetAmount, 1, true);
            return;
        }

        // With a result still on screen, spinning the same bets again charges them locally once
        // more. It is refused if the balance cannot cover `totalBet`.
        if (bIsRebetNSpinOn)
        {
            if ((dBalance - totalBet) >= 0)
            {
                dBalance = dBalance - totalBet;
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
            }
            else
            {
                Debug.Log("Not Enought Balance");
                ShowAlert("Not Enough Balance!", 1, true);
                return;
            }

        }
        if (!bIsWheelRotating && betAmt != 0 && allBetsInfo.Count != 0)
        {
            if ((dBalance + totalBet) < minBetAmount)
                return;


            results.ClearBet();

            lastWin.text = "";
            HandIdLabel.text = "";

            // Both flags are set before sending, so further spins, doubles and odd/even bets are
            // refused until the reply arrives.
            bIsWheelRotating = true;
            isWaitingForResponse = true;
            SendBetDetails();
            for (int i = 0; i < EnableButtons.Count; i++)
            {
                EnableButtons[i].isActivebutton = false;
                EnableButtons[i].ActiveBetbutton();
            }
            if (isActiveRebet)
            {
                RebetScript.isActiveRebet = false;
                RebetScript.ChangeInSprite();
                rebetButton.interactable = false;
            }
           
            // Forcing `isMenuClosed` to false makes the next call close the menu; the menu button
            // stays greyed and disabled until `CheckIfWheelHasStop`.
            isMenuClosed = false;
            OpenButtonTabsInMenu();
            Menubutton.transform.GetChild(3).GetComponent<Image>().color = Color.grey;
            Menubutton.interactable = false;
            if (indexAutoSpin > 0)
            {
                stopAutoSpinButton.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Records `prevBetTotal` and marks the bets as no longer new, so a later clear does not refund
    /// a stake the server already took.
    /// </summary>
    public override void StartWheelRotation()
    {
        HideAlertBox();
        RotateWheel();
        prevBetTotal = totalBet;
        bIsnewBet = false;
    }

    /// <summary>
    /// Starts the bonus ticker and the wheel, closes rules, greys out the controls, and keeps
    /// `RulesBlocker` up until `CheckIfWheelHasStop` lowers it.
    /// </summary>
    void RotateWheel()
    {
        bIsWheelRotating = true;
       
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
        NowClose = true;
        HideRules();
        for (int i = 0; i < Greyscripts.Count; i++)
        {
            Greyscripts[i].isActiveSprite = true;
            Greyscripts[i].ChangeInSprite();
        }
        for (int i = 0; i < EnableButtons.Count; i++)
        {
            EnableButtons[i].isActivebutton = false;
            EnableButtons[i].ActiveBetbutton();
            SpinTweenScripts.isSpinTween = false;

        }


        RulesBlocker.SetActive(true);
    }
    /// <summary>
    /// Index into `bonusStrings` from the spin reply; 0 means no bonus everywhere it is tested.
    /// </summary>
    int m_indexBonusResult = 0;
    [SerializeField]
    Text txtBonus;
    [SerializeField]
    Image imageBonus;
    bool updateBonus;
    /// <summary>
    /// Cycles the bonus labels every 0.08 s, wrapping by modulo; with 4 labels it shows 0, 1, 2, 3,
    /// 0 and so on. After `StopUpdatingBonus` it settles on the real bonus label.
    /// </summary>
    IEnumerator StartBonusUpdating()
    {
        updateBonus = true;
        var delay = new WaitForSeconds(0.08f);
        txtBonus.gameObject.SetActive(true);
        int indexBonus = 0;
        while (updateBonus)
        {
          txtBonus.text = bonusStrings[indexBonus++ % bonusStrings.Length];
            yield return delay;
        }
        txtBonus.text = bonusStrings[m_indexBonusResult];
    }
    /// <summary>
    /// The ticker notices this on its next 0.08 s tick and then shows the real bonus.
    /// </summary>
    public override void StopUpdatingBonus()
    {
        updateBonus = false;
    }
   
    [SerializeField]
    Transform LightAnimation,BonusLightAnimation;
    [SerializeField]
    SingleChanceBetRegion[] betRegions;
    [SerializeField]
    SCHistoryResult[] m_prevResults;
    [SerializeField]
    protected float Tweentime;
    /// <summary>
    /// Number of history slots filled so far; once it equals the slot count, `UpdateHistoryBar`
    /// shifts instead of filling.
    /// </summary>
    int m_prevResultCount = 0;
    [SerializeField]
    Color[] numberColors;


    // when the phsyics object stop moving, note it down
    protected int numWheelStopMoving = 0;

    /// <summary>
    /// `_chip` is a 1-based index into `betChips`, and `lastBetChip` 0 means no chip has been
    /// selected. The previous chip button is restored before the new one is punched and disabled,
    /// so the selected chip cannot be clicked again. For example, `AddChip50` selects
    /// `betChips[2]`.
    /// </summary>
    void AddChip(int _amt, int _chip)
    {
        betAmt = _amt;
        if (lastBetChip != 0)
            Beforetween();

        lastBetChip = _chip;
        Aftertween();
    }
    public void Beforetween()
    {
        betChips[lastBetChip - 1].interactable = true;
        betChips[lastBetChip - 1].transform.localScale = new Vector2(1, 1);

    }
    public void Aftertween()
    {    
        betChips[lastBetChip - 1].transform.DOPunchScale(new Vector2(-0.1f, -0.1f), Tweentime, 10, 1);       
        betChips[lastBetChip - 1].interactable = false;       
    }

    public void AddChip5()
    {
        AddChip(5, 1);
    }

    public void AddChip10()
    {
        AddChip(10, 2);
    }
    public void AddChip50()
    {
        AddChip(50, 3);
    }

    public void AddChip100()
    {
        AddChip(100, 4);
    }

    public void AddChip500()
    {
        AddChip(500, 5);
    }

    /// <summary>
    /// Iterating a `Transform` visits its direct children, so this hides the chip's child objects
    /// while the chip roots stay active; `ResetAllBetInfo` shows them again.
    /// </summary>
    private void ClearAllBetInfoForRebet()
    {
        foreach (var item in allBetsInfo)
        {
            foreach (var item1 in item.chipsPlaced)
            {
                ((Transform)item1).gameObject.SetActive(false);
            }
        }
    }

    void ResetAllBetInfo()
    {
        foreach (var item in allBetsInfo)
        {
            foreach (var item1 in item.chipsPlaced)
            {
                ((Transform)item1).gameObject.SetActive(true);
            }
        }
    }


    /// <summary>
    /// Empties `allBets` from the end and destroys every chip. The stake is refunded to `dBalance`
    /// only for bets not yet sent to a spin. `prevBetTotal` keeps the cleared total before
    /// `totalBet` is zeroed.
    /// </summary>
    protected override void ClearAllBetOnTable(bool isInsufficientBalance = false)
    {
        int counter = allBets.Size();
        for (int i = allBets.Size() - 1; allBets.Size() != 0; )
        {
            allBets.RemoveElementAt(i);
            i = allBets.Size() - 1;
        }

        foreach (var item in allBetsInfo)
        {
            Destroy(item.chipsPlaced.gameObject);
        }
        allBetsInfo.Clear();
        // give back the chips to chipsPlaced -- give bet amount `back to user..   
        if (bIsnewBet)
        {
            // requires to give chips back only for new bet..
            dBalance += totalBet;
            // update the balance locally..
            balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
        }
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        lastWin.text = "";
        results.ClearBet();
        bIsRebetNSpinOn = false;
        bIsnewBet = true;
      
    }

    /// <summary>
    /// A history row is added only when a real hand id is pending. `m_winAmt` must parse as a
    /// number. The balance then comes from the server wallet, or from `tempDBalance` while a
    /// refresh is pending. Afterwards the hand id returns to "0" and the table waits for a rebet.
    /// </summary>
    public void SetWinAmount()
    {
        lastWin.text = m_winAmt;
        m_sWon = m_winAmt;

        if (!handId.Equals("0"))
        {
            HandIdLabel.text = handId;
            HistoryContent();
        }
        else
        {
            HandIdLabel.text = "-----";
        }
        double winAmount = System.Double.Parse(m_winAmt);

        if (winAmount > 0)
        {
            GetComponent<AudioSource>().clip = winSound;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound;
            GetComponent<AudioSource>().Play();
        }
        ShowTweenLabel(System.Double.Parse(m_winAmt));
        if (!isRefreshChips)
        {
            SetBalanceAmout(arrivedBalance);
        }
        else
        {
            //for refreshchips, the server respons the DAS balance excluding the refresh chips amount.. hence adding it locally..             
            SetBalanceAmout(tempDBalance);
            tempDBalance = 0;
            isRefreshChips = false;
        }
        if (IsReady)
        {
            handId = "0";
            bIsRebetNSpinOn = true;
        }
    }

    /// <summary>
    /// The auto-spin label holds the spins left. Example: "5" starts `StartAutoSpin(4)` if the
    /// balance covers `totalBet`; otherwise everything is cleared and the label is reset to 1. A
    /// value of 1 or less ends the run and offers a rebet instead.
    /// </summary>
    void ActivateMainWindow()
    {
        int amt = int.Parse(txtAutoSpinAmount.text);

        if (amt > 1)
        {
            bIsRebetNSpinOn = false;
            highlightBG.gameObject.SetActive(false);
            txtBonus.gameObject.SetActive(false);
            stopResultAnimation = true;
            stopAutoSpinButton.gameObject.SetActive(true);
            if (((dBalance - totalBet) >= 0))
                StartCoroutine(StartAutoSpin(amt = amt - 1));
            else
            {
                ShowAlert("Not Enough Balance To Repeat!", 1, true);
                ClearAllBet();
                stopAutoSpinButton.gameObject.SetActive(false);
                for (int i = 0; i < EnableButtons.Count; i++)
                {
                    EnableButtons[i].isActivebutton = false;
                    EnableButtons[i].ActiveBetbutton();
                    spinButton.gameObject.SetActive(true);
                }
                // Sprites are restored only when the balance is above 4, which for whole-unit
                // balances means at least one 5 chip can be placed.
                if (dBalance > 4)
                {
                    for (int i = 0; i < Greyscripts.Count; i++)
                    {
                        Greyscripts[i].isActiveSprite = false;
                        Greyscripts[i].ChangeInSprite();
                    }
                }
                txtAutoSpinAmount.text = 1.ToString();
            }

        }
        else
        {
            stopAutoSpinButton.gameObject.SetActive(false);
            for (int i = 0; i < EnableButtons.Count; i++)
            {
                EnableButtons[i].isActivebutton = false;
                EnableButtons[i].ActiveBetbutton();
            }
            ActivateRebet();
        }
    }
    /// <summary>
    /// Hides the chip contents but keeps the bets, offers the rebet button, disables doubling,
    /// resets the auto-spin index and sets `bIsRebetNSpinOn`, which blocks new bets until a rebet.
    /// </summary>
    void ActivateRebet()
    {
        middleBetBlocker();
        isActiveRebet = true;
        ClearAllBetInfoForRebet();
        isAbleToBet = true;
        rebetButton.gameObject.SetActive(true);
        ShowAlert("Please Click on Repeat Button", 1, true);
        RebetScript.isActiveRebet = true;
        RebetScript.ChangeInSprite();
        rebetButton.interactable = true;
        doubleButton.interactable = false;
        indexAutoSpin = 0;
        bIsRebetNSpinOn = true;
    }

    #region Animation_to_hightlight_both_the_region
    void RemoveBetChipOnTables()
    {
       if (isStopRotating == false)
        {
            betpos1.SetActive(true);
            betpos2.SetActive(true);
            betpos3.SetActive(true);
            betpos4.SetActive(true);
            betpos5.SetActive(true);
            betpos6.SetActive(true);
            betpos7.SetActive(true);
            betpos8.SetActive(true);
            betpos9.SetActive(true);
            betpos10.SetActive(true);
        }
        else
        {
            betpos1.SetActive(false);
            betpos2.SetActive(false);
            betpos3.SetActive(false);
            betpos4.SetActive(false);
            betpos5.SetActive(false);
            betpos6.SetActive(false);
            betpos7.SetActive(false);
            betpos8.SetActive(false);
            betpos9.SetActive(false);
            betpos10.SetActive(false );
        }
    }
    /// <summary>
    /// The win is applied before `UpdateHistoryBar`, and the menu and rules access come back only
    /// once the wheel has stopped.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {        
        GetComponent<AudioSource>().loop = false;
        bIsWheelRotating = false;
        isStopRotating = true;
        if (!handId.Equals("0"))
        {
            HandIdLabel.text = handId;
        }
       

        if (!bFreeSpins && !bBonus)
        {
            SetWinAmount();
        }
        txtBonus.gameObject.SetActive(false);
        UpdateHistoryBar();
        
        
        EnableWoRWheel(false);
        RulesBlocker.SetActive(false);
        isMenuClosed = true;
        Menubutton.interactable = true;
        Menubutton.transform.GetChild(3).GetComponent<Image>().color = Color.white;
    }
    bool keepHighlighting = false;

    /// <summary>
    /// Alternates the region between yellow and green every 0.5 s until `StopHighLighting` clears
    /// the flag; `result` must be a valid index into `betRegions`.
    /// </summary>
    IEnumerator blinkResult(int result = -1)
    {
        float timer = 0;
        timer += Time.deltaTime;
        keepHighlighting = true;
        while (keepHighlighting)
        {   
            betRegions[result].gameObject.GetComponent<Image>().color = new Color(1, 1, 0, 1);
            yield return new WaitForSeconds(.5f);
            betRegions[result].gameObject.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(.5f);
            timer -= Time.deltaTime;
        }       
        betRegions[result].gameObject.GetComponent<Image>().color = new Color(255, 255, 255, 255);
    }
    int resutToHighlight;
    /// <summary>
    /// Only stores the number; it does not start the blinking.
    /// </summary>
    void SetHighLightResultValue(int highResult)
    {
        resutToHighlight = highResult;
    }
    void ShowHighlightOnResult(int highResult)
    {
        StartCoroutine(blinkResult(highResult));
    }
    void StopHighLighting()
    {
        keepHighlighting = false;
    }
    #endregion    
    float m_aspect;
    bool isDirty = false, spinflag = false;
    /// <summary>
    /// The blocker is shown exactly while betting is not allowed.
    /// </summary>
    public void middleBetBlocker()
    {

        if (isAbleToBet == false)
            BlockerForNoMiddleBet.SetActive(true);
        else
            BlockerForNoMiddleBet.SetActive(false);
    }
    bool isWaitingForResponse = false;
    /// <summary>
    /// Waits 0.8 s, then `Rebet1` restakes and sends the same bets. Each result returns through
    /// `ActivateMainWindow` with the count lowered. Example with 3: the manual spin is followed by
    /// `StartAutoSpin(2)` and `StartAutoSpin(1)`, and the next result offers a rebet, giving 3
    /// spins in total.
    /// </summary>
    IEnumerator StartAutoSpin(int autoSpinCount)
    {
        isAbleToBet = false;
        middleBetBlocker();
        Debug.LogError("StartAutoSpin: " + autoSpinCount);
        yield return new WaitForSeconds(0.8f);
        isrebetforauto = true;
        Rebet1();
        txtAutoSpinAmount.text = autoSpinCount.ToString();
        if (autoSpinCount == 1)
        {
            isAbleToBet = true;
            middleBetBlocker();
            stopAutoSpinButton.gameObject.SetActive(false);
            spinButton.gameObject.SetActive(true);
            isrebetforauto = false;
        }
    }
    /// <summary>
    /// Sets the clear button's active state to `bEnabled`.
    /// </summary>
    void EnableClearButton(bool bEnabled)
    {
        if (clearButton.gameObject.activeInHierarchy && bEnabled)
            clearButton.gameObject.SetActive(bEnabled);
        else
            clearButton.gameObject.SetActive(bEnabled);
    }

    void EnableDoubleButton(bool bEnabled)
    {
        if (doubleButton.gameObject.activeInHierarchy && bEnabled)
            doubleButton.gameObject.SetActive(bEnabled);
        else
            doubleButton.gameObject.SetActive(bEnabled);

    }    

    /// <summary>
    /// The decrease button is interactable only when a count above the first option is selected;
    /// passing false changes nothing.
    /// </summary>
    void EnableAutoSpinButton(bool enable)
    {
        if (enable)
            autoDecreaseButton.interactable = indexAutoSpin > 0;
    }

    void EnableHistoryButton(bool bEnabled)
    {
    }

    /// <summary>
    /// The blockers are toggled only when the rules button is active; passing false raises them.
    /// </summary>
    void EnableRulesButton(bool bEnabled)
    {
        if (Rulesbutton.gameObject.activeSelf)
        {
            RulesBlocker.SetActive(!bEnabled);
            FullBlocker.SetActive(!bEnabled);
        }
    }

    void EnableWoRWheel(bool bEnabled)
    {
    }

    /// <summary>
    /// Returns true when the balance can re-pay last round's total. Otherwise it clears the table,
    /// with no refund because the bets were already charged, and returns false.
    /// </summary>
    bool checkNclearRebet()
    {
        bool isAllow = false;
        //-If the prevTotal exceeds the new balance value - clear the placed chips. and then follow the conditions for next bet..
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable(true);
        }
        else
            isAllow = true;
        return isAllow;
    }

    /// <summary>
    /// A temporary alert is dropped while another message is showing, while `temp` false always
    /// overrides. An auto-hide starts for temporary alerts and for type 3, and its handle is kept
    /// so `HideAlertBoxDirectly` can cancel it.
    /// </summary>
    public override void ShowAlert(string msg, int type = 1, bool temp = true)
    {
        if (!bMsgDirty || !temp)
        {
            bMsgDirty = true;
            alertBox.gameObject.SetActive(true);
            isAlertBoxActive = true;
            alertType = type;
            alertBox.GetComponentInChildren<Text>().text = msg;
            if (temp || type == 3)
            {        
                alertBoxHiding = StartCoroutine("HideAlert");
            }
        }
    }

    // time to hide the alert box
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(10f);
        HideAlertBox();
    }

    /// <summary>
    /// Clears `isAlertBoxActive` and `bMsgDirty` only if the box is actually showing.
    /// </summary>
    void HideAlertBox()
    {
        if (alertBox.gameObject.activeSelf)
        {
            alertBox.gameObject.SetActive(false);
            isAlertBoxActive = false;
            bMsgDirty = false;
        }
    }
    /// <summary>
    /// Shows End Result GameObject
    /// </summary>
    public void ShowTweenLabel(double winAmt)
    {
        highlightBG.gameObject.SetActive(true);
        StartCoroutine(PlayResultAnimation());
        if (winAmt > 0)
        {
            winLabel.text = m_winAmt;
            if (m_indexBonusResult > 0)
            {
                m_currentWinScreen = bonuWinScreen.GetComponent<SingleChanceWinScreen>();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = 0;
                comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.GetComponent<SingleChanceWinScreen>();
            }
            m_currentWinScreen.SetWinAmount(m_winAmt, bonusStrings[m_indexBonusResult], m_totalBonusAmount);
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", true);
        }
        m_totalBonusAmount = 0;
        StartCoroutine(ResetWinScreen());
    }

    /// <summary>
    /// The win screen animation stops after 2 s, and 0.2 s later play resumes through
    /// `ActivateMainWindow`.
    /// </summary>
    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(2f);
        if (m_currentWinScreen)
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", false);
        yield return new WaitForSeconds(0.2f);
        if (IsReady)
            ActivateMainWindow();
        bMsgDirty = false;
    }

   
    /// <summary>
    /// Cycles green, red and yellow every 0.4 s over the light children until `stopResultAnimation`
    /// is set by a rebet or by the next auto-spin.
    /// </summary>
    IEnumerator PlayResultAnimation()
    {
        Color[] animationColors = { Color.green, Color.red, Color.yellow };
        stopResultAnimation = false;
        LightAnimation.gameObject.SetActive(true);
        if (m_indexBonusResult > 0)
        {
            BonusLightAnimation.gameObject.SetActive(true);
        }
        int count = 0;
        WaitForSeconds delay = new WaitForSeconds(0.4f);
        while (!stopResultAnimation)
        {
            var col = animationColors[count++ % animationColors.Length];
            foreach (Transform item in LightAnimation)
            {
                item.GetComponent<Image>().color = col;
            }
            yield return delay;
        }
        /// hide the animation
        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// Removes the first entry matching type and position, along with its chip. Normally it is
    /// refunded. After a spin with the result still showing, the remaining bets are charged again
    /// instead. Example: three 10 bets, remove one: `totalBet` goes to 20, `dBalance` drops by 20,
    /// and the table counts as a new bet.
    /// </summary>
    public override void RemoveBet(int _betType, string _betPos)
    {

        int delIndex = 0;
        bool isReached = false;

        SFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempBet = (SFSObject)allBets.GetSFSObject(i);
            double _betAmt;
            if ((tempBet.GetInt(betType) == _betType) && (tempBet.GetUtfString(betPosition) == _betPos))
            {
                if (!bIsRebetNSpinOn)
                {
                    _betAmt = tempBet.GetDouble(betAmount);
                    totalBet -= _betAmt;
                    totalBetLabel.text = totalBet.ToString();
                    dBalance += _betAmt;
                }
                else
                {
                    _betAmt = tempBet.GetDouble(betAmount);
                    // this prevBetTotal gets added to the local total bet value when a new bet is placed
                    totalBet = totalBet - _betAmt;
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance = dBalance - totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    totalBetLabel.text = totalBet.ToString();
                    prevBetTotal = totalBet;
                }
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                delIndex = i;
                isReached = true;

                // When the removed entry was the first one and the table total is now zero, the
                // bet buttons are switched off.
                if (delIndex < 1 && totalBet == 0) /// cannot look into 0th index... for length can be 0
                {
                    for (int j = 0; j < EnableButtons.Count; j++)
                    {
                        EnableButtons[j].isActivebutton = false;
                        EnableButtons[j].ActiveBetbutton();
                    }
                }
                break;
            }
        }
        // The same index is removed from both lists to keep them paired.
        if (isReached)
        {
            allBets.RemoveElementAt(delIndex);        // active
            allBetsInfo.RemoveAt(delIndex);
            if (bIsTableMaxBetLimit)
                bIsTableMaxBetLimit = false;
        }
    }

    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Repeat button", 1, true);
            return;
        }

        // Clears unless the wheel is rotating and a reply is also awaited; either flag alone does
        // not block it.
        if (!bIsWheelRotating || !isWaitingForResponse)
        {
            results.ClearBet();
            ClearAllBetOnTable();
            for (int i = 0; i < EnableButtons.Count; i++)
            {
                EnableButtons[i].isActivebutton = false;
                EnableButtons[i].ActiveBetbutton();
                SpinTweenScripts.isSpinTween = false;
            }
        }

        isMenuClosed = false;
        OpenButtonTabsInMenu();
    }
    /// <summary>
    /// Clears the table after a zero-second wait, which resumes on a later frame.
    /// </summary>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Rebet path used by auto-spin. If the wheel is stopped and the balance covers `totalBet`, it
    /// charges it once, shows the kept chips again and marks them new; otherwise it clears the
    /// table. The "00.00" format pads to two whole digits, so 5.5 shows as "05.50".
    /// </summary>
    public void Rebet1()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        lastWin.text = "";
        isAbleToBet = true;
        middleBetBlocker();
        FullBlocker.SetActive(false);
       
        isStopRotating = false;
        if (isActiveRebet)
        {
            RebetScript.isActiveRebet = false;
            RebetScript.ChangeInSprite();
            rebetButton.interactable = false;
        }
        
        for (int i = 0; i < Greyscripts.Count; i++)
        {
            Greyscripts[i].isActiveSprite = false;
            Greyscripts[i].ChangeInSprite();
        }
        for (int i = 0; i < EnableButtons.Count; i++)
        {
            EnableButtons[i].isActivebutton = true;
            EnableButtons[i].ActiveBetbutton();
            if (dBalance < totalBet)
            {
                SpinTweenScripts.isSpinTween = false;
            }
            else
            {
                SpinTweenScripts.isSpinTween = true;
            }
        }


        bIsRebetNSpinOn = false;
        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
        if (!bIsWheelRotating)
        {
            // deduct the balance..
            if ((dBalance - totalBet) >= 0)
            {
                dBalance = dBalance - totalBet;
                balanceLabel.text = string.Format("{0:00.00}", (dBalance + fractdBalance)).ToString();
                bIsnewBet = true;
                results.ClearBet();
                ResetAllBetInfo();
                bIsRebetNSpinOn = false;
                StopHighLighting();
                //stop the animation and keep the bets..
                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            else
            {
                if (dBalance > 4)
                    ShowAlert("Please Place the Bet!", 1, true);
                else
                    ShowAlert("Insufficient Balance", 1, true);
                StopHighLighting();
                ClearAllBet();
                isrebetforauto = false;
                
            }
        }

        HandIdLabel.text = "";
        // Only the auto-spin path sends the bets here; a manual rebet waits for the spin button.
        if (isrebetforauto)
        {
            SendBetInfo();
            isrebetforauto = false;
        }
    }
    /// <summary>
    /// Same as `Rebet1`, but also restarts the spin button tween.
    /// </summary>
    public void Rebet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        lastWin.text = "";
        isAbleToBet = true;
        middleBetBlocker();
        FullBlocker.SetActive(false);
        
        isStopRotating = false;
        if (isActiveRebet)
        {
            RebetScript.isActiveRebet = false;
            RebetScript.ChangeInSprite();
            rebetButton.interactable = false;
        }
        
        for (int i = 0; i < Greyscripts.Count; i++)
        {
            Greyscripts[i].isActiveSprite = false;
            Greyscripts[i].ChangeInSprite();
        }
        for (int i = 0; i < EnableButtons.Count; i++)
        {
            EnableButtons[i].isActivebutton = true;
            EnableButtons[i].ActiveBetbutton();
            if (dBalance < totalBet)
            {
                SpinTweenScripts.isSpinTween = false;
            }
            else
            {
                SpinTweenScripts.isSpinTween = true;
            }
            SpinTweenScripts.StartCoForTween();
        }


        bIsRebetNSpinOn = false;
        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
        if (!bIsWheelRotating)
        {
            // deduct the balance..
            if ((dBalance - totalBet) >= 0)
            {
                dBalance = dBalance - totalBet;
                balanceLabel.text = string.Format("{0:00.00}", (dBalance + fractdBalance)).ToString();
                bIsnewBet = true;
                results.ClearBet();
                ResetAllBetInfo();
                bIsRebetNSpinOn = false;
                StopHighLighting();
                //stop the animation and keep the bets..
                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            else
            {
                if (dBalance > 4)
                    ShowAlert("Please Place the Bet!", 1, true);
                else
                    ShowAlert("Insufficient Balance", 1, true);
                StopHighLighting();
                ClearAllBet();
                isrebetforauto = false;
            }
        }

        HandIdLabel.text = "";
        if (isrebetforauto)
        {
            SendBetInfo();
            isrebetforauto = false;
        }
    }
    /// <summary>
    /// True when doubling any bet would pass its own maximum. With a maximum of 100, a bet of 60
    /// gives 120, which is true; a bet of 50 gives exactly 100, which is false.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool bReached = false;

        SFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size() && !bReached; i++)
        {
            tempBet = (SFSObject)(allBets.GetSFSObject(i));
            double _betAmt = tempBet.GetDouble(betAmount);
            double _maxBet = 0 + ((tempBet.GetInt(maxbetlimit)));
            if (_betAmt * 2 > _maxBet)
                bReached = true;
        }

        return bReached;
    }
    /// <summary>
    /// Whether odd or even
    /// </summary>
    bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool bReached = false;

        SFSObject tempBet = new SFSObject();
        for (int i = 0; i < betRegions.Length; i++)
        {
            if (odd ? ((i + 1) % 2 == 0) : (i % 2 == 0))
            {
                SingleChanceBetRegion br = betRegions[i];
                if (checkValidness(br.BetTypeNumber, br.BetPos, br.minBetLimit, br.maxBetLimit, betAmt) == false)
                {
                    bReached = true;
                    break;
                }
            }
        }
        return bReached;
    }

    /// <summary>
    /// After a spin the kept bets are first charged again, and then each doubling increment is
    /// charged too. Example: balance 100, kept bets 20: re-paying leaves 80, doubling leaves 60,
    /// and `totalBet` becomes 40.
    /// </summary>
    public void DoubleBet()
    {

        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait", 1, true);
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Repeat button", 1, true);
            return;
        }
        //-Check if there is sufficient balance for doubling the bet - new balance - prevBetTotal >= 0.. 
        if ((dBalance - totalBet) >= 0)
        {

            ///  check the db data if the next bet exceeds the maximum.. if it does.. then dont take.. show an alert..

            if ((totalBet + totalBet) > maxTotalBetLimit)
            {
                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ", 1, true);
                return;
            }

            if (isAnyBetReachedMaxBet())
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets", 1, true);
                return;
            }

            // actual call for doubling items.. if balance is sufficient..
            if (((dBalance - totalBet) >= 0) && (!bIsnewBet))
            {
                dBalance = dBalance - totalBet;
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
            }         
            bIsnewBet = true;

            results.ClearBet();
            lastWin.text = "";

            bIsRebetNSpinOn = false;
            SFSObject tempBet = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                tempBet = (SFSObject)allBets.GetSFSObject(i);
                double _betAmt = tempBet.GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)
                {
                    ShowAlert("Total Max Bet Limit Reached!", 1, true);
                    break;
                }
                if (_betAmt == allBetsInfo[i].maxBet)
                    ShowAlert("Max Bet Limit Reached!", 1, true);
                else
                {
                    double actualBetAmt = _betAmt;
                    // Doubling is capped at the spot maximum: a 50 bet with maximum 100 adds only
                    // the 50 difference.
                    if (((_betAmt + _betAmt) >= allBetsInfo[i].maxBet))
                    {
                        double diff = allBetsInfo[i].maxBet - _betAmt;
                        totalBet += diff;
                        _betAmt = allBetsInfo[i].maxBet;
                        dBalance -= diff;
                        // If the balance would go negative, this spot's change is rolled back and
                        // the loop stops, leaving the spots already doubled as they are.
                        if (dBalance < 0)
                        {
                            dBalance += diff;
                            totalBet -= diff;
                            break;
                        }
                        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
                    }
                    else
                    {
                        totalBet += _betAmt;
                        dBalance -= _betAmt;
                        if (dBalance < 0)
                        {
                            totalBet -= _betAmt;
                            dBalance += _betAmt;
                            break;
                        }
                        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)).ToString();
                        _betAmt += _betAmt;
                    }

                    // If the table limit is passed, this spot takes only what fits, and the limit
                    // flag blocks further merges.
                    if (totalBet > maxTotalBetLimit)
                    {
                        _betAmt = maxTotalBetLimit - (totalBet - _betAmt);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                    }

                    totalBetLabel.text = totalBet.ToString();
                    UpdatePlacedChip(allBetsInfo[i].chipsPlaced, _betAmt);
                    allBets.GetSFSObject(i).PutDouble(betAmount, _betAmt);
                    audioSrc.clip = clickSound;
                    audioSrc.Play();
                }
            }
        }
        else
        {
            if ((dBalance - totalBet) <= 0)
            {
                ShowAlert("Insufficient balance to Double", 1, true);
            }
        }
    }
    //if TotalBet reach due to OddBet TotalBetLimit Then &ODD BET NOT APPLIED OR ONLY APPLIED ON REST OF THEBET REGION's
    public void OddEvenBet(bool odd)
    {
        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait", 1, true);
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Repeat button", 1, true);
            return;
        }

        if (BetAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!", 1, true);
            return;
        }

        double _BetAmtToCheck = BetAmt * 5;
        if ((dBalance - _BetAmtToCheck) >= 0)
        {
            if ((totalBet + _BetAmtToCheck) > maxTotalBetLimit)
            { 
                ShowAlert("Odd/Even Bet Can't be done, due to Max Bet Limit ", 1, true);
                return;
            }
            if (this.isAnyOddEvenBetReachedMaxBet(odd))
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets", 1, true);
                return;
            }
            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;

            for (int i = 0; i < betRegions.Length; i++)
            {
                if (odd ? ((i + 1) % 2 == 0) : (i % 2 == 0))
                    AddSFSBetObject(betRegions[i]);
            }
            bIsnewBet = true;
        }
        else
        {
            ShowAlert("Insufficient balance to Bet on multiple Numbers at a Time!", 1, true);
        }
    }

    /// <summary>
    /// Accepts the pending refresh: blinking stops and the amount is added to the balance.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }
    /// <summary>
    /// Stops at the last option (200) and is refused while a spin is in progress; for example index
    /// 2 becomes 3, showing "10".
    /// </summary>
    public void IncreaseAutoSpin()
    {
        if (indexAutoSpin < autoSpinOption.Length - 1)
        {

            if (bIsWheelRotating || isWaitingForResponse)
            {
                ShowAlert("Please Wait", 1, true);
                return;
            }
            txtAutoSpinAmount.text = autoSpinOption[++indexAutoSpin].ToString();
        }
        EnableAutoSpinButton(true);
    }
    public void DecreaseAutoSpin()
    {
        if (indexAutoSpin > 0)
        {
            if (bIsWheelRotating || isWaitingForResponse)
            {
                ShowAlert("Please Wait", 1, true);
                return;
            }
            txtAutoSpinAmount.text = autoSpinOption[--indexAutoSpin].ToString();
        }
    }

    /// <summary>
    /// Because `ActivateMainWindow` reads the label, resetting it to 1 makes the next result offer
    /// a rebet instead of spinning again.
    /// </summary>
    public void StopAutoSpin()
    {
        indexAutoSpin = 0;        
        txtAutoSpinAmount.text = autoSpinOption[indexAutoSpin].ToString();
        stopAutoSpinButton.gameObject.SetActive(false);
        spinButton.gameObject.SetActive(true);
    }
    void strtBlinkRefresh()
    {
        RefreshButton.gameObject.SetActive(true);
        StartCoroutine("blinkButton");
      
    }
    /// <summary>
    /// Adds `refreshAmt` to the whole balance, then `SetBalanceAmout` recombines it with the
    /// fraction and splits it again.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        dBalance = dBalance + refreshAmt;
        refreshAmt = 0;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;
    }
    /// <summary>
    /// `timer` is never reduced, so the blinking runs until `stopBlinkRefresh` stops the coroutine
    /// by name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0;
        timer += Time.deltaTime;
        while (timer > 0)
        {
           RefreshButton.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(.4f);
            RefreshButton.GetComponent<Image>().color = Color.red;
            yield return new WaitForSeconds(.4f);
        }
    }
    /// <summary>
    /// The lobby is loaded only when the server's close-game reply reaches `OnGameMoveResponse`.
    /// </summary>
    public void LevelSelect() {
        if(SocketHandler.Inst.socketopen){
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("SINGLE_CHANCE_TWO_CLOSE_GAME"));
        }else{
            ShowAlert("Server Disconnected, please close the game !", 1, true);
        }
    }

    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
}
