using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Table logic of Triple Wheel (scene "TripleWheel"). Three rings, the outer one, Inner1 and Inner0, each stop on a digit;
/// read from the outer ring in, they make the result. Single bets (INNER) play on the outer digit, Double bets (COMBO, ROW,
/// COL) on the outer two, Triple bets (TRIPLE, TRIPLEROW, TRIPLECOL) on all three; the triple cells show one hundred at a
/// time, the one starting at currRange. The bets go to the server as one "MD" {MDOS: [{bettype, betpos, betamount,
/// maxbetlimit, tabletype}]} when the player spins, and the "MR" reply {wheelresult, winamount, realchips, handid} turns
/// the rings to the result (the table of every digit wheel game, DigitWheelGameManager). TripleWheelTimerLogic plays the
/// same table on the server's round clock.
/// </summary>
public class TripleWheelGameLogic : DigitWheelGameManager
{
	/// <summary>
	/// Raised when the triple table turns to another hundred; each cell takes its object name as its position again.
	/// </summary>
	public static event Action onNameChanged;

	protected string shownResult = "";

	/// <summary>
	/// StopRotation is set while the rings come to rest on the result; the pointers (Inner0Wheel, Inner1Wheel,
	/// OuterWheel) then raise their ring's Show flag when the result's digit passes under them.
	/// </summary>
	public bool StopRotation, ShowOuterwheelResult, ShowInner1wheelResult, ShowInner0wheelResult;
	public bool autowaittime, _isAbleToRebet, maxBetCheckFlag;
	public int currRange;
	/// <summary>
	/// The hundred of the last result (742 gives 700): ChangeBetPositions redraws that hundred even when it is on show.
	/// </summary>
	public int resultValue;

	public TripleWheelOuterSpin outerWheel;
	public TripleWheelInner1Spin inner1Wheel;
	public TripleWheelInner0Spin inner0Wheel;
	TripleResults results;
	ChangeBetPositions betPositions;

	protected override void Start()
	{
		results = FindObjectOfType<TripleResults>();
		betPositions = FindObjectOfType<ChangeBetPositions>();
		base.Start();
	}

	public bool getIsAutoPlay() { return false; }

	/// <summary>
	/// A triple bet's number: below 100 it is a cell of the hundred on show (42 with 700 on show is 742).
	/// </summary>
	protected override string Number(int _betType, string _betPos)
	{
		int n;
		if (_betType < (int)TripleWheelBets.BetType.TRIPLE || !int.TryParse(_betPos, out n) || n >= 100)
			return _betPos;
		return (n + currRange).ToString();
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

	public void showToolTip(int _betType, string _betPos, Vector3 position, int _tabGroup, int _tableType)
	{
		showToolTip(_betType, _betPos, position);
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
	/// A triple bet's chip shows only while its hundred is on show.
	/// </summary>
	protected override bool ChipShown(ISFSObject bet)
	{
		return bet.GetInt("bettype") < (int)TripleWheelBets.BetType.TRIPLE || int.Parse(bet.GetUtfString("betpos")) / 100 * 100 == currRange;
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

	protected override void Spin()
	{
		StopRotation = ShowOuterwheelResult = ShowInner1wheelResult = ShowInner0wheelResult = false;
		results.resultsLabel2.text = results.resultsLabel3.text = "";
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
	/// The outer ring has stopped: the triple table turns to the result's hundred, and the result shows with the round's
	/// win and balance.
	/// </summary>
	public void CheckIfWheelHasStop()
	{
		shownResult = wheelResult;
		resultValue = int.Parse(wheelResult) / 100 * 100;
		betPositions.BetNumbersRange(resultValue);
		results.ShowNumber(wheelResult[0] - '0', "", 1);
		results.resultsLabel2.text = wheelResult.Substring(0, 2);
		results.resultsLabel3.text = wheelResult;
		StopRotation = false;
		ShowRoundResult();
	}
}
