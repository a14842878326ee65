/*
 * Runs one timed roulette table scene. A seconds counter, tot, is kept in step with server TIME
 * replies and drives FixedUpdate through four phases: an open betting window, a closing red zone,
 * one automatic bet submission, and a pause after the spin before tot wraps to zero. Chip clicks
 * go through AddSFSBetObject, which checks limits and balance, deducts from the local balance and
 * records each bet twice, at the same index: as an SFSObject in allBets for the server and as chip
 * objects in allBetsInfo. OnGameMoveResponse parks server results in fields for Update, which
 * starts the wheel, and CheckIfWheelHasStop settles win, balance and history once the wheel halts.
 * Rebet, double, remove and clear all work on the same two lists and on the per-number totals in
 * doublearrbets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NERGameLogicTimer : NERGameManagerTimer
{
	private double double_dBalance = 0.0;

	/// <summary>
	/// Whole-number part of the balance. Bets are deducted from it and refunds added to it, and the
	/// displayed balance is this plus fractdBalance; e.g. 1234.56 splits into 1234 and about 0.56.
	/// </summary>
	private double dBalance = 0.0;

	private double fractdBalance = 0.0;

	private bool IsWheelCameraOn = false;

	public string num = "0";

	private string winAmt = "0";

	/// <summary>
	/// Second of the round from which FixedUpdate submits the bets, once, up to totalTimer.
	/// </summary>
	private int deltatime = 41;

	/// <summary>
	/// Length of the betting window in seconds of tot; the time left shown is totalTimer - tot.
	/// </summary>
	public int totalTimer = 50;

	/// <summary>
	/// refreshChips banks top-ups straight away only while tot is at most this value, and
	/// blinkButton accepts a pending refresh itself once tot reaches it.
	/// </summary>
	private int redZone = 40;

	/// <summary>
	/// FixedUpdate submits bets only when this or bIsRebet is set; otherwise it clears the table
	/// and sends an empty list. It is cleared after the first nonzero submission and set again by
	/// ClearAllBetOnTable.
	/// </summary>
	private bool bIsInitbet = true;

	/// <summary>
	/// True when the bets on the table were paid for in the current round. StartWheelRotation
	/// clears it, so later code knows the chips belong to the spun round and must charge or drop
	/// them before reuse.
	/// </summary>
	private bool bIsnewBet = true;

	private bool emptyflag = true;

	private double minBetAmount = 2.0;

	private string loadLevelLabel2 = "RouletteNeighboursTimer";

	private string loadLevelLabel1 = "ERouletteTimer";

	public Transform wheelPanel;

	public NERBaseRotationTimer innerWheel;

	public NERBaseRotationTimer baseWheel;

	public GameObject ForWheelCameraON;

	public GameObject NewWheelPanel;

	public GameObject WheelObj;

	private NERShowResultsTimer results;

	private NERAllBetsTimer allBetsTimer;

	public GameObject clearButton;

	public GameObject rebetButton;

	public GameObject doubleButton;

	public Text paidAmt;

	public Text winLabel;

	public TextMeshProUGUI previousResultsLabel;

	public Text balanceLabel;

	public Text playerIDLabel;

	public Text ReloginLabel;

	public Image ResultLabelField;

	private double arrivedBalance = 0.0;

	public Transform ballPosition;

	/// <summary>
	/// Amount staked per number, indexed 0 to 37, with every multi-number bet spread evenly across
	/// the numbers it covers; backs the STRAIGHTMAX checks.
	/// </summary>
	private double[] doublearrbets = new double[38];

	private bool individualMaxFlag;

	private bool totalMaxFlag;

	/// <summary>
	/// Cap on the spread amount any single number may carry.
	/// </summary>
	private double STRAIGHTMAX = 10000.0;

	private double OUTSTRAIGHTMAX = 50000.0;

	private bool waitFlag = true;

	/// <summary>
	/// Second at which the round wraps: setRalvoniaLucky36TimerValue resets tot to 0 once it
	/// reaches this value.
	/// </summary>
	private int wlglucky36timervalue = 59;

	public AudioClip clipSound;

	public AudioClip SpinSounds;

	protected Vector3 baseBallPosition;

	/// <summary>
	/// Keys are the names of grouped bet regions; values are comma lists of indices into betRegions
	/// that are bet together.
	/// </summary>
	private IDictionary<int, string> numberNames = new Dictionary<int, string>();

	private NERBallSpeedManagerTimer ballManager;

	protected int numWheelStopMoving = 0;

	private int nInnerWheel = 0;

	/// <summary>
	/// Recent results shown in previousResultsLabel, at most ten, oldest first.
	/// </summary>
	private LinkedList<string> pr = new LinkedList<string>();

	private LinkedList<string> handslist = new LinkedList<string>();

	private bool ispastResult = true;

	private Vector3 chipPos = Vector3.zero;

	private bool isMenuClosed = true;

	private bool isEntered = true;

	private bool bIsRebet = false;

	public bool bIsSpAmRoulette = false;

	private GameObject pinkCircle;

	private Timer t;

	/// <summary>
	/// Seconds elapsed in the current round. timerStart increments it, server TIME replies
	/// overwrite it and setRalvoniaLucky36TimerValue wraps it to 0.
	/// </summary>
	private int tot;

	private bool sendSpin;

	private bool sendFlag;

	private bool sentStatusFlag;

	public Text TimerLabel;

	private bool finalRotationFlag;

	private bool totInitFlag;

	/// <summary>
	/// True only in the green and yellow parts of the window; Rebet, DoubleBet and ClearAllBet
	/// refuse while it is false.
	/// </summary>
	private bool betAcceptFlag = false;

	private bool bIsRebetNSpinOn = false;

	private bool isWindowopend = false;

	private double tempDBalance;

	public bool isRefreshChips;

	public GameObject RefreshButton;

	private double refreshAmt;

	/// <summary>
	/// Marks that a first refresh amount was stored this round, so later amounts are added to it
	/// rather than replacing it.
	/// </summary>
	private bool isRefreshTaken;

	public GameObject m_gRulesWindow;

	public GameObject AlertBox;

	private GameObject AlertLabel;

	public Text alert;

	private GameObject[] m_gDisableClick;

	private GameObject[] m_gBetRegion;

	private GameObject m_gHistory;

	public Text m_lBallPosLabel;

	public Text m_lPlayLabel;

	public Text m_lWonLabel;

	public Text m_lNoLabel;

	public Text m_lHandIDLabel;

	public string m_sBallPos;

	public string m_sWon;

	public string m_sHandID;

	private int flag;

	/// <summary>
	/// Running row number written into the history window.
	/// </summary>
	private int count;

	/// <summary>
	/// Guards AppendPrevResultHere so each result enters the previous-results strip once; it is
	/// cleared when a result message arrives.
	/// </summary>
	private bool clr;

	/// <summary>
	/// Bet type codes, matching the cases getnos switches on.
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

	private bool isclearenable;

	/// <summary>
	/// Set when an MR result message arrives and cleared after CheckIfWheelHasStop settles it; if
	/// it is unset at the stop, a network alert is shown instead.
	/// </summary>
	private bool mrflag;

	private bool totflag;

	private bool iscorrectionTime;

	private bool isTimeCalled;

	/// <summary>
	/// Last tot value at which a time sync was requested, so the sync points at seconds 30 and 49
	/// fire once each.
	/// </summary>
	private int calsec;

	private Transform placement;

	[SerializeField]
	private NERAllBetsTimer[] betRegions;

	public Transform pfChipPlaced;

	public GameObject androidIcon;

	public Text appMessage;

	public Button ButtonMenu;

	public Button ButtonHistory;

	public Button ButtonRules;

	[SerializeField]
	protected GameObject raycastMenu;

	public Button ButtonLeave;

	[SerializeField]
	private Button historybtn;

	[SerializeField]
	private Button rulesbtn;

	[SerializeField]
	private Button closebtn;

	private Tween historyBtnTween;

	private Tween rulesBtnTween;

	private Tween closeBtnTween;

	public bool isWheelRotating;

	public GameObject m_CUICamera;

	public Text hid;

	public Transform ChipObj;

	private bool isdisable;

	public GameObject otherScript;

	private BingoAtlas bingoAtlas;

	public Text payoutforstraight;

	public Text payoutforsplit;

	public Text payoutforstreet;

	public Text payoutforcorner;

	public Text payoutfordozen;

	public Text payoutforevenodd;

	public Text payoutforsix;

	/// <summary>
	/// Set after a wheel stop and cleared at the end of the window or when a new result arrives. It
	/// decides whether a refresh after the window is banked as an amount or taken as a replacement
	/// balance.
	/// </summary>
	private bool refreshatend;

	public GameObject m_gUICam;

	private Observer observer1;

	private bool isleavetable;

	private bool isleavetableClick;

	private bool isrefreshcame;

	private bool isinvalidres;

	private bool toolStatus;

	[SerializeField]
	private GameObject tooltip;

	public Canvas parentCanvas;

	private bool blinkstart;

	public int alertType;

	private Coroutine alertBoxHiding;

	private float aspect;

	private int correction;

	/// <summary>
	/// This field and the flags below are written by OnGameMoveResponse and consumed by Update on
	/// the next frame.
	/// </summary>
	private string wheelResult;

	private string handid;

	private string winamount;

	private bool resultArrivedFlag;

	private bool wheelResultArrived;

	private bool Insuff;

	private bool NowVanishHisNWin;

	[SerializeField]
	private Transform startPos;

	[SerializeField]
	private Transform endPos;

	[SerializeField]
	private RotateCoroutine newWheelBallManager;

	[SerializeField]
	private NeighboursTableBetRegion NeighbourbetTable;

	/// <summary>
	/// Set by InvokeLabel after the result display ends; Rebet does nothing until it is set and
	/// clears it on use.
	/// </summary>
	private bool isLabelShown;

	public bool BetAcceptFlag => betAcceptFlag;

	/// <summary>
	/// Hash of the instance whose Start ran last; OnGameMoveResponse ignores events reaching any
	/// other instance.
	/// </summary>
	private static int HashId = -1;

	/// <summary>
	/// Appends one row to the history columns from the pending ball position, stake, win and hand
	/// id, then clears those pending strings. Every row after the first gets an extra line break
	/// first, because flag is set once the first row is written.
	/// </summary>
	public void HistoryContent()
	{
		count++;
		Debug.Log("TOTAL BET HISTORY");
		if (flag != 0)
		{
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		// A ball position of 37 is written as 00.
		if (double.Parse(m_sBallPos) == 37.0)
		{
			Text lBallPosLabel = m_lBallPosLabel;
			lBallPosLabel.text += "\n00";
		}
		else
		{
			Text lBallPosLabel2 = m_lBallPosLabel;
			lBallPosLabel2.text = lBallPosLabel2.text + "\n" + m_sBallPos;
		}
		// The stake column uses the live total and falls back to totalBetCache when the total has
		// already been zeroed, e.g. after the table was cleared.
		string text = ((totalBet != 0.0) ? totalBet.ToString() : totalBetCache.ToString());
		Text lPlayLabel = m_lPlayLabel;
		lPlayLabel.text = lPlayLabel.text + "\n" + text;
		Text lWonLabel = m_lWonLabel;
		lWonLabel.text = lWonLabel.text + "\n" + m_sWon;
		Text lNoLabel = m_lNoLabel;
		lNoLabel.text = lNoLabel.text + "\n" + count;
		Text lHandIDLabel = m_lHandIDLabel;
		lHandIDLabel.text = lHandIDLabel.text + "\n" + m_sHandID;
		flag = 1;
		m_sBallPos = "";
		m_sWon = "";
		m_sHandID = "";
	}

	/// <summary>
	/// Opens the history window over the table, refusing while a refresh awaits acceptance. An open
	/// rules window is closed first so only one window shows. The UI camera is raised to depth 2,
	/// and clear and double are hidden, with isclearenable recording that HideHistory must bring
	/// them back.
	/// </summary>
	public void ShowHistory()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (isWindowopend)
		{
			HideRules();
		}
		isWindowopend = true;
		m_gHistory.SetActive(value: true);
		m_CUICamera.GetComponent<Camera>().depth = 2f;
		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive(value: false);
		}
		else if (clearButton.active)
		{
			clearButton.SetActive(value: false);
			doubleButton.SetActive(value: false);
			isclearenable = true;
		}
	}

	/// <summary>
	/// Reverses ShowHistory: restores the rebet button, or the clear and double buttons if a window
	/// hid them, and returns the UI camera to depth 1.
	/// </summary>
	public void HideHistory()
	{
		m_gHistory.SetActive(value: false);
		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive(value: true);
		}
		else if (isclearenable)
		{
			clearButton.SetActive(value: true);
			doubleButton.SetActive(value: true);
			isclearenable = false;
		}
		isWindowopend = false;
		m_CUICamera.GetComponent<Camera>().depth = 1f;
	}

	/// <summary>
	/// Same flow as ShowHistory, for the rules window.
	/// </summary>
	public void ShowRules()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (isWindowopend)
		{
			HideHistory();
		}
		updatePayoutsDetails();
		isWindowopend = true;
		m_gRulesWindow.SetActive(value: true);
		m_CUICamera.GetComponent<Camera>().depth = 2f;
		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive(value: false);
		}
		else if (clearButton.active)
		{
			clearButton.SetActive(value: false);
			doubleButton.SetActive(value: false);
			isclearenable = true;
		}
	}

	public void HideRules()
	{
		m_gRulesWindow.SetActive(value: false);
		m_CUICamera.GetComponent<Camera>().depth = 1f;
		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive(value: true);
		}
		else if (isclearenable)
		{
			clearButton.SetActive(value: true);
			doubleButton.SetActive(value: true);
			isclearenable = false;
		}
		isWindowopend = false;
	}

	public double getDBalance()
	{
		return dBalance;
	}

	/// <summary>
	/// Requests full screen at the current display resolution; any exception is swallowed so
	/// startup continues.
	/// </summary>
	private void Awake()
	{
		try
		{
			Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, fullscreen: true);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Wires scene references and starts the round clock. The response listener is registered and
	/// HashId stored here, so only this instance acts on server replies. timerStart counts tot from
	/// the NetworkManager value until the first GET_TIME reply corrects it. The bet lists and the
	/// neighbour map are built here, before any click can reach AddSFSBetObject.
	/// </summary>
	protected override void Start()
	{
		results = (NERShowResultsTimer)UnityEngine.Object.FindObjectOfType(typeof(NERShowResultsTimer));
		allBetsTimer = (NERAllBetsTimer)UnityEngine.Object.FindObjectOfType(typeof(NERAllBetsTimer));
		bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		pinkCircle = GameObject.Find("pink_circle");
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		tot = networkManager.getTimeValue;
		Debug.Log("network manager " + networkManager.getTimeValue);
		// Runs for the lifetime of the object, adding one to tot each real-time second.
		StartCoroutine("timerStart");
		// With iscorrectionTime set, TIME replies only overwrite tot and do not start a second
		// timer coroutine.
		iscorrectionTime = true;
		getTime();
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(value: false);
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		ballManager = ballPosition.parent.GetComponent<NERBallSpeedManagerTimer>();
		placement = GameObject.Find("BetRegion").transform;
		// Table-wide cap on the sum of all bets.
		maxTotalBetLimit = 1000000.0;
		bIsSpAmRoulette = true;
		clearButton.SetActive(value: false);
		doubleButton.SetActive(value: false);
		NewWheelPanel.SetActive(value: false);
		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		HashId = GetHashCode();
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive(value: false);
		Time.timeScale = 1f;
		RefreshButton.SetActive(value: false);
		rebetButton.SetActive(value: false);
		try
		{
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}
		catch (Exception)
		{
		}
		hideAlertBox();
		initmaxbets();
		addNeighbourBets();
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
		ButtonMenu.gameObject.SetActive(value: false);
		StopBlinkCoroutine();
		pastResult();
	}

	/// <summary>
	/// Asks the server for the round clock; the answer comes back as a TIME response.
	/// </summary>
	public void getTime()
	{
		SFSObject sFSObject = new SFSObject();
		sfxServer.Send(new ExtensionRequest("GET_TIME", sFSObject, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Pulses the result field between faint and stronger alpha every 0.2 s while blinkstart is
	/// set, and leaves it faint when the loop ends.
	/// </summary>
	private IEnumerator ResultLabelBlink()
	{
		blinkstart = true;
		while (blinkstart)
		{
			ResultLabelField.GetComponentInChildren<Image>().color = new Color(0.2826f, 0.8679f, 0.1268f, 0.0705f);
			yield return new WaitForSeconds(0.2f);
			ResultLabelField.GetComponentInChildren<Image>().color = new Color(0.2826f, 0.8679f, 0.1268f, 0.5529f);
			yield return new WaitForSeconds(0.2f);
			if (!blinkstart)
			{
				ResultLabelField.GetComponentInChildren<Image>().color = new Color(0.2826f, 0.8679f, 0.1268f, 0.0705f);
			}
		}
	}

	/// <summary>
	/// Clearing the flag lets a running ResultLabelBlink finish its current cycle and exit.
	/// </summary>
	private void StopBlinkCoroutine()
	{
		blinkstart = false;
		ResultLabelField.GetComponentInChildren<Image>().color = new Color(0.2826f, 0.8679f, 0.1268f, 0.0705f);
	}

	/// <summary>
	/// Adjusts the wheel layout to the screen aspect. At 1.7 or wider the wheel panel is moved, and
	/// below 1.5 the wheel's first child is rescaled. Every branch records the ball's rest
	/// position, which StartWheelRotation resets the ball to.
	/// </summary>
	private void SetWheelPosition()
	{
		_ = Camera.main.aspect;
		if (Camera.main.aspect >= 1.7f)
		{
			wheelPanel.localPosition = new Vector3(37f, -1646f, -3732f);
			SetBallPosition();
		}
		else if (Camera.main.aspect >= 1.6f)
		{
			SetBallPosition();
		}
		else if (Camera.main.aspect >= 1.5f)
		{
			SetBallPosition();
		}
		else
		{
			WheelObj.transform.GetChild(0).GetComponent<Transform>().localScale = new Vector3(70f, 95f, 0f);
			SetBallPosition();
		}
	}

	private void SetBallPosition()
	{
		baseBallPosition = ballPosition.position;
	}

	/// <summary>
	/// Opens a fixed download address in the system browser.
	/// </summary>
	public void downloadApp()
	{
		Application.OpenURL("http://downloads.example/unity/sfs/download/casino.apk");
	}

	/// <summary>
	/// Zeroes the per-number stake totals.
	/// </summary>
	private void initmaxbets()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
		{
			doublearrbets[i] = 0.0;
		}
	}

	private void hideAlertBox()
	{
		alert.text = "";
		AlertBox.SetActive(value: false);
		AlertLabel.GetComponent<Text>().text = "";
	}

	/// <summary>
	/// Hides the alert at once and stops the auto-hide coroutine that type 1 or 3 alerts start.
	/// </summary>
	public void HideAlertBoxDirectly()
	{
		StopCoroutine(alertBoxHiding);
		alert.text = "";
		AlertBox.SetActive(value: false);
		AlertLabel.GetComponent<Text>().text = "";
	}

	/// <summary>
	/// Shows msg in the alert box. Type 1 or 3 hides after 2 s. Type 2 hides after 3 s and returns
	/// to the login screen. Type 10 hides after 3 s and leaves the table through LevelSelect. Any
	/// other type stays until hidden.
	/// </summary>
	private void showAlertBox(string msg, int type)
	{
		alert.text = "Alert !";
		alertType = type;
		AlertBox.SetActive(value: true);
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

	private IEnumerator HideAlertNetwork()
	{
		yield return new WaitForSeconds(3f);
		hideAlertBox();
		networkManager.reLoadLoginScreen();
	}

	/// <summary>
	/// Enables every Button under objects tagged Disable and reactivates all bet regions;
	/// DisableClick does the opposite. Both use the arrays captured in Start, so objects tagged
	/// later are not affected.
	/// </summary>
	public void EnableClick()
	{
		GameObject[] mgDisableClick = m_gDisableClick;
		foreach (GameObject obj in mgDisableClick)
		{
			Component[] componentsInChildren;
			Component[] array = (componentsInChildren = obj.GetComponentsInChildren<Button>());
			for (int j = 0; j < array.Length; j++)
			{
				((Button)array[j]).enabled = true;
			}
		}
		GameObject[] mgBetRegion = m_gBetRegion;
		foreach (GameObject gameObject in mgBetRegion)
		{
			gameObject.SetActive(value: true);
		}
	}

	public void DisableClick()
	{
		GameObject[] mgDisableClick = m_gDisableClick;
		foreach (GameObject obj in mgDisableClick)
		{
			Component[] componentsInChildren;
			Component[] array = (componentsInChildren = obj.GetComponentsInChildren<Button>());
			for (int j = 0; j < array.Length; j++)
			{
				((Button)array[j]).enabled = false;
			}
		}
		GameObject[] mgBetRegion = m_gBetRegion;
		foreach (GameObject gameObject in mgBetRegion)
		{
			gameObject.SetActive(value: false);
		}
	}

	/// <summary>
	/// After a 0.01 s wait, takes the real-chip balance from NetworkManager and splits it into
	/// whole and fractional parts; e.g. 250.75 gives 250 and 0.75, shown as 250.75. The format pads
	/// to two integer digits, so 5.5 shows as 05.50.
	/// </summary>
	private IEnumerator GetBalance()
	{
		float time = 0f;
		yield return new WaitForSeconds(0.01f);
		_ = time;
		_ = Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
	}

	/// <summary>
	/// Main-thread side of the server handlers: each flag raised by OnGameMoveResponse is cleared
	/// before its action runs, so the action happens once. It also watches the aspect ratio and the
	/// D and C shortcuts, which work only while the matching button is visible, and keeps the
	/// tooltip under the mouse.
	/// </summary>
	private void Update()
	{
		if (Camera.main != null && aspect != Camera.main.aspect)
		{
			aspect = Camera.main.aspect;
			SetWheelPosition();
		}
		if (Input.GetKeyDown(KeyCode.D) && doubleButton.active)
		{
			DoubleBet();
		}
		if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
		{
			ClearAllBet();
		}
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
		if (toolStatus)
		{
			// Converts the mouse position into the canvas rectangle and back to world space, so
			// the tooltip follows the pointer under the canvas camera.
			RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out var localPoint);
			Vector3 position = parentCanvas.transform.TransformPoint(localPoint);
			tooltip.transform.position = position;
		}
	}

	/// <summary>
	/// Adds to networkManager.timeValue the gap between server second v and the local estimate
	/// (whole stopwatch seconds plus getTimeValue); e.g. v 30, against 20 s elapsed and 8, gives a
	/// correction of 2.
	/// </summary>
	private void setCorrection(int v)
	{
		correction = v - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
		networkManager.timeValue += correction;
		correction = 0;
	}

	/// <summary>
	/// Wraps the round clock: once tot reaches wlglucky36timervalue it is reset to 0 and totflag is
	/// cleared, which reopens the betting-window branch of FixedUpdate.
	/// </summary>
	public void setRalvoniaLucky36TimerValue(int v)
	{
		waitFlag = false;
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

	private IEnumerator timerStart()
	{
		while (true)
		{
			yield return new WaitForSecondsRealtime(1f);
			tot++;
		}
	}

	/// <summary>
	/// Round state machine driven by tot. While totflag is clear it colours and fills the countdown
	/// ring: green with more than 30 s left, yellow with 11 to 30 s, and red with 10 s or fewer,
	/// when betting stops and windows close. When tot reaches totalTimer, totflag is set and the
	/// after-window branch blanks the ring until tot wraps. Bets are submitted once per round
	/// through sendFlag, and time syncs are requested at seconds 30 and 49.
	/// </summary>
	private void FixedUpdate()
	{
		if (!waitFlag)
		{
			return;
		}
		setRalvoniaLucky36TimerValue(tot);
		checkNetWork();
		if (baseWheel.getFinalRotationFlag())
		{
			baseWheel.setFinalRotationFlag(flag: false);
		}
		if (totInitFlag)
		{
			totInitFlag = false;
		}
		else
		{
			// Marks a single submission per round, first possible at tot 41; sentStatusFlag is
			// reset near the end of the round.
			if (tot >= deltatime && tot <= totalTimer && !sentStatusFlag)
			{
				sendFlag = true;
				sentStatusFlag = true;
				bIsWheelRotating = false;
			}
			if (tot >= wlglucky36timervalue)
			{
				try
				{
					totInitFlag = true;
				}
				catch (Exception)
				{
				}
			}
		}
		// At the start of a round, bets left from the spun round show the rebet offer, and new
		// chip clicks are refused until Replay is used.
		if (tot == 0 && totalBet > 0.0 && !bIsnewBet)
		{
			rebetButton.SetActive(value: true);
			bIsRebetNSpinOn = true;
		}
		if (!totflag)
		{
			if (tot >= 0 && tot <= totalTimer)
			{
				if (totalBet > 0.0 && !bIsnewBet)
				{
					rebetButton.SetActive(value: true);
					ButtonMenu.interactable = true;
					ButtonMenu.transform.GetChild(3).GetComponent<Image>().color = Color.white;
					historybtn.interactable = true;
					rulesbtn.interactable = true;
					closebtn.interactable = true;
					bIsRebetNSpinOn = true;
				}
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
					// betAcceptFlag is still true only on the first red-zone tick, so the previous
					// result is cleared once.
					if (betAcceptFlag)
					{
						NowVanishHisNWin = true;
						AppendPrevResult();
						results.ClearBet();
					}
					betAcceptFlag = false;
					pinkCircle.GetComponent<Image>().color = Color.red;
					doubleButton.SetActive(value: false);
					clearButton.SetActive(value: false);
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
				// The ring fill falls linearly with time: tot 25 of 50 gives 0.5.
				pinkCircle.GetComponent<Image>().fillAmount = 1f - (float)tot / ((float)totalTimer + 0f);
				// Either tot 50 or 51 closes the window, and clearing refreshatend makes a later
				// refresh count as a replacement balance.
				if (tot == totalTimer || tot == totalTimer + 1)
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
			if (tot == 55 || tot == 56 || tot == 57)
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
				pinkCircle.GetComponent<Image>().fillAmount = 0f;
			}
			// From tot 58 the submission guard is reset for the next round, and bets from the spun
			// round are dropped if the balance no longer covers them.
			if (tot >= wlglucky36timervalue - 1)
			{
				sentStatusFlag = false;
				checkNclearReBet();
				pinkCircle.GetComponent<Image>().fillAmount = 0f;
			}
		}
		if (sendSpin)
		{
			try
			{
				sendSpin = false;
			}
			catch (Exception)
			{
			}
		}
		if (sendFlag)
		{
			try
			{
				// A nonzero table is sent with SendBetDetails and an empty one with
				// SendEmptyBetDetails; both clear sendFlag. A set bIsRebet is consumed here.
				if (bIsRebet || bIsInitbet)
				{
					if (bIsRebet)
					{
						bIsRebet = false;
					}
					else if (totalBet > 0.0)
					{
						bIsInitbet = false;
					}
					if (totalBet > 0.0)
					{
						Debug.Log("bet sent with amount: " + totalBet + "and time :" + tot);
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
			catch (Exception)
			{
			}
		}
		// calsec records the second so each sync point fires once; isTimeCalled is cleared when
		// the TIME reply arrives.
		if ((tot == 30 || tot == 49) && !isTimeCalled && calsec != tot)
		{
			calsec = tot;
			isTimeCalled = true;
			getTime();
		}
	}

	private void checkNetWork()
	{
		_ = sfxServer.IsConnected;
	}

	private void checkNetWork1()
	{
	}

	/// <summary>
	/// Runs every check and shows the message of each failure, without stopping at the first; the
	/// result is false if any check failed. The checks are: table total at its cap, balance zero or
	/// below the chip, the spot staying below minBet after this chip, and the spot already at
	/// maxBet. E.g. minBet 10, with 2 already on the spot and a 5 chip, gives 7, so the minimum
	/// message is shown.
	/// </summary>
	private bool checkValidness(int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{
		bool result = true;
		if (totalBet >= maxTotalBetLimit)
		{
			ShowTweenLabel("Max Bet Limit Reached!", 3);
			result = false;
		}
		if (dBalance <= 0.0 || betAmt > dBalance)
		{
			ShowTweenLabel("Insufficient Balance To Place Bet", 3);
			result = false;
		}
		if (getBetAmtOnPos(bettype, betpos) + betAmt < (double)minBet)
		{
			if (dBalance < (double)minBet)
			{
				ShowTweenLabel("Insufficient Balance To Place Bet", 3);
			}
			else
			{
				ShowTweenLabel("Minimum Bet Amount is :" + minBet, 3);
			}
			result = false;
		}
		if (getBetAmtOnPos(bettype, betpos) >= (double)maxBet)
		{
			ShowTweenLabel("Maximum Bet Amount is :" + maxBet, 3);
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Sums every allBets entry with this type and position; 0 if there is none.
	/// </summary>
	private double getBetAmtOnPos(int bettype, string betPos)
	{
		double num = 0.0;
		SFSObject sFSObject = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			sFSObject = (SFSObject)allBets.GetSFSObject(i);
			if (betPos == sFSObject.GetUtfString(betPosition) && bettype == sFSObject.GetInt(NERGameManagerTimer.betType))
			{
				num += sFSObject.GetDouble(NERGameManagerTimer.betAmount);
			}
		}
		return num;
	}

	/// <summary>
	/// Returns true when the balance still covers prevBetTotal, the stake of the spun round.
	/// Otherwise it removes those bets with InsufficientFund set, which keeps the result labels,
	/// and returns false.
	/// </summary>
	private bool checkNclearReBet()
	{
		bool result = false;
		if (dBalance < prevBetTotal)
		{
			Debug.Log("nclear rebet called due to no sufficent balance ");
			ClearAllBetOnTable(InsufficientFund: true);
			AppendPrevResult();
		}
		else
		{
			result = true;
		}
		return result;
	}

	private void OpenButtonTabsInMenu()
	{
	}

	public void OpenMenu()
	{
		OpenButtonTabsInMenu();
	}

	public void Clickedcoroutine()
	{
		StartCoroutine("ButtonClickable");
	}

	/// <summary>
	/// Activates raycastMenu for 0.55 s.
	/// </summary>
	private IEnumerator ButtonClickable()
	{
		float time2 = 0.55f;
		raycastMenu.SetActive(value: true);
		yield return new WaitForSeconds(time2);
		raycastMenu.SetActive(value: false);
	}

	/// <summary>
	/// Fills numberNames with fixed groups: keys 0 to 36 map to five betRegions indices each, and
	/// keys 37 to 39 map to longer lists. Dictionary.Add throws on a repeated key, so this can run
	/// only once per instance.
	/// </summary>
	private void addNeighbourBets()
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
	/// Places a grouped bet. The region's name selects a list in numberNames, and one chip of the
	/// chosen value is added at every listed region, using that region's own type, name, position
	/// and limits; e.g. key 0 places chips at betRegions 0, 3, 15, 26 and 32. Each sub-bet passes
	/// the checks on its own, so some can be refused while others go through.
	/// </summary>
	public override void AddSFSBetObject(NERAllBetsTimer betRegion)
	{
		string[] array = NeighbourbetsList(betRegion);
		foreach (string s in array)
		{
			int num = int.Parse(s);
			AddSFSBetObject((int)betRegions[num].betType, betRegions[num].name, betRegions[num].transform.position, betRegions[num].minBetLimit, betRegions[num].maxBetLimit, array.Length);
		}
	}

	/// <summary>
	/// Total staked across all regions of a grouped bet, used for its tooltip.
	/// </summary>
	public double getNeighbourBetsAmt(NERAllBetsTimer betRegion)
	{
		string[] array = NeighbourbetsList(betRegion);
		double num = 0.0;
		string[] array2 = array;
		foreach (string s in array2)
		{
			int num2 = int.Parse(s);
			num += getBetAmtOnPos((int)betRegions[num2].betType, betRegions[num2].name);
		}
		return num;
	}

	/// <summary>
	/// The region's name must parse as an integer key of numberNames.
	/// </summary>
	private string[] NeighbourbetsList(NERAllBetsTimer betRegion)
	{
		int keyPos = int.Parse(betRegion.name);
		string numbersList = getNumbersList(keyPos);
		return numbersList.Split(',');
	}

	/// <summary>
	/// Linear scan of numberNames. An unknown key returns an empty string, whose single empty
	/// element then fails int.Parse in the callers.
	/// </summary>
	private string getNumbersList(int keyPos)
	{
		string result = "";
		foreach (KeyValuePair<int, string> numberName in numberNames)
		{
			if (numberName.Key == keyPos)
			{
				result = numberName.Value;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// The collider overload does nothing here; bets come through the other overloads.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
	}

	/// <summary>
	/// Places one chip of betAmt on a spot. Order: refuse while a rebet is pending, apply the
	/// per-number straight cap, clear a shown result, validate, settle bets left from the spun
	/// round, cap the chip to maxBet and to the balance, merge into an existing bet on the spot,
	/// check the table total, then deduct and record the bet in allBetsInfo and allBets. nsize is
	/// not read in this body.
	/// </summary>
	public void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, int _minBet, int _maxBet, int nsize)
	{
		if (bIsRebetNSpinOn)
		{
			Debug.Log("rebet called from add sfs bisrebetnspinon: " + bIsRebetNSpinOn);
			if (rebetButton.active)
			{
				ShowTweenLabel("Please click on Replay button");
			}
			else
			{
				ShowTweenLabel("Please Click on Replay button");
			}
			return;
		}
		if (checkMaxBetForStraightBets(getnos(_betType, int.Parse(_betPos)), betAmt))
		{
			ShowTweenLabel("Straight play should be less than " + STRAIGHTMAX, 3);
			return;
		}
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
		// Bets from the spun round are still on the table. If the balance covers them, they are
		// charged again as this round's stake and kept; otherwise checkNclearReBet has already
		// removed them.
		if (!bIsnewBet)
		{
			if (checkNclearReBet())
			{
				totalBet = prevBetTotal;
				prevBetTotal = 0.0;
				dBalance -= totalBet;
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
			}
			else
			{
				prevBetTotal = 0.0;
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
			}
		}
		double num = betAmt;
		if (num > (double)_maxBet)
		{
			num = _maxBet;
			ShowTweenLabel("Max Bet Limit Reached!", 3);
		}
		// A chip larger than the balance is cut to the whole balance if the spot would then exceed
		// minBet; e.g. a 100 chip with 40 balance and minBet 10 places 40.
		if (num > dBalance)
		{
			if (getBetAmtOnPos(_betType, _betPos) + dBalance > (double)_minBet)
			{
				num = dBalance;
			}
			else
			{
				ShowTweenLabel("Insufficient balance to play", 3);
				return;
			}
		}
		// True means the chip was merged into the existing bet on this spot, or refused, so
		// nothing more is added.
		if (CheckForOverrideBet(_betPos, _betType, num, _maxBet, _betPosition))
		{
			return;
		}
		if (totalBet + num > maxTotalBetLimit)
		{
			ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip", 3);
			return;
		}
		double tableAmt = ((getBetAmtOnPos(_betType, _betPos) != 0.0) ? getBetAmtOnPos(_betType, _betPos) : num);
		NeighbourbetTable.SetChips(_betType, _betPos, tableAmt);
		totalBet += num;
		if (totalBet > maxTotalBetLimit)
		{
			num = maxTotalBetLimit - (totalBet - num);
			totalBet = maxTotalBetLimit;
			bIsTableMaxBetLimit = true;
			ShowTweenLabel("Max Bet Limit Reached!", 3);
		}
		GetComponent<AudioSource>().clip = clipSound;
		GetComponent<AudioSource>().Play();
		totalBetCache = totalBet;
		totalBetLabel.text = $"{totalBet}";
		// Only the whole-number part of the balance is reduced; the fraction stays in
		// fractdBalance.
		dBalance -= num;
		// Spreads the chip over the numbers it covers; e.g. a split of 10 on 1 and 4 adds 5 to
		// each.
		int[] bets_on = getnos(_betType, int.Parse(_betPos));
		updateBetamounts(bets_on, num);
		balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
		// The sprite is found by name equal to the amount text. An amount with no matching sprite,
		// such as a capped remainder, is shown as a stack of standard chips.
		// allBetsInfo and allBets are index-aligned. Every removal and replacement must touch both
		// at the same index.
		if (SpriteChips.Any((Sprite x) => x.name.Equals(num.ToString())))
		{
			Transform transform = UnityEngine.Object.Instantiate(pfChipPlaced);
			transform.GetComponent<Image>().sprite = SpriteChips.First((Sprite x) => x.name.Equals(num.ToString()));
			transform.SetParent(placement, worldPositionStays: false);
			transform.localScale = new Vector3(1.4f, 1.8f, 1f);
			transform.position = _betPosition;
			transform.localEulerAngles = new Vector3(0f, 0f, 0f);
			allBetsInfo.Add(new betInfo(transform, null, _maxBet));
		}
		else
		{
			chipPos = _betPosition;
			List<Transform> chipList = new List<Transform>();
			foreach (double item in FindChips(num))
			{
				chipList.Add(InstantiateChip(item, pfChipPlaced));
			}
			allBetsInfo.Add(new betInfo(chipList, null, _maxBet));
		}
		SFSObject sFSObject = new SFSObject();
		sFSObject.PutInt(betType, _betType);
		sFSObject.PutUtfString(betPosition, _betPos);
		sFSObject.PutDouble(betAmount, num);
		sFSObject.PutInt(maxbetlimit, _maxBet);
		allBets.AddSFSObject(sFSObject);
		// The first bet of a round shows clear and double and hides rebet.
		if (!clearButton.active)
		{
			clearButton.SetActive(value: true);
			doubleButton.SetActive(value: true);
			rebetButton.SetActive(value: false);
		}
	}

	/// <summary>
	/// True when any covered number would pass STRAIGHTMAX after adding its even share, with both
	/// values rounded to two decimals. E.g. number 7 holding 9998 plus a straight chip of 5 gives
	/// 10003, so the bet is refused.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson, double betamt)
	{
		bool result = false;
		double num = betson.Length;
		double num2 = betamt / num;
		for (int i = 0; i < betson.Length; i++)
		{
			if (result)
			{
				break;
			}
			if (Utils.getCustomRoundedNumber(doublearrbets[betson[i]], 2) + Utils.getCustomRoundedNumber(num2, 2) - STRAIGHTMAX > 0.0)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Adds amt, divided evenly, to each listed number; clearBetamountsArray subtracts the same
	/// shares.
	/// </summary>
	private void updateBetamounts(int[] betson, double amt)
	{
		double num = amt / (double)betson.Length;
		for (int i = 0; i < betson.Length; i++)
		{
			double[] array = doublearrbets;
			int num2 = betson[i];
			array[num2] += num;
		}
	}

	/// <summary>
	/// Handles a chip dropped on a spot that already holds a bet of the same type, using the first
	/// matching entry, and returns false if there is none. It refuses, returning true, when the
	/// spot is at maxBet, the table limit flag is set, or the combined amount would break a limit.
	/// Otherwise it charges the new chip, rebuilds the chip stack for the combined amount, writes
	/// that amount into the same allBets entry and returns true.
	/// </summary>
	private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet, Vector3 _betPosition)
	{
		double num = 0.0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double num2 = totalBet;
		double num3 = 0.0;
		SFSObject sFSObject = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			num3 = 0.0;
			sFSObject = (SFSObject)allBets.GetSFSObject(i);
			if (!(_betPos == sFSObject.GetUtfString(betPosition)) || _betType != sFSObject.GetInt(NERGameManagerTimer.betType))
			{
				continue;
			}
			if (sFSObject.GetDouble(NERGameManagerTimer.betAmount) == (double)_maxBet || bIsTableMaxBetLimit)
			{
				ShowTweenLabel("Max Bet Limit Reached!", 3);
				return true;
			}
			double num4 = amt;
			num3 = sFSObject.GetDouble(NERGameManagerTimer.betAmount);
			amt += sFSObject.GetDouble(NERGameManagerTimer.betAmount);
			// Compares the combined spot amount plus the table total from before this chip with
			// the table cap, then the combined amount alone with the table cap and the spot cap.
			if (amt + num2 > maxTotalBetLimit)
			{
				ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!", 3);
				return true;
			}
			if (amt > maxTotalBetLimit)
			{
				ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3);
				return true;
			}
			if (amt > (double)_maxBet)
			{
				ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!", 3);
				return true;
			}
			// num2 becomes the table total including this chip; e.g. total 100, existing 10 and a
			// 5 chip gives a spot of 15 and a total of 105.
			num2 += num4;
			if (num2 > maxTotalBetLimit)
			{
				if (!individualMaxFlag)
				{
					num = (double)_maxBet - totalBet;
					amt = num + num3;
				}
				ShowTweenLabel("amt" + amt + "TempAmt" + num4 + "totalBet" + totalBet + "holdAmount" + num3, 3);
				totalBet = maxTotalBetLimit;
				bIsTableMaxBetLimit = true;
				totalMaxFlag = true;
			}
			else
			{
				totalBet = num2;
			}
			List<Transform> list;
			if (individualMaxFlag)
			{
				dBalance -= num4;
				int[] bets_on = getnos(_betType, int.Parse(_betPos));
				updateBetamounts(bets_on, num4);
				balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
			}
			else if (totalMaxFlag)
			{
				dBalance -= num;
				int[] bets_on2 = getnos(_betType, int.Parse(_betPos));
				updateBetamounts(bets_on2, num);
				balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
			}
			else
			{
				dBalance -= num4;
				int[] bets_on3 = getnos(_betType, int.Parse(_betPos));
				updateBetamounts(bets_on3, num4);
				balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
			}
			totalBetCache = totalBet;
			totalBetLabel.text = $"{totalBet}";
			// The old chip objects are destroyed and entry i is replaced, keeping allBetsInfo
			// aligned with allBets.
			removePlacedChips(allBetsInfo, i);
			chipPos = _betPosition;
			List<double> list2 = FindChips(amt);
			list = new List<Transform>();
			foreach (double item in list2)
			{
				list.Add(InstantiateChip(item, pfChipPlaced));
			}
			allBetsInfo[i] = new betInfo(list, null, _maxBet);
			allBets.GetSFSObject(i).PutDouble(NERGameManagerTimer.betAmount, amt);
			GetComponent<AudioSource>().clip = clipSound;
			GetComponent<AudioSource>().Play();
			NeighbourbetTable.SetChips(_betType, _betPos, getBetAmtOnPos(_betType, _betPos));
			return true;
		}
		return false;
	}

	/// <summary>
	/// Creates a chip showing the sprite named after betamt at chipPos, then raises chipPos by
	/// 0.01, so consecutive calls stack upward; callers set chipPos to the spot first. First throws
	/// if no sprite has that name.
	/// </summary>
	private Transform InstantiateChip(double betamt, Transform pfChip)
	{
		Transform transform = UnityEngine.Object.Instantiate(pfChip);
		transform.GetComponent<Image>().sprite = SpriteChips.First((Sprite x) => x.name.Equals(betamt.ToString()));
		transform.SetParent(placement, worldPositionStays: false);
		transform.localScale = new Vector3(1.45f, 1.85f, 1f);
		transform.position = chipPos;
		chipPos.Set(chipPos.x, chipPos.y + 0.01f, chipPos.z);
		transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		return transform;
	}

	private void removePlacedChips(List<betInfo> allBetsInfo, int i)
	{
		try
		{
			int num = 0;
			foreach (Transform item in allBetsInfo[i].chipsPlaced)
			{
				num++;
				UnityEngine.Object.Destroy(item.gameObject);
			}
		}
		catch (Exception)
		{
			Debug.Log("while removing error");
		}
	}

	/// <summary>
	/// Splits an amount into chip values greedily, from 3000 down. After taking a chip the index is
	/// bumped so the same value is tried again: 17 gives 10, 5, 2 and 6000 gives 3000, 3000. A
	/// leftover below 2 that is not zero adds one more 2 chip, so 3 gives 2, 2.
	/// </summary>
	private List<double> FindChips(double betamt)
	{
		double[] array = new double[8] { 2.0, 5.0, 10.0, 50.0, 100.0, 500.0, 1000.0, 3000.0 };
		List<double> list = new List<double>();
		for (int num = array.Length - 1; num >= 0; num--)
		{
			if (betamt >= array[num])
			{
				list.Add(array[num]);
				betamt -= array[num];
				if (betamt == 0.0)
				{
					break;
				}
				num++;
			}
			else if (num == 0)
			{
				list.Add(array[num]);
				break;
			}
		}
		return list;
	}

	/// <summary>
	/// Shows the amount staked on the hovered spot beside it when the amount is above 1. Type 10
	/// marks a grouped region, whose amount is summed over its members. toolStatus lets Update move
	/// the tooltip and hideToolTip clear it.
	/// </summary>
	public void showToolTip(int _betType, string _betPos, Vector3 position, NERAllBetsTimer betRegion)
	{
		if (_betType != 10)
		{
			double betAmtOnPos = getBetAmtOnPos(_betType, _betPos);
			if (betAmtOnPos > 1.0)
			{
				tooltip.SetActive(value: true);
				tooltip.transform.position = position;
				tooltip.GetComponentInChildren<Text>().text = betAmtOnPos.ToString() ?? "";
				toolStatus = true;
				NeighbourbetTable.SetChips(_betType, _betPos, betAmtOnPos);
			}
		}
		else
		{
			double neighbourBetsAmt = getNeighbourBetsAmt(betRegion);
			if (neighbourBetsAmt > 1.0)
			{
				tooltip.SetActive(value: true);
				tooltip.transform.position = position;
				tooltip.GetComponentInChildren<Text>().text = neighbourBetsAmt.ToString() ?? "";
				toolStatus = true;
				NeighbourbetTable.SetChips(_betType, _betPos, neighbourBetsAmt);
			}
		}
	}

	public void hideToolTip()
	{
		if (toolStatus)
		{
			tooltip.SetActive(value: false);
			tooltip.GetComponentInChildren<Text>().text = "";
			toolStatus = false;
		}
	}

	/// <summary>
	/// Starts the spin for a received result. It enables the close camera, slides the wheel to
	/// startPos over 0.5 s, spins wheel and ball, asks for a time sync and passes the number to
	/// DestFinalWheelPosition. A parse failure is caught, so the rest of the method still runs.
	/// </summary>
	private void wheelResults(string result)
	{
		GetComponent<NERCloseCamTimer>().camPosition.GetComponent<Camera>().enabled = true;
		IsWheelCameraOn = true;
		if (IsWheelCameraOn)
		{
			NewWheelPanel.SetActive(value: true);
			WheelObj.transform.DOMove(startPos.position, 0.5f);
			StartWheelRotation();
		}
		getTime();
		pinkCircle.GetComponent<Image>().fillAmount = 0f;
		sendSpin = true;
		try
		{
			DestFinalWheelPosition(result);
		}
		catch (Exception)
		{
			checkNetWork1();
		}
		result = "";
		wheelResult = "";
	}

	/// <summary>
	/// Stores the win amount and hand id for CheckIfWheelHasStop. A hand id of 0 is stored as
	/// -----, for which no history row is written. Clearing clr lets the next stop add this result
	/// to the previous-results strip.
	/// </summary>
	private void resultAction(string winamount, string handid)
	{
		winAmt = winamount;
		Debug.Log("result action handid is " + handid);
		try
		{
			if (handid != "0".Trim())
			{
				m_sHandID = handid;
			}
			else
			{
				m_sHandID = "-----";
			}
		}
		catch (Exception)
		{
		}
		clr = false;
	}

	/// <summary>
	/// Acts only in the two timer scenes and only on the instance that registered last. Results and
	/// balances are written to fields and flagged for Update rather than applied to the UI here.
	/// TIME adjusts tot directly, and refreshChips routes top-ups by the second of the round.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt)
	{
		if ((!(Application.loadedLevelName == loadLevelLabel1) && !(Application.loadedLevelName == loadLevelLabel2)) || GetHashCode() != HashId)
		{
			return;
		}
		string text = (string)evt.Params["cmd"];
		ISFSObject iSFSObject = (SFSObject)evt.Params["params"];
		switch (text)
		{
		case "PMR":
			try
			{
				wheelResult = iSFSObject.GetUtfString("result");
				wheelResultArrived = true;
			}
			catch (Exception)
			{
				checkNetWork1();
				isinvalidres = true;
			}
			break;
		// MR carries the win amount, hand id and new balance; the balance is applied only when the
		// wheel stops. The comment field is checked outside the try, and a late-request comment or
		// -1 shows a type 10 alert, which leaves the table after 3 s.
		case "MR":
			try
			{
				winamount = iSFSObject.GetUtfString("winamount");
				handid = iSFSObject.GetUtfString("handid").Trim();
				arrivedBalance = double.Parse(iSFSObject.GetUtfString("realchips"));
				resultArrivedFlag = true;
				refreshatend = false;
				mrflag = true;
			}
			catch (Exception)
			{
				checkNetWork1();
				isinvalidres = true;
			}
			{
				string text2 = iSFSObject.GetUtfString("comment");
				if (text2.Equals("Request Arrived At Invalid Time", StringComparison.OrdinalIgnoreCase))
				{
					showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
				}
				if (text2.Trim().Equals("-1"))
				{
					showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
				}
				clr = false;
				break;
			}
		case "TIME":
		{
			string utfString = iSFSObject.GetUtfString("game_name");
			if (utfString.Trim().Equals(loadLevelLabel1, StringComparison.OrdinalIgnoreCase) || utfString.Trim().Equals(loadLevelLabel2, StringComparison.OrdinalIgnoreCase))
			{
				// A server timer equal to calsec, the second that triggered the request, is
				// ignored; any other value replaces tot.
				if (iscorrectionTime)
				{
					int num = iSFSObject.GetInt("timer");
					if (calsec != num)
					{
						tot = num;
					}
					isTimeCalled = false;
				}
				else
				{
					tot = iSFSObject.GetInt("timer");
					StartCoroutine("timerStart");
					iscorrectionTime = true;
				}
			}
			break;
		}
		// A late bet is answered with the balance to settle with, shown with a type 10 alert that
		// leaves the table.
		case "INVALID_BET":
			if (iSFSObject.GetUtfString("comment").Equals("Request Arrived At Invalid Time", StringComparison.OrdinalIgnoreCase))
			{
				arrivedBalance = double.Parse(iSFSObject.GetUtfString("realchips"));
				showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
			}
			break;
		// Top-ups are routed by the second of the round. At exactly totalTimer after a result,
		// realchips becomes the balance applied at settlement. Up to redZone, refreshAmount is
		// banked, the refresh button starts blinking and later amounts are added. After totalTimer
		// it is banked when refreshatend is set, or else taken as the settlement balance after a
		// result. Values after redZone and before totalTimer are ignored.
		case "refreshChips":
		{
			if (!(Application.loadedLevelName == loadLevelLabel1) && !(Application.loadedLevelName == loadLevelLabel2))
			{
				break;
			}
			if (tot == totalTimer)
			{
				if (mrflag)
				{
					tempDBalance = iSFSObject.GetDouble("realchips");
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
								refreshAmt = iSFSObject.GetDouble("refreshAmount");
								isrefreshcame = true;
								isRefreshTaken = true;
							}
							catch (Exception)
							{
							}
						}
						else
						{
							refreshAmt += iSFSObject.GetDouble("refreshAmount");
						}
					}
					else if (mrflag)
					{
						tempDBalance = iSFSObject.GetDouble("realchips");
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
							refreshAmt = iSFSObject.GetDouble("refreshAmount");
							isrefreshcame = true;
							isRefreshTaken = true;
						}
						catch (Exception)
						{
						}
					}
					else
					{
						double num2 = iSFSObject.GetDouble("refreshAmount");
						refreshAmt += num2;
					}
				}
			}
			break;
		}
		}
	}

	/// <summary>
	/// Sends every bet in allBets to the server as the MDOS array of an MD request. The text built
	/// first only feeds the log: the count, then type'position'amount for each bet, e.g.
	/// 2,1'17'10,3'4'20,. Clearing sendFlag stops FixedUpdate from sending again this round.
	/// </summary>
	public override void SendBetDetails()
	{
		int count = allBets.Size();
		string text = "";
		text = text + count + ",";
		for (int i = 0; i < count; i++)
		{
			SFSObject sFSObject = (SFSObject)allBets.GetSFSObject(i);
			text = text + sFSObject.GetInt(NERGameManagerTimer.betType) + "'" + sFSObject.GetUtfString(NERGameManagerTimer.betPosition) + "'" + sFSObject.GetDouble(NERGameManagerTimer.betAmount);
			text += ",";
		}
		Debug.LogError("totalbets ... " + count);
		Debug.LogError("Checking ... " + text);
		sendFlag = false;
		emptyflag = false;
		SFSObject sFSObject2 = new SFSObject();
		sFSObject2.PutSFSArray("MDOS", allBets);
		sfxServer.Send(new ExtensionRequest("MD", sFSObject2, sfxServer.LastJoinedRoom));
		isMenuClosed = false;
		OpenButtonTabsInMenu();
	}

	/// <summary>
	/// The same MD request with an empty MDOS array, sent when there is nothing to play.
	/// </summary>
	public void SendEmptyBetDetails()
	{
		sendFlag = false;
		emptyflag = true;
		totalBetLabel.text = "0";
		SFSObject sFSObject = new SFSObject();
		sFSObject.PutSFSArray("MDOS", new SFSArray());
		sfxServer.Send(new ExtensionRequest("MD", sFSObject, sfxServer.LastJoinedRoom));
		isMenuClosed = false;
		OpenButtonTabsInMenu();
	}

	/// <summary>
	/// Directs the inner wheel and the ball to the winning number r1Pos and keeps it for the
	/// history row; r2Pos and r3Pos are not read.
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
	/// Runs once per instance and fills the previous-results strip from results NetworkManager
	/// already holds. An entry that fails to parse is logged, and the strip is still appended from
	/// results.previewsResult.
	/// </summary>
	private void pastResult()
	{
		if (!ispastResult)
		{
			return;
		}
		ispastResult = false;
		if (networkManager.gamePastResult.Count > 0)
		{
			foreach (string item in networkManager.gamePastResult)
			{
				try
				{
					int num = int.Parse(item);
					results.ShowPastResult(num);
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
	/// Keeps at most ten entries: the oldest is dropped when ten are already held, then the label
	/// is rebuilt in order.
	/// </summary>
	private void AppendPrevPastResult()
	{
		if (pr.Count > 9)
		{
			pr.RemoveFirst();
		}
		pr.AddLast(results.previewsResult);
		previousResultsLabel.text = "";
		int num = 0;
		foreach (string item in pr)
		{
			if (num < 10)
			{
				TextMeshProUGUI textMeshProUGUI = previousResultsLabel;
				textMeshProUGUI.text += item;
			}
			num++;
		}
		results.resultsLabel.text = "";
	}

	/// <summary>
	/// Clears the hand id and win labels when there is no stake and no insufficient-funds
	/// carry-over, or when the red zone has just begun.
	/// </summary>
	private void AppendPrevResult()
	{
		if (totalBet <= 0.0 && !Insuff || NowVanishHisNWin)
		{
			hid.text = "";
			winLabel.text = "";
			NowVanishHisNWin = false;
		}
	}

	/// <summary>
	/// The same ten-entry strip as AppendPrevPastResult, guarded by clr so each result is added
	/// once.
	/// </summary>
	private void AppendPrevResultHere()
	{
		if (clr)
		{
			return;
		}
		if (pr.Count > 9)
		{
			pr.RemoveFirst();
		}
		pr.AddLast(results.previewsResult);
		previousResultsLabel.text = "";
		int num = 0;
		foreach (string item in pr)
		{
			if (num < 10)
			{
				TextMeshProUGUI textMeshProUGUI = previousResultsLabel;
				textMeshProUGUI.text += item;
			}
			num++;
		}
		clr = true;
	}

	/// <summary>
	/// Resets the ball to its stored rest position and starts the ball, the base wheel and the
	/// second ball manager. The stake is copied to prevBetTotal and bIsnewBet is cleared, marking
	/// the chips as belonging to this spin for Rebet, RemoveBet and later chip clicks.
	/// </summary>
	public override void StartWheelRotation()
	{
		sendSpin = false;
		GetComponent<NERCloseCamTimer>().m_bGetBallPos = false;
		NERBaseRotationTimer.m_bkeepRotating = false;
		GetComponent<AudioSource>().clip = SpinSounds;
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		bIsWheelRotating = true;
		isWheelRotating = true;
		IsWheelCameraOn = true;
		ballManager.OnBallAddVelocity();
		baseWheel.StartRotating();
		newWheelBallManager.DropTheBall();
		prevBetTotal = totalBet;
		clearButton.SetActive(value: false);
		doubleButton.SetActive(value: false);
		rebetButton.SetActive(value: false);
		bIsnewBet = false;
	}

	/// <summary>
	/// Selects the 2 chip. The button selected before, at lastBetChip - 1 in betChips, returns to
	/// normal size and becomes clickable again; this one is enlarged and made unclickable.
	/// lastBetChip is 1-based, with 0 meaning no chip chosen yet. AddChip5 to AddChip3k do the same
	/// for slots 2 to 8.
	/// </summary>
	public void AddChip2()
	{
		betAmt = 2.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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

	public void AddChip5()
	{
		betAmt = 5.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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

	public void AddChip10()
	{
		betAmt = 10.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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
		betAmt = 50.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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
		betAmt = 100.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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
		betAmt = 500.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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
		betAmt = 1000.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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
	/// Slot 8, the largest value, matching the top value in FindChips.
	/// </summary>
	public void AddChip3k()
	{
		betAmt = 3000.0;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1f, 1f, 1f);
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
	/// Removes every bet from allBets, from the end, destroys all chip objects and resets the limit
	/// and rebet state. The stake is refunded only when bIsnewBet is set, meaning it was paid this
	/// round; after a spin it is already settled. prevBetTotal keeps the removed total. With
	/// InsufficientFund set, the result labels stay and Insuff records the reason.
	/// </summary>
	protected override void ClearAllBetOnTable(bool InsufficientFund = false)
	{
		_ = allBets.Size();
		int num = allBets.Size() - 1;
		while (allBets.Size() != 0)
		{
			allBets.RemoveElementAt(num);
			num = allBets.Size() - 1;
		}
		foreach (betInfo info in allBetsInfo)
		{
			List<Transform> chipsPlaced = info.chipsPlaced;
			foreach (Transform item in chipsPlaced)
			{
				UnityEngine.Object.Destroy(item.gameObject);
			}
		}
		allBetsInfo.Clear();
		if (bIsnewBet)
		{
			dBalance += totalBet;
			balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
		}
		prevBetTotal = totalBet;
		totalBet = 0.0;
		bIsTableMaxBetLimit = false;
		if (InsufficientFund)
		{
			Insuff = true;
		}
		else
		{
			totalBetLabel.text = "";
			paidAmt.text = "";
			winLabel.text = "";
			hid.text = "";
			Insuff = false;
			results.ClearBet();
		}
		bIsRebetNSpinOn = false;
		clearButton.SetActive(value: false);
		doubleButton.SetActive(value: false);
		bIsnewBet = true;
		bIsInitbet = true;
		bIsRebet = false;
		rebetButton.SetActive(value: false);
		isdisable = false;
		initmaxbets();
		NeighbourbetTable.ClearChips();
	}

	/// <summary>
	/// Prompts the next action after a result and sets isLabelShown, which Rebet needs. It asks for
	/// Replay when a previous stake and the rebet button exist, asks for a bet when at least 2, the
	/// smallest chip, is available, and otherwise reports an insufficient balance.
	/// </summary>
	private void InvokeLabel()
	{
		isLabelShown = true;
		if (totalBetCache > 0.0 && rebetButton.active)
		{
			ShowTweenLabel("Please click on Replay button");
		}
		else if (dBalance >= 2.0)
		{
			ShowTweenLabel("Please Place The Bet");
		}
		else
		{
			ShowTweenLabel("Insufficient Balance to Play");
		}
	}

	/// <summary>
	/// Runs 5 s after a stop: slides the wheel to endPos, resets the ball manager, hides the panel
	/// and schedules InvokeLabel 0.75 s later.
	/// </summary>
	public void WaitForResultShow()
	{
		WheelObj.transform.DOMove(endPos.position, 0.5f);
		newWheelBallManager.Reset();
		NewWheelPanel.SetActive(value: false);
		Invoke("InvokeLabel", 0.75f);
		blinkstart = false;
	}

	/// <summary>
	/// Called when the wheel stops. The threshold is 0, so the settlement block runs on every call.
	/// If a result has arrived, it writes the win and hand labels and a history row, then replaces
	/// the balance with the server value, or with the refresh balance if one is pending. If not, it
	/// shows a type 10 alert that leaves the table. The chips are then hidden, not destroyed, so
	/// Rebet can show them again.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
		numWheelStopMoving++;
		int num = 0;
		if (numWheelStopMoving >= num)
		{
			if (bIsSpAmRoulette)
			{
				GetComponent<NERCloseCamTimer>().SetCamPosition();
			}
			numWheelStopMoving = 0;
			if (mrflag)
			{
				// E.g. a win of 35.456 becomes 35.46; a positive win is shown in green.
				double num2 = double.Parse(winAmt);
				winAmt = Math.Round(num2, 2).ToString() ?? "";
				m_sWon = winAmt;
				if (!m_sHandID.Equals("0"))
				{
					if (num2 > 0.0)
					{
						winLabel.text = "<color=#11F02EFF>" + winAmt + "</color>";
					}
					else
					{
						winLabel.text = winAmt + "";
					}
					hid.text = m_sHandID + "";
					if (!m_sHandID.Equals("-----"))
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
					tempDBalance = 0.0;
					isRefreshChips = false;
				}
				balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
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
				foreach (betInfo allBetsInfo2 in allBetsInfo)
				{
					foreach (Transform chipsPlaced in allBetsInfo2.chipsPlaced)
					{
						chipsPlaced.gameObject.SetActive(value: false);
					}
				}
			}
			hideToolTip();
			isdisable = true;
			bIsWheelRotating = false;
			isWheelRotating = false;
			IsWheelCameraOn = false;
			blinkstart = true;
			StartCoroutine(ResultLabelBlink());
			Invoke("WaitForResultShow", 5f);
			mrflag = false;
			refreshatend = true;
		}
		StartCoroutine("stopCloseCam");
	}

	/// <summary>
	/// Turns the close-up camera off one second after the stop.
	/// </summary>
	private IEnumerator stopCloseCam()
	{
		yield return new WaitForSeconds(1f);
		GetComponent<NERCloseCamTimer>().camPosition.GetComponent<Camera>().enabled = false;
		stopCloseCamCR();
	}

	private void stopCloseCamCR()
	{
		StopCoroutine("stopCloseCam");
	}

	/// <summary>
	/// type defaults to 1, an alert that hides itself after 2 s.
	/// </summary>
	public void ShowTweenLabel(string label, int type = 1)
	{
		showAlertBox(label, type);
	}

	/// <summary>
	/// Shows label with the 2 s auto-hide, without setting alertType or alertBoxHiding.
	/// </summary>
	public void ShowTweenLabel1(string label)
	{
		alert.text = "Alert !";
		AlertBox.SetActive(value: true);
		AlertLabel.GetComponent<Text>().text = label;
		StartCoroutine(HideAlert());
	}

	/// <summary>
	/// Removes the first bet with this type and position from both lists at the same index and
	/// destroys its chips. A bet from the current round is refunded. While a rebet is pending, the
	/// remaining leftover bets are instead charged as this round's stake and the rebet is
	/// cancelled, so the remaining chips stay on as a new bet.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos)
	{
		SFSObject sFSObject = new SFSObject();
		int indx = 0;
		bool flag = false;
		for (int i = 0; i < allBets.Size(); i++)
		{
			sFSObject = (SFSObject)allBets.GetSFSObject(i);
			if (sFSObject.GetInt(NERGameManagerTimer.betType) != _betType || sFSObject.GetUtfString(NERGameManagerTimer.betPosition) != _betPos)
			{
				continue;
			}
			if (!bIsRebetNSpinOn)
			{
				double num = sFSObject.GetDouble(NERGameManagerTimer.betAmount);
				clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), num);
				totalBet -= num;
				totalBetLabel.text = $"{totalBet}";
				dBalance += num;
				balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
			}
			else
			{
				double num2 = sFSObject.GetDouble(NERGameManagerTimer.betAmount);
				clearBetamountsArray(getnos(_betType, int.Parse(_betPos)), num2);
				totalBet -= num2;
				// E.g. a leftover total of 30 with 10 removed: 20 is deducted and kept as the new
				// stake.
				if (!bIsnewBet)
				{
					prevBetTotal = 0.0;
					dBalance -= totalBet;
					bIsnewBet = true;
					bIsRebetNSpinOn = false;
				}
				totalBetLabel.text = $"{totalBet}";
				prevBetTotal = totalBet;
			}
			balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
			NeighbourbetTable.ClearChipsOnRightClick(_betType, int.Parse(_betPos));
			foreach (Transform item in allBetsInfo[i].chipsPlaced)
			{
				UnityEngine.Object.Destroy(item.gameObject);
			}
			indx = i;
			flag = true;
			break;
		}
		if (flag)
		{
			allBets.RemoveElementAt(indx);
			allBetsInfo.RemoveAt(indx);
			if (bIsTableMaxBetLimit)
			{
				bIsTableMaxBetLimit = false;
			}
		}
		try
		{
			// Hides clear and double once no bets remain.
			if (allBets.Size() <= 0 || allBets == null)
			{
				clearButton.SetActive(value: false);
				doubleButton.SetActive(value: false);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// The player's clear, allowed only while bets are accepted and the wheel is still. When Insuff
	/// is set, the table is cleared with the default flag, which resets Insuff.
	/// </summary>
	public void ClearAllBet()
	{
		if (isWheelRotating)
		{
			ShowTweenLabel("Please wait");
			return;
		}
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (!bIsWheelRotating && BetAcceptFlag)
		{
			initmaxbets();
			AppendPrevResult();
			NeighbourbetTable.ClearChips();
			if (Insuff && totalBet >= 0.0)
			{
				ClearAllBetOnTable();
			}
			if (!Insuff)
			{
				Insuff = false;
				ClearAllBetOnTable();
			}
		}
		else if (!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
		}
		isMenuClosed = false;
		OpenButtonTabsInMenu();
	}

	private void AnimateChipClear()
	{
		StartCoroutine("WaitAndClear");
	}

	private void RestorePreviousResults()
	{
		previousResultsLabel.text = "";
	}

	/// <summary>
	/// Clears the table after a zero-second wait.
	/// </summary>
	private IEnumerator WaitAndClear()
	{
		yield return new WaitForSeconds(0f);
		ClearAllBetOnTable();
	}

	/// <summary>
	/// Replays the previous stake. It works only after InvokeLabel has run, while bets are
	/// accepted, with no refresh pending and the wheel still. When the balance covers totalBet, the
	/// stake is charged, the hidden chips are shown again and bIsRebet arms FixedUpdate to submit
	/// them; otherwise the bets are cleared.
	/// </summary>
	public void Rebet()
	{
		if (!isLabelShown)
		{
			return;
		}
		isLabelShown = false;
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
		if (bIsWheelRotating)
		{
			return;
		}
		if (dBalance - totalBet >= 0.0)
		{
			dBalance -= totalBet;
			balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
			bIsnewBet = true;
			bIsInitbet = false;
			AppendPrevResult();
			results.ClearBet();
			bIsRebetNSpinOn = false;
			rebetButton.SetActive(value: false);
			clearButton.SetActive(value: true);
			doubleButton.SetActive(value: true);
			foreach (betInfo info in allBetsInfo)
			{
				foreach (Transform item in info.chipsPlaced)
				{
					item.gameObject.SetActive(value: true);
				}
			}
			GetComponent<AudioSource>().clip = clipSound;
			GetComponent<AudioSource>().Play();
			totalBetLabel.text = $"{prevBetTotal}";
			bIsRebet = true;
			winLabel.text = "";
			StopBlinkCoroutine();
		}
		else
		{
			ShowTweenLabel("Insufficient Balance");
			rebetButton.SetActive(value: false);
			ClearAllBet();
			StopBlinkCoroutine();
		}
	}

	/// <summary>
	/// True if doubling any bet would exceed its stored maxbetlimit; e.g. 300 with a limit of 500
	/// gives 600 and blocks DoubleBet.
	/// </summary>
	public bool isAnyBetReachedMaxBet()
	{
		bool result = false;
		SFSObject sFSObject = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			if (result)
			{
				break;
			}
			sFSObject = (SFSObject)allBets.GetSFSObject(i);
			double num = sFSObject.GetDouble(NERGameManagerTimer.betAmount);
			double num2 = 0.0 + (double)sFSObject.GetInt(NERGameManagerTimer.maxbetlimit);
			if (num + num > num2)
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// Returns false, blocking the double, if any number's spread stake, once doubled, would exceed
	/// STRAIGHTMAX.
	/// </summary>
	private bool isStriaghtPlayReached()
	{
		bool result = true;
		for (int i = 0; i < doublearrbets.Length && result; i++)
		{
			if (doublearrbets[i] + doublearrbets[i] > STRAIGHTMAX)
			{
				result = false;
			}
		}
		return result;
	}

	private void updatePayoutsDetails()
	{
	}

	/// <summary>
	/// Doubles every bet on the table. After the guards, the balance must cover the extra stake, or
	/// twice the stake when the bets are leftovers from the spun round, which are charged again
	/// first. Each bet is then doubled, a bet that reaches its limit is capped, its chips are
	/// rebuilt at the position of its first chip, and the per-number totals are doubled.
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
			ShowTweenLabel("No More Play Please");
			return;
		}
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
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
		// E.g. a leftover stake of 50 needs 100 available: 50 to replay it and 50 to double it.
		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
		{
			ShowTweenLabel("Insufficient Balance!");
			return;
		}
		if (!(bIsWheelRotating || dBalance - totalBet < 0.0 || !BetAcceptFlag))
		{
			if (dBalance - totalBet >= 0.0 && !bIsnewBet)
			{
				dBalance -= totalBet;
			}
			bIsnewBet = true;
			results.ClearBet();
			AppendPrevResult();
			bIsRebetNSpinOn = false;
			SFSObject sFSObject = new SFSObject();
			for (int i = 0; i < allBets.Size(); i++)
			{
				SFSObject sFSObject2 = (SFSObject)allBets.GetSFSObject(i);
				double num = sFSObject2.GetDouble(NERGameManagerTimer.betAmount);
				if (totalBet >= maxTotalBetLimit)
				{
					return;
				}
				if (num == allBetsInfo[i].maxBet)
				{
					ShowTweenLabel("Max Bet Limit Reached!");
					continue;
				}
				double num2 = num;
				// isAnyBetReachedMaxBet has already rejected bets that would go over their limit,
				// so this branch takes a bet that doubles exactly to its limit; e.g. 250 with a
				// limit of 500 adds 250.
				if (num + num >= allBetsInfo[i].maxBet)
				{
					num2 = allBetsInfo[i].maxBet - num;
					totalBet += num2;
					num = allBetsInfo[i].maxBet;
					dBalance -= num2;
					if (dBalance < 0.0)
					{
						return;
					}
					balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
				}
				else
				{
					totalBet += num;
					dBalance -= num;
					if (dBalance < 0.0)
					{
						return;
					}
					balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
					num += num;
				}
				if (totalBet > maxTotalBetLimit)
				{
					num = maxTotalBetLimit - (totalBet - num);
					totalBet = maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
				}
				totalBetCache = totalBet;
				totalBetLabel.text = $"{totalBet}";
				List<Transform> chipsPlaced = allBetsInfo[i].chipsPlaced;
				chipPos = chipsPlaced[0].position;
				removePlacedChips(allBetsInfo, i);
				try
				{
					List<double> list = FindChips(num);
					List<Transform> list2 = new List<Transform>();
					foreach (double item in list)
					{
						list2.Add(InstantiateChip(item, pfChipPlaced));
					}
					allBetsInfo[i] = new betInfo(list2, null, allBetsInfo[i].maxBet);
				}
				catch (Exception)
				{
					Debug.Log("exception in double bet");
				}
				allBets.GetSFSObject(i).PutDouble(NERGameManagerTimer.betAmount, num);
			}
			GetComponent<AudioSource>().clip = clipSound;
			GetComponent<AudioSource>().Play();
			doubleStriaghtBets();
			allBetsTimer.temp2();
		}
		else if (!BetAcceptFlag)
		{
			ShowTweenLabel("No More Play Please");
		}
	}

	/// <summary>
	/// Doubles every number's spread total to match the doubled bets.
	/// </summary>
	private void doubleStriaghtBets()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
		{
			doublearrbets[i] *= 2.0;
		}
	}

	/// <summary>
	/// Player acceptance of a pending top-up.
	/// </summary>
	public void RefreshChips()
	{
		stopBlinkRefresh();
	}

	private void strtBlinkRefresh()
	{
		RefreshButton.SetActive(value: true);
		StartCoroutine("blinkButton");
	}

	/// <summary>
	/// Credits refreshAmt and splits the balance again; e.g. 100 plus 0.5, with 20.25 banked,
	/// becomes 120.75, split as 120 and 0.75.
	/// </summary>
	private void stopBlinkRefresh()
	{
		StopCoroutine("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive(value: false);
		dBalance += refreshAmt;
		refreshAmt = 0.0;
		double_dBalance = dBalance + fractdBalance;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = $"{dBalance + fractdBalance:00.00}";
		isRefreshTaken = false;
	}

	/// <summary>
	/// Alternates the refresh button sprites every 0.4 s. Once tot is in the red zone but still
	/// inside the window, it accepts the refresh itself.
	/// </summary>
	private IEnumerator blinkButton()
	{
		float timer2 = 0f;
		timer2 += Time.deltaTime;
		while (timer2 > 0f)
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
	/// When connected, it leaves the table: it sends a leave-room request and a getchips request,
	/// removes the response listener, and lets Update load the lobby through isleavetable. When
	/// disconnected, it shows a type 2 alert that leads to the login screen.
	/// </summary>
	public void LevelSelect()
	{
		if (sfxServer.IsConnected)
		{
			isleavetable = true;
			sfxServer.Send(new LeaveRoomRequest());
			sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
			reset();
			return;
		}
		showAlertBox("Server Disconnected, please close the game !", 2);
	}

	public void quitApplicationHere()
	{
		showAlertBox("Please Wait Network is not Responding", 2);
	}

	private void sendLeaveTableCommand()
	{
	}

	/// <summary>
	/// Loads the MainMenu scene and destroys this component.
	/// </summary>
	private void loadLobby()
	{
		Application.LoadLevel("MainMenu");
		UnityEngine.Object.Destroy(this);
	}

	private void reset()
	{
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}

	/// <summary>
	/// Subtracts the even share of betamt from each covered number, skipping any number whose
	/// rounded total is below the rounded share.
	/// </summary>
	private void clearBetamountsArray(int[] clearson, double betamt)
	{
		double num = betamt / (double)clearson.Length;
		for (int i = 0; i < clearson.Length; i++)
		{
			if (Math.Round(doublearrbets[clearson[i]]) >= Math.Round(num))
			{
				double[] array = doublearrbets;
				int num2 = clearson[i];
				array[num2] -= num;
			}
		}
	}

	/// <summary>
	/// Returns the numbers a bet covers, chosen by type code and position. Type 0 positions 1 and 2
	/// give two complementary 18-number sets, 3 the evens, 4 the odds, 5 numbers 1 to 18 and 6
	/// numbers 19 to 36. Type 1 is the number itself, 3 a street from 3p-2 to 3p, 6 a line from
	/// 3p-2 to 3p+3, 7 a dozen and 8 a column. Unknown types or positions give null.
	/// </summary>
	public int[] getnos(int bettype, int betpos)
	{
		switch (bettype)
		{
		case 0:
			switch (betpos)
			{
			case 1:
			{
				int[] array2 = new int[18];
				for (int l = 0; l < 18; l++)
				{
					// For position 1, indices 0 to 4 and 9 to 13 give the odd numbers 1 to 9 and
					// 19 to 27, and the rest give the even numbers 12 to 18 and 30 to 36.
					if (l < 5 || (l > 8 && l < 14))
					{
						array2[l] = 2 * l + 1;
					}
					else
					{
						array2[l] = 2 * (l + 1);
					}
				}
				return array2;
			}
			case 2:
			{
				int[] array3 = new int[18];
				for (int m = 0; m < 18; m++)
				{
					if (m < 5 || (m > 8 && m < 14))
					{
						array3[m] = 2 * (m + 1);
					}
					else
					{
						array3[m] = 2 * m + 1;
					}
				}
				return array3;
			}
			case 3:
			{
				int[] array4 = new int[18];
				for (int n = 0; n < 18; n++)
				{
					array4[n] = 2 * (n + 1);
				}
				return array4;
			}
			case 4:
			{
				int[] array5 = new int[18];
				for (int num = 0; num < 18; num++)
				{
					array5[num] = 2 * num + 1;
				}
				return array5;
			}
			case 5:
			{
				int[] array = new int[18];
				for (int i = 0; i < 18; i++)
				{
					array[i] = i + 1;
				}
				return array;
			}
			case 6:
			{
				int[] array6 = new int[18];
				for (int j = 0; j < 18; j++)
				{
					array6[j] = j + 19;
				}
				return array6;
			}
			}
			break;
		case 1:
			return new int[1] { betpos };
		// (p-1)/11 picks the layout. p 1 to 11 pairs n with n+3, starting at 1,4; p 12 to 22
		// starts at 2,5; p 23 to 33 starts at 3,6. From p 34, adjacent numbers in a row are
		// paired, e.g. 34 gives 1,2 and 46 gives 2,3.
		case 2:
		{
			int[] array12 = new int[2];
			switch ((betpos - 1) / 11)
			{
			case 0:
				array12[0] = 3 * betpos - 2;
				array12[1] = 3 * betpos + 1;
				return array12;
			case 1:
				array12[0] = 3 * (betpos - 11) - 1;
				array12[1] = 3 * (betpos - 11) + 2;
				return array12;
			case 2:
				array12[0] = 3 * (betpos - 22);
				array12[1] = 3 * (betpos - 22) + 3;
				return array12;
			case 3:
			case 4:
			case 5:
				array12[0] = 3 * ((betpos - 34) % 12) + 1 + (betpos - 34) / 12;
				array12[1] = 3 * ((betpos - 34) % 12) + 2 + (betpos - 34) / 12;
				return array12;
			default:
				return array12;
			}
		}
		case 3:
			return new int[3]
			{
				3 * betpos - 2,
				3 * betpos - 1,
				3 * betpos
			};
		// Positions below 12 give 3p-2, 3p-1, 3p+1 and 3p+2, e.g. 1 gives 1,2,4,5. From 12 the
		// second-column corners start, e.g. 12 gives 2,3,5,6.
		case 4:
		{
			int[] array10 = new int[4];
			if (betpos < 12)
			{
				array10[0] = 3 * betpos - 2;
				array10[1] = 3 * betpos - 1;
				array10[2] = 3 * betpos + 1;
				array10[3] = 3 * betpos + 2;
			}
			else
			{
				array10[0] = 3 * ((betpos + 1) % 12) - 1;
				array10[1] = 3 * ((betpos + 1) % 12);
				array10[2] = 3 * ((betpos + 1) % 12) + 2;
				array10[3] = 3 * ((betpos + 1) % 12) + 3;
			}
			return array10;
		}
		// Fixed small groups that include 0 and 37, the number HistoryContent prints as 00.
		case 5:
			switch (betpos)
			{
			case 1:
				return new int[2] { 0, 37 };
			case 2:
				return new int[2] { 0, 1 };
			case 3:
				return new int[2] { 0, 2 };
			case 5:
				return new int[2] { 3, 0 };
			case 6:
				return new int[3] { 0, 1, 2 };
			case 8:
				return new int[3] { 2, 0, 3 };
			case 9:
				return new int[4] { 0, 1, 2, 3 };
			}
			break;
		case 6:
			return new int[6]
			{
				3 * betpos - 2,
				3 * betpos - 1,
				3 * betpos,
				3 * betpos + 1,
				3 * betpos + 2,
				3 * betpos + 3
			};
		case 7:
			switch (betpos)
			{
			case 1:
			{
				int[] array13 = new int[12];
				for (int num5 = 0; num5 < 12; num5++)
				{
					array13[num5] = num5 + 1;
				}
				return array13;
			}
			case 2:
			{
				int[] array15 = new int[12];
				for (int num7 = 0; num7 < 12; num7++)
				{
					array15[num7] = 12 + (num7 + 1);
				}
				return array15;
			}
			case 3:
			{
				int[] array16 = new int[12];
				for (int num8 = 0; num8 < 12; num8++)
				{
					array16[num8] = 24 + (num8 + 1);
				}
				return array16;
			}
			}
			break;
		case 8:
			switch (betpos)
			{
			case 1:
			{
				int[] array3 = new int[12];
				for (int num2 = 0; num2 < 12; num2++)
				{
					array3[num2] = 3 * num2 + 1;
				}
				return array3;
			}
			case 2:
			{
				int[] array2 = new int[12];
				for (int num = 0; num < 12; num++)
				{
					array2[num] = 3 * num + 2;
				}
				return array2;
			}
			case 3:
			{
				int[] array = new int[12];
				for (int i = 0; i < 12; i++)
				{
					array[i] = 3 * i + 3;
				}
				return array;
			}
			}
			break;
		default:
			return null;
		}
		return null;
	}

	/// <summary>
	/// Overrides that expose the selected chip value and the table-limit and rotation flags to the
	/// base class.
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
