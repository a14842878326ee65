using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The betting table shared by Triple Wheel (TripleWheelGameLogic) and Double Chance (DCGameManager), whose wheels each
/// stop on a digit. The bets go to the server as one "MD" {MDOS: [{bettype, betpos, betamount, maxbetlimit, tabletype}]},
/// and the "MR" reply {wheelresult, winamount, realchips, handid} turns the wheels (Spin); once they rest, the game shows
/// the result and calls ShowRoundResult.
/// </summary>
public abstract class DigitWheelGameManager : MonoBehaviour
{
	protected SmartFox sfxServer = NetworkManager.sfs;   // null after the older TCP client's login, which makes no SmartFox connection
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
	protected string wheelResult = "", winAmt = "0";
	public double maxTotalBetLimit = 100000;

	public bool isWheelRotating, isRefreshChips, toolStatus, isWindowopend, IsPlacingBet;
	public AudioClip SpinSounds;
	public GameObject rebetButton;
	public Text totalBetLabel, balanceLabel, winLabel, AlertLabel, tooltip;
	public Transform chipPlacedPrefab;

	/// <summary>
	/// Turns the wheels to wheelResult.
	/// </summary>
	protected abstract void Spin();

	protected virtual void Start()
	{
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer?.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		dBalance = networkManager.DRealChips;
		rebetButton.SetActive(false);
		AlertLabel.gameObject.SetActive(false);
		hideToolTip();
		UpdateLabels();
	}

	void OnDestroy()
	{
		sfxServer?.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
	}

	public void ShowAlert(string msg)
	{
		AlertLabel.text = msg;
		AlertLabel.gameObject.SetActive(true);
		CancelInvoke("HideAlert");
		Invoke("HideAlert", 2);
	}

	public void ShowTweenLabel(string msg)
	{
		ShowAlert(msg);
	}

	void HideAlert()
	{
		AlertLabel.gameObject.SetActive(false);
	}

	public double getDBalance() { return dBalance; }
	public double BetAmt() { return betAmt; }
	public bool BIsWheelRotating() { return isWheelRotating; }
	public bool BIsTableMaxBetLimit() { return bIsTableMaxBetLimit; }

	public void AddChip5() { betAmt = 5; }
	public void AddChip10() { betAmt = 10; }
	public void AddChip50() { betAmt = 50; }
	public void AddChip100() { betAmt = 100; }
	public void AddChip500() { betAmt = 500; }

	/// <summary>
	/// The position a bet is kept under.
	/// </summary>
	protected virtual string Number(int _betType, string _betPos)
	{
		return _betPos;
	}

	protected int BetIndex(int _betType, string _betPos)
	{
		for (int i = 0; i < allBets.Size(); i++)
			if (allBets.GetSFSObject(i).GetInt("bettype") == _betType && allBets.GetSFSObject(i).GetUtfString("betpos") == _betPos)
				return i;
		return -1;
	}

	/// <summary>
	/// Adds the chosen chip to the bet on a spot, within the balance, the spot's limits and the table's.
	/// </summary>
	protected bool AddBet(int _betType, string _betPos, Vector3 position, int _minBet, int _maxBet, int _tableType)
	{
		_betPos = Number(_betType, _betPos);
		int i = BetIndex(_betType, _betPos);
		double onPos = i < 0 ? 0 : allBets.GetSFSObject(i).GetDouble("betamount");
		if (betAmt > dBalance)
		{
			ShowAlert("Insufficient Balance To Place Bet");
			return false;
		}
		if (onPos + betAmt > _maxBet)
		{
			ShowAlert("Maximum Bet Amount is :" + _maxBet);
			return false;
		}
		if (onPos + betAmt < _minBet)
		{
			ShowAlert("Minimum Bet Amount is :" + _minBet);
			return false;
		}
		if (totalBet + betAmt > maxTotalBetLimit)
		{
			bIsTableMaxBetLimit = true;
			ShowAlert("Max Bet Limit Reached!");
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

	/// <summary>
	/// Takes a bet off; its stake goes back to the balance only if it was charged this round.
	/// </summary>
	protected void RemoveAt(int i)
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

	public void showToolTip(int _betType, string _betPos, Vector3 position)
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

	/// <summary>
	/// Whether a bet's chip shows while its bets are this round's.
	/// </summary>
	protected virtual bool ChipShown(ISFSObject bet)
	{
		return true;
	}

	protected void ShowChips()
	{
		for (int i = 0; i < allBets.Size(); i++)
			allChips[i].gameObject.SetActive(bIsnewBet && ChipShown(allBets.GetSFSObject(i)));
	}

	/// <summary>
	/// The spin button: this round's bets go to the server, whose result turns the wheels.
	/// </summary>
	public void sendBetsInfo()
	{
		if (isWheelRotating)
		{
			ShowAlert("Please wait");
			return;
		}
		if (!bIsnewBet || allBets.Size() == 0)
		{
			ShowAlert("Please Place The Bet");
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
		winLabel.text = "";
		Spin();
	}

	/// <summary>
	/// The wheels rest: the win and the server's balance show, and the bets stay on the table, hidden, for Rebet.
	/// </summary>
	protected void ShowRoundResult()
	{
		winLabel.text = winAmt;
		dBalance = arrivedBalance;
		bIsnewBet = allBets.Size() == 0;
		ShowChips();
		rebetButton.SetActive(!bIsnewBet);
		isWheelRotating = false;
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
			ShowAlert(Refusal());
			return;
		}
		if (dBalance < totalBet)
		{
			ShowAlert("Insufficient Balance");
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
			ShowAlert(Refusal());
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
