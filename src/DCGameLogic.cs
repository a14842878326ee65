using UnityEngine;

/// <summary>
/// Table logic of Double Chance (scene "DoubleChance"): the player spins (sendBetsInfo), sending the bets; the server's
/// result turns both wheels (DCWheelSpin).
/// </summary>
public class DCGameLogic : DCGameManager
{
	public DCWheelSpin outerWheel, innerWheel;

	protected override void StartWheels(int outer, int inner)
	{
		outerWheel.NumberToStop = outer;
		innerWheel.NumberToStop = inner;
		outerWheel.StartRotating();
		innerWheel.StartRotating();
	}
}
