/*
 * Runs one three-reel slot table over a SmartFox room. The player builds a stake with the plus and
 * minus buttons, SendBetDetails sends it as an MD extension request, and the MR reply goes to the
 * reel controller while WinProcess waits for the reels to stop before crediting the win and
 * re-enabling the controls. The balance is split into a whole-number dBalance, which bets and wins
 * change, and a fractional remainder that is added back only for display. CheckBetValidness
 * updates the running projection tempTotalBet before the caller commits a change, and the callers
 * roll it back when it returns false. The reel controller's reelRotationComplete flag marks a new
 * round, so the first bet press after a spin restarts the stake instead of adding to it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using Sfs2X;
using Sfs2X.Util;
using Sfs2X.Entities;
using Sfs2X.Bitswarm;
using UnityEngine.UI;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Requests.Game;
using Sfs2X.Core;
using DG.Tweening;
using System.Collections;

public class ThreeReelSlotManager : MonoBehaviour
{
    private NetworkManager networkManager;
    /// <summary>
    /// Reads the static NetworkManager.sfs once, when the component is constructed; the listener
    /// registration and every request in this class use that instance.
    /// </summary>
    private SmartFox sfxServer = NetworkManager.sfs;

    [SerializeField]
    private ReelAnimationController reelController;

    /// <summary>
    /// Stake on the table for the current round. IncreaseBet takes it out of dBalance press by
    /// press, and on a repeat round SendBetDetails takes it in one step.
    /// </summary>
    private double totalBetAmt;

    /// <summary>
    /// Chip total as read from NetworkManager; GetBalance splits it into the two fields below.
    /// </summary>
    private double double_dBalance;
    private double fractdBalance;
    private double dBalance;

    /// <summary>
    /// Limits that CheckBetValidness applies to the projected total, not to a single press.
    /// </summary>
    private double maxBet = 10000, minBet = 1;

    public TMP_InputField inputChipAmount;
    [SerializeField]
    private TextMeshProUGUI playAmtText;
    [SerializeField]
    private TextMeshProUGUI winAmtText;
    [SerializeField]
    private TextMeshProUGUI userNameText;
    [SerializeField]
    private TextMeshProUGUI balanceLabelText;

    [SerializeField]
    private TextMeshProUGUI alertMsg;
    [SerializeField]
    private TextMeshProUGUI alertTitle, handID;

    [SerializeField]
    private TextMeshProUGUI m_Result;
    [SerializeField]
    private TextMeshProUGUI m_lPlayLabel;
    [SerializeField]
    private TextMeshProUGUI m_lWonLabel;
    [SerializeField]
    private TextMeshProUGUI m_lNoLabel;
    [SerializeField]
    private TextMeshProUGUI m_lHandIDLabel;

    [SerializeField]
    private TextMeshProUGUI valPayout1;
    [SerializeField]
    private TextMeshProUGUI valPayout2;
    [SerializeField]
    private TextMeshProUGUI valPayout3;
    [SerializeField]
    private TextMeshProUGUI valPayout4;
    [SerializeField]
    private TextMeshProUGUI valPayout5;
    [SerializeField]
    private TextMeshProUGUI valPayout6;
    [SerializeField]
    private TextMeshProUGUI valPayout7;
    [SerializeField]
    private TextMeshProUGUI valPayout8;
    [SerializeField]
    private TextMeshProUGUI valPayout9;
    [SerializeField]
    private TextMeshProUGUI valPayout10;

    [SerializeField]
    private Button plusBtn, minusBtn;
    public Button clearBtn, spinBtn;
    [SerializeField]
    private Button historyBtn, rulesBtn, MenuButton, LeaveButton;

    [SerializeField]
    protected Button historybtn;                        // History reference
    [SerializeField]
    protected Button rulesbtn;
    [SerializeField]
    protected Button closebtn;

    [SerializeField]
    protected GameObject raycastMenu;
    private Tween historyBtnTween, rulesBtnTween, closeBtnTween;
    /// <summary>
    /// Mirrors the last result of PlayFurther.
    /// </summary>
    public bool _isRoll = true;

    /// <summary>
    /// Reel symbols from the last MR reply. SetHistoryContent reads the first three entries.
    /// </summary>
    string[] resultArr;

    [SerializeField]
    private GameObject alertBox, HistoryPanel, payoutPanel;
    private bool isAlertBoxActive;

    /// <summary>
    /// Set by every plus or minus press and cleared by WinProcess. SendBetDetails deducts the stake
    /// itself only when this is false on a repeat round.
    /// </summary>
    public bool isChanged;

    /// <summary>
    /// Projected stake that CheckBetValidness moves before the real stake is changed.
    /// </summary>
    double tempTotalBet;

    /// <summary>
    /// Set by CloseGame and consumed by Update, so the scene change happens on a later frame.
    /// </summary>
    private bool isleavetableClick;
    string m_sHandID;

    public string highlightCardNo;

    double winAmt;

    int srNoCount;
    int flag;
    public bool isWon;

    /// <summary>
    /// True once a round with a positive stake has finished; ClearAllBet clears it.
    /// </summary>
    private bool bisRebet;

    private double betAmt;
    /// <summary>
    /// Records whether plus was pressed since the last spin; DecreaseBet reads it on the first
    /// press of a round.
    /// </summary>
    private bool _isPlusClicked;

    private bool isMenuClosed = true;

    #region ENGINE_METHODS

    //Initialization Function of this Script 
    void Start()
    {
        // Keeps the player running when the application loses focus, so extension replies are
        // still processed.
        Application.runInBackground = true;
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        // Registered before the payout request below so the PAYOUTDETAILS reply is caught;
        // OnDisable removes it.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        ISFSObject sendParams = new SFSObject();

        // Asks for the payout table with empty parameters; the answer arrives as PAYOUTDETAILS in
        // OnGameMoveResponse and fills the ten payout labels.
        sfxServer.Send(new ExtensionRequest("PAYOUTDETAILS_REQ", sendParams, sfxServer.LastJoinedRoom));

        reelController.Initialize();

        inputChipAmount.text = "1";

        // Must run before SetBalance, because it fills dBalance and fractdBalance.
        GetBalance();
        SetUserName(networkManager.userID);
        SetBalance(dBalance + fractdBalance);

        HideAlertBox();
        // Spin and clear stay off until IncreaseBet leaves a positive stake.
        clearBtn.interactable = false;
        spinBtn.interactable = false;
        historyBtn.interactable = true;

        MenuButton.gameObject.SetActive(false);
       
    }

    //Called every frame
    void Update()
    {

        if (isleavetableClick)
        {
            // Reset before loading, so the lobby is loaded once per CloseGame.
            isleavetableClick = false;
            loadLobby();
        }

    }

    void OnDisable()
    {
        // Without this, events would keep reaching a disabled or destroyed manager.
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    #endregion ENGINE_METHODS
    public void SendBetDetails()
    {
        ISFSObject data = new SFSObject();
        ISFSObject finalData = new SFSObject();
            // Payload sent to the server is {MDOS: {totalbet}}.
            data.PutDouble("totalbet", totalBetAmt);
        finalData.PutSFSObject("MDOS", data);

        // On a repeat round with no button press, IncreaseBet never took the stake from the
        // balance, so it is taken here.
        if (bisRebet && !isChanged)
        {
            dBalance -= totalBetAmt;
            if (dBalance < 0)
            {
                // This expression works out to totalBetAmt. With 5 in hand and a stake of 8,
                // dBalance goes to -3 and then to -3 + (8 + 3) = 8.
                dBalance = dBalance + (totalBetAmt - dBalance);
                SetBalance(dBalance + fractdBalance);
            }
            else
            {
                SetBalance(dBalance + fractdBalance);
            }
        }
        Debug.Log($"msdos :" + finalData.GetDump());
        sfxServer.Send(new ExtensionRequest("MD", finalData, sfxServer.LastJoinedRoom));
    
        // The bet controls and the menu stay locked until WinProcess re-enables them after the
        // reels stop.
        spinBtn.interactable = false;
        clearBtn.interactable = false;
        minusBtn.interactable = false;
        plusBtn.interactable = false;

        isMenuClosed = false;
        OpenButtonTabsInMenu();
        // The fourth child's image is greyed here, and WinProcess sets it back to white.
        MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.grey;
        MenuButton.interactable = false;
    }

    /// <summary>
    /// Moves tempTotalBet by betAmt first and then tests that projected total. When a limit check
    /// fails, the projection stays applied for the caller to reverse. For example, with
    /// tempTotalBet 9995 and a press of 10, the total becomes 10005, which is above maxBet, so the
    /// call returns false. Bringing the total down to exactly zero shows "Please place a Bet!" but
    /// still returns true.
    /// </summary>
    public bool CheckBetValidness(double betAmt, bool increaseBet)
    {
        if (betAmt < 0)
        {
            ShowAlertBox("Cannot enter negative values", " ");
            return false;
        }
        if (increaseBet)
        {
            tempTotalBet = tempTotalBet + betAmt;
        }
        else
        {
            tempTotalBet = tempTotalBet - betAmt;
        }
        // Compares the single press with dBalance, which already excludes chips staked earlier
        // this round.
        if (betAmt > dBalance && increaseBet)
        {
            ShowAlertBox("Insufficient Balance!", " ");
            return false;
        }
        if (tempTotalBet > maxBet && increaseBet)
        {
            string normal = "Will reach more than Max Bet!";
            string reached = "Max Bet Reached!";
            string msg = (tempTotalBet == maxBet) ? reached : normal;
            ShowAlertBox(msg, " ");
            return false;
        }
        // A total of zero is left to the next check, so removing the whole stake is allowed.
        if (tempTotalBet < minBet && !increaseBet && tempTotalBet !=0)
        {
            string normal = "Will reach less than Min Bet!";
            string reached = "Min Bet Reached!";
            string msg = (tempTotalBet == minBet) ? reached : normal;
            ShowAlertBox(msg, " ");
            return false;
        }
        if (!increaseBet && tempTotalBet == 0)
        {
            string msg = "Please place a Bet!";
            ShowAlertBox(msg, " ");
            return true;
        }
        return true;
    }

    public void OpenMenu()
    {
        OpenButtonTabsInMenu();
    }

    public void Clickedcoroutine()
    {
        // Started by its method name as a string, so renaming ButtonClickable breaks this call
        // silently.
        StartCoroutine("ButtonClickable");
    }

    IEnumerator ButtonClickable()
    {
        float time = 0.55f;
        // Shows raycastMenu for 0.55 seconds in scaled time, then hides it.
        raycastMenu.SetActive(true);
        yield return new WaitForSeconds(time);
        raycastMenu.SetActive(false);
    }

    private void OpenButtonTabsInMenu()
    {
    }

    public void IncreaseBet()
    {
        // Empty input falls back to 1; the parse on the next line then reads that "1".
        if (inputChipAmount.text == "")
        {
            inputChipAmount.text = "1";
            betAmt = 1;
        }
            betAmt = double.Parse(inputChipAmount.text);
        winAmtText.text = "";
        minusBtn.interactable = true;
        // On the first press after a spin, the projection restarts from zero.
        if (reelController.reelRotationComplete)
            tempTotalBet = 0;
        if (CheckBetValidness(betAmt, true))
        {
            if (reelController.reelRotationComplete)
            {
                if (betAmt > dBalance)
                {
                    ShowAlertBox("Insufficient Balance to increase this amount of Bet!!", " ");
                    plusBtn.interactable = false;
                }
                else
                {
                    // New round: the stake is replaced by this press. Clearing
                    // reelRotationComplete makes later presses accumulate. For example, after a
                    // 50-chip round a press of 10 leaves a stake of 10 and takes 10 from dBalance.
                    totalBetAmt = 0;
                    totalBetAmt += betAmt;
                    dBalance -= betAmt;
                    reelController.reelRotationComplete = false;
                }
            }
            else
            {
                // Mid-round, the press adds to the existing stake.
                totalBetAmt = totalBetAmt + betAmt;
                dBalance -= betAmt;
            }
            SetBalance(dBalance + fractdBalance);
            playAmtText.text = totalBetAmt.ToString();
            if (totalBetAmt > 0)
            {
                spinBtn.interactable = true;
                clearBtn.interactable = true;

            }
            _isPlusClicked = true;
        }
        else
        {
            // Plus stays disabled until minus, ResetTheModifierBtn or WinProcess turns it back on.
            // The projection from CheckBetValidness is rolled back.
            plusBtn.interactable = false;
            tempTotalBet = tempTotalBet - betAmt;
        }
        // Marks the stake as changed, so SendBetDetails will not deduct it a second time.
        isChanged = true;
    }
    public void DecreaseBet()
    {
        if (inputChipAmount.text == "")
        {
            inputChipAmount.text = "1";
            betAmt = 1;
        }
        betAmt = double.Parse(inputChipAmount.text);
        winAmtText.text = "";
        plusBtn.interactable = true;
        if (CheckBetValidness(betAmt, false))
        {
            if (reelController.reelRotationComplete)
            {

                // On the first press after a spin, both the stake and the projection start from
                // zero.
                totalBetAmt = 0;
                tempTotalBet = 0;
                 // With no plus press since the spin, nothing is staked, so the label shows 0 and
                 // minus is disabled.
                 if(betAmt> totalBetAmt && !_isPlusClicked)
                {
                    playAmtText.text = "0".ToString();
                    minusBtn.interactable = false;
                }
                else
                {
                    totalBetAmt = totalBetAmt - betAmt;
                    dBalance += betAmt;
                }
                reelController.reelRotationComplete = false;
            }
            else
            {
                // Mid-round, a press cannot remove more than is staked; the stake stays unchanged
                // and only an alert is shown.
                if (betAmt > totalBetAmt)
                {
                    ShowAlertBox("Please change BetAmount to Decrease Placed amount!!");
                }
                else
                {
                    totalBetAmt = totalBetAmt - betAmt;
                    dBalance += betAmt;
                }
            }
            SetBalance(dBalance + fractdBalance);
            playAmtText.text = totalBetAmt.ToString();
            // With nothing staked, spin, clear and minus are all disabled.
            if (totalBetAmt <= 0)
            {
                spinBtn.interactable = false;
                clearBtn.interactable = false;
                minusBtn.interactable = false;
                ShowAlertBox("Please Increase Bet!!");

            }
        }
        else
        {
            minusBtn.interactable = false;
            // Rolls back the subtraction that CheckBetValidness applied.
            tempTotalBet += betAmt;
        }
        isChanged = true;
    }

    public void ResetTheModifierBtn()
    {
        minusBtn.interactable = true;
        plusBtn.interactable = true;
    }

    public bool ButtonEnableOrDisable()
    {

        // Play is allowed when at least minBet remains in whole chips and the stake does not
        // exceed maxBet.
        if (dBalance >= minBet && totalBetAmt <= maxBet)
        {
            spinBtn.interactable = true;
            clearBtn.interactable = true;
            return true;
        }
        else
        {
            spinBtn.interactable = false;
            clearBtn.interactable = false;
            ShowAlertBox("Insufficient balance to Play Further!!", " ");
        }
        return false;
    }
    public void ClearAllBet()
    {
        // The stake goes back to the balance only when IncreaseBet took it: before the first spin,
        // or after a press that followed the last spin. On a repeat spin with no such press the
        // stake has not been taken yet, because SendBetDetails has not run.
        if(!bisRebet || !reelController.reelRotationComplete)
        dBalance += totalBetAmt;
        // Both the real stake and the projection are zeroed, so the next press starts fresh.
        totalBetAmt = 0;
        tempTotalBet = 0;
        SetBalance(dBalance + fractdBalance);
        playAmtText.text = totalBetAmt.ToString();

        inputChipAmount.text = "1";
        winAmtText.text = "";
        spinBtn.interactable = false;
        clearBtn.interactable = false;
        // Clearing bisRebet stops the next SendBetDetails from deducting a stake on its own.
        bisRebet = false;
        reelController.ResetToNoEffect();
        isMenuClosed = false;
        OpenButtonTabsInMenu();
    }

    public void CloseGame()
    {
        // Sent without a room argument, so it goes to the zone-level extension rather than the
        // joined room.
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
        isleavetableClick = true;
    }

    private void loadLobby()
    {
        SceneManager.LoadScene("MainMenu");
        // Removes only this component; the scene load above replaces the rest.
        Destroy(this);
    }

    void OnGameMoveResponse(BaseEvent evt)
    {
        // Each command's parsing is wrapped in try/catch, so a malformed reply ends its own
        // handling without throwing out of the event. Commands other than MR and PAYOUTDETAILS are
        // ignored.
        string cmd = (string)evt.Params["cmd"];
        ISFSObject receiveParams = (SFSObject)evt.Params["params"];
        switch (cmd)
        {
            case "MR":
                try
                {
                    string slot = receiveParams.GetUtfString("slots");
                    m_sHandID = receiveParams.GetUtfString("handid");
                    highlightCardNo = receiveParams.GetUtfString("highlight");
                    // The slots string is split on backticks, so "x`y`z" becomes three entries.
                    resultArr = SplitResult(slot);

                    foreach (var item in resultArr)
                    {
                    Debug.Log("the card value is" + item);
                    }
                    // The result goes to the reel controller first. The win is credited only
                    // later, in WinProcess, once the reels report that they have stopped.
                    reelController.SetResult(resultArr);
                    winAmt = receiveParams.GetDouble("winamt");
                    isWon = (winAmt > 0) ? true : false;
                    StartCoroutine(WinProcess(winAmt));
                    // The history row is written at once, before the reels stop and before the
                    // balance shows the win.
                    SetHistoryContent();
                }
                catch
                {
                }
                
                break;
            case "PAYOUTDETAILS":
                try
                {

                    int payout1 = receiveParams.GetInt("Trio-AAA");
                    int payout2 = receiveParams.GetInt("Trio-KtoJ-Same");
                    int payout3 = receiveParams.GetInt("Trio-Tto2-Same");
                    int payout4 = receiveParams.GetInt("Trio-KtoJ-Any");
                    int payout5 = receiveParams.GetInt("Trio-Tto2-Any");
                    int payout6 = receiveParams.GetInt("RoyalFlush");
                    int payout7 = receiveParams.GetInt("StrtFlush");
                    int payout8 = receiveParams.GetInt("Strt");
                    int payout9 = receiveParams.GetInt("Color");
                    int payout10 = receiveParams.GetInt("Pair");

                    // The ten integer payouts are shown in the order they are read, in valPayout1
                    // through valPayout10.
                    SetPayout(payout1, payout2, payout3, payout4, payout5, payout6, payout7, payout8, payout9, payout10);
                }
                catch
                {
                    Debug.Log("null");
                    break;
                }
                break;

        }

    }

    private void SetPayout(int payout1, int payout2, int payout3, int payout4, int payout5, int payout6, int payout7, int payout8, int payout9, int payout10)
    {
        valPayout1.text = payout1.ToString();
        valPayout2.text = payout2.ToString();
        valPayout3.text = payout3.ToString();
        valPayout4.text = payout4.ToString();
        valPayout5.text = payout5.ToString();
        valPayout6.text = payout6.ToString();
        valPayout7.text = payout7.ToString();
        valPayout8.text = payout8.ToString();
        valPayout9.text = payout9.ToString();
        valPayout10.text = payout10.ToString();
    }
    public bool PlayFurther()
    {

        winAmtText.text = "";

        // True when the whole-chip balance covers another round at the current stake. For example,
        // with 20 chips and a stake of 25 it returns false and sets _isRoll to false.
        if (dBalance < totalBetAmt)
        {
            _isRoll = false;
            return false;
        }
        else
        {
            _isRoll = true;
            return true;
        }

    }

    public void ResetBet()
    {
        winAmtText.text = "";
    }
    private IEnumerator WinProcess(double winAmt)
    {
        // Depends on the reel controller setting reelRotationComplete when the spin ends; until
        // then the win and the controls wait.
        yield return new WaitUntil(() => reelController.reelRotationComplete);

        SetWinAmt(winAmt);

        if(totalBetAmt >0)
        {
            // Marks the round as repeatable, so a spin with no further press lets SendBetDetails
            // deduct the stake.
            bisRebet = true;
        }

        handID.text = m_sHandID;
        minusBtn.interactable = true;
        plusBtn.interactable = true;
        // Resets the per-round press flags for the next round.
        isChanged = false;
        _isPlusClicked = false;
        isMenuClosed = true;
        MenuButton.interactable = true;
        MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.white;

    }

    private void SetHistoryContent()
    {
        // An extra blank line separates rows only when flag is nonzero.
        if (flag != 0 && m_sHandID!="0")
        {
            m_Result.text += "\n";
            m_lPlayLabel.text += "\n";
            m_lWonLabel.text += "\n";
            m_lNoLabel.text += "\n";
            m_lHandIDLabel.text += "\n";
        }

        // Hand id "0" adds no row. Each row appends to five parallel labels, so the columns stay
        // aligned. Fewer than three reel entries throws here, and the try block in
        // OnGameMoveResponse catches it.
        if (m_sHandID != "0")
        {

            srNoCount++;
            m_Result.text += "\n\n" + resultArr[0] + " " + resultArr[1] + " " + resultArr[2];
            m_lPlayLabel.text += "\n\n" + totalBetAmt.ToString();
            m_lWonLabel.text += "\n\n" + winAmt.ToString();
            m_lNoLabel.text += "\n\n" + srNoCount.ToString();
            m_lHandIDLabel.text += "\n\n" + m_sHandID;
        }



    }

    public void ShowAlertBox(string msg, string title = " ")
    {
        alertBox.SetActive(true);
        isAlertBoxActive = true;
        // A single space is the default title, and it keeps whatever title was shown before.
        if (title != " ")
            alertTitle.text = title;
        alertMsg.text = msg;
        // Each call schedules its own hide 1.5 seconds later, by method name.
        Invoke("HideAlertBox", 1.5f);
    }

    public void ShowHistoryPanel()
    {
        HistoryPanel.SetActive(true);
    }

    public void HideHistoryPanel()
    {
        HistoryPanel.SetActive(false);
    }

    public void ShowPayoutPanel()
    {
        payoutPanel.SetActive(true);
    }

    public void HidePayoutPanel()
    {
        payoutPanel.SetActive(false);
    }



    private void HideAlertBox()
    {
        alertBox.SetActive(false);
        isAlertBoxActive = false;
    }

    private void GetBalance()
    {
        double_dBalance = networkManager.DRealChips;
        Debug.Log("NetworkManagerRealChips" + networkManager.DRealChips);
        // The cast truncates the chip total. For example, 125.75 gives dBalance 125 and
        // fractdBalance 0.75, and only the 125 is used for bets.
        dBalance = (int)(double_dBalance);

        fractdBalance = double_dBalance - dBalance;
    }

    private void SetUserName(string userName)
    {
        userNameText.text = userName;
    }

    private void SetBalance(double dRealChips)
    {
        // The format pads to two integer digits and two decimals: 5.5 shows as "05.50" and 1234.5
        // as "1234.50".
        balanceLabelText.text = string.Format("{0:00.00}", dRealChips);
    }

    private void SetWinAmt(double winAmt)
    {
        winAmtText.text = winAmt.ToString();

        // The win is added to the whole-chip part, so it is available for the next stake.
        dBalance += winAmt;

        SetBalance(dBalance + fractdBalance);
    }

    #region StringMethods

    public static string[] SplitResult(string resString)
    {
        if (resString != null)
            return resString.Split('`');
        else
            return "".Split('`');
    }

    #endregion StringMethods
}
