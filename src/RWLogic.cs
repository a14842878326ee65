/*
 * Runs the client side of a wheel betting game in Unity. Players pick a chip value, then click bet
 * regions to place chips, and each bet is kept in two parallel lists. allBets holds the SFSObjects
 * sent to the server and allBetsInfo holds the chip transforms, with the same index pointing at
 * the same bet in both. SendBetInfo sends every bet as one "MD" extension request, and
 * OnGameMoveResponse handles the "MR" reply by setting the wheel's stop number and bonus and
 * starting the spin. When the wheel stops, CheckIfWheelHasStop shows the win and takes the balance
 * from the server. After the win screen, ActivateMainWindow either runs the next auto-spin through
 * Rebet or offers Rebet. Stakes are taken from a local balance split into whole and fractional
 * parts, and a pending "refreshChips" top-up blocks most actions until it is accepted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class RWLogic : RWGameManager
{
    //Label in Game
    [SerializeField]
    Button spinButton, stopAutoSpinButton, clearButton, rebetButton, doubleButton, RefreshButton, autoIncreaseButton, autoDecreaseButton;
    [SerializeField]
    Text txtAutoSpinAmount;
    [SerializeField]
    Transform alertBox, winScreen, bonuWinScreen;
    [SerializeField]
    Text winLabel, previousResultsLabel, balanceLabel, playerIDLabel, HandIdLabel, LblMessage;
    [SerializeField]
    Image highlightBG;
    [SerializeField]
    AudioClip clickSound, spinSound, trySound, winSound;
    [SerializeField] Text LblWinningHand, m_lPlayLabel, m_lWonLabel, m_lNoLabel, LbHandId;
    /// <summary>
    /// Lets pastResult run its highlight step only once.
    /// </summary>
    bool ispastResult = true;

    public Canvas m_Canvas;
    RWWinScreen m_currentWinScreen;
    public Text[] payoutLabels;
    /// <summary>
    /// Chip value thresholds that UpdatePlacedChip checks in order to pick a sprite from chips, so
    /// they must be ascending and the same length as chips.
    /// </summary>
    int[] chipsAmount = { 2, 5, 10, 50, 100, 500 };
    /// <summary>
    /// Win amount as the server sent it, kept as a string. SetWinAmount shows it and parses it once
    /// the wheel stops.
    /// </summary>
    string m_winAmt = "0";
    /// <summary>
    /// Bonus values parsed from the "MR" reply. ShowTweenLabel adds them into m_totalBonusAmount
    /// when the bonus win screen is used, then sets both back to zero.
    /// </summary>
    int bonusAmt, comboBonus;
    /// <summary>
    /// The full balance as last set from the server, before it is split.
    /// </summary>
    double double_dBalance = 0;
    /// <summary>
    /// The balance is split into its truncated whole part (dBalance) and the remainder
    /// (fractdBalance). Stakes and refunds only change dBalance, and every label shows the sum of
    /// the two.
    /// </summary>
    double dBalance = 0, fractdBalance = 0;
    public GameObject otherScript;
    BingoAtlas bingoAtlas;
    [SerializeField]
    Sprite[] chips;
    /// <summary>
    /// True while the chips on the table were placed and charged in the current round.
    /// StartWheelRotation sets it false, so the next bet action must charge the previous stake
    /// again or clear the table.
    /// </summary>
    bool bIsnewBet = true;
    /// <summary>
    /// Scene name that server responses are checked against, so replies that arrive while another
    /// scene is active are ignored.
    /// </summary>
    string loadLevelLabel = "RashiWheel";

    RWResults results;

    /// <summary>
    /// Balance from the "MR" reply. It is held back until SetWinAmount, so the label doesn't change
    /// before the wheel shows the result.
    /// </summary>
    double arrivedBalance = 0.0;
    /// <summary>
    /// Set by CheckForOverrideBet on each call to record whether a merged bet hit a limit.
    /// </summary>
    bool individualMaxFlag = false, totalMaxFlag = false;
    /// <summary>
    /// Balance from a "refreshChips" message that arrived while the wheel was spinning or the game
    /// wasn't ready. SetWinAmount uses it in place of arrivedBalance.
    /// </summary>
    double tempDBalance = 0.0;
    /// <summary>
    /// Sum of the refresh amounts waiting to be accepted. RefreshChips adds it to the balance and
    /// sets it back to zero.
    /// </summary>
    double refreshAmt = 0.0;
    /// <summary>
    /// True once the first refresh message has started the blinking button, so later messages only
    /// add to refreshAmt.
    /// </summary>
    bool isRefreshTaken = false;

    /// <summary>
    /// Lowest total stake that SendBetInfo will send.
    /// </summary>
    double minBetAmount = 2;

    LinkedList<string> prevResults = new LinkedList<string>();
    /// <summary>
    /// Objects tagged "Disable" whose child buttons SetClickButtons turns off while the history or
    /// rules window is open.
    /// </summary>
    GameObject[] m_gDisableClick;
    /// <summary>
    /// Used by HistoryContent: flag marks that a row has already been written, and count numbers
    /// the rows.
    /// </summary>
    int flag = 0, count = 0;
    string handId;
    protected int numWheelStopMoving;
    AudioSource audioSrc;
    /// <summary>
    /// Auto-spin counts that IncreaseAutoSpin and DecreaseAutoSpin step through with indexAutoSpin.
    /// The count shown on the label is parsed back in ActivateMainWindow as the number of spins
    /// left.
    /// </summary>
    int[] autoSpinOption = { 1, 3, 5, 10, 25, 50, 100, 200 };
    int indexAutoSpin = 0;

    [SerializeField]
    Text txtBonus;

    [SerializeField]
    Image imageBonus;
    [SerializeField]
    private Transform LightAnimation, BonusLightAnimation;

    [SerializeField]
    RWBetRegion[] betRegions;

    [SerializeField]
    RWHistoryResult[] m_prevResults;
    [SerializeField]
    Color[] numberColors;
    /// <summary>
    /// Number of history slots filled so far, from 0 up to m_prevResults.Length.
    /// </summary>
    int m_prevResultCount;
    /// <summary>
    /// Last camera aspect seen, so Update calls SetWheelPosition only when the aspect changes.
    /// </summary>
    float m_aspect;
    /// <summary>
    /// True while the history or rules window is open, so a second open request is ignored until
    /// the matching Hide call.
    /// </summary>
    bool isDirty;
    /// <summary>
    /// Records whether the spin button was visible when a window opened. Closing the window
    /// restores the betting buttons only when it was.
    /// </summary>
    bool spinflag = false;
    /// <summary>
    /// Free-spin and bonus flags read by HistoryContent and CheckIfWheelHasStop to choose how a
    /// result is recorded.
    /// </summary>
    bool bFreeSpins = false;
    bool bfsWheel = false;
    int freeSpinsRemaining = 0;
    int freeSpinsResult;
    double freeSpinsWinAmt;
    bool bBonus = false;
    bool clr = false;
    /// <summary>
    /// True from the moment bets are sent until the "MR" reply arrives. Refresh messages are
    /// ignored and doubling is refused meanwhile.
    /// </summary>
    bool isWaitingForResponse = false;
    /// <summary>
    /// Keeps the bonus text in StartBonusUpdating cycling until StopUpdatingBonus clears it.
    /// </summary>
    bool updateBonus;
    /// <summary>
    /// Index of the bonus result in bonusStrings and bonusSprites. A value above zero means a bonus
    /// was won.
    /// </summary>
    int m_indexBonusResult;
    /// <summary>
    /// True while an alert or win message is showing. ShowAlert drops temporary alerts while it is
    /// set.
    /// </summary>
    bool bMsgDirty = false;
    /// <summary>
    /// Ends the loop in PlayResultAnimation when set.
    /// </summary>
    bool stopResultAnimation;
    string bonusValue = "";

    /// <summary>
    /// Number the wheel stops on, kept as the string the server sent. It is parsed as an index into
    /// betRegions and numberColors and is passed to getResultName.
    /// </summary>
    public string RW_Result
    {
        get;
        set;
    }

    public string m_sWon
    {
        get;
        set;
    }

    /// <summary>
    /// Bonus total passed to the win screen. ShowTweenLabel sets it back to zero after each result.
    /// </summary>
    public int m_totalBonusAmount
    {
        get;
        set;
    }

    /// <summary>
    /// Awake runs before any Start, so the region dictionary exists before regions register through
    /// OnBetRegionCreated from their own Start. History slots stay hidden until results fill them.
    /// </summary>
    void Awake()
    {
        dictBetRegions = new Dictionary<RWBetRegion.BetType, List<RWBetRegion>>();
        for (int i = 0; i < m_prevResults.Length; i++)
        {
            m_prevResults[i].gameObject.SetActive(false);
        }
        BetAcceptFlag = true;
    }

    /// <summary>
    /// Finds the network manager and audio, registers the server listener, sets the starting button
    /// state and loads the balance. Setting IsReady last lets Update and the result handlers act.
    /// </summary>
    void Start()
    {
        try
        {
            // Any exception from switching to full screen is ignored so the rest of setup still
            // runs.
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (System.Exception )
        {

        }
        results = GetComponent<RWResults>();
        // Throws if no object tagged NetworkManager exists, because the result of the tag search
        // is used directly.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        audioSrc = GetComponent<AudioSource>();
        // This listener is removed in OnDestroy so a destroyed scene object no longer receives
        // server events.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        HistoryWindow.SetActive(false);
        RulesWindow.SetActive(false);
        alertBox.gameObject.SetActive(false);
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        // Starting state: only chip selection and auto-spin controls are usable. If any reference
        // here is missing, the remaining lines of this block are skipped without an error.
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
        catch (System.Exception )
        {

        }
        playerIDLabel.text = networkManager.userID;
        HandIdLabel.text = "";
        StartCoroutine(GetBalance());
        previousResultsLabel.text = "";
        // Lets Update accept keyboard shortcuts and lets SetWinAmount and ResetWinScreen move the
        // round on.
        IsReady = true;
        pastResult();
    }

    void FixedUpdate()
    {
        checkNetwork();

    }


    void Update()
    {
        // Camera.main.aspect is checked every frame, but the layout is redone only when it
        // changes.
        if (m_aspect != Camera.main.aspect)
        {
            m_aspect = Camera.main.aspect;
            SetWheelPosition();
        }

        // Shortcuts are off while a window is open or before Start finishes.
        if (IsWindowOpened || !IsReady)
            return;

        // Each shortcut works only when its on-screen button is visible, so the keys follow the
        // same state as the UI. The else-if chain handles at most one key per frame.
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
        else if (Input.GetKeyDown(KeyCode.Keypad0))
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
        if (sfxServer.IsConnected)
        {
        }
    }

    void checkNetwork1()
    {
    }

    /// <summary>
    /// Shows a network message. Type 2 also hides it after three seconds and goes back to the login
    /// screen.
    /// </summary>
    private void showAlertBoxNW(string msg, int type)
    {
        alertBox.gameObject.SetActive(true);
        alertBox.GetComponentInChildren<Text>().text = msg;

        if (type == 2)
            StartCoroutine(HideAlertNetwork());

    }

    private IEnumerator HideAlertNetwork()
    {
        yield return new WaitForSeconds(3.00f);
        hideAlertBox();
        networkManager.reLoadLoginScreen();

    }

    private void hideAlertBox()
    {
        alertBox.gameObject.SetActive(false);
        alertBox.GetComponentInChildren<Text>().text = "";

    }

    /// <summary>
    /// Only aspects below 1.5 change the wheel layout, and wider screens leave it as placed in the
    /// scene. A 4:3 screen (about 1.33) falls in the band from 1.25 up, and anything narrower
    /// resizes the wheel rect instead.
    /// </summary>
    void SetWheelPosition()
    {
        RectTransform rect = wheelPanel.GetComponent<RectTransform>();


        if (m_aspect >= 1.7)
        {
            // 1.7777f
        }
        // 1.6 >
        else if (m_aspect >= 1.6)
        {
            // 1.5666f
        }
        //1.5 >
        else if (m_aspect >= 1.5)
        {
            // 1.5f 
        }
        else if (m_aspect >= 1.25)
        {
            wheelPanel.localPosition = new Vector3(230.6F, -13.3f, 0);
            // 4/3
            wheelPanel.localScale = new Vector3(66.5f, 102, 1);
        }
        else
        {
            rect.sizeDelta = new Vector3(515, 515, 0);
            // 4/5
        }

    }

    /// <summary>
    /// Groups bet regions by betType and creates the list when the first region of a type
    /// registers. A region that registers twice is added twice.
    /// </summary>
    public override void OnBetRegionCreated(RWBetRegion region)
    {
        List<RWBetRegion> regions;
        if (!dictBetRegions.TryGetValue(region.betType, out regions))
        {
            regions = new List<RWBetRegion>();
            dictBetRegions.Add(region.betType, regions);
        }
        regions.Add(region);
    }

    void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    /// <summary>
    /// Adds one row to the five parallel history columns. Every branch appends exactly one line to
    /// each column so the rows stay aligned.
    /// </summary>
    public void HistoryContent()
    {
        // After the first row, each column gets an extra newline, which puts a blank line between
        // rows.
        if (flag != 0)
        {
            LbHandId.text += "\n"; LblWinningHand.text += "\n"; m_lPlayLabel.text += "\n"; m_lWonLabel.text += "\n"; m_lNoLabel.text += "\n";

        }

        // Regular spins get a number, hand id and stake. A row from the free-spin wheel outside
        // free-spin mode leaves those columns blank and shows "-" as the stake.
        if (!bfsWheel || bFreeSpins)
        {
            count++;
            m_lNoLabel.text += "\n" + count.ToString();
            LbHandId.text += "\n" + this.handId;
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
        // int.Parse throws if RW_Result isn't a number, so a result must have been set before a
        // row is written.
        LblWinningHand.text += "\n" + getResultName(int.Parse(RW_Result));
        if (m_indexBonusResult > 0)
            LblWinningHand.text += " (" + bonusStrings[m_indexBonusResult] + ")";
        flag = 1;


    }

    /// <summary>
    /// Maps result numbers 0 to 11 to sign names. The order is the one listed here, not the
    /// calendar order, and any number outside 0 to 11 gives an empty string.
    /// </summary>
    private string getResultName(int no)
    {
        string resultLbl = "";
        switch (no)
        {
            case 0:
                resultLbl = "Libra";
                break;
            case 1:
                resultLbl = "Capricorn";
                break;
            case 2:
                resultLbl = "Aquarius";
                break;
            case 3:
                resultLbl = "Pisces";
                break;
            case 4:
                resultLbl = "Aries";
                break;
            case 5:
                resultLbl = "Taurus";
                break;
            case 6:
                resultLbl = "Gemini";
                break;
            case 7:
                resultLbl = "Cancer";
                break;
            case 8:
                resultLbl = "Leo";
                break;
            case 9:
                resultLbl = "Virgo";
                break;
            case 10:
                resultLbl = "Scorpio";
                break;

            case 11:
                resultLbl = "Sagittarius";
                break;
        }

        return resultLbl;

    }

    /// <summary>
    /// Refused while a window is already open or a refresh is waiting to be accepted. It records
    /// whether the spin button was showing before hiding the betting controls.
    /// </summary>
    public void ShowHistory()
    {
        if (isDirty)
            return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        isDirty = true;

        if (spinButton.gameObject.activeSelf)
            this.spinflag = true;
        else
            this.spinflag = false;
        DisplayHistory(true);

    }

    public void HideHistory()
    {
        DisplayHistory(false);
        isDirty = false;
        EnableAutoSpinButton(true);
    }

    /// <summary>
    /// When a rebet is pending, only the rebet button is toggled. Otherwise the betting buttons are
    /// hidden on open and brought back on close only if spinflag recorded them as visible.
    /// </summary>
    void DisplayHistory(bool bShow)
    {

        HistoryWindow.SetActive(bShow);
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
                EnableAutoSpinButton(!bShow);
                spinButton.gameObject.SetActive(!bShow);
            }

        }
        EnableRulesButton(!bShow);
        SetClickButtons(!bShow);
        // IsWindowOpened stops the keyboard shortcuts in Update while the window is up.
        IsWindowOpened = bShow;
    }

    public void ShowRules()
    {
        if (isDirty)
            return;
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        isDirty = true;
        if (spinButton.gameObject.activeSelf)
            this.spinflag = true;
        else
            this.spinflag = false;
        DisplayRules(true);
    }

    public void HideRules()
    {
        DisplayRules(false);
        isDirty = false;
        EnableAutoSpinButton(true);
    }

    /// <summary>
    /// Same as DisplayHistory but for the rules window. It greys out the history button in place of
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
                EnableAutoSpinButton(!bShow);
                spinButton.gameObject.SetActive(!bShow);
            }

        }
        EnableHistoryButton(!bShow);
        SetClickButtons(!bShow);
    }

    /// <summary>
    /// Sets Button.enabled rather than interactable, so buttons stop responding without changing
    /// how they look.
    /// </summary>
    void SetClickButtons(bool bEnable)
    {
        foreach (GameObject gameObj in m_gDisableClick)
        {
            Component[] objComponents = gameObj.gameObject.GetComponentsInChildren<Button>();
            foreach (Button butn in objComponents)
            {
                butn.enabled = bEnable;
            }
        }

    }

    // Get Scene Gohome's  balanceAmt 
    IEnumerator GetBalance()
    {
        // Reads the starting balance from the network manager and splits it through
        // SetBalanceAmout.
        double _balanceAmt = networkManager.DRealChips;
        SetBalanceAmout(_balanceAmt);
        yield return null;
    }

    /// <summary>
    /// Splits a balance into its whole and fractional parts. For example, 250.75 gives dBalance 250
    /// and fractdBalance 0.75, and the label shows "250.75".
    /// </summary>
    void SetBalanceAmout(double _balanceAmt)
    {

        double_dBalance = _balanceAmt;
        dBalance = (int)double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
    }

    /// <summary>
    /// After three seconds, shows a relogin alert and loads the first scene in the build.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3.00f);
        ShowAlert("ReLogin Again", true);
        SceneManager.LoadScene(0);
    }
    #region GameWindow

    /// <summary>
    /// Runs every check and shows an alert for each one that fails. ShowAlert drops temporary
    /// alerts while one is showing, so the first failure's message is the one seen. Returns false
    /// if any check fails.
    /// </summary>
    bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
    {
        bool checkValid = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowAlert("Total Max Bet Limit Reached!", true);
            checkValid = false;
        }
        if (betAmt > dBalance)
        {
            ShowAlert("Insufficient Balance To Place Bet", true);
            checkValid = false;
        }
        // The minimum applies to the position's total after this chip. For example, with a minimum
        // of 10, an empty position and a 5 chip, 0 + 5 < 10 is refused.
        if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
        {
            if (dBalance < minBet)
            {
                ShowAlert("Insufficient Balance To Place Bet", true);
            }
            else
            {
                ShowAlert("Minimum play amount is " + minBet + " Board Bet position", true);
            }
            checkValid = false;
        }
        // This only refuses positions already at their maximum. A chip that would push a position
        // over it is handled in CheckForOverrideBet.
        if (getBetAmtOnPos(bettype, betpos) >= maxBet)
        {
            ShowAlert("Maximum play amount is " + maxBet + " Board Bet position", true);
            checkValid = false;
        }
        return checkValid;
    }

    /// <summary>
    /// Adds up every stored bet with this type and position. CheckForOverrideBet merges repeat
    /// bets, so normally at most one entry matches.
    /// </summary>
    double getBetAmtOnPos(int bettype, string betPos)
    {
        double betAmt = 0;
        SFSObject sfsObj = new SFSObject();
        for (int ind = 0; ind < allBets.Size(); ind++)
        {
            sfsObj = (SFSObject)allBets.GetSFSObject(ind);
            if (betPos == sfsObj.GetUtfString(betPosition) && bettype == sfsObj.GetInt(betType))
            {
                betAmt += sfsObj.GetDouble(betAmount);
            }
        }
        return betAmt;
    }

    /// <summary>
    /// Places the selected chip on a region, either merging it into an existing bet there or adding
    /// a new entry to both bet lists.
    /// </summary>
    public override void AddSFSBetObject(RWBetRegion betRegion)
    {
        // No new bets while an auto-spin run is going, which is when the stop button shows.
        if (stopAutoSpinButton.IsActive())
        {
            ShowAlert("Please Wait! ", true);
            return;
        }

        if (bIsRebetNSpinOn)
        {
            ShowAlert("Please Click on Rebet button", true);
            return;
        }
        if (!checkValidness(betRegion.BetTypeNumber, betRegion.BetPos, betRegion.minBetLimit, betRegion.maxBetLimit, betAmt)) return;

        // FIRST BET From Table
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

        double currentBetAmt = betAmt;
        if (currentBetAmt > betRegion.maxBetLimit)
        {
            currentBetAmt = betRegion.maxBetLimit;
            ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position", true);
            return;
        }

        if (currentBetAmt > dBalance)
        {
            if (getBetAmtOnPos(betRegion.BetTypeNumber, betRegion.BetPos) + dBalance > betRegion.minBetLimit)
                currentBetAmt = dBalance;
            else
            {
                ShowAlert("Insufficient balance to play", true);
                return;
            }

        }
        // Returns true both after merging into an existing bet at this position and after refusing
        // one, so only a position with no bet yet goes on to the code below.
        bool bOverride = CheckForOverrideBet(betRegion.BetPos, betRegion.BetTypeNumber, currentBetAmt, betRegion.maxBetLimit);
        if (bOverride)
        {
            return;
        }
        else
        {


            // New position: the chip is refused if it would take the table total over its limit.
            if (totalBet + currentBetAmt > maxTotalBetLimit)
            {
                ShowAlert("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", true);
                return;
            }
            totalBet += currentBetAmt;
            totalBetLabel.text = totalBet.ToString();

            dBalance -= currentBetAmt;
            balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
            //Place chips.
            Transform betChip = Instantiate(chipPlacedPrefab);
            betChip.localScale = new Vector3(1, 1, 1);
            Transform tPos = betRegion.transform.Find("BetPos");
            betChip.SetParent(tPos);
            betChip.position = tPos.position;
            betChip.localScale = new Vector3(1, 1, 1);
            UpdatePlacedChip(betChip, currentBetAmt);

            // The betInfo and the SFSObject are added at the same index. RemoveBet, DoubleBet and
            // CheckForOverrideBet look up allBetsInfo[i] by the index of allBets.
            allBetsInfo.Add(new betInfo(betChip, betRegion.maxBetLimit, currentBetAmt.ToString(), (int)betRegion.betType, betRegion.BetPos));

            SFSObject sfsBetObject = new SFSObject();
            sfsBetObject.PutInt(betType, betRegion.BetTypeNumber);
            sfsBetObject.PutUtfString(betPosition, betRegion.BetPos);
            sfsBetObject.PutDouble(betAmount, currentBetAmt);
            sfsBetObject.PutInt(maxbetlimit, betRegion.maxBetLimit);
            allBets.AddSFSObject(sfsBetObject);
            try
            {
                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            catch (System.Exception )
            {

            }
            // The first chip of a round shows spin, clear and double in place of rebet.
            if (!spinButton.gameObject.activeSelf)
            {
                spinButton.gameObject.SetActive(true);
                if (rebetButton.gameObject.activeSelf)
                {
                    rebetButton.gameObject.SetActive(false);

                }
                EnableClearButton(true);

                EnableDoubleButton(true);
                doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StartTweening();
            }
        }
    }

    /// <summary>
    /// Looks for an existing bet with the same position and type and adds the chip amount to it in
    /// place. Returns true if such a bet exists, whether or not the chip was accepted, and false
    /// when the position has no bet.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        double tempAmt = 0.0;
        individualMaxFlag = false;
        totalMaxFlag = false;
        double totalAmt = totalBet;
        SFSObject sfObject = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            sfObject = (SFSObject)allBets.GetSFSObject(i);
            double tempAmt1 = sfObject.GetDouble(betAmount);

            if (_betPos == sfObject.GetUtfString(betPosition) && _betType == sfObject.GetInt(betType))
            {
                // Refused if the position is already exactly at its maximum or the table total
                // limit was reached earlier.
                if ((tempAmt1) == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowAlert("Max Bet Limit Reached!", true);
                    return true;
                }
                double previousBetAmt = amt;
                // amt becomes the combined stake at this position. For example, 40 stored plus a
                // 10 chip gives 50, which passes the max-50 check below, and the next chip there
                // is refused at the equality test above.
                amt += tempAmt1;

                if (previousBetAmt + totalAmt > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", true);
                    return true;
                }

                // for total max bet of individual bets
                if (amt > maxTotalBetLimit)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", true);
                    return true;
                }

                if (amt > _maxBet)
                {
                    ShowAlert("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", true);
                    return true;
                }
                totalAmt += previousBetAmt;

                if (totalAmt > maxTotalBetLimit)
                {
                    if (!individualMaxFlag)
                    {
                        tempAmt = _maxBet - totalBet;
                        amt = tempAmt + tempAmt1;
                    }
                    totalBet = maxTotalBetLimit;

                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {

                    totalBet = totalAmt;
                }

                // Only the amount actually added is taken from the balance.
                if (individualMaxFlag)
                {
                    dBalance -= previousBetAmt;
                }
                else
                {
                    if (totalMaxFlag)
                    {
                        dBalance -= tempAmt;
                    }
                    else
                    {
                        dBalance -= previousBetAmt;
                    }
                }
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
                totalBetLabel.text = totalBet.ToString() ?? "";
                // The chip label and the stored amount use the same index i, which relies on the
                // two lists staying aligned.
                UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                try
                {
                    audioSrc.clip = clickSound;
                    audioSrc.Play();
                }
                catch (System.Exception )
                {

                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows the amount on the chip and picks the sprite for the largest threshold not above it.
    /// For example, 75 matches 50, which is index 3. Amounts below 2 keep index 0.
    /// </summary>
    void UpdatePlacedChip(Transform bet, double amt)
    {
        bet.GetComponentInChildren<Text>().text = amt.ToString();
        Image chipImage = bet.GetComponentInChildren<Image>();
        int ind = 0;

        for (int i = 0; i < chipsAmount.Length; i++)
        {
            if (amt >= (double)chipsAmount[i])
                ind = i;
        }
        chipImage.sprite = chips[ind];

    }

    /// <summary>
    /// Handles the game's extension responses: "refreshChips" queues a top-up and "MR" is the spin
    /// result.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject param = (SFSObject)evt.Params["params"];

        if (cmd == "refreshChips")
        {
            // Ignored in other scenes and while a spin request is waiting for its reply. Every
            // accepted message sets isRefreshChips, which blocks betting actions until the refresh
            // is settled.
            if (SceneManager.GetActiveScene().name == loadLevelLabel && !isWaitingForResponse)
            {
                isRefreshChips = true;
                // During a spin, only the new realchips balance is stored, and SetWinAmount
                // applies it after the result.
                if (bIsWheelRotating || !IsReady)
                {
                    tempDBalance = param.GetDouble("realchips");
                }
                else
                {
                    // The first refresh starts the blinking refresh button, and later ones add to
                    // the waiting amount. If reading the amount throws, isRefreshTaken stays
                    // false, so the next message starts over.
                    if (!isRefreshTaken)
                    {
                        try
                        {
                            refreshAmt = param.GetDouble("refreshAmount");
                            strtBlinkRefresh();
                            isRefreshTaken = true;
                        }
                        catch (Exception )
                        {

                        }
                    }
                    else
                    {
                        double abc = param.GetDouble("refreshAmount");
                        refreshAmt += abc;
                    }
                }

            }
        }

        else if (cmd == "MR")
        {


            if (SceneManager.GetActiveScene().name == loadLevelLabel)
            {
                string comment = string.Empty;
                try
                {
                    this.handId = param.GetUtfString("handid");
                    comment = param.GetUtfString("comment");
                }
                catch (System.Exception )
                {

                }

                // A hand id of "0" means the server refused the bet. The spin state is undone, the
                // comment is shown and the betting buttons come back.
                if (this.handId == "0")
                {
                    ShowAlert("ERROR - Server response: " + comment, true);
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
                Debug.Log("in Rashi wheel : handId : " + this.handId);

                isWaitingForResponse = false;
                // The wheel starts turning before the stop number is set, which happens just below
                // in DestFinalWheelPosition.
                StartWheelRotation();
                try
                {
                    string r = param.GetUtfString("innerwheelresult");
                    if (r != null)
                    {
                        DestFinalWheelPosition(r);
                    }
                    string bonus = param.GetUtfString("bonus");
                    string bAmount = param.GetUtfString("bonusamount");
                    string bcAmount = param.GetUtfString("bonuscomboamount");
                    // TryParse gives 0 when a bonus field is missing or not a number, which means
                    // no bonus.
                    int.TryParse(bonus, out m_indexBonusResult);
                    int.TryParse(bAmount, out bonusAmt);
                    int.TryParse(bcAmount, out comboBonus);
                }
                catch (Exception e)
                {
                    Debug.LogError("WoR: Exception arrived" + e.Message);
                    checkNetwork1();
                }

                m_winAmt = param.GetUtfString("winamount");
                try
                {
                    // Held until the wheel stops. If parsing fails, arrivedBalance keeps its old
                    // value and dBalance is set to -1.
                    arrivedBalance = double.Parse(param.GetUtfString("realchips"));
                }
                catch (System.Exception )
                {
                    dBalance = -1;
                }
                clr = false;
            }
        }
        else if (cmd == "comment")
        {
            param.GetKeys();
        }
    }

    /// <summary>
    /// Each label shows ten times its payout with two decimals, so 1.5 shows "15.00". Payouts
    /// beyond the number of labels throw, and each one is only logged.
    /// </summary>
    void UpdatePayoutWithLabels(List<double> payouts)
    {

        for (int i = 0; i < payouts.Count; i++)
        {
            try
            {
                payoutLabels[i].text = (10 * payouts[i]).ToString("F2");
            }
            catch (System.Exception e)
            {
                Debug.Log("exception coming " + e.Message);
            }
        }
    }

    /// <summary>
    /// Sends the whole allBets array under "MDOS" as an "MD" request to the last joined room. The
    /// reply comes back as "MR".
    /// </summary>
    public override void SendBetDetails(bool bEmpty = false)
    {
        SFSObject sfsObject = new SFSObject();
        sfsObject.PutSFSArray("MDOS", allBets);

        sfxServer.Send(new ExtensionRequest("MD", sfsObject, sfxServer.LastJoinedRoom));
        //Send Request all bet objects to Extension
    }

    /// <summary>
    /// int.Parse throws if r1Pos isn't a number. The wheel's stop number and RW_Result are set
    /// together.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos)
    {
        baseWheel.NumberToStop = int.Parse(r1Pos);
        RW_Result = r1Pos;
    }

    /// <summary>
    /// Runs once. If the network manager holds past results, the first history slot is highlighted.
    /// </summary>
    void pastResult()
    {
        if (!ispastResult)
            return;
        ispastResult = false;
        if (networkManager.gamePastResult.Count > 0)
        {
            resetPrevResultHighlight(true);
        }
    }

    /// <summary>
    /// Fills history slots left to right. Once all are full, each slot takes the value of the one
    /// to its right and the newest result goes into the last slot. The newest entry is highlighted,
    /// and the background sprite is looked up as "Bet" plus the result.
    /// </summary>
    private void UpdateHistoryBar()
    {
        int res = int.Parse(RW_Result);
        blinkBetRegion();
        if (m_prevResultCount < m_prevResults.Length)
        {
            RWHistoryResult history = m_prevResults[m_prevResultCount];
            history.gameObject.SetActive(true);
            history.background.sprite = bingoAtlas.GetSpriteOfName("Bet" + RW_Result);
            history.SetResult(RW_Result, bonusStrings[m_indexBonusResult], numberColors[res]);
            resetPrevResultHighlight(true);
            m_prevResultCount++;
        }
        else
        {
            // Shift step: slot i copies slot i + 1, including a background rebuilt from that
            // slot's trimmed result text, which drops the oldest result.
            for (int i = 0; i < m_prevResults.Length - 1; i++)
            {
                m_prevResults[i].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + m_prevResults[i + 1].textResult.text.Trim());
                m_prevResults[i].SetResult(m_prevResults[i + 1]);
            }
            m_prevResults[m_prevResults.Length - 1].background.sprite = bingoAtlas.GetSpriteOfName("Bet" + res.ToString());
            m_prevResults[m_prevResults.Length - 1].SetResult(RW_Result, bonusStrings[m_indexBonusResult], numberColors[res]);
            resetPrevResultHighlight(true);
        }
    }

    /// <summary>
    /// Started by name so stopBlinkResult can stop it by name, since StopCoroutine with a string
    /// only stops coroutines started with that string.
    /// </summary>
    void blinkBetRegion()
    {
        StartCoroutine("blinkResult");
    }

    /// <summary>
    /// Stops the blink and sets the winning region back to white. It does nothing before any result
    /// exists.
    /// </summary>
    void stopBlinkResult()
    {
        if (RW_Result != null)
        {
            StopCoroutine("blinkResult");
            int res = int.Parse(RW_Result);

            betRegions[res].GetComponent<Image>().color = new Color(1, 1, 1, 1);
        }
    }

    /// <summary>
    /// timer2 is positive after its single update, so this alternates green and white every 0.3
    /// seconds until stopped by name.
    /// </summary>
    IEnumerator blinkResult()
    {
        int res = int.Parse(RW_Result);

        float timer2 = 0.0f;
        timer2 += Time.deltaTime;
        while (timer2 > 0)
        {
            betRegions[res].GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.3f);
            betRegions[res].GetComponent<Image>().color = Color.white;
            yield return new WaitForSeconds(0.3f);


        }
    }

    /// <summary>
    /// true paints the current slot green, and false paints the most recent filled slot white. Once
    /// more than 11 results have been shown, slot 11 is used as the last slot.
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
                m_prevResults[m_prevResultCount].background.color = new Color(0, 1, 0, 1);

        }
        else
        {
            if (m_prevResultCount > 11)
            {
                m_prevResults[11].background.color = Color.white;
            }
            else if (m_prevResultCount != 0)
            {
                m_prevResults[m_prevResultCount - 1].background.color = Color.white;
            }
        }
    }

    /// <summary>
    /// Sends the placed bets as one spin request after checking, in order: no refresh pending, game
    /// ready, no rebet prompt, and a total stake of at least minBetAmount.
    /// </summary>
    public void SendBetInfo()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }

        if (!IsReady) return;
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", true);
            return;
        }

        // Return without betting if user has lower amount than minBetAmount and have opted for Rebet
        if (totalBet < minBetAmount)
        {
            ShowAlert("Minimum bet amount is: " + minBetAmount, true);
            return;
        }

        // A pending rebet reuses the previous round's bets, so their total is charged again before
        // sending, unless the balance can't cover it.
        if (bIsRebetNSpinOn)
        {
            if (dBalance - totalBet >= 0.00)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
            }
            else
            {
                Debug.Log("Not Enought Balance");
                ShowAlert("Not Enough Balance!", true);
                return;
            }
        }

        // Sends only if no spin is running, a chip is selected and at least one bet exists.
        // bIsWheelRotating is set before the reply, so a second Enter press is ignored.
        if (!bIsWheelRotating && betAmt != 0 && allBetsInfo.Count != 0 && (!(dBalance + totalBet < minBetAmount)))
        {
            results.ClearBet();
            lastWin.text = "";
            HandIdLabel.text = "";
            bIsWheelRotating = true;
            isWaitingForResponse = true;
            SendBetDetails();
            spinButton.gameObject.SetActive(false);
            EnableClearButton(false);
            EnableDoubleButton(false);

            EnableHistoryButton(false);
            EnableRulesButton(false);
            EnableAutoSpinButton(false);
            // A selected auto-spin count above the first option swaps the spin button for the stop
            // button for the whole run.
            if (indexAutoSpin > 0)
            {
                stopAutoSpinButton.gameObject.SetActive(true);
                spinButton.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Called from the "MR" handler. It saves the stake as prevBetTotal and clears bIsnewBet, so
    /// the next bet action treats the table as the previous round's.
    /// </summary>
    public override void StartWheelRotation()
    {
        HideAlertBox();
        RotateWheel();
        prevBetTotal = totalBet;
        bIsnewBet = false;


    }

    /// <summary>
    /// Starts the bonus cycling and the wheel, then hides the chips. Their entries stay in both
    /// lists so Rebet can show them again.
    /// </summary>
    void RotateWheel()
    {
        bIsWheelRotating = true;
        StartCoroutine(StartBonusUpdating());
        baseWheel.StartRotating();
        ClearAllBetInfoWhenRebet();
    }

    /// <summary>
    /// Cycles the bonus labels every 0.2 seconds until StopUpdatingBonus runs, then shows the final
    /// bonus label and, if it is above zero, its sprite. For example, with four labels the index
    /// goes 0, 1, 2, 3, 0 and so on.
    /// </summary>
    IEnumerator StartBonusUpdating()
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

    #endregion

    #region Bet Chip Selection

    /// <summary>
    /// _chip is the 1-based number of the chip button. The chip used before is made clickable again
    /// and the chosen one is disabled as a selection marker. lastBetChip 0 means no chip has been
    /// chosen yet.
    /// </summary>
    void AddChip(int _amt, int _chip)
    {
        betAmt = _amt;
        if (lastBetChip != 0)
            betChips[lastBetChip - 1].interactable = true;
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

    #endregion

    /// <summary>
    /// Empties both bet lists, destroys the chips and resets the totals, the buttons and the
    /// auto-spin count to 1.
    /// </summary>
    protected override void ClearAllBetOnTable(bool isInsufficientBalance = false)
    {
        int size = allBets.Size();
        int xx = allBets.Size() - 1;
        // Removes elements from the end until the array is empty.
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(xx);
            xx = allBets.Size() - 1;
        }
        foreach (betInfo betObj in allBetsInfo)
        {
            Destroy(betObj.chipsPlaced.gameObject);
        }
        allBetsInfo.Clear();

        // Stakes are refunded only if they were charged in this round. When bIsnewBet is false,
        // the amounts belong to a finished spin.
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
        }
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
        indexAutoSpin = 0;
        txtAutoSpinAmount.text = 1.ToString() ?? "";
        EnableAutoSpinButton(true);
        bIsnewBet = true;
    }

    /// <summary>
    /// Shows the win, writes a history row if the hand id is real and plays a win or try sound. It
    /// then sets the balance from the server value and marks the round as finished.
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
            HandIdLabel.text = "-----";
        // double.Parse throws if the win amount is missing or not a number.
        double winAMtNo = double.Parse(m_winAmt);
        if (winAMtNo > 0)
        {
            GetComponent<AudioSource>().clip = winSound;
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().clip = trySound;
            GetComponent<AudioSource>().Play();
        }

        ShowTweenLabel(winAMtNo);	// check sequence of result screen and reset balance

        // A refresh that arrived during the spin wins over the "MR" balance and is settled here.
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
        
        // Setting handId to "0" and turning on the rebet flag ends the round. The next click on
        // the table asks for Rebet.
        if (IsReady)
        {
            handId = "0";
            bIsRebetNSpinOn = true;
        }

    }

    /// <summary>
    /// Called after the win screen. With more than one auto-spin left, it takes one off and
    /// schedules the next spin if the balance covers the stake. For example, a label of 5 becomes
    /// StartAutoSpin(4). Otherwise it offers Rebet.
    /// </summary>
    void ActivateMainWindow()
    {
        int remainingAutoSpin = int.Parse(txtAutoSpinAmount.text);
        if (remainingAutoSpin > 1)
        {
            bIsRebetNSpinOn = false;
            highlightBG.gameObject.SetActive(false);
            txtBonus.gameObject.SetActive(false);
            imageBonus.gameObject.SetActive(false);
            stopResultAnimation = true;
            stopAutoSpinButton.gameObject.SetActive(true);
            if (dBalance - totalBet >= 0)
            {
                remainingAutoSpin -= 1;
                StartCoroutine(StartAutoSpin(remainingAutoSpin));

            }
            else
            {
                ShowAlert("Not Enough Balance!", true);
                ClearAllBet();
                stopAutoSpinButton.gameObject.SetActive(false);
                txtAutoSpinAmount.text = 1.ToString() ?? "";
                EnableWindows(true);
            }
        }
        else
        {
            stopAutoSpinButton.gameObject.SetActive(false);
            // Rebet is offered only when the balance is strictly greater than the last stake, so
            // an equal balance asks for a new bet.
            if (dBalance > prevBetTotal)
            {
                ActivateRebet();
            }
            else
            {
                bIsRebetNSpinOn = false;
                ShowAlert("Please Place a Bet!", true);
            }

            EnableWindows(true);
        }

    }

    /// <summary>
    /// Shows a pulsing rebet button in place of the double button and sets the auto-spin choice
    /// back to its first option.
    /// </summary>
    void ActivateRebet()
    {
        rebetButton.transform.DOScale(new Vector3(1.32f, 1.32f, 1f), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        rebetButton.gameObject.SetActive(true);
        doubleButton.transform.DOPause();
        doubleButton.transform.localScale = Vector3.one;
        doubleButton.gameObject.SetActive(false);
        indexAutoSpin = 0;
        bIsRebetNSpinOn = true;

    }
    /// <summary>
    /// Called when the wheel stops. In order, it sets the win and balance (unless in free spins or
    /// bonus), updates the history bar, hides clear and double, and hides the chips for a later
    /// rebet.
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

        UpdateHistoryBar();
        EnableWoRWheel(false);
        ClearChipsForRebet();
    }

    /// <summary>
    /// Hides every placed chip but keeps its entry, which Rebet needs.
    /// </summary>
    void ClearChipsForRebet()
    {
        for (int i = 0; i < allBets.Size(); i++)
        {
            allBetsInfo[i].chipsPlaced.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// After a one-second pause, calls Rebet with isrebetforauto set so that Rebet also sends the
    /// bets. On the last spin of the run, the auto-spin flags and the stop button are cleared.
    /// </summary>
    IEnumerator StartAutoSpin(int autoSpinCount)
    {
        yield return new WaitForSeconds(1.00f);
        stopBlinkResult();
        isrebetforauto = true;
        isAutoSpinOn = true;
        Rebet();
        resetPrevResultHighlight(false);
        txtAutoSpinAmount.text = autoSpinCount.ToString();
        if (autoSpinCount == 1)
        {
            stopAutoSpinButton.gameObject.SetActive(false);
            isrebetforauto = false;
            isAutoSpinOn = false;
        }
    }

    void ClearAllBetInfoWhenRebet()
    {
        foreach (betInfo betObj in allBetsInfo)
        {
            betObj.chipsPlaced.gameObject.SetActive(false);

        }
    }




    void EnableClearButton(bool bEnabled)
    {
        clearButton.gameObject.SetActive(bEnabled);
    }

    /// <summary>
    /// Each call starts a new looping scale tween on the button, which ActivateRebet pauses before
    /// hiding it.
    /// </summary>
    void EnableDoubleButton(bool bEnabled)
    {
        doubleButton.gameObject.SetActive(bEnabled);
        doubleButton.transform.DOScale(new Vector3(1.24f, 1.24f, 1), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
    }

    /// <summary>
    /// The arrows can be clicked only while the index can still move in their direction.
    /// </summary>
    void EnableAutoSpinButton(bool enable)
    {
        if (enable)
        {
            autoDecreaseButton.interactable = indexAutoSpin > 0;
            autoIncreaseButton.interactable = indexAutoSpin < autoSpinOption.Length - 1;
        }
        else
        {
            autoDecreaseButton.interactable = false;
            autoIncreaseButton.interactable = false;
        }
    }

    /// <summary>
    /// Only acts when the button is active, and greys it out while disabled.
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
    /// Returns true when the balance covers the previous stake. Otherwise it clears the table and
    /// returns false. The caller has bIsnewBet false at that point, so nothing is refunded.
    /// </summary>
    bool checkNclearRebet()
    {
        bool checkVal = false;
        if (dBalance < prevBetTotal)
        {
            ClearAllBetOnTable(true);
        }
        else
            checkVal = true;
        return checkVal;
    }

    // show the alert Panel in the game
    public override void ShowAlert(string msg, bool temp = true)
    {
        if (!bMsgDirty || !temp)
        {
            bMsgDirty = true;
            alertBox.gameObject.SetActive(true);
            alertBox.GetComponentInChildren<Text>().text = msg;
            if (temp)
                StartCoroutine("HideAlert");

        }
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2.00f);
        HideAlertBox();
    }

    /// <summary>
    /// Clears bMsgDirty only if the box was actually showing.
    /// </summary>
    void HideAlertBox()
    {
        if (alertBox.gameObject.activeSelf)
        {
            alertBox.gameObject.SetActive(false);
            bMsgDirty = false;
        }
    }

    /// <summary>
    /// Starts the light animation. On a win, it shows the bonus or normal win screen and takes over
    /// the message slot. It then schedules ResetWinScreen.
    /// </summary>
    public void ShowTweenLabel(double winAmt)
    {
        highlightBG.gameObject.SetActive(true);
        
        StartCoroutine(PlayResultAnimation());

        if (winAmt > 0)
        {
            // Any alert still showing is closed right away, so the win screen takes its place.
            if (bMsgDirty)
            {
                StopCoroutine("HideAlert");
                HideAlertBox();
            }
            bMsgDirty = true;

            winLabel.text = m_winAmt;
            if (m_indexBonusResult > 0)
            {
                m_currentWinScreen = bonuWinScreen.GetComponent<RWWinScreen>();
                m_totalBonusAmount = bonusAmt + comboBonus;
                bonusAmt = comboBonus = 0;
            }
            else
            {
                m_currentWinScreen = winScreen.GetComponent<RWWinScreen>();
            }

            m_currentWinScreen.SetWinAmount(m_winAmt, bonusStrings[m_indexBonusResult], m_totalBonusAmount);
            m_currentWinScreen.GetComponent<Animator>().SetBool("Play", true);

        }

        m_totalBonusAmount = 0;
        StartCoroutine(ResetWinScreen());
    }

    /// <summary>
    /// Two seconds later it ends the win screen animation, and 0.2 seconds after that, if the game
    /// is ready, ActivateMainWindow picks the next step.
    /// </summary>
    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(2);
        if (bMsgDirty)
        {
            if (m_currentWinScreen)
            {
                m_currentWinScreen.GetComponent<Animator>().SetBool("Play", false);
            }
        }

        yield return new WaitForSeconds(0.2f);
        if (IsReady)
        {
            ActivateMainWindow();
        }
        bMsgDirty = false;
    }


    /// <summary>
    /// Recolours every child of LightAnimation green, red and yellow in turn every 0.4 seconds
    /// until stopResultAnimation is set, then hides both light groups.
    /// </summary>
    IEnumerator PlayResultAnimation()
    {
        Color[] animationColors = { Color.green, Color.red, Color.yellow };
        stopResultAnimation = false;
        LightAnimation.gameObject.SetActive(true);

        if (m_indexBonusResult > 0)
            BonusLightAnimation.gameObject.SetActive(true);

        int i = 0;
        WaitForSeconds delay = new WaitForSeconds(0.4f);
        while (!stopResultAnimation)
        {
            Color newColor = animationColors[i++ % animationColors.Length];
            foreach (Transform t in LightAnimation)
            {
                t.GetComponent<Image>().color = newColor;
            }
            yield return delay;
        }
        LightAnimation.gameObject.SetActive(false);
        BonusLightAnimation.gameObject.SetActive(false);

    }

    /// <summary>
    /// Removes the bet at the given type and position from both lists at the same index and
    /// destroys its chip.
    /// </summary>
    public override void RemoveBet(int _betType, string _betPos)
    {
        SFSObject betToRemove = new SFSObject();
        int index = 0;
        bool flag = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            betToRemove = (SFSObject)allBets.GetSFSObject(i);
            if (betToRemove.GetInt(betType) == _betType && betToRemove.GetUtfString(betPosition) == _betPos)
            {
                // Normal case: the stake is refunded to the balance.
                if (!bIsRebetNSpinOn)
                {
                    double tempDouble = betToRemove.GetDouble(betAmount);
                    totalBet -= tempDouble;
                    totalBetLabel.text = totalBet.ToString() ?? "";
                    dBalance += tempDouble;
                }
                else
                {
                    // During a pending rebet, the removed amount is taken off the total. If the
                    // table held last round's bets, the rest is charged now and the round becomes
                    // a new bet.
                    double tempDouble = betToRemove.GetDouble(betAmount);
                    totalBet -= tempDouble;
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    totalBetLabel.text = totalBet.ToString() ?? "";
                    prevBetTotal = totalBet;
                }
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";

                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                index = i;
                flag = true;
                break;
            }
        }
        if (flag)
        {
            allBets.RemoveElementAt(index);
            allBetsInfo.RemoveAt(index);
            // Removing any bet lifts the table maximum flag.
            if (bIsTableMaxBetLimit)
            {
                bIsTableMaxBetLimit = false;
            }
        }

        try
        {
            if (allBets.Size() <= 0 || allBets == null)
            {
                spinButton.gameObject.SetActive(false);
                EnableClearButton(false);
                EnableDoubleButton(false);
            }
        }
        catch (System.Exception )
        {

        }
    }

    /// <summary>
    /// Refused while a refresh or rebet prompt is pending. It proceeds unless a spin is both
    /// rotating and waiting for its reply.
    /// </summary>
    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }

        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", true);
            return;
        }

        if (!bIsWheelRotating || !isWaitingForResponse)  // Only stop iff we arn't waiting for a response about a bet we just made or the wheel hasn't stopped spinning
        {
            results.ClearBet();
            ClearAllBetOnTable();
            resetPrevResultHighlight(false);
            stopBlinkResult();
            highlightBG.gameObject.SetActive(false);

        }
    }

    /// <summary>
    /// Yields once, then clears the table.
    /// </summary>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0);
        ClearAllBetOnTable();
    }
    bool isrebetforauto = false;
    /// <summary>
    /// Shows last round's chips again and stops the result effects. If the balance covers the
    /// total, it charges it and makes the bets the current round. If not, it clears the table.
    /// </summary>
    public void Rebet()
    {

        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        for (int i = 0; i < allBets.Size(); i++)
        {
            allBetsInfo[i].chipsPlaced.gameObject.SetActive(true);

        }
        lastWin.text = "";

        rebetButton.transform.DOPause();
        rebetButton.transform.localScale = Vector3.one;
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
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance);
                bIsnewBet = true;
                results.ClearBet();
                bIsRebetNSpinOn = false;
                spinButton.gameObject.SetActive(true);

                EnableClearButton(true);
                EnableDoubleButton(true);
                audioSrc.clip = clickSound;
                audioSrc.Play();
            }
            else
            {
                ShowAlert("Insufficient Balance", true);
                spinButton.gameObject.SetActive(false);
                EnableClearButton(false);
                EnableDoubleButton(false);
                ClearAllBet();
                stopBlinkResult();
                isrebetforauto = false;
                return;
            }
        }
        stopBlinkResult();
        this.HandIdLabel.text = "";
        // Set only by StartAutoSpin, so an auto-spin run sends the rebet at once.
        if (isrebetforauto)
        {
            this.SendBetInfo();
            isrebetforauto = false;
        }
    }

    /// <summary>
    /// True if doubling any single bet would go over its position maximum. For example, 30 at a
    /// maximum of 50 gives 60 &gt; 50, while 25 at a maximum of 50 gives 50 and passes.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool status = false;
        SFSObject data = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (status)
                break;
            data = (SFSObject)allBets.GetSFSObject(i);
            double amt = data.GetDouble(betAmount);
            int Max = data.GetInt(maxbetlimit);

            double Tot = 0.00 + Max;

            if ((amt * 2) > Tot)
            {
                status = true;
            }
        }

        return status;
    }

    /// <summary>
    /// odd true picks regions at indices 1, 3, 5 and so on, and false picks 0, 2, 4. Returns true
    /// at the first chosen region that fails checkValidness with the selected chip.
    /// </summary>
    bool isAnyOddEvenBetReachedMaxBet(bool odd)
    {
        bool anyBetOverMaxLimit = false;
        SFSObject data = new SFSObject();
        for (int i = 0; i < betRegions.Length; i++)
        {
            if ((odd && ((i + 1) % 2 == 0)) || (!odd && i % 2 == 0))
            {
                RWBetRegion region = betRegions[i];
                if (!checkValidness(region.BetTypeNumber, region.BetPos, region.minBetLimit, region.maxBetLimit, betAmt))
                {
                    anyBetOverMaxLimit = true;
                    break;
                }
            }
        }
        return anyBetOverMaxLimit;
    }

    /// <summary>
    /// Doubles each bet on the table in place. Each double is capped at its position maximum and
    /// the loop stops once the balance would go below zero.
    /// </summary>
    public void DoubleBet()
    {
        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait", true);
            return;
        }

        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
            return;
        }
        if (IsRebet)
        {
            ShowAlert("Please click on Rebet button", true);
            return;
        }



        double chips = dBalance;
        if (chips - totalBet >= 0)
        {

            if ((totalBet + totalBet) > maxTotalBetLimit)
            {
                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ", true);
                return;
            }

            if (isAnyBetReachedMaxBet())
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets", true);
                return;
            }

            // Last round's bets are charged before doubling, which makes them current.
            if (chips - totalBet >= 0 && !bIsnewBet)
            {
                dBalance -= totalBet;
                balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
            }

            bIsnewBet = true;
            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;

            SFSObject data = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                data = (SFSObject)allBets.GetSFSObject(i);
                double amt = data.GetDouble(betAmount);
                if (totalBet >= maxTotalBetLimit)
                {
                    ShowAlert("Total Max Bet Limit Reached!", true);
                    return;
                }
                if (amt == allBetsInfo[i].maxBet)
                {
                    ShowAlert("Max Bet Limit Reached!", true);
                    continue;
                }
                double previousAmt = amt;
                // A double that reaches the maximum adds only the difference. For example, 25 at a
                // maximum of 50 adds 25 and stores 50, while 20 at a maximum of 50 adds 20 and
                // stores 40.
                if ((amt + amt) >= allBetsInfo[i].maxBet)
                {
                    previousAmt = allBetsInfo[i].maxBet - amt;
                    totalBet += previousAmt;
                    amt = allBetsInfo[i].maxBet;
                    dBalance -= (previousAmt);
                    if (dBalance < 0)
                    {
                        dBalance += previousAmt;
                        totalBet -= previousAmt;
                        break;
                    }
                    balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
                }
                else
                {
                    totalBet += amt;
                    dBalance -= (amt);
                    if (dBalance < 0)
                    {
                        dBalance += amt;
                        totalBet -= amt;
                        break;
                    }
                    balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";
                    amt += amt;

                }

                if (totalBet > maxTotalBetLimit)
                {
                    amt = maxTotalBetLimit - (totalBet - amt);
                    totalBet = maxTotalBetLimit;

                    bIsTableMaxBetLimit = true;
                }
                totalBetLabel.text = totalBet.ToString();
                UpdatePlacedChip(allBetsInfo[i].chipsPlaced, amt);
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);

                audioSrc.clip = clickSound;
                audioSrc.Play();

                doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
                doubleButton.GetComponent<tweenButton>().StopTweening();

            }
        }
        else
        {
            if (chips - totalBet <= 0)
            {
                ShowAlert("Insufficient balance to Double", true);
            }


        }
    }

    /// <summary>
    /// Places the selected chip on every odd or every even region. Each one goes through
    /// AddSFSBetObject, so each chip gets the full checks. The balance must first cover five chips.
    /// </summary>
    public void OddEvenBet(bool odd)
    {
        if (bIsWheelRotating || isWaitingForResponse)
        {
            ShowAlert("Please Wait", true);
            return;
        }
        if (isRefreshChips)
        {
            ShowAlert("Please Accept Refresh Amount", true);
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
        double chips = dBalance;
        double newTotalBetAmt = BetAmt * 5;
        if (chips - newTotalBetAmt >= 0)
        {
            if ((totalBet + newTotalBetAmt) > maxTotalBetLimit)
            {
                ShowAlert("Odd/Even Bet Can't be done, due to Max Bet Limit ", true);
                return;
            }
            if (isAnyOddEvenBetReachedMaxBet(odd))
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets", true);
                return;
            }

            results.ClearBet();
            lastWin.text = "";
            bIsRebetNSpinOn = false;

            for (int i = 0; i < betRegions.Length; i++)
            {
                if ((odd && ((i + 1) % 2 == 0)) || (!odd && i % 2 == 0))
                {
                    AddSFSBetObject(betRegions[i]);
                }
            }
            bIsnewBet = true;

        }
        else
        {
            ShowAlert("Insufficient balance to Double", true);
        }
    }

    /// <summary>
    /// Accepts the pending refresh and adds its amount to the balance.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();

    }

    /// <summary>
    /// Steps through autoSpinOption and shows the count at the new index. For example, index 3
    /// shows 10.
    /// </summary>
    public void IncreaseAutoSpin()
    {

        if (indexAutoSpin < autoSpinOption.Length - 1)
            txtAutoSpinAmount.text = autoSpinOption[++indexAutoSpin].ToString();
        EnableAutoSpinButton(true);
    }

    public void DecreaseAutoSpin()
    {
        if (indexAutoSpin > 0)
            txtAutoSpinAmount.text = autoSpinOption[--indexAutoSpin].ToString();

        EnableAutoSpinButton(true);
    }

    /// <summary>
    /// Setting the count back to 1 means ActivateMainWindow takes the rebet path after the current
    /// spin, ending the run.
    /// </summary>
    public void StopAutoSpin()
    {
        indexAutoSpin = 0;
        txtAutoSpinAmount.text = autoSpinOption[indexAutoSpin].ToString();
        stopAutoSpinButton.gameObject.SetActive(false);

    }

    void strtBlinkRefresh()
    {
        RefreshButton.gameObject.SetActive(true);
        StartCoroutine("blinkButton");

    }

    /// <summary>
    /// Stops the blinking, adds the waiting amount to dBalance and re-splits the sum through
    /// SetBalanceAmout so the fractional part stays correct.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
        dBalance += refreshAmt;
        refreshAmt = 0.0;
        SetBalanceAmout(dBalance + fractdBalance);
        isRefreshTaken = false;


    }

    /// <summary>
    /// timer2 stays positive, so the button alternates green and red every 0.4 seconds until
    /// stopped by name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer2 = 0.0f;
        timer2 += Time.deltaTime;
        while (timer2 > 0)
        {
            RefreshButton.GetComponent<Image>().color = Color.green;
            yield return new WaitForSeconds(0.4f);
            RefreshButton.GetComponent<Image>().color = Color.red;
            yield return new WaitForSeconds(0.4f);
        }
    }
    /// <summary>
    /// Leaves the room and asks the server for chips if connected. Otherwise it alerts that the
    /// server is disconnected.
    /// </summary>
    public void LevelSelect()
    {
        Debug.Log(sfxServer.IsConnected.ToString() + " sfServer  connection ");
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

    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }

    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
}
