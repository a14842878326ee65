/*
 * Runs one table of a wheel betting game in Unity. The player picks a chip value and places chips
 * on bet regions, while the class keeps a local running balance and two lists that share indexes:
 * allBets, the SmartFoxServer objects that are sent, and allBetsInfo, the chip transforms on
 * screen. SendBetInfo packs the bets into an "R1" extension request. The "MR" reply gives the hand
 * id, result, bonus multiplier, win amount and new balance, and starts the wheel and the
 * multiplier animations. After CheckIfWheelHasStop runs, the win is shown, history is written, the
 * server balance replaces the local one, and ResetWinScreen with ActivateMainWindow either sends
 * the next auto spin or offers rebet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using System;
using System.Linq;
using DG.Tweening;

public class LCLogic : LCGameManager
{
    /// <summary>
    /// getResultName indexes this selector's player-name list by the result number to fill the
    /// history panel's winning-hand column.
    /// </summary>
    public LCTeamSelector TeamSelector;

    [SerializeField] Button spinButton;
    [SerializeField] Button stopAutoSpinButton;
    [SerializeField] Button clearButton;
    [SerializeField] Button rebetButton;
    [SerializeField] Button doubleButton;
    /// <summary>
    /// Shown and blinking while a server refresh amount waits to be accepted; its click handler
    /// RefreshChips adds the pending amount to the balance.
    /// </summary>
    [SerializeField] Button RefreshButton;

    /// <summary>
    /// EnableAutoSpinButton sets whether these two are interactable from the bounds of
    /// indexAutoSpin within autoSpinOption.
    /// </summary>
    [SerializeField] Button autoIncreaseButton;
    [SerializeField] Button autoDecreaseButton;
    /// <summary>
    /// ActivateMainWindow parses this text back as the number of spins left, so it must always hold
    /// a whole number.
    /// </summary>
    [SerializeField] Text txtAutoSpinAmount;

    /// <summary>
    /// Shared by ShowAlert and showAlertBoxNW; the message goes into the first Text among its
    /// children.
    /// </summary>
    [SerializeField] public Transform alertBox;

    /// <summary>
    /// ShowTweenLabel uses the LCWinScreen on bonusScreen when the bonus index is above 0, and the
    /// one on winScreen otherwise.
    /// </summary>
    [SerializeField] Transform winScreen;
    [SerializeField] Transform bonusScreen;
    [SerializeField] Transform bonusScreenParent;
    [SerializeField] TMPro.TextMeshProUGUI bonusScreenText;
    [SerializeField] GameObject androidIcon;
    [SerializeField] Text winLabel;
    [SerializeField] Text previousResultsLabel;
    [SerializeField] Text balanceLabel;
    [SerializeField] Text playerIDLabel;
    [SerializeField] Text HandIdLabel;
    [SerializeField] Text LblMessage;
    [SerializeField] Image highlightBG;
    [SerializeField] AudioClip clickSound, spinSound, trySound;
    [SerializeField] AudioClip BackgroundNoise;
    [SerializeField] AudioClip[] winSounds;

    // Team Selector History Panel.
    [SerializeField] Text LblWinningHand;
    [SerializeField] Text m_lPlayLabel;
    [SerializeField] Text m_lWonLabel;
    [SerializeField] Text m_lNoLabel;
    [SerializeField] Text LbHandId;

    public Canvas m_Canvas;

    /// <summary>
    /// Thresholds that pick a chip sprite in UpdatePlacedChip, which takes the last index whose
    /// value is at or below the amount. A chip of 75 gets index 3 (the 50 sprite) and 200 gets
    /// index 4, so chips needs at least six sprites.
    /// </summary>
    int[] chipsAmount = new int[] { 2, 5, 10, 50, 100, 500 };

    /// <summary>
    /// The server's winamount string; "0" makes the rebet prompts say "Please Click On Rebet
    /// Button!" instead of "You Won".
    /// </summary>
    private string m_winAmt = "0";

    private LCWinScreen m_currentWinScreen;

    public Text[] payoutLabels;

    /// <summary>
    /// Parsed from the MR reply. On a bonus win ShowTweenLabel adds the two into m_totalBonusAmount
    /// and then sets both back to 0.
    /// </summary>
    int bonusAmt, comboBonus = 0;
    /// <summary>
    /// double_dBalance is the raw balance, dBalance its whole part (bets are taken from it) and
    /// fractdBalance the fraction kept aside for display. For example 123.45 becomes 123 and about
    /// 0.45.
    /// </summary>
    double double_dBalance, dBalance, fractdBalance = 0;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;

    [SerializeField] Sprite[] chips;

    LCResults results;
    /// <summary>
    /// Set to false once a spin starts. It marks chips left from the last round whose cost has not
    /// been taken again; ClearAllBetOnTable refunds only when it is true.
    /// </summary>
    bool bIsnewBet = true;

    /// <summary>
    /// The realchips value from MR. SetWinAmount applies it after the wheel stops, so the shown
    /// balance does not change before the result is revealed.
    /// </summary>
    double arrivedBalance = 0;
    string loadLevelLabel = "LuckyCricket";

    /// <summary>
    /// SendBetInfo refuses to spin when totalBet is below this.
    /// </summary>
    double minBetAmount = 2;
    bool individualMaxFlag = false;
    bool totalMaxFlag = false;

    /// <summary>
    /// Balance from a refreshChips push that came while the wheel was turning or the table was not
    /// ready; SetWinAmount uses it in place of arrivedBalance.
    /// </summary>
    double tempDBalance = 0;
    /// <summary>
    /// Sum of refresh amounts pushed by the server. It is added to dBalance when the player
    /// accepts, then reset.
    /// </summary>
    double refreshAmt = 0;
    /// <summary>
    /// True once the first pending refresh has been stored and the button is blinking; later pushes
    /// are added to refreshAmt.
    /// </summary>
    bool isRefreshTaken = false;
    LinkedList<string> prevResults = new LinkedList<string>();

    /// <summary>
    /// Objects tagged "Disable", found once in Start, whose child buttons SetClickButtons turns off
    /// while the history or rules window is open.
    /// </summary>
    GameObject[] m_gDisableClick;

    /// <summary>
    /// Stays 0 until the first history row is written. From then on, each row is preceded by an
    /// extra newline in every column.
    /// </summary>
    int flag;
    /// <summary>
    /// Running row number shown in the history panel's first column.
    /// </summary>
    int count;

    /// <summary>
    /// The server's hand id for the current spin. "0" marks a rejected move, and SetWinAmount sets
    /// it back to "0" after recording the hand.
    /// </summary>
    string handId;
    protected int numWheelStopMoving;
    AudioSource audioSrc;

    /// <summary>
    /// Index into autoSpinOption; 0 selects a single spin.
    /// </summary>
    int indexAutoSpin = 0;
    int[] autoSpinOption = new int[] { 1, 3, 5, 10, 25, 50, 100, 200 };

    [SerializeField] Text txtBonus;
    [SerializeField] Image imageBonus;
    [SerializeField] Transform LightAnimation;
    [SerializeField] Transform BonusLightAnimation;
    /// <summary>
    /// Indexed by result number to blink the winning region, and by position in OddEvenBet.
    /// </summary>
    [SerializeField] LCBetRegion[] betRegions;
    /// <summary>
    /// The history strip, filled left to right and then scrolled. resetPrevResultHighlight
    /// addresses index 7, so the strip needs at least eight entries.
    /// </summary>
    [SerializeField] LCHistoryResult[] m_prevResults;
    [SerializeField] Color[] numberColors;
    private int m_prevResultCount = 0;
    /// <summary>
    /// The bonus multiplier slots; slot i shows SuffledValues[i], and the slot's Image sprite marks
    /// the highlight.
    /// </summary>
    [SerializeField] Transform[] m_Multipliers = null;
    [SerializeField] TMPro.TextMeshProUGUI multiplierText;
    [SerializeField] Sprite[] m_SelectionSprite;
    /// <summary>
    /// Multiplier values placed on the slots. Start shuffles this list in place.
    /// </summary>
    [SerializeField] List<int> m_UsedMultipliers = new List<int>();

    /// <summary>
    /// Display names indexed by result number for the history strip.
    /// </summary>
    [SerializeField] List<string> Name = new List<string>();

    DG.Tweening.Tween historyBtnTween;
    DG.Tweening.Tween rulesBtnTween;
    DG.Tweening.Tween closeBtnTween;
    float m_aspect = 0;
    /// <summary>
    /// True while the history or rules window is open, so neither can be opened on top of the
    /// other.
    /// </summary>
    bool isDirty = false;
    bool isNetworkAlertShown;
    /// <summary>
    /// Records whether the spin button was visible when a window opened. On close, the bet buttons
    /// are restored only if it was.
    /// </summary>
    bool spinflag = false;

    bool bFreeSpins = false;
    bool bfsWheel = false;
    int freeSpinsRemaining = 0;
    int freeSpinsResult = 0;
    double freeSpinsWinAmt = 0;

    /// <summary>
    /// The server bonus value, read with int.Parse in the MR case. GetSelectedSlotId looks for the
    /// slot holding it.
    /// </summary>
    int bonusResultttt = -1;
    bool bBonus = false;

    bool clr = false;
    string bonusValue = "";
    /// <summary>
    /// True from sending R1 until the MR reply arrives. refreshChips pushes are ignored in that
    /// time.
    /// </summary>
    private bool isWaitingForResponse = false;
    /// <summary>
    /// The slot image that is currently highlighted. Rebet resets its sprite, so at least one spin
    /// must have set it first.
    /// </summary>
    private Image m_LastSelected;
    private bool isMenuClosed = true;
    /// <summary>
    /// True while the wheel turns. StartBlinkingMultipliers and StartBonusUpdating loop on it, and
    /// StopUpdatingBonus clears it.
    /// </summary>
    private bool updateBonus;
    /// <summary>
    /// Bonus value from MR, read with TryParse, so a bad value gives 0. Above 0 selects the bonus
    /// screen, lights and history suffix.
    /// </summary>
    private int m_indexBonusResult = -1;
    /// <summary>
    /// True while an alert or win screen is up. ShowAlert drops temporary messages while it is set.
    /// </summary>
    bool bMsgDirty = false;

    /// <summary>
    /// After Shuffle this is the same list object as m_UsedMultipliers, in shuffled order;
    /// bonusStrings follows the same order.
    /// </summary>
    List<int> SuffledValues = new List<int>();
    public int alertType = 0;
    /// <summary>
    /// Handle of the last auto-hide coroutine started by ShowAlert, used by HideAlertBoxDirectly to
    /// cancel it.
    /// </summary>
    Coroutine alertBoxHiding;
    /// <summary>
    /// Setting this ends the colour loop in PlayResultAnimation, which then hides the light
    /// objects.
    /// </summary>
    bool stopResultAnimation;
    [SerializeField] Animator centreBallAnimator;

    //Add 2/12/21
    public Button mainSpinBtn
    {
        get
        {
            return spinButton;
        }
    }

    public Button mainclearBtn
    {
        get
        {
            return clearButton;
        }
    }
    public Button maindoubleBtn
    {
        get
        {
            return doubleButton;
        }
    }
    //Add 2/12/21
    public string LC_Result { get; set; }
    /// <summary>
    /// Copy of the win amount written into the history panel's won column.
    /// </summary>
    public string m_sWon { get; set; }
    /// <summary>
    /// Set to the bonus plus combo bonus in ShowTweenLabel and set back to 0 before that method
    /// returns.
    /// </summary>
    public int m_totalBonusAmount { get; set; }

    void Awake()
    {

        // card man
        dictBetRegions = new Dictionary<LCBetRegion.BetType, List<LCBetRegion>>();
        for (int i = 0; i < m_prevResults.Length; i++)
        {
            m_prevResults[i].gameObject.SetActive(false);
        }

        BetAcceptFlag = true;
    }

    // Use this for initialization
    void Start()
    {
        // A failure to switch to full-screen at the current resolution is ignored.
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception) { };
        Menubutton.gameObject.SetActive(false);
        results = GetComponent<LCResults>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        audioSrc = GetComponent<AudioSource>();
        // Every server extension reply reaches OnGameMoveResponse. OnDestroy removes the same
        // listener.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        // Collected once, so tagged objects created later are not affected by SetClickButtons.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();

        HistoryWindow.SetActive(false);
        RulesWindow.SetActive(false);
        alertBox.gameObject.SetActive(false);
        RefreshButton.GetComponent<UnityEngine.UI.Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);

        //Add 2/12/21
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
        catch (Exception)
        {

        }

        playerIDLabel.text = networkManager.userID;
        HandIdLabel.text = "";
        // Shows the network manager's balance before any bet is placed.
        StartCoroutine(GetBalance());
        previousResultsLabel.text = "";
        IsReady = true;

        // Shuffles the multipliers onto their slots and builds bonusStrings, which
        // StartBonusUpdating needs.
        SetObjectValues();
    }

    void FixedUpdate()
    {
        // Checked on every physics step. isNetworkAlertShown makes the alert and the login reload
        // happen only once.
        checkNetwork();
    }

    // Update is called once per frame
    void Update()
    {
        // m_aspect starts at 0, so the first frame always runs SetWheelPosition, and any later
        // change to the aspect runs it again.
        if (m_aspect != Camera.main.aspect)
        {
            m_aspect = Camera.main.aspect;
            SetWheelPosition();
        }
        // Keyboard shortcuts are ignored while a window is open or the table is not ready.
        if (IsWindowOpened || !IsReady)
            return;

        // Each key acts only when its on-screen button is active, so the keyboard can do only what
        // a click could. The else-if chain handles one key per frame.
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
        else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            if (spinButton.gameObject.activeSelf)
                SendBetInfo();
        }

    }

    void checkNetwork()
    {
        // The flag is not reset here, so one lost connection gives one alert, and HideAlertNetwork
        // then returns to the login screen.
        if (!sfxServer.IsConnected && !isNetworkAlertShown)
        {
            isNetworkAlertShown = true;
            showAlertBoxNW("Please Wait Network is not Responding", 2);
        }
    }

    void checkNetwork1()
    {
        // Shows the network alert whether or not it has been shown before; the MR case calls this
        // when reading the result fields throws.
        showAlertBoxNW("Please Wait Network is not Responding", 2);
    }

    void showAlertBoxNW(string msg, int type)
    {
        // Writes to the alert box directly, without ShowAlert, so bMsgDirty does not block it.
        // Type 2 schedules the login reload.
        alertBox.gameObject.SetActive(true);
        alertBox.GetComponentInChildren<Text>().text = msg;
        if (type == 2)
            StartCoroutine(HideAlertNetwork());
    }

    IEnumerator HideAlertNetwork()
    {
        // Waits 3 seconds, hides the alert and asks the network manager to reload the login
        // screen.
        yield return new WaitForSeconds(3f);
        hideAlertBox();
        networkManager.reLoadLoginScreen();
    }

    void hideAlertBox()
    {
        alertBox.gameObject.SetActive(false);
        alertBox.GetComponentInChildren<Text>().text = "";
    }

    void SetWheelPosition()
    {
        RectTransform rect = wheelPanel.GetComponent<RectTransform>();

        // Only aspects from 1.25 up to 1.5 move and stretch the panel. For example 4:3 (1.333)
        // places it at (36.79, 140) with a vertical scale of 1.4; every other aspect leaves it as
        // laid out.
        if (m_aspect >= 1.7f)  // iPhones X and above iPads
        {
        }
        else if (m_aspect >= 1.6f) // Above iPhones 5S and iPhone 8 and below iPhoneX, like iPhone Plus
        {
        }
        else if (m_aspect >= 1.5f) // iPhones 5S a iPhone8
        {
        }
        else if (m_aspect >= 1.25f) // iPad
        {
            wheelPanel.localPosition = new Vector2(36.79f, 140);
            wheelPanel.localScale = new Vector3(0.95f, 1.4f, 1);
        }
    }

    public override void OnBetRegionCreated(LCBetRegion region)
    {
        List<LCBetRegion> regions = null;
        // Groups regions by bet type; the list for a type is created when its first region
        // arrives.
        if (!dictBetRegions.TryGetValue(region.betType, out regions))
        {
            regions = new List<LCBetRegion>();
            dictBetRegions.Add(region.betType, regions);
        }

        regions.Add(region);

    }

    void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    public void HistoryContent()
    {
        // Adds one row to five parallel column texts. After the first row, each column also gets a
        // blank line before the row.
        if (flag != 0)
        {
            LbHandId.text = LbHandId.text + "\n";
            LblWinningHand.text = LblWinningHand.text + "\n";
            m_lPlayLabel.text = m_lPlayLabel.text + "\n";
            m_lWonLabel.text = m_lWonLabel.text + "\n";
            m_lNoLabel.text = m_lNoLabel.text + "\n";
        }

        // Normal spins write the row number, hand id, total bet and win. The other branch writes
        // only the win and a dash for the stake.
        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel.text = m_lNoLabel.text + "\n" + count.ToString();
            LbHandId.text = LbHandId.text + "\n" + handId;

            m_lPlayLabel.text = m_lPlayLabel.text + "\n" + totalBet.ToString();


            if (bFreeSpins == false)
            {
                m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            }
            else
            {
                if (freeSpinsRemaining > 0)
                {
                    m_lWonLabel.text += "\n-";
                }
                else
                {
                    m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
                }

            }
        }
        else
        {
            m_lNoLabel.text = m_lNoLabel.text + "\n";
            LbHandId.text = LbHandId.text + "\n";
            m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
            m_lPlayLabel.text += "\n-";
        }
        // LC_Result must hold a number, since int.Parse reads it. For example, result "3" with
        // bonus 2 writes the team name at index 3 followed by " (2X)".
        if (m_indexBonusResult > 0)
        {
            LblWinningHand.text = LblWinningHand.text + "\n" + getResultName(int.Parse(LC_Result)) + " (" + m_indexBonusResult + "X)";
        }
        else
        {
            LblWinningHand.text = LblWinningHand.text + "\n" + getResultName(int.Parse(LC_Result));
        }
        Debug.Log("bonus index:" + m_indexBonusResult);
        flag = 1;

    }

    string getResultName(int no)
    {
        return TeamSelector.GiveTeamPlayerName()[no];
    }

    public void ShowHistory()
    {
        // Refused while the rules window is open, or while a refresh amount waits to be accepted.
        if (isDirty) return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        isDirty = true;
        if (spinButton.gameObject.activeSelf)
            spinflag = true;
        else
            spinflag = false;
        DisplayHistory(true);
    }



    public void HideHistory()
    {
        DisplayHistory(false);
        isDirty = false;

    }

    void DisplayHistory(bool bShow)
    {
        HistoryWindow.SetActive(bShow);

        // In rebet mode only the rebet button is toggled. Otherwise opening hides the bet buttons,
        // and closing shows them again only if spinflag recorded a visible spin button.
        if (bIsRebetNSpinOn)
            rebetButton.gameObject.SetActive(!bShow);
        else if (bShow == true || spinflag == true)
        {
            EnableClearButton(!bShow);
            EnableDoubleButton(!bShow);
            EnableAutoSpinButton(!bShow);
            spinButton.gameObject.SetActive(!bShow);
        }
        EnableRulesButton(!bShow);
        SetClickButtons(!bShow);

        IsWindowOpened = bShow;
    }

    public void ShowRules()
    {
        if (isDirty) return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        isDirty = true;
        if (spinButton.gameObject.activeSelf)
            spinflag = true;
        else
            spinflag = false;
        DisplayRules(true);
    }

    public void HideRules()
    {
        DisplayRules(false);
        isDirty = false;

    }
    void DisplayRules(bool bShow)
    {
        // Works like DisplayHistory, but disables the history button instead of the rules button.
        IsWindowOpened = bShow;
        RulesWindow.SetActive(bShow);
        if (bIsRebetNSpinOn)
            rebetButton.gameObject.SetActive(!bShow);
        else if (bShow == true || spinflag == true)
        {
            EnableClearButton(!bShow);
            EnableDoubleButton(!bShow);
            EnableAutoSpinButton(!bShow);
            spinButton.gameObject.SetActive(!bShow);
        }
        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);
    }

    void SetClickButtons(bool bEnable)
    {
        // Turns the Button component on or off for every button under each object tagged
        // "Disable".
        foreach (var item in m_gDisableClick)
        {
            Component[] getComponents = null;
            getComponents = item.GetComponentsInChildren(typeof(Button));
            foreach (Button button in getComponents)
                (button).enabled = bEnable;
        }
    }

    IEnumerator GetBalance()
    {
        float elapsedTime = Time.deltaTime;

        // Reads the network manager's real-chip balance once; the log after the yield runs one
        // frame later.
        SetBalanceAmout(networkManager.DRealChips);

        yield return null;
        Debug.Log("Balance: " + dBalance + ":" + networkManager.DRealChips);
    }

    void SetBalanceAmout(double _balanceAmt)
    {
        // The cast truncates toward zero, so 1234.56 gives dBalance 1234 and fractdBalance about
        // 0.56, and -1.5 gives -1 and -0.5. The label shows their sum with two decimals.
        double_dBalance = _balanceAmt;
        Debug.Log("F:" + double_dBalance);
        dBalance = (int)double_dBalance;
        Debug.Log("FD:" + dBalance);
        fractdBalance = double_dBalance - dBalance;
        Debug.Log("FDDDD:" + fractdBalance);
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
    }

    IEnumerator reLoadLoginScreen()
    {
        // After 3 seconds shows a message and loads scene 0.
        yield return new WaitForSeconds(3f);
        ShowAlert("ReLogin Again", 1, true);
        SceneManager.LoadScene(0);
    }

    bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {

        // Every failing check calls ShowAlert, but ShowAlert drops temporary alerts while one is
        // showing, so only the first failing message appears. The method returns false if any
        // check fails.
        Debug.Log("total bet:" + dBalance + ":::" + betAmt + ":" + minBet + ":" + maxBet);
        bool allow = true;

        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!", 3, true);
            allow = false;
        }
        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet", 3, true);
            allow = false;
        }
        // The spot must reach its minimum with this chip. For example, with minBet 10, nothing on
        // the spot and a chip of 5, the bet is refused.
        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
                ShowAlert("Insufficient Balance To Place Bet", 3, true);
            else
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position", 3, true);
            allow = false;
        }

        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position", 3, true);
            allow = false;

        }
        return allow;
    }

    double getBetAmtOnPos(int bettype, string betPos)
    {
        // Sums every entry with this type and position, giving 0 when there is none.
        // CheckForOverrideBet merges chips into one entry, so there is normally at most one match.
        double bet_amt = 0;
        SFSObject allObj = new SFSObject();
        for (int j = 0; j < allBets.Size(); j++)
        {
            allObj = (SFSObject)allBets.GetSFSObject(j);

            if (betPos == allObj.GetUtfString(betPosition) && bettype == allObj.GetInt(betType))
            {
                bet_amt += allObj.GetDouble(betAmount);
            }
        }
        return bet_amt;
    }

    public override void AddSFSBetObject(LCBetRegion betRegion)
    {
        // A visible stop-auto-spin button means an auto-spin run is in progress, so no chips can
        // be placed.
        if (stopAutoSpinButton.IsActive())
        {
            ShowAlert("Please Wait! ", 1, true);
            return;
        }

        // After a result the old chips are still on the table, so the player must press Rebet or
        // Clear before placing new ones.
        if (bIsRebetNSpinOn)
        {
            if (m_winAmt != "0")
            {
                ShowAlert("You Won " + m_winAmt, 3, true);
                return;
            }
            else
            {
                ShowAlert("Please Click On Rebet Button!", 1, true);
                return;
            }
        }

        if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
        {
            return;
        }

        // First chip after a spin. If the balance still covers the previous round, those chips
        // stay and their cost is taken now; otherwise checkNclearRebet removes them.
        if (bIsnewBet == false)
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

        double amt = betAmt;

        // A chip larger than the spot's own maximum is refused outright.
        if (amt > betRegion.maxBetLimit)
        {
            amt = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position", 3, true);
            return;

        }

        // When the chip is more than the balance, the remaining balance is bet instead, but only
        // if the spot would then exceed its minimum.
        if (amt > dBalance)
        {
            if ((getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos) + dBalance) > betRegion.minBetLimit)
                amt = dBalance;
            else
            {
                ShowAlert("Insufficient balance to play", 3, true);
                return;
            }
        }

        // If the spot already holds a bet, the chip is merged into it and the method ends here, so
        // a new chip object is created only for a spot's first chip.
        if (CheckForOverrideBet(betRegion.BetPos, betRegion.BetTypeNumber, amt, betRegion.maxBetLimit)) return;

        if (((totalBet + amt) > maxTotalBetLimit))
        {
            ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 3, true);
            return;
        }

        // The chip's cost leaves dBalance now; the server balance replaces this local figure after
        // the spin.
        totalBet = totalBet + amt;
        totalBetLabel.text = totalBet.ToString();

        dBalance = dBalance - amt;
        balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));

        // The chip is placed under the region's child named "BetPos", with its scale set again
        // after parenting.
        Transform chipPlaced = Instantiate(chipPlacedPrefab) as Transform;
        chipPlaced.localScale = new Vector3(1f, 1f, 1f);
        Transform itemParentObj = betRegion.transform.Find("BetPos");
        chipPlaced.SetParent(itemParentObj);
        chipPlaced.position = itemParentObj.position;
        chipPlaced.localScale = new Vector3(1f, 1f, 1f);

        UpdatePlacedChip(chipPlaced, amt);

        // Added at the same index as the allBets entry below. CheckForOverrideBet, DoubleBet and
        // RemoveBet use one list's index in the other, so the two must always change together.
        allBetsInfo.Add(new betInfo(chipPlaced, betRegion.maxBetLimit, amt.ToString(), (int)betRegion.betType, (betRegion.BetPos).ToString()));

        SFSObject obj = new SFSObject();
        obj.PutInt(betType, betRegion.BetTypeNumber);
        obj.PutUtfString(betPosition, betRegion.BetPos);
        obj.PutDouble(betAmount, amt);
        obj.PutInt(maxbetlimit, betRegion.maxBetLimit);
        Debug.Log("Bet Type: " + (int)betRegion.betType + " BetPos: " + betRegion.BetPos + " betAmt: " + amt + ":BetTypeNum:" + betRegion.BetTypeNumber + ":BetPOsNumber:" + betRegion.BetPosNumber);
        allBets.AddSFSObject(obj);

        //add 2/12/21
        try
        {
            audioSrc.clip = clickSound;
            audioSrc.Play();
        }
        catch (Exception)
        {

        }


        // The first chip on an empty table swaps the rebet button for spin, clear and double.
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

    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double remainder1 = 0;
        individualMaxFlag = false;
        totalMaxFlag = false;

        double cumTotal = totalBet;

        SFSObject allObj = new SFSObject();
        for (int j = 0; j < allBets.Size(); j++)
        {
            allObj = (SFSObject)allBets.GetSFSObject(j);
            double currAmt = allObj.GetDouble(betAmount);

            if (_betPos == allObj.GetUtfString(betPosition) && _betType == allObj.GetInt(betType))
            {
                // A spot exactly at its maximum, or a table already at its total limit, takes no
                // more chips.
                if ((currAmt == _maxBet) || bIsTableMaxBetLimit == true)
                {
                    ShowAlert("Max Bet Limit Reached!", 3, true);
                    return true;
                }

                double amt1 = amt;
                amt += currAmt;

                // For example, with a spot maximum of 100 and 50 already there, a chip of 50 makes
                // 100 and is accepted, while a chip of 100 would make 150 and is refused.
                if ((amt1 + cumTotal) > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", 3, true);
                    return true;
                }
                else if ((amt) > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3, true);
                    return true;
                }
                else if ((amt) > _maxBet)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3, true);
                    return true;
                }

                cumTotal += amt1;

                if (cumTotal > maxTotalBetLimit)
                {
                    if (individualMaxFlag == false)
                    {
                        remainder1 = _maxBet - totalBet;
                        amt = remainder1 + currAmt;
                    }

                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = cumTotal;
                }


                // In each branch the balance goes down by the chip, except when totalMaxFlag is
                // set.
                if (individualMaxFlag == true)
                {
                    dBalance -= amt1;
                }
                else if (totalMaxFlag == true)
                {
                    dBalance -= remainder1;
                }
                else
                {
                    dBalance -= amt1;
                }
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                totalBetLabel.text = totalBet.ToString();

                // j indexes both lists, which works because allBetsInfo is kept in step with
                // allBets.
                UpdatePlacedChip(allBetsInfo[j].chipsPlaced, amt);

                allBets.GetSFSObject(j).PutDouble(betAmount, amt);
                //add 2/12/21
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
        // No entry exists for this spot, so the caller creates a new chip.
        return false;
    }

    void UpdatePlacedChip(Transform bet, double amt)
    {
        // The chip label shows the full amount on the spot, and the sprite is the largest
        // denomination not above it; amounts under 2 use the first sprite.
        bet.GetComponentInChildren<Text>().text = amt.ToString();

        Image imgChip = bet.GetComponentInChildren<Image>();
        int sum = 0;
        for (int i = 0; i < chipsAmount.Length; ++i)
        {
            if (amt >= chipsAmount[i])
                sum = i;
        }

        imgChip.sprite = chips[sum];

    }

    protected override void OnGameMoveResponse(BaseEvent evt)
    {

        // Every reply carries its command name in "cmd" and its data in "params".
        string cmd = (string)evt.Params["cmd"];
        ISFSObject dt = (SFSObject)evt.Params["params"];
        Debug.Log("Response Called At Point:" + dt.Size());
        switch (cmd)
        {
            case "MR":
                {
                    Debug.Log("CASE:" + SceneManager.GetActiveScene().name + ":" + loadLevelLabel);
                    // Replies are handled only while the active scene is the one named by
                    // loadLevelLabel.
                    if (SceneManager.GetActiveScene().name == loadLevelLabel)
                    {
                        string commentStr = string.Empty;
                        try
                        {
                            // If reading these throws, handId keeps its previous value and
                            // commentStr stays empty.
                            handId = dt.GetUtfString("handid");
                            commentStr = dt.GetUtfString("comment");
                        }
                        catch (Exception)
                        {
                        }
                        // A handid of "0" means the server rejected the move. The comment is
                        // shown, the wheel is not started and the bet buttons are shown again.
                        if (handId == "0")
                        {
                            ShowAlert("ERROR - Server response: " + commentStr, 1, true);
                            isWaitingForResponse = false;
                            bIsWheelRotating = false;
                            stopAutoSpinButton.gameObject.SetActive(false);
                            spinButton.gameObject.SetActive(true);
                            EnableClearButton(true);
                            EnableDoubleButton(true);
                            EnableWindows(true);
                            EnableAutoSpinButton(true);
                            return;
                        }

                        isWaitingForResponse = false;
                        // Read with int.Parse before the guarded block, so this field must be
                        // numeric. The wheel starts before its stop number is set just below.
                        bonusResultttt = int.Parse(dt.GetUtfString("bonus"));
                        StartWheelRotation();

                        try
                        {
                            // LC_Result Fetching code
                            string LC_Res = dt.GetUtfString("result");
                            Debug.Log("RESULT:" + LC_Res);
                            if (LC_Res != null)
                                DestFinalWheelPosition(LC_Res);

                            string bonus = dt.GetUtfString("bonus");
                            string bons = dt.GetUtfString("bonusamount");

                            string bonusCom = dt.GetUtfString("bonuscomboamount");
                            Debug.Log("bonus code is :" + bonus + "bonuscomboamount is :" + bonusCom + "bonus amount is :" + bons);
                            // TryParse leaves 0 in each field when its text is missing or not a
                            // number.
                            int.TryParse(bonus, out m_indexBonusResult);
                            int.TryParse(bons, out bonusAmt);

                            int.TryParse(bonusCom, out comboBonus);
                        }
                        catch (Exception)
                        {
                            // Any failure while reading the result fields shows the network alert,
                            // which reloads the login screen after 3 seconds.
                            checkNetwork1();
                        }

                        // Kept until the wheel stops; SetWinAmount then shows it and parses it
                        // with double.Parse.
                        m_winAmt = dt.GetUtfString("winamount");

                        try
                        {
                            // If realchips cannot be parsed, dBalance is set to -1 and
                            // arrivedBalance keeps its old value.
                            arrivedBalance = double.Parse(dt.GetUtfString("realchips"));
                        }
                        catch (Exception)
                        {
                            dBalance = -1;
                        }
                        clr = false;


                    }


                }
                
                break;
                
            case "refreshChips":
                if (SceneManager.GetActiveScene().name == loadLevelLabel)
                {
                    // A refresh that arrives while a spin reply is pending is dropped.
                    if (isWaitingForResponse == true)
                        break;
                    // While this is set, spin, clear, rebet, double, history and rules all show
                    // "Please Accept Refresh Amount".
                    isRefreshChips = true;
                    // During a spin only the new balance is kept; SetWinAmount applies it and
                    // clears isRefreshChips.
                    if (bIsWheelRotating == true || !IsReady)
                    {
                        tempDBalance = dt.GetDouble("realchips");
                        break;
                    }
                    // The first push stores the amount and starts the button blinking; later
                    // pushes add to the pending amount.
                    if (isRefreshTaken == false)
                    {
                        try
                        {
                            refreshAmt = dt.GetDouble("refreshAmount");
                            strtBlinkRefresh();
                            isRefreshTaken = true;
                        }
                        catch (Exception)
                        {

                        }

                        break;
                    }
                    double lastrefresh = dt.GetDouble("refreshAmount");
                    refreshAmt += lastrefresh;
                    break;
                }
                break;
            case "comment":
                if (SceneManager.GetActiveScene().name == loadLevelLabel)
                {
                    ICollection<String> keys = dt.GetKeys();
                }
                break;

            case "payoutdetails":
                break;


        }
    }

    void UpdatePayoutWithLabels(List<double> payouts)
    {
        for (int i = 0; i < payouts.Count; ++i)
        {
            try
            {
                // Each payout is shown ten times larger with two decimals, so 1.5 shows as
                // "15.00". An index past the labels throws, and each failure is logged separately.
                payoutLabels[i].text = (10 * (payouts[i])).ToString("F2");
            }
            catch (Exception e)
            {
                Debug.Log("exception coming " + e.Message);
            }
        }
    }

    public override void SendBetDetails(bool bEmpty = false)
    {
        Debug.Log("sending movedetails to server:");
        SFSObject data = new SFSObject();

        // The move string is "0,<count>," followed by type`position`amount for each bet, separated
        // by commas. For example, bets of 10 on type 1 spot "3" and 5 on type 1 spot "7" give
        // "0,2,1`3`10,1`7`5" with betamt 15.
        string movedata = ("0" + "," + allBets.Size() + "," );
        double EachAreaTotal = 0;
        for (int j = 0; j < allBets.Size(); j++)
        {

            SFSObject obj = (SFSObject)allBets.GetSFSObject(j);
            string bt = obj.GetInt(betType).ToString() + "`";
            string bp = obj.GetUtfString(betPosition) + "`";
            double bamt = obj.GetDouble(betAmount);
            EachAreaTotal += bamt;
            string bam = bamt.ToString() + ((j == allBets.Size() - 1) ? "" : ",");

            string cat = bt + bp + bam;
            movedata += cat;
        }
        Debug.Log("Final Data:" + movedata + ":Amount:" + EachAreaTotal);
        data.PutUtfString("md", movedata);
        data.PutDouble("betamt", EachAreaTotal);
        // Sent as the "R1" extension request to the last joined room; the reply comes back as
        // "MR".
        sfxServer.Send(new ExtensionRequest("R1", data, sfxServer.LastJoinedRoom));
    }

    public void DestFinalWheelPosition(string r1Pos)
    {
        // The result must be numeric. It is kept as a string because history, the blink code and
        // the history strip each parse it again.
        baseWheel.NumberToStop = int.Parse(r1Pos);

        LC_Result = r1Pos;
    }




    void UpdateHistoryBar()
    {
        Debug.LogError("UpdateHistoryBar - Result: " + LC_Result);
        Debug.Log("HIST:" + LC_Result);
        // The result number indexes Name, numberColors and betRegions, so each must have an entry
        // for every possible result.
        int result = int.Parse(LC_Result);
        string res = ParseName(result);

        blinkBetRegion();

        // Until the strip is full, the next slot is filled. After that each slot copies its right
        // neighbour and the newest result goes in the last slot.
        if (m_prevResultCount < m_prevResults.Length)
        {
            LCHistoryResult hist = m_prevResults[m_prevResultCount];
            hist.gameObject.SetActive(true);

            Debug.Log("result is Bet" + LC_Result);
            hist.SetResult(res, m_indexBonusResult.ToString(), numberColors[result]);

            resetPrevResultHighlight(true);
            m_prevResultCount++;
            Debug.Log("came here if ");
        }
        else
        {
            Debug.Log("length is :" + m_prevResults.Length);
            for (int i = 0; i < m_prevResults.Length - 1; ++i)
            {
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }

            // Only in the scrolling case is the last slot's background swapped for the atlas
            // sprite named after the bonus value.
            m_prevResults[m_prevResults.Length - 1].background.sprite = bingoAtlas.GetSpriteOfName((m_indexBonusResult).ToString());
            m_prevResults[m_prevResults.Length - 1].SetResult(res, m_indexBonusResult.ToString(), numberColors[result]);

            resetPrevResultHighlight(true);
        }
    }

    private string ParseName(int result)
    {
        return Name[result];

    }

    void blinkBetRegion()
    {
        // Started by name so that stopBlinkResult can stop it with StopCoroutine by the same name.
        StartCoroutine("blinkResult");
    }

    void stopBlinkResult()
    {
        // Nothing is blinking before the first result, so the method does nothing until LC_Result
        // is set.
        if (LC_Result != null)
        {
            StopCoroutine("blinkResult");
            int res = int.Parse(LC_Result);
            betRegions[res].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    IEnumerator blinkResult()
    {
        int res = int.Parse(LC_Result);
        float timer = 0;
        timer += Time.deltaTime;
        // timer is never lowered, so the loop runs until stopBlinkResult stops it, switching green
        // and white every 0.3 seconds.
        while (timer > 0)
        {
            betRegions[res].GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.3f);
            betRegions[res].GetComponent<Image>().color = Color.white;
            yield return new WaitForSeconds(0.3f);
        }
    }

    void resetPrevResultHighlight(bool flag)
    {
        // true set green color
        // false set white color
        if (flag)
        {
            // The true case is called before m_prevResultCount goes up, so it colours the slot
            // just filled. Once more than seven results exist, it always uses slot 7.
            if (m_prevResultCount > 7)
            {
                m_prevResults[7].background.color = new Color(0f, 1f, 0f, 1f);
            }
            else
            {
                m_prevResults[m_prevResultCount].background.color = new Color(0f, 1f, 0f, 1f);
            }
        }
        else
        {
            if (m_prevResultCount > 7)
            {
                m_prevResults[7].background.color = new Color(1f, 1f, 1f, 1f);
            }
            else
            {
                // The false case whites the newest slot, which is count minus 1. For example,
                // after three results it resets slot 2; with no results it does nothing.
                if (m_prevResultCount != 0)
                {
                    m_prevResults[m_prevResultCount - 1].background.color = new Color(1f, 1f, 1f, 1f);
                }
            }
        }
    }

    public void SendBetInfo()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }
        if (IsReady == false)
            return;

        // After a result the old chips must be taken back with Rebet or cleared before another
        // spin.
        if (IsRebet)
        {
            if (m_winAmt != "0")
            {
                ShowAlert("You Won " + m_winAmt, 1, true);
                return;
            }
            else
            {
                ShowAlert("Please Click On Rebet Button!", 1, true);
                return;
            }
        }

        if (totalBet < minBetAmount)
        {

            ShowAlert("Minimum bet amount is: " + minBetAmount, 1, true);
            return;
        }

        // In rebet mode the previous round's chips are charged again before sending; if the
        // balance cannot cover them, the spin is refused.
        if (bIsRebetNSpinOn)
        {
            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));

            }
            else
            {
                Debug.Log("Not Enought Balance");
                ShowAlert("Not Enough Balance!", 1, true);
                return;
            }
        }

        // A spin needs an idle wheel, a selected chip value and at least one chip on the table.
        if (bIsWheelRotating == false && betAmt != 0 && allBetsInfo.Count != 0)
        {

            // dBalance plus totalBet is the balance before this round's chips were taken.
            if ((dBalance + totalBet) >= minBetAmount)
            {
                results.ClearBet();
                lastWin.text = "";
                // Setting isMenuClosed to false makes OpenButtonTabsInMenu slide the menu tabs
                // back in.
                isMenuClosed = false;
                OpenButtonTabsInMenu();
                // Both flags are set before sending, so a second press cannot send the move again
                // while the reply is pending.
                bIsWheelRotating = true;
                isWaitingForResponse = true;
                SendBetDetails();
                spinButton.gameObject.SetActive(false);
                EnableClearButton(false);
                EnableDoubleButton(false);
                EnableHistoryButton(false);
                EnableRulesButton(false);
                EnableAutoSpinButton(false);
                if (indexAutoSpin > 0)
                {
                    stopAutoSpinButton.gameObject.SetActive(true);
                    spinButton.gameObject.SetActive(false);
                }
            }
        }

    }

    private void SetObjectValues()
    {
        // For example, the values [2,3,5] shuffled into [5,2,3] label the slots 5, 2, 3 and give
        // bonusStrings "5X", "2X", "3X". m_Multipliers needs at least as many slots as there are
        // values.
        SuffledValues = Shuffle<int>(m_UsedMultipliers);
        for (int i = 0; i < SuffledValues.Count; i++)
        {
            m_Multipliers[i].GetChild(0).GetComponent<Text>().text = SuffledValues[i].ToString();
        }
        bonusStrings = new string[SuffledValues.Count];
        for (int i = 0; i < SuffledValues.Count; i++)
        {
            bonusStrings[i] = SuffledValues[i].ToString() + "X";
        }
    }

    public static List<T> Shuffle<T>(List<T> list)
    {
        // An in-place Fisher–Yates shuffle. Random.Range with int arguments excludes its maximum,
        // so each swap partner comes from i up to the last index. The same list object is
        // returned.
        for (int i = 0; i < list.Count; ++i)
        {
            T t = list[i];
            int index = UnityEngine.Random.Range(i, list.Count);
            list[i] = list[index];
            list[index] = t;
        }
        return list;
    }

    IEnumerator StartBlinkingMultipliers()
    {
        // Every 0.2 seconds a random slot is highlighted and its value copied into multiplierText.
        int index = UnityEngine.Random.Range(0, m_Multipliers.Length);
        if (m_LastSelected)
        {
            m_LastSelected.sprite = m_SelectionSprite[0];
        }
        m_LastSelected = m_Multipliers[index].GetComponent<Image>();
        m_LastSelected.sprite = m_SelectionSprite[1];
        multiplierText.text = m_LastSelected.GetComponentInChildren<Text>().text;
        yield return new WaitForSeconds(0.2f);
        // While the wheel turns, each step starts a fresh copy of this coroutine and ends the
        // current one.
        if (updateBonus == true)
        {
            StartCoroutine(StartBlinkingMultipliers());
            yield break;
        }
        else
        {
            // Once updateBonus is cleared, the highlight settles on a slot holding the server's
            // bonus value.
            int multiplier = GetSelectedSlotId();
            m_LastSelected.sprite = m_SelectionSprite[0];
            m_LastSelected = m_Multipliers[multiplier].GetComponent<Image>();
            m_LastSelected.sprite = m_SelectionSprite[1];
            multiplierText.text = m_LastSelected.GetComponentInChildren<Text>().text;
        }
    }

    /// <summary>
    /// Picks a random slot and retries until that slot's multiplier equals the server's bonus
    /// value. If no slot holds that value, a random slot is returned.
    /// </summary>
    int GetSelectedSlotId()
    {
        if (!SuffledValues.Contains(bonusResultttt))
        {
            return UnityEngine.Random.Range(0, SuffledValues.Count);
        }
        // Each try picks a slot uniformly. With four slots and one of them matching, about four
        // tries are needed on average.
        int index = UnityEngine.Random.Range(0, SuffledValues.Count);
        if (SuffledValues[index] == bonusResultttt)
        {
            return index;
        }
        else
        {
            return GetSelectedSlotId();
        }
    }

    public override void StartWheelRotation()
    {
        // prevBetTotal is recorded here for checkNclearRebet. Clearing bIsnewBet makes the next
        // chip placement charge for or clear the old chips.
        StartCoroutine(StartBlinkingMultipliers());
        HideAlertBox();
        RotateWheel();
        centreBallAnimator.Play("CentreBallAnimation");
        prevBetTotal = totalBet;
        bIsnewBet = false;
    }

    private void RotateWheel()
    {
        Debug.Log("Rotation Started");
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
    }

    IEnumerator StartBonusUpdating()
    {
        // Cycles the bonus label through bonusStrings every 0.2 seconds while updateBonus is true.
        updateBonus = true;
        WaitForSeconds delay = new WaitForSeconds(0.2f);
        txtBonus.gameObject.SetActive(true);

        int indexBonus = 0;
        while (updateBonus)
        {
            txtBonus.text = bonusStrings[indexBonus++ % bonusStrings.Length];
            yield return delay;
        }
        Debug.Log("INDEX:" + m_indexBonusResult);
        // The server bonus is a multiplier value, so its label is the one at the slot holding that
        // value (bonusStrings follows the shuffled slot order).
        txtBonus.text = bonusStrings[SuffledValues.IndexOf(m_indexBonusResult)];
    }

    public override void StopUpdatingBonus()
    {
        // Ends both bonus loops and returns the centre ball animation to its idle state.
        updateBonus = false;
        centreBallAnimator.Play("Idle");
    }

    void AddChip(int _amt, int _chip)
    {
        // _chip is a 1-based index into betChips, and lastBetChip 0 means no chip chosen yet. For
        // example, AddChip50 sets betAmt to 50, makes betChips[3] not interactable and re-enables
        // the previous chip.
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

    public void AddChip75()
    {
        AddChip(75, 5);
    }

    public void AddChip100()
    {
        AddChip(100, 6);
    }

    public void AddChip200()
    {
        AddChip(200, 7);
    }

    public void AddChip500()
    {
        AddChip(500, 8);
    }

    protected override void ClearAllBetOnTable()
    {

        int size = allBets.Size();
        int i = allBets.Size() - 1;
        // Entries are removed from the end until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(i);
            i = allBets.Size() - 1;
        }

        foreach (betInfo info in allBetsInfo)
        {
            Destroy(info.chipsPlaced.gameObject);
        }

        allBetsInfo.Clear();

        // Refunds only chips placed this round. Once a spin starts, the old chips have already
        // been settled by the server.
        if (bIsnewBet == true)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
        }
        // Kept before totalBet is zeroed; checkNclearRebet compares the balance with it.
        prevBetTotal = totalBet;

        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        lastWin.text = "";

        results.ClearBet();
        bIsRebetNSpinOn = false;

        spinButton.gameObject.SetActive(false);
        EnableClearButton(false);
        EnableDoubleButton(false);
        stopAutoSpinButton.gameObject.SetActive(false);
        // Clearing also resets the auto-spin choice to a single spin.
        indexAutoSpin = 0;
        txtAutoSpinAmount.text = (1).ToString();
        EnableAutoSpinButton(true);
        bIsnewBet = true;
    }

    public void SetWinAmount()
    {

        lastWin.text = m_winAmt; 
        m_sWon = m_winAmt;
        // History is written only for a hand the server accepted.
        if (handId != "0")
        {
            HandIdLabel.text = handId;
            HistoryContent();
        }
        else
        {
            HandIdLabel.text = "-----";
        }
        double res = double.Parse(m_winAmt);
        ShowTweenLabel(res);

        //---Sound Addition---//
        if (res > 0)
        {
            if (m_indexBonusResult == 1)
            {
                GetComponent<AudioSource>().clip = winSounds[0];
                GetComponent<AudioSource>().Play();
            }
            if (m_indexBonusResult == 2)
            {
                GetComponent<AudioSource>().clip = winSounds[1];
                GetComponent<AudioSource>().Play();
            }
            if (m_indexBonusResult == 3)
            {
                GetComponent<AudioSource>().clip = winSounds[2];
                GetComponent<AudioSource>().Play();
            }
            if (m_indexBonusResult == 4)
            {
                GetComponent<AudioSource>().clip = winSounds[3];
                GetComponent<AudioSource>().Play();
            }
            if (m_indexBonusResult == 6)
            {
                GetComponent<AudioSource>().clip = winSounds[4];
                GetComponent<AudioSource>().Play();
            }
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound;
            GetComponent<AudioSource>().Play();
        }


        // The server balance replaces the local running figure. If a refresh came mid-spin, that
        // later balance is used instead.
        if (isRefreshChips == false)
        {
            SetBalanceAmout(arrivedBalance);
        }
        else
        {
            SetBalanceAmout(tempDBalance);
            tempDBalance = 0;
            isRefreshChips = false;
        }

        // Resetting handId and turning on rebet mode makes chip placement and spin show the rebet
        // prompt until Rebet or Clear.
        if (IsReady)
        {
            handId = "0";
            bIsRebetNSpinOn = true;
        }
    }

    void ActivateMainWindow()
    {
        // The label counts the spins left. For example, "5" gives a next spin 1 second later with
        // the label showing 4, as long as the balance covers the current total.
        int remainingSpins = int.Parse(txtAutoSpinAmount.text);
        if (remainingSpins > 1)
        {
            bIsRebetNSpinOn = false;
            highlightBG.gameObject.SetActive(false);
            txtBonus.gameObject.SetActive(false);
            imageBonus.gameObject.SetActive(false);
            stopResultAnimation = true;
            stopAutoSpinButton.gameObject.SetActive(true);
            if (dBalance - totalBet >= 0)
            {
                StartCoroutine(StartAutoSpin(--remainingSpins));
                return;
            }
            ShowAlert("Not Enough Balance!", 1, true);
            ClearAllBet();
            stopAutoSpinButton.gameObject.SetActive(false);
            txtAutoSpinAmount.text = (1).ToString();
            EnableWindows(true);
            return;
        }

        // The last spin of a run, or a single spin, ends by offering rebet and re-enabling the
        // windows.
        stopAutoSpinButton.gameObject.SetActive(false);
        ActivateRebet();
        EnableWindows(true);
    }

    void OpenButtonTabsInMenu()
    {
        // Closed tabs bounce down to y -90, -137 and -183 over 0.55, 0.75 and 1 second. Open tabs
        // ease back to -30. The state is flipped each time.
        if (isMenuClosed)
        {
            historyBtnTween = historybtn.transform.DOLocalMoveY(-90f, 0.55f).SetEase(Ease.OutBounce);
            rulesBtnTween = rulesbtn.transform.DOLocalMoveY(-137f, 0.75f).SetEase(Ease.OutBounce);
            closeBtnTween = leavebtn.transform.DOLocalMoveY(-183f, 1f).SetEase(Ease.OutBounce);
            isMenuClosed = false;
            Clickedcoroutine();
        }
        else
        {
            historyBtnTween = historybtn.transform.DOLocalMoveY(-30f, 0.3f).SetEase(Ease.InBack);
            rulesBtnTween = rulesbtn.transform.DOLocalMoveY(-30f, 0.45f).SetEase(Ease.InBack);
            closeBtnTween = leavebtn.transform.DOLocalMoveY(-30f, 0.55f).SetEase(Ease.InBack);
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
        // raycastMenu is active for 0.55 seconds, blocking clicks while the tabs move.
        float tweenTime = 0.55f;
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(tweenTime);
        raycastMenu.SetActive(false);
    }

    void ActivateRebet()
    {
        // The chips are hidden, not destroyed, so Rebet can show them again. bMsgDirty is cleared
        // so the prompt below appears.
        rebetButton.gameObject.SetActive(true);
        doubleButton.gameObject.SetActive(false);

        indexAutoSpin = 0;
        bIsRebetNSpinOn = true;
        bMsgDirty = false;
        ClearAllBetInfoForRebet();
        if (m_winAmt != "0")
        {
            ShowAlert("You Won " + m_winAmt, 1, true);
        }
        else
        {
            ShowAlert("Please Click On Rebet Button!", 1, true);
        }

    }

    public override void CheckIfWheelHasStop()
    {
        // SetWinAmount runs first so that history and balance are updated before UpdateHistoryBar
        // reads LC_Result.
        GetComponent<AudioSource>().loop = false;
        bIsWheelRotating = false;

        if (handId != "0")
        {
            HandIdLabel.text = handId;
        }
        if ((bFreeSpins == false) && (bBonus == false))
        {
            SetWinAmount();
        }

        UpdateHistoryBar();

        EnableWoLCheel(false);
    }

    IEnumerator StartAutoSpin(int autoSpinCount)
    {
        // After a 1-second pause the result blink is stopped and the same chips are sent again.
        yield return new WaitForSeconds(1f);
        stopBlinkResult();
        SendBetInfo();
        resetPrevResultHighlight(false);
        txtAutoSpinAmount.text = autoSpinCount.ToString();
        // On the last spin of the run the stop button is hidden.
        if (autoSpinCount == 1)
            stopAutoSpinButton.gameObject.SetActive(false);
    }

    void EnableClearButton(bool bEnabled)
    {
        clearButton.gameObject.SetActive(bEnabled);
    }

    void EnableDoubleButton(bool bEnabled)
    {
        doubleButton.gameObject.SetActive(bEnabled);
    }

    void EnableAutoSpinButton(bool enable)
    {
        if (enable)
        {
            // For example, at index 0 only increase is interactable, and at the last index (200)
            // only decrease is.
            autoDecreaseButton.interactable = (indexAutoSpin > 0);
            autoIncreaseButton.interactable = (indexAutoSpin < autoSpinOption.Length - 1);
        }
        else
        {
            autoDecreaseButton.interactable = false;
            autoIncreaseButton.interactable = false;
        }
    }

    void EnableHistoryButton(bool bEnabled)
    {
        // Only a visible button is changed; disabled buttons are tinted grey and enabled ones
        // white.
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

    void EnableWoLCheel(bool bEnabled)
    {
        EnableClearButton(bEnabled);
        EnableDoubleButton(bEnabled);
    }

    void EnableWindows(bool bEnabled)
    {
        EnableHistoryButton(bEnabled);
        EnableRulesButton(bEnabled);
    }

    bool checkNclearRebet()
    {
        // Returns true when the balance covers the previous round. Otherwise the table is cleared,
        // without a refund because bIsnewBet is false at that point.
        bool bCond = false;
        if (dBalance < prevBetTotal)
        {

            ClearAllBetOnTable();
        }
        else
        {
            bCond = true;
        }

        return bCond;
    }


    void ClearAllBetInfoForRebet()
    {
        // Enumerating a Transform visits its children, so each chip's child objects are hidden
        // while the chip itself stays active.
        foreach (var item in allBetsInfo)
        {
            foreach (var chip in item.chipsPlaced)
            {
                (chip as Transform).gameObject.SetActive(false);
            }
        }
    }

    void ResetAllBetInfo()
    {
        foreach (var item in allBetsInfo)
        {
            foreach (var chip in item.chipsPlaced)
            {
                (chip as Transform).gameObject.SetActive(true);
            }
        }
    }

    public override void ShowAlert(string msg, int type = 1, bool temp = true)
    {
        // While a message is showing, further temporary alerts are dropped; a call with temp set
        // to false always shows.
        if (bMsgDirty == true && temp == true)
        {
            return;
        }
        else
        {
            bMsgDirty = true;
            alertType = type;
            alertBox.gameObject.SetActive(true);
            alertBox.GetComponentInChildren<Text>().text = msg;
            // Temporary alerts, and any type 3 alert, hide after 2 seconds. Non-temporary alerts
            // of other types stay until hidden elsewhere.
            if (temp == false && type != 3)
                return;

            alertBoxHiding = StartCoroutine("HideAlert");
        }

    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        HideAlertBox();
    }

    void HideAlertBox()
    {
        // bMsgDirty is cleared only when the box was actually visible.
        if (alertBox.gameObject.activeSelf)
        {
            alertBox.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }

    public void HideAlertBoxDirectly()
    {
        // Cancels the pending auto-hide before hiding the box at once.
        StopCoroutine(alertBoxHiding);
        alertBox.gameObject.SetActive(false);
        alertBox.GetComponentInChildren<Text>().text = " ";
        bMsgDirty = false;
    }

    public void ShowTweenLabel(double winAmt)
    {

        // The lights start on every result, win or loss.
        highlightBG.gameObject.SetActive(true);
        StartCoroutine(PlayResultAnimation());
        if (winAmt > 0)
        {

            // A win replaces any showing alert, and bMsgDirty then keeps new temporary alerts away
            // while the win screen plays.
            if (bMsgDirty == true)
            {
                StopCoroutine("HideAlert");
                HideAlertBox();
            }
            bMsgDirty = true;
            winLabel.text = m_winAmt;

            Debug.Log("WIN SCreen:" + m_indexBonusResult);
            if (m_indexBonusResult > 0)
            {
                bonusScreenParent.gameObject.SetActive(true);
                m_currentWinScreen = bonusScreen.gameObject.GetComponent<LCWinScreen>();
                bonusScreenText.text = m_indexBonusResult.ToString();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = 0;
                comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.gameObject.GetComponent<LCWinScreen>();
            }
            if ((m_indexBonusResult == 1) || (m_indexBonusResult == 2) || (m_indexBonusResult == 3)) // Men XI
            {
                m_currentWinScreen.GetComponent<Transform>().localScale = new Vector3(0.15f, 0.15f, 0);
            }
            else // Women
            {
                m_currentWinScreen.GetComponent<Transform>().localScale = new Vector3(0.15f, 0.15f, 0);
            }
            // The animator state name ends in the bonus value, so a plain win plays "BonusAnim0".
            m_currentWinScreen.GetComponent<Animator>().Play("BonusAnim" + m_indexBonusResult);
        }
        m_totalBonusAmount = 0;
        // After the win screen, ResetWinScreen moves on to the next auto spin or the rebet prompt.
        StartCoroutine(ResetWinScreen());
    }

    IEnumerator ResetWinScreen()
    {
        // After 2 seconds the bonus screen is hidden. After 0.2 seconds more, ActivateMainWindow
        // runs if the table is ready, and then bMsgDirty is cleared.
        yield return new WaitForSeconds(2);
        if ((bMsgDirty == true) && m_currentWinScreen)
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
        Color[] animationColors = new Color[] { Color.green, Color.red, Color.yellow };
        stopResultAnimation = false;
        LightAnimation.gameObject.SetActive(true);
        if (m_indexBonusResult > 0)
        {
            BonusLightAnimation.gameObject.SetActive(true);
        }
        int i = 0;
        WaitForSeconds delay = new WaitForSeconds(0.4f);
        // The colours repeat green, red, yellow every 0.4 seconds; step 4 gives 4 % 3 = 1, red.
        // Rebet and ActivateMainWindow end the loop through stopResultAnimation.
        while (stopResultAnimation == false)
        {
            Color color = animationColors[i++ % animationColors.Length];
            foreach (Transform item in LightAnimation)
            {
                item.GetComponent<Image>().color = color;
            }
            yield return delay;
        }

        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);
    }

    public override void RemoveBet(int _betType, string _betPos)
    {
        SFSObject obj = new SFSObject();
        int indexCount = 0;
        bool indexFound = false;

        for (int i = 0; i < allBets.Size(); i++)
        {
            obj = (SFSObject)allBets.GetSFSObject(i);
            if (obj.GetInt(betType) == _betType && obj.GetUtfString(betPosition) == _betPos)
            {
                // Outside rebet mode the removed chip's amount is refunded to the balance.
                if (bIsRebetNSpinOn == false)
                {
                    double amt = obj.GetDouble(betAmount);
                    totalBet -= amt;
                    totalBetLabel.text = totalBet.ToString();


                    dBalance += amt;

                }
                else
                {
                    double amt = obj.GetDouble(betAmount);
                    totalBet -= amt;
                    // In rebet mode the remaining old chips become this round's bet. For example,
                    // an old total of 30 with 10 removed leaves totalBet 20, and 20 is taken from
                    // the balance.
                    if (bIsnewBet == false)
                    {
                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    totalBetLabel.text = totalBet.ToString();

                    prevBetTotal = totalBet;
                }

                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                indexCount = i;
                indexFound = true;
                break;
            }
        }
        if (indexFound)
        {
            // The same index is removed from both lists to keep them in step, and the table-limit
            // flag is cleared.
            allBets.RemoveElementAt(indexCount);
            allBetsInfo.RemoveAt(indexCount);
            if (bIsTableMaxBetLimit == true)
                bIsTableMaxBetLimit = false;
        }
        try
        {
            // With no bets left, spin, clear and double are hidden.
            if (allBets.Size() <= 0 || allBets == null)
            {
                spinButton.gameObject.SetActive(false);
                EnableClearButton(false);
                EnableDoubleButton(false);
            }
        }
        catch (Exception)
        {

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
            if (m_winAmt != "0")
            {
                ShowAlert("You Won " + m_winAmt, 1, true);
                return;
            }
            else
            {
                ShowAlert("Please Click On Rebet Button!", 1, true);
                return;
            }
        }
        // Clearing is refused only while the wheel is turning and a reply is pending at the same
        // time.
        if ((bIsWheelRotating == false) || (isWaitingForResponse == false))
        {
            results.ClearBet();
            ClearAllBetOnTable();
            resetPrevResultHighlight(false);
            stopBlinkResult();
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
    public void Rebet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", 1, true);
            return;
        }

        // m_LastSelected must already be set by a spin, since its sprite is reset here.
        m_LastSelected.sprite = m_SelectionSprite[0];
        lastWin.text = "";
        rebetButton.gameObject.SetActive(false);
        bIsRebetNSpinOn = false;


        highlightBG.gameObject.SetActive(false);
        txtBonus.gameObject.SetActive(false);
        imageBonus.gameObject.SetActive(false);
        stopResultAnimation = true;
        resetPrevResultHighlight(false);
        EnableAutoSpinButton(true);
        if (bIsWheelRotating == false)
        {
            // Re-placing costs the previous total. If affordable, the hidden chips reappear and
            // spin is offered; otherwise the table is cleared.
            if (dBalance - totalBet >= 0)
            {
                dBalance -= totalBet;
                // This format pads to two whole digits, so 5.5 shows as "05.50".
                balanceLabel.text = string.Format("{0:00.00}", (dBalance + fractdBalance));
                bIsnewBet = true;
                results.ClearBet();
                ResetAllBetInfo();
                bIsRebetNSpinOn = false;
                spinButton.gameObject.SetActive(true);
                EnableClearButton(true);
                EnableDoubleButton(true);
            }
            else
            {
                ShowAlert("Insufficient Balance", 1, true);
                spinButton.gameObject.SetActive(false);
                EnableClearButton(false);
                EnableDoubleButton(false);
                ClearAllBet();
                stopBlinkResult();
                return;
            }

        }
        stopBlinkResult();
        HandIdLabel.text = "";
    }

    public bool isAnyBetReachedMaxBet()
    {
        bool bType = false;
        SFSObject obj = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (bType == true)
                break;
            obj = (SFSObject)allBets.GetSFSObject(i);
            double amt = obj.GetDouble(betAmount);
            double maxLimit = 0;
            maxLimit += obj.GetInt(maxbetlimit);
            // True when any single bet, doubled, would pass its own maximum. For example, 60 on a
            // spot with a maximum of 100 gives 120.
            if (amt * 2 > maxLimit)
            {
                bType = true;
            }
        }
        return bType;
    }

    bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool bType = false;
        SFSObject obj = new SFSObject();
        for (int i = 0; i < betRegions.Length; i++)
        {
            // odd set to true selects indexes 1, 3, 5 and so on; false selects 0, 2, 4. Each
            // selected region is run through checkValidness, which may show an alert.
            if (odd ? ((i + 1) % 2 == 0) : (i % 2 == 0))
            {
                LCBetRegion betRegion = betRegions[i];
                if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt))
                {
                    bType = true;
                    break;
                }
            }
        }
        return bType;
    }

    public void DoubleBet()
    {
        if (bIsWheelRotating == true || isWaitingForResponse == true)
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
            ShowAlert("You Won " + m_winAmt, 1, true);
            return;
        }

        // Doubling needs a balance at least equal to the current total, and the doubled total must
        // stay within the table limit.
        if ((dBalance - totalBet) >= 0)
        {
            if ((totalBet + totalBet) > maxTotalBetLimit)
            {
                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ", 1, true);
                return;
            }

            if (isAnyBetReachedMaxBet() == true)
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets", 1, true);
                return;
            }
            // Old chips from the last round are charged again first. For example, with an old
            // total of 20 and a balance of 100, this takes 20, and doubling then takes another 20,
            // leaving 60 with a total of 40.
            if ((dBalance - totalBet) >= 0 && bIsnewBet == false)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
            }
            bIsnewBet = true;
            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;

            SFSObject obj = new SFSObject();

            for (int i = 0; i < allBets.Size(); i++)
            {
                obj = (SFSObject)allBets.GetSFSObject(i);

                double amt = obj.GetDouble(betAmount);


                if (totalBet >= maxTotalBetLimit)
                {
                    ShowAlert("Total Max Bet Limit Reached!", 1, true);
                    return;
                }
                else
                {
                    // A bet already at its maximum keeps its amount and shows an alert.
                    if (amt == allBetsInfo[i].maxBet)
                    {
                        ShowAlert("Max Bet Limit Reached!", 1, true);
                    }
                    else
                    {
                        double x = amt;

                        // A bet that would reach its maximum is raised only up to it. For example,
                        // 60 with a maximum of 100 adds 40.
                        if ((amt + amt) >= allBetsInfo[i].maxBet)
                        {
                            x = allBetsInfo[i].maxBet - amt;
                            totalBet += x;
                            amt = allBetsInfo[i].maxBet;

                            dBalance -= x;
                            // If the balance goes below 0, this step is undone and no further bets
                            // are doubled.
                            if (dBalance < 0) { dBalance += x; totalBet -= x; break; }
                            balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                        }
                        else
                        {
                            totalBet += amt;

                            dBalance -= amt;
                            if (dBalance < 0) { dBalance += amt; totalBet -= amt; break; }
                            balanceLabel.text = string.Format("{0:0.00}", (dBalance + fractdBalance));
                            amt += amt;
                        }

                        // If the table total passes its limit, this bet is cut so the total lands
                        // exactly on the limit.
                        if (totalBet > maxTotalBetLimit)
                        {
                            amt = maxTotalBetLimit - (totalBet - amt);
                            totalBet = maxTotalBetLimit;
                            bIsTableMaxBetLimit = true;
                        }
                        //add 2/12/21
                        try
                        {
                            audioSrc.clip = clickSound;
                            audioSrc.Play();
                        }
                        catch (Exception)
                        {

                        }
                        totalBetLabel.text = totalBet.ToString();
                        UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);
                        allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                    }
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

    public void OddEvenBet(bool odd)
    {
        if (bIsWheelRotating == true || isWaitingForResponse == true)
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
            ShowAlert("You Won " + m_winAmt, 1, true);
            return;
        }

        if (BetAmt == 0)
        {
            ShowAlert("Please select a Chip before placing bets!", 1, true);
            return;
        }

        // Five times the chip is used only for the balance and table-limit checks. Each selected
        // region then gets one chip through AddSFSBetObject.
        double bettingAmount = BetAmt * 5;

        if ((dBalance - bettingAmount) >= 0)
        {
            if ((totalBet + bettingAmount) > maxTotalBetLimit)
            {
                ShowAlert("Odd/Even Bet Can't be done, due to Max Bet Limit ", 1, true);
                return;
            }

            if (isAnyOddEvenBetReachedMaxBet(odd) == true)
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
                {
                    AddSFSBetObject(betRegions[i]);
                }
            }
            bIsnewBet = true;
        }
        else
        {
            ShowAlert("Insufficient balance to Double", 1, true);
        }
    }

    public void RefreshChips()
    {
        // Accepting the refresh adds the pending amount and ends the blinking.
        stopBlinkRefresh();
    }

    public void IncreaseAutoSpin()
    {
        if (indexAutoSpin < autoSpinOption.Length - 1)
        {
            // Steps through 1, 3, 5, 10, 25, 50, 100 and 200 spins; the label shows the chosen
            // count.
            txtAutoSpinAmount.text = autoSpinOption[++indexAutoSpin].ToString();
        }
        EnableAutoSpinButton(true);
    }

    public void DecreaseAutoSpin()
    {
        if (indexAutoSpin > 0)
        {
            txtAutoSpinAmount.text = autoSpinOption[--indexAutoSpin].ToString();
        }
        EnableAutoSpinButton(true);
    }

    public void StopAutoSpin()
    {
        // Setting the label back to 1 makes ActivateMainWindow end the run after the current spin.
        indexAutoSpin = 0;
        txtAutoSpinAmount.text = autoSpinOption[indexAutoSpin].ToString();
        stopAutoSpinButton.gameObject.SetActive(false);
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
        RefreshButton.GetComponent<UnityEngine.UI.Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        // For example, dBalance 100, fraction 0.5 and refresh 50 give 150.5, which SetBalanceAmout
        // splits back into 150 and 0.5.
        dBalance += refreshAmt;
        refreshAmt = 0;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;
    }

    IEnumerator blinkButton()
    {
        float timer = 0;
        timer += Time.deltaTime;
        // timer stays positive, so the button switches green and red every 0.4 seconds until
        // stopBlinkRefresh stops the coroutine by name.
        while (timer > 0)
        {
            RefreshButton.GetComponent<UnityEngine.UI.Image>().color = Color.green;
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<UnityEngine.UI.Image>().color = Color.red;
            yield return new WaitForSeconds(0.4f);
        }
    }

    public void LevelSelect()
    {
        // Leaves the room and asks the server for the chip balance.
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
    }

    public override bool BIsTableMaxBetLimit()
    {
        // Gives other scripts read access to the table-limit and wheel-turning flags.
        return bIsTableMaxBetLimit;
    }


    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }


}
