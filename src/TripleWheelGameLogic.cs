using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Table logic of Triple Wheel (scene "TripleWheel"). Three rings, the outer one, Inner1 and Inner0, each stop on a digit;
/// read from the outer ring in, they make the result. Single bets (INNER) play on the outer digit, Double bets (COMBO, ROW,
/// COL) on the outer two, Triple bets (TRIPLE, TRIPLEROW, TRIPLECOL) on all three; the triple cells show one hundred at a
/// time, the one starting at currRange. The bets go to the server as one "MD" {MDOS: [{bettype, betpos, betamount,
/// maxbetlimit, tabletype}]} when the player spins, and the "MR" reply {wheelresult, winamount, realchips, handid} turns
/// the rings to the result. TripleWheelTimerLogic plays the same table on the server's round clock.
/// </summary>
public class TripleWheelGameLogic : MonoBehaviour
{
	/// <summary>
	/// Raised when the triple table turns to another hundred; each cell takes its object name as its position again.
	/// </summary>
	public static event Action onNameChanged;

	protected SmartFox sfxServer = NetworkManager.sfs;
	protected NetworkManager networkManager;
	/// <summary>
	/// The bets as they go to the server, each with its chip in allChips at the same index.
	/// </summary>
	protected SFSArray allBets = new SFSArray();
	protected List<Transform> allChips = new List<Transform>();
	protected double dBalance, arrivedBalance, betAmt, totalBet;
	/// <summary>
	/// False from the end of a round until the player replays (Rebet) or clears: the bets on the table are then last
	/// round's, hidden and not charged.
	/// </summary>
	protected bool bIsnewBet = true;
	protected bool bIsTableMaxBetLimit;
	protected string wheelResult = "", shownResult = "", winAmt = "0";
	public double maxTotalBetLimit = 300000;

	/// <summary>
	/// StopRotation is set while the rings come to rest on the result; the pointers (Inner0Wheel, Inner1Wheel,
	/// OuterWheel) then raise their ring's Show flag when the result's digit passes under them.
	/// </summary>
	public bool StopRotation, ShowOuterwheelResult, ShowInner1wheelResult, ShowInner0wheelResult;
	public bool autowaittime, isWheelRotating, isRefreshChips, toolStatus, isWindowopend, _isAbleToRebet, IsPlacingBet, maxBetCheckFlag;
	public int currRange;
	/// <summary>
	/// The hundred of the last result (742 gives 700): ChangeBetPositions redraws that hundred even when it is on show.
	/// </summary>
	public int resultValue;

	public AudioClip SpinSounds;
	public GameObject rebetButton;
	public Text totalBetLabel, balanceLabel, winLabel, AlertLabel, tooltip;
	public Transform chipPlacedPrefab;
	public TripleWheelOuterSpin outerWheel;
	public TripleWheelInner1Spin inner1Wheel;
	public TripleWheelInner0Spin inner0Wheel;
	TripleResults results;
	ChangeBetPositions betPositions;

	protected virtual void Start()
	{
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		results = FindObjectOfType<TripleResults>();
		betPositions = FindObjectOfType<ChangeBetPositions>();
		sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		dBalance = networkManager.DRealChips;
		rebetButton.SetActive(false);
		AlertLabel.gameObject.SetActive(false);
		hideToolTip();
		UpdateLabels();
	}

	void OnDestroy()
	{
		sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}

	public void ShowTweenLabel(string msg)
	{
		AlertLabel.text = msg;
		AlertLabel.gameObject.SetActive(true);
		CancelInvoke("HideAlert");
		Invoke("HideAlert", 2);
	}

	void HideAlert()
	{
		AlertLabel.gameObject.SetActive(false);
	}

	public double getDBalance() { return dBalance; }
	public double BetAmt() { return betAmt; }
	public bool getIsAutoPlay() { return false; }
	public bool BIsWheelRotating() { return isWheelRotating; }

	public void AddChip5() { betAmt = 5; }
	public void AddChip10() { betAmt = 10; }
	public void AddChip50() { betAmt = 50; }
	public void AddChip100() { betAmt = 100; }
	public void AddChip500() { betAmt = 500; }

	/// <summary>
	/// A triple bet's number: below 100 it is a cell of the hundred on show (42 with 700 on show is 742).
	/// </summary>
	string Number(int _betType, string _betPos)
	{
		int n;
		if (_betType < (int)TripleWheelBets.BetType.TRIPLE || !int.TryParse(_betPos, out n) || n >= 100)
			return _betPos;
		return (n + currRange).ToString();
	}

	int BetIndex(int _betType, string _betPos)
	{
		for (int i = 0; i < allBets.Size(); i++)
			if (allBets.GetSFSObject(i).GetInt("bettype") == _betType && allBets.GetSFSObject(i).GetUtfString("betpos") == _betPos)
				return i;
		return -1;
	}

	public void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet, int _tableType, int _tabGroup)
	{
		AddBet(_betType, _betPos, _betCollider != null ? _betCollider.transform.position : _betPosition, _minBet, _maxBet, _tableType);
	}

	/// <summary>
	/// One number of a row or column; a refused one stops the rest of the group (maxBetCheckFlag).
	/// </summary>
	public void AddSFSBetObjectGroup(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet, int _tableType, int _tabGroup)
	{
		if (!AddBet(_betType, _betPos, _betCollider != null ? _betCollider.transform.position : _betPosition, _minBet, _maxBet, _tableType))
			maxBetCheckFlag = true;
	}

	/// <summary>
	/// Adds the chosen chip to the bet on a spot, within the balance, the spot's limits and the table's.
	/// </summary>
	bool AddBet(int _betType, string _betPos, Vector3 position, int _minBet, int _maxBet, int _tableType)
	{
		_betPos = Number(_betType, _betPos);
		int i = BetIndex(_betType, _betPos);
		double onPos = i < 0 ? 0 : allBets.GetSFSObject(i).GetDouble("betamount");
		if (betAmt > dBalance)
		{
			ShowTweenLabel("Insufficient Balance To Place Bet");
			return false;
		}
		if (onPos + betAmt > _maxBet)
		{
			ShowTweenLabel("Maximum Bet Amount is :" + _maxBet);
			return false;
		}
		if (onPos + betAmt < _minBet)
		{
			ShowTweenLabel("Minimum Bet Amount is :" + _minBet);
			return false;
		}
		if (totalBet + betAmt > maxTotalBetLimit)
		{
			bIsTableMaxBetLimit = true;
			ShowTweenLabel("Max Bet Limit Reached!");
			return false;
		}
		if (i < 0)
		{
			SFSObject bet = new SFSObject();
			bet.PutInt("bettype", _betType);
			bet.PutUtfString("betpos", _betPos);
			bet.PutInt("maxbetlimit", _maxBet);
			bet.PutInt("tabletype", _tableType);
			allBets.AddSFSObject(bet);
			Transform chip = Instantiate(chipPlacedPrefab);
			chip.SetParent(GameObject.Find("BetRegion").transform);
			chip.position = position;
			allChips.Add(chip);
			i = allBets.Size() - 1;
		}
		allBets.GetSFSObject(i).PutDouble("betamount", onPos + betAmt);
		allChips[i].GetComponentInChildren<Text>().text = onPos + betAmt + "";
		totalBet += betAmt;
		dBalance -= betAmt;
		UpdateLabels();
		return true;
	}

	public void RemoveBet(int _betType, string _betPos, int _tabGroup)
	{
		RemoveAt(BetIndex(_betType, Number(_betType, _betPos)));
	}

	/// <summary>
	/// Takes every bet of a type off the table (a clear cell, or a random pick starting again).
	/// </summary>
	public void clearAllBetsByType(int _betType, string _betPos, bool isRandom, int _tabGroup)
	{
		for (int i = allBets.Size() - 1; i >= 0; i--)
			if (allBets.GetSFSObject(i).GetInt("bettype") == _betType)
				RemoveAt(i);
	}

	/// <summary>
	/// Takes a bet off; its stake goes back to the balance only if it was charged this round.
	/// </summary>
	void RemoveAt(int i)
	{
		if (i < 0)
			return;
		double amount = allBets.GetSFSObject(i).GetDouble("betamount");
		totalBet -= amount;
		if (bIsnewBet)
			dBalance += amount;
		Destroy(allChips[i].gameObject);
		allBets.RemoveElementAt(i);
		allChips.RemoveAt(i);
		bIsTableMaxBetLimit = false;
		UpdateLabels();
	}

	public void showToolTip(int _betType, string _betPos, Vector3 position, int _tabGroup, int _tableType)
	{
		int i = BetIndex(_betType, Number(_betType, _betPos));
		if (i < 0)
			return;
		tooltip.text = allBets.GetSFSObject(i).GetDouble("betamount") + "";
		tooltip.transform.position = position;
		tooltip.gameObject.SetActive(true);
		toolStatus = true;
	}

	public void hideToolTip()
	{
		tooltip.gameObject.SetActive(false);
		toolStatus = false;
	}

	public Collider getColliderByName(string name)
	{
		return Cell(TripleWheelBets.BetType.COMBO, name);
	}

	/// <summary>
	/// The triple cell showing a number (or, for a number of another hundred, its last two digits).
	/// </summary>
	public Collider getTripleColByName(string name)
	{
		return Cell(TripleWheelBets.BetType.TRIPLE, (int.Parse(name) % 100).ToString());
	}

	Collider Cell(TripleWheelBets.BetType type, string name)
	{
		TripleWheelBets cell = FindObjectsOfType<TripleWheelBets>().FirstOrDefault(b => b.betType == type && b.name == name);
		return cell == null ? null : cell.GetComponent<Collider>();
	}

	/// <summary>
	/// Chips show for this round's bets; a triple bet's only while its hundred is on show.
	/// </summary>
	void ShowChips()
	{
		for (int i = 0; i < allBets.Size(); i++)
		{
			ISFSObject bet = allBets.GetSFSObject(i);
			allChips[i].gameObject.SetActive(bIsnewBet && (bet.GetInt("bettype") < (int)TripleWheelBets.BetType.TRIPLE
				|| int.Parse(bet.GetUtfString("betpos")) / 100 * 100 == currRange));
		}
	}

	/// <summary>
	/// The triple table turned to the hundred in ChangeBetPositions.tripleRange.
	/// </summary>
	public void toggleBetsBasedOnBetPos(Dictionary<string, bool> gridStatus, bool startOfTheGame)
	{
		currRange = ChangeBetPositions.tripleRange;
		ShowChips();
		if (onNameChanged != null)
			onNameChanged();
	}

	public void HideResult()
	{
		results.ClearBet();
	}

	/// <summary>
	/// Lights the triple result's cell while its hundred is on show.
	/// </summary>
	public void changeNumberBG(int range)
	{
		foreach (TripleWheelBets cell in FindObjectsOfType<TripleWheelBets>().Where(b => b.betType == TripleWheelBets.BetType.TRIPLE))
			cell.GetComponent<Image>().color = shownResult != "" && resultValue == range && cell.name == int.Parse(shownResult) % 100 + "" ? Color.yellow : Color.white;
	}

	/// <summary>
	/// The spin button: this round's bets go to the server, whose result turns the rings.
	/// </summary>
	public void sendBetsInfo()
	{
		if (isWheelRotating)
		{
			ShowTweenLabel("Please wait");
			return;
		}
		if (!bIsnewBet || allBets.Size() == 0)
		{
			ShowTweenLabel("Please Place The Bet");
			return;
		}
		isWheelRotating = true;
		SendBetDetails();
	}

	protected void SendBetDetails()
	{
		SFSObject data = new SFSObject();
		data.PutSFSArray("MDOS", allBets);
		sfxServer.Send(new ExtensionRequest("MD", data, sfxServer.LastJoinedRoom));
	}

	protected virtual void OnGameMoveResponse(BaseEvent evt)
	{
		if ((string)evt.Params["cmd"] != "MR")
			return;
		ISFSObject data = (SFSObject)evt.Params["params"];
		wheelResult = data.GetUtfString("wheelresult");
		winAmt = data.GetUtfString("winamount");
		arrivedBalance = double.Parse(data.GetUtfString("realchips"));
		isWheelRotating = true;
		StopRotation = ShowOuterwheelResult = ShowInner1wheelResult = ShowInner0wheelResult = false;
		winLabel.text = results.resultsLabel2.text = results.resultsLabel3.text = "";
		HideResult();
		outerWheel.NumberToStop = wheelResult[0] - '0';
		inner1Wheel.NumberToStop = wheelResult[1] - '0';
		inner0Wheel.NumberToStop = wheelResult[2] - '0';
		outerWheel.StartRotating();
		inner1Wheel.StartRotating();
		inner0Wheel.StartRotating();
	}

	/// <summary>
	/// The outer ring is about to rest on its digit.
	/// </summary>
	public void StopUpdatingBonus()
	{
		StopRotation = true;
	}

	/// <summary>
	/// The outer ring has stopped: the triple table turns to the result's hundred, the result, the win and the server's
	/// balance show, and the bets stay on the table, hidden, for Rebet.
	/// </summary>
	public void CheckIfWheelHasStop()
	{
		shownResult = wheelResult;
		resultValue = int.Parse(wheelResult) / 100 * 100;
		betPositions.BetNumbersRange(resultValue);
		results.ShowNumber(wheelResult[0] - '0', "", 1);
		results.resultsLabel2.text = wheelResult.Substring(0, 2);
		results.resultsLabel3.text = wheelResult;
		winLabel.text = winAmt;
		dBalance = arrivedBalance;
		bIsnewBet = allBets.Size() == 0;
		ShowChips();
		rebetButton.SetActive(!bIsnewBet);
		isWheelRotating = false;
		StopRotation = false;
		UpdateLabels();
	}

	/// <summary>
	/// Why the bets can't change now, or null.
	/// </summary>
	protected virtual string Refusal()
	{
		return isWheelRotating ? "Please wait" : null;
	}

	/// <summary>
	/// Places last round's bets again.
	/// </summary>
	public void Rebet()
	{
		if (Refusal() != null)
		{
			ShowTweenLabel(Refusal());
			return;
		}
		if (dBalance < totalBet)
		{
			ShowTweenLabel("Insufficient Balance");
			ClearAllBetOnTable();
			return;
		}
		dBalance -= totalBet;
		bIsnewBet = true;
		rebetButton.SetActive(false);
		ShowChips();
		UpdateLabels();
	}

	public void ClearAllBet()
	{
		if (Refusal() != null)
			ShowTweenLabel(Refusal());
		else
			ClearAllBetOnTable();
	}

	protected void ClearAllBetOnTable()
	{
		for (int i = allBets.Size() - 1; i >= 0; i--)
			RemoveAt(i);
		bIsnewBet = true;
		rebetButton.SetActive(false);
		UpdateLabels();
	}

	void UpdateLabels()
	{
		balanceLabel.text = string.Format("{0:00.00}", dBalance);
		totalBetLabel.text = bIsnewBet && totalBet > 0 ? totalBet + "" : "";
	}
}
