using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//Created to change the betPositions of all numbers in the human table of number of spin mode.
public class ChangeBetPositions : MonoBehaviour {

	//this contain the text labels of all the betPositions in human but more than the range of each table.
	public Text[] lblContents;

	//if the result is greater than 2000 then add the bg for number greater than 37                  
	public GameObject[] numberbg;

	private List<string> content = new List<string>();

	Dictionary<string,bool> GridStatus = new Dictionary<string,bool>();

	//this the status of the table range for 100-ABCT 10-HYDW and etc..                                      
	public int currentRange=10;

	TripleWheelGameLogic gameLogic;

	TripleWheelTimerLogic gameLogicTimer;

	private int initalRange;

	//this is the currentRange for the spinMode...This is used to store the Initial range at the page load...
	public static int tripleRange;

	//this is the previousRange for the spinMode...This is used to store the previousRange at the page load...
	public static int pastRange;

	private BingoAtlas bingoAtlas;

	public GameObject otherScript;


	/// <summary>
	/// Only one of gameLogic and gameLogicTimer is set, chosen by scene name; the other stays null.
	/// Later calls choose the same branch by scene name.
	/// </summary>
	void Awake()
	{
		bingoAtlas = otherScript.GetComponent<BingoAtlas> ();
		if (Application.loadedLevelName.Equals ("TripleWheel")) {
			gameLogic = GameObject.FindWithTag ("GameController").GetComponent<TripleWheelGameLogic> ();	
		} else {
			gameLogicTimer = GameObject.FindWithTag ("GameController").GetComponent<TripleWheelTimerLogic> ();
		}
	}

	// Use this for initialization
	void Start () {
		InitialBetsRange (0,true);
	}

	//call this range in start only to show the inital range ("100-ABCT")=0...This is start function of Spin mode to show the 
	//intially set range
	public void InitialBetsRange(int range,bool startOfTheGame ){
		Debug.Log ("called initail range : " + range);
		// currentRange starts at 10, so the call from Start with 0 passes this guard. Asking again
		// for the range already shown does nothing.
		if (currentRange == range) {
			return;
		}
		pastRange = currentRange;
		currentRange = range;
		// Labels are padded to three digits: i = 5 gives "005" and i = 12 gives "012".
		for (int i = range; i < lblContents.Length; i++) {
			if (i > 9) {
				this.lblContents [i].text = "0" + i;
			} else {
				this.lblContents [i].text = "00" + i;
			}
		}
		Debug.Log ("calling inital betnumbers click"+pastRange+":"+currentRange);	
		// The static tripleRange holds the same value as currentRange so other scripts can read
		// it.
		tripleRange = currentRange;
		if (Application.loadedLevelName.Equals ("TripleWheel")) {
			gameLogic.toggleBetsBasedOnBetPos (GridStatus,startOfTheGame);
			gameLogic.HideResult ();
			gameLogic.changeNumberBG (0);
		} else {
			gameLogicTimer.toggleBetsBasedOnBetPos (GridStatus,startOfTheGame);
			gameLogicTimer.HideResult ();
			gameLogicTimer.changeNumberBG (0);
		}
		// Always resets the big boxes to the first sprite, the one used for range 0.
		changeBG(0);
	}

	//this function is called when the user clicks the next button to change the range of betPosition.
	public void BetNumbersRange(int range){
		// gameLogic is set only in the TripleWheel scene. Choosing the range already shown is
		// ignored unless the last result equals that range; in that case labels and backgrounds
		// are redrawn.
		if (gameLogic != null) {
			if (currentRange == range && gameLogic.resultValue != range ) {
				return;
			}
			pastRange = currentRange;
			currentRange = range;

			if (Application.loadedLevelName.Equals ("TripleWheel")) {
				gameLogic.changeNumberBG (currentRange);
			} else {
				gameLogicTimer.changeNumberBG (currentRange);
			}
			changeBG (currentRange);

			for (int i = 0; i < lblContents.Length; i++) {
				// Range 0 gives padded labels ("007"). Any other range shows the plain sum, so
				// range 100 with i = 7 gives "107".
				if (range == 0) {
					if (i > 9) {
						this.lblContents [i].text = "0" + (i + range);
					} else {
					
						this.lblContents [i].text = "00" + (i + range);
					}
				} else {
					this.lblContents [i].text = "" + (i + range);
				}
			}
			tripleRange = currentRange;

			if (Application.loadedLevelName.Equals ("TripleWheel")) {
				gameLogic.toggleBetsBasedOnBetPos (GridStatus,false);
				gameLogic.HideResult ();
			} else {
				gameLogicTimer.toggleBetsBasedOnBetPos (GridStatus,false);
				gameLogicTimer.HideResult ();
			}
		}
		else{
			if (currentRange == range && gameLogicTimer.resultValue != range ) {
				return;
			}
			pastRange = currentRange;
			currentRange = range;

			if (Application.loadedLevelName.Equals ("TripleWheel")) {
				gameLogic.changeNumberBG (currentRange);
			} else {
				gameLogicTimer.changeNumberBG (currentRange);
			}
			changeBG (currentRange);

			for (int i = 0; i < lblContents.Length; i++) {
				if (range == 0) {
					if (i > 9) {
						this.lblContents [i].text = "0" + (i + range);
					} else {

						this.lblContents [i].text = "00" + (i + range);
					}
				} else {
					this.lblContents [i].text = "" + (i + range);
				}
			}
			tripleRange = currentRange;

			if (Application.loadedLevelName.Equals ("TripleWheel")) {
				gameLogic.toggleBetsBasedOnBetPos (GridStatus,false);
				gameLogic.HideResult ();
			} else {
				gameLogicTimer.toggleBetsBasedOnBetPos (GridStatus,false);
				gameLogicTimer.HideResult ();
			}
		}
	}


	//to change the box which has grater than 37
	public void changeBG(int num){
		// Integer division picks one sprite per hundred: 0 to 99 gives "BigBox1" and 250 gives
		// "BigBox3".
		num /= 100;
		for (int i = 0; i < numberbg.Length; i++) {
			numberbg [i].GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("BigBox" + (num + 1));
		}
	}


	// Update is called once per frame
	void Update () {
		
	}
}
