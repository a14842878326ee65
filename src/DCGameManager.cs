using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the two Double Chance tables (DCGameLogic, DCTimerGameLogic). Two wheels, outer and inner, each stop on a digit:
/// SingleA bets play on the outer digit, SingleB bets on the inner one, Double bets (STRAIGHT, STREET, CORNER) on the two,
/// outer first. The bets and the result go as on every digit wheel table (DigitWheelGameManager).
/// </summary>
public abstract class DCGameManager : DigitWheelGameManager
{
	/// <summary>
	/// Wheels come to rest this spin; the result shows when both have.
	/// </summary>
	int wheelsStopped;
	public Text resultsLabel;

	/// <summary>
	/// Sets the wheels' stop digits and starts them.
	/// </summary>
	protected abstract void StartWheels(int outer, int inner);

	protected override void Spin()
	{
		wheelsStopped = 0;
		resultsLabel.text = "";
		StartWheels(wheelResult[0] - '0', wheelResult[1] - '0');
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

	public void RemoveBet(int _betType, string _betPos)
	{
		RemoveAt(BetIndex(_betType, _betPos));
	}

	/// <summary>
	/// The Double table's cell of a number.
	/// </summary>
	public Collider getColliderByName(string name)
	{
		DCAllBets cell = FindObjectsOfType<DCAllBets>().FirstOrDefault(b => b.betType == DCAllBets.BetType.STRAIGHT && b.tBetType == DCAllBets.TableBetType.Double && b.name == name);
		return cell == null ? null : cell.GetComponent<Collider>();
	}

	/// <summary>
	/// Double Chance's wheels carry no bonus: nothing runs that would stop.
	/// </summary>
	public void StopUpdatingBonus()
	{
	}

	/// <summary>
	/// Once both wheels have stopped, the result shows with the round's win and balance.
	/// </summary>
	public void CheckIfWheelHasStop()
	{
		if (++wheelsStopped < 2)
			return;
		resultsLabel.text = wheelResult;
		ShowRoundResult();
	}
}
