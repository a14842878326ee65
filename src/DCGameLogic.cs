using UnityEngine;

/// <summary>
/// Table logic of Double Chance (scene "DoubleChance"): the player spins, sending the bets; the server's result turns
/// both wheels (DCWheelSpin).
/// </summary>
public class DCGameLogic : DCGameManager
{
	public DCWheelSpin outerWheel, innerWheel;

	public void ShowTweenLabel(string msg)
	{
		ShowAlert(msg);
	}

	/// <summary>
	/// The spin button: this round's bets go to the server, whose result turns the wheels.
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

	protected override void StartWheels(int outer, int inner)
	{
		outerWheel.NumberToStop = outer;
		innerWheel.NumberToStop = inner;
		outerWheel.StartRotating();
		innerWheel.StartRotating();
	}
}
