/*
 * Runs the betting table for the wheel game: it validates and places chips, keeps the shown
 * balance, sends the bets to the SmartFoxServer room and reacts to the server's replies. Placed
 * bets live in two parallel lists, `allBets` (the SFS objects sent to the server) and
 * `allBetsInfo` (the chip objects on screen), kept at matching indexes. A spin runs as
 * SendBetInfo, then the "MR" reply, StartWheelRotation, CheckIfWheelHasStop and SetWinAmount. From
 * there it may branch into the bonus or free-spin screens, or, once the win screen closes, into
 * rebet mode. Flags such as `bIsnewBet`, `bIsRebetNSpinOn`, `isRefreshChips` and `IsReady` decide
 * which buttons and actions are allowed at each step. A chip refresh pushed by the server holds
 * the player back until it is accepted.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

/// <summary>
/// Extends WheelOfRichesGameManager, which holds the bet lists, totals, chip buttons and the server
/// connection used below.
/// </summary>
public class WheelOfRichesLogic : WheelOfRichesGameManager
{
	/// <summary>
	/// Wheel number received for the current spin, set by DestFinalWheelPosition. HistoryContent
	/// may replace it with a free-spins or bonus caption.
	/// </summary>
	public string WoR_Result { get; set; }
	public WheelOfRichesSpin baseWheel;

	public Text appMessage;
	//Buttons in Game Scene
	public Button spinButton;
	public Button clearButton;
	public Button rebetButton;
	public Button doubleButton;
	public Button redoButton;
	public Button undoButton;
	public Transform alertBox;
	public Transform winScreen;
	public Text lastWin;
	public Text winLabel;
	public Text previousResultsLabel;
	public Text balanceLabel;
	public Text playerIDLabel;
	public Text HandIdLabel;
	public Text LblMessage;
	public AudioClip clickSound;
	public Button RefreshButton;
	public GameObject m_tCloseCam;
	public GameObject m_gChipOutLine;
	/// <summary>
	/// Win amount text for the last settled spin. SetWinAmount copies it from `winAmt`, and
	/// ShowTweenLabel parses it as a number.
	/// </summary>
	public string m_sWon { get; set; }
	/// <summary>
	/// False while free spins or a bonus are pending. It gates SendBetInfo, the shortcut keys and
	/// the return to rebet mode.
	/// </summary>
	public bool IsReady { get; set; }

	public GameObject RulesWindow;
	public GameObject HistoryWindow;
	public Text LblWinningHand;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text LbHandId;
	public Button MenuButton;
	public Button Historybutton;
	public Button Rulesbutton;
	public Button Leavebutton;
	public Image spriteTitle;
	public Image freeSpinsTitle;
	public Image background;
	public RectTransform WheelFrame;
	public WheelOfRichesBonusLogic BonusLogic;
	public WheelOfRichesFreeSpinsLogic FreeSpinsLogic;

	public Image widgetFreeSpinsRemaining;

	public Text[] payoutLabels;
	public GameObject androidIcon;
	public string num = "0";
	private string winAmt = "0";
	private Tween historyBtnTween;
	private Tween rulesBtnTween;
	private Tween closeBtnTween;
	//Actual Variables
	private bool bIsnewBet = true;
	private string loadLevelLabel = "WheelOfRiches";
	/// <summary>
	/// Smallest total stake SendBetInfo accepts.
	/// </summary>
	private double minBetAmount = 2;
	/// <summary>
	/// Full balance last given to SetBalanceAmout, before it is split into whole and fractional
	/// parts.
	/// </summary>
	private double double_dBalance = 0.0;
	/// <summary>
	/// Whole-number part of the balance. Stakes are checked against and taken from this value only.
	/// </summary>
	private double dBalance;
	/// <summary>
	/// Fractional part of the balance. It is added back only when the label is drawn.
	/// </summary>
	private double fractdBalance;
	private WheelOfRichesResults results;
	/// <summary>
	/// Bet regions grouped by bet type, filled through OnBetRegionCreated.
	/// </summary>
	public Dictionary<WheelOfRichesBetRegion.BetType, List<WheelOfRichesBetRegion>> dictBetRegions;

	/// <summary>
	/// Earlier result labels, newest first. AppendPrevResult shows at most the first 15.
	/// </summary>
	private LinkedList<string> prevResults = new LinkedList<string>();
	private double arrivedBalance;
	private bool individualMaxFlag = false;
	private bool totalMaxFlag = false;
	private bool isRefreshChips;
	public bool IsRefreshChips {
		get{ return isRefreshChips; }
	}

	/// <summary>
	/// True while the table waits for the player to press Rebet after a spin. New chips, spin,
	/// clear and double are refused until then.
	/// </summary>
	private bool bIsRebetNSpinOn = false;
	/// <summary>
	/// Balance from a refresh that arrived during a spin or bonus. SetWinAmount uses it in place of
	/// the server balance.
	/// </summary>
	private double tempDBalance = 0.0;
	/// <summary>
	/// Refresh amount added up across "refreshChips" messages until the player accepts it.
	/// </summary>
	private double refreshAmt = 0.0;
	public bool IsRebet {
		get{ return bIsRebetNSpinOn; }
	}

	/// <summary>
	/// Tells the "refreshChips" handler whether a refresh is already pending, so later amounts are
	/// added without restarting the blink.
	/// </summary>
	private bool isRefreshTaken = false;
	private GameObject[] m_gDisableClick;
	/// <summary>
	/// Zero until the first history row is written. After that each new row is preceded by an extra
	/// blank line.
	/// </summary>
	private int flag = 0;
	private int count = 0;
	private string R1;
	private string R2;
	private string R3;
	/// <summary>
	/// Bonus multiplier text from the server, shown in history as "Bonus: x" plus this value.
	/// </summary>
	private string bonusValue = "";
	private bool isMenuClosed = true;
	private bool isWindowOpened = false;
	private string handId;
	protected int numWheelStopMoving;
	private AudioSource audioSrc;
	private float m_aspect;
	private bool isDirty;
	private bool spinflag;
	private bool isNetworkAlertShown;
	/// <summary>
	/// True when the last main spin awarded free spins. OnFreeSpinsStop clears it.
	/// </summary>
	private bool bFreeSpins;
	/// <summary>
	/// True while the free-spin rounds are running, from OnFreeSpinsStop until the last free spin
	/// settles in SetWinAmount.
	/// </summary>
	private bool bfsWheel;
	private int freeSpinsRemaining;
	private int freeSpinsResult;
	private double freeSpinsWinAmt;
	private bool bBonus;
	/// <summary>
	/// Set once the current result has been moved into the previous-results strip. A new "MR" or
	/// "MRFS" reply clears it.
	/// </summary>
	private bool clr;
	/// <summary>
	/// True from sending bets until the "MR" reply. While it is set, refresh messages are ignored,
	/// and the clear and double actions are blocked.
	/// </summary>
	private bool isWaitingForResponse;
	/// <summary>
	/// True while an alert or the win banner is shown. Temporary alerts are dropped while it is
	/// set.
	/// </summary>
	private bool bMsgDirty;

	// Use this for initialization
	void Awake()
	{
		// Created here because Awake runs before Start, so the dictionary exists before any bet
		// region is registered.
		dictBetRegions = new Dictionary<WheelOfRichesBetRegion.BetType, List<WheelOfRichesBetRegion>>();
	}

	/// <summary>
	/// Hides every overlay, disables spin, clear and double until a chip is placed, and subscribes
	/// to server extension responses. The subscription is removed in OnDestroy. Failures in the
	/// resolution call and in the button setup are swallowed, so the rest of Start still runs.
	/// </summary>
	protected override void Start()
	{
		try {
			Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
		}
		catch {
		}
		results = GetComponent<WheelOfRichesResults>();
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		audioSrc = GetComponent<AudioSource>();
		sfxServer.AddEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);

		// Default cap on the total stake, replaced by the "maxbet" value from a "betdetails"
		// message.
		maxTotalBetLimit = 1000000;
		allBets = new Sfs2X.Entities.Data.SFSArray();
		allBetsInfo = new List<betInfo>();
		// Collects the objects tagged "Disable" once. SetClickButtons later toggles every Button
		// beneath them.
		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
		HistoryWindow.SetActive(false);
		RulesWindow.SetActive(false);
		BonusLogic.gameObject.SetActive(false);
		FreeSpinsLogic.gameObject.SetActive(false);
		freeSpinsTitle.gameObject.SetActive(false);
		widgetFreeSpinsRemaining.gameObject.SetActive(false);
		alertBox.gameObject.SetActive(false);
		winScreen.gameObject.SetActive(false);
		RefreshButton.GetComponent<Image>().color = Color.green;
		RefreshButton.gameObject.SetActive(false);

		try{
			rebetButton.gameObject.SetActive(false);
			spinButton.interactable = false;
			EnableClearButton(false);
			EnableDoubleButton(false);
			undoButton.gameObject.SetActive(false);
			redoButton.gameObject.SetActive(false);
			audioSrc.clip = clickSound;
		}
		catch (System.Exception) {
		}
		playerIDLabel.text = networkManager.userID;
		HandIdLabel.text = "";
		StartCoroutine(GetBalance());
		previousResultsLabel.text = "";
		IsReady = true;
		androidIcon.SetActive(true);
		MenuButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Re-lays the wheel only when the camera aspect changes, then checks the keyboard shortcuts on
	/// every frame.
	/// </summary>
	void Update()
	{
		if (m_aspect != Camera.main.aspect) {
			m_aspect = Camera.main.aspect;
			SetWheelPosition ();
		}
		HandleShortcutKeys ();
	}

	/// <summary>
	/// Changes scale only for aspects from 1.25 up to just under 1.77. For example, 4:3 (1.33)
	/// squeezes the frame to 0.8 wide and 1.2 tall. Aspects of 1.77 and above, or below 1.25, leave
	/// the current scale as it is.
	/// </summary>
	private void SetWheelPosition()
	{
		RectTransform wheelRT = WheelFrame.GetComponent<RectTransform>();
		if (m_aspect >= 1.77f)
		{
		}
		else if (m_aspect >= 1.25f)
		{
			wheelRT.localScale = new Vector3(0.8f, 1.2f, 1.0f);
		}
	}

	/// <summary>
	/// Appends the region to the list for its bet type, creating that list the first time the type
	/// appears.
	/// </summary>
	public void OnBetRegionCreated(WheelOfRichesBetRegion region)
	{
		List<WheelOfRichesBetRegion> list;
		if (!dictBetRegions.TryGetValue(region.betType, out list))
		{
			list = new List<WheelOfRichesBetRegion>();
			dictBetRegions.Add(region.betType, list);
		}
		list.Add(region);
	}

	void OnDestroy()
	{
		sfxServer.RemoveEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}

	/// <summary>
	/// Adds one row to each column of the history window. Rows from a free-spin round get no number
	/// or hand id and show "-" as the stake. A main spin that awarded free spins shows "-" as its
	/// win while spins remain. A result string containing "38" or "37" is replaced by the
	/// free-spins count or the bonus caption before it is written.
	/// </summary>
	public void HistoryContent()
	{
		if (flag != 0) {
			LbHandId.text += "\n";
			LblWinningHand.text += "\n";
			m_lPlayLabel.text += "\n";
			m_lWonLabel.text += "\n";
			m_lNoLabel.text += "\n";
		}
		if (!bfsWheel || bFreeSpins) {
			count++;
			m_lNoLabel.text += "\n" + count.ToString ();
			LbHandId.text += "\n" + handId;
			m_lPlayLabel.text += "\n" + totalBet.ToString ();
			if (!bFreeSpins) {
				m_lWonLabel.text += "\n" + m_sWon;
			} else {
				if (freeSpinsRemaining > 0) {
					m_lWonLabel.text += "\n-";
				} else {
					m_lWonLabel.text += "\n" + m_sWon;
				}
			}
		} else {
			m_lNoLabel.text += "\n";
			LbHandId.text += "\n";
			m_lWonLabel.text += "\n" + m_sWon;
			m_lPlayLabel.text += "\n-";
		}
		if (WoR_Result.Contains ("38")) {
			WoR_Result = "Free Spins: " + freeSpinsRemaining.ToString ();
		} else if (WoR_Result.Contains ("37")) {
			WoR_Result = "Bonus: x" + bonusValue;
		}
		LblWinningHand.text += "\n" + WoR_Result;
		flag = 1;
	}

	public void downloadApp()
	{
		Application.OpenURL ("http://downloads.example/unity/sfs/download/casino.apk");
	}

	/// <summary>
	/// Refuses to open while another window is open (`isDirty`) or a refresh waits to be accepted.
	/// It records whether spin was usable, so closing the window restores only buttons that were
	/// active.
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
		if (spinButton.IsInteractable())
			spinflag = true;
		else
			spinflag = false;
		DisplayHistory(true);
	}

	/// <summary>
	/// Clears `isDirty` after hiding, so History or Rules can be opened again.
	/// </summary>
	public void HideHistory()
	{
		DisplayHistory(false);
		isDirty = false;
	}

	/// <summary>
	/// In rebet mode only the Rebet button is hidden or restored. Otherwise clear, double and spin
	/// are turned off on open and turned back on at close only if `spinflag` was set. Table buttons
	/// and the Rules button follow the window state.
	/// </summary>
	private void DisplayHistory(bool bShow)
	{
		HistoryWindow.SetActive(bShow);
		if(bIsRebetNSpinOn)
			rebetButton.gameObject.SetActive(!bShow);
		else if (bShow || spinflag)
		{
			EnableClearButton(!bShow);
			EnableDoubleButton(!bShow);
			spinButton.interactable = !bShow;
		}
		EnableRulesButton(!bShow);
		SetClickButtons(!bShow);
		isWindowOpened = bShow;
	}

	/// <summary>
	/// Same guards and `spinflag` capture as ShowHistory, but for the rules window.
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
		if (spinButton.IsInteractable())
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

	/// <summary>
	/// Mirror of DisplayHistory for the rules window. It greys the History button instead of Rules.
	/// </summary>
	private void DisplayRules(bool bShow)
	{
		isWindowOpened = bShow;
		RulesWindow.SetActive(bShow);
		if(bIsRebetNSpinOn)
			rebetButton.gameObject.SetActive(!bShow);
		else if (bShow || spinflag)
		{
			EnableClearButton(!bShow);
			EnableDoubleButton(!bShow);
			spinButton.interactable = !bShow;
		}
		EnableHistoryButton(!bShow);
		SetClickButtons(!bShow);
	}

	/// <summary>
	/// Enables or disables the Button components under every "Disable"-tagged object collected in
	/// Start, so the table can't be clicked behind an open window.
	/// </summary>
	private void SetClickButtons(bool bEnable)
	{
		foreach (GameObject data in m_gDisableClick) {
			Component[] allComponents = data.GetComponentsInChildren<Button> ();
			foreach (Button eachComponent in allComponents) {
				eachComponent.enabled = bEnable;
			}
		}
	}

	/// <summary>
	/// Shows the balance held by the network manager once, one frame after Start.
	/// </summary>
	IEnumerator GetBalance()
	{
		float timer2 = 0;
		timer2 += Time.deltaTime;

		SetBalanceAmout(networkManager.DRealChips);

		yield return null;
	}

	/// <summary>
	/// Splits the balance into whole and fractional parts. For example, 123.45 gives `dBalance` 123
	/// and `fractdBalance` about 0.45. The label shows their sum to two decimals.
	/// </summary>
	private void SetBalanceAmout(double _balanceAmt)
	{
		double_dBalance = _balanceAmt;
		dBalance = (int)double_dBalance;
		fractdBalance = double_dBalance - (double)dBalance;
		balanceLabel.text = string.Format("{0:0.00}",dBalance + fractdBalance) ?? "";
	}

	/// <summary>
	/// Polls the server connection at the physics rate.
	/// </summary>
	void FixedUpdate()
	{
		checkNetwork ();
	}

	/// <summary>
	/// C clears and D doubles, but only when no window is open, the table is ready and that button
	/// is shown. Enter tries to spin, relying on SendBetInfo's own checks. Delete or keypad period
	/// presses Rebet when it is shown.
	/// </summary>
	private void HandleShortcutKeys()
	{
		if (Input.GetKeyDown (KeyCode.C) && !isWindowOpened && IsReady && (clearButton.gameObject.active)) {
			ClearAllBet ();
		}
		if (Input.GetKeyDown (KeyCode.D) && !isWindowOpened && IsReady && (doubleButton.gameObject.active)) {
			DoubleBet ();
		}
		if (Input.GetKeyDown (KeyCode.KeypadEnter) || Input.GetKeyDown (KeyCode.Return)) {
			SendBetInfo ();
		}
		if (Input.GetKeyDown (KeyCode.Delete) || Input.GetKeyDown (KeyCode.KeypadPeriod)) {
			if (rebetButton.gameObject.active) {
				Rebet ();
			}
		}
	}

	/// <summary>
	/// On the first poll that finds the connection lost, shows a lasting alert and asks the network
	/// manager to reload the login screen. `isNetworkAlertShown` keeps this from repeating.
	/// </summary>
	void checkNetwork()
	{
		if (!sfxServer.IsConnected && !isNetworkAlertShown) {
			isNetworkAlertShown = true;
			ShowAlert ("Please Wait Network is not Responding", false);
			networkManager.reLoadLoginScreen ();
		}
	}

	/// <summary>
	/// Same alert and reload as checkNetwork without the once-only flag. The "MR" handler calls it
	/// when reading the wheel result throws.
	/// </summary>
	void checkNetwork1()
	{
		ShowAlert ("Please Wait Network is not Responding", false);
		networkManager.reLoadLoginScreen ();
	}

	/// <summary>
	/// Waits three seconds, alerts, then loads scene index 0.
	/// </summary>
	IEnumerator reLoadLoginScreen()
	{
		yield return new WaitForSeconds (3.0f);
		ShowAlert ("ReLogin Again");
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Runs every check even after one fails, so it may request several alerts. Only the first is
	/// seen, because temporary alerts are dropped while one is shown. The minimum check counts what
	/// is already on the position. For example, 3 already placed plus a chip of 2 passes a minimum
	/// of 5.
	/// </summary>
	private bool checkValidness(int bettype,string betpos, int minBet, int maxBet, double betAmt)
	{
		bool bValid = true;

		if(totalBet >= maxTotalBetLimit)
		{
			ShowAlert("Total Max Bet Limit Reached!");
			bValid = false;
		}
		if(betAmt > dBalance)
		{
			ShowAlert("Insufficient Balance To Place Bet");
			bValid = false;
		}
		if(getBetAmtOnPos(bettype, betpos) + betAmt < minBet)
		{
			if(dBalance < minBet)
			{
				ShowAlert("Insufficient Balance To Place Bet");
			}
			else
			{
				ShowAlert("Minimum play amount is " + minBet + " Board Bet position");
			}
			bValid = false;
		}
		if(getBetAmtOnPos(bettype, betpos) >= maxBet)
		{
			ShowAlert("Maximum play amount is " + maxBet + " Board Bet position");
			bValid = false;
		}
		return bValid;
	}

	/// <summary>
	/// Sums the amounts of every entry in `allBets` whose type and position both match. It returns
	/// 0 when there is none.
	/// </summary>
	private double getBetAmtOnPos(int bettype,string betPos) 
	{
		double betAmtOnPosition = 0;
		Sfs2X.Entities.Data.SFSObject betInfo = new Sfs2X.Entities.Data.SFSObject();
		for (int i = 0; i < allBets.Size (); i++) 
		{
			betInfo = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject (i);
			if (betPos == (betInfo.GetUtfString (WheelOfRichesGameManager.betPosition)) && bettype == (betInfo.GetInt(WheelOfRichesGameManager.betType))) 
			{
				betAmtOnPosition += betInfo.GetDouble (WheelOfRichesGameManager.betAmount);
			}
		}
		return betAmtOnPosition;
	}


	/// <summary>
	/// Gets the Total Bet Amount for Number
	/// </summary>
	/// <returns>The total bet amount.</returns>
	/// <param name="wheelOfRichesBetRegion">Wheel of riches bet region.</param>
	public double getTotalBetAmount(WheelOfRichesBetRegion wheelOfRichesBetRegion)
	{
		// Any failure reading the region's type or position is reported as no bet (0).
		try{
		return  getBetAmtOnPos((int)wheelOfRichesBetRegion.betType,wheelOfRichesBetRegion.BetPos);
			} catch{
			return 0.0;
			}
	}

	/// <summary>
	/// Places the selected chip on a region. It validates limits, merges into an existing bet on
	/// the same spot if there is one, else creates a new chip and SFS entry. Each accepted chip
	/// comes off `dBalance` at once.
	/// </summary>
	public void AddSFSBetObject(WheelOfRichesBetRegion betRegion)
	{
		if(bIsRebetNSpinOn)
		{
			ShowAlert("Please Click on Rebet button");
			return;
		}
		
		bool bValid = checkValidness(betRegion.BetTypeNumber,betRegion.BetPos,betRegion.minBetLimit,betRegion.maxBetLimit,betAmt);
		if(!bValid) return;

		// The first chip after a finished spin runs checkNclearRebet. If the balance still covers
		// the previous stake, the old total is restored and charged again. Otherwise the table is
		// cleared.
		if (!bIsnewBet) {
			if (checkNclearRebet ()) {
				totalBet = prevBetTotal;
				dBalance -= totalBet;
			}
			prevBetTotal = 0;
			bIsnewBet = true;
			bIsRebetNSpinOn = false;
		}

		double betLimit = betAmt;

		if (betLimit > betRegion.maxBetLimit) {
			betLimit = betRegion.maxBetLimit;
			ShowAlert("Maximum play amount is " + betRegion.maxBetLimit + " Board Bet position");
			return;
		}
		// A chip larger than the balance is cut down to the balance if the position total then
		// passes its minimum. For example, balance 7, chip 10 and minimum 2 place a bet of 7.
		if (betLimit > dBalance) {
			if ((getBetAmtOnPos (betRegion.BetTypeNumber, betRegion.BetPos) + dBalance) > betRegion.minBetLimit) {
				betLimit = dBalance;
			} else {
				ShowAlert ("Insufficient balance to play");
				return;
			}
		}

		// Returns when the bet was merged into an existing one or refused there. The checks below
		// run only for a new position.
		if (CheckForOverrideBet (betRegion.BetPos, betRegion.BetTypeNumber, betLimit, betRegion.maxBetLimit))
			return;


		if (totalBet + betLimit > maxTotalBetLimit) {
			ShowAlert ("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
			return;
		} else {
			totalBet += betLimit;
			totalBetLabel.text = totalBet.ToString ();
		}

		dBalance -= betLimit;
		balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";

		Transform chip = Instantiate(chipPlacedPrefab) as Transform;
		chip.SetParent(betRegion.transform );
		chip.position = betRegion.transform.position;
		chip.localScale = new Vector3( 0.47f,0.47f,0);

		Text txtChipValue = chip.GetComponentInChildren<Text>();
		txtChipValue.color = Color.white;
		txtChipValue.text = betLimit.ToString();
		
		// Both lists gain their entry at the same index. RemoveBet, CheckForOverrideBet and
		// DoubleBet index one list with the other's loop counter.
		allBetsInfo.Add(new betInfo(chip, betRegion.maxBetLimit, betLimit.ToString(), (int)(betRegion.betType), betRegion.BetPos));
	    Sfs2X.Entities.Data.SFSObject obj = new Sfs2X.Entities.Data.SFSObject();
		obj.PutInt(WheelOfRichesGameManager.betType, betRegion.BetTypeNumber);
		obj.PutUtfString(WheelOfRichesGameManager.betPosition, betRegion.BetPos);
		obj.PutDouble(WheelOfRichesGameManager.betAmount, betLimit);
		obj.PutInt(WheelOfRichesGameManager.maxbetlimit, betRegion.maxBetLimit);
		allBets.AddSFSObject(obj);

        try {
          audioSrc.clip = clickSound;
          audioSrc.Play ();
        } catch {
        }

        // The first chip on an empty table turns on spin, clear and double, and swaps Rebet back
        // for Double if Rebet was showing.
        if (!spinButton.IsInteractable ()) {
          spinButton.interactable = true;
          if (rebetButton.gameObject.activeSelf == true) {
            rebetButton.gameObject.SetActive (false);
            doubleButton.gameObject.SetActive (true);
          }
          EnableClearButton (true);
          EnableDoubleButton (true);
        }

	}

	/// <summary>
	/// Looks for an existing bet with the same position and type. If one exists, it either refuses
	/// (the position is at its max, the table is at its limit, or the combined amount would pass a
	/// limit) or adds `amt` to it. Adding updates the total, balance, chip text and stored amount.
	/// It returns true in both cases, and false only when no bet matches. It resets both max flags
	/// on each call.
	/// </summary>
	private bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
	{
		double lastExcessAmt = 0.0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double incrementalAmt = totalBet;
		Sfs2X.Entities.Data.SFSObject eachBetInfo = new Sfs2X.Entities.Data.SFSObject();
		for(int i = 0; i < allBets.Size(); i++ )
		{
			eachBetInfo = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
			double eachBetAmount = eachBetInfo.GetDouble(WheelOfRichesGameManager.betAmount);
			if (_betPos == (eachBetInfo.GetUtfString (WheelOfRichesGameManager.betPosition)) && _betType == (eachBetInfo.GetInt(WheelOfRichesGameManager.betType)))
			{
				if (eachBetAmount == _maxBet || bIsTableMaxBetLimit) 
				{
					ShowAlert ("Max Bet Limit Reached!");
					return true;
				}
				else 
				{   
					double tmpAmt = amt; // amt = 20, eachBetAmount = 30
					amt = amt + eachBetAmount;  // amt = 20 + 30 = 50

					if (amt + incrementalAmt > maxTotalBetLimit) 
					{
						ShowAlert ("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
					} 
					else if (amt  > maxTotalBetLimit) 
					{
						ShowAlert ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
					} 
					else if (amt > _maxBet) 
					{
						ShowAlert ("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
						return true;
					} 
					else 
					{
						// Running total after this chip. It passes the table cap only if the cap
						// check above was skipped, in which case the total is pinned to the cap
						// and the table is marked full.
						incrementalAmt += tmpAmt;
                        if (incrementalAmt > maxTotalBetLimit) {

							if (!individualMaxFlag)
							{
                              lastExcessAmt = _maxBet - totalBet;
                              amt = lastExcessAmt + eachBetAmount;
							}
							totalBet = maxTotalBetLimit;
							bIsTableMaxBetLimit = true;
							totalMaxFlag = true;
						} 
						else 
						{
							totalBet = incrementalAmt;
						}
					}
					if (individualMaxFlag)
					{
						dBalance -= tmpAmt;
					}
					else if (totalMaxFlag)
					{
						dBalance -= lastExcessAmt;
						amt = amt;
					}
					else
					{
						dBalance -= tmpAmt;
					}
					balanceLabel.text = string.Format("{0:0.00}", dBalance + fractdBalance) ?? "";

					totalBetLabel.text = totalBet.ToString() ?? "";
					allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = amt.ToString();
					allBets.GetSFSObject(i).PutDouble(WheelOfRichesGameManager.betAmount, amt);

                    try {
                      audioSrc.clip = clickSound;
                      audioSrc.Play ();
                    } catch {
                    }
					return true;
				}

			}
		}
		return false;
	}

	/// <summary>
	/// Handles server extension replies by command name. Most branches act only while this game's
	/// scene is loaded. Field reads are wrapped in try blocks, so a missing field skips the rest of
	/// that block instead of stopping the handler.
	/// </summary>
	protected override void OnGameMoveResponse(Sfs2X.Core.BaseEvent evt)
	{

		string cmd = (string)evt.Params["cmd"];
		Sfs2X.Entities.Data.ISFSObject dt = (Sfs2X.Entities.Data.SFSObject)evt.Params["params"];

		switch (cmd) {

		// Main spin result. Starts the wheel, records the hand id, stop number and win text, and
		// keeps the server balance in `arrivedBalance` until SetWinAmount applies it. Free spins
		// or a bonus set `IsReady` false and keep their count or multiplier.
		case "MR":
			{
				if (Application.loadedLevelName == loadLevelLabel)
				{

					isWaitingForResponse = false;
					StartWheelRotation();
					string handResult;
					try {
						handResult = dt.GetUtfString ("handid");
						if(handResult != "0")
						{
							handId = handResult;
						}
						else
						{
							handId = "0";
						}
					}
					catch{
					}

					try {
						R1 = dt.GetUtfString ("wheelresult");
						string commentResult = dt.GetUtfString ("comment");
						if(R1 != null)
						{
							DestFinalWheelPosition(R1);
						}
					}
					catch {
						checkNetwork1 ();
					}

					winAmt = dt.GetUtfString ("winamount");
					try {
						arrivedBalance = double.Parse(dt.GetUtfString ("realchips"));
					} catch {
						dBalance = -1;
					}

					try{
						bFreeSpins = dt.GetBool("freespin");
						if(bFreeSpins)
						{
							IsReady = false;
							freeSpinsRemaining = dt.GetInt("freespincount");
						}
					}
					catch{
					}
					try{
						bBonus = dt.GetBool("bonus");
						if(bBonus)
						{
							IsReady = false;
							bonusValue = dt.GetUtfString("bonusvalue");
						}
					}
					catch{
					}
					clr = false;
				}
				break;
			}

		// One free-spin result. It is handled only while spins remain. It sets the stop number and
		// win, takes the server balance, drops any pending refresh, and passes the new remaining
		// count to the counter widget and FreeSpinsLogic.
		case "MRFS":
			{
				if (Application.loadedLevelName == loadLevelLabel) {
					try{
						if (freeSpinsRemaining > 0) {
							string onewheel = dt.GetUtfString ("freespinresult");
							freeSpinsResult = int.Parse (onewheel);
							DestFinalWheelPosition (onewheel);
							string freeSpinWon = dt.GetUtfString ("freespinwin");
							freeSpinsWinAmt = double.Parse (freeSpinWon);
							winAmt = freeSpinWon;
							arrivedBalance = double.Parse (dt.GetUtfString ("realchips"));
							if (isRefreshChips) {
								tempDBalance = 0;
								isRefreshChips = false;
								refreshAmt = 0;
							}
							int remSpins = dt.GetInt ("remainingspins");
							freeSpinsRemaining = remSpins;
							if(widgetFreeSpinsRemaining.gameObject.activeSelf)
								widgetFreeSpinsRemaining.GetComponentInChildren<Text>().text = "Free Spins Remaining: " + freeSpinsRemaining.ToString();
							FreeSpinsLogic.SetFreeSpinsResult(freeSpinsResult, freeSpinsWinAmt, freeSpinsRemaining);
							clr = false;
						}
					} catch {
					}
				}
				break;
			}
		// Ignored while bets wait for the spin reply. If the wheel is turning or a bonus or free
		// spins are pending, the new balance is held in `tempDBalance` for SetWinAmount. Otherwise
		// the amount starts the Refresh button blinking, or is added to a refresh already shown.
		// `isRefreshChips` blocks betting actions until RefreshChips is called.
		case "refreshChips" :
			{
				if (Application.loadedLevelName == loadLevelLabel && !isWaitingForResponse) {
					isRefreshChips = true;
					if (bIsWheelRotating || !IsReady) {
						tempDBalance = dt.GetDouble ("realchips");
					} else {
						if(!isRefreshTaken) {
							try {
								refreshAmt = dt.GetDouble ("refreshAmount");
								strtBlinkRefresh();
								isRefreshTaken = true;
							} catch {
							}
						}
						else{
							double refreshAmtnew = dt.GetDouble ("refreshAmount");
							refreshAmt += refreshAmtnew;
						}
					}
				}
				break;
			}
		case "comment" :
			{
				dt.GetKeys ();
				break;
			}
		case "COLORS" :
			{
				break;
			}
		// Builds ten payouts in the order the labels expect. Any missing or unparsable field
		// abandons the whole update.
		case "PAYOUT":
			{
				if (Application.loadedLevelName == loadLevelLabel) {
					try {
						string straight = dt.GetUtfString ("straight");
						string split = dt.GetUtfString ("split");
						string onerow = dt.GetUtfString ("onerow");
						string tworow = dt.GetUtfString ("tworow");
						string corner = dt.GetUtfString ("corner");
						string column = dt.GetUtfString ("column");
						string evenodd = dt.GetUtfString ("evenodd");
						string redblack = dt.GetUtfString ("redblack");
						string dozen = dt.GetUtfString ("dozen");
						List<double> payoutAmts = new List<double> ();
						payoutAmts.Add (double.Parse (straight));
						payoutAmts.Add (double.Parse (split));
						payoutAmts.Add (double.Parse (onerow));
						payoutAmts.Add (double.Parse (corner));
						payoutAmts.Add (double.Parse (tworow));
						payoutAmts.Add (double.Parse (dozen));
						payoutAmts.Add (double.Parse (column));
						payoutAmts.Add (double.Parse (evenodd));
						payoutAmts.Add (double.Parse (evenodd));
						payoutAmts.Add (double.Parse (redblack));
						UpdatePayoutWithLabels (payoutAmts);
					} catch {
					}
				}
				break;
			}

		// Only "maxbet" is applied, as the total stake cap. The other limits are read but not
		// stored.
		case "betdetails" :
			{
				if (Application.loadedLevelName == loadLevelLabel) {
					try {
						string minbet = dt.GetUtfString ("minbet");
						string maxbet = dt.GetUtfString ("maxbet");
						string maxstraightbet = dt.GetUtfString ("maxstraightbet");
						string maxcornerbet = dt.GetUtfString ("maxcornerbet");
						string minrowbet = dt.GetUtfString ("minrowbet");
						string maxrowsbet = dt.GetUtfString ("maxrowsbet");
						string maxoddevenbet = dt.GetUtfString ("maxoddevenbet");
						string maxdiamondsbet = dt.GetUtfString ("maxdiamondsbet");
						string maxhalfsbet = dt.GetUtfString ("maxhalfsbet");
						maxTotalBetLimit = double.Parse (maxbet);
					} catch {
					}
				}
				break;
			}
		}
		
	}

	/// <summary>
	/// Shows each payout times ten with two decimals, so "35" becomes "350.00". A payout without a
	/// matching label is logged and skipped.
	/// </summary>
	void UpdatePayoutWithLabels(List<double> payouts)
	{
		for (int i = 0; i < payouts.Count; i++) {

			try {
				payoutLabels [i].text = (10.0 * payouts [i]).ToString ("F2");
			} catch (System.Exception e) {
				Debug.Log ("exception coming " + e.Message);
			}
		}
	}
	/// <summary>
	/// Sends every placed bet as the "MDOS" array of an "MD" request to the last joined room.
	/// </summary>
	public override void SendBetDetails() {

		Sfs2X.Entities.Data.SFSObject dataObj = new Sfs2X.Entities.Data.SFSObject();
		dataObj.PutSFSArray ("MDOS", allBets);
		sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("MD", dataObj, sfxServer.LastJoinedRoom));

	}

	/// <summary>
	/// Requests the next free spin with the same "MD" command, carrying a single object flagged
	/// "freespin" instead of bets.
	/// </summary>
	private void sendFreeSpinsDetail()
	{
		Sfs2X.Entities.Data.SFSArray objArr = new Sfs2X.Entities.Data.SFSArray();
		Sfs2X.Entities.Data.SFSObject dataObj2 = new Sfs2X.Entities.Data.SFSObject();
		dataObj2.PutBool("freespin", true);
		objArr.AddSFSObject(dataObj2);
		Sfs2X.Entities.Data.SFSObject dataObj = new Sfs2X.Entities.Data.SFSObject();
		dataObj.PutSFSArray ("MDOS", objArr);
		sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("MD", dataObj, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Ends the free-spins screen. With spins left, it writes the history row for the triggering
	/// spin, shows the free-spin title and counter, and starts the automatic spin loop. With none
	/// left, it settles the win at once. Either way `bFreeSpins` is cleared, so later stops in
	/// CheckIfWheelHasStop go straight to SetWinAmount.
	/// </summary>
	public void OnFreeSpinsStop(int spinsCount)
	{
		FreeSpinsLogic.gameObject.SetActive(false);
		bfsWheel = true;
		if(spinsCount > 0)
		{
			HistoryContent ();
			FreeSpinsLogic.ActivateFreeSpins(false, 0);
			freeSpinsTitle.gameObject.SetActive(true);
			widgetFreeSpinsRemaining.gameObject.SetActive(true);
			widgetFreeSpinsRemaining.GetComponentInChildren<Text>().text = "Free Spins Remaining: " + freeSpinsRemaining.ToString();
			StartCoroutine(FreeSpinsRotation());
		}
		else
		{
			SetWinAmount();
		}

		bFreeSpins = false;
	}

	/// <summary>
	/// Toggles the menu tabs. Opening drops them with a bounce, and closing pulls all three back to
	/// -30. Callers set `isMenuClosed` false first to force the closing branch.
	/// </summary>
	void OpenButtonTabsInMenu()
	{
		if (isMenuClosed == true) 
		{
			historyBtnTween = historybtn.transform.DOLocalMoveY (-90.0f, 0.55f).SetEase (Ease.OutBounce);
			rulesBtnTween = rulesbtn.transform.DOLocalMoveY (-137.0f, 0.75f).SetEase (Ease.OutBounce);
			closeBtnTween = leavebtn.transform.DOLocalMoveY (-183.0f, 1.0f).SetEase (Ease.OutBounce);
			isMenuClosed = false;
			Clickedcoroutine ();
		}
		else
		{
			historybtn.transform.DOLocalMoveY (-30.0f, 0.3f).SetEase (Ease.InBack);
			rulesbtn.transform.DOLocalMoveY (-30.0f, 0.45f).SetEase (Ease.InBack);
			leavebtn.transform.DOLocalMoveY (-30.0f, 0.55f).SetEase (Ease.InBack);
			isMenuClosed = true;
			Clickedcoroutine ();
		}
	}

	public void OpenMenu()
	{
		OpenButtonTabsInMenu ();
	}

	/// <summary>
	/// Starts ButtonClickable by name.
	/// </summary>
	public void Clickedcoroutine()
	{
		StartCoroutine ("ButtonClickable");
	}

	/// <summary>
	/// Keeps `raycastMenu` active for 0.55 s, the length of the first opening tween.
	/// </summary>
	IEnumerator ButtonClickable()
	{
		float exTime = 0.55f;
		raycastMenu.SetActive (true);
		yield return new WaitForSeconds (exTime);
		raycastMenu.SetActive (false);

	}
	/// <summary>
	/// Loops until no free spins remain. Whenever the wheel is idle it waits two seconds, moves the
	/// last result to the strip, then requests and starts the next spin. Marking the wheel as
	/// rotating before sending keeps the loop from sending twice. Each "MRFS" reply lowers
	/// `freeSpinsRemaining`, which ends the loop.
	/// </summary>
	IEnumerator FreeSpinsRotation()
	{
		while(freeSpinsRemaining > 0)
		{
			if(!bIsWheelRotating)
			{
				yield return new WaitForSeconds(2.0f);
				AppendPrevResult();
				results.ClearBet();
				lastWin.text = "";
				bIsWheelRotating = true;
				sendFreeSpinsDetail();
                baseWheel.StartRotating();
			}
			yield return null;
		}

	}
	/// <summary>
	/// Sets the wheel's stop number and keeps the raw result text. A non-numeric string throws
	/// here.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos)
	{
		baseWheel.NumberToStop = int.Parse(r1Pos);
		WoR_Result = r1Pos;
	}

	/// <summary>
	/// Runs once per result, guarded by `clr`. It puts the current result label at the front of the
	/// list and rebuilds the strip from the 15 newest entries joined together.
	/// </summary>
	void AppendPrevResult()
	{
		if(clr)	return;
		prevResults.AddFirst (results.resultsLabel.text);
		previousResultsLabel.text = "";
		int counter = 0;
				foreach (string stream in prevResults) {
						if(counter < 15)
							previousResultsLabel.text += stream;
						counter ++;
				}
		clr = true;
	}

	/// <summary>
	/// Spin button handler. It refuses while a refresh is pending, while not ready, in rebet mode,
	/// or below the minimum stake. When all pass and the wheel is idle with chips placed, it
	/// archives the last result, closes the menu, sends the bets and locks the table controls until
	/// the reply.
	/// </summary>
	public void SendBetInfo()
	{
		if(isRefreshChips)
		{
			ShowAlert("Please Accept Refresh Amount");
			return;
		}
		else if (!IsReady) {
			return;		
		}
		if(IsRebet)
		{
			ShowAlert("Please click on Rebet button");
			return;
		}
		if(totalBet < minBetAmount)
		{
			ShowAlert("Minimum bet amount is: " + minBetAmount);
			return;
		}

		// Charges the stake here only when rebet mode is still on. Otherwise each chip was already
		// charged as it was placed.
		if(bIsRebetNSpinOn)
		{
          if ((dBalance - totalBet) >= 0) {
            dBalance = dBalance - totalBet;
            balanceLabel.text = string.Format ("{0:0.00}", dBalance + fractdBalance) ?? "";
		}
		else
		{
				ShowAlert("Not Enough Balance!");
				return;
			}
		}

		// `dBalance + totalBet` is the balance before this round's stakes. For example, balance 3
		// after staking 2 gives 5, which passes a minimum of 2.
		if(!bIsWheelRotating  && betAmt != 0 && allBetsInfo.Count != 0 && dBalance + totalBet >= minBetAmount )
		{
          AppendPrevResult ();
          results.ClearBet ();
          lastWin.text = "";

          isMenuClosed = false;
          OpenButtonTabsInMenu ();

          bIsWheelRotating = true;
          isWaitingForResponse = true;
          SendBetDetails ();

          spinButton.interactable = false;
          EnableClearButton (false);
          EnableDoubleButton (false);
          EnableHistoryButton (false);
          EnableRulesButton (false);
		}
	}

	/// <summary>
	/// Called for the "MR" reply. It remembers the spun stake for rebet, and clearing `bIsnewBet`
	/// marks that stake as already paid.
	/// </summary>
	public override void StartWheelRotation()
	{
		HideAlertBox();
	    bIsWheelRotating = true;
		baseWheel.StartRotating();
		prevBetTotal = totalBet;
		bIsnewBet = false;
	}

	/// <summary>
	/// `_chip` is the one-based index of the chip button. The chosen chip's button is disabled so
	/// it reads as selected, and the previous one (if any, 0 meaning none) is enabled again.
	/// </summary>
	private void AddChip(int _amt, int _chip)
	{
		betAmt = _amt;
		if (lastBetChip != 0) {
			betChips [lastBetChip - 1].interactable = true;
		}
		lastBetChip = _chip;
		betChips [lastBetChip - 1].interactable = false;
	}

	/// <summary>
	/// Chip button handlers, each pairing a stake with its button index, for example 2 with button
	/// 1.
	/// </summary>
	public void AddChip2()
	{
		AddChip (2, 1);
	}

	public void AddChip5()
	{
		AddChip (5, 2);
	}

	public void AddChip10()
	{
		AddChip (10, 3);
	}

	public void AddChip25()
	{
		AddChip (25, 4);
	}

	public void AddChip50()
	{
		AddChip (50, 5);
	}

	public void AddChip100()
	{
		AddChip (100, 6);
	}

	public void AddChip500()
	{
		AddChip (500, 7);
	}

	/// <summary>
	/// Removes every bet and destroys its chip. The stake is refunded only while `bIsnewBet` is
	/// true, that is, while the chips were charged but not yet spun. After a spin the settled stake
	/// is not refunded. The old total is kept in `prevBetTotal`, and the table returns to a fresh
	/// state with spin, clear and double off.
	/// </summary>
	protected override void ClearAllBetOnTable()
	{
		int who = allBets.Size () - 1;
		while (allBets.Size () != 0) {
			allBets.RemoveElementAt(who);
			who = allBets.Size () - 1;
		}
		foreach(betInfo each in allBetsInfo)
		{
			Destroy(each.chipsPlaced.gameObject);
		}
		allBetsInfo.Clear();
		if(bIsnewBet)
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
		spinButton.interactable = false;
		EnableClearButton(false);
		EnableDoubleButton(false);
		bIsnewBet = true;
		
	}

	/// <summary>
	/// Hides the chips without removing them, so Rebet can show them again with the same bets.
	/// </summary>
	private void ClearAllBetInfoForRebet()
	{
		foreach(betInfo each in allBetsInfo)
		{
			each.chipsPlaced.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shows the chips hidden by ClearAllBetInfoForRebet.
	/// </summary>
	private void ResetAllBetInfo()
	{
		foreach(betInfo each in allBetsInfo)
		{
			each.chipsPlaced.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Settles a finished spin. It shows the win, writes a history row if the server gave a hand id
	/// other than "0", shows the win banner for wins above zero, and sets the balance. A refresh
	/// that arrived during the spin takes precedence over the server balance. Ending a bonus, or
	/// the last free spin, makes the table ready again, and a ready table enters rebet mode.
	/// </summary>
	public void SetWinAmount()
	{
		lastWin.text = winAmt;
		m_sWon = winAmt;
        Debug.Log (winAmt + " winAmt");
		if (!handId.Equals ("0")) {
			winLabel.text = winAmt;
			HandIdLabel.text = handId;
			HistoryContent ();
		} else {
			winLabel.text = "";
			HandIdLabel.text = "-----";
		}
		if (double.Parse (winAmt) > 0) {
            Debug.Log ("winAmt greater");
            winScreen.gameObject.SetActive (true);
            winScreen.GetComponent<Image>().sprite = GetComponent<SpriteAtlas>().GetSpriteOfName("MsgBoxWon");
        } else {
            Debug.Log ("winAmt less equal to zero");
        }
		ShowTweenLabel (winLabel.text);

		if (!isRefreshChips) {
          SetBalanceAmout (arrivedBalance);
		} else {
			SetBalanceAmout(tempDBalance);
			tempDBalance = 0;
			isRefreshChips = false;
		}
		if(bBonus)
		{
			BonusLogic.gameObject.SetActive(false);
			bBonus = false;
			bonusValue = "";
			IsReady = true;
		}
		else if(bfsWheel && freeSpinsRemaining == 0)
		{
			bfsWheel = false;
			freeSpinsTitle.gameObject.SetActive(false);
			widgetFreeSpinsRemaining.gameObject.SetActive(false);
			FreeSpinsLogic.ActivateFreeSpins(false, 0);
			IsReady = true;
		}
		if(IsReady)
		{
			ActivateWoR(true);
			handId = "0";
			bIsRebetNSpinOn = true;
        }
	}

	/// <summary>
	/// Called when the win banner closes. On a ready table it shows Rebet, hides the chips and
	/// enables the History and Rules buttons.
	/// </summary>
	private void ActivateMainWindow()
	{
		if(IsReady)
		{
			ActivateRebet();
			ClearAllBetInfoForRebet();
			EnableWindows(true);
		}
	}

	/// <summary>
	/// The alert is not temporary, so it shows even if another message is up.
	/// </summary>
	private void ActivateRebet()
	{
		rebetButton.gameObject.SetActive(true);
		doubleButton.gameObject.SetActive(false);
		bIsRebetNSpinOn = true;
		ShowAlert("Please click on Rebet", false);
	}

	private void ActivateWoR(bool bEnabled)
	{
	}

	/// <summary>
	/// Marks the wheel stopped and shows the hand id. A normal spin is settled at once, while free
	/// spins or a bonus open their screens instead and settle later. Clear and double are hidden in
	/// every case.
	/// </summary>
	public override void CheckIfWheelHasStop()
	{
		bIsWheelRotating = false;

		if (!handId.Equals ("0")) {
			HandIdLabel.text = handId;
		}
		
		if(!bFreeSpins && !bBonus)
		{
			SetWinAmount ();
		}

		EnableWoRWheel(false);

		if (bFreeSpins) {
			ActivateWoR(false);
			FreeSpinsLogic.gameObject.SetActive (true);
			FreeSpinsLogic.ActivateFreeSpins (true, freeSpinsRemaining);
		} else if (bBonus) {
			ActivateWoR(false);
			
			BonusLogic.gameObject.SetActive(true);
			BonusLogic.SetBonusValue(bonusValue);
			BonusLogic.ActivateBonus(true);
		}
	}

	/// <summary>
	/// Clear and Double are shown or hidden, not just made non-interactive.
	/// </summary>
	private void EnableClearButton(bool bEnabled)
	{
		clearButton.gameObject.SetActive(bEnabled);
	}

	private void EnableDoubleButton(bool bEnabled)
	{
		doubleButton.gameObject.SetActive(bEnabled);
	}

	/// <summary>
	/// Acts only when the History button is active, and tints it grey while it is disabled.
	/// </summary>
	private void EnableHistoryButton(bool bEnabled)
	{
		if (Historybutton.gameObject.activeSelf) {
			Historybutton.interactable = bEnabled;
			if (bEnabled) {
				Historybutton.GetComponentInChildren<Image> ().color = Color.white;
			} else {
				Historybutton.GetComponentInChildren<Image> ().color = Color.grey;
			}
		}
	}

	/// <summary>
	/// Same as EnableHistoryButton for the Rules button.
	/// </summary>
	private void EnableRulesButton(bool bEnabled)
	{
		if (Rulesbutton.gameObject.activeSelf) {
			Rulesbutton.interactable = bEnabled;
			if (bEnabled) {
				Rulesbutton.GetComponentInChildren<Image> ().color = Color.white;
			} else {
				Rulesbutton.GetComponentInChildren<Image> ().color = Color.grey;
			}
		}
	}

	private void EnableWoRWheel(bool bEnabled)
	{
		EnableClearButton(bEnabled);
		EnableDoubleButton(bEnabled);
	}

	private void EnableWindows(bool bEnabled)
	{
		EnableHistoryButton(bEnabled);
		EnableRulesButton(bEnabled);
	}

	/// <summary>
	/// Returns true when the balance still covers the previous stake. If it doesn't, the table is
	/// cleared and the last result archived before returning false. For example, balance 8 with a
	/// previous stake of 10 clears the table.
	/// </summary>
	private bool  checkNclearRebet()
	{
		bool bRebet = false;
		if ((dBalance) < prevBetTotal ) {
			ClearAllBetOnTable();
			AppendPrevResult();
		} else {
			bRebet = true;
		}
		return bRebet;
	}

	/// <summary>
	/// A temporary message is dropped while another message shows. A lasting one (`temp` false)
	/// always replaces it. Both are hidden after two seconds by HideAlert.
	/// </summary>
	public void ShowAlert(string msg, bool temp = true)
	{
		if (!bMsgDirty || !temp)
		{
			bMsgDirty = true;
            alertBox.gameObject.SetActive(true);
            alertBox.GetComponentInChildren<Text>().text = msg;
			StartCoroutine("HideAlert");

		}
	}

    /// <summary>
    /// Started by name so ShowTweenLabel can stop it with StopCoroutine.
    /// </summary>
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2.0f);
        HideAlertBox();
    }

    /// <summary>
    /// Releases `bMsgDirty` only if the box was actually open.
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
	/// Cancels any pending alert, then holds `bMsgDirty` for the whole win display. This keeps
	/// temporary alerts from covering the banner until ResetWinScreen releases it.
	/// </summary>
	public void ShowTweenLabel(string label)
	{
		if (bMsgDirty)
		{
			StopCoroutine("HideAlert");
			HideAlertBox();
		}
		bMsgDirty = true;
		winLabel.text = label;
		Debug.Log ("winScreen set active true " + m_sWon);
		if (double.Parse (m_sWon) > 0) 
		{
			winScreen.gameObject.SetActive (true);
		}
        StartCoroutine(ResetWinScreen());

    }
	/// <summary>
	/// After three seconds hides the banner and, on a ready table, returns to rebet mode. It frees
	/// the alert slot 0.3 s later.
	/// </summary>
	IEnumerator ResetWinScreen() 
	{
		yield return new WaitForSeconds(3);
        winScreen.gameObject.SetActive(false);
        if (IsReady)
        {
            ActivateMainWindow();
        }
        yield return new WaitForSeconds(0.3f);
        bMsgDirty = false;
		
	}

	/// <summary>
	/// Removes the first bet that matches the type and position, along with its chip. Outside rebet
	/// mode the stake goes back to the balance. In rebet mode the total drops, and a pending
	/// post-spin stake is charged as a new round. Removing the last bet disables spin, clear and
	/// double.
	/// </summary>
	public void RemoveBet(int _betType,string _betPos)
	{
		if (rebetButton.gameObject.activeSelf)
		{
			rebetButton.gameObject.SetActive(false);
			doubleButton.gameObject.SetActive(true);
			spinButton.interactable = true;
			EnableClearButton(true);
			EnableDoubleButton(true);
		}

		Sfs2X.Entities.Data.SFSObject eachUtfBetPos = new Sfs2X.Entities.Data.SFSObject();
		int indexPosition = 0;
		bool hasBet = false;

		for (int i = 0; i < allBets.Size(); i++) 
		{
			eachUtfBetPos = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
			if ((eachUtfBetPos.GetInt(WheelOfRichesGameManager.betType)) == _betType && (eachUtfBetPos.GetUtfString(WheelOfRichesGameManager.betPosition)) == _betPos) 
			{
				if(!bIsRebetNSpinOn)
				{
				double actualBetAmt = eachUtfBetPos.GetDouble(WheelOfRichesGameManager.betAmount);
				totalBet -= actualBetAmt;
				totalBetLabel.text = totalBet.ToString() ?? "";
				dBalance += actualBetAmt;
				}
				else
				{
					double actualBetAmt = eachUtfBetPos.GetDouble(WheelOfRichesGameManager.betAmount);
					totalBet -= actualBetAmt;
					if(!bIsnewBet)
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
				indexPosition = i;
				hasBet = true;
				break;
			}
		}
		if (hasBet) {
			// The same index is removed from both lists, keeping them aligned.
			allBets.RemoveElementAt (indexPosition);
			allBetsInfo.RemoveAt (indexPosition);
			if (bIsTableMaxBetLimit) {
				bIsTableMaxBetLimit = false;
			}
		}
		try {
		if (allBets.Size () <= 0 || allBets == null) {
			spinButton.interactable = false;
			EnableClearButton(false);
			EnableDoubleButton(false);
		}
		}
		catch {
		}
	}

	/// <summary>
	/// Refused while a refresh or rebet is pending. It does nothing while a spin waits for the
	/// server. Otherwise it archives the result, clears the table and closes the menu.
	/// </summary>
	public void ClearAllBet()
	{
		if(isRefreshChips)
		{
			ShowAlert("Please Accept Refresh Amount");
			return;
		}
		else if(IsRebet)
		{
			ShowAlert("Please click on Rebet button");
			return;
		}
		else if(bIsWheelRotating && isWaitingForResponse)
		{
		}
		else
		{
			AppendPrevResult();
			results.ClearBet();
			ClearAllBetOnTable();

			isMenuClosed = false;
			OpenButtonTabsInMenu ();
		}
	}
	
	/// <summary>
	/// Starts WaitAndClear by name.
	/// </summary>
	void AnimateChipClear()
	{
		StartCoroutine("WaitAndClear");
	}

	void RestorePreviousResults()
	{
		
	}
	
	/// <summary>
	/// Clears the table after a zero-length wait.
	/// </summary>
	IEnumerator WaitAndClear()
	{
		
		yield return new WaitForSeconds(0.0f);
		ClearAllBetOnTable ();
		
	}

	/// <summary>
	/// Leaves rebet mode. If the wheel is idle and the balance covers the previous total, that
	/// total is charged again and the hidden chips reappear with spin enabled. Otherwise it alerts
	/// and clears the table. The ClearAllBet call does not return early here, because rebet mode
	/// was already switched off above.
	/// </summary>
	public void Rebet()
	{
		if(isRefreshChips)
		{
			ShowAlert("Please Accept Refresh Amount");
			return;
		}
		lastWin.text="";
		rebetButton.gameObject.SetActive(false);
		bIsRebetNSpinOn = false;
		if(!bIsWheelRotating)
		{
			double temDbalance = dBalance - totalBet;
			if(temDbalance >= 0)
			{
				dBalance = dBalance - totalBet;
				balanceLabel.text = string.Format("{0:00.00}",dBalance + fractdBalance) ?? "";
				bIsnewBet = true;
				AppendPrevResult();
				results.ClearBet();
				bIsRebetNSpinOn = false;
				ResetAllBetInfo();
				spinButton.interactable = true;
				EnableClearButton(true);
				EnableDoubleButton(true);
			}
			else
			{
				ShowAlert("Insufficient Balance");
				spinButton.interactable = false;
				EnableClearButton(false);
				EnableDoubleButton(false);
				ClearAllBet();
			}
		}
		HandIdLabel.text = "";
	}

    /// <summary>
    /// True if doubling any single bet would pass that bet's own max. For example, 30 with a max of
    /// 50 gives 60 &gt; 50, so it returns true.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool bMaxBetReached = false;
        Sfs2X.Entities.Data.SFSObject eachBetInfo = new Sfs2X.Entities.Data.SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (bMaxBetReached)
                break;
            eachBetInfo = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
            double eachBetAmount = eachBetInfo.GetDouble(WheelOfRichesGameManager.betAmount);
            double maxBetLimit = 0.0 + eachBetInfo.GetInt(WheelOfRichesGameManager.maxbetlimit);
            if (eachBetAmount * 2 > maxBetLimit)
                bMaxBetReached = true;
        }
        return bMaxBetReached;
    }

	public void RedoBet()
	{
	}

    public void UndoBet()
    {
    }

	/// <summary>
	/// Doubles every bet when the balance covers the current total. A bet that would reach its max
	/// is raised only to the max. The loop stops at the first bet the balance can't pay, and
	/// earlier bets stay doubled. For example, bets of 10 and 20 with a max of 50 become 20 and 40,
	/// and the total goes from 30 to 60.
	/// </summary>
	public void DoubleBet()
	{
		if(bIsWheelRotating || isWaitingForResponse)
		{
			ShowAlert("Please Wait");
			return;
		}
		else if(isRefreshChips)
		{
			ShowAlert("Please Accept Refresh Amount");
			return;
		}
		else if(IsRebet)
		{
			ShowAlert("Please click on Rebet button");
			return;
		}

		if(dBalance - totalBet >= 0)
		{
            if(totalBet + totalBet >= maxTotalBetLimit)
            {
                ShowAlert("Double Bet Can't be done, due to Max Bet Limit ");
                return;
            }
            else if(isAnyBetReachedMaxBet())
            {
                ShowAlert("Max Bet limit would be exceeded for one or more bets");
                return;
            }
            
            // After a spin the previous stake is still unpaid (`bIsnewBet` false), so it is
            // charged here before the bets are doubled.
            if(dBalance - totalBet >= 0 && bIsnewBet == false)
			{
				dBalance -= totalBet;
				balanceLabel.text = string.Format("{0:0.00}",dBalance + fractdBalance) ?? "";
			}
			bIsnewBet = true;
			AppendPrevResult();
			results.ClearBet();
			lastWin.text = "";
			bIsRebetNSpinOn = false;
			Sfs2X.Entities.Data.SFSObject eachBetInfo = new Sfs2X.Entities.Data.SFSObject();
			for(int i = 0; i < allBets.Size(); i++ )
			{
				eachBetInfo = (Sfs2X.Entities.Data.SFSObject)allBets.GetSFSObject(i);
				double eachBetAmount = eachBetInfo.GetDouble(WheelOfRichesGameManager.betAmount);
				if(totalBet >= maxTotalBetLimit)
				{// This will display IsmaxBetlimit up only for the first bet
					ShowAlert("Total Max Bet Limit Reached!");
					return;
				}
				else if(eachBetAmount == allBetsInfo[i].maxBet)
				{
					ShowAlert("Max Bet Limit Reached!");
				}
				else
				{
					double tempValue = eachBetAmount;
					if(eachBetAmount + eachBetAmount >= allBetsInfo[i].maxBet)
					{
                       tempValue = allBetsInfo[i].maxBet - eachBetAmount;
                       totalBet += tempValue;
                       eachBetAmount = allBetsInfo[i].maxBet;
					   dBalance -= tempValue;
					   // If the balance would go negative, this bet is left as it was and the loop
					   // stops. Earlier bets stay doubled.
					   if(dBalance < 0)
	                   {	// will lead to and abrupt end in balance when clicked on 'Double"
							dBalance += tempValue;
							totalBet -= tempValue;
							break;
					   }
					   else
					   		balanceLabel.text = string.Format("{0:0.00}",dBalance + fractdBalance) ?? "";
					}
					else
					{
					totalBet += eachBetAmount;
               		dBalance -= eachBetAmount;
               	 	
               	 	if(dBalance < 0)
					{
						dBalance += eachBetAmount;
						totalBet -= eachBetAmount;
						break;

					}
					else
						balanceLabel.text = string.Format("{0:0.00}",dBalance + fractdBalance) ?? "";
						
					eachBetAmount = eachBetAmount + eachBetAmount;
					}

					// If the total passes the table cap, this bet is trimmed so the total equals
					// the cap, and the table is marked full.
					if(totalBet > maxTotalBetLimit)
               		{
                   		eachBetAmount = maxTotalBetLimit - (totalBet - eachBetAmount);
                   		totalBet = maxTotalBetLimit;
                   		bIsTableMaxBetLimit = true;
               		}
					
               		audioSrc.clip = clickSound;
               		audioSrc.Play ();

					totalBetLabel.text = totalBet.ToString();
					allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = eachBetAmount.ToString();
					allBets.GetSFSObject(i).PutDouble(WheelOfRichesGameManager.betAmount, eachBetAmount);
				}

			}
		}
		else if (dBalance - totalBet <= 0) 
		{
			ShowAlert("Insufficient balance to Double");
		}

	}
    /// <summary>
    /// Accept handler for the Refresh button.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }
    /// <summary>
    /// Shows the Refresh button and starts it blinking.
    /// </summary>
    private void strtBlinkRefresh()
    {
        RefreshButton.gameObject.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Stops the blink, hides the button, adds the pending amount to the balance and clears the
    /// refresh state, so betting actions work again.
    /// </summary>
    private void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.GetComponent<Image>().color = Color.green;
        RefreshButton.gameObject.SetActive(false);
		dBalance = dBalance + refreshAmt;
		refreshAmt = 0;
		SetBalanceAmout (dBalance + fractdBalance);
		isRefreshTaken = false;
	}

    /// <summary>
    /// Switches between green and red every 0.4 s for as long as `timer2` stays positive, which the
    /// loop never changes. It ends when stopBlinkRefresh stops it by name.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer2 = 0;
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
    /// Leaves the current room, then sends a "getchips" request.
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new Sfs2X.Requests.LeaveRoomRequest());
        sfxServer.Send(new Sfs2X.Requests.ExtensionRequest("getchips", new Sfs2X.Entities.Data.SFSObject()));
    }

    /// <summary>
    /// These accessors expose the current chip value and the table-full and wheel-rotating flags
    /// through the base-class overrides.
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
