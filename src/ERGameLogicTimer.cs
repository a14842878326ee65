/*
 * Runs the client side of a timed roulette round in a Unity scene. A seconds counter, tot, decides
 * when bets may be placed, when they are submitted and when the round resets. Chip clicks pass
 * through AddSFSBetObject and CheckForOverrideBet. These keep the server bet records in allBets
 * and the chip images in allBetsInfo at matching indexes, while doublearrbets tracks how much each
 * wheel number carries. FixedUpdate walks the betting phases and queues the submission;
 * OnGameMoveResponse turns socket messages into fields and flags; Update consumes those flags to
 * spin the wheel; CheckIfWheelHasStop settles balance, history and past results. Replay, double,
 * clear and wallet refresh all adjust the same balance, split into dBalance and fractdBalance.
 */
using Casino;
using DG.Tweening;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ERGameLogicTimer : ERGameManagerTimer
{
    public string num = "0";
    private string winAmt = "0";
    /// <summary>
    /// Start of the submission window in seconds of tot. While tot lies from here up to totalTimer,
    /// FixedUpdate queues the round's bet submission once, guarded by sentStatusFlag.
    /// </summary>
    private int deltatime = 52;
    /// <summary>
    /// Length of the betting countdown. TimerLabel shows totalTimer minus tot, and the pink circle
    /// drains over this span.
    /// </summary>
    private int totalTimer = 60;
    /// <summary>
    /// Second of tot after which RefreshGameChips ignores wallet updates until totalTimer. From
    /// this second, blinkButton accepts a pending refresh by itself.
    /// </summary>
    private int redZone = 50;
    /// <summary>
    /// True while the chips on the table are fresh for this round rather than left over.
    /// FixedUpdate's send step clears it after a nonempty submission, and ClearAllBetOnTable sets
    /// it again.
    /// </summary>
    private bool bIsInitbet = true;
    /// <summary>
    /// StartWheelRotation sets this false, marking the chips as left from the spun round, with
    /// their stake not yet taken from dBalance again. Adding, removing, doubling or replaying sets
    /// it back to true once that stake is deducted.
    /// </summary>
    private bool bIsnewBet = true;
    /// <summary>
    /// True when the last submission carried no bets. The START_SPIN handler then supplies a zero
    /// win amount and hand id itself.
    /// </summary>
    private bool emptyflag = true;
    private double minBetAmount = 2;
    private string loadLevelLabel = "ERouletteTimer";
    /// <summary>
    /// Per-number stake, indexed 0 to 36 plus 37, which HistoryContent prints as "00". Each bet's
    /// amount is split evenly over the numbers it covers, so a 120 dozen bet adds 10 to each of its
    /// 12 numbers.
    /// </summary>
    private double[] doublearrbets = new double[38];
    /// <summary>
    /// Cap on what any single number may carry in doublearrbets. It is checked when a chip is added
    /// and before doubling.
    /// </summary>
    double STRAIGHTMAX = 10000;
    double OUTSTRAIGHTMAX = 50000;

    /// <summary>
    /// FixedUpdate does its work only while this is true; setWlgLucky36TimerValue lowers it for the
    /// length of its own body.
    /// </summary>
    bool waitFlag = true;
    /// <summary>
    /// Value of tot that ends a round. setWlgLucky36TimerValue sends tot back to 0 here, so the
    /// seconds from totalTimer up to this value are the spin and result phase.
    /// </summary>
    private int wlglucky36timervalue = 69;

    #region "LOCAL_GAME_VARIABLES"

    private bool ispastResult = true;

    /// <summary>
    /// Most recent winning numbers shown in previousResultsLabel, kept to at most 15 entries with
    /// the oldest dropped first.
    /// </summary>
    private LinkedList<string> pr = new LinkedList<string>();

    private LinkedList<string> handslist = new LinkedList<string>();

    /// <summary>
    /// Set in Awake so other scripts can reach the running instance before Start has run.
    /// </summary>
    public static ERGameLogicTimer Instance;

    #endregion "LOCAL_GAME_VARIABLES"

    private Vector3 chipPos = Vector3.zero;

    private bool isMenuClosed = true;

    /// <summary>
    /// Winning numbers parsed from the latest GAME_INFO message, emptied and refilled on each one.
    /// </summary>
    private List<string> firstNumbers = new List<string>();

    private static int HashId = -1;

    public override double BetAmt()
    {
        return (double)this.betAmt;
    }

    /**
     Gets the b is table max bet limit.
     @return the b is table max bet limit
     */

    public override bool BIsTableMaxBetLimit()
    {
        return (bool)this.bIsTableMaxBetLimit;
    }

    public override bool BIsWheelRotating()
    {
        return this.bIsWheelRotating;
    }

    public bool BetAcceptFlag
    {
        get
        {
            return betAcceptFlag;
        }
    }

    public double getDBalance()
    {
        return dBalance;
    }

    public Transform wheelPanel;

    public ERBaseRotationTimer innerWheel;

    public ERBaseRotationTimer baseWheel;

    private ERShowResultsTimer results;

    public GameObject clearButton;
    public GameObject rebetButton;
    public GameObject doubleButton;

    public Text paidAmt;

    public Text winLabel,
previousResultsLabel,
balanceLabel,
playerIDLabel,
ReloginLabel;

    /// <summary>
    /// Full balance including decimals. dBalance holds its whole part and is the value stakes are
    /// taken from, while fractdBalance keeps the fraction, so labels show dBalance plus
    /// fractdBalance. For 123.45, dBalance is 123 and fractdBalance 0.45; a 5 chip leaves 118, and
    /// the label reads 118.45.
    /// </summary>
    double double_dBalance;
    double dBalance;
    double fractdBalance;

    /// <summary>
    /// Wallet total from the latest GAME_INFO message. CheckIfWheelHasStop adopts it as the balance
    /// unless a refresh stored tempDBalance first.
    /// </summary>
    internal double arrivedBalance;

    public Transform ballPosition;

    private bool individualMaxFlag = false;
    private bool totalMaxFlag = false;
    /// <summary>
    /// for sound manager
    /// </summary>
    public AudioClip clipSound, SpinSounds;

    protected Vector3 baseBallPosition;
    private ERBallSpeedManagerTimer ballManager;

    /// <summary>
    /// Counts wheel stop calls in CheckIfWheelHasStop, and is zeroed there each time its threshold
    /// is met.
    /// </summary>
    protected int numWheelStopMoving = 0;
    private int nInnerWheel;

    private bool bIsRebet = false;
    public bool bIsSpAmRoulette;

    private GameObject pinkCircle;

    Timer t;

    /// <summary>
    /// Seconds elapsed in the round. timerStart adds one each real second, and GAME_INFO and
    /// TIMER_INFO overwrite it as 60 minus the server's remaining time.
    /// </summary>
    [SerializeField]
    int tot;
    /// <summary>
    /// sendFlag is raised by FixedUpdate when the submission window opens, and lowered by
    /// SendBetDetails or SendEmptyBetDetails.
    /// </summary>
    bool sendSpin = false, sendFlag = false;
    bool sentStatusFlag = false;
    public Text TimerLabel;

    bool finalRotationFlag = false;
    /// <summary>
    /// Set when tot reaches wlglucky36timervalue. The next FixedUpdate only clears it and skips the
    /// submission window check for that tick.
    /// </summary>
    bool totInitFlag = false;

    /// <summary>
    /// Whether chips, clear, double and replay are accepted now; FixedUpdate sets it from the
    /// countdown phase.
    /// </summary>
    private bool betAcceptFlag = false;
    /// <summary>
    /// True while the previous round's chips are offered for replay. While it holds,
    /// AddSFSBetObject refuses new chips and RemoveBet takes the recommit path.
    /// </summary>
    private bool bIsRebetNSpinOn = false;

    /// <summary>
    /// Only one of the history and rules windows is open at a time; this tracks whether either one
    /// is.
    /// </summary>
    bool isWindowopend = false;

    /// <summary>
    /// Wallet total received near the round end, applied by CheckIfWheelHasStop when isRefreshChips
    /// is set.
    /// </summary>
    double tempDBalance;

    /// <summary>
    /// True while a wallet update waits to be applied. Until then, history, rules, clear, replay
    /// and double refuse to act.
    /// </summary>
    public bool isRefreshChips = false;
    public GameObject RefreshButton;
    /// <summary>
    /// Latest pending wallet total. isRefreshTaken marks that one is already held, so later updates
    /// only overwrite it.
    /// </summary>
    double refreshAmt = 0;
    bool isRefreshTaken = false;
    public GameObject m_gRulesWindow, AlertBox;
    private GameObject AlertLabel;
    public Text alert;
    private GameObject[] m_gDisableClick;
    private GameObject[] m_gBetRegion;

    GameObject m_gHistory;
    public Text m_lBallPosLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel;
    public Text m_lHandIDLabel;

    /// <summary>
    /// Values staged for one history row. CheckIfWheelHasStop and resultAction fill them, and
    /// HistoryContent consumes and empties them.
    /// </summary>
    public string m_sBallPos = "";
    public string m_sWon = "";
    public string m_sHandID = "";

    /// <summary>
    /// flag marks that the history already has a row; count numbers the rows.
    /// </summary>
    int flag = 0;
    int count = 0;
    private bool clr = false;
    /// <summary>
    /// Bet type codes that getnos maps to the numbers a bet covers.
    /// </summary>
    const int OTHERBETS = 0;
    const int STRAIGHT = 1;
    const int SPLIT = 2;
    const int STREET = 3;
    const int CORNER = 4;
    const int FIVE = 5;
    const int LINE = 6;
    const int DOZEN = 7;
    const int COLUMN = 8;
    public GameObject m_gBalanceBet;
    public Transform ChipbetPos;
    /// <summary>
    /// Remembers that clear and double were visible when a window hid them, so closing the window
    /// shows them again.
    /// </summary>
    private bool isclearenable;
    /// <summary>
    /// Set when a spin result arrives and cleared when the wheel stop is handled.
    /// CheckIfWheelHasStop treats false as a missing result.
    /// </summary>
    private bool mrflag;
    /// <summary>
    /// True once the betting countdown has ended for this round; setWlgLucky36TimerValue clears it
    /// when tot restarts.
    /// </summary>
    private bool totflag;
    /// <summary>
    /// iscorrectionTime picks which branch of the timer messages applies. isTimeCalled and calsec
    /// stop FixedUpdate from asking for the time twice in the same second.
    /// </summary>
    private bool iscorrectionTime;
    private bool isTimeCalled;
    private int calsec;
    private Transform placement;
    public Transform pfChipPlaced;
    public GameObject androidIcon;
    public Text appMessage;
    public Button ButtonMenu;
    public Button ButtonHistory;
    public Button ButtonRules;
    public Button ButtonLeave;

    /// <summary>
    /// Appends one row to the five column labels of the history window. Every value is prefixed
    /// with a line break, and from the second row on each column gets one more, so rows are spaced
    /// by a blank line. Ball position 37 prints as "00", and the play column shows the current
    /// totalBet. The staged strings are emptied afterwards, so m_sBallPos must hold a number when
    /// this runs.
    /// </summary>
    public void HistoryContent()
    {
        count = count + 1;
        if (flag != 0)
        {
            m_lBallPosLabel.text = m_lBallPosLabel.text + "\n";
            m_lPlayLabel.text = m_lPlayLabel.text + "\n";
            m_lWonLabel.text = m_lWonLabel.text + "\n";
            m_lNoLabel.text = m_lNoLabel.text + "\n";
            m_lHandIDLabel.text = m_lHandIDLabel.text + "\n";
        }
        if (double.Parse(m_sBallPos) == 37)
        {
            m_lBallPosLabel.text = m_lBallPosLabel.text + "\n" + "00";
        }
        else
        {
            m_lBallPosLabel.text = m_lBallPosLabel.text + "\n" + m_sBallPos;
        }
        m_lPlayLabel.text = m_lPlayLabel.text + "\n" + totalBet.ToString();
        m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
        m_lNoLabel.text = m_lNoLabel.text + "\n" + count.ToString();
        m_lHandIDLabel.text = m_lHandIDLabel.text + "\n" + m_sHandID;
        flag = 1;
        m_sBallPos = "";
        m_sWon = "";
        m_sHandID = "";
    }

    public void ShowHistory()
    {
        // Windows stay closed while a wallet refresh waits to be accepted.
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount", 1);
            return;
        }
        // Closes rules first so only one window is open.
        if (isWindowopend)
        {
            HideRules();
        }
        isWindowopend = true;
        m_gHistory.SetActive(true);
        // Raises the UI camera's depth to 2 so the window draws over the table; the hide methods
        // set it back to 1.
        m_CUICamera.GetComponent<Camera>().depth = 2;
        // During the replay prompt only the replay button is hidden. Otherwise, visible clear and
        // double buttons are hidden, with the double button's blink, tween and scale reset, and
        // isclearenable remembers to restore them.
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else
        {
            if (clearButton.active)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);

                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StopTweening();
                doubleButton.transform.localScale = Vector3.one;
                isclearenable = true;
            }
        }
    }

    public void HideHistory()
    {
        // Restores whichever buttons ShowHistory or ShowRules hid, using the same replay or
        // isclearenable rule.
        m_gHistory.SetActive(false);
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


    public void ShowRules()
    {
        // Same guard and button hiding as ShowHistory, with the history window closed first.
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount", 1);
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
        }
        else
        {
            if (clearButton.active)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);

                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StopTweening();
                doubleButton.transform.localScale = Vector3.one;
                isclearenable = true;
            }
        }

    }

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

    #region "MonoBehaviour Methods "

    void Awake()
    {
        // Instance is assigned before anything else. A failure of the resolution change is
        // swallowed, so the assignment still stands.
        Instance = this;
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception e) { }
    }
    // Use this for initialization
    protected override void Start()
    {
        // Startup order matters. The NetworkManager is found before tot is seeded from its time
        // value and timerStart begins counting. The history window is found by name before it is
        // deactivated, since GameObject.Find does not return inactive objects. Bet lists start
        // empty, clear, double, replay and refresh start hidden, and the alert box is looked up
        // before hideAlertBox uses it.
        results = (ERShowResultsTimer)ERShowResultsTimer.FindObjectOfType(typeof(ERShowResultsTimer));
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        pinkCircle = GameObject.Find("pink_circle");
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        tot = networkManager.getTimeValue;
        StartCoroutine("timerStart");

        iscorrectionTime = true;
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");

        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);

        allBets = new SFSArray();

        allBetsInfo = new List<betInfo>();

        ballManager = ballPosition.parent.GetComponent<ERBallSpeedManagerTimer>();

        placement = GameObject.Find("BetRegion").transform;

        // Total stake allowed on the table in one round.
        maxTotalBetLimit = (double)1000000.0f;
        bIsSpAmRoulette = true;

        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.transform.localScale = Vector3.one;
        GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text = networkManager.userID;
        HashId = GetHashCode();
        // Balance labels are filled by a coroutine from NetworkManager's chip value.
        StartCoroutine(GetBalance());

        m_gRulesWindow.SetActive(false);
        Time.timeScale = 1f;
        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);

        try
        {
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");
        }
        catch (Exception e) { }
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

    [SerializeField]
    private Button historybtn;
    [SerializeField]
    private Button rulesbtn;
    [SerializeField]
    private Button closebtn;
    /// <summary>
    /// Object kept active while the menu tabs move, to block clicks on them.
    /// </summary>
    [SerializeField]
    protected GameObject raycastMenu;

    Tween historyBtnTween, rulesBtnTween, closeBtnTween;

    /// <summary>
    /// Set with bIsWheelRotating when a spin starts and cleared when it stops. Clear and double
    /// test this one, while FixedUpdate also clears bIsWheelRotating at the submission window.
    /// </summary>
    public bool isWheelRotating = false;

    public GameObject m_CUICamera;
    public Text hid;
    public Transform ChipObj;
    private bool isdisable = false;
    public GameObject otherScript;
    private BingoAtlas bingoAtlas;
    public Text payoutforstraight;
    public Text payoutforsplit;
    public Text payoutforstreet;
    public Text payoutforcorner;
    public Text payoutfordozen;
    public Text payoutforevenodd;
    public Text payoutforsix;
    private bool refreshatend;
    public GameObject m_gUICam;
    private Observer observer1;
    private bool isleavetable;
    private bool isleavetableClick;
    private bool isrefreshcame;
    private bool isinvalidres;
    private bool isNetworkAlertShown;
    private bool toolStatus;
    [SerializeField]
    private GameObject tooltip;
    public Canvas parentCanvas;
    public int alertType;
    private Coroutine alertBoxHiding;
    private float aspect;

    /// <summary>
    /// Values handed from OnGameMoveResponse to Update; resultArrivedFlag and wheelResultArrived
    /// mark fresh data.
    /// </summary>
    private string wheelResult;
    private string handid;
    private string winamount;
    private bool resultArrivedFlag;
    private bool wheelResultArrived;
    private bool isEntered;
    private bool isButtonClickExit;

    /// <summary>
    /// Asks the server for the remaining round time; the reply arrives as a TIMER_INFO message
    /// handled in OnGameMoveResponse.
    /// </summary>
    public void getTime()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("ROULETTE_ZERO_3D_TWO_TIMER_INFO"));
    }

    /// <summary>
    /// Places the wheel by screen aspect ratio: 16:9 (about 1.78) takes the first branch, 16:10
    /// (1.6) the second, 3:2 (1.5) the third and 4:3 (1.33) the last. Each branch then records the
    /// ball's new world position as its reset position, so StartWheelRotation puts the ball back in
    /// the right place.
    /// </summary>
    void SetWheelPosition()
    {
        float aspectratio = Camera.main.aspect;
        if (Camera.main.aspect >= 1.7f)
        {
            wheelPanel.localPosition = new Vector3(0.97f, -3.8f, 1.2f);
            SetBallPosition();
        }
        else if (Camera.main.aspect >= 1.6f)
        {
            wheelPanel.localPosition = new Vector3(0.9f, -3.8f, 1.2f);
            SetBallPosition();
        }
        else if (Camera.main.aspect >= 1.5f)
        {
            wheelPanel.localPosition = new Vector3(0.86f, -3.8f, 1.2f);
            SetBallPosition();
        }
        else
        {
            wheelPanel.localPosition = new Vector3(0.8f, -3.8f, 1.2f);
            SetBallPosition();
        }
    }

    void SetBallPosition()
    {
        baseBallPosition = ballPosition.position;
    }

    /// <summary>
    /// Zeroes the per-number stake totals used by the straight cap.
    /// </summary>
    void initmaxbets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] = 0;
        }
    }

    private void hideAlertBox()
    {
        alert.text = "";
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";
    }

    /// <summary>
    /// The type decides how the alert closes. Types 1 and 3 hide after 2 seconds and keep the
    /// coroutine handle for HideAlertBoxDirectly. Type 2 hides after 3 seconds and reloads the
    /// login screen. Type 10 hides after 3 seconds and leaves the table through LevelSelect. Any
    /// other type stays until hidden directly.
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
        if (type == 2)
        {
            StartCoroutine(HideAlertNetwork());
        }
        if (type == 10)
        {
            StartCoroutine(HideAlertInvalid());
        }
    }


    private IEnumerator HideAlertInvalid()
    {
        yield return new WaitForSeconds(3f);
        hideAlertBox();
        LevelSelect();
    }

    private IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        hideAlertBox();
    }

    /// <summary>
    /// Stops only the most recent type 1 or 3 hide coroutine before clearing the box.
    /// </summary>
    public void HideAlertBoxDirectly()
    {
        StopCoroutine(alertBoxHiding);
        alert.text = "";
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";
    }

    private IEnumerator HideAlertNetwork()
    {
        yield return new WaitForSeconds(3f);
        hideAlertBox();
        networkManager.reLoadLoginScreen();
    }
    /// <summary>
    /// Re-enables every button under objects tagged Disable and shows every object tagged
    /// BetRegion; DisableClick reverses both.
    /// </summary>
    public void EnableClick()
    {
        foreach (GameObject dc in m_gDisableClick)
        {
            foreach (var item in dc.GetComponentsInChildren<Button>())
            {
                item.enabled = true;
            }
        }
        foreach (GameObject dc in m_gBetRegion)
        {
            dc.SetActive(true);
        }
    }

    public void DisableClick()
    {
        foreach (GameObject dc in m_gDisableClick)
        {
            foreach (var item in dc.GetComponentsInChildren<Button>())
            {
                item.enabled = false;
            }
        }
        foreach (GameObject dc in m_gBetRegion)
        {
            dc.SetActive(false);
        }
    }

    /// <summary>
    /// Waits 0.01 seconds, then splits NetworkManager's real chip value into dBalance and
    /// fractdBalance. The format pads to two whole digits, so 5.5 shows as 05.50.
    /// </summary>
    private IEnumerator GetBalance()
    {
        float time = 0;
        yield return new WaitForSeconds(0.01f);
        time += Time.deltaTime;

        double_dBalance = networkManager.DRealChips;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
    }

    // Update is called once per frame
    void Update()
    {
        // aspect starts at 0, so the first frame always positions the wheel; later frames do so
        // only when the ratio changes.
        if (aspect != Camera.main.aspect)
        {
            aspect = Camera.main.aspect;
            SetWheelPosition();
        }
        // The D and C keys act as the double and clear buttons, but only while those buttons are
        // shown.
        if (Input.GetKeyDown(KeyCode.D))
        {
            if (doubleButton.active)
            {
                DoubleBet();
            }
        }
        if (Input.GetKeyDown(KeyCode.C))
        {
            if (clearButton.active)
            {
                ClearAllBet();
            }
        }

        // OnGameMoveResponse only stores data and raises these flags. Each flag is lowered before
        // its action runs, so every message is acted on once, here in Update.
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


        if (isinvalidres)
        {
            isinvalidres = false;
            quitApplicationHere();
        }

        // While a tooltip is shown it follows the mouse: the screen point is converted to the
        // canvas plane and then to world space.
        if (toolStatus)
        {
            Vector2 pos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);
            Vector3 pos2 = parentCanvas.transform.TransformPoint(pos);
            tooltip.transform.position = pos2;
        }
    }

    private int correction = 0;

    /// <summary>
    /// Adjusts NetworkManager's time value by the gap between v and the stopwatch's elapsed seconds
    /// plus that value. With v 30, 20 elapsed seconds and a time value of 5, the correction is 5,
    /// and the time value becomes 10.
    /// </summary>
    private void setCorrection(int v)
    {
        correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
        networkManager.timeValue = networkManager.timeValue + correction;
        correction = 0;
    }

    public void setWlgLucky36TimerValue(int v)
    {
        // FixedUpdate skips its body while this runs.
        waitFlag = false;
        // Once tot reaches wlglucky36timervalue, the round restarts at 0 and the betting countdown
        // reopens.
        if (v >= wlglucky36timervalue)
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
    /// Counts in real time, so changes to Time.timeScale do not slow the round.
    /// </summary>
    IEnumerator timerStart()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(1f);

            tot = tot + 1;
        }
    }

    /// <summary>
    /// Runs the round timeline from tot. With totalTimer 60, green means more than 30 seconds left
    /// and yellow 30 to 11 left, both open for bets; red is 10 or fewer and closed. Bets are
    /// submitted between 52 and 60, the countdown ends at 60, and from 61 to 69 the circle is
    /// cleared. From 67, leftover bets are checked against the balance, and at 69 tot returns to 0.
    /// FixedUpdate runs many times per second, so flag-guarded steps happen once per second value
    /// or once per round.
    /// </summary>
    void FixedUpdate()
    {
        if (waitFlag)
        {
            setWlgLucky36TimerValue(tot);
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

                if (tot >= deltatime && tot <= totalTimer)
                {
                    if (!sentStatusFlag)
                    {
                        sendFlag = true;
                        sentStatusFlag = true;

                        bIsWheelRotating = false;
                    }
                }
                if (tot >= wlglucky36timervalue)
                {
                    try
                    {
                        totInitFlag = true;

                    }
                    catch (Exception e)
                    {
                    }

                }
            }
            // Runs on each tick during the second tot is 0. It offers replay when last round's
            // chips remain, and prompts the player otherwise.
            if(tot== 0 )
            {
                if (totalBet > 0 && !bIsnewBet)
                {
                    rebetButton.SetActive(true);
                    bIsRebetNSpinOn = true;
                }
                if(totalBet>0 && rebetButton.active)
                {
                    ShowTweenLabel("Please click on Replay button", 1);
                }
                else if (dBalance >= 2)
                {
                   ShowTweenLabel("Please Place The Bet", 1);
                }
            }
            if (!totflag)
            {
                if (tot >= 0 && tot <= totalTimer + 1)
                {
                    if (totalBet > 0 && !bIsnewBet)
                    {
                        rebetButton.SetActive(true);
                        bIsRebetNSpinOn = true;
                    }
                    // Yellow phase, 30 to 11 seconds left. Bets are accepted, and the menu buttons
                    // are re-enabled if the red phase disabled them.
                    if (totalTimer - tot <= 30 && totalTimer - tot > 10)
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
                    else if (totalTimer - tot <= 10)
                    {
                        // Only the first red tick still sees betAcceptFlag true, so the result
                        // labels are cleared once as betting closes.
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
                        ButtonLeave.interactable = false;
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
                    // Drains the circle with elapsed time: at tot 15 it is 1 - 15/60 = 0.75 full.
                    pinkCircle.GetComponent<Image>().fillAmount = 1f - tot / (float)totalTimer;

                    // Both 60 and 61 end the countdown, so a tick that misses 60 still ends it.
                    if (tot == totalTimer || tot == totalTimer + 1)
                    {
                        totflag = true;
                        betAcceptFlag = false;
                    }

                    TimerLabel.text = "Time Left: " + (totalTimer - tot).ToString();
                }
            }
            else
            {
                // After the countdown, tot 60 to 62 blank the timer label; 61 and 62 are written
                // as numbers rather than derived from totalTimer.
                if (tot == totalTimer || tot == 61 || tot==62)
                {
                    totflag = true;
                    betAcceptFlag = false;
                    TimerLabel.text = " ";
                }

                if (tot > totalTimer && tot <= wlglucky36timervalue)
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }

                // From two seconds before the reset, sentStatusFlag is cleared so the next round
                // can submit. Leftover chips are dropped if the balance cannot cover them.
                if (tot >= wlglucky36timervalue - 2)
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
                catch (Exception e)
                {
                }
            }

            if (sendFlag)
            {
                try
                {
                    // bIsRebet means replay was pressed, and bIsInitbet means these are fresh
                    // bets. Either way the table is submitted, or an empty submission is recorded
                    // when nothing is staked. Otherwise the chips are leftovers that were not
                    // replayed, so they are cleared and nothing is staked.
                    if (bIsRebet || bIsInitbet)
                    {
                        if (bIsRebet)
                        {
                            bIsRebet = false;
                        }
                        else
                        {
                            // bIsInitbet is cleared only after a nonempty first submission;
                            // ClearAllBetOnTable sets it again.
                            if (totalBet > 0)
                            {
                                bIsInitbet = false;
                            }
                        }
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
                catch (Exception e)
                {
                }
            }
            // At tot 30 and 49 the server time is requested once. calsec holds the second asked
            // for, and isTimeCalled is cleared when a timer reply arrives.
            if (tot == 30 || tot == 49)
            {
                if (!isTimeCalled && calsec != tot)
                {
                    calsec = tot;
                    isTimeCalled = true;
                    getTime();
                }
            }
        }
    }

    void checkNetWork()
    {
        // The alert is shown once per outage; isNetworkAlertShown resets when the socket reports
        // open again.
        if (SocketHandler.Inst.socketopen == false)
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
    /// Shows the network alert without the once-per-outage guard; like every type 2 alert, it
    /// reloads the login screen after 3 seconds.
    /// </summary>
    void checkNetWork1()
    {
        showAlertBox("Please Wait Network is not Responding", 2);
    }

    /// <summary>
    /// Runs every check and sets the result false on each failure, so several alerts may fire and
    /// the last one's text stays. Example: with minBet 10, 5 already on the position and a 2 chip,
    /// the total is 7, under 10. The minimum alert then shows, unless the balance itself is below
    /// 10.
    /// </summary>
    bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool flag = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("Max Bet Limit Reached!", 3);
            flag = false;
        }
        if (dBalance <= 0f || betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet", 3);
            flag = false;
        }
        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
                ShowTweenLabel("Insufficient Balance To Place Bet", 3);
            else
                ShowTweenLabel("Minimum Bet Amount is :" + minBet, 3);
            flag = false;
        }
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet, 3);
            flag = false;
        }
        return flag;
    }

    /// <summary>
    /// Sums every record with the same type and position. CheckForOverrideBet merges repeats, so
    /// normally at most one matches.
    /// </summary>
    private double getBetAmtOnPos(int bettype, string betPos)
    {
        double total = 0;
        SFSObject bet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            bet = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == bet.GetUtfString(betPosition) && bettype == bet.GetInt(betType))
            {
                total += bet.GetDouble(betAmount);
            }
        }
        return total;
    }

    /// <summary>
    /// Returns true when the balance covers last round's stake, prevBetTotal. Otherwise the table
    /// is cleared, and with bIsnewBet false, ClearAllBetOnTable returns nothing to the balance.
    /// </summary>
    bool checkNclearReBet()
    {
        bool flag = false;
        if (dBalance < prevBetTotal)
        {
            Debug.Log("nclear rebet called due to no sufficent balance ");
            ShowTweenLabel("Insufficient Balance to Replay", 3);
            ClearAllBetOnTable();
            AppendPrevResult();
        }
        else
        {
            flag = true;
        }
        return flag;
    }
    public override void AddSFSBetObject(int _betType, string _betPos, UnityEngine.Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {
    }

    /// <summary>
    /// Places the selected chip on a position, in order. The replay prompt blocks it, and the
    /// straight cap is tested with the full chip value. The previous result display is cleared and
    /// checkValidness runs. Leftover chips from last round are recommitted, and the amount is
    /// clamped to the position maximum and the balance. A chip on an occupied position is merged by
    /// CheckForOverrideBet; only a new position gets its own record and chip stack.
    /// </summary>
    public void AddSFSBetObject(int _betType, string _betPos, UnityEngine.Vector3 _betPosition, int _minBet, int _maxBet, string _serverBetPos)
    {
        if (bIsRebetNSpinOn)
        {
            Debug.Log("rebet called from add sfs bisrebetnspinon: "+bIsRebetNSpinOn);
            if (rebetButton.active)
            {
                ShowTweenLabel("Please click on Replay button",1);
            }
            else
            {
                ShowTweenLabel("Please Click on Replay button",1);
            }
            return;
        }
        if(checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt))
        {
            ShowTweenLabel("Straight play should be less than " + STRAIGHTMAX.ToString(),3);
            return;
        }
        // A result still animating is cleared before a new bet goes down.
        if (results.isAnim)
        {
            results.ClearBet();
            AppendPrevResult();

        }
        winLabel.text = "";
        if (!checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
        {
            return;
        }
        // Leftover chips stay on the table after a spin. The first new chip commits them again by
        // restoring totalBet from prevBetTotal and taking it from dBalance, or drops them if
        // checkNclearReBet cleared the table.
        if (!bIsnewBet)
        {
            if (checkNclearReBet())
            {

                totalBet = prevBetTotal;
                prevBetTotal = 0;
                dBalance = dBalance - totalBet;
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
        double tempAmt = betAmt;

        // A chip above the position maximum is reduced to it: a 500 chip on a 200 maximum places
        // 200.
        if (tempAmt > _maxBet)
        {
            tempAmt = _maxBet;
            ShowTweenLabel("Max Bet Limit Reached!", 3);
        }

        // A chip above the balance places the whole balance, if that plus what the position
        // already holds exceeds the minimum. With balance 30, a 50 chip and minimum 10, the bet
        // placed is 30.
        if (tempAmt > dBalance)
        {
            if (getBetAmtOnPos(_betType, _betPos) + dBalance > _minBet)
            {
                tempAmt = dBalance;
            }
            else
            {
                ShowTweenLabel("Insufficient balance to play", 3);
                return;
            }
        }
        // True means an existing record at this position was merged or the chip was refused;
        // either way, nothing new is added.
        if (CheckForOverrideBet(_betPos, _betType, tempAmt, _maxBet, _betPosition))
        {
            return;
        }
        if (totalBet + tempAmt > maxTotalBetLimit)
        {
            ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 3);
            return;
        }
        totalBet = totalBet + tempAmt;//in game variable
        // Trims the stake so totalBet equals the table limit, and marks the table as full.
        if (totalBet > (double)this.maxTotalBetLimit)
        {
            tempAmt = (double)this.maxTotalBetLimit - (totalBet - tempAmt);
            totalBet = (double)this.maxTotalBetLimit;
            bIsTableMaxBetLimit = true;
            ShowTweenLabel("Max Bet Limit Reached!", 3);
        }

        GetComponent<AudioSource>().clip = clipSound;
        GetComponent<AudioSource>().Play();

        totalBetLabel.text = totalBet.ToString();
        // The balance drops by the placed amount, which may be trimmed, rather than by the chip
        // value.
        dBalance = dBalance - tempAmt;
        int[] actBetAmt = getnos(_betType, int.Parse(_betPos));
        updateBetamounts(actBetAmt, tempAmt);
        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);

        // The amount is drawn as a stack of chip images, so an amount with no single matching
        // chip sprite, for example one clipped by the balance or max limit, still gets chips.
        chipPos = _betPosition;
        List<Transform> chipStack = new List<Transform>();
        foreach (double cb in FindChips(tempAmt))
        {
            chipStack.Add(InstantiateChip(cb, pfChipPlaced));
        }
        // allBetsInfo is appended in step with allBets, so index i in one list is the same bet in
        // the other. RemoveBet, DoubleBet and CheckForOverrideBet depend on this.
        allBetsInfo.Add(new betInfo(chipStack, null, _maxBet));

        SFSObject bet = new SFSObject();
        bet.PutInt(betType, _betType);
        bet.PutUtfString(betPosition, _betPos);
        bet.PutUtfString(betServerPosition, _serverBetPos);
        bet.PutDouble(betAmount, tempAmt);
        bet.PutInt(maxbetlimit, _maxBet);
        allBets.AddSFSObject(bet);
        // The first chip of a round shows clear and double and hides replay.
        if (!clearButton.active)
        {
            clearButton.SetActive(true);
            doubleButton.SetActive(true);
            doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
            doubleButton.GetComponent<tweenButton>().StartTweening();
            rebetButton.SetActive(false);
        }
    }
    /// <summary>
    /// Returns true when adding betamt would push any covered number past STRAIGHTMAX. The amount
    /// is split evenly and both sides are rounded to two places. A 3000 dozen bet gives 250 per
    /// number, so a number already holding 9900 would reach 10150, and the chip is refused.
    /// </summary>
    bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool isMaxReached = false;//straightMax
        double arrlength = (double)betson.Length;
        double individualbetamt = betamt / arrlength;
        for (int i = 0; i < betson.Length; i++)
        {
            if (isMaxReached)
            {
                break;
            }
            if (Utils.getCustomRoundedNumber(doublearrbets[(betson[i])], 2) + Utils.getCustomRoundedNumber(individualbetamt, 2) - STRAIGHTMAX > (double)(0))
            {
                isMaxReached = true;
            }
        }
        return isMaxReached;
    }
    /// <summary>
    /// Adds amt, split evenly, to each number the bet covers; a 100 split bet adds 50 to each of
    /// its two numbers.
    /// </summary>
    void updateBetamounts(int[] betson, double amt)
    {
        double arrlength = (double)betson.Length;
        double individualbetamt = amt / arrlength;
        for (int i = 0; i < betson.Length; i++)
        {
            doublearrbets[(betson[i])] = doublearrbets[(betson[i])] + individualbetamt;
        }

    }

    /// <summary>
    /// Looks for an existing record with the same type and position; if there is none, it returns
    /// false and the caller adds a new one. If one is found, the chip is either refused with an
    /// alert or merged. A merge sets the record's amount to old plus new and moves totals and
    /// balance by the new part. It also rebuilds the chip stack at the click position and shows the
    /// merged amount in the tooltip. Both outcomes return true.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet, Vector3 _betPosition)
    {
        double beharmaxbettotalmax = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double tempTotal = totalBet;
        double individalamt = 0;
        SFSObject bet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            individalamt = 0;
            bet = (SFSObject)allBets.GetSFSObject(i);
            if (_betPos == bet.GetUtfString(betPosition) && _betType == bet.GetInt(betType))
            {
                // A position already at its maximum, or a table at its limit, takes no more chips.
                if (bet.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowTweenLabel("Max Bet Limit Reached!",3);
                    return true;
                }

                double tempAmt = amt;
                individalamt = bet.GetDouble(betAmount);
                amt = amt + bet.GetDouble(betAmount);
                if ((double)amt + tempTotal > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", 3);
                    return true;
                }
                if (amt > (double)maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!",3);
                    return true;
                }
                if (amt > (double)_maxBet)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!",3);
                    return true;
                }
                tempTotal = tempTotal + tempAmt;
                // When the table limit is passed, totalBet is pinned to the limit and the table is
                // marked full.
                if (tempTotal > maxTotalBetLimit)
                {
                    if (!individualMaxFlag)
                    {
                        beharmaxbettotalmax = _maxBet - totalBet;
                        amt = beharmaxbettotalmax + individalamt;

                    }
                    ShowTweenLabel("amt" + amt + "TempAmt" + tempAmt + "totalBet" + totalBet + "holdAmount" + individalamt, 3);
                    totalBet = maxTotalBetLimit;

                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;


                }
                else
                {
                    totalBet = tempTotal;
                }
                if (individualMaxFlag)
                {
                    dBalance -= tempAmt;
                    int[] actBetAmt = getnos(_betType, int.Parse(_betPos));
                    updateBetamounts(actBetAmt, tempAmt);
                    
                }
                else
                {
                    if (totalMaxFlag)
                    {
                        dBalance -= beharmaxbettotalmax;
                        int[] actBetAmt = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(actBetAmt, beharmaxbettotalmax);
                    }
                    else
                    {

                        dBalance -= tempAmt;
                        int[] actBetAmt = getnos(_betType, int.Parse(_betPos));
                        updateBetamounts(actBetAmt, tempAmt);
                    }
                }

                balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
                totalBetLabel.text = totalBet.ToString();
                // The old chip images are destroyed and replaced at the same index, so allBetsInfo
                // stays aligned with allBets.
                removePlacedChips(allBetsInfo, i);
                chipPos = _betPosition;
                List<double> amount = FindChips(amt);
                List<Transform> chipsarr = new List<Transform>();
                foreach (var item in amount)
                {
                    chipsarr.Add(InstantiateChip(item, pfChipPlaced));
                }
                allBetsInfo[i] = new betInfo(chipsarr, null, _maxBet);
                bet.PutDouble(betAmount, amt);
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                showToolTip(_betType, _betPos, chipPos);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Creates one chip image whose sprite name equals the amount's string, so 500 uses the sprite
    /// named "500"; First throws if no sprite has that name. The chip is parented under the bet
    /// region and placed at chipPos. chipPos then rises by 0.01, so the next chip stacks above it.
    /// </summary>
    Transform InstantiateChip(double betamt, Transform pfChip)
    {
        Transform chipCenter = (Transform)Instantiate(pfChip);
        chipCenter.GetComponent<Image>().sprite = SpriteChips.First(x => x.name.Equals(betamt.ToString()));
        chipCenter.SetParent(placement, false);
        chipCenter.localScale = new Vector3(1.5f, 1.5f, 1);
        chipCenter.position = chipPos;
        chipPos.Set(chipPos.x, chipPos.y + 0.01f, chipPos.z);
        chipCenter.localEulerAngles = new Vector3(0, 0, 0);
        return chipCenter;
    }

    /// <summary>
    /// Destroys the chip images of bet i, logging an error rather than throwing. The list entry
    /// itself is left for the caller to replace or remove.
    /// </summary>
    void removePlacedChips(List<ERGameManagerTimer.betInfo> allBetsInfo, int i)
    {
        try
        {
            int k = 0;
            foreach (var item in allBetsInfo[i].chipsPlaced)
            {
                k++;
                Destroy(item.gameObject);
            }

        }
        catch (Exception e)
        {
            Debug.Log("while removing error");
        }
    }

    /// <summary>
    /// Breaks an amount into chip values greedily from the largest; the i++ retries the same value
    /// until it no longer fits. 6600 gives 3000, 3000, 500, 100. A leftover below 2 adds one extra
    /// 2 chip, so 7.5 gives 5, 2, 2. An amount of 0 also gives a single 2 chip.
    /// </summary>
    List<double> FindChips(double betamt)
    {
        double[] chipValues = new double[] { 2f, 5f, 10f, 50f, 100f, 500f, 1000f, 3000 };
        List<double> arr = new List<double>();
        for (int i = chipValues.Length - 1; i >= 0; i--)
        {
            if (betamt >= chipValues[i])
            {
                arr.Add(chipValues[i]);
                betamt = betamt - chipValues[i];
                if (betamt == 0)
                {
                    break;
                }
                i++;
            }
            else {
                if (i == 0)
                {
                    arr.Add(chipValues[i]);
                    break;
                }
            }

        }
        return arr;
    }
    /// <summary>
    /// Shows the position's total stake at the given point when it is above 1; Update then keeps
    /// the tooltip under the mouse.
    /// </summary>
    public void showToolTip(int _betType, string _betPos, Vector3 position)
    {
        double betAmt = getBetAmtOnPos(_betType, _betPos);
        if (betAmt > 1)
        {
            tooltip.SetActive(true);
            tooltip.transform.position = position;
            tooltip.GetComponentInChildren<Text>().text = betAmt.ToString();
            toolStatus = true;
        }
    }

    /// <summary>
    /// Hides and empties the tooltip only if it is shown, which also stops Update from moving it.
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
    /// Starts the spin before setting its target. StartWheelRotation resets the ball and records
    /// prevBetTotal, then DestFinalWheelPosition passes the winning number to the wheel and ball. A
    /// bad number is caught and shown as a network alert. getTime resynchronises the timer as the
    /// spin begins.
    /// </summary>
    void wheelResults(string result)
    {
        GetComponent<ERCloseCamTimer>().camPosition.GetComponent<Camera>().enabled = true;
        StartWheelRotation();
        getTime();
        pinkCircle.GetComponent<Image>().fillAmount = 0;
        sendSpin = true;
        try
        {
            DestFinalWheelPosition(result);
        }
        catch (Exception e)
        {
            checkNetWork1();
        }
        result = "";
        wheelResult = "";
    }

    /// <summary>
    /// A hand id of "0" becomes "-----", which CheckIfWheelHasStop shows but does not add to the
    /// history. Clearing clr lets the next wheel stop append one past result.
    /// </summary>
    void resultAction(string winamount, string handid)
    {
        winAmt = winamount;
        try
        {
            if (!(handid.Trim().Equals("0")))
            {
                m_sHandID = handid;
            }
            else
            {
                m_sHandID = "-----";
            }
        }
        catch (Exception e)
        {
        }

        clr = false;
    }

    /// <summary>
    /// Each message holds a command name in "en" and a payload in "data". Handlers only store
    /// values and set flags; the scene work happens later, in Update or CheckIfWheelHasStop.
    /// </summary>
    internal void OnGameMoveResponse(JSONObject data)
    {
        string RequestCommand = data.GetField("en").ToString().Trim('"');
        JSONObject responsedata = data.GetField("data");
        Debug.Log(RequestCommand + "      =>>  " + responsedata.ToString());

        switch (RequestCommand)
        {
            case "ROULETTE_ZERO_3D_TWO_START_SPIN":
                try
                {
                    GetComponent<ERCloseCamTimer>().camPosition.GetComponent<Camera>().enabled = true;
                    // The winning number arrives as win_card, and Update spins the wheel on the
                    // next frame.
                    wheelResult = responsedata.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    wheelResultArrived = true;
                    mrflag = true;
                    // When no bets were submitted this round, a zero win and hand id are queued
                    // here so the result step still runs.
                    if (emptyflag)
                    {
                        handid = "0";
                        winamount = "0";
                        resultArrivedFlag = true;
                        refreshatend = false;
                    }
                }
                catch (Exception e)
                {
                    isinvalidres = true;
                    checkNetWork1();
                }
                break;

            case "ROULETTE_ZERO_3D_TWO_PLACE_BET":
                // A server error on the bet means the stake was not taken; the type 10 alert
                // leaves the table after 3 seconds.
                if (responsedata.HasField("err") && bool.Parse(responsedata.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)) == true)
                {
                    showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
                    return;
                }
                try
                {
                    // The ticket id becomes the hand id shown once the result arrives.
                    handid = responsedata.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
                catch (Exception e)
                {
                    isinvalidres = true;
                    checkNetWork1();
                }
                break;

            case "ROULETTE_ZERO_3D_TWO_GAME_INFO":
                {
                    firstNumbers.Clear();
                    GS.Inst.LastScene_name = "ERouletteTimer";
                    arrivedBalance = double.Parse(responsedata.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    NetworkManager.Instance.dRealChips = double.Parse(responsedata.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    if (iscorrectionTime)
                    {

                        // The timer field is the seconds remaining, so tot becomes 60 minus it: 45
                        // remaining gives tot 15. The value is not applied when it equals calsec,
                        // the second at which the time was requested.
                        int x = 60 - int.Parse(responsedata.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        if (calsec != x)
                        {
                            tot = x;
                        }
                        isTimeCalled = false;
                    }
                    else
                    {
                        tot = 60 - int.Parse(responsedata.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        this.StartCoroutine("miniTimerStart");
                        Debug.Log("start coroutine started" + tot);
                        iscorrectionTime = true;
                    }
                    int j;
                    // Entries are read last to first. Each is split on '|', and only the first
                    // field, the winning number, is kept for pastResult.
                    for (j = responsedata.GetField("last_win_cards").Count; j > 0; j--)
                    {
                        string[] winNums = responsedata.GetField("last_win_cards")[j - 1].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|');
                        firstNumbers.Add(winNums[0] + "");
                    }
                    pastResult(firstNumbers);
                    break;
                }

            case "ROULETTE_ZERO_3D_TWO_WIN":
                // Both outcomes set the win amount and queue resultAction. refreshatend is
                // cleared, so wallet updates go to tempDBalance until the wheel stops.
                winamount = responsedata.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
                resultArrivedFlag = true;
                refreshatend = false;
                break;

            case "ROULETTE_ZERO_3D_TWO_LOSE":
                winamount = "0";
                resultArrivedFlag = true;
                refreshatend = false;
                break;

            case "ROULETTE_ZERO_3D_TWO_CLOSE_GAME":
                // loadLobby only changes scene when the player asked to leave.
                loadLobby();
                break;

            case "ROULETTE_ZERO_3D_TWO_TIMER_INFO":
                {
                    if (iscorrectionTime)
                    {
                        // Here the payload itself is the remaining seconds, converted to tot as in
                        // GAME_INFO.
                        int x = 60 - int.Parse(responsedata.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        if (calsec != x)
                        {
                            tot = x;
                        }
                        isTimeCalled = false;
                    }
                    else
                    {
                        tot = 60 - int.Parse(responsedata.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        this.StartCoroutine("miniTimerStart");
                        Debug.Log("start coroutine started" + tot);
                        iscorrectionTime = true;
                    }
                    break;
                }
        }
    }



    /// <summary>
    /// Wallet updates received during a round are held back. Near the round end they go into
    /// tempDBalance and are applied when the wheel stops. Otherwise the latest one is held in
    /// refreshAmt until the player accepts it. Updates received from tot redZone+1 to
    /// totalTimer-1 are ignored.
    /// </summary>
    private void RefreshGameChips(JSONObject evt)
    {
        // Exactly at totalTimer, the update is kept in tempDBalance only once a spin result has
        // arrived.
        if (tot == totalTimer)
        {
            if (mrflag)
            {
                tempDBalance = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                isRefreshChips = true;
            }
        }
        else if (tot >= redZone + 1 && tot <= totalTimer)
        { }
        else if (tot > totalTimer)
        {
            // refreshatend is set once the wheel has stopped, and then routes the update to the
            // refresh button for the player to accept; before that, the update is kept for
            // CheckIfWheelHasStop.
            if (refreshatend)
            {
                isRefreshChips = true;

                if (!isRefreshTaken)
                {
                    try
                    {
                        refreshAmt = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        // isrefreshcame makes Update start the blinking refresh button.
                        isrefreshcame = true;
                        isRefreshTaken = true;

                    }
                    catch (Exception e)
                    {
                    }
                }
                else
                {
                    // A later wallet update before the refresh is accepted replaces the pending
                    // one.
                    double tempAmt = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    refreshAmt = tempAmt;
                }
            }
            else
            {
                if (mrflag)
                {
                    tempDBalance = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    isRefreshChips = true;
                }
            }
        }
        else
        {
            // During open betting the update is held for acceptance, and it blocks the buttons
            // that check isRefreshChips.
            isRefreshChips = true;
            if (!isRefreshTaken)
            {
                try
                {
                    refreshAmt = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                    isrefreshcame = true;
                    isRefreshTaken = true;

                }
                catch (Exception e)
                {
                }
            }
            else
            {
                double tempAmt = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                refreshAmt = tempAmt;
            }
        }
    }

    /// <summary>
    /// Toggles the menu tabs: opening drops them to staggered heights with a bounce, closing pulls
    /// them back to -30. Callers that set isMenuClosed to false first force the closing branch.
    /// Either way, raycastMenu blocks clicks for 0.55 seconds while the tabs move.
    /// </summary>
    private void OpenButtonTabsInMenu()
    {
        if (isMenuClosed)
        {
            historyBtnTween = historybtn.transform.DOLocalMoveY(-90f, 0.55f).SetEase(Ease.OutBounce);
            rulesBtnTween = rulesbtn.transform.DOLocalMoveY(-137f, 0.75f).SetEase(Ease.OutBounce);
            closeBtnTween = closebtn.transform.DOLocalMoveY(-183f, 1f).SetEase(Ease.OutBounce);
            isMenuClosed = false;
            Clickedcoroutine();
        }
        else
        {
            historybtn.transform.DOLocalMoveY(-30f, 0.3f).SetEase(Ease.InBack);
            rulesbtn.transform.DOLocalMoveY(-30f, 0.45f).SetEase(Ease.InBack);
            closebtn.transform.DOLocalMoveY(-30f, 0.55f).SetEase(Ease.InBack);
            isMenuClosed = true;
            Clickedcoroutine();
        }
    }

    public void OpenMenu()
    {
        OpenButtonTabsInMenu();
    }

    /**TO ENABLE AND DISABLE THE RAYCAST OF MENU TABS WHILE MOVING**/
    public void Clickedcoroutine()
    {
        StartCoroutine("ButtonClickable");
    }
    /// <summary>
    /// Keeps raycastMenu active for 0.55 seconds, then turns it off.
    /// </summary>
    IEnumerator ButtonClickable()
    {
        float t = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(t);
        raycastMenu.SetActive(false);
    }
    /// <summary>
    /// Sends the table's bets as one PLACE_BET message. Records are summed by server position, so
    /// board spots that share a server key become one entry, and amounts are sent as floats. The
    /// message holds en, _id, AC, and data with card_details and device_type 2. Nothing is sent
    /// when there are no records, and the menu is closed either way.
    /// </summary>
    public override void SendBetDetails()
    {
        sendFlag = false;
        emptyflag = false;
        Dictionary<string, float> dict = new Dictionary<string, float>();
        for (int i = 0; i < allBets.Size(); i++)
        {
            SFSObject sfsObject = (SFSObject)allBets.GetSFSObject(i);
            string currentKey = sfsObject.GetUtfString(betServerPosition);
            float currentValue = (float)sfsObject.GetDouble(betAmount);
            if (dict.ContainsKey(currentKey))
            {
                dict[currentKey] += currentValue;
            }
            else
            {
                dict.Add(currentKey, currentValue);
            }
        }

        JSONObject betjsonarray = new JSONObject();
        foreach (KeyValuePair<string, float> dictItem in dict)
        {
            betjsonarray.AddField(dictItem.Key, dictItem.Value);
        }
        if (betjsonarray.Count > 0)
        {

            JSONObject jsonObject = new JSONObject();
            jsonObject.AddField("card_details", betjsonarray);
            JSONObject jsonObject2 = new JSONObject();
            jsonObject2.AddField("en", "ROULETTE_ZERO_3D_TWO_PLACE_BET");
            jsonObject2.AddField("_id", GS.Inst._userData.Id);
            jsonObject.AddField("device_type", 2);
            jsonObject2.AddField("data", jsonObject);
            jsonObject2.AddField("AC", true);
            Debug.Log(jsonObject2.ToString());
            SocketHandler.Inst.SendData(jsonObject2);
        }
        isMenuClosed = false;
        OpenButtonTabsInMenu();
    }

    /// <summary>
    /// Sends nothing. It records that this round had no bets, zeroes the total label and closes the
    /// menu.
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
    /// Only the first position is used: it goes to the inner wheel, the ball manager and the
    /// history staging field. int.Parse throws on a non-number, which wheelResults catches.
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
    /// A number that fails to parse is logged, but AppendPrevPastResult still runs for it.
    /// </summary>
    void pastResult(List<string> gamePastResult)
    {
        if (gamePastResult.Count > 0)
        {
            foreach (string res in gamePastResult)
            {
                try
                {
                    int number = int.Parse(res);
                    results.ShowPastResult(number);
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
    /// When 15 results are held, the oldest is dropped before the new one, results.previewsResult,
    /// is added. The label is then rebuilt in order from oldest to newest, and the results label is
    /// emptied.
    /// </summary>
    public void AppendPrevPastResult()
    {
        if (pr.Count > 14)
        {
            pr.RemoveFirst();
        }
        pr.AddLast(results.previewsResult);
        previousResultsLabel.text = "";
        int j = 0;
        foreach (var prvResult in pr)
        {
            if (j < 15)
            {
                previousResultsLabel.text += prvResult;
            }
            j++;

        }
        results.resultsLabel.text = "";
    }
    /// <summary>
    /// Only clears the hand id and win labels; the past result list is not touched.
    /// </summary>
    private void AppendPrevResult()
    {
        hid.text = "";
        winLabel.text = "";
    }
    private void AppendPrevResultHere()
    {
        // clr allows one append per round; resultAction and CheckIfWheelHasStop's missing-result
        // branch clear it.
        if (clr == true)
        {
            return;
        }
        if (pr.Count > 14)
        {
            pr.RemoveFirst();
        }
        pr.AddLast(results.previewsResult);
        previousResultsLabel.text = "";
        int j = 0;
        foreach (var prvResult in pr)
        {
            if (j < 15)
            {
                previousResultsLabel.text += prvResult;
            }
            j++;

        }
        clr = true;
    }


    /// <summary>
    /// prevBetTotal records the staked total, which replay and checkNclearReBet read. bIsnewBet
    /// false marks the chips as leftovers once the round is spun. Spin audio loops, the ball
    /// returns to its base position, and clear, double and replay are hidden.
    /// </summary>
    public override void StartWheelRotation()
    {

        sendSpin = false;
        GetComponent<ERCloseCamTimer>().m_bGetBallPos = false;
        ERBaseRotationTimer.m_bkeepRotating = false;

        GetComponent<AudioSource>().clip = SpinSounds;
        GetComponent<AudioSource>().Play();

        GetComponent<AudioSource>().loop = true;
        ballPosition.position = baseBallPosition;
        ballPosition.rotation = Quaternion.identity;
        bIsWheelRotating = true;
        isWheelRotating = true;
        ballManager.OnBallAddVelocity();
        baseWheel.StartRotating();
        prevBetTotal = totalBet;

        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.transform.localScale = Vector3.one;
        rebetButton.SetActive(false);
        bIsnewBet = false;

    }

    //Bet setting code---------------------SETUP THE BET AMOUNT ON CLICKING THE CHIPS --------------
    public void AddChip2()
    {
        // betAmt sets the value of later chip clicks. lastBetChip is a 1-based slot into betChips,
        // with 0 meaning none selected. The previous chip is shrunk back and re-enabled, while the
        // chosen one is enlarged and disabled so it cannot be picked again. The other AddChip
        // methods do the same for 5 to 3000, in slots 2 to 8.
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

    public void AddChip3k()
    {
        // The highest value, matching the top value FindChips uses.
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

    /// <summary>
    /// Empties the bet records from the end and destroys every chip image. The stake goes back to
    /// dBalance only when bIsnewBet shows it was taken this round; leftover chips from last round
    /// were not charged again. prevBetTotal keeps the cleared total. The per-number totals and
    /// every table flag return to the state of a fresh round.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        int j = (int)allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(j);
            j = (int)allBets.Size() - 1;
        }
        foreach (var single in allBetsInfo)
        {
            foreach (var item in single.chipsPlaced)
            {
                Destroy(item.gameObject);
            }
        }
        allBetsInfo.Clear();
        if (bIsnewBet)
        {
            dBalance = dBalance + totalBet;
            balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
        }
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";


        paidAmt.text = "";
        winLabel.text = "";
        hid.text = "";
        results.ClearBet();
        bIsRebetNSpinOn = false;
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.transform.localScale = Vector3.one;
        bIsnewBet = true;
        bIsInitbet = true;
        bIsRebet = false;
        rebetButton.SetActive(false);
        isdisable = false;
        initmaxbets();
    }

    /// <summary>
    /// targetNum is 0, so the settle block runs on every call. With a result (mrflag), the win
    /// amount is rounded to two places and shown, in green when positive. A real hand id adds a
    /// history row, and the balance becomes arrivedBalance, or the tempDBalance a refresh stored.
    /// Without a result, a type 10 alert leaves the table. Chips are hidden rather than destroyed,
    /// so Rebet can show them again. refreshatend sends later wallet updates to the refresh button.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {

        numWheelStopMoving = numWheelStopMoving + 1;
        int targetNum = 0;
        if (numWheelStopMoving >= targetNum)
        {
            if (bIsSpAmRoulette)
            {
                GetComponent<ERCloseCamTimer>().SetCamPosition();
            }
            numWheelStopMoving = 0;

            double tempwinamt;

            if (mrflag)
            {
                tempwinamt = double.Parse(winAmt);
                winAmt = System.Math.Round(tempwinamt, 2).ToString();
                m_sWon = winAmt;
                if (!(m_sHandID.Equals("0")))
                {
                    if (tempwinamt > 0)
                    {
                        winLabel.text = "<color=#11F02EFF> You Won  : " + winAmt + "</color>";
                    }
                    else
                    {
                        winLabel.text = " You Won  : " + winAmt;
                    }
                    hid.text = m_sHandID;
                    if (!(m_sHandID.Equals("-----")))
                    {
                        HistoryContent();
                    }
                }
                else
                {
                    winLabel.text = "";
                    hid.text = "-----";
                }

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
                balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
                AppendPrevResultHere();
            }
            else
            {
                clr = false;
                AppendPrevResultHere();
                showAlertBox("Network Is Unstable To Fetch Results", 10);
            }

            if (allBetsInfo != null)
            {
                foreach (ERGameManagerTimer.betInfo Bet in allBetsInfo)
                {
                    foreach (Transform chips in Bet.chipsPlaced)
                    {
                        chips.gameObject.SetActive(false);
                    }
                }
            }
            hideToolTip();
            isdisable = true;
            bIsWheelRotating = false;
            isWheelRotating = false;
            mrflag = false;
            refreshatend = true;
            winAmt = "";
        }

        // The close-up camera is switched off one second later.
        StartCoroutine("stopCloseCam");
    }
    IEnumerator stopCloseCam()
    {
        yield return new WaitForSeconds(1f);
        this.GetComponent<ERCloseCamTimer>().camPosition.GetComponent<Camera>().enabled = false;
        stopCloseCamCR();
    }
    void stopCloseCamCR()
    {
        StopCoroutine("stopCloseCam");
    }
    /// <summary>
    /// Type 1, the default, hides the alert after 2 seconds.
    /// </summary>
    public void ShowTweenLabel(string label,int type = 1)
    {
        showAlertBox(label,type);
    }
    /// <summary>
    /// Unlike ShowTweenLabel it keeps no coroutine handle, so HideAlertBoxDirectly cannot stop this
    /// hide.
    /// </summary>
    public void ShowTweenLabel1(string label)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }
    /// <summary>
    /// Removes the first record at the position and its chips; normally the stake returns to the
    /// balance. During the replay prompt, removing one position recommits the rest. With 100 left
    /// over and 20 removed, totalBet becomes 80, 80 is taken from the balance and the prompt ends.
    /// Removing any record lifts the table-full mark.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
        SFSObject bet = new SFSObject();
        int idxValue = 0;
        bool flag = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            bet = (SFSObject)allBets.GetSFSObject(i);
            if (bet.GetInt(betType) == _betType && bet.GetUtfString(betPosition) == _betPos)
            {
                if (!bIsRebetNSpinOn)
                {
                    double betamt = bet.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), betamt);
                    totalBet = totalBet - betamt;// in game variable
                    totalBetLabel.text = totalBet.ToString();
                    dBalance = dBalance + betamt;
                    balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
                }
                else
                {
                    double betamt = bet.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), betamt);
                    totalBet = totalBet - betamt;// in game variable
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


                balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
                foreach (var item in allBetsInfo[i].chipsPlaced)
                {
                    Destroy(item.gameObject);
                }
                idxValue = i;
                flag = true;
                break;
            }
        }
        if (flag)
        {
            allBets.RemoveElementAt(idxValue);
            allBetsInfo.RemoveAt(idxValue);
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }
        try
        {
            // With no records left, clear and double are hidden again.
            if (allBets.Size() <= 0 || allBets == null)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StopTweening();
                doubleButton.transform.localScale = Vector3.one;
            }
        }
        catch (Exception e) { }
    }

    /**Clear the all bet amount and reset the board -----------CLICK EVENT METHOD------**/

    public void ClearAllBet()
    {
        // Clearing is refused while the wheel spins, while a refresh waits, and once betting has
        // closed. The menu is closed afterwards, in the cases that do not return early.
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
        else
        {
            if (isRefreshChips)
            {
                ShowTweenLabel("Accept Refresh Amount",1);
                return;
            }
            else
            {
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
            }
        }
        isMenuClosed = false;
        OpenButtonTabsInMenu();


    }

    /// <summary>
    /// Clears the table through WaitAndClear, which yields once before calling ClearAllBetOnTable.
    /// </summary>
    private void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }

    private void RestorePreviousResults()
    {
        previousResultsLabel.text = "";
    }

    /**WaitSeconds For Clear Bet-------------------**/
    private IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }


    /// <summary>
    /// Replays last round's chips. totalBet still holds their stake, so it is taken from dBalance,
    /// the hidden chips are shown again, and bIsRebet makes FixedUpdate's send step submit them.
    /// Without enough balance, the replay button is hidden and the table is cleared.
    /// </summary>
    public void Rebet()
    {
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please",1);
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount",1);
        }
        else
        {
            if (!bIsWheelRotating)
            {
                if (dBalance - totalBet >= 0)
                {

                    dBalance = dBalance - totalBet;
                    balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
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


                    foreach (ERGameManagerTimer.betInfo Bet in allBetsInfo)
                    {
                        foreach (Transform chips in Bet.chipsPlaced)
                        {
                            chips.gameObject.SetActive(true);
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
                    ShowTweenLabel("Insufficient Balance",1);
                    rebetButton.SetActive(false);
                    ClearAllBet();
                }
            }
        }
    }

    /// <summary>
    /// True when doubling any one record would exceed its own maximum: 60 on a 100 maximum would
    /// become 120.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool flag = false;
        SFSObject bet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (flag)
                break;
            bet = (SFSObject)allBets.GetSFSObject(i);
            double betamt = bet.GetDouble(betAmount);
            double maxBetLimitValue = (double)(bet.GetInt(maxbetlimit));
            if (betamt + betamt > maxBetLimitValue)
            {
                flag = true;
            }
        }
        return flag;
    }

    /// <summary>
    /// Returns false as soon as doubling any number's total would pass STRAIGHTMAX; true means
    /// doubling keeps every number within the cap.
    /// </summary>
    bool isStriaghtPlayReached()
    {
        bool flag = true;
        for (int i = 0;i < doublearrbets.Length&&flag;i++)
        {
            if (doublearrbets[i] + doublearrbets[i] > STRAIGHTMAX)
            {
                flag = false;
            }
        }
        return flag;
    }

    void updatePayoutsDetails()
    {
    }

    /// <summary>
    /// Doubles every record on the table. Leftover chips are recommitted first, so they need twice
    /// totalBet in balance: 100 left over with 150 in balance is refused. A record reaching its
    /// maximum exactly, such as 50 on a 100 maximum, is raised to 100. Once totalBet reaches the
    /// table limit, the method returns before the remaining records.
    /// </summary>
    public void DoubleBet()
    {
        if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please",1);
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount",1);
            return;
        }
        if (!isStriaghtPlayReached())
        {
            ShowTweenLabel("Max Straight Bet Reached ",1);
            return;
        }
        if (isAnyBetReachedMaxBet())
        {
            ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double",1);
            return;
        }
        if((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
        {
            ShowTweenLabel("Insufficient Balance!",1);
            return;
        }
        if (!bIsWheelRotating && dBalance - totalBet >= 0 && BetAcceptFlag )
        {
            if (dBalance - totalBet >= 0)
            {
                if (!bIsnewBet)
                    dBalance = dBalance - totalBet;
            }
            bIsnewBet = true;
            results.ClearBet();
            AppendPrevResult();
            bIsRebetNSpinOn = false;

            for (int i = 0; i < allBets.Size(); i++)
            {
                double tempbetAmt = ((SFSObject)allBets.GetSFSObject(i)).GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)
                {
                    return;
                }
                // A record already at its maximum stays as it is and an alert is shown; the loop
                // continues with the next record.
                if (tempbetAmt == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!",1);
                }
                else
                {
                    double dAmount = tempbetAmt;
                    if (tempbetAmt + tempbetAmt >= allBetsInfo[i].maxBet)
                    {
                        dAmount = allBetsInfo[i].maxBet - tempbetAmt;
                        totalBet = totalBet + dAmount;//in game variable
                        tempbetAmt = allBetsInfo[i].maxBet;
                        dBalance = dBalance - dAmount;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
                    }
                    else
                    {
                        totalBet = totalBet + tempbetAmt;//in game variable
                        dBalance = dBalance - tempbetAmt;
                        if (dBalance < 0)
                        {
                            return;
                        }
                        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
                        tempbetAmt = tempbetAmt + tempbetAmt;

                    }
                    if (totalBet > (double)this.maxTotalBetLimit)
                    {
                        tempbetAmt = (double)this.maxTotalBetLimit - (totalBet - tempbetAmt);
                        totalBet = (double)this.maxTotalBetLimit;
                        bIsTableMaxBetLimit = true;
                    }
                    totalBetLabel.text = totalBet.ToString();

                    List<Transform> chips = allBetsInfo[i].chipsPlaced;
                    // The new stack starts where the old stack's first chip was, read before those
                    // chips are destroyed.
                    chipPos = chips[0].position;

                    removePlacedChips(allBetsInfo, i);
                    try
                    {
                        List<double> amount = FindChips(tempbetAmt);
                        List<Transform> chipsarr = new List<Transform>();
                        foreach (var item in amount)
                        {
                            chipsarr.Add(InstantiateChip(item, pfChipPlaced));
                        }
                        allBetsInfo[i] = new betInfo(chipsarr, null, allBetsInfo[i].maxBet);
                    }
                    catch (Exception e)
                    {
                        Debug.Log("exception in double bet");
                    }
                    // The record's amount is updated after the images, so both lists describe the
                    // same stake.
                    allBets.GetSFSObject(i).PutDouble(betAmount, tempbetAmt);

                }

            }
            GetComponent<AudioSource>().clip = clipSound;
            GetComponent<AudioSource>().Play();
            // The per-number totals double along with the bets.
            doubleStriaghtBets();
            doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
            doubleButton.GetComponent<tweenButton>().StopTweening();
        }
        else
        {
            if (!BetAcceptFlag)
            {
                ShowTweenLabel("No More Play Please",1);
            }
        }
    }

    void doubleStriaghtBets()
    {
        for (int i = 0; i < doublearrbets.Length; i++)
        {
            doublearrbets[i] *= 2;
        }
    }
    /// <summary>
    /// The player accepts the pending wallet update.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }

    private void strtBlinkRefresh()
    {

        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Replaces the balance with the pending wallet total, less this round's stake when it is not
    /// yet in that wallet, and re-splits it into whole and fractional parts. dBalance holds the
    /// whole part and fractdBalance the fraction.
    /// </summary>
    private void stopBlinkRefresh()
    {

        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
        // A stake placed this round is not in the pending wallet, so it is subtracted. 500.75
        // pending with 100 staked gives 400.75: dBalance 400 and fractdBalance 0.75.
        double_dBalance = refreshAmt - (bIsnewBet ? totalBet : 0);
        refreshAmt = 0;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance);
        isRefreshTaken = false;

    }

    /// <summary>
    /// Alternates the refresh sprites every 0.4 seconds until stopped. It accepts the refresh on
    /// its own when tot enters the window from redZone up to totalTimer.
    /// </summary>
    private IEnumerator blinkButton()
    {
        float timer = 0f;

        timer += Time.deltaTime;
        while (timer > 0)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(.4f);
            if (tot >= redZone && tot < totalTimer)
            {
                stopBlinkRefresh();
            }
        }

    }

    /// <summary>
    /// isButtonClickExit marks the exit as the player's, so the CLOSE_GAME reply makes loadLobby
    /// switch scene. Without an open socket, only an alert is shown.
    /// </summary>
    public void LevelSelect()
    {
        if (SocketHandler.Inst.socketopen)
        {
            isButtonClickExit = true;
            isleavetableClick = true;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("ROULETTE_ZERO_3D_TWO_CLOSE_GAME"));
        }
        else
            showAlertBox("Server Disconnected, please close the game !", 2);
    }
    /*
     Quits the application here.
     */

    public void quitApplicationHere()
    {
        showAlertBox("Please Wait Network is not Responding", 2);
    }
    void sendLeaveTableCommand()
    {
    }
    /// <summary>
    /// Clears the last scene name, loads the main menu and removes this component; nothing happens
    /// unless the player asked to leave.
    /// </summary>
    void loadLobby()
    {
        if (isButtonClickExit == true)
        {
            GS.Inst.LastScene_name = "";
            SceneManager.LoadScene("MainMenu");
            Destroy(this);
        }

    }
    void reset()
    {
    }
    /// <summary>
    /// Subtracts the even share of betamt from each covered number. It does so only where the
    /// rounded total is at least the rounded share, so a number's total is not driven below about
    /// zero.
    /// </summary>
    private void clearBetamountsArray(int[] clearson, double betamt)
    {
        double arrlength = (double)clearson.Length;
        double individualbetamt = betamt / arrlength;
        for (int i = 0; i < clearson.Length; i++)
        {
            if (System.Math.Round(doublearrbets[(clearson[i])]) >= System.Math.Round(individualbetamt))
            {
                doublearrbets[(clearson[i])] = doublearrbets[(clearson[i])] - individualbetamt;
            }
        }
    }
    /// <summary>
    /// Maps a bet type and position to the wheel numbers the bet covers, with 37 standing for "00"
    /// as HistoryContent prints it. Positions the switch does not list return null.
    /// </summary>
    public int[] getnos(int bettype, int betpos)
    {
        switch (bettype)
        {
            case OTHERBETS:
                switch (betpos)
                {
                    // The 18 numbers 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34
                    // and 36; position 2 gives the other 18 numbers from 1 to 36.
                    case 1:
                        {
                            int[] arr = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                if (i < 5 || (i > 8 && i < 14))
                                {
                                    arr[i] = 2 * i + 1;
                                }
                                else
                                {
                                    arr[i] = 2 * (i + 1);
                                }
                            }
                            return arr;
                        }
                    case 2:
                        {
                            int[] arr = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                if (i < 5 || (i > 8 && i < 14))
                                {
                                    arr[i] = 2 * (i + 1);
                                }
                                else
                                {
                                    arr[i] = 2 * i + 1;
                                }
                            }
                            return arr;
                        }
                    // Positions 3 to 6 give the evens, the odds, 1 to 18 and 19 to 36.
                    case 3:
                        {
                            int[] arr = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                arr[i] = 2 * (i + 1);
                            }
                            return arr;
                        }
                    case 4:
                        {
                            int[] arr = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                arr[i] = 2 * i + 1;
                            }
                            return arr;
                        }
                    case 5:
                        {
                            int[] arr = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                arr[i] = i + 1;
                            }
                            return arr;
                        }
                    case 6:
                        {
                            int[] arr = new int[18];
                            for (int i = 0; i < 18; i++)
                            {
                                arr[i] = i + 19;
                            }
                            return arr;
                        }
                }
                break;
            case STRAIGHT:
                {
                    int[] arr = { betpos };

                    return arr;
                }
            case SPLIT:
                {
                    int[] arr = new int[2];

                    // Positions are grouped by 11: 1 gives 1 and 4, 12 gives 2 and 5, and 23 gives
                    // 3 and 6. From 34 on they give pairs of neighbours, 34 giving 1 and 2 and 46
                    // giving 2 and 3.
                    switch ((betpos - 1) / 11)
                    {
                        case 0:
                            arr[0] = 3 * betpos - 2;
                            arr[1] = 3 * betpos + 1;
                            return arr;
                        case 1:
                            arr[0] = 3 * (betpos - 11) - 1;
                            arr[1] = 3 * (betpos - 11) + 2;
                            return arr;
                        case 2:
                            arr[0] = 3 * (betpos - 22) + 0;
                            arr[1] = 3 * (betpos - 22) + 3;
                            return arr;
                        case 3:
                        case 4:
                        case 5:
                            arr[0] = 3 * ((betpos - 34) % 12) + 1 + ((betpos - 34) / 12);
                            arr[1] = 3 * ((betpos - 34) % 12) + 2 + ((betpos - 34) / 12);
                            return arr;
                        default:
                            return arr;
                    }
                }
            case STREET:
                {
                    // Position p covers 3p-2 to 3p, so 1 gives 1, 2 and 3.
                    int[] arr = { 3 * betpos - 2, 3 * betpos - 1, 3 * betpos };
                    return arr;
                }
            case CORNER:
                {
                    int[] arr = new int[4];
                    // Below 12, position 1 covers 1, 2, 4 and 5. From 12 on the numbering shifts:
                    // 12 covers 2, 3, 5 and 6, and 22 covers 32, 33, 35 and 36.
                    if (betpos < 12)
                    {
                        arr[0] = 3 * betpos - 2;
                        arr[1] = 3 * betpos - 1;
                        arr[2] = 3 * betpos + 1;
                        arr[3] = 3 * betpos + 2;
                    }
                    else
                    {
                        arr[0] = 3 * ((betpos + 1) % 12) - 1;
                        arr[1] = 3 * ((betpos + 1) % 12) + 0;
                        arr[2] = 3 * ((betpos + 1) % 12) + 2;
                        arr[3] = 3 * ((betpos + 1) % 12) + 3;
                    }
                    return arr;
                }
            case FIVE:
                // Combinations of 0 and 37 with the lowest numbers; positions 4 and 7 are not
                // listed.
                switch (betpos)
                {
                    case 1:
                        {
                            int[] five = { 0, 37 };
                            return five;
                        }
                    case 2:
                        {
                            int[] five = { 0, 1 };
                            return five;
                        }
                    case 3:
                        {
                            int[] five = { 0, 2 };
                            return five;
                        }
                    case 5:
                        {
                            int[] five = { 3, 0 };
                            return five;
                        }
                    case 6:
                        {
                            int[] five = { 0, 1, 2 };
                            return five;
                        }
                    case 8:
                        {
                            int[] five = { 2, 0, 3 };
                            return five;
                        }
                    case 9:
                        {
                            int[] five = { 0, 1, 2, 3 };
                            return five;
                        }
                }
                break;
            case LINE:
                {
                    // Position p covers six numbers from 3p-2, so 1 gives 1 to 6.
                    int[] arr = { 3 * betpos - 2, 3 * betpos - 1, 3 * betpos, 3 * betpos + 1, 3 * betpos + 2, 3 * betpos + 3 };
                    return arr;
                }
            // Dozens are 1 to 12, 13 to 24 and 25 to 36; columns 1, 2 and 3 step by 3 from their
            // first number.
            case DOZEN:
                switch (betpos)
                {
                    case 1:
                        {
                            int[] dozen = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                dozen[i] = i + 1;
                            }
                            return dozen;
                        }
                    case 2:
                        {
                            int[] dozen = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                dozen[i] = 12 + (i + 1);
                            }
                            return dozen;
                        }
                    case 3:
                        {
                            int[] dozen = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                dozen[i] = 24 + (i + 1);
                            }
                            return dozen;
                        }
                }
                break;
            case COLUMN:
                switch (betpos)
                {
                    case 1:
                        {
                            int[] column = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                column[i] = 3 * i + 1;
                            }
                            return column;
                        }
                    case 2:
                        {
                            int[] column = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                column[i] = 3 * i + 2;
                            }
                            return column;
                        }
                    case 3:
                        {
                            int[] column = new int[12];
                            for (int i = 0; i < 12; i++)
                            {
                                column[i] = 3 * i + 3;
                            }
                            return column;
                        }
                }
                break;
            default:
                return null;
        }
        return null;
    }

    #endregion
}
