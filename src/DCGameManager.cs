using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the two Double Chance tables (DCGameLogic, DCTimerGameLogic). Two wheels, outer and inner, each stop on a digit:
/// SingleA bets play on the outer digit, SingleB bets on the inner one, Double bets (STRAIGHT, STREET, CORNER) on the two,
/// outer first. The bets go to the server as one "MD" {MDOS: [{bettype, betpos, betamount, maxbetlimit, tabletype}]},
/// and the "MR" reply {wheelresult, winamount, realchips, handid} turns the wheels to the result.
/// </summary>
public abstract class DCGameManager : MonoBehaviour
{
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
	protected string wheelResult = "", winAmt = "0";
	/// <summary>
	/// Wheels come to rest this spin; the result shows when both have.
	/// </summary>
	int wheelsStopped;
	public double maxTotalBetLimit = 100000;

	public bool isWheelRotating, isRefreshChips, isWindowopend, IsPlacingBet;
	public AudioClip SpinSounds;
	public GameObject rebetButton;
	public Text totalBetLabel, balanceLabel, winLabel, resultsLabel, AlertLabel, tooltip;
	public Transform chipPlacedPrefab;

	/// <summary>
	/// Sets the wheels' stop digits and starts them.
	/// </summary>
	protected abstract void StartWheels(int outer, int inner);

	protected virtual void Start()
	{
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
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

	public void ShowAlert(string msg)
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
	public bool BIsWheelRotating() { return isWheelRotating; }
	public bool BIsTableMaxBetLimit() { return bIsTableMaxBetLimit; }

	public void AddChip5() { betAmt = 5; }
	public void AddChip10() { betAmt = 10; }
	public void AddChip50() { betAmt = 50; }
	public void AddChip100() { betAmt = 100; }
	public void AddChip500() { betAmt = 500; }

	int BetIndex(int _betType, string _betPos)
	{
		for (int i = 0; i < allBets.Size(); i++)
			if (allBets.GetSFSObject(i).GetInt("bettype") == _betType && allBets.GetSFSObject(i).GetUtfString("betpos") == _betPos)
				return i;
		return -1;
	}

	public void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet, int _tableType)
	{
		AddBet(_betType, _betPos, _betCollider != null ? _betCollider.transform.position : _betPosition, _minBet, _maxBet, _tableType);
	}

	/// <summary>
	/// One number of a street or corner, placed on that number's cell.
	/// </summary>
	public void AddSFSBetObjectGroup(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet, int _tableType)
	{
		AddBet(_betType, _betPos, _betCollider != null ? _betCollider.transform.position : _betPosition, _minBet, _maxBet, _tableType);
	}

	/// <summary>
	/// Adds the chosen chip to the bet on a spot, within the balance, the spot's limits and the table's.
	/// </summary>
	void AddBet(int _betType, string _betPos, Vector3 position, int _minBet, int _maxBet, int _tableType)
	{
		int i = BetIndex(_betType, _betPos);
		double onPos = i < 0 ? 0 : allBets.GetSFSObject(i).GetDouble("betamount");
		if (betAmt > dBalance)
		{
			ShowAlert("Insufficient Balance To Place Bet");
			return;
		}
		if (onPos + betAmt > _maxBet)
		{
			ShowAlert("Maximum Bet Amount is :" + _maxBet);
			return;
		}
		if (onPos + betAmt < _minBet)
		{
			ShowAlert("Minimum Bet Amount is :" + _minBet);
			return;
		}
		if (totalBet + betAmt > maxTotalBetLimit)
		{
			bIsTableMaxBetLimit = true;
			ShowAlert("Max Bet Limit Reached!");
			return;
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
	}

	/// <summary>
	/// Takes a bet off; its stake goes back to the balance only if it was charged this round.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos)
	{
		int i = BetIndex(_betType, _betPos);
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
		int i = BetIndex(_betType, _betPos);
		if (i < 0)
			return;
		tooltip.text = allBets.GetSFSObject(i).GetDouble("betamount") + "";
		tooltip.transform.position = position;
		tooltip.gameObject.SetActive(true);
	}

	public void hideToolTip()
	{
		tooltip.gameObject.SetActive(false);
	}

	/// <summary>
	/// The Double table's cell of a number.
	/// </summary>
	public Collider getColliderByName(string name)
	{
		DCAllBets cell = FindObjectsOfType<DCAllBets>().FirstOrDefault(b => b.betType == DCAllBets.BetType.STRAIGHT && b.tBetType == DCAllBets.TableBetType.Double && b.name == name);
		return cell == null ? null : cell.GetComponent<Collider>();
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
		wheelsStopped = 0;
		winLabel.text = resultsLabel.text = "";
		StartWheels(wheelResult[0] - '0', wheelResult[1] - '0');
	}

	/// <summary>
	/// Double Chance's wheels carry no bonus: nothing runs that would stop.
	/// </summary>
	public void StopUpdatingBonus()
	{
	}

	/// <summary>
	/// Once both wheels have stopped, the result, the win and the server's balance show, and the bets stay on the
	/// table, hidden, for Rebet.
	/// </summary>
	public void CheckIfWheelHasStop()
	{
		if (++wheelsStopped < 2)
			return;
		resultsLabel.text = wheelResult;
		winLabel.text = winAmt;
		dBalance = arrivedBalance;
		bIsnewBet = allBets.Size() == 0;
		foreach (Transform chip in allChips)
			chip.gameObject.SetActive(false);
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
		foreach (Transform chip in allChips)
			chip.gameObject.SetActive(true);
		rebetButton.SetActive(false);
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
			RemoveBet(allBets.GetSFSObject(i).GetInt("bettype"), allBets.GetSFSObject(i).GetUtfString("betpos"));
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
