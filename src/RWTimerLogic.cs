/*
 * Runs the client side of a timed wheel betting room. The player picks a chip and places bets on
 * wheel regions. When the timer's red zone closes betting, the bet list goes to the server as an
 * "MD" extension request. The server's "MR" reply starts the spin and supplies the result, bonus,
 * win and balance; when the wheel stops, the win is shown, history rows and the recent-results bar
 * are updated, and chips are hidden for a possible rebet. The local balance is debited per chip
 * and refunded on clear, allBets and allBetsInfo stay index-aligned, and isEvaluated holds the
 * next round's reset until the win screen closes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Reflection;
using UnityEngine.UI;
using Sfs2X.Requests;
using UnityEngine.SceneManagement;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using DG.Tweening;

/// <summary>
/// Hands itself to timerController.StartTimer in Start, so the timer module can drive the round
/// phases through the public IGameManager-style methods near the end (SetUpZoneRelatedProcess,
/// Reset, GetTime, SetTime and the others).
/// </summary>
public class RWTimerLogic : RWGameManager, IGameManager
{
    [SerializeField]
    protected Button clearButton;

    [SerializeField]
    protected Button rebetButton;

    [SerializeField]
    protected Button doubleButton;
    [SerializeField]
    protected Button RefreshButton;

    [SerializeField]
    protected Transform alertBox;
    [SerializeField]
    protected Transform alertBoxAferRedZone;

    [SerializeField]
    protected Transform winScreen;
    [SerializeField]
    protected Transform bonusWinScreen;
    [SerializeField]
    protected Text balanceLabel;

    [SerializeField]
    protected Text playerIDLabel;
    [SerializeField]
    protected Text HandIdLabel;

    [SerializeField]
    protected Text LblMessage;

    [SerializeField]
    protected Image highlightBG;

    [SerializeField]
    protected AudioClip clickSound;

    [SerializeField]
    protected AudioClip spinSound;

    [SerializeField]
    protected AudioClip trySound;

    [SerializeField]
    protected AudioClip winSound;
    [SerializeField]
    protected Text LblWinningHand;
    [SerializeField]
    private Text m_lPlayLabel;
    [SerializeField]
    private Text m_lWonLabel;
    [SerializeField]
    private Text m_lNoLabel;
    [SerializeField]
    private Text LbHandId;
    public Canvas m_Canvas;
    /// <summary>
    /// Chip values in ascending order, index-aligned with the chips sprite array; UpdatePlacedChip
    /// picks the sprite of the largest value not above a placed amount.
    /// </summary>
    private int[] chipsAmount = new[] { 2, 5, 10, 50, 100, 500 };
    private RWWinScreen m_currentWinScreen;
    private int bonusAmt;
    private int comboBonus;
    /// <summary>
    /// Whole seconds from the network manager's ElapsedMilliseconds; the int cast truncates, so
    /// 2999 ms reads as 2.
    /// </summary>
    public int ElapsedSeconds { get => (int)(NetworkManager.st.ElapsedMilliseconds / 1000); }
    /// <summary>
    /// Makes the red-zone work in SetUpZoneRelatedProcess run once per round; only a NormalZone
    /// call whose time differs from m_greenZone clears it again.
    /// </summary>
    private bool redZoneActivityCompleted;
    /// <summary>
    /// Wheel result number as received in the MR "wheelresult" string; it is int.Parse'd wherever
    /// it indexes betRegions, numberColors or the sign names.
    /// </summary>
    public string RW_Result { get; set; }
    public Text[] payoutLabels;
    private double double_dBalance;
    string m_winAmt = "0";
    public string m_sWon { get; set; }
    public int m_totalBonusAmount { get; set; }
    /// <summary>
    /// Starts as the whole-number part of the balance and is then debited and credited directly as
    /// chips are placed, cleared, doubled or refreshed.
    /// </summary>
    private double dBalance;
    /// <summary>
    /// Fractional part split off in SetBalanceAmout; every balance label shows dBalance plus this
    /// value, so a balance of 123.45 still reads 123.45.
    /// </summary>
    private double fractdBalance;
    public GameObject otherScript;
    private bool bIsnewBet = true;
    private BingoAtlas bingoAtlas;
    [SerializeField]
    private Sprite[] chips;
    private RWResults results;
    /// <summary>
    /// Balance taken from the MR "realchips" field; it is applied only in SetWinAmount, after the
    /// wheel stops, so the label does not jump to the post-result value while the wheel spins.
    /// </summary>
    private double arrivedBalance;
    private bool individualMaxFlag, totalMaxFlag;
    /// <summary>
    /// Holds the "realchips" of a refreshChips message that arrived while the wheel was busy or
    /// after an MR; SetWinAmount shows it and zeroes it.
    /// </summary>
    private double tempDBalance;
    /// <summary>
    /// Sum of refresh amounts not yet accepted; stopBlinkRefresh adds it to dBalance, and
    /// SetWinAmount subtracts it from the arrived balance meanwhile.
    /// </summary>
    private double refreshAmt;
    /// <summary>
    /// Set when the first refresh starts the blinking Refresh button; later refreshes only add to
    /// refreshAmt until the button is pressed.
    /// </summary>
    bool isRefreshTaken = false;
    /// <summary>
    /// Lets pastResult fill the history bar from the network manager only once per instance.
    /// </summary>
    private bool ispastResult = true;
    /// <summary>
    /// Scene name this logic belongs to; MR and refreshChips are handled only while this scene is
    /// active, and TIME only when its game_name matches.
    /// </summary>
    private string loadLevelLabel = "RashiWheelTimer";

    [Header("Freespins")]



    private GameObject[] m_gDisableClick;
    private const double minBetAmount = 2;

    [SerializeField]
    private float m_greenZone = 40, m_yellowZone = 15, m_redZone = 5;
    public bool canUpdateTimer;
    /// <summary>
    /// Alias of canUpdateTimer; the TIME handler sets both to the same value.
    /// </summary>
    public bool bUpdateTheTimer { get=>canUpdateTimer; set=>canUpdateTimer=value; }
    /// <summary>
    /// flag becomes 1 after the first history row so later rows get an extra spacing line; count
    /// numbers the rows.
    /// </summary>
    int flag, count;

    /// <summary>
    /// Hand id from the MR reply; SetWinAmount adds a history row only when it is not "0" and then
    /// sets it back to "0".
    /// </summary>
    string handId;
    protected int numWheelStopMoving;

    AudioSource audioSrc;

    private bool emptyflag = true;

    private int deltatime = 36;
    private bool bIsInitbet = true;

    [SerializeField]
    Text txtBonus;
    [SerializeField]
    Image imageBonus;
    [SerializeField]
    Transform LightAnimation;
    [SerializeField]
    Transform BonusLightAnimation;
    private string bonusValue = "";

    LinkedList<string> prevResults = new LinkedList<string>();

    /// <summary>
    /// Indexed by the wheel result number when blinking the winning region, and by position parity
    /// in the odd/even bet methods.
    /// </summary>
    [SerializeField]
    RWBetRegion[] betRegions;

    /// <summary>
    /// Recent-results bar slots, filled left to right and then scrolled left with the newest result
    /// in the last slot.
    /// </summary>
    [SerializeField]
    protected RWHistoryResult[] m_prevResults;

    [SerializeField]
    private Color[] numberColors;

    /// <summary>
    /// Number of filled bar slots; it stops growing once it reaches the slot count.
    /// </summary>
    int m_prevResultCount;

    [SerializeField]
    private Text m_timerLabel;

    [SerializeField]
    private Image m_clockTimer;

    /// <summary>
    /// Timer value from the last TIME message; SetTime() returns it and the refreshChips handler
    /// compares it with the network manager's time value.
    /// </summary>
    float tot;
    bool mrFlag = false, sendFlag = false;
    bool sentStatusFlag, refreshatend, totInitFlag;

    /// <summary>
    /// Set in the red zone, directly or through a delayed Invoke, and consumed once by Update, so a
    /// single MD request is sent per red zone.
    /// </summary>
    bool canSendBetDetails;

    [SerializeField]
    private TimerGameModule timeModule;
    [SerializeField]
    private TimerControllerModule timerController;

    [SerializeField]
    private GameObject raycastBlocker;

    bool spinflag;
    bool clearable;
    bool bFreeSpins;
    bool bfsWheel;
    /// <summary>
    /// Bonus index from the MR "bonus" field, used into bonusStrings and bonusSprites; code that
    /// shows bonus extras checks for a value above 0. A failed parse leaves it 0.
    /// </summary>
    int m_indexBonusResult;

    /// <summary>
    /// Creates the region dictionary that OnBetRegionCreated adds into, and hides every bar slot so
    /// that only slots filled by results become visible.
    /// </summary>
    private void Awake()
    {
        dictBetRegions = new Dictionary<RWBetRegion.BetType, List<RWBetRegion>>();

        for (int i = 0; i < m_prevResults.Length; i++)
        {
            m_prevResults[i].gameObject.SetActive(false);
        }
    }
    float m_aspect;
    int correction;
    /// <summary>
    /// Wires the scene objects, subscribes to server extension responses (removed again in
    /// OnDestroy), starts the round timer, hides windows and buttons, and shows the balance and
    /// past results.
    /// </summary>
    private void Start()
    {
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch(System.Exception) { }



        // Unity keeps running the timer, coroutines and server event handling while the
        // application window is unfocused.
        Application.runInBackground = true;
        results = GetComponent<RWResults>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        audioSrc =GetComponent<AudioSource>();
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        // The round clock is asked of the server (GET_TIME, answered with TIME) as after every hand: the time
        // module would start it from networkManager.timeValue, which nothing sets for this room (the countdown
        // then stood still). Nothing is left to evaluate yet, so the first round's Reset does not wait.
        isEvaluated = true;
        timerController.StartTimer(0, true, m_greenZone, this);
        // Looked up once here, so objects given the "Disable" tag later are not toggled by
        // SetClickButtons.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        HistoryWindow.SetActive(false);
        RulesWindow.SetActive(false);
        alertBox.gameObject.SetActive(false);
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);


        // Any exception from these UI and audio settings is swallowed, so the player label,
        // balance and past results below are still set up.
        try
        {
            EnableRebetButton(false);
            EnableClearButton(false);
            EnableDoubleButton(false);
            highlightBG.gameObject.SetActive(false);
            txtBonus.gameObject.SetActive(false);
            imageBonus.gameObject.SetActive(false);
            audioSrc.clip = clickSound;
        }
        catch (Exception)
        {

        }

        playerIDLabel.text = networkManager.userID;
        HandIdLabel.text = "";

        StartCoroutine(GetBalance());
        // Update ignores keyboard shortcuts and pending sends until this is set.
        IsReady = true;

        pastResult();
    }

    private void FixedUpdate()
    {

    }

    int freeSpinsRemaining, freeSpinsResult;
    double freeSpinsWinAmt;
    bool bBonus, clr;
    bool isWaitingForResponse;
    /// <summary>
    /// Repositions the wheel when the camera aspect changes, maps keyboard shortcuts to the visible
    /// buttons, and sends the bet list once the red zone has asked for it.
    /// </summary>
    private void Update()
    {
        // m_aspect starts at 0, so the first frame always calls SetWheelPosition.
        if (m_aspect != Camera.main.aspect)
        {
            m_aspect = Camera.main.aspect;
            SetWheelPosition();
        }

        // The red zone calls HideRules and HideHistory when a window is open, so the pending send
        // below is not held back by this early return.
        if (IsWindowOpened || !IsReady)
            return;

        // Each shortcut acts only while its button is shown, so keys follow the same enable rules
        // as the buttons; C clears, D doubles, keypad period rebets.
        if (Input.GetKeyDown(KeyCode.C))
        {
            if(clearButton.gameObject.activeSelf)
                ClearAllBet();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            if (doubleButton.gameObject.activeSelf)
                DoubleBet();
        }
        else if (Input.GetKeyDown(KeyCode.KeypadPeriod))
        {
            if (rebetButton.gameObject.activeSelf)
                Rebet();
        }

        // With no bets the request goes out empty (no MDOS array); the flag is cleared afterwards
        // so one request is sent per set.
        if (canSendBetDetails)
        {
            if (totalBet > 0)
            {
                SendBetDetails();
            }
            else
            {
                SendBetDetails(true);
            }

            canSendBetDetails = false;
        }
    }

    void checkNetwork()
    {
        if (!sfxServer.IsConnected)
        {
            return;
        }
    }
    void checkNetwork1()
    {
    }
    /// <summary>
    /// Shows a network message; type 2 also hides it after three seconds and sends the player back
    /// to the login screen.
    /// </summary>
    void showAlertBoxNW(string msg, int type)
    {
        alertBox.gameObject.SetActive(true);
        alertBox.GetComponentInChildren<Text>().text = msg;
        if (type == 2)
            StartCoroutine(HideAlertNetwork());
    }
    IEnumerator HideAlertNetwork()
    {
        yield return new WaitForSeconds(3);
        hideAlertBox();
        networkManager.reLoadLoginScreen();
    }

    void hideAlertBox()
    {
        alertBox.gameObject.SetActive(false);
        alertBox.GetComponentInChildren<Text>().text = "";
    }
    /// <summary>
    /// Waits three seconds, shows a relogin alert and loads the scene at build index 0.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3);
        ShowAlert("ReLogin Again", true);
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Moves the network time value by the gap between the server time v and the local estimate;
    /// with v 30, ElapsedSeconds 10 and getTimeValue 18, correction is 2 and timeValue rises by 2.
    /// </summary>
    private void SetTime(int v)
    {
        correction = v - (ElapsedSeconds + networkManager.getTimeValue);
        networkManager.timeValue += correction;
        correction = 0;
    }

    /// <summary>
    /// Only aspects from 1.25 up to below 1.5 move and scale the wheel panel; all other aspects
    /// leave its transform unchanged.
    /// </summary>
    private void SetWheelPosition()
    {
        var a = wheelPanel.GetComponent<RectTransform>();
        if (m_aspect >= 1.7f)
        {
        }
        else if (m_aspect >= 1.6f)
        {
        }
        else if (m_aspect >= 1.5f)
        {
        }
        else if (m_aspect >= 1.25f)
        {
            wheelPanel.localPosition = new Vector3(230.6f, -13.3f, 0f);
            wheelPanel.localScale = new Vector3(66.5f, 102f, 1f);
        }
    }

    /// <summary>
    /// Groups regions by bet type, creating each type's list on its first region.
    /// </summary>
    public override void OnBetRegionCreated(RWBetRegion region)
    {
        if (!dictBetRegions.TryGetValue(region.betType, out var betRegs))
        {
            betRegs = new List<RWBetRegion>();
            dictBetRegions.Add(region.betType, betRegs);
        }

        betRegs.Add(region);
    }

    private void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

    }

    /// <summary>
    /// Appends one hand to the five history columns (number, hand id, play, won, winning sign) as
    /// newline-separated text.
    /// </summary>
    public void HistoryContent()
    {
        // After the first row, each row gets an extra blank line so the rows stay spaced and
        // aligned across all columns.
        if (flag != 0)
        {
            LbHandId.text += "\n";
            LblWinningHand.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";

        }
        // Normal hands and free-spin hands get a number, hand id and bet; during free spins the
        // won column shows "-" until the last spin, when freeSpinsRemaining reaches 0.
        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel.text += "\n" + count;
            LbHandId.text += "\n" + handId;
            m_lPlayLabel.text += "\n" + totalBet;
            if (!bFreeSpins)
                m_lWonLabel.text += "\n" + m_sWon;
            else { if (freeSpinsRemaining > 0) m_lWonLabel.text += "\n-"; else m_lWonLabel.text += "\n" + m_sWon; }
        }
        else
        {
            m_lNoLabel.text += "\n";
            LbHandId.text += "\n";
            m_lWonLabel.text += "\n" + m_sWon;
            m_lPlayLabel.text += "\n-";


        }
        // RW_Result must be a number here; the sign name is followed by the bonus name in
        // parentheses when a bonus index above 0 came with the hand.
        LblWinningHand.text += "\n" + getResultName(int.Parse(RW_Result));
        if (m_indexBonusResult > 0)
        {
            LblWinningHand.text += " (" + bonusStrings[m_indexBonusResult] + ")";
        }
        flag = 1;
    }
    /// <summary>
    /// Maps wheel numbers 0 to 11 to sign names; any other number gives an empty string.
    /// </summary>
    private string getResultName(int no)
    {
        string result = "";
        switch (no)
        {
            case 0:
                result = "Libra";
                break;
            case 1:
                result = "Capricorn";
                break;
            case 2:
                result = "Aquarius";
                break;
            case 3:
                result = "Pisces";
                break;
            case 4:
                result = "Aries";
                break;
            case 5:
                result = "Taurus";
                break;
            case 6:
                result = "Gemini";
                break;
            case 7:
                result = "Cancer";
                break;
            case 8:
                result = "Leo";
                break;
            case 9:
                result = "Virgo";
                break;
            case 10:
                result = "Scorpio";
                break;
            case 11:
                result = "Sagittarius";
                break;
        }
        return result;
    }

    bool isDirty;
    /// <summary>
    /// isDirty is shared with ShowRules, so only one of the two windows can be open, and neither
    /// opens while a refresh is waiting to be accepted.
    /// </summary>
    public void ShowHistory()
    {
        if (isDirty)
        {
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        isDirty = true;
        DisplayHistory(true);
    }

    public void HideHistory()
    {
        DisplayHistory(false);
        isDirty = false;
    }

    /// <summary>
    /// While a rebet is pending only the Rebet button is toggled; otherwise Clear and Double are
    /// hidden while the window is open and restored on close when bets were on the table.
    /// </summary>
    private void DisplayHistory(bool bShow)
    {

        HistoryWindow.SetActive(bShow);
        if (bIsRebetNSpinOn)
        {
            EnableRebetButton(!bShow);
        }
        else if (bShow || clearable)
        {
            EnableClearButton(!bShow);
            EnableDoubleButton(!bShow);
            // clearable records whether bets existed when the window opened: open with totalBet 20
            // sets it true, and closing then re-shows Clear and Double and sets it false; open
            // with no bets sets it false and closing skips the block.
            if (totalBet != 0)
                clearable = bShow;
            else
                clearable = !bShow;


        }
        EnableRulesButton(!bShow);

        SetClickButtons(!bShow);
        IsWindowOpened = bShow;
    }
    public void ShowRules()
    {
        if (isDirty)
        {
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        isDirty = true;
        DisplayRules(true);
    }

    /// <summary>
    /// Same button handling as DisplayHistory, but locks the History button instead of Rules;
    /// IsWindowOpened is set first so Update stops taking shortcuts at once.
    /// </summary>
    private void DisplayRules(bool bShow)
    {
        IsWindowOpened = bShow;
        RulesWindow.SetActive(bShow);
        if (bIsRebetNSpinOn)
        {
            EnableRebetButton(!bShow);
        }
        else if (bShow || clearable)
        {
            EnableClearButton(!bShow);
            EnableDoubleButton(!bShow);
            if (totalBet != 0)
                clearable = bShow;
            else
                clearable = !bShow;


        }
        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);
    }
    public void HideRules()
    {
        DisplayRules(false);
        isDirty = false;
    }
    /// <summary>
    /// Disables the Button components themselves rather than setting interactable, on every button
    /// under each "Disable"-tagged object.
    /// </summary>
    private void SetClickButtons(bool bEnable)
    {
        for (int i = 0; i < m_gDisableClick.Length; i++)
        {
            var buttons = m_gDisableClick[i].GetComponentsInChildren<Button>();

            foreach (var b in buttons)
            {
                b.enabled = bEnable;
            }
        }
    }

    /// <summary>
    /// Shows the network manager's real chip balance; the yield only ends the coroutine one frame
    /// later.
    /// </summary>
    IEnumerator GetBalance()
    {
        float delta = Time.deltaTime;
        SetBalanceAmout(networkManager.DRealChips);
        yield return null;
    }
    /// <summary>
    /// Splits the balance into whole and fractional parts: 123.45 gives dBalance 123 and
    /// fractdBalance 0.45. The int cast truncates toward zero, so -1.5 gives -1 and -0.5.
    /// </summary>
    private void SetBalanceAmout(double _balanceAmt)
    {
        double_dBalance = _balanceAmt;

        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)) + "";
    }

    /// <summary>
    /// Runs every check and alerts on each failure, but ShowAlert skips a temporary alert while
    /// another is shown, so the first failure's message is the one seen. Returns false if any check
    /// failed.
    /// </summary>
    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool res = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!");
            res = false;
        }
        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet");
            res = false;
        }

        // The minimum counts what is already on the position plus this chip: with min 10, an
        // existing 5 and a chip of 2, the total 7 is refused.
        if ((getBetAmtOnPos(bettype, betpos) + betAmt) < minBet)
        {
            if (dBalance < minBet)
                ShowAlert("Insufficient Balance To Place Bet");
            else
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position");
            res = false;
        }

        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position");
            res = false;
        }
        // Clears the green highlight on the newest result slot whether or not the bet is valid.
        resetPrevResultHighlight(false);
        return res;
    }

    /// <summary>
    /// Sums every bet in allBets with this position and bet type; returns 0 when none match.
    /// </summary>
    private double getBetAmtOnPos(int bettype, string betPos)
    {
        double betAmtPos = 0;
        var bet = new SFSObject();
        for (int j = 0; j < allBets.Size(); j++)
        {
            bet = (SFSObject)allBets.GetSFSObject(j);
            if (betPos == bet.GetUtfString(betPosition))
            {
                if (bettype == bet.GetInt(betType))
                {
                    betAmtPos += (double)bet.GetDouble(betAmount);
                }
            }

        }
        return betAmtPos;
    }

    /// <summary>
    /// Places the selected chip amount on a region after validation, carrying the previous round's
    /// bets forward or merging with an existing chip on the same position, then records the bet in
    /// both bet lists and updates labels.
    /// </summary>
    public override void AddSFSBetObject(RWBetRegion betRegion)
    {

        // The first chip on an empty table stops the last result's region blink and hides the
        // result highlight.
        if (totalBet <= 0)
        {
            stopBlinkResult();
            highlightBG.gameObject.SetActive(false);
        }
        // While a rebet is pending, new chips are refused until Rebet is pressed.
        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Rebet button");
            return;
        }
        if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
        {
            return;
        }


        // bIsnewBet is false after a spin; if the balance covers the previous total, those bets
        // are kept and debited again: previous total 20 with balance 100 leaves totalBet 20 and
        // balance 80 before this chip is added. Otherwise the table is cleared.
        if (!bIsnewBet)
        {
            if (checkNclearRebet())
            {
                totalBet = prevBetTotal;
                dBalance -= totalBet;
            }
            prevBetTotal = 0;
            bIsnewBet = true;
            bIsRebetNSpinOn = false;


        }
        // A chip larger than the region's maximum is refused outright rather than reduced.
        double tempBetAmt = betAmt;
        if (tempBetAmt > betRegion.maxBetLimit)
        {
            tempBetAmt = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position");
            return;
        }

        // Reachable when the rebet debit above lowered dBalance after checkValidness passed; the
        // remaining balance is placed if it takes the position over its minimum, so a chip of 50
        // with 30 left and min 10 places 30.
        if (tempBetAmt > dBalance)
        {
            if (getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos) + dBalance > betRegion.minBetLimit)
            {
                tempBetAmt = dBalance;
            }
            else
            {
                ShowAlert("Insufficient balance to play");
                return;
            }


        }
        // A bet already on this position is updated in place; true means it was merged or refused,
        // and either way no new chip is created.
        if (CheckForOverrideBet(betRegion.BetPos, betRegion.BetTypeNumber, tempBetAmt, betRegion.maxBetLimit))
            return;
        if (totalBet + tempBetAmt > maxTotalBetLimit)
        {
            ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
            return;
        }
        // Only here, after every check, do the total, balance and labels change for a new
        // position.
        totalBet += tempBetAmt;
        totalBetLabel.text = (totalBet) + "";
        dBalance -= tempBetAmt;
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)) + "";

        // SetParent keeps the world scale by default, so localScale is set to one again after
        // parenting to keep the chip at the parent's scale.
        Transform tempTransform = Instantiate(chipPlacedPrefab);
        tempTransform.localScale = new Vector3(1, 1, 1);
        Transform trans = betRegion.transform.Find("BetPos");
        tempTransform.SetParent(trans);
        tempTransform.position = trans.position;
        tempTransform.localScale = new Vector3(1, 1, 1);

        UpdatePlacedChip(tempTransform, tempBetAmt);

        // Both lists grow together, so index i names the same bet in each; RemoveBet,
        // CheckForOverrideBet, DoubleBet and ClearChipsForRebet rely on that alignment.
        allBetsInfo.Add(new betInfo(tempTransform, betRegion.maxBetLimit, tempBetAmt + "", (int)betRegion.betType, betRegion.BetPos));

        SFSObject c = new SFSObject();
        c.PutInt(betType, (int)betRegion.BetTypeNumber);
        c.PutUtfString(betPosition, betRegion.BetPos);
        c.PutDouble(betAmount, tempBetAmt);
        c.PutInt(maxbetlimit, betRegion.maxBetLimit);
        allBets.AddSFSObject(c);

        try
        {
            audioSrc.clip = clickSound;
            audioSrc.Play();
        }
        catch (Exception)
        {

        }

        // On the first chip of a round, Rebet is swapped for Clear and Double, and Double starts
        // its blink and tween effects.
        if (!clearButton.gameObject.activeSelf)
        {
            if (rebetButton.gameObject.activeSelf)
                EnableRebetButton(false);
            EnableClearButton(true);
            EnableDoubleButton(true);
            doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();

            doubleButton.GetComponent<tweenButton>().StartTweening();
        }


    }
    /// <summary>
    /// Looks for a bet on the same position and type; if found, refuses it at the region maximum or
    /// table limit, otherwise adds the chip to it and debits the balance. Example: existing 10,
    /// chip 5, max 100, total 40, limit 500 gives a chip showing 15, total 45 and balance down 5.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double amtToBeAdded = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double tempTotalBet = totalBet;
        var bet = new SFSObject();
        for (int j = 0; j < allBets.Size(); j++)
        {
            bet = (SFSObject)allBets.GetSFSObject(j);
            double tempBetAmount = bet.GetDouble(betAmount);
            if (_betPos == bet.GetUtfString(betPosition) && _betType == bet.GetInt(betType))
            {
                // A position already at its exact maximum, or any table already flagged at the
                // total limit, refuses the chip.
                if (tempBetAmount == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowAlert("Max Bet Limit Reached!");
                    return true;
                }

                // tempAmt keeps the chip value while amt becomes the combined amount shown on the
                // chip and stored back into allBets.
                double tempAmt = amt;
                amt += tempBetAmount;

                if (tempAmt + tempTotalBet > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }

                if (amt > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                if (amt > _maxBet)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                tempTotalBet += tempAmt;
                if (tempTotalBet > maxTotalBetLimit)
                {
                    if (!individualMaxFlag)
                    {
                        amtToBeAdded = _maxBet - totalBet;
                        amt = amtToBeAdded + tempBetAmount;
                    }
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;

                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = tempTotalBet;
                }


                if (individualMaxFlag)
                {
                    dBalance -= tempAmt;
                }
                else if (totalMaxFlag)
                {
                    dBalance -= amtToBeAdded;
                }
                else
                {
                    dBalance -= tempAmt;

                }
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)) + "";
                totalBetLabel.text = (totalBet) + "";
                // allBetsInfo[j] is the chip of allBets entry j because both lists are appended
                // together.
                UpdatePlacedChip(allBetsInfo[j].chipsPlaced, amt);
                allBets.GetSFSObject(j).PutDouble(betAmount, amt);

                try
                {
                    audioSrc.clip = clickSound;
                    audioSrc.Play();
                }
                catch (Exception)
                {

                }
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Shows the amount on the chip and picks the sprite of the largest chip value not above it: 75
    /// uses the 50 sprite, and anything below 2 uses the first sprite.
    /// </summary>
    private void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<Text>().text = amt + "";        
        var chip = bet.GetComponentInChildren<Image>();
        int index = 0;
        for (int c = 0; c < chipsAmount.Length; c++)
        {
            if (amt >= chipsAmount[c])
            {
                index = c;
            }
        }


        chip.sprite = chips[index];
    }
    /// <summary>
    /// Handles server extension responses: MR starts the spin with the result, refreshChips brings
    /// balance top-ups, and TIME sets the round timer.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {

        string cmd = (string)evt.Params["cmd"];
        ISFSObject dataObject = (SFSObject)evt.Params["params"];

        // MR is handled only while this game's scene is active; a missing handid or comment is
        // caught and leaves comment empty.
        if (cmd == "MR")
        {
            if (SceneManager.GetActiveScene().name.Equals(loadLevelLabel))
            {
                string comment = string.Empty;
                try
                {
                    handId = dataObject.GetUtfString("handid");
                    comment = dataObject.GetUtfString("comment");
                }
                catch (Exception)
                {
                }

                // A comment of "0" marks success; any other value is shown as a persistent error
                // and the reply is not used.
                if (comment != "0")
                {
                    ShowAlert("ERROR - Server response: " + comment, true);
                    return;
                }

                // The spin starts before the result is parsed; StartBonusUpdating shows the final
                // bonus only after the wheel calls StopUpdatingBonus, so it reads the index set
                // below.
                mrFlag = true;
                isWaitingForResponse = false;

                StartWheelRotation();
                timerController.StartTimer(9, true, m_greenZone, this);
                try
                {
                    string resultStr = dataObject.GetUtfString("wheelresult");
                    if (resultStr != null)
                    {
                        DestFinalWheelPosition(resultStr);
                    }

                    string res2 = dataObject.GetUtfString("bonus");
                    string bAmt = dataObject.GetUtfString("bonusamount");
                    string comAmt = dataObject.GetUtfString("bonuscomboamount");
                    // TryParse leaves a field at 0 when its value is missing or not a number,
                    // which removes any bonus display for the hand.
                    int.TryParse(res2, out m_indexBonusResult);
                    int.TryParse(bAmt, out bonusAmt);
                    int.TryParse(comAmt, out comboBonus);
                }
                catch (System.Exception)
                {

                    checkNetwork1();

                }
                m_winAmt = dataObject.GetUtfString("winamount");
                try
                {
                    // When realchips cannot be parsed, dBalance is set to -1 and arrivedBalance
                    // keeps its previous value.
                    arrivedBalance = double.Parse(dataObject.GetUtfString("realchips"));
                }
                catch (Exception)
                {
                    dBalance = -1;
                }

                clr = false;

            }
        }
        else if (cmd == "refreshChips")
        {
            // Handled only while this game's scene is active.
            if (SceneManager.GetActiveScene().name == loadLevelLabel)
            {
                // A refresh that arrives once MR has come in, with tot equal to the network time
                // value, keeps its realchips for SetWinAmount.
                if (tot == networkManager.getTimeValue && mrFlag)
                {
                    tempDBalance = dataObject.GetDouble("realchips");
                    isRefreshChips = true;
                }

                // While an MR reply is still awaited, the rest is skipped; isRefreshChips may
                // already be set by the branch above.
                if (isWaitingForResponse)
                    return;

                isRefreshChips = true;
                // While the wheel spins or the game is not ready, only the new balance is kept;
                // SetWinAmount shows it when the result is applied, and no Refresh button appears.
                if (bIsWheelRotating || !IsReady)
                {
                    tempDBalance = dataObject.GetDouble("realchips");
                    return;
                }

                // The first refresh shows the blinking Refresh button; later ones add their amount
                // to the pending total until the player accepts.
                if (!isRefreshTaken)
                {
                    try
                    {
                        refreshAmt = dataObject.GetDouble("refreshAmount");
                        strtBlinkRefresh();
                        isRefreshTaken = true;
                    }
                    catch (Exception)
                    {

                    }
                }
                else
                {
                    double tempRefresh = dataObject.GetDouble("refreshAmount");
                    refreshAmt += tempRefresh;
                }
            }
        }
        else if (cmd == "comment")
        {
            var keys = dataObject.GetKeys();
        }
        else if (cmd == "TIME")
        {
            // The game name is trimmed and compared without case; the timer value becomes tot and
            // timer updates are switched on.
            if (dataObject.GetUtfString("game_name").Trim().Equals(loadLevelLabel, StringComparison.OrdinalIgnoreCase))
            {
                int t = dataObject.GetInt("timer");
                int nextHandStart = dataObject.GetInt("nextHandStart");

                tot = t;
                canUpdateTimer = true;
                bUpdateTheTimer = true;
            }
        }

    }
    /// <summary>
    /// Each label shows ten times its payout with two decimals, so 9.5 becomes "95.00"; a failing
    /// label, such as one past the end of payoutLabels, is logged and the loop goes on.
    /// </summary>
    void UpdatePayoutWithLabels(List<double> payouts)
    {
        for (int i = 0; i < payouts.Count; i++)
        {
            try
            {
                payoutLabels[i].text = (10 * payouts[i]).ToString("F2");
            }
            catch (Exception ex)
            {
                Debug.Log("exception coming " + ex.Message);
            }
        }
    }
    /// <summary>
    /// Sends all bets as the MDOS array of an "MD" request to the last joined room; an empty send
    /// omits the array, and emptyflag records which kind was sent.
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {

        sendFlag = false;
        emptyflag = bEmpty;
        SFSObject si = new SFSObject();
        if (!bEmpty)
        {
            si.PutSFSArray("MDOS", allBets);
        }

        sfxServer.Send(new ExtensionRequest("MD", si, sfxServer.LastJoinedRoom));

        Debug.Log("request sent to server" + tot);
        resetPrevResultHighlight(false);
        highlightBG.gameObject.SetActive(false);
    }



    /// <summary>
    /// Sets the number the base wheel stops on and keeps the string as the round result; r1Pos must
    /// be numeric.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos)
    {
        baseWheel.NumberToStop = int.Parse(r1Pos);
        RW_Result = r1Pos;
    }

    /// <summary>
    /// Fills the bar from the network manager's past results, each an "a-b" string: a is the wheel
    /// number, and b is shown as "N" for 0, "2X" for 1 and "3X" for anything else, so "7-1" adds 7
    /// with "2X". Bad entries are logged and skipped.
    /// </summary>
    private void pastResult()
    {
        if (!ispastResult)
            return;
        ispastResult = false;
        if (networkManager.gamePastResult.Count > 0)
        {
            foreach (string result in networkManager.gamePastResult)
            {
                try
                {

                    string[] res = SplitResult(new List<string>() { result });

                    int res1 = int.Parse(res[0]);
                    int multi = int.Parse(res[1]);
                    string resStr1 = res1 + "";
                    string multiStr;
                    switch (multi)
                    {
                        case 0:
                            multiStr = "N";
                            break;
                        case 1:
                            multiStr = "2X";
                            break;
                        default:
                            multiStr = "3X";
                            break;
                    }


                    UpdatePastHistoryBar(resStr1, multiStr);
                }
                catch
                {
                    Debug.Log("exception came in pastresult");

                }
            }
            resetPrevResultHighlight(false);
        }
    }

    /// <summary>
    /// Called with a one-element list, so the returned array holds the '-' separated parts of that
    /// entry.
    /// </summary>
    private string[] SplitResult(List<string> list)
    {

        string[] res = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            res = list[i].Split("-");
        }

        return res;
    }


    /// <summary>
    /// Fills the next free slot; once all slots are full, each slot copies its right neighbour and
    /// the newest result goes into the last slot. Background sprites are looked up as "Bet" plus
    /// the number.
    /// </summary>
    void UpdatePastHistoryBar(string res, string multi)
    {
        int result = int.Parse(res);
        if (m_prevResultCount < m_prevResults.Length)
        {
            RWHistoryResult current = m_prevResults[m_prevResultCount];
            current.gameObject.SetActive(true);
            current.background.sprite = bingoAtlas.GetSpriteOfName("Bet" + res);
            current.SetResult(res, multi, numberColors[result]);
            m_prevResultCount++;
        }
        else
        {
            for (int i = 0; i < m_prevResults.Length - 1; i++)
            {
                m_prevResults[i].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + m_prevResults[i + 1].textResult.text.Trim());
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }
            m_prevResults[m_prevResults.Length - 1].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + result);
            m_prevResults[m_prevResults.Length - 1].SetResult(res, multi, numberColors[result]);
        }
    }

    /// <summary>
    /// Adds the current round's result and bonus name to the bar the same way as
    /// UpdatePastHistoryBar, and also starts the winning region's blink.
    /// </summary>
    void UpdateHistoryBar()
    {
        int result = int.Parse(RW_Result);
        blinkBetRegion();

        if (m_prevResultCount < m_prevResults.Length)
        {
            RWHistoryResult current = m_prevResults[m_prevResultCount];
            current.gameObject.SetActive(true);
            current.background.sprite = bingoAtlas.GetSpriteOfName("Bet" + RW_Result);
            current.SetResult(RW_Result, bonusStrings[m_indexBonusResult], numberColors[result]);
            // Called before the count is raised, so the slot just filled is the one highlighted
            // green.
            resetPrevResultHighlight(true);
            m_prevResultCount++;
        }
        else
        {

            for (int i = 0; i < m_prevResults.Length - 1; i++)
            {
                m_prevResults[i].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + m_prevResults[i + 1].textResult.text.Trim());
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }
            m_prevResults[m_prevResults.Length - 1].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + result);
            m_prevResults[m_prevResults.Length - 1].SetResult(RW_Result, bonusStrings[m_indexBonusResult], numberColors[result]);
            resetPrevResultHighlight(true);
        }
    }


    /// <summary>
    /// Started by name so that stopBlinkResult can stop it by name.
    /// </summary>
    void blinkBetRegion()
    {
        StartCoroutine("blinkResult");
    }

    /// <summary>
    /// Does nothing before the first result; otherwise stops the blink and leaves the winning
    /// region white.
    /// </summary>
    void stopBlinkResult()
    {
        if (RW_Result != null)
        {
            StopCoroutine("blinkResult");
            int res = int.Parse(RW_Result);
            betRegions[res].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    /// <summary>
    /// Alternates the winning region between green and white every 0.3 seconds.
    /// </summary>
    IEnumerator blinkResult()
    {
        int res = int.Parse(RW_Result);
        float timer = 0f;

        timer += Time.deltaTime;

        // The loop never lowers timer, so it runs until stopBlinkResult stops the coroutine.
        while (timer > 0)
        {
            betRegions[res].GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(.3f);
            betRegions[res].GetComponent<Image>().color = Color.white;
            yield return new WaitForSeconds(.3f);
        }
    }

    /// <summary>
    /// True highlights the newest slot green and false whitens it. After three results the count is
    /// 3, so false whitens slot 2; once the count passes 11, slot 11 is used.
    /// </summary>
    public void resetPrevResultHighlight(bool flag)
    {
        if (flag)
        {
            if (m_prevResultCount > 11)
            {
                m_prevResults[11].background.color =
                    new Color(0, 1, 0, 1);
            }
            else
            {
                m_prevResults[m_prevResultCount].background.color =
                    new Color(0, 1, 0, 1);
            }
        }
        else
        {
            if (m_prevResultCount > 11)
                m_prevResults[11].background.color = new Color(1, 1, 1, 1);
            else if (m_prevResultCount != 0)
                m_prevResults[m_prevResultCount - 1].background.color = new Color(1, 1, 1, 1);
        }

    }
    public void SendBetInfo()
    {
        Debug.LogError(MethodBase.GetCurrentMethod().Name);
    }

    /// <summary>
    /// Recording the total and marking the bets as not new makes the next chip, double or rebet
    /// treat the table as the previous round's bets, which are then debited again.
    /// </summary>
    public override void StartWheelRotation()
    {
        HideAlertBox();
        RotateWheel();
        prevBetTotal = totalBet;
        bIsnewBet = false;
    }

    private void RotateWheel()
    {
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
    }

    /// <summary>
    /// Cycles the bonus names every 0.2 seconds until StopUpdatingBonus, then shows the hand's
    /// bonus name and, above 0, its sprite.
    /// </summary>
    IEnumerator StartBonusUpdating()
    {
        updateBonus = true;
        var delay = new WaitForSeconds(0.2f);
        txtBonus.gameObject.SetActive(true);
        for (int i = 0; updateBonus; i++)
        {
            txtBonus.text = bonusStrings[i % bonusStrings.Length];
            yield return delay;
        }

        txtBonus.text = bonusStrings[m_indexBonusResult];

        if (m_indexBonusResult > 0)
        {
            imageBonus.sprite = bonusSprites[m_indexBonusResult];
            imageBonus.gameObject.SetActive(true);
        }

    }
    bool updateBonus;

    public override void StopUpdatingBonus()
    {
        updateBonus = false;
    }

    /// <summary>
    /// Stores the chip amount and disables the chosen chip button while re-enabling the previous
    /// one; _chip is 1-based, so AddChip50 sets betAmt 50 and disables betChips[3].
    /// </summary>
    void AddChip(int _amt, int _chip)
    {
        betAmt = _amt;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
        }
        lastBetChip = _chip;
        betChips[lastBetChip - 1].interactable = false;

    }

    public void AddChip2()
    {
        AddChip(2, 1);
    }

    public void AddChip5()
    {
        AddChip(5, 2);
    }

    public void AddChip10()
    {
        AddChip(10, 3);
    }

    public void AddChip50()
    {
        AddChip(50, 4);
    }

    public void AddChip100()
    {
        AddChip(100, 5);
    }

    public void AddChip500()
    {
        AddChip(500, 6);
    }

    /// <summary>
    /// Removes every bet from both lists and destroys the chip objects. The stake is refunded only
    /// while bIsnewBet is true, because after a spin the money has already gone to the server.
    /// </summary>
    protected override void ClearAllBetOnTable(bool isInsufficientBalance = false)
    {

        int tempCount = allBets.Size();
        int i = allBets.Size() - 1;
        // Removes from the end until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(i);
            i = allBets.Size() - 1;
        }

        foreach (var info in allBetsInfo)
        {
            Destroy(info.chipsPlaced.gameObject);
        }
        allBetsInfo.Clear();
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)) + "";
        }
        // The cleared total is kept in prevBetTotal.
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        // An insufficient-balance clear keeps the total-bet and last-win labels.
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
        highlightBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the round's win, adds a history row for a played hand, plays the win or try sound, and
    /// applies the balance from the MR reply or a refresh that came in while the wheel was busy.
    /// </summary>
    public void SetWinAmount()
    {
        lastWin.text = m_winAmt;
        // m_winAmt must be a number here; ClearAllBetOnTable sets it to an empty string, so it
        // must come from an MR reply first.
        double tempWin = double.Parse(m_winAmt);
        ShowTweenLabel(tempWin);
        m_sWon = m_winAmt;
        if (!handId.Equals("0"))
        {
            HandIdLabel.text = handId;
            HistoryContent();
        }
        else
            HandIdLabel.text = "-----";

        if (tempWin > 0)
        {
            GetComponent<AudioSource>().clip = winSound;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound;
            GetComponent<AudioSource>().Play();
        }

        // A refresh still waiting for the Refresh button is left out of the result's balance, as
        // the button adds it; one that arrived while the wheel was busy gives the balance itself.
        if (!isRefreshChips || isRefreshTaken)
        {
            // With realchips 150 and 50 pending, the label shows 100.
            SetBalanceAmout(arrivedBalance - refreshAmt);
        }
        else
        {
            SetBalanceAmout(tempDBalance);
            tempDBalance = 0;
            isRefreshChips = false;
        }
        // Resetting the hand id keeps CheckIfWheelHasStop and later result handling from adding
        // the same hand to the history twice.
        if (IsReady == true)
        {
            handId = "0";
        }



    }

    /// <summary>
    /// Shows the Rebet button only when a rebet is pending and the button is hidden.
    /// </summary>
    void TempRebet()
    {
        if (bIsRebetNSpinOn && !rebetButton.gameObject.activeSelf)
        {
            TempRebetFunction();

        }
    }
    void TempRebetFunction()
    {
        EnableRebetButton(true);

    }
    void ActivateMainWindow()
    {
        EnableWindows(true);

    }

    /// <summary>
    /// Runs when the wheel stops: applies the result outside free spins and bonus, hides every
    /// placed chip, updates the results bar and hides Clear and Double. The bets stay in allBets
    /// for a rebet.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        GetComponent<AudioSource>().loop = false;
        bIsWheelRotating = false;
        if (!bFreeSpins && !bBonus)
        {
            SetWinAmount();
        }
        if (!handId.Equals("0"))
        {

            HandIdLabel.text = handId;
        }
        // Iterating a chip Transform visits its children, so every child object of each chip is
        // hidden.
        if (allBetsInfo != null)
        {
            foreach (var info in allBetsInfo)
            {
                foreach (var chip in info.chipsPlaced)
                {
                    ((Transform)chip).gameObject.SetActive(false);
                }
            }
        }

        UpdateHistoryBar();
        EnableWoRWheel(false);
        ClearChipsForRebet();
    }

    /// <summary>
    /// Hides the root object of each placed chip; it relies on allBetsInfo matching allBets in
    /// length and order.
    /// </summary>
    private void ClearChipsForRebet()
    {
        for (int i = 0; i < allBets.Size(); i++)
        {
            allBetsInfo[i].chipsPlaced.gameObject.SetActive(false);
        }

    }

    void EnableRebetButton(bool bEnabled)
    {
        rebetButton.gameObject.SetActive(bEnabled);

    }


    void EnableClearButton(bool bEnabled)
    {
        clearButton.gameObject.SetActive(bEnabled);
    }
    /// <summary>
    /// Enabling starts a looping DOTween yoyo scale to 1.24 over half a second; disabling pauses
    /// the tween and resets the scale to one before hiding.
    /// </summary>
    void EnableDoubleButton(bool bEnabled)
    {
        if (bEnabled)
        {
            doubleButton.gameObject.SetActive(bEnabled);
            doubleButton.transform.DOScale(new Vector3(1.24f, 1.24f, 1f), 0.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            return;
        }
        doubleButton.transform.DOPause();
        doubleButton.transform.localScale = Vector3.one;
        doubleButton.gameObject.SetActive(bEnabled);
    }
    /// <summary>
    /// Acts only while the History button is visible, greying its image when it is locked.
    /// </summary>
    void EnableHistoryButton(bool bEnabled)
    {
        if (Historybutton.gameObject.activeSelf)
        {
            Historybutton.interactable = bEnabled;
            if (bEnabled)
            {
                Historybutton.GetComponentInChildren<Image>().color = Color.white;
            }
            else
            {
                Historybutton.GetComponentInChildren<Image>().color = Color.grey;
            }
        }
    }
    void EnableRulesButton(bool bEnabled)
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
    /// <summary>
    /// Clear and Double are shown and hidden together.
    /// </summary>
    void EnableWoRWheel(bool bEnabled)
    {
        EnableClearButton(bEnabled);
        EnableDoubleButton(bEnabled);
    }
    void EnableWindows(bool bEnabled)
    {
        EnableHistoryButton(bEnabled);
        EnableRulesButton(bEnabled);
    }


    /// <summary>
    /// True when the balance covers the previous round's total so those bets can be carried over;
    /// otherwise clears the table, keeping the labels, and returns false.
    /// </summary>
    bool checkNclearRebet()
    {
        bool returned = false;

        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable(true);
        }
        else
        {
            returned = true;
        }
        return returned;

    }

    /// <summary>
    /// Coroutine form of checkNclearRebet that first waits for the win screen's evaluation and then
    /// consumes the isEvaluated flag.
    /// </summary>
    IEnumerator CheckNClearRebet()
    {
        yield return new WaitUntil(() => isEvaluated);
        bool returned = false;

        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
        }
        else
        {
            returned = true;
        }
        isEvaluated = false;

        yield return returned;

    }


    bool bMsgDirty = false;
    /// <summary>
    /// A temporary alert is skipped while another is showing and hides after two seconds; a
    /// non-temporary one always shows and stays until something hides the box.
    /// </summary>
    public override void ShowAlert(string msg, bool temp = true)
    {
        if (bMsgDirty && temp) return;
        bMsgDirty = true;
        alertBox.gameObject.SetActive(true);
        alertBox.GetComponentInChildren<Text>().text = msg;

        // Started by name so ShowTweenLabel can stop a pending hide when a win replaces the alert.
        if (temp)
            StartCoroutine("HideAlert");
    }

    /// <summary>
    /// A non-temporary call shows only while another alert is already showing; a temporary one
    /// always shows in the second box.
    /// </summary>
    public void ShowAlertAfterRedZone(string msg, bool temp = true)
    {
        if (!bMsgDirty && !temp) return;

        alertBoxAferRedZone.gameObject.SetActive(true);
        alertBoxAferRedZone.GetComponentInChildren<Text>().text = msg;

        if (temp)
            StartCoroutine("HideAlert");
    }
    /// <summary>
    /// Hides both alert boxes; each hide clears bMsgDirty only if its box was visible.
    /// </summary>
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2);
        HideAlertBox();
        HideAlertBoxAfterRed();
    }

    void HideAlertBoxAfterRed()
    {
        if (alertBoxAferRedZone.gameObject.activeSelf)
        {
            alertBoxAferRedZone.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }
    void HideAlertBox()
    {
        if (alertBox.gameObject.activeSelf)
        {
            alertBox.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }

    /// <summary>
    /// Always starts the result lights. A win clears any alert and opens the win screen, with bonus
    /// plus combo bonus added for a bonus hand: bonus 40 and combo 10 show 50. ResetWinScreen then
    /// closes it and sets isEvaluated.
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
            // The bonus screen is used only when a bonus index above 0 came with the hand.
            if (m_indexBonusResult > 0)
            {
                m_currentWinScreen = bonusWinScreen.GetComponent<RWWinScreen>();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = 0;
                comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.GetComponent<RWWinScreen>();
            }
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", true);
            m_currentWinScreen.SetWinAmount(m_winAmt, bonusStrings[m_indexBonusResult], m_totalBonusAmount);
        }
        // Cleared after use so the next plain win shows no bonus amount.
        m_totalBonusAmount = 0;
        StartCoroutine(ResetWinScreen());
    }

    /// <summary>
    /// After 1.5 seconds closes the win screen, restores the History and Rules buttons, and sets
    /// isEvaluated, which StartResetCoroutine waits for.
    /// </summary>
    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(1.5f);
        if (bMsgDirty && m_currentWinScreen)
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", false);
        if (IsReady)
        {
            ActivateMainWindow();
        }
        bMsgDirty = false;
        EvaluationResultSet();
    }

    private bool stopResultAnimation;
    /// <summary>
    /// Cycles green, red and yellow over the light images every 0.4 seconds until Rebet or the
    /// round reset sets stopResultAnimation.
    /// </summary>
    private IEnumerator PlayResultAnimation()
    {
        Color[] animationColors = new Color[] { Color.green, Color.red, Color.yellow, };
        stopResultAnimation = false;
        LightAnimation.gameObject.SetActive(true);

        if (m_indexBonusResult > 0)
        {
            BonusLightAnimation.gameObject.SetActive(true);
        }
        int count = 0;
        var delay = new WaitForSeconds(0.4f);

        while (!stopResultAnimation)
        {
            Color col = animationColors[(count++) % animationColors.Length];
            foreach (Transform t in LightAnimation)
            {
                t.GetComponent<Image>().color = col;
            }

            yield return delay;
        }
        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);
    }

    bool isEvaluated;
    public void EvaluationResultSet()
    {
        isEvaluated = true;
    }
    /// <summary>
    /// Removes the first bet matching type and position from both lists and destroys its chip.
    /// Normally the stake is refunded; while a rebet is pending, the previous round's remaining
    /// bets are debited and become new bets.
    /// </summary>
    public override void RemoveBet(int _betType, string _betPos)
    {
        var bet = new SFSObject();
        int index = 0;
        bool found = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            bet = (SFSObject)allBets.GetSFSObject(i);
            if (bet.GetInt(betType) == _betType && bet.GetUtfString(betPosition) == _betPos)
            {
                if (!bIsRebetNSpinOn)
                {
                    double movedAmount = (double)bet.GetDouble(betAmount);
                    totalBet -= movedAmount;
                    totalBetLabel.text = (totalBet) + "";
                    dBalance += movedAmount;

                }
                else
                {
                    // Example: previous bets total 30 and one of 10 is removed, so totalBet is 20,
                    // 20 is debited, and prevBetTotal becomes 20.
                    double movedAmount = (double)bet.GetDouble(betAmount);
                    totalBet -= movedAmount;
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    totalBetLabel.text = (totalBet) + "";
                    prevBetTotal = totalBet;
                }
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)) + "";

                Destroy(allBetsInfo[i].chipsPlaced.gameObject);

                index = i;
                found = true;

                break;
            }
        }
        // The same index is removed from both lists to keep them aligned, and any table-limit flag
        // is lifted because the total dropped.
        if (found)
        {
            allBets.RemoveElementAt(index);
            allBetsInfo.RemoveAt(index);
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            // Clear and Double are hidden once no bets remain.
            if (allBets.Size() <= 0 || allBets == null)
            {
                EnableClearButton(false);
                EnableDoubleButton(false);


            }
        }
        catch (Exception)
        {

        }
    }


    /// <summary>
    /// Refused while a refresh awaits acceptance, while betting is closed, and while a rebet is
    /// required.
    /// </summary>
    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", true);
            return;
        }

        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", true);
            return;
        }


        // The table clears unless the wheel is rotating and an MR reply is still awaited at the
        // same time.
        if (!bIsWheelRotating || !isWaitingForResponse)
        {
            results.ClearBet();
            ClearAllBetOnTable();
            resetPrevResultHighlight(false);
            stopBlinkResult();
            highlightBG.gameObject.SetActive(false);
        }
    }
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0);
        ClearAllBetOnTable();
    }
    /// <summary>
    /// Shows the previous bets again and clears the last result's visuals; when the wheel is idle
    /// it debits the bets' total again, or clears the table when the balance cannot cover it.
    /// </summary>
    public void Rebet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", true);
            return;
        }

        for (int i = 0; i < allBets.Size(); i++)
        {
            allBetsInfo[i].chipsPlaced.gameObject.SetActive(true);
        }

        lastWin.text = "";
        EnableRebetButton(false);
        bIsRebetNSpinOn = false;

        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
        stopBlinkResult();
        resetPrevResultHighlight(false);
        if (!bIsWheelRotating)
        {
            if (!((dBalance - totalBet) >= 0))
            {
                ShowAlert("Insufficient Balance");
                EnableClearButton(false);
                EnableDoubleButton(false);
                ClearAllBet();
                stopBlinkResult();

                return;
            }
            dBalance -= totalBet;

            // This format pads to two whole digits, so 5.5 shows as "05.50".
            balanceLabel.text = string.Format("{0:00.00}", (dBalance + fractdBalance)) + "";

            bIsnewBet = true;
            bIsInitbet = false;
            results.ClearBet();
            bIsRebetNSpinOn = false;
            EnableClearButton(true);
            EnableDoubleButton(true);

            foreach (var info in allBetsInfo)
            {
                foreach (var chip in info.chipsPlaced)
                {
                    ((Transform)chip).gameObject.SetActive(true);
                }

            }
            audioSrc.clip = clickSound;
            audioSrc.Play();
        }
        HandIdLabel.text = "";
    }
    /// <summary>
    /// True when doubling any single bet would pass its own limit: 60 with a max of 100 gives 120
    /// &gt; 100.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool bMaxReached = false;
        var bet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (bMaxReached)
                break;
            bet = (SFSObject)allBets.GetSFSObject(i);
            double tempBetAmount = bet.GetDouble(betAmount);
            double maxAmt = 0.0;
            maxAmt += bet.GetInt(maxbetlimit);
            if (tempBetAmount * 2 > maxAmt)
            {
                bMaxReached = true;
            }
        }
        return bMaxReached;
    }

    /// <summary>
    /// Odd selects indexes 1, 3, 5 and so on, and even selects 0, 2, 4; each chosen region is run
    /// through checkValidness with the selected chip, so its alerts may show.
    /// </summary>
    private bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool bMaxReached = false;
        var bet = new SFSObject();

        for (int i = 0; i < betRegions.Length; i++)
        {
            bool iterate = odd ? (i + 1) % 2 == 0 : i % 2 == 0;
            if (iterate)
            {
                var betRegion = betRegions[i];
                if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
                {
                    bMaxReached = true;
                    break;
                }
            }
        }
        return bMaxReached;
    }

    /// <summary>
    /// Doubles every bet after checking table and per-bet limits; after a spin the previous total
    /// is debited first, so the balance must cover twice the total.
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
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", true);
            return;
        }

        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", true);
            return;
        }
        if ((dBalance - totalBet) >= 0)
        {
            if (totalBet + totalBet > maxTotalBetLimit)
            {
                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ");
                return;
            }
            if (isAnyBetReachedMaxBet())
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets");
                return;
            }
            if (dBalance - totalBet >= 0)
            {
                // Example after a spin: total 20 with balance 100 debits 20 for the carried bets,
                // and the loop below debits another 20 to double them.
                if (!bIsnewBet)
                {
                    if (dBalance - totalBet - totalBet < 0)
                    {
                        ShowAlert("Insufficient balance to Double");
                        return;
                    }
                    dBalance -= totalBet;
                }
            }
            bIsnewBet = true;
            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;
            var bet = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                bet = (SFSObject)allBets.GetSFSObject(i);
                double tempBetAmount = bet.GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)
                {
                    ShowAlert("Total Max Bet Limit Reached!");
                    return;
                }
                // A bet already at its maximum is not changed; the loop goes on to the rest.
                if (tempBetAmount == allBetsInfo[i].maxBet)
                {
                    ShowAlert("Max Bet Limit Reached!");
                }
                else
                {
                    double temp = tempBetAmount;
                    // Because isAnyBetReachedMaxBet already refused bets whose double would pass
                    // the limit, this branch fills a bet to exactly its maximum: 50 with a max of
                    // 100 adds 50.
                    if (tempBetAmount + tempBetAmount >= allBetsInfo[i].maxBet)
                    {
                        temp = allBetsInfo[i].maxBet - tempBetAmount;
                        totalBet += temp;
                        tempBetAmount = allBetsInfo[i].maxBet;
                        dBalance -= temp;


                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)) + "";

                    }
                    else
                    {
                        totalBet += tempBetAmount;
                        dBalance -= tempBetAmount;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance)) + "";
                        tempBetAmount = tempBetAmount + tempBetAmount;

                    }
                    if (totalBet > maxTotalBetLimit)
                    {
                        tempBetAmount = maxTotalBetLimit - (totalBet - tempBetAmount);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;

                    }
                    totalBetLabel.text = (totalBet) + "";

                    UpdatePlacedChip(allBetsInfo[i].chipsPlaced, tempBetAmount);
                    allBets.GetSFSObject(i).PutDouble(betAmount, tempBetAmount);
                    audioSrc.clip = clickSound;
                    audioSrc.Play();
                    doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                    doubleButton.GetComponent<tweenButton>().StopTweening();
                }
            }
        }
        else if ((dBalance - totalBet) <= 0)
        {
            ShowAlert("Insufficient balance to Double");
        }
    }

    /// <summary>
    /// Places the selected chip on every other region through AddSFSBetObject, which checks each
    /// region again; the balance and table-limit pre-checks use five times the chip.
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
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", true);
            return;
        }

        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", true);
            return;
        }

        if (BetAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!", true);
            return;
        }

        double totalBetAmt = BetAmt * 5;
        if ((dBalance - totalBetAmt) >= 0)
        {
            if (totalBet + totalBetAmt > maxTotalBetLimit)
            {
                ShowAlert("Odd/Even Bet Can't be done, due to Max Bet Limit ");
                return;
            }
            if (isAnyOddEvenBetReachedMaxBet(odd))
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets");
                return;
            }

            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;

            for (int i = 0; i < betRegions.Length; i++)
            {
                bool iterate = odd ? (i + 1) % 2 == 0 : i % 2 == 0;
                if (iterate)
                {
                    AddSFSBetObject(betRegions[i]);
                }
            }
            // Marks the placed chips as a new bet so a later clear refunds them.
            bIsnewBet = true;
        }
        else
        {
            ShowAlert("Insufficient balance to Double");
        }
    }

    /// <summary>
    /// Refresh button handler; accepting applies the pending refresh amount to the balance.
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

    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        // Adds the pending refresh and re-splits the balance: 100 plus 0.5 with a refresh of 50
        // becomes 150.5, that is dBalance 150 and a fraction of 0.5.
        dBalance += refreshAmt;
        refreshAmt = 0;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;


    }
    /// <summary>
    /// Alternates the Refresh button between green and red every 0.4 seconds until stopBlinkRefresh
    /// stops it by name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0f;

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
    /// Leaves the room and asks for chips when connected; otherwise only alerts.
    /// </summary>
    public void LevelSelect()
    {
        if (sfxServer.IsConnected)
        {
            sfxServer.Send(new LeaveRoomRequest());
            sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
        }
        else
        {
            ShowAlert("Server Disconnected, please close the game !", true);
        }
    }
    /// <summary>
    /// Asks the server for the round time; the reply comes back as a TIME response and sets tot.
    /// </summary>
    public void getTime()
    {
        var si = new SFSObject();
        sfxServer.Send(new ExtensionRequest("GET_TIME", si, sfxServer.LastJoinedRoom));
    }

    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }


    public void ShowNextRoundAlert()
    {
        ShowAlert("Please Wait!");
    }

    /// <summary>
    /// Waiting play blocks all UI clicks with the raycast blocker; normal play removes it.
    /// </summary>
    public void DoTheWaitingGamePlay(ISFSObject dataObject)
    {
        raycastBlocker.SetActive(true);

    }
    public void DoTheNormalGamePlay(ISFSObject dataObject)
    {
        raycastBlocker.SetActive(false);
    }

    public void GetTime()
    {
        getTime();
        Debug.Log("Time is Ended");
    }

    /// <summary>
    /// Returns the timer value from the last TIME response.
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

    public void CloseApp()
    {
        Debug.Log("Is doing the waiting GamePlay");
    }

    /// <summary>
    /// Alerts and then leaves the room through LevelSelect.
    /// </summary>
    public void ShowAlert()
    {
        ShowAlert("SomeThing Went Wrong,Please Try Again!");
        LevelSelect();
    }

    public void ShowAlertInRed()
    {
        ShowAlertAfterRedZone("Please Wait!!");
    }

    /// <summary>
    /// Invoked with a delay in the red zone so that Update sends the bets on a later frame.
    /// </summary>
    void SetSendBetBool()
    {
        canSendBetDetails = true;
    }

    /// <summary>
    /// Red zone closes betting and queues the bet send once per round; the normal zone reopens
    /// betting unless the time equals m_greenZone; any other zone just unblocks input and the
    /// History and Rules buttons.
    /// </summary>
    public void SetUpZoneRelatedProcess(string name, float timeValue)
    {
        if (name == ZoneType.RedZone.ToString())
        {
            BetAcceptFlag = false;

            if (redZoneActivityCompleted)
                return;

            // Bets still on the table become a pending rebet for the next round, and an empty
            // table is cleared; when a rebet was required but not taken, the table is cleared
            // instead.
            if (!IsRebet)
            {
                if (totalBet > 0)
                {
                    bIsRebetNSpinOn = true;
                }
                Debug.Log("it did not cleared" + bIsRebetNSpinOn);
                if (totalBet == 0)
                {
                    ClearAllBetOnTable();
                    stopBlinkResult();
                }
            }
            else
            {
                ClearAllBetOnTable();
                Debug.Log("it cleared" + bIsRebetNSpinOn);
                stopBlinkResult();

            }

            ShowAlert("Betting Time is over Now!");
            // With eight or more seconds left the send is delayed by 1.5 seconds; otherwise Update
            // sends on its next frame.
            if (timeValue>=8)
            {
                Invoke("SetSendBetBool", 1.5f);
            }
            else
            {
                canSendBetDetails = true;
            }
            

            clearButton.gameObject.SetActive(false);
            doubleButton.gameObject.SetActive(false);
            rebetButton.gameObject.SetActive(false);


            // The second red-zone alert follows just after the first one's delayed send and shows
            // only while another alert is still up, per ShowAlertAfterRedZone.
            Invoke("ShowAlertInRed", 1.54f);


            // Open windows are closed so that Update's early return does not hold back the bet
            // send.
            if (IsWindowOpened)
            {
                HideRules();
                HideHistory();
            }
            Historybutton.interactable = false;
            Rulesbutton.interactable = false;
            redZoneActivityCompleted = true;

        }
        else if (name == ZoneType.NormalZone.ToString())
        {
            if (timeValue != m_greenZone)
            {
                BetAcceptFlag = true;
                raycastBlocker.SetActive(false);

                Historybutton.interactable = true;
                Rulesbutton.interactable = true;
                redZoneActivityCompleted = false;
            }

        }
        else
        {
            raycastBlocker.SetActive(false);
            Historybutton.interactable = true;
            Rulesbutton.interactable = true;
        }
    }

    /// <summary>
    /// Reopens betting and the History and Rules buttons at once; the coroutine handles the table
    /// and prompts once the result has been shown.
    /// </summary>
    public void Reset()
    {
        StartCoroutine(StartResetCoroutine());
        BetAcceptFlag = true;
        Historybutton.interactable = true;
        Rulesbutton.interactable = true;
    }

    IEnumerator StartResetCoroutine()
    {
        // Waits 0.75 seconds and then for isEvaluated from ResetWinScreen, consuming it so the
        // next reset waits again.
        yield return new WaitForSeconds(0.75f);
        yield return new WaitUntil(() => isEvaluated);
        isEvaluated = false;
        // Carries the previous bets over when the balance covers them and clears the table
        // otherwise.
        checkNclearRebet();
        // Only one prompt is shown, in this order: accept refresh, pending rebet (which also shows
        // the Rebet button), choose a chip, place a bet.
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", true);
        }
        else if (totalBet > 0 && bIsRebetNSpinOn)
        {

            ShowAlert("Please click on Rebet button");
            rebetButton.gameObject.SetActive(true);
        }
        else if (betAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!");
        }
        else
        {
            ShowAlert("Please Place The Bet");
        }
        stopBlinkResult();
        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
    }
}
