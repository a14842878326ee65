/*
 * Runs the client side of a card-wheel betting round: it builds a table of bets, sends it to a
 * SmartFoxServer room extension, and settles the result when the wheel stops. Chips placed on
 * board regions go into two lists kept at the same indices: allBets (SFS objects sent as "MD") and
 * allBetsInfo (the chip visuals). The whole-number balance is debited locally as chips go down. An
 * "MR" reply starts the wheel and stores the result, bonus, win amount and server balance, which
 * are applied only in SetWinAmount after the wheel stops. ResetWinScreen then calls
 * ActivateMainWindow, which either runs the next auto spin or offers Rebet. A "refreshChips"
 * message holds a pending top-up that blocks most actions until RefreshChips accepts it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

using TMPro;

using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

using DG.Tweening;

/// <summary>
/// Members such as allBets, totalBet, betAmt, prevBetTotal, bIsRebetNSpinOn, IsRebet and the window
/// objects are not declared here and come from JQKGameManager, which this class extends.
/// </summary>
public class JQKLogic : JQKGameManager
{
    /// <summary>
    /// Whether these buttons are visible doubles as round state. Update, ShowHistory and
    /// AddSFSBetObject test activeSelf on spin, clear, double, rebet and stop-auto-spin to decide
    /// what the player may do next.
    /// </summary>
    [SerializeField]
    private Button spinButton, stopAutoSpinButton, clearButton, rebetButton, doubleButton, RefreshButton, autoIncreaseButton, autoDecreaseButton;
    [SerializeField]
    private Text txtAutoSpinAmount;

    /// <summary>
    /// alertBox has a child Text that both alert paths write. Each win screen carries a
    /// JQKWinScreen and an Animator driven through its "Play" bool.
    /// </summary>
    [SerializeField]
    private Transform alertBox, winScreen, bonuWinScreen;
    

    [SerializeField]
    private Text winLabel, previousResultsLabel, balanceLabel, playerIDLabel, HandIdLabel, LblMessage;
    [SerializeField]
    private Image highlightBG;

    [SerializeField]
    private AudioClip clickSound, spinSound, trySound, winSound;

    /// <summary>
    /// Columns of the history window. HistoryContent appends one line to each of them per settled
    /// round, so the columns stay row-aligned.
    /// </summary>
    [SerializeField]
    private Text LblWinningHand, m_lPlayLabel, m_lWonLabel, m_lNoLabel, LbHandId;
    

    /// <summary>
    /// Result index as the string received from the server. It is parsed to an int in the range 0
    /// to 12 and used to index betRegions, numberColors and the "Bet" sprites.
    /// </summary>
    public string JQK_Result { get; set; }

     /// <summary>
     /// Chosen in ShowTweenLabel and switched off again in ResetWinScreen, so both must refer to
     /// the same screen.
     /// </summary>
     JQKWinScreen m_currentWinScreen;
    DG.Tweening.Tween historyBtnTween, rulesBtnTween, closeBtnTween;

    /// <summary>
    /// Filled by UpdatePayoutWithLabels with each payout times ten.
    /// </summary>
    public Text[] payoutLabels;


    /// <summary>
    /// Copy of the win amount taken in SetWinAmount for the history Won column.
    /// </summary>
    public string m_sWon { get; set; }

    /// <summary>
    /// Raw bonus amounts parsed from the move response. ShowTweenLabel adds them into
    /// m_totalBonusAmount and then zeroes both.
    /// </summary>
    int bonusAmt, comboBonus;

    /// <summary>
    /// Chip values in ascending order, matched by index to the chips sprites. UpdatePlacedChip
    /// picks the largest value not above the stake, so 75 shows the 50 sprite.
    /// </summary>
    int[] chipsAmount = { 2, 5, 10, 50, 100, 500, 1000, 3000 };
    /// <summary>
    /// Win amount as the server string. SetWinAmount parses it with double.Parse, so it must hold a
    /// number by then.
    /// </summary>
    string m_winAmt = "0";

    /// <summary>
    /// double_dBalance is the raw balance, dBalance its whole part and fractdBalance the remainder,
    /// so 123.45 splits into 123 and 0.45. Bets debit and checks compare only dBalance. Labels show
    /// the sum of the two parts.
    /// </summary>
    double 
        double_dBalance,
       dBalance,
       fractdBalance;

    /// <summary>
    /// Supplies the BingoAtlas used to look up "Bet" sprites for the history bar.
    /// </summary>
    public GameObject otherScript;
    BingoAtlas bingoAtlas;

    [SerializeField]
    private Sprite[] chips;
    /// <summary>
    /// False from StartWheelRotation until the player starts a new set of bets. While false, the
    /// chips on the table are last round's stake and have not been charged again, so
    /// ClearAllBetOnTable gives no refund.
    /// </summary>
    bool bIsnewBet = true;
    /// <summary>
    /// Scene name that move and refresh responses must match before they are handled.
    /// </summary>
    string loadLevelLabel = "CardRoulette";

    JQKResults results;

    /// <summary>
    /// SendBetInfo refuses to spin while totalBet is below this.
    /// </summary>
    double minBetAmount = 2;

    /// <summary>
    /// Balance from the "realchips" field of the move response. It is applied only in SetWinAmount,
    /// so the label does not change before the result is shown.
    /// </summary>
    double arrivedBalance;

    /// <summary>
    /// Both are cleared at the start of every CheckForOverrideBet call.
    /// </summary>
    bool individualMaxFlag = false, totalMaxFlag = false;

    /// <summary>
    /// Balance carried by a refresh message that arrives while the wheel turns or before the scene
    /// is ready. SetWinAmount applies it instead of arrivedBalance.
    /// </summary>
    double tempDBalance;

    /// <summary>
    /// Sum of refresh amounts still waiting for the player to accept. stopBlinkRefresh adds it to
    /// dBalance.
    /// </summary>
    double refreshAmt;

    /// <summary>
    /// Set once the first refresh message starts the button blinking. Later messages only add to
    /// refreshAmt.
    /// </summary>
    bool isRefreshTaken = false;

    /// <summary>
    /// Objects tagged "Disable". SetClickButtons switches their child buttons off while the history
    /// or rules window is open.
    /// </summary>
    GameObject[] m_gDisableClick;

    /// <summary>
    /// 0 until the first history row is written, then 1. From the second row on, HistoryContent
    /// inserts a spacer line before each row.
    /// </summary>
    int flag;
    /// <summary>
    /// Running row number shown in the history No column.
    /// </summary>
    int count;
    /// <summary>
    /// Hand id from the server. "0" means no live hand: the server refused the bets, or
    /// SetWinAmount has already settled the hand.
    /// </summary>
    string handId;

    LinkedList<string> prevResults = new LinkedList<string>();

    protected int numWheelStopMoving;

    AudioSource audioSrc;

    /// <summary>
    /// Auto-spin counts the stepper walks through. indexAutoSpin selects one, and its text in
    /// txtAutoSpinAmount is what ActivateMainWindow later counts down.
    /// </summary>
    int[] autoSpinOption = { 1, 3, 5, 10, 25, 50, 100, 200};
    int indexAutoSpin = 0;

    string bonusValue = "";


    /// <summary>
    /// Cycles through bonusStrings while the wheel spins, then shows the final bonus name.
    /// </summary>
    [SerializeField]
    Text txtBonus;
    /// <summary>
    /// Shown only when the round's bonus index is above zero.
    /// </summary>
    [SerializeField]
    Image imageBonus;

    /// <summary>
    /// Its child images are recoloured by PlayResultAnimation. BonusLightAnimation is shown as well
    /// when there is a bonus.
    /// </summary>
    [SerializeField]
    Transform LightAnimation;
    [SerializeField]
    Transform BonusLightAnimation;


    /// <summary>
    /// Indexed by result number (blinkResult) and by position for the odd/even bets, so the order
    /// of regions must match result numbers.
    /// </summary>
    [SerializeField]
    JQKBetRegion[] betRegions;
    /// <summary>
    /// History slots. They are switched on one by one until all are used, then shifted left with
    /// the newest result at the end.
    /// </summary>
    [SerializeField] JQKHistoryResult[] m_prevResults;
    /// <summary>
    /// Colour per result number, indexed like betRegions.
    /// </summary>
    [SerializeField]
    Color[] numberColors;

    public Canvas m_Canvas;

    public GameObject androidIcon;

    /// <summary>
    /// Current state of the drop-down menu. Callers set it to false before OpenButtonTabsInMenu to
    /// force the menu shut.
    /// </summary>
    bool isMenuClosed = true;

    /// <summary>
    /// Number of history slots filled so far. It stops growing once every slot is used.
    /// </summary>
    int m_prevResultCount;

    /// <summary>
    /// Set while the history or rules window is open, so the other window cannot open on top of it.
    /// </summary>
    bool isDirty;

    /// <summary>
    /// Makes the lost-connection alert fire once.
    /// </summary>
    bool isNetworkAlertShown;

    /// <summary>
    /// Bonus index parsed from the "bonus" field, indexing bonusStrings and bonusSprites. 0 is
    /// treated as no bonus, and a failed parse also gives 0.
    /// </summary>
    int m_indexBonusResult;

    /// <summary>
    /// OnBetRegionCreated adds to this dictionary, so it must exist before any region registers.
    /// History slots stay hidden until the first result fills them.
    /// </summary>
    void Awake()
    {
        dictBetRegions = new Dictionary<JQKBetRegion.BetType, List<JQKBetRegion>>();

        for (int i = 0; i < m_prevResults.Length; i++)
            m_prevResults[i].gameObject.SetActive(false);

        BetAcceptFlag = true;
    }

    /// <summary>
    /// Last camera aspect seen. It starts at 0, so the first Update always calls SetWheelPosition.
    /// </summary>
    float m_aspect;

    /// <summary>
    /// Wires up the scene: network listener, bet lists and initial button visibility, with bet
    /// buttons hidden until a chip is placed. IsReady is set last, and it enables keyboard
    /// shortcuts and settlement of rounds.
    /// </summary>
    void Start()
    {
        try
        {
            // Any error while setting the resolution is ignored.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception e) { }
      

        results = GetComponent<JQKResults>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();

        audioSrc = GetComponent<AudioSource>();

        // OnDestroy removes this listener again, so responses stop reaching a destroyed object.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

        // Both lists start empty and must always grow and shrink together at the same index.
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();

        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");

        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        
        HistoryWindow.SetActive(false);
        RulesWindow.SetActive(false);

     

        alertBox.gameObject.SetActive(false);

        RefreshButton.GetComponent<Image>().color = Color.green;

        RefreshButton.gameObject.SetActive(false);
        MenuButton.gameObject.SetActive(false);

        // Errors in this block are swallowed, so the player id, balance and IsReady below are
        // still set up.
        try
        {
        rebetButton.gameObject.SetActive(false);
        spinButton.gameObject.SetActive(false);
        stopAutoSpinButton.gameObject.SetActive(false);
      
        EnableClearButton(false);
        EnableDoubleButton(false);
        EnableAutoSpinButton(true);
       



        highlightBG.gameObject.SetActive(false);
         
        txtBonus.gameObject.SetActive(false);
            imageBonus.gameObject.SetActive(false);

        audioSrc.clip = clickSound;
        }
        catch (Exception e) { }
        

        
        playerIDLabel.text = networkManager.userID;
        HandIdLabel.text = "";

        // Shows the balance held by NetworkManager.
        StartCoroutine(GetBalance());

        previousResultsLabel.text = "";
        IsReady = true;
    }

    /// <summary>
    /// Polls the connection on every physics step.
    /// </summary>
    void FixedUpdate()
    {
        checkNetwork();
    }
    /// <summary>
    /// The aspect check runs before the early return, so the wheel layout follows window resizes
    /// even while a window is open.
    /// </summary>
    void Update()
    {
        if(m_aspect != Camera.main.aspect)
        {
            m_aspect = Camera.main.aspect;
            SetWheelPosition();
        }
        if (IsWindowOpened || !IsReady)
            return;

        // Each shortcut acts only while its button is visible, so the keyboard obeys the same
        // state as the buttons. At most one shortcut runs per frame, in the order C, D, keypad
        // period, Enter.
        if (Input.GetKeyDown(KeyCode.C))
        { if (clearButton.gameObject.activeSelf) ClearAllBet(); }
        else if (Input.GetKeyDown(KeyCode.D))
        { if (doubleButton.gameObject.activeSelf) DoubleBet(); }
        else if (Input.GetKeyDown(KeyCode.KeypadPeriod))
        { if (rebetButton.gameObject.activeSelf) Rebet(); }
        else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        { if (spinButton.gameObject.activeSelf) SendBetInfo(); }
    }

    /// <summary>
    /// On the first disconnect seen, shows the alert and starts the 3-second path back to login.
    /// isNetworkAlertShown stops it repeating every step.
    /// </summary>
    void checkNetwork()
    {
        if (!sfxServer.IsConnected && !isNetworkAlertShown)
        {
            isNetworkAlertShown = true;
            showAlertBoxNW("Please Wait Network is not Responding",2);
        }
    }

    /// <summary>
    /// Same alert without the once-only guard. It is used when reading the move response throws.
    /// </summary>
    void checkNetwork1()
    {
        showAlertBoxNW("Please Wait Network is not Responding",2);
        

    }

    /// <summary>
    /// Type 2 schedules the hide and the return to login. Any other type leaves the box open until
    /// something hides it.
    /// </summary>
    void showAlertBoxNW(string msg,int type)
    {
        alertBox.gameObject.SetActive(true);
        alertBox.GetComponentInChildren<Text>().text = msg;

        if (type == 2)
        {
            StartCoroutine(HideAlertNetwork());
        }
    }


    /// <summary>
    /// Waits 3 seconds, clears the alert and asks NetworkManager to return to the login screen.
    /// </summary>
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
    /// Only aspects from 1.25 up to just below 1.5 move the wheel. A 4:3 screen (1.333) places it
    /// at x -281 with scale 0.82 by 1.22. Other aspects leave the wheel where it is.
    /// </summary>
    void SetWheelPosition() {

        Transform obj = wheelPanel.GetComponent<Transform>();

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
            obj.transform.localPosition = new Vector3(-281, 0, 0);

            obj.transform.localScale = new Vector3(0.82f, 1.22f,0);
        }
    }

    /// <summary>
    /// Groups regions by bet type and creates the list the first time a type is seen.
    /// </summary>
    public override void OnBetRegionCreated(JQKBetRegion region)
    {
        List<JQKBetRegion> list;

        if (!dictBetRegions.TryGetValue(region.betType, out list))
        {
            list = new List<JQKBetRegion>();
            dictBetRegions.Add(region.betType, list);
        }

        list.Add(region);
    }

    void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    

    public JQKLogic()
    {
       
    }

    /// <summary>
    /// Appends one row to every history column. In a normal round the row holds number, hand id,
    /// stake and win. During free spins the Won column shows "-" until the last free spin. In the
    /// last branch the number and id stay blank and the stake shows "-". The hand name comes from
    /// getResultName, with the bonus name in brackets when there is one.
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

        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel.text += "\n" + count;
            LbHandId.text += "\n" + handId;
            m_lPlayLabel.text += "\n" + totalBet;

            if (!bFreeSpins)
            {
                m_lWonLabel.text += "\n" + m_sWon;
            }
            else if (freeSpinsRemaining > 0)
            {
                m_lWonLabel.text += "\n-";
            }
            else
            {
                m_lWonLabel.text += "\n" + m_sWon;
            }
        }
        else
        {
            m_lNoLabel.text += "\n";
            LbHandId.text += "\n";
            m_lWonLabel.text += "\n" + m_sWon;
            m_lPlayLabel.text += "\n-";
        }

        // int.Parse needs JQK_Result to have been set by a move response first.
        LblWinningHand.text += "\n" + getResultName(int.Parse(JQK_Result));

        if (m_indexBonusResult > 0)
        {
            LblWinningHand.text += " (" + bonusStrings[m_indexBonusResult] + ")";
        }

        flag = 1;
    }

    /// <summary>
    /// Results 0 to 11 come in groups of three per suit, in the order Club, Spade, Heart, Diamond,
    /// and J, Q, K within each group. So 7 is "Heart Q" and 12 is "Joker". Any other number gives
    /// an empty string.
    /// </summary>
    string getResultName(int no)
    {
        string sResult = "";

        switch (no)
        {
            case 0:
                sResult = "Club J";
                break;
            case 1:
                sResult = "Club Q";
                break;
            case 2:
                sResult = "Club K";
                break;
            case 3:
                sResult = "Spade J";
                break;
            case 4:
                sResult = "Spade Q";
                break;
            case 5:
                sResult = "Spade K";
                break;
            case 6:
                sResult = "Heart J";
                break;
            case 7:
                sResult = "Heart Q";
                break;
            case 8:
                sResult = "Heart K";
                break;
            case 9:
                sResult = "Diamond J";
                break;
            case 10:
                sResult = "Diamond Q";
                break;
            case 11:
                sResult = "Diamond K";
                break;
            case 12:
                sResult = "Joker";
                break;
        }

        return sResult;

    }



    /// <summary>
    /// Refused while the other window is open or a refresh is waiting. spinflag records whether the
    /// spin button was visible, so closing the window restores the bet buttons only if they were
    /// shown before.
    /// </summary>
    public void ShowHistory()
    {
        if (isDirty)
            return;

        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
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
       
    }

    public void HideHistory()
    {
        DisplayHistory(false);
        isDirty = false;
    }

    

    
  
    /// <summary>
    /// In the rebet state only the rebet button is toggled. Otherwise the bet buttons are hidden on
    /// opening and come back on closing only when spinflag says they were visible. IsWindowOpened
    /// also stops the keyboard shortcuts in Update.
    /// </summary>
    void DisplayHistory(bool bShow)
    {
        HistoryWindow.SetActive(bShow);

        if(bIsRebetNSpinOn)
        {
            rebetButton.gameObject.SetActive(!bShow);
        }
        else
        {
            if (bShow || spinflag)
            {
                Debug.Log("Display History: Show: "+ bShow+ ", spinflag" +spinflag);
                EnableClearButton(!bShow);
                EnableDoubleButton(!bShow);
                spinButton.gameObject.SetActive(!bShow);

            }
        }

        
        EnableRulesButton(!bShow);
        SetClickButtons(!bShow);
        IsWindowOpened = bShow;

    }
    
    /// <summary>
    /// Mirrors ShowHistory for the rules window, with the same guards and the same spinflag record.
    /// </summary>
    public void ShowRules()
    {
        if (isDirty)
            return;

        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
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
        DisplayRules(true);
    }

    public void HideRules()
    {
        DisplayRules(false);
        isDirty = false;
    }

    /// <summary>
    /// Same button handling as DisplayHistory, except that it greys the history button instead of
    /// the rules button.
    /// </summary>
    void DisplayRules(bool bShow)
    {
        IsWindowOpened = bShow;
        RulesWindow.SetActive(bShow);

        if (bIsRebetNSpinOn)
        {
            rebetButton.gameObject.SetActive(!bShow);
        }
        else
        {
            if (bShow || spinflag)
            {
                EnableClearButton(!bShow);
                EnableDoubleButton(!bShow);
                spinButton.gameObject.SetActive(!bShow);

            }
        }

        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);

    }
    public void OpenMenu()
    {
        OpenButtonTabsInMenu();
    }
    /// <summary>
    /// Started by name, as StartCoroutine with a string.
    /// </summary>
    public void Clickedcoroutine()
    {
        StartCoroutine("ButtonClickable");
    }

    /// <summary>
    /// Shows a blocking overlay for 0.55 seconds so the menu cannot be clicked again while its
    /// buttons are still moving.
    /// </summary>
    IEnumerator ButtonClickable()
    {
        float delayTime = 0.55f;
        raycastMenu.SetActive(true);

        yield return new WaitForSeconds(delayTime);

        raycastMenu.SetActive(false);
    }

    /// <summary>
    /// Opening drops the three buttons to y -90, -137 and -183 with staggered bounce times of 0.55,
    /// 0.75 and 1 second. Closing slides all three back to y -30. Either way the state flips and
    /// the click blocker runs.
    /// </summary>
    void OpenButtonTabsInMenu()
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
            historybtn.transform.DOLocalMoveY(-30, 0.3f).SetEase(Ease.InBack);
            rulesbtn.transform.DOLocalMoveY(-30, 0.45f).SetEase(Ease.InBack);
            closebtn.transform.DOLocalMoveY(-30, 0.55f).SetEase(Ease.InBack);
            isMenuClosed = true;
            Clickedcoroutine();

        }

    }

    /// <summary>
    /// Turns off the Button component rather than the object, so the tagged buttons stay visible
    /// but ignore clicks.
    /// </summary>
    void SetClickButtons(bool bEnable)
    {
        foreach (GameObject gObj in m_gDisableClick)
        {
            foreach (Button button in gObj.GetComponentsInChildren<Button>())
            {
                button.enabled = bEnable;
            }
            
        }

    }
    /// <summary>
    /// Reads the balance from NetworkManager once, then waits one frame before finishing.
    /// </summary>
    IEnumerator GetBalance()
    {
        float timer = Time.deltaTime;

            SetBalanceAmout(networkManager.DRealChips);

        yield return null;
    }

    /// <summary>
    /// Splits the balance by casting to int, which truncates toward zero, so 57.8 gives 57 and 0.8.
    /// The label shows the parts added back together with two decimals.
    /// </summary>
    void SetBalanceAmout(double _balanceAmt)
    {
        double_dBalance = _balanceAmt;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:0.00}", dBalance+fractdBalance) ?? "";
    }

    

    /// <summary>
    /// Waits 3 seconds, shows a re-login alert and loads scene 0.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3);

        ShowAlert("ReLogin Again");

        SceneManager.LoadScene(0);

    }


    /// <summary>
    /// Runs every check and shows an alert for each one that fails. Since ShowAlert drops temporary
    /// alerts while one is showing, the player sees only the first failing message. For example,
    /// with a region minimum of 10, an empty position and a 5 chip, 0 + 5 &lt; 10 refuses the chip.
    /// The message says insufficient balance instead when the whole balance is below 10.
    /// </summary>
    bool checkValidness(int bettype, string betpos, int minBet, int maxBet,double betAmt)
    {


        bool betflagv = true;

        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!");
            betflagv = false;
        }

        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet");
            betflagv = false;
        }

        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
         
            if (dBalance < minBet)
            {
          
                ShowAlert("Insufficient Balance To Place Bet");
            }
            else
            {
                ShowAlert("Minimum play amount is "+minBet+ " Board Bet position");
            }
  
            betflagv = false;
        }

        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {

            ShowAlert("Maximum play amount is " + maxBet+ " Board Bet position");
      
            betflagv = false;
        }



        return betflagv;
    }

    /// <summary>
    /// Sums every entry with this type and position. CheckForOverrideBet merges repeat chips into
    /// one entry, so this is normally that entry's amount.
    /// </summary>
    double getBetAmtOnPos(int bettype,string betPos)
    {
        double totalbetamt = 0;
        SFSObject tempsfs = new SFSObject();

       
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempsfs = (SFSObject)allBets.GetSFSObject(i);
            if (betPos == tempsfs.GetUtfString(betPosition) && bettype == tempsfs.GetInt(betType))
            {
                totalbetamt = totalbetamt + tempsfs.GetDouble(betAmount);
            }
        }

        return totalbetamt;

    }
    /// <summary>
    /// Cancels the pending auto-hide and clears the box and both flags, so the next alert can show
    /// at once.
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
    /// Guards come first: no bets during auto spin (stop button visible) or while a rebet is
    /// pending, and the chip must pass checkValidness. Then the table left from the last spin is
    /// either charged again or cleared. The chip is clamped or refused against the region maximum
    /// and the balance. Finally it is merged into an existing entry or added as a new entry with
    /// its own chip object.
    /// </summary>
    public override void AddSFSBetObject(JQKBetRegion betRegion)
    {
        if (stopAutoSpinButton.IsActive())
        {
            ShowAlert("Please Wait! ");
            return;
        }


        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Rebet button");
            return;
        }

        if(!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
        {
            return;
        }

        // First chip after a spin. If the balance still covers last round's stake, that stake is
        // charged again and kept on the table. Otherwise checkNclearRebet has already cleared the
        // table.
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
        
        double bet = betAmt;
        // A chip worth more than the region maximum is refused outright.
        if (bet > betRegion.maxBetLimit)
        {
            bet = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit+ " Board Bet position");
            return;
        }

        // If the chip is worth more than the remaining whole balance, the whole balance is bet
        // instead, provided the position total would then pass the region minimum. With a balance
        // of 3, a 5 chip, minimum 2 and an empty position, 0 + 3 > 2, so 3 is bet.
        if (bet > dBalance)
        {
            
            double totalbetamt = 0;
    
            totalbetamt = totalbetamt + getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos);

            if (totalbetamt + dBalance > betRegion.minBetLimit)
            {
                bet = dBalance;
            }
            else
            {
                ShowAlert("Insufficient balance to play");
                return;
            }

        }

        // CheckForOverrideBet returns false only when this position has no entry yet. Only then is
        // a new chip object created.
        if (!CheckForOverrideBet(betRegion.BetPos, betRegion.BetTypeNumber, bet, betRegion.maxBetLimit))
        {

            if (totalBet + bet > maxTotalBetLimit)
            {
                ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                return;
            }

            totalBet += bet;

            totalBetLabel.text = totalBet.ToString();
            dBalance -= bet;

            balanceLabel.text = string.Format("{0:0.00}", dBalance+ fractdBalance) ?? "";

            // The scale is set again after SetParent because parenting keeps the world scale,
            // which would change the local scale under a scaled region.
            Transform placedBetChip = Instantiate(chipPlacedPrefab);
            placedBetChip.localScale = new Vector3(1, 1, 1);

            Transform chipPosition = betRegion.transform.Find("BetPos");
            placedBetChip.SetParent(chipPosition);
            placedBetChip.position = chipPosition.position;
            placedBetChip.localScale = new Vector3(1, 1, 1);
          
            UpdatePlacedChip(placedBetChip, bet);

            // Added in step with allBets below. RemoveBet, CheckForOverrideBet and DoubleBet all
            // index both lists with the same i.
            allBetsInfo.Add(new betInfo(placedBetChip, betRegion.maxBetLimit, bet.ToString(), (int)betRegion.betType, betRegion.BetPos));
                      

            SFSObject betObject = new SFSObject();
            betObject.PutInt(betType, betRegion.BetTypeNumber);
            betObject.PutUtfString(betPosition, betRegion.BetPos);
            betObject.PutDouble(betAmount, bet);
            betObject.PutInt(maxbetlimit, betRegion.maxBetLimit);

            allBets.AddSFSObject(betObject);


            try
            {
                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            catch (System.Exception e)
            { }
            
            // The first chip of a round shows spin, clear and double and hides rebet.
            if (!spinButton.gameObject.activeSelf)
            {
                spinButton.gameObject.SetActive(true);
                
                if (rebetButton.gameObject.activeSelf)
                {
                    rebetButton.gameObject.SetActive(false);
                }
                EnableClearButton(true);
                EnableDoubleButton(true);
            }
        }

        // The double button starts its blink and tween after any attempt that gets this far,
        // whether or not the chip was merged.
        doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
        doubleButton.GetComponent<tweenButton>().StartTweening();
        
    }

    /// <summary>
    /// Looks for an entry at the same position and type and returns false if there is none. If
    /// there is one, it returns true after either refusing with an alert or adding the chip to that
    /// entry. It refuses when the entry is already at the region maximum or the table limit flag is
    /// set, or when the new totals would pass a limit. For example, an entry of 40 with a 10 chip,
    /// region max 50, totalBet 60 and table limit 500 becomes 50, with totalBet 70 and the balance
    /// 10 lower.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt,int _maxBet)
    {
        double remainAmt = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double tempTotal = totalBet;

        SFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            tempBet = (SFSObject)allBets.GetSFSObject(i);

            double betSize = tempBet.GetDouble(betAmount);

            if (_betPos == tempBet.GetUtfString(betPosition) && _betType == tempBet.GetInt(betType))
            {
                if (betSize == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowAlert("Max Bet Limit Reached!");
                    return true;
                }



                double temp = amt;

                amt += betSize;

                // temp is the chip alone and tempTotal the table total before it, so this tests
                // the table limit after adding the chip.
                if ((temp + tempTotal) > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }


                // amt now holds the combined amount at this position, which must stay within both
                // the table limit and the region maximum.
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

                tempTotal += temp;
                
                if (tempTotal > maxTotalBetLimit)
                {
                    if (!individualMaxFlag)
                    {
                        remainAmt = _maxBet - totalBet;
                        amt = remainAmt + betSize;
                    }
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
                    dBalance -= temp;

                }
                else
                {
                    if (totalMaxFlag)
                    {
                        dBalance -= remainAmt;
                    }
                    else
                    {
                        dBalance -= temp;
                    }

                }

                // Labels are refreshed after totalBet and dBalance change, and before the chip and
                // the server entry are updated.
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";

                totalBetLabel.text = totalBet.ToString() ?? "";
                
                

                // The same index i picks the chip in allBetsInfo, because both lists are kept
                // aligned.
                UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);
                
               
                // The server entry is updated in place, so one position stays one entry in the
                // request.
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);

                try
                {
                    audioSrc.clip = clickSound;
                    audioSrc.Play();
                }
                catch (System.Exception e)
                { }



                return true;
            }
        }



        return false;
    }

    /// <summary>
    /// Writes the amount on the chip and picks its sprite from the last chipsAmount value that does
    /// not exceed it. Amounts below 2 keep index 0, and 3000 or more use the last sprite.
    /// </summary>
    void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<TextMeshProUGUI>().text = amt.ToString();
        Image chip = bet.GetComponentInChildren<Image>();

        int spriteIndex = 0;
        for (int i = 0; i < chipsAmount.Length; i++)
        {
            if (amt >= chipsAmount[i])
            {
                spriteIndex = i;
            }
        }

        chip.sprite = chips[spriteIndex];
    }

    /// <summary>
    /// Handles extension responses by command: "MR" (move result), "refreshChips" (top-up notice)
    /// and "comment", whose keys are only read.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
       ISFSObject dataObj = (SFSObject)evt.Params["params"];
        
        if (cmd == "MR")
        {
            // Responses are ignored unless the active scene is the roulette scene named in
            // loadLevelLabel.
            if (SceneManager.GetActiveScene().name != loadLevelLabel)
                return;

            string serverResponse = string.Empty;

            try
            {
                // If either read throws, the error is swallowed and handId keeps its previous
                // value.
                handId = dataObj.GetUtfString("handid");
                serverResponse = dataObj.GetUtfString("comment");
            }
            catch(System.Exception e) { }
            
            
            // A hand id of "0" means the server refused the bets. The wheel does not start, and
            // the bet buttons are shown again.
            if (handId == "0")
            {            
                ShowAlert("ERROR - Server response: " + serverResponse);
                Debug.Log("server res is :"+serverResponse);
                bIsWheelRotating = false;
                isWaitingForResponse = false;
                stopAutoSpinButton.gameObject.SetActive(false);
                spinButton.gameObject.SetActive(true);
                EnableClearButton(true);
                EnableDoubleButton(true);
                EnableWindows(true);
                EnableAutoSpinButton(true);
                return;
            }

            // The bets were accepted. StartWheelRotation also records prevBetTotal and clears
            // bIsnewBet before the result fields below are read.
            isWaitingForResponse = false;

            StartWheelRotation();

            try
            {
                
                // A missing field leaves the previous result in place. A non-numeric value makes
                // Int32.Parse throw into the catch below.
                string sResult = dataObj.GetUtfString("innerwheelresult");

                if (sResult != null)
                {
                    DestFinalWheelPosition(sResult);
                }

                string bonus = dataObj.GetUtfString("bonus");
                string bonusamount = dataObj.GetUtfString("bonusamount");
                string bonuscomboamount = dataObj.GetUtfString("bonuscomboamount");

                // TryParse leaves 0 on failure, so an absent bonus field counts as no bonus.
                int.TryParse(bonus, out m_indexBonusResult);
                int.TryParse(bonusamount, out bonusAmt);
                int.TryParse(bonuscomboamount, out comboBonus);
            
            
            }
            catch(System.Exception e) {
                // Any error here brings up the network alert, which returns to the login screen
                // after 3 seconds.
                checkNetwork1();
            }

            m_winAmt = dataObj.GetUtfString("winamount");

            try
            {
                // If realchips cannot be parsed, dBalance is set to -1 and arrivedBalance keeps
                // its old value.
                arrivedBalance = double.Parse(dataObj.GetUtfString("realchips"));
            }
            catch (System.Exception e)
            { dBalance = -1; }


            clr = false;
        }
        else if (cmd == "refreshChips")
        {
            // Refresh notices are ignored in other scenes and while a bet request is awaiting its
            // reply.
            if (SceneManager.GetActiveScene().name != loadLevelLabel)
                return;
            if (isWaitingForResponse)
                return;

            // Once set, this blocks spin, clear, rebet, double, odd/even and the windows until
            // stopBlinkRefresh or SetWinAmount clears it.
            isRefreshChips = true;

            // While the wheel turns, or before Start finishes, only the new balance is kept for
            // SetWinAmount and no refresh amount is collected.
            if (bIsWheelRotating || !IsReady)
            {
                tempDBalance = dataObj.GetDouble("realchips");
                return;
            }

            // The first notice shows the blinking refresh button. Later notices add to the amount
            // already waiting.
            if (!isRefreshTaken)
            {
              
                try
                {
                refreshAmt = dataObj.GetDouble("refreshAmount");

                strtBlinkRefresh();
                isRefreshTaken = true;
                }
                catch(System.Exception e) { }
            }
            else
            {
                double temp = dataObj.GetDouble("refreshAmount");
                refreshAmt += temp;
            }

        }
        else if(cmd == "comment")
        {
            string[] a = dataObj.GetKeys();          
        }
    }

    /// <summary>
    /// Each payout is shown times ten with two decimals, so 3.5 displays as "35.00". A payout with
    /// no matching label throws, and the error is logged.
    /// </summary>
    void UpdatePayoutWithLabels(List<double> payouts)
    {
        for(int i=0;i<payouts.Count;i++)
        {
            try
            {
                payoutLabels[i].text = ((10 * payouts[i]).ToString("F2"));
            }
            catch(System.Exception e)
            {
                Debug.Log("exception coming "+e.Message);
            }
            
        }
    }

    /// <summary>
    /// Sends every current entry of allBets as the "MDOS" array in an "MD" extension request to the
    /// last joined room.
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        SFSObject betObjects = new SFSObject();
        betObjects.PutSFSArray("MDOS", allBets);

        sfxServer.Send(new ExtensionRequest("MD", betObjects, sfxServer.LastJoinedRoom));
    }

    
    /// <summary>
    /// Tells the wheel where to stop and keeps the same string as the round result.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos)
    {
        baseWheel.NumberToStop = Int32.Parse(r1Pos);
        JQK_Result = r1Pos;
    }

    /// <summary>
    /// Starts the winning region blinking, then records the result in the history bar. The first
    /// results fill free slots in order. Once all are used, each slot takes its right neighbour's
    /// sprite and contents, and the newest result goes into the last slot.
    /// </summary>
    void UpdateHistoryBar()
    {
        int iResult = int.Parse(JQK_Result);
        blinkBetRegion();

        if (m_prevResultCount < m_prevResults.Length)
        {
           


            JQKHistoryResult newResult = m_prevResults[m_prevResultCount];

            newResult.gameObject.SetActive(true);
            newResult.background.sprite = bingoAtlas.GetSpriteOfName("Bet" + JQK_Result);
            newResult.SetResult(JQK_Result, bonusStrings[m_indexBonusResult], numberColors[iResult]);
            // Called before m_prevResultCount is incremented, so it highlights the slot just
            // filled.
            resetPrevResultHighlight(true);
            m_prevResultCount++;
        }
        else
        {
            // Each slot's sprite is rebuilt from its neighbour's displayed text, trimmed to get
            // the result number.
            for (int i = 0; i < m_prevResults.Length - 1; i++)
            {
                m_prevResults[i].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + m_prevResults[i + 1].textResult.text.Trim());
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }

            m_prevResults[m_prevResults.Length - 1].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + iResult);
            m_prevResults[m_prevResults.Length - 1].SetResult(JQK_Result, bonusStrings[m_indexBonusResult], numberColors[iResult]);

            resetPrevResultHighlight(true);
        }


    }



    /// <summary>
    /// Started by name so that stopBlinkResult can stop it by the same name.
    /// </summary>
    void blinkBetRegion()
    {
        StartCoroutine("blinkResult");
    }
    /// <summary>
    /// Stops the blink and leaves the winning region fully transparent. It does nothing before the
    /// first result.
    /// </summary>
    void stopBlinkResult()
    {
        if (JQK_Result != null) 
        {
            StopCoroutine("blinkResult");

            int res = int.Parse(JQK_Result);

            betRegions[res].GetComponent<Image>().color = new Color(Color.white.r, Color.white.g, Color.white.b, 0);

        }
    }

    /// <summary>
    /// timer holds one frame's delta time and never changes again, so while it is above zero the
    /// loop keeps alternating green for 0.4 seconds and clear for 0.3 seconds until stopBlinkResult
    /// stops it.
    /// </summary>
    IEnumerator blinkResult()
    {
        int res = int.Parse(JQK_Result);

        float timer = 0;

        timer += Time.deltaTime;

        while (timer > 0)
        {
            betRegions[res].GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(.4f);
            betRegions[res].GetComponent<Image>().color = Color.clear;
            yield return new WaitForSeconds(.3f);
        }
    }

    /// <summary>
    /// true colours the newest history slot green and false sets it back to white. Once more than
    /// eleven results are counted, index 11 is used. With an empty history, false does nothing.
    /// </summary>
    void resetPrevResultHighlight(bool flag)
    {
        if (flag)
        {
            if (m_prevResultCount > 11)
            {
                m_prevResults[11].background.color = new Color(0, 1, 0, 1);
            }
            else
            {
                m_prevResults[m_prevResultCount].background.color = new Color(0, 1, 0, 1);
            }
        }
        else
        {
            if (m_prevResultCount > 11)
            {
                
                m_prevResults[11].background.color = new Color(1, 1, 1, 1);
            }
            else
            {
                if (m_prevResultCount != 0)
                {
                    m_prevResults[m_prevResultCount - 1].background.color = new Color(1, 1, 1, 1);
                }
            }
        }
    }


    //WHEEL AND ROULLETTE SPIN

    bool spinflag;
    /// <summary>
    /// Free-spin state read by HistoryContent and CheckIfWheelHasStop.
    /// </summary>
    bool bFreeSpins,bfsWheel;

    int freeSpinsRemaining,freeSpinsResult;
    double freeSpinsWinAmt;

    /// <summary>
    /// When set, CheckIfWheelHasStop does not call SetWinAmount.
    /// </summary>
    bool bBonus;
    bool clr = false;

    /// <summary>
    /// True from sending the bets until the "MR" reply arrives. Refresh notices, double and
    /// odd/even bets wait until it clears.
    /// </summary>
    bool isWaitingForResponse = false;

    /// <summary>
    /// Refused while a refresh is pending, before Start finishes, while a rebet is pending, or
    /// below the minimum stake. In the rebet-and-spin state, the reused stake is charged here
    /// first.
    /// </summary>
    public void SendBetInfo()
    {

        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        if (!IsReady)
            return;

        if(IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }
        if (totalBet < minBetAmount)
        {
            ShowAlert("Minimum bet amount is: " + minBetAmount);
            return;
        }
        if(bIsRebetNSpinOn)
        {
            if (dBalance - totalBet >= 0)
            {
                dBalance = dBalance - totalBet;
                balanceLabel.text = string.Format("{0:0.00}", dBalance+fractdBalance) ?? "";
            }
            else
            {
                Debug.Log("Not Enought Balance");
                ShowAlert("Not Enough Balance!");
                             
                return;
            }
        }
        // dBalance + totalBet is the balance before this round's stake, so a balance of 0 with a
        // stake of 5 still passes a minimum of 2. A chip must be selected and at least one bet
        // placed.
        if (!bIsWheelRotating && betAmt != 0 && allBetsInfo.Count!=0 && (dBalance+totalBet)>=minBetAmount )
        {
            results.ClearBet();
            lastWin.text = "";

            HandIdLabel.text = "";

            bIsWheelRotating = true;

            isWaitingForResponse = true;

            SendBetDetails();
            // Set to false so the call below closes the menu.
            isMenuClosed = false;
            OpenButtonTabsInMenu();

            spinButton.gameObject.SetActive(false);
            EnableClearButton(false);
            EnableDoubleButton(false);
          

            doubleButton.GetComponent<tweenButton>().StopTweening();
            doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();

            EnableHistoryButton(false);
            EnableRulesButton(false);

            EnableAutoSpinButton(false);

            // During auto spin the stop button takes the spin button's place.
            if (indexAutoSpin > 0) { 
                 stopAutoSpinButton.gameObject.SetActive(true);
                spinButton.gameObject.SetActive(false);

            }
        }
    }

    /// <summary>
    /// Hides the chips after a spin without destroying them, so Rebet can show the same bets again.
    /// </summary>
    void ClearAllBetInfoWhenRebet()
    {
        foreach(betInfo betInf in allBetsInfo)
        {
            betInf.chipsPlaced.gameObject.SetActive(false);
        }
    }

    void ResetChipsOnRebet()
    {
        foreach (betInfo betInf in allBetsInfo)
        {
            betInf.chipsPlaced.gameObject.SetActive(true);
        }
    }
    

    /// <summary>
    /// prevBetTotal keeps the stake that was just sent. bIsnewBet false marks the table as last
    /// round's, which AddSFSBetObject, ClearAllBetOnTable and DoubleBet check.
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
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
    }

    bool updateBonus;
   
    

    /// <summary>
    /// Shows a new bonus name every 0.2 seconds until StopUpdatingBonus is called. It then shows
    /// the bonus from the move response, plus its image when the index is above zero.
    /// </summary>
    IEnumerator StartBonusUpdating()
    {
        updateBonus = true;
        WaitForSeconds delay = new WaitForSeconds(0.2f);

        txtBonus.gameObject.SetActive(true);
        

        int indexBonus = 0;
        while (updateBonus)
        {
            // The index wraps with the modulo, so the names repeat in order for as long as the
            // wheel turns.
            txtBonus.text = (bonusStrings[(indexBonus++) % bonusStrings.Length]);
            yield return delay;
        }

        txtBonus.text = bonusStrings[m_indexBonusResult];
        
        if(m_indexBonusResult > 0)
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
    /// _chip is the 1-based button number, and 0 means no chip has been selected yet. The
    /// previously selected chip button is enabled again and the new one disabled, so the current
    /// chip cannot be clicked.
    /// </summary>
    void AddChip(int _amt, int _chip)
    {
        betAmt = _amt;

        if(lastBetChip!=0)
            betChips[lastBetChip-1].interactable = true;

        lastBetChip = _chip;

        betChips[lastBetChip-1].interactable = false;
    }

    /// <summary>
    /// Values and button numbers follow chipsAmount in order. AddChip50 sets 50 and disables
    /// betChips[3].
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
        AddChip(10,3);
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
    /// Empties allBets from the end, destroys every chip and clears allBetsInfo. Only a stake
    /// placed since the last spin is refunded. All bet buttons and the auto-spin selection go back
    /// to their starting state.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        int sz = allBets.Size();
        int i = allBets.Size() - 1;

        // Removes the last element each pass until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(i);
            i = allBets.Size() - 1;
        }

        foreach (betInfo item in allBetsInfo)
        {
            Destroy(item.chipsPlaced.gameObject);
        }

        allBetsInfo.Clear();

        // Chips left over from a spin were already settled by the server balance, so only new bets
        // are given back.
        if(bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:0.00}", dBalance+fractdBalance) ?? "";
        }

        // The cleared total is kept as prevBetTotal before it is zeroed.
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;

        totalBetLabel.text =  "" ;
        lastWin.text = "";
         results.ClearBet();
        bIsRebetNSpinOn = false;


        spinButton.gameObject.SetActive(false);
        EnableClearButton(false);
        EnableDoubleButton(false);
     
        doubleButton.GetComponent<tweenButton>().StopTweening();
        doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();

        // Clearing also ends auto spin: the stop button hides and the count resets to 1.
        stopAutoSpinButton.gameObject.SetActive(false);
        indexAutoSpin = 0;
        txtAutoSpinAmount.text = (1).ToString() ?? "";
        EnableAutoSpinButton(true);

        bIsnewBet = true;
    }

    /// <summary>
    /// Settles a finished round. It shows the win and writes a history row when the hand id is
    /// live, then plays a sound and starts the win display. It applies the server balance, or the
    /// one from a refresh received during the spin. Finally it marks the hand as settled and enters
    /// the rebet state.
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

        // double.Parse throws if the win amount is missing or not a number.
        double win = double.Parse(m_winAmt);

        if (win > 0)
        {
            GetComponent<AudioSource>().clip = winSound;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound; 
            GetComponent<AudioSource>().Play();
        }

        ShowTweenLabel(win);

        // A refresh received during the spin already carries the full balance, so it is used and
        // the refresh flag is cleared.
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


        // handId "0" marks the hand as settled, and bIsRebetNSpinOn makes the next spin reuse the
        // same bets.
        if (IsReady)
        {
            handId = "0";
            bIsRebetNSpinOn = true;
        }
    }

    /// <summary>
    /// Runs after the win screen and reads the remaining auto-spin count from the label. Starting
    /// at 3: "3" runs StartAutoSpin(2) and shows "2". The next round runs StartAutoSpin(1) and
    /// shows "1". The round after that sees "1" and offers Rebet, so three spins happen in all.
    /// </summary>
    void ActivateMainWindow()
    {
        int autoSpinAmt = int.Parse(txtAutoSpinAmount.text);
        if (autoSpinAmt > 1)
        {
            bIsRebetNSpinOn = false;

            highlightBG.gameObject.SetActive(false);
            txtBonus.gameObject.SetActive(false);
            imageBonus.gameObject.SetActive(false);

            stopResultAnimation = true;

            stopAutoSpinButton.gameObject.SetActive(true);

            MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.grey;
            MenuButton.interactable = false;

            // The next auto spin runs only if the whole balance covers the stake. Otherwise the
            // table is cleared and auto spin ends.
            if (dBalance - totalBet >= 0)
            {
                StartCoroutine(StartAutoSpin(--autoSpinAmt));
            }
            else
            {
                ShowAlert("Not Enough Balance!");
                ClearAllBet();
                stopAutoSpinButton.gameObject.SetActive(false);
                txtAutoSpinAmount.text = (1).ToString() ?? "";
                EnableWindows(true);

                MenuButton.interactable = true;

                MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.white;

              
            }
            
        }
        else
        {
            stopAutoSpinButton.gameObject.SetActive(false);
            ActivateRebet();
            EnableWindows(true);
        MenuButton.interactable = true;
        MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.white;
        }


    }

    void ActivateRebet()
    {
        ShowAlert("Please Click on Rebet Button!");
        rebetButton.gameObject.SetActive(true);
        doubleButton.gameObject.SetActive(false);
         indexAutoSpin = 0;
        bIsRebetNSpinOn = true;

       
    }


    /// <summary>
    /// Called when the wheel stops. It marks the wheel stopped, settles the win unless free spins
    /// or a bonus round are active, hides the chips for a later rebet, records history and hides
    /// clear and double.
    /// </summary>
    public override void CheckIfWheelHasStop()
    {
        GetComponent<AudioSource>().loop = false;
        bIsWheelRotating = false;

        
        if (!handId.Equals("0"))
        {
            HandIdLabel.text = handId;
        }

        if (!bFreeSpins && !bBonus)
        {
            SetWinAmount();
        }

        ClearAllBetInfoWhenRebet();
        UpdateHistoryBar();
        EnableWoRWheel(false);
    }

    bool isrebetforauto;
    /// <summary>
    /// After one second it rebets with isrebetforauto set, which makes Rebet call SendBetInfo, and
    /// shows the remaining count. When the count reaches 1, auto-spin mode ends and the stop button
    /// hides.
    /// </summary>
    IEnumerator StartAutoSpin(int autoSpinCount)
    {
        yield return new WaitForSeconds(1);
       

            stopBlinkResult();
            isrebetforauto = true;

            isAutoSpinOn = true;

            Rebet();
            resetPrevResultHighlight(false);


            txtAutoSpinAmount.text = autoSpinCount.ToString();
        if (autoSpinCount==1)
        {
            stopAutoSpinButton.gameObject.SetActive(false);
            isrebetforauto = false;
            isAutoSpinOn = false;
        }
        }

    

    void EnableClearButton(bool bEnabled)
    {
        clearButton.gameObject.SetActive(bEnabled);
    }


    void EnableDoubleButton(bool bEnabled)
    {
        doubleButton.gameObject.SetActive(bEnabled);
    }

    /// <summary>
    /// When enabled, each arrow is active only if there is a step in that direction. At index 0,
    /// decrease is off.
    /// </summary>
    void EnableAutoSpinButton(bool enable)
    {
        if (enable)
        {
            autoDecreaseButton.interactable = (indexAutoSpin > 0);
            autoIncreaseButton.interactable = (indexAutoSpin < autoSpinOption.Length - 1);
        }
        else
        {
            autoDecreaseButton.interactable = false;
            autoIncreaseButton.interactable = false;
        }
    }

    /// <summary>
    /// Nothing happens while the history button is hidden. When it is shown, it is greyed while
    /// disabled.
    /// </summary>
    void EnableHistoryButton(bool bEnabled)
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

    void EnableRulesButton(bool bEnabled)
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

    /// <summary>
    /// Shows or hides clear and double together.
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
    /// Returns true when the whole balance covers last round's stake, and the caller then charges
    /// it again. Otherwise it clears the table, which refunds nothing because bIsnewBet is still
    /// false, and returns false.
    /// </summary>
    bool checkNclearRebet()
    {
        bool toClear = false;

        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable();        
        }
        else
        {
            toClear = true;
        }

        return toClear;

    }

    /// <summary>
    /// True while an alert or win screen is showing. Temporary alerts are dropped until it clears.
    /// </summary>
    bool bMsgDirty = false;


    /// <summary>
    /// A temporary alert is dropped if another is showing. A non-temporary one always replaces the
    /// text. The box hides itself after two seconds for temporary alerts or type 3. Other
    /// non-temporary alerts stay until hidden directly.
    /// </summary>
    public override void ShowAlert(string msg,int type=1, bool temp = true)
    {
        if (bMsgDirty && temp)
            return;

        bMsgDirty = true;

        alertBox.gameObject.SetActive(true);
        isAlertBoxActive = true;
        alertType = 3;
        alertBox.GetComponentInChildren<Text>().text = msg;

        if(temp || type == 3) {
            alertBoxHiding = StartCoroutine("HideAlert");
        }
    }

    IEnumerator HideAlert()
    {
        
        yield return new WaitForSeconds(2f);
        HideAlertBox();
    }

    /// <summary>
    /// Only clears the flags when the box is actually visible.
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
    /// Starts the result lights. On a win it first drops any alert, then holds bMsgDirty so no
    /// alert covers the win screen. A bonus win uses the bonus screen with the combined bonus
    /// total: a bonus of 20 and a combo of 5 pass 25. ResetWinScreen runs whether or not there was
    /// a win.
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

              winLabel.text = m_winAmt;


            if (m_indexBonusResult > 0)
            {
                m_currentWinScreen = bonuWinScreen.GetComponent<JQKWinScreen>();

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

        // Reset after each display, so a plain win screen always receives 0.
        m_totalBonusAmount = 0;
        StartCoroutine(ResetWinScreen());

    }

    public int m_totalBonusAmount { get; set; }

    
    /// <summary>
    /// Stops the win animation after two seconds and waits 0.2 seconds more. It then moves on to
    /// the next auto spin or the rebet prompt, and only then lets alerts through again.
    /// </summary>
    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(2f);

        if (bMsgDirty && m_currentWinScreen)
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", false);

        yield return new WaitForSeconds(0.2f);

        if (IsReady)
            ActivateMainWindow();

        bMsgDirty = false;
    }

    bool stopResultAnimation;

    /// <summary>
    /// Cycles the lights through green, red and yellow every 0.4 seconds until stopResultAnimation
    /// is set by Rebet or by ActivateMainWindow, then hides both light groups.
    /// </summary>
    IEnumerator PlayResultAnimation()
    {
        Color[] animationColors = { Color.green, Color.red, Color.yellow };
        stopResultAnimation = false;
        LightAnimation.gameObject.SetActive(true);

        if (m_indexBonusResult > 0)
            BonusLightAnimation.gameObject.SetActive(true);

        int index = 0;
        WaitForSeconds delay = new WaitForSeconds(0.4f);
        while (!stopResultAnimation)
        {
            Color c = animationColors[(index++) % animationColors.Length];

            foreach (Transform child in LightAnimation)
            {
                child.GetComponent<Image>().color = c;
            }

            yield return delay;
        }

        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);
    }

    /// <summary>
    /// Removes the first entry at this position and type, at the same index in both lists. Normally
    /// its amount is refunded. If the table holds last round's stake, the remaining total is
    /// charged now and the rebet state ends. For example, a 30 stake made of 10 and 20 with the 10
    /// removed charges 20 and keeps prevBetTotal at 20.
    /// </summary>
    public override void RemoveBet(int _betType,string _betPos)
    {
        SFSObject betObject = new SFSObject();
        int removeIndex =0;
        bool isFound= false;

    
        for (int i = 0; i < allBets.Size(); i++)
        {
             betObject = (SFSObject)allBets.GetSFSObject(i);

            if (betObject.GetInt(betType) == _betType && betObject.GetUtfString(betPosition) == _betPos)
            {

           
                    if (!bIsRebetNSpinOn)
                    {

                   
                        double removedAmt = betObject.GetDouble(betAmount);

                        totalBet -= removedAmt;

                        totalBetLabel.text = totalBet.ToString() ?? "";
                        dBalance += removedAmt;

                    }
                    else
                    {
                        double removedAmt = betObject.GetDouble(betAmount);

                        totalBet -= removedAmt;
                        if (!bIsnewBet)
                        {
                            prevBetTotal = 0;
                            dBalance = dBalance - totalBet;

                            bIsnewBet = true;
                            bIsRebetNSpinOn = false;
                        }

                        totalBetLabel.text = totalBet.ToString() ?? "";

                        prevBetTotal = totalBet;

                    }

                
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";


                Destroy(allBetsInfo[i].chipsPlaced.gameObject);

                removeIndex = i;
                isFound = true;
                break;



            }
        }

        if (isFound)
        {
            allBets.RemoveElementAt(removeIndex);
            allBetsInfo.RemoveAt(removeIndex);

            // Removing any bet ends the table-limit state, so chips can be added again.
            if(bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }

        try
        {
        // With no bets left, the spin, clear and double buttons are hidden.
        if (allBets.Size() <= 0 || allBets == null)
        {
            spinButton.gameObject.SetActive(false);
            EnableClearButton(false);
            EnableDoubleButton(false);
           
            doubleButton.GetComponent<tweenButton>().StopTweening();
            doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();

        }
        }
        catch(System.Exception e)
        { }

    }

    /// <summary>
    /// Refused while a refresh or rebet is pending, and ignored while a spin waits for its reply.
    /// Otherwise it clears the table, closes the menu and removes the result highlight and blink.
    /// </summary>
    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }

        if (bIsWheelRotating && isWaitingForResponse)
            return;


        results.ClearBet();

        ClearAllBetOnTable();
        isMenuClosed = false;
        OpenButtonTabsInMenu();
        resetPrevResultHighlight(false);
        stopBlinkResult();
        highlightBG.gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears the table after a zero-second wait instead of at once.
    /// </summary>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0f);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Clears the last result's display. If the wheel is idle and the whole balance covers the
    /// previous stake, it charges that stake, shows the same chips again and re-enables the bet
    /// buttons. Otherwise the table is cleared. During auto spin it goes on to send the bets.
    /// </summary>
    public void Rebet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount");
            return;
        }
        lastWin.text = "";

        rebetButton.gameObject.SetActive(false);

        bIsRebetNSpinOn = false;

        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);

        stopResultAnimation = true;

        resetPrevResultHighlight(false);
        EnableAutoSpinButton(true);
        if (!bIsWheelRotating)
        {
            if (dBalance - totalBet >= 0)
            {
                
                dBalance -= totalBet;
                // This format pads to two integer digits, so 5.5 shows as "05.50".
                balanceLabel.text = string.Format("{0:00.00}", (dBalance + fractdBalance)) ?? "";
                
                bIsnewBet = true;
                results.ClearBet();
                bIsRebetNSpinOn = false;

                spinButton.gameObject.SetActive(true);
         
                EnableClearButton(true);
                EnableDoubleButton(true);
                ResetChipsOnRebet();

                doubleButton.GetComponent<tweenButton>().StartTweening();
                doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();

                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            else
            {
                ShowAlert("Insufficient Balance");
                spinButton.gameObject.SetActive(false);
                EnableClearButton(false);
                EnableDoubleButton(false);
                ClearAllBet();
                stopBlinkResult();
                isrebetforauto = false;

                return;
                
            }
        }
        HandIdLabel.text = "";


        stopBlinkResult();
        if (isrebetforauto)
            {
                SendBetInfo();
                isrebetforauto = false;
            }

        
    }


    /// <summary>
    /// Returns true if any entry, once doubled, would pass its stored maximum. For example, 30
    /// against a maximum of 50 gives 60 &gt; 50. DoubleBet then refuses the whole double.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool breached = false;


        SFSObject tempBet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (breached)
            {
                break;
            }
            tempBet = (SFSObject)allBets.GetSFSObject(i);

            double betSize = tempBet.GetDouble(betAmount);
            double maxBetLimit = 0 + tempBet.GetInt(maxbetlimit);

            if ((betSize * 2) > maxBetLimit)
            {
                breached = true;
            }
        }   

        return breached;
    }

    /// <summary>
    /// Runs checkValidness with the current chip on each region of the chosen parity. For odd that
    /// is i + 1 even, so i is odd; for even i is even. It stops at the first failure, and
    /// checkValidness also shows the alert.
    /// </summary>
    bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool breached = false;


        SFSObject tempBet = new SFSObject();
        for (int i = 0; i < betRegions.Length; i++)
        {
            if (breached)
            {
                break;
            }
           
            if ((odd && ((i + 1) % 2 == 0)) || (!odd && (i % 2 == 0)))
            {
               
                JQKBetRegion betRegion = betRegions[i];
                
                if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
                {
                    breached = true;
                    break;
                }

            }
        }

        return breached;
    }

    /// <summary>
    /// Refused while the wheel turns, a refresh or rebet is pending, the balance cannot cover the
    /// stake, the doubled total would pass the table limit, or any entry would pass its maximum. It
    /// then doubles each entry and charges each increase. With entries 10 and 20 and a balance of
    /// 100, they become 20 and 40, totalBet 60 and the balance 70.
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
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }
        if (dBalance-totalBet >= 0)
        {
            if (totalBet + totalBet > maxTotalBetLimit)
            {

                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ");
                return;
            }

            if(isAnyBetReachedMaxBet())
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets");
                return;
            }
          
            // If these chips are last round's stake, it is charged again before doubling.
            if(dBalance-totalBet>=0 && !bIsnewBet)
            {
                dBalance = dBalance - totalBet;
                balanceLabel.text = string.Format("{0:0.00}", dBalance+fractdBalance) ?? "";
            }

            
            bIsnewBet = true;
            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;

            SFSObject tempBet = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                tempBet = (SFSObject)allBets.GetSFSObject(i);
                double betSize = tempBet.GetDouble(betAmount);

                if (totalBet >= maxTotalBetLimit)
                {
                    ShowAlert("Total Max Bet Limit Reached!");
                    return;
                }
                // An entry already at its maximum is skipped with an alert.
                if (betSize == allBetsInfo[i].maxBet)
                {
                    ShowAlert("Max Bet Limit Reached!");
                    continue;
                }

                double remainAmt = betSize;
                
                // An entry whose doubled amount reaches its maximum is raised only up to that
                // maximum.
                if((betSize+betSize)>= allBetsInfo[i].maxBet )
                {
                    remainAmt = allBetsInfo[i].maxBet - betSize;

                    totalBet += remainAmt;
                    betSize = allBetsInfo[i].maxBet;

                    dBalance = dBalance - remainAmt;
                    // The loop stops when the balance cannot cover this step, which is taken back,
                    // and bets already doubled stay doubled.
                    if (dBalance < 0)
                    {
                        dBalance += remainAmt;
                        totalBet -= remainAmt;
                        break;
                    }

                    balanceLabel.text = string.Format("{0:0.00}", dBalance+fractdBalance) ?? "";

                }
                else
                {
                    totalBet += betSize;

                    dBalance = dBalance - betSize;
                    if (dBalance < 0)
                    {
                        dBalance += betSize;
                        totalBet -= betSize;
                        break;
                    }

                    balanceLabel.text = string.Format("{0:0.00}", dBalance+fractdBalance) ?? "";

                    betSize = betSize + betSize;
                   
                }
                // If the table total passes the limit, this entry is trimmed so the total equals
                // the limit exactly, and further chips are blocked.
                if (totalBet > maxTotalBetLimit)
                {
                    betSize = maxTotalBetLimit - (totalBet - betSize);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                }

               
                totalBetLabel.text = totalBet.ToString();

                // The chip and the server entry at the same index both take the new amount.
                UpdatePlacedChip(allBetsInfo[i].chipsPlaced, betSize);
                
               
                allBets.GetSFSObject(i).PutDouble(betAmount, betSize);

                audioSrc.clip = clickSound;
                audioSrc.Play();
                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StopTweening();

            }


        }
        else
        {
            if (dBalance - totalBet <= 0)
            {
                ShowAlert("Insufficient balance to Double");
            }
        }


    }

    /// <summary>
    /// Places the current chip on every other region through AddSFSBetObject: odd indices when odd
    /// is true, even indices otherwise. The pre-checks count five chips against the balance and the
    /// table limit. Each placement still runs its own checks and may refuse a region.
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
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button");
            return;
        }

        if (BetAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!");
            return;
        }

        double maxOddEvenBetAmount = BetAmt * 5;
        if (dBalance - maxOddEvenBetAmount >= 0)
        {
            if (totalBet + maxOddEvenBetAmount > maxTotalBetLimit)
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

                // Parity is taken from the index into betRegions, not from the region's result
                // name.
                bool isOdd = (i % 2 != 0);

                if (odd)
                {
                    if (isOdd)
                    {
                        AddSFSBetObject(betRegions[i]);
                    }
                }
                else
                {
                    if (!isOdd)
                    {
                        AddSFSBetObject(betRegions[i]);
                    }
                }
               
            }
            bIsnewBet = true;


        }
        else
        {
            ShowAlert("Insufficient balance to Double");
            
        }
    }


    //refresh chips button
    public void RefreshChips()
    {
        // Accepting the refresh stops the blink and adds the waiting amount to the balance.
        stopBlinkRefresh();
    }

    /// <summary>
    /// Steps to the next option and updates the arrows. From index 0 this shows "3".
    /// </summary>
    public void IncreaseAutoSpin()
    {
        if (indexAutoSpin < (autoSpinOption.Length - 1))
        {
            txtAutoSpinAmount.text = (autoSpinOption[++indexAutoSpin]).ToString() ?? "";
        }

        EnableAutoSpinButton(true);
    }

    public void DecreaseAutoSpin()
    {
        if (indexAutoSpin > 0)
        {
            txtAutoSpinAmount.text = (autoSpinOption[--indexAutoSpin]).ToString() ?? "";
        }

        EnableAutoSpinButton(true);
    }

    /// <summary>
    /// Allowed only between spins, while the result highlight is still shown. Resetting the label
    /// to 1 makes ActivateMainWindow, which reads it after the win screen, offer Rebet instead of
    /// another spin.
    /// </summary>
    public void StopAutoSpin()
    {
        if (!bIsWheelRotating && highlightBG.gameObject.activeInHierarchy)
        {
            indexAutoSpin = 0;
            txtAutoSpinAmount.text = autoSpinOption[indexAutoSpin].ToString();
            stopAutoSpinButton.gameObject.SetActive(false);
            Debug.Log("autospin vules is :" + int.Parse(txtAutoSpinAmount.text).ToString());
        }
        else
        {
            ShowAlert("Please wait for wheel to stop!");
        }
    }

    /// <summary>
    /// Shows the refresh button and starts its blink by name, so stopBlinkRefresh can stop it.
    /// </summary>
    void strtBlinkRefresh()
    {

        RefreshButton.gameObject.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Adds the waiting refresh to the whole balance and splits the sum again. With 100 plus 0.5
    /// and a refresh of 20, SetBalanceAmout gets 120.5 and stores 120 and 0.5.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);

        dBalance += refreshAmt;
        refreshAmt = 0;

        SetBalanceAmout(dBalance+fractdBalance);


        isRefreshTaken = false;
    }

    /// <summary>
    /// Like blinkResult, timer is set once and never changes, so the button alternates green and
    /// red every 0.4 seconds until stopped by name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer = 0;

        timer += Time.deltaTime;

        while (timer > 0)
        {
            {
                RefreshButton.GetComponent<Image>().color = Color.green;
                yield return new WaitForSeconds(.4f);
                RefreshButton.GetComponent<Image>().color = Color.red;
                yield return new WaitForSeconds(.4f);
            }
        }
    }

    /// <summary>
    /// Leaves the current room and asks the extension for the chip balance with an empty "getchips"
    /// request.
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
    }

    /// <summary>
    /// Read-only views of the table-limit and wheel-turning flags.
    /// </summary>
    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }
    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
}
