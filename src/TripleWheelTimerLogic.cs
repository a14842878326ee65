using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Triple Wheel table on the server's round clock (scene "TripleWheelTimer"). "GET_TIME" gives the second of the
/// roundSeconds round; bets are taken until closeSecond, then sent as one "MD" (empty when nothing was staked, so the
/// player is still in the hand), and the "MR" result comes to every player of the hand at once.
/// </summary>
public class TripleWheelTimerLogic : TripleWheelGameLogic
{
	const int roundSeconds = 60, closeSecond = 45;
	/// <summary>
	/// Real time of the round's second 0, set by the "TIME" reply.
	/// </summary>
	float roundStart;
	bool timeArrived;
	public Text TimerLabel;

	public bool BetAcceptFlag { get; private set; }

	protected override void Start()
	{
		base.Start();
		sfxServer.Send(new ExtensionRequest("GET_TIME", new SFSObject(), sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Opens betting when a round starts and the rings are at rest; closes it at closeSecond and sends the bets. Last
	/// round's bets that were not replayed are taken off first.
	/// </summary>
	void Update()
	{
		if (!timeArrived)
			return;
		int second = (int)(Time.realtimeSinceStartup - roundStart) % roundSeconds;
		TimerLabel.text = second < closeSecond ? "Time Left: " + (closeSecond - second) : "";
		if (second < closeSecond && !BetAcceptFlag && !isWheelRotating)
		{
			BetAcceptFlag = true;
			ShowAlert("Please Place The Bet");
		}
		else if (second >= closeSecond && BetAcceptFlag)
		{
			BetAcceptFlag = false;
			if (!bIsnewBet)
				ClearAllBetOnTable();
			SendBetDetails();
			ShowAlert("No More Play Please");
		}
	}

	protected override void OnGameMoveResponse(BaseEvent evt)
	{
		if ((string)evt.Params["cmd"] == "TIME")
		{
			roundStart = Time.realtimeSinceStartup - ((SFSObject)evt.Params["params"]).GetInt("timer");
			timeArrived = true;
		}
		else
			base.OnGameMoveResponse(evt);
	}

	protected override string Refusal()
	{
		return BetAcceptFlag ? base.Refusal() : "No More Play Please";
	}
}
