/*
 * Runs the client side of a timed roulette table: it places, merges, doubles, removes and rebets
 * chips, keeps a stake for each wheel number and a balance split into whole and fractional parts,
 * and sends the bet list to the game server as an "MD" extension request. FixedUpdate drives each
 * round from a seconds clock built from a stopwatch plus a NetworkManager offset. The green and
 * yellow phases accept bets, the seconds from 40 to 50 lock the table, and bets go out at second
 * 44 or as soon as the player confirms. Server replies arrive in OnGameMoveResponse: "MR" starts
 * the spin with its result, win and hand id; "TAKE" applies a collected win; "refreshChips"
 * applies or queues added chips, depending on the second. When the wheel stops,
 * CheckIfWheelHasStop shows the win, writes a history row and hides the chips, which stay in
 * allBets so Rebet and DoubleBet can reuse them in the next round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class SpAmGameLogicTimer2 : SpAmGameManagerTimer2
{
    public string num = "0";
    /// <summary>
    /// Win amount string from the "MR" reply. CheckIfWheelHasStop parses and rounds it, and "0"
    /// means no win, so the take-win button stays hidden and the second-0 prompt asks for a new
    /// bet.
    /// </summary>
    private string winAmt = "0";
    /// <summary>
    /// Total stake string from the "MR" reply. CheckIfWheelHasStop parses it into tempBetAmt, which
    /// is the last fallback amount for a history row.
    /// </summary>
    private string betInHand = "";
    #region Variable Declaration
	#region DoubleType Declaration
	/// <summary>
	/// The balance is kept split: double_dBalance holds the full value, dBalance its whole part
	/// (truncated by an int cast) and fractdBalance the remainder. Labels print
	/// dBalance+fractdBalance with format 00.00, so 5.5 shows as 05.50. Bets are deducted from
	/// dBalance only.
	/// </summary>
	double double_dBalance=0;
	double fractdBalance=0;
	#endregion DoubleType Declaration
	#region IntType Declaration
	/// <summary>
	/// Round second at which FixedUpdate sends the bets if the player has not confirmed earlier.
	/// </summary>
	int deltatime=44;
	/// <summary>
	/// Second at which betting ends; the ring and the Time Left label count down totalTimer - tot.
	/// </summary>
	int totalTimer=50;
	/// <summary>
	/// refreshChips replies that arrive at seconds redZone+1 to totalTimer-1 (41 to 49) are applied
	/// to the balance at once.
	/// </summary>
	int redZone=40;
	#endregion IntType Declaration
	#region BoolType Declaration
	/// <summary>
	/// While true, the send step in FixedUpdate sends the table bets, or an empty list. Once it is
	/// set false after a real send, the next send clears the table and sends an empty list instead.
	/// ClearAllBetOnTable and RemoveBet set it back to true.
	/// </summary>
	bool bIsInitbet=true;
	/// <summary>
	/// True while the stake on the table has already been taken from dBalance this round.
	/// StartWheelRotation sets it false, so after a spin ClearAllBetOnTable does not refund, and
	/// rebet, double and new chips first charge the kept total again.
	/// </summary>
	bool bIsnewBet=true;
	/// <summary>
	/// Records whether the last "MD" request carried an empty list.
	/// </summary>
	bool emptyflag=true;
	#endregion BoolType Declaration
	#region DoubleType Declaration
	double dBalance=0;
	double minBetAmount=1;
	#endregion DoubleType Declaration
	#region String Declaration
	/// <summary>
	/// Scene name that must be the loaded level for "MR" and "refreshChips" replies to be handled.
	/// </summary>
	const string loadLevelLabel = "FunRouletteTimer";
	#endregion String Declaration
	#region SpAmBaseRotationTimer3 Declaration
	public SpAmBaseRotationTimer2 innerWheel;
	public SpAmBaseRotationTimer2 baseWheel;
	#endregion SpAmBaseRotationTimer3 Declaration
	#region Animator Declaration
	[SerializeField]
	Animator DiamondAnim;
	#endregion Animator Declaration
	#region SpAmShowResultsTimer2 Declaration
	/// <summary>
	/// Found once in Start. It holds the shown result, its previewsResult string and the isAnim
	/// flag that is checked before new chips are placed.
	/// </summary>
	SpAmShowResultsTimer2 results; 
	#endregion Declaration
	#region GameObject Declaration
	public GameObject clearButton;
	public GameObject rebetButton;
	public GameObject doubleButton;
    public GameObject betOkButton;
    public GameObject takeWinButton;
	public GameObject RaycastBlocker;
	public GameObject RaycastBlockerWhenWheelRotating;
	#endregion Declaration
	#region Text Declaration
	public Text paidAmt;
	public Text winLabel;
	public TextMeshProUGUI previousResultsLabel;
	public Text balanceLabel;
	public Text playerIDLabel;
	public Text ReloginLabel;
	#endregion Text Declaration
	#region double declaration
	double arrivedBalance;
	#endregion double declaration
	#region Transform Declaration
	public Transform ballPosition;
	#endregion
	#region Bools
	private bool individualMaxFlag=false;
	private bool totalMaxFlag=false;
	#endregion Bools
	#region AudioClip Declaration
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	#endregion declaration
	protected Vector3 baseBallPosition;
	private SpAmBallSpeedManagerTimer2 ballManager;
	/// <summary>
	/// Stake per wheel number, indices 0 to 37, with 37 shown as "00". Every bet spreads its amount
	/// evenly over the numbers getnos returns, so a 1000 split adds 500 to each of its two numbers.
	/// </summary>
	double[] doublearrbets = new double[38];
	/// <summary>
	/// Cap on the stake any single number may carry, checked against the spread amounts in
	/// doublearrbets.
	/// </summary>
	double STRAIGHTMAX=5000;
	double OUTSTRAIGHTMAX=50000;
	protected int numWheelStopMoving = 0;
	private int nInnerWheel = 0;
	private bool bIsRebet = false;
	public bool bIsSpAmRoulette = false;
	private GameObject pinkCircle;
	#region Timer Declaration
	private Timer t;
	#endregion Timer Declaration
	/// <summary>
	/// Returns only the whole part of the balance; the fraction is in fractdBalance.
	/// </summary>
	public double getDBalance() {
		return dBalance;
	}
	private float tot;
	private bool sendSpin = false;
	public bool sendFlag = false;
	private bool sentStatusFlag = false;
	private bool betAcceptFlag = false;
	/// <summary>
	/// Read by ClearAllBet, Rebet and DoubleBet. FixedUpdate sets it true in the green and yellow
	/// phases and false in the red phase and afterwards.
	/// </summary>
	public bool BetAcceptFlag {
		get { return betAcceptFlag; }
	}
	/// <summary>
	/// Recent result strings, newest first; the previous-results label is rebuilt from its first
	/// five entries.
	/// </summary>
	LinkedList<string> pr=new LinkedList<string>();
	public Text TimerLabel;
	private bool finalRotationFlag=false;
	/// <summary>
	/// Hand ids already received in "MR" replies. A repeat is treated as a lost connection and
	/// sends the player back to login.
	/// </summary>
	LinkedList<string> handslist = new LinkedList<string>();
    /// <summary>
    /// Set on the tick where tot equals networkManager.Amtimervalue, so the following tick skips
    /// the send and leave checks.
    /// </summary>
    private bool totInitFlag = false;
    /// <summary>
    /// Set at round end while a stake from the previous spin is kept. While it is set, new chips
    /// are refused until the player presses Prev (Rebet), and opening a window hides the rebet
    /// button rather than clear.
    /// </summary>
    private bool bIsRebetNSpinOn = false;
   	/// <summary>
   	/// True while the history or rules window is open. Opening one closes the other, and the red
   	/// phase closes both.
   	/// </summary>
   	public bool isWindowopend=false;
   	/// <summary>
   	/// Lets pastResult run only once per instance.
   	/// </summary>
   	private bool ispastResult=true;
   	/// <summary>
   	/// Server balance from a refreshChips reply that is held rather than applied; UpdateWinAmount
   	/// zeroes it after the next TAKE.
   	/// </summary>
   	private double tempDBalance=0;
   	/// <summary>
   	/// While true, the history, rules, clear, rebet and double actions are blocked with an Accept
   	/// Refresh Amount prompt.
   	/// </summary>
   	public bool isRefreshChips=false;
   	public GameObject RefreshButton;
   	/// <summary>
   	/// Chips added by refreshChips replies after the wheel stopped, summed until the refresh button
   	/// is pressed or accepted automatically.
   	/// </summary>
   	double refreshAmt = 0.0;
   	/// <summary>
   	/// True once the refresh button is blinking, so later replies only add to refreshAmt.
   	/// </summary>
   	private bool isRefreshTaken= false;
   	private bool isMenuClosed=true;
	#region GameObject Declaration
   	public GameObject m_gRulesWindow;
	#endregion GameObject Declaration
    #region AlertBox Components
	GameObject AlertBox;
    GameObject AlertLabel;
    public Text alert;
    #endregion AlertBox Components

    /// <summary>
    /// Filled in Start from the tags Disable and BetRegion and toggled by EnableClick and
    /// DisableClick.
    /// </summary>
    GameObject[] m_gDisableClick;
    GameObject[] m_gBetRegion;
	#region SerializeField Declaration
	[SerializeField]
	GameObject GlobalRawImage;
    #endregion SerializeField Declaration
	#region History window components
	GameObject m_gHistory;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;
    #endregion Components in history window

    #region ensure history 
    /// <summary>
    /// Zero until the first history row is written, so that row gets no extra separating newline.
    /// </summary>
    int flag = 0;
	/// <summary>
	/// Running row number shown in the history number column.
	/// </summary>
	int count = 0;
	/// <summary>
	/// Set once AppendPrevResult has added this round's result; each "MR" reply clears it so the
	/// next round can add one.
	/// </summary>
	bool clr=false;
    #endregion ensure history 

    #region Bet Constants
    /// <summary>
    /// Bet type codes, matching the betType values stored in allBets and switched on in getnos.
    /// </summary>
    const int OTHERBETS = 0, STRAIGHT = 1, SPLIT = 2, STREET = 3, CORNER = 4, FIVE = 5, LINE = 6, DOZEN = 7, COLUMN = 8;
    #endregion Bet Constants

    #region Scene References
    public GameObject m_gBalanceBet;
    public Transform ChipbetPos;
    /// <summary>
    /// Remembers that opening a window hid the clear button, so HideHistory can show it again.
    /// </summary>
    private bool isclearenable = false;
    /// <summary>
    /// True from an "MR" reply until the wheel stops; in that span, refreshChips replies only hold
    /// the new balance.
    /// </summary>
    private bool mrflag = false;
    public Button Menubutton;
    public Button ButtonHistory;
    public Button ButtonRules;
    public Button leaveTable;
    public Button historybtn;
    public Button rulesbtn;
    public Button closebtn;
    [SerializeField]
    protected GameObject raycastMenu;
    public bool isWheelRotating = false;
    public GameObject m_CUICamera;
    public Text hid;
    public Transform ChipObj;
    public GameObject otherScript;
    private BingoAtlas bingoAtlas;
    private Tween historyBtnTween;
    private Tween rulesBtnTween;
    private Tween closeBtnTween;
    public Text payoutforstraight;
    public Text payoutforsplit;
    public Text payoutforstreet;
    public Text payoutforcorner;
    public Text payoutfordozen;
    public Text payoutforevenodd;
    public Text payoutforsix;
    public Text payoutforzerofivebets;
    /// <summary>
    /// Set when the wheel stops and cleared by the next "MR". While it is set, refreshChips replies
    /// feed the blinking refresh button.
    /// </summary>
    private bool refreshatend = false;
    public GameObject m_gUICam;
    #endregion Scene References

    #region Round State
    /// <summary>
    /// Set by OnClickBet, or when the server reports bets as sent. It makes FixedUpdate enter its
    /// send step right away instead of waiting for second 44.
    /// </summary>
    public bool betsPlaced = false;
    public bool betConfirmed = false;
    public bool betSentToServer = false;
    public bool justStartedTheGame = false;
    /// <summary>
    /// Always zero between calls; setCorrection uses it as a scratch value.
    /// </summary>
    private int correction = 0;
    /// <summary>
    /// True when the balance could not cover the previous stake at round end; the history row then
    /// shows totalBetCache as the play amount.
    /// </summary>
    private bool notEnoughToRebet = false;
    private double totalBetCache = 0;
    /// <summary>
    /// Server flags parsed from strings: 1 means a win is waiting to be taken, or bets for this
    /// hand have already reached the server.
    /// </summary>
    private int isWinAmtTaken = 0;
    private int isBetSent = 0;
    /// <summary>
    /// False only when the game opened with an untaken win. The first TAKE reply then shows that
    /// win and writes its history row, and sets this true.
    /// </summary>
    private bool isTakeWinTakenAtBeggining = false;
    /// <summary>
    /// Stake parsed from the "MR" totalbet string; it is the last fallback for the history play
    /// column.
    /// </summary>
    private double tempBetAmt = 0;
    public bool canAllowClick = false;
    private bool isEntered = false;
    /// <summary>
    /// True until the clock first passes totalTimer. It is passed to AppendPrevResult as the
    /// timed-out flag at the start of each red phase.
    /// </summary>
    private bool inContinous = true;
    /// <summary>
    /// Static and set to the hash code of the instance that ran Start last; "MR" and "refreshChips"
    /// are handled only by the instance whose hash matches.
    /// </summary>
    private static int HashId = -1;
    #endregion Round State

    /// <summary>
    /// Appends one row to the five history columns. Empty or zero arguments keep the stored m_s
    /// values, so CheckIfWheelHasStop can call it with none. The stored strings are cleared at the
    /// end, so each round's values are written once.
    /// </summary>
    public void HistoryContent(double betAmtNew=0,string result="",int handIDNew=0) {
		m_sBallPos=result==""?m_sBallPos:result;
		m_sBallPos=result==""?m_sBallPos:result;
		m_sHandID=handIDNew==0?m_sHandID:handIDNew.ToString();
		count++;
		// Every row after the first gets an extra newline, which leaves a blank line between rows.
		if(flag!=0){
		m_lBallPosLabel.text+="\n";
		m_lPlayLabel.text+="\n";
		m_lWonLabel.text+="\n";
		m_lNoLabel.text+="\n";
		m_lHandIDLabel.text+="\n";

		}
		// Result 37 is the second zero slot and is written as 00. m_sBallPos must hold a number
		// here; DestFinalWheelPosition or the result argument sets it.
		if(double.Parse(m_sBallPos)==37){
		m_lBallPosLabel.text+="\n"+"00";
		}
		else{
		m_lBallPosLabel.text+="\n"+m_sBallPos;
		}
		// The play amount falls back in order: totalBet (or totalBetCache when the rebet could not
		// be paid), then betAmtNew, then tempBetAmt. Example: a cleared table with totalBet 0 and
		// betAmtNew 40 writes 40.
		double betAmtNewLab=notEnoughToRebet?totalBetCache:totalBet;
		if(betAmtNewLab==0){
			betAmtNewLab=betAmtNew;
		}
		if(betAmtNewLab==0){
			betAmtNewLab=tempBetAmt;
		}
		m_lPlayLabel.text+="\n"+betAmtNewLab.ToString();
		m_lWonLabel.text+="\n"+m_sWon;
		m_lNoLabel.text+="\n"+count.ToString();
		m_lHandIDLabel.text+="\n"+m_sHandID;
		flag = 1;
		m_sBallPos="";
		m_sWon="";
		m_sHandID="";
	}

   /// <summary>
   /// Refused while a refresh is pending. Otherwise it closes the rules window first, raises the UI
   /// camera depth to 2 so the window draws on top, and hides the rebet button or the clear and
   /// double buttons; isclearenable records that clear was hidden.
   /// </summary>
   public void ShowHistory() {
   		if(isRefreshChips){
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
        if (isWindowopend) {
   			HideRules();
   		}
   		isWindowopend=true;
        m_gHistory.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
        if(bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else
        {
            if (clearButton.activeInHierarchy)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
                isclearenable = true;
            }
        }
    }
    /// <summary>
    /// Shows rebet again if a previous stake is waiting, or clear if ShowHistory hid it, and sets
    /// the camera depth back to 1.
    /// </summary>
    public void HideHistory()
    {
        
        m_gHistory.SetActive(false);
   		if(bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else if (isclearenable)
        {
            clearButton.SetActive(true);
            isclearenable = false;
        }
        isWindowopend=false;
        m_CUICamera.GetComponent<Camera>().depth = 1;  
    }

    //prints Rules
    public void ShowRules()
    {
    	if(isRefreshChips){
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }
    	if(isWindowopend){
    		HideHistory();
    	}
    	isWindowopend=true;
        // The payout labels are recomputed each time the rules window opens.
        updatePayoutsDetails();
        m_gRulesWindow.SetActive(true);
        m_CUICamera.GetComponent<Camera>().depth = 2;
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(false);
        }
        else
        {
            if (clearButton.activeInHierarchy)
            {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
                isclearenable = true;
            }
        }
    }
	/// <summary>
	/// Also hides GlobalRawImage. In the case without a kept stake, only isclearenable is reset
	/// here.
	/// </summary>
	public void HideRules()
    {
        m_gRulesWindow.SetActive(false);
        GlobalRawImage.SetActive(false);
        m_CUICamera.GetComponent<Camera>().depth = 1;
        if (bIsRebetNSpinOn)
        {
            rebetButton.SetActive(true);
        }
        else if (isclearenable)
        {
            isclearenable = false;
        }
        isWindowopend=false;
    }
	#endregion Variable Declaration
	/// <summary>
	/// Sets up the table. It switches to fullscreen at the current resolution, finds the scene
	/// objects, restores the take-win and sent-bet state reported by NetworkManager, registers the
	/// reply listener and reads the balance.
	/// </summary>
	protected override void Start() {
		try{
				Screen.SetResolution(Screen.currentResolution.width,Screen.currentResolution.height,true);
			}
			catch(Exception e){
	
			}
		
		results = (SpAmShowResultsTimer2)GameObject.FindObjectOfType(typeof(SpAmShowResultsTimer2));
		RaycastBlockerWhenWheelRotating.SetActive(false);
		canAllowClick=false;
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		pinkCircle = GameObject.Find("pink_circle");
		networkManager =
			GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<
				NetworkManager
			>();
		// The round clock until the room's GAME_TIME sets it to the server's second; "MR" sets it to second 50.
		networkManager.ResetStopwatch();
		// isWinAmtTaken 1 means a win from an earlier hand is still uncollected. The take-win
		// button and the raycast blocker come up, and the next TAKE reply fills the history.
		isWinAmtTaken=int.Parse(networkManager.isWinAmtTaken);
		isBetSent=int.Parse(networkManager.isBetSent);
		if(isWinAmtTaken==1){
			takeWinButton.SetActive(true);
			RaycastBlocker.SetActive(true);
			isTakeWinTakenAtBeggining=false;
		}
		else{
			takeWinButton.SetActive(false);
			RaycastBlocker.SetActive(false);
			isTakeWinTakenAtBeggining=true;
		}
		// Bets already sent for this hand: betsPlaced makes FixedUpdate run its send step once,
		// and isBetSent==1 stops that step from sending an empty list.
		if(isBetSent==1){
			betsPlaced=true;
			betSentToServer=true;
          
        }
		// OnGameMoveResponse receives every extension reply until LevelSelect removes it through
		// reset.
		sfxServer
			.AddEventListener(SFSEvent.EXTENSION_RESPONSE,
				new EventListenerDelegate(OnGameMoveResponse)
			);
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);
       	allBets = new SFSArray();
       	allBetsInfo = new List<betInfo>();
		baseBallPosition = ballPosition.position;
		ballManager =
			ballPosition.parent.GetComponent<SpAmBallSpeedManagerTimer2>();
		// Table-wide cap on totalBet, checked on every chip, merge and double.
		maxTotalBetLimit = 1000000;
		bIsSpAmRoulette = true;
        justStartedTheGame=true;
        Menubutton.gameObject.SetActive(false);
        clearButton.SetActive(false);
		doubleButton.SetActive(false);
		GetComponent<AudioSource>().clip = clipSound;
        playerIDLabel.text=networkManager.userID;
  		// The most recently started instance becomes the one that handles round replies.
  		HashId = this.GetHashCode();
  		StartCoroutine(GetBalance());
        m_gRulesWindow.SetActive(false);
        RefreshButton.SetActive(false);
        rebetButton.SetActive(false);
        try {
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");
        } catch (Exception e) { }
        hideAlertBox();
		// Per-number stakes start at zero.
		initmaxbets();
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
		// Loads the past results from NetworkManager into the result strip once.
		pastResult();
        betOkButton.SetActive(false);
	}

	/// <summary>
	/// Zeroes the stake of every wheel number.
	/// </summary>
	private void initmaxbets(){
            for (int i=0; i<doublearrbets.Length; i++)
        {
            doublearrbets[i] = 0;
        }
	}
	//alert box
   void hideAlertBox() {
        alert.text = "";
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";
    }


    /// <summary>
    /// Type 1 hides itself after two seconds; any other type stays until it is hidden, as the
    /// network alert does.
    /// </summary>
    void showAlertBox(string msg, int type) {
     	
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if (type == 1) {
            StartCoroutine(HideAlert());
        }
    }
   IEnumerator HideAlert() {
        yield return new WaitForSeconds(2);
        hideAlertBox();
    }
	/// <summary>
	/// Turns back on the Button components under objects tagged Disable and activates every object
	/// tagged BetRegion; DisableClick does the reverse.
	/// </summary>
	public void EnableClick() {

        foreach (GameObject obj in m_gDisableClick) {
            foreach (Button btn in obj.GetComponentsInChildren<Button>()) {
                btn.enabled = true;
            }
        }

        foreach (GameObject obj in m_gBetRegion) {
            obj.SetActive(true);
        }
    }


    public void DisableClick() {
        foreach (GameObject obj in m_gDisableClick) {
            foreach (Button btn in obj.GetComponentsInChildren<Button>()) {
                btn.enabled = false;
            }
        }
        foreach (GameObject obj in m_gBetRegion) {
            obj.SetActive(false);
        }
    }
	/// <summary>
	/// Waits 0.01 s, then copies NetworkManager.DRealChips into the split balance and the label.
	/// Example: 123.45 gives dBalance 123 and fractdBalance of about 0.45.
	/// </summary>
	IEnumerator GetBalance(){
		float time=0.0f;
		yield return new WaitForSeconds(0.01f);
		time+=Time.deltaTime;
        double_dBalance=networkManager.DRealChips;
        dBalance=(int)double_dBalance;
        fractdBalance=double_dBalance- dBalance;
        balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
	}	
	/// <summary>
	/// Keyboard shortcuts: D doubles the bets when the double button is active, and C clears them
	/// when the clear button is active and the round clock is running.
	/// </summary>
	void Update() {
        {
            if(Input.GetKeyDown(KeyCode.D))
            {
                if (doubleButton.active)
                {
                    DoubleBet();
                }
            }
            if (Input.GetKeyDown(KeyCode.C) && networkManager.waitFlag)
            {
                if (clearButton.active)
                {
                    ClearAllBet();
                }
            }
            Debug.Log("sendflag" + sendFlag);
            Debug.Log("totalBet"+totalBet);
        }
		
    }

    /// <summary>
    /// Adds to networkManager.timeValue the gap between v and the current reading (stopwatch
    /// seconds plus getTimeValue), so the clock reads v. Example: a reading of 42 with v 50 adds 8.
    /// </summary>
    void setCorrection(int v){
        correction=v-((int)(NetworkManager.st.ElapsedMilliseconds/1000)+networkManager.getTimeValue);
        networkManager.timeValue+=correction;
        correction=0;
    }
	//updates the values of timer
	void FixedUpdate() {
		// The clock advances only after NetworkManager sets waitFlag; until then nothing in the
		// round moves.
		if(!networkManager.waitFlag){
			return ;
		}
        // tot is whole stopwatch seconds plus the NetworkManager offset. It drives every phase
        // below and is also read by the refreshChips handler and blinkButton.
        int timeTemp = correction+(int)(NetworkManager.st.ElapsedMilliseconds/1000);
        networkManager.setTimeValue(timeTemp);
        timeTemp = correction+(int)(NetworkManager.st.ElapsedMilliseconds/1000);
        tot = timeTemp + networkManager.getTimeValue;
		checkNetWork();
        if(baseWheel.getFinalRotationFlag())
        {
            baseWheel.setFinalRotationFlag(false);
        }

        
        // The tick right after tot reaches Amtimervalue skips the send trigger and the leave
        // check.
        if (totInitFlag) {
            totInitFlag = false;
        }
        else {
            // Bets go out once per round: at second 44, or on the first tick after betsPlaced is
            // set. sentStatusFlag blocks repeats until the end-of-round reset.
            if ((tot == deltatime  && !sentStatusFlag)||(betsPlaced && !sentStatusFlag))
            {
                
                sendFlag = true;
				sentStatusFlag=true;
				bIsWheelRotating=false;
                Debug.Log("are bets send two times");


            }
            // If the very first counted tick already reads Amtimervalue, the player leaves through
            // LevelSelect. justStartedTheGame is cleared right after, so only that first tick can
            // do this.
            if (tot == networkManager.Amtimervalue) {
                try {
                    totInitFlag = true;
                    if (justStartedTheGame)
                    {
                        LevelSelect();
                    }
                }
                catch (Exception e) {


				}
            }
			justStartedTheGame = false;
        }
		// At second 0 one prompt is chosen. A stake with a win asks for Take Win. A lost previous
		// stake with no win waiting asks for Prev and shows the rebet button. Otherwise it asks
		// for a bet, or for Take Win while that button is showing.
		if(tot==0){
		if(totalBet > 0 && winAmt!="0"){
			ShowTweenLabel("Please click on Take Win button");
			this.RaycastBlockerWhenWheelRotating.SetActive(false);
		}else if(prevBetTotal > 0 && winAmt=="0" && !takeWinButton.activeInHierarchy){
			ShowTweenLabel("Please click on Prev button");
			this.rebetButton.SetActive(true);
			this.RaycastBlockerWhenWheelRotating.SetActive(false);
		}else if(!takeWinButton.activeInHierarchy){
			ShowTweenLabel("Please Place The Bet");
			this.RaycastBlockerWhenWheelRotating.SetActive(false);
		}else{
			ShowTweenLabel("Please click on Take Win button");
			this.RaycastBlockerWhenWheelRotating.SetActive(false);
		}
		}
		if(tot >= 1){
			canAllowClick=true;
		}
        // Betting phase, until totflag is set at second 50; the time left is totalTimer - tot.
        // More than 25 left (seconds 0 to 24) is green and 11 to 25 left (seconds 25 to 39) is
        // yellow, and both accept bets. 10 or less left (seconds 40 to 50) is red and locks the
        // table.
        if (!networkManager.totflag)
        {
            if (tot >= 0 && tot <= totalTimer)
            {
                if (totalTimer - tot <= 25&& totalTimer - tot > 10)
                {
					if((ButtonHistory.interactable==false)){
						ButtonHistory.interactable = true;
						ButtonRules.interactable = true;
					}
                    betAcceptFlag = true;
                    pinkCircle.GetComponent<Image>().color = Color.yellow;
                }
                else if(totalTimer - tot <= 10 )
                {
					// Only the first red tick, while betAcceptFlag is still true, moves the shown
					// result into the previous-results strip and clears the result display.
					if(betAcceptFlag){
						AppendPrevResult(inContinous);
						results.ClearBet();
					}
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.red;
                    ButtonHistory.interactable = false;
                    ButtonRules.interactable = false;
                    leaveTable.interactable=false;
                    betOkButton.SetActive(false);
					clearButton.SetActive(false);
					rebetButton.SetActive(false);
					// Both windows are closed when the table locks.
					if(isWindowopend){
						HideHistory();
                    	HideRules();
					}
                }
                else
                {
					if(ButtonHistory.interactable==false){
						ButtonHistory.interactable = true;
						leaveTable.interactable=true;
						ButtonRules.interactable = true;
					}
                    Menubutton.interactable = true;
                    Menubutton.transform.GetChild(3).GetComponent<Image>().color=Color.white;
                    historybtn.interactable=true;
                    rulesbtn.interactable = true;
                    closebtn.interactable = true;
                    
                    betAcceptFlag = true;
                    pinkCircle.GetComponent<Image>().color = Color.green;
                }

                // tot is a float, so the ring shrinks smoothly: second 20 of 50 leaves a fill of
                // 0.6.
                pinkCircle.GetComponent<Image>().fillAmount = 1.0f - tot / totalTimer;
                // Second 50 ends the betting phase; the following ticks take the else branch while
                // totflag stays set.
                if (tot == totalTimer) {
                    networkManager.totflag = true;
					betAcceptFlag = false;
                }
                TimerLabel.text = "Time Left: " + (totalTimer - tot);
            }
        }
        else
        {
            // Between second 50 and Amtimervalue the ring and the label are blanked, and
            // inContinous turns false for later rounds.
            if (tot > totalTimer && tot <= networkManager.Amtimervalue)
            {
                betAcceptFlag = false;
                inContinous = false;
                pinkCircle.GetComponent<Image>().color = Color.clear;
                TimerLabel.text = " ";
                pinkCircle.GetComponent<Image>().fillAmount = 0;
            }
            // From one second before Amtimervalue the round is wound up. The send guard is reset,
            // a previous stake the balance cannot cover is cleared, and a kept stake sets
            // bIsRebetNSpinOn so that Prev must be pressed.
            if (tot >= (networkManager.Amtimervalue - 1)) {
                sentStatusFlag = false;
				checkNclearReBet();
                Debug.Log("totalBet"+totalBet);
				if(totalBet > 0) {
					bIsRebetNSpinOn=true;
				}
                pinkCircle.GetComponent<Image>().fillAmount = 0;
            }
        }
			// sendSpin is set by "MR" and cleared here and in StartWheelRotation.
			if (sendSpin) {
                try {
                    sendSpin = false;
                }
                catch (Exception e) {

                }
            }
            // Send step. A rebet or an initial bet sends the table, or an empty list when nothing
            // is staked and the server has not already got bets. Otherwise the table is cleared
            // and an empty list is sent. Exceptions are swallowed, and sendFlag is reset after
            // every attempt.
            if (sendFlag == true)
            {
                try
                {
                    if (bIsRebet || bIsInitbet)
                    {
                        // bIsInitbet is cleared only when something is staked, so an empty first
                        // send leaves the next send as an initial one.
                        if (bIsRebet)
                            bIsRebet = false;
                        else if(totalBet>0){
                            bIsInitbet = false;
                        }
                        if (totalBet>0)
                        {
                            if (clearButton.activeInHierarchy)
                                clearButton.SetActive(false);
                            SendBetDetails();
                            Debug.Log("SentBetDetails");
                        }
                        else
                        {
							if(isBetSent==0){
								SendEmptyBetDetails();
							}
                            if (clearButton.activeInHierarchy)
                                clearButton.SetActive(false);
                            Debug.Log("CantSentBetDetails");
                        }
                    }
                    else
                    {
                        ClearAllBetOnTable();
						SendEmptyBetDetails();
                        
                    }
                }
                catch (Exception e) {

                }
                sendFlag = false;
            }
	}
    bool isNetworkAlertShown;

    /// <summary>
    /// Raises the network alert and reloads the login screen once per instance when the connection
    /// drops; isNetworkAlertShown stops it from repeating every tick.
    /// </summary>
    private void checkNetWork(){
        if(!sfxServer.IsConnected && !isNetworkAlertShown){
            isNetworkAlertShown = true;
            showAlertBox("Please Wait Network is not Responding", 2);
            networkManager.reLoadLoginScreen();
        }
    }
    // for network delays
    public void ShowTakeWinAlert(string message) {
        showAlertBox(message, 1);
    }

    /// <summary>
    /// Unconditional form, used when an "MR" reply cannot be read or a hand id repeats.
    /// </summary>
    private void checkNetWork1(){
        
        showAlertBox("Please Wait Network is not Responding", 2);
        networkManager.reLoadLoginScreen();
    }

	/// <summary>
	/// Shows a self-hiding alert and loads build scene 0.
	/// </summary>
	private void reLoadLoginScreen(){
		showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);
	}
	//chip validity
	private bool checkValidness(int bettype, string betpos,int minBet, int maxBet, double betAmt) {
        // Runs every check and shows each failing message, so one chip can raise several alerts;
        // any failure makes the result false. Example: with minBet 10, nothing on the spot and a 5
        // chip, the minimum check fails with Minimum Bet Amount is :10, or with the balance
        // message if the balance is under 10.
        bool validness = true;
        if (!(totalBet < maxTotalBetLimit)) {
            ShowTweenLabel("Max Bet Limit Reached!");
            validness = false;
        }
        if(dBalance <= 0 || betAmt > dBalance) {
            ShowTweenLabel("Insufficient Balance To Place Bet");
            validness = false;
        }
        if ((getBetAmtOnPos(bettype, betpos) + betAmt) < minBet) {

                if (dBalance<minBet)
                {
                    ShowTweenLabel("Insufficient Balance To Place Bet");
                }
                else
                {
                    ShowTweenLabel("Minimum Bet Amount is :" + minBet);
                }
            validness = false;
        }
        // Fails only once the spot already holds maxBet or more; a chip that would go past maxBet
        // is trimmed later in AddSFSBetObject.
        if (getBetAmtOnPos(bettype, betpos) >= maxBet) {
            ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
            validness = false;
        }

        return validness;
    }
	//get the betamount on particular chipbetposition
	private double getBetAmtOnPos(int bettype, string betPos) {
		// Sums the amounts of every allBets entry with the same type and position. Merging in
		// CheckForOverrideBet normally leaves one entry per spot.
		double betAmt = 0;
		SFSObject dataObj = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++) {
			dataObj = (SFSObject)allBets.GetSFSObject(i);
			if (betPos == dataObj.GetUtfString(betPosition) && bettype==dataObj.GetInt(betType)) {
				betAmt += dataObj.GetDouble(betAmount);
			}
		}
		return betAmt;
	}

    /// <summary>
    /// Returns true when the balance still covers the previous round's stake. Otherwise it clears
    /// the table with notEnoughToRebet set, which leaves the shown result and the win label in
    /// place.
    /// </summary>
    private bool checkNclearReBet()
	{
		bool ret_Val = false;
		if (dBalance < prevBetTotal)
		{
			notEnoughToRebet = true;
			ClearAllBetOnTable(notEnoughToRebet);
		}
		else {
			ret_Val = true;
			notEnoughToRebet = false;
		}
		return ret_Val;
	}


	/// <summary>
	/// Public access to getBetAmtOnPos, taking its arguments in the other order.
	/// </summary>
	public double getBetRegionAmount(string _betPos, int _betType) {
        return getBetAmtOnPos(_betType,_betPos);
    }

	//adds the bet information to sfsobject before sending to server
	public override void AddSFSBetObject(int _betType,string _betPos, Vector3 _betPosition,
		ref Collider _betCollider,int _minBet, int _maxBet) {
            // Places the selected chip (betAmt) on a spot. A kept stake from the last spin is
            // charged first. The chip is then trimmed to maxBet and to the balance, and merged
            // into an existing entry on the same spot, or else added as a new chip object and
            // allBets entry.
            if(bIsRebetNSpinOn){
                ShowTweenLabel("Please Click on Prev button");
                return;
            }
        // Refused when any covered number would pass STRAIGHTMAX with its share of the chip.
        if(checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt)){
            ShowTweenLabel("Max straight bet is "+STRAIGHTMAX);
            return;
        }
		// A result still animating from the last spin is moved to the strip before the new bet.
		if(results.isAnim){
		results.ClearBet();
		AppendPrevResult();
		}
		winLabel.text = "";
        if ( checkValidness(_betType,_betPos,_minBet, _maxBet,betAmt)) {
			// First chip after a spin: if the balance covers the kept stake, the stake is restored
			// as totalBet and charged. Otherwise only the flags are reset, since checkNclearReBet
			// has already cleared the table.
			if(!bIsnewBet){ //for rebet logic
				if(checkNclearReBet()){
					totalBet=prevBetTotal;
					prevBetTotal=0;
					dBalance-=totalBet;
					bIsnewBet = true;
					bIsRebetNSpinOn=false;
				}else{
					prevBetTotal=0;
					bIsnewBet = true;
					bIsRebetNSpinOn=false;
				}
			}
            double tempBetAmt = betAmt;
			
            if (tempBetAmt > _maxBet) {
                tempBetAmt = _maxBet;
                ShowTweenLabel("Max Bet Limit Reached!");
            }
            // A chip larger than the balance is cut to the whole balance only if that lifts the
            // spot above minBet; otherwise it is refused. Example: balance 30, chip 50 and min 10
            // place 30.
            if (tempBetAmt > dBalance) {
                if ((getBetAmtOnPos(_betType, _betPos) + dBalance) > _minBet) {
                    tempBetAmt = dBalance;
                } else {
                    ShowTweenLabel("Insufficient balance to play");
                    return;
                }

            }
			//total bet amount won't increase if the net bet of that perticular bet is reached to its max limit
			if(CheckForOverrideBet(_betPos,_betType,tempBetAmt,_maxBet))
				return;
            if(totalBet+tempBetAmt>maxTotalBetLimit)
            {
                ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                return;
            }
            totalBet += tempBetAmt;
            if (totalBet > maxTotalBetLimit) {
                tempBetAmt = maxTotalBetLimit - (totalBet - tempBetAmt);
                totalBet = maxTotalBetLimit;
                bIsTableMaxBetLimit = true;
                ShowTweenLabel("Max Bet Limit Reached!");
            }

            GetComponent<AudioSource>().clip = clipSound;
            GetComponent<AudioSource>().Play();
            totalBetLabel.text = totalBet + "";

            // Charges the chip and spreads it over the covered numbers.
            dBalance -= tempBetAmt;
			int[] betson = getnos(_betType,int.Parse(_betPos));
			updateBetamounts(betson,tempBetAmt);
			balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
            // The new chip is parented under the BetRegion object, centred on the spot's collider
            // and labelled with the placed amount. allBetsInfo and allBets receive entries at the
            // same index, which RemoveBet, DoubleBet and CheckForOverrideBet rely on.
            var chipsPlaced = UnityEngine.Object.Instantiate(ChipObj);
            chipsPlaced.parent = GameObject.Find("BetRegion").transform;
            chipsPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            chipsPlaced.position = _betCollider.bounds.center;
            chipsPlaced.localEulerAngles = new Vector3(0f, 0f, 0f);
            chipsPlaced.GetComponentInChildren<Text>().text = tempBetAmt + "";
            allBetsInfo.Add(new betInfo(chipsPlaced, _betCollider,_maxBet));
            SFSObject sfsobj1 = new SFSObject();
            sfsobj1.PutInt(betType, _betType);
            sfsobj1.PutUtfString(betPosition, _betPos);
            sfsobj1.PutDouble(betAmount, tempBetAmt);
			sfsobj1.PutInt(maxbetlimit,_maxBet);
            
            allBets.AddSFSObject(sfsobj1);
            // The first chip on the table shows the clear and OK buttons.
            if (!clearButton.active) {
                clearButton.SetActive(true);
				betOkButton.SetActive(true);
            }

        }
    }
	/// <summary>
	/// True when any covered number would pass STRAIGHTMAX after adding its even share; both values
	/// are rounded to 2 decimals by Utils.getCustomRoundedNumber before the comparison. Example: a
	/// 3000 split puts 1500 on each number, so a number already at 4000 gives 500 over the cap.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson,double betamt) {
		bool maxBetReached=false;
		double num=betson.Length;
		double divBetAmt=betamt/num;
		for(int i=0;i<betson.Length;i++) {
			if(maxBetReached) {
				break;
			}
            if(Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2) + Utils.getCustomRoundedNumber(divBetAmt,2) - STRAIGHTMAX> 0) {
				maxBetReached=true;
			}
		}
		return maxBetReached;
	}
	/// <summary>
	/// Adds amt, divided evenly, to each covered number. Example: 60 on a street adds 20 to each of
	/// its three numbers.
	/// </summary>
	private void updateBetamounts(int[] betson,double amt) {
		double num=betson.Length;
		double divBetAmt=amt/num;
		for(int i=0;i<betson.Length;i++) {
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + divBetAmt;
		}
	}
	private bool CheckForOverrideBet(string _betPos, int _betType, double amt,int _maxBet)
    {
		// Merges a chip into an existing entry on the same spot. It returns true whenever such an
		// entry exists, whether the chip was added or refused; false tells the caller to create a
		// new entry. Example: a spot holding 40 with max 100 and a 50 chip gives amt 90; totalBet
		// rises by 50, the balance drops by 50 and the chip label shows 90.
		double tempAmt=0;
		individualMaxFlag=false;
		totalMaxFlag=false;
		double tempBalance=totalBet;
		double holdAmount=0;
            SFSObject sfsobj1 = new SFSObject();
			for (int i = 0; i < allBets.Size(); i++)
			{
				holdAmount=0;
                sfsobj1 = (SFSObject)allBets.GetSFSObject(i);
			if (_betPos == sfsobj1.GetUtfString(betPosition) && _betType == sfsobj1.GetInt(betType))
			{
				// Refused outright when the spot is already exactly at its max or the table limit
				// flag is set.
				if (sfsobj1.GetDouble(betAmount) == _maxBet||bIsTableMaxBetLimit)
				{
                    ShowTweenLabel("Max Bet Limit Reached!");
					return true;
				}
                double tempAmt1 = amt;
				holdAmount=sfsobj1.GetDouble(betAmount);
				amt += sfsobj1.GetDouble(betAmount);
					
					
					
					// Refused when the merged spot total plus totalBet, the spot total alone, or
					// the spot total against maxBet would go past its limit.
					if(amt+tempBalance>maxTotalBetLimit)
					{
						ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
					}
					if(amt>maxTotalBetLimit)
					{
						ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
					}
					if(amt>_maxBet){
						ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
					}
					
					tempBalance+=tempAmt1;
				if (tempBalance>maxTotalBetLimit)
				{
					if(!individualMaxFlag) {
					tempAmt=_maxBet-totalBet;
					amt=tempAmt+holdAmount;
					}
					ShowTweenLabel("amt"+amt+"TempAmt"+tempAmt1+"totalBet"+totalBet+"holdAmount"+holdAmount);
                    totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit=true;
					totalMaxFlag=true;
				}
				else
				{
                    totalBet = tempBalance;
				}
				
				if(individualMaxFlag) {
					dBalance -= tempAmt1;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,tempAmt1);
				} else if(totalMaxFlag) {
					dBalance-= tempAmt;
					int[] betson=getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,tempAmt);
                    amt = amt;
				} else  {
					dBalance -= tempAmt1;
					int[] betson = getnos(_betType,int.Parse(_betPos));
					updateBetamounts(betson,tempAmt1);
				}
				balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
						totalBetLabel.text = totalBet + "";
				
                // The same index i addresses allBetsInfo, so both lists must stay in step.
                allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text=amt+"";
                    sfsobj1.PutDouble(betAmount, amt);
                        GetComponent<AudioSource>().clip = clipSound;
                        GetComponent<AudioSource>().Play();
                        return true;


                    }
                

            }
            return false;
    }
    /// <summary>
    /// Handles server replies by cmd. "MR" and "refreshChips" are ignored unless the loaded scene
    /// matches loadLevelLabel and this instance set HashId.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt) {
 		string cmd = (string)evt.Params["cmd"];
        ISFSObject dataObj = (SFSObject)evt.Params["params"];

        switch (cmd) {
			case "TAKE":
				{
					dataObj.GetUtfString("game_name ");
					arrivedBalance = dataObj.GetDouble("realchips");
                    Debug.Log("arrivedBalance"+arrivedBalance);
                    double winamt = dataObj.GetDouble("winamt");
					string betssent = dataObj.GetUtfString("betssent");
					// betssent 1 means the server already holds this hand's bets. betsPlaced then
					// makes the send step run, but an empty table is not sent again.
					isBetSent=int.Parse(betssent);
					if(isBetSent==1){
                         betsPlaced = true;
                          betSentToServer = true;
                    }else{
						betsPlaced=false;
						betSentToServer=false;
					}
                        double betamt = dataObj.GetDouble("betamt");
					string lastresult = dataObj.GetUtfString("lastresult");
					int handid = dataObj.GetInt("handid");
                    Debug.Log("updatedBalance"+tempDBalance);
                    // The reply's balance goes to arrivedBalance first; UpdateWinAmount copies it
                    // into the split balance.
                    UpdateWinAmount(winamt,betamt,lastresult,handid);
                break;
				}
            case "MR"://Should be done at last instance
				if (Application.loadedLevelName == loadLevelLabel && HashId==this.GetHashCode()) {
					// The spin starts before the result is read. A missing or unreadable result
					// shows the alert and reloads the login screen through checkNetWork1.
					StartWheelRotation();
					#region Variable
					string repeatString = "";
					try {
                        repeatString = dataObj.GetUtfString("result");
					} catch (Exception e) {
						Debug.Log("exception is:" + e.Message);
                        checkNetWork1();
					}
					#endregion Variable
					try {
						DestFinalWheelPosition(repeatString);
					} catch (Exception e) {
                          Debug.Log("exception is:" + e.Message);
                        checkNetWork1();
					}
					repeatString = "";

					// Win and stake arrive as strings and are parsed only when the wheel stops.
					winAmt = dataObj.GetUtfString("winamount");
					betInHand = dataObj.GetUtfString("totalbet");
					refreshatend=false;
                    mrflag = true;
                    arrivedBalance = double.Parse(dataObj.GetUtfString("realchips"));
                    try {
						string handIDTemp = dataObj.GetUtfString("handid").Trim();
						// Hand id 0 means no hand, and no win row is written. A hand id seen
						// before forces a relogin.
						if (handIDTemp != "0".Trim())
						{
                            m_sHandID=handIDTemp;
							Debug.LogError(m_sHandID);
							if (handslist.Contains(m_sHandID.Trim()))
							{
								ShowTweenLabel("Network Disconnected");
								checkNetWork1();
							}
							else {

								handslist.AddFirst(m_sHandID.Trim());
							}
						}
						else {
							m_sHandID = "0".Trim();
						}
						// A win still waiting to be taken stops this round's win display and
						// history row, by setting winAmt and the hand id to 0.
						if(takeWinButton.activeInHierarchy){
							winAmt="0";
							m_sHandID="0";
							}


                    } catch (Exception e) { }

                    // Moves the round clock to second 50 and resets the bet flags for the next
                    // round.
                    setCorrection(50);
					sendSpin = true;
                    
					betsPlaced = false;
					betConfirmed = false;
					betSentToServer=false;
                }
				
                clr = false;
                break;
            case "refreshChips":

                if (Application.loadedLevelName == loadLevelLabel && HashId==this.GetHashCode()) {

					// Second 50 with a spin under way: the new balance is only held in
					// tempDBalance.
					if (tot == totalTimer) {
						if (mrflag) {
                            tempDBalance = dataObj.GetDouble("realchips");
                            isRefreshChips = true;
						}

					}
					else if (tot >= redZone + 1 && tot < totalTimer + 1) {
                        // Seconds 41 to 49, since tot 50 is handled above: the new balance
                        // replaces the split balance at once, and the label shows the raw value
                        // rather than the 00.00 format.
                        tempDBalance= dataObj.GetDouble("realchips");
                        double_dBalance=tempDBalance;
                        dBalance=(int)double_dBalance;
                        fractdBalance=double_dBalance - dBalance;
						balanceLabel.text = tempDBalance + "";
						isRefreshChips = false;
						ShowTweenLabel("Refresh chips accepted");
					}
					else if (tot <= 60) {
						// Any other second up to 60. After the wheel has stopped, the added amount
						// goes to the refresh button: the first reply starts the blinking and
						// later ones add to refreshAmt. Before the stop, the balance is only held
						// while an "MR" is active.
						if (refreshatend) {
							isRefreshChips = true;
							if (!isRefreshTaken) {
                                try {
                                    refreshAmt = dataObj.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                    isRefreshTaken = true;
                                }
                                catch (Exception e) {

                                }
							}
							else {
                                double tempRefreshAmt = dataObj.GetDouble("refreshAmount");
								refreshAmt += tempRefreshAmt;
							}
						}
						else {
							if (mrflag) {
                                tempDBalance = dataObj.GetDouble("realchips");
                                isRefreshChips = true;
							}

						}
					}
                    // After second 60 the refresh is handled here with the after-stop rules.
                    if (tot > 60)
                    {
                        if (refreshatend)
                        {
                            isRefreshChips = true;
                            if (!isRefreshTaken)
                            {
                                try
                                {
                                    refreshAmt = dataObj.GetDouble("refreshAmount");
                                    strtBlinkRefresh();
                                    isRefreshTaken = true;
                                }
                                catch (Exception e)
                                {

                                }
                            }
                            else
                            {
                                double tempRefreshAmt = dataObj.GetDouble("refreshAmount");
                                refreshAmt += tempRefreshAmt;
                            }
                        }
                        else
                        {
                            if (mrflag)
                            {
                                tempDBalance = dataObj.GetDouble("realchips");
                                isRefreshChips = true;
                            }

                        }
                    }
                }
                
				
                break;
            }

    }
    /// <summary>
    /// Applies a TAKE reply. The win and its history row are shown once, only for a win left
    /// untaken when the game opened, and only if the stored hand id is not 0. Both branches then
    /// replace the split balance with the server's realchips; the second also clears a pending
    /// refresh and tempDBalance.
    /// </summary>
    private void UpdateWinAmount(double winAmtNew,double betAmtNew,string resultNew,int handIdnew) {
    if (!isTakeWinTakenAtBeggining) {
                        if (!m_sHandID.Equals("0")) {
                            winLabel.text = winAmtNew + "";
							hid.text=handIdnew+"";
							m_sWon=winAmtNew+"";
                            HistoryContent(betAmtNew,resultNew,handIdnew);
                        } else {
                            winLabel.text = "";
							hid.text="-----";
                        }
                        isTakeWinTakenAtBeggining=true;
                    }
        if(!isRefreshChips){
                        double_dBalance=arrivedBalance;
                        dBalance=(int)double_dBalance;
                        fractdBalance=double_dBalance - dBalance;
                    }
                    else{
                        double_dBalance=arrivedBalance;
                        dBalance=(int)double_dBalance;
                        fractdBalance=double_dBalance - dBalance;
                        tempDBalance=0;
                        isRefreshChips=false;
                    }

                    balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
					winAmt = "";
					winAmtNew = 0;
					if(isWheelRotating){
						winAmt=winAmtNew+"";
					}
    }


    /// <summary>
    /// Sends every table entry as the MDOS array of an "MD" extension request to the last joined
    /// room, then hides OK and marks the bets as confirmed and sent. Each entry carries its bet
    /// type, position, amount and maxbet limit.
    /// </summary>
    public override void SendBetDetails() {
        emptyflag = false;
		SFSObject dataObj = new SFSObject();
        dataObj.PutSFSArray("MDOS", allBets);
        Debug.Log("msdos :" + dataObj.GetDump());
        ExtensionRequest request = new ExtensionRequest("MD", dataObj,
                                  sfxServer.LastJoinedRoom);
        sfxServer.Send(request);
        betOkButton.SetActive(false);
		betConfirmed = true;
        betSentToServer=true;
    }
		/// <summary>
		/// Same request with an empty MDOS array; betConfirmed is left unchanged.
		/// </summary>
		public void SendEmptyBetDetails() {
        emptyflag = true;
		SFSObject dataObj = new SFSObject();
        dataObj.PutSFSArray("MDOS", (SFSArray)(new SFSArray()));
        Debug.Log("msdos2 :" + dataObj.GetDump());
        ExtensionRequest request = new ExtensionRequest("MD", dataObj,
                                  sfxServer.LastJoinedRoom);
        sfxServer.Send(request);
        betOkButton.SetActive(false);
        betSentToServer=true;
    }
	/// <summary>
	/// Only the first result is used. It sets the inner wheel's result, the ball's target slot and
	/// m_sBallPos for the history row; a non-numeric string throws, and the "MR" handler catches
	/// that.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos,string r2Pos="",string r3Pos="")
    {
        nInnerWheel = int.Parse(r1Pos);
        innerWheel.SetResult(int.Parse(r1Pos));
        ballManager.SetPosition(int.Parse(r1Pos));
        m_sBallPos = r1Pos;
        r1Pos = "";
    }
	/// <summary>
	/// Moves the shown result string to the front of pr once per round (guarded by clr), then
	/// rebuilds the label from the five newest non-empty entries and clears the win and hand id
	/// labels. Before the add, a full list loses one entry: normally the cap is 6 and the oldest is
	/// dropped; with isTimedOut the cap is 5 and the front entry is dropped.
	/// </summary>
	private void AppendPrevResult(bool isTimedOut=false) {
			if(results.previewsResult=="") {
			return;
			}
            int max=isTimedOut?5:6;
		if(clr==false) {
			if(pr.Count >= max) {
			    if(isTimedOut){
			    	pr.RemoveFirst();
			    } else{
			    	pr.RemoveLast();
			    }
			}
		pr.AddFirst(results.previewsResult);
		previousResultsLabel.text="";
			int iBuild=0;
			foreach (string str in pr) {
				if(iBuild < 5) {
					if(str!="")
						previousResultsLabel.text+=str;
				}
				iBuild++;
			}
			
			hid.text = "";
			winLabel.text = "";
				clr = true;
		}
  	}
	/// <summary>
	/// Shows each past result from NetworkManager through results.ShowPastResult and pushes it into
	/// the strip. An entry that is not an integer is logged, and AppendPrevPastResult still runs
	/// for it.
	/// </summary>
	void pastResult() {
		if(!ispastResult) {
			return ;
		}
		ispastResult=false;
		if(networkManager.gamePastResult.Count<1) {
			return;
		}
		foreach (string str in networkManager.gamePastResult) {
			try {
				int a=int.Parse(str);
				results.ShowPastResult(a);
			}catch {
				Debug.Log("exception came in pastresult");
			}
			AppendPrevPastResult();
		}
	}
	/// <summary>
	/// Like AppendPrevResult, without the once-per-round guard or the timeout rule: cap 6, oldest
	/// dropped, label built from the first five. Both methods keep pr at 6 entries or fewer, so
	/// previewsResult is cleared on every call.
	/// </summary>
	public void AppendPrevPastResult() {
		if(pr.Count >= 6) {
			    	pr.RemoveLast();
			}
		pr.AddFirst(results.previewsResult);
		previousResultsLabel.text="";
			int iBuild=0;
			foreach (string str in pr) {
				if(iBuild < 5) {
						previousResultsLabel.text+=str;
				}
				iBuild++;
			}
		results.resultsLabel.text="";
		if(pr.Count <= 6)
				results.previewsResult="";
	}
	void OpenButtonTabsInMenu(){
	}
	public void OpenMenu(){
		OpenButtonTabsInMenu();
		
	}
	/// <summary>
	/// Blocks menu raycasts for 0.55 s through the ButtonClickable coroutine.
	/// </summary>
	public void Clickedcoroutine(){
   		StartCoroutine("ButtonClickable");
   }
   IEnumerator ButtonClickable(){
   		float durationMenu=0.55f;
   		raycastMenu.SetActive(true);
   		yield return new WaitForSeconds(durationMenu);
   		raycastMenu.SetActive(false);
   }
	/// <summary>
	/// Resets the ball to its start pose and gives it speed, then starts the base wheel, the
	/// looping spin sound and the diamond animation. prevBetTotal keeps this spin's stake for Prev,
	/// and bIsnewBet false marks the table stake as paid, so clearing no longer refunds it.
	/// </summary>
	public override void StartWheelRotation() {
		sendSpin = false;
		GetComponent<SpAmCloseCamTimer2>().m_bGetBallPos=false;
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		ballPosition.position = baseBallPosition;
        ballPosition.rotation = Quaternion.identity;
		bIsWheelRotating = true;
		isWheelRotating = true;
        ballManager.OnBallAddVelocity();
		baseWheel.StartRotating();
		DiamondAnim.enabled=true;
		DiamondAnim.Play("DiamondRotation");
		prevBetTotal=totalBet;
        clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive(false);
		bIsnewBet=false;
	}
	/// <summary>
	/// Each AddChip method sets betAmt and selects a button in betChips by a 1-based lastBetChip
	/// (2→1, 5→2, 10→3, 50→4, 100→5, 500→6, 1000→7, 3000→8). The old button goes back to scale 1
	/// and is re-enabled; the new one is scaled to 1.3 and disabled. lastBetChip 0 means no chip
	/// was chosen yet.
	/// </summary>
	public void AddChip2() {
		betAmt = 2;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
			lastBetChip = 1;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		} else {
            lastBetChip = 1;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Selects the 5 chip, betChips index 1.
	/// </summary>
	public void AddChip5() {
		betAmt = 5;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
            lastBetChip = 2;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}else {
            lastBetChip = 2;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Selects the 10 chip, betChips index 2.
	/// </summary>
	public void AddChip10() {
		betAmt = 10;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
            lastBetChip = 3;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}else {
            lastBetChip = 3;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Selects the 50 chip, betChips index 3.
	/// </summary>
	public void AddChip50() {
		betAmt = 50;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
            lastBetChip = 4;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}else {
            lastBetChip = 4;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Selects the 100 chip, betChips index 4.
	/// </summary>
	public void AddChip100() {
		betAmt = 100;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
            lastBetChip = 5;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}else {
            lastBetChip = 5;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Selects the 500 chip, betChips index 5.
	/// </summary>
	public void AddChip500() {
		betAmt = 500;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
            lastBetChip = 6;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}else {
            lastBetChip = 6;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Selects the 1000 chip, betChips index 6.
	/// </summary>
	public void AddChip1k(){
		betAmt = 1000;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
            lastBetChip = 7;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}else {
            lastBetChip = 7;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	/// <summary>
	/// Selects the 3000 chip, betChips index 7.
	/// </summary>
	public void AddChip3k(){
		betAmt = 3000;
		if (lastBetChip!=0) {
			betChips[lastBetChip-1].interactable = true;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1f, 1f, 1f);
            lastBetChip = 8;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}else {
            lastBetChip = 8;
			GameObject.Find(betChips[lastBetChip-1].name).transform.localScale =new Vector3 (1.3f, 1.3f, 1.3f);
			betChips [lastBetChip-1].interactable = false;
		}
	}

	//clear all the bets on table
	protected override void ClearAllBetOnTable(bool notEnougToRebet = false) 
	{
        // Removes every entry from the end, destroys the chip objects and re-enables their spot
        // colliders. The stake is refunded only when bIsnewBet says it was charged this round.
        // prevBetTotal and totalBetCache keep the cleared total, and with notEnougToRebet the
        // shown result and win label stay. All flags return to a fresh initial bet, and the
        // per-number stakes are zeroed.
        allBets.Size();
		int last=allBets.Size()-1;
		while(allBets.Size()!=0) {
			allBets.RemoveElementAt(last);
			last=allBets.Size()-1;
		}
		foreach (betInfo info in allBetsInfo) {
			UnityEngine.Object.Destroy(info.chipsPlaced.gameObject);
			info.betCollider.enabled = true;
		}
		allBetsInfo.Clear();
		totalBetCache=totalBet;
        if (bIsnewBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
        }
		prevBetTotal=totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        paidAmt.text="";
		if(!notEnougToRebet)  {
            results.ClearBet();
            winLabel.text = "";
		}
        bIsRebetNSpinOn = false;
        clearButton.SetActive(false);
		doubleButton.SetActive(false);
        bIsnewBet = true;
        bIsInitbet = true;
        bIsRebet = false;
		rebetButton.SetActive(false);
		initmaxbets();
	}

	//gives the reached position of wheel when its rotation reaches zero
	//and updates the ball positon on wheel,sets 
	//winamount and displays the result on result tab
	public override void CheckIfWheelHasStop() {
        // Called when the wheel stops. It moves the close camera, shows the rounded win with a
        // history row unless the hand id is 0, raises take-win for any non-zero win, and hides the
        // chips while keeping them for Prev and Double. It then winds down the diamond animation
        // and switches refreshChips handling to the refresh button.
        numWheelStopMoving++;
		int num=0;
		if(numWheelStopMoving < num){
			return;
		}
		if(bIsSpAmRoulette){
			GetComponent<SpAmCloseCamTimer2>().SetCamPosition();
		}
		numWheelStopMoving = 0;
        double tempWinAmt = double.Parse(winAmt);
        if (betInHand != null) {
        	tempBetAmt=double.Parse(betInHand);
		}
        // A win string such as 0.00 becomes "0" here, which the take-win check below depends on.
        winAmt = System.Math.Round(tempWinAmt, 2) + "";
        m_sWon=winAmt;
		if(!m_sHandID.Equals("0"))
		{   winLabel.text = winAmt + "";
			hid.text=m_sHandID+ "";
			HistoryContent();
		}
		else{ winLabel.text = "";
			hid.text="-----";
            }
		
		if(winAmt!="0"){
			takeWinButton.SetActive(true);
			RaycastBlocker.SetActive(true);
			rebetButton.SetActive(false);
			clearButton.SetActive(false);
		}
        if (allBetsInfo != null)
        {
            foreach (betInfo info in allBetsInfo)
            {
                info.chipsPlaced.gameObject.SetActive(false);
            }
        }
        bIsWheelRotating = false;
        isWheelRotating = false;
		StartCoroutine(DiamondAnimStop());
		mrflag=false;
		refreshatend=true;
	}
	/// <summary>
	/// Full speed for 3 s, half speed for 2 s, then the animator is disabled.
	/// </summary>
	IEnumerator DiamondAnimStop() {
		yield return new WaitForSeconds(3);
		DiamondAnim.speed=0.5f;
		yield return new WaitForSeconds(2);
		DiamondAnim.enabled=false;
	}
 	/// <summary>
 	/// Shows a self-hiding alert with the given text.
 	/// </summary>
 	public void ShowTweenLabel(string label) {
 			 showAlertBox(label, 1);
 	}

 	public void ShowTweenLabel1(string label) {

        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }

    //Remove bet
    public void RemoveBet(int _betType, string _betPos) {
        // Removes the first entry on the given spot, together with its chip and its per-number
        // share. Normally the amount is refunded. While a previous stake waits for Prev, it is
        // only taken off totalBet, and an uncharged stake is charged for the remainder. Example:
        // kept stake 100, remove a 30 chip: totalBet 70, balance down 70, prevBetTotal 70.
        bIsInitbet = true;
        SFSObject sfsObj = new SFSObject();
        int index = 0;
        bool found = false;
		for (int i = 0; i < allBets.Size(); i++)
		{
            sfsObj = (SFSObject)allBets.GetSFSObject(i);
            if (sfsObj.GetInt(betType) == _betType && sfsObj.GetUtfString(betPosition) == _betPos)
			{
                if (!bIsRebetNSpinOn)
                {
                    double removeBalance = sfsObj.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), removeBalance);
                    totalBet -= removeBalance;
                    totalBetLabel.text = totalBet + "";
                    dBalance += removeBalance;
                    balanceLabel.text = string.Format("{0:00.00}", dBalance+fractdBalance) + "";
                }
                else
                {
                    double removeBalance = sfsObj.GetDouble(betAmount);
                    clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), removeBalance);
                    totalBet -= removeBalance;
                    if (!bIsnewBet)
                    {
						prevBetTotal=0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }
                    totalBetLabel.text = totalBet + "";
                    prevBetTotal = totalBet;
                }
				balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
				UnityEngine.Object.Destroy(allBetsInfo[i].chipsPlaced.gameObject);
				index = i;
				found = true;
				break;
			}
		}
        if (found)
        {
			// Both lists lose the same index, so they stay in step.
			allBets.RemoveElementAt(index);
			allBetsInfo.RemoveAt(index);
			if(bIsTableMaxBetLimit) {
				bIsTableMaxBetLimit = false;
			}
		}
        try {
            // An empty table hides the clear, double and OK buttons.
            if (allBets.Size() <= 0 || allBets == null) {
                clearButton.SetActive(false);
                doubleButton.SetActive(false);
				betOkButton.SetActive(false);
            }
        } catch (Exception e) {

        }
    }
    //clear all bets on table
    public void ClearAllBet()
    {
		// Drops the confirmation first. The table is cleared only when the wheel is still, no
		// refresh is pending and bets are accepted; otherwise the reason is shown.
		betsPlaced=false;
		betOkButton.SetActive(false);
		if(isWheelRotating)
		{
			ShowTweenLabel ("Please wait");
		}
		else if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
        }
		else if (!bIsWheelRotating&& BetAcceptFlag) {
			initmaxbets();
			ClearAllBetOnTable();
		}else if (!BetAcceptFlag) {
			ShowTweenLabel("No More Play Please");
		}
    }
    /// <summary>
    /// Confirms the table: betsPlaced makes FixedUpdate send on its next tick instead of at second
    /// 44.
    /// </summary>
    public void OnClickBet()
    {
        betsPlaced = true;
        betOkButton.SetActive(false);
        clearButton.SetActive(false);
		doubleButton.SetActive(false);
    }
	//to remove win amount and add win amount to player balance
	public void OnWinTaken()
	{
        // Asks the server to pay the win with REQ_TAKE; the TAKE reply updates the balance. Rebet
        // is offered if a stake remains.
        if (BIsWheelRotating())
        {
            ShowTweenLabel("Please Wait!");
            return;
        }
		sfxServer.Send (new ExtensionRequest ("REQ_TAKE",new SFSObject(), sfxServer.LastJoinedRoom));
		takeWinButton.SetActive(false);
        RaycastBlocker.SetActive(false);
		if(totalBet!=0){
            rebetButton.SetActive(true);
        }
	}
	
	/// <summary>
	/// Runs ClearAllBetOnTable through the WaitAndClear coroutine instead of directly.
	/// </summary>
	void AnimateChipClear() {
		StartCoroutine("WaitAndClear");
	}
	void RestorePreviousResults() {
		previousResultsLabel.text = "";
	}
	
	IEnumerator WaitAndClear() {
		yield return new WaitForSeconds(0);
		ClearAllBetOnTable();
	}
    //Rebet red coloured chips
	public void Rebet(){
        // Puts the last spin's stake back on the table; it needs the accept window, no pending
        // refresh and a still wheel. If the balance covers totalBet, it is charged, the hidden
        // chips reappear and bIsRebet makes the next send carry them; otherwise the table is
        // cleared. Example: balance 200 and stake 150 leave 50.
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");

            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;

        }
		if(bIsWheelRotating){
			return ;
		}
		if (dBalance - totalBet >= 0) {
			dBalance -= totalBet;
			balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
			bIsnewBet = true;
            bIsInitbet = false;
			AppendPrevResult();
			results.ClearBet();
			bIsRebetNSpinOn = false;
			rebetButton.SetActive(false);
            clearButton.SetActive(true);
            betOkButton.SetActive(true);
            foreach(betInfo info in allBetsInfo){
				info.chipsPlaced.gameObject.SetActive(true);
			}
            totalBetLabel.text = prevBetTotal+"";
            bIsRebet = true;
            winLabel.text = "";
		} else {
			ShowTweenLabel("Insufficient Balance");
			rebetButton.SetActive(false);
			ClearAllBet();
		}

	}
	/// <summary>
	/// True when doubling any entry would go past its maxbetlimit. Example: 30 with limit 50
	/// doubles to 60 and gives true; 25 doubles to 50 and gives false.
	/// </summary>
	public bool isAnyBetReachedMaxBet() {
		bool maxBetReached=false;
		SFSObject dataObj = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++) {
			if(maxBetReached) {
				break;
			}
			dataObj = (SFSObject)allBets.GetSFSObject(i);
			double amt=dataObj.GetDouble(betAmount);
			double temp=0+dataObj.GetInt(maxbetlimit);
			if(amt+amt > temp){
				maxBetReached=true;
			}
		}
		return maxBetReached;
	}
	/// <summary>
	/// Returns true when no number's doubled stake passes STRAIGHTMAX; the loop stops at the first
	/// number that would. The &amp; here is a boolean and that evaluates both sides.
	/// </summary>
	private bool isStriaghtPlayReached(){
		bool isReached=true;
		for(int i=0;i<doublearrbets.Length&isReached;i++){
			if(doublearrbets[i]+doublearrbets[i]>STRAIGHTMAX){
				isReached=false;
			}
		}
		return isReached;
	}
	//double the bets available on table
	public void DoubleBet() {
		// Doubles every entry after these guards: window, refresh, per-spot and per-number limits,
		// table limit and balance.
		if (isWheelRotating)
        {
            ShowTweenLabel("Please wait");
            return;
        }
        if (!BetAcceptFlag)
        {
            ShowTweenLabel("No More Play Please");

            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;

        }
		if(isAnyBetReachedMaxBet()){
			ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
			return;
		}
        if(!isStriaghtPlayReached()){
            ShowTweenLabel("Max Straight Bet Reached ");
            return ;
        }
        if(totalBet+totalBet>maxTotalBetLimit ){
            ShowTweenLabel("Spot play Reached MaxBet ");
            return ;
		}
        // A stake already charged (bIsnewBet) needs the current total again; a kept stake needs
        // twice the total, and it is charged first. Example: kept stake 100 and balance 250 need
        // 200: 100 is paid, then 100 more, for a total of 200.
        if((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance){
            ShowTweenLabel("Insufficient Balance!");
            return ;
        }
		if (!bIsWheelRotating && dBalance - totalBet >= 0&& BetAcceptFlag) {
			if (dBalance - totalBet >= 0 && !bIsnewBet) {
				dBalance -= totalBet;
			}
			bIsnewBet = true;
			results.ClearBet();
			AppendPrevResult();
            SFSObject sfsObj = new SFSObject();
            bIsRebetNSpinOn = false;
            for (int i = 0; i < allBets.Size(); i++)
            {
                sfsObj = (SFSObject)allBets.GetSFSObject(i);
                double temp = sfsObj.GetDouble(betAmount);
				if(totalBet>= maxTotalBetLimit) {
					return;
				}
				if(temp == allBetsInfo [i].maxBet) {
					ShowTweenLabel("Max Bet Limit Reached!");
				}
				else {
					double temp1 = temp;
					// A spot whose double reaches its max is set to the max and charges only the
					// difference: 25 with max 50 charges 25.
					if(temp + temp >= allBetsInfo[i].maxBet) {
                        temp1 = allBetsInfo[i].maxBet - temp;
                        totalBet += temp1;
						temp=allBetsInfo [i].maxBet;
						dBalance-=temp1;
						if(dBalance<0) {
							return ;
						}
						balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
					}
					else {
						totalBet += temp;
                    	dBalance -= temp;
						if(dBalance<0) {
							return ;
						}
						balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
						temp=temp+temp;
					}
					if(totalBet>maxTotalBetLimit) {
						temp=maxTotalBetLimit-(totalBet- temp);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit=true;
					}
					
					totalBetLabel.text = totalBet + "";
					allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text=temp+"";
					sfsObj.PutDouble(betAmount, temp);
				}
            }
			// Doubles the per-number stakes to match the doubled spots.
			doubleStriaghtBets();
		}
        else
        {
            if (!BetAcceptFlag)
            {
                ShowTweenLabel("No More Play Please");

            }
        }
    }
	private void doubleStriaghtBets(){
		for(int i=0;i<doublearrbets.Length;i++){
			doublearrbets[i]*=2;
		}
	}

    /// <summary>
    /// Accepts the queued refresh amount.
    /// </summary>
    public void RefreshChips() {
		stopBlinkRefresh();
    }
        void strtBlinkRefresh() {
            RefreshButton.SetActive(true);
            StartCoroutine("blinkButton");
        }
        /// <summary>
        /// Adds the queued refreshAmt and splits the balance again. Example: dBalance 100,
        /// fractdBalance 0.5 and refreshAmt 20.25 give 120.75, so 120 and 0.75.
        /// </summary>
        void stopBlinkRefresh() {
            StopCoroutine("blinkButton");
            isRefreshChips=false;
            RefreshButton.SetActive(false);
            dBalance+= refreshAmt;
			refreshAmt=0;
			double_dBalance=dBalance+fractdBalance;
			dBalance=(int)double_dBalance;
			fractdBalance=double_dBalance - dBalance;
            balanceLabel.text = string.Format("{0:00.00}",dBalance+fractdBalance)+ "";
            isRefreshTaken=false;
        }
        /// <summary>
        /// Swaps two atlas sprites every 0.4 s; timer2 is never changed inside the loop. The
        /// blinking ends through StopCoroutine in stopBlinkRefresh, which the loop also calls
        /// itself to accept the refresh automatically between seconds 50 and 60.
        /// </summary>
        IEnumerator blinkButton() {
            float timer2=0;
            timer2 += Time.deltaTime;
            while (timer2>0) {
                RefreshButton.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("refresh");
                yield return new WaitForSeconds(0.4f);
                RefreshButton.GetComponent<Image>().sprite=bingoAtlas.GetSpriteOfName("refresh2");
                yield return new WaitForSeconds(0.4f);

                    if (tot >= 50f && tot < 60f) {
                     stopBlinkRefresh();
                }

            }
        }


/// <summary>
/// Leaves the room, removes the reply listener and goes back to the lobby.
/// </summary>
public void LevelSelect()
	{
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		reset();
		Application.LoadLevel("MainMenu");
}
	/// <summary>
	/// Unregisters the reply listener added in Start.
	/// </summary>
	void reset() {
		sfxServer
			.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE,
				new EventListenerDelegate(OnGameMoveResponse)
			);
	}
	//update the chips array when we clear any bet.
	void clearBetamountsArray(int[] clearson,double betamt) {
		// Subtracts an even share from each covered number, skipping any number whose rounded
		// stake is below the rounded share. Example: removing 100 from a split takes 50 off each
		// number.
		double num=clearson.Length;
		double clrBetAmt=betamt/num;
		for(int i=0;i<clearson.Length;i++) {
		    if(Math.Round(doublearrbets[clearson[i]]) >= Math.Round(clrBetAmt)){
		      doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - clrBetAmt;
             }
        }
	}
	/// <summary>
	/// Fills the rules window with each payout value times 10, capping best-fit text at size 25.
	/// Example: a value of 35 shows 350.
	/// </summary>
	void updatePayoutsDetails(){
		int size_=10;
		int resSize=25;
		if(payoutforstraight.GetComponent<Text>().resizeTextForBestFit) {
			payoutforstraight.GetComponent<Text>().resizeTextMaxSize=resSize;
			payoutforsplit.GetComponent<Text>().resizeTextMaxSize=resSize;
			payoutforstreet.GetComponent<Text>().resizeTextMaxSize=resSize;
			payoutforcorner.GetComponent<Text>().resizeTextMaxSize=resSize;
			payoutfordozen.GetComponent<Text>().resizeTextMaxSize=resSize;
			payoutforevenodd.GetComponent<Text>().resizeTextMaxSize=resSize;
			payoutforsix.GetComponent<Text>().resizeTextMaxSize=resSize;
			payoutforzerofivebets.GetComponent<Text>().resizeTextMaxSize=resSize;
		}
		payoutforstraight.text=WheelGamesPayoutDetails.getStraightBet()* size_ +"";
		payoutforsplit.text=WheelGamesPayoutDetails.getSplitBet()* size_+"";
		payoutforstreet.text=WheelGamesPayoutDetails.getStreetBet()* size_+"";
		payoutforcorner.text=WheelGamesPayoutDetails.getCarnorBet()* size_+"";
		payoutfordozen.text=WheelGamesPayoutDetails.getDozenBet()* size_+"";
		payoutforevenodd.text=WheelGamesPayoutDetails.getEvenoddBet()* size_+"";
		payoutforsix.text=WheelGamesPayoutDetails.getSixBet()* size_+"";
		payoutforzerofivebets.text=WheelGamesPayoutDetails.getDoublezeroonerowBet()* size_+"";
	}
	//returns the wheel numbers covered by a bet of the given type and position
	public int[] getnos(int bettype, int betpos) {
		// Maps a bet type and position to the wheel numbers it covers, with 0 and 37 as the two
		// zero slots; combinations not listed give null.
		switch (bettype) {
		case OTHERBETS:
			// OTHERBETS positions: 1 gives 1,3,5,7,9,12,14,16,18,19,21,23,25,27,30,32,34,36; 2
			// gives the other 18 numbers of 1 to 36; 3 the evens; 4 the odds; 5 the numbers 1 to
			// 18; 6 the numbers 19 to 36.
			switch (betpos) {
			case 1: {
				int[] nums = new int[18];
				for (int i = 0; i < 18; i++) {
					if (i < 5 || (i > 8 && i < 14))
						nums[i] = 2 * i + 1;
					else
						nums[i] = 2 * (i + 1);
				}
				return nums;
			}
			case 2: {
				int[] nums = new int[18];
				for (int i = 0; i < 18; i++) {
					if (i < 5 || (i > 8 && i < 14))
						nums[i] = 2 * (i + 1);
					else
						nums[i] = 2 * i + 1;
				}
				return nums;
			}
			case 3: {
				int[] nums = new int[18];
				for (int i = 0; i < 18; i++) {
					nums[i] = 2 * (i + 1);
				}
				return nums;
			}
			case 4: {
				int[] nums = new int[18];
				for (int i = 0; i < 18; i++) {
					nums[i] = 2 * i + 1;
				}
				return nums;
			}
			case 5: {
				int[] nums = new int[18];
				for (int i = 0; i < 18; i++) {
					nums[i] = i + 1;
				}
				return nums;
			}
			case 6: {
				int[] nums = new int[18];
				for (int i = 0; i < 18; i++) {
					nums[i] = i + 19;
				}
				return nums;
			}
			}
			break;
		case STRAIGHT:
			return new int[] { betpos };
		case SPLIT: {
			int[] nums = new int[2];
			// Split positions come in groups of 11. Positions 1 to 11 pair n with n+3 starting at
			// 1 (position 1 gives 1,4); 12 to 22 start at 2 (position 12 gives 2,5); 23 to 33
			// start at 3 (position 23 gives 3,6). Positions 34 to 45 pair 3k+1 with 3k+2 (34 gives
			// 1,2), and 46 to 57 pair 3k+2 with 3k+3 (46 gives 2,3).
			switch ((betpos - 1) / 11) {
			case 0:
				nums[0] = 3 * betpos - 2;
				nums[1] = 3 * betpos + 1;
				break;
			case 1:
				nums[0] = 3 * (betpos - 11) - 1;
				nums[1] = 3 * (betpos - 11) + 2;
				break;
			case 2:
				nums[0] = 3 * (betpos - 22);
				nums[1] = 3 * (betpos - 22) + 3;
				break;
			case 3:
			case 4:
			case 5:
				nums[0] = 3 * ((betpos - 34) % 12) + 1 + (betpos - 34) / 12;
				nums[1] = 3 * ((betpos - 34) % 12) + 2 + (betpos - 34) / 12;
				break;
			}
			return nums;
		}
		case STREET:
			// Street p covers 3p-2 to 3p; position 1 gives 1,2,3.
			return new int[] { 3 * betpos - 2, 3 * betpos - 1, 3 * betpos };
		case CORNER: {
			int[] nums = new int[4];
			// Positions under 12 give 3p-2, 3p-1, 3p+1, 3p+2 (1 gives 1,2,4,5). Higher positions
			// use row (p+1)%12, so 12 gives 2,3,5,6 and 22 gives 32,33,35,36.
			if (betpos < 12) {
				nums[0] = 3 * betpos - 2;
				nums[1] = 3 * betpos - 1;
				nums[2] = 3 * betpos + 1;
				nums[3] = 3 * betpos + 2;
			} else {
				int row = (betpos + 1) % 12;
				nums[0] = 3 * row - 1;
				nums[1] = 3 * row;
				nums[2] = 3 * row + 2;
				nums[3] = 3 * row + 3;
			}
			return nums;
		}
		case FIVE:
			switch (betpos) {
			// Bets that include the zero slots, 0 and 37; position 9 covers both zeros with 1, 2
			// and 3.
			case 1: return new int[] { 0, 37 };
			case 2: return new int[] { 0, 1 };
			case 3: return new int[] { 0, 2 };
			case 4: return new int[] { 2, 37 };
			case 5: return new int[] { 3, 37 };
			case 6: return new int[] { 0, 1, 2 };
			case 7: return new int[] { 0, 37, 2 };
			case 8: return new int[] { 2, 37, 3 };
			case 9: return new int[] { 0, 37, 1, 2, 3 };
			}
			break;
		case LINE:
			// Six numbers from 3p-2; position 1 gives 1 to 6.
			return new int[] { 3 * betpos - 2, 3 * betpos - 1, 3 * betpos, 3 * betpos + 1, 3 * betpos + 2, 3 * betpos + 3 };
		case DOZEN:
			switch (betpos) {
			case 1:
			case 2:
			case 3: {
				int[] nums = new int[12];
				for (int i = 0; i < 12; i++) {
					// Position 1 gives 1 to 12, 2 gives 13 to 24 and 3 gives 25 to 36.
					nums[i] = 12 * (betpos - 1) + (i + 1);
				}
				return nums;
			}
			}
			break;
		case COLUMN:
			switch (betpos) {
			case 1:
			case 2:
			case 3: {
				int[] nums = new int[12];
				for (int i = 0; i < 12; i++) {
					// Every third number from p; column 1 gives 1,4,...,34.
					nums[i] = 3 * i + betpos;
				}
				return nums;
			}
			}
			break;
		}
		return null;
	}
	/// <summary>
	/// Selected chip value, set by the AddChip methods.
	/// </summary>
	public override double BetAmt() {
		return betAmt;
	}
	public override bool BIsTableMaxBetLimit() {
		return bIsTableMaxBetLimit;
	}
	/// <summary>
	/// True from StartWheelRotation until CheckIfWheelHasStop; OnWinTaken waits on it.
	/// </summary>
	public override bool BIsWheelRotating() {
		return bIsWheelRotating;
	}
}
