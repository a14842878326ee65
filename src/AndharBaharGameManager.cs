/*
 * Runs the client side of a timed two-sided card game. It requests the game state on start, keeps
 * the balance and the bets placed on the two regions, stacks chip images, and sends the stakes to
 * the socket server when the betting window closes. OnGameMoveResponse is the single entry point
 * for server replies and dispatches by event name: GAME_INFO builds the table, START_SPIN deals
 * the hand and schedules the next one, WIN and LOSE set the win label, and TIMER_INFO corrects the
 * countdown. Bets are kept twice: once for the current hand (allBets and the allBetsInfo lists)
 * and once as a rebet copy (PreviousallBets and the previousBetsInfo lists). ClearAllBets, Rebet
 * and ClearPreviousBetInfo move the chips and totals between these two copies.
 */
using DG.Tweening;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using HelperFunction;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using ZenvadexGamingAssets;
using Sfs2X.Entities.Data;

public class AndharBaharGameManager : CoreGameManager , IGameManager
{
    /// <summary>
    /// Set in Awake. Every later Instance call returns whichever component woke most recently.
    /// </summary>
    private static AndharBaharGameManager _instance;
    /// <summary>
    /// A null instance is only logged, so a caller that runs before Awake gets null and must check
    /// for it.
    /// </summary>
    public static AndharBaharGameManager Instance
    {
        get
        {
            if(_instance == null)
            {
                Debug.Log("Instance is null");
            }
            return _instance;
        }
    }
    public int totv;
    string delay;
    string delayAtStart;
    /// <summary>
    /// Milliseconds until the next hand, taken from nextHandStart in a START_SPIN reply. Waits
    /// divide it by 1000 before use.
    /// </summary>
    public double delayAtStartCount = 0;
    private int delayNo = 0;
    public bool canUpdateTimer = false;
    /// <summary>
    /// Past results, newest first. The results UI is redrawn from this list each time it changes.
    /// </summary>
    private List<string> splitAndarBaharRes = new List<string>();

    //To update the balance accordingly
    public double double_dBalance { get; protected set; }
    /// <summary>
    /// Integer part of the wallet, stored as a double. Bets subtract from it, clears and refunds
    /// add back to it, and the balance shown on screen is built from it.
    /// </summary>
    public double dBalance { get; protected set; }
    /// <summary>
    /// Fractional part of the wallet. For a wallet of 1234.75, dBalance is 1234 and fractdBalance
    /// is 0.75.
    /// </summary>
    public double fractdBalance { get; protected set; }
    public string playerName { get; protected set; }
    public string totalBetLabel;
    public string previousTotalBetLabel;
    private bool iscorrectionTime;
    private bool isleavetableClick = false;
    int calsec;

    [HideInInspector]
    public double minBet = 10;

    public bool canSendBetDetails = false;
    public bool handPlayed = false;
    //Rebet variable
    private static bool bIsRebet = false;
    bool cardsDistributionDone = false;
    GameObject rebetButton;
    public bool isStarted = false;
    [SerializeField]
    public GameObject RaycastBlocker;
    [SerializeField]
    private AudioClip betPlacementAudio;
    [SerializeField]
    private AudioClip buttonClick = null;
    internal bool canBet;
    double tempDBalance = 0;

    [SerializeField]
    protected Button MenuButton = null;
    [SerializeField]
    protected Button HistoryBtn = null;
    [SerializeField]
    protected Button RulesBtn = null;
    [SerializeField]
    protected Button LeaveBtn = null;
    [SerializeField]
    protected GameObject raycastMenu = null;
    private bool isMenuClosed = true;
    string loadLevelLabel = "AndarBaharTimer";

    public event ProvideTimerValue timerSubScription;
    public event ProvideDelayValue DelayTimerSubScription;
    public static event ProvideHouseCardDetails cardsDetailsSubScription;
    public event ProvideCardsDetails AndarBaharCardsDetailSubScription;
    public static event ProvideWinningDetails winningDetailsSubScription;
    public static event ClearCardDetails clearCardDetailsSubScription;
    public static event OnClear onClear;

    public bool BisRebet
    {
        get
        {
            return bIsRebet;
        }
    }

    public bool bUpdateTheTimer
    {
        get
        {
            return canUpdateTimer;
        }

        set
        {
            canUpdateTimer = value;
        }
    }

    /// <summary>
    /// In this class gameOn is only ever assigned true, by Update. AddSFSBetObject refuses bets
    /// until the first frame in which no bet send is pending.
    /// </summary>
    private bool gameOn = false;
    [SerializeField]
    Transform pfChipPlaced;
    [SerializeField]
    List<Transform> ActiveChips = null;
    [SerializeField]
    List<Transform> andarBaharBetregion = null;
    public List<Sprite> SpriteChips;
    IEnumerator winningDetailsIenum;
    /// <summary>
    /// Vertical spacing for stacked chips. It grows by 6.5 for each extra chip in a stack and
    /// returns to 6.5 when a new stack starts.
    /// </summary>
    private float incrementValue = 6.5f;

    //Timer Variables
    [SerializeField]
    TimerGameModule timeModule = null;
    [SerializeField]
    TimerControllerModule timerController = null;
    [SerializeField]
    AudioClip countDownMini;
    public bool keepAlerting = false;
    private float outOFocusTime = 0;
    private int pauseCounter = 0;
    Color textColor;
    public bool hasSelected = false;
    bool hasnotPlacedAnyBet = false;
    bool canClear = false;
    private int count = 0;
    private int counter = 0;
    private Vector2 chipsPos = new Vector2(0, 0);
    /// <summary>
    /// Bet position of the last region whose first bet went through CheckOverRideBets. -1 means
    /// none has been recorded since the last clear.
    /// </summary>
    int previousBetPos = -1;
    bool isNormalRebetAndar = false;
    bool isNormalRebetBahar = false;
    Transform Default = null;
    string winamount;
    /// <summary>
    /// Registers the singleton before any Start runs and sets the countdown length passed to the
    /// timer modules and to StartTimer.
    /// </summary>
    private void Awake()
    {
        _instance = this;
        timerLimit = 40;
    }

    /// <summary>
    /// Chip selection and the end of card dealing reach this manager only while it is enabled.
    /// OnDisable removes the same handlers so a disabled manager receives neither.
    /// </summary>
    private void OnEnable()
    {
        ChipsController.onSelectedChip += AddChip;
        CardsController.DistributionDone += DoneDistributing;
    }

    //To unsubscribe actions
    private void OnDisable()
    {
        ChipsController.onSelectedChip -= AddChip;
        CardsController.DistributionDone -= DoneDistributing;
    }

    private void OnDestroy()
    {
    }

    private void Start()
    {
        // The scene must contain an object tagged NetworkManager that carries that component.
        // Without it this line throws and nothing after it runs.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        // The timer and the table start with the reply (ANDAR_BAHAR_GAME_INFO in OnGameMoveResponse),
        // which brings the time, the wallet and the past results.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("ANDAR_BAHAR_GAME_INFO"));
        ButtonHistory.interactable = true;
        ButtonRules.interactable = true;
        MenuButton.gameObject.SetActive(false);
        ButtonHistory.gameObject.SetActive(true);
        ButtonLeave.gameObject.SetActive(true);
        ButtonRules.gameObject.SetActive(true);
        androidIcon.gameObject.SetActive(true);
    }

    /// <summary>
    /// Must run after the GAME_INFO reply has set networkManager.timeValue and dataObject. It reads
    /// both: tot comes from the first, and the past results come from the second.
    /// </summary>
    private void Intialize()
    {
        tot = networkManager.timeValue;
        RaycastBlocker.SetActive(true);
        UiManager.Instance.EnableDisableBtn(false, Buttons.All);
        MenuButton.gameObject.SetActive(false);
        HistoryWindow.SetActive(false);
        RulesWindow.SetActive(false);
        iscorrectionTime = true;
        canBet = true;
        //Assigning new list
        allBetsInfo = new List<betInfo>();
        allBetsInfoAndar = new List<betInfo>();
        allBetsInfoBahar = new List<betInfo>();
        allBets = new SFSArray();
        //Previous
        previousBetsInfo = new List<betInfo>();
        previousBetsInfoAndar = new List<betInfo>();
        previousBetsInfoBahar = new List<betInfo>();
        PreviousallBets = new SFSArray();
        isStarted = true;
        StartCoroutine(GetBalance());
        // Sets previousResultIsSet. AppendCardToHistory waits on that flag, so history appends
        // from START_SPIN stay on hold until this has run.
        GetPreviousResult(dataObject);
    }
    #region NORMAL
    /// <summary>
    /// Stores the real time of the latest pause and counts pauses. Nothing in this class reads
    /// either value back.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            outOFocusTime = Time.realtimeSinceStartup;
            pauseCounter++;
        }
    }

    /// <summary>
    /// nextHandStart is a millisecond delay. The table stays blocked behind the alert until
    /// StartCardController finishes waiting for it.
    /// </summary>
    public void DoTheWaitingGamePlay(ISFSObject dataObject)
    {
        // double.Parse throws if nextHandStart is missing or not numeric.
        double nextHandStart = double.Parse(dataObject.GetUtfString("nextHandStart"));
        Debug.Log($"timerValue @ start {tot} & {delayAtStartCount} & {nextHandStart}");
        UiManager.Instance.ShowAlertBox("Next Round will Start in few seconds ", 3);
        RaycastBlocker.SetActive(true);
        keepAlerting = true;
        StartCoroutine(StartCardController(dataObject, true, (float)nextHandStart));
        Debug.Log("tot above 40");
    }

    public void DoTheNormalGamePlay(ISFSObject dataObject)
    {
        StartCoroutine(StartCardController(dataObject, false));
        Debug.Log(MethodBase.GetCurrentMethod().Name + "was called first");
        Debug.Log("tot above !40");
    }


    /// <summary>
    /// A pending send flag is consumed in exactly one frame. When the total is zero the send is
    /// made with bEmpty set to true.
    /// </summary>
    private void Update()
    {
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
        else
        {
            // Set in every frame without a pending send, which opens AddSFSBetObject for bets.
            gameOn = true;
        }
        // Close sets this flag, so the scene change happens on the next frame instead of inside
        // the button handler.
        if (isleavetableClick)
        {
            isleavetableClick = false;
            loadLobby();
        }
    }

    /// <summary>
    /// Runs on every physics step, so the network alert is raised again for as long as the socket
    /// stays closed.
    /// </summary>
    private void FixedUpdate()
    {
        ChechNetwork();
    }

    /// <summary>
    /// 37 through 40 is the locked band: betting is blocked and the text turns red. Any other
    /// value, including 36, allows bets.
    /// </summary>
    private void SetTimerValue(int tot)
    {
        if (tot > 36 && tot <= 40)
        {
            canBet = false;
            textColor = new Color(255, 0, 0, 255);
        }
        else
        {
            canBet = true;
            textColor = new Color(255, 255, 255, 255);
        }
        timerSubScription?.Invoke(tot, textColor);
    }
    private void AddChip(GameObject gameObject)
    {
        var temp = Convert.ToDouble(gameObject.name);
        betAmt = temp;
        hasSelected = true;
    }

    /// <summary>
    /// WinningDetails waits on this flag and clears it again once the winnings are shown.
    /// </summary>
    void DoneDistributing()
    {
        cardsDistributionDone = true;
    }

    public void DisableRebetFlag(bool flag)
    {
        bIsRebet = flag;
    }

    public void TurnInteractionOnandOff(bool flag)
    {
    }

    public void TurnHistoyWindowOn(bool flag)
    {

        HistoryWindow.SetActive(flag);
        IsWindowOpened = true;
        AudioManager.instance.PlaySound(buttonClick);

    }

    public void TurnRulesWindowOn(bool flag)
    {
        RulesWindow.SetActive(flag);
        IsWindowOpened = true;
        AudioManager.instance.PlaySound(buttonClick);
    }

    /// <summary>
    /// The flags end up reflecting only the last child visited, so the Bahar area decides whenever
    /// it has children. The Andar area decides only when the Bahar area is empty, and with no
    /// children at all canClear keeps its earlier value. Calling ClearPreviousBetInfo(false) only
    /// logs.
    /// </summary>
    public void checkIfActiveOrNot()
    {
        var andarAreaPlacedChips = ActiveChips[0];
        var baharAreaPlacedChips = ActiveChips[1];

        foreach (Transform chip in andarAreaPlacedChips)
        {

            if (chip.gameObject.activeSelf)
            {
                ClearPreviousBetInfo(false);
                hasnotPlacedAnyBet = false;
                canClear = false;
            }
            else
            {
                hasnotPlacedAnyBet = true;
                canClear = true;
            }
        }
        foreach (Transform chip in baharAreaPlacedChips)
        {
            if (chip.gameObject.activeSelf)
            {
                ClearPreviousBetInfo(false);
                hasnotPlacedAnyBet = false;
                canClear = false;

            }
            else
            {
                hasnotPlacedAnyBet = true;
                canClear = true;
            }
        }
        // When the last chip seen is hidden, the rebet copy is wiped so the next hand starts with
        // no rebet.
        if (canClear)
        {
            ClearPreviousBetInfo(true);
        }
    }

    /// <summary>
    /// With v set to false the method only logs. With true it empties the rebet array, destroys the
    /// rebet chips, and resets both totals and the first-side counter.
    /// </summary>
    private void ClearPreviousBetInfo(bool v)
    {
        Debug.Log($"PreviousBets{PreviousallBets.GetDump()}");

        if (v)
        {
            // Elements are removed from the end one at a time until the array is empty.
            int size = PreviousallBets.Size() - 1;
            while (PreviousallBets.Size() != 0)
            {
                PreviousallBets.RemoveElementAt(size);
                size = PreviousallBets.Size() - 1;
            }
            foreach (var _allBetsInfo in previousBetsInfoAndar)
            {
                if (_allBetsInfo.chipsPlaced[0] != null)
                {
                    foreach (Transform chip in _allBetsInfo.chipsPlaced)
                    {
                        Destroy(chip.gameObject);
                    }
                }
            }
            foreach (var _allBetsInfo in previousBetsInfoBahar)
            {
                if (_allBetsInfo.chipsPlaced[0] != null)
                {
                    foreach (Transform chip in _allBetsInfo.chipsPlaced)
                    {
                        Destroy(chip.gameObject);
                    }
                }
            }
            previousBetsInfoAndar.Clear();
            previousBetsInfoBahar.Clear();
            totalBet = 0;
            prevBetTotal = 0;
            previousBetPos = -1;
            counter = 0;
        }

    }

    /// <summary>
    /// Copies the wallet from networkManager and splits it into integer and fractional parts. The
    /// single short wait exists only so the method can run as a coroutine.
    /// </summary>
    IEnumerator GetBalance()
    {
        float timeDelta = Time.deltaTime;
        double_dBalance = networkManager.DRealChips;
        Debug.Log($"NetworkManagerRealChips{ networkManager.DRealChips.ToString()}");

        // The cast truncates toward zero. A wallet of 99.9 gives 99 and 0.9.
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        playerName = networkManager.userID;

        yield return new WaitForSeconds(0.01f);
    }

    private bool redZoneActivityCompleted = false;

    /// <summary>
    /// delayCount is in milliseconds. next is passed through to the card controller with the
    /// dealing data.
    /// </summary>
    public IEnumerator StartCardController(ISFSObject dataObj, bool next, float delayCount = 0)
    {
        // Example: a delay of 2500 waits 2.5 seconds. With the default of 0 the rest runs on the
        // first frame.
        yield return new WaitForSeconds(delayCount / 1000);
        if (UiManager.Instance.alertBoxActive)
        {
            UiManager.Instance.CloseAlertBox();
        }
        // Passing false skips the refund and prompt path. It hides this hand's chips, and on a
        // rebet also the rebet chips, and keeps the previous total, which is what the rebet check
        // below reads.
        ClearAllBets(false);
        // A rebet lasts one hand; its chips are hidden above and its total is kept to offer again.
        bIsRebet = false;
        Debug.Log($"card Name is{ dataObj.GetDump()}");
        //This calls the card controller
        cardsDetailsSubScription?.Invoke(dataObj, next);

        // In this class handPlayed is set true only by Rebet, so the prompt appears only after a
        // hand that was rebet and still has rebet chips recorded.
        if ((previousBetsInfoAndar.Count != 0 && handPlayed) || (previousBetsInfoBahar.Count != 0 && handPlayed))
        {
            // The balance must stay strictly above the previous total. With a balance of 500 and a
            // previous total of 500 the rebet is refused.
            if (dBalance - prevBetTotal > 0)
            {
                UiManager.Instance.EnableDisableBtn(true, Buttons.Rebet);
                ShowAlert("Please click on Rebet", true);
                RaycastBlocker.SetActive(true);
            }
            else
            {
                yield return null;
                ShowAlert("Insufficient Balance to Play on Rebet Amount ", true);
                previousBetPos = -1;
                ClearPreviousBetInfo(true);
                UiManager.Instance.SetPlayAmout("");
                bIsRebet = false;
            }
        }
        else
        {
            keepAlerting = false;
            Debug.Log($"DelayAfterBlock{ delayCount}");
        }
        // Cleared on every call, so each hand needs a fresh Rebet before the prompt can appear
        // again.
        handPlayed = false;
    }

    public Button ButtonHistory = null;
    public Button ButtonLeave = null;
    public Button ButtonRules = null;
    public GameObject androidIcon = null;

    /// <summary>
    /// Toggles the menu. Opening drops the three buttons to staggered heights with a bounce;
    /// closing pulls all of them back to -30. Either way, input is briefly blocked.
    /// </summary>
    void OpenButtonTabsInMenu()
    {
        if (isMenuClosed == true)
        {
            // The durations grow down the list, so each lower button lands after the one above it.
            HistoryBtn.transform.DOLocalMoveY(-90, 0.55f).SetEase(Ease.OutBounce);
            RulesBtn.transform.DOLocalMoveY(-137, 0.75f).SetEase(Ease.OutBounce);
            LeaveBtn.transform.DOLocalMoveY(-183, 1.0f).SetEase(Ease.OutBounce);
            isMenuClosed = false;
            Clickedcoroutine();

        }
        else
        {
            HistoryBtn.transform.DOLocalMoveY(-30, 0.3f).SetEase(Ease.InBack);
            RulesBtn.transform.DOLocalMoveY(-30, 0.45f).SetEase(Ease.InBack);
            LeaveBtn.transform.DOLocalMoveY(-30, 0.55f).SetEase(Ease.InBack);
            isMenuClosed = true;
            Clickedcoroutine();
        }
    }

    public void OpenMenu()
    {
        OpenButtonTabsInMenu();
    }

    /// <summary>
    /// The coroutine is started by name, so renaming ButtonClickable breaks this call without a
    /// compile error.
    /// </summary>
    public void Clickedcoroutine()
    {
        StartCoroutine("ButtonClickable");
    }
    /// <summary>
    /// Blocks input to the menu for 0.55 s, which matches the longest closing tween and the first
    /// opening one.
    /// </summary>
    IEnumerator ButtonClickable()
    {
        float wait = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(wait);
        raycastMenu.SetActive(false);
    }
    #endregion

    #region PREVIOUS_RESULT
    /// <summary>
    /// Fills the results list from the pastresults field, and then marks the past results as
    /// loaded.
    /// </summary>
    public void GetPreviousResult(ISFSObject dataObj)
    {
        var pastResult = dataObj.GetUtfString("pastresults");
        Debug.Log($"pastResults{pastResult}");
        var previousResults = HelperFunction.HelperFunction.SplitResult(pastResult);
        // The split array is walked backwards, so its last element ends up first in
        // splitAndarBaharRes.
        for (int i = previousResults.Length - 1; i >= 0; i--)
        {
            splitAndarBaharRes.Add($"{previousResults[i]}");
        }
        UiManager.Instance.SetPreviousResult(splitAndarBaharRes);
        previousResultIsSet = true;
        Debug.Log($"First call was {MethodBase.GetCurrentMethod().Name}");
    }
    bool previousResultIsSet = false;
    /// <summary>
    /// delay is in milliseconds and measured in real time, so a zero timescale does not stall it.
    /// </summary>
    IEnumerator AppendCardToHistory(ISFSObject dataObj, float delay)
    {
        // Started at the same time as the next-hand StartCardController, so the history and the
        // next hand appear together.
        yield return new WaitForSecondsRealtime(delay / 1000);
        string _pastResultCard = dataObj.GetUtfString("dealerCard");
        Debug.Log($"PastResultCard{_pastResultCard}");

        string _pastResultTag = dataObj.GetUtfString("result");
        // Waits until GAME_INFO has loaded the past results, so the new entry is not added to an
        // empty list.
        yield return new WaitUntil(() => previousResultIsSet);
        if (splitAndarBaharRes.Count <= 5)
        {
            splitAndarBaharRes.Add($"{_pastResultCard}-{_pastResultTag}");
            yield return null;
        }
        // Once the list holds more than five entries, the oldest entry is dropped and the new one
        // goes in front as result-card. With 6 entries the count stays at 6.
        splitAndarBaharRes.RemoveAt(splitAndarBaharRes.Count - 1);
        splitAndarBaharRes.Insert(0, $"{_pastResultTag}-{_pastResultCard}");
        UiManager.Instance.SetPreviousResult(splitAndarBaharRes);
    }
    #endregion
    #region WINNING_DETAIL
    /// <summary>
    /// Shows the winner only after the dealing animation reports done, plus half a second. Then it
    /// refreshes the balance and turns the history, rules and exit buttons back on.
    /// </summary>
    IEnumerator WinningDetails(ISFSObject dataObj)
    {
        // Waits for DoneDistributing, which CardsController.DistributionDone triggers.
        yield return new WaitUntil(() => cardsDistributionDone);
        yield return new WaitForSecondsRealtime(0.5f);
        winningDetailsSubScription?.Invoke(dataObj);
        UiManager.Instance.SetBalance(dBalance, double_dBalance, fractdBalance);
        // Reset here so that the next hand's winnings wait for its own deal.
        cardsDistributionDone = false;

        UiManager.Instance.EnableDisableBtn(true, Buttons.History);
        UiManager.Instance.EnableDisableBtn(true, Buttons.Rules);
        UiManager.Instance.EnableDisableBtn(true, Buttons.Exit);
    }
    #endregion PREVIOUS_RESULT
    int srNoCount = 0;
    int flag = 0;
    string ClubedResult;
    string m_sHandID;

    [SerializeField]
    UnityEngine.UI.Text m_Result = null;
    [SerializeField]
    UnityEngine.UI.Text m_lPlayLabel = null;
    [SerializeField]
    UnityEngine.UI.Text m_lWonLabel = null;
    [SerializeField]
    UnityEngine.UI.Text m_lNoLabel = null;
    [SerializeField]
    UnityEngine.UI.Text m_lHandIDLabel = null;

    #region PlaceBet
    /// <summary>
    /// Handles one click on a bet region with the selected chip. The click either adds a new stack
    /// or merges into the side's existing stack through CheckOverRideBets. Both paths charge the
    /// balance and add to the total.
    /// </summary>
    public override void AddSFSBetObject(IBetRegion betRegion)
    {
        AndharBaharBetRegion mcurrentBetUI = betRegion as AndharBaharBetRegion;

        int bettype = (int)mcurrentBetUI.BetType;
        int betpos = (int)mcurrentBetUI.BetPos;
        string betPositionString = betpos.ToString();
        // this is the current BetAmount 
        double betAmt = Instance.BetAmt;
        string innerPosition = betPositionString;
        Vector2 vector2 = mcurrentBetUI.gameObject.transform.position;

        /*
         * Here we are breaking if it does not pass the check of bet not placed
         * or if the game is started than, by default it is set False so we need to enable it
         * and not valid certain condition */
        if (!gameOn || !CheckValidness(bettype, innerPosition, betAmt))
        {
            return;
        }
        if (BetAmt != 0)
        {
            UiManager.Instance.EnableDisableBtn(true, Buttons.Clear);
        }
        // The total and balance change before the merge check, so a merged bet is charged exactly
        // like a new stack.
        totalBet += betAmt;
        totalBetLabel = totalBet.ToString();
        dBalance -= betAmt;
        mcurrentBetUI.SetBetAmt();

        // The position parsed from the region is passed as the last argument. A true result means
        // the chips were restacked and the arrays already updated, so no new entry is added below.
        if (CheckOverRideBets(mcurrentBetUI, vector2, betAmt, BisRebet, int.Parse(innerPosition)))
        {
            return;
        }
        //Instantiates the chips in the 
        Transform chipsPlaced = InstantiateChips(mcurrentBetUI, betAmt, vector2);
        tempChipsBetAmt = betAmt;
        int innerPos = int.Parse(innerPosition);
        // Position 0 is recorded as Andar and 1 as Bahar. Any other value adds a chip image and a
        // server entry but no side record.
        switch (innerPos)
        {
            case 0:
                {
                    allBetsInfoAndar.Add(new betInfo(chipsPlaced, innerPos, 0, "", 0));
                    previousBetsInfoAndar.AddRange(allBetsInfoAndar);
                    findChipsBetAmtAndar = betAmt;
                    // counter is 0 only for the first bet since the last clear. That bet decides
                    // which side owns index 0 in allBets, and CheckOverRideBets relies on this
                    // later.
                    if (counter == 0)
                    {
                        isAndarPos = true;
                        isBaharPos = false;
                    }
                    counter++;
                    break;
                }
            case 1:
                {
                    allBetsInfoBahar.Add(new betInfo(chipsPlaced, innerPos, 0, "", 0));
                    previousBetsInfoBahar.AddRange(allBetsInfoBahar);
                    findChipsBetAmtBahar = betAmt;
                    if (counter == 0)
                    {
                        isBaharPos = true;
                        isAndarPos = false;
                    }
                    counter++;
                    break;
                }
        }
        // The same SFSObject is added to both the live array and the rebet array, so an amount
        // written through either array shows in both.
        SFSObject temObject = new SFSObject();
        temObject.PutInt(betType, bettype);
        temObject.PutUtfString(betPosition, innerPosition);
        temObject.PutDouble(betAmount, betAmt);
        count++;
        Debug.Log($"allBetsCalled :{ count}");
        allBets.AddSFSObject(temObject);
        PreviousallBets.AddSFSObject(temObject);

        Debug.Log($"allBets:{ allBets.GetDump()}");

        isCleared = false;
        isForceCleared = false;
    }
    void checkPastStatus()
    {
        if (isAndarPos)
        {
            isBaharPos = false;
        }
        else
        {
            isAndarPos = false;
        }
    }
    /// <summary>
    /// Creates one chip image on the region. With updatePos the chip keeps the prefab's anchored
    /// position, raised by incrementValue when stacked, and _betPosition is ignored.
    /// </summary>
    Transform InstantiateChips(AndharBaharBetRegion andharBaharBetRegion, double _betAmt, Vector2 _betPosition, bool updatePos = false, bool isMultiple = false)
    {
        //Instantiating Object/ and setting up some components
        Transform chipsPlaced = Instantiate(pfChipPlaced);
        var rectTrans = chipsPlaced.GetComponent<RectTransform>();

        // The sprite is matched by name to the amount's text; for example, 500 needs a sprite
        // named "500". First throws InvalidOperationException when no sprite matches.
        chipsPlaced.GetComponent<Image>().sprite = SpriteChips.Where(x => x.name.Equals(_betAmt.ToString())).First();

        // Passing false keeps local values, so the anchored position below is the prefab's,
        // measured inside the region.
        chipsPlaced.SetParent(andharBaharBetRegion.transform, false);
        chipsPlaced.localScale = new Vector3(1.3f, 1.3f, 1f);

        //When the update pos is true
        if (updatePos)
        {
            // Stacking trace for three chips: the first (isMultiple false) keeps its position and
            // resets the step to 6.5. The second rises 6.5 and the step becomes 13. The third
            // rises 13.
            rectTrans.anchoredPosition = isMultiple ? new Vector2(rectTrans.anchoredPosition.x, rectTrans.anchoredPosition.y + incrementValue) : rectTrans.anchoredPosition;

            if (isMultiple)
            {
                incrementValue += 6.5f;
            }
            else
            {
                incrementValue = 6.5f;
            }
        }
        else
        {
            // A single chip is placed at the region's world position.
            chipsPlaced.position = _betPosition;
        }
        chipsPlaced.localEulerAngles = new Vector3(0, 0, 0);
        AudioManager.instance.PlaySound(betPlacementAudio);

        return chipsPlaced;
    }
    #endregion
    public override void RemoveBet(int _betType, string _betPos) { }
    /// <summary>
    /// Builds card_details as a map from position string to amount and sends one
    /// ANDAR_BAHAR_PLACE_BET event. Afterwards it forces the menu closed.
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        SFSObject tempBetRegion = new SFSObject();
        JSONObject placeBet = new JSONObject();
        JSONObject jsonData = new JSONObject();
        JSONObject data = new JSONObject();
        // A rebet hand's stakes stand in the rebet copy.
        SFSArray bets = bIsRebet ? PreviousallBets : allBets;
        Debug.Log(bets.Size().ToString());
        // Each array entry holds a position, such as "0", and its amount. The amount is narrowed
        // to float for the JSON field.
        for (int i = 0; i < bets.Size(); i++)
        {
            tempBetRegion = (SFSObject)bets.GetSFSObject(i);
            var tempBetPosition = tempBetRegion.GetUtfString(betPosition);
            var tempbetAmt = tempBetRegion.GetDouble(betAmount);

            data.AddField(tempBetPosition, (float)tempbetAmt);
        }

        // The send happens only when the data object's text is anything other than "null".
        if (data.ToString() != "null")
        {
            placeBet.AddField("en", "ANDAR_BAHAR_PLACE_BET");
            placeBet.AddField("_id", GS.Inst._userData.Id);
            jsonData.AddField("card_details", data);
            jsonData.AddField("device_type", 2);
            placeBet.AddField("data", jsonData);
            placeBet.AddField("AC", true);
            Debug.Log(placeBet.ToString());
            SocketHandler.Inst.SendData(placeBet);
        }
        // Setting isMenuClosed to false first makes OpenButtonTabsInMenu take its closing branch.
        isMenuClosed = false;
        OpenButtonTabsInMenu();
    }

    /// <summary>
    /// Checks the table limit against both the current and previous totals, and checks the balance.
    /// Both checks always run, so a bet can raise both alerts at once.
    /// </summary>
    public override bool CheckValidness(int bettype, string betpos, double betAmt, int minBet = 0, int maxBet = 0)
    {
        bool flag = true;
        // This is totalBet + betAmt > limit, written as a subtraction. With a limit of 5000, a
        // total of 4900 and a 200 chip: 4900 > 4800, so the bet is refused.
        if (totalBet > maxTotalBetLimit - betAmt || prevBetTotal > maxTotalBetLimit - betAmt)
        {
            ShowAlert($"Max Bet Limit Reached!");
            flag = false;
        }
        // A bet equal to the whole balance passes. A zero or negative balance refuses any bet.
        if (dBalance <= 0 || betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet");
            flag = false;
        }
        return flag;
    }

    #region CHIPS_PLACED

    SFSObject tempBet = new SFSObject();

    public bool isCleared = false;
    public bool isForceCleared = false;
    bool isFirst = false;

    /// <summary>
    /// Decides whether a click adds to a stack already on the board. When it does, it removes the
    /// old chip images, recomputes the side's total, writes that total into the bet arrays, redraws
    /// the stack from FindChips, and returns true.
    /// </summary>
    public override bool CheckOverRideBets(AndharBaharBetRegion betRegion, Vector2 BetPos, double BetAmt, bool isOverRidingRebet, int _betType)
    {
        // After a clear, the rebet copy is dropped at the next bet unless a rebet is active.
        if (isCleared)
        {
            if (!bIsRebet)
            {
                previousBetsInfoAndar.Clear();
                previousBetsInfoBahar.Clear();
                PreviousallBets = new SFSArray();
            }
        }
        // To Check if the users has placed any bets or Not.
        if (hasnotPlacedAnyBet)
        {
            return false;
        }
        else if (previousBetPos != (int)betRegion.BetPos && allBetsInfoAndar.Count == 0 || previousBetPos != (int)betRegion.BetPos && allBetsInfoBahar.Count == 0)
        {

            // The first bet on a side records its position and returns false, so the caller
            // creates the first stack.
            if (previousBetPos != (int)betRegion.BetPos && previousBetsInfoAndar.Count == 0 || previousBetPos != (int)betRegion.BetPos && previousBetsInfoBahar.Count == 0)
            {
                Debug.Log("it came");
                previousBetPos = (int)betRegion.BetPos;
                return false;
            }
        }
        // Only the first array entry is read. Its key count, not an amount, controls the loop
        // below.
        tempBet = isOverRidingRebet ? (SFSObject)PreviousallBets.GetSFSObject(0) : (SFSObject)allBets.GetSFSObject(0);
        if (tempBet == null)
            tempBet = new SFSObject();
        // An entry holds three keys, so the body runs once with i at 0 and returns from inside the
        // loop.
        for (int i = 0; i < tempBet.Size(); i++)
        {
            //Checking if this is an overide bet
            if (tempBet.Size() > 1)
            {
                //Checking if Rebet is hit
                if (!isOverRidingRebet)
                {
                    //fetching current Bet Type
                    if (_betType == (int)BetArea.BAHAR)
                    {
                        // Trace: Andar 100, then Andar 50. The second click removes the 100 chip
                        // at index 0 and raises the side total to 150.
                        removePlacedChips(allBetsInfoBahar, i);
                        findChipsBetAmtBahar = findChipsBetAmtBahar + BetAmt;
                        // Index 0 in allBets belongs to the side that was bet first, so i is
                        // chosen from that side's first-bet flag, not from the loop.
                        i = (isBaharPos) ? 0 : 1;
                        allBets.GetSFSObject(i).PutDouble(betAmount, findChipsBetAmtBahar);
                        PreviousallBets.GetSFSObject(i).PutDouble(betAmount, findChipsBetAmtBahar);
                    }
                    else
                    {
                        removePlacedChips(allBetsInfoAndar, i);
                        findChipsBetAmtAndar = findChipsBetAmtAndar + BetAmt;
                        i = (isAndarPos) ? 0 : 1;
                        allBets.GetSFSObject(i).PutDouble(betAmount, findChipsBetAmtAndar);
                        PreviousallBets.GetSFSObject(i).PutDouble(betAmount, findChipsBetAmtAndar);
                    }
                }
                else
                {
                    if (_betType == (int)BetArea.BAHAR)
                    {
                        removePlacedChips(previousBetsInfoBahar, i);
                        findChipsBetAmtBahar = findChipsBetAmtBahar + BetAmt;
                        i = (isBaharPos) ? 0 : 1;
                        PreviousallBets.GetSFSObject(i).PutDouble(betAmount, findChipsBetAmtBahar);
                    }
                    else
                    {
                        removePlacedChips(previousBetsInfoAndar, i);
                        findChipsBetAmtAndar = findChipsBetAmtAndar + BetAmt;
                        i = (isAndarPos) ? 0 : 1;
                        PreviousallBets.GetSFSObject(i).PutDouble(betAmount, findChipsBetAmtAndar);
                    }
                }
                BetAmt += tempBet.GetDouble(betAmount);
                tempChipsBetAmt = (_betType == (int)BetArea.BAHAR) ? findChipsBetAmtBahar : findChipsBetAmtAndar;
                chipsPos = BetPos;
                // In the trace, 150 is split into 100 and 50, and the two chips are stacked on the
                // region.
                var result = FindChips(tempChipsBetAmt);
                List<Transform> chips = new List<Transform>();
                var chips2 = new List<Transform>();
                isFirst = true;
                // Only the first chip of a multi-chip stack is placed without an offset. Each
                // later chip rises by the growing step.
                foreach (var item in result)
                {
                    var isMultiple = (result.Count > 1) && (!isFirst) ? true : false;
                    Debug.Log($"isMultiple{isMultiple}");
                    chips.Add(InstantiateChips(betRegion, item, chipsPos, true, isMultiple));
                    isFirst = false;
                }
                // The side's record shrinks to one entry holding the whole new stack, and the
                // rebet record is rebuilt as a copy of it.
                if ((_betType == (int)BetArea.BAHAR))
                {
                    allBetsInfoBahar.Clear();
                    allBetsInfoBahar.Add(new betInfo(chips, _betType, 0, "", 0));
                    previousBetsInfoBahar.Clear();
                    previousBetsInfoBahar.AddRange(allBetsInfoBahar);
                }
                else
                {
                    allBetsInfoAndar.Clear();
                    allBetsInfoAndar.Add(new betInfo(chips, _betType, 0, "", 0));
                    previousBetsInfoAndar.Clear();
                    previousBetsInfoAndar.AddRange(allBetsInfoAndar);
                }
                return true;
            }

        }
        return false;
    }
    /// <summary>
    /// Splits an amount greedily into chip values, largest first. A remainder below 10 is dropped,
    /// so 15 yields only [10].
    /// </summary>
    List<double> FindChips(double amt)
    {
        var btnFiveKB = new List<double>() { 10, 20, 50, 100, 500, 1000, 3000, 5000, 10000 };
        var allchips = btnFiveKB;
        List<double> toReturn = new List<double>();

        // Trace for 1150: 1000 is taken, leaving 150. Then 100 is taken, leaving 50. Then 50 is
        // taken, leaving 0, and the loop breaks. Result: [1000, 100, 50].
        for (int i = allchips.Count - 1; i >= 0; i--)
        {
            if (amt >= allchips[i])
            {
                toReturn.Add(allchips[i]);
                amt = amt - allchips[i];
                if (amt == 0)
                {
                    break;
                }
                else
                {
                    // Stepping i back up means the next pass tries the same value again, so
                    // repeated chips such as 20 and 20 are possible.
                    i++;
                }
            }
        }
        // Already descending from the greedy pass. The sort and reverse make that order explicit.
        if (toReturn.Count > 0)
        {
            toReturn.Sort();
            toReturn.Reverse();
        }
        return toReturn;
    }

    #endregion CHIPS_PLACED

    #region UI_MANAGEMENT_FUNCTIONALITY
    /// <summary>
    /// Only msg and type reach the alert box; temp is not read.
    /// </summary>
    public override void ShowAlert(string msg, bool temp = true, int type = 1)
    {
        UiManager.Instance.ShowAlertBox(msg, type);
    }
    bool isIntialBet = false;
    internal bool bettingTimesUp = false;
    /// <summary>
    /// Running stake per side, set by that side's first bet and raised on each merge in
    /// CheckOverRideBets.
    /// </summary>
    private double findChipsBetAmtAndar = 0;
    private double findChipsBetAmtBahar = 0;

    private double tempChipsBetAmt = 0;
    private double previousTempBetAmt = 0;
    bool betPosIsChanged = false;
    /// <summary>
    /// Marks which side was bet first since the last clear, and so which side owns index 0 in the
    /// bet arrays.
    /// </summary>
    bool isAndarPos = false;
    bool isBaharPos = false;

    /// <summary>
    /// Called with true from the Clear button: this refunds everything and drops the rebet copy.
    /// Called with false at the start of each hand: the chips are hidden and the total is carried
    /// into prevBetTotal for a possible rebet.
    /// </summary>
    public void ClearAllBets(bool flag = true)
    {
        UiManager.Instance.EnableDisableBtn(false, Buttons.Clear);
        AudioManager.instance.PlaySound(buttonClick);
        isMenuClosed = false;
        OpenButtonTabsInMenu();
        isIntialBet = flag;
        // Only the user clear path refunds the stake and wipes the rebet data.
        if (isIntialBet)
        {
            previousBetPos = -1;
            ShowAlert("Please Select a Chip Before Placing Bet!");
            isIntialBet = false;
            bIsRebet = false;
            counter = 0;
            betAmt = 0;
            foreach (var _allBets in previousBetsInfoAndar)
            {
                if (_allBets.chipsPlaced[0] != null)
                {
                    foreach (Transform chip in _allBets.chipsPlaced)
                    {
                        chip.gameObject.SetActive(false);
                    }
                }
            }
            foreach (var _allBets in previousBetsInfoBahar)
            {
                if (_allBets.chipsPlaced[0] != null)
                {
                    foreach (Transform chip in _allBets.chipsPlaced)
                    {
                        chip.gameObject.SetActive(false);
                    }
                }
            }
            // Refunds whichever total is set. When both are set, this hand's bets are returned,
            // with the previous total only when a rebet charged it.
            if (totalBet != 0 && prevBetTotal == 0)
            {
                // Example: a 300 stake with no previous total adds 300 back to the balance.
                dBalance = dBalance + totalBet;
            }
            else if (prevBetTotal != 0 && totalBet == 0)
            {
                dBalance = dBalance + prevBetTotal;
            }
            else if (totalBet != 0 && prevBetTotal != 0)
            {
                dBalance = dBalance + totalBet + (bIsRebet ? prevBetTotal : 0);
            }
            // ClearPreviousBetInfo below also zeroes totalBet and prevBetTotal, so after a user
            // clear prevBetTotal ends at 0.
            UiManager.Instance.SetBalance(dBalance, double_dBalance, fractdBalance);
            totalBet = 0;
            ClearPreviousBetInfo(true);
            UiManager.Instance.SetPlayAmout("");
            prevBetTotal = 0;
            previousBetsInfoAndar.Clear();
            previousBetsInfoBahar.Clear();
            isForceCleared = true;//To check if it has been cleared automatically or not. 
            hasSelected = false;
            onClear?.Invoke();
        }
        else
        {
            // In the start-of-hand path a rebet hand's chips live in the previous lists, so those
            // are hidden here instead of destroyed.
            if (BisRebet)
            {
                int i = 0;
                int j = 0;
                foreach (var _allBets in previousBetsInfoAndar)
                {
                    if (_allBets.chipsPlaced[0] != null)
                    {
                        foreach (Transform chip in _allBets.chipsPlaced)
                        {
                            chip.gameObject.SetActive(false);
                        }
                    }
                    i++;
                }
                foreach (var _allBets in previousBetsInfoBahar)
                {
                    if (_allBets.chipsPlaced[0] != null)
                    {
                        foreach (Transform chip in _allBets.chipsPlaced)
                        {
                            chip.gameObject.SetActive(false);
                        }
                    }
                    j++;
                }
            }
        }
        // Emptying the live array also removes the shared SFSObjects from it. The rebet array
        // keeps its own references to them.
        int size = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(size);
            size = allBets.Size() - 1;
        }
        foreach (var _allBets in allBetsInfoAndar)
        {
            foreach (Transform chip in _allBets.chipsPlaced)
            {
                if (chip != null)
                {
                    chip.gameObject.SetActive(false);
                }
            }
        }
        foreach (var _allBets in allBetsInfoBahar)
        {
            foreach (Transform chip in _allBets.chipsPlaced)
            {
                if (chip != null)
                {
                    chip.gameObject.SetActive(false);
                }
            }
        }

        // Chips are only hidden here. Their Transforms remain referenced from the previous lists,
        // which Rebet reactivates.
        allBetsInfoAndar.Clear();
        allBetsInfoBahar.Clear();
        // A rebet keeps the previous total. Otherwise this hand's total becomes the amount offered
        // for rebet.
        prevBetTotal = (bIsRebet) ? prevBetTotal : totalBet;
        Debug.Log("prevTotalBet :" + prevBetTotal.ToString());
        totalBet = 0;
        totalBetLabel = "";
        previousTotalBetLabel = prevBetTotal.ToString();
        isCleared = true;
        hasnotPlacedAnyBet = false;

    }

    public void ClearAllCards()
    {
        clearCardDetailsSubScription?.Invoke();
    }
    /// <summary>
    /// Charges the previous total once and shows the previous chips again. SendBetDetails then
    /// sends PreviousallBets because bIsRebet is set.
    /// </summary>
    public void Rebet()
    {
        AudioManager.instance.PlaySound(buttonClick);
        bIsRebet = true;
        handPlayed = true;
        // A balance exactly equal to the previous total is accepted here.
        if (dBalance - prevBetTotal >= 0)
        {
            dBalance = dBalance - prevBetTotal;
            int i = 0, j = 0;
            foreach (var _allBets in previousBetsInfoAndar)
            {
                if (_allBets.chipsPlaced[0] != null)
                {
                    foreach (Transform chip in _allBets.chipsPlaced)
                    {
                        chip.gameObject.SetActive(true);
                    }
                }
                i++;
            }
            foreach (var _allBets in previousBetsInfoBahar)
            {
                if (_allBets.chipsPlaced[0] != null)
                {
                    foreach (Transform chip in _allBets.chipsPlaced)
                    {
                        chip.gameObject.SetActive(true);
                    }
                }
                j++;
            }

            RaycastBlocker.SetActive(false);
            UiManager.Instance.EnableDisableBtn(false, Buttons.Rebet);
            UiManager.Instance.EnableDisableBtn(true, Buttons.Clear);
            UiManager.Instance.SetBalance(dBalance, double_dBalance, fractdBalance);
            UiManager.Instance.SetPlayAmout(previousTotalBetLabel);
            UiManager.Instance.SetWinAmount("");
        }
        else
        {
            // The clear with true that follows resets bIsRebet to false, so the failed rebet
            // leaves no rebet state behind.
            ShowAlert($"Insufficient Balance to Play on Rebet Amount ");
            UiManager.Instance.EnableDisableBtn(false, Buttons.Rebet);
            totalBet = 0;
            prevBetTotal = 0;
            ClearAllBets();
            RaycastBlocker.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the chip images of entry i and removes that entry. Any exception, such as an index
    /// past the end of an empty list, is logged and ignored.
    /// </summary>
    private void removePlacedChips(List<betInfo> allBetsInfo, int i)
    {
        try
        {

            int j = 0;
            foreach (Transform chip in allBetsInfo[i].chipsPlaced)
            {
                j++;
                if (chip != null)
                {
                    Debug.Log($"{j}::name is {chip.gameObject.name}");
                    Destroy(chip.gameObject);
                }
            }
            // Removing the entry shifts any later entries down by one.
            allBetsInfo.RemoveAt(i);
        }
        catch (Exception e)
        {
            Debug.Log("while removing error");
        }

    }

    protected override void ClearAllBetOnTable()
    {
    }

    /// <summary>
    /// Appends one row to five parallel history text columns. Hands whose id is "0" are skipped,
    /// and the first call adds no separator line because flag starts at 0.
    /// </summary>
    void HistoryContent()
    {
        if (flag != 0 && m_sHandID != "0")
        {
            m_Result.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
            m_lHandIDLabel.text += "\n";
        }
        if (m_sHandID != "0")
        {
            srNoCount++;
            m_Result.text += "\n" + ClubedResult;
            // On a rebet hand the stake shown is the carried-over previous total.
            var totalBetLabel = (bIsRebet) ? previousTotalBetLabel : this.totalBetLabel;
            m_lPlayLabel.text += "\n" + totalBetLabel;
            m_lWonLabel.text += "\n" + winamount;
            m_lNoLabel.text += "\n" + srNoCount.ToString();
            m_lHandIDLabel.text += "\n" + m_sHandID;
        }
        flag = 1;
    }
    #endregion UI_MANAGEMENT_FUNCTIONALITY

    #region LOBBY_FUNCTIONALITY
    /// <summary>
    /// Server replies carry an event name in "en" and a payload in "data". Every reply is converted
    /// to an ISFSObject before the switch, even when its case ignores it.
    /// </summary>
    internal void OnGameMoveResponse(JSONObject data)
    {
        // The field's text includes JSON quotes, which are trimmed before matching.
        string eventName = data.GetField("en").ToString().Trim('"');
        JSONObject _data = data.GetField("data");
        // The dealing and result path reads its fields from an ISFSObject; the reply's fields are
        // put into one as strings (absent ones as null).
        ISFSObject obj = new SFSObject();
        // A fixed set of keys is copied. Any other payload field is available only through _data.
        foreach (string key in new[] { "nextHandStart", "pastresults", "dealerCard", "result", "cardsForAndar", "cardsForBahar", "nextHandDealerCard" })
            obj.PutUtfString(key, _data.GetField(key)?.ToString().Trim(Casino_Config.Inst.trim_char_arry));

        Debug.Log(eventName + "      =>>  " + _data.ToString());
        switch (eventName)
        {
            case "ANDAR_BAHAR_START_SPIN":
                // The hand is dealt and its winner shown after the deal. nextHandStart ms on, the next
                // hand starts: its dealer card, the result in the past results and the timer, asked
                // again with TIMER_INFO.
                delayAtStartCount = double.Parse(obj.GetUtfString("nextHandStart"));
                AndarBaharCardsDetailSubScription?.Invoke(obj);
                StartCoroutine(WinningDetails(obj));
                StartCoroutine(AppendCardToHistory(obj, (float)delayAtStartCount));
                StartCoroutine(StartCardController(obj, true, (float)delayAtStartCount));
                // The timer is restarted with the same millisecond delay, converted to seconds, as
                // the next-hand start.
                timerController.StartTimer((float)delayAtStartCount / 1000, true, timerLimit, this);
                break;
            case "ANDAR_BAHAR_PLACE_BET":
                break;
            // Runs once in response to Start's request, and sets up the timer, the lists, the
            // balance and the first hand.
            case "ANDAR_BAHAR_GAME_INFO":
                // timer is read as TIMER_INFO's value is; the hand's dealer card is shown.
                dataObject = obj;
                // Example: a timer value of 8 gives a timeValue of 30. Intialize copies that into
                // tot.
                networkManager.timeValue = 38 - int.Parse(_data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                timeModule.Intialize(networkManager, timerLimit, this, timerController, 0);
                // Must follow the dataObject and timeValue assignments above, because Intialize
                // reads both.
                Intialize();
                RefreshGameChips(_data);
                DoTheNormalGamePlay(obj);
                break;
            case "ANDAR_BAHAR_WIN":
                RefreshGameChips(_data);
                // The trimmed win amount is stored in winamount for HistoryContent and shown as it
                // was received.
                UiManager.Instance.SetWinAmount(winamount = _data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                break;
            case "ANDAR_BAHAR_LOSE":
                UiManager.Instance.SetWinAmount(winamount = "0");
                break;
            case "ANDAR_BAHAR_CLOSE_GAME":
                {
                    loadLobby();
                    break;
                }
            // The whole payload is parsed as the timer value, not a field in it. Both branches
            // store 38 minus that value in tot.
            case "ANDAR_BAHAR_TIMER_INFO":
                {
                    // canUpdateTimer and bUpdateTheTimer are the same field, set twice.
                    if (iscorrectionTime)
                    {
                        int tii = 38 - int.Parse(_data.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        tot = tii;
                        Debug.Log("getTimer2" + tot.ToString());

                        canUpdateTimer = true;
                        bUpdateTheTimer = true;
                    }
                    else
                    {
                        tot = 38 - int.Parse(_data.ToString().Trim(Casino_Config.Inst.trim_char_arry));
                        iscorrectionTime = true;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Replaces the balance with the server's total_wallet, split into integer and fractional
    /// parts, and raises a "Balance Added" alert. It is called for GAME_INFO and WIN replies.
    /// </summary>
    private void RefreshGameChips(JSONObject evt)
    {
        tempDBalance = double.Parse(evt.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        double_dBalance = tempDBalance;
        // Any local deductions for bets not yet settled are overwritten here by the server value.
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;

        UiManager.Instance.SetBalance(dBalance, double_dBalance, fractdBalance);
        ShowAlert("Balance Added");
    }



    /// <summary>
    /// Requests the current timer. The reply arrives as ANDAR_BAHAR_TIMER_INFO.
    /// </summary>
    public void getTime()
    {
        SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("ANDAR_BAHAR_TIMER_INFO"));
    }
    /// <summary>
    /// Returns the remaining-time value last stored from the server, for the timer modules.
    /// </summary>
    public float SetTime()
    {
        return tot;
    }
    public double SetNextHandStart()
    {
        return delayAtStartCount;
    }

    /// <summary>
    /// With the socket open, the lobby loads on the next Update. The CLOSE_GAME reply also loads
    /// it.
    /// </summary>
    public void Close()
    {
        if (SocketHandler.Inst.socketopen)
        {
            isleavetableClick = true;
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_CLOSE_GAME("ANDAR_BAHAR_CLOSE_GAME"));
        }
        else
        {
            ShowAlert("Server Disconnected, please close the game !", type: 2);
        }
    }
    /// <summary>
    /// Loading the lobby unloads this scene. Destroy then removes only this component.
    /// </summary>
    private void loadLobby()
    {
        SceneManager.LoadScene("MainMenu");
        Destroy(this);
    }
    /// <summary>
    /// No reconnect is attempted; only the alert is shown.
    /// </summary>
    private void ChechNetwork()
    {
        if (!SocketHandler.Inst.socketopen)
        {
            ShowAlert("Please Wait Network is not Responding", type: 2);
        }
    }

    public void GoToLoginScreen()
    {
        Close();
        networkManager.reLoadLoginScreen();
    }
    public void GetTime()
    {
        getTime();
        Debug.Log("Time is Ended");
    }

    public void CloseApp()
    {
        Close();
    }
    /// <summary>
    /// Invoked by name from SetUpZoneRelatedProcess, so renaming it breaks that delayed call
    /// silently.
    /// </summary>
    private void SetSendBetBool()
    {
        canSendBetDetails = true;
    }
    /// <summary>
    /// Called with the timer's zone name. RedZone closes betting once per round and queues the bet
    /// send. NormalZone reopens the side buttons. Any other name disables Exit.
    /// </summary>
    public void SetUpZoneRelatedProcess(string name, float timeValue)
    {
        switch (name)
        {
            case "RedZone":
                {
                    // redZoneActivityCompleted keeps the red zone actions to one run per round
                    // until NormalZone resets it.
                    if (!redZoneActivityCompleted)
                    {
                        AudioManager.instance.PlaySound(countDownMini);
                        RaycastBlocker.SetActive(true);

                        ShowAlert("Betting Time is over, Please wait!");
                        Debug.LogError("Came in RedZone");
                        // With 8 or more seconds left, the send waits 1.5 s. Otherwise Update
                        // sends on the next frame.
                        if (timeValue >= 8)
                        {
                            Invoke("SetSendBetBool", 1.5f);
                        }
                        else
                        {
                            canSendBetDetails = true;
                        }
                        canBet = false;
                        if (UiManager.Instance.GetActiveStatus())
                        {
                            UiManager.Instance.SetPlayAmout("");
                        }
                        UiManager.Instance.SetWinAmount("");
                        UiManager.Instance.EnableDisableBtn(false, Buttons.All);
                        // Runs after the send is queued. When the rebet chips were left hidden,
                        // the rebet copy is wiped here.
                        checkIfActiveOrNot();
                        if (IsWindowOpened)
                        {
                            TurnHistoyWindowOn(false);
                            TurnRulesWindowOn(false);
                        }
                        redZoneActivityCompleted = true;
                    }
                    break;
                }
            case "NormalZone":
                {
                    // The value equal to timerLimit is skipped, so the full starting count does
                    // not re-arm the red zone.
                    if (timeValue != timerLimit)
                    {
                        redZoneActivityCompleted = false;

                        if (UiManager.Instance.GetActiveStatus())
                        {
                            RaycastBlocker.SetActive(true);
                        }
                        else
                        {
                            RaycastBlocker.SetActive(false);
                        }
                        UiManager.Instance.EnableDisableBtn(true, Buttons.Exit);
                        UiManager.Instance.EnableDisableBtn(true, Buttons.History);
                        UiManager.Instance.EnableDisableBtn(true, Buttons.Rules);
                        redZoneActivityCompleted = false;
                    }
                    break;
                }
            default:
                {
                    UiManager.Instance.EnableDisableBtn(false, Buttons.Exit);
                    break;
                }
        }
    }

    /// <summary>
    /// Clears the cards and reopens betting. With enough balance and nothing placed, it prompts the
    /// player to pick a chip or place a bet.
    /// </summary>
    public void Reset()
    {
        ClearAllCards();
        UiManager.Instance.EnableDisableBtn(true, Buttons.Exit);
        if (UiManager.Instance.GetActiveStatus())
        {
            RaycastBlocker.SetActive(true);
        }
        else
        {
            RaycastBlocker.SetActive(false);
        }
        isMenuClosed = true;
        canBet = true;
        // Both prompts require handPlayed to be false and a balance of at least minBet (10).
        if ((betAmt == 0) && !handPlayed && dBalance >= minBet)
        {
            ShowAlert("Please Select a Chip Before Placing Bet!");
            return;
        }
        else if (betAmt != 0 && totalBet < 1 && UiManager.Instance.WinAmountText.text == "0" && !handPlayed && dBalance >= minBet)
        {
            ShowAlert("Please Place the Bet!");
            return;
        }


    }

    /// <summary>
    /// Generic failure handler: it shows an error alert and then leaves the table through Close.
    /// </summary>
    public void ShowAlert()
    {
        ShowAlert("SomeThing Went Wrong,Please Try Again!");
        Close();
    }
    #endregion LOBBY_FUNCTIONALITY


    /// <summary>
    /// Signatures for the events declared at the top of the class, through which the timer, card
    /// and winning views are fed.
    /// </summary>
    public delegate void ProvideTimerValue(float timerValue, Color color);
    public delegate void ProvideDelayValue(float timerValue);
    public delegate void ProvideHouseCardDetails(ISFSObject datObject , bool next);
    public delegate void ProvideCardsDetails(ISFSObject datObject);
    public delegate void ProvideWinningDetails(ISFSObject datObject);
    public delegate void ClearCardDetails();
    public delegate void OnClear();
}
