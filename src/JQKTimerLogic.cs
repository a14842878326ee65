/*
 * Runs a timed card-wheel betting round against an Sfs2X room extension. Chip clicks go through
 * AddSFSBetObject, which checks limits, takes the stake from the local balance and records each
 * bet twice at the same index: as an SFSObject in allBets and as a chip transform in allBetsInfo.
 * Timer zone callbacks open and close betting. On the red zone the bets go out as an "MD" request,
 * the "MR" response starts the wheel and stores result, bonus, win and balance, and
 * CheckIfWheelHasStop then shows the win, the history and the server balance. Flags such as
 * bIsnewBet, bIsRebetNSpinOn and isEvaluated set the order of rebet, double and the next round's
 * reset.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Extends JQKGameManager, whose inherited members (allBets, allBetsInfo, totalBet, betAmt,
/// maxTotalBetLimit, the wheel, alert and button fields) hold most of the round state used here; as
/// an IGameManager this object is passed as this to the timer module and the timer controller.
/// </summary>
public class JQKTimerLogic : JQKGameManager, IGameManager
{
    [SerializeField]
    private Button clearButton;
    [SerializeField]
    private Button rebetButton, doubleButton;
    [SerializeField]
    private Button RefreshButton;
    [SerializeField]
    private Transform alertBox, alertBoxAferRedZone, winScreen, bonusWinScreen;
    [SerializeField]
    private Text balanceLabel, playerIDLabel, HandIdLabel;
    [SerializeField]
    private Text LblMessage;
    [SerializeField]
    private Image highlightBG;
    [SerializeField]
    private AudioClip clickSound, spinSound, trySound, winSound;
    [SerializeField]
    private Text LblWinningHand, m_lPlayLabel, m_lWonLabel, m_lNoLabel, LbHandId;
    /// <summary>
    /// Lets the RedZone branch of SetUpZoneRelatedProcess run once per round; only a NormalZone
    /// call whose time differs from m_greenZone clears it again.
    /// </summary>
    bool redZoneActivityCompleted = false;
    /// <summary>
    /// Scene name that MR and refreshChips responses require before they touch this object's state;
    /// such a response arriving while another scene is active is dropped.
    /// </summary>
    private string loadLevelLabel = "CardRouletteTimer";
    /// <summary>
    /// Ascending chip values. UpdatePlacedChip picks chips[i] for the largest value not above a
    /// stake, and the eight AddChip handlers pass these same values in the same order.
    /// </summary>
    int[] chipsAmount = new int[] { 2, 5, 10, 50, 100, 500, 1000, 3000 };
    public string JQK_Result { get; set; }
    public string m_sWon { get; set; }
    public int m_totalBonusAmount { get; set; }
    /// <summary>
    /// Win amount text from MR; SetWinAmount parses it with double.Parse, so it must hold a number
    /// by the time the wheel stops.
    /// </summary>
    string m_winAmt = "0";

    /// <summary>
    /// True while the chips on the table have been paid from dBalance this round.
    /// StartWheelRotation sets it false, which marks them as last round's stake: the next chip,
    /// Double or Rebet charges them again, and ClearAllBetOnTable refunds only while it is true.
    /// </summary>
    bool bIsnewBet = true;
    double minBetAmount = 2;
    /// <summary>
    /// Only m_greenZone is read here: it is passed to the timer module and controller and compared
    /// in the NormalZone case.
    /// </summary>
    [SerializeField]
    private float m_greenZone = 40, m_yellowZone = 15, m_redZone = 5;
    LinkedList<string> prevResults = new LinkedList<string>();
    private bool ispastResult = true;
    bool emptyflag = true;
    int deltatime = 36;
    bool bIsInitbet = true;
    string bonusValue = "";
    bool isMenuClosed = true;
    JQKWinScreen m_currentWinScreen;
    private Tween historyBtnTween, rulesBtnTween, closeBtnTween; 
    int bonusAmt, comboBonus;
    public int ElapsedSeconds
    {
        // Whole seconds, truncated by the integer cast: 2999 ms gives 2.
        get { return (int)(NetworkManager.st.ElapsedMilliseconds / 1000); }
    }

    public bool canUpdateTimer;
    /// <summary>
    /// Property view of canUpdateTimer; the TIME response sets both to true.
    /// </summary>
    public bool bUpdateTheTimer
    {
        get { return canUpdateTimer; }
        set { canUpdateTimer = value; }
    }

    public Text[] payoutLabels;
    /// <summary>
    /// double_dBalance is the full balance last given to SetBalanceAmout; dBalance holds its whole
    /// part and fractdBalance the rest. Stakes, refunds and refreshes move only dBalance, and every
    /// balance label shows dBalance + fractdBalance, so 105.75 is kept as 105 and 0.75.
    /// </summary>
    double double_dBalance;
    double dBalance = 0, fractdBalance = 0;

    public GameObject otherScript;
    public GameObject androidIcon;
    BingoAtlas bingoAtlas;
    [SerializeField]
    private Sprite[] chips;
    /// <summary>
    /// Results component on this GameObject; its ClearBet runs whenever the table is cleared,
    /// doubled or rebet.
    /// </summary>
    private JQKResults results;
    /// <summary>
    /// realchips from the last MR response; it reaches the balance only when the wheel stops, in
    /// SetWinAmount.
    /// </summary>
    double arrivedBalance;
    /// <summary>
    /// Set by CheckForOverrideBet to choose how much of a merged chip leaves dBalance; both are
    /// reset at the start of each call.
    /// </summary>
    bool individualMaxFlag = false, totalMaxFlag = false;
    /// <summary>
    /// realchips from a refreshChips message that came during a spin, before ready, or right after
    /// MR; SetWinAmount then uses it in place of arrivedBalance.
    /// </summary>
    private double tempDBalance = 0;

    //to add refresh function
    double refreshAmt = 0;
    /// <summary>
    /// Marks that the Refresh button already blinks for refreshAmt, the field above; later
    /// refreshChips messages add to refreshAmt instead of restarting the blink, and
    /// stopBlinkRefresh clears both.
    /// </summary>
    bool isRefreshTaken = false;

    /// <summary>
    /// Disable-tagged objects found once in Start; SetClickButtons toggles the Button components
    /// under them while History or Rules is open.
    /// </summary>
    private GameObject[] m_gDisableClick;
    /// <summary>
    /// flag is 0 until HistoryContent writes its first row and 1 after, so later rows get a blank
    /// line before them; count numbers the played hands.
    /// </summary>
    int flag = 0, count = 0;
    /// <summary>
    /// Hand id from MR. "0" means no hand was played: no history row is added and the label shows
    /// dashes. SetWinAmount puts it back to "0" once shown.
    /// </summary>
    string handId;
    protected int numWheelStopMoving;
    AudioSource audioSrc;
    [SerializeField]
    Text txtBonus;
    [SerializeField]
    Image imageBonus;
    [SerializeField]
    Transform LightAnimation;
    [SerializeField]
    Transform BonusLightAnimation;
    [SerializeField]
    JQKBetRegion[] betRegions;
    [SerializeField]
    JQKHistoryResult[] m_prevResults;
    [SerializeField]
    Color[] numberColors;
    public Canvas m_Canvas;
    int m_prevResultCount = 0;
    [SerializeField]
    Text m_timerLabel;
    [SerializeField]
    Image m_clockTimer;
    [SerializeField]
    TimerGameModule timeModule;
    [SerializeField]
    TimerControllerModule timerController;
    /// <summary>
    /// Last timer value from TIME; 0 means none has come, so the next TIME initialises the timer
    /// module. SetTime() returns it and refreshChips compares it with the network manager's time.
    /// </summary>
    float tot = 0;
    bool mrFlag = false;
    bool sendFlag = false;
    bool sentStatusFlag = false;
    bool refreshatend = false;

    bool totInitFlag;
    /// <summary>
    /// Set by EvaluationResultSet at the end of ResetWinScreen; StartResetCoroutine and
    /// CheckNClearRebet wait for it and clear it, so the next round's reset waits for the win
    /// display.
    /// </summary>
    bool isEvaluated; 

    bool spinflag;
    bool clearable;
    bool bFreeSpins;
    bool bfsWheel;
    int freeSpinsRemaining;
    int freeSpinsResult;
    double freeSpinsWinAmt;
    bool bBonus;
    int index;
    bool clr;
    /// <summary>
    /// Cleared by MR; while true, refreshChips is ignored and DoubleBet and OddEvenBet refuse to
    /// act.
    /// </summary>
    bool isWaitingForResponse;
    /// <summary>
    /// Keeps StartBonusUpdating cycling names; StopUpdatingBonus clears it.
    /// </summary>
    bool updateBonus;
    /// <summary>
    /// Bonus index from MR into bonusStrings and bonusSprites. Bonus images, history suffixes and
    /// the bonus win screen appear only for values above 0, and a missing or non-numeric value
    /// parses to 0.
    /// </summary>
    int m_indexBonusResult;
    /// <summary>
    /// True while a short alert or the win display holds the alert area; ShowAlert drops temporary
    /// messages while it is set.
    /// </summary>
    bool bMsgDirty;
    /// <summary>
    /// Set by the red zone, at once or through SetSendBetBool; Update sends the bets on its next
    /// pass and clears it, so one MD request goes out per setting.
    /// </summary>
    bool canSendBetDetails;

    /// <summary>
    /// Creates the region dictionary before OnBetRegionCreated can add to it and hides every
    /// history slot; the history bar methods show them one by one as results come in.
    /// </summary>
    private void Awake()
    {
        dictBetRegions = new Dictionary<JQKBetRegion.BetType, List<JQKBetRegion>>();
        for (int i = 0; i < m_prevResults.Length; i++)
            m_prevResults[i].gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts at 0, which no camera aspect equals, so the first Update places the wheel.
    /// </summary>
    float m_aspect = 0;

    // Use this for initialization
    void Start()
    {
        // A failing resolution change is ignored and the rest of Start still runs.
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception e)
        { }
        results = GetComponent<JQKResults>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        audioSrc = GetComponent<AudioSource>();

        // Every extension response (MR, refreshChips, TIME and others) arrives in
        // OnGameMoveResponse; OnDestroy removes this listener.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        // allBets is what SendBetDetails sends; allBetsInfo holds the chip objects at the same
        // indexes.
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();


        // The round clock starts from the server's time, asked here (TIME starts the timer module).
        getTime();

        // FindGameObjectsWithTag returns only active objects, so Disable-tagged objects inactive
        // at this point are not toggled later.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");

        bingoAtlas = otherScript.GetComponent<BingoAtlas>();

        // for result history box details
        HistoryWindow.SetActive(false);
        RulesWindow.SetActive(false);
        alertBox.gameObject.SetActive(false);
        alertBoxAferRedZone.gameObject.SetActive(false);
        MenuButton.gameObject.SetActive(false);
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        // An exception in this group ends it early; the steps after the failing one are skipped
        // and Start goes on.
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
        catch (Exception e)
        { }

        playerIDLabel.text = networkManager.userID;
        HandIdLabel.text = "";
        // A coroutine runs up to its first yield at once, so the balance label is filled now;
        // IsReady then lets Update handle keys and lets SetWinAmount reset handId.
        StartCoroutine(GetBalance());
        IsReady = true;

        // Fills the history bar from the network manager's stored past results.
        pastResult();
    }



    /// <summary>
    /// Checks the connection every physics step; isNetworkAlertShown limits the alert to one.
    /// </summary>
    private void FixedUpdate()
    {
        checkNetwork();
    }

    void Update()
    {
        // The aspect check comes before the window and ready gate, so the wheel is placed even
        // while History or Rules is open.
        if (m_aspect != Camera.main.aspect)
        {
            m_aspect = Camera.main.aspect;
            SetWheelPosition();
        }
        if (IsWindowOpened || !IsReady)
            return;

        // Shortcuts C, D and keypad period act only when their button is visible, so they follow
        // the buttons' gating; at most one of them runs per frame.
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
            if (rebetButton.gameObject.activeSelf)
                Rebet();
        }

        // With chips on the table allBets is sent; with none, an MD request without the MDOS array
        // still goes out.
        if (canSendBetDetails)
        {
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
    /// On the first frame without a connection, shows a type 2 network alert, which after three
    /// seconds hides and asks the network manager to reload the login screen.
    /// </summary>
    void checkNetwork()
    {
        if (!sfxServer.IsConnected && !isNetworkAlertShown)
        {
            isNetworkAlertShown = true;

            showAlertBoxNW("Please Wait Network is not Responding", 2);
        }

    }


    /// <summary>
    /// Same alert and reload as checkNetwork but without the once-only guard; MR uses it when
    /// reading the result fails.
    /// </summary>
    void checkNetwork1()
    {

        showAlertBoxNW("Please Wait Network is not Responding", 2);
    }


    /// <summary>
    /// Waits three seconds, shows ReLogin Again and loads build index 0.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3f);
        ShowAlert("ReLogin Again", 1);
        SceneManager.LoadScene(0);
    }
    int correction = 0;
    //Method to request to set the time for the next earliest possibility
    void SetTime(int v)
    {
        // Shifts networkManager.timeValue by the gap between v and ElapsedSeconds + getTimeValue:
        // v 30, 5 elapsed seconds and getTimeValue 20 add 5.
        correction = v - (ElapsedSeconds + networkManager.getTimeValue);
        networkManager.timeValue += correction;

        correction = 0;
    }    

    //Method to set wheel position as per screen position
    void SetWheelPosition()
    {
        // Only aspects from 1.25 up to but not including 1.5 (4:3 is 1.33) move and rescale the
        // wheel; other aspects keep whatever transform it already has.
        Transform wheelT = wheelPanel.GetComponent<Transform>();
        if (m_aspect < 1.5f && m_aspect >= 1.25f)
        {
            wheelT.transform.localPosition = new Vector3(-281f, 0, 0);
            wheelT.transform.localScale = new Vector3(0.82f, 1.22f, 0f);
        }
    }

    /// <summary>
    /// Groups regions by bet type, making the list on the first region of a type; a region
    /// registered twice is listed twice.
    /// </summary>
    public override void OnBetRegionCreated(JQKBetRegion region)
    {
        List<JQKBetRegion> _betRegions;
        if (!dictBetRegions.TryGetValue(region.betType, out _betRegions))
        {
            _betRegions = new List<JQKBetRegion>();
            dictBetRegions.Add(region.betType, _betRegions);
        }
        _betRegions.Add(region);
    }

    void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    /// <summary>
    /// Appends one row to five parallel Text columns. Each column gets the same number of newlines
    /// per call, which keeps rows aligned; from the second call each column first gets an extra
    /// newline, giving a blank line between rows.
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

        // Normal hands and free-spin hands get a numbered row; a free-spin-wheel row outside free
        // spins is unnumbered with "-" as stake. During free spins the won column shows "-" until
        // freeSpinsRemaining reaches 0.
        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel.text += "\n" + count.ToString();
            LbHandId.text += "\n" + handId;
            m_lPlayLabel.text += "\n" + totalBet.ToString();
            if (!bFreeSpins)
            {
                m_lWonLabel.text += "\n" + m_sWon;
            }
            else
            {
                if(freeSpinsRemaining>0)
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

        // int.Parse throws on a non-numeric JQK_Result; a bonus name is appended only for a bonus
        // index above 0.
        LblWinningHand.text += "\n" + getResultName(int.Parse(JQK_Result));

        if (m_indexBonusResult > 0)
        {
            LblWinningHand.text += " ("+bonusStrings[m_indexBonusResult] + ")";
        }
        flag = 1;
    }



    /// <summary>
    /// Results 0 to 11 run through Club, Spade, Heart, Diamond with faces J, Q, K each, so the suit
    /// is n / 3 and the face n % 3: 7 gives Heart Q. 12 is Joker; any other value gives an empty
    /// string.
    /// </summary>
    string getResultName(int no)
    {
        string resultText = "";
        switch (no)
        {
            case 0:
                resultText = "Club J";
                break;
            case 1:
                resultText = "Club Q";
                break;
            case 2:
                resultText = "Club K";
                break;
            case 3:
                resultText = "Spade J";
                break;
            case 4:
                resultText = "Spade Q";
                break;
            case 5:
                resultText = "Spade K";
                break;
            case 6:
                resultText = "Heart J";
                break;
            case 7:
                resultText = "Heart Q";
                break;
            case 8:
                resultText = "Heart K";
                break;
            case 9:
                resultText = "Diamond J";
                break;
            case 10:
                resultText = "Diamond Q";
                break;
            case 11:
                resultText = "Diamond K";
                break;
            case 12:
                resultText = "Joker";
                break;
            default:
                break;
        }
        return resultText;
    }

    /// <summary>
    /// Shared by History and Rules so only one of the two windows opens at a time; each Hide clears
    /// it.
    /// </summary>
    bool isDirty = false;

    bool isNetworkAlertShown;

    /// <summary>
    /// Blocked while a refresh amount waits to be accepted, like Rules, Clear, Rebet and Double.
    /// </summary>
    public void ShowHistory()
    {
        if (isDirty)   //to prevent multiple pressing of the History button.. and prevent errors.
            return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        isDirty = true;
        HistoryWindow.SetActive(true);
        DisplayHistory(true);
    }

    public void HideHistory()
    {
        DisplayHistory(false);
        HistoryWindow.SetActive(false);
        isDirty = false;

    }
    /// <summary>
    /// In rebet mode only the Rebet button is hidden or shown. Otherwise opening hides Clear and
    /// Double and sets clearable when bets exist; closing shows them again only if clearable and
    /// then resets it. With totalBet 20: open hides them and sets clearable; close shows them and
    /// clears it. With no bets, close shows nothing.
    /// </summary>
    void DisplayHistory(bool bShow)
    {
        if (bIsRebetNSpinOn)
            EnableRebetButton(!bShow);
        else if (bShow || clearable)
        {
            EnableClearButton(!bShow);
            EnableDoubleButton(!bShow);
            if (totalBet != 0)
            {
                clearable = bShow;
            }
            else
            {
                clearable = !bShow;
            }
        }
        EnableRulesButton(!bShow);
        SetClickButtons(!bShow);
        // While IsWindowOpened is true, Update skips the key shortcuts.
        IsWindowOpened = bShow;
    }
    public void ShowRules()
    {
        if (isDirty)   //to prevent multiple pressing of the Rules button.. and prevent errors.
            return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        isDirty = true;
        RulesWindow.SetActive(true);
        DisplayRules(true);
    }
    public void HideRules()
    {
        DisplayRules(false);
        RulesWindow.SetActive(false);
        isDirty = false;
    }
    /// <summary>
    /// Same button handling as DisplayHistory, but greys the History button instead of Rules.
    /// </summary>
    void DisplayRules(bool bShow)
    {
        IsWindowOpened = bShow;
        if (bIsRebetNSpinOn)
        {
            EnableRebetButton(!bShow);
        }
        else if (bShow || clearable)
        {
            EnableClearButton(!bShow);
            EnableDoubleButton(!bShow);
            if (totalBet != 0)
            {
                clearable = bShow;
            }
            else
            {
                clearable = !bShow;
            }
        }
        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);
    }

    /// <summary>
    /// Disables the Button components, not their GameObjects, so the buttons stay visible but
    /// ignore clicks.
    /// </summary>
    void SetClickButtons(bool bEnable)
    {
        foreach (var goDisable in m_gDisableClick)
        {
            var btn = goDisable.GetComponentsInChildren<Button>();
            foreach (Button b in btn)
            {
                b.enabled = bEnable;
            }
        }
    }
    /// <summary>
    /// Sets the balance from networkManager.DRealChips and ends after one yield.
    /// </summary>
    IEnumerator GetBalance()
    {
        float deltaTime = Time.deltaTime;

        SetBalanceAmout(networkManager.DRealChips);

        yield return null;
    }
    /// <summary>
    /// 105.75 gives dBalance 105 and fractdBalance 0.75, shown as 105.75. The cast truncates toward
    /// zero, so -1.5 gives -1 and -0.5.
    /// </summary>
    void SetBalanceAmout(double _balanceAmt)
    {
        double_dBalance = _balanceAmt;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
    }

    /// <summary>
    /// Runs every check and returns false if any fails. Each failure calls ShowAlert, which ignores
    /// new text while a message is up, so only the first failing check's text appears. Example:
    /// minBet 10, nothing on the position and a 5 chip fails the minimum; with 5 already there the
    /// same chip passes.
    /// </summary>
    bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool ret = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!", 3);
            ret = false;
        }
        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet", 3);
            ret = false;
        }

        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
                ShowAlert("Insufficient Balance To Place Bet", 3);
            else
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position", 3);
            ret = false;
        }
        // This tests what is already on the position, not the sum with the new chip;
        // CheckForOverrideBet tests the sum against the maximum.
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position", 3);
            ret = false;
        }

        return ret;
    }

    /// <summary>
    /// Sums betAmount over all allBets entries with this type and position; CheckForOverrideBet
    /// merges chips per position, so this is normally one entry.
    /// </summary>
    double getBetAmtOnPos(int bettype, string betPos)
    {
        double amt = 0;
        var betSfsObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            betSfsObj = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == betSfsObj.GetUtfString(betPosition) && bettype == betSfsObj.GetInt(betType))
            {
                amt += betSfsObj.GetDouble(betAmount);
            }
        }
        return amt;
    }

    /// <summary>
    /// Stops the pending auto-hide, hides the alert and clears bMsgDirty so the next ShowAlert is
    /// shown.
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
    /// Places one chip of betAmt on a region. It refuses in rebet mode or on failed limits, charges
    /// last round's chips again on the first chip after a spin, then either merges the chip into
    /// the position's existing bet or creates a new entry and chip object.
    /// </summary>
    public override void AddSFSBetObject(JQKBetRegion betRegion)
    {

        // The first chip of a round clears the previous result's blink and highlights.
        if (totalBet <= 0)
        {
            stopBlinkResult();
            resetPrevResultHighlight(false);
            highlightBG.gameObject.SetActive(false);
        }
        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Rebet button");
            return;
        }

        if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
            return;

        // First chip after a spin: if dBalance still covers last round's total, those chips are
        // kept and charged again as totalBet; otherwise checkNclearRebet clears them. Either way
        // the table counts as a new bet from here.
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
        double maxAmtAllowedPerBet = betAmt;
        // A chip larger than the region's maximum is refused, not capped.
        if (betAmt > betRegion.maxBetLimit)
        {
            maxAmtAllowedPerBet = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position", 3);
            return;
        }


        // When the chip exceeds the whole balance, the rest of the balance is bet instead if it
        // lifts the position above its minimum: balance 7, chip 10, minimum 5 places 7.
        if (maxAmtAllowedPerBet > dBalance)
        {
            if ((getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos) + dBalance) > betRegion.minBetLimit)
            {
                maxAmtAllowedPerBet = dBalance;
            }
            else
            {
                ShowAlert("Insufficient balance to play", 3);
                return;
            }

        }

        // True means the position already had a bet and the chip was merged or refused there; only
        // false creates a new entry.
        if (CheckForOverrideBet(betRegion.BetPos, betRegion.BetTypeNumber, maxAmtAllowedPerBet, betRegion.maxBetLimit))
        {
        }
        else
        {
            if (totalBet + maxAmtAllowedPerBet > maxTotalBetLimit)
            {
                ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 3);
                return;
            }
            // totalBet, balance and labels change first, then the chip object and SFS entry are
            // appended to allBetsInfo and allBets together, keeping index i the same bet in both,
            // which RemoveBet, DoubleBet and CheckForOverrideBet rely on.
            totalBet += maxAmtAllowedPerBet;
            totalBetLabel.text = totalBet.ToString();
            dBalance = (dBalance - maxAmtAllowedPerBet);
            balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";


            // The chip goes under the region's child named BetPos and is scaled to 1.5 after
            // parenting.
            Transform bet = Instantiate(chipPlacedPrefab) as Transform;
            bet.localScale = new Vector3(1, 1, 1);
            Transform betPos = betRegion.transform.Find("BetPos");
            bet.SetParent(betPos);
            bet.position = betPos.position;
            bet.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            UpdatePlacedChip(bet, maxAmtAllowedPerBet);
            allBetsInfo.Add(new betInfo(bet, betRegion.maxBetLimit, maxAmtAllowedPerBet.ToString(), (int)betRegion.betType, betRegion.BetPos));
            var betSfsObj = new SFSObject();
            betSfsObj.PutInt(betType, betRegion.BetTypeNumber);
            betSfsObj.PutUtfString(betPosition, betRegion.BetPos);
            betSfsObj.PutDouble(betAmount, maxAmtAllowedPerBet);
            betSfsObj.PutInt(maxbetlimit, betRegion.maxBetLimit);
            allBets.AddSFSObject(betSfsObj);


            try
            {
                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            catch (Exception e)
            { }

            // The first chip on an empty table swaps Rebet for Clear and Double.
            if (!clearButton.gameObject.activeSelf)
            {
                if (rebetButton.gameObject.activeSelf)
                    EnableRebetButton(false);
                EnableClearButton(true);
                EnableDoubleButton(true);
            }
        }
        // The Double button blinks after every placement that reaches here, merged or refused.
        doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StartTweening();
    }

    /// <summary>
    /// Returns true whenever a bet with this type and position exists, whether the chip was added
    /// to it or refused, and false when the position is empty. Merge example: 10 on the position, a
    /// 5 chip, maxBet 50 and totalBet 30 give an entry of 15, totalBet 35 and 5 off dBalance.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)   //betamt is placed either by the player in one of the box or double bet option.
    {
        double amtLeft = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double amtToIncreaseMaxTotalBet = totalBet;
        var betSfsObj = new SFSObject();

        for (int i = 0; i < allBets.Size(); i++)
        {
            betSfsObj = (SFSObject)allBets.GetSFSObject(i);

            var betamtsfssob = betSfsObj.GetDouble(betAmount);
            if (_betPos == betSfsObj.GetUtfString(betPosition) && _betType == betSfsObj.GetInt(betType))
            {
                // A position at its maximum, or a table at its total limit, takes no more.
                if (betamtsfssob == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowAlert("Max Bet Limit Reached!", 3);
                    return true;
                }

                //we are increasing only the bet of one box that has possibility of reaching individual limit.
                double prevTotal = amt;
                amt += betamtsfssob;
                //if this itself reaches beyond the maximum limit for the total bet then show and return.
                if (prevTotal + amtToIncreaseMaxTotalBet > maxTotalBetLimit)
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
                amtToIncreaseMaxTotalBet += prevTotal;
                if (amtToIncreaseMaxTotalBet > maxTotalBetLimit) //total bet reaches max total bet limit.

                {
                    if (!individualMaxFlag)
                    {
                        amtLeft = _maxBet - totalBet;
                        amt = amtLeft + betamtsfssob;
                    }
                    // Caps totalBet at the table limit and marks the table full, which refuses
                    // further merges.
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = amtToIncreaseMaxTotalBet;
                }

                // What leaves the balance depends on the cap: normally the new chip, or only the
                // room left under the limit when the total cap was hit.
                if (individualMaxFlag)
                {
                    dBalance -= prevTotal;
                }
                else if (totalMaxFlag)
                {
                    dBalance -= amtLeft;
                }
                else
                {
                    dBalance -= prevTotal;
                }

                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
                totalBetLabel.text = totalBet.ToString() ?? "";

                // The merged amount is written to the same index in both lists, so chip label and
                // sent bet agree.
                UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);

                try
                {
                    audioSrc.clip = clickSound;
                    audioSrc.Play();
                }
                catch (Exception e)
                { }
                return true;
            }
        }
        return false;
    }   

    /// <summary>
    /// Shows the stake on the chip and picks the sprite of the largest chipsAmount value not above
    /// it: 75 picks index 3 (50), and amounts under 2 keep index 0. chips needs a sprite for each
    /// chipsAmount value.
    /// </summary>
    void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<TextMeshProUGUI>().text = amt.ToString();
        Image img = bet.GetComponentInChildren<Image>();
        int spriteIndex = 0;
        for (int i = 0; i < chipsAmount.Length; i++)
        {
            if (amt >= chipsAmount[i])
                spriteIndex = i;
        }

        img.sprite = chips[spriteIndex];
    }




    /// <summary>
    /// Handles extension responses by cmd: MR starts the spin and stores the round's result, bonus,
    /// win and balance; refreshChips queues or blinks a refresh; TIME sets the clock. Other
    /// commands change nothing.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject dataObject = (SFSObject)evt.Params["params"];
        string r1Result;
        switch (cmd)
        {
            case "MR":
                // Failures reading handid or comment are ignored, so the spin still starts.
                if (SceneManager.GetActiveScene().name.Equals(loadLevelLabel))
                {
                    string cmt = string.Empty;
                    try
                    {
                        handId = dataObject.GetUtfString("handid");
                        cmt = dataObject.GetUtfString("comment");
                    }
                    catch (Exception e)
                    { }

                    mrFlag = true;
                   
                    isWaitingForResponse = false;

                    // The wheel starts turning first; DestFinalWheelPosition then sets where it
                    // stops.
                    StartWheelRotation();
                    
                    timerController.StartTimer(9f, true, m_greenZone, this);

                    try
                    {
                        r1Result = dataObject.GetUtfString("result");
                        if (r1Result != null)
                            DestFinalWheelPosition(r1Result);
                        string bonus = dataObject.GetUtfString("bonus");
                        string bonusAmount = dataObject.GetUtfString("bonusamount");
                        string bonusComboAmt = dataObject.GetUtfString("bonuscomboamount");
                        // TryParse leaves 0 for a missing or non-numeric value, so such a response
                        // counts as no bonus.
                        int.TryParse(bonus, out m_indexBonusResult);
                        int.TryParse(bonusAmount, out bonusAmt);
                        int.TryParse(bonusComboAmt, out comboBonus);
                       
                    }
                    catch (Exception e)
                    {
                        // A failing result read logs and shows the network alert, which reloads
                        // the login screen after three seconds.
                        Debug.LogError("WoR: Exception arrived" + e.Message);
                        checkNetwork1();
                    }
                   
                    m_winAmt = dataObject.GetUtfString("winamount");

                    // An unreadable realchips keeps the earlier arrivedBalance and sets dBalance
                    // to -1.
                    try
                    {
                        arrivedBalance = double.Parse(dataObject.GetUtfString("realchips"));
                    }
                    catch (Exception e)
                    {
                        dBalance = -1;
                    }
                    clr = false;
                }
                break;
            case "comment":
                var keys = dataObject.GetKeys();
                break;
            case "refreshChips":
                // Two checks run in turn. If the last TIME equals the network time after an MR,
                // only the new balance is stored. Then, while no response is awaited, a refresh
                // during a spin or before ready stores the balance for SetWinAmount and returns;
                // otherwise the first refresh blinks the Refresh button and later ones add to
                // refreshAmt until accepted.
                if (SceneManager.GetActiveScene().name == loadLevelLabel && tot == networkManager.getTimeValue && mrFlag==true)
                {
                    tempDBalance = dataObject.GetDouble("realchips");
                    isRefreshChips = true;
                }
                if (SceneManager.GetActiveScene().name == loadLevelLabel && !isWaitingForResponse)
                {
                    isRefreshChips = true;
                    if (bIsWheelRotating || !IsReady)
                    {
                        tempDBalance = dataObject.GetDouble("realchips");
                        return;
                    }//start blinking the refresh amount.
                    if (!isRefreshTaken)
                    {
                        try
                        {
                            refreshAmt = dataObject.GetDouble("refreshAmount");
                            strtBlinkRefresh();
                            isRefreshTaken = true;
                        }
                        catch (Exception e)
                        { }
                    }

                    else
                    {
                        double tempRefAmt = dataObject.GetDouble("refreshAmount");
                        refreshAmt = refreshAmt + tempRefAmt;
                    }
                }
                break;

            case "TIME":
                int n= dataObject.GetInt("timer");
                int nextNum = dataObject.GetInt("nextHandStart");
                // The first TIME (asked by Start) gives the joining round's time, which the timer module starts from.
                if (tot == 0) { networkManager.timeValue = n; timeModule.Intialize(networkManager, m_greenZone, this, timerController); }
                tot = n;
                    canUpdateTimer = true;
                    bUpdateTheTimer = true;
                break;

            case "payoutdetails":
                break;
            default:
                break;

        }
    }
    /// <summary>
    /// Each label shows ten times its payout with two decimals: 2.5 shows 25.00. A payout without a
    /// label throws; the catch logs it and the loop goes on.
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
                UnityEngine.Debug.Log("exception coming " + e.Message);
            }
        }
    }

    /// <summary>
    /// Sends MD to the last joined room; MDOS carries allBets only when bEmpty is false. emptyflag
    /// records which kind went out, and highlights are cleared either way.
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        sendFlag = false;
        emptyflag = bEmpty;
        SFSObject sfsob = new SFSObject();
        if (!bEmpty)
        {
            sfsob.PutSFSArray("MDOS", allBets);
        }
        Debug.Log(sfsob.GetDump() + "betDetails");
        sfxServer.Send(new ExtensionRequest("MD", sfsob, sfxServer.LastJoinedRoom));

        resetPrevResultHighlight(false);
        highlightBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// int.Parse throws on a non-numeric result, which the MR handler catches; JQK_Result then
    /// keeps its earlier value.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos)
    {
        baseWheel.NumberToStop = int.Parse(r1Pos);
        JQK_Result = r1Pos;
    }

    /// <summary>
    /// Runs once. Each stored result is "result-bonus": bonus code 0 shows N, 1 shows 2X and any
    /// other value 3X, so "7-1" adds result 7 marked 2X. Entries that fail to parse are logged and
    /// skipped; index counts the added ones.
    /// </summary>
    void pastResult()
    {
        if (ispastResult)
        {
            ispastResult = false;
            if (networkManager.gamePastResult.Count > 0)
            {
                foreach (string element in networkManager.gamePastResult)
                {
                    try
                    {
                        List<string> value = new List<string>();
                        value.Add(element);
                        string[] res = SplitResult(value);
                        int x = int.Parse(res[0]);
                        int y = int.Parse(res[1]);
                        string config = "" + x;
                        string configText = string.Empty;

                        switch (y)
                        {
                            case 0:
                                configText = "N";
                                break;
                            case 1:
                                configText = "2X";
                                break;
                            default:
                                configText = "3X";
                                break;
                        }
                        UpdatePastHistoryBar(config, configText);
                        index++;
                    }
                    catch
                    {
                        Debug.Log("exception came in pastresult");
                    }
                }
            }
        }

    }

    /// <summary>
    /// Each pass replaces res, so the split of the last string is returned: ["7-1"] gives
    /// {"7","1"}, and an empty list gives an empty array.
    /// </summary>
    private string[] SplitResult(List<string> list)
    {
        string[] res = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            res = list[i].Split('-');
        }
        return res;
    }


    /// <summary>
    /// Fills hidden slots left to right until all are used; after that each slot copies the one to
    /// its right and the newest goes into the last slot, so the bar scrolls left. numberColors is
    /// indexed by result and needs an entry for every result that can arrive.
    /// </summary>
    void UpdatePastHistoryBar(string res, string BonusText)
    {
        int r1Res = int.Parse(res);
        if (m_prevResultCount < m_prevResults.Length)
        {
            JQKHistoryResult result = m_prevResults[m_prevResultCount];
            result.background.sprite = bingoAtlas.GetSpriteOfName("Bet" + res);
            result.gameObject.SetActive(true);
            result.SetResult(res, BonusText, numberColors[r1Res]);
            m_prevResultCount++;
        }
        else
        {
            for (int i = 0; i < m_prevResults.Length - 1; i++)
            {
                m_prevResults[i].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + m_prevResults[i + 1].textResult.text.Trim());
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }
            m_prevResults[m_prevResults.Length - 1].SetResult(res, BonusText, numberColors[r1Res]);
            m_prevResults[m_prevResults.Length - 1].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + r1Res.ToString());
        }
    }

    /// <summary>
    /// Same scrolling as UpdatePastHistoryBar for the result just spun, with the bonus name from
    /// MR. While filling, the previous newest slot loses its highlight; once full, the last slot is
    /// tinted green.
    /// </summary>
    void UpdateHistoryBar()
    {
        int r1Res = int.Parse(JQK_Result);
        //blink the background for the number block.
        blinkBetRegion();
        if (m_prevResultCount < m_prevResults.Length)
        {
            JQKHistoryResult result = m_prevResults[m_prevResultCount];
            result.gameObject.SetActive(true);
            result.background.sprite = bingoAtlas.GetSpriteOfName("Bet" + r1Res.ToString());
            result.SetResult(JQK_Result, bonusStrings[m_indexBonusResult], numberColors[r1Res]);
            resetPrevResultHighlight(false);
            m_prevResultCount++;
        }
        else
        {
            for (int i = 0; i < m_prevResults.Length - 1; i++)
            {
                m_prevResults[i].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + m_prevResults[i + 1].textResult.text.Trim());
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }
            m_prevResults[m_prevResults.Length - 1].SetResult(r1Res.ToString(), bonusStrings[m_indexBonusResult], numberColors[r1Res]);
            m_prevResults[m_prevResults.Length - 1].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + r1Res.ToString());
            resetPrevResultHighlight(true);
        }

    }


    void blinkBetRegion()
    {
        StartCoroutine("blinkResult");
    }
    /// <summary>
    /// Acts only once a result exists; stops the blink started by name and makes the winning region
    /// transparent.
    /// </summary>
    private void stopBlinkResult()
    {
        if (JQK_Result != null)
        {
            StopCoroutine("blinkResult");
            int res = int.Parse(JQK_Result);
            betRegions[res].GetComponent<Image>().color = new Color(1, 1, 1, 0);
        }
    }
    /// <summary>
    /// Alternates the winning region green for 0.4 s and clear for 0.3 s. timer does not change
    /// inside the loop, so it runs until stopBlinkResult stops it by name, which needs the string
    /// start used in blinkBetRegion.
    /// </summary>
    IEnumerator blinkResult()
    {
        int res = int.Parse(JQK_Result);
        float timer = 0;
        timer += Time.deltaTime;
        while (timer > 0)
        {
            betRegions[res].GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.4f);
            betRegions[res].GetComponent<Image>().color = Color.clear;
            yield return new WaitForSeconds(0.3f);
        }
    }
    /// <summary>
    /// true tints the newest slot green and false turns it back to white. Past 11 results the
    /// newest is slot 11; below that, false uses slot count-1 and does nothing at 0, while true
    /// uses slot count.
    /// </summary>
    private void resetPrevResultHighlight(bool flag)
    {
        if (flag)
        {
            if (m_prevResultCount > 11)
                m_prevResults[11].background.color = new Color(0f, 1, 0, 1f);
            else
                m_prevResults[m_prevResultCount].background.color = new Color(0f, 1f, 0, 1f);
        }
        else if (m_prevResultCount > 11)
            m_prevResults[11].background.color = new Color(1, 1, 1, 1);
        else if (m_prevResultCount != 0)
            m_prevResults[m_prevResultCount - 1].background.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Logs its own method name as an error and does nothing else.
    /// </summary>
    public void SendBetInfo()
    {
        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().Name);
    }
    /// <summary>
    /// Saves this round's total as prevBetTotal and marks the chips as paid (bIsnewBet false), so
    /// the first chip, Double or Rebet after the spin charges them again.
    /// </summary>
    public override void StartWheelRotation()
    {
        HideAlertBox();
        RotateWheel();
        prevBetTotal = totalBet;
        bIsnewBet = false;
    }

    void RotateWheel()
    {
        // Stays true until CheckIfWheelHasStop; DoubleBet, OddEvenBet, Rebet, ClearAllBet and
        // refreshChips check it.
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
    }

    /// <summary>
    /// Cycles bonus names every 0.2 s while the wheel turns, then shows the MR bonus; the bonus
    /// image appears only for an index above 0.
    /// </summary>
    private IEnumerator StartBonusUpdating()
    {
        updateBonus = true;

        WaitForSeconds delay = new WaitForSeconds(0.2f);
        txtBonus.gameObject.SetActive(true);
        int indexBonus = 0;
        while (updateBonus)
        {
            txtBonus.text = bonusStrings[indexBonus++ % bonusStrings.Length];
            yield return delay;
        }
        txtBonus.text = bonusStrings[m_indexBonusResult];
        if (m_indexBonusResult > 0)
        {
            imageBonus.sprite = bonusSprites[m_indexBonusResult];
            imageBonus.gameObject.SetActive(true);
        }
    }

    public override void StopUpdatingBonus()
    {
        updateBonus = false;
    }
    /// <summary>
    /// betAmt becomes the chip value and its button turns non-interactable while the previous one
    /// is re-enabled. Chip numbers start at 1, hence betChips[_chip - 1]; lastBetChip 0 means none
    /// chosen yet.
    /// </summary>
    private void AddChip(int _amt, int _chip)
    {
        betAmt = _amt;
        if (lastBetChip != 0)
            betChips[lastBetChip - 1].interactable = true;
        lastBetChip = _chip;
        betChips[lastBetChip - 1].interactable = false;
    }
    /// <summary>
    /// Chip handlers: chip 1 is 2 up to chip 8 at 3000, the same order as chipsAmount.
    /// </summary>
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
    public void AddChip1k()
    {
        AddChip(1000, 7);
    }
    public void AddChip3k()
    {
        AddChip(3000, 8);
    }

    /// <summary>
    /// Empties both bet lists, removing from the end, and destroys the chip objects. Stakes return
    /// to dBalance only while bIsnewBet is true, as only then were they taken from it. totalBet is
    /// kept as prevBetTotal before it is zeroed.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        if (allBets == null)
            return;
        int nMultiToBet = allBets.Size();
        int i = (nMultiToBet - 1);
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(i);
            i = (allBets.Size() - 1);
        }
        foreach (betInfo temp in allBetsInfo)
            Destroy(temp.chipsPlaced.gameObject);
        allBetsInfo.Clear();

        if (bIsnewBet)
        {
            dBalance = (dBalance + totalBet);
            balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
        }
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        lastWin.text = "";
        results.ClearBet();
        bIsInitbet = true;
        bIsRebetNSpinOn = false;
        EnableClearButton(false);
        EnableDoubleButton(false);
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
        highlightBG.gameObject.SetActive(false);
        bIsnewBet = true;
    }

    /// <summary>
    /// CheckIfWheelHasStop calls this outside free spins and bonus. A played hand (handId not "0")
    /// gets its label and a history row; the win or try sound depends on the parsed amount, then
    /// the win display runs and the server balance is applied.
    /// </summary>
    public void SetWinAmount()
    {
        Debug.Log("showTweenLabelWasCalled3" + Time.timeSinceLevelLoad.ToString());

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
        double winamt = double.Parse(m_winAmt);

        if (winamt > 0)
        {
            GetComponent<AudioSource>().clip = winSound;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound;
            GetComponent<AudioSource>().Play();
        }

        Debug.Log("showTweenLabelWasCalled4" + Time.timeSinceLevelLoad.ToString());
        ShowTweenLabel(winamt);

        // A refresh still waiting for the Refresh button is left out of the result's balance, as
        // the button adds it; one that arrived while the wheel was busy gives the balance itself.
        if (!isRefreshChips || isRefreshTaken)
        {
            SetBalanceAmout(arrivedBalance - refreshAmt);
        }
        else
        {
            SetBalanceAmout(tempDBalance);
            tempDBalance = 0;
            isRefreshChips = false;
        }
        // handId returns to "0", so a later stop without an MR shows dashes and adds no history
        // row.
        if (IsReady)
        {

            handId = "0";
        }
    }
    private void ActivateMainWindow()
    {
        EnableWindows(true);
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
    /// Keeps raycastMenu active for 0.55 s, the length of the first opening tween, on every menu
    /// toggle.
    /// </summary>
    IEnumerator ButtonClickable()
    {
        float delay = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(delay);
        raycastMenu.SetActive(false);
    }
    /// <summary>
    /// Opening drops the three buttons to -90, -137 and -183 with staggered bounce tweens; closing
    /// moves all three to -30. isMenuClosed picks the direction; ClearAllBet sets it false first to
    /// force a close.
    /// </summary>
    void OpenButtonTabsInMenu()
    {
        if (isMenuClosed)
        {
            historyBtnTween = historybtn.transform.DOLocalMoveY(-90, 0.55f).SetEase(Ease.OutBounce);
            rulesBtnTween = rulesbtn.transform.DOLocalMoveY(-137, 0.7f).SetEase(Ease.OutBounce);
            closeBtnTween = closebtn.transform.DOLocalMoveY(-183, 0.8f).SetEase(Ease.OutBounce);

            isMenuClosed = false;
            Clickedcoroutine();
        }
        else
        {
            historybtn.transform.DOLocalMoveY(-30, 0.2f).SetEase(Ease.InBack);
            rulesbtn.transform.DOLocalMoveY(-30, 0.35f).SetEase(Ease.InBack);
            closebtn.transform.DOLocalMoveY(-30, 0.45f).SetEase(Ease.InBack);

            isMenuClosed = true;
            Clickedcoroutine();
        }
    }



    /// <summary>
    /// SetWinAmount runs before the history bar update and is skipped during free spins and bonus.
    /// Placed chips are hidden, not removed, so Rebet can show them again; Clear and Double stay
    /// hidden until the next chip.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        Debug.Log("showTweenLabelWasCalled2" + Time.timeSinceLevelLoad.ToString());
        GetComponent<AudioSource>().loop = false;
        bIsWheelRotating = false;

        if (!handId.Equals("0"))
        {
            HandIdLabel.text = handId;
        }

        if (!bFreeSpins && !bBonus)
            SetWinAmount();

        if (allBetsInfo != null)
        {
            foreach (var temp in allBetsInfo)
            {
                foreach (Transform bet in temp.chipsPlaced)
                {
                    bet.gameObject.SetActive(false);
                }
            }
        }

        UpdateHistoryBar();
        historybtn.interactable = true;

        EnableWoRWheel(false);
    }

    private void EnableRebetButton(bool bEnabled)
    {
        rebetButton.gameObject.SetActive(bEnabled);
    }
    private void EnableClearButton(bool bEnabled)
    {
        clearButton.gameObject.SetActive(bEnabled);
    }
    private void EnableDoubleButton(bool bEnabled)
    {
        doubleButton.gameObject.SetActive(bEnabled);
    }

    /// <summary>
    /// Only an active History button changes: interactable follows bEnabled and its first child
    /// Image turns white or grey. EnableRulesButton does the same for Rules.
    /// </summary>
    private void EnableHistoryButton(bool bEnabled)
    {
        if (Historybutton.gameObject.activeSelf)
        {
            Historybutton.interactable = bEnabled;
            if (bEnabled)
                Historybutton.GetComponentInChildren<Image>().color = Color.white;
            else
                Historybutton.GetComponentInChildren<Image>().color = Color.grey;
        }
    }

    private void EnableRulesButton(bool bEnabled)
    {
        if (Rulesbutton.gameObject.activeSelf)
        {
            Rulesbutton.interactable = bEnabled;
            if (bEnabled)
                Rulesbutton.GetComponentInChildren<Image>().color = Color.white;
            else
                Rulesbutton.GetComponentInChildren<Image>().color = Color.grey;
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
    /// True when dBalance still covers last round's total; otherwise the table is cleared,
    /// refunding only if bIsnewBet is true.
    /// </summary>
    private bool checkNclearRebet()
    {
        bool ret = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
        }
        else
        {
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// Same check as checkNclearRebet, but first waits for isEvaluated, clears it and yields the
    /// result as the coroutine's value.
    /// </summary>
    IEnumerator CheckNClearRebet()
    {
        yield return new WaitUntil(() => isEvaluated);
        bool ret = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
        }
        else
        {
            ret = true;
        }
        isEvaluated = false;
        yield return ret;
    }

    /// <summary>
    /// A temporary alert shows only when no other message holds the area; temp false forces it
    /// through. Temporary and type 3 alerts hide after 2 s through HideAlert, started by name so
    /// ShowTweenLabel can stop it.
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

    public void ShowAlertAfterRedZone(string msg, bool temp = true)
    {
        // | evaluates both sides; the box shows when temp is true or a message is up, and a
        // temporary one hides after 2 s.
        if (bMsgDirty | temp)
        {
            alertBoxAferRedZone.gameObject.SetActive(true);
            alertBoxAferRedZone.GetComponentInChildren<Text>().text = msg;

            if (temp)
                StartCoroutine("HideAlert");
        }
    }

    /// <summary>
    /// Hides both alert boxes, each clearing bMsgDirty if it was open.
    /// </summary>
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        HideAlertBox();
        HideAlertBoxAfterRed();
    }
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
    /// Does not set bMsgDirty or isAlertBoxActive; type 2 leads to the login reload after three
    /// seconds.
    /// </summary>
    void showAlertBoxNW(string msg,int type)
    {
        alertBox.gameObject.SetActive(true);      
        alertBox.GetComponentInChildren<Text>().text = msg;

        if(type==2)
        {
            StartCoroutine(HideAlertNetwork());
        }
       
    }

    IEnumerator HideAlertNetwork()
    {
        yield return new WaitForSeconds(3f);
        hideAlertBox();
        networkManager.reLoadLoginScreen();
    }



    void HideAlertBoxAfterRed()
    {
        if (alertBoxAferRedZone.gameObject.activeSelf)
        {
            alertBoxAferRedZone.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }

    void hideAlertBox()
    {
        alertBox.gameObject.SetActive(false);
        alertBox.GetComponentInChildren<Text>().text = "";
    }

	/// <summary>
	/// Starts the result lights; on a win it ends any pending alert, picks the bonus or plain win
	/// screen and plays its animator. m_totalBonusAmount is bonus plus combo only on a bonus result
	/// and is zeroed after, as bonusAmt and comboBonus are, so no amount carries into the next
	/// round.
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
                m_currentWinScreen = bonusWinScreen.GetComponent<JQKWinScreen>();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = 0;
                comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.GetComponent<JQKWinScreen>();
            }

            m_currentWinScreen.SetWinAmount(m_winAmt, bonusStrings[m_indexBonusResult], m_totalBonusAmount);
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", true);
            
        }
        m_totalBonusAmount = 0;

        StartCoroutine(ResetWinScreen());
    }
    /// <summary>
    /// After 1.5 s stops the win animation if bMsgDirty is set; 0.2 s later re-enables History and
    /// Rules when ready, frees the alert area and sets isEvaluated, which releases
    /// StartResetCoroutine.
    /// </summary>
    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(1.5f);
        if (bMsgDirty)
        {
            if (m_currentWinScreen)
                m_currentWinScreen.GetComponent<Animator>().SetBool("Play", false);
        }
        yield return new WaitForSeconds(0.2f);
        if (IsReady)
        {
            ActivateMainWindow();
        }
        bMsgDirty = false;

        EvaluationResultSet();
    }
    public void EvaluationResultSet()
    {
        isEvaluated = true;
    }
    private bool stopResultAnimation = false;

    /// <summary>
    /// Cycles all LightAnimation children through green, red and yellow every 0.4 s until Rebet or
    /// StartResetCoroutine sets stopResultAnimation; the bonus lights run with them on a bonus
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
        int i = 0;
        WaitForSeconds delay = new WaitForSeconds(0.4f);
        while (stopResultAnimation == false)
        {
            Color animColor = animationColors[i++ % animationColors.Length];
            foreach (Transform t in LightAnimation)
            {
                t.GetComponent<Image>().color = animColor;
            }
            yield return delay;
        }

        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);
    }
    /// <summary>
    /// Collect the sfsobj from sfsarray and check if bettype is _bettype and _betpos == betpos so that the obj willl be removed and increase the balance too while reducing the totalbet. Also destroy the chip prefab.
    /// </summary>
    /// <param name="_betType"></param>
    /// <param name="_betPos"></param> 
    public override void RemoveBet(int _betType, string _betPos)
    {
        // Outside rebet mode the stake was paid and returns to dBalance. In rebet mode last
        // round's chips are unpaid: the stake leaves totalBet and, if the table still counts as
        // last round's, the rest is charged now and rebet mode ends, making the remaining chips
        // this round's bet.
        SFSObject tempJSON = new SFSObject();
        int n = 0;
        bool b = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempJSON = (SFSObject)allBets.GetSFSObject(i);
            if (tempJSON.GetInt(betType) == _betType && tempJSON.GetUtfString(betPosition) == _betPos)
            {
                if (!bIsRebetNSpinOn)
                {
                    double betAmt = tempJSON.GetDouble(betAmount);
                    this.totalBet = (this.totalBet - betAmt);
                    this.totalBetLabel.text = totalBet.ToString() ?? "";
                    dBalance = dBalance + betAmt;
                }
                else
                {
                    double betAmt = tempJSON.GetDouble(betAmount);
                    this.totalBet = (this.totalBet - betAmt);
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    this.totalBetLabel.text = totalBet.ToString() ?? "";
                    prevBetTotal = totalBet;
                }
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                n = i;
                b = true;
                break;
            }
        }
        // Only the first match is removed, from both lists at the same index; any removal frees
        // the table limit.
        if (b)
        {
            allBets.RemoveElementAt(n);
            allBetsInfo.RemoveAt(n);
            if (bIsTableMaxBetLimit)
                bIsTableMaxBetLimit = false;
        }

        try
        {
            if (allBets.Size() <= 0 || allBets == null)
            {
                EnableClearButton(false);
                EnableDoubleButton(false);
                doubleButton.GetComponent<tweenButton>().StopTweening();
                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
            }
        }
        catch (Exception e)
        { }
    }
    /// <summary>
    /// Refused while a refresh is pending, after betting closes or in rebet mode; otherwise clears
    /// bets, result blink and highlights and closes the menu.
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
            ShowAlert("Please click on Rebet button");
            return;
        }
        if (!bIsWheelRotating || !isWaitingForResponse)
        {
            results.ClearBet();
            ClearAllBetOnTable();
            stopBlinkResult();
            resetPrevResultHighlight(false);
            highlightBG.gameObject.SetActive(false);
            isMenuClosed = false;
            OpenButtonTabsInMenu();

        }
    }
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);


        ClearAllBetOnTable();

    }
    /// <summary>
    /// Brings last round's chips back as this round's bet: if dBalance covers totalBet it is
    /// charged, the chips reappear and Clear and Double return; otherwise ClearAllBet empties the
    /// table. This label format pads to two integer digits, so 5.5 shows as 05.50.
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
        EnableRebetButton(false);
        bIsRebetNSpinOn = false;
        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
        resetPrevResultHighlight(false);

        if (!bIsWheelRotating)
        {
            if ((dBalance - totalBet) >= 0)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) ?? "";
                bIsnewBet = true;
                bIsInitbet = false;
                results.ClearBet();
                bIsRebetNSpinOn = false;
                EnableClearButton(true);
                EnableDoubleButton(true);
                doubleButton.GetComponent<tweenButton>().StartTweening();
                doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
                foreach (var temp in allBetsInfo)
                {
                    foreach (Transform bet in temp.chipsPlaced)
                    {
                        bet.gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                ShowAlert("Insufficient Balance");
                EnableClearButton(false);
                EnableDoubleButton(false);
                ClearAllBet();
                stopBlinkResult();
                return;
            }
        }
        HandIdLabel.text = "";
        stopBlinkResult();
    }
    /// <summary>
    /// True if doubling any one bet passes its own maximum: 30 with maximum 50 gives 60 &gt; 50.
    /// One such bet stops the whole double.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool ret = false;
        var sfsobj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (ret) break;
            sfsobj = (SFSObject)allBets.GetSFSObject(i);
            double tempAmt = sfsobj.GetDouble(betAmount);
            double tempMax = 0 + sfsobj.GetInt(maxbetlimit);
            if (tempAmt * 2 > tempMax)
                ret = true;
        }
        return ret;
    }
    /// <summary>
    /// odd picks indices 1, 3, 5 and so on, even picks 0, 2, 4. Each picked region is tested with
    /// the current chip through checkValidness, which shows its own alert; the first failure
    /// returns true.
    /// </summary>
    bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool ret = false;
        var sfsobj = new SFSObject();

        for (int i = 0; i < betRegions.Length; i++)
        {
            if (odd ? (i + 1) % 2 == 0 : i % 2 == 0)
            {
                var tempBetRegion = betRegions[i];
                if (!checkValidness(tempBetRegion.BetTypeNumber, tempBetRegion.BetPos, tempBetRegion.minBetLimit, tempBetRegion.maxBetLimit, betAmt))
                {
                    ret = true;
                    break;
                }
            }

        }
        return ret;
    }
    /// <summary>
    /// After the usual gates it refuses if twice the total passes the table limit or any bet would
    /// pass its maximum. If the chips are last round's (bIsnewBet false) their total is charged
    /// first, then each bet's doubling amount.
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
        else if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }
        else
        {

            if ((dBalance - totalBet) >= 0)
            {
                if ((totalBet + totalBet) > maxTotalBetLimit)
                {
                    ShowAlert("Double Bet Can't be done, due to Max Bet Limit ");
                    return;
                }
                if (isAnyBetReachedMaxBet())
                {
                    ShowAlert("Max Bet limit would be exceeded for one or more bets");
                    return;
                }
                if (!bIsnewBet && (dBalance - totalBet - totalBet) < 0)
                {
                    ShowAlert("Insufficient balance to Double");
                    return;
                }
                bool didBalHaveBet = false;
                if ((dBalance - totalBet) >= 0 && !bIsnewBet)
                {
                    dBalance -= totalBet;
                    didBalHaveBet = true;
                }
                bIsnewBet = true;
                results.ClearBet();
                lastWin.text = "";
                bIsRebetNSpinOn = false;
                SFSObject temp;
                for (int i = 0; i < allBets.Size(); i++)
                {
                    temp = (SFSObject)allBets.GetSFSObject(i);
                    double betamt = temp.GetDouble(betAmount);
                    if (totalBet >= maxTotalBetLimit)
                    {
                        ShowAlert("Total Max Bet Limit Reached!");
                        return;
                    }
                    if (betamt == allBetsInfo[i].maxBet)
                    {
                        ShowAlert("Max Bet Limit Reached!");
                        continue;
                    }
                    double maxAmtAllowed = betamt;
                    // A doubling that reaches a bet's maximum only tops it up: 30 with maximum 50
                    // adds 20 and becomes 50. Otherwise the bet doubles and the same amount leaves
                    // the balance.
                    if ((betamt + betamt) >= allBetsInfo[i].maxBet)
                    {
                        maxAmtAllowed = allBetsInfo[i].maxBet - betamt;
                        totalBet = totalBet + maxAmtAllowed;
                        betamt = allBetsInfo[i].maxBet;
                        dBalance = dBalance - maxAmtAllowed;
                        // A negative balance stops the loop at once, with the bets handled so far
                        // already doubled.
                        if (dBalance < 0)
                            return;
                        balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
                    }
                    else
                    {
                        totalBet = totalBet + betamt;
                        dBalance = dBalance - betamt;
                        if (dBalance < 0)
                            return;
                        balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
                        betamt += betamt;
                    }
                    // If the total passes the table limit, this bet is cut so the total lands
                    // exactly on the limit and the table is marked full.
                    if (totalBet > maxTotalBetLimit)
                    {
                        betamt = maxTotalBetLimit - (totalBet - betamt);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                    }

                    totalBetLabel.text = totalBet.ToString();
                    UpdatePlacedChip(allBetsInfo[i].chipsPlaced, betamt);
                    allBets.GetSFSObject(i).PutDouble(betAmount, betamt);
                }

                audioSrc.clip = clickSound;
                audioSrc.Play();

                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StopTweening();
            }
            else
            {
                if ((dBalance - totalBet) <= 0)
                    ShowAlert("Insufficient balance to Double");
            }
        }

    }

    /// <summary>
    /// Places the chosen chip on every other region through AddSFSBetObject, picked by index as in
    /// isAnyOddEvenBetReachedMaxBet. Balance and table limit are first tested against five times
    /// the chip; each placement then applies its own checks.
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
        else if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }
        else if (BetAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!");
            return;
        }
        else
        {

            double totBetAmt = BetAmt * 5;
            if ((dBalance - totBetAmt) >= 0)
            {
                if ((totalBet + totBetAmt) > maxTotalBetLimit)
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
                    if (odd ? (i + 1) % 2 == 0 : i % 2 == 0)
                    {
                        AddSFSBetObject(betRegions[i]);
                    }

                }
                bIsnewBet = true;

            }
            else
            {
                if ((dBalance - totBetAmt) <= 0)
                    ShowAlert("Insufficient balance to Double");
            }
        }
    }
    /// <summary>
    /// Accepting a refresh adds refreshAmt to the balance through stopBlinkRefresh.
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
    /// Adds refreshAmt to dBalance and re-splits the total: dBalance 100, fractdBalance 0.5 and a
    /// refresh of 20 give 120.5. Clearing isRefreshChips lets betting and the windows work again.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        dBalance += refreshAmt;
        refreshAmt = 0;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;
    }
    /// <summary>
    /// Alternates the Refresh button green and red every 0.4 s until stopBlinkRefresh stops it by
    /// name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0;
        timer += Time.deltaTime;
        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().color = Color.red;
            yield return new WaitForSeconds(0.4f);
        }
    }
    /// <summary>
    /// Leaves the room, then sends getchips without naming a room.
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());

        var reqObj1 = new SFSObject();
        sfxServer.Send(new ExtensionRequest("getchips", reqObj1));
    }

    /// <summary>
    /// Asks the room extension for the time; the reply comes back as TIME in OnGameMoveResponse.
    /// </summary>
    public void getTime()
    {
        SFSObject data = new SFSObject();
        sfxServer.Send(new ExtensionRequest("GET_TIME", data, sfxServer.LastJoinedRoom));
    }


    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }

    public void DoTheWaitingGamePlay(ISFSObject dataObject)
    {
    }

    public void DoTheNormalGamePlay(ISFSObject dataObject)
    {
    }

    public void GetTime()
    {
        getTime();
        Debug.Log("Time is Ended.");

    }

    /// <summary>
    /// Returns the last TIME value; nothing is set.
    /// </summary>
    public float SetTime()
    {

        return tot;
    }
    /// <summary>
    /// Logs and returns 0.
    /// </summary>
    public double SetNextHandStart()
    {
        Debug.Log("Is doing the waiting GamePlay");
        return (0);
    }
    public void CloseApp()
    {
        Debug.Log("Is doing the waiting GamePlay");
    }
    /// <summary>
    /// Shows a generic failure alert and leaves the room through LevelSelect.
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
    /// Target of the delayed Invoke in the red zone; Update does the sending.
    /// </summary>
    void SetSendBetBool()
    {
        canSendBetDetails = true;
    }

    /// <summary>
    /// RedZone closes betting once per round: chips stay as a rebet when bets exist and no rebet is
    /// pending, otherwise the table is cleared. Bets are sent after 1.5 s when timeValue is 8 or
    /// more, else on the next Update; windows close, buttons lock, and a red-zone wait alert
    /// follows after 1.54 s. NormalZone reopens betting unless its time equals m_greenZone.
    /// </summary>
    public void SetUpZoneRelatedProcess(string name, float timeValue)
    {
        switch(name)
        {
            case "RedZone":
                {
                    if (redZoneActivityCompleted)
                        return;
                    BetAcceptFlag = false;

                    if (!IsRebet)
                    {
                        if (totalBet > 0)
                        {
                            bIsRebetNSpinOn = true;
                        }
                        if (totalBet == 0)
                        {
                            ClearAllBetOnTable();
                            stopBlinkResult();
                        }
                    }
                    else
                    {
                        ClearAllBetOnTable();
                        stopBlinkResult();
                    }
                    ShowAlert("Betting Time is over Now!");

                    if (timeValue >= 8f)
                        Invoke("SetSendBetBool", 1.5f);
                    else
                        canSendBetDetails = true;

                    redZoneActivityCompleted = true;
                    Leavebutton.interactable = false;
                    if (IsWindowOpened)
                    {
                        HideHistory();
                        HideRules();
                    }
                    Historybutton.interactable = false;
                    Rulesbutton.interactable = false;
                    if (rebetButton.gameObject.activeSelf)
                        EnableRebetButton(false);
                    if (clearButton.gameObject.activeSelf)
                    {
                        clearButton.gameObject.SetActive(false);
                        doubleButton.gameObject.SetActive(false);
                        doubleButton.GetComponent<tweenButton>().StopTweening();
                        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                    }

                    Invoke("ShowAlertInRed", 1.54f);
                    break;
                }
            case "NormalZone":
                {
                    if (timeValue != m_greenZone)
                    {
                        BetAcceptFlag = true;
                        Historybutton.interactable = true;
                        Rulesbutton.interactable = true;
                        redZoneActivityCompleted = false;
                        Leavebutton.interactable = true;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Opens betting and the window buttons at once; the rest of the reset waits in
    /// StartResetCoroutine.
    /// </summary>
    public void Reset()
    {
        StartCoroutine(StartResetCoroutine());
        BetAcceptFlag = true;
        Historybutton.interactable = true;
        Rulesbutton.interactable = true;
    }

    /// <summary>
    /// Waits 0.75 s and then for the win display to finish. After keeping or clearing last round's
    /// chips, one prompt is chosen by priority: pending refresh, rebet (which also shows the Rebet
    /// button), no chip chosen, or place a bet. The result blink, highlight, bonus and lights are
    /// then cleared.
    /// </summary>
    IEnumerator StartResetCoroutine()
    {
        yield return new WaitForSeconds(0.75f);
        yield return new WaitUntil(() => isEvaluated);
        isEvaluated = false;
        checkNclearRebet();
        if (isRefreshChips)
            ShowAlert("Accept Refresh Amount");
        else if (totalBet > 0 && bIsRebetNSpinOn)
        {
            ShowAlert("Please click on Rebet button");
            rebetButton.gameObject.SetActive(true);
        }
        else if (betAmt == 0)
            ShowAlert("Please select a Chip before placing bets!");
        else
            ShowAlert("Please Place The Bet");
        stopBlinkResult();
        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
    }
}
