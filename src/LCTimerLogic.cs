/*
 * Runs one timed betting round of a wheel game against a SmartFoxServer extension, for a Unity
 * scene. FixedUpdate turns a stopwatch and the network manager's time value into a round second
 * `tot`. That second colours the clock through green, yellow and red zones and closes betting. At
 * second `deltatime` it sends every chip in `allBets` as an "R1" request. The "MR" reply starts
 * the wheel and the multiplier blink and stores the result, win and balance. When the wheel
 * reports it has stopped, CheckIfWheelHasStop settles the win, the history and the balance. Chips
 * live in two lists kept at matching indexes, `allBets` (what is sent) and `allBetsInfo` (the chip
 * objects), and a "refreshChips" top-up is held back until the player accepts it.
 */
using System.Collections;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using System.Reflection;
using Sfs2X.Entities;

/// <summary>
/// allBets, allBetsInfo, totalBet, betAmt, BetAcceptFlag, IsRebet and the other unqualified round
/// fields are declared on LCGameManager. Every method here that adds, merges or removes a bet
/// changes both lists at the same index so that entry i of each describes the same chip.
/// </summary>
public class LCTimerLogic : LCGameManager
{

    public LCTeamSelectorTimer TeamSelector;

    /// <summary>
    /// Whole seconds of NetworkManager.st's elapsed milliseconds, truncated by integer division:
    /// 36,999 ms gives 36.
    /// </summary>
    public int ElapsedSeconds
    {
        get
        {
            return (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
        }
    }

    /// <summary>
    /// Lets pastResult fill the history bar from the server's past results only once; the flag is
    /// cleared on the first call.
    /// </summary>
    private bool ispastResult = true;

    [SerializeField]
    private Button stopAutoSpinButton;

    [SerializeField]
    private Button clearButton;

    [SerializeField]
    private Button rebetButton;

    [SerializeField]
    private Button doubleButton;

    [SerializeField]
    private Button RefreshButton;

    [SerializeField]
    private Transform alertBox;

    [SerializeField]
    private Transform winScreen;

    [SerializeField]
    private Transform bonusWinScreen;

    [SerializeField]
    private Transform bonusScreenParent;

    [SerializeField]
    private TextMeshProUGUI bonusScreenText;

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

    /// <summary>
    /// Bonus amounts parsed from the "MR" reply; ShowTweenLabel adds them into m_totalBonusAmount
    /// on a bonus win and then zeroes them.
    /// </summary>
    private int bonusAmt;
    private int comboBonus;
    /// <summary>
    /// Filled by UpdatePayoutWithLabels with ten times each payout; indexes beyond this array throw
    /// and are logged per entry.
    /// </summary>
    public Text[] payoutLabels;
    public Canvas m_Canvas;

    private LCWinScreen m_currentWinScreen;
    
    public int m_totalBonusAmount { get; set; }

    protected int numWheelStopMoving;

    private AudioSource audioSrc;

    /// <summary>
    /// Display names indexed directly by the result number in ParseName, so it needs an entry for
    /// every number the server can return.
    /// </summary>
    [SerializeField]
    private List<string> Name;

    [SerializeField]
    private Text txtBonus;

    [SerializeField]
    private Image imageBonus;

    // Use this for initialization
    void Awake()
    {
        // Built here so the dictionary exists early in the object's life; OnBetRegionCreated calls
        // TryGetValue on it and would fail on null.
        dictBetRegions = new Dictionary<LCBetRegion.BetType, List<LCBetRegion>>();
        // Every history slot starts hidden; UpdatePastHistoryBar and UpdateHistoryBar switch slots
        // on as they fill them.
        for (int i = 0; i < m_prevResults.Length; i++)
            m_prevResults[i].gameObject.SetActive(false);
    }

    /// <summary>
    /// The balance is held in pieces: double_dBalance is the raw server figure, dBalance its whole
    /// part and fractdBalance the rest. Bets and refunds change only dBalance, and labels show
    /// dBalance + fractdBalance. For example, 123.45 becomes 123 and 0.45.
    /// </summary>
    double double_dBalance;
    double dBalance;
    double fractdBalance;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;
    [SerializeField] Sprite[] chips;
    /// <summary>
    /// Win amount from the latest "MR" reply, kept as text; SetWinAmount parses it with
    /// Double.Parse.
    /// </summary>
    string m_winAmt = "0";
    LCResults results;
    /// <summary>
    /// Server balance from the latest "MR" reply; it is applied only when the wheel stops, so the
    /// shown balance does not jump mid-spin.
    /// </summary>
    double arrivedBalance;

    void Start()
    {
        try
        {
            // Switches to fullscreen at the current resolution; any exception is swallowed so the
            // rest of Start still runs.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        } catch (Exception)
        {

        }

        results = GetComponent<LCResults>();
        // Needs an object tagged "NetworkManager" in the scene; without it this line throws and
        // Start stops here.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        // The round clock: nothing else starts the shared stopwatch that FixedUpdate counts on.
        networkManager.ResetStopwatch();

        audioSrc = GetComponent<AudioSource>();


        // OnDestroy removes this same listener, so a destroyed instance stops receiving extension
        // replies.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        // allBets is the list sent to the server and allBetsInfo holds the chip objects on the
        // table; both start empty and grow together.
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();

        // These objects' child Button components are switched off by SetClickButtons while the
        // history or rules window is open.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");

        bingoAtlas = otherScript.GetComponent<BingoAtlas>();

        HistoryWindow.SetActive(false);
        RulesWindow.SetActive(false);
        alertBox.gameObject.SetActive(false);
        // The Refresh button starts green and hidden; strtBlinkRefresh shows it and blinks it when
        // a top-up arrives.
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);

        // If any referenced object is missing, the statements after it inside this block are
        // skipped, but Start carries on after the catch.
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
        // The coroutine's first step runs at once, so the balance label is set from DRealChips
        // before Start returns.
        StartCoroutine(GetBalance());
        // IsReady lets Update handle keyboard shortcuts and lets SetWinAmount and ResetWinScreen
        // finish their work.
        IsReady = true;
        pastResult();

        // Shuffles the multiplier values and writes them onto the multiplier slots before the
        // first spin.
        SetObjectValues();
    }

    /// <summary>
    /// isNetworkAlertShown is only ever set to true here, so this alert and its return to the login
    /// screen fire at most once per instance.
    /// </summary>
    private void checkNetwork()
    {
        if (!sfxServer.IsConnected && !isNetworkAlertShown)
        {
            isNetworkAlertShown = true;
            showAlertBoxNW("Please Wait Network is not Responding", 2);
        }

    }

    private void checkNetwork1()
    {
        showAlertBoxNW("Please Wait Network is not Responding", 2);
    }

    /// <summary>
    /// Type 2 schedules HideAlertNetwork, which hides the box after 3 s and then returns to the
    /// login screen. Any other type leaves the box open.
    /// </summary>
    private void showAlertBoxNW(String msg, int type)
    {
        alertBox.gameObject.SetActive(true);
        alertBox.GetComponentInChildren<Text>().text = msg;
        if (type == 2) // waiting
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

    private void hideAlertBox()
    {
        alertBox.gameObject.SetActive(false);
        alertBox.GetComponentInChildren<Text>().text = "";
    }

    /// <summary>
    /// Shows a relogin alert after 3 s and then loads the first scene in the build.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3f);
        ShowAlert("ReLogin Again", 1);
        SceneManager.LoadScene(0);
    }

    int correction;
    /// <summary>
    /// Shifts networkManager.timeValue by the gap between v and the current clock (ElapsedSeconds +
    /// getTimeValue). For example, v 20, elapsed 15 and getTimeValue 3 give a shift of 2.
    /// correction is then zeroed, so the correction term in FixedUpdate adds nothing afterwards.
    /// </summary>
    private void SetTime(int v){
        correction = v - (ElapsedSeconds + networkManager.getTimeValue);
        networkManager.timeValue += correction;
        correction = 0;
        
    }

    private void SetWheelPosition()
    {
        // Only aspects from 1.25 up to but not including 1.5 (4:3 is about 1.333) move and stretch
        // the wheel panel. Other aspects keep its authored position and scale.
        if (m_aspect < 1.5f && m_aspect >= 1.25f)
        {
            wheelPanel.localPosition = new Vector2(36.79f, 140f);
            wheelPanel.localScale = new Vector3(0.95f, 1.4f, 1f);
        }
    }

    private bool isDirty;

    private bool isNetworkAlertShown;

    private bool spinflag;

    bool clearable;

    private float m_aspect;

    private bool bFreeSpins;

    private bool bfsWheel;

    private int freeSpinsRemaining;

    private int freeSpinsResult;

    private double freeSpinsWinAmt;

    private bool bBonus;

    private bool isWaitingForResponse;

    /// <summary>
    /// Runs several times per second, so the same whole-second `tot` is seen on many ticks. The
    /// flags below make each once-per-round action fire on only one of them.
    /// </summary>
    private void FixedUpdate()
    {
        // Nothing happens until the network manager raises waitFlag.
        if (!networkManager.waitFlag)
            return;

        // correction is zero except inside SetTime, so `now` is normally just the elapsed seconds.
        int now = (correction + ElapsedSeconds);
        networkManager.SetLuckyChanceTimerValue(now);
        // tot is a float but always holds a whole number of seconds here, which is why the ==
        // tests below can match.
        tot = now + networkManager.getTimeValue;

        checkNetwork();
        // After the round end sets totInitFlag, one tick is skipped and the flag is cleared before
        // the send and end checks run again.
        if (totInitFlag)

            totInitFlag = false;

        else
        {
            // At second deltatime (36 by default) the bets are queued for sending. sentStatusFlag
            // stops later ticks in that same second from queuing them again, and it is reset only
            // near the round end.
            if (tot == (deltatime) && !sentStatusFlag)
            {
                sendFlag = true;
                sentStatusFlag = true;
                bIsWheelRotating = false;
            }

            if (tot == networkManager.LuckyChanceTimerValue)
            {
                try
                {
                    totInitFlag = true;
                }
                catch (Exception e1)
                {
                    Debug.LogError("EXCEPTION: in decrement Time:  " + e1);
                }
            }
        }
        // At the first second of a round, a refresh that has not yet been accepted is pointed out
        // again.
        if (tot == 0)
        {
            if (isRefreshChips)
            {
                ShowAlert("Accept Refresh Amount", 1);
            }
        }
        // totflag false is the betting phase; it turns true once tot reaches m_greenZone.
        if (!networkManager.totflag)
        {
            // The remaining time m_greenZone - tot picks the colour. With the defaults 40/15/5:
            // tot 10 leaves 30 (green), tot 30 leaves 10 (yellow), and tot 36 leaves 4 (red,
            // betting closed).
            if (tot >= 0 && tot <= m_greenZone)
            {
                if ((m_greenZone - tot <= m_yellowZone) && (m_greenZone - tot > m_redZone))
                {
                    if (!Historybutton.interactable)
                    {
                        Historybutton.interactable = true;
                        Rulesbutton.interactable = true;
                    }
                    BetAcceptFlag = true;
                    m_clockTimer.color = Color.yellow;
                    m_timerLabel.color = Color.yellow;
                }
                else if (m_greenZone - tot <= m_redZone)
                {
                    // In the red zone, betting stops and history and rules are closed and locked.
                    // Rebet, clear and double are hidden so the bets cannot change before they are
                    // sent.
                    BetAcceptFlag = false;
                    m_clockTimer.color = Color.red;
                    m_timerLabel.color = Color.red;

                    Historybutton.interactable = false;
                    Rulesbutton.interactable = false;
                    if (IsWindowOpened)
                    {
                        HideHistory();
                        HideRules();
                    }
                    if (rebetButton.gameObject.activeSelf)
                    {
                        EnableRebetButton(false);
                    }
                    if (clearButton.gameObject.activeSelf)
                    {
                        clearButton.gameObject.SetActive(false);
                        doubleButton.gameObject.SetActive(false);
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

                    // Entering the green zone hides the previous round's bonus text and image.
                    txtBonus.gameObject.SetActive(false);
                    imageBonus.gameObject.SetActive(false);
                    Debug.Log("it stopped result anim");
                }

                // tot is a float, so this is a real division: tot 10 of 40 fills 0.75 of the
                // clock.
                m_clockTimer.fillAmount = (1 - tot / m_greenZone);

                // Reaching the end of the green zone moves later ticks into the else branch, which
                // hides the clock.
                if (tot == m_greenZone)
                {
                    networkManager.totflag = true;
                    BetAcceptFlag = false;
                }
                // Shows the remaining seconds padded to two digits, e.g. 40 - 10 gives "00:30".
                m_timerLabel.text = "00:" +(m_greenZone - tot).ToString("00");
            }
            
        }
        else
        {
            // Between the betting window and the round length, the clock is blanked out.
            if (tot > (m_greenZone) && tot <= networkManager.LuckyChanceTimerValue)
            {
                BetAcceptFlag = false;

                m_clockTimer.color = Color.clear;
                m_timerLabel.color = Color.clear;

                m_timerLabel.text = " ";

                m_clockTimer.fillAmount = 0;
            }
            // In the last second of the round, sentStatusFlag is re-armed for the next send.
            // checkNclearRebet clears the table if the balance cannot cover prevBetTotal. Any bets
            // left on the table put the game into rebet mode.
            if (tot >= (networkManager.LuckyChanceTimerValue - 1))
            {
                sentStatusFlag = false;
                checkNclearRebet();

                if (totalBet > 0)
                {
                    bIsRebetNSpinOn = true;
                }
                m_clockTimer.fillAmount = 0;
            }
        }

        // SendBetDetails clears sendFlag itself. If ClearAllBetOnTable throws first, the exception
        // is swallowed and sendFlag stays set, so the send is tried again on the next tick.
        if (sendFlag)
        {
            try
            {
                // Outside rebet, an empty table is still reported, with bEmpty true. In rebet, the
                // kept chips are cleared first so an empty bet is sent.
                if (!IsRebet)
                {
                    if (totalBet == 0)
                    {
                        SendBetDetails(true);
                    }
                    else
                    {
                        SendBetDetails(false);
                    }
                    stopBlinkResult();
                }
                else
                {
                    ClearAllBetOnTable();
                    SendBetDetails(true);
                    stopBlinkResult();
                }
            }
            catch (Exception)
            {

            }
        }
    }

    void Update()
    {
        // The wheel layout is recomputed only when the camera aspect changes, not every frame.
        if (m_aspect != Camera.main.aspect)
        {
            m_aspect = Camera.main.aspect;
            SetWheelPosition();
        }
        // Keyboard shortcuts are ignored while a window is open or before Start has finished.
        if (IsWindowOpened || !IsReady)
            return;
        // C, D and keypad period act only while the matching button is visible, so they follow the
        // same rules as a click.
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
    }

    /// <summary>
    /// Groups bet regions by type, creating a type's list the first time a region of that type
    /// registers.
    /// </summary>
    public override void OnBetRegionCreated(LCBetRegion region)
    {
        List<LCBetRegion> regions;
        if (!dictBetRegions.TryGetValue(region.betType, out regions))
        {
            regions = new List<LCBetRegion>();

            dictBetRegions.Add(region.betType, regions);
        }
        regions.Add(region);
    }

    void OnDestroy()
    {
        // Remove SFS2X listeners
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    bool clr = false;

    /// <summary>
    /// Appends one row to five parallel text columns: number, hand id, played, won and result.
    /// Every row after the first gets an extra newline, which leaves a blank line between rows.
    /// </summary>
    public void HistoryContent()
    {
        Debug.Log("112233 Update History content flag: " + flag + "bFreeSpins: " + bFreeSpins + "bfsWheel:" + bfsWheel);

        if (flag != 0)
        {
            LbHandId.text += "\n";
            LblWinningHand.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
        }


        // A free-spin wheel spin outside free spins gets an empty number and hand id, "-" as the
        // amount played, and only the win.
        if (bfsWheel == false || bFreeSpins == true)
        {
            Debug.Log("here 1 IF");
            count = count + 1;
            m_lNoLabel.text += "\n" + count;
            LbHandId.text += "\n" + handId;
            m_lPlayLabel.text += "\n" + totalBet.ToString();

            // During free spins the won column shows "-" until freeSpinsRemaining reaches 0, and
            // then shows the total won.
            if (!bFreeSpins)                           //added for first free spin
                m_lWonLabel.text += "\n" + m_sWon;
            else
            {
                if (freeSpinsRemaining > 0)
                    m_lWonLabel.text += "\n"+ "-";
                else
                    m_lWonLabel.text += "\n" + m_sWon;
            }
        }
        else
        {
            Debug.Log("here 1 ELSE ");
            m_lNoLabel.text += "\n";
            LbHandId.text += "\n";
            m_lWonLabel.text += "\n" + m_sWon;
            m_lPlayLabel.text += "\n-";
        }
        Debug.Log("Errro LC Result:" + LC_Result);
        // LC_Result must be a number inside the team-player name array; null or non-numeric text
        // throws here.
        LblWinningHand.text += "\n" + getResultName(int.Parse(LC_Result));

        // A bonus multiplier is added in brackets, e.g. "Name (3)".
        if (m_indexBonusResult > 0)
            LblWinningHand.text += " (" + m_indexBonusResult.ToString() + ")";

        flag = 1;
    }

    string getResultName(int no) {
        string[] Names_Lc = TeamSelector.GiveTeamPlayerName(); 
        return Names_Lc[no];
    }

    /// <summary>
    /// isDirty is shared with the rules window, so only one of the two can be open. Both stay
    /// blocked while a refresh waits to be accepted.
    /// </summary>
    public void ShowHistory()
    {
        if (isDirty == false)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount", 1);
                return;
            }
            isDirty = true;
            DisplayHistory(true);
        }
    }

    public void HideHistory()
    {
        DisplayHistory(false);
        isDirty = false;
    }

    /// <summary>
    /// In rebet mode only the rebet button is toggled. Otherwise showing the window hides clear and
    /// double and sets clearable, and hiding it brings them back and clears clearable again.
    /// </summary>
    void DisplayHistory(bool bShow)
    {
        HistoryWindow.SetActive(bShow);
        if (bIsRebetNSpinOn)
        {
            EnableRebetButton(!bShow);
        }
        else
        {
            if (bShow || clearable)
            {
                EnableClearButton(!bShow);
                EnableDoubleButton(!bShow);
                clearable = bShow;
            }
        }
        EnableRulesButton(!bShow);
        SetClickButtons(!bShow);
        // IsWindowOpened stops Update's keyboard shortcuts and closes the window when the red zone
        // begins.
        IsWindowOpened = bShow;
    }
    #region RulesWindow
    public void ShowRules()
    {
        if (isDirty == false)
        {
            if (isRefreshChips)
            {
                ShowAlert("Please Accept Refresh Amount", 1);
                return;
            }
            isDirty = true;
            DisplayRules(true);
        }
    }

    public void HideRules()
    {
        DisplayRules(false);
        isDirty = false;
    }

    /// <summary>
    /// Mirrors DisplayHistory, but it locks the history button instead of the rules button.
    /// </summary>
    void DisplayRules(bool bShow)
    {
        IsWindowOpened = bShow;
        RulesWindow.SetActive(bShow);
        if (bIsRebetNSpinOn)
        {
            EnableRebetButton(!bShow);
        }
        else
        {
            if (bShow || clearable)
            {
                EnableClearButton(!bShow);
                EnableDoubleButton(!bShow);
                clearable = bShow;
            }
        }

        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);
    }
    #endregion RulesWindow
    #region Set Click Buttons
    /// <summary>
    /// Only the Button components are disabled, not their GameObjects, so the buttons stay visible
    /// but cannot be clicked.
    /// </summary>
    void SetClickButtons(bool bEnable)
    {
        foreach (GameObject go in m_gDisableClick)
        {
            Component[] componentBtn = go.GetComponentsInChildren<Button>();
            foreach (Button comp in componentBtn)
                comp.enabled = bEnable;
        }
    }
    #endregion Set Click Buttons

    IEnumerator GetBalance()
    {
        SetBalanceAmout(networkManager.DRealChips);
        yield return null;
    }

    /// <summary>
    /// Splits the balance into whole and fractional parts; the int cast truncates toward zero. For
    /// example, 250.75 gives 250 and 0.75 and the label "250.75".
    /// </summary>
    private void SetBalanceAmout(double _balanceAmt)
    {
        double_dBalance = _balanceAmt;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
    }

    /// <summary>
    /// Lower bounds for each chip sprite, in the same order as `chips`; UpdatePlacedChip picks the
    /// highest bound not above the amount.
    /// </summary>
    private int[] chipsAmount = { 2, 5, 10, 50, 100, 500 };

    private double minBetAmount = 2;
    /// <summary>
    /// Runs every check and returns false if any fail. ShowAlert ignores new temporary alerts while
    /// one is showing, so only the first failing message is seen.
    /// </summary>
    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool flg = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!", 1);
            flg = false;
        }
        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet", 1);
            flg = false;
        }
        // The position total after this chip must reach the minimum: with minBet 10, nothing
        // placed and a 5 chip, 0 + 5 < 10 fails. If the whole balance is below the minimum, a
        // balance message is shown instead.
        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
            {
                ShowAlert("Insufficient Balance To Place Bet", 1);
            }
            else
            {
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position", 1);
            }
            flg = false;
        }
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position", 1);
            flg = false;
        }
        return flg;
    }

    /// <summary>
    /// Sums every entry with this type and position. CheckForOverrideBet merges chips on a position
    /// into one entry, so there is normally at most one match.
    /// </summary>
    private double getBetAmtOnPos(int bettype, string betPos)
    {
        double betAmtpos = 0;
        SFSObject betObject = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            betObject = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == betObject.GetUtfString(betPosition) && bettype == betObject.GetInt(betType))
            {
                betAmtpos += betObject.GetDouble(betAmount);
            }
        }
        return betAmtpos;
    }

    public override void AddSFSBetObject(LCBetRegion betRegion)
    {
        // The first chip of a round stops the previous result's blink and highlight.
        if (totalBet <= 0)
        {
            stopBlinkResult();
            highlightBG.gameObject.SetActive(false);
        }

        // In rebet mode the previous round's chips are still on the table, so new chips are
        // refused until Rebet is pressed.
        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Rebet button", 1);
            return;
        }

        if (!checkValidness(betRegion.BetTypeNumber,betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
            return;

        // bIsnewBet turns false when the wheel starts, so the first chip of the next round charges
        // the kept bets again. With prevBetTotal 20 and dBalance 100: totalBet becomes 20 and
        // dBalance 80 before this chip is added. If the balance falls short, checkNclearRebet
        // clears the table instead.
        if (!bIsnewBet)
        {
            bool HasBalance = checkNclearRebet();
            if (HasBalance)
            {
                totalBet = prevBetTotal;
                dBalance -= totalBet;
            }
            prevBetTotal = 0;
            bIsnewBet = true;
            bIsRebetNSpinOn = false;
        }

        // A chip above the position maximum is refused. A chip above the balance is cut to the
        // balance if that still takes the position past its minimum: betAmt 50, dBalance 30,
        // nothing placed, minimum 10 gives a 30 bet.
        double _betAmt = betAmt;
        if (_betAmt > betRegion.maxBetLimit)
        {
            _betAmt = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position", 1);
            return;
        }
        else if (_betAmt > dBalance)
        {
            if (getBetAmtOnPos(betRegion.BetTypeNumber,betRegion.BetPos) + dBalance > betRegion.minBetLimit)
            {
                _betAmt = dBalance;
            }
            else
            {
                ShowAlert("Insufficient balance to play", 1);
                return;
            }
        }
        // A position that already holds a bet is merged or refused there, and this method stops
        // without adding a second entry.
        if (CheckForOverrideBet(betRegion.BetPos, (int) betRegion.BetTypeNumber,_betAmt, betRegion.maxBetLimit))
        {
            return;
        }
        if (totalBet + _betAmt > maxTotalBetLimit)
        {
            ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 1);
            return;
        }
        else
        {
            totalBet += _betAmt;
            totalBetLabel.text = totalBet.ToString();
        }

        dBalance -= _betAmt;
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));

        // The chip is parented under the region's "BetPos" child. Its scale is set again after
        // parenting so the parent's scale does not resize it.
        Transform chipPlaced = Instantiate(chipPlacedPrefab);
        chipPlaced.localScale = new Vector3(1, 1, 1);
        Transform betPosTransform = betRegion.transform.Find("BetPos");
        chipPlaced.SetParent(betPosTransform);
        chipPlaced.position = betPosTransform.position;
        chipPlaced.localScale = new Vector3(1, 1, 1);
        UpdatePlacedChip(chipPlaced, _betAmt);
        // The chip object and its server entry are added at the same index, which RemoveBet,
        // DoubleBet and CheckForOverrideBet rely on.
        allBetsInfo.Add(new betInfo(chipPlaced,betRegion.maxBetLimit , _betAmt.ToString(), (int)betRegion.betType, betRegion.BetPos));
        SFSObject dataObj = new SFSObject();
        dataObj.PutInt(betType, (int)betRegion.BetTypeNumber);
        dataObj.PutUtfString(betPosition, (string)betRegion.BetPos);
        dataObj.PutDouble(betAmount, _betAmt);
        dataObj.PutInt(maxbetlimit, betRegion.maxBetLimit);
        allBets.AddSFSObject(dataObj);

        try
        {
            audioSrc.clip = clickSound;
            audioSrc.Play();


        } catch (Exception)
        {

        }

        // The first chip of a set swaps the rebet button for clear and double.
        if (!clearButton.gameObject.activeSelf)
        {
            if (rebetButton.gameObject.activeSelf)
            {
                EnableRebetButton(false);
            }
            EnableClearButton(true);
            EnableDoubleButton(true);
        }
    }

    bool individualMaxFlag;
    bool totalMaxFlag;

    /// <summary>
    /// Returns true when the position already has an entry, whether the chip was merged into it or
    /// refused; false means a new entry is needed. For example: existing 10, chip 5, max 50,
    /// totalBet 30, limit 100. amt becomes 15, totalBet 35, dBalance falls by 5, and the chip shows
    /// 15.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double tempAmt;
        double extraTotalAmt;
        double a = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        extraTotalAmt = totalBet;
        SFSObject dataObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            dataObj = (SFSObject)allBets.GetSFSObject(i);
            double val = dataObj.GetDouble(betAmount);
            if (_betPos == dataObj.GetUtfString(betPosition) && _betType == dataObj.GetInt(betType))
            {
                // A position already at its own maximum, or a table already flagged at the total
                // limit, takes no more chips.
                if (val == _maxBet || bIsTableMaxBetLimit == true)
                {
                    ShowAlert("Max Bet Limit Reached!", 1);
                    return true;
                }
                tempAmt = amt;

                amt += val;

                if (tempAmt + extraTotalAmt > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", 1);
                    return true;
                }
                else if (amt > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 1);
                    return true;
                }
                else if (amt > _maxBet)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 1);
                    return true;
                }

                extraTotalAmt += tempAmt;
                if (extraTotalAmt > maxTotalBetLimit)
                {
                    if (individualMaxFlag == false)
                    {
                        a = _maxBet - totalBet;
                        amt = a + val;
                    }
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = extraTotalAmt;
                }

                if (individualMaxFlag == true)
                {
                    dBalance -= tempAmt;
                }
                else if (totalMaxFlag == true)
                {
                    dBalance -= a;
                }
                else
                {
                    dBalance -= tempAmt;
                }
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                totalBetLabel.text = totalBet.ToString();

                // Entry i of allBets is matched by entry i of allBetsInfo, so the chip on the
                // table is relabelled with the merged amount.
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
        }
        return false;
    }

    /// <summary>
    /// Shows the amount on the chip and picks the sprite of the highest bound in chipsAmount it
    /// reaches: 75 gives index 3 (the 50 sprite), and anything below 2 stays at index 0.
    /// </summary>
    private void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<Text>().text = amt.ToString();
        Image img = bet.GetComponentInChildren<Image>();
        int x = 0;
        for (int i = 0; i < chipsAmount.Length; i++)
        {
            if (amt >= chipsAmount[i])
            {
                x = i;
            }
        }
        img.sprite = chips[x];
    }

    /// <summary>
    /// "MR" carries the spin result, "refreshChips" a balance top-up, and "comment" is only read.
    /// Each is handled only while this game's scene is active.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject dataObj = (SFSObject)evt.Params["params"];
        Debug.Log("Response Called At Point:" + Convert.ToInt32(dataObj.Size()));
        Debug.Log("Response Called At Point:" + dataObj.ToString());

        if (cmd == "MR")
        {
            if (SceneManager.GetActiveScene().name.Equals(loadLevelLabel))
            {
                string comment = string.Empty;
                try
                {
                    // A failure reading the hand id or comment is swallowed, so the result is
                    // still handled.
                    handId = dataObj.GetUtfString("handid");
                    comment = dataObj.GetUtfString("comment");
                    Debug.Log("comment is handid :: " + handId + "  comment : " + comment);
                }
                catch (Exception)
                {
                }
                mrFlag = true;
                isWaitingForResponse = false;

                // Parsed with Int32.Parse outside any try, so a missing or non-numeric "bonus"
                // throws before the wheel starts. It must be set before StartWheelRotation, whose
                // multiplier blink finally lands on a slot holding this value.
                bonusResultttt = Int32.Parse(dataObj.GetUtfString("bonus"));

                // The wheel starts before the result is read; DestFinalWheelPosition sets its stop
                // number in the same call, before the next frame.
                StartWheelRotation();
                //set the result...
                try
                {
                    string r1Pos = dataObj.GetUtfString("result");

                    if (r1Pos != null)
                        DestFinalWheelPosition(r1Pos);

                    string strBonus = dataObj.GetUtfString("bonus");
                    string strBonusAmount = dataObj.GetUtfString("bonusamount");
                    string strComboBonus = dataObj.GetUtfString("bonuscomboamount");

                    // TryParse leaves 0 when a field is missing or not a number, and 0 means no
                    // bonus further on.
                    int.TryParse(strBonus, out m_indexBonusResult);
                    int.TryParse(strBonusAmount, out bonusAmt);
                    int.TryParse(strComboBonus, out comboBonus);
                }
                catch (Exception)
                {
                    // Any failure reading the result shows the network alert, which returns to the
                    // login screen after 3 s.
                    checkNetwork1();
                }
                m_winAmt = dataObj.GetUtfString("winamount");

                try
                {
                    arrivedBalance = double.Parse(dataObj.GetUtfString("realchips"));
                }
                catch (Exception)
                {
                    // An unreadable balance marks dBalance as -1; arrivedBalance keeps its
                    // previous value.
                    dBalance = -1;
                }
                clr = false;
            }
        }
        else if (cmd == "refreshChips")
        {
            if (SceneManager.GetActiveScene().name == loadLevelLabel)
            {
                // A top-up that arrives on the round's time value after a result is stored and
                // marked pending.
                if (tot == networkManager.getTimeValue && mrFlag)
                {
                    tempDBalance = dataObj.GetDouble("realchips");
                    isRefreshChips = true;
                }

                // While a spin reply is awaited, the rest of the top-up handling is skipped.
                if (isWaitingForResponse)
                    return;

                isRefreshChips = true;

                // While the wheel turns, or before Start has finished, only the new balance is
                // stored; SetWinAmount applies it when the spin settles.
                if (bIsWheelRotating)
                {
                    tempDBalance = dataObj.GetDouble("realchips");
                    return;
                }
                if (!IsReady)
                {
                    tempDBalance = dataObj.GetDouble("realchips");
                    return;
                }

                // The first top-up shows the blinking Refresh button. Later ones add to refreshAmt
                // until the player accepts, so two top-ups of 50 and 30 give 80.
                if (!isRefreshTaken)
                {
                    try
                    {
                        refreshAmt = dataObj.GetDouble("refreshAmount");
                        strtBlinkRefresh();
                        isRefreshTaken = true;
                    }
                    catch (Exception)
                    { }
                }
                else
                {
                    double amt = dataObj.GetDouble("refreshAmount");
                    refreshAmt = refreshAmt + amt;
                    return;
                }
            }
        }
        else if (cmd == "comment")
        {
            dataObj.GetKeys();
        }

    }

    private double tempDBalance;

    /// <summary>
    /// Labels show ten times each payout with two decimals, e.g. 1.5 gives "15.00".
    /// </summary>
    private void UpdatePayoutWithLabels(List<double> payouts)
    {
        for (int i = 0; i < payouts.Count; i++)
        {
            try
            {
                payoutLabels[i].text = (10 * payouts[i]).ToString("F2");
            }
            catch(Exception e)
            {
                Debug.Log("exception coming "+e.Message);
            }
        }
    }

    private double refreshAmt;

    private bool isRefreshTaken;

    /// <summary>
    /// Builds "0,&lt;count&gt;," followed by type`position`amount entries joined with commas. For
    /// example, bets (1, "A", 10) and (2, "B", 5) give "0,2,1`A`10,2`B`5" with betamt 15. bEmpty is
    /// only stored in emptyflag; the entries sent are whatever allBets holds.
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        Debug.Log("Sending movedetails to server::");
        sendFlag = false;
        emptyflag = bEmpty;

        SFSObject sendObject = new SFSObject();
        string md = "0" + "," + (allBets.Size()) + ",";
        double amt = 0;
        for (int i = 0; i < allBets.Size(); i++)
        {
            SFSObject saa = (SFSObject)allBets.GetSFSObject(i);
            string betTypeText = (saa.GetInt(betType)).ToString() + "`";
            string betPos = (string)saa.GetUtfString(betPosition) + "`";
            double betAmt = saa.GetDouble(betAmount);
            amt = amt + betAmt;
            string betamt = betAmt.ToString() + (i == (allBets.Size() - 1) ? "" : ",");
            string moveData = betTypeText + betPos + betamt;

            md = md + moveData;
        }
        Debug.Log("Final Data:" + md + ":Amount:" + amt);
        sendObject.PutUtfString("md", md);
        sendObject.PutDouble("betamt", amt);
        // Sent as "R1" to the last joined room; the result comes back as the "MR" extension reply.
        sfxServer.Send(new ExtensionRequest("R1", sendObject, sfxServer.LastJoinedRoom));

        resetPrevResultHighlight(false);
        highlightBG.gameObject.SetActive(false);
    }

    public string LC_Result { get; set; }

    /// <summary>
    /// int.Parse runs first, so a non-numeric result throws before LC_Result changes.
    /// </summary>
    public void DestFinalWheelPosition(String r1Pos)
    {
        baseWheel.NumberToStop = int.Parse(r1Pos);
        Debug.Log("R1:::" + r1Pos);
        LC_Result = r1Pos;
    }

    bool emptyflag = true;
    /// <summary>
    /// Round second at which the bets are sent; it must fall inside the red zone so the table is
    /// already locked.
    /// </summary>
    int deltatime = 36;

    /// <summary>
    /// Each past result is "number-multiplier", e.g. "7-2" gives number 7 with multiplier 2. A
    /// malformed entry is logged and skipped.
    /// </summary>
    private void pastResult()
    {
        if (!ispastResult)
            return;
        ispastResult = false;
        if (networkManager.gamePastResult.Count > 0)
        {
            foreach (string obj in networkManager.gamePastResult)
            {
                try
                {
                    List<string> list1 = new List<string>();
                    list1.Add(obj);
                    string[] data1 = SplitResult(list1);
                    int no = int.Parse(data1[0]);
                    int multiPlier = int.Parse(data1[1]);
                    UpdatePastHistoryBar(no.ToString(), multiPlier.ToString());
                }
                catch
                {
                    Debug.Log("exception came in pastresult");
                }
            }
            resetPrevResultHighlight(true);
        }
    }

    /// <summary>
    /// Each pass replaces data, so the result is the split of the last string; pastResult passes
    /// one string at a time.
    /// </summary>
    private string[] SplitResult(List<string> list)
    {
        string[] data = new string[list.Count];
        for (int k = 0; k < list.Count; k++)
        {
            data = list[k].Split(new string[] { "-" }, StringSplitOptions.None);
        }
        return data;
    }

    LinkedList<string> prevResults = new LinkedList<string>();

    int countForHistory = 0;

    /// <summary>
    /// With fewer than 8 past results, countForHistory is set to 8 and every entry is shown. With 8
    /// or more it counts up from 0, so entries show only from the 8th call on, e.g. with 10 results
    /// the 8th to 10th fill slots.
    /// </summary>
    void UpdatePastHistoryBar(string res, string multiPlierValue)
    {
        int result = Int32.Parse(res);
        string displayRes = ParseName(result);

        if (networkManager.gamePastResult.Count >= 8)
        {
            countForHistory++;
        }
        else
        {
            countForHistory = 8;
        }
        if (m_prevResultCount < m_prevResults.Length && countForHistory >= 8)
        {
            LCHistoryResult historyRes = m_prevResults[m_prevResultCount];
            historyRes.gameObject.SetActive(true);
            // The slot background is looked up in the atlas by the multiplier text.
            historyRes.background.sprite = bingoAtlas.GetSpriteOfName(multiPlierValue);
            historyRes.SetResult(displayRes, multiPlierValue, numberColors[result]);
            m_prevResultCount++;
        }
    }

    /// <summary>
    /// While empty slots remain, the newest result fills the next one. After that every slot copies
    /// its right neighbour and the newest result goes into the last slot.
    /// </summary>
    private void UpdateHistoryBar()
    {
        int result = Int32.Parse(LC_Result);

        string displayRes = ParseName(result);
        blinkBetRegion();

        if (m_prevResultCount < m_prevResults.Length)
        {

            LCHistoryResult historyRes = m_prevResults[m_prevResultCount];
            historyRes.gameObject.SetActive(true);
            Debug.Log("result is Bet" + LC_Result);
            historyRes.SetResult(displayRes, m_indexBonusResult.ToString(), numberColors[result]);
            // Called before m_prevResultCount is increased, so the slot just filled is the one
            // coloured green.
            resetPrevResultHighlight(true);
            m_prevResultCount++;
            Debug.Log("came here if ");
            return;
        }
        Debug.Log("length is :" + m_prevResults.Length);
        for (int i = 0; i < m_prevResults.Length - 1; i++)
        {
            m_prevResults[i].SetResult(m_prevResults[i + 1]);
        }
        m_prevResults[m_prevResults.Length - 1].background.sprite =bingoAtlas.GetSpriteOfName(m_indexBonusResult.ToString());
        Debug.Log("came here else ");
        m_prevResults[m_prevResults.Length - 1].SetResult(displayRes, m_indexBonusResult.ToString(), numberColors[result]);
        resetPrevResultHighlight(true);
    }

    private string ParseName(int result)
    {
        return Name[result];
    }
    private void blinkBetRegion()
    {
        // Started by name so stopBlinkResult can stop it with StopCoroutine("blinkResult").
        StartCoroutine("blinkResult");
    }

    private void stopBlinkResult()
    {
        // Does nothing before the first result; afterwards it stops the blink and resets the
        // winning region to white.
        if (LC_Result == null)
            return;
        StopCoroutine("blinkResult");
        int res = Int32.Parse(LC_Result);
        betRegions[res].GetComponent<Image>().color = new Color(1, 1, 1, 1);
    }

    [SerializeField] LCBetRegion[] betRegions;
    /// <summary>
    /// Flashes the winning region green and white every 0.3 s. pct is not changed inside the loop,
    /// so it runs until StopCoroutine ends it. betRegions is indexed by the result number.
    /// </summary>
    IEnumerator blinkResult()
    {
        int res = Int32.Parse(LC_Result);
        float pct = 0.0f;
        pct += Time.deltaTime;
        while (pct > 0f)
        {
            betRegions[res].GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.3f);
            betRegions[res].GetComponent<Image>().color = Color.white;
            yield return new WaitForSeconds(0.3f);
        }
    }

    [SerializeField]
    private LCHistoryResult[] m_prevResults;

    [SerializeField]
    private Color[] numberColors;

    private int m_prevResultCount = 0;

    /// <summary>
    /// true colours a slot green: slot 7 once more than seven are counted, otherwise the slot at
    /// m_prevResultCount. false turns slot 7, or the slot before m_prevResultCount, back to white.
    /// Both cases index slot 7, so the array needs at least eight slots.
    /// </summary>
    private void resetPrevResultHighlight(bool flag)
    {
        if (flag)
        {
            if (m_prevResultCount > 7)
                m_prevResults[7].background.color = new Color(0, 1, 0, 1);
            else
                m_prevResults[m_prevResultCount].background.color = new Color(0, 1, 0, 1);
        }
        else
        {
            if (m_prevResultCount > 7)
                m_prevResults[7].background.color = new Color(1, 1, 1, 1);
            else if (m_prevResultCount != 0)
                m_prevResults[m_prevResultCount - 1].background.color = new Color(1, 1, 1, 1);
        }
    }

    public void SendBetInfo()
    {
        // Only logs its own method name.
        Debug.LogError(MethodBase.GetCurrentMethod().Name);
    }

    private void SetObjectValues()
    {
        // Shuffle reorders m_UsedMultipliers in place and returns the same list, so SuffledValues
        // and m_UsedMultipliers are the same object.
        SuffledValues = Shuffle(m_UsedMultipliers);
        for (int i = 0; i < SuffledValues.Count; i++)
        {
            m_Multipliers[i].GetChild(0).GetComponent<Text>().text = SuffledValues[i].ToString();
        }

        bonusStrings = new string[SuffledValues.Count];
        for (int i = 0; i < SuffledValues.Count; i++)
        {
            // Builds labels such as "3X" from a multiplier of 3, in the shuffled slot order.
            bonusStrings[i] = SuffledValues[i].ToString() + "X";
        }
    }

    private List<int> SuffledValues = new List<int>();

    [SerializeField]
    List<int> m_UsedMultipliers = new List<int>();
    /// <summary>
    /// Fisher–Yates shuffle in place. Random.Range with ints excludes its maximum, so each swap
    /// partner comes from i to Count - 1.
    /// </summary>
    public static List<T> Shuffle<T>(List<T> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            var temp = list[i];
            var randomIndex = UnityEngine.Random.Range(i, list.Count);
            list[i] = list[randomIndex];
            list[randomIndex] = temp;
        }
        return list;
    }

    /// <summary>
    /// Each step lights one random multiplier slot for 0.2 s. While updateBonus is true it starts a
    /// new copy of itself; once StopUpdatingBonus clears the flag, the last step lands on a slot
    /// holding the server's bonus value.
    /// </summary>
    private IEnumerator StartBlinkingMultipliers()
    {
        int selectedIndex = UnityEngine.Random.Range(0, m_Multipliers.Length);
        // The bool cast is Unity's null check, so on the first step there is no previous slot to
        // unlight.
        if ((bool)m_LastSelected)
            m_LastSelected.sprite = m_SelectionSprite[0];
        m_LastSelected = m_Multipliers[selectedIndex].GetComponent<Image>();
        m_LastSelected.sprite = m_SelectionSprite[1];
        multiplierText.text = m_LastSelected.GetComponentInChildren<Text>().text;

        yield return new WaitForSeconds(0.2f);

        if (updateBonus)
        {
            StartCoroutine(StartBlinkingMultipliers());
        }
        else
        {
            int finalSelectedIndex = GetSelectedSlotId();
            m_LastSelected.sprite = m_SelectionSprite[0];
            m_LastSelected = m_Multipliers[finalSelectedIndex].GetComponent<Image>();
            m_LastSelected.sprite = m_SelectionSprite[1];
            multiplierText.text = m_LastSelected.GetComponentInChildren<Text>().text;
        }
    }

    int bonusResultttt = 0;

    /// <summary>
    /// Keeps drawing random slots until one holds the server's bonus value. If no slot holds that
    /// value, a random slot is returned.
    /// </summary>
    private int GetSelectedSlotId()
    {
        if (!SuffledValues.Contains(bonusResultttt))
        {
            return UnityEngine.Random.Range(0, SuffledValues.Count);
        }
        // Each retry is a new recursive call. With k matching slots out of n, each draw succeeds
        // with chance k/n, e.g. 1 in 6 for one match among six slots.
        int val = UnityEngine.Random.Range(0, SuffledValues.Count);
        if (SuffledValues[val] == bonusResultttt)
        {
            return val;
        }
        else
        {
            return GetSelectedSlotId();
        }
    }

    [SerializeField] TextMeshProUGUI multiplierText;

    [SerializeField] Transform[] m_Multipliers;

    [SerializeField] Sprite[] m_SelectionSprite;

    private Image m_LastSelected;


    /// <summary>
    /// The multiplier blink starts before RotateWheel sets updateBonus, but its first check comes
    /// only after a 0.2 s wait. Setting prevBetTotal and clearing bIsnewBet makes the next round's
    /// first chip, Rebet or Double charge the kept bets again.
    /// </summary>
    public override void StartWheelRotation()
    {
        StartCoroutine(StartBlinkingMultipliers());
        HideAlertBox();
        RotateWheel();
        centreBallAnimator.Play("CentreBallAnimation");

        prevBetTotal = totalBet;
        bIsnewBet = false;
    }

    private void RotateWheel()
    {
        // bIsWheelRotating makes refresh top-ups wait and blocks Double and odd/even bets until
        // CheckIfWheelHasStop clears it.
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
    }

    bool updateBonus = false;

    int m_indexBonusResult;

    /// <summary>
    /// Sets updateBonus in the same frame StartCoroutine is called; the coroutine then ends with
    /// yield break.
    /// </summary>
    IEnumerator StartBonusUpdating()
    {
        updateBonus = true;
        new WaitForSeconds(0.2f);
        yield break;
    }

    /// <summary>
    /// Clearing updateBonus lets the running multiplier blink settle on its final slot.
    /// </summary>
    public override void StopUpdatingBonus()
    {
        updateBonus = false;
        centreBallAnimator.Play("Idle");
    }

    /// <summary>
    /// _chip is 1-based into betChips: the previously chosen chip button is enabled again and the
    /// new one disabled. For example, AddChip10 sets betAmt 10 and disables betChips[2].
    /// </summary>
    private void AddChip(int _amt, int _chip)
    {
        this.betAmt = _amt;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
        }
        lastBetChip = _chip;
        betChips[lastBetChip - 1].interactable = false;
    }

    public void AddChip2()
    {
        this.AddChip(2, 1);
    }
    public void AddChip5()
    {
        this.AddChip(5, 2);
    }
    public void AddChip10()
    {
        this.AddChip(10, 3);
    }
    public void AddChip50()
    {
        this.AddChip(50, 4);
    }
    public void AddChip100()
    {
        this.AddChip(100, 5);
    }
    public void AddChip500()
    {
        AddChip(500, 6);
    }
    /// <summary>
    /// Entries are removed from the end until allBets is empty. Chip objects are destroyed and the
    /// list is cleared.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        int size = allBets.Size();
        int x = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(x);
            x = allBets.Size() - 1;
        }

        foreach (betInfo info in allBetsInfo)
        {
            Destroy(info.chipsPlaced.gameObject);
        }
        allBetsInfo.Clear();
        // The stake is refunded only when bIsnewBet is set, meaning this round's bets were already
        // charged. prevBetTotal keeps the old total before totalBet is zeroed.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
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
        bIsnewBet = true;
        highlightBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// A hand id of "0" means no hand was played: the label shows dashes and no history row is
    /// added.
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

        // Double.Parse throws if "winamount" was missing or not a number, so nothing after this
        // runs.
        double m_winAmount = Double.Parse(m_winAmt);
        ShowTweenLabel(m_winAmount);
        if (m_winAmount > 0)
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
            // For example, with arrivedBalance 500 and 100 waiting behind the Refresh button, the
            // balance shows 400 and pressing Refresh adds the 100.
            SetBalanceAmout(arrivedBalance - refreshAmt);
        }
        else
        {
            SetBalanceAmout(tempDBalance);
            tempDBalance = 0;
            isRefreshChips = false;
        }
        if (IsReady)
        {
            // Reset so the next settled spin needs a new hand id from its own reply.
            handId = "0";
        }
    }

    public string m_sWon { get; set; }

    private void ActivateMainWindow()
    {
        EnableWindows(true);
        // Ends the light loop in PlayResultAnimation.
        stopResultAnimation = true;
        highlightBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the chip visuals but keeps their entries in allBets, so Rebet can show and charge them
    /// again.
    /// </summary>
    private void ClearAllBetInfoForRebet()
    {
        foreach (betInfo info in allBetsInfo)
        {
            foreach (Transform obj in info.chipsPlaced)
            {
                obj.gameObject.SetActive(false);
            }
        }
    }

    private void ResetAllBetInfo()
    {
        foreach (betInfo info in allBetsInfo)
        {
            foreach (Transform obj in info.chipsPlaced)
            {
                obj.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Free spins and bonus rounds skip settling here, so the win and balance are not applied on
    /// this stop. Every spin still hides its chips, adds to the history bar and hides clear and
    /// double.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        GetComponent<AudioSource>().loop = false;
        bIsWheelRotating = false;
        Debug.Log("Lantato : handId : " + handId);
        if (!handId.Equals("0"))
        {
            HandIdLabel.text = handId;
        }
        if (!bFreeSpins && !bBonus)
        {
            StopUpdatingBonus();
            SetWinAmount();
        }
        if (allBetsInfo != null)
            foreach (betInfo info in allBetsInfo)
            {
                foreach (Transform obj in info.chipsPlaced)
                {
                    obj.gameObject.SetActive(false);
                }
            }
        UpdateHistoryBar();

        EnableWoLCheel(false);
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

    private void EnableHistoryButton(bool bEnabled)
    {
        // A hidden history button is left as it is; a visible one is greyed while disabled.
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

    private void EnableWoLCheel(bool bEnabled)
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
    /// Returns true when the balance covers prevBetTotal. Otherwise it clears the table, which
    /// refunds it only if bIsnewBet is set, and returns false.
    /// </summary>
    bool checkNclearRebet()
    {
        bool payup = false;

        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();
        }
        else
        {
            payup = true;
        }
        return payup;
    }

    bool bMsgDirty = false;

    /// <summary>
    /// A temporary alert is dropped while another is on screen. When shown, it hides itself after 2
    /// s through a coroutine started by name, which ShowTweenLabel can stop. temp false always
    /// shows and stays open.
    /// </summary>
    public override void ShowAlert(string msg, int type = 1, bool temp = true)
    {
        if (!bMsgDirty || !temp)
        {
            bMsgDirty = true;
            alertBox.gameObject.SetActive(true);
            alertBox.GetComponentInChildren<Text>().text = msg;
            if (temp)
            {
                StartCoroutine("HideAlert");
            }
        }
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        HideAlertBox();
    }

    /// <summary>
    /// bMsgDirty is released only when the box was actually open.
    /// </summary>
    private void HideAlertBox()
    {
        if (alertBox.gameObject.activeSelf)
        {
            alertBox.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }

    bool stopResultAnimation = false;

    [SerializeField]
    private Transform LightAnimation;

    [SerializeField]
    private Transform BonusLightAnimation;

    /// <summary>
    /// Always lights the highlight and the result lights. On a win, any pending alert is closed and
    /// bMsgDirty is held, so alerts stay quiet while the win screen shows. A bonus index above 0
    /// picks the bonus screen, and the animation is "BonusAnim" plus the index, e.g. "BonusAnim0"
    /// for a plain win.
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
                bonusScreenParent.gameObject.SetActive(true);
                m_currentWinScreen = bonusWinScreen.GetComponent<LCWinScreen>();
                bonusScreenText.text = m_indexBonusResult.ToString();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = 0;
                comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.GetComponent<LCWinScreen>();
            }

            // Only bonus indexes 1 to 3 show the screen at full size; any other index shrinks it
            // to 0.15.
            if (m_indexBonusResult == 1 || m_indexBonusResult == 2 || m_indexBonusResult == 3)
            {
                m_currentWinScreen.GetComponent<Transform>().localScale = Vector3.one;
            }
            else
            {
                m_currentWinScreen.GetComponent<Transform>().localScale = new Vector3(0.15f, 0.15f, 0f);
            }

            m_currentWinScreen.GetComponent<Animator>().Play("BonusAnim" + m_indexBonusResult.ToString());

        }
        m_totalBonusAmount = 0;
        StartCoroutine(ResetWinScreen());
    }

    /// <summary>
    /// After 4 s, rebet mode brings back the rebet button and hides the chips. The bonus screen
    /// closes, and 0.2 s later the main window is unlocked and bMsgDirty released. The next-step
    /// alert is called 0.5 s later, after that release, so it shows.
    /// </summary>
    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(4f);
        if (bIsRebetNSpinOn)
        {
            EnableRebetButton(true);
            ClearAllBetInfoForRebet();
        }
        Invoke("ShowAlertBox", 0.5f);
        if (bMsgDirty && m_currentWinScreen != null)
        {
            bonusScreenParent.gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.2f);
        if (IsReady)
        {
            ActivateMainWindow();
        }
        bMsgDirty = false;
    }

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
        while (!stopResultAnimation)
        {
            // The index goes round the three colours in turn: green, red, yellow, green, and so
            // on.
            Color color = animationColors[i++ % animationColors.Length];
            foreach (Transform o in LightAnimation)
                o.GetComponent<Image>().color = color;
            yield return delay;
        }
        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// Picks one next-step prompt in priority order: a pending refresh, then rebet mode with bets,
    /// then no chip chosen, then a general prompt.
    /// </summary>
    private void ShowAlertBox()
    {
        if (isRefreshChips)
        {
            ShowAlert("Accept Refresh Amount", 1);
        }
        else if (totalBet > 0 && bIsRebetNSpinOn)
        {
            ShowAlert("Please click on Rebet button", 1);
        }
        else if (betAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!", 1);
        }
        else
        {
            ShowAlert("Please Place The Bet", 1);
        }
    }
    private bool bIsnewBet = true;
    private string loadLevelLabel = "LuckyCricketTimer";

    private bool bIsInitbet = true;

    private string bonusValue = "";

    /// <summary>
    /// The three zones are seconds counted down from the length of the betting window: betting
    /// lasts m_greenZone seconds, yellow starts when m_yellowZone remain, red when m_redZone
    /// remain.
    /// </summary>
    [SerializeField]
    private float m_greenZone = 40;
    [SerializeField]
    private float m_yellowZone = 15;
    [SerializeField]
    private float m_redZone = 5;

    /// <summary>
    /// Removes the first entry matching type and position. Outside rebet mode its amount is
    /// refunded.
    /// </summary>
    public override void RemoveBet(int _betType,string _betPos)
    {
        SFSObject betObject = new SFSObject();
        int index = 0;
        bool status = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            betObject = (SFSObject)(allBets.GetSFSObject(i));
            if (betObject.GetInt(betType) == _betType && betObject.GetUtfString(betPosition) == _betPos)
            {

                if (!bIsRebetNSpinOn)
                {
                    double val = betObject.GetDouble(betAmount);
                    totalBet -= val;
                    totalBetLabel.text = totalBet.ToString();
                    dBalance = (dBalance + val);
                    balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                }
                else
                {
                    // In rebet mode with the kept bets not yet charged, removing one charges the
                    // rest: with a kept total of 30 and a 10 removed, totalBet becomes 20 and
                    // dBalance falls by 20.
                    double val = betObject.GetDouble(betAmount);
                    totalBet -= val;
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;

                    }
                    totalBetLabel.text = totalBet.ToString();
                    prevBetTotal = totalBet;
                    balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                }
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                index = i;
                status = true;
                break;
            }
        }

        if (status)
        {
            // The same index is removed from both lists so they stay aligned; freeing a position
            // also lifts the table-limit flag.
            allBets.RemoveElementAt(index);
            allBetsInfo.RemoveAt(index);
            if (bIsTableMaxBetLimit == true)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            if (allBets.Size() <= 0 || allBets == null)
            {
                EnableClearButton(false);
                EnableDoubleButton(false);
            }


        } catch (Exception)
        {

        }
    }

    public Button mainclearBtn
    {
        get { return clearButton; }
    }

    public Button maindoubleBtn
    {
        get { return doubleButton; }
    }

    /// <summary>
    /// Checks run in order: refresh pending, betting closed, rebet mode; the first that applies
    /// shows its message and stops.
    /// </summary>
    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1);
            return;
        }


        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", 1);
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", 1);
            return;
        }
        // The table is cleared unless the wheel is turning and a reply is also awaited.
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
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// The kept bets and totalBet from the last round are reused: their total is charged and their
    /// chips shown again. If the balance cannot cover them, the table is cleared instead.
    /// </summary>
    public void Rebet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", 1);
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

            // For example, with dBalance 50 and a kept total of 60, 50 - 60 < 0, so the bets are
            // dropped.
            if (dBalance - totalBet < 0)
            {
                ShowAlert("Insufficient Balance", 1);
                EnableClearButton(false);
                EnableDoubleButton(false);
                ClearAllBet();
                stopBlinkResult();
                return;
            }
            else
            {


                dBalance -= totalBet;
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));

                bIsnewBet = true;
                bIsInitbet = false;
                results.ClearBet();
                bIsRebetNSpinOn = false;

                ResetAllBetInfo();

                EnableClearButton(true);
                EnableDoubleButton(true);

                foreach (betInfo info in allBetsInfo)
                {
                    foreach (Transform obj in info.chipsPlaced)
                    {
                        obj.gameObject.SetActive(true);
                    }
                }
            }
        }

        HandIdLabel.text = "";
        stopBlinkResult();

    }


    /// <summary>
    /// True when doubling any position would pass its own maximum: 30 with a maximum of 50 gives 60
    /// &gt; 50. The check at the top of the loop stops at the next pass once a match is found.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool status = false;
        SFSObject dataObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (status == true)
            {
                status = true;
                break;
            }
            dataObj = (SFSObject)allBets.GetSFSObject(i);
            double tempBetAmt = dataObj.GetDouble(betAmount);
            double tempMaxBetAmt = dataObj.GetInt(maxbetlimit) + 0;

            if (tempBetAmt * 2 > tempMaxBetAmt)
            {
                status = true;
            }
        }
        return status;
    }

    private bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool status = false;
        SFSObject dataObj = new SFSObject();
        for (int i = 0; i < betRegions.Length; i++)
        {

            // odd true picks indexes 1, 3, 5 and so on, and odd false picks 0, 2, 4.
            // checkValidness may show its own alert for the first region that fails.
            if ((odd == true && ((i + 1) % 2) == 0) || (odd == false && (i % 2) == 0))
            {
                LCBetRegion _betRegion=betRegions[i];

                if (!checkValidness(_betRegion.BetTypeNumber, _betRegion.BetPos, _betRegion.minBetLimit, _betRegion.maxBetLimit, betAmt))
                {
                    status = true;
                    break;
                }
               
            }
        }
        return status;
    }

    int flag = 0;
    int count = 0;
    String handId;
    /// <summary>
    /// Doubling is refused while spinning or waiting, while a refresh is pending, outside betting
    /// and in rebet mode. It is also refused if the doubled total passes the table limit or any
    /// position would pass its maximum.
    /// </summary>
    public void DoubleBet()
    {
        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait",1);
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", 1);
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", 1);
            return;
        }
        if (dBalance - totalBet >= 0)
        {
            if (((totalBet + totalBet) > maxTotalBetLimit))
            {
                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ", 1);
                return;
            }
            if (isAnyBetReachedMaxBet())
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets", 1);
                return;
            }
            else
            {
                // When the kept bets are not yet charged, the balance must cover them and their
                // doubling: dBalance 100 with totalBet 40 needs 100 - 40 - 40 >= 0.
                if (!bIsnewBet && dBalance - totalBet - totalBet < 0)
                {
                    ShowAlert("Insufficient balance to Double", 1);
                    return;
                }
                if (dBalance - totalBet > 0 && !bIsnewBet)
                {
                    dBalance -= totalBet;
                }
                bIsnewBet = true;

                results.ClearBet();
                lastWin.text = "";
                bIsRebetNSpinOn = false;

                int i = 0;
                SFSObject dataObj = new SFSObject();
                for (i = 0; i < allBets.Size(); i++)
                {
                    double val = ((SFSObject)allBets.GetSFSObject(i)).GetDouble(betAmount);
                    if (totalBet >= maxTotalBetLimit)
                    {
                        ShowAlert("Total Max Bet Limit Reached!", 1);
                        return;
                    }
                    // Per position: one already at its maximum is left alone. One that doubling
                    // would reach or pass is topped up to the maximum. Any other is doubled, e.g.
                    // 20 becomes 40 and charges 20.
                    if (val == allBetsInfo[i].maxBet)
                    {
                        ShowAlert("Max Bet Limit Reached!", 1);
                    }
                    else if ((val + val) >= allBetsInfo[i].maxBet)
                    {
                        double tempdB = allBetsInfo[i].maxBet - val;
                        totalBet += tempdB;
                        val = allBetsInfo[i].maxBet;
                        dBalance -= tempdB;
                        // If the balance goes negative, the loop stops and the later positions are
                        // not doubled.
                        if (dBalance < 0)
                        {
                            break;
                        }
                        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));

                    }
                    else
                    {
                        totalBet += val;
                        dBalance -= val;
                        if (dBalance < 0)
                        {
                            break;
                        }
                        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                        val += val;
                    }
                    // If the running total passes the table limit, this position keeps only the
                    // part under the limit and the table is flagged full.
                    if (totalBet > maxTotalBetLimit)
                    {
                        val = maxTotalBetLimit - (totalBet - val);
                        totalBet = maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                    }
                    totalBetLabel.text = totalBet.ToString();
                    UpdatePlacedChip(allBetsInfo[i].chipsPlaced, val);
                    allBets.GetSFSObject(i).PutDouble(betAmount, val);
                }
            }
        }
        else if (dBalance - totalBet <= 0)
        {
            ShowAlert("Insufficient balance to Double", 1);
        }
    }

    /// <summary>
    /// Places the chosen chip on every odd- or even-indexed region, using the same guards as
    /// DoubleBet.
    /// </summary>
    public void OddEvenBet(bool odd)
    {

        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait", 1);
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowAlert("No More Play Please", 1);
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", 1);
            return;
        }

        if (BetAmt == 0d)
        {
            ShowAlert("Please select a Chip before placing bets!", 1);
            return;
        }

        // Five chips' worth is used only for the balance and table-limit checks. Each
        // AddSFSBetObject call then runs its own checks per region.
        double BetAmountToPlace = BetAmt * 5;
        if (dBalance - BetAmountToPlace >= 0)
        {
            if ((totalBet + BetAmountToPlace) > maxTotalBetLimit)
            {
                ShowAlert("Odd/Even Bet Can't be done, due to Max Bet Limit ", 1);
                return;
            }
            if (isAnyOddEvenBetReachedMaxBet(odd))
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets", 1);
                return;
            }
            else
            {
                results.ClearBet();
                lastWin.text = "";
                bIsRebetNSpinOn = false;

                for (int i = 0; i < betRegions.Length; i++)
                {

                    if ((odd == true && ((i + 1) % 2) == 0) || (odd == false && (i % 2) == 0))
                    {
                        AddSFSBetObject(betRegions[i]);


                    }
                }
                bIsnewBet = true;
            }
        }
        else
        {
            ShowAlert("Insufficient balance to Double", 1);
        }
    }

    #region refreshChips

    private GameObject[] m_gDisableClick;

    /// <summary>
    /// Button handler: accepts the pending top-up.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }

    private void strtBlinkRefresh()
    {
        RefreshButton.gameObject.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Stops the blink, hides the button and adds refreshAmt. The balance is then split again:
    /// dBalance 400, fraction 0.5 and a refresh of 100 give 500.5, stored as 500 and 0.5.
    /// </summary>
    private void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        dBalance += refreshAmt;
        refreshAmt = 0.0000;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;
    }

    /// <summary>
    /// Switches the button between green and red every 0.4 s until stopBlinkRefresh stops it by
    /// name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float pct = 0.0f;
        pct += Time.deltaTime;
        while (pct > 0f)
        {
            RefreshButton.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().color = Color.red;
            yield return new WaitForSeconds(0.4f);
        }
    }

    #endregion refreshChips

    /// <summary>
    /// Leaves the current room and then asks the extension for chips with "getchips".
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
    }

	public override bool BIsTableMaxBetLimit ()
	{
		return bIsTableMaxBetLimit;
	}

	public override bool BIsWheelRotating ()
	{
		return bIsWheelRotating;
	}

    [SerializeField]
    private Animator centreBallAnimator;

    [SerializeField]
    private Text m_timerLabel;

    [SerializeField]
    private Image m_clockTimer;

    /// <summary>
    /// Round second computed each FixedUpdate; it is a float but always holds whole seconds.
    /// </summary>
    float tot = 0;

    /// <summary>
    /// Set when a spin result arrives; the refreshChips handler checks it.
    /// </summary>
    bool mrFlag;

    bool sendFlag = false;

    /// <summary>
    /// Marks that the bets were queued in this round; cleared in the round's last second.
    /// </summary>
    bool sentStatusFlag = false;

    bool refreshatend = false;

    /// <summary>
    /// Set at the round end so the next FixedUpdate skips the send check once.
    /// </summary>
    bool totInitFlag;
}
