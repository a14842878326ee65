/*
 * Runs one timed roulette table on the client: a per-second counter, tot, is seeded and corrected
 * from server timer messages and cycles through an open betting window, a closing window, a send
 * point and a spin phase. Player bets live in two index-aligned lists, allBets for amounts and
 * allBetsInfo for chip images, and are charged locally against a whole-number balance while
 * doublearrbets tracks the stake on each pocket. Server messages arrive through
 * OnGameMoveResponse, which mostly stores values and raises flags that Update and FixedUpdate act
 * on. When the wheel reports it has stopped, CheckIfWheelHasStop shows the win, writes a history
 * row and reloads the balance from the last wallet total.
 */
using DG.Tweening;
using Sfs2X.Entities.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Many members used here, such as allBets, allBetsInfo, totalBet, prevBetTotal, betAmt,
/// maxTotalBetLimit and bIsTableMaxBetLimit, come from ERGameManagerMiniTimer; this class fills
/// them and overrides the send, clear, spin-start and wheel-stop steps.
/// </summary>
public class ERGameLogicMiniTimer : ERGameManagerMiniTimer
{

    /// <summary>
    /// Static handle to the live table, assigned in Awake; a later instance overwrites it.
    /// </summary>
    public static ERGameLogicMiniTimer Instance;

    /// <summary>
    /// The wallet total is split: dBalance holds the whole part, used by every bet check and
    /// charge, and fractdBalance holds the remainder, added back only when the balance label is
    /// formatted. double_dBalance is the unsplit value.
    /// </summary>
    private double double_dBalance = 0.00;
    private double dBalance = 0.00;
    private double fractdBalance = 0.00;

    public Transform wheelPanel;
    /// <summary>
    /// innerWheel receives the winning number in DestFinalWheelPosition; baseWheel is started on
    /// each spin, and FixedUpdate lowers its final-rotation flag whenever it is set.
    /// </summary>
    public ERBaseRotationMiniTimer innerWheel;
    public ERBaseRotationMiniTimer baseWheel;

    /// <summary>
    /// Found once in Start. It shows past numbers, supplies previewsResult for the results strip,
    /// and is told to ClearBet when betting closes, a new bet follows an animating result, or the
    /// table is cleared.
    /// </summary>
    ERShowResultsMiniTimer results;

    public GameObject clearButton;
    public GameObject rebetButton;
    public GameObject doubleButton;


    public Text winLabel;
    public Text previousResultsLabel;
    public Text balanceLabel;
    public Text playerIDLabel;

    public Text ReloginLabel;


    /// <summary>
    /// Last total_wallet from ROULETTE_ZERO_3D_ONE_GAME_INFO; CheckIfWheelHasStop loads it into the
    /// balance when no top-up is pending.
    /// </summary>
    internal double arrivedBalance;

    public Transform ballPosition;

    /// <summary>
    /// Both flags are reset at the start of every CheckForOverrideBet call and pick which amount
    /// that method charges.
    /// </summary>
    bool individualMaxFlag = false;
    bool totalMaxFlag = false;

    public AudioClip clipSound;
    public AudioClip SpinSounds;

    /// <summary>
    /// Ball start point, captured again whenever the wheel panel moves and restored at the start of
    /// every spin.
    /// </summary>
    protected Vector3 baseBallPosition;
    ERBallSpeedManagerMiniTimer ballManager;

    protected int numWheelStopMoving = 0;
    int nInnerWheel = 0;

    /// <summary>
    /// Set by Rebet so the next send submits the replayed bets; the send block in FixedUpdate
    /// clears it once used.
    /// </summary>
    [SerializeField]
    bool bIsRebet;
    public bool bIsSpAmRoulette = false;

    /// <summary>
    /// Countdown ring: FixedUpdate sets its fill to the share of the 40 betting seconds left and
    /// its colour to green, yellow or red by the time left.
    /// </summary>
    GameObject pinkCircle;
    Timer t;

    /// <summary>
    /// Seconds into the current round. miniTimerStart adds one per real second, server timer
    /// messages overwrite it with 40 minus the remaining seconds, and setMiniTimerValue wraps it to
    /// 0 when it reaches rouletteminitimervalue.
    /// </summary>
    [SerializeField]
    int tot;
    bool sendSpin = false;
    /// <summary>
    /// Raised by FixedUpdate once per round inside the send window and lowered by SendBetDetails or
    /// SendEmptyBetDetails.
    /// </summary>
    [SerializeField]
    bool sendFlag = false;
    /// <summary>
    /// Keeps sendFlag to one raise per round; it is re-armed from two seconds before tot wraps.
    /// </summary>
    bool sentStatusFlag = false;
    public Text TimerLabel;
    bool finalRotationFlag = false;
    /// <summary>
    /// After tot reaches rouletteminitimervalue, makes the next FixedUpdate step skip the
    /// send-window test once.
    /// </summary>
    bool totInitFlag = false;

    /// <summary>
    /// True while bets may be changed: set on each countdown step while more than 5 seconds remain,
    /// false from then until the next round. Rebet, ClearAllBet and DoubleBet refuse when it is
    /// false.
    /// </summary>
    bool betAcceptFlag;
    public bool BetAcceptFlag
    {
        get { return betAcceptFlag; }
    }

    string loadLevelLabel = "ERouletteMiniTimer";


    /// <summary>
    /// Lets the send block submit the table's bets. It is cleared after a send that had bets and
    /// set again by ClearAllBetOnTable; when neither it nor bIsRebet is set, the send block clears
    /// the table and marks the round empty.
    /// </summary>
    [SerializeField]
    bool bIsInitbet = true;
    /// <summary>
    /// True while the bets on the table were placed and charged in the current round.
    /// StartWheelRotation sets it false, telling the add, remove, double and clear paths that the
    /// stake on the table belongs to the spun round and has not been charged again.
    /// </summary>
    bool bIsnewBet = true;
    /// <summary>
    /// Set by SendEmptyBetDetails and cleared by SendBetDetails; when it is set, the START_SPIN
    /// case queues a zero result with hand ID 0 at once.
    /// </summary>
    bool emptyflag = true;
    /// <summary>
    /// True while the replay button is offered; AddSFSBetObject refuses new chips until Rebet,
    /// RemoveBet, DoubleBet or a clear turns it off.
    /// </summary>
    bool bIsRebetNSpinOn = false;
    /// <summary>
    /// True while the history or rules window is open; each show method closes the other window
    /// first, so only one is open.
    /// </summary>
    bool isWindowopend = false;
    // refresh chips

    double tempDBalance = 0;
    /// <summary>
    /// Set while a wallet top-up waits to be applied; history, rules, clear, replay and double are
    /// refused until stopBlinkRefresh or the wheel stop clears it. A top-up held for the wheel stop
    /// sits in tempDBalance, which CheckIfWheelHasStop uses instead of arrivedBalance.
    /// </summary>
    public bool isRefreshChips = false;
    public GameObject RefreshButton;
    /// <summary>
    /// Top-up total applied by stopBlinkRefresh when the refresh button is pressed; a later top-up
    /// overwrites it before then.
    /// </summary>
    double refreshAmt = 0.00;
    /// <summary>
    /// The first top-up of a waiting period starts the blinking button through isrefreshcame; later
    /// ones only replace refreshAmt.
    /// </summary>
    bool isRefreshTaken = false;

    public GameObject m_gRulesWindow;
    public GameObject AlertBox;
    GameObject AlertLabel;
    public Text alert;
    /// <summary>
    /// Filled in Start from tags. FindGameObjectsWithTag returns only active objects, so anything
    /// inactive at that moment is never toggled by EnableClick or DisableClick.
    /// </summary>
    GameObject[] m_gDisableClick;
    GameObject[] m_gBetRegion;
    GameObject m_gHistory;

    public Text m_lBallPosLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel;
    public Text m_lHandIDLabel;

    /// <summary>
    /// Ball number, win and hand ID gathered during a round; HistoryContent writes them as one row
    /// and then empties them.
    /// </summary>
    public string m_sBallPos ;
    public string m_sWon ;    
    public string m_sHandID;

  
    
    /// <summary>
    /// flag turns 1 after the first history row, so later rows get a separating line break; count
    /// numbers the rows from 1.
    /// </summary>
    int flag = 0;
    int count = 0;
    /// <summary>
    /// Lets AppendPrevResultHere add only one strip entry per result; resultAction and the
    /// no-result path of CheckIfWheelHasStop reset it.
    /// </summary>
    bool clr;

    /// <summary>
    /// Bet type codes. getnos switches on the same numbers: 1 covers one number, 2 a pair, 3 three
    /// numbers, 4 four, 6 six, 7 a dozen, 8 a run of every third number, 0 the larger outside
    /// groups.
    /// </summary>
    private const int OTHERBETS = 0;
    private const int STRAIGHT = 1;
    private const int SPLIT = 2;
    private const int STREET = 3;
    private const int CORNER = 4;
    private const int FIVE = 5;
    private const int LINE = 6;
    private const int DOZEN = 7;
    private const int COLUMN = 8;

    public GameObject m_gBalanceBet;
    public Transform ChipbetPos;
    /// <summary>
    /// Remembers that a history or rules window hid the clear and double buttons, so closing the
    /// window shows them again.
    /// </summary>
    bool isclearenable;
    /// <summary>
    /// Set when ROULETTE_ZERO_3D_ONE_START_SPIN arrives and cleared at the wheel stop;
    /// CheckIfWheelHasStop shows a result only when it is set, otherwise it warns and leaves the
    /// table.
    /// </summary>
    bool mrflag;
    /// <summary>
    /// Set once tot reaches 40, switching FixedUpdate from countdown handling to spin-phase
    /// handling; setMiniTimerValue clears it when tot wraps.
    /// </summary>
    bool totflag;
    /// <summary>
    /// False until the first timer or game-info message seeds tot and starts miniTimerStart;
    /// afterwards those messages only correct tot.
    /// </summary>
    bool iscorrectionTime;
    /// <summary>
    /// isTimeCalled blocks another timer request until a reply arrives; calsec holds the second at
    /// which the last request was made, and replies equal to it leave tot unchanged.
    /// </summary>
    bool isTimeCalled;
    int calsec;
    /// <summary>
    /// Parent for chip images, found by the name BetRegion in Start.
    /// </summary>
    Transform placement;
    public Transform pfChipPlaced;
    /// <summary>
    /// While true, Update moves the tooltip to the mouse every frame.
    /// </summary>
    bool toolStatus;
    [SerializeField]
    GameObject tooltip;
    public Canvas parentCanvas;
    public Button ButtonMenu;
    public Button ButtonHistory;
    public Button ButtonRules;
    public Button ButtonLeave;
    public bool isWheelRotating;
    public GameObject m_CUICamera;
    public Text hid;
    public Transform ChipObj;
    public GameObject otherScript;
    /// <summary>
    /// Last camera aspect seen. It starts at 0, so the first Update always places the wheel.
    /// </summary>
    float aspect;
    int correction;
    string wheelResult;
   
    /// <summary>
    /// Stake per pocket, 0 to 37, with every bet split evenly over the numbers getnos returns; add
    /// and double are checked against STRAIGHTMAX with it. HistoryContent shows pocket 37 as 00.
    /// </summary>
    private double[] doublearrbets = new double[38];
    /// <summary>
    /// Cap on the stake any single pocket may carry across all bets in a round.
    /// </summary>
    private double STRAIGHTMAX = 10000;
    private double OUTSTRAIGHTMAX = 50000;
    /// <summary>
    /// Appends one row to the five parallel history labels from the values gathered during the
    /// round, then clears them. Called from CheckIfWheelHasStop only for a real hand ID.
    /// </summary>
    public void HistoryContent()
    {
        count++;
        if (flag != 0)
        {
            // From the second row on, each label gets an extra break, so rows are separated by an
            // empty line.
            m_lBallPosLabel.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
            m_lHandIDLabel.text += "\n";

        }

       
        // Pocket 37 is written as 00 in the ball column.
        if ((double.Parse(m_sBallPos) == 37))
        {
            m_lBallPosLabel.text += "\n" + "00";
        }
        else
        {
            m_lBallPosLabel.text += "\n" + m_sBallPos;

        }
        // The play column takes totalBet as it stands when the wheel stops.
        m_lPlayLabel.text += "\n" + totalBet.ToString();
        m_lWonLabel.text += "\n" + m_sWon;
        m_lNoLabel.text += "\n" + count.ToString();
        m_lHandIDLabel.text += "\n" + m_sHandID;
        flag = 1;

        // Emptied so the next round starts without the previous row's values.
        m_sBallPos = "";
        m_sWon = "";
        m_sHandID = "";

    }
    /// <summary>
    /// Opens the history window over the table and hides the buttons that act on the bets; refused
    /// while a wallet top-up waits.
    /// </summary>
    public void ShowHistory()
    {

        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount", 3);
            return;
        }
        // Closes the rules window first, restoring what it hid, so only one window is open.
        if (isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;
        m_gHistory.SetActive(true);
        // Depth 2 draws the UI camera over cameras of lower depth; the hide methods set it back to
        // 1.
        m_CUICamera.GetComponent<Camera>().depth = 2;
        // In replay mode only the replay button is hidden and the method returns.
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
            return;
        }
        // Otherwise the clear and double buttons are hidden, the double button's blink and tween
        // stopped and its scale reset, and isclearenable records this for the hide methods.
        if (clearButton.active)
        {
            clearButton.SetActive(false);
            doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
            doubleButton.GetComponent<tweenButton>().StopTweening();
            doubleButton.transform.localScale = Vector3.one;
            doubleButton.SetActive(false);
            isclearenable = true;
        }

    }
    public void HideHistory()
    {

        m_gHistory.SetActive(false);
        // Restores whatever the show method hid: the replay button in replay mode, otherwise clear
        // and double when isclearenable says they were hidden.
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);

        }
        else
        {
            if (isclearenable)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StartTweening();
                isclearenable = false;
            }
        }
        isWindowopend = false;
        m_CUICamera.GetComponent<Camera>().depth = 1;

    }
    /// <summary>
    /// Same flow as ShowHistory for the rules window; updatePayoutsDetails runs before the window
    /// opens.
    /// </summary>
    public void ShowRules()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount", 3);
            return;
        }
        if (isWindowopend)
        {
            HideHistory();
        }
        updatePayoutsDetails();
        isWindowopend = true;
        m_gRulesWindow.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
            return;
        }
        if (clearButton.active)
        {
            clearButton.SetActive(false);
            doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
            doubleButton.GetComponent<tweenButton>().StopTweening();
            doubleButton.transform.localScale = Vector3.one;
            doubleButton.SetActive(false);
            isclearenable = true;
        }
    }

    /// <summary>
    /// Counterpart of HideHistory for the rules window.
    /// </summary>
    public void HideRules()
    {
        m_gRulesWindow.SetActive(false);
        m_CUICamera.GetComponent<Camera>().depth = 1;
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);

        }
        else
        {
            if (isclearenable)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StartTweening();
                isclearenable = false;
            }
        }
        isWindowopend = false;
    }

    /// <summary>
    /// Returns the whole-number part of the balance only; fractdBalance is not included.
    /// </summary>
    public double getDBalance()
    {
        return dBalance;
    }


    private void Awake()
    {
        Instance = this;
        try
        {
            // Switches to full screen at the display's current resolution; any failure is ignored.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (System.Exception e)
        {

        }
    }
    /// <summary>
    /// Wires scene objects, resets bet lists and buttons, and starts the balance read. Later code
    /// assumes these lookups succeeded.
    /// </summary>
    protected override void Start()
    {
        results = (ERShowResultsMiniTimer)FindObjectOfType(typeof(ERShowResultsMiniTimer));
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        pinkCircle = GameObject.Find("pink_circle");
        // The NetworkManager must carry the tag NetworkManager; userID and DRealChips are read
        // from it.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        placement = GameObject.Find("BetRegion").transform;
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        // Found before it is hidden because GameObject.Find skips inactive objects; later code
        // reaches the window only through m_gHistory.
        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        // Initial ball position; SetWheelPosition replaces it once Update sees the aspect.
        baseBallPosition = ballPosition.position;
        ballManager = ballPosition.parent.GetComponent<ERBallSpeedManagerMiniTimer>();
        // Limit on the sum of all bets in one round, checked by the add, merge and double paths.
        maxTotalBetLimit = 1000000;
        bIsSpAmRoulette = true;

        // Clear and double stay hidden until the first chip is placed.
        clearButton.SetActive(false);
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.transform.localScale = Vector3.one;
        doubleButton.SetActive(false);
        GetComponent<AudioSource>().clip = clipSound;

        playerIDLabel.text = networkManager.userID;
        HashId = GetHashCode();

        // The balance is read after a short delay in GetBalance rather than here.
        StartCoroutine(GetBalance());
        m_gRulesWindow.SetActive(false);
        // Restores normal time so the WaitForSeconds delays used by alerts and the refresh blink
        // run at their stated length.
        Time.timeScale = 1;
        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);
        try
        {
            // Looked up while still active; hideAlertBox below deactivates AlertBox, after which
            // GameObject.Find would not see it.
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");

        }
        catch (System.Exception e)
        {

        }
        hideAlertBox();
        initmaxbets();
         
        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
        ButtonMenu.gameObject.SetActive(false);
        ButtonHistory.gameObject.SetActive(true);
        ButtonLeave.gameObject.SetActive(true);
        ButtonRules.gameObject.SetActive(true);

        androidIcon.gameObject.SetActive(true);

    }
    /// <summary>
    /// Asks the server for the remaining round time; the reply is handled in the
    /// ROULETTE_ZERO_3D_ONE_TIMER_INFO case. The request is built with SEND_CLOSE_GAME, given the
    /// timer event name.
    /// </summary>
    public void getTime()
    {

        SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("ROULETTE_ZERO_3D_ONE_TIMER_INFO"));

    }

    /// <summary>
    /// Picks the wheel panel offset by aspect ratio, checking from widest down: 16:9 (about 1.78)
    /// takes the first branch, 16:10 the second, 3:2 the third and 4:3 (about 1.33) the last.
    /// </summary>
    void SetWheelPosition()
    {
        float aspect = Camera.main.aspect;

        if (Camera.main.aspect >= 1.7f)
        {
            wheelPanel.localPosition = new Vector3(0.97f, -3.8f, 1.2f); // Wide screen Monitor
            SetBallPosition();

        }
        else if (Camera.main.aspect >= 1.6f)
        {
            wheelPanel.localPosition = new Vector3(0.9f, -3.8f, 1.2f);// 16:10
            SetBallPosition();

        }
        else if (Camera.main.aspect >= 1.5f)
        {
            wheelPanel.localPosition = new Vector3(0.86f, -3.8f, 1.2f); // 3:2
            SetBallPosition();

        }
        else
        {
            wheelPanel.localPosition = new Vector3(0.8f, -3.8f, 1.2f); // 4:3 and less
            SetBallPosition();

        }
    }
    /// <summary>
    /// Captures the ball start again after the panel moved, so StartWheelRotation resets the ball
    /// to the new spot.
    /// </summary>
    void SetBallPosition()
    {
        baseBallPosition = ballPosition.position;
    }

    /// <summary>
    /// Zeroes every per-pocket stake; called at start, on table clear and from ClearAllBet.
    /// </summary>
    void initmaxbets()
    {
        
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i]=0;
        }
        
    }
    #region HideShowAlert
    /// <summary>
    /// Clears the title and message and hides the shared alert box.
    /// </summary>
    private void hideAlertBox()
    {


        alert.text = "";
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";

    }
    /// <summary>
    /// Cancels only the 2-second hide started by alert types 1 and 3, the coroutine kept in
    /// alertBoxHiding.
    /// </summary>
    public void HideAlertBoxDirectly()
    {


        StopCoroutine(alertBoxHiding);
        alert.text = "";
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";

    }
    public int alertType;
    Coroutine alertBoxHiding;
    /// <summary>
    /// Shows a message in the shared alert box, replacing any earlier one. The type picks what
    /// follows: 1 and 3 hide after 2 s, 10 hides after 3 s and leaves the table through
    /// LevelSelect, 2 hides after 3 s and reloads the login screen, and any other type stays until
    /// hidden.
    /// </summary>
    private void showAlertBox(string msg, int type)
    {

        alert.text = "Alert !";
        alertType = type;
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if (type == 1 || type == 3)
        {
            alertBoxHiding = StartCoroutine(HideAlert());

        }
        else if (type == 10)
        {
            StartCoroutine(HideAlertInvalid());
        }
        else if (type == 2)
        {
            StartCoroutine(HideAlertNetwork());
        }
    }
    IEnumerator HideAlertInvalid()
    {
        yield return new WaitForSeconds(3.0f);
        hideAlertBox();
        LevelSelect();
    }
    IEnumerator HideAlertNetwork()
    {
        yield return new WaitForSeconds(3.0f);
        hideAlertBox();
        networkManager.reLoadLoginScreen();
    }
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2.0f);
        hideAlertBox();
    }
    #endregion

    #region ENABLEORDISABLEBUTTONS
    /// <summary>
    /// Re-enables every Button under the objects tagged Disable and reactivates the bet regions;
    /// DisableClick does the reverse. Turning off the Button component keeps the controls visible
    /// but unclickable.
    /// </summary>
    public void EnableClick()
    {
        foreach (GameObject gDisableClick in m_gDisableClick)
        {
            Component[] components;
            Component[] pfComponents1 = gDisableClick.GetComponentsInChildren(typeof(Button));
            components = pfComponents1;
            foreach (Button component in components)
            {
                component.enabled = true;
            }
        }
        foreach (GameObject i in m_gBetRegion)
        {
            i.SetActive(true);
        }
    }

    public void DisableClick()
    {
        foreach (GameObject gDisableClick in m_gDisableClick)
        {
            Component[] components;
            Component[] pfComponents1 = gDisableClick.GetComponentsInChildren(typeof(Button));
            components = pfComponents1;
            foreach (Button component in components)
            {
                component.enabled = false;
            }
        }
        foreach (GameObject i in m_gBetRegion)
        {
            i.SetActive(false);
        }
    }
    #endregion

    /// <summary>
    /// After a 0.01 s wait, reads the wallet from networkManager and splits it: 1234.56 gives
    /// dBalance 1234 and fractdBalance about 0.56. The format {0:00.00} pads to two integer digits,
    /// so 5.5 shows as 05.50.
    /// </summary>
    IEnumerator GetBalance()
    {
        float time = 0.00f;
        yield return new WaitForSeconds(0.01f);
        double dtime = Time.deltaTime;

        double_dBalance = networkManager.DRealChips;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;

        Debug.Log("GetBalance() dBalance" + dBalance.ToString());
        Debug.Log("GetBalance() fractdBalance" + fractdBalance.ToString());
        balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));

    }

    /// <summary>
    /// Acts once per frame on flags raised by OnGameMoveResponse, plus keyboard shortcuts and the
    /// tooltip. Each flag is lowered before its handler runs, so a handler runs once per raise.
    /// </summary>
    private void Update()
    {


        if (aspect != Camera.main.aspect)
        {
            aspect = Camera.main.aspect;
            SetWheelPosition();
        }
        // D doubles and C clears, but only while the matching button is on screen.
        if ((Input.GetKeyDown(KeyCode.D)) && doubleButton.active)
            DoubleBet();
        if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
            ClearAllBet();

        // A spin result starts the wheel; win or loss values then go to resultAction.
        if (wheelResultArrived)
        {
            wheelResultArrived = false;
            wheelResults(wheelResult);

        }

        if (resultArrivedFlag)
        {

            resultArrivedFlag = false;
            resultAction(winamount, handid);

        }

        // Leave-table flag: loadLobby itself checks that the player asked to leave.
        if (isleavetable)
        {
            isleavetable = false;
            loadLobby();
        }

        if (isrefreshcame)
        {
            isrefreshcame = false;
            strtBlinkRefresh();
        }

        // An unreadable server reply shows the network alert, which reloads the login screen after
        // 3 s.
        if (isinvalidres)
        {
            isinvalidres = false;

            quitApplicationHere();
        }
        // Converts the mouse from screen space to the canvas plane and then to world space so the
        // tooltip follows the pointer.
        if (toolStatus)
        {
            Vector2 localPos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out localPos);
            Vector3 worldPos = parentCanvas.transform.TransformPoint(localPos);
            tooltip.transform.position = worldPos;
        }
    }
    /// <summary>
    /// Shifts networkManager.timeValue by the gap between v and the elapsed seconds of
    /// NetworkManager.st plus getTimeValue. Example: v 30, 25 s elapsed and getTimeValue 3 add 2.
    /// </summary>
    private void setCorrection(int v)
    {
        correction = v - (((int)((long)NetworkManager.st.ElapsedMilliseconds / 1000)) + networkManager.getTimeValue);
      
        networkManager.timeValue += correction;
       
        correction = 0;
      
    }
    /// <summary>
    /// Wraps the round: once tot reaches rouletteminitimervalue it restarts at 0 and totflag is
    /// cleared, returning FixedUpdate to the countdown. waitFlag is lowered while this runs.
    /// </summary>
    public void setMiniTimerValue(int v)
    {

        waitFlag = false;
        if (v >= rouletteminitimervalue)
        {
            tot = 0;
            totflag = false;
        }
        else if (tot < 0 && v == 0)
        {
            tot = 0;
            totflag = false;
        }
        waitFlag = true;

    }

    /// <summary>
    /// Adds one to tot per real second for the life of the table; WaitForSecondsRealtime ignores
    /// Time.timeScale. It is started by name once, when the first timer or game-info message
    /// arrives.
    /// </summary>
    IEnumerator miniTimerStart()
    {

        while (true)
        {

            yield return new WaitForSecondsRealtime(1.0f);
            tot++;
            
            
        }
    }


    /// <summary>
    /// Round state machine driven by tot. It runs once per physics step, so most branches see the
    /// same second many times; one-shot work is guarded by sentStatusFlag, totflag, betAcceptFlag
    /// or calsec. Seconds 0 to 24 are open (green), 25 to 34 still open (yellow), 35 to 40 closed
    /// (red) with bets sent from 36, and 41 onward the spin phase until tot wraps.
    /// </summary>
    void FixedUpdate()
    {

        if (!waitFlag) return;
        // Called with tot itself, so the wrap to 0 happens here.
        setMiniTimerValue(tot);

        checkNetWork();

        if (baseWheel.getFinalRotationFlag())
        {
            baseWheel.setFinalRotationFlag(false);
            
        }
        if (totInitFlag)
        {
            totInitFlag = false;
        }
        else
        {
            // Raises sendFlag once per round on the first step with tot in 36 to 40 and clears
            // bIsWheelRotating.
            if (tot >= deltatime && tot <= totalTimer && !sentStatusFlag)
            {
                sentStatusFlag = true;
                bIsWheelRotating = false;
                sendFlag = true;
            }
            if (tot >= rouletteminitimervalue)
            {

                try
                {

                    totInitFlag = true;
                   
                }
                catch (System.Exception e)
                {

                }
            }
        }


        // At second 0, bets still on the table from the spun round bring up the replay button and
        // a prompt to press it; otherwise a player holding at least 2 is prompted to bet.
        if (tot == 0)
        {
            if ((totalBet > 0 && !bIsnewBet))
            {

                Debug.Log("replay tweening");
                rebetButton.SetActive(true);
                bIsRebetNSpinOn = true;
            }
            if ((totalBet > 0 && rebetButton.active))
            {
                ShowTweenLabel("Please click on Replay button", 1);
            }
            
            else
            {
                if (dBalance >= 2)
                    ShowTweenLabel("Please Place The Bet", 3);
            }
            
        }

        // Countdown phase, until tot reaches 40.
        if (!totflag)
        {
            if (tot >= 0 && tot <= 42)
            {
                if ((totalBet > 0) && !bIsnewBet)
                {
                    rebetButton.SetActive(true);
                    bIsRebetNSpinOn = true;
                }
                // Time left is 40 - tot. Left 6 to 15 (tot 25 to 34) is yellow and still open;
                // left 5 or less (tot 35 up) is red and closed; anything earlier is green.
                if ((40 - tot) <= 15 && (40 - tot) > 5)
                {
                    if (!ButtonRules.interactable)
                    {
                        ButtonHistory.interactable = true;
                        ButtonRules.interactable = true;
                        ButtonLeave.interactable = true;
                    }
                    betAcceptFlag = true;
                    pinkCircle.GetComponent<Image>().color = Color.yellow;
                }
                else if ((40 - tot) <= 5)
                {
                    // betAcceptFlag is still true only on the first red step, so the result
                    // display is cleared once per round.
                    if (betAcceptFlag)
                    {
                        AppendPrevResult();
                        results.ClearBet();
                    }
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.red;
                    doubleButton.SetActive(false);
                    clearButton.SetActive(false);
                    ButtonHistory.interactable = false;
                    ButtonRules.interactable = false;
                    ButtonLeave.interactable = false ;
                    // Any open history or rules window is closed when betting closes.
                    if (isWindowopend)
                    {
                        HideHistory();
                        HideRules();
                    }
                }
                else
                {
                    if (!ButtonRules.interactable)
                    {
                        ButtonHistory.interactable = true;
                        ButtonRules.interactable = true;
                        ButtonLeave.interactable = true;
                    }
                    betAcceptFlag = true;
                    pinkCircle.GetComponent<Image>().color = Color.green;
                }
                // Fill falls from 1 to 0 over 40 s: tot 10 leaves 0.75.
                pinkCircle.GetComponent<Image>().fillAmount = 1 - ((float)tot / 40);
                // Any of 40, 41 or 42 ends the countdown and closes betting.
                if (tot == 40 || tot == 41 || tot == 42)
                {
                    totflag = true;
                    betAcceptFlag = false;
                }

                TimerLabel.text = "Time Left: " + (40 - tot).ToString();

            }
        }
        else
        {

            if (tot == 40 || tot == 41 || tot == 42)
            {
                totflag = true;
                betAcceptFlag = false;
                TimerLabel.text = " ";
            }

            // Seconds 41 up to rouletteminitimervalue hide the ring and blank the label.
            if (tot > 40 && tot <= rouletteminitimervalue)
            {
                betAcceptFlag = false;
                pinkCircle.GetComponent<Image>().color = Color.clear;
                TimerLabel.text = " ";
                pinkCircle.GetComponent<Image>().fillAmount = 0;
            }




            // From two seconds before the wrap, re-arms the send guard and, if the balance cannot
            // cover last round's total, clears the table so no replay is offered.
            if (tot >= (rouletteminitimervalue - 2))
            {
                sentStatusFlag = false;
                checkNclearReBet();

                pinkCircle.GetComponent<Image>().fillAmount = 0;
            }
        }



        if (sendSpin)
        {
            try
            {
                sendSpin = false;
            }
            catch (System.Exception e)
            {

            }
        }

        // Send step: a replay or an initial bet set submits the table, or marks the round empty
        // when nothing is staked; otherwise the table is cleared and the round marked empty.
        if (sendFlag)
        {

            try
            {
                // bIsRebet is consumed first; bIsInitbet is cleared only when there are bets, so
                // an empty initial round keeps it for the next round.
                if (bIsRebet || bIsInitbet)
                {
                    if (bIsRebet)
                        bIsRebet = false;
                    else if (totalBet > 0)
                        bIsInitbet = false;
                    if (totalBet > 0)
                    {
                        SendBetDetails();
                        
                    }
                    else
                    {
                        SendEmptyBetDetails();
                    }
                }
                else
                {

                    ClearAllBetOnTable();
                    SendEmptyBetDetails();
                    
                }

            }
            catch (System.Exception e)
            {
            }
        }
        
        // Asks the server for the timer at seconds 20 and 34, once each; the reply lands in the
        // TIMER_INFO case.
        if ((tot == 20 || tot == 34))
        {


            if (!isTimeCalled && calsec != tot)
            {
                calsec = tot;
                isTimeCalled = true;
                getTime();
            }

        }

    }


    /// <summary>
    /// Shows the network alert once per disconnect; the flag re-arms when the socket is open again.
    /// Type 2 reloads the login screen 3 s later.
    /// </summary>
    void checkNetWork()
    {
        if (!SocketHandler.Inst.socketopen)
        {
            if (!isNetworkAlertShown)
            {
                isNetworkAlertShown = true;
                showAlertBox("Please Wait Network is not Responding", 2);
            }
        }
        else
        {
            isNetworkAlertShown = false;
        }

    }
    /// <summary>
    /// Unconditional form, used when a server reply cannot be read.
    /// </summary>
    void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding", 2);
    }
    

    /// <summary>
    /// Runs every rule before returning. Each failure shows its alert, and since all share one
    /// alert box, the last failing rule's text is what stays on screen. Example: minBet 10, a 5
    /// chip and nothing yet on the spot give 0 + 5 &lt; 10, so Minimum Bet Amount is :10.
    /// </summary>
    private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool isValid = true;

        if (totalBet >= this.maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!",3);
            isValid = false;
        }

        // Uses the whole-number balance; the fractional part is never staked.
        if ((dBalance <= 0) || (betAmt > dBalance))
        {
            ShowTweenLabel("Insufficient Balance To Place Bet",3);
            isValid = false;
        }

        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
                ShowTweenLabel("Insufficient Balance To Place Bet",3);
            else
                ShowTweenLabel("Minimum Bet Amount is :" + minBet,3);

            isValid = false;
        }

        // Compares only the stake already on the spot, without this chip; the merge step handles a
        // chip that would cross the limit.
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {

           
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet,3);
            isValid = false;
        }

        return isValid;
    }


    /// <summary>
    /// Sums the amounts of entries whose type and position both match. AddSFSBetObject appends only
    /// when CheckForOverrideBet found no match, so on that path each spot has one entry.
    /// </summary>
    double getBetAmtOnPos(int bettype, string betPos)
    {
        double amt = 0;
        SFSObject sfsObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            sfsObj = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == sfsObj.GetUtfString(betPosition) && bettype == sfsObj.GetInt(betType))
            {
                amt += sfsObj.GetDouble(betAmount);
            }
        }
        return amt;
    }


    /// <summary>
    /// Returns true when the balance covers prevBetTotal. Otherwise it warns, clears the table and
    /// blanks the result labels; with last round's bets on the table bIsnewBet is false, so the
    /// clear returns no money.
    /// </summary>
    bool checkNclearReBet()
    {
        bool isVal = false;
        if (dBalance < prevBetTotal)
        {
            ShowTweenLabel("Insufficient Balance to Replay",3);
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
            isVal = true;

        return isVal;
    }

    /// <summary>
    /// The collider overload is empty; placement goes through the overload that also takes the
    /// server position key.
    /// </summary>
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet) { }
    /// <summary>
    /// Places one chip of betAmt on a spot. Order matters: replay mode and the per-pocket cap are
    /// checked first, then the general rules, then last round's bets are adopted or dropped, then
    /// the amount is clamped, merged into an existing entry or appended as a new one.
    /// </summary>
    public void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, int _minBet, int _maxBet,string _serverBetPos)
    {

        // While the replay button is offered, new chips wait until the player decides on the
        // replay.
        if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please click on Replay button",1);
            return;

        }
       // Splits the chip over the numbers the bet covers and refuses it if any pocket would pass
       // STRAIGHTMAX; the check uses the chip value before any clamping below.
       if(checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)),betAmt))
        {
            ShowTweenLabel("Straight play should be less than "+STRAIGHTMAX,3);
            return;

        }
        //anim start
        if (results.isAnim)
        {

            // A result still animating is cleared before the new bet.
            results.ClearBet();
            AppendPrevResult();
        }
        //anim end
        winLabel.text = "";
        if (!checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
        {
            return;
        }
        else
        {

            // Last round's bets are still on the table. If the balance covers their total they
            // become this round's bets and are charged now; if not, checkNclearReBet has already
            // cleared them.
            if (!bIsnewBet)
            {
                if (checkNclearReBet())
                {
                    totalBet = prevBetTotal;
                    prevBetTotal = 0;

                    dBalance -= totalBet;
                    bIsnewBet = true;
                    bIsRebetNSpinOn = false;
                }
                else
                {
                    prevBetTotal = 0;
                    bIsnewBet = true;
                    bIsRebetNSpinOn = false;
                }

            }

          
            double amt = betAmt;

            // Clamp to the spot's limit: a 500 chip on a spot with limit 200 places 200.
            if (amt > _maxBet)
            {
                amt = _maxBet;
                ShowTweenLabel("Max Bet Limit Reached!", 3);
            }

            // Reached when adopting last round's bets lowered the balance. Example: balance 1000,
            // last round 900 and chip 500 pass checkValidness, adoption leaves 100, and with
            // nothing on the spot and minBet 10, 0 + 100 > 10 places 100.
            if (amt > dBalance)
            {
                if ((getBetAmtOnPos(_betType, _betPos) + dBalance > _minBet))
                {
                    amt = dBalance;
                }
                else
                {
                    ShowTweenLabel("Insufficient balance to play",3);
                    return;
                }
            }
            Debug.Log("betAmt : " + betAmt + "      amt : " + amt);
            Debug.Log(string.Format("{0}  {1}  {2}  {3}  {4}", _betPos, _betType, amt, _maxBet, _betPosition));

            // A spot that already holds a bet is merged there, and this method stops.
            if (CheckForOverrideBet(_betPos, _betType, amt, _maxBet, _betPosition))
            {
                return;
            }
            else
            {
                // Refused outright when the chip would push the round past maxTotalBetLimit.
                if ( (totalBet + amt) > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip",3);
                    return;
                }

               Debug.Log(totalBet + "   " + amt);
                // Total, balance, per-pocket stakes and labels all move by the same amt.
                totalBet += amt;
                if (totalBet > this.maxTotalBetLimit)
                {
                    amt = this.maxTotalBetLimit - (totalBet - amt);

                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    ShowTweenLabel("Max Bet Limit Reached!",3);
                }
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();

                totalBetLabel.text = totalBet.ToString();

                dBalance -= amt;

                // getnos parses _betPos as an integer, so bet positions must be numeric strings.
                int[] nos = getnos(_betType, int.Parse(_betPos));
                updateBetamounts(nos, amt);

                balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
                // The amount is drawn as a stack of chip images, so an amount clamped to _maxBet
                // or to the balance still gets chips.
                chipPos = _betPosition;
                List<Transform> chipStack = new List<Transform>();
                foreach (double cb in FindChips(amt))
                {
                    chipStack.Add(InstantiateChip(cb, pfChipPlaced));
                }

                // allBetsInfo and allBets are appended together, so index i in one matches index i
                // in the other; RemoveBet, DoubleBet and CheckForOverrideBet rely on that.
                allBetsInfo.Add(new betInfo(chipStack, null, _maxBet));

                // Entry read by getBetAmtOnPos and SendBetDetails; betServerPosition is the key
                // under which the server receives the amount.
                SFSObject sfsObj = new SFSObject();
                sfsObj.PutInt(betType, _betType);
                sfsObj.PutUtfString(betPosition, _betPos);
                sfsObj.PutUtfString(betServerPosition, _serverBetPos);
                sfsObj.PutDouble(betAmount, amt);
                sfsObj.PutInt(maxbetlimit, _maxBet);
                allBets.AddSFSObject(sfsObj);

                // The first chip of a round brings up clear and double and hides replay.
                if (!clearButton.active)
                {
                    clearButton.SetActive(true);
                    doubleButton.SetActive(true);
                    doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
                    doubleButton.GetComponent<tweenButton>().StartTweening();
                    rebetButton.SetActive(false);
                }

            }

        }
    }
    /// <summary>
    /// Spreads betamt evenly over the covered pockets and returns true on the first pocket whose
    /// stake plus share would exceed STRAIGHTMAX. Example: 3000 on a pair whose first number holds
    /// 8600 gives a share of 1500 and 8600 + 1500 = 10100 &gt; 10000. Both values pass through
    /// Utils.getCustomRoundedNumber with 2 first.
    /// </summary>
    private bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool flag = false;
        double betLen = betson.Length;
        double newbetamt = betamt / betLen;
        for (int i = 0; i < betson.Length; i++)
        {
            if (!flag)
            {
                if ((Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2) + Utils.getCustomRoundedNumber(newbetamt, 2)) - STRAIGHTMAX > 0)
                {
                    flag = true;
                }
            }

            else
                break;
        }
        return flag;

    }
    /// <summary>
    /// Adds an even share to each covered pocket: 100 on four numbers puts 25 on each.
    /// </summary>
    private void updateBetamounts(int[] betson, double amt)
    {
        double newAmt = amt / betson.Length;
        for (int i = 0; i < betson.Length; i++)
        {
            this.doublearrbets[betson[i]] = this.doublearrbets[betson[i]] + newAmt;
        }
    }
    /// <summary>
    /// Looks for an existing entry of the same type and position. With none it returns false and
    /// the caller appends. With one it returns true, either after refusing the chip or after
    /// merging: balance and per-pocket stakes move by the chip, the entry holds the sum, and its
    /// chip stack is rebuilt at the same index. Example: 50 on the spot, limit 200, chip 100:
    /// merged 150, charged 100, drawn as 100 and 50.
    /// </summary>
    private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet, Vector3 _betPosition)
    {
        double ampHold = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;

        double holdTotalBet = totalBet;

        double holdAmount = 0.00;

        SFSObject sfsObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            sfsObj = (SFSObject)allBets.GetSFSObject(i);
            if (_betPos == sfsObj.GetUtfString(betPosition) && _betType == sfsObj.GetInt(betType))
            {
                // Exact equality with the limit counts as full, as does the table-limit flag.
                if (sfsObj.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowTweenLabel("Max Bet Limit Reached!",3);
                    return true;
                }

                double tempAmt = amt;
                holdAmount = sfsObj.GetDouble(betAmount);
                // amt now holds the merged amount; tempAmt keeps the chip alone for charging.
                amt += sfsObj.GetDouble(betAmount);
                
                if ((amt + holdTotalBet) > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!",3);
                    return true;
                }

                if (amt > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!",3);
                    return true;
                }

                if (amt > _maxBet)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!",3);
                    return true;
                }

                // holdTotalBet becomes the round total plus the new chip only, which totalBet
                // takes below.
                holdTotalBet += tempAmt;

                if (holdTotalBet > maxTotalBetLimit)
                {
                    if (!individualMaxFlag)
                    {
                        ampHold = _maxBet - totalBet;
                        amt = ampHold + holdAmount;
                    }

                    ShowTweenLabel("amt" + amt +"TempAmt"+tempAmt + "totalBet" + totalBet + "holdAmount" + holdAmount,1);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = holdTotalBet;
                }

                if (individualMaxFlag)
                {
                    dBalance -= tempAmt;

                    int[] nos1 = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(nos1, tempAmt);
                }
                else if (totalMaxFlag)
                {
                    dBalance -= ampHold;

                    int[] nos1 = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(nos1, ampHold);
                    amt = amt;

                }
                else
                {                    
                    dBalance -= tempAmt;
                    int[] nos1 = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(nos1, tempAmt);
                }
                balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
                totalBetLabel.text = totalBet.ToString();

                // The entry's old chip images are destroyed and replaced by a stack for the merged
                // amount, at the same index, so allBets and allBetsInfo stay aligned.
                removePlacedChips(allBetsInfo, i);

                chipPos = _betPosition;
                List<double> lst = FindChips(amt);

                List<Transform> _chipObj = new List<Transform>();
                foreach (double v in lst)
                {
                    _chipObj.Add(InstantiateChip( v, pfChipPlaced));
                }
                allBetsInfo[i] = new betInfo(_chipObj, null, _maxBet);


                // Writes the merged amount back into the existing entry.
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                // Shows the spot's new total in the tooltip.
                showToolTip(_betType, _betPos, chipPos);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Creates one chip image whose sprite is the SpriteChips entry named after the value, so 500
    /// needs a sprite named 500; First throws when none matches. Each chip is placed at chipPos,
    /// and chipPos then moves up by 0.01, so consecutive calls build a stack.
    /// </summary>
    Transform InstantiateChip(double betamt, Transform pfChip)
    {
        Transform b = Instantiate(pfChip) as Transform;
        b.GetComponent<Image>().sprite = SpriteChips.First(x => x.name.Equals(betamt.ToString()));
        b.SetParent(placement, false);
        b.localScale = new Vector3(1.5f, 1.5f, 1);
        b.position = chipPos;
        chipPos.Set(chipPos.x, chipPos.y + 0.01f, chipPos.z);
        b.localEulerAngles = new Vector3(0f, 0f, 0f);
        return b;
    }


    /// <summary>
    /// Destroys the chip objects of entry i, logging any failure. The entry stays in the list for
    /// the caller to replace or remove.
    /// </summary>
    void removePlacedChips(List<betInfo> allBetsInfo, int i)
    {
        try
        {
            int j = 0;
            foreach (Transform chip in allBetsInfo[i].chipsPlaced)
            {
                j++;
                Destroy(chip.gameObject);
            }
        }
        catch (System.Exception e)
        {
            Debug.Log("while removing error");
        }
    }

    /// <summary>
    /// Greedy split into chip values from the largest down; the i++ cancels the loop's i--, so the
    /// same value can be taken again. 2600 gives 1000, 1000, 500, 100. A remainder below 2 still
    /// adds a 2 chip, so 3 gives 2 and 2.
    /// </summary>
    List<double> FindChips(double betamt)
    {
        double[] chips = new double[] { (2), (5), (10), (50), (100), (500), (1000),(3000)};
        List<double> amts = new List<double>();



        for (int i = (chips.Length - 1); i >= 0; i--)
        {
            if (betamt >= chips[i])
            {
                amts.Add(chips[i]);
                betamt -= chips[i];
                if (betamt == 0)
                    break;
                i++;
            }
            else if (i == 0)
            {
                amts.Add(chips[i]);
                break;
            }

        }
        return amts;
    }




    /// <summary>
    /// Shows the total on a spot at the given position when it exceeds 1; toolStatus then makes
    /// Update follow the mouse.
    /// </summary>
    public void showToolTip(int _betType, string _betPos, Vector3 position)
    {
        double initBetAmt = getBetAmtOnPos(_betType, _betPos);
        if (initBetAmt > 1)
        {
            tooltip.SetActive(true);
            tooltip.transform.position = position;
            tooltip.GetComponentInChildren<Text>().text = initBetAmt.ToString();
            toolStatus = true;
        }
    }
    /// <summary>
    /// Hides and blanks the tooltip only if it is showing.
    /// </summary>
    public void hideToolTip()
    {
        if (toolStatus)
        {
            tooltip.SetActive(false);
            tooltip.GetComponentInChildren<Text>().text = "";
            toolStatus = false;
        }
    }

    /// <summary>
    /// Starts the spin, requests a timer correction and sends the ball to the winning number; a
    /// number that cannot be parsed shows the network alert.
    /// </summary>
    void wheelResults(string result)
    {
        StartWheelRotation();
        getTime();
        pinkCircle.GetComponent<Image>().fillAmount = 0;
        sendSpin = true;

        try
        {
            DestFinalWheelPosition(result, "", "");
        }
        catch (System.Exception e)
        {

            checkNetWork1();
        }
        // Clears the stored result so it is not spun to again.
        result = "";
        wheelResult = "";
    }

    /// <summary>
    /// Keeps the win amount for CheckIfWheelHasStop and turns hand ID 0 into -----, which the wheel
    /// stop shows without adding a history row. Clearing clr lets the next result enter the strip.
    /// </summary>
    void resultAction(string winamount, string handid)
    {
        Debug.Log("winamount : " + winamount);
        Debug.Log("handid : " + handid);
        winAmt = winamount;
        Debug.Log("winAmt : " + winAmt);

        try
        {
            
            
               
                if (handid != ("0".Trim()))
                {
           
                    m_sHandID = handid;

                    
                }
                else
                {

                    m_sHandID = "-----";
                }
            
        }

        catch (System.Exception e)
        {

        }

        clr = false;
    }
    /// <summary>
    /// Timer marks in seconds of tot: sending starts at deltatime, betting ends at totalTimer,
    /// top-ups from redZone+1 to totalTimer are dropped, and tot wraps to 0 at
    /// rouletteminitimervalue.
    /// </summary>
    private int deltatime = 36;
    private int totalTimer = 40;
    private int redZone = 35;
    /// <summary>
    /// Lowered while setMiniTimerValue runs; FixedUpdate returns at once while it is false.
    /// </summary>
    bool waitFlag = true;

    private int rouletteminitimervalue = 49;
    bool ispastResult = true;

    /// <summary>
    /// Dispatches server messages by their en field; most cases only store values and raise flags
    /// that Update or FixedUpdate act on.
    /// </summary>
    internal void OnGameMoveResponse(JSONObject evt)
    {
        string en = evt.GetField("en").ToString().Trim('"');
        JSONObject data = evt.GetField("data");
        switch (en)
        {
            // Stores the winning number for Update to spin to and turns on the close camera, which
            // stopCloseCam turns off after the stop.
            case "ROULETTE_ZERO_3D_ONE_START_SPIN":
                try
                {
                    GetComponent<ERCloseCamMiniTimer>().camPosition.GetComponent<Camera>().enabled = true;
                    wheelResult = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    wheelResultArrived = true;


                    // Tells CheckIfWheelHasStop that a result arrived for this spin.
                    mrflag = true;
                    // With no bets sent this round, a zero result with hand ID 0 is queued at
                    // once.
                    if (emptyflag)
                    {
                        handid = "0";
                        winamount = "0";
                        resultArrivedFlag = true;
                        refreshatend = false;
                    }

                }
                catch
                {

                    isinvalidres = true;
                    checkNetWork1();
                }
                break;

            // An err value of true shows an alert that leaves the table after 3 s; otherwise
            // ticket_id becomes the round's hand ID.
            case "ROULETTE_ZERO_3D_ONE_PLACE_BET":
                if (data.HasField("err"))
                {
                    if (bool.Parse(data.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
                    {

                        showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
                        return;
                    }
                }

                try
                {
                    handid = data.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);


                }
                catch
                {

                    isinvalidres = true;
                    checkNetWork1();
                }
                break;

            // Refreshes the wallet and past numbers and seeds or corrects tot. With timer 25, tot
            // becomes 15 and the countdown shows 25 left.
            case "ROULETTE_ZERO_3D_ONE_GAME_INFO":
                firstNumbers.Clear();

                GS.Inst.LastScene_name = "ERouletteMiniTimer";
                // Held until the wheel stop; the NetworkManager copy is updated at once.
                arrivedBalance = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                NetworkManager.Instance.dRealChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                Debug.Log("timer ->>>>>>>>>>>>>> " + (40 - int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry))));
                // Later messages only correct tot when the new value differs from calsec, and
                // re-arm the timer request.
                if (this.iscorrectionTime)
                {
                    int v = 40 - int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    if (calsec != v)
                    {
                        tot = v;
                    }

                    isTimeCalled = false;
                }
                else
                {
                    tot = 40 - int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                    StartCoroutine("miniTimerStart");
                    Debug.Log("start coroutine started" + tot);
                    this.iscorrectionTime = true;
                }
                // Walks last_win_cards from the end to the start, keeping the part before the
                // first | of each entry.
                for (int i = data.GetField("last_win_cards").Count; i > 0; i--)
                {
                    string[] pastNumber = data.GetField("last_win_cards")[i - 1].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|');
                    firstNumbers.Add((pastNumber[0]));
                }
                Debug.Log("sfirstNumbersfirstNumbersfirstNumbers  " + firstNumbers.Count);
                pastResult(firstNumbers);
                break;

            // WIN and LOSE both hand a win amount to resultAction through Update; LOSE uses 0.
            case "ROULETTE_ZERO_3D_ONE_WIN":
                winamount = data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                resultArrivedFlag = true;
                refreshatend = false;

                break;

            case "ROULETTE_ZERO_3D_ONE_LOSE":
                winamount = "0";
                resultArrivedFlag = true;
                refreshatend = false;
                break;

            // Goes to the lobby only if the player asked to leave.
            case "ROULETTE_ZERO_3D_ONE_CLOSE_GAME":
                loadLobby();
                break;
            // data is the remaining seconds. Example: asked at tot 20, a reply of 18 makes v 22,
            // which differs from calsec 20, so tot jumps to 22; a reply of 20 leaves tot alone.
            case "ROULETTE_ZERO_3D_ONE_TIMER_INFO":

                if (this.iscorrectionTime)
                {
                    int v = 40 - int.Parse(data.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    if (calsec != v)
                    {
                        tot = v;
                    }
                    isTimeCalled = false;
                }
                else
                {
                    tot = 40 - int.Parse(data.ToString().Trim(Casino_Config.Inst.trim_char_arry));

                    StartCoroutine("miniTimerStart");
                    Debug.Log("start coroutine started" + tot);
                    this.iscorrectionTime = true;
                }
                break;
        }
    }




    /// <summary>
    /// Wallet top-ups during a round. Right at 40 or in 36-40 nothing is applied mid-send; after
    /// the spin the amount either waits for the refresh button or is held for the spin end. A later
    /// wallet replaces the pending one.
    /// </summary>
    void RefreshGameChips(JSONObject evt)
    {

        // At exactly 40, only a top-up during a round with a spin result is kept, in tempDBalance
        // for the wheel stop.
        if (tot == totalTimer)//40
        {
            if (mrflag)
            {
                tempDBalance = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                isRefreshChips = true;
            }

            return;
        }
        // From 36 to 39 top-ups are dropped.
        if (tot >= (redZone+1) && tot <= totalTimer)//36-40
        {
            return;
        }
        else if (tot > totalTimer)
        {
            // After the betting window, once the last wheel stop set refreshatend, the top-up goes
            // to the refresh button; before that it waits in tempDBalance when mrflag is set.
            if (refreshatend)
            {
                isRefreshChips = true;
                if (!isRefreshTaken)
                {
                    try
                    {
                        refreshAmt = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));


                        isrefreshcame = true;
                        isRefreshTaken = true;
                    }
                    catch (System.Exception e)
                    {

                    }
                }
                else
                {

                    double tempTotal = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    refreshAmt = tempTotal;
                    return;
                }

            }
            else
            {
                if (mrflag)
                {
                    tempDBalance = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));


                    isRefreshChips = true;
                }
                return;

            }


        }
        else
        {
            // Before 36 the top-up goes to the refresh button: the first starts the blink through
            // isrefreshcame, later ones overwrite refreshAmt.
            isRefreshChips = true;
            if (!isRefreshTaken)
            {
                try
                {
                    refreshAmt = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));


                    isrefreshcame = true;
                   
                    isRefreshTaken = true;
                }
                catch (System.Exception e)
                {

                }
            }
            else
            {

                double tempTotal = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                refreshAmt = tempTotal;
            }

        }
    }
    //bids
    public override void SendBetDetails()
    {
        // Lowering sendFlag stops FixedUpdate from sending again; emptyflag false stops START_SPIN
        // from queuing a zero result.
        sendFlag = false;
        emptyflag = false;
        // Sums amounts by server position key, so entries sharing a key go out as one value: 10
        // and 5 become 15. Amounts are converted to float here.
        Dictionary<string, float> serverBetAmts = new Dictionary<string, float>();

        for (int i = 0; i < allBets.Size(); i++)
        {
            SFSObject sfsObj = (SFSObject)allBets.GetSFSObject(i);

            Debug.Log((sfsObj.GetUtfString(betServerPosition)));

            string _conKey = sfsObj.GetUtfString(betServerPosition);
            float _conVal = (float)sfsObj.GetDouble(betAmount);

            if (serverBetAmts.ContainsKey(_conKey))
            {

                serverBetAmts[_conKey] += _conVal;
            }
            else
            {
                serverBetAmts.Add(_conKey, _conVal);
            }
        }

        JSONObject sfsObjBet = new JSONObject();
        foreach (KeyValuePair<string, float> item in serverBetAmts)
        {
            sfsObjBet.AddField(item.Key, item.Value);
        }
        // Nothing is sent without bets; the message carries en, _id, AC and data with card_details
        // and device_type.
        if (sfsObjBet.Count > 0)
        {
            JSONObject data = new JSONObject();

            data.AddField("card_details", sfsObjBet);
            JSONObject sfsObj = new JSONObject();
            sfsObj.AddField("en", "ROULETTE_ZERO_3D_ONE_PLACE_BET");
            sfsObj.AddField("_id", GS.Inst._userData.Id);

            data.AddField("device_type",2);
            sfsObj.AddField("data",data);
            sfsObj.AddField("AC", true);
            Debug.Log(sfsObj.ToString());
            SocketHandler.Inst.SendData(sfsObj);
        }

        // Forcing isMenuClosed false makes OpenButtonTabsInMenu take its closing branch, so the
        // menu folds up after each send.
        isMenuClosed = false;
       
        OpenButtonTabsInMenu();

    }

    /// <summary>
    /// Marks the round as having no bets, so START_SPIN queues a zero result, and folds the menu
    /// the same way.
    /// </summary>
    public void SendEmptyBetDetails()
    {
        sendFlag = false;
        emptyflag = true;
        totalBetLabel.text = "0";

        isMenuClosed = false;
        
            
        
        OpenButtonTabsInMenu();
        
    }

    /// <summary>
    /// Sends the winning number to the inner wheel and the ball manager and keeps it for the
    /// history row; int.Parse throws on non-numeric input, which wheelResults catches.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos, string r2Pos = "", string r3Pos = "")
    {
        nInnerWheel = int.Parse(r1Pos);
        innerWheel.SetResult(int.Parse(r1Pos));
        ballManager.SetPosition(int.Parse(r1Pos));
        m_sBallPos = r1Pos;
        r1Pos = "";

    }

    /// <summary>
    /// Shows each past number and adds a strip entry for it; an entry that does not parse is logged
    /// instead of shown.
    /// </summary>
    void pastResult(List<string> gamePastResult)
    {
        if (gamePastResult.Count > 0)
        {

            foreach (string returnstr in gamePastResult)
            {
                try
                {
                    
                    int recivedvalue = int.Parse(returnstr);
                    
                    results.ShowPastResult(recivedvalue);
                    

                }
                catch
                {

                    Debug.Log("exception came in pastresult");
                }
                AppendPrevPastResult();
            }

        }

    }


    /// <summary>
    /// Keeps at most 15 strip entries: past 14 the oldest is dropped before the new one is added,
    /// then the label is rebuilt oldest first.
    /// </summary>
    void AppendPrevPastResult()
    {
        if (pr.Count > 14)
        {
            pr.RemoveFirst();
        }
        pr.AddLast(results.previewsResult);
        previousResultsLabel.text = "";
        int i = 0;
        foreach (string item in pr)
        {
            if (i < 15)
            {
                previousResultsLabel.text += item;
            }
            i++;
        }
        results.resultsLabel.text = "";

    }

    /// <summary>
    /// Only blanks the hand ID and win labels.
    /// </summary>
    void AppendPrevResult()
    {
        hid.text = "";
        winLabel.text = "";

    }

    /// <summary>
    /// Same strip update as AppendPrevPastResult, limited to once per result by clr.
    /// </summary>
    void AppendPrevResultHere()
    {
        if (clr)
        {
            return;
        }
        if (pr.Count > 14)
        {
            pr.RemoveFirst();
        }
        pr.AddLast(results.previewsResult);
        previousResultsLabel.text = "";
        int i = 0;
        foreach (string item in pr)
        {
            if (i < 15)
            {
                previousResultsLabel.text += item;
            }
            i++;
        }
        clr = true;
    }


    #region BUTTON_TO_OPEN_MENU_BUTTONS_GFC
    Tween historyBtnTween;
    Tween rulesBtnTween;
    Tween closeBtnTween;
    [SerializeField]
    private Button historybtn;
    [SerializeField]
    private Button rulesbtn;

    [SerializeField]
    private Button closebtn;
    /// <summary>
    /// Blocker shown for 0.55 s while the menu buttons slide.
    /// </summary>
    [SerializeField]
    protected GameObject raycastMenu;
    

    /// <summary>
    /// Toggles the menu: when closed, the three buttons drop to -90, -137 and -183 with a bounce;
    /// when open, they return to -30. Both paths block clicks briefly.
    /// </summary>
    void OpenButtonTabsInMenu()
    {
        if (isMenuClosed)
        {
            historyBtnTween = historybtn.transform.DOLocalMoveY(-90f, .55f).SetEase(Ease.OutBounce);
            rulesBtnTween = rulesbtn.transform.DOLocalMoveY(-137f, .75f).SetEase(Ease.OutBounce);
            closeBtnTween = closebtn.transform.DOLocalMoveY(-183f, 1f).SetEase(Ease.OutBounce);
            isMenuClosed = false;
            Clickedcoroutine();
        }
        else
        {
            historybtn.transform.DOLocalMoveY(-30f, .3f).SetEase(Ease.InBack);
            rulesbtn.transform.DOLocalMoveY(-30f, .45f).SetEase(Ease.InBack);
            closebtn.transform.DOLocalMoveY(-30f, .55f).SetEase(Ease.InBack);
            isMenuClosed = true;
            Clickedcoroutine();
        }
    }

    public void OpenMenu()
    {
        OpenButtonTabsInMenu();
    }

    public void Clickedcoroutine()
    {
        StartCoroutine("ButtonClickable");
    }

    IEnumerator ButtonClickable()
    {
        float time = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(time);
        raycastMenu.SetActive(false);
    }

    #endregion

    /// <summary>
    /// Begins a spin: resets the ball, starts the wheel, ball and looping spin sound, hides the bet
    /// controls and records the stake for replay.
    /// </summary>
    public override void StartWheelRotation()
    {
        sendSpin = false;
        GetComponent<ERCloseCamMiniTimer>().m_bGetBallPos = false;
        ERBaseRotationMiniTimer.m_bkeepRotating = false;

        GetComponent<AudioSource>().clip = SpinSounds;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = true;

        ballPosition.position = baseBallPosition;
        ballPosition.rotation = Quaternion.identity;

        bIsWheelRotating = true;
        isWheelRotating = true;
        ballManager.OnBallAddVelocity();
        baseWheel.StartRotating();

        // prevBetTotal keeps this spin's total for replay checks, and bIsnewBet false marks the
        // bets on the table as belonging to the spun round.
        prevBetTotal = totalBet;
        clearButton.SetActive(false);
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.transform.localScale = Vector3.one;
        doubleButton.SetActive(false);
        rebetButton.SetActive(false);
        bIsnewBet = false;

    }



    #region ADD_CHIPS
    /// <summary>
    /// Selects the 2 chip as betAmt. lastBetChip is the 1-based slot in betChips of the selected
    /// chip, with 0 meaning none: the old slot is re-enabled and shrunk back, the new one enlarged
    /// and disabled so it cannot be chosen twice. GameObject.Find by the button's name needs that
    /// name to be unique among active objects.
    /// </summary>
    public void AddChip2()
    {
        betAmt = 2;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 1;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for 5 in slot 2.
    /// </summary>
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 2;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 2;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for 10 in slot 3.
    /// </summary>
    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 3;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 3;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for 50 in slot 4.
    /// </summary>
    public void AddChip50()
    {
        betAmt = 50;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 4;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for 100 in slot 5.
    /// </summary>
    public void AddChip100()
    {
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 5;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for 500 in slot 6.
    /// </summary>
    public void AddChip500()
    {
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 6;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 6;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for 1000 in slot 7.
    /// </summary>
    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 7;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Same as AddChip2 for 3000 in slot 8.
    /// </summary>
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f, 0.8f, 0.94f);

            lastBetChip = 8;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f, 1f, 1.12f);
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    #endregion

    /// <summary>
    /// Removes every bet entry and chip, returns this round's stake, and resets the per-round bet
    /// flags so the next send starts from an initial bet.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        int count = allBets.Size();
        int i = allBets.Size() - 1;
        // Removes from the end each time until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(i);
            i = allBets.Size() - 1;
        }

        foreach (betInfo _betInfoObj in allBetsInfo)
        {                       
                foreach (Transform chip in _betInfoObj.chipsPlaced)
                {
                    Destroy(chip.gameObject);
                }            
        }
        allBetsInfo.Clear();

        // Only bets charged in this round are refunded; when bIsnewBet is false, the stake on the
        // table belongs to the spun round and no money moves.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
        }
        // The cleared total is kept in prevBetTotal before totalBet is zeroed.
        prevBetTotal = this.totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        winLabel.text = "";
        hid.text = "";
        results.ClearBet();
        bIsRebetNSpinOn = false;
        clearButton.SetActive(false);
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.transform.localScale = Vector3.one;
        doubleButton.SetActive(false);
        bIsnewBet = true;
        bIsInitbet = true;
        bIsRebet = false;
        rebetButton.SetActive(false);

        isdisable = false;
        initmaxbets();
    }



    /// <summary>
    /// Called when the wheel stops. With a result it shows the win, adds a history row for a real
    /// hand ID, reloads the balance and updates the strip; without one it warns and leaves the
    /// table 3 s later. In both cases the chips are hidden, and the close camera is turned off
    /// after 1 s.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        numWheelStopMoving++;
        int count = 0;
        if (count <= numWheelStopMoving)
        {
            if (bIsSpAmRoulette)
            {
                GetComponent<ERCloseCamMiniTimer>().SetCamPosition();
            }
            numWheelStopMoving = 0;
            if (mrflag)
            {
                Debug.Log("... 1 2 winAmt Hello " + winAmt); 
                // Win amounts are rounded to two places for display and history: 12.3456 shows as
                // 12.35.
                double amt = double.Parse(winAmt);

                winAmt = (System.Math.Round(amt, 2)).ToString();
               
                m_sWon = winAmt;

                Debug.Log("... 1 2 Hello " + m_sHandID);
                // Hand ID ----- still shows the win line but skips the history row.
                if (!m_sHandID.Equals("0"))
                {
                    if (amt > 0)
                    {
                        winLabel.text = "<color=#11F02EFF> You Won  : " + winAmt + "</color>";
                    }
                    else
                    {
                        winLabel.text = " You Won  : " + winAmt;
                    }
                   
                    hid.text = m_sHandID;

                   
                    if (!m_sHandID.Equals("-----"))
                    {
                        Debug.Log("... Hello " + m_sHandID);
                        HistoryContent();
                    }
                }
                else
                {
                    winLabel.text = "";
                    hid.text = "-----";
                }

                // A pending top-up in tempDBalance takes the place of arrivedBalance and is
                // consumed; 250.5 sets dBalance 250 and fractdBalance 0.5.
                if (!isRefreshChips)
                {
                    double_dBalance = arrivedBalance;
                    dBalance = (int)double_dBalance;
                    fractdBalance = double_dBalance - dBalance;

                }
                else
                {
                    double_dBalance = tempDBalance;
                    dBalance = (int)double_dBalance;
                    fractdBalance = double_dBalance - dBalance;

                    tempDBalance = 0;
                    isRefreshChips = false;
                }
                balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
                AppendPrevResultHere();

            }
            else
            {
                clr = false;
                AppendPrevResultHere();
                showAlertBox("Network Is Unstable To Fetch Results", 10);
            }

            // Chips are hidden rather than destroyed, so Rebet can show the same stacks again.
            if (allBetsInfo != null)
            {
                foreach (betInfo _betInfoObj in allBetsInfo)
                {
                  
                    foreach (Transform chip in _betInfoObj.chipsPlaced)
                    {
                        chip.gameObject.SetActive(false);
                    }
                   
                }
            }
            hideToolTip();

            isdisable = true;

            bIsWheelRotating = false;
            isWheelRotating = false;

            mrflag =false;
            // refreshatend lets RefreshGameChips send later top-ups to the refresh button.
            refreshatend = true;
            winAmt = "";
        }

        StartCoroutine("stopCloseCam");
    }

    /// <summary>
    /// Turns the close camera off one second after the stop.
    /// </summary>
    IEnumerator stopCloseCam()
    {
        yield return new WaitForSeconds(1.0f);
        GetComponent<ERCloseCamMiniTimer>().camPosition.GetComponent<Camera>().enabled = false;
        stopCloseCamCR();
    }
    void stopCloseCamCR()
    {
        StopCoroutine("stopCloseCam");
    }

    /// <summary>
    /// Alert wrapper; the type defaults to 1, which hides after 2 s.
    /// </summary>
    public void ShowTweenLabel(string label,int type = 1)
    {

     showAlertBox(label,type);

  }
    /// <summary>
    /// Like ShowTweenLabel with type 1, but the hide coroutine is not stored, so
    /// HideAlertBoxDirectly cannot cancel it.
    /// </summary>
    public void ShowTweenLabel1(string label)
    {

        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;

        StartCoroutine(HideAlert());

    }
    /// <summary>
    /// Removes the first entry on the given type and position, with its chips and per-pocket stake.
    /// Normally the stake is refunded. In replay mode nothing is refunded, and if the table still
    /// holds last round's bets the remaining total is charged so they become this round's: last
    /// round 100 and 50 with balance 500, removing the 50 leaves total 100 and balance 400.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
        SFSObject sfsObj = new SFSObject();
        int qp=0;
        bool itemRemoved = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            sfsObj = (SFSObject)allBets.GetSFSObject(i);
            if (sfsObj.GetInt(betType) == _betType && sfsObj.GetUtfString(betPosition) == _betPos)
            {
                if (!bIsRebetNSpinOn)
                {
                    double tempAmt = sfsObj.GetDouble(betAmount);
                    int[] nos = getnos(_betType, int.Parse(_betPos));
                    clearBetamountsArray(nos, tempAmt);

                    totalBet -= tempAmt;
                    totalBetLabel.text = totalBet.ToString();

                    dBalance += tempAmt;
                    balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));

                   
                }
                else
                {
                    double tempAmt = sfsObj.GetDouble(betAmount);
                    int[] nos = getnos(_betType, int.Parse(_betPos));
                    clearBetamountsArray(nos, tempAmt);

                    totalBet -= tempAmt;
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    totalBetLabel.text = totalBet.ToString();
                    prevBetTotal = totalBet;
                   
                }
                balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
                
                foreach(Transform chip in allBetsInfo[i].chipsPlaced)
                {
                    Destroy(chip.gameObject);
                }

                qp = i;
                itemRemoved = true;
                break;
            }
        }
        if(itemRemoved)
        {
            // Both lists lose the same index, so they stay aligned; removing any bet lifts the
            // table-limit flag.
            allBets.RemoveElementAt(qp);
            allBetsInfo.RemoveAt(qp);
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            // With no bets left, clear and double are hidden.
            if (allBets.Size() <= 0 || allBets == null)
            {
                clearButton.SetActive(false);
                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StopTweening();
                doubleButton.transform.localScale = Vector3.one;
                doubleButton.SetActive(false);
            }
        }
        catch (System.Exception e)
        {

        }
    }

    /// <summary>
    /// Player clear: refused while spinning or while a top-up waits; it clears only while betting
    /// is open, and folds the menu unless it returned early.
    /// </summary>
    public void ClearAllBet()
    {
        
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait", 1);
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount", 1);
            return;
        }
        if (!bIsWheelRotating && BetAcceptFlag)
        {
            initmaxbets();
            AppendPrevResult();
            ClearAllBetOnTable();
        }
        else if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please",1);
        }

        isMenuClosed = false;

       OpenButtonTabsInMenu();
    }

    /// <summary>
    /// Clears the table from a coroutine after a zero-length wait.
    /// </summary>
    void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");

    }

    void RestorePreviousResults()
    {
        previousResultsLabel.text = "";
    }


    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0.0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Replays last round's bets: charges totalBet, which still holds that total, shows the hidden
    /// chips again and sets bIsRebet so the next send submits them. Refused once betting closes or
    /// while a top-up waits; an unaffordable replay clears the table instead.
    /// </summary>
    public void Rebet()
    {
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please", 1);
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount", 3);
            return;
        }
        if (bIsWheelRotating)
        {
            return;
        }
        else
        {

            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
                bIsnewBet = true;
                bIsInitbet = false;
                AppendPrevResult();

                results.ClearBet();
                bIsRebetNSpinOn = false;
                rebetButton.SetActive(false);
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StartTweening();
                foreach (betInfo _betInfoObj in allBetsInfo)
                {
                    foreach (Transform chip in _betInfoObj.chipsPlaced)
                    {
                        chip.gameObject.SetActive(true);
                    }
                }

                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                totalBetLabel.text = prevBetTotal.ToString();
                bIsRebet = true;
                winLabel.text = "";
            }


            else
            {
                ShowTweenLabel("Insufficient Balance",3);
                rebetButton.SetActive(false);
                ClearAllBet();

            }
        }

    }


    /// <summary>
    /// True when doubling any entry would exceed its limit: 120 with limit 200 gives 240 &gt; 200.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool bReachedmaxbet = false;
        SFSObject sfsObj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (bReachedmaxbet)
                break;
            sfsObj = (SFSObject)allBets.GetSFSObject(i);
            double _initBetAmt = sfsObj.GetDouble(betAmount);
            double _maxBetAmt = 0 + sfsObj.GetInt(maxbetlimit);
            if (_initBetAmt + _initBetAmt > _maxBetAmt)
            {
                bReachedmaxbet = true;
            }
        }
        return bReachedmaxbet;
    }
    /// <summary>
    /// True while every pocket's doubled stake stays within STRAIGHTMAX; 6000 on one pocket makes
    /// it false.
    /// </summary>
    private bool isStriaghtPlayReached()
    {
        bool isStriaghtplay = true;
        for(int i=0;i<doublearrbets.Length&&isStriaghtplay;i++)
        {
            if(doublearrbets[i]+ doublearrbets[i]>STRAIGHTMAX)
            {
                isStriaghtplay = false;
            }
        }
        return isStriaghtplay;
    }
    /// <summary>
    /// Doubles every bet on the table after checks on spin, betting window, pending top-up,
    /// per-pocket cap, per-spot limits and balance.
    /// </summary>
    public void DoubleBet()
    {
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait",1);
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please", 1);
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount", 1);
            return;
        }
        if(!isStriaghtPlayReached())
        {
            ShowTweenLabel("Max Straight Bet Reached ",1);
            return;

        }
        if (isAnyBetReachedMaxBet())
        {
            ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double",1);
            return;
        }

        // If the stake on the table is last round's, doubling needs it twice, once to place it
        // again and once to double. Example: last round 100 with balance 150 needs 200 and is
        // refused; with bIsnewBet true, 100 more is enough.
        if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!",1);
            return;
        }

        if ((!bIsWheelRotating && (dBalance - totalBet) >= 0) && BetAcceptFlag)
        {
            // Charges the re-placement of last round's stake, making the bets this round's.
            if ((dBalance - totalBet) >= 0 && !bIsnewBet)
            {
                dBalance -= totalBet;

            }
            bIsnewBet = true;
            results.ClearBet();
            AppendPrevResult();

            bIsRebetNSpinOn = false;



            SFSObject sfsObj = new SFSObject();
            // Each entry is doubled in place; one that doubling takes exactly to its limit ends at
            // the limit, so 100 with limit 200 becomes 200. The balance is checked after every
            // entry, and the loop stops if it goes negative or the table limit is reached.
            for (int i = 0; i < allBets.Size(); i++)
            {
                double _initBetAmt = ((SFSObject)allBets.GetSFSObject(i)).GetDouble(betAmount);
                if (totalBet >= this.maxTotalBetLimit)
                {
                    return;
                }
                if (_initBetAmt == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!",1);
                    continue;
                }
                double maxRemainBet = _initBetAmt;
                if (_initBetAmt + _initBetAmt >= allBetsInfo[i].maxBet)
                {
                    maxRemainBet = allBetsInfo[i].maxBet - _initBetAmt;
                    totalBet += maxRemainBet;
                    _initBetAmt = allBetsInfo[i].maxBet;

                    dBalance -= maxRemainBet;
                    if (dBalance < 0)
                    {
                        return;
                    }
                    balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
                }
                else
                {
                    totalBet += _initBetAmt;
                    dBalance -= _initBetAmt;
                    if (dBalance < 0)
                    {
                        return;
                    }
                    balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));
                    _initBetAmt += _initBetAmt;
                }

                if (totalBet > this.maxTotalBetLimit)
                {

                    _initBetAmt = this.maxTotalBetLimit - (totalBet - _initBetAmt);

                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                }

                totalBetLabel.text = totalBet.ToString();
                List<Transform> _betObject = allBetsInfo[i].chipsPlaced;
                // The new stack starts where the old one's first chip was.
                chipPos = _betObject[0].position;
                removePlacedChips(allBetsInfo, i);

                try
                {
                    List<double> lst = FindChips(_initBetAmt);
                    List<Transform> _chipObj = new List<Transform>();
                    foreach (double v in lst)
                    {
                        _chipObj.Add(InstantiateChip(v, pfChipPlaced));
                    }
                    allBetsInfo[i] = new betInfo(_chipObj, null, allBetsInfo[i].maxBet);
                }
                catch (System.Exception e)
                {
                    Debug.Log("exception in double bet");
                }

                allBets.GetSFSObject(i).PutDouble(betAmount, _initBetAmt);
            }



            GetComponent<AudioSource>().clip = clipSound;
            GetComponent<AudioSource>().Play();

            // Per-pocket stakes are doubled to match.
            doubleStriaghtBets();

            doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
            doubleButton.GetComponent<tweenButton>().StopTweening();

          
        }
        else
        {
             if (!BetAcceptFlag)
            {
                ShowTweenLabel("No More Play Please", 1);
                return;
                    
        }
        }



    }
    private void doubleStriaghtBets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            this.doublearrbets[i] *= 2;
        }
    }
    /// <summary>
    /// Refresh button handler: applies the pending top-up.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }
    void strtBlinkRefresh()
    {
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
       
    }
    /// <summary>
    /// Replaces the balance with the pending wallet total, less this round's stake when it is not
    /// yet in that wallet, and re-splits it into whole and fractional parts.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
        // Example: refreshAmt 500.75 with 100 staked this round gives 400.75, so dBalance 400 and
        // fractdBalance 0.75.
        double_dBalance = refreshAmt - (bIsnewBet ? totalBet : 0);
        refreshAmt = 0;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = String.Format("{0:00.00}", (dBalance + fractdBalance));

        isRefreshTaken = false;
    }
    /// <summary>
    /// Flips between two atlas sprites every 0.4 s until stopped; once tot is 35 to 39 the top-up
    /// is applied on its own before betting closes.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0.0f;
        timer += Time.deltaTime;

        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(0.4f);

            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(0.4f);
            if (tot >= redZone && tot < totalTimer)
            {
                stopBlinkRefresh();
            }
        }



    }
    private bool isdisable = false;
    /// <summary>
    /// Leaves the table. With the socket open it asks the server to close the game and sets
    /// isButtonClickExit, so the CLOSE_GAME reply loads the main menu; otherwise it shows an alert
    /// that reloads the login screen.
    /// </summary>
    public void LevelSelect()
    {
        if (SocketHandler.Inst.socketopen)
        {
            isleavetableClick = true;
            isButtonClickExit = true;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("ROULETTE_ZERO_3D_ONE_CLOSE_GAME"));
            return;
        }

        showAlertBox("Server Disconnected, please close the game !", 2);

    }

    public void quitApplicationHere()
        
    {
        showAlertBox("Please Wait Network is not Responding",2);
    }

    void sendLeaveTableCommand()
    {
    }

    /// <summary>
    /// Loads MainMenu only after the player asked to leave; otherwise the call does nothing.
    /// </summary>
    void loadLobby()
    {
        if (isButtonClickExit)
        {
            Debug.Log("isButtonClickExit : " + isButtonClickExit);
            GS.Inst.LastScene_name = "";
            SceneManager.LoadScene("MainMenu");
            Destroy(this);
        }
    }

    /// <summary>
    /// Takes an even share off each covered pocket, skipping a pocket whose rounded stake is below
    /// the rounded share. Example: removing 10 from a pair takes 5 from each number.
    /// </summary>
    private void clearBetamountsArray(int[] clearson, double betamt)
    {
        double newAmt = betamt / clearson.Length;

        for (int i = 0; i < clearson.Length; i++)
        {
            if(Math.Round(doublearrbets[clearson[i]]) >= Math.Round(newAmt))
            this.doublearrbets[clearson[i]] = this.doublearrbets[clearson[i]] - newAmt;
        }

    }

    private void updatePayoutsDetails()
    {
    }

    /// <summary>
    /// Lists the pocket numbers a bet covers, for the per-pocket stakes. Type 0 holds the outside
    /// groups by position, types 1 to 8 the rest; combinations without a case return null.
    /// </summary>
    public int[] getnos(int bettype, int betpos)
    {

        switch (bettype)
        {
            case 0:
                // Position 1 yields 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34,
                // 36, and position 2 the other eighteen numbers of 1 to 36.
                switch (betpos)
                {
                    case 1:
                        int[] oddtoeighteen = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            if (i < 5 || (i > 8 && i < 14))
                            {
                                oddtoeighteen[i] = 2 * i + 1;
                            }
                            else
                            {
                                oddtoeighteen[i] = 2 * (i + 1);
                            }
                        }
                        return oddtoeighteen;

                    case 2:
                        int[] eventoeighteen = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            if (i < 5 || (i > 8 && i < 14))
                            {
                                eventoeighteen[i] = (2 * (i + 1));
                            }
                            else
                            {
                                eventoeighteen[i] = 2 * i + 1;
                            }
                        }

                        return eventoeighteen;
                    // Positions 3 to 6 give the even numbers, the odd numbers, 1 to 18 and 19 to
                    // 36.
                    case 3:
                        int[] eventosix = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            eventosix[i] = (2 * (i + 1));
                        }

                        return eventosix;
                    case 4:
                        int[] oddtosix = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            oddtosix[i] = 2 * i + 1;
                        }

                        return oddtosix;
                    case 5:
                        int[] onetosix = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            onetosix[i] = i + 1;
                        }
                        return onetosix;
                    case 6:

                        int[] seventofifteen = new int[18];
                        for (int i = 0; i < 18; i++)
                        {
                            seventofifteen[i] = i + 19;
                        }

                        return seventofifteen;
                }
                break;

            //bet pos 1 to 36
            case 1:
                return new int[] { betpos };

            // Positions run in blocks of 11: 1 to 11 pair n with n + 3 starting at 1 (1 gives 1
            // and 4), 12 to 22 start at 2 (12 gives 2 and 5), 23 to 33 start at 3 (23 gives 3 and
            // 6). From 34, neighbours within a row are paired: 34 gives 1 and 2, 46 gives 2 and 3.
            case 2:
                int[] s = new int[2];
                switch ((betpos - 1) / 11)
                {
                case 0:
                    s[0] = (3 * betpos) - 2;
                    s[1] = (3 * betpos) + 1;
                    return s;
                case 1:
                    s[0] = (3 * (betpos - 11)) - 1;
                    s[1] = (3 * (betpos - 11)) + 2;
                    return s;
                case 2:
                    s[0] = (3 * (betpos - 22));
                    s[1] = (3 * (betpos - 22)) + 3;
                    return s;
                case 3:
                case 4:
                case 5:
                    s[0] = (3 * ((betpos - 34) % 12)) + 1 + ((betpos - 34) / 12);
                    s[1] = (3 * ((betpos - 34) % 12)) + 2 + ((betpos - 34) / 12);
                    return s;
                default:
                    return s;
            }
                break;

            //bet pos 1 to 12
            case 3:
                // Position p covers 3p-2 to 3p: 1 gives 1, 2, 3.
                return new int[] { (3 * betpos) - 2, (3 * betpos) - 1, (3 * betpos) };

            //bet pos 1 to 22
            case 4:
                // Below 12, p covers 3p-2, 3p-1, 3p+1 and 3p+2 (1 gives 1, 2, 4, 5); from 12 the
                // base is (p+1) mod 12, so 12 gives 2, 3, 5, 6 and 22 gives 32, 33, 35, 36.
                int[] d = new int[4];
                if (betpos < 12)
                {
                    d[0] = 3 * betpos - 2;
                    d[1] = 3 * betpos - 1;
                    d[2] = 3 * betpos + 1;
                    d[3] = 3 * betpos + 2;
                }
                else
                {
                    d[0] = 3 * ((betpos + 1) % 12) - 1;
                    d[1] = 3 * ((betpos + 1) % 12);
                    d[2] = 3 * ((betpos + 1) % 12) + 2;
                    d[3] = 3 * ((betpos + 1) % 12) + 3;

                }
                return d;

            //bet pos 1 to 9
            case 5:
                // Combinations of 0 and 37 with the lowest numbers; positions 4 and 7 have no case
                // and return null.
                switch (betpos)
                {
                    case 1: return new int[] { 0, 37 };
                    case 2: return new int[] { 0, 1 };
                    case 3: return new int[] { 0, 2 };
                    case 5: return new int[] { 3, 0 };
                    case 6: return new int[] { 0, 1, 2 };
                    case 8: return new int[] { 2, 0, 3 };
                    case 9: return new int[] { 0, 1, 2, 3 };
                }
                break;

            case 6:
                // Six numbers from 3p-2: 1 gives 1 to 6.
                return new int[] { (3 * betpos) - 2, (3 * betpos) - 1, (3 * betpos), (3 * betpos) + 1, (3 * betpos) + 2, (3 * betpos) + 3 };

            //bet pos 1 to 3
            case 7:
                // Positions 1 to 3 give 1 to 12, 13 to 24 and 25 to 36.
                switch (betpos)
                {
                    case 1:
                        int[] firstDozen = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            firstDozen[i] = i + 1;
                        }
                        return firstDozen;
                    case 2:
                        int[] secondDozen = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            secondDozen[i] = 12 + (i + 1);
                        }
                        return secondDozen;
                    case 3:
                        int[] thirdDozen = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            thirdDozen[i] = 24 + (i + 1);
                        }
                        return thirdDozen;


                }
                break;

            case 8:
                // Position 1 gives 1, 4, ..., 34; 2 gives 2, 5, ..., 35; 3 gives 3, 6, ..., 36.
                switch (betpos)
                {
                    case 1:
                        int[] firstrow = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            firstrow[i] = 3 * i + 1;
                        }
                        return firstrow;
                    case 2:
                        int[] secondrow = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            secondrow[i] = 3 * i + 2;
                        }
                        return secondrow;
                    case 3:
                        int[] thirdrow = new int[12];
                        for (int i = 0; i < 12; i++)
                        {
                            thirdrow[i] = 3 * i + 3;
                        }
                        return thirdrow;


                }
                break;
        }



        return null;
    }

    /// <summary>
    /// Accessors the base class and other scripts read.
    /// </summary>
    public override double BetAmt()
    {
        return betAmt;
    }

    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }

    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }

    public string num = "0";
    string winAmt = "0";


    double minBetAmount = 2;


    new static int HashId = -1;


    /// <summary>
    /// Results strip, at most 15 entries, oldest first.
    /// </summary>
    LinkedList<string> pr = new LinkedList<string>();
    LinkedList<string> handslist = new LinkedList<string>();
    /// <summary>
    /// Cursor for InstantiateChip: callers set it to the bet position, and each chip moves it up.
    /// </summary>
    Vector3 chipPos = Vector3.zero;

    /// <summary>
    /// Starts true, so the first OpenMenu call opens the menu.
    /// </summary>
    bool isMenuClosed = true;
    bool isEntered = true;
    List<string> firstNumbers = new List<string>();



    BingoAtlas bingoAtlas;

    public Text payoutforstraight;
    public Text payoutforsplit;
    public Text payoutforstreet;
    public Text payoutforcorner;
    public Text payoutfordozen;
    public Text payoutforevenodd;
    public Text payoutforsix;

    public GameObject androidIcon;
    public Text appMessage;
    /// <summary>
    /// Set at each wheel stop and cleared when a WIN, LOSE or queued zero result arrives;
    /// RefreshGameChips uses it after the betting window.
    /// </summary>
    bool refreshatend;

    public GameObject m_gUICam;
    Observer observer1;
    bool isleavetable = false;
    private bool isleavetableClick;
    private bool isrefreshcame = false;
    private bool isinvalidres = false;
    private bool isNetworkAlertShown;


    /// <summary>
    /// Hand ID and win amount stored by OnGameMoveResponse and passed to resultAction by Update.
    /// </summary>
    private string handid;

    private string winamount;
    bool resultArrivedFlag = false;

    bool wheelResultArrived = false;
    /// <summary>
    /// Set by LevelSelect; loadLobby acts only when it is set.
    /// </summary>
    private bool isButtonClickExit;
}
