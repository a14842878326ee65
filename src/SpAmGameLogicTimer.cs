using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Round controller of the timed American roulette table (scene "SpecialAmRouletteTimer"). It keeps
/// the bets on the board and the local balance, runs the round on the shared NetworkManager clock
/// (synced once by "GET_TIME"), sends the bets as one "MD" request when betting closes, and spins the
/// wheel on the "MR" result.
/// </summary>
public class SpAmGameLogicTimer : SpAmGameManagerTimer
{
	#region Round Timing
	/// <summary>
	/// The round is Amtimervalue (59) seconds on the NetworkManager clock: bets from 0 to totalTimer,
	/// no new bets in the last redZone seconds of that window, the bets are sent at deltatime and
	/// the result arrives at about totalTimer.
	/// </summary>
	int totalTimer = 50;
	int redZone = 10;
	int deltatime = 44;
	int tot;
	/// <summary>
	/// Set by the first "TIME" reply. Until then the NetworkManager stopwatch is not ours to read.
	/// </summary>
	bool timeArrived = false;
	bool sentStatusFlag = false;
	bool betAcceptFlag = false;
	public bool BetAcceptFlag {
		get { return betAcceptFlag; }
	}
	const string loadLevelLabel = "SpecialAmRouletteTimer";
	/// <summary>
	/// Hash of the instance that ran Start. Only that instance acts on replies, so a copy left
	/// subscribed from an earlier visit does not spin the wheel.
	/// </summary>
	private static int HashId = -1;
	#endregion Round Timing

	#region Round State
	double dBalance = 0;
	double arrivedBalance;
	double refreshAmt = 0;
	/// <summary>
	/// False from the spin until the next bet action: the bets still on the table are last round's,
	/// kept for Rebet and not charged yet.
	/// </summary>
	bool bIsnewBet = true;
	string winAmt = "0";
	public bool isWheelRotating = false;
	public bool isRefreshChips = false;
	public bool isWindowopend = false;
	public bool bIsSpAmRoulette = false;
	/// <summary>
	/// Previous results, oldest first. The wheel adds the number it shows itself
	/// (SpAmBaseRotationTimer.ShowNumberInHistory) and sets resultIsAlreadyAdded.
	/// </summary>
	public LinkedList<string> pr = new LinkedList<string>();
	public bool resultIsAlreadyAdded = false;
	/// <summary>
	/// Lets AppendPrevResult move the shown result to the strip once per round. "MR" clears it.
	/// </summary>
	bool clr = true;
	/// <summary>
	/// Hand ids already received. One arriving again is taken as a broken connection.
	/// </summary>
	LinkedList<string> handslist = new LinkedList<string>();
	#endregion Round State

	#region Scene References
	public SpAmBaseRotationTimer baseWheel;
	SpAmShowResultsTimer results;
	SpAmBallSpeedManagerTimer ballManager;
	Transform ballPosition;
	Vector3 baseBallPosition;
	public GameObject clearButton;
	public GameObject rebetButton;
	public GameObject doubleButton;
	public GameObject RefreshButton;
	public Text balanceLabel;
	public Text winLabel;
	public Text hid;
	public Text playerIDLabel;
	public Text previousResultsLabel;
	public Text TimerLabel;
	public Image pinkCircle;
	public AudioClip clipSound;
	public AudioClip SpinSounds;
	public GameObject AlertBox;
	public Text alert;
	public Text AlertLabel;
	public GameObject m_gRulesWindow;
	#endregion Scene References

	#region History window components
	public GameObject m_gHistory;
	public Text m_lNoLabel;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lHandIDLabel;
	string m_sBallPos = "";
	string m_sHandID = "0";
	int count = 0;
	#endregion History window components

	protected override void Start() {
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		results = (SpAmShowResultsTimer)FindObjectOfType(typeof(SpAmShowResultsTimer));
		ballManager = (SpAmBallSpeedManagerTimer)FindObjectOfType(typeof(SpAmBallSpeedManagerTimer));
		ballPosition = ballManager._ball;
		baseBallPosition = ballPosition.position;
		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		maxTotalBetLimit = 1000000;
		bIsSpAmRoulette = true;
		HashId = this.GetHashCode();
		// Replies go to OnGameMoveResponse until LevelSelect removes the listener. The clock starts
		// with the "TIME" reply.
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, new EventListenerDelegate(OnGameMoveResponse));
		sfxServer.Send(new ExtensionRequest("GET_TIME", new SFSObject(), sfxServer.LastJoinedRoom));
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive(false);
		RefreshButton.SetActive(false);
		m_gHistory.SetActive(false);
		m_gRulesWindow.SetActive(false);
		hideAlertBox();
		playerIDLabel.text = networkManager.userID;
		dBalance = networkManager.DRealChips;
		UpdateBalanceLabel();
	}

	void Update() {
		if (Input.GetKeyDown(KeyCode.C) && clearButton.activeSelf) {
			ClearAllBet();
		}
		if (Input.GetKeyDown(KeyCode.D) && doubleButton.activeSelf) {
			DoubleBet();
		}
	}

	/// <summary>
	/// Reads the round second from the NetworkManager clock, which restarts at Amtimervalue, and
	/// opens betting, closes it and sends the bets at their seconds.
	/// </summary>
	void FixedUpdate() {
		if (!timeArrived || !networkManager.waitFlag) {
			return;
		}
		networkManager.setTimeValue((int)(NetworkManager.st.ElapsedMilliseconds / 1000));
		tot = (int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue;
		checkNetWork();
		if (tot > totalTimer) {
			TimerLabel.text = " ";
			pinkCircle.fillAmount = 0;
			return;
		}
		TimerLabel.text = "Time Left: " + (totalTimer - tot);
		pinkCircle.fillAmount = 1.0f - (float)tot / totalTimer;
		if (totalTimer - tot > redZone) {
			if (!betAcceptFlag) {
				OpenBets();
			}
			pinkCircle.color = totalTimer - tot > 25 ? Color.green : Color.yellow;
		}
		else {
			if (betAcceptFlag) {
				CloseBets();
			}
			pinkCircle.color = Color.red;
		}
		// Once per round. Last round's bets that were not replayed are taken off first, so MDOS
		// holds only what was charged this round (it is empty when nothing was).
		if (tot >= deltatime && !sentStatusFlag) {
			sentStatusFlag = true;
			if (!bIsnewBet) {
				ClearAllBetOnTable();
			}
			SendBetDetails();
		}
	}

	void OpenBets() {
		betAcceptFlag = true;
		sentStatusFlag = false;
		if (totalBet > 0 && !bIsnewBet) {
			rebetButton.SetActive(true);
			clearButton.SetActive(true);
			ShowTweenLabel("Please Click on Rebet button");
		}
		else {
			ShowTweenLabel("Please Place The Bet");
		}
	}

	void CloseBets() {
		betAcceptFlag = false;
		AppendPrevResult();
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive(false);
		if (isWindowopend) {
			HideHistory();
			HideRules();
		}
		ShowTweenLabel("No More Play Please");
	}

	/// <summary>
	/// If the connection is lost, an alert opens and control goes back to login.
	/// </summary>
	void checkNetWork() {
		if (!sfxServer.IsConnected) {
			checkNetWork1();
		}
	}

	void checkNetWork1() {
		showAlertBox("Please Wait Network is not Responding", 2);
		networkManager.reLoadLoginScreen();
	}

	//adds the chip to the bet on this spot, within the spot, table and balance limits
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition,
		ref Collider _betCollider, int _minBet, int _maxBet) {
		AppendPrevResult();
		winLabel.text = "";
		double onPos = getBetAmtOnPos(_betType, _betPos);
		double tempBetAmt = betAmt;
		if (onPos >= _maxBet) {
			ShowTweenLabel("Maximum Bet Amount is :" + _maxBet);
			return;
		}
		if (dBalance <= 0) {
			ShowTweenLabel("Insufficient Balance To Place Bet");
			return;
		}
		// A chip over what is left on the spot, the balance or the table is cut down to it.
		if (onPos + tempBetAmt > _maxBet) {
			tempBetAmt = _maxBet - onPos;
			ShowTweenLabel("Max Bet Limit Reached!");
		}
		if (tempBetAmt > dBalance) {
			tempBetAmt = dBalance;
		}
		if (onPos + tempBetAmt < _minBet) {
			ShowTweenLabel(dBalance < _minBet ? "Insufficient Balance To Place Bet" : "Minimum Bet Amount is :" + _minBet);
			return;
		}
		if (totalBet + tempBetAmt >= maxTotalBetLimit) {
			tempBetAmt = maxTotalBetLimit - totalBet;
			bIsTableMaxBetLimit = true;
			ShowTweenLabel("Max Bet Limit Reached!");
		}
		int index = getBetIndex(_betType, _betPos);
		if (index < 0) {
			Transform chipsPlaced = UnityEngine.Object.Instantiate(chipPlacedPrefab);
			chipsPlaced.SetParent(GameObject.Find("BetRegion").transform);
			chipsPlaced.position = _betPosition;
			allBetsInfo.Add(new betInfo(chipsPlaced, _betCollider, _maxBet));
			SFSObject sfsobj1 = new SFSObject();
			sfsobj1.PutInt(betType, _betType);
			sfsobj1.PutUtfString(betPosition, _betPos);
			sfsobj1.PutInt(maxbetlimit, _maxBet);
			allBets.AddSFSObject(sfsobj1);
			index = allBets.Size() - 1;
		}
		allBets.GetSFSObject(index).PutDouble(betAmount, onPos + tempBetAmt);
		allBetsInfo[index].chipsPlaced.GetComponentInChildren<Text>().text = onPos + tempBetAmt + "";
		totalBet += tempBetAmt;
		dBalance -= tempBetAmt;
		bIsnewBet = true;
		totalBetLabel.text = totalBet + "";
		UpdateBalanceLabel();
		GetComponent<AudioSource>().clip = clipSound;
		GetComponent<AudioSource>().Play();
		clearButton.SetActive(true);
		doubleButton.SetActive(true);
	}

	int getBetIndex(int _betType, string _betPos) {
		for (int i = 0; i < allBets.Size(); i++) {
			ISFSObject dataObj = allBets.GetSFSObject(i);
			if (dataObj.GetInt(betType) == _betType && dataObj.GetUtfString(betPosition) == _betPos) {
				return i;
			}
		}
		return -1;
	}

	double getBetAmtOnPos(int _betType, string _betPos) {
		int index = getBetIndex(_betType, _betPos);
		return index < 0 ? 0 : allBets.GetSFSObject(index).GetDouble(betAmount);
	}

	//Remove bet
	public void RemoveBet(int _betType, string _betPos) {
		int index = getBetIndex(_betType, _betPos);
		if (index < 0) {
			return;
		}
		double removeBalance = allBets.GetSFSObject(index).GetDouble(betAmount);
		totalBet -= removeBalance;
		dBalance += removeBalance;
		totalBetLabel.text = totalBet + "";
		UpdateBalanceLabel();
		UnityEngine.Object.Destroy(allBetsInfo[index].chipsPlaced.gameObject);
		allBets.RemoveElementAt(index);
		allBetsInfo.RemoveAt(index);
		bIsTableMaxBetLimit = false;
		if (allBets.Size() == 0) {
			clearButton.SetActive(false);
			doubleButton.SetActive(false);
		}
	}

	//clear all bets on table
	public void ClearAllBet() {
		if (isWheelRotating) {
			ShowTweenLabel("Please wait");
		}
		else if (isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
		}
		else if (!BetAcceptFlag) {
			ShowTweenLabel("No More Play Please");
		}
		else {
			ClearAllBetOnTable();
		}
	}

	/// <summary>
	/// Takes every chip off the table. Only bets charged this round go back to the balance.
	/// isInsufficient keeps the result on show (a refused rebet).
	/// </summary>
	protected override void ClearAllBetOnTable(bool isInsufficient = false) {
		foreach (betInfo info in allBetsInfo) {
			UnityEngine.Object.Destroy(info.chipsPlaced.gameObject);
		}
		allBetsInfo.Clear();
		allBets = new SFSArray();
		if (bIsnewBet) {
			dBalance += totalBet;
			UpdateBalanceLabel();
		}
		totalBet = 0;
		bIsnewBet = true;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = "";
		if (!isInsufficient) {
			AppendPrevResult();
			winLabel.text = "";
		}
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive(false);
	}

	//places last round's bets again
	public void Rebet() {
		if (!BetAcceptFlag) {
			ShowTweenLabel("No More Play Please");
			return;
		}
		if (isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (bIsWheelRotating) {
			return;
		}
		if (dBalance < totalBet) {
			ShowTweenLabel("Insufficient Balance");
			ClearAllBetOnTable(true);
			return;
		}
		dBalance -= totalBet;
		bIsnewBet = true;
		AppendPrevResult();
		foreach (betInfo info in allBetsInfo) {
			info.chipsPlaced.gameObject.SetActive(true);
		}
		totalBetLabel.text = totalBet + "";
		UpdateBalanceLabel();
		rebetButton.SetActive(false);
		clearButton.SetActive(true);
		doubleButton.SetActive(true);
	}

	//double the bets available on table
	public void DoubleBet() {
		if (isWheelRotating) {
			ShowTweenLabel("Please wait");
			return;
		}
		if (!BetAcceptFlag) {
			ShowTweenLabel("No More Play Please");
			return;
		}
		if (isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		for (int i = 0; i < allBets.Size(); i++) {
			ISFSObject dataObj = allBets.GetSFSObject(i);
			if (dataObj.GetDouble(betAmount) * 2 > dataObj.GetInt(maxbetlimit)) {
				ShowTweenLabel("Some Bets Will Reach MaxBet Limit, While Doing Double");
				return;
			}
		}
		if (totalBet + totalBet > maxTotalBetLimit) {
			ShowTweenLabel("Spot play Reached MaxBet ");
			return;
		}
		if (totalBet > dBalance) {
			ShowTweenLabel("Insufficient Balance!");
			return;
		}
		for (int i = 0; i < allBets.Size(); i++) {
			ISFSObject dataObj = allBets.GetSFSObject(i);
			dataObj.PutDouble(betAmount, dataObj.GetDouble(betAmount) * 2);
			allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = dataObj.GetDouble(betAmount) + "";
		}
		dBalance -= totalBet;
		totalBet += totalBet;
		totalBetLabel.text = totalBet + "";
		UpdateBalanceLabel();
	}

	/// <summary>
	/// Sends the table as "MDOS" in an "MD" request to the room; an empty array when there are no
	/// bets, so the server still has this player in the hand.
	/// </summary>
	public override void SendBetDetails() {
		SFSObject dataObj = new SFSObject();
		dataObj.PutSFSArray("MDOS", allBets);
		Debug.Log("msdos :" + dataObj.GetDump());
		sfxServer.Send(new ExtensionRequest("MD", dataObj, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Handles "TIME" (the round second), "MR" (the spin result) and "refreshChips" (a top-up).
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt) {
		if (Application.loadedLevelName != loadLevelLabel || HashId != this.GetHashCode()) {
			return;
		}
		string cmd = (string)evt.Params["cmd"];
		ISFSObject dataObj = (SFSObject)evt.Params["params"];
		switch (cmd) {
			case "TIME":
				if (dataObj.GetUtfString("game_name").Trim() == loadLevelLabel) {
					networkManager.ResetStopwatch();
					networkManager.timeValue = dataObj.GetInt("timer");
					timeArrived = true;
				}
				break;
			case "MR":
				StartWheelRotation();
				try {
					DestFinalWheelPosition(dataObj.GetUtfString("result"));
					winAmt = dataObj.GetUtfString("winamount");
					// Shown when the wheel stops. It already counts every refresh before it.
					arrivedBalance = double.Parse(dataObj.GetUtfString("realchips"));
					refreshAmt = 0;
					m_sHandID = dataObj.GetUtfString("handid").Trim();
				}
				catch (Exception e) {
					Debug.Log("exception is:" + e.Message);
					checkNetWork1();
					return;
				}
				// Hand id "0" means this player had no bets in the hand.
				if (m_sHandID != "0") {
					if (handslist.Contains(m_sHandID)) {
						ShowTweenLabel("Network Disconnected");
						checkNetWork1();
					}
					else {
						handslist.AddFirst(m_sHandID);
					}
				}
				// The result closes the betting window: the clock is set to its end, and bets not sent
				// by now stay on this side.
				sentStatusFlag = true;
				networkManager.timeValue += totalTimer - ((int)(NetworkManager.st.ElapsedMilliseconds / 1000) + networkManager.getTimeValue);
				clr = false;
				break;
			case "refreshChips":
				refreshAmt += dataObj.GetDouble("refreshAmount");
				isRefreshChips = true;
				RefreshButton.SetActive(true);
				break;
		}
	}

	/// <summary>
	/// The wheel's target number goes to the wheel and to the ball.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos) {
		baseWheel.SetResult(int.Parse(r1Pos));
		ballManager.SetPosition(int.Parse(r1Pos));
		m_sBallPos = r1Pos;
	}

	/// <summary>
	/// Starts the wheel, ball and spin sound. The table total is kept as last round's bet, shown
	/// again by Rebet.
	/// </summary>
	public override void StartWheelRotation() {
		GetComponent<SpAmCloseCamTimer>().m_bGetBallPos = false;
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
		bIsnewBet = false;
		clearButton.SetActive(false);
		doubleButton.SetActive(false);
		rebetButton.SetActive(false);
	}

	/// <summary>
	/// Called by the wheel once it has stopped: the close-up camera turns to the pocket, the win and
	/// the server balance are shown and the hand goes into the history.
	/// </summary>
	public override void CheckIfWheelHasStop() {
		GetComponent<SpAmCloseCamTimer>().SetCamPosition();
		winAmt = Math.Round(double.Parse(winAmt), 2) + "";
		if (m_sHandID != "0") {
			winLabel.text = winAmt;
			hid.text = m_sHandID;
			HistoryContent();
		}
		else {
			winLabel.text = "";
			hid.text = "-----";
		}
		dBalance = arrivedBalance;
		UpdateBalanceLabel();
		foreach (betInfo info in allBetsInfo) {
			info.chipsPlaced.gameObject.SetActive(false);
		}
		bIsWheelRotating = false;
		isWheelRotating = false;
	}

	/// <summary>
	/// Moves the result on show to the strip, once per round; the wheel may have added it to pr
	/// already.
	/// </summary>
	void AppendPrevResult() {
		if (clr) {
			return;
		}
		if (!resultIsAlreadyAdded && results.previewsResult != "") {
			pr.AddLast(results.previewsResult);
		}
		resultIsAlreadyAdded = false;
		while (pr.Count > 15) {
			pr.RemoveFirst();
		}
		previousResultsLabel.text = string.Concat(pr);
		results.ClearBet();
		hid.text = "";
		winLabel.text = "";
		clr = true;
	}

	/// <summary>
	/// Adds one row to each history column: hand number, ball (37 as "00"), play, win, hand id.
	/// </summary>
	void HistoryContent() {
		count++;
		string sep = count > 1 ? "\n" : "";
		m_lNoLabel.text += sep + count;
		m_lBallPosLabel.text += sep + (m_sBallPos == "37" ? "00" : m_sBallPos);
		m_lPlayLabel.text += sep + prevBetTotal;
		m_lWonLabel.text += sep + winAmt;
		m_lHandIDLabel.text += sep + m_sHandID;
	}

	// Only one window is open at a time.
	public void ShowHistory() {
		if (isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (isWindowopend) {
			HideRules();
		}
		isWindowopend = true;
		m_gHistory.SetActive(true);
	}

	public void HideHistory() {
		m_gHistory.SetActive(false);
		isWindowopend = false;
	}

	public void ShowRules() {
		if (isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if (isWindowopend) {
			HideHistory();
		}
		isWindowopend = true;
		m_gRulesWindow.SetActive(true);
	}

	public void HideRules() {
		m_gRulesWindow.SetActive(false);
		isWindowopend = false;
	}

	/// <summary>
	/// The refresh button accepts the added chips into the balance.
	/// </summary>
	public void RefreshChips() {
		if (isWheelRotating) {
			ShowTweenLabel("Please wait");
			return;
		}
		dBalance += refreshAmt;
		refreshAmt = 0;
		isRefreshChips = false;
		RefreshButton.SetActive(false);
		UpdateBalanceLabel();
	}

	/// <summary>
	/// Chip buttons: lastBetChip is the 1-based index into betChips of the chosen chip, which is
	/// enlarged and made non-interactive.
	/// </summary>
	void SelectChip(int chip, double amount) {
		betAmt = amount;
		lastBetChip = chip;
		for (int i = 0; i < betChips.Length; i++) {
			betChips[i].interactable = i != chip - 1;
			betChips[i].transform.localScale = i == chip - 1 ? new Vector3(1.3f, 1.3f, 1.3f) : Vector3.one;
		}
	}
	public void AddChip2() { SelectChip(1, 2); }
	public void AddChip5() { SelectChip(2, 5); }
	public void AddChip10() { SelectChip(3, 10); }
	public void AddChip50() { SelectChip(4, 50); }
	public void AddChip100() { SelectChip(5, 100); }
	public void AddChip500() { SelectChip(6, 500); }
	public void AddChip1k() { SelectChip(7, 1000); }
	public void AddChip3k() { SelectChip(8, 3000); }

	/// <summary>
	/// Leaves the room, stops listening and goes back to the lobby.
	/// </summary>
	public void LevelSelect() {
		sfxServer.Send(new LeaveRoomRequest());
		sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, new EventListenerDelegate(OnGameMoveResponse));
		Application.LoadLevel("MainMenu");
	}

	void UpdateBalanceLabel() {
		balanceLabel.text = string.Format("{0:00.00}", dBalance);
	}

	//alert box
	void hideAlertBox() {
		alert.text = "";
		AlertLabel.text = "";
		AlertBox.SetActive(false);
	}

	/// <summary>
	/// A type of 1 hides the box after two seconds. Any other type keeps it open.
	/// </summary>
	void showAlertBox(string msg, int type) {
		alert.text = "Alert !";
		AlertLabel.text = msg;
		AlertBox.SetActive(true);
		if (type == 1) {
			StartCoroutine(HideAlert());
		}
	}

	IEnumerator HideAlert() {
		yield return new WaitForSeconds(2);
		hideAlertBox();
	}

	public void ShowTweenLabel(string label) {
		showAlertBox(label, 1);
	}

	public double getDBalance() {
		return dBalance;
	}
	public override double BetAmt() {
		return betAmt;
	}
	public override bool BIsTableMaxBetLimit() {
		return bIsTableMaxBetLimit;
	}
	public override bool BIsWheelRotating() {
		return bIsWheelRotating;
	}
}
