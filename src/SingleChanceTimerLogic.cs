/*
 * Runs the client side of a timed single-number wheel round. The player's chips are kept in
 * allBets, which holds entries in the server's format, and in allBetsInfo, which holds the placed
 * chip objects at the same indexes. Every placement, double, odd/even and rebet is checked against
 * the balance and the per-position and table limits, and a local balance shown on screen is
 * debited. Server events arrive through OnGameMoveResponse: game info sets the round clock and
 * past results, start spin turns the wheel toward the winning number, and win or loss sets the
 * amount shown afterwards. Zone changes come in through SetUpZoneRelatedProcess, where entering
 * the red zone closes betting and raises a flag that Update consumes once to send the bets. After
 * CheckIfWheelHasStop runs, it leads into SetWinAmount and the win screens, and ResetWinScreen
 * then sets isEvaluated, which StartResetCoroutine waits on before it prepares the next round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using TMPro;

public class SingleChanceTimerLogic : SingleChanceGameManager, IGameManager
{

    /// <summary>
    /// Assigned in Awake, so it points at the most recently awakened instance.
    /// </summary>
    public static SingleChanceTimerLogic Instance;

    [SerializeField]
    RectTransform rect;

    [SerializeField]
    private Button clearButton;

    [SerializeField]
    private Button rebetButton;

    [SerializeField]
    private Button doubleButton;

    [SerializeField]
    private Button RefreshButton;



    public GameObject EffectForDouble1;
    public GameObject EffectForRebet1;

    public ParticleSystem upperPart1;
    public ParticleSystem lowerPart1;

    public ParticleSystem upperPartRebet1;
    public ParticleSystem lowerPartRebet1;

    [SerializeField]
    public Transform alertBox;

    [SerializeField]
    private Transform alertBoxAfterRed;

    [SerializeField]
    private Transform winScreen;

    [SerializeField]
    private Transform bonusWinScreen;

    [SerializeField]
    private Text balanceLabel;

    [SerializeField]
    private Text playerIDLabel;

    [SerializeField]
    private Text HandIdLabel;

    [SerializeField]
    private Text LblMessage;

    [SerializeField]
    private Image highlightBG;

    [SerializeField]
    private AudioClip clickSound;

    [SerializeField]
    private AudioClip spinSound;

    [SerializeField]
    private AudioClip trySound;

    [SerializeField]
    private AudioClip winSound;

    /// <summary>
    /// Thresholds used by UpdatePlacedChip to pick a sprite from chips: the last threshold not
    /// above the amount wins, so chips needs at least as many sprites as there are entries here.
    /// </summary>
    private int[] chipsAmount = { 5, 10, 50, 100, 500 };


    [SerializeField]
    private Text LblWinningHand;

    [SerializeField]
    private Text m_lPlayLabel;

    [SerializeField]
    private Text m_lWonLabel;

    [SerializeField]
    private Text m_lNoLabel;

    [SerializeField]
    private Text LbHandId;


    [SerializeField]
    private Text LblWinningHand1;

    [SerializeField]
    private Text m_lPlayLabel1;

    [SerializeField]
    private Text m_lWonLabel1;

    [SerializeField]
    private Text m_lNoLabel1;

    [SerializeField]
    private Text LbHandId1;

    /// <summary>
    /// Winning number as text, set by DestFinalWheelPosition. It is parsed again as an index into
    /// numberColors when the history bar is updated.
    /// </summary>
    public string SC_Result { get; set; }
    public string m_sWon { get; set; }
    /// <summary>
    /// Win amount as text. It becomes "0" on a loss or at the start of a round with no bets, and ""
    /// after the table is cleared; SetWinAmount reads "" as zero.
    /// </summary>
    string m_winAmt = "0";
    /// <summary>
    /// Set to false when a spin starts, which marks the chips still on the table as the finished
    /// round's. The next placement, double, rebet or removal then has to debit them again or drop
    /// them.
    /// </summary>
    bool bIsnewBet = true;
    string loadLevelLabel = "SingleChanceTimer";
    double minBetAmount = 5;
    SingleChanceWinScreen m_currentWinScreen;
    Tween historyBtnTween, rulesBtnTween, closeBtnTween;


    public int m_totalBonusAmount { get; set; }

    System.Collections.Generic.LinkedList<string> prevResults = new LinkedList<string>();


    /// <summary>
    /// Whole seconds from the NetworkManager stopwatch, truncated: 2999 ms gives 2.
    /// </summary>
    public int ElapsedSeconds
    {
        get
        {
            return (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
        }
    }

    /// <summary>
    /// Passed to the timer controller and the timer module, and compared with the time value in the
    /// NormalZone case.
    /// </summary>
    [SerializeField]
    private float m_greenZone = 40;

    [SerializeField]
    private float m_yellowZone = 15;

    [SerializeField]
    private float m_redZone = 5;

    /// <summary>
    /// Copies the bEmpty argument of the last SendBetDetails call. When it is true at spin start,
    /// the hand id and win are reset and the balance is read back from the label.
    /// </summary>
    bool emptyflag = true;
    int deltatime = 36;
    bool bIsInitbet = true;
    bool ispastResult = true;

    int bonusAmt = 0;
    int comboBonus = 0;
    string bonusValue = "";

    bool isMenuClosed = true;
    public GameObject androidIcon;
    /// <summary>
    /// Wraps canUpdateTimer, so setting either one sets the same flag.
    /// </summary>
    public bool bUpdateTheTimer
    {
        get { return canUpdateTimer; }
        set { canUpdateTimer = value; }
    }

    /// <summary>
    /// Rebuilt from last_win_cards on every game info event, in reverse index order.
    /// </summary>
    List<string> firstNumbers = new List<string>();

    public Text[] payoutLabels;

    /// <summary>
    /// Prepares state that other objects rely on before Start runs: the region dictionary, the
    /// hidden history slots and the timer mode of the bet and rebet buttons.
    /// </summary>
    void Awake()
    {
        Instance = this;
        // OnBetRegionCreated adds to this dictionary without a null check, so it has to exist
        // before any region registers.
        dictBetRegions = new Dictionary<SingleChanceBetRegion.BetType,
        List<SingleChanceBetRegion>>();

        // Slots start hidden; UpdatePastHistoryBar reveals them one at a time, counting with
        // m_prevResultCount.
        for (int i = 0; i < m_prevResults.Length; i++)
        {
            m_prevResults[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < EnableButtons.Count; i++)
        {
            EnableButtons[i].isTimer = true;
        }

        RebetScript.isTimer = true;
    }

    /// <summary>
    /// The balance is split in SetBalanceAmout. dBalance holds the whole part and is then debited
    /// as bets go down, and fractdBalance holds the fraction that is added back only for display.
    /// For example, 123.45 becomes 123 and 0.45.
    /// </summary>
    private double double_dBalance;
    double dBalance, fractdBalance;

    public GameObject RulesBlocker;
    public GameObject FullBlocker;

    [SerializeField]
    private Sprite[] chips;

    SingleChanceResults results;
    /// <summary>
    /// Balance captured at spin start or on a loss; SetWinAmount applies it unless a refresh amount
    /// arrived during the spin.
    /// </summary>
    internal double arrivedBalance;

    /// <summary>
    /// Looks up the components this class uses, hides the rules, alert and refresh elements, puts
    /// the bet and rebet buttons into their inactive state and shows the starting balance.
    /// </summary>
    void Start()
    {
        // A failure to set the resolution is swallowed so that the rest of Start still runs.
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception e)
        {
        }
        results = GetComponent<SingleChanceResults>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager")
           .GetComponent<NetworkManager>();
        audioSrc = GetComponent<AudioSource>();

        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();

        // SetClickButtons toggles every Button under the objects tagged "Disable" while a history
        // or rules window is open.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");

        RulesWindow.SetActive(false);
        RulesBlocker.SetActive(true);
        FullBlocker.SetActive(false);
        alertBox.gameObject.SetActive(false);

        Menubutton.gameObject.SetActive(false);
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);

        isVisibleBox = true;

        // Any exception in this block is swallowed, so a missing reference leaves the remaining
        // steps of the block undone without an error.
        try
        {
            isActiveRebet = false;
            rebetButton.interactable = false;
            for (int i = 0; i < EnableButtons.Count; i++)
            {
                EnableButtons[i].isActivebutton = false;
                EnableButtons[i].ActiveBetbutton();

            }
            highlightBG.gameObject.SetActive(false);
            txtBonus.gameObject.SetActive(false);
            audioSrc.clip = clickSound;
        }
        catch (Exception e)
        {
        }
        playerIDLabel.text = "Welcome, " + networkManager.userID.ToUpper();
        HandIdLabel.text = "";



        StartCoroutine(GetBalance());
        // IsReady enables the keyboard shortcuts in Update and lets ResetWinScreen reactivate the
        // main window.
        IsReady = true;
        historybtn.interactable = true;
        rulesbtn.interactable = true;
        Menubutton.gameObject.SetActive(false);
        historybtn.gameObject.SetActive(false);
        rulesbtn.gameObject.SetActive(false);
        androidIcon.gameObject.SetActive(true);
        Rulesbutton.gameObject.SetActive(true);
        Leavebutton.gameObject.SetActive(true);
        rect.anchoredPosition = Vector2.zero;
    }


    /// <summary>
    /// The C key clears, D doubles and keypad Enter rebets, each only while its button object is
    /// active. The else-if chain handles at most one of these keys per frame.
    /// </summary>
    void Update()
    {
        if (!IsWindowOpened && IsReady)
        {
            if (Input.GetKeyDown(KeyCode.C))
            {
                if (clearButton.gameObject.activeSelf)
                {
                    ClearAllBet();
                }
            }
            else if (Input.GetKeyDown(KeyCode.D))
            {
                if (doubleButton.gameObject.activeSelf)
                {
                    DoubleBet();
                }
            }
            else if (Input.GetKeyDown(KeyCode.KeypadEnter))
            {
                if (rebetButton.gameObject.activeSelf)
                {
                    Rebet();
                }
            }
        }

        // canSendBetDetails is raised in the red zone, either at once or after 1.5 s through
        // SetSendBetBool. It is cleared after one send, so bets go out once per round.
        if (canSendBetDetails)
        {
            Debug.Log("111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111111  " + canSendBetDetails.ToString());
            // With no bets the card_details object in SendBetDetails gets no field and nothing is
            // sent, but the empty state is still recorded in emptyflag for the spin start.
            if (totalBet > 0)
            {
                SendBetDetails(false);
            }
            else
            {
                SendBetDetails(true);
            }
            canSendBetDetails = false;
        }
    }

    /// <summary>
    /// Alerts only when the socket reports closed. With temp false and type 1, the alert does not
    /// hide itself.
    /// </summary>
    void checkNetwork()
    {
        if (SocketHandler.Inst.socketopen == false)
        {
            ShowAlert("Please Wait Network is not Responding", 1, false);
        }
    }

    /// <summary>
    /// Shows the same alert unconditionally; the catch blocks in OnGameMoveResponse use it.
    /// </summary>
    void checkNetwork1()
    {
        ShowAlert("Please Wait Network is not Responding", 1, false);
    }

    /// <summary>
    /// Waits 3 s, shows the alert and loads the first scene in the build list.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3f);
        ShowAlert("ReLogin Again");
        SceneManager.LoadScene(0);
    }


    int correction;
    /// <summary>
    /// Shifts networkManager.timeValue by the gap between v and the elapsed seconds plus
    /// getTimeValue. For example, v 30, elapsed 10 and getTimeValue 15 give a correction of 5,
    /// added to timeValue.
    /// </summary>
    private void SetTime(int v)
    {
        correction = v - (ElapsedSeconds + networkManager.getTimeValue);
        networkManager.timeValue += correction;
        correction = 0;
    }
    /// <summary>
    /// The aspect thresholds are tested from widest down: 1.77 takes the first branch, 1.65 the
    /// second, 1.55 the third, and below 1.5 nothing changes.
    /// </summary>
    private void SetWheelPosition()
    {

        RectTransform zam = wheelPanel.GetComponent<RectTransform>();
        if (m_aspect >= 1.7)
        {
            wheelPanel.localPosition = new Vector3(280, 0, 0);
            wheelPanel.localScale = new Vector3(83.7f, 85.5f, 0);
        }
        else if (m_aspect >= 1.6)
        {
            zam.sizeDelta = new Vector3(637.348f, 638.348f, 0);
        }
        else if (m_aspect >= 1.5)
        {
            zam.sizeDelta = new Vector3(617.348f, 618.348f, 0);
        }


    }

    /// <summary>
    /// Groups regions by bet type; the first region of a type creates that type's list.
    /// </summary>
    public override void OnBetRegionCreated(SingleChanceBetRegion region)
    {
        List<SingleChanceBetRegion> outList;
        if (!dictBetRegions.TryGetValue(region.betType, out outList))
        {
            outList = new List<SingleChanceBetRegion>();
            dictBetRegions.Add(region.betType, outList);
        }
        outList.Add(region);
    }




    #region EventHandlers
    void OnDestroy()
    {
    }





    double refreshAmt;

    bool isRefreshTaken;

    bool isWinAndPlayPoint;

    GameObject[] m_gDisableClick;

    #endregion

    /// <summary>
    /// Appends one row to five parallel text columns. After the first row, flag makes each call
    /// start with an extra newline in every column, so rows are separated by a blank line.
    /// </summary>
    public void HistoryContent()
    {
        if (flag != 0)
        {

            LbHandId.text += "\n";
            LblWinningHand.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
        }
        // A row gets a number, a hand id and a stake unless it is a free-spin wheel outside free
        // spins. During free spins the won column shows "-" until none remain, and then shows the
        // win.
        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel.text += "\n" + count;
            LbHandId.text += "\n" + handId;
            m_lPlayLabel.text += "\n" + historyprevBetTotal;
            if (!bFreeSpins)
            {
                m_lWonLabel.text += "\n" + m_sWon;
            }
            else
            {
                if (freeSpinsRemaining > 0)
                {
                    m_lWonLabel.text += "\n-";
                }
                else
                {
                    m_lWonLabel.text += "\n" + m_sWon;
                }
            }
        }
        else
        {

            m_lNoLabel.text += "\n";
            LbHandId.text += "\n";
            m_lWonLabel.text += "\n" + m_sWon;
            m_lPlayLabel.text += "\n-";
        }

        LblWinningHand.text += "\n" + SC_Result;
        // Index 0 means no bonus; any other value appends that bonus label to the winning number.
        if (m_indexBonusResult > 0)
        {
            LblWinningHand.text += " (" + bonusStrings[m_indexBonusResult] + ")";
        }

        flag = 1;
    }

    int flag = 0;
    /// <summary>
    /// Shared by both history methods, so every row added by either one increments it.
    /// </summary>
    int count = 0;
    string handId;
    protected int numWheelStopMoving;
    AudioSource audioSrc;

    [SerializeField]
    private Text txtBonus;

    /// <summary>
    /// Writes the same row as HistoryContent into the second set of labels, the ones ending in 1.
    /// </summary>
    public void HistoryContent1()
    {
        if (flag != 0)
        {
            LbHandId1.text += "\n";
            LblWinningHand1.text += "\n";
            m_lPlayLabel1.text += "\n";
            m_lWonLabel1.text += "\n";
            m_lNoLabel1.text += "\n";
        }
        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel1.text += "\n" + count;
            LbHandId1.text += "\n" + handId;
            m_lPlayLabel1.text += "\n" + historyprevBetTotal;
            if (!bFreeSpins)
            {
                m_lWonLabel1.text += "\n" + m_sWon;
            }
            else
            {
                if (freeSpinsRemaining > 0)
                {
                    m_lWonLabel1.text += "\n-";
                }
                else
                {
                    m_lWonLabel1.text += "\n" + m_sWon;
                }
            }
        }
        else
        {

            m_lNoLabel1.text += "\n";
            LbHandId1.text += "\n";
            m_lWonLabel1.text += "\n" + m_sWon;
            m_lPlayLabel1.text += "\n-";
        }

        LblWinningHand1.text += "\n" + SC_Result;
        if (m_indexBonusResult > 0)
        {
            LblWinningHand1.text += " (" + bonusStrings[m_indexBonusResult] + ")";
        }

        flag = 1;
    }

    /// <summary>
    /// true shows the history tab as selected and the rules tab as unselected; false does the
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

    /// <summary>
    /// isDirty stops a second window from opening while one is shown, and a pending refresh amount
    /// must be accepted first.
    /// </summary>
    public void ShowHistory()
    {
        if (!isDirty)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount");
                return;
            }
            isDirty = true;

            DisplayHistory(true);
        }
    }
    /// <summary>
    /// Shows HistoryWindow1 directly, without the button changes that DisplayHistory makes.
    /// </summary>
    public void ShowHistoryForApk()
    {
        if (!isDirty)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount");
                return;
            }
            HistoryWindow1.gameObject.SetActive(true);
            IsWindowOpened = true;
            isDirty = true;
        }
    }

    public void HideHistory()
    {
        DisplayHistory(false);
        isDirty = false;
    }

    /// <summary>
    /// In rebet-spin mode the clear and double buttons are left alone. Otherwise opening always
    /// disables them, and clearable records whether bets were on the table. Closing then re-enables
    /// them only in that case: open with bets sets clearable true, and close re-enables and sets it
    /// false. Open with no bets sets it false, so close skips the block.
    /// </summary>
    void DisplayHistory(bool bShow)
    {
        if (!bIsRebetNSpinOn)
        {
            if (bShow || clearable)
            {
                EnableClearButton(!bShow);
                EnableDoubleButton(!bShow);
                if (totalBet == 0)
                {
                    clearable = !bShow;
                }
                else
                {
                    clearable = bShow;
                }
            }
        }

        // The rules button and every Disable-tagged button follow the inverse of bShow.
        EnableRulesButton(!bShow);
        SetClickButtons(!bShow);
        IsWindowOpened = bShow;
    }

    public void ShowRulesForApk()
    {

        if (!isDirty)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount");
                return;
            }
            isDirty = true;

            IsWindowOpened = true;
            RulesWindow1.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// The arrow's sorting order is lowered to 2 while the rules are shown; HideRules sets it back
    /// to 3.
    /// </summary>
    public void ShowRules()
    {

        if (!isDirty)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount");
                return;
            }
            isDirty = true;

            Arrow.GetComponent<SpriteRenderer>().sortingOrder = 2;
            DisplayRules(true);
        }
    }

    public void HideHistoryForApk()
    {
        HistoryWindow1.gameObject.SetActive(false);
        IsWindowOpened = false;
        isDirty = false;
    }
    public void HideRulesForApk()
    {
        RulesWindow1.gameObject.SetActive(false);
        IsWindowOpened = false;
        isDirty = false;
    }
    public void HideRules()
    {
        Arrow.GetComponent<SpriteRenderer>().sortingOrder = 3;
        DisplayRules(false);
        isDirty = false;
    }

    /// <summary>
    /// Mirrors DisplayHistory but toggles RulesWindow and the history button.
    /// </summary>
    void DisplayRules(bool bShow)
    {

        IsWindowOpened = bShow;
        RulesWindow.SetActive(bShow);

        if (!bIsRebetNSpinOn)
        {
            if (bShow || clearable)
            {
                EnableClearButton(!bShow);
                EnableDoubleButton(!bShow);
                if (totalBet == 0)
                {
                    clearable = !bShow;
                }
                else
                {
                    clearable = bShow;
                }
            }
        }
        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);
        IsWindowOpened = bShow;
    }





    /// <summary>
    /// Switches the Button components themselves rather than their interactable flag, so their look
    /// is unchanged while they ignore clicks.
    /// </summary>
    void SetClickButtons(bool bEnable)
    {
        foreach (GameObject buttonHolder in m_gDisableClick)
        {
            foreach (Button clickBut in buttonHolder.GetComponentsInChildren<Button>())
            {
                clickBut.enabled = bEnable;
            }
        }
    }

    /// <summary>
    /// Sets the balance at once, then yields a single frame.
    /// </summary>
    IEnumerator GetBalance()
    {
        SetBalanceAmout(networkManager.DRealChips);

        yield return null;
    }


    /// <summary>
    /// The cast truncates toward zero. For example, 250.75 gives dBalance 250 and fractdBalance
    /// 0.75, and the label shows "250.75".
    /// </summary>
    void SetBalanceAmout(double _balanceAmt)
    {
        double_dBalance = _balanceAmt;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);

    }

    /// <summary>
    /// Toggles the drop-down menu. Opening bounces the three buttons down to Y -90, -137 and -183
    /// over 0.55, 0.75 and 1 s; closing pulls them back to -30. The raycast blocker is shown while
    /// they move.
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
            historybtn.transform.DOLocalMoveY(-30, 0.3f).SetEase(Ease.InBack);
            rulesbtn.transform.DOLocalMoveY(-30, 0.45f).SetEase(Ease.InBack);

            closebtn.transform.DOLocalMoveY(-30, 0.55f).SetEase(Ease.InBack);
            isMenuClosed = true;
            Clickedcoroutine();
        }
    }

    /// <summary>
    /// The coroutine is started by name, so it can also be stopped by name.
    /// </summary>
    public void Clickedcoroutine()
    {
        StartCoroutine("ButtonClickable");
    }

    /// <summary>
    /// raycastMenu blocks input for a fixed 0.55 s.
    /// </summary>
    IEnumerator ButtonClickable()
    {
        float time = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(time);
        raycastMenu.SetActive(false);
    }

    public void OpenMenu()
    {

        OpenButtonTabsInMenu();
    }


    #region Betzone implementation
    /**
     * This is for checking whether the totalbetlimit and selecetedtable maxbetlimit is reached .
     */
    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool retVal = true;

        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!", 3);
            retVal = false;
        }

        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet", 3);
            retVal = false;
        }

        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
            {
                ShowAlert("Insufficient Balance To Place Bet", 3);
            }
            else
            {
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position", 3);
            }
            retVal = false;
        }
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position", 3);
            retVal = false;
        }
        return retVal;
    }



    /// <summary>
    /// Sums every entry whose position and type both match, so it returns 0 for a position with no
    /// bet.
    /// </summary>
    private double getBetAmtOnPos(int bettype, string betPos)
    {
        double retAmt = 0;
        var tempObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempObj = (SFSObject)allBets.GetSFSObject(i);
            if ((betPos == tempObj.GetUtfString(betPosition)) && (bettype == tempObj.GetInt(betType)))
            {
                retAmt += tempObj.GetDouble(betAmount);
            }
        }
        return retAmt;
    }

    #endregion

    #region UIControls

    /*
     *This is for hiding the alert-message.
    */
    public override void HideAlertBoxDirectly()
    {
        StopCoroutine(alertBoxHiding);
        alertBox.gameObject.SetActive(false);
        isAlertBoxActive = false;
        alertBox.GetComponentInChildren<Text>().text = " ";
        bMsgDirty = false;
    }

    /// <summary>
    /// Places the selected chip on a region. The steps run in order: block in rebet mode, run the
    /// validity checks, debit the previous round again, apply the cap and the balance limit, merge
    /// into an existing entry, check the table limit, and finally create a new entry with its chip
    /// object.
    /// </summary>
    public override void AddSFSBetObject(SingleChanceBetRegion betRegion)
    {
        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Rebet button");
            return;
        }
        lastWin.text = "";
        int _betType = betRegion.BetTypeNumber;
        string _betPos = betRegion.BetPos;
        int _minBet = betRegion.minBetLimit;
        int _maxBet = betRegion.maxBetLimit;
        double localBetAmt = betAmt;
        if (!checkValidness(_betType, _betPos, _minBet, _maxBet, localBetAmt))
        {
            return;
        }
        // The first placement after a spin finds the previous round's chips on the table. If the
        // balance covers prevBetTotal, that total becomes the current total and is debited;
        // otherwise checkNclearRebet empties the table and rebet mode ends.
        if (!bIsnewBet)
        {
            if (checkNclearRebet())
            {
                totalBet = prevBetTotal;
                dBalance -= totalBet;
            }
            else
            {
                prevBetTotal = 0;
                bIsnewBet = true;
                bIsRebetNSpinOn = false;
            }
        }
        double _amt = localBetAmt;
        if (_amt > _maxBet)
        {
            _amt = _maxBet;
            ShowAlert("Maximum play amount is " + _maxBet + " Board Bet position", 3);
            return;
        }
        // dBalance can have dropped since checkValidness because of the debit above. The remaining
        // balance is then bet only if it, together with what is already on the position, exceeds
        // the minimum. For example, a balance of 30, a chip of 50, nothing placed and a minimum of
        // 10 give a bet of 30.
        if (_amt > dBalance)
        {
            if ((getBetAmtOnPos(_betType, _betPos) + dBalance) > _minBet)
            {
                _amt = dBalance;
            }
            else
            {
                ShowAlert("Insufficient balance to play", 3);
                return;
            }
        }
        StopHighLighting();

        // If the position already holds an entry, CheckForOverrideBet either adds the chip to it
        // or refuses it, and returns true in both cases, so no second entry is created.
        if (CheckForOverrideBet(_betPos, _betType, _amt, _maxBet))
        {
            return;
        }
        if (totalBet + _amt > maxTotalBetLimit)
        {
            ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 3);
            return;
        }
        totalBet = totalBet + _amt;
        totalBetLabel.text = totalBet + "";
        dBalance = dBalance - _amt;
        balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);

        // SetParent with one argument keeps the world transform, which changes localScale, so the
        // scale is set to 1 again after parenting.
        Transform chipPiece = Instantiate(chipPlacedPrefab);
        chipPiece.localScale = new Vector3(1, 1, 1);
        Transform child = betRegion.transform.Find("BetPos");
        chipPiece.SetParent(child);
        chipPiece.position = child.position;
        chipPiece.localScale = new Vector3(1, 1, 1);
        UpdatePlacedChip(chipPiece, _amt);

        // Added at the same index as the allBets entry below. CheckForOverrideBet, DoubleBet and
        // RemoveBet index allBetsInfo with allBets positions.
        allBetsInfo.Add(new betInfo(chipPiece, betRegion.maxBetLimit, _amt.ToString(), (int)betRegion.betType, betRegion.BetPos));

        var obj = new SFSObject();
        obj.PutInt(betType, _betType);
        obj.PutUtfString(betPosition, _betPos);
        obj.PutDouble(betAmount, _amt);
        // The stored limit is what isAnyBetReachedMaxBet reads back.
        obj.PutInt(maxbetlimit, _maxBet);

        allBets.AddSFSObject(obj);


        try
        {
            audioSrc.clip = clickSound;
            audioSrc.Play();
        }
        catch (Exception e)
        {
        }
        // Placing a chip turns off the rebet button.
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

    bool individualMaxFlag;
    bool totalMaxFlag;

    /// <summary>
    /// Looks for the first entry with the same position and type and returns false if there is
    /// none. It refuses with an alert when that entry is already at its maximum or the table limit
    /// flag is set, or when adding the chip would pass the table total or the position maximum.
    /// Otherwise it grows the entry. For example, an entry of 50, a chip of 10, a maximum of 100
    /// and a total of 50 give an entry of 60, a total of 60 and a balance lowered by 10.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double betMax = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;

        double totalset = totalBet;

        var obj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            obj = (SFSObject)allBets.GetSFSObject(i);
            double objAmt = obj.GetDouble(betAmount);
            if ((_betPos == obj.GetUtfString(betPosition)) && (_betType == obj.GetInt(betType)))
            {
                if ((objAmt == _maxBet) || bIsTableMaxBetLimit)
                {
                    ShowAlert("Max Bet Limit Reached!", 3);
                    return true;
                }
                else
                {
                    double tempResult = amt;
                    amt = amt + objAmt;

                    if ((tempResult + totalset) > maxTotalBetLimit)
                    {
                        ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", 3);
                        return true;
                    }

                    if (amt > maxTotalBetLimit)
                    {
                        ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3);
                        return true;
                    }

                    if (amt > _maxBet)
                    {
                        ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3);
                        return true;
                    }

                    totalset += tempResult;

                    if (totalset > maxTotalBetLimit)
                    {
                        if (!individualMaxFlag)
                        {
                            betMax = _maxBet - totalBet;

                            amt = betMax + objAmt;
                        }
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                        totalMaxFlag = true;
                    }
                    else
                    {
                        totalBet = totalset;
                    }


                    if (individualMaxFlag)
                    {
                        dBalance = dBalance - tempResult;
                    }
                    else if (totalMaxFlag)
                    {
                        dBalance = dBalance - betMax;
                    }
                    else
                    {
                        dBalance = dBalance - tempResult;
                    }

                    balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);

                    totalBetLabel.text = totalBet + "";
                    double str1 = Convert.ToDouble(totalBetLabel.text);

                    // The chip object at the same index shows the new amount.
                    UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);
                    allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                    try
                    {
                        audioSrc.clip = clickSound;
                        audioSrc.Play();
                    }
                    catch (Exception e)
                    {
                    }
                    return true;
                }
            }
        }
        return false;
    }


    /// <summary>
    /// Example: 120 passes the thresholds 5, 10, 50 and 100, so the sprite at index 3 is used;
    /// amounts below 5 keep index 0.
    /// </summary>
    private void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<Text>().text = amt.ToString();
        Image chipColor = bet.GetComponentInChildren<Image>();

        int index = 0;
        for (int i = 0; i < chipsAmount.Length; i++)
        {
            if (amt >= chipsAmount[i])
            {
                index = i;
            }
        }
        chipColor.sprite = chips[index];
    }



    #endregion

    #region GameCommunication

    /// <summary>
    /// Holds a wallet value that arrived while the wheel was turning or the game was not ready;
    /// SetWinAmount applies it in place of arrivedBalance.
    /// </summary>
    double tempDBalance;

    /// <summary>
    /// These show grey sprites in the red zone and normal ones in the normal zone.
    /// </summary>
    [SerializeField]
    private List<GreyEffect> Greyscripts;

    [SerializeField]
    private List<EnableButtons> EnableButtons;

    [SerializeField]
    private RebetSpriteChange RebetScript;

    [SerializeField]
    private SingleChanceBetRegion[] betRegions;

    [SerializeField]
    private SCHistoryResult[] m_prevResults;

    /// <summary>
    /// Indexed by the winning number, so it needs one color for each number the wheel can return.
    /// </summary>
    [SerializeField]
    private Color[] numberColors;

    int m_prevResultCount;

    [SerializeField]
    private Text m_timerLabel;

    [SerializeField]
    private Image m_clockTimer;

    /// <summary>
    /// Seconds elapsed in the round, computed as 40 minus the server's timer; the timer module
    /// reads it through SetTime().
    /// </summary>
    [SerializeField]
    private float tot;

    bool canUpdateTimer;
    /// <summary>
    /// Set at spin start and checked by RefreshGameChips.
    /// </summary>
    bool mrFlag;
    bool sendFlag;
    bool sentStatusFlag;
    bool refreshatend;
    bool totInitFlag;

    /// <summary>
    /// Dispatches on the "en" field; "data" carries the payload. Trimming '"' strips the quotes
    /// that ToString keeps around JSON strings.
    /// </summary>
    internal void OnGameMoveResponse(JSONObject data)
    {
        string _command = data.GetField("en").ToString().Trim('"');
        JSONObject eventObject = data.GetField("data");
        Debug.Log(_command + "      =>>  " + eventObject.ToString());
        switch (_command)
        {
            // Starts the wheel and the timer controller, then reads the winning number and bonus
            // index.
            case "SINGLE_CHANCE_THREE_START_SPIN":
                mrFlag = true;
                isWaitingForResponse = false;
                StartWheelRotation();
                timerController.StartTimer(9, true, m_greenZone, this);

                try
                {
                    // With no bets sent this round, the balance is read back from the label, which
                    // already includes local debits. For example, "125.50" becomes 125.5 for both
                    // NetworkManager and arrivedBalance.
                    if (emptyflag)
                    {
                        Debug.Log("1111111111111111111111111111111111111111111");
                        handId = "";
                        m_winAmt = "0";
                        NetworkManager.Instance.dRealChips = double.Parse(balanceLabel.text.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        arrivedBalance = NetworkManager.Instance.dRealChips;
                    }
                    string r1Pos = eventObject.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);

                    if (r1Pos != null)
                    {
                        DestFinalWheelPosition(r1Pos);
                    }

                    string bonus = eventObject.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    string combo = "0";
                    string lastMinuteBonus = "0";

                    // TryParse leaves the bonus index at 0 when reward is not an integer. combo
                    // and lastMinuteBonus are fixed at "0", so both bonus amounts parse to 0.
                    int.TryParse(bonus, out m_indexBonusResult);
                    int.TryParse(combo, out bonusAmt);
                    int.TryParse(lastMinuteBonus, out comboBonus);
                }
                catch (System.Exception e)
                {
                    checkNetwork1();
                }
                clr = false;
                break;

            case "SINGLE_CHANCE_THREE_PLACE_BET":
                // When err parses as true, ticket_id becomes handId, which SetWinAmount uses to
                // decide whether to add a history row.
                if (bool.Parse(eventObject.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                {
                    try
                    {
                        handId = eventObject.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    }
                    catch (System.Exception e)
                    {
                        checkNetwork1();
                    }
                }
                else
                {
                    // GetField(...).ToString() keeps the JSON quotes, so they are trimmed before
                    // the comment text is compared.
                    if (eventObject.GetField("comment").ToString().Trim('"').Equals("Request Arrived At Invalid Time", StringComparison.OrdinalIgnoreCase))
                        ShowAlert("Play request did not reach the server in time,Play amount not deducted", 10);
                }
                break;

            // Sets up the round from a fresh snapshot: wallet, clock, timer module and past
            // results.
            case "SINGLE_CHANCE_THREE_GAME_INFO":
                GS.Inst.LastScene_name = "SingleChanceTimer";
                NetworkManager.Instance.dRealChips = double.Parse(eventObject.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                Debug.Log("timer ->>>>>>>>>>>>>> " + (40 - int.Parse(eventObject.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry))));
                firstNumbers.Clear();
                // For example, a server timer of 25 gives 15 elapsed seconds, which is stored in
                // tot and timeValue.
                int num = 40 - int.Parse(eventObject.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                tot = num;
                NetworkManager.Instance.timeValue = (int)tot;
                timeModule.Intialize(networkManager, m_greenZone, this, timerController, 0);
                canUpdateTimer = true;
                bUpdateTheTimer = true;
                // Walks last_win_cards from the last element to the first, so the history bar is
                // filled in that order.
                for (int i = eventObject.GetField("last_win_cards").Count; i > 0; i--)
                {
                    string Res = eventObject.GetField("last_win_cards")[i - 1].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    firstNumbers.Add("" + Res);
                }

                Debug.Log("sfirstNumbersfirstNumbersfirstNumbers  " + firstNumbers.Count);
                pastResult(firstNumbers);
                break;

            // Only the amount is stored here; it is shown and the balance applied once the wheel
            // stops.
            case "SINGLE_CHANCE_THREE_WIN":
                m_winAmt = eventObject.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                break;

            case "SINGLE_CHANCE_THREE_LOSS":
                m_winAmt = "0";
                // After a loss the displayed balance, with this round's bets already debited,
                // becomes the balance to restore.
                NetworkManager.Instance.dRealChips = double.Parse(balanceLabel.text.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                arrivedBalance = NetworkManager.Instance.dRealChips;
                break;

            case "SINGLE_CHANCE_THREE_CLOSE_GAME":
                // Leaves the scene only when the close was requested through LevelSelect.
                loadLobby();
                break;

            case "SINGLE_CHANCE_THREE_TIMER_INFO":
                // The whole payload is the timer value; elapsed seconds are again 40 minus it.
                int Result = 40 - int.Parse(eventObject.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                tot = Result;
                canUpdateTimer = true;
                bUpdateTheTimer = true;
                break;
        }
    }



    bool isButtonClickExit;

    /// <summary>
    /// Resets the last scene name, loads the main menu and removes this component.
    /// </summary>
    private void loadLobby()
    {
        if (isButtonClickExit)
        {
            GS.Inst.LastScene_name = "";
            SceneManager.LoadScene("MainMenu");
            Destroy(this);
        }

    }



    /// <summary>
    /// Handles a wallet update. Any update that is not ignored marks a refresh as pending, which
    /// blocks clear, rebet, double and the windows until it is accepted. During a spin, or before
    /// the game is ready, the value is kept in tempDBalance for SetWinAmount. Otherwise the first
    /// value starts the blinking refresh button, and later values add up: 100 then 50 give a
    /// refreshAmt of 150.
    /// </summary>
    private void RefreshGameChips(JSONObject evt)
    {
        if ((tot == networkManager.getTimeValue) && mrFlag)
        {
            tempDBalance = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            isRefreshChips = true;
        }
        // Waiting for a server response ignores the update, apart from the capture just above.
        if (isWaitingForResponse)
        {
            return;
        }
        isRefreshChips = true;
        if (bIsWheelRotating || (!IsReady))
        {
            tempDBalance = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            return;
        }
        if (!isRefreshTaken)
        {
            try
            {
                refreshAmt = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                strtBlinkRefresh();
                isRefreshTaken = true;
            }
            catch (Exception e)
            {
            }
        }
        else
        {
            double addition = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            refreshAmt = refreshAmt + addition;
        }
    }

    /// <summary>
    /// Shows ten times each payout to two decimals, so 9.5 shows as "95.00". An index past
    /// payoutLabels throws, and that error is logged per entry.
    /// </summary>
    void UpdatePayoutWithLabels(List<double> payouts)
    {
        for (int i = 0; i < payouts.Count; i++)
        {
            try
            {
                payoutLabels[i].text = (10 * payouts[i]).ToString("F2");
            }
            catch (Exception e)
            {
                Debug.Log("exception coming " + e.Message);
            }
        }
    }


    /// <summary>
    /// Builds card_details as a map from bet position to amount, sent as a float, and wraps it with
    /// the user id, device type 2 and the AC flag.
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        sendFlag = false;
        emptyflag = bEmpty;

        SFSObject obj = new SFSObject();
        JSONObject mainObj = new JSONObject(), gameObj = new JSONObject(), card_details = new JSONObject();


        Debug.Log(allBets.Size());
        for (int i = 0; i < allBets.Size(); i++)
        {
            obj = (SFSObject)allBets.GetSFSObject(i);
            double amt = obj.GetDouble((betAmount));
            card_details.AddField(obj.GetUtfString(betPosition), (float)amt);
        }
        // The "null" comparison catches a card_details object to which no field was added.
        if (card_details.ToString() != "null")
        {

            mainObj.AddField("en", "SINGLE_CHANCE_THREE_PLACE_BET");
            mainObj.AddField("_id", GS.Inst._userData.Id);
            gameObj.AddField("card_details", card_details);
            gameObj.AddField("device_type", 2);
            mainObj.AddField("data", gameObj);
            mainObj.AddField("AC", true);
            Debug.Log(mainObj.ToString());
            SocketHandler.Inst.SendData(mainObj);
        }
    }

    /// <summary>
    /// int.Parse throws on a non-numeric value; at spin start that error is caught and shown as a
    /// network alert.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos)
    {
        baseWheel.NumberToStop = int.Parse(r1Pos);
        SC_Result = r1Pos;
        int num = int.Parse(this.SC_Result);
    }


    /// <summary>
    /// Each entry is "number|bonus". Bonus 0 shows "N", 1 shows "2X" and any other value shows
    /// "3X", so "17|1" shows 17 with "2X". Both parts must be integers, because int.Parse throws
    /// otherwise.
    /// </summary>
    void pastResult(List<string> gamePastResult)
    {
        if (gamePastResult.Count <= 0)
        {
            return;
        }

        foreach (string resu in gamePastResult)
        {
            Debug.Log(resu);
            string[] splitArray = resu.Split('|');


            int NumberToStop = int.Parse(splitArray[0]);
            int bonusValue = int.Parse(splitArray[1]);
            Debug.Log(NumberToStop + "       " + bonusValue);
            string bonusText;
            string Res = NumberToStop.ToString();
            switch (bonusValue)
            {
                case 0:
                    bonusText = "N";
                    break;
                case 1:
                    bonusText = "2X";
                    break;
                default:
                    bonusText = "3X";
                    break;
            }
            UpdatePastHistoryBar(Res, bonusText);
        }
    }

    String[] SplitResult(string list)
    {
        return list.Split('|');
    }

    /// <summary>
    /// Fills the hidden slots from left to right. Once all are shown, each slot copies its right
    /// neighbour, the leftmost result drops out and the newest goes into the last slot.
    /// </summary>
    void UpdatePastHistoryBar(string res, string BonusText)
    {
        int NumberToStop = int.Parse(res);
        if (m_prevResultCount < m_prevResults.Length)
        {
            SCHistoryResult historyResult = m_prevResults[m_prevResultCount];
            historyResult.gameObject.SetActive(true);
            historyResult.SetResult(res, BonusText, numberColors[NumberToStop]);
            m_prevResultCount++;
            return;
        }
        for (int i = 0; i < m_prevResults.Length - 1; i++)
        {
            m_prevResults[i].SetResult(m_prevResults[i + 1]);
        }
        m_prevResults[m_prevResults.Length - 1].SetResult(res, BonusText, numberColors[NumberToStop]);
    }

    /// <summary>
    /// Same fill-then-shift as UpdatePastHistoryBar, but it uses the current SC_Result and bonus
    /// index.
    /// </summary>
    void UpdateHistoryBar()
    {
        int NumberToStop = int.Parse(SC_Result);
        if (m_prevResultCount < m_prevResults.Length)
        {
            SCHistoryResult historyResult = m_prevResults[m_prevResultCount];
            historyResult.gameObject.SetActive(true);
            historyResult.SetResult(SC_Result, bonusStrings[m_indexBonusResult], numberColors[NumberToStop]);
            m_prevResultCount++;
            return;
        }
        for (int i = 0; i < m_prevResults.Length - 1; i++)
        {
            m_prevResults[i].SetResult(m_prevResults[i + 1]);
        }
        m_prevResults[m_prevResults.Length - 1].SetResult(SC_Result, bonusStrings[m_indexBonusResult], numberColors[NumberToStop]);
    }

    #endregion

    #region Monos

    public void SendBetInfo()
    {
        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().Name);
    }

    /// <summary>
    /// Stores the round's total for rebet and for the history row, and marks the table chips as the
    /// finished round's.
    /// </summary>
    public override void StartWheelRotation()
    {
        HideAlertBox();
        RotateWheel();
        prevBetTotal = totalBet;
        historyprevBetTotal = totalBet;
        bIsnewBet = false;
    }

    /// <summary>
    /// isAbleToBet stays false until CheckIfWheelHasStop sets it again.
    /// </summary>
    private void RotateWheel()
    {
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
        isAbleToBet = false;
    }

    /// <summary>
    /// Cycles the bonus labels every 0.2 s until StopUpdatingBonus clears updateBonus, then shows
    /// the bonus the server returned. With three labels the index shown runs 0, 1, 2, 0 and so on.
    /// </summary>
    IEnumerator StartBonusUpdating()
    {
        updateBonus = true;
        WaitForSeconds delay = new WaitForSeconds(0.2f);
        txtBonus.gameObject.SetActive(true);
        int indexBonus = 0;
        while (updateBonus)
        {
            txtBonus.text = bonusStrings[(indexBonus++) % bonusStrings.Length];
            yield return delay;
        }

        txtBonus.text = bonusStrings[m_indexBonusResult];
    }

    public override void StopUpdatingBonus()
    {
        updateBonus = false;
    }

    /// <summary>
    /// lastBetChip is 1-based and 0 means no chip chosen yet. The previous chip button is
    /// re-enabled and its scale reset, and the new one is punched and disabled. For example,
    /// AddChip50 sets betAmt to 50 and uses betChips[2].
    /// </summary>
    private void AddChip(int _amt, int _chip)
    {
        betAmt = _amt;
        if (lastBetChip != 0)
        {
            Beforetween();
        }
        lastBetChip = _chip;
        Aftertween();
    }

    public void Beforetween()
    {
        betChips[(lastBetChip - 1)].interactable = true;
        betChips[(lastBetChip - 1)].transform.localScale = new Vector2(1f, 1f);
    }


    public void Aftertween()
    {
        betChips[(lastBetChip - 1)].transform.DOPunchScale(new Vector2(-0.1f, -0.1f), Tweentime, 10, 1f);
        betChips[(lastBetChip - 1)].interactable = false;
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
    /// Empties both bet lists, destroys the chip objects and resets totals and flags. The table
    /// total is refunded only when bIsnewBet is true; after a spin the chips belong to the finished
    /// round and have not been debited again.
    /// </summary>
    protected override void ClearAllBetOnTable(bool isInsufficientBalance = false)
    {
        if (allBets == null)
        {
            return;
        }
        allBets.Size();
        int sizebet = (allBets.Size() - 1);

        // Removes entries from the end until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(sizebet);
            sizebet = allBets.Size() - 1;
        }
        foreach (betInfo chipPlaced in allBetsInfo)
        {
            Destroy(chipPlaced.chipsPlaced.gameObject);
        }
        allBetsInfo.Clear();
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);

        }
        // prevBetTotal keeps the total that was cleared. isInsufficientBalance keeps the total and
        // last-win labels, which checkNclearRebet relies on when it drops a previous round.
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;

        if (!isInsufficientBalance)
        {
            totalBetLabel.text = "";
            lastWin.text = "";
        }
        m_winAmt = "";
        results.ClearBet();
        bIsInitbet = true;
        bIsRebetNSpinOn = false;
        EnableClearButton(false);
        EnableDoubleButton(false);
        bIsnewBet = true;
    }


    /// <summary>
    /// Shows the win, plays the win or try sound and adds a history row only for rounds that got a
    /// ticket id. It then sets the balance from arrivedBalance, or from tempDBalance when a refresh
    /// came in during the spin.
    /// </summary>
    public void SetWinAmount()
    {
        lastWin.text = m_winAmt;

        // An empty win string counts as 0, which picks the try sound.
        string convResult = m_winAmt == "" ? "0" : m_winAmt;
        double dRes = double.Parse(convResult);

        bool bIsWin = dRes > 0 ? true : false;
        ShowTweenLabel(dRes);
        m_sWon = m_winAmt;

        if (handId != "")
        {
            HandIdLabel.text = this.handId;
            HistoryContent();
        }
        else
        {
            // Without a ticket id no bet was recorded for the round, so the table chips count as
            // new bets again.
            HandIdLabel.text = "-----";
            bIsnewBet = true;
        }

        if (bIsWin)
        {
            GetComponent<AudioSource>().clip = winSound;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound;
            GetComponent<AudioSource>().Play();
        }

        if (!isRefreshChips)
        {
            SetBalanceAmout(arrivedBalance);
        }
        else
        {
            SetBalanceAmout(tempDBalance);
            tempDBalance = 0;
            isRefreshChips = false;
        }

        if (IsReady)
        {

            handId = "";
        }
    }

    /// <summary>
    /// Re-enables rebet only for a round that ended in rebet mode, and only when the balance is
    /// strictly above the previous total: 100 against 100 keeps it off.
    /// </summary>
    private void ActivateMainWindow()
    {
        if (isActiveRebet && bIsRebetNSpinOn)
        {
            if (dBalance > prevBetTotal)
            {
                RebetScript.isActiveRebet = true;
                RebetScript.ChangeInSprite();
                rebetButton.interactable = true;
            }
        }
        EnableWindows(true);
    }

    bool clr = false;
    /// <summary>
    /// Skips the win display during free spins or bonus rounds, reopens betting and hides the
    /// children of each placed chip instead of destroying them, so Rebet can show them again.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        if (!bFreeSpins && !bBonus)
        {
            SetWinAmount();
        }

        GetComponent<AudioSource>().loop = false;
        bIsWheelRotating = false;
        isAbleToBet = true;

        if (!handId.Equals(""))
        {
            HandIdLabel.text = handId;
        }

        if (allBetsInfo != null)
        {
            foreach (betInfo eachBet in allBetsInfo)
            {
                foreach (Transform chip in eachBet.chipsPlaced)
                {
                    chip.gameObject.SetActive(false);
                }
            }
        }

        txtBonus.gameObject.SetActive(false);
        UpdateHistoryBar();
        EnableWoRWheel(false);


    }

    /// <summary>
    /// Alternates the region between yellow and green every 0.5 s while keepHighlighting holds;
    /// StopHighLighting ends it. The region index has to be valid, because the default of -1 is
    /// not.
    /// </summary>
    IEnumerator blinkResult(int result = -1)
    {
        float timer = 0f;
        timer += Time.deltaTime;
        keepHighlighting = true;
        while (keepHighlighting)
        {
            betRegions[result].gameObject.GetComponent<Image>().color = new Color(1f, 1f, 0, 1);
            yield return new WaitForSeconds(.5f);
            betRegions[result].gameObject.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(.5f);
            timer -= Time.deltaTime;
        }
        betRegions[result].gameObject.GetComponent<Image>().color = new Color(255f, 255f, 255f, 255f);

    }

    private void SetHighLightResultValue(int highResult)
    {
        resutToHighlight = highResult;
    }
    private void ShowHighlightOnResult(int highResult)
    {

    }
    private void StopHighLighting()
    {
        keepHighlighting = false;
    }
    private void EnableClearButton(bool bEnabled)
    {
    }

    private void EnableDoubleButton(bool bEnabled)
    {
    }

    private void EnableHistoryButton(bool bEnabled)
    {
    }

    /// <summary>
    /// Does nothing while the button is hidden. Otherwise it tints the first Image found on the
    /// button or its children white when enabled and grey when disabled.
    /// </summary>
    private void EnableRulesButton(bool bEnabled)
    {
        if (Rulesbutton.gameObject.activeSelf)
        {
            Rulesbutton.interactable = bEnabled;
            if (bEnabled)
            {
                Rulesbutton.GetComponentInChildren<Image>().color = Color.white;
            }
            else
            {
                Rulesbutton.GetComponentInChildren<Image>().color = Color.grey;
            }
        }
    }

    private void EnableWoRWheel(bool bEnabled)
    {
        EnableClearButton(bEnabled);
        EnableDoubleButton(bEnabled);
    }

    private void EnableWindows(bool bEnabled)
    {
        EnableHistoryButton(bEnabled);
        EnableRulesButton(bEnabled);
    }


    /// <summary>
    /// Returns true when the balance covers the previous round's total. Otherwise it clears the
    /// table with the labels kept and returns false.
    /// </summary>
    private bool checkNclearRebet()
    {
        bool retVal = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable(true);
        }
        else
        {
            retVal = true;
        }
        return retVal;
    }

    bool isEvaluated = false;
    /// <summary>
    /// Waits for ResetWinScreen to set isEvaluated, runs the same balance test and consumes the
    /// flag.
    /// </summary>
    IEnumerator CheckNClearRebet()
    {
        yield return new WaitUntil(() => isEvaluated);
        bool retVal = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
        }
        else
        {
            retVal = true;
        }
        isEvaluated = false;
        yield return retVal;
    }

    /// <summary>
    /// Always shows and replaces the text; the box hides itself after 2 s when temp is true or type
    /// is 3. The handle is kept so that HideAlertBoxDirectly can stop the newest hiding coroutine.
    /// </summary>
    public override void ShowAlert(string msg, int type = 1, bool temp = true)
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

    /// <summary>
    /// Shows only while another message is up or temp is true. The default temp is true, so
    /// ShowAlertInRed always shows it.
    /// </summary>
    public void ShowAlertEnterInRedZone(string msg, bool temp = true)
    {
        if (bMsgDirty | temp)
        {
            alertBoxAfterRed.gameObject.SetActive(true);

            alertBoxAfterRed.GetComponentInChildren<Text>().text = msg;
            StartCoroutine("HideAlert");
        }

    }

    /// <summary>
    /// After 2 s hides both alert boxes.
    /// </summary>
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        isAlertBoxActive = false;
        HideAlertBox();
        HideAlertBoxAfterRed();
    }

    /// <summary>
    /// bMsgDirty is cleared only if the box was actually visible.
    /// </summary>
    private void HideAlertBoxAfterRed()
    {
        if (alertBoxAfterRed.gameObject.activeSelf)
        {
            alertBoxAfterRed.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }
    private void HideAlertBox()
    {
        if (alertBox.gameObject.activeSelf)
        {
            alertBox.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }

    /// <summary>
    /// Starts the light animation for every result. On a win, any pending alert is dropped and the
    /// bonus or normal win screen is chosen by the bonus index, with the bonus amounts summed for
    /// it. The bonus total is zeroed afterwards in every case, and ResetWinScreen is scheduled.
    /// </summary>
    public void ShowTweenLabel(double winAmt)
    {
        highlightBG.gameObject.SetActive(true);
        StartCoroutine(PlayResultAnimation());
        if (winAmt > 0)
        {
            if (bMsgDirty)
            {
                StopCoroutine("HideAlert");
                HideAlertBox();
            }
            bMsgDirty = true;
            if (m_indexBonusResult > 0)
            {
                m_currentWinScreen = bonusWinScreen.GetComponent<SingleChanceWinScreen>();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = 0;
                comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.GetComponent<SingleChanceWinScreen>();
            }

            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", true);
            m_currentWinScreen.SetWinAmount(m_winAmt, bonusStrings[m_indexBonusResult], m_totalBonusAmount);
        }
        m_totalBonusAmount = 0;
        StartCoroutine(ResetWinScreen());
    }



    /// <summary>
    /// After 1.5 s stops the win animation if a win was shown, reactivates the main window when
    /// ready and sets isEvaluated, which releases StartResetCoroutine.
    /// </summary>
    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(1.5f);
        if (bMsgDirty && m_currentWinScreen)
        {
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", false);
        }
        if (IsReady)
        {
            ActivateMainWindow();
        }
        bMsgDirty = false;
        isEvaluated = true;
    }

    bool stopResultAnimation = false;
    [SerializeField]
    Transform LightAnimation;
    [SerializeField]
    Transform BonusLightAnimation;
    /// <summary>
    /// Every 0.4 s paints the children of LightAnimation green, red and yellow in turn until Rebet
    /// or StartResetCoroutine sets stopResultAnimation; the bonus lights are shown only for a bonus
    /// result.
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
        int indexColor = 0;
        WaitForSeconds delay = new WaitForSeconds(0.4f);
        while (!stopResultAnimation)
        {
            Color c = animationColors[(indexColor++) % (animationColors.Length)];

            foreach (Transform t in LightAnimation)
            {
                t.GetComponent<Image>().color = c;
            }
            yield return delay;
        }
        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);
    }





    /// <summary>
    /// Removes the first entry matching type and position from both lists at the same index.
    /// Outside rebet mode its amount is refunded. In rebet mode the entries still on the table are
    /// debited again as new bets: with a previous total of 60 made of 10 and 50, removing the 10
    /// leaves a total of 50 and lowers the balance by 50. Removing the first entry so that the
    /// total drops to 0 also disables the bet buttons.
    /// </summary>
    public override void RemoveBet(int _betType, string _betPos)
    {
        var obj = new SFSObject();
        int index = 0;
        bool bFoundFlag = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            obj = (SFSObject)allBets.GetSFSObject(i);
            if (obj.GetInt(betType) == _betType && obj.GetUtfString(betPosition) == _betPos)
            {
                if (!bIsRebetNSpinOn)
                {
                    double amt = obj.GetDouble(betAmount);
                    totalBet -= amt;
                    totalBetLabel.text = totalBet + "";
                    dBalance += amt;
                }
                else
                {
                    double amt = obj.GetDouble(betAmount);
                    totalBet -= amt;
                    if (!bIsnewBet)
                    {

                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }

                    totalBetLabel.text = totalBet + "";
                    prevBetTotal = totalBet;
                }

                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);


                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                index = i;
                bFoundFlag = true;

                if (index < 1 && totalBet == 0)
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
        if (bFoundFlag)
        {
            allBets.RemoveElementAt(index);
            allBetsInfo.RemoveAt(index);
            // Any removal lifts the table limit flag.
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {

            if (allBets == null || allBets.Size() <= 0)
            {
                EnableClearButton(false);
                EnableDoubleButton(false);
            }
        }
        catch (Exception e)
        { }
    }

    /// <summary>
    /// Refused while a refresh is pending, betting is closed or rebet is required. The table is
    /// cleared unless the wheel is rotating and a response is awaited at the same time. The bet
    /// buttons are then disabled, and the menu is forced into its closing animation by marking it
    /// open first.
    /// </summary>
    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        if (!BetAcceptFlag)
        {

            ShowAlert("No More Play Please");
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Repeat button");
            return;
        }
        if (!bIsWheelRotating || !isWaitingForResponse)
        {
            results.ClearBet();
            ClearAllBetOnTable();
        }
        totalBetLabel.text = "";



        for (int i = 0; i < EnableButtons.Count; i++)
        {
            EnableButtons[i].isActivebutton = false;
            EnableButtons[i].ActiveBetbutton();
        }

        isMenuClosed = false;
        OpenButtonTabsInMenu();
    }

    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Puts the previous round's chips back as this round's bets. If the wheel is still, the
    /// balance covers the total and the chips' children are shown again, the total is debited,
    /// bIsnewBet is set and the bet buttons are enabled. Otherwise an alert shows and the table is
    /// cleared through ClearAllBet, with its own checks.
    /// </summary>
    public void Rebet()
    {

        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please");
            return;
        }
        lastWin.text = "";
        // Stops the coroutine of that name if it was started by name.
        StopCoroutine("ShowRebetButton");
        if (isActiveRebet)
        {
            RebetScript.isActiveRebet = false;
            RebetScript.ChangeInSprite();
            rebetButton.interactable = false;
        }
        bIsRebetNSpinOn = false;
        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
        if (!bIsWheelRotating)
        {
            if (dBalance - totalBet >= 0)
            {
                dBalance = dBalance - totalBet;
                // This format pads to two integer digits, so 5.5 shows as "05.50".
                balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);

                bIsnewBet = true;
                bIsInitbet = false;
                results.ClearBet();
                bIsRebetNSpinOn = false;
                if (isActiveRebet)
                {
                    RebetScript.isActiveRebet = false;
                    RebetScript.ChangeInSprite();
                    rebetButton.interactable = false;
                }
                FullBlocker.SetActive(false);
                StopHighLighting();
                for (int i = 0; i < EnableButtons.Count; i++)
                {
                    EnableButtons[i].isActivebutton = true;
                    EnableButtons[i].ActiveBetbutton();
                }

                foreach (betInfo bet in allBetsInfo)
                {
                    foreach (Transform chip in bet.chipsPlaced)
                    {
                        chip.gameObject.SetActive(true);
                    }
                }

                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            else
            {
                ShowAlert("Insufficient Balance");

                for (int i = 0; i < EnableButtons.Count; i++)
                {
                    EnableButtons[i].isActivebutton = false;
                    EnableButtons[i].ActiveBetbutton();
                }
                StopHighLighting();
                ClearAllBet();
            }
        }
        HandIdLabel.text = "";
    }


    /// <summary>
    /// True as soon as any entry, once doubled, would pass its stored limit: 60 against a limit of
    /// 100 gives 120, which is too much.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool retVal = false;
        var obj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (retVal)
                break;
            obj = (SFSObject)allBets.GetSFSObject(i);
            double amt = obj.GetDouble(betAmount);
            double maxLimit = 0 + obj.GetInt(maxbetlimit);
            if ((amt * 2) > maxLimit)
            {
                retVal = true;
            }
        }
        return retVal;
    }

    /// <summary>
    /// odd false picks even array indexes 0, 2, 4 and so on; odd true picks 1, 3, 5 and so on. It
    /// validates the current chip on each picked region, and the first region that fails also shows
    /// its alert.
    /// </summary>
    bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool retVal = false;
        var obj = new SFSObject();

        for (int index = 0; index < betRegions.Length; index++)
        {
            if (!odd ? (index % 2) == 0 : (index + 1) % 2 == 0)
            {
                SingleChanceBetRegion betRegion = betRegions[index];
                int _betType = betRegion.BetTypeNumber;
                string _betPos = betRegion.BetPos;
                int _minBet = betRegion.minBetLimit;
                int _maxBet = betRegion.maxBetLimit;
                double localBetAmt = betAmt;
                if (!checkValidness(_betType, _betPos, _minBet, _maxBet, localBetAmt))
                {
                    retVal = true;
                    break;
                }
            }
        }

        return retVal;
    }

    /// <summary>
    /// Doubles every entry on the table, topping an entry up to its own maximum when doubling would
    /// pass it.
    /// </summary>
    public void DoubleBet()
    {
        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait");
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        if (!BetAcceptFlag)
        {

            ShowAlert("No More Play Please");
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Repeat button");
            return;
        }

        // When the chips belong to the finished round, the balance must cover them twice, once to
        // re-debit and once to double. With a total of 40 and a balance of 100: 100 minus 40 minus
        // 40 is 20, which passes; 40 is re-debited and the loop adds 40 more, leaving a total of
        // 80 and a balance of 20.
        if (dBalance - totalBet - (bIsnewBet ? 0 : totalBet) >= 0)
        {
            double totalAmt = (totalBet + totalBet);
            if (totalAmt > maxTotalBetLimit)
            {
                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ");
                return;
            }
            else if (isAnyBetReachedMaxBet())
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets");
                return;
            }
            else
            {
                if (dBalance - totalBet > 0)
                {
                    if (!bIsnewBet)
                    {
                        dBalance = dBalance - totalBet;
                    }
                }
                bIsnewBet = true;
                results.ClearBet();
                lastWin.text = "";
                bIsRebetNSpinOn = false;
                var obj = new SFSObject();
                for (int i = 0; i < allBets.Size(); i++)
                {
                    obj = (SFSObject)allBets.GetSFSObject(i);
                    double local = obj.GetDouble(betAmount);
                    if (totalBet >= maxTotalBetLimit)
                    {
                        ShowAlert("Total Max Bet Limit Reached!");
                        return;
                    }
                    else if (local == allBetsInfo[i].maxBet)
                    {
                        ShowAlert("Max Bet Limit Reached!");
                    }
                    else
                    {
                        double amt = local;

                        // Example: 60 with a maximum of 100 adds only 40, so the entry becomes
                        // 100.
                        if (local + local >= allBetsInfo[i].maxBet)
                        {
                            amt = (allBetsInfo[i].maxBet - local);

                            totalBet = totalBet + amt;

                            local = allBetsInfo[i].maxBet;
                            dBalance = dBalance - amt;
                            if (dBalance >= 0)
                            {
                                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);

                                totalBetLabel.text = totalBet + "";
                            }
                            else
                            {
                                // A balance that goes negative stops the loop at this entry.
                                return;
                            }
                        }
                        else
                        {
                            totalBet = totalBet + local;
                            dBalance = dBalance - local;
                            if (dBalance >= 0)
                            {
                                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);
                                totalBetLabel.text = totalBet + "";
                                local = local + local;
                            }
                            else
                            {
                                return;
                            }
                        }

                        // Example: a limit of 1000 and a total of 1040 after doubling an entry to
                        // 200 set that entry to 160 and the total to 1000.
                        if (totalBet > maxTotalBetLimit)
                        {
                            local = maxTotalBetLimit - (totalBet - local);
                            totalBet = maxTotalBetLimit;
                            bIsTableMaxBetLimit = true;
                        }

                        totalBetLabel.text = totalBet + "";

                        UpdatePlacedChip(allBetsInfo[i].chipsPlaced, local);
                        allBets.GetSFSObject(i).PutDouble(betAmount, local);
                        audioSrc.clip = clickSound;
                        audioSrc.Play();
                    }
                }
            }
        }
        else
        {
            ShowAlert("Insufficient balance to Double");
        }
    }

    /// <summary>
    /// Places the current chip on every other region through AddSFSBetObject, which runs its own
    /// checks per region.
    /// </summary>
    public void OddEvenBet(bool odd)
    {
        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait");
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        if (!BetAcceptFlag)
        {

            ShowAlert("No More Play Please");
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Repeat button");
            return;
        }
        if (BetAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!");
            return;
        }
        // The balance must cover five times the chip, so a chip of 10 needs 50.
        double requiredAmt = BetAmt * 5;
        if (dBalance - requiredAmt >= 0)
        {
            double totalAmt = (totalBet + requiredAmt);
            if (totalAmt > maxTotalBetLimit)
            {
                ShowAlert("Odd/Even Bet Can't be done, due to Max Bet Limit ");
                return;
            }
            else if (isAnyOddEvenBetReachedMaxBet(odd) == true)
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets");
                return;
            }
            else
            {

                bIsnewBet = true;
                results.ClearBet();
                lastWin.text = "";
                bIsRebetNSpinOn = false;
                for (int index = 0; index < betRegions.Length; index++)
                {
                    if (!odd ? (index % 2) == 0 : (index + 1) % 2 == 0)
                    {

                        AddSFSBetObject(betRegions[index]);
                    }
                }
            }
        }
        else
        {

            ShowAlert("Insufficient balance to Bet on multiple Numbers at a Time!");
        }
    }

    /// <summary>
    /// Accepts the pending refresh amount into the balance.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }

    void strtBlinkRefresh()
    {
        RefreshButton.gameObject.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Adds the refresh amount and re-splits the balance. For example, dBalance 100, fraction 0.5
    /// and a refresh of 20.25 give 120.25; SetBalanceAmout(120.75) then stores 120 and 0.75.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        dBalance = dBalance + refreshAmt;
        refreshAmt = 0.0;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;
    }

    /// <summary>
    /// timer stays positive, so the loop runs until StopCoroutine("blinkButton"), which works only
    /// because the coroutine was started by name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0f;
        timer += Time.deltaTime;
        while (timer > 0f)
        {
            RefreshButton.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(.4f);
            RefreshButton.GetComponent<Image>().color = Color.red;
            yield return new WaitForSeconds(.4f);
        }
    }

    /// <summary>
    /// Only sends the close request; the scene changes when the close event comes back and
    /// loadLobby sees isButtonClickExit.
    /// </summary>
    public void LevelSelect()
    {
        if (SocketHandler.Inst.socketopen)
        {
            isButtonClickExit = true;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("SINGLE_CHANCE_THREE_CLOSE_GAME"));
        }
        else
        {
            ShowAlert("Server Disconnected, please close the game !");
        }
    }
    /// <summary>
    /// The reply arrives as the timer info event and resets tot.
    /// </summary>
    public void getTime()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("SINGLE_CHANCE_THREE_TIMER_INFO"));
    }

    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }

    /*
     * This for getting the rotating value.
    */
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }

    public void ShowNextRoundAlert()
    {
        ShowAlert("Please Wait!");
    }


    public void DoTheWaitingGamePlay(ISFSObject dataObject)
    {
        raycastBlocker.SetActive(true);
    }


    public void DoTheNormalGamePlay(ISFSObject dataObject)
    {
        raycastBlocker.SetActive(false);
    }

    #endregion
    #region InterfaceMethods

    [SerializeField]
    private TimerGameModule timeModule;

    [SerializeField]
    private TimerControllerModule timerController;

    public void GetTime()
    {
        getTime();
        Debug.Log("Time is Ended");
    }

    /// <summary>
    /// Despite its name, it returns the elapsed seconds held in tot.
    /// </summary>
    public float SetTime()
    {
        return tot;
    }

    public double SetNextHandStart()
    {
        Debug.Log("Is doing the waiting GamePlay");
        return 0;
    }

    /// <summary>
    /// Leaves the game through the same close request as LevelSelect.
    /// </summary>
    public void CloseApp()
    {
        Debug.Log("Is doing the waiting GamePlay");
        LevelSelect();
    }

    /// <summary>
    /// Shows a generic error and then requests to close the game.
    /// </summary>
    public void ShowAlert()
    {
        ShowAlert("SomeThing Went Wrong,Please Try Again!");
        LevelSelect();
    }

    /// <summary>
    /// Called by name through Invoke, 1.5 s after the red zone starts.
    /// </summary>
    public void ShowAlertInRed()
    {
        ShowAlertEnterInRedZone("Please wait!!");
    }

    [SerializeField]
    private GameObject raycastBlocker;

    /// <summary>
    /// Target of a delayed Invoke from the red zone; Update performs the send.
    /// </summary>
    void SetSendBetBool()
    {
        canSendBetDetails = true;
    }

    bool canSendBetDetails = false;

    bool printTotalBet;

    /// <summary>
    /// NormalZone reopens betting unless the time value equals the green-zone start exactly.
    /// RedZone runs once per round, guarded by redZoneActivityCompleted: it closes betting, turns a
    /// table with bets into rebet mode or clears an empty one, schedules the bet send, greys the
    /// controls, closes any open window and raises the blockers. Any other name just lowers the
    /// blockers.
    /// </summary>
    public void SetUpZoneRelatedProcess(string name, float timeValue)
    {
        switch (name)
        {
            case "NormalZone":
                if (timeValue != m_greenZone)
                {
                    isVisibleBox = true;
                    BetAcceptFlag = true;
                    redZoneActivityCompleted = false;
                    raycastBlocker.SetActive(false);
                    RulesBlocker.SetActive(false);
                    for (int i = 0; i < Greyscripts.Count; i++)
                    {
                        Greyscripts[i].isActiveSprite = false;
                        Greyscripts[i].ChangeInSprite();
                    }

                    if (totalBet == 0)
                    {
                        RebetScript.isActiveRebet = false;
                        RebetScript.ChangeInSprite();
                        FullBlocker.SetActive(false);
                    }
                }
                break;

            case "RedZone":
                if (redZoneActivityCompleted)
                    break;

                BetAcceptFlag = false;
                StopHighLighting();

                // In rebet mode the chips still on the table are the previous round's, so they are
                // cleared instead of being carried into rebet mode.
                if (!IsRebet)
                {
                    if (totalBet > 0)
                    {
                        bIsRebetNSpinOn = true;
                        isActiveRebet = true;
                    }
                    if (totalBet == 0)
                    {
                        isActiveRebet = false;
                        FullBlocker.SetActive(false);
                        ClearAllBetOnTable();
                    }
                }
                else
                {
                    if (totalBet == 0)
                    {
                        isActiveRebet = false;
                        RebetScript.ChangeInSprite();
                        rebetButton.interactable = false;
                    }

                    FullBlocker.SetActive(false);
                    ClearAllBetOnTable();
                }

                if (isVisibleBox)
                {
                    ShowAlert("Betting Time is over Now!");
                    isVisibleBox = false;
                }
                Invoke("ShowAlertInRed", 1.5f);

                // With 8 or more on the timer, the send waits 1.5 s; otherwise the next Update
                // sends.
                if (timeValue >= 8)
                {
                    Invoke("SetSendBetBool", 1.5f);
                }
                else
                {
                    canSendBetDetails = true;
                }

                for (int i = 0; i < EnableButtons.Count; i++)
                {
                    EnableButtons[i].isActivebutton = false;
                    EnableButtons[i].ActiveBetbutton();
                }

                for (int i = 0; i < Greyscripts.Count; i++)
                {
                    Greyscripts[i].isActiveSprite = true;
                    Greyscripts[i].ChangeInSprite();
                }

                if (isActiveRebet)
                {
                    RebetScript.isActiveRebet = false;
                    RebetScript.ChangeInSprite();
                    rebetButton.interactable = false;
                }
                redZoneActivityCompleted = true;

                if (IsWindowOpened)
                {
                    HideRules();
                    HideHistory();
                }

                RulesBlocker.SetActive(true);
                FullBlocker.SetActive(true);
                break;

            default:
                raycastBlocker.SetActive(false);
                FullBlocker.SetActive(false);
                Rulesbutton.interactable = true;
                break;
        }
    }

    /// <summary>
    /// Reopens betting and the menu at once. The rest of the reset waits in StartResetCoroutine for
    /// the win display to finish. The menu button needs at least four children for the tint.
    /// </summary>
    public void Reset()
    {
        StartCoroutine(StartResetCoroutine());
        BetAcceptFlag = true;
        Rulesbutton.interactable = true;

        isMenuClosed = true;
        Menubutton.interactable = true;
        Menubutton.transform.GetChild(3).GetComponent<Image>().color = Color.white;
    }

    /// <summary>
    /// Waits 0.75 s and then until ResetWinScreen sets isEvaluated, and consumes that flag. It
    /// drops the previous round's chips if the balance cannot cover them, then shows the first
    /// prompt that applies: a pending refresh, a required repeat, a missing chip, or else the
    /// request to play.
    /// </summary>
    IEnumerator StartResetCoroutine()
    {
        yield return new WaitForSeconds(0.75f);
        yield return new WaitUntil(() => isEvaluated);
        isEvaluated = false;
        checkNclearRebet();
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount");
        }
        else if (totalBet > 0 && bIsRebetNSpinOn)
        {
            ShowAlert("Please click on Repeat button");
        }
        else if (betAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!");
        }
        else
        {
            ShowAlert("Please Place The Bet");
        }
        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
    }




    #endregion

    # region DoTween
    [SerializeField]
    protected float Tweentime;
    #endregion
    float m_aspect;
    public bool isActiveRebet = false;

    #region Double&Rebet

    bool isVisibleBox = true;

    #endregion




    /// <summary>
    /// True while a history or rules window opened by the show methods is up; it stops another from
    /// opening.
    /// </summary>
    bool isDirty = false;
    bool spinflag = false;
    bool clearable = false;

    #region FreeSpins_Bonus
    bool bFreeSpins = false;
    bool bfsWheel = false;
    int freeSpinsRemaining = 0;
    int freeSpinsResult = 0;
    double freeSpinsWinAmt = 0;
    bool bBonus = false;
    bool isWaitingForResponse = false;
    bool updateBonus = false;
    /// <summary>
    /// Index into bonusStrings returned by the server; 0 means no bonus.
    /// </summary>
    int m_indexBonusResult = 0;
    /// <summary>
    /// True while an alert or win screen message is showing; ShowTweenLabel and ResetWinScreen use
    /// it to decide what to hide.
    /// </summary>
    bool bMsgDirty = false;

    int resutToHighlight = -1;
    bool keepHighlighting = false;
    #endregion
    /// <summary>
    /// Set once the red-zone steps have run, so repeated RedZone calls in the same round do nothing
    /// until NormalZone clears it.
    /// </summary>
    bool redZoneActivityCompleted = false;
}
