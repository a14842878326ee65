/*
 * Runs the client side of a timed roulette round against a SmartFoxServer room. A coroutine adds
 * one to tot each real second, and server TIME replies resync it. FixedUpdate turns tot into
 * phases: betting open (green, then a yellow ring), closed from second 30, the table sent once
 * between 31 and 35, and the cycle wrapped to 0 at 49. OnGameMoveResponse only stores server
 * values and raises flags, and Update acts on those flags: PMR starts the spin, MR supplies the
 * win and hand id, and CheckIfWheelHasStop settles the balance and history when the wheel stops.
 * Each bet sits at the same index in allBets, the list sent to the server, and in allBetsInfo, its
 * chip images, while doublearrbets tracks each number's share of all bets to enforce STRAIGHTMAX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using ElvoLin;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
public class NERGameLogicMiniTimer : NERGameManagerMiniTimer
{

	public string num = "0";
	string winAmt = "0";
	/// <summary>
	/// First second of the send window; FixedUpdate raises sendFlag once while tot is between 31
	/// and 35 inclusive.
	/// </summary>
	int deltatime = 31;

	/// <summary>
	/// Last second of the betting countdown; TimerLabel shows totalTimer - tot, so tot 10 reads
	/// "Time Left: 25".
	/// </summary>
	public int totalTimer=35;
	/// <summary>
	/// Second from which blinkButton accepts a refresh on its own; refreshChips messages feed the
	/// refresh button directly only while tot is at most redZone.
	/// </summary>
	int redZone = 30;
    /// <summary>
    /// bIsnewBet is true while the chips on the table have been debited from dBalance in the
    /// current round. StartWheelRotation sets it false, so last round's chips become a replay that
    /// has not been paid for. bIsInitbet lets FixedUpdate send a table placed since the last clear,
    /// and it drops once a non-zero table has been sent.
    /// </summary>
    bool bIsInitbet = true, bIsnewBet = true,emptyflag = true;

	public Transform wheelPanel;
	public NERBaseRotationMiniTimer innerWheel, baseWheel;
	
	NERShowResultsMiniTimer results;
	public GameObject clearButton, rebetButton, doubleButton;
	public Text winLabel, previousResultsLabel, balanceLabel, playerIDLabel, ReloginLabel;
	double minBetAmount = 2;
	/// <summary>
	/// The balance is kept split: double_dBalance is the full server value, dBalance starts as its
	/// integer part and then takes every bet and refund, and fractdBalance holds the fraction.
	/// Labels show dBalance + fractdBalance.
	/// </summary>
	double double_dBalance = 0;
	double dBalance = 0;
	double fractdBalance = 0;//Array creation with 2 decimal points
	/// <summary>
	/// Server events are ignored unless one of these two scenes is loaded, and TIME replies are
	/// ignored unless their game_name matches one of them.
	/// </summary>
	string loadLevelLabel2 = "RouletteNeighboursMiniTimer";
	string loadLevelLabel1 = "ERouletteMiniTimer";
	/// <summary>
	/// Accumulated share of all bets per number, indexed 0 to 37; each bet is spread evenly over
	/// the numbers getnos returns for it.
	/// </summary>
	double[] doublearrbets = new double[38];
	/// <summary>
	/// STRAIGHTMAX caps any one number's accumulated share in doublearrbets.
	/// </summary>
	double STRAIGHTMAX = 10000, OUTSTRAIGHTMAX = 50000;

	/// <summary>
	/// FixedUpdate runs its round logic only while this is true.
	/// </summary>
	bool waitFlag = true;
	/// <summary>
	/// Length of a full cycle in seconds; setMiniTimerValue wraps tot to 0 once it reaches this
	/// value.
	/// </summary>
	int rouletteminitimervalue = 49;
	public Transform ballPosition;
	/// <summary>
	/// Real chip balance from the last MR reply. It is applied when the wheel stops, unless a
	/// refresh balance is pending.
	/// </summary>
	double arrivedBalance;
	bool individualMaxFlag, totalMaxFlag;
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	protected Vector3 baseBallPosition;
    /// <summary>
    /// Neighbour table filled by addNeighbourBets: bet region name as the key, comma-separated
    /// indices into betRegions as the value.
    /// </summary>
    IDictionary<int, string> numberNames = new Dictionary<int, string>();
	NERBallSpeedManagerMiniTimer ballManager;
	
	protected int numWheelStopMoving = 0;
	int nInnerWheel;

	/// <summary>
	/// Recent result strings for previousResultsLabel, capped at 15 entries.
	/// </summary>
	LinkedList<string> pr = new LinkedList<string>();
	LinkedList<string> handslist = new LinkedList<string>();
	float ttimer;

	bool ispastResult = true;
    bool bIsRebet = false;

	public bool bIsSpAmRoulette = true;

	GameObject pinkCircle;

	System.Threading.Timer t;

	/// <summary>
	/// World position of the next chip in the stack being drawn; InstantiateChip raises it by 0.01
	/// after each chip.
	/// </summary>
	Vector3 chipPos = Vector3.zero;

	/// <summary>
	/// Seconds elapsed in the current cycle, advanced by miniTimerStart and overwritten by TIME
	/// replies.
	/// </summary>
	int tot = 0;
	/// <summary>
	/// wheelResult, handid and winamount are filled by OnGameMoveResponse and read later in Update.
	/// </summary>
	string wheelResult;
	string handid="";

	string winamount="";
	/// <summary>
	/// sendFlag asks FixedUpdate to send the table. sentStatusFlag stops it from being raised twice
	/// in one round and is cleared near the end of the cycle.
	/// </summary>
	bool sendSpin=false;
	bool sendFlag=false,sentStatusFlag = false;
	public Text TimerLabel;

	bool finalRotationFlag = false;
	bool totInitFlag = false;
	bool betAcceptFlag = false;
    bool bIsRebetNSpinOn = false;
	public GameObject m_gRulesWindow;
	bool isWindowopend = false;
	double tempDBalance =0;

	public bool isRefreshChips = false;
	public GameObject RefreshButton;
	double refreshAmt = 0;
	bool isRefreshTaken = false;

	GameObject AlertBox, AlertLabel;
	public Text alert;

	GameObject[] m_gDisableClick;
	GameObject[] m_gBetRegion;
	GameObject m_gHistory;

	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	/// <summary>
	/// flag marks that HistoryContent has already written a row; count numbers the rows.
	/// </summary>
	int flag = 0, count = 0;
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;

	bool clr = false;
	const int OTHERBETS = 0, STRAIGHT = 1, SPLIT = 2, STREET = 3, CORNER = 4, FIVE = 5, LINE = 6, DOZEN = 7, COLUMN = 8;

	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;
	/// <summary>
	/// Set when this round's MR reply has arrived; CheckIfWheelHasStop shows the win and balance
	/// only when it is set.
	/// </summary>
	bool mrflag = false;
	/// <summary>
	/// Set once tot reaches 35. It switches FixedUpdate from the countdown branch to the
	/// post-betting branch until the cycle wraps.
	/// </summary>
	bool totflag = false;
	/// <summary>
	/// isTimeCalled and calsec make the GET_TIME requests at tot 20 and 34 go out once each; the
	/// TIME reply clears isTimeCalled.
	/// </summary>
	bool iscorrectionTime = false;
	bool isTimeCalled = false;
	int calsec = 0;
	Transform placement;
	[SerializeField]
	NERAllBetsMiniTimer[] betRegions;
	public Transform pfChipPlaced;
	bool toolStatus = false;
	[SerializeField]
	GameObject tooltip;
	public GameObject m_CUICamera;
	public Text hid;
	public Transform ChipObj;
	public GameObject otherScript;
	BingoAtlas bingoAtlas;
	bool isdisable = false;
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
	/// Set when the wheel has stopped this cycle. refreshChips messages after tot 35 then go to the
	/// refresh button instead of being stashed as a balance.
	/// </summary>
	bool refreshatend = false;
	public GameObject m_gUICam;
	Observer observer1;
	bool isleavetable = false;
	bool isleavetableClick = false;
	/// <summary>
	/// These flags are raised by the server callback and cleared by Update before it acts, so each
	/// action runs once.
	/// </summary>
	bool isrefreshcame = false;
	bool isinvalidres = false;
	bool isNetworkAlertShown = false;
	int correction = 0;
	bool resultArrivedFlag = false;
	bool wheelResultArrived = false;


    public bool BetAcceptFlag
    {
        get { return betAcceptFlag; }
    }

    /// <summary>
    /// Appends one row to the five history columns. After the first row an extra line break is
    /// written, so rows are separated by a blank line. Ball position 37 is written as "00". The
    /// play column takes totalBet at call time. The ball, win and hand id strings are emptied
    /// afterwards, so a later row does not reuse them.
    /// </summary>
    public void HistoryContent()
	{
		count++;
		if (flag != 0)
		{
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";

		}
		
		if (Double.Parse(m_sBallPos) == 37)
		{
			m_lBallPosLabel.text += "\n" + "00";
			
		}
		else
		{
			m_lBallPosLabel.text += "\n" + m_sBallPos;
			
		}
		m_lPlayLabel.text += "\n" + totalBet;
		m_lWonLabel.text += "\n" + m_sWon;
		m_lNoLabel.text += "\n" + count;
		m_lHandIDLabel.text += "\n" + m_sHandID;

		flag = 1;
		m_sBallPos = "";
		m_sWon = "";
		m_sHandID = "";



	}
	
	/// <summary>
	/// Opens history, closing the rules window first if it is open, and is refused with an alert
	/// while a chip refresh waits to be accepted. Raising the UI camera depth to 2 draws the window
	/// above the table. In replay mode the Replay button is hidden; otherwise Clear and Double are
	/// hidden and isclearenable records that they must come back.
	/// </summary>
	public void ShowHistory()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");

		}
		else
		{
			if(isWindowopend)
			{
				HideRules();
			}
			isWindowopend = true;
			m_gHistory.SetActive(true);
			m_CUICamera.GetComponent<Camera>().depth = 2;
			if (bIsRebetNSpinOn)
			{
				rebetButton.SetActive(false);
			}
			else if (clearButton.active)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
				isclearenable = true;
			}
		}
	}
	
	/// <summary>
	/// Set when a window hid Clear and Double, so closing either window brings them back once.
	/// </summary>
	bool isclearenable = false;
	/// <summary>
	/// Reverses ShowHistory: restores the Replay button or Clear and Double, and returns the camera
	/// to depth 1.
	/// </summary>
	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive(true);
		}
		else if (isclearenable)
		{
			clearButton.SetActive(true);
			doubleButton.SetActive(true);
			isclearenable = false;
		}
		isWindowopend = false;
		m_CUICamera.GetComponent<Camera>().depth = 1;
	}
	/// <summary>
	/// Same refresh gating and button handling as ShowHistory, with the history window closed first
	/// when it is open.
	/// </summary>
	public void ShowRules()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");

		}
		else
		{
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
			else if (clearButton.active)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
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
        else if (isclearenable)
        {
            clearButton.SetActive(true);
            doubleButton.SetActive(true);
            isclearenable = false;
        }
        isWindowopend = false;

	}
/// <summary>
/// Working balance without the fraction held in fractdBalance.
/// </summary>
public double getDBalance()
{
	return dBalance;
}


/// <summary>
/// Hash of the instance that last ran Start. The server handlers compare their own hash with it, so
/// only that instance reacts even if an older instance's listener is still registered.
/// </summary>
private  static int HashId = -1;
	/// <summary>
	/// Requests full screen at the current resolution; any exception is ignored.
	/// </summary>
	void Awake()
	{
		try { Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true); }
		catch (Exception e) {  }
	}

	
	/// <summary>
	/// The server listener is registered first. tot is then seeded from networkManager and the
	/// one-second counter started. iscorrectionTime is set before GET_TIME goes out, so the TIME
	/// reply corrects tot instead of starting a second counter coroutine. After that, scene
	/// objects, bet lists and the ball's base position are taken, the table limit is set to
	/// 1,000,000, the balance is loaded, neighbour bets are built and past results are shown.
	/// </summary>
	protected override void Start()
	{
		results = (NERShowResultsMiniTimer)FindObjectOfType(typeof(NERShowResultsMiniTimer));
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		pinkCircle = GameObject.Find("pink_circle");
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();

		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		tot = networkManager.getTimeValue;
		StartCoroutine("miniTimerStart");
		iscorrectionTime = true;
		getTime();

		placement = GameObject.Find("BetRegion").transform;
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		baseBallPosition = ballPosition.position;
		ballManager = ballPosition.parent.GetComponent<NERBallSpeedManagerMiniTimer>();

		maxTotalBetLimit = 1000000;

		bIsSpAmRoulette = true;

		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		HashId = this.GetHashCode();
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive(false);
		Time.timeScale = 1;

		RefreshButton.SetActive(false);
		rebetButton.SetActive(false);
		try
		{
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}
		catch (Exception e)
		{

		}
		hideAlertBox();
		initmaxbets();
		addNeighbourBets();
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
		pastResult();
	}


	/// <summary>
	/// Asks the room for the server clock; the answer returns as a TIME command in
	/// OnGameMoveResponse.
	/// </summary>
	public void getTime()
	{
		ISFSObject temp = new SFSObject();
		sfxServer.Send(new ExtensionRequest("GET_TIME", temp, sfxServer.LastJoinedRoom));
		
	}

    /// <summary>
    /// Chooses the wheel panel's x offset from the camera aspect ratio: 16:9 (1.78) gets 0.97,
    /// 16:10 (1.6) gets 0.9, 3:2 (1.5) gets 0.86, and anything narrower gets 0.8.
    /// </summary>
    private void SetWheelPosition()
    {
        float aspect = Camera.main.aspect;
        if (Camera.main.aspect>=1.7f)
        {
            wheelPanel.localPosition = new Vector3(0.97f, -3.8f, 1.2f);
            SetBallPosition();
        }
        else if (Camera.main.aspect>= 1.6f)
        {
            wheelPanel.localPosition = new Vector3(0.9f, -3.8f, 1.2f);
            SetBallPosition();
        }
        else if (Camera.main.aspect>= 1.5f)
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

    /// <summary>
    /// StartWheelRotation resets the ball to baseBallPosition, so this is re-read after every panel
    /// move.
    /// </summary>
    private void SetBallPosition()
    {
        baseBallPosition = ballPosition.position;
    }
    public void downloadApp()
	{
		Application.OpenURL ("http://downloads.example/unity/sfs/download/casino.apk");	
	}
	/// <summary>
	/// Zeroes every number's accumulated share; used at start and whenever the table is cleared.
	/// </summary>
	void initmaxbets()
	{
		for(int i=0;i<doublearrbets.Length;i++)
		{
			doublearrbets[i] = 0;
		}
	}

	void hideAlertBox()
	{
		alert.text = "";
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text = "";
	}

	/// <summary>
	/// The type decides what follows the alert: 1 hides it after 2 s, 10 hides it after 3 s and
	/// then leaves the table through LevelSelect, and 2 hides it after 3 s and then returns to the
	/// login screen. Any other type stays up until something hides it.
	/// </summary>
	void showAlertBox(string msg, int type)
	{
		alert.text = "Alert !";
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text = msg;
		if (type == 1)
		{
			StartCoroutine(HideAlert());
		}
		if (type == 10)
		{
			StartCoroutine(HideAlertInvalid());
		}
		if (type == 2)
		{
			StartCoroutine(HideAlertNetwork());
		}
	}
	IEnumerator HideAlertInvalid()
	{
		yield return new WaitForSeconds(3);
		hideAlertBox();
		
		LevelSelect();
	}

	IEnumerator HideAlertNetwork()
	{
		yield return new WaitForSeconds(3);
		hideAlertBox();
		networkManager.reLoadLoginScreen();
	}

	IEnumerator HideAlert()
	{
		yield return new WaitForSeconds(2);
		hideAlertBox();
	}
	/// <summary>
	/// Enables every Button under the objects tagged Disable and reactivates all bet regions;
	/// DisableClick does the opposite.
	/// </summary>
	public void EnableClick()
	{
		foreach (GameObject img in m_gDisableClick)
		{
			Component[] mComponent;
			if (img.name == "Clear_button_2")
			{
				mComponent = img.GetComponentsInChildren<Button>();
			}
			else
			{
				mComponent = img.GetComponentsInChildren<Button>();
			}
			mComponent = mComponent;

			for (int i = 0; i < mComponent.Length; i++)
			{
				((Button)mComponent[i]).enabled = true;
			}
		}
		foreach (GameObject mCollider in m_gBetRegion)
		{
			mCollider.SetActive(true);
		}
	}

	public void DisableClick()
	{
		foreach (GameObject img in m_gDisableClick)
		{
			Component[] mComponent;
			if (img.name == "Clear_button_2")
			{
				mComponent = img.GetComponentsInChildren<Button>();
			}
			else
			{
				mComponent = img.GetComponentsInChildren<Button>();
			}
			mComponent = mComponent;

			for (int i = 0; i < mComponent.Length; i++)
			{
				((Button)mComponent[i]).enabled = false;
			}
		}
		foreach (GameObject mCollider in m_gBetRegion)
		{
			mCollider.SetActive(false);
		}
	}
	
	/// <summary>
	/// Waits 0.01 s, then splits the network manager's chip balance: 250.75 becomes dBalance 250
	/// and fractdBalance about 0.75. The {0:00.00} format pads to two integer digits, so 5.5 shows
	/// as 05.50.
	/// </summary>
	IEnumerator GetBalance()
	{
		float time = 0, delta = 0.0f;
		yield return new WaitForSeconds(0.01f);

		
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;//Array creation with 2 decimal points
		balanceLabel.text = string.Format("{0:00.00}",dBalance+ fractdBalance)
		;
	}

    float aspect = 0;
	/// <summary>
	/// Repositions the wheel when the aspect ratio changes. D and C trigger Double and Clear when
	/// their buttons are showing. The rest runs work queued by OnGameMoveResponse.
	/// </summary>
	private void Update()
	{
        if (aspect != Camera.main.aspect)
        {
            aspect = Camera.main.aspect;
            SetWheelPosition();
        }
		if (Input.GetKeyDown (KeyCode.D)) {
			if(doubleButton.active){
				DoubleBet ();
			}
		}
        if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
        {
            ClearAllBet();
        }
	
		// Each flag is cleared before its handler runs, so a handler that throws is not repeated
		// on the next frame.
		if (wheelResultArrived)
		{
			wheelResultArrived = false;
			wheelResults(wheelResult);
		}
		if (resultArrivedFlag)
		{
			resultArrivedFlag = false;
			resultAction(winamount,handid);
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
		if(isinvalidres)
		{
			isinvalidres = false;
			quitApplicationHere();
		}
        // While a bet tooltip is shown, it follows the mouse: the screen point is converted into
        // the parent canvas and then back to world space.
        if (toolStatus)
        {
			Vector2 movePos;
			
				// Get the rectTransform of the canvas
				RectTransform parentRect = parentCanvas.transform as RectTransform;
				
				// Convert the screenpoint to ui rectangle local point
				RectTransformUtility.ScreenPointToLocalPointInRectangle(parentRect, Input.mousePosition, parentCanvas.worldCamera, out movePos);
				
				// Convert the local point to world point
				Vector3 pos = parentCanvas.transform.TransformPoint(movePos);
				
				// Set image position to world point
				tooltip.transform.position = pos;
        }
	}

	/// <summary>
	/// Shifts networkManager.timeValue by the gap between the given server second and the local
	/// estimate. For example, v 20 with 12 s elapsed and getTimeValue 5 gives a correction of +3.
	/// </summary>
	void setCorrection(int v)
	{
		correction = (int)(v-((NetworkManager.st.ElapsedMilliseconds/1000)+networkManager.getTimeValue));
		networkManager.timeValue += correction;

		correction = 0;
	}
	/// <summary>
	/// Wraps the cycle: once tot reaches 49 it restarts at 0, and clearing totflag re-arms the
	/// countdown branch of FixedUpdate. ttimer is refreshed for the ring fill.
	/// </summary>
	public void setMiniTimerValue(int v)
	{
		waitFlag = false;
		if (v >= rouletteminitimervalue)
		{
			tot = 0;
			totflag = false;
		}
		else if(tot < 0 && v == 0)
		{
			tot = 0;
			totflag = false;
		}

		waitFlag = true;
		ttimer = totalTimer;
	}

	/// <summary>
	/// Counts real seconds, so Time.timeScale does not slow the round clock; it loops forever,
	/// adding one to tot per pass.
	/// </summary>
	IEnumerator miniTimerStart()
	{
		while(true)
		{
			yield return new WaitForSecondsRealtime(1f);
			tot += 1;
		}
	}

	/// <summary>
	/// FixedUpdate runs several times per second, so each tot value is seen repeatedly, and
	/// one-shot work is guarded by flags such as sentStatusFlag, totflag and calsec. Over a cycle:
	/// 0–19 is betting with a green ring, 20–29 yellow, 30–35 red with betting closed, 31–35 sends
	/// the table once, 35–37 ends the countdown, 47–48 runs the replay check, and 49 wraps to 0.
	/// </summary>
	void FixedUpdate()
	{
		Debug.Log("wait flag  : "+waitFlag+" tot: "+tot+"  sendFlag");
		if (waitFlag)
        {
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
				Debug.Log(tot +": tot"
					+deltatime+": delta time"+sentStatusFlag +": sentstatusflag");
				// The table goes out once per round, on the first tick that sees tot in 31 to 35.
				if (tot >= deltatime && tot <= totalTimer &&  !sentStatusFlag )
				{
					sendFlag = true;
					sentStatusFlag = true;
                    bIsWheelRotating = false;
                }

                if (tot >= rouletteminitimervalue)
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

            // At the start of a round, last round's chips that were not debited (bIsnewBet false)
            // switch on replay mode and the Replay prompt. Otherwise a player with at least 2 is
            // asked to bet.
            if (tot == 0)
            {
                Debug.Log("tot==0"+ bIsnewBet+"\t is active"+ rebetButton.active);
                if (totalBet > 0 && !bIsnewBet)
                {
                    rebetButton.SetActive(true);
                    bIsRebetNSpinOn = true;
                }
                if (totalBet > 0 && rebetButton.active)
                {
                    ShowTweenLabel("Please click on Replay button");
                }
                else if (dBalance >= 2)
                {
                    ShowTweenLabel("Please Place The Bet");
                }
            }
            if (!totflag)
            {
                if (tot >= 0 && tot <= 35)
                {
                    if (totalBet > 0 && !bIsnewBet)
                    {
                        rebetButton.SetActive(true);
                        bIsRebetNSpinOn = true;
                    }

                    // 35 - tot is the time left. Above 15 keeps the ring green, 6 to 15 turns it
                    // yellow, and 5 or less turns it red, closes betting and closes both windows.
                    // The first red tick still sees betAcceptFlag set, so the previous result
                    // display is cleared only once.
                    if ((35 - tot) <= 15 && (35 - tot) > 5)
                    {
                        if(!ButtonRules.interactable)
                        {
                            ButtonHistory.interactable = true;
                            ButtonRules.interactable = true;
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.yellow;
                    }
                    else if ((35 - tot) <= 5)
                    {
                        if (betAcceptFlag)
                        {
                            AppendPrevResult();
                            results.ClearBet();
                        }
                        betAcceptFlag = false;
                        pinkCircle.GetComponent<Image>().color = Color.red;
                        ButtonHistory.interactable = false;
                        ButtonRules.interactable = false;
                        if(isWindowopend)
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
                        }
                        betAcceptFlag = true;
                        pinkCircle.GetComponent<Image>().color = Color.green;
                    }
                    // The ring drains with time: tot 14 of 35 gives 1 - 14/35 = 0.6.
                    pinkCircle.GetComponent<Image>().fillAmount = 1 - (tot / ttimer);

                    // Any of seconds 35 to 37 ends the countdown, so a tot that jumps past 35
                    // after a correction still closes it.
                    if (tot == 35 || tot == 36 || tot == 37)
                    {
                        totflag = true;
                        betAcceptFlag = false;
                        refreshatend = false;
                    }
                    TimerLabel.text = "Time Left: " + (totalTimer - tot);
                }
            }
            else
            {
                if (tot == 35 || tot == 36 || tot == 37)
                {
                    totflag = true;
                    betAcceptFlag = false;
                    TimerLabel.text = " ";
                }

                // After betting, the ring stays empty until the cycle wraps.
                if (tot > 35 && tot <= rouletteminitimervalue)
                {
                    betAcceptFlag = false;
                    pinkCircle.GetComponent<Image>().color = Color.clear;
                    TimerLabel.text = " ";
                    pinkCircle.GetComponent<Image>().fillAmount = 0;
                }

                // From second 47 the send guard is re-armed for the next round, and
                // checkNclearReBet clears the table if the balance no longer covers a replay.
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
                catch (Exception e)
                {

                }
            }

            // A replayed table (bIsRebet) or one placed since the last clear (bIsInitbet) is sent
            // as it is, or as an empty list when its total is 0. In any other case the table is
            // cleared, with a refund if it was debited this round, and an empty list is sent. This
            // way an MD request goes out even when nothing was bet.
            if (sendFlag)
            {
                try
                {
                    Debug.Log("total bet :" + totalBet);
                    if ((bIsRebet || bIsInitbet))
                    {
                        if (bIsRebet)
                        {
                            bIsRebet = false;
                        }
                        else if (totalBet > 0)
                        {
                            bIsInitbet = false;
                        }
                        if (totalBet > 0)
                        {
                            Debug.Log("bet sent with amount: "+totalBet+"and time :"+tot);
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
                catch(Exception e)
                {

                }
            }

            // The clock is resynced twice per round; calsec stops repeated requests within the
            // same second.
            if (tot == 20 || tot == 34)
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

	/// <summary>
	/// Shows the network alert once per outage; type 2 sends the player to login after 3 s. A
	/// restored connection re-arms the alert.
	/// </summary>
	void checkNetWork()
	{
		if (!sfxServer.IsConnected)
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
	void checkNetWork1()
	{
		showAlertBox("Please Wait Network is not Responding", 2);
	}

	/// <summary>
	/// Runs every check and returns false if any fails; when several fail, the last alert written
	/// is the one left visible. For example, with minBet 5, nothing on the spot and a 2 chip, 0 + 2
	/// &lt; 5 shows "Minimum Bet Amount is :5", or the balance message when dBalance is under 5.
	/// </summary>
	bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{
		bool retValue = true;
		if (totalBet >= maxTotalBetLimit)
		{
			ShowTweenLabel("Max Bet Limit Reached!");
			retValue = false;
		}
		if ((dBalance <= 0) || (betAmt > dBalance))
		{
			ShowTweenLabel("Insufficient Balance To Place Bet");
			retValue = false;
		}
		if (getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
		{
			if (dBalance < minBet)
				ShowTweenLabel("Insufficient Balance To Place Bet");
			else
				ShowTweenLabel("Minimum Bet Amount is :" + minBet);
			retValue = false;
		}
		if (getBetAmtOnPos(bettype, betpos) >= maxBet)
		{
			ShowTweenLabel("Maximum Bet Amount is :" + maxBet);
			retValue = false;
		}
		return retValue;
	}

    /// <summary>
    /// Sums every entry with the same type and position; CheckForOverrideBet merges repeats, so
    /// this is normally a single entry.
    /// </summary>
    double getBetAmtOnPos(int bettype, String betPos)
	{
		double amt = 0;
		SFSObject bet = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			bet = (SFSObject)allBets.GetSFSObject(i);
			if (betPos == bet.GetUtfString(betPosition) && bettype == bet.GetInt(betType))
			{
				amt += bet.GetDouble(betAmount);
			}
		}
		return amt;
	}

	/// <summary>
	/// Returns whether the balance still covers last round's total; if it does not, the table is
	/// cleared and the player is told.
	/// </summary>
	bool checkNclearReBet()
	{
		bool can_rebet = false;
		if (dBalance < prevBetTotal)
		{
			ShowTweenLabel("Insufficient Balance to Replay");
			ClearAllBetOnTable();
			AppendPrevResult();
		}
		else
		{
			can_rebet = true;
		}
		return can_rebet;
	}

    /// <summary>
    /// Keys 0 to 36 each list five region indices, the key itself among them. Keys 37, 38 and 39
    /// list groups of 12, 8 and 17. Dictionary.Add throws on a repeated key, so a second call would
    /// fail; Start calls this once.
    /// </summary>
    void addNeighbourBets()
    {
        numberNames.Add(0, "0,3,15,26,32");
        numberNames.Add(1, "1,14,16,20,33");
        numberNames.Add(2, "2,4,17,21,25");
        numberNames.Add(3, "0,3,12,26,35");
        numberNames.Add(4, "2,4,15,19,21");
        numberNames.Add(5, "5,10,16,23,24");
        numberNames.Add(6, "6,13,17,27,34");
        numberNames.Add(7, "7,12,18,28,29");
        numberNames.Add(8, "8,10,11,23,30");
        numberNames.Add(9, "9,14,18,22,31");
        numberNames.Add(10, "5,8,10,23,24");
        numberNames.Add(11, "8,11,13,30,36");
        numberNames.Add(12, "3,7,12,28,35");
        numberNames.Add(13, "6,11,13,27,36");
        numberNames.Add(14, "1,9,14,20,31");
        numberNames.Add(15, "0,4,15,19,32");
        numberNames.Add(16, "1,5,16,24,33");
        numberNames.Add(17, "2,6,17,25,34");
        numberNames.Add(18, "7,9,18,22,29");
        numberNames.Add(19, "4,15,19,21,32");
        numberNames.Add(20, "1,14,20,31,33");
        numberNames.Add(21, "2,4,19,21,25");
        numberNames.Add(22, "9,18,22,29,31");
        numberNames.Add(23, "5,8,10,23,30");
        numberNames.Add(24, "5,10,16,24,33");
        numberNames.Add(25, "2,17,21,25,34");
        numberNames.Add(26, "0,3,26,32,35");
        numberNames.Add(27, "6,13,27,34,36");
        numberNames.Add(28, "7,12,28,29,35");
        numberNames.Add(29, "7,18,22,28,29");
        numberNames.Add(30, "8,11,23,30,36");
        numberNames.Add(31, "9,14,20,22,31");
        numberNames.Add(32, "0,15,19,26,32");
        numberNames.Add(33, "1,16,20,24,33");
        numberNames.Add(34, "6,17,25,27,34");
        numberNames.Add(35, "3,12,26,28,35");
        numberNames.Add(36, "11,13,27,30,36");
        numberNames.Add(37, "5,10,8,11,13,16,23,24,27,30,33,36");
        numberNames.Add(38, "1,6,9,14,17,20,31,34");
        numberNames.Add(39, "0,2,3,4,7,12,15,18,19,21,22,25,26,28,29,32,35");
    }

    /// <summary>
    /// Linear lookup. An unknown key returns an empty string; splitting that gives one empty entry,
    /// which int.Parse in the callers rejects with a FormatException.
    /// </summary>
    string getNumbersList(int keyPos)
    {
        string valuePos = "";
        foreach (KeyValuePair<int, string> pair in numberNames)
        {
            if (pair.Key == keyPos)
            {
                valuePos = pair.Value;
                break;
            }
        }
        return valuePos;
    }

    /// <summary>
    /// A neighbour click places the selected chip on every listed region as an ordinary bet, each
    /// validated on its own. Clicking region 0 with a 10 chip adds up to 50 across regions 0, 3,
    /// 15, 26 and 32.
    /// </summary>
    public override void AddSFSBetObject(NERAllBetsMiniTimer betRegion)
    {
		int betKey;
		string[] bet_list = NeighbourbetsList(betRegion);
		for (int i = 0; i < bet_list.Length; i++)
        {
            betKey = int.Parse(bet_list[i]);
            AddSFSBetObject((int)betRegions[betKey].betType, betRegions[betKey].name,
                betRegions[betKey].transform.position, betRegions[betKey].minBetLimit,
                betRegions[betKey].maxBetLimit);
        }
    }

    /// <summary>
    /// Total already bet across a neighbour group, shown in the tooltip for bet type 10.
    /// </summary>
    public double getNeighbourBetsAmt(NERAllBetsMiniTimer betRegion)
    {
        string[] bet_list = NeighbourbetsList(betRegion);
        double getTotalAmt = 0;
        for (int i = 0; i < bet_list.Length; i++)
        {
            int betKey = int.Parse(bet_list[i]);
            getTotalAmt += getBetAmtOnPos((int)betRegions[betKey].betType, betRegions[betKey].name);
        }
        return getTotalAmt;
    }

    /// <summary>
    /// The region name is parsed as the neighbour key, so it must be an integer.
    /// </summary>
    string[] NeighbourbetsList(NERAllBetsMiniTimer betRegion)
    {
        int keyPos = int.Parse(betRegion.name);
        string valueList = getNumbersList(keyPos);
        string[] splitbets = valueList.Split(',');
        return splitbets;
    }

    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
    {

    }

    /// <summary>
    /// The steps run in order. Replay mode blocks new chips, then the per-number cap and validity
    /// are checked and a pending replay is settled. The chip is then clamped to the spot's max and
    /// to the balance, merged into an existing bet if there is one, and only then debited and
    /// recorded.
    /// </summary>
    public void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, int _minBet, int _maxBet)
    {
		if (bIsRebetNSpinOn)
        {
            ShowTweenLabel("Please click on Replay button");
        }
        else
        {
            // The chip is split evenly over the covered numbers: a 100 split bet adds 50 to each
            // of its two numbers and is refused if either would pass STRAIGHTMAX.
            int[] checktheson = getnos(_betType, int.Parse(_betPos));
            if (checkMaxBetForStraightBets(checktheson, betAmt))
            {
                ShowTweenLabel("Straight play should be less than " + STRAIGHTMAX);
                return;
            }
            // The first chip placed after a result clears the result display.
            if(results.isAnim)
            {
                results.ClearBet();
                AppendPrevResult();
                
            }
            winLabel.text = "";
            if (!checkValidness(_betType, _betPos, _minBet, _maxBet, betAmt))
            {
              
                return;
            }
            // Last round's chips are still on the table but unpaid. Adding a chip debits their
            // total so they join this round, or, when the balance is short, checkNclearReBet has
            // already cleared them.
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
            double amt = (double)betAmt;

            // Clamp to the spot's limit: a 500 chip on a spot with max 100 places 100.
            if (amt > _maxBet)
            {
                amt = (double)_maxBet;
                ShowTweenLabel("Max Bet Limit Reached!");
            }


            // Reached when settling a replay has lowered the balance. With balance 30 and a 50
            // chip, 30 is placed if that plus what is already on the spot exceeds the minimum;
            // otherwise nothing is placed.
            if (amt > dBalance)
            {
                if (getBetAmtOnPos(_betType, _betPos) + dBalance > _minBet)
                {
                    amt = (double)dBalance;
                }
                else
                {
                    ShowTweenLabel("Insufficient balance to play");
                    return;
                }
            }

            // Returns true when a bet already exists on this spot, whether it was merged or
            // refused, so no second entry is made.
            if (CheckForOverrideBet(_betPos, _betType, amt, _maxBet, _betPosition))
            {
                return;

            }

            // A chip that would push the table past maxTotalBetLimit is refused rather than
            // trimmed.
            if (totalBet + amt> maxTotalBetLimit)
            {
                ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                return;
                
            }
            totalBet += amt;
            if (totalBet > maxTotalBetLimit)
            {
                amt = maxTotalBetLimit - (totalBet-amt);
                totalBet = maxTotalBetLimit;
                bIsTableMaxBetLimit = true;
                ShowTweenLabel("Max Bet Limit Reached!");
            }
            GetComponent<AudioSource>().clip = clipSound;
            GetComponent<AudioSource>().Play();
            totalBetLabel.text = totalBet.ToString()
            ;
            // Debits the balance and spreads the chip over its numbers for later STRAIGHTMAX
            // checks.
            dBalance -= amt;
            int[] theson = getnos(_betType, int.Parse(_betPos));
            updateBetamounts(theson, amt);
            balanceLabel.text = string.Format("{0:00.00}", dBalance+ fractdBalance)
                ;
            // The amount is drawn as a stack of chip images, so a clamped amount with no single
            // matching chip sprite still gets chips.
            chipPos = _betPosition;
            List<double> chipAmts = FindChips(amt);
            List<Transform> obTrans = new List<Transform>();
            foreach (double amount in chipAmts)
            {
                obTrans.Add(InstantiateChip(amount, pfChipPlaced));
            }
            // allBetsInfo is appended in step with allBets, so index i refers to the same bet in
            // both; RemoveBet, CheckForOverrideBet and DoubleBet rely on that.
            allBetsInfo.Add(new betInfo(obTrans, null, _maxBet));
            // This record is what SendBetDetails sends; it also keeps the spot's max so DoubleBet
            // can check it later.
            SFSObject o = new SFSObject();
            o.PutInt(betType, _betType);
            o.PutUtfString(betPosition, _betPos);
            o.PutDouble(betAmount, amt);
            o.PutInt(maxbetlimit, _maxBet);
            allBets.AddSFSObject(o);
            // The first chip of a round shows Clear and Double and hides Replay.
            if (!clearButton.active)
            {
                clearButton.SetActive(true);
                doubleButton.SetActive(true);
                rebetButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Compares each covered number's share, with both values rounded to two decimals, against
    /// STRAIGHTMAX, and stops at the first number over. With 9,990 already on number 7, a straight
    /// 20 gives 10,010 and is refused.
    /// </summary>
    bool checkMaxBetForStraightBets(int[] betson, double betamt)
    {
        bool maxReachedStatus = false;
        double denominator = betson.Length;
        double singlebetamt = betamt / denominator;
        for (int i = 0; i < betson.Length; i++)
        {
            if (maxReachedStatus)
                break;
            if (Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2) + Utils.getCustomRoundedNumber(singlebetamt, 2) - STRAIGHTMAX > 0)
            {
                maxReachedStatus = true;
            }
        }
        return maxReachedStatus;
    }

    /// <summary>
    /// Adds an even share to each number: a dozen bet of 60 adds 5 to each of 12 numbers.
    /// </summary>
    void updateBetamounts(int[] betson, double amt)
    {
        double denominator = betson.Length;
        double singlebetamt = amt / denominator;
        for (int i = 0; i < betson.Length; i++)
        {
            doublearrbets[betson[i]] += (double)singlebetamt;
        }
    }

    /// <summary>
    /// Merges a chip into the existing bet with the same type and position. It refuses if that bet
    /// is already at its max or the table is at its limit. It also refuses if the combined amount
    /// plus the table total, or the combined amount alone, exceeds a limit. Otherwise only the new
    /// chip is debited and added to totalBet, and the stack is redrawn for the combined amount: 50
    /// existing plus a 10 chip with max 100 becomes 60, shown as a 50 and a 10.
    /// </summary>
    bool CheckForOverrideBet(String _betPos, int _betType, double amt, int _maxBet, Vector3 _betPosition)
    {
        double holdAmount = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double oldTotalBet = totalBet, TempAmt = 0;
		SFSObject bet = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
        {
			TempAmt = 0;
			bet = (SFSObject)allBets.GetSFSObject(i);
            if (_betPos == bet.GetUtfString(betPosition) && _betType == bet.GetInt(betType))
            {
                // Once bIsTableMaxBetLimit is set, every merge is refused until a bet is removed
                // or the table is cleared.
                if (bet.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    return true;
                }
                double tempAmt = amt;
                holdAmount = bet.GetDouble(betAmount);
                amt += bet.GetDouble(betAmount);
                if(amt + oldTotalBet > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                if (amt > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
                if (amt > _maxBet)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }
               oldTotalBet += tempAmt;
                if (oldTotalBet > maxTotalBetLimit)
                {
					if (!individualMaxFlag)
					{
						TempAmt = _maxBet - totalBet;
						amt = TempAmt + holdAmount;
					}
					ShowTweenLabel("amt" + amt + "TempAmt" + tempAmt + "totalBet" + totalBet + "holdAmount" + holdAmount);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else
				{
					totalBet = oldTotalBet;
				}

				if (individualMaxFlag)
				{
					dBalance -= tempAmt;

					int[] theson = getnos(_betType, int.Parse(_betPos));
					updateBetamounts(theson, tempAmt);
				}
				else if (totalMaxFlag)
				{
					dBalance -= TempAmt;

					int[] theson = getnos(_betType, int.Parse(_betPos));
					updateBetamounts(theson, TempAmt);
					amt = amt;
				}
				else
				{
					dBalance -= tempAmt;
					
					int[] theson = getnos(_betType, int.Parse(_betPos));
					updateBetamounts(theson, tempAmt);
				}

				balanceLabel.text = string.Format("{0:00.00}", dBalance+ fractdBalance)
                ;
                totalBetLabel.text = totalBet.ToString()
                ;
                // The old chips are destroyed and the new stack starts again from the clicked
                // point.
                removePlacedChips(allBetsInfo, i);
                              
                chipPos = _betPosition;

				List<double> chipAmts = FindChips(amt);
				List<Transform> obTrans = new List<Transform>();
				foreach (double amount in chipAmts)
				{
					obTrans.Add(InstantiateChip(amount, pfChipPlaced));

				}

				// Replaced in place at index i, so allBets and allBetsInfo stay aligned.
				allBetsInfo[i] = new betInfo(obTrans, null, _maxBet);
				allBets.GetSFSObject(i).PutDouble(betAmount, amt);
                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Picks the sprite whose name equals the amount's string, so 500 needs a sprite named "500";
    /// First throws when none matches. Each chip sits 0.01 higher than the one before.
    /// </summary>
    Transform InstantiateChip(double betamt, Transform pfChip)
    {
		Transform ob = Instantiate(pfChip);
		ob.GetComponent<Image>().sprite = SpriteChips.First(x => x.name.Equals(betamt.ToString()));
		ob.SetParent(placement, false);
		ob.localScale = new Vector3(1, 1, 1);
		ob.position = chipPos;
		chipPos.Set(chipPos.x, chipPos.y + 0.01f, chipPos.z);
		ob.localEulerAngles = new Vector3(0, 0, 0);
		return ob;
	}

    /// <summary>
    /// Destroys the chip images of bet i; any error is logged and ignored.
    /// </summary>
    void removePlacedChips(List<betInfo> allBetsInfo, int i)
    {
        try
        {
            int index = 0;

			foreach (Transform temp in allBetsInfo[i].chipsPlaced)
			{
				index++;
				Destroy(temp.gameObject);
            }
        }
        catch (Exception e)
        {
            Debug.Log("while removing error");
        }
    }

    /// <summary>
    /// Breaks an amount into chip values greedily from 3000 down; the i++ cancels the loop's i-- so
    /// the same value can be used again. 3560 gives 3000, 500, 50 and 10. A remainder below 2 adds
    /// one more 2 chip and stops, so 8 gives 5, 2, 2 and 0.5 gives a single 2.
    /// </summary>
    List<double> FindChips(double betamt)
    {
        double[] chipsData = { 2, 5, 10, 50, 100, 500, 1000,3000};

        List<double> chipsplaced = new List<double>();

        for (int i = (chipsData.Length - 1); i >= 0; i--)
        {
            if (betamt >= chipsData[i])
            {
                chipsplaced.Add(chipsData[i]);
                betamt -= chipsData[i];
                if (betamt == 0)
                {
                    break;
                }
                i++;
            }
            else if (i == 0)
            {
                chipsplaced.Add(chipsData[i]);
                break;
            }
        }
        return chipsplaced;
    }

    /// <summary>
    /// Type 10 shows the neighbour group's total and other types show the spot's own total; nothing
    /// shows for 1 or less. Update then keeps the tooltip under the mouse.
    /// </summary>
    public void showToolTip(int _betType, String _betPos, Vector3 position, NERAllBetsMiniTimer betRegion)
    {
        if (_betType != 10)
        {
            double amt = getBetAmtOnPos(_betType, _betPos);
            if (amt > 1)
            {
                tooltip.SetActive(true);
                tooltip.transform.position = position;
                tooltip.GetComponentInChildren<Text>().text = amt + "";
                toolStatus = true;
            }
        }
        else
        {
            double amt = getNeighbourBetsAmt(betRegion);
            if (amt > 1)
            {
                tooltip.SetActive(true);
                tooltip.transform.position = position;
                tooltip.GetComponentInChildren<Text>().text = amt + "";
                toolStatus = true;
            }
        }
    }

    public void hideToolTip()
    {
        if (toolStatus)
        {
            tooltip.SetActive(false);
            tooltip.GetComponentInChildren<Text>().text = "";
            toolStatus = false;
        }

    }

    public Canvas parentCanvas;
	public Button ButtonHistory;
	public Button ButtonRules;
    public bool isWheelRotating = false;
    /// <summary>
    /// Runs from Update once a PMR result is flagged: it starts the spin, resyncs the clock and
    /// sends the result to the inner wheel and ball. A result that fails to parse raises the
    /// network alert.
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
        catch (Exception e)
        {
            checkNetWork1();
        }
        result = "";
        wheelResult = "";
    }
    /// <summary>
    /// Stores the MR win amount and hand id for CheckIfWheelHasStop. A hand id of "0" becomes
    /// "-----", which keeps the round out of the history. Clearing clr lets AppendPrevResultHere
    /// add this round's result.
    /// </summary>
    void resultAction(string winamount, string handid)
    {
        if (Application.loadedLevelName == loadLevelLabel1 || Application.loadedLevelName == loadLevelLabel2)
        {
            if (this.GetHashCode() == HashId)
            {
                winAmt = winamount;
                Debug.Log("result action handid is "+handid);
                try
                {
                    if (handid.Trim() != "0")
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
        }
    }

    /// <summary>
    /// Handles server extension replies only in this game's scenes and only in the instance
    /// recorded in HashId. PMR and MR are stored and flagged for Update, and TIME corrects tot.
    /// INVALID_BET, and MR with an invalid-time comment, show the type 10 alert, which leaves the
    /// table after 3 s. refreshChips routes a chip refresh by where tot sits in the cycle.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
		if (Application.loadedLevelName == loadLevelLabel1 || Application.loadedLevelName == loadLevelLabel2)
		{
            if (this.GetHashCode() == HashId)
            {
                String cmd = (string)((IDictionary<string, System.Object>)evt.Params)["cmd"];

                ISFSObject result = (SFSObject)((IDictionary<string, System.Object>)evt.Params)["params"];

                if (cmd == "PMR")
                {
                    try
                    {
                        // The close-up camera is switched on for the spin; stopCloseCam switches
                        // it off a second after the wheel stops.
                        var camera_pos = GetComponent<NERCloseCamMiniTimer>().camPosition;
                        camera_pos.GetComponent<Camera>().enabled = true;
                        wheelResult = result.GetUtfString("result");
						wheelResultArrived = true;
					}
                    catch (Exception e)
                    {
                        isinvalidres = true;
                        checkNetWork1();
                    }
                }

                else if (cmd == "MR")
                {
                    try
                    {
                        winamount = result.GetUtfString("winamount");
                        handid = result.GetUtfString("handid").Trim();
                        resultArrivedFlag = true;
                        refreshatend = false;
                        mrflag = true;
                        // realchips arrives as a string; it becomes the balance when the wheel
                        // stops.
                        arrivedBalance = double.Parse(result.GetUtfString("realchips"));
                    }
                    catch (Exception e)
                    {
                        isinvalidres = true;
                        checkNetWork1();
                    }
                    String comment = result.GetUtfString("comment");
                    if (comment.Equals("Request Arrived At Invalid Time", StringComparison.OrdinalIgnoreCase))
                    {
                        showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
                    }
                    if (comment.Trim().Equals("-1"))
                    {
                        showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
                    }
                }

                else if (cmd == "TIME")
                {
                    Debug.Log("sendspin flag is :" + sendFlag + "tot is " + tot);
                    String gameVariant = result.GetUtfString("game_name");
                    if (!(gameVariant.Trim().Equals(loadLevelLabel1, StringComparison.OrdinalIgnoreCase)
                        || gameVariant.Trim().Equals(loadLevelLabel2, StringComparison.OrdinalIgnoreCase)))
                    {
                        return;
                    }

					// In the normal case the reply replaces tot, unless it equals the second the
					// request was sent at. A request sent at 20 whose reply says 20 after tot has
					// reached 21 keeps 21. The else branch starts the counter coroutine only when
					// correction mode was not yet set.
					if (iscorrectionTime)
                    {
                        long temp_tot = result.GetInt("timer");
                        if (calsec != temp_tot)
                        {
                            tot = (int)temp_tot;
                        }
                        isTimeCalled = false;
                    }
                    else
                    {
                        tot = result.GetInt("timer");
                        StartCoroutine("miniTimerStart");
                        Debug.Log("start coroutine started"+tot);
                        iscorrectionTime = true;
                    }


                }

                else if (cmd == "INVALID_BET")
                {

                    if (result.GetUtfString("comment").Equals("Request Arrived At Invalid Time", StringComparison.OrdinalIgnoreCase))
                    {
						arrivedBalance = double.Parse(result.GetUtfString("realchips"));
						showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
                    }

                }
                else if (cmd == "refreshChips")
                {
                    if (Application.loadedLevelName == loadLevelLabel1 || Application.loadedLevelName == loadLevelLabel2)
                    {
                        // At 35, with MR in hand, the new realchips value is stashed for the wheel
                        // stop. Up to 30, the refresh amount accumulates and the button blinks.
                        // After 35, it accumulates only once the wheel has stopped; before that,
                        // realchips is stashed. Messages at 31 to 34 are ignored. Two refreshes of
                        // 100 and 50 leave refreshAmt at 150, with the blinking started once.
                        if (tot == totalTimer)
                        {
                            if (mrflag)
                            {
                                tempDBalance = result.GetDouble("realchips");
                                isRefreshChips = true;
                            }
					    }
                        else if (tot < redZone + 1 || tot > totalTimer)
                        {
                            if (tot > totalTimer)
						    {
							    if (refreshatend)
							    {
								    isRefreshChips = true;
								    if (!isRefreshTaken)
								    {
									    try
									    {
										    refreshAmt = result.GetDouble("refreshAmount");
										    isrefreshcame = true;
										    isRefreshTaken = true;
									    }
									    catch (Exception e)
									    {

									    }
								    }
								    else
								    {
									    double temp = result.GetDouble("refreshAmount");
									    refreshAmt = refreshAmt + temp;
								    }
							    }
							    else if (mrflag)
							    {
								    tempDBalance = result.GetDouble("realchips");
								    isRefreshChips = true;
							    }
						    }
						    else
						    {
							    isRefreshChips = true;
							    if (!isRefreshTaken)
							    {
								    try
								    {
									    refreshAmt = result.GetDouble("refreshAmount");
									    isrefreshcame = true;
									    isRefreshTaken = true;
								    }
								    catch (Exception e)
								    {

								    }
							    }
							    else
							    {
								    double temp = result.GetDouble("refreshAmount");
								    refreshAmt = refreshAmt + temp;
							    }
						    }
                        }
                    }
                }
            }
		}
    }
   
    /// <summary>
    /// Sends the whole table under MDOS with the MD command and clears the send request.
    /// </summary>
    public override void SendBetDetails()
    {
        sendFlag = false;
        emptyflag = false;
        SFSObject sfsObject = new SFSObject();
        sfsObject.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", sfsObject, sfxServer.LastJoinedRoom));
    }
    /// <summary>
    /// Sends the same request with an empty list, for a round with nothing on the table.
    /// </summary>
    public void SendEmptyBetDetails()
    {
        sendFlag = false;
        emptyflag = true;
        totalBetLabel.text = "0";
        SFSObject sfsObject = new SFSObject();
        sfsObject.PutSFSArray("MDOS", new SFSArray());
        sfxServer.Send(new ExtensionRequest("MD", sfsObject, sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Only the first position is used: it sets the inner wheel and ball target and is kept in
    /// m_sBallPos for history.
    /// </summary>
    public void DestFinalWheelPosition(string r1Pos, string r2Pos = "", string r3Pos = "")
    {
        nInnerWheel = int.Parse(r1Pos);
        innerWheel.SetResult(nInnerWheel);
        ballManager.SetPosition(int.Parse(r1Pos));

        m_sBallPos = r1Pos;
        r1Pos = "";

    }
	/// <summary>
	/// Runs once. Each past result is shown on the result display and then copied into the
	/// recent-results label. A value that fails to parse is logged, and the display's current text
	/// is still appended.
	/// </summary>
	void pastResult()
	{
		if (ispastResult)
		{

			ispastResult = false;
			if (networkManager.gamePastResult.Count > 0)
			{
				
				foreach (String temp in networkManager.gamePastResult)
				{
					try
					{
						int intTemp = int.Parse(temp);
						results.ShowPastResult(intTemp);
					}
					catch
					{
						Debug.Log("exception came in pastresult");
					}
					AppendPrevPastResult();
				}
			}
		}
	}
	/// <summary>
	/// Keeps at most 15 entries by dropping the oldest before adding, then rebuilds the label by
	/// concatenation.
	/// </summary>
	void AppendPrevPastResult()
	{
		if (pr.Count > 14)
		{
			pr.RemoveFirst();
		}
		pr.AddLast(results.previewsResult);
		previousResultsLabel.text = "";
		int count = 0;
		foreach (String temp in pr)
		{
			if (count < 15)
			{
				previousResultsLabel.text += temp;
			}
			count++;
		}
		results.resultsLabel.text = "";
	}
	/// <summary>
	/// Clears only the win and hand id labels; the recent-results list is untouched.
	/// </summary>
	void AppendPrevResult()
	{
		
		hid.text = "";
		winLabel.text = "";
	}
	/// <summary>
	/// clr makes the append happen once per result; resultAction and the no-MR path in
	/// CheckIfWheelHasStop reset it.
	/// </summary>
	void AppendPrevResultHere()
	{
		if (clr)
		{
		}
		else
		{
			if (pr.Count > 14)
			{
				pr.RemoveFirst();
			}
			pr.AddLast(results.previewsResult);
			previousResultsLabel.text = "";
			int count = 0;
			foreach (String temp in pr)
			{
				if (count < 15)
				{
					previousResultsLabel.text += temp;
				}
				count++;
			}
			clr = true;
		}
	}

	

	/// <summary>
	/// Resets the ball, loops the spin sound, hides the bet buttons and records the table total in
	/// prevBetTotal. bIsnewBet turns false, so next round these chips count as an unpaid replay.
	/// </summary>
	public override void StartWheelRotation()
	{
        sendSpin = false;
        GetComponent<NERCloseCamMiniTimer>().m_bGetBallPos = false;
        NERBaseRotationMiniTimer.m_bkeepRotating = false;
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
		rebetButton.SetActive(false);
		bIsnewBet = false;
    }

	/// <summary>
	/// Selects the 2 chip. The betChips index is lastBetChip - 1, with 0 meaning no chip selected.
	/// The previous chip goes back to normal size and becomes clickable again, while the new one is
	/// enlarged to 1.3 and made non-clickable. The other AddChip methods do the same with their own
	/// value and index.
	/// </summary>
	public void AddChip2()
	{
		betAmt = 2;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 1;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 1;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Index 2, value 5.
	/// </summary>
	public void AddChip5()
	{
		betAmt = 5;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 2;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 2;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Index 3, value 10.
	/// </summary>
	public void AddChip10()
	{
		betAmt = 10;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 3;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 3;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	public void AddChip50()
	{
		betAmt = 50;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 4;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 4;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	public void AddChip100()
	{
		betAmt = 100;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 5;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 5;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	public void AddChip500()
	{
		betAmt = 500;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 6;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 6;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	public void AddChip1k()
	{
		betAmt = 1000;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 7;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 7;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Index 8, value 3000, the largest value FindChips uses.
	/// </summary>
	public void AddChip3k()
	{
		betAmt = 3000;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1, 1, 1);
			lastBetChip = 8;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 8;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// Removes every entry from the end of allBets and destroys all chip images. The total is
	/// refunded only when bIsnewBet shows it was debited this round; a pending replay is dropped
	/// without refund because it was never paid. prevBetTotal keeps the cleared total before
	/// totalBet drops to 0, and all round flags and per-number shares are reset.
	/// </summary>
	protected override void ClearAllBetOnTable()
	{
		int i = allBets.Size();
		int index = allBets.Size() - 1;
		
		while (allBets.Size() != 0)
		{
			
			allBets.RemoveElementAt(index);
			index = allBets.Size() - 1;
		}
		foreach (betInfo ob in allBetsInfo)
		{
			foreach (Transform trans in ob.chipsPlaced)
			{
				Destroy(trans.gameObject);
			}
		}
		allBetsInfo.Clear();
		if (bIsnewBet)
		{
			dBalance += totalBet;
			balanceLabel.text = string.Format("{0:00.00}", dBalance+ fractdBalance)
			;
		}
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = "";

		winLabel.text = "";
		hid.text = "";
		results.ClearBet();
		bIsRebetNSpinOn = false;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		bIsnewBet = true;
        bIsInitbet = true;
		bIsRebet = false;
		rebetButton.SetActive(false);
		isdisable = false;
		initmaxbets();
	}

	/// <summary>
	/// Runs when the wheel stops. With an MR reply, the win is rounded to two decimals (10.456
	/// shows as 10.46), shown in green when positive, and logged to history unless the hand id is
	/// "-----". The balance is then replaced by the MR balance or, if a refresh was pending, by the
	/// stashed refresh balance. Without an MR reply the result is still appended and the type 10
	/// alert leaves the table.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
        
		numWheelStopMoving++;
		int StopCount = 0;

        if (numWheelStopMoving >= StopCount)
        {
            if (bIsSpAmRoulette)
                GetComponent<NERCloseCamMiniTimer>().SetCamPosition();

            numWheelStopMoving = 0;
            if (mrflag)
			{
				double tempAmt = double.Parse(winAmt);
                winAmt = Math.Round(tempAmt,2)+"";
				m_sWon = winAmt;
			if (!m_sHandID.Equals("0"))
			{

				if (tempAmt > 0)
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
						HistoryContent();
					}

				hideToolTip();
				
			}
			else
			{
				winLabel.text = "";
				hid.text = "-----";
			}
			// 275.4 becomes dBalance 275 and fractdBalance about 0.4; a stashed refresh balance is
			// used once and then cleared.
			if (!isRefreshChips )
            {
				double_dBalance = arrivedBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;//Array creation with 2 decimal points

			}
			else
			{
				double_dBalance = tempDBalance;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;//Array creation with 2 decimal points
				tempDBalance = 0;
				isRefreshChips = false;
				
			}

                balanceLabel.text = string.Format("{0:00.00}", dBalance+ fractdBalance)
;
				AppendPrevResultHere();
            }
            else
			{
				clr = false;
				AppendPrevResultHere();
                showAlertBox("Network Is Unstable To Fetch Results", 10);
			}

            // Chips are hidden, not destroyed, so Rebet can show them again next round.
            if (allBetsInfo != null)
			{
				foreach (betInfo ob in allBetsInfo)
				{
					foreach (Transform trans in ob.chipsPlaced)
					{
						trans.gameObject.SetActive(false);
					}
				}
			}
			hideToolTip();
            isdisable = true;
            bIsWheelRotating = false;
            isWheelRotating = false;
			mrflag = false;
			// From here on, refreshChips messages after tot 35 go to the refresh button.
			refreshatend = true;
			
			winAmt = "";
		}
		StartCoroutine("stopCloseCam");

	}


    /// <summary>
    /// Switches off the close-up camera one second after the wheel stops.
    /// </summary>
    IEnumerator stopCloseCam()
    {
        yield return new WaitForSeconds(1f);
        this.GetComponent<NERCloseCamMiniTimer>().camPosition.GetComponent<Camera>().enabled = false;
        stopCloseCamCR();
    }

    void stopCloseCamCR()
    {
        StopCoroutine("stopCloseCam");
    }

    /// <summary>
    /// An alert that hides itself after 2 s.
    /// </summary>
    public void ShowTweenLabel(String label)
    {

        showAlertBox(label, 1);
    }

    public void ShowTweenLabel1(String label)
    {
        alert.text = "Alert !";
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = label;
        StartCoroutine(HideAlert());
    }
    /// <summary>
    /// Removes the first bet matching the type and position from both lists at the same index and
    /// destroys its chips. Normally its amount is refunded. With a replay pending, the removed
    /// amount is dropped from the total and the rest is debited: removing 60 from a 100 replay
    /// debits 40 and ends replay mode.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
		SFSObject bet = new SFSObject();
		int i = 0;
		bool isBetexist = false;
		for (; i < allBets.Size(); i++)
		{
			bet = (SFSObject)allBets.GetSFSObject(i);
			
			if (bet.GetInt(betType) == _betType && bet.GetUtfString(betPosition) == _betPos)
			{
				if (!bIsRebetNSpinOn)
				{
					double amt = bet.GetDouble(betAmount);
					int[] theson = getnos(_betType, int.Parse(_betPos));
					clearBetamountsArray(theson, amt);
					totalBet -= amt;
					totalBetLabel.text = totalBet.ToString()
					;
					dBalance += amt;
					balanceLabel.text = string.Format("{0:00.00}", dBalance+ fractdBalance)
					;
				}
				else
				{
					double amt = bet.GetDouble(betAmount);
					int[] theson = getnos(_betType, int.Parse(_betPos));
					clearBetamountsArray(theson, amt);
					totalBet -= amt;
					if (!bIsnewBet) {
						prevBetTotal = 0;
						dBalance -= totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
						
					}
					totalBetLabel.text = totalBet.ToString()
					;
					prevBetTotal = totalBet;
				}
				balanceLabel.text = string.Format("{0:00.00}", dBalance+ fractdBalance)
				;
				foreach (Transform temp in allBetsInfo[i].chipsPlaced)
				{
					Destroy(temp.gameObject);
				}
				isBetexist = true;
				break;
			}
		}
		if (isBetexist)
		{
			allBets.RemoveElementAt(i);
			allBetsInfo.RemoveAt(i);
			if (bIsTableMaxBetLimit)
			{
				bIsTableMaxBetLimit = false;
			}
		}
		// Clear and Double disappear when the last bet is gone.
		try
		{
			if (allBets.Size() <= 0 || allBets == null)
			{
				clearButton.SetActive(false);
				doubleButton.SetActive(false);
			}
		}
		catch(Exception e)
		{

		}
	}

	/// <summary>
	/// Refused while spinning or while a refresh waits to be accepted; otherwise the table is
	/// cleared only while bets are accepted.
	/// </summary>
	public void ClearAllBet()
	{
		if (isWheelRotating)
		{
			ShowTweenLabel("Please wait");
		}
		else
		{
			if(isRefreshChips)
			{
				ShowTweenLabel("Accept Refresh Amount");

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
					ShowTweenLabel("No More Play Please");
				}
			}
		}
    }

    void AnimateChipClear()
    {
        StartCoroutine("WaitAndClear");
    }
    void RestorePreviousResults()
    {
        previousResultsLabel.text = "";
    }
    /// <summary>
    /// Clears the table after a zero wait, which defers it by one frame.
    /// </summary>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(0);
        ClearAllBetOnTable();
    }

    /// <summary>
    /// Pays for last round's chips again: the hidden chips are shown, totalBet is debited, and
    /// bIsRebet makes FixedUpdate send them unchanged. If the balance is short, the table is
    /// cleared instead.
    /// </summary>
    public void Rebet()
	{
		if (!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
		}
		else
		{
			if (isRefreshChips)
			{
				ShowTweenLabel("Accept Refresh Amount");

			}
			else
			{
				if (!bIsWheelRotating)
				{
					if ((dBalance - totalBet) >= 0)
					{
						dBalance -= totalBet;
						balanceLabel.text = string.Format("{0:00.00}",dBalance+ fractdBalance)
;
						bIsnewBet = true;
                        bIsInitbet = false;
						AppendPrevResult();

						results.ClearBet();
						bIsRebetNSpinOn = false;

						rebetButton.SetActive(false);
						clearButton.SetActive(true);
						doubleButton.SetActive(true);

						foreach (betInfo ob in allBetsInfo)
						{
							foreach (Transform trans in ob.chipsPlaced)
							{
								trans.gameObject.SetActive(true);
							}
						}
						totalBetLabel.text = prevBetTotal.ToString()
						;
						bIsRebet = true;
						winLabel.text = "";
					}
					else
					{
						ShowTweenLabel("Insufficient Balance");
						rebetButton.SetActive(false);
						ClearAllBet();
					}
				}
			}
		}
	}



		/// <summary>
		/// True when doubling any bet would exceed its max: 60 with max 100 gives 120 and blocks,
		/// while 50 gives exactly 100 and is allowed.
		/// </summary>
		public bool isAnyBetReachedMaxBet()
		{
			bool flag = false;
			SFSObject bet = new SFSObject ();
        for (int i = 0; i < allBets.Size(); i++)
			{
			if(flag)
			{
				break;
			}
			
			bet = (SFSObject)allBets.GetSFSObject (i);
			double oldbetamt = (double)bet.GetDouble (betAmount);
			double newbetamt = (double)0 + bet.GetInt (maxbetlimit);
			if (oldbetamt+oldbetamt> newbetamt)
			{
				flag = true;
			}
			}
		return flag;
	}

	/// <summary>
	/// Returns true when every number's share can be doubled within STRAIGHTMAX; DoubleBet refuses
	/// when it returns false, for example with a share of 5,001.
	/// </summary>
	bool isStriaghtPlayReached()
	{

		bool istrue = true;
		for (int i=0;i<doublearrbets.Length && istrue;i++ )
		{

			if (((doublearrbets[i])+(doublearrbets[i]))>STRAIGHTMAX)
			{
				istrue = false;
			}
			
		}
		return istrue;

	}

	/// <summary>
	/// Doubles every bet. With a replay pending, the balance must cover the old total and the
	/// doubling, so 100 on the table needs 200 and a balance of 150 is refused; otherwise the old
	/// total is debited first. A bet already at its max is skipped with a message. A bet that would
	/// pass its max is topped up to it (70 with max 100 adds 30), and any other bet adds its own
	/// amount. Chip stacks are rebuilt and the per-number shares doubled.
	/// </summary>
	public void DoubleBet()
	{
		if (isWheelRotating)
		{
			ShowTweenLabel("Please wait");
		}
		else
		{
			if (!BetAcceptFlag)
			{
				ShowTweenLabel("No More Play Please");
			}
			else
			{
				if (isRefreshChips)
				{
					ShowTweenLabel("Accept Refresh Amount");

				}
				else
				{
					if (!isStriaghtPlayReached())
					{
						ShowTweenLabel("Max Straight Bet Reached ");
						return;
					}
					if (isAnyBetReachedMaxBet())
			{
						ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
						return;
			}
					if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
			{
						ShowTweenLabel("Insufficient Balance!");
						return;
			}
					if (!bIsWheelRotating &&(dBalance - totalBet)>=0)
			{
						if (((dBalance - (totalBet)) >= 0) && (bIsnewBet == false))
						{
							dBalance -= totalBet;
						}
						bIsnewBet = true;

						results.ClearBet();
						AppendPrevResult();
						bIsRebetNSpinOn = false;
						SFSObject allbet = new SFSObject();
						for (int i = 0; i < allBets.Size(); i++)
						{
							double oldbetamt = (double)((SFSObject)allBets.GetSFSObject(i)).GetDouble(betAmount);
							if (totalBet >= maxTotalBetLimit)
							{
								return;
							}
							if (oldbetamt == allBetsInfo[i].maxBet)
							{
								ShowTweenLabel("Max Bet Limit Reached!");
							}
							else
							{
								double tempTotal = oldbetamt;
								if ((oldbetamt+ oldbetamt) >= allBetsInfo[i].maxBet)
								{
									tempTotal = allBetsInfo[i].maxBet - oldbetamt;
									totalBet += (double)tempTotal;
									oldbetamt = (double)allBetsInfo[i].maxBet;//maximum Bet from list
									dBalance -= (double)tempTotal;
									if (dBalance < 0)
									{
										return;
									}
									balanceLabel.text = string.Format("{0:00.00}",dBalance+ fractdBalance)
									;
								}
								else
								{
									totalBet += (double)oldbetamt;
									dBalance -= (double)oldbetamt;
									if (dBalance < 0)
									{
										return;
									}
									balanceLabel.text = string.Format("{0:00.00}",dBalance+ fractdBalance)
									;
									oldbetamt += oldbetamt;
								}
								if (totalBet > maxTotalBetLimit)
								{
									oldbetamt = maxTotalBetLimit - (totalBet - oldbetamt);
									totalBet = maxTotalBetLimit;
									bIsTableMaxBetLimit = true;

								}
								totalBetLabel.text = totalBet.ToString()
								;

								List<Transform> chips = allBetsInfo[i].chipsPlaced;
								// The rebuilt stack starts where the old first chip was.
								chipPos = chips[0].position;
								removePlacedChips(allBetsInfo, i);

								try
								{
									List<double> chipAmts = FindChips(oldbetamt);
									List<Transform> obTrans = new List<Transform>();
									foreach (double amount in chipAmts)
									{
										obTrans.Add(InstantiateChip(amount, pfChipPlaced));

									}
									allBetsInfo[i] = new betInfo(obTrans, null, allBetsInfo[i].maxBet);

								}
								catch (Exception e)
								{
									Debug.Log("exception in double bet");
								}
								allBets.GetSFSObject(i).PutDouble(betAmount, oldbetamt);
							}
						}
						doubleStriaghtBets();
					}
			else if (!BetAcceptFlag)
					{
						ShowTweenLabel("No More Play Please");
					}
				}
			}
		}
	}


	/// <summary>
	/// Doubles every per-number share to match a doubled table.
	/// </summary>
	void doubleStriaghtBets()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
		{
			doublearrbets[i] *= 2;
		}
		}


		/// <summary>
		/// Accepts a pending refresh: the blinking stops and the refresh amount joins the balance.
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
    /// Adds refreshAmt and splits the balance again: dBalance 120, fractdBalance 0.5 and a refresh
    /// of 30 give 150.5, so 150 and 0.5.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
		isRefreshChips = false;
        RefreshButton.SetActive(false);
		dBalance = dBalance + refreshAmt;
		refreshAmt = 0;
		double_dBalance =(double)dBalance+fractdBalance;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;//Array creation with 2 decimal points
		balanceLabel.text = string.Format("{0:00.00}",dBalance+ fractdBalance)
		;
		isRefreshTaken = false;
	}

    /// <summary>
    /// timer2 starts positive and never changes, so the loop runs until StopCoroutine. The sprite
    /// alternates every 0.4 s, and the refresh is accepted on its own once tot enters 30–34.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer2 = 0;
        timer2 += Time.deltaTime;

        while (timer2 > 0)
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

   

    /// <summary>
    /// Leaves the room, asks for chips and removes the server listener; isleavetable makes the next
    /// Update load the main menu.
    /// </summary>
    public void LevelSelect()
	{
		isleavetable = true;
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		reset();
	}
	
	/// <summary>
	/// Shows the type 2 network alert, which returns to login after 3 s.
	/// </summary>
	public void quitApplicationHere()
	{
		showAlertBox("Please Wait Network is not Responding", 2);
	}
	
	void sendLeaveTableCommand()
	{
	}
	/// <summary>
	/// Loads the main menu scene and destroys this component.
	/// </summary>
	void loadLobby()
	{
		Application.LoadLevel("MainMenu");
		Destroy(this);
		
	}
	
	void reset()
	{
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}

    /// <summary>
    /// Subtracts an even share of a removed bet from each covered number, skipping any number whose
    /// rounded share is below the rounded portion. Removing 30 from a street takes 10 from each of
    /// its three numbers.
    /// </summary>
    void clearBetamountsArray(int[] clearson, double betamt)
    {
        double denominator = (double)clearson.Length;
        double singlebetamt = betamt / denominator;
        for (int i = 0; i < clearson.Length; i++)
        {
            if (Math.Round(doublearrbets[clearson[i]])>= Math.Round(singlebetamt))
            {
				doublearrbets[clearson[i]] -= singlebetamt;
            }
          }
         }

    void updatePayoutsDetails()
    {
    }

       /// <summary>
       /// Lists the numbers a bet covers, by type and position. Type 0 positions 1–6 give 18
       /// numbers each: 1 gives 1,3,5,7,9,12,14,16,18,19,21,23,25,27,30,32,34,36, 2 gives the rest
       /// of 1–36, 3 the even numbers, 4 the odd numbers, 5 gives 1–18 and 6 gives 19–36. Type 1 is
       /// the position itself, and type 3 a row of three (1 gives 1,2,3). Unlisted combinations
       /// return null.
       /// </summary>
       public int[] getnos(int bettype, int betpos)
        { int[] returnedson;
            switch (bettype)
            {
                case 0 : switch (betpos)
                {
                        case 1: 
                            {
                                int[] eveness = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    if (i < 5 || (i > 8 && i < 14))
                                        eveness[i] = 2 * i + 1;
                                    else
                                        eveness[i] = 2 * (i + 1);
                                }
                           return eveness;
                            }
                      case 2: 
                            {
                                int[] oddness = new int[18];
                                for (int i = 0; i < 18; i++)
                                {
                                    if (i < 5 || (i > 8 && i < 14))
                                        oddness[i] = 2 * (i + 1);
                                    else
                                        oddness[i] = 2 * i + 1;
                                }
                                return oddness;
                            }
                        case 3: 
                            {
                                int[] red = new int[18];
                                for (int i = 0; i < 18; i++)
                                red[i] = 2 * (i + 1);
                            return red;
                            }
                        case 4: 
                            {
                                int[] black = new int[18];
                                for (int i = 0; i < 18; i++)
                                black[i] = 2 * i + 1;
                            return black;
                            }
                        case 5: 
                            {
                                int[] one2eighteen = new int[18];
                                for (int i = 0; i < 18; i++)
                                one2eighteen[i] = i + 1;
                            return one2eighteen;
                            }
                        case 6: 
                            {
                                int[] nineteen2thrity6 = new int[18];
                                for (int i = 0; i < 18; i++)
                                nineteen2thrity6[i] = i + 19;
                            return nineteen2thrity6;
                            }
                    }break;
                    case 1: returnedson = new int[1]{betpos};
                         return returnedson;
                    // Split positions come in ranges. 1–11 pair n with n+3 (1 gives 1,4), and
                    // 12–22 and 23–33 do the same one and two columns over (12 gives 2,5; 23 gives
                    // 3,6). 34–66 pair neighbours in a row (34 gives 1,2; 46 gives 2,3).
                    case 2 : returnedson = new int[2];
                        if (((betpos - 1) / 11) == 0)
                        {
                        returnedson[0] = 3*betpos - 2;
                        returnedson[1] = 3 * betpos + 1;
                        }
                    else if (((betpos - 1) / 11) == 1)
                    {
                        returnedson[0] = 3 * (betpos - 11) - 1;
                        returnedson[1] = 3 * (betpos - 11) + 2;
                    }
                    else if (((betpos - 1) / 11) == 2)
                    {
                        returnedson[0] = 3 * (betpos-22);
                        returnedson[1] = 3 * (betpos - 22) + 3;
                    }
                    else if (((betpos - 1) / 11) >= 3 && ((betpos - 1) / 11) <= 5)
                    {
                        returnedson[0] = 3 * ((betpos - 34) % 12) + 1 + ((betpos - 34) / 12);
                        returnedson[1] = 3 * ((betpos - 34) % 12) + 2 + ((betpos - 34) / 12);
                    }
                    return returnedson;
                      case 3 : returnedson = new int[3]{3 * betpos - 2, 3 * betpos - 1, 3 * betpos};
                        return returnedson;
                        
                    // Corners below 12: n gives 3n-2, 3n-1, 3n+1 and 3n+2 (1 gives 1,2,4,5). From
                    // 12, the (n+1) mod 12 offset is used instead (12 gives 2,3,5,6).
                    case 4: returnedson = new int[4];
                        if (betpos < 12)
                        {
                            returnedson[0] = 3*betpos - 2;
                            returnedson[1] = 3 * betpos - 1;
                            returnedson[2] = 3 * betpos + 1;
                            returnedson[3] = 3 * betpos + 2;
                        }
                        else
                        {
                            returnedson[0] = 3 * ((betpos + 1) % 12) - 1;
                            returnedson[1] = 3 *((betpos+1) % 12)+0;
                            returnedson[2] = 3 * ((betpos + 1) % 12) + 2;
                            returnedson[3] = 3 * ((betpos + 1) % 12) + 3;
                        }
                        return returnedson;
                    // Each of these positions includes 0, and position 1 adds index 37, which
                    // HistoryContent shows as 00.
                    case 5: switch (betpos)
                        {
                           case 1: returnedson = new int[]{0,37};
                                return returnedson;
                            case 2: returnedson = new int[]{0,1};
                                return returnedson;
                            case 3: returnedson = new int[]{0, 2};
                                return returnedson;
                            case 5: returnedson = new int[]{3, 0};
                                return returnedson;
                            case 6: returnedson = new int[]{0, 1, 2};
                                return returnedson;
                            case 8: returnedson = new int[]{2, 0, 3};
                                return returnedson;
                            case 9: returnedson = new int[]{0, 1, 2, 3};
                                return returnedson;
                        }break;       
                    // Six consecutive numbers: 1 gives 1–6, 2 gives 4–9.
                    case 6: returnedson = new int[6]{3 * betpos - 2, 3 * betpos - 1, 3 * betpos, 3 * betpos + 1, 3 * betpos + 2, 3 * betpos + 3};
                            return returnedson;
                    // Dozens 1–12, 13–24 and 25–36; type 8 gives every third number, so column 1
                    // is 1,4,…,34.
                    case 7: switch (betpos)
                        {
                            case 1: returnedson = new int[12];
                                for (int i = 0; i < 12; i++) returnedson[i] = i + 1;
                                return returnedson;
                            case 2: returnedson = new int[12];
                                for (int i = 0; i < 12; i++) returnedson[i] = 12 + (i + 1);
                                return returnedson;
                            case 3: returnedson = new int[12];
                                for (int i = 0; i < 12; i++) returnedson[i] = 24 + (i + 1);
                                return returnedson;
                        }break;
                    case 8: switch (betpos)
                        {
                            case 1: returnedson = new int[12];
                                for (int i = 0; i < 12; i++) returnedson[i] = 3*i+1;
                                return returnedson;
                            case 2: returnedson = new int[12];
                                for (int i = 0; i < 12; i++) returnedson[i] = 3 * i + 2;
                                return returnedson;
                            case 3: returnedson = new int[12];
                                 for (int i = 0; i < 12; i++) returnedson[i] = 3 * i + 3;
                                return returnedson;                   
                        }break;
                        default: return null;
                                 }
                                 return null;
            }

        /// <summary>
        /// Exposes the selected chip value, the table-limit flag and the spin flag through the base
        /// class's overrides.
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
    }
