/*
 * Runs one timed betting table of a wheel game over a SmartFoxServer connection. FixedUpdate turns
 * a shared stopwatch plus a server time offset into the round second `tot`. That value colours the
 * countdown, opens and closes betting, and sends the "MD" bet request. Chip buttons choose betAmt,
 * and the placement, merge, double, odd/even and remove methods edit allBets (sent to the server)
 * and allBetsInfo (chips on screen) at matching indices, while also moving totalBet and the local
 * balance. OnGameMoveResponse handles the "MR" result, "refreshChips" and "TAKE" replies. When the
 * wheel stops, CheckIfWheelHasStop posts the win, history and highlight. ShowAlert shows one
 * message at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SingleChanceTimerLogic2 : SingleChanceGameManager2
{
    /// <summary>
    /// Last wheel result as text, set by DestFinalWheelPosition. UpdateHistoryBar parses it as an
    /// int, so it must hold a number before the wheel stops.
    /// </summary>
    public string SC_Result { get; set; }

    /// <summary>
    /// Text shown in the Won column of the history; SetWinAmount and UpdateWinAmount write it.
    /// </summary>
    public string m_sWon { get; set; }

    /// <summary>
    /// Written only by ShowTweenLabel in this class.
    /// </summary>
    public int m_totalBonusAmount { get; set; }

    [SerializeField] private Button clearButton;

    [SerializeField] private Button rebetButton;

    [SerializeField] private Button doubleButton;

    [SerializeField] private Button RefreshButton;
    
    [SerializeField] private GameObject betButton;

    [SerializeField] private GameObject takeWinButton;

    [SerializeField] public Transform alertBox;

    [SerializeField] private Transform winScreen;

    [SerializeField] private Transform bonusWinScreen;

    [SerializeField] private Text balanceLabel;

    [SerializeField] private Text playerIDLabel;

    [SerializeField] private Text HandIdLabel;

    [SerializeField] private Text LblMessage;

    [SerializeField] private Image highlightBG;

    [SerializeField] private AudioClip clickSound;

    [SerializeField] private AudioClip spinSound;

    [SerializeField] private AudioClip trySound;

    [SerializeField] private AudioClip winSound;

    [SerializeField] private Text LblWinningHand;

    [SerializeField] private Text m_lPlayLabel;

    [SerializeField] private Text m_lWonLabel;

    [SerializeField] private Text m_lNoLabel;

    [SerializeField] private Text LbHandId;

    private Tween historyBtnTween;

    private Tween rulesBtnTween;

    private Tween closeBtnTween;

    private SingleChanceWinScreen2 m_currentWinScreen;

    private int bonusAmt;

    private int comboBonus;

    public Text[] payoutLabels;

    /// <summary>
    /// Chip values in ascending order, matching the AddChip handlers. UpdatePlacedChip uses the
    /// position of the largest value not above an amount as the sprite index, so `chips` needs at
    /// least this many sprites in the same order.
    /// </summary>
    private int[] chipsAmount = new int[8] { 2, 5, 10, 50, 100, 500, 1000, 3000 };

    /// <summary>
    /// Full balance as last received. dBalance holds its whole part, which bets are subtracted
    /// from, and fractdBalance holds the rest, added back only for display. Example: 123.45 gives
    /// dBalance 123 and fractdBalance 0.45, and the label reads "123.45".
    /// </summary>
    private double double_dBalance;

    private double dBalance;

    private double fractdBalance;

    [SerializeField] private Sprite[] chips;

    /// <summary>
    /// Server "winamount" text from the last MR reply. Checks compare it with the text "0" to
    /// decide whether there was a win.
    /// </summary>
    private string m_winAmt = "0";

    /// <summary>
    /// Server "totalbet" text; SetWinAmount parses it into tempBetAmt, which is the last fallback
    /// for the history Play column.
    /// </summary>
    private string betInHand = "0";

    /// <summary>
    /// Set false by StartWheelRotation and back to true once the player changes bets. While it is
    /// false, the table still holds the last spin's chips, and the first new placement debits
    /// prevBetTotal again or clears the table.
    /// </summary>
    private bool bIsnewBet = true;

    private SingleChanceResults2 results;

    /// <summary>
    /// Balance from the last MR or TAKE reply; it reaches the label only through UpdateWinAmount.
    /// </summary>
    private double arrivedBalance;

    private bool individualMaxFlag;

    private bool totalMaxFlag;

    private double tempDBalance;

    /// <summary>
    /// Refresh amount waiting for acceptance. Later "refreshChips" replies add to it until
    /// stopBlinkRefresh moves it into the balance.
    /// </summary>
    private double refreshAmt;

    /// <summary>
    /// True while a refresh is pending on the blinking Refresh button, so further refreshes are
    /// added instead of restarting the blink.
    /// </summary>
    private bool isRefreshTaken;

    /// <summary>
    /// Objects tagged "Disable" at Start; SetClickButtons switches every Button under them while
    /// the History or Rules window is open.
    /// </summary>
    private GameObject[] m_gDisableClick;

    [SerializeField] private GameObject RaycastBlocker;

    /// <summary>
    /// Zero until the first history row is written; after that, HistoryContent adds a separating
    /// line break to every column before each new row.
    /// </summary>
    private int flag;

    /// <summary>
    /// Running row number shown in the No column of the history.
    /// </summary>
    private int count;

    /// <summary>
    /// Hand id from the server. "0" means no hand is pending for history. SetWinAmount and
    /// CheckIfWheelHasStop call Equals on it, so it has to be set (the MR reply does this) before
    /// the wheel stops.
    /// </summary>
    private string handId;

    protected int numWheelStopMoving;

    private AudioSource audioSrc;

    [SerializeField] private Text txtBonus;

    [SerializeField] private Image imageBonus;

    [SerializeField] private Transform LightAnimation;

    [SerializeField] private Transform BonusLightAnimation;

    [SerializeField] private SingleChanceBetRegion2[] betRegions;

    [SerializeField] private SCHistoryResult2[] m_prevResults;

    [SerializeField] private Color[] numberColors;

    /// <summary>
    /// Number of history slots already shown; once it reaches the slot count, new results shift the
    /// bar instead.
    /// </summary>
    private int m_prevResultCount;

    /// <summary>
    /// MR and refreshChips replies are acted on only while the active scene has this name.
    /// </summary>
    private string loadLevelLabel = "FunTargetTimer";

    /// <summary>
    /// Betting window, in seconds of tot. With 40/15/5 the timer is green for tot 0–24, yellow for
    /// 25–34 (remaining time of 15 down to 6) and red for 35–40, when bets are refused.
    /// </summary>
    [SerializeField] private float m_greenZone = 40f;

    [SerializeField] private float m_yellowZone = 15f;

    [SerializeField] private float m_redZone = 5f;

    [SerializeField] private Text m_timerLabel;

    [SerializeField] private Image m_clockTimer;

    [SerializeField] private BlinkEffect timerBg;

    /// <summary>
    /// Whole seconds of the shared stopwatch; integer division drops the rest, so 2999 ms reads as
    /// 2.
    /// </summary>
    public int ElapsedSeconds => (int)(NetworkManager.st.ElapsedMilliseconds / 1000);

    private LinkedList<string> prevResults = new LinkedList<string>();

    private bool emptyflag = true;

    /// <summary>
    /// Current second of the round, correction + ElapsedSeconds + getTimeValue. It always holds a
    /// whole number, so the exact == tests in FixedUpdate can match, but they stay true for every
    /// FixedUpdate call during that second.
    /// </summary>
    private float tot;

    private bool mrFlag;

    private bool sendFlag;

    private bool sentStatusFlag;

    private bool refreshatend;

    /// <summary>
    /// Round second at which bets go out even if the Bet button was not pressed; with the default
    /// zones it falls inside the red period.
    /// </summary>
    private int deltatime = 36;

    /// <summary>
    /// Set when tot reaches the round length; the next FixedUpdate then skips the send and
    /// end-of-round checks once and clears it.
    /// </summary>
    private bool totInitFlag;

    /// <summary>
    /// Index into betRegions of the result to blink once the wheel stops.
    /// </summary>
    private int resutToHighlight;

    private bool bIsInitbet = true;

    public bool betsPlaced;

    private float m_aspect;

    /// <summary>
    /// Extra seconds added to tot; SetTime moves its value into networkManager.timeValue and sets
    /// it back to zero.
    /// </summary>
    private int correction;

    private bool ispastResult = true;

    private string bonusValue = "";

    private string[] resultArr = new string[2];

    private bool isMenuClosed = true;

    private bool isDirty;

    private bool spinflag;

    private bool isNetworkAlertShown;

    /// <summary>
    /// Records that opening History or Rules hid the Double button, so closing the window shows it
    /// again.
    /// </summary>
    private bool clearable;

    private bool bFreeSpins;

    private bool bfsWheel;

    private int freeSpinsRemaining;

    private int freeSpinsResult;

    private double freeSpinsWinAmt;

    private bool bBonus;

    private bool clr;

    private bool isWaitingForResponse;

    private bool updateBonus;

    /// <summary>
    /// Bet total kept when the balance could not cover replaying the last bets; HistoryContent
    /// shows it when notEnoughToRebet is true.
    /// </summary>
    private double totalBetCache;

    private double tempBetAmt;

    private bool notEnoughToRebet;

    /// <summary>
    /// Bet total kept when the balance could cover a replay; HistoryContent shows it when
    /// notEnoughToRebet is false.
    /// </summary>
    private double totalBetCacheOnRebet;

    /// <summary>
    /// True while an alert is on screen; ShowAlert calls with temp true are dropped until
    /// HideAlertBox or ResetWinScreen clears it.
    /// </summary>
    private bool bMsgDirty;

    /// <summary>
    /// Type of the alert shown: 1 and 3 hide after 2 s, 2 hides and then reloads the login, and any
    /// other value stays up.
    /// </summary>
    public int alertType;

    /// <summary>
    /// Handle of the 2 s auto-hide started for types 1 and 3, so HideAlertBoxDirectly can cancel
    /// it.
    /// </summary>
    private Coroutine alertBoxHiding;

    private double minBetAmount = 2.0;

    private bool stopResultAnimation;

    /// <summary>
    /// Copied from string flags on NetworkManager at Start; 1 means a win is waiting to be taken,
    /// or bets were already sent for this round.
    /// </summary>
    private int isWinAmtTaken;

    private int isBetSent;

    /// <summary>
    /// False only when the scene opens with an untaken win. The first TAKE reply then writes that
    /// hand into the history, after which it stays true.
    /// </summary>
    private bool isTakeWinTakenAtBeggining;

    /// <summary>
    /// True from an MR reply with a win until OnWinTaken; while true, the tot-0 reminders to place
    /// bets are not shown.
    /// </summary>
    private bool cantakeWin;

    private bool isEntered;

    private bool canAllowClick;

    /// <summary>
    /// True only until the first counted FixedUpdate pass. LevelSelect is called only if that very
    /// pass lands on the round's last second.
    /// </summary>
    private bool justStartedTheGame;

    /// <summary>
    /// Runs before Start, so dictBetRegions exists before OnBetRegionCreated fills it. All history
    /// slots start hidden and are shown one by one as results arrive.
    /// </summary>
    private void Awake()
    {
        dictBetRegions = new Dictionary<SingleChanceBetRegion2.BetType, List<SingleChanceBetRegion2>>();
        for (int i = 0; i < m_prevResults.Length; i++)
        {
            m_prevResults[i].gameObject.SetActive(value: false);
        }
    }

    private void Start()
    {
        // Keeps the current screen size in full screen; any failure is ignored.
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception)
        {
        }
        justStartedTheGame = true;
        results = GetComponent<SingleChanceResults2>();
        RaycastBlocker.SetActive(value: false);
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        // The round clock: nothing else starts the shared stopwatch that FixedUpdate counts on.
        networkManager.ResetStopwatch();
        // int.Parse throws on text that is not a whole number, and the rest of Start would then
        // not run.
        isWinAmtTaken = int.Parse(networkManager.isWinAmtTaken);
        isBetSent = int.Parse(networkManager.isBetSent);
        // A win is still waiting from before. The Take Win button is shown, RaycastBlocker stops
        // other clicks and History is off until OnWinTaken reverses all three.
        if (isWinAmtTaken == 1)
        {
            takeWinButton.SetActive(value: true);
            RaycastBlocker.SetActive(value: true);
            Historybutton.enabled = false;
            isTakeWinTakenAtBeggining = false;
        }
        else
        {
            takeWinButton.SetActive(value: false);
            isTakeWinTakenAtBeggining = true;
        }
        if (isBetSent == 1)
        {
            betsPlaced = true;
            Debug.Log("it Entered here");
        }
        audioSrc = GetComponent<AudioSource>();
        // Paired with the RemoveEventListener in OnDestroy, so replies stop reaching this object
        // once it is gone.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        // New, empty bet lists; every later edit keeps allBets and allBetsInfo at matching
        // indices.
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        HistoryWindow.SetActive(value: false);
        RulesWindow.SetActive(value: false);
        alertBox.gameObject.SetActive(value: false);
        Menubutton.gameObject.SetActive(value: false);
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(value: false);
        cursor.StopBlinkEffect();
        // Any exception here silently skips the remaining steps of this block.
        try
        {
            EnableRebetButton(bEnabled: false);
            EnableClearButton(bEnabled: false);
            EnableDoubleButton(bEnabled: false);
            EnableBetButton(bEnabled: false);
            highlightBG.gameObject.SetActive(value: false);
            txtBonus.gameObject.SetActive(value: false);
            imageBonus.gameObject.SetActive(value: false);
            audioSrc.clip = clickSound;
        }
        catch (Exception)
        {
        }
        playerIDLabel.text = networkManager.userID;
        HandIdLabel.text = "";
        StartCoroutine(GetBalance());
        IsReady = true;
        // Fills the result bar once from NetworkManager's stored past results.
        pastResult();
    }

    private void FixedUpdate()
    {
        if (!networkManager.waitFlag)
        {
            return;
        }
        // Example: correction 0, 12 elapsed seconds and a server offset of 5 give tot 17.
        int elapsed = correction + ElapsedSeconds;
        networkManager.SetLuckyChanceTimerValue(elapsed);
        tot = elapsed + networkManager.getTimeValue;
        checkNetwork();
        if (totInitFlag)
        {
            totInitFlag = false;
        }
        else
        {
            // Bets go out once per round: either at second deltatime or as soon as betsPlaced is
            // set (for example by the Bet button). sentStatusFlag blocks repeats until it is reset
            // one second before the round ends.
            if ((tot == (float)deltatime && !sentStatusFlag) || (betsPlaced && !sentStatusFlag))
            {
                sendFlag = true;
                sentStatusFlag = true;
                // Cleared here so a refreshChips reply during the send period waits for acceptance
                // instead of being applied at once.
                bIsWheelRotating = false;
            }
            if (tot == (float)networkManager.LuckyChanceTimerValue)
            {
                try
                {
                    totInitFlag = true;
                    if (justStartedTheGame)
                    {
                        LevelSelect();
                    }
                }
                catch (Exception ex)
                {
                    Debug.LogError("EXCEPTION: in decrement Time:  " + ex);
                }
            }
            justStartedTheGame = false;
        }
        // At second 0 at most one reminder appears, chosen in this order: pending refresh, untaken
        // win, replay of last bets, no chip chosen, no bet. A showing alert suppresses it.
        if (tot == 0f)
        {
            if (isRefreshChips)
            {
                ShowAlert("Accept Refresh Amount", 1);
            }
            else if (prevBetTotal > 0.0 && dBalance >= prevBetTotal && m_winAmt != "0")
            {
                ShowAlert("Please click on Take Win button");
            }
            else if (prevBetTotal > 0.0 && dBalance >= prevBetTotal && !cantakeWin)
            {
                ShowAlert("Please click on Prev button");
            }
            else if (betAmt == 0.0 && !cantakeWin)
            {
                ShowAlert("Please select a Chip before placing bets!");
                if (!leaveTable.interactable)
                {
                    leaveTable.interactable = true;
                }
            }
            else if (!cantakeWin)
            {
                ShowAlert("Please Place The Bet");
            }
        }
        if (tot >= 1f)
        {
            canAllowClick = true;
        }
        // totflag is false during betting and becomes true when tot reaches the end of the green
        // zone; the else part then blanks the timer until the round ends.
        if (!networkManager.totflag)
        {
            if (tot >= 0f && tot <= m_greenZone)
            {
                // Remaining time is m_greenZone - tot. With defaults, tot 30 leaves 10, which is
                // yellow, and tot 36 leaves 4, which is red.
                if (m_greenZone - tot <= m_yellowZone && m_greenZone - tot > m_redZone)
                {
                    if (!Historybutton.interactable)
                    {
                        Historybutton.interactable = true;
                        Rulesbutton.interactable = true;
                    }
                    BetAcceptFlag = true;
                    m_clockTimer.color = Color.yellow;
                    m_timerLabel.color = Color.yellow;
                    timerBg.StartBlinkEffect();
                    cursor.StopBlinkEffect();
                }
                else if (m_greenZone - tot <= m_redZone)
                {
                    BetAcceptFlag = false;
                    m_clockTimer.color = Color.red;
                    m_timerLabel.color = Color.red;
                    Historybutton.interactable = false;
                    Rulesbutton.interactable = false;
                    leaveTable.interactable = false;
                    timerBg.StopBlinkEffect();
                    // Open windows are closed in the red period so the table is visible for the
                    // spin.
                    if (IsWindowOpened)
                    {
                        HideHistory();
                        HideRules();
                    }
                    if (rebetButton.gameObject.activeSelf)
                    {
                        EnableRebetButton(bEnabled: false);
                    }
                    if (clearButton.gameObject.activeSelf)
                    {
                        clearButton.gameObject.SetActive(value: false);
                        doubleButton.gameObject.SetActive(value: false);
                        betButton.SetActive(value: false);
                    }
                }
                else
                {
                    if (!Historybutton.interactable)
                    {
                        Historybutton.interactable = true;
                        Rulesbutton.interactable = true;
                    }
                    BetAcceptFlag = true;
                    m_clockTimer.color = Color.green;
                    m_timerLabel.color = Color.green;
                    if (bIsRebetNSpinOn)
                    {
                        Debug.Log("we reached enabled RebetBtn");
                        EnableRebetButton(bEnabled: true);
                    }
                    highlightBG.gameObject.SetActive(value: false);
                    txtBonus.gameObject.SetActive(value: false);
                    imageBonus.gameObject.SetActive(value: false);
                    stopResultAnimation = true;
                }
                // The clock drains as the round runs: tot 10 of 40 gives a fill of 0.75.
                m_clockTimer.fillAmount = 1f - tot / m_greenZone;
                if (tot == m_greenZone)
                {
                    networkManager.totflag = true;
                    BetAcceptFlag = false;
                }
                // Shows the remaining seconds with two digits: tot 10 gives "00:30".
                m_timerLabel.text = "00:" + (m_greenZone - tot).ToString("00");
            }
        }
        else
        {
            if (tot > m_greenZone && tot <= (float)networkManager.LuckyChanceTimerValue)
            {
                BetAcceptFlag = false;
                m_clockTimer.color = Color.clear;
                m_timerLabel.color = Color.clear;
                m_timerLabel.text = " ";
                m_clockTimer.fillAmount = 0f;
            }
            // One second before the round ends, the send lock is released for the next round, and
            // the cursor blinks if chips are on the table.
            if (tot >= (float)(networkManager.LuckyChanceTimerValue - 1))
            {
                sentStatusFlag = false;
                if (totalBet > 0.0)
                {
                    cursor.StartBlinkEffect();
                }
                m_clockTimer.fillAmount = 0f;
            }
        }
        // sendFlag is set by the block above and cleared inside SendBetDetails, so each round
        // sends once.
        if (!sendFlag)
        {
            return;
        }
        try
        {
            // In rebet state, the table is cleared and an empty request is sent; otherwise the
            // request is empty only when nothing is bet.
            if (!IsRebet)
            {
                SendBetDetails(totalBet == 0.0);
                return;
            }
            ClearAllBetOnTable();
            SendBetDetails(bEmpty: true);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Resizes the wheel whenever the camera aspect changes. The keys C, D and keypad period act
    /// only while the matching button is visible, no window is open and the table is ready.
    /// </summary>
    private void Update()
    {
        if (m_aspect != Camera.main.aspect)
        {
            m_aspect = Camera.main.aspect;
            SetWheelPosition();
        }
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
            else if (Input.GetKeyDown(KeyCode.KeypadPeriod) && rebetButton.gameObject.activeSelf)
            {
                Rebet();
            }
        }
    }

    /// <summary>
    /// Shown once per scene. Type 2 makes HideAlert2 reload the login after 2 s, and temp false
    /// lets it replace any alert already showing.
    /// </summary>
    private void checkNetwork()
    {
        if (!sfxServer.IsConnected && !isNetworkAlertShown)
        {
            isNetworkAlertShown = true;
            ShowAlert("Please Wait Network is not Responding", 2, temp: false);
        }
    }

    /// <summary>
    /// Same message, but type 1 only hides after 2 s, with no reload.
    /// </summary>
    private void checkNetwork1()
    {
        ShowAlert("Please Wait Network is not Responding", 1, temp: false);
    }

    /// <summary>
    /// Waits 3 s, shows a message and loads the first scene in the build list.
    /// </summary>
    private IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3f);
        ShowAlert("ReLogin Again");
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Adds the difference between v and the current reading to networkManager.timeValue. Example:
    /// v 20, 12 elapsed seconds and offset 5 give a shift of 3.
    /// </summary>
    private void SetTime(int v)
    {
        correction = v - (ElapsedSeconds + networkManager.getTimeValue);
        networkManager.timeValue += correction;
        correction = 0;
    }

    /// <summary>
    /// Picks the wheel size by screen shape: 16:9 (about 1.78) gives 580, 16:10 (1.6) gives 575,
    /// 3:2 (1.5) gives 555 and 4:3 (about 1.33) gives 515.
    /// </summary>
    private void SetWheelPosition()
    {
        RectTransform wheelRect = wheelPanel.GetComponent<RectTransform>();
        if ((double)m_aspect >= 1.7)
        {
            wheelRect.sizeDelta = new Vector3(580f, 580f, 0f);
        }
        else if ((double)m_aspect >= 1.6)
        {
            wheelRect.sizeDelta = new Vector3(575f, 575f, 0f);
        }
        else if ((double)m_aspect >= 1.5)
        {
            wheelRect.sizeDelta = new Vector3(555f, 555f, 0f);
        }
        else
        {
            wheelRect.sizeDelta = new Vector3(515f, 515f, 0f);
        }
    }

    /// <summary>
    /// Groups regions by bet type, creating each type's list when its first region registers.
    /// </summary>
    public override void OnBetRegionCreated(SingleChanceBetRegion2 region)
    {
        if (!dictBetRegions.TryGetValue(region.betType, out var regions))
        {
            regions = new List<SingleChanceBetRegion2>();
            dictBetRegions.Add(region.betType, regions);
        }
        regions.Add(region);
    }

    private void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    /// <summary>
    /// Appends one row to five column labels. Empty or zero arguments keep the stored result, hand
    /// id and bonus. After the first row, every column first gets a line break, and then a second
    /// line break and its value, so rows are spaced by a blank line. A free-spin wheel row that is
    /// not a free spin shows only the win, with "-" for Play.
    /// </summary>
    public void HistoryContent(string resultNew = "", double betAmtNew = 0.0, int bonusNew = 0, int handidNew = 0)
    {
        SC_Result = ((resultNew == "") ? SC_Result : resultNew);
        handId = ((handidNew == 0) ? handId : handidNew.ToString());
        m_indexBonusResult = ((bonusNew == 0) ? m_indexBonusResult : bonusNew);
        if (flag != 0)
        {
            LbHandId.text += "\n";
            LblWinningHand.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
        }
        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel.text = m_lNoLabel.text + "\n" + count;
            LbHandId.text = LbHandId.text + "\n" + handId;
            Debug.Log("WhenReachedHistory" + totalBetCache + " " + totalBetCacheOnRebet + " " + notEnoughToRebet);
            // Play column value: the replay total when the balance covered it, otherwise the
            // cached total. If that is zero, betAmtNew is used, then tempBetAmt.
            double playAmount = ((!notEnoughToRebet) ? totalBetCacheOnRebet : totalBetCache);
            if (playAmount == 0.0)
            {
                playAmount = betAmtNew;
            }
            if (playAmount == 0.0)
            {
                playAmount = tempBetAmt;
            }
            m_lPlayLabel.text = m_lPlayLabel.text + "\n" + playAmount;
            if (!bFreeSpins)
            {
                m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            }
            else if (freeSpinsRemaining > 0)
            {
                m_lWonLabel.text += "\n-";
            }
            else
            {
                m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            }
        }
        else
        {
            m_lNoLabel.text += "\n";
            LbHandId.text += "\n";
            m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            m_lPlayLabel.text += "\n-";
        }
        LblWinningHand.text = LblWinningHand.text + "\n" + SC_Result;
        // bonusStrings must contain an entry for every bonus index the server can send.
        if (m_indexBonusResult > 0)
        {
            LblWinningHand.text = LblWinningHand.text + " (" + bonusStrings[m_indexBonusResult] + ")";
        }
        flag = 1;
    }

    /// <summary>
    /// isDirty stops History and Rules from being open together, and neither opens while a refresh
    /// waits to be accepted.
    /// </summary>
    public void ShowHistory()
    {
        if (!isDirty)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount");
            }
            else
            {
                isDirty = true;
                DisplayHistory(bShow: true);
            }
        }
    }

    public void HideHistory()
    {
        DisplayHistory(bShow: false);
        isDirty = false;
    }

    /// <summary>
    /// While History is open, Rules and every Disable-tagged button are off. The Rebet button (in
    /// rebet state) or the Double button is hidden, and clearable remembers to show Double again on
    /// close.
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
            EnableDoubleButton(!bShow);
            clearable = bShow;
        }
        EnableRulesButton(!bShow);
        SetClickButtons(!bShow);
        IsWindowOpened = bShow;
    }

    public void ShowRules()
    {
        if (!isDirty)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount");
            }
            else
            {
                isDirty = true;
                DisplayRules(bShow: true);
            }
        }
    }

    public void HideRules()
    {
        DisplayRules(bShow: false);
        isDirty = false;
    }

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
            EnableDoubleButton(!bShow);
            clearable = bShow;
        }
        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);
    }

    /// <summary>
    /// Changes Button.enabled, not interactable, so clicks stop without the disabled look.
    /// </summary>
    private void SetClickButtons(bool bEnable)
    {
        foreach (GameObject disabledObject in m_gDisableClick)
        {
            Button[] buttons = disabledObject.GetComponentsInChildren<Button>();
            foreach (Button button in buttons)
            {
                button.enabled = bEnable;
            }
        }
    }

    private IEnumerator GetBalance()
    {
        SetBalanceAmout(networkManager.DRealChips);
        yield return null;
    }

    /// <summary>
    /// Splits the amount into whole and fractional parts, as described at double_dBalance, and
    /// shows their sum with two decimals.
    /// </summary>
    private void SetBalanceAmout(double _balanceAmt)
    {
        double_dBalance = _balanceAmt;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        double shownBalance = dBalance + fractdBalance;
        balanceLabel.text = string.Format("{0:0.00}", shownBalance) ?? "";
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

    /// <summary>
    /// Turns on raycastMenu for 0.55 s.
    /// </summary>
    private IEnumerator ButtonClickable()
    {
        float delay = 0.55f;
        raycastMenu.SetActive(value: true);
        yield return new WaitForSeconds(delay);
        raycastMenu.SetActive(value: false);
    }

    /// <summary>
    /// Runs every check, even after one fails. Because each failure uses a temporary alert, only
    /// the first message shows. Example: a spot minimum of 10 with nothing on it and a 5 chip fails
    /// the minimum check.
    /// </summary>
    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool result = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!", 3);
            result = false;
        }
        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet", 3);
            result = false;
        }
        if (getBetAmtOnPos(bettype, betpos) + betAmt < (double)minBet)
        {
            if (dBalance < (double)minBet)
            {
                ShowAlert("Insufficient Balance To Place Bet", 3);
            }
            else
            {
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position", 3);
            }
            result = false;
        }
        if (getBetAmtOnPos(bettype, betpos) >= (double)maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position", 3);
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Sums every entry with this type and position; CheckForOverrideBet merges repeat placements,
    /// so there is normally one.
    /// </summary>
    private double getBetAmtOnPos(int bettype, string betPos)
    {
        double result = 0.0;
        SFSObject betObject = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            betObject = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == betObject.GetUtfString(betPosition) && bettype == betObject.GetInt(betType))
            {
                result += betObject.GetDouble(betAmount);
            }
        }
        return result;
    }

    /// <summary>
    /// Order matters: limits are checked first, then the previous round's chips are turned into a
    /// new bet, then the amount is trimmed to the balance, merged into an existing spot or added as
    /// a new chip.
    /// </summary>
    public override void AddSFSBetObject(SingleChanceBetRegion2 betRegion)
    {
        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Prev button");
            return;
        }
        if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
        {
            return;
        }
        // First placement after a spin: if the balance covers the last bet total, those chips stay
        // and are debited again. Otherwise checkNclearRebet clears the table.
        if (!bIsnewBet)
        {
            if (checkNclearRebet())
            {
                totalBet = prevBetTotal;
                dBalance -= totalBet;
            }
            prevBetTotal = 0.0;
            bIsnewBet = true;
            bIsRebetNSpinOn = false;
        }
        double amount = betAmt;
        if (amount > (double)betRegion.maxBetLimit)
        {
            amount = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position", 3);
            return;
        }
        // A chip larger than the balance is reduced to the balance if that, plus what is already
        // on the spot, passes the spot minimum. Example: balance 7, chip 10, minimum 5 places 7.
        if (amount > dBalance)
        {
            if (!(getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos) + dBalance > (double)betRegion.minBetLimit))
            {
                ShowAlert("Insufficient balance to play", 3);
                return;
            }
            amount = dBalance;
        }
        // True means the spot already had a bet and the call either merged into it or refused it,
        // so no new chip is made.
        if (CheckForOverrideBet(betRegion.BetPos, betRegion.BetTypeNumber, amount, betRegion.maxBetLimit))
        {
            return;
        }
        if (totalBet + amount > maxTotalBetLimit)
        {
            ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 3);
            return;
        }
        // A new spot adds to totalBet and debits the balance at once; the server learns of it only
        // when SendBetDetails runs.
        totalBet += amount;
        totalBetLabel.text = totalBet.ToString();
        dBalance -= amount;
        double shownBalance = dBalance + fractdBalance;
        balanceLabel.text = string.Format("{0:0.00}", shownBalance) ?? "";
        Transform chip = UnityEngine.Object.Instantiate(chipPlacedPrefab);
        chip.localScale = new Vector3(1f, 1f, 1f);
        Transform betPos = betRegion.transform.Find("BetPos");
        chip.SetParent(betPos);
        chip.position = betPos.position;
        chip.localScale = new Vector3(1f, 1f, 1f);
        UpdatePlacedChip(chip, amount);
        // Added at the same index as the allBets entry below; CheckForOverrideBet, DoubleBet and
        // RemoveBet look up the chip by that shared index.
        allBetsInfo.Add(new betInfo(chip, betRegion.maxBetLimit, amount.ToString(), (int)betRegion.betType, betRegion.BetPos));
        SFSObject betObject = new SFSObject();
        betObject.PutInt(betType, betRegion.BetTypeNumber);
        betObject.PutUtfString(betPosition, betRegion.BetPos);
        betObject.PutDouble(betAmount, amount);
        betObject.PutInt(maxbetlimit, betRegion.maxBetLimit);
        allBets.AddSFSObject(betObject);
        try
        {
            audioSrc.clip = clickSound;
            audioSrc.Play();
        }
        catch (Exception)
        {
        }
        // Shows Bet, Clear and Double on the first chip of a bet, hiding Rebet.
        if (!clearButton.gameObject.activeSelf)
        {
            if (rebetButton.gameObject.activeSelf)
            {
                EnableRebetButton(bEnabled: false);
            }
            EnableBetButton(bEnabled: true);
            EnableClearButton(bEnabled: true);
            EnableDoubleButton(bEnabled: true);
        }
    }

    /// <summary>
    /// Handles a placement on a spot that already has a bet, using the first matching entry. It
    /// refuses when the spot is at its maximum, the table limit is reached, or the result would
    /// pass the total, table or spot limit. Example: a spot with 10, chip 5, spot max 50 and total
    /// 30 becomes 15, the total 35 and the balance drops by 5.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double cappedAmount = 0.0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double newTotal = totalBet;
        SFSObject betObject = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            betObject = (SFSObject)allBets.GetSFSObject(i);
            double placedAmount = betObject.GetDouble(betAmount);
            if (!(_betPos == betObject.GetUtfString(betPosition)) || _betType != betObject.GetInt(betType))
            {
                continue;
            }
            if (placedAmount == (double)_maxBet || bIsTableMaxBetLimit)
            {
                ShowAlert("Max Bet Limit Reached!", 3);
                return true;
            }
            double addedAmount = amt;
            amt += placedAmount;
            if (addedAmount + newTotal > (double)maxTotalBetLimit)
            {
                ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", 3);
                return true;
            }
            if (amt > (double)maxTotalBetLimit)
            {
                ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3);
                return true;
            }
            if (amt > (double)_maxBet)
            {
                ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3);
                return true;
            }
            newTotal += addedAmount;
            if (newTotal > (double)maxTotalBetLimit)
            {
                if (!individualMaxFlag)
                {
                    cappedAmount = _maxBet - totalBet;
                    amt = cappedAmount + placedAmount;
                }
                totalBet = maxTotalBetLimit;
                bIsTableMaxBetLimit = true;
                totalMaxFlag = true;
            }
            else
            {
                totalBet = newTotal;
            }
            if (individualMaxFlag)
            {
                dBalance -= addedAmount;
            }
            else if (totalMaxFlag)
            {
                dBalance -= cappedAmount;
            }
            else
            {
                dBalance -= addedAmount;
            }
            double shownBalance = dBalance + fractdBalance;
            balanceLabel.text = string.Format("{0:0.00}", shownBalance) ?? "";
            totalBetLabel.text = totalBet.ToString() ?? "";
            // The chip at index i belongs to the allBets entry at i, so both are updated to the
            // merged amount.
            UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);
            allBets.GetSFSObject(i).PutDouble(betAmount, amt);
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
        return false;
    }

    /// <summary>
    /// Labels the chip and picks the sprite of the largest value not above the amount. Example: 75
    /// stops the loop at 100 and uses index 3 (the 50 sprite). An amount below 2 uses index 0.
    /// </summary>
    private void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<Text>().text = amt.ToString();
        Image chipImage = bet.GetComponentInChildren<Image>();
        int chipIndex = 0;
        for (int i = 0; i < chipsAmount.Length && !(amt < chipsAmount[i]); i++)
        {
            chipIndex = i;
        }
        chipImage.sprite = chips[chipIndex];
    }

    /// <summary>
    /// Handles replies by command: "MR" carries the round result, "refreshChips" a balance top-up
    /// and "TAKE" the answer to REQ_TAKE.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject responseParams = (SFSObject)evt.Params["params"];
        Scene activeScene;
        if (cmd == "MR")
        {
            activeScene = SceneManager.GetActiveScene();
            if (activeScene.name.Equals(loadLevelLabel))
            {
                string comment = string.Empty;
                try
                {
                    handId = responseParams.GetUtfString("handid");
                    comment = responseParams.GetUtfString("comment");
                }
                catch (Exception)
                {
                }
                // "0" means success. If reading the fields threw, comment stays empty and is also
                // reported as an error, and the spin does not start.
                if (comment != "0")
                {
                    ShowAlert("ERROR - Server response: " + comment);
                    return;
                }
                mrFlag = true;
                isWaitingForResponse = false;
                // The wheel starts before the result is read; DestFinalWheelPosition then sets
                // where it stops.
                StartWheelRotation();
                try
                {
                    string wheelResult = responseParams.GetUtfString("wheelresult");
                    if (wheelResult != null)
                    {
                        DestFinalWheelPosition(wheelResult);
                    }
                    string bonus = responseParams.GetUtfString("bonus");
                    string bonusAmount = responseParams.GetUtfString("bonusamount");
                    string comboAmount = responseParams.GetUtfString("bonuscomboamount");
                    // TryParse leaves 0, meaning no bonus, when a field is missing or not a
                    // number.
                    int.TryParse(bonus, out m_indexBonusResult);
                    int.TryParse(bonusAmount, out bonusAmt);
                    int.TryParse(comboAmount, out comboBonus);
                }
                catch (Exception)
                {
                    checkNetwork1();
                }
                // Any text other than "0" allows Take Win and suppresses the tot-0 bet reminders.
                m_winAmt = responseParams.GetUtfString("winamount");
                if (m_winAmt != "0")
                {
                    cantakeWin = true;
                }
                else
                {
                    cantakeWin = false;
                }
                betInHand = responseParams.GetUtfString("totalbet");
                try
                {
                    // If realchips is missing or not a number, dBalance is set to -1 and
                    // arrivedBalance keeps its old value.
                    arrivedBalance = double.Parse(responseParams.GetUtfString("realchips"));
                }
                catch (Exception)
                {
                    dBalance = -1.0;
                }
                clr = false;
            }
            // Runs for every MR, in any scene. If Take Win is still showing from an earlier round,
            // the hand id and win are reset, so SetWinAmount shows "-----" and reports no win.
            betsPlaced = false;
            if (takeWinButton.activeInHierarchy)
            {
                handId = "0";
                m_winAmt = "0";
            }
        }
        else if (cmd == "refreshChips")
        {
            activeScene = SceneManager.GetActiveScene();
            if (!(activeScene.name == loadLevelLabel))
            {
                return;
            }
            // A refresh arriving at the round's base second after a result is stored and marked
            // pending before any other handling.
            if (tot == (float)networkManager.getTimeValue && mrFlag)
            {
                tempDBalance = responseParams.GetDouble("realchips");
                isRefreshChips = true;
            }
            // While a reply is awaited, only the pending mark above applies.
            if (isWaitingForResponse)
            {
                return;
            }
            isRefreshChips = true;
            // During a spin or before the table is ready, the refresh is applied to the balance at
            // once. Otherwise the Refresh button blinks, and further refreshes add up until
            // accepted.
            if (bIsWheelRotating || !IsReady)
            {
                tempDBalance = responseParams.GetDouble("realchips");
                SetBalanceAmout(tempDBalance);
                isRefreshChips = false;
                ShowAlert("Refresh chips accepted", 1);
            }
            else if (!isRefreshTaken)
            {
                try
                {
                    refreshAmt = responseParams.GetDouble("refreshAmount");
                    strtBlinkRefresh();
                    isRefreshTaken = true;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Later refreshes add to the pending amount without restarting the blink.
                double addedRefresh = responseParams.GetDouble("refreshAmount");
                refreshAmt += addedRefresh;
            }
        }
        else if (cmd == "comment")
        {
            responseParams.GetKeys();
        }
        else if (cmd == "TAKE")
        {
            responseParams.GetUtfString("game_name ");
            arrivedBalance = responseParams.GetDouble("realchips");
            double winAmount = responseParams.GetDouble("winamt");
            string betsSent = responseParams.GetUtfString("betssent");
            isBetSent = int.Parse(betsSent);
            if (isBetSent == 1)
            {
                betsPlaced = true;
            }
            else
            {
                betsPlaced = false;
            }
            double betAmountNew = responseParams.GetDouble("betamt");
            int bonusNew = responseParams.GetInt("bonus");
            string lastResult = responseParams.GetUtfString("lastresult");
            int lastHandId = responseParams.GetInt("handid");
            Debug.Log("updatedBalance" + tempDBalance);
            UpdateWinAmount(winAmount, betAmountNew, bonusNew, lastResult, lastHandId);
        }
    }

    /// <summary>
    /// Either way the server balance is shown, and a pending refresh is dropped because that
    /// balance replaces it. History is written only for a win that was waiting when the scene
    /// opened, and only once.
    /// </summary>
    private void UpdateWinAmount(double winAmtNew, double betAmtNew, int bounusNew, string resultNew, int handIdnew)
    {
        if (!isRefreshChips)
        {
            SetBalanceAmout(arrivedBalance);
            Debug.Log("Win1");
        }
        else
        {
            SetBalanceAmout(arrivedBalance);
            tempDBalance = 0.0;
            isRefreshChips = false;
        }
        checkNclearRebet();
        lastWin.text = winAmtNew.ToString();
        if (isTakeWinTakenAtBeggining)
        {
            return;
        }
        m_sWon = winAmtNew.ToString();
        if (handIdnew != 0)
        {
            HandIdLabel.text = handIdnew.ToString();
            HistoryContent(resultNew, betAmtNew, bounusNew, handIdnew);
        }
        else
        {
            HandIdLabel.text = "-----";
        }
        if (IsReady)
        {
            handId = "0";
        }
        isTakeWinTakenAtBeggining = true;
    }

    /// <summary>
    /// Shows ten times each payout with two decimals: 3.6 shows as "36.00". A missing label is
    /// logged and the loop goes on.
    /// </summary>
    private void UpdatePayoutWithLabels(List<double> payouts)
    {
        for (int i = 0; i < payouts.Count; i++)
        {
            try
            {
                payoutLabels[i].text = (10.0 * payouts[i]).ToString("F2");
            }
            catch (Exception ex)
            {
                Debug.Log("exception coming " + ex.Message);
            }
        }
    }

    /// <summary>
    /// Sends "MD" every round. The "MDOS" bet list is attached only when not empty and bets are
    /// placed, and a positive totalBet counts as placed even without the Bet button.
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        sendFlag = false;
        emptyflag = bEmpty;
        SFSObject betDetails = new SFSObject();
        if (totalBet > 0.0)
        {
            betsPlaced = true;
        }
        if (!bEmpty && betsPlaced)
        {
            betDetails.PutSFSArray("MDOS", allBets);
            Debug.Log("msdos :" + betDetails.GetDump());
        }
        sfxServer.Send(new ExtensionRequest("MD", betDetails, sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Sets the stop number and stores the result to blink. Text that is not a number throws; the
    /// MR handler catches that and shows the network alert.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos)
    {
        baseWheel.NumberToStop = int.Parse(r1Pos);
        SC_Result = r1Pos;
        int highResult = int.Parse(SC_Result);
        Debug.Log("result is " + int.Parse(SC_Result));
        SetHighLightResultValue(highResult);
    }

    private void SetHighLightResultValue(int highResult)
    {
        resutToHighlight = highResult;
    }

    private void ShowHighlightOnResult(int highResult)
    {
        StartCoroutine(blinkResult(highResult));
    }

    /// <summary>
    /// Each pass shows yellow and then green for 0.5 s each. The loop runs while timer, started at
    /// one frame's deltaTime and reduced after every pass by the frame time then, stays above zero.
    /// It then holds yellow for 1.5 s and restores white.
    /// </summary>
    private IEnumerator blinkResult(int result)
    {
        float timer = 0f;
        timer += Time.deltaTime;
        while (timer > 0f)
        {
            betRegions[result].gameObject.GetComponent<Image>().color = new Color(1f, 1f, 0f, 1f);
            yield return new WaitForSeconds(0.5f);
            betRegions[result].gameObject.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.5f);
            timer -= Time.deltaTime;
        }
        betRegions[result].gameObject.GetComponent<Image>().color = new Color(1f, 1f, 0f, 1f);
        yield return new WaitForSeconds(1.5f);
        betRegions[result].gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
    }

    /// <summary>
    /// ispastResult makes this run once. A bad entry is logged and skipped, and the rest are still
    /// added.
    /// </summary>
    private void pastResult()
    {
        if (!ispastResult)
        {
            return;
        }
        ispastResult = false;
        if (networkManager.gamePastResult.Count <= 0)
        {
            return;
        }
        foreach (string item in networkManager.gamePastResult)
        {
            try
            {
                UpdatePastHistoryBar(item);
            }
            catch
            {
                Debug.Log("exception came in pastresult");
            }
        }
    }

    /// <summary>
    /// A null input gives a one-item array holding an empty string, which then fails int.Parse in
    /// UpdatePastHistoryBar.
    /// </summary>
    public string[] GetSplitString(string cardsString)
    {
        return cardsString?.Split('-') ?? "".Split('-');
    }

    /// <summary>
    /// Entries look like "number-bonus": "7-2" shows 7 in numberColors[7] with bonusStrings[2].
    /// Slots fill from left to right. When all are shown, each slot copies its right neighbour, so
    /// the oldest drops off and the newest goes last.
    /// </summary>
    private void UpdatePastHistoryBar(string res)
    {
        resultArr = GetSplitString(res);
        int resultNumber = int.Parse(resultArr[0]);
        int bonusIndex = int.Parse(resultArr[1]);
        if (m_prevResultCount < m_prevResults.Length)
        {
            SCHistoryResult2 historyResult = m_prevResults[m_prevResultCount];
            historyResult.gameObject.SetActive(value: true);
            historyResult.SetResult(resultNumber.ToString(), bonusStrings[bonusIndex], numberColors[resultNumber]);
            m_prevResultCount++;
            return;
        }
        for (int i = 0; i < m_prevResults.Length - 1; i++)
        {
            m_prevResults[i].SetResult(m_prevResults[i + 1]);
        }
        m_prevResults[m_prevResults.Length - 1].SetResult(resultNumber.ToString(), bonusStrings[bonusIndex], numberColors[resultNumber]);
    }

    /// <summary>
    /// Same slot logic as UpdatePastHistoryBar, fed from SC_Result and the current bonus index.
    /// </summary>
    private void UpdateHistoryBar()
    {
        int resultNumber = int.Parse(SC_Result);
        if (m_prevResultCount < m_prevResults.Length)
        {
            SCHistoryResult2 historyResult = m_prevResults[m_prevResultCount];
            historyResult.gameObject.SetActive(value: true);
            historyResult.SetResult(SC_Result, bonusStrings[m_indexBonusResult], numberColors[resultNumber]);
            m_prevResultCount++;
            return;
        }
        for (int i = 0; i < m_prevResults.Length - 1; i++)
        {
            m_prevResults[i].SetResult(m_prevResults[i + 1]);
        }
        m_prevResults[m_prevResults.Length - 1].SetResult(SC_Result, bonusStrings[m_indexBonusResult], numberColors[resultNumber]);
    }

    public void SendBetInfo()
    {
        Debug.LogError(MethodBase.GetCurrentMethod().Name);
    }

    /// <summary>
    /// The bet being spun becomes the previous bet, and bIsnewBet false marks the chips on the
    /// table as last round's.
    /// </summary>
    public override void StartWheelRotation()
    {
        HideAlertBox();
        RotateWheel();
        prevBetTotal = totalBet;
        bIsnewBet = false;
    }

    /// <summary>
    /// StartBonusUpdating keeps cycling until the base class calls StopUpdatingBonus.
    /// </summary>
    private void RotateWheel()
    {
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
        ballRollingAnimation.enabled = true;
        ballRollingAnimation.Play("BallRolling");
    }

    /// <summary>
    /// Cycles bonus names every 0.2 s until updateBonus is cleared, then shows the final bonus. Its
    /// image appears only for an index above 0.
    /// </summary>
    private IEnumerator StartBonusUpdating()
    {
        updateBonus = true;
        WaitForSeconds delay = new WaitForSeconds(0.2f);
        txtBonus.gameObject.SetActive(value: true);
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
            imageBonus.gameObject.SetActive(value: true);
        }
    }

    public override void StopUpdatingBonus()
    {
        updateBonus = false;
    }

    /// <summary>
    /// _chip is a 1-based button number: the old chip button is made clickable again and the chosen
    /// one is locked. Example: AddChip50 sets betAmt 50 and locks betChips[3].
    /// </summary>
    private void AddChip(int _amt, int _chip)
    {
        betAmt = _amt;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
        }
        lastBetChip = _chip;
        betChips[lastBetChip - 1].interactable = false;
    }

    public void AddChip1()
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

    public void AddChip1000()
    {
        AddChip(1000, 7);
    }

    public void AddChip3000()
    {
        AddChip(3000, 8);
    }

    protected override void ClearAllBetOnTable()
    {
        // Removes entries from the end until the list is empty.
        int lastIndex = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(lastIndex);
            lastIndex = allBets.Size() - 1;
        }
        foreach (betInfo item in allBetsInfo)
        {
            UnityEngine.Object.Destroy(item.chipsPlaced.gameObject);
        }
        allBetsInfo.Clear();
        // Money is refunded only for bets placed this round; when bIsnewBet is false, the chips
        // are last round's and nothing is refunded.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            double shownBalance = dBalance + fractdBalance;
            balanceLabel.text = string.Format("{0:0.00}", shownBalance) ?? "";
        }
        // Keeps the cleared total as prevBetTotal before resetting it to zero.
        prevBetTotal = totalBet;
        totalBet = 0.0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        lastWin.text = "";
        results.ClearBet();
        bIsInitbet = true;
        bIsRebetNSpinOn = false;
        EnableClearButton(bEnabled: false);
        EnableDoubleButton(bEnabled: false);
        bIsnewBet = true;
    }

    /// <summary>
    /// Hides the chips but keeps them and allBets, so Rebet can show and replay the same bets.
    /// </summary>
    private void CLearBetAfterWheelStopped()
    {
        foreach (betInfo item in allBetsInfo)
        {
            item.chipsPlaced.gameObject.SetActive(value: false);
        }
    }

    /// <summary>
    /// A win shows Take Win and blocks other clicks until OnWinTaken. A loss with bets sent
    /// switches to rebet state. Then checkNclearRebet decides whether the balance still covers
    /// replaying the bets.
    /// </summary>
    public void SetWinAmount()
    {
        double.TryParse(m_winAmt, out var result);
        if (betInHand != null)
        {
            tempBetAmt = double.Parse(betInHand);
        }
        if (result > 0.0)
        {
            GetComponent<AudioSource>().clip = winSound;
            GetComponent<AudioSource>().Play();
            takeWinButton.SetActive(value: true);
            Historybutton.enabled = false;
            RaycastBlocker.SetActive(value: true);
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound;
            GetComponent<AudioSource>().Play();
            if (totalBet > 0.0 && betsPlaced)
            {
                bIsRebetNSpinOn = true;
            }
        }
        checkNclearRebet();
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
        if (IsReady)
        {
            handId = "0";
        }
    }

    private void ActivateMainWindow()
    {
        EnableWindows(bEnabled: true);
    }

    /// <summary>
    /// Called when the wheel stops. Order: the win (skipped in free spins or bonus), hand id,
    /// history bar, hiding Clear and Double, result blink, then hiding the chips.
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
            HandIdLabel.text = handId ?? "";
        }
        leaveTable.interactable = true;
        if (!isMenuClosed)
        {
            isMenuClosed = true;
        }
        UpdateHistoryBar();
        EnableWoRWheel(bEnabled: false);
        ShowHighlightOnResult(resutToHighlight);
        CLearBetAfterWheelStopped();
    }

    private void EnableRebetButton(bool bEnabled)
    {
        rebetButton.gameObject.SetActive(bEnabled);
    }

    private void EnableClearButton(bool bEnabled)
    {
        clearButton.gameObject.SetActive(bEnabled);
    }

    private void EnableBetButton(bool bEnabled)
    {
        betButton.gameObject.SetActive(bEnabled);
    }

    private void EnableDoubleButton(bool bEnabled)
    {
        doubleButton.gameObject.SetActive(bEnabled);
    }

    /// <summary>
    /// Changes only an active button, greying it when disabled.
    /// </summary>
    private void EnableHistoryButton(bool bEnabled)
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
    /// Example: prevBetTotal 50 with balance 40 clears the table and caches 50. With balance 60 it
    /// keeps the bets, enters rebet state if totalBet is positive, and returns true.
    /// </summary>
    private bool checkNclearRebet()
    {
        bool result = false;
        if (dBalance < prevBetTotal)
        {
            notEnoughToRebet = true;
            bIsRebetNSpinOn = false;
            totalBetCache = prevBetTotal;
            ClearAllBetOnTable();
        }
        else
        {
            if (totalBet > 0.0)
            {
                bIsRebetNSpinOn = true;
            }
            totalBetCacheOnRebet = totalBet;
            notEnoughToRebet = false;
            result = true;
        }
        return result;
    }

    /// <summary>
    /// temp false shows the message even over another alert. Types 1 and 3 hide after 2 s, type 2
    /// hides and reloads the login, and other types stay until hidden.
    /// </summary>
    public override void ShowAlert(string msg, int type = 1, bool temp = true)
    {
        if (bMsgDirty && temp)
        {
            return;
        }
        bMsgDirty = true;
        alertBox.gameObject.SetActive(value: true);
        alertBox.gameObject.GetComponentInChildren<Text>().text = msg;
        alertType = type;
        switch (type)
        {
            case 1:
            case 3:
                // Started by name, so ShowTweenLabel can stop it with StopCoroutine("HideAlert").
                alertBoxHiding = StartCoroutine("HideAlert");
                break;
            case 2:
                StartCoroutine(HideAlert2());
                break;
        }
    }

    private IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        HideAlertBox();
    }

    private IEnumerator HideAlert2()
    {
        yield return new WaitForSeconds(2f);
        HideAlertBox();
        networkManager.reLoadLoginScreen();
    }

    public void ShowTakeWinAlert(string message)
    {
        ShowAlert(message);
    }

    private void HideAlertBox()
    {
        if (alertBox.gameObject.activeSelf)
        {
            alertBox.gameObject.SetActive(value: false);
            bMsgDirty = false;
        }
    }

    /// <summary>
    /// Cancels the pending auto-hide and blanks the text, so the alert can't vanish again later.
    /// </summary>
    public void HideAlertBoxDirectly()
    {
        StopCoroutine(alertBoxHiding);
        alertBox.gameObject.SetActive(value: false);
        alertBox.gameObject.GetComponentInChildren<Text>().text = " ";
        bMsgDirty = false;
    }

    /// <summary>
    /// Starts the light animation. On a win, any alert is removed and bMsgDirty held, so temporary
    /// alerts stay hidden until ResetWinScreen clears it; a positive bonus index picks the bonus
    /// win screen.
    /// </summary>
    public void ShowTweenLabel(double winAmt)
    {
        highlightBG.gameObject.SetActive(value: true);
        StartCoroutine(PlayResultAnimation());
        if (winAmt > 0.0)
        {
            if (bMsgDirty)
            {
                StopCoroutine("HideAlert");
                HideAlertBox();
            }
            bMsgDirty = true;
            if (m_indexBonusResult > 0)
            {
                m_currentWinScreen = bonusWinScreen.GetComponent<SingleChanceWinScreen2>();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = 0;
                comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.GetComponent<SingleChanceWinScreen2>();
            }
        }
        m_totalBonusAmount = 0;
        StartCoroutine(ResetWinScreen());
    }

    /// <summary>
    /// Waits 1.7 s in total, then turns History and Rules back on if the table is ready, and allows
    /// alerts again.
    /// </summary>
    private IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(0.2f);
        if (IsReady)
        {
            ActivateMainWindow();
        }
        bMsgDirty = false;
    }

    /// <summary>
    /// Cycles green, red and yellow through the LightAnimation children every 0.4 s until
    /// stopResultAnimation is set by the green period of FixedUpdate or by Rebet.
    /// </summary>
    private IEnumerator PlayResultAnimation()
    {
        Color[] animationColors = new Color[3]
        {
            Color.green,
            Color.red,
            Color.yellow
        };
        stopResultAnimation = false;
        LightAnimation.gameObject.SetActive(value: true);
        if (m_indexBonusResult > 0)
        {
            BonusLightAnimation.gameObject.SetActive(value: true);
        }
        int animationIndex = 0;
        WaitForSeconds delay = new WaitForSeconds(0.4f);
        while (!stopResultAnimation)
        {
            Color c = animationColors[animationIndex++ % animationColors.Length];
            foreach (Transform item in LightAnimation)
            {
                item.GetComponent<Image>().color = c;
            }
            yield return delay;
        }
        LightAnimation.gameObject.SetActive(value: false);
        BonusLightAnimation.gameObject.SetActive(value: false);
    }

    /// <summary>
    /// Removes the first bet with this type and position. Outside rebet state, its amount is
    /// refunded. In rebet state, when the chips are last round's, the rest becomes a new bet and is
    /// debited. Example: 10 and 20 on the table, remove 10, then totalBet is 20, the balance drops
    /// by 20 and prevBetTotal is 20.
    /// </summary>
    public override void RemoveBet(int _betType, string _betPos)
    {
        SFSObject betObject = new SFSObject();
        int removeIndex = 0;
        bool found = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            betObject = (SFSObject)allBets.GetSFSObject(i);
            if (betObject.GetInt(betType) != _betType || !(betObject.GetUtfString(betPosition) == _betPos))
            {
                continue;
            }
            if (!bIsRebetNSpinOn)
            {
                double removedAmount = betObject.GetDouble(betAmount);
                totalBet -= removedAmount;
                totalBetLabel.text = totalBet.ToString() ?? "";
                dBalance += removedAmount;
            }
            else
            {
                double removedAmount = betObject.GetDouble(betAmount);
                totalBet -= removedAmount;
                if (!bIsnewBet)
                {
                    prevBetTotal = 0.0;
                    dBalance -= totalBet;
                    bIsnewBet = true;
                    bIsRebetNSpinOn = false;
                }
                totalBetLabel.text = totalBet.ToString() ?? "";
                prevBetTotal = totalBet;
            }
            double shownBalance = dBalance + fractdBalance;
            balanceLabel.text = string.Format("{0:0.00}", shownBalance) ?? "";
            // Uses index i in allBetsInfo as well, relying on both lists staying aligned.
            UnityEngine.Object.Destroy(allBetsInfo[i].chipsPlaced.gameObject);
            removeIndex = i;
            found = true;
            break;
        }
        if (found)
        {
            allBets.RemoveElementAt(removeIndex);
            allBetsInfo.RemoveAt(removeIndex);
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            // Hides Clear, Double and Bet once no bets remain.
            if (allBets.Size() <= 0 || allBets == null)
            {
                EnableClearButton(bEnabled: false);
                EnableDoubleButton(bEnabled: false);
                betButton.SetActive(value: false);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Refused while a refresh is pending, outside betting or in rebet state. The table is cleared
    /// unless the wheel is spinning and a reply is awaited.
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
        }
        EnableBetButton(bEnabled: false);
        betsPlaced = false;
    }

    /// <summary>
    /// Setting betsPlaced makes the next FixedUpdate send the bets at once instead of waiting for
    /// second deltatime.
    /// </summary>
    public void OnClickBet()
    {
        betsPlaced = true;
        EnableBetButton(bEnabled: false);
        EnableClearButton(bEnabled: false);
        EnableDoubleButton(bEnabled: false);
    }

    /// <summary>
    /// Asks the server to pay the win; the TAKE reply updates the balance and history. The table is
    /// unlocked at once.
    /// </summary>
    public void OnWinTaken()
    {
        if (BIsWheelRotating())
        {
            ShowAlert("Please Wait!");
            return;
        }
        sfxServer.Send(new ExtensionRequest("REQ_TAKE", new SFSObject(), sfxServer.LastJoinedRoom));
        takeWinButton.SetActive(value: false);
        cantakeWin = false;
        if (totalBet == 0.0)
        {
            bIsRebetNSpinOn = false;
        }
        RaycastBlocker.SetActive(value: false);
        Historybutton.enabled = true;
    }

    /// <summary>
    /// Clears the table from a coroutine instead of during the current call.
    /// </summary>
    private IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Shows last round's chips again and debits their total. If the balance is short, the table is
    /// cleared instead. The "{0:00.00}" format pads to two whole digits: 5.5 shows as "05.50".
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
        foreach (betInfo item in allBetsInfo)
        {
            item.chipsPlaced.gameObject.SetActive(value: true);
        }
        EnableRebetButton(bEnabled: false);
        bIsRebetNSpinOn = false;
        highlightBG.gameObject.SetActive(value: false);
        txtBonus.gameObject.SetActive(value: false);
        imageBonus.gameObject.SetActive(value: false);
        stopResultAnimation = true;
        cursor.StopBlinkEffect();
        if (!bIsWheelRotating)
        {
            if (!(dBalance - totalBet >= 0.0))
            {
                ShowAlert("Insufficient Balance");
                EnableClearButton(bEnabled: false);
                EnableDoubleButton(bEnabled: false);
                EnableBetButton(bEnabled: false);
                ClearAllBet();
                return;
            }
            dBalance -= totalBet;
            double shownBalance = dBalance + fractdBalance;
            balanceLabel.text = string.Format("{0:00.00}", shownBalance) ?? "";
            bIsnewBet = true;
            bIsInitbet = false;
            results.ClearBet();
            bIsRebetNSpinOn = false;
            EnableClearButton(bEnabled: true);
            EnableDoubleButton(bEnabled: true);
            EnableBetButton(bEnabled: true);
            foreach (betInfo info in allBetsInfo)
            {
                foreach (Transform child in info.chipsPlaced)
                {
                    child.gameObject.SetActive(value: true);
                }
            }
        }
        HandIdLabel.text = "";
    }

    /// <summary>
    /// True if doubling any bet would pass that spot's limit: 30 against 50 fails, while exactly 25
    /// gives 50 and is allowed.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool result = false;
        SFSObject betObject = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (result)
            {
                break;
            }
            betObject = (SFSObject)allBets.GetSFSObject(i);
            double placedAmount = betObject.GetDouble(betAmount);
            double maxLimit = 0.0 + (double)betObject.GetInt(maxbetlimit);
            if (placedAmount * 2.0 > maxLimit)
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// odd true checks indices 1, 3, 5 and so on; false checks 0, 2, 4. Each region is validated
    /// with the current chip, and a failing check also shows its alert.
    /// </summary>
    private bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool result = false;
        for (int i = 0; i < betRegions.Length; i++)
        {
            if (((!odd) ? (i % 2 == 0) : ((i + 1) % 2 == 0)) && !checkValidness(betRegions[i].BetTypeNumber, betRegions[i].BetPos, betRegions[i].minBetLimit, betRegions[i].maxBetLimit, betAmt))
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Doubles every bet, capping each spot at its maximum. Example: 20 with max 30 adds 10; 10
    /// with max 50 becomes 20. A spot already at its maximum is skipped.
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
            ShowAlert("Please click on Rebet button");
            return;
        }
        if (dBalance - totalBet >= 0.0)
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
            // When the chips are last round's, the balance must cover replaying and doubling them;
            // the replay is debited first at the next step.
            if (!bIsnewBet && dBalance - totalBet - totalBet < 0.0)
            {
                ShowAlert("Insufficient balance to Double");
                return;
            }
            if (dBalance - totalBet > 0.0 && !bIsnewBet)
            {
                dBalance -= totalBet;
            }
            bIsnewBet = true;
            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;
            for (int i = 0; i < allBets.Size(); i++)
            {
                double amount = ((SFSObject)allBets.GetSFSObject(i)).GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)
                {
                    ShowAlert("Total Max Bet Limit Reached!");
                    break;
                }
                if (amount == allBetsInfo[i].maxBet)
                {
                    ShowAlert("Max Bet Limit Reached!");
                    continue;
                }
                double addedAmount = amount;
                if (amount + amount >= allBetsInfo[i].maxBet)
                {
                    addedAmount = allBetsInfo[i].maxBet - amount;
                    totalBet += addedAmount;
                    amount = allBetsInfo[i].maxBet;
                    dBalance -= addedAmount;
                    if (dBalance < 0.0)
                    {
                        break;
                    }
                    double shownBalance = dBalance + fractdBalance;
                    balanceLabel.text = string.Format("{0:0.00}", shownBalance) ?? "";
                }
                else
                {
                    totalBet += amount;
                    dBalance -= amount;
                    if (dBalance < 0.0)
                    {
                        break;
                    }
                    double shownBalance = dBalance + fractdBalance;
                    balanceLabel.text = string.Format("{0:0.00}", shownBalance) ?? "";
                    amount += amount;
                }
                if (totalBet > maxTotalBetLimit)
                {
                    amount = maxTotalBetLimit - (totalBet - amount);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                }
                totalBetLabel.text = totalBet.ToString();
                UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amount);
                allBets.GetSFSObject(i).PutDouble(betAmount, amount);
            }
        }
        else if (dBalance - totalBet <= 0.0)
        {
            ShowAlert("Insufficient balance to Double");
        }
    }

    /// <summary>
    /// Checks the balance and table limit against five times the chosen chip (a chip of 10 needs
    /// 50), then places the chip on every other region through AddSFSBetObject, which applies its
    /// own checks.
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
            ShowAlert("Please click on Rebet button");
            return;
        }
        if (BetAmt == 0.0)
        {
            ShowAlert("Please select a Chip before placing bets!");
            return;
        }
        double neededAmount = BetAmt * 5.0;
        if (dBalance - neededAmount >= 0.0)
        {
            if (totalBet + neededAmount > maxTotalBetLimit)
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
                if ((!odd) ? (i % 2 == 0) : ((i + 1) % 2 == 0))
                {
                    AddSFSBetObject(betRegions[i]);
                }
            }
            bIsnewBet = true;
        }
        else
        {
            ShowAlert("Insufficient balance to Double");
        }
    }

    /// <summary>
    /// Accept handler for the blinking Refresh button.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }

    private void strtBlinkRefresh()
    {
        RefreshButton.gameObject.SetActive(value: true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Adds the pending refresh to the whole balance and splits again: balance 100, fraction 0.5
    /// and refresh 50 give 150.5, shown as 150 and 0.5.
    /// </summary>
    private void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(value: false);
        dBalance += refreshAmt;
        refreshAmt = 0.0;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;
    }

    /// <summary>
    /// timer never changes inside the loop, so the button blinks until
    /// StopCoroutine("blinkButton"). That name-based stop works only because strtBlinkRefresh
    /// starts it by name.
    /// </summary>
    private IEnumerator blinkButton()
    {
        float timer = 0f;
        timer += Time.deltaTime;
        while (timer > 0f)
        {
            RefreshButton.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().color = Color.red;
            yield return new WaitForSeconds(0.4f);
        }
    }

    /// <summary>
    /// Leaves the room and requests "getchips" when connected; otherwise only alerts.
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
            ShowAlert("Server Disconnected, please close the game !");
        }
    }

    /// <summary>
    /// Lets base-class code read the table-limit flag that placement, double and remove set and
    /// clear.
    /// </summary>
    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }

    /// <summary>
    /// Lets base-class code and OnWinTaken check whether the wheel is spinning.
    /// </summary>
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
}
