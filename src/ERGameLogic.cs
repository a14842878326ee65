/*
 * Runs the client side of a roulette table. The player picks a chip value and clicks bet regions.
 * Each click is checked against the balance, the per-position minimum and maximum, a cap on each
 * number's share of the stakes, and the table total. The stake is taken from the local balance,
 * drawn as a stack of chip images, and stored as an SFSObject in allBets, with a betInfo at the
 * same index in allBetsInfo. Spinning sends allBets to the server. The server's reply is only
 * stored; Update later starts the wheel from it. When the wheel stops, CheckIfWheelHasStop applies
 * the win and the server balance, writes history and offers rebet, double or autoplay for the next
 * round.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using DG.Tweening;

public class ERGameLogic : ERGameManager {

	public string num = "0";
	/// <summary>
	/// Holds the server's win amount string between the result arriving and the wheel stopping.
	/// CheckIfWheelHasStop rounds it to two places, shows it, then empties it.
	/// </summary>
	private string winAmt = "0";
	/// <summary>
	/// True while the chips on the table have already been paid from dBalance this round.
	/// StartWheelRotation sets it false, so the old stake is not refunded on clear and is charged
	/// again if reused.
	/// </summary>
	private bool bIsnewBet = true;
	/// <summary>
	/// sendBetsInfo only spins when dBalance plus totalBet reaches this amount.
	/// </summary>
	private double minBetAmount = 2.0;

	/// <summary>
	/// Scene name that results and refresh messages must match before they are acted on.
	/// </summary>
	private string loadLevelLabel = "ERoulette";

	public Transform wheelPanel;
	public ERBaseRotation innerWheel;
	/// <summary>
	/// Found once in Start. Only ClearBet and previewsResult are used from it here.
	/// </summary>
	private ERShowResults results;
	public ERBaseRotation baseWheel;

	public GameObject spinButton;
	public GameObject clearButton;
	public GameObject rebetButton; //replay
	public GameObject doubleButton; //double

	public Text paidAmt;
	public Text winLabel;

	public Text previousResultsLabel;
	public Text balanceLabel;
	public Text playerIDLabel;
	public Text ReloginLabel;

	/// <summary>
	/// Per-number share of all stakes, indexed by the numbers getnos returns, which run from 0 to
	/// 37. A bet is split evenly over the numbers it covers. A 120 dozen bet adds 10 to each of its
	/// 12 slots.
	/// </summary>
	private double[] doublearrbets = new double[38];
	/// <summary>
	/// Cap on any single number's accumulated share, checked on each new chip and before doubling.
	/// </summary>
	private double STRAIGHTMAX = 10000;
	private double OUTSTRAIGHTMAX = 50000;
	/// <summary>
	/// Balance is kept in three parts: the raw server value, its integer part in dBalance (the cast
	/// truncates), and the remainder in fractdBalance. For example, 125.75 becomes 125 and 0.75.
	/// Local bets change only dBalance, and labels show the sum of the two parts.
	/// </summary>
	private double double_dBalance;
	private double dBalance;
	private double fractdBalance;
	/// <summary>
	/// Server status text from the MR reply; only "0" lets the result be used.
	/// </summary>
	private string comment = "1";

	/// <summary>
	/// Balance reported with the last result. It is applied only when the wheel stops, so the
	/// display does not jump mid-spin.
	/// </summary>
	internal double arrivedBalance = 0.0f;
	private bool individualMaxFlag = false;
	/// <summary>
	/// Set when merging a chip into an existing bet pushes the table total past its limit. It makes
	/// the deduction use holdamount instead of the chip value.
	/// </summary>
	private bool totalMaxFlag = false;

	// Sounds
	public Transform ballPosition;
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	/// <summary>
	/// Ball position captured after each wheel layout change; every spin resets the ball here.
	/// </summary>
	protected Vector3 baseBallPosition;
	private ERBallSpeedManager ballManager;

	//number of wheels stopped moving
	protected int numWheelStopMoving = 0;

	/// <summary>
	/// Last wheel result as a number.
	/// </summary>
	private int nInnerWheel = 0;
	/// <summary>
	/// Recent results text, trimmed to 15 entries in AppendPrevResult.
	/// </summary>
	private LinkedList<string> pr = new LinkedList<string>();
	/// <summary>
	/// Hand IDs already settled. A repeated ID is treated as a lost connection instead of being
	/// paid twice.
	/// </summary>
	private LinkedList<string> handslist = new LinkedList<string>();
	private bool bIsRebet;
	public bool bIsSpAmRoulette;

	float tot = 0.0f;
	bool totflag;

	/// <summary>
	/// True from the end of a round until the old chips are reused or removed. While it is true,
	/// the table shows the last round's bets and the rebet button.
	/// </summary>
	private bool bIsRebetNSpinOn = false;

	/// <summary>
	/// True while the history or rules window is open; opening one closes the other.
	/// </summary>
	bool isWindowopend = false;

	/// <summary>
	/// Balance from a refreshChips message that arrived mid-spin. It replaces arrivedBalance when
	/// the wheel stops.
	/// </summary>
	double tempDBalance = 0.0;

	/// <summary>
	/// Autoplay spins left. The plus and minus buttons step it through 10, 25, 50, 100 and 200.
	/// </summary>
	private int noofautospins = 10;
	public bool isRefreshChips = false; //refresh chip other player is playing
	public GameObject RefreshButton;
	/// <summary>
	/// Chips offered by the server, added to dBalance when the player accepts the refresh.
	/// </summary>
	private double refreshAmt = 0.0;
	private bool isRefreshTaken = false; //one time refresh is taken player can't  take again in same round (bets per shoe)
	public GameObject m_gRulesWindow;

	private GameObject AlertBox;
	private GameObject AlertLabel;
	public Text alert;
	/// <summary>
	/// Filled in Start from the "Disable" and "BetRegion" tags; EnableClick and DisableClick toggle
	/// them.
	/// </summary>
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

	/// <summary>
	/// Zero until the first history row is written. Each later row is preceded by an extra blank
	/// line in every column.
	/// </summary>
	int flag = 0;
	/// <summary>
	/// Running row number shown in the history.
	/// </summary>
	int count = 0;
	/// <summary>
	/// Guard so each result is appended to the previous-results list once. resultAction clears it.
	/// </summary>
	private bool clr;

	/// <summary>
	/// Bet type codes that getnos switches on. They must equal the _betType values bet regions pass
	/// in.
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
	/// Parent for chip images, found by name in Start.
	/// </summary>
	private Transform placement;
	public Button ButtonHistory;
	public Button ButtonRules;
	public bool isWheelRotating;
	public GameObject m_CUICamera;
	public Text hid;
	public Transform ChipObj;
	public Transform pfChipPlaced;
	public GameObject otherScript;
	/// <summary>
	/// Sprite source for the blinking refresh button.
	/// </summary>
	private BingoAtlas bingoAtlas;
	public Text payoutforstraight;
	public Text payoutforsplit;
	public Text payoutforstreet;
	public Text payoutforcorner;
	public Text payoutfordozen;
	public Text payoutforevenodd;
	public Text payoutforsix;
	public GameObject androidIcon;
	public Text appMessage;
	public GameObject m_gUICam;
	/// <summary>
	/// Flags set from the network callback and acted on in Update, so scene loads, the refresh
	/// blink and quitting run from the frame loop.
	/// </summary>
	private bool isleavetable;
	private bool isinvalidres;
	private bool isNetworkAlertShown;
	private bool isleavetableClick;
	private bool isrefreshcame;
	private Toggle m_Toggle;
	public Text autospinvalue;
	public bool isautoplay;
	public bool autowaittime;
	private bool isrebetforauto;
	/// <summary>
	/// While true, Update moves the tooltip to follow the mouse.
	/// </summary>
	private bool toolStatus;
	[SerializeField]
	private GameObject tooltip;
	public Canvas parentCanvas;
	private bool spinflag;
	/// <summary>
	/// Last seen camera aspect; a change repositions the wheel.
	/// </summary>
	private float aspect;
	private int countaspect;
	/// <summary>
	/// Result fields written by OnGameMoveResponse and read by resultAction, which Update calls
	/// when resultArrivedFlag is set.
	/// </summary>
	private string wheelResult;
	private string handid;
	private string winamount;
	private bool resultArrivedFlag;
	/// <summary>
	/// Where the next chip image goes. InstantiateChip raises it 0.01 after each chip so a stack
	/// builds upward.
	/// </summary>
	private Vector3 chipPos = Vector3.zero;
	/// <summary>
	/// Static, so it is shared across instances. Start stores this instance's hash, and responses
	/// are handled only by the instance whose hash matches, which means the most recently started
	/// one.
	/// </summary>
	private static int HashId = -1;



	/// <summary>
	/// Adds one row to the five history columns. It uses the stake still held in totalBet and the
	/// ball and win strings set during the round, then empties those strings so they cannot repeat.
	/// </summary>
	public void HistoryContent ()
	{
		count = count + 1;
		if (flag != 0)
		{
			m_lBallPosLabel.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
			m_lHandIDLabel.text += "\n";
		}
		m_lBallPosLabel.text += "\n" + m_sBallPos;
		m_lPlayLabel.text += "\n" + totalBet.ToString ();
		m_lWonLabel.text += "\n" + m_sWon;
		m_lNoLabel.text += "\n" + count.ToString ();
		m_lHandIDLabel.text += "\n" + m_sHandID;
		m_sBallPos = "";
		m_sWon = "";
		flag = 1;
	}

	/// <summary>
	/// Blocked while a refresh is waiting to be accepted. spinflag records whether the spin button
	/// was showing, so HideHistory knows whether to bring back the betting buttons. Camera depth 2
	/// puts the UI camera in front while the window is open.
	/// </summary>
	public void ShowHistory ()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (isWindowopend)
		{
			HideRules ();
		}
		if (spinButton.activeSelf)
		{
			spinflag = true;
		}
		else
		{
			spinflag = false;
		}
		isWindowopend = true;
		m_gHistory.SetActive (true);

		this.m_CUICamera.GetComponent<Camera> ().depth = 2;

		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive (false);
		}
		else
		{
			clearButton.SetActive (false);
			// Stops the pulsing tween and resets the scale before hiding, so the button does not
			// reappear at a half-scaled size.
			doubleButton.transform.DOPause ();
			doubleButton.transform.localScale = Vector3.one;
			doubleButton.SetActive (false);
			spinButton.SetActive (false);
		}
	}

	/// <summary>
	/// Undoes ShowHistory. It shows rebet in the rebet state, or restores clear, double and spin
	/// only if they were visible before.
	/// </summary>
	public void HideHistory ()
	{
		m_gHistory.SetActive (false);

		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive (true);
		}
		else if (spinflag)
		{
			clearButton.SetActive (true);
			doubleButton.SetActive (true);
			// Restarts the pulse: scales to 1.24 over 0.5 s, linear, yoyo, looping without end
			// until DOPause.
			doubleButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1.0f), 0.5f)
												 .SetEase (Ease.Linear)
												.SetLoops (-1, LoopType.Yoyo);
			spinButton.SetActive (true);
		}
		isWindowopend = false;
		this.m_CUICamera.GetComponent<Camera> ().depth = 1;
	}

	/// <summary>
	/// Same flow as ShowHistory but for the rules window, with the payout texts updated first.
	/// </summary>
	public void ShowRules ()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (isWindowopend)
		{
			HideHistory ();
		}

		if (spinButton.activeSelf)
		{
			spinflag = true;
		}
		else
		{
			spinflag = false;
		}

		updatePayoutsDetails ();
		isWindowopend = true;
		m_gRulesWindow.SetActive (true);

		this.m_CUICamera.GetComponent<Camera> ().depth = 2;

		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive (false);
		}
		else
		{
			clearButton.SetActive (false);
			doubleButton.transform.DOPause ();
			doubleButton.transform.localScale = Vector3.one;
			doubleButton.SetActive (false);
			spinButton.SetActive (false);
		}
	}

	/// <summary>
	/// Mirror of HideHistory for the rules window.
	/// </summary>
	public void HideRules ()
	{
		m_gRulesWindow.SetActive (false);
		this.m_CUICamera.GetComponent<Camera> ().depth = 1;

		if (bIsRebetNSpinOn)
		{
			rebetButton.SetActive (true);
		}
		else if (spinflag)
		{
			clearButton.SetActive (true);
			doubleButton.SetActive (true);
			doubleButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1.0f), 0.5f)
												 .SetEase (Ease.Linear)
												.SetLoops (-1, LoopType.Yoyo);
			spinButton.SetActive (true);
		}
		isWindowopend = false;
	}

	/// <summary>
	/// Closes whichever of the two windows is open; if the rules window is not active, it hides
	/// history.
	/// </summary>
	private void closeWindows ()
	{
		if (m_gRulesWindow.activeSelf)
		{
			HideRules ();

		}
		else
		{
			HideHistory ();
		}
	}

	private void setIsAutoPlay (bool flag)
	{
		isautoplay = flag;
	}
	public bool getIsAutoPlay ()
	{
		return isautoplay;
	}

	public double getDBalance ()
	{
		return dBalance;
	}

	/// <summary>
	/// Asks for fullscreen at the current screen resolution; any failure is ignored.
	/// </summary>
	private void Awake ()
	{
		try
		{
			Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		catch (System.Exception)
		{
		}
	}

	// Use this for initialization
	protected override void Start ()
	{

		// Start wires everything up. The history window is found before it is deactivated, because
		// GameObject.Find does not return inactive objects. The server listener added here is
		// removed in reset.
		results = (ERShowResults)Object.FindObjectOfType (typeof (ERShowResults));
		bingoAtlas = otherScript.GetComponent<BingoAtlas> ();

		networkManager = GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager> ();
		sfxServer.AddEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		m_gDisableClick = GameObject.FindGameObjectsWithTag ("Disable");
		m_gBetRegion = GameObject.FindGameObjectsWithTag ("BetRegion");
		m_gHistory = GameObject.Find ("HistoryWindow");

		m_gHistory.SetActive (false);

		allBets = new SFSArray ();
		allBetsInfo = new List<betInfo> ();

		placement = GameObject.Find ("BetRegion").transform;
		ballManager = ballPosition.parent.GetComponent<ERBallSpeedManager> ();
		// Table-wide cap on the sum of all bets in one round.
		maxTotalBetLimit = 1000000;
		bIsSpAmRoulette = true;
		try
		{
			m_Toggle = GameObject.Find ("Toggle").GetComponent<Toggle> ();
			m_Toggle.onValueChanged.AddListener ((bool flag) =>
			{
				ToggleValueChanged (m_Toggle);
			});
		}
		catch (System.Exception)
		{

		}
		m_Toggle.isOn = false;
		autospinvalue.text = ("" + noofautospins);
		spinButton.SetActive (false);
		clearButton.SetActive (false);
		doubleButton.transform.DOPause ();
		doubleButton.transform.localScale = Vector3.one;
		doubleButton.SetActive (false);
		GetComponent<AudioSource> ().clip = clipSound;

		playerIDLabel.text = networkManager.userID;
		// The starting balance is read one short wait later by GetBalance.
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive (false);
		// From here on, only this instance passes the HashId checks.
		HashId = this.GetHashCode();

		RefreshButton.SetActive (false);
		rebetButton.SetActive (false);

		try
		{
			//getting reference to alert window
			AlertBox = GameObject.Find ("AlertBox");
			AlertLabel = GameObject.Find ("AlertMsg");

		}
		catch (System.Exception)
		{

		}
		hideAlertBox ();
		// Starts the round with every number's share at zero.
		initmaxbets ();
	}

	/// <summary>
	/// Zeroes every per-number share; called on every table clear.
	/// </summary>
	private void initmaxbets ()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
		{
			doublearrbets[i] = 0.0f;
		}
	}

	/// <summary>
	/// Empties and hides the alert; AlertBox and AlertLabel must have been found in Start.
	/// </summary>
	private void hideAlertBox ()
	{
		alert.text = "";
		AlertBox.SetActive (false);
		AlertLabel.GetComponent<Text> ().text = "";
	}


	/*////Showing player his ouf of balance from Server
    // send type == 1 to hide the alert, for type 0 we will call hideAlertBox() function to hide Alert Box 
    */
	private void showAlertBox (string msg, int type)
	{
		// Type 1 hides itself after 2 seconds. Any other type stays until hideAlertBox is called.
		alert.text = "Alert !";
		AlertBox.SetActive (true);
		AlertLabel.GetComponent<Text> ().text = msg;
		if (type == 1)
		{
			StartCoroutine (HideAlert ());
		}
	}
	/// <summary>
	/// Waits 2 seconds, then hides whatever alert is showing, which may be a newer message.
	/// </summary>
	private IEnumerator HideAlert ()
	{
		yield return new WaitForSeconds (2f);
		hideAlertBox ();
	}

	/// <summary>
	/// Turns the tagged buttons back on and reactivates the bet regions collected in Start.
	/// </summary>
	public void EnableClick ()
	{

		foreach (GameObject obj in m_gDisableClick)
		{
			Component[] buttons;
			buttons = obj.GetComponentsInChildren<Button> ();
			foreach (Button child in buttons)
			{
				child.enabled = true;
			}
		}

		foreach (GameObject obj in m_gBetRegion)
		{
			obj.SetActive (true);
		}
	}

	/// <summary>
	/// Disables buttons under each "Disable" object and hides the bet regions so no clicks reach
	/// them.
	/// </summary>
	public void DisableClick ()
	{
		foreach (GameObject obj in m_gDisableClick)
		{
			Component[] buttons;
			buttons = obj.GetComponentsInChildren<Button> ();
			foreach (Button child in buttons)
			{
				child.enabled = false;
			}
		}

		foreach (GameObject obj in m_gBetRegion)
		{
			obj.SetActive (false);
		}
	}

	//called first
	private IEnumerator GetBalance ()
	{


		// Waits 0.01 s, then reads the real chip balance from NetworkManager. For example, 250.5
		// becomes dBalance 250 and fractdBalance 0.5, and the label shows "250.50". The 00.00
		// format pads the integer to two digits, so 5.5 shows as "05.50".
		float time = 0;
		yield return new WaitForSeconds (0.01f);
		time = Time.deltaTime;
		double_dBalance = networkManager.DRealChips;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance);
	}

	public void downloadApp ()
	{
		Application.OpenURL ("http://downloads.example/unity/sfs/download/casino.apk");
	}

	// Update is called once per frame
	void Update ()
	{

		// The wheel is repositioned only when the aspect actually changes, not every frame.
		if (aspect != Camera.main.aspect)
		{
			countaspect++;
			aspect = Camera.main.aspect;
			SetWheelPosition ();

		}
		// The D, C and Enter shortcuts act only while the matching button is visible, so they
		// follow the same rules as clicks.
		if(Input.GetKeyDown(KeyCode.D)&&doubleButton.activeSelf){
			DoubleBet();
		}
		if (Input.GetKeyDown (KeyCode.C) && clearButton.activeSelf)
		{
			ClearAllBet ();
		}
		if (Input.GetKeyDown (KeyCode.Return) || Input.GetKeyDown (KeyCode.KeypadEnter))
		{
			if (spinButton.activeSelf)
			{
				sendBetsInfo ();
			}
		}

		// The result reached here from the network handler is consumed once, then the flag is
		// cleared.
		if (resultArrivedFlag)
		{
			resultArrivedFlag = false;
			resultAction (wheelResult, winamount, handid);
		}

		if (isleavetable)
		{
			isleavetable = false;
			loadLobby ();
		}
		if (isrefreshcame)
		{
			isrefreshcame = false;
			strtBlinkRefresh ();
		}
		if (isinvalidres)
		{
			isinvalidres = false;
			quitApplicationHere ();
		}
		// Converts the mouse position into the canvas's local space, then back to world space, so
		// the tooltip lines up under any canvas camera.
		if (toolStatus)
		{
			Vector2 movePos;
			RectTransformUtility.ScreenPointToLocalPointInRectangle (
				parentCanvas.transform as RectTransform,
				Input.mousePosition, parentCanvas.worldCamera,
				out movePos);
			Vector3 globalMousePos = parentCanvas.transform.TransformPoint (movePos);
			tooltip.transform.position = globalMousePos;
		}
	}

	/// <summary>
	/// Picks the wheel panel's x offset by screen shape. An aspect of 1.78 (16:9) gets 0.97, 1.6
	/// (16:10) gets 0.90, 1.5 (3:2) gets 0.86, and narrower screens get 0.8. Each branch then
	/// re-reads the ball position so later spins start from it.
	/// </summary>
	void SetWheelPosition ()
	{
		if (Camera.main.aspect >= 1.7)
		{
			wheelPanel.localPosition = new Vector3 (0.97f, -3.8f, 1.2f);
			SetBallPosition ();
		}
		else if (Camera.main.aspect >= 1.6)
		{
			wheelPanel.localPosition = new Vector3 (0.90f, -3.8f, 1.2f);
			SetBallPosition ();
		}
		else if (Camera.main.aspect >= 1.5)
		{
			wheelPanel.localPosition = new Vector3 (0.86f, -3.8f, 1.2f);
			SetBallPosition ();
		}
		else
		{
			wheelPanel.localPosition = new Vector3 (0.8f, -3.8f, 1.2f);
			SetBallPosition ();
		}
	}

	void SetBallPosition ()
	{
		// Stores the ball's current world position as the spot every spin resets to.
		baseBallPosition = ballPosition.position;
	}

	void FixedUpdate ()
	{
		// Checks the connection every physics step and clears the base wheel's final-rotation flag
		// whenever it is set.
		checkNetWork ();

		if (baseWheel.getFinalRotationFlag ())
		{
			baseWheel.setFinalRotationFlag (false);
		}
	}

	//proceed if player pressed yes , if no, redirect to login screen

	private void checkNetWork ()
	{
		// isNetworkAlertShown makes the alert and the return to login happen once per disconnect.
		if (sfxServer.IsConnected == false && !isNetworkAlertShown)
		{
			isNetworkAlertShown = true;
			showAlertBox ("Please Wait Network is not Responding", 2);
			networkManager.reLoadLoginScreen ();
		}
	}

	private void checkNetWork1 ()
	{
		// Unguarded version used when a result cannot be parsed or a hand ID repeats.
		showAlertBox ("Please Wait Network is not Responding", 2);
		networkManager.reLoadLoginScreen ();
	}

	private void reLoadLoginScreen ()
	{
		// Shows a short alert and loads scene index 0.
		showAlertBox ("ReLogin Again", 1);
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Every rule is tested and each failure shows its own message, so the last failing message is
	/// the one left on screen. The minimum counts what is already on the position plus the chip.
	/// With minBet 10 and nothing placed, a 5 chip shows "Minimum Bet Amount is :10". The maximum
	/// check looks only at the amount already placed.
	/// </summary>
	private bool checkValidness (int bettype, string betpos, int minBet, int maxBet, double betAmt)
	{

		bool allowToBet = true;
		if (totalBet >= maxTotalBetLimit)
		{
			ShowTweenLabel ("Max Bet Limit Reached!");
			allowToBet = false;
		}
		if ((dBalance <= 0) || betAmt > dBalance)
		{
			ShowTweenLabel ("Insufficient Balance To Place Bet");
			allowToBet = false;
		}
		if (getBetAmtOnPos (bettype, betpos) + betAmt < minBet)
		{
			if (dBalance < minBet)
			{
				ShowTweenLabel ("Insufficient Balance To Place Bet");
			}
			else
			{
				ShowTweenLabel ("Minimum Bet Amount is :" + minBet);
			}
			allowToBet = false;
		}

		if (getBetAmtOnPos (bettype, betpos) >= maxBet)
		{
			ShowTweenLabel ("Maximum Bet Amount is :" + maxBet);
			allowToBet = false;
		}

		return allowToBet;
	}

	/// <summary>
	/// Sums every allBets entry with this type and position. Re-clicks merge into one entry, so
	/// this is normally that entry's amount.
	/// </summary>
	private double getBetAmtOnPos (int bettype, string betPos)
	{
		double amt = 0;
		SFSObject aBet = new SFSObject ();
		for (int i = 0; i < allBets.Size (); i++)
		{
			aBet = (SFSObject)allBets.GetSFSObject (i);
			if ((betPos == aBet.GetUtfString (betPosition)) &&
				(bettype == aBet.GetInt (betType)))
			{
				amt += aBet.GetDouble (betAmount);
			}
		}
		return amt;
	}

	//if it is not valid it will clear the rebet
	private bool checkNclearReBet ()
	{
		// Refuses reuse of the last round's stake when the balance cannot cover it; the table is
		// then cleared.
		bool goodtogo = false;
		if (dBalance < prevBetTotal)
		{
			ShowTweenLabel ("Insufficient Balance to Replay");
			ClearAllBetOnTable ();
		}
		else
		{
			goodtogo = true;
		}
		return goodtogo;
	}

	/// <summary>
	/// Collider overload with an empty body; all placement logic is in the overload below.
	/// </summary>
	public override void AddSFSBetObject (int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
	}

	/// <summary>
	/// Ignored while autoplay waits between spins. In the rebet state, Rebet charges the old stake
	/// and ClearAllBet refunds it. The net effect is an empty table and an unchanged balance before
	/// the new chip goes down.
	/// </summary>
	public void AddSFSBetObject (int _betType, string _betPos, Vector3 _betPosition, int _minBet, int _maxBet)
	{

		if (autowaittime)
		{
			return;
		}
		if (bIsRebetNSpinOn)
		{
			Rebet ();
			ClearAllBet ();
		}

		// Tests the chip's even split over the numbers the bet covers. A 1000 chip on a split adds
		// 500 to each of its two numbers.
		if (checkMaxBetForStraightBets (getnos (_betType, int.Parse (_betPos)), betAmt))
		{
			ShowTweenLabel ("Straight play should be less than " + STRAIGHTMAX.ToString ());
			return;
		}
		winLabel.text = "";
		if (!checkValidness (_betType, _betPos, _minBet, _maxBet, betAmt))
		{
			return;
		}

		//checking for new bet having a flag
		if (!bIsnewBet)
		{
			// If the last round's stake is still unpaid for this round, it is charged again here
			// before the new chip is added; otherwise it is dropped.
			if (checkNclearReBet ())
			{
				totalBet = prevBetTotal;
				prevBetTotal = 0.0f;
				//deduct prev total bet amt from balance.
				dBalance -= totalBet;
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
			}
			else
			{
				prevBetTotal = 0.0f;
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
			}
		}
		// The chip is first limited to the position maximum. It is then limited to the balance,
		// but only if that still clears the minimum. With balance 30, a 50 chip and minBet 10 on
		// an empty position, the bet becomes 30.
		double amt = betAmt;
		//limit chip amount to avail mxn
		if (amt > _maxBet)
		{
			amt = _maxBet;
			ShowTweenLabel ("Max Bet Limit Reached!");
		}
		//limit chip amount to avail balance
		if (amt > dBalance)
		{
			if (getBetAmtOnPos (_betType, _betPos) + dBalance > _minBet)
			{
				amt = dBalance;
			}
			else
			{
				ShowTweenLabel ("Insufficient balance to play");
				return;
			}
		}
		//override bet if bet is re-clicked
		if (CheckForOverrideBet (_betPos, _betType, amt, _maxBet, _betPosition))
		{
			return;
		}
		if ((totalBet + amt) > maxTotalBetLimit)
		{
			ShowTweenLabel ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
			return;
		}
		// The line above already refuses a total over the limit; this adjustment trims amt if the
		// total still ends past it.
		totalBet += amt;
		//internal check to avail max limit using total bet
		if (totalBet > maxTotalBetLimit)
		{
			amt = maxTotalBetLimit - (totalBet - amt);
			totalBet = maxTotalBetLimit;
			bIsTableMaxBetLimit = true;

			ShowTweenLabel ("Max Bet Limit Reached!");
		}

		GetComponent<AudioSource> ().clip = clipSound;
		GetComponent<AudioSource> ().Play ();

		totalBetLabel.text = totalBet.ToString ();

		// Charged locally now; the server's balance replaces this at the end of the round.
		dBalance -= amt;

		//assigning bet to numbers based on bet type
		int[] a = getnos (_betType, int.Parse (_betPos));
		updateBetamounts (a, amt);

		balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance);
		// The amount is drawn as a stack of chip images, so a clamped amount with no single
		// matching chip sprite still gets chips.
		chipPos = _betPosition;
		// Each chip from FindChips is stacked at the clicked point. chipPos is set first because
		// InstantiateChip reads and advances it.
		List<Transform> plchip = new List<Transform> ();
		foreach (double cb in FindChips (amt))
		{
			plchip.Add (InstantiateChip (cb, pfChipPlaced));
		}
		// allBetsInfo must stay index-aligned with allBets; RemoveBet, CheckForOverrideBet and
		// DoubleBet address both lists with the same index.
		allBetsInfo.Add (new betInfo (plchip, null, _maxBet));

		// Creating the bet object
		SFSObject bet = new SFSObject ();
		// Key names come from inherited fields; SendBetDetails sends these objects to the server
		// as they are.
		bet.PutInt (betType, _betType);
		bet.PutUtfString (betPosition, _betPos);
		bet.PutDouble (betAmount, amt);
		bet.PutInt (maxbetlimit, _maxBet);

		allBets.AddSFSObject (bet);

		// The first bet on an empty table brings up clear, spin and a pulsing double button, and
		// hides rebet.
		if (spinButton.activeSelf == false)
		{
			clearButton.SetActive (true);
			spinButton.SetActive (true);
			doubleButton.SetActive (true);
			doubleButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1.0f), 0.5f)
												 .SetEase (Ease.Linear)
												.SetLoops (-1, LoopType.Yoyo);
			rebetButton.SetActive (false);
		}
	}
	/// <summary>
	/// Returns true when the cap would be exceeded, not when betting is allowed. Each covered
	/// number's share and the per-number part of the chip are rounded to two places and summed. For
	/// example, number 7 holding 9800 plus a 500 straight chip gives 300 over 10000, so the chip is
	/// refused.
	/// </summary>
	private bool checkMaxBetForStraightBets (int[] betson, double betamt)
	{
		bool allowed = false;
		double len = betson.Length;
		double amt = betamt / len;
		for (int i = 0; i < betson.Length; i++)
		{
			if (allowed)
			{
				break;
			}
			else
			{
				if (Utils.getCustomRoundedNumber (doublearrbets[betson[i]], 2) + Utils.getCustomRoundedNumber (amt, 2) - STRAIGHTMAX > 0)
				{
					allowed = true;
				}
			}
		}
		return allowed;
	}

	/*///updating Bet amount in each number so as to check bet amount for each number
    ////This concept is necessary because there are outside bets that are betting on mutliple number
    */
	private void updateBetamounts (int[] betson, double amt)
	{
		// Even split over the covered numbers. A 120 dozen bet adds 10 to each of 12 numbers.
		double t = amt / betson.Length;
		for (int i = 0; i < betson.Length; i++)
		{
			doublearrbets[betson[i]] = doublearrbets[betson[i]] + t;
		}
	}

	/// <summary>
	/// Merges a chip into an existing bet at the same type and position. It returns true whether
	/// the chip was merged or refused, and false only when no bet is there yet. Example: 50 placed,
	/// chip 10, maxBet 100, totalBet 50. The merged amount 60 passes both limits, totalBet becomes
	/// 60, dBalance drops by 10, and the stack is redrawn as 50 and 10.
	/// </summary>
	private bool CheckForOverrideBet (string _betPos, int _betType, double amt, int _maxBet,
														Vector3 _betPosition)
	{
		//check if the same chip has tried to bet again or not
		double holdamount = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double tempTotalBet = totalBet;
		double tempAmt = 0;
		SFSObject aBet = new SFSObject ();
		for (int i = 0; i < allBets.Size (); i++)
		{
			tempAmt = 0;
			aBet = (SFSObject)allBets.GetSFSObject (i);
			if ((_betPos == aBet.GetUtfString (betPosition)) && (_betType == aBet.GetInt (betType)))
			{
				// A position already at its maximum, or a table already at its limit, takes no
				// more chips.
				if (aBet.GetDouble (betAmount) == _maxBet || bIsTableMaxBetLimit)
				{
					ShowTweenLabel ("Max Bet Limit Reached!");
					return true;
				}
				var storeAmt = amt;
				tempAmt = aBet.GetDouble (betAmount);
				amt += aBet.GetDouble (betAmount);
				// The merged amount here already includes the existing bet, and totalBet also
				// contains it.
				if (amt + tempTotalBet > maxTotalBetLimit)
				{
					ShowTweenLabel ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				if (amt > maxTotalBetLimit)
				{
					ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;
				}
				else if (amt > _maxBet)
				{
					ShowTweenLabel ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
					return true;

				}
				else
				{
					tempTotalBet += storeAmt;
					if (tempTotalBet > maxTotalBetLimit)
					{
						if (!individualMaxFlag)
						{
							holdamount = _maxBet - totalBet;
							amt = holdamount + tempAmt;
						}
						ShowTweenLabel("amt"+amt+"TempAmt"+storeAmt+"totalBet"+totalBet+"holdAmount"+tempAmt);
						totalBet = maxTotalBetLimit;
						bIsTableMaxBetLimit = true;
						totalMaxFlag = true;
					}
					else
					{
						totalBet = tempTotalBet;
					}
				}

				if (individualMaxFlag)
				{
					dBalance -= storeAmt;

					int[] a = getnos (_betType, int.Parse (_betPos));
					updateBetamounts (a, storeAmt);
				}
				else if (totalMaxFlag)
				{
					dBalance -= holdamount;

					int[] a = getnos (_betType, int.Parse (_betPos));

					updateBetamounts (a, holdamount);
					amt = amt;
				}
				else
				{
					dBalance -= storeAmt;

					int[] a = getnos (_betType, int.Parse (_betPos));
					updateBetamounts (a, storeAmt);
				}
				balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));

				totalBetLabel.text = totalBet.ToString ();
				// Old images are destroyed and a fresh stack for the merged amount is drawn at the
				// clicked point, replacing the betInfo at the same index.
				removePlacedChips (allBetsInfo, i);

				chipPos = _betPosition;
				List<double> chips = FindChips (amt);
				List<Transform> plchip;
				plchip = new List<Transform> ();
				foreach (double cb in chips)
				{
					plchip.Add (InstantiateChip (cb, pfChipPlaced));
				}

				allBetsInfo[i] = new betInfo (plchip, null, _maxBet);
				allBets.GetSFSObject (i).PutDouble (betAmount, amt);

				GetComponent<AudioSource> ().clip = clipSound;
				GetComponent<AudioSource> ().Play ();
				//tooltip
				showToolTip (_betType, _betPos, chipPos);
				return true;
			}
		}
		return false;

	}

	/// <summary>
	/// Destroys the chip images of entry i but leaves the entry in the list; errors are only
	/// logged.
	/// </summary>
	private void removePlacedChips (List<betInfo> allBetsInfo, int i)
	{
		try
		{
			int count = 0;
			foreach (Transform chip in allBetsInfo[i].chipsPlaced)
			{
				count++;
				Destroy (chip.gameObject);
			}
		}
		catch (System.Exception)
		{
			Debug.Log ("while removing error");
		}
	}
	/// <summary>
	/// Builds a stack for amt at the current chipPos and replaces entry i with it.
	/// </summary>
	private void addChipsStack (List<betInfo> allBetsInfo, int i, double amt, int _maxBet)
	{

		List<double> chips = FindChips (amt);
		List<Transform> plchip;
		plchip = new List<Transform> ();
		foreach (double cbs in chips)
		{
			plchip.Add (InstantiateChip (cbs, pfChipPlaced));
		}

		allBetsInfo[i] = new betInfo (plchip, null, _maxBet);
	}

	/// <summary>
	/// The sprite is the one in SpriteChips whose name equals the chip value's text, such as "500".
	/// First throws if no sprite has that name. worldPositionStays is false so the parent's scale
	/// applies before the world position is set.
	/// </summary>
	private Transform InstantiateChip (double betamt, Transform pfChip)
	{
		Transform chip = Object.Instantiate (pfChip);
		chip.GetComponent<Image>().sprite = SpriteChips.First(x=> x.name.Equals(betamt.ToString()));
		chip.SetParent (placement, false);
		chip.localScale = new Vector3 (1f, 1f, 1f);
		chip.position = chipPos;
		chipPos.Set (chipPos.x, chipPos.y + 0.01f, chipPos.z);

		chip.localEulerAngles = new Vector3 (0, 0, 0);

		return chip;
	}

	/// <summary>
	/// Greedy split into chip values from largest to smallest. After a take, i++ cancels the loop's
	/// i-- so the same value is tried again. 1560 gives 1000, 500, 50, 10. A remainder below 2 adds
	/// one extra 2 chip: 7.5 gives 5, 2, 2.
	/// </summary>
	private List<double> FindChips (double betamt)
	{
		double[] chipvalues = { 2, 5, 10, 50, 100, 500, 1000, 3000 };
		List<double> chips = new List<double> ();
		for (int i = chipvalues.Length - 1; i >= 0; i--)
		{
			if (betamt >= chipvalues[i])
			{
				chips.Add (chipvalues[i]);
				betamt -= chipvalues[i];
				if (betamt == 0)
				{
					break;
				}
				else
				{
					i++;
				}
			}
			else
			{
				if (i == 0)
				{
					chips.Add (chipvalues[i]);
					break;
				}
				else
				{
					continue;
				}
			}
		}
		return chips;
	}

	/// <summary>
	/// Shows the position's total only when it is above 1; toolStatus makes Update keep it under
	/// the mouse.
	/// </summary>
	public void showToolTip (int _betType, string _betPos, Vector3 position)
	{
		double total = getBetAmtOnPos (_betType, _betPos);
		if (total > 1)
		{
			tooltip.SetActive (true);
			tooltip.transform.position = position;
			tooltip.GetComponentInChildren<Text> ().text = total.ToString ();
			toolStatus = true;
		}
	}
	/// <summary>
	/// Hides and empties the tooltip, only if it is showing.
	/// </summary>
	public void hideToolTip ()
	{
		if (toolStatus)
		{
			tooltip.SetActive (false);
			tooltip.GetComponentInChildren<Text> ().text = "";
			toolStatus = false;
		}
	}
	// Action to perform on wheel final resting
	private void resultAction (string wheelresult, string winamount, string handid)
	{
		// Drops results that reach a replaced instance or a different scene.
		if (Application.loadedLevelName != loadLevelLabel || HashId != GetHashCode())
		{
			return;
		}
		GetComponent<ERCloseCam> ().camPosition.GetComponent<Camera> ().enabled = true;
		// The wheel and ball start first, then the result is set, so the ball manager and inner
		// wheel aim for it during the spin. A result that does not parse as a number triggers the
		// network alert.
		StartWheelRotation ();
		try
		{
			DestFinalWheelPosition (wheelresult, "", "");
		}
		catch (System.Exception)
		{
			checkNetWork1 ();
		}
		wheelresult = "";
		winAmt = winamount;
		try
		{
			// A hand ID of "0" is shown as dashes in history.
			if (handid != ("0").Trim ())
			{
				m_sHandID = handid;
			}
			else
			{
				m_sHandID = "-----";
			}
		}
		catch (System.Exception)
		{
		}

		clr = false;
	}

	/// <summary>
	/// Handles the server replies. "MR" carries the spin result and is only stored here; Update
	/// acts on it later. "refreshChips" offers extra chips.
	/// </summary>
	protected override void OnGameMoveResponse (BaseEvent evt)
	{
		string cmd = (string)evt.Params["cmd"];
		ISFSObject msgObj = (SFSObject)evt.Params["params"];

		if (cmd == "MR")
		{
			if (Application.loadedLevelName != loadLevelLabel || HashId != GetHashCode())
			{
				return;
			}
			try
			{
				comment = msgObj.GetUtfString ("comment");
			}
			catch (System.Exception)
			{

			}
			// "0" means a valid result. Any other comment cancels the spin: the flags are reset
			// and ClearAllBet returns the stake to dBalance, since bIsnewBet is set true first.
			if (("0").Trim () == comment.Trim ())
			{
				try
				{
					wheelResult = msgObj.GetUtfString ("wheelresult");
					winamount = msgObj.GetUtfString ("winamount");
					resultArrivedFlag = true;
				}
				catch (System.Exception)
				{
					checkNetWork1 ();
					isinvalidres = true;
				}
				try
				{
					handid = msgObj.GetUtfString ("handid").Trim ();
				}
				catch (System.Exception) { }
				// Parsed outside the try, so a missing or non-numeric realchips value throws out
				// of this handler.
				arrivedBalance = double.Parse (msgObj.GetUtfString ("realchips"));
			}
			else
			{
				m_sHandID = "-----";
				ShowTweenLabel ("Internal server problem occured please try again");
				bIsnewBet = true;
				bIsWheelRotating = false;
				isWheelRotating = false;
				ClearAllBet ();
				ButtonHistory.interactable = true;
				ButtonRules.interactable = true;
			}
		}
		if (cmd == "refreshChips" && Application.loadedLevelName == loadLevelLabel && HashId == GetHashCode())
		{
			// Refresh offers are ignored during autoplay. During a spin only the new balance is
			// kept; it is applied when the wheel stops.
			if (getIsAutoPlay ())
			{
				return;
			}
			if (!bIsWheelRotating)
			{
				isRefreshChips = true;
				try
				{
					// In the rebet state the offer replaces any pending amount; otherwise offers
					// accumulate until accepted.
					if (bIsRebetNSpinOn)
					{
						refreshAmt = msgObj.GetDouble ("refreshAmount");
					}
					else
					{
						double tmp = msgObj.GetDouble ("refreshAmount");
						refreshAmt += tmp;
					}
					isrefreshcame = true;
					isRefreshTaken = true;
				}
				catch (System.Exception)
				{
				}
			}
			else
			{
				tempDBalance = msgObj.GetDouble ("realchips");
				isRefreshChips = true;
				return;
			}
		}
	}

	public override void SendBetDetails ()
	{
		// Sends the whole bet list under "MDOS" as extension command "MD" to the last room joined.
		SFSObject sdata = new SFSObject ();
		sdata.PutSFSArray ("MDOS", allBets);

		sfxServer.Send (new ExtensionRequest
			("MD", sdata, sfxServer.LastJoinedRoom));
	}

	private void sendPayoutRequest ()
	{
	}
	/// <summary>
	/// Only the first position is used. It is parsed three times and throws if it is not an
	/// integer, which resultAction catches.
	/// </summary>
	public void DestFinalWheelPosition (string r1Pos, string r2Pos = "", string r3Pos = "")
	{
		// Set the inner wheel
		nInnerWheel = int.Parse (r1Pos);
		innerWheel.SetResult (int.Parse (r1Pos));

		// Set the ball at the right position
		ballManager.SetPosition (int.Parse (r1Pos));
		m_sBallPos = r1Pos;
		r1Pos = "";
	}

	// Get the previous results and display them on result board

	private void AppendPrevResult ()
	{
		// Adds the newest result once per round. The list keeps at most 15: a 15th entry pushes
		// out the oldest. previewsResult is set by ERShowResults.ShowNumber as the number plus a
		// newline, so the label lists one result per line, newest last.
		if (clr)
			return;
		if (pr.Count > 14)
			pr.RemoveFirst ();
		pr.AddLast (results.previewsResult);
		previousResultsLabel.text = "";
		int count = 0;
		foreach (string str in pr)
		{
			if (count < 15)
				previousResultsLabel.text += str;
			count++;
		}
		clr = true;
	}


	/*///Sending Bets and starting Wheel
    */
	public void sendBetsInfo ()
	{

		// Spinning is blocked until a pending refresh is accepted.
		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		// In the rebet state the old stake has not been paid this round, so it is charged here
		// before sending. If it is short, the table is cleared and nothing is sent.
		if (bIsRebetNSpinOn)
		{
			if (dBalance - totalBet >= 0)
			{
				dBalance -= totalBet;
				balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
			}
			else
			{
				checkNclearReBet ();

				ShowTweenLabel ("Not Enough Balance To Rebet");
				return;
			}
		}
		// A spin needs an idle wheel, a chip selected, at least one bet, and a balance including
		// the stake of at least minBetAmount.
		if (!bIsWheelRotating && betAmt != 0 && allBetsInfo.Count != 0 && dBalance + totalBet >= minBetAmount)
		{
			results.ClearBet ();
			winLabel.text = "";
			//escape windows
			if (isWindowopend)
			{
				closeWindows ();
			}
			// Both rotation flags are set before sending, and the spin button is hidden, so a
			// second press cannot send the same bets again.
			bIsWheelRotating = true;	isWheelRotating = true;
			SendBetDetails ();

			// Change the user interface
			spinButton.SetActive (false);
			clearButton.SetActive (false);
			doubleButton.transform.DOPause ();
			doubleButton.transform.localScale = Vector3.one;
			doubleButton.SetActive (false);

			ButtonHistory.interactable = false;
			ButtonRules.interactable = false;
			// Each spin with the autoplay toggle on uses one of the remaining auto spins.
			if (m_Toggle.isOn)
			{
				noofautospins--;
				autospinvalue.text = ("" + noofautospins);
				setIsAutoPlay (true);
			}
		}
	}

	/// <summary>
	/// Steps down through the preset counts, only while autoplay is off. Anything at or below 25
	/// becomes 10, so 50 goes to 25 and 25 goes to 10.
	/// </summary>
	public void autoSpinMinus ()
	{
		if (m_Toggle.isOn == false)
		{
			if (noofautospins <= 25)
			{
				noofautospins = 10;
			}
			else if (noofautospins > 25 && noofautospins <= 50)
			{
				noofautospins = 25;
			}
			else if (noofautospins > 50 && noofautospins <= 100)
			{
				noofautospins = 50;
			}
			else if (noofautospins > 100 && noofautospins <= 200)
			{
				noofautospins = 100;
			}
			else
			{
				noofautospins = 10;
			}
			autospinvalue.text = "" + noofautospins;
		}
	}

	/*autospin values choosing*/
	public void autoSpinPlus ()
	{

		// Steps up 10, 25, 50, 100, 200 and then wraps back to 10.
		if (m_Toggle.isOn == false)
		{
			if (noofautospins < 10)
			{
				noofautospins = 10;
			}
			else if (noofautospins >= 10 && noofautospins < 25)
			{
				noofautospins = 25;
			}
			else if (noofautospins >= 25 && noofautospins < 50)
			{
				noofautospins = 50;
			}
			else if (noofautospins >= 50 && noofautospins < 100)
			{
				noofautospins = 100;
			}
			else if (noofautospins >= 100 && noofautospins < 200)
			{
				noofautospins = 200;
			}
			else
			{
				noofautospins = 10;
			}
			autospinvalue.text = "" + noofautospins;
		}
	}
	private void ToggleValueChanged (Toggle change)
	{
	}
	public override void StartWheelRotation ()
	{
		// Resets the ball to its stored spot and plays the spin sound on loop. It then starts the
		// ball and the base wheel. prevBetTotal and bIsnewBet mark the stake as paid to the
		// server, which later clears and rebets depend on.
		GetComponent<ERCloseCam> ().m_bGetBallPos = false;
		ERBaseRotation.m_bkeepRotating = false;
		GetComponent<AudioSource> ().clip = SpinSounds;
		GetComponent<AudioSource> ().Play ();
		GetComponent<AudioSource> ().loop = true;
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;

		ballManager.OnBallAddVelocity ();
		baseWheel.StartRotating ();

		prevBetTotal = totalBet;
		bIsnewBet = false;
	}

	/// <summary>
	/// Selects the 2 chip. betChips slots run 0 to 7 for 2 through 3000, reached through
	/// lastBetChip - 1, and lastBetChip 0 means none is selected. The previous chip goes back to
	/// scale 1 and is enabled again. The chosen one is enlarged to 1.3 and disabled so it cannot be
	/// selected twice.
	/// </summary>
	public void AddChip2 ()
	{
		betAmt = 2;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 1;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 1;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same as AddChip2 for the 5 chip, slot 2.
	/// </summary>
	public void AddChip5 ()
	{
		betAmt = 5;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 2;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 2;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for the 10 chip, slot 3.
	/// </summary>
	public void AddChip10 ()
	{
		betAmt = 10;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 3;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 3;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for the 50 chip, slot 4.
	/// </summary>
	public void AddChip50 ()
	{
		betAmt = 50;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 4;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 4;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for the 100 chip, slot 5.
	/// </summary>
	public void AddChip100 ()
	{
		betAmt = 100;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 5;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 5;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for the 500 chip, slot 6.
	/// </summary>
	public void AddChip500 ()
	{
		betAmt = 500;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 6;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 6;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Same pattern for the 1000 chip, slot 7.
	/// </summary>
	public void AddChip1k ()
	{
		betAmt = 1000;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 7;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 7;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// Same pattern for the 3000 chip, slot 8.
	/// </summary>
	public void AddChip3k ()
	{
		betAmt = 3000;
		if (lastBetChip != 0)
		{
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1, 1, 1);
			lastBetChip = 8;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
		else
		{
			lastBetChip = 8;
			GameObject.Find (betChips[lastBetChip - 1].name).transform.localScale = new Vector3 (1.3f, 1.3f, 1.3f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	protected override void ClearAllBetOnTable ()
	{
		// Clear the bets from the server
		int num = allBets.Size () - 1;
		// Removes entries from the end until the list is empty.
		while (allBets.Size () != 0)
		{
			allBets.RemoveElementAt (num);
			num = allBets.Size () - 1;
		}

		foreach (betInfo bets in allBetsInfo)
		{
			foreach (Transform chips in bets.chipsPlaced)
			{
				Destroy (chips.gameObject);
			}
		}
		allBetsInfo.Clear ();

		// Update the balance and total
		if (bIsnewBet)
		{
			dBalance += totalBet;
			balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
		}

		// Stored before zeroing so a later rebet knows what was on the table.
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = "";
		paidAmt.text = "";
		winLabel.text = "";
		hid.text = "";
		results.ClearBet();
		bIsRebetNSpinOn = false;
		spinButton.SetActive (false);
		clearButton.SetActive (false);
		doubleButton.transform.DOPause ();
		doubleButton.transform.localScale = Vector3.one;
		doubleButton.SetActive (false);
		bIsnewBet = true;

		initmaxbets ();
	}

	public override void CheckIfWheelHasStop ()
	{

		// A hand ID seen before means the same stop is being handled again, so it is treated as a
		// network failure and not paid out.
		if(handslist.Contains(m_sHandID.Trim())){
			ShowTweenLabel("Network Disconnected");
			checkNetWork1();
		}
		else
		{
			handslist.AddFirst(m_sHandID.Trim());
			numWheelStopMoving++;
			// Check if the wheel has finish rotating
			int numExpected = 0;
			// numExpected is 0 and the counter was just incremented, so this block runs for every
			// new hand ID.
			if (numWheelStopMoving >= numExpected)
			{
				if (bIsSpAmRoulette)
				{
					GetComponent<ERCloseCam> ().SetCamPosition ();
				}
				numWheelStopMoving = 0;
				// The win is rounded to two places for display and history; "12.3456" shows as
				// 12.35. Only a win above zero is colored.
				double Amnt = double.Parse(winAmt);
				winAmt = System.Math.Round(Amnt, 2).ToString();
				m_sWon = winAmt;
				if (Amnt > 0)
				{
					winLabel.text = "<color=#11F02EFF>" + " You Won  : " + winAmt + "</color>";
				}
				else
				{
					winLabel.text = " You Won  : " + winAmt;
				}
				HistoryContent ();
				// The server balance from the result is applied here. If a refresh came during the
				// spin, its balance is used instead and the refresh state ends.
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

				balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
				AppendPrevResult ();
				// Reset the variables
				bIsWheelRotating = false;
				isWheelRotating = false;
				// The round's chips stay on the table in the rebet state, ready for rebet, double
				// or new chips.
				rebetButton.SetActive(true);
				bIsRebetNSpinOn = true;
				ButtonHistory.interactable = true;
				ButtonRules.interactable = true;

				hid.text = m_sHandID;
				//CLEAR FLAG
				m_sHandID = "";
				winAmt = "";
			}
			// With autoplay on, new bets are frozen through autowaittime while a 3 second wait
			// runs before the next rebet and spin.
			if (m_Toggle.isOn)
			{
				autowaittime = true;
				StartCoroutine (startautoplay ());
			}
			else if (noofautospins == 0)
			{
				noofautospins = 10;
				autospinvalue.text = "" + noofautospins;
			}
		}
		// Started by name so it can be stopped by name; it turns off the close-up camera after
		// half a second.
		StartCoroutine("stopCloseCam");
	}
	private IEnumerator startautoplay ()
	{
		// Pause between autoplay rounds before rebetting.
		yield return new WaitForSeconds (3f);
		sendAutoPlayBets ();
	}
	private IEnumerator stopCloseCam ()
	{
		yield return new WaitForSeconds (0.5f);
		// Turns off the close-up camera that resultAction turned on.
		GetComponent<ERCloseCam> ().camPosition.GetComponent<Camera> ().enabled = false;
		stopCloseCamCR ();
	}
	private void stopCloseCamCR ()
	{
		StopCoroutine ("stopCloseCam");
	}

	// Display the label
	public void ShowTweenLabel (string label)
	{
		// Every user message uses the alert box and hides after 2 seconds.
		showAlertBox (label, 1);
	}

	public void RemoveBet (int _betType, string _betPos)
	{
		// Removes the first bet matching type and position, its per-number shares and its chip
		// images. Ignored during the autoplay wait.
		if (autowaittime)
		{
			return;
		}
		SFSObject aBet = new SFSObject ();
		int i = 0;
		bool found = false;
		for (i = 0; i < allBets.Size (); ++i)
		{
			aBet = (SFSObject)allBets.GetSFSObject (i);
			if ((aBet.GetInt (betType) == _betType) && (aBet.GetUtfString (betPosition) == _betPos))
			{
				// In a fresh round the bet's amount goes straight back to the balance.
				if (!bIsRebetNSpinOn)
				{
					double betAmnt = aBet.GetDouble (betAmount);

					int[] c = getnos (_betType, int.Parse (_betPos));
					clearBetamountsArray (c, betAmnt);

					totalBet -= betAmnt;
					totalBetLabel.text = totalBet.ToString ();
					dBalance += betAmnt;
					balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
				}
				else
				{
					double betamount = aBet.GetDouble (betAmount);
					int[] c = getnos (_betType, int.Parse (_betPos));
					clearBetamountsArray (c, betamount);

					totalBet -= betamount;
					// In the rebet state, the remaining old bets become this round's stake and are
					// charged now. With 20 and 10 left from last round, removing the 10 charges 20
					// and leaves the rebet state.
					if (bIsnewBet == false)
					{
						prevBetTotal = 0.0f;
						//deduct prev total bet amt from balance.
						dBalance -= totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}
					totalBetLabel.text = totalBet.ToString ();
					prevBetTotal = totalBet;
				}
				balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
				foreach (Transform chul in allBetsInfo[i].chipsPlaced)
				{
					Destroy (chul.gameObject);
				}
				found = true;
				break;
			}
		}
		if (found)
		{
			// Both lists are trimmed at the same index to stay aligned. Removing any bet re-allows
			// bets that the table limit had blocked.
			allBets.RemoveElementAt (i);
			allBetsInfo.RemoveAt (i);
			if (bIsTableMaxBetLimit)
			{
				bIsTableMaxBetLimit = false;
			}
		}
		try
		{
			// With the table empty, the spin, clear and double buttons go away.
			if (allBets.Size () <= 0 || allBets == null)
			{
				spinButton.SetActive (false);
				clearButton.SetActive (false);
				doubleButton.transform.DOPause ();
				doubleButton.transform.localScale = Vector3.one;
				doubleButton.SetActive (false);
			}
		}
		catch (System.Exception)
		{
		}
	}

	public void ClearAllBet ()
	{
		// Clearing is refused during a spin and while a refresh is pending.
		if (isWheelRotating)
		{
			ShowTweenLabel ("Please wait");
			return;
		}
		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (!bIsWheelRotating)
		{
			initmaxbets ();
			ClearAllBetOnTable ();
		}
	}


	/*/// CLEAR AND ANIMATIONS
    //Chip clearing ANIMATION
    */
	private void AnimateChipClear ()
	{
		// Clears the table through a coroutine started by name.
		StartCoroutine ("WaitAndClear");
	}
	private void RestorePreviousResults ()
	{
		previousResultsLabel.text = "";
	}
	private IEnumerator WaitAndClear ()
	{
		yield return new WaitForSeconds (0.0f);
		ClearAllBetOnTable ();
	}

	private void sendAutoPlayBets ()
	{
		// Rebet only spins when isrebetforauto is set. autowaittime is cleared first because Rebet
		// returns at once while it is true. When the count reaches 0, the toggle is switched off
		// and the count goes back to 10.
		if (m_Toggle.isOn && noofautospins > 0)
		{
			autowaittime = false;
			isrebetforauto = true;
			Rebet ();
			return;
		}
		else if (noofautospins == 0)
		{
			noofautospins = 10;
			autospinvalue.text = "" + noofautospins;
			m_Toggle.isOn = false;
		}
		autowaittime = false;
		setIsAutoPlay (false);
		isrebetforauto = false;
	}

	/*//method for rebetting the bets
    ////First we will check if player has any balance to bet the previous bet
    //////Then we send bets to the server , to check if bet is valid
    */
	public void Rebet ()
	{
		// Charges the table's stake again if the balance allows and restores the betting buttons.
		// In autoplay it also spins. If the balance is short, it clears the table and turns
		// autoplay off.
		if (autowaittime)
		{
			return;
		}
		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (bIsWheelRotating)
		{
			return;
		}
		if (dBalance - totalBet >= 0)
		{
			dBalance -= totalBet;
			balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
			bIsnewBet = true;
			results.ClearBet ();
			bIsRebetNSpinOn = false;
			rebetButton.SetActive (false);
			clearButton.SetActive (true);
			doubleButton.SetActive (true);
			doubleButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1.0f), 0.5f)
												 .SetEase (Ease.Linear)
												.SetLoops (-1, LoopType.Yoyo);
			spinButton.SetActive (true);
			winLabel.text = "";
			hid.text = "";
			if (isrebetforauto)
			{
				sendBetsInfo ();
				isrebetforauto = false;
			}
		}
		else
		{
			ShowTweenLabel ("Insufficient Balance");
			rebetButton.SetActive (false);
			ClearAllBet ();
			isrebetforauto = false;
			if (m_Toggle.isOn)
			{
				m_Toggle.isOn = false;
			}
		}
	}
	/// <summary>
	/// True if doubling any single bet would exceed its stored maxbetlimit. A bet of 60 with limit
	/// 100 doubles to 120, so the result is true.
	/// </summary>
	public bool isAnyBetReachedMaxBet ()
	{
		bool reached = false;
		SFSObject aBet = new SFSObject ();
		for (int i = 0; i < allBets.Size (); i++)
		{
			if (reached)
				break;
			aBet = (SFSObject)allBets.GetSFSObject (i);
			double betamt = aBet.GetDouble (betAmount);
			double maxlim = 0 + aBet.GetInt (maxbetlimit);
			if ((betamt + betamt) > maxlim)
			{
				reached = true;
			}
		}
		return reached;
	}
	/// <summary>
	/// Returns true while every number's share, doubled, stays within STRAIGHTMAX. It returns false
	/// as soon as one number would exceed it.
	/// </summary>
	private bool isStriaghtPlayReached ()
	{
		bool reachedStrMax = true;
		for (int i = 0; i < doublearrbets.Length && reachedStrMax; i++)
		{
			if (doublearrbets[i] + doublearrbets[i] > STRAIGHTMAX)
			{
				reachedStrMax = false;
			}
		}
		return reachedStrMax;
	}
	/*//for doubling the previous bet
    ////same as rebet
    //////we have to check if any bet is reaching max and also total bet is reaching max 
    */
	public void DoubleBet ()
	{
		// Doubles every bet on the table after checking four things: the straight cap, the table
		// limit, each bet's own limit, and the balance.
		if (autowaittime)
		{
			return;
		}
		if (isWheelRotating)
		{
			ShowTweenLabel ("Please wait");
			return;
		}
		if (isRefreshChips)
		{
			ShowTweenLabel ("Accept Refresh Amount");
			return;
		}
		if (!isStriaghtPlayReached ())
		{
			ShowTweenLabel ("Max Straight Bet Reached ");
			return;
		}
		if (totalBet + totalBet >= maxTotalBetLimit)
		{
			ShowTweenLabel ("Spot play Reached MaxBet ");
			return;
		}
		if (isAnyBetReachedMaxBet ())
		{
			ShowTweenLabel ("SomeBets Will Reach MaxBet Limit, While Doing Double");
			return;
		}
		// The amount needed is totalBet for the added copy. If the old stake is still unpaid, it
		// also counts that, so 2×totalBet.
		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance)
		{
			ShowTweenLabel ("Insufficient Balance!");
			return;
		}
		if (bIsWheelRotating == false)
		{
			if (dBalance - totalBet >= 0)
			{
				// Pays for the old stake first when it came from last round.
				if (bIsnewBet == false)
				{
					dBalance -= totalBet;
				}
				bIsnewBet = true;
				results.ClearBet ();
				bIsRebetNSpinOn = false;
				SFSObject aBet = new SFSObject ();

				for (int i = 0; i < allBets.Size (); i++)
				{
					double iterbetAmt = ((SFSObject)allBets.GetSFSObject (i)).GetDouble (betAmount);

					if (totalBet >= maxTotalBetLimit)
					{
						return;
					}
					if (iterbetAmt == allBetsInfo[i].maxBet)
					{
						ShowTweenLabel ("Max Bet Limit Reached!");
					}
					else
					{

						double chechChipBet = iterbetAmt;

						// Normally a bet grows by its own amount; 20 becomes 40, charging 20.
						// Reaching the limit caps it at the limit and charges only the difference.
						if ((iterbetAmt + iterbetAmt) >= allBetsInfo[i].maxBet)
						{
							chechChipBet = allBetsInfo[i].maxBet - iterbetAmt;

							totalBet += chechChipBet;
							iterbetAmt = allBetsInfo[i].maxBet;
							dBalance -= chechChipBet;
							if (dBalance < 0)
								return;
							balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));

						}
						else
						{
							totalBet += iterbetAmt;
							dBalance -= iterbetAmt;
							if (dBalance < 0)
								return;
							balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
							iterbetAmt += iterbetAmt;
						}

						if (totalBet > maxTotalBetLimit)
						{
							iterbetAmt = maxTotalBetLimit - (totalBet - iterbetAmt);
							totalBet = maxTotalBetLimit;
							bIsTableMaxBetLimit = true;
						}
						totalBetLabel.text = totalBet.ToString ();
						List<UnityEngine.Transform> achipvals = allBetsInfo[i].chipsPlaced;
						// The new stack is drawn where the old one's first chip was, before those
						// images are destroyed.
						chipPos = achipvals[0].position;
						removePlacedChips (allBetsInfo, i);
						try
						{

							List<double> chips = FindChips (iterbetAmt);
							List<Transform> plchip;
							plchip = new List<Transform> ();
							foreach (double cb in chips)
							{
								plchip.Add (InstantiateChip (cb, pfChipPlaced));
							}

							allBetsInfo[i] = new betInfo (plchip, null, allBetsInfo[i].maxBet);
						}
						catch (System.Exception)
						{
							Debug.Log ("exception in double bet");
						}

						//Update the bet amount
						allBets.GetSFSObject (i).PutDouble (betAmount, iterbetAmt);

					}
				}
				// Doubles each number's share to match the doubled bets.
				doubleStriaghtBets ();
			}
		}
	}

	private void doubleStriaghtBets ()
	{
		for (int i = 0; i < doublearrbets.Length; i++)
		{
			// Doubles each number's share after DoubleBet has doubled every bet.
			doublearrbets[i] *= 2;
		}
	}

	/// <summary>
	/// ////REFRESH BUTTON
	/// </summary>
	public void RefreshChips ()
	{
		// Pressing the refresh button accepts the pending amount.
		stopBlinkRefresh ();
	}
	private void strtBlinkRefresh ()
	{
		// Shows the refresh button and starts its blink by name so stopBlinkRefresh can stop it.
		RefreshButton.SetActive (true);
		StartCoroutine ("blinkButton");
	}
	private void stopBlinkRefresh ()
	{
		StopCoroutine ("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive (false);
		// The accepted amount may not be whole, so the balance is split again into integer and
		// fraction. For example, 100 and 0.25 plus 10.5 becomes 110.75, which splits into 110 and
		// 0.75.
		dBalance += refreshAmt;
		refreshAmt = 0.0f;
		double_dBalance = dBalance + fractdBalance;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Format ("{0:00.00}", (dBalance + fractdBalance));
		isRefreshTaken = false;
	}

	private IEnumerator blinkButton ()
	{
		// timer is set once and never changes, so the loop swaps the two sprites every 0.4 s until
		// StopCoroutine ends it.
		float timer = 0.0f;
		timer += Time.deltaTime;
		while (timer > 0.0f)
		{
			RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh");
			yield return new WaitForSeconds (0.4f);
			RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh2");
			yield return new WaitForSeconds (0.4f);
		}
	}

	/*////Level Select button Selected
    //////LEAVE the table to reconnect again for the first time
    */
	public void LevelSelect ()
	{
		// Leaves the room, asks the server for the chip balance, and stops listening to extension
		// responses.
		isleavetableClick = true;
		sfxServer.Send (new LeaveRoomRequest ());
		sfxServer.Send (new ExtensionRequest ("getchips", new SFSObject ()));
		reset ();
	}

	public void quitApplicationHere ()
	{
		// Shows the network alert, lets NetworkManager run its quit handling, then quits.
		showAlertBox ("Please Wait Network is not Responding", 2);
		networkManager.OnApplicationQuit ();
		Application.Quit ();
	}
	private void sendLeaveTableCommand ()
	{
	}
	private void loadLobby ()
	{
		// Loads the lobby scene and removes this component.
		Application.LoadLevel ("MainMenu");
		Object.Destroy (this);
	}
	private void reset ()
	{
		// Remove event handler
		sfxServer.RemoveEventListener (SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}
	private void clearBetamountsArray (int[] clearson, double betamt)
	{
		// Reverses updateBetamounts. A number's share is reduced only when its rounded value is at
		// least the rounded per-number amount. For example, a 120 dozen bet removes 10 from each
		// of its 12 numbers.
		double am = betamt / clearson.Length;
		for (int i = 0; i < clearson.Length; i++)
		{
			if (System.Math.Round (doublearrbets[clearson[i]]) >= System.Math.Round (am))
			{
				doublearrbets[clearson[i]] = doublearrbets[clearson[i]] - am;
			}
		}
	}

	private void updatePayoutsDetails ()
	{
	}

	// Generates array of bet numbers based on the bet type and position sent from clicked bet
	/*/// <summary>
		/// int[] is a single array that is returned . 
		////where each number in a single array is considered as important number to bet
		/// </summary>
		/// <returns>The nos.</returns>
		/// <param name="bettype">Bettype.</param>
		/// <param name="betpos">Betpos.</param>
		*/
	public int[] getnos (int bettype, int betpos)
	{
		// Turns a bet type and numeric position into the numbers the bet covers. Unknown types and
		// unlisted positions return null.
		switch (bettype)
		{
		case SPLIT:
			{
				int[] spl = new int[2];
				// Splits come in three groups of 11 vertical pairs. Position 1 gives 1 and 4, 12
				// gives 2 and 5, and 23 gives 3 and 6.
				int fex = (betpos - 1) / 11;
				switch (fex)
				{
				case 0:
					spl[0] = 3 * betpos - 2;
					spl[1] = 3 * betpos + 1;
					break;
				case 1:
					spl[0] = 3 * (betpos - 11) - 1;
					spl[1] = 3 * (betpos - 11) + 2;
					break;
				case 2:
					spl[0] = 3 * (betpos - 22);
					spl[1] = 3 * (betpos - 22) + 3;
					break;
				case 3:
				case 4:
				case 5:
					// From position 34 up, splits are side-by-side pairs: 34 gives 1 and 2, 35
					// gives 4 and 5, and 46 gives 2 and 3.
					spl[0] = 3 * ((betpos - 34) % 12) + 1 + (int)((betpos - 34) / 12);
					spl[1] = 3 * ((betpos - 34) % 12) + 2 + (int)((betpos - 34) / 12);
					break;
				}
				return spl;
			}
		case STRAIGHT:
			{
				int[] str = new int[1];
				str[0] = betpos;
				return str;
			}
		case STREET:
			{
				int[] str = new int[3];
				// Street p covers 3p-2 through 3p; position 2 gives 4, 5 and 6.
				str[0] = 3 * betpos - 2;
				str[1] = 3 * betpos - 1;
				str[2] = 3 * betpos;
				return str;
			}
		case CORNER:
			{
				int[] cor = new int[4];
				// Corners below 12 start at the left column: 1 gives 1, 2, 4, 5. From 12 on, they
				// shift one column right: 12 gives 2, 3, 5, 6.
				if (betpos < 12)
				{
					cor[0] = 3 * betpos - 2;
					cor[1] = 3 * betpos - 1;
					cor[2] = 3 * betpos + 1;
					cor[3] = 3 * betpos + 2;
				}
				else
				{
					cor[0] = 3 * ((betpos + 1) % 12) - 1;
					cor[1] = 3 * ((betpos + 1) % 12) + 0;
					cor[2] = 3 * ((betpos + 1) % 12) + 2;
					cor[3] = 3 * ((betpos + 1) % 12) + 3;
				}

				return cor;
			}
		case OTHERBETS:
			{
				switch (betpos)
				{
				// Position 1 gives 1, 3, 5, 7, 9, 12, 14, 16, 18, 19 and so on up to 36; position
				// 2 gives the other 18 numbers from 1 to 36.
				case 1:
					{
						int[] arrbetson = new int[18];
						for (int i = 0; i < 18; ++i)
						{
							if ((i < 5) || (i > 8 && i < 14))
								arrbetson[i] = 2 * i + 1;
							else
								arrbetson[i] = 2 * (i + 1);
						}
						return arrbetson;
					}
				case 2:
					{
						int[] arrbetson = new int[18];
						for (int i = 0; i < 18; ++i)
						{
							if ((i < 5) || (i > 8 && i < 14))
								arrbetson[i] = 2 * (i + 1);
							else
								arrbetson[i] = 2 * (i) + 1;
						}
						return arrbetson;
					}
				// Positions 3 to 6 give the evens, the odds, 1 to 18, and 19 to 36.
				case 3:
					{
						int[] arrbetson = new int[18];
						for (int i = 0; i < 18; ++i)
						{
							arrbetson[i] = 2 * (i + 1);
						}
						return arrbetson;
					}
				case 4:
					{
						int[] arrbetson = new int[18];
						for (int i = 0; i < 18; ++i)
						{
							arrbetson[i] = 2 * i + 1;
						}
						return arrbetson;
					}
				case 5:
					{
						int[] arrbetson = new int[18];
						for (int i = 0; i < 18; ++i)
						{
							arrbetson[i] = i + 1;
						}
						return arrbetson;
					}
				case 6:
					{
						int[] arrbetson = new int[18];
						for (int i = 0; i < 18; ++i)
						{
							arrbetson[i] = i + 19;
						}
						return arrbetson;
					}
				}
				break;
			}

		case LINE:
			{
				int[] lin = new int[6];
				// Line p covers the six numbers 3p-2 through 3p+3; position 1 gives 1 to 6.
				lin[0] = 3 * betpos - 2;
				lin[1] = 3 * betpos - 1;
				lin[2] = 3 * betpos;
				lin[3] = 3 * betpos + 1;
				lin[4] = 3 * betpos + 2;
				lin[5] = 3 * betpos + 3;
				return lin;
			}

		case FIVE:
			{
				// Combinations with 0 and 37. Positions 4 and 7 have no case here.
				switch (betpos)
				{
				case 1:
					{
						int[] arrbetson = new int[2] { 0, 37 };
						return arrbetson;
					}
				case 2:
					{
						int[] arrbetson = new int[2] { 0, 1 };
						return arrbetson;
					}
				case 3:
					{
						int[] arrbetson = new int[2] { 0, 2 };
						return arrbetson;
					}
				case 5:
					{
						int[] arrbetson = new int[2] { 3, 0 };
						return arrbetson;
					}
				case 6:
					{
						int[] arrbetson = new int[3] { 0, 1, 2 };
						return arrbetson;
					}
				case 8:
					{
						int[] arrbetson = new int[3] { 2, 0, 3 };
						return arrbetson;
					}
				case 9:
					{
						int[] arrbetson = new int[4] { 0, 1, 2, 3 };
						return arrbetson;
					}
				}
				break;
			}

		case DOZEN:
			{
				switch (betpos)
				{
				// Dozens 1 to 3 cover 1–12, 13–24 and 25–36.
				case 1:
					{
						int[] arrbetson = new int[12];
						for (int i = 0; i < 12; ++i)
							arrbetson[i] = i + 1;
						return arrbetson;
					}
				case 2:
					{
						int[] arrbetson = new int[12];
						for (int i = 0; i < 12; ++i)
							arrbetson[i] = 12 + (i + 1);
						return arrbetson;
					}
				case 3:
					{
						int[] arrbetson = new int[12];
						for (int i = 0; i < 12; ++i)
							arrbetson[i] = 24 + (i + 1);
						return arrbetson;
					}
				}
				break;
			}

		case COLUMN:
			{
				switch (betpos)
				{
				// Columns step by 3: column 1 gives 1, 4, 7 up to 34.
				case 1:
					{
						int[] arrbetson = new int[12];
						for (int i = 0; i < 12; ++i)
							arrbetson[i] = 3 * i + 1;
						return arrbetson;
					}
				case 2:
					{
						int[] arrbetson = new int[12];
						for (int i = 0; i < 12; ++i)
							arrbetson[i] = 3 * i + 2;
						return arrbetson;
					}
				case 3:
					{
						int[] arrbetson = new int[12];
						for (int i = 0; i < 12; ++i)
							arrbetson[i] = 3 * i + 3;
						return arrbetson;
					}
				}
				break;
			}
		default:
			{
				return null;
			}
		}
		return null;
	}

	/// <summary>
	/// Hands the selected chip value to callers through the base class.
	/// </summary>
	public override double BetAmt ()
	{
		return betAmt;
	}

	public override bool BIsTableMaxBetLimit ()
	{
		return bIsTableMaxBetLimit;
	}

	public override bool BIsWheelRotating ()
	{
		return bIsWheelRotating;
	}
}
