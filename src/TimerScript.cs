/*
 * Shows the seconds left in a round, colors the label by elapsed-time zones, and closes the game
 * if time has already run out before any positive remaining value was shown.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour{
	public Image overlay;
	private bool IsTimerEnabled{
		get { return overlay.enabled; }
	}

	private bool IsTimerEnabledFlag{
		get { return isTimeEnabledFlag; }
	}
	
	public bool isTimeEnabledFlag;
	public Text lblTimeLeft;

	private BetRegionGameLogicTimer gamelogic;

	private int redzonetime;
	private int yellowzonetime;

	private bool isGameJustStarted = false;

	void Awake(){
		gamelogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetRegionGameLogicTimer>();
	}
	
	// Use this for initialization
	void Start () {
		isGameJustStarted = true;
	}
	
	/// <summary>
	/// Example with GameTime 30: elapsed 12 shows 18; elapsed 30 or more blanks the label and, if
	/// no positive value has been shown since Start, calls CloseTheGame.
	/// </summary>
	public void UpdateClockTime(int timeElapsed){
		if (IsTimerEnabledFlag == true) {
			int gametime = gamelogic.GameTime;
			if (gametime-timeElapsed>0) {
				lblTimeLeft.text = Math.Max(0, gametime-timeElapsed).ToString("00");
				isGameJustStarted = false;
			} else {
				lblTimeLeft.text = "";
				if(isGameJustStarted == true)
				{
					Debug.Log("was this called");
					gamelogic.CloseTheGame();
				}
			}

			if (timeElapsed < yellowzonetime) {
				lblTimeLeft.color = Color.green;
			} else if (timeElapsed < redzonetime) {
				lblTimeLeft.color = Color.yellow;
			} else {
				lblTimeLeft.color = Color.red;
			}
		}
	}

	/// <summary>
	/// Call this before UpdateClockTime. For example, GameTime 30 with offsets 5 and 5 gives red 25
	/// and yellow 20, so elapsed 18 is green, 22 is yellow and 26 is red. Until then both
	/// thresholds are 0 and every value shows red.
	/// </summary>
	public void SetZoneTime(){
		redzonetime = gamelogic.GameTime - Math.Abs(gamelogic.RedZoneOffset);
		yellowzonetime = redzonetime - Math.Abs(gamelogic.YellowZoneOffset);
	}

	public void SetTimerEnabled(bool enabled){
		if (IsTimerEnabled != enabled) {
			overlay.enabled = enabled;
			lblTimeLeft.enabled = enabled;
		}
	}

	public void SetTimerEnabledFlag(bool enabled){
		if (IsTimerEnabledFlag != enabled) {
			isTimeEnabledFlag = enabled;
			lblTimeLeft.enabled = enabled;
		}
	}
}
