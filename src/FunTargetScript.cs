/*
 * Runs the client side of a ten-number wheel betting round in Unity. The player stakes chips on
 * numbers 0 to 9, the stake is sent over the socket, a server message gives the result, the wheel
 * spins and any win is collected. Update drives it all through weelState: gameStateManager moves
 * the spin phases on each frame, while inputManager and keyboardInputWork turn touches, clicks and
 * keys into bet, bet OK, cancel, take and exit actions. A one-second countdown coroutine closes
 * betting at ten seconds and either sends the stake or voids it. Server callbacks such as
 * JOIN_FT_GAME, StartWheelSpin, SetWinData and TakeSuccessfully reset the timer and the state.
 * Stakes live in two ten-slot arrays, one for this round and one for the last, so a previous bet
 * can be replayed, and chip totals change locally as bets are placed, cancelled or collected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JSONObject_Plugin;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FunTargetScript : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened instance.
	/// </summary>
	public static FunTargetScript instance;

	public Camera mainCamera;
	/// <summary>
	/// Shared result of the latest raycast. The input handlers and the repeating bet invoke read
	/// hit.transform from it, so it must be set before inputWork runs.
	/// </summary>
	private RaycastHit hit;

	/// <summary>
	/// Current phase of the round. Update dispatches spin work and keyboard handling on it, and
	/// most actions check it before they act.
	/// </summary>
	[SerializeField]
	internal WHEEL_STATE weelState;

	/// <summary>
	/// Recent winning numbers as text, oldest first. UpdateLastData keeps it at ten entries.
	/// </summary>
	[SerializeField]
	private List<string> lastTenDataList = new List<string>();

	private string funTargetVersion = "T1.0.0.1";
	/// <summary>
	/// Smallest stake, in chips, that may be sent. A stake still below it at ten seconds turns the
	/// round into a demo spin.
	/// </summary>
	private int minBet = 5;                               
	private int totalBetValue = 0;
	private int winBetValue = 0;

	/// <summary>
	/// Chips staked on each number this round, indexed by that number. randomNumber indexes it to
	/// find the win.
	/// </summary>
	[SerializeField]
	private int[] singleBetValue_0_To_9 = new int[10];
	/// <summary>
	/// Key names used for card_details when the stake is sent, paired by index with
	/// singleBetValue_0_To_9.
	/// </summary>
	[SerializeField]
	private string[] singleBetValue_0_To_9_String = new string[10];

	/// <summary>
	/// Stake of the last finished round. copyToBetArray restores it when the previous bet is
	/// replayed.
	/// </summary>
	private int[] singleBetLastValue_0_To_9 = new int[10];
	/// <summary>
	/// Running stake that is compared against minBet. updateBetCount adds to it and the cancel
	/// actions subtract from it.
	/// </summary>
	[SerializeField]
	private int minBetValue = 0;
	/// <summary>
	/// Per-number cap: a slot never holds more than this many chips, and a coin larger than it is
	/// refused.
	/// </summary>
	[SerializeField]
	private int betMaxLimit = 5000;

	private string[] laststatus = new string[20];
	private int currentBetIndex;
	/// <summary>
	/// While this is false, the winning number and the wheel arrow keep blinking. Setting it true
	/// ends both coroutines.
	/// </summary>
	private bool isWeelReset = true;
	/// <summary>
	/// True while a win waits to be taken. blinkTakeBetButton runs while it holds, and the step
	/// after the spin picks E_TakeCoins from it.
	/// </summary>
	[SerializeField]
	private bool isWinBet = false;
	/// <summary>
	/// True after a losing round. The bet OK button then replays the saved stake instead of sending
	/// the current one.
	/// </summary>
	[SerializeField]
	private bool isPreviousBet = false;
	/// <summary>
	/// isDemoSpin marks a round in which no stake was sent, so no payout is checked. isBlinkBetOk
	/// stops the bet OK button from getting a second blink loop. isContinuousBet and
	/// isContinuousKeyboardBet guard the repeating touch bet and the repeating key bet.
	/// </summary>
	private bool isActivePreviousBet = false,
		isDemoSpin = false, isBlinkBetOk = false, isNumberInCollectingState = false, isContinuousBet = false, isContinuousKeyboardBet = false;
    /// <summary>
    /// Seconds left in the round, counted down once per second by tCounter. Betting closes at 10.
    /// </summary>
    private int timeCounter = 0;
    private string drawId = "";
	private string oldDrawId = "";

	/// <summary>
	/// Name of the object under the finger when the touch began. Later touch phases act only while
	/// the finger is still over that same object.
	/// </summary>
	private string stringOnTouchBegan = string.Empty, dataString = string.Empty;

	/// <summary>
	/// Chips added per bet press, taken from the selected coin. It starts at 1.
	/// </summary>
	private int betCoins = 1;
	private int maxServerTry = 3;
	/// <summary>
	/// randomNumber is the winning number (0 to 9) of the current result and logoNumber is its
	/// reward value. Both come from server data.
	/// </summary>
	[SerializeField]
	private int randomNumber = 0, logoNumber = 0;
	private int betIndex = 0;
	/// <summary>
	/// Guards isWheelStop so the end-of-spin work runs once per spin.
	/// </summary>
	private bool isStoped = true;

	
	/// <summary>
	/// The balance must exceed this value to bet, so with whole-chip coins a balance under 1 cannot
	/// place a stake.
	/// </summary>
	private double Min_balance = 0.999999;
	

	public SpriteRenderer exitButtonRender, betOkButtonRender, takeBetButtonRender, timerRender, exitRender, cancelButtonRenderer, cancelSpecificBetButtonRenderer;

	public Sprite	BetBtnGlow, BetBtnOriginal,
		takeBetGlow, takeBetOriginal,
		exitGlow, exitOriginal,
		cancelBtnOriginal, cancelBtnGlow;

	public SpriteRenderer[] coinHighlight;
	public Transform currentHighlighted;

	public TextMesh[] singleBetTextMesh;
	public Transform[] singleBetCollider;
	public Sprite originalsprite, onBetsprite;
	SpriteRenderer winNumberRender;
	int stampId = 0;
	public SpriteRenderer logoSpriteRender;
	public Sprite[] logoList;
	public GameObject animatedLogo;
	public Animation WheelClockwiseAnimation;
	public AnimationClip WheelClockWiseClip;
	public Transform WeelClockWise, Wheel;

	public SpriteRenderer weelArrowRender;
	public Sprite blackSprite, redSprite;
	public AudioSource musicAudioSource, spiningAudioSource;
	public AudioClip timerClip, coinClick, takeClip, loseClip, winClip,
		betClip;

	public TextMesh MsgText, timeText, scoreText, totalBetText, winBetText;
	public TextMesh lastTenDataMesh, betOkBtnTxt, takeBtnTxn, cancelBetTxt, cancelSpecificBetTxt, exitBtnText;

	public Font fontMarathi, fontGujarati;

	/// <summary>
	/// Status messages chosen by index through updateTexts(TEXTS.E_Msg, index). Any index passed
	/// must stay within its twenty entries.
	/// </summary>
	private string[] msgDisp = {
		"Welcome to WinLucky.",
		"Score Insufficient.", 
		"Bet Time Over.", 
		"Congratulations!!! You Win.", 
		"Your Score points is less than Total Bet.", 
		"Please Take the Winning Points.", 
		"GAME OVER.", 
		"Minimum Bet ", 
		"", 
		"",
		"Your Bet Has Been Accepted.", 
		"Max Bet Limit Over.", 
		"Your Bet is Less than Mininum Bet.", 
		"Failed from Server.", 
		"",
		"",
		"make Bet and Press BETOK Button.",
		"Press PreBetOK Button or Make Bet.",
		"",
		""
	};

	private string lastMsg = "";
	private string resultString = "";

	bool isDone = false;
	/// <summary>
	/// Counts rounds that start with no stake. BetPlaceSuccess sets it back to zero.
	/// </summary>
	int mNoBetCounter = 0;

	/// <summary>
	/// Handle of the running countdown, kept so that timerCounter can stop it before starting
	/// another.
	/// </summary>
	Coroutine tCount;

	/// <summary>
	/// Set when the collect animation finishes. The next JOIN_FT_GAME clears it and resets the
	/// wheel.
	/// </summary>
	[SerializeField]
	private bool isTakeJoin = false;
	/// <summary>
	/// Set from join data when the player still has an untaken result from an earlier game. While
	/// it is true, CreateBetData sends nothing.
	/// </summary>
	public bool Take = false;
	public string gameID;

	public string Win_Number;
	string DataCard;

	internal bool isButtonClickExit;

	/// <summary>
	/// Registers the singleton, keeps the screen awake, zeroes the round values and shows the
	/// welcome message.
	/// </summary>
	void Awake()
	{
		instance = this;
		mainCamera.aspect = 1.4222223f;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		resetValues();
		updateTexts(TEXTS.E_Msg, 0);
		mNoBetCounter = 0;
	}
		
	// Use this for initialization
	void Start()
	{
		// If SocketEventReceiver already holds join data, it is applied at once.
		if (SocketEventReceiver.Instance.joinData != null) 
		{
			JOIN_FT_GAME (SocketEventReceiver.Instance.joinData);
		}
		
		changeLanguage();
		updateTexts();
	}

	// Update is called once per frame
	void Update()
	{
		// Order in each frame: advance the spin phase, then handle pointer input, then Escape,
		// then keys.
		gameStateManager();
		inputManager();
		if (Input.GetKeyUp(KeyCode.Escape))
		{	
			doCloseWork();
		}
		keyboardInputWork();
	}

	void inputManager()
	{
		// Touch takes priority. The mouse branch runs only when no finger is down.
		if (Input.touchCount > 0)
		{
			var touch = Input.GetTouch(0);
			// The raycast runs on every frame of a touch and overwrites hit, which the repeating
			// bet then reads.
			if (!Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit))
			{
				// A touch over no object also stops the repeating bet.
				isContinuousBet = false;
				CancelInvoke("getInputInContinuousBet");
				return;
			}
			switch (touch.phase)
			{
			
			//When a touch has first been detected, change the message and record the starting position
			case TouchPhase.Began:
				// Record initial touch position.
				stringOnTouchBegan = hit.transform.name;
				break;
			
			//When touch ends, check for swipe/tap direction and do actions accordingly
			case TouchPhase.Ended:
				if (stringOnTouchBegan == hit.transform.name)
				{
					isContinuousBet = false;
					CancelInvoke("getInputInContinuousBet");
				}
				break;
            // Holding still on the same object fires one inputWork. isContinuousBet keeps it from
            // firing again every frame, and inputWork on a number starts the 0.1 s repeat.
            case TouchPhase.Stationary:
                if (stringOnTouchBegan == hit.transform.name)
				{
					if (!isContinuousBet)
					{
						isContinuousBet = true;
						inputWork();
						break;
					}
				}
                break;

            case TouchPhase.Moved:
                if (stringOnTouchBegan != hit.transform.name)
				{
					isContinuousBet = false;
					CancelInvoke("getInputInContinuousBet");
				}                
                break;
			}
		}
		else
		{
			// A click acts once. The repeat started by clicking a number stops when the button is
			// released or the mouse moves at all horizontally.
			if (Input.GetMouseButtonDown(0))
			{
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
				{
					inputWork();
				}
			}
			
			else if (Input.GetMouseButtonUp(0))
			{
				CancelInvoke("getInputInContinuousBet");
			}
			
			if (Input.GetAxis("Mouse X") < 0)
			{
				CancelInvoke("getInputInContinuousBet");
			}
			
			if (Input.GetAxis("Mouse X") > 0)
			{
				CancelInvoke("getInputInContinuousBet");
			}
		}
	}


	void keyboardInputWork()
	{
		// Keys are ignored while an Alt key is held.
		if (Input.GetKey(KeyCode.AltGr) || Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
		{
			return;
		}

		switch (weelState)
		{
			case WHEEL_STATE.E_BetTime:

				// Only the first matching key in this else-if chain is handled each frame, so with
				// two digits pressed together the one checked earlier wins.
				if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
				{
					betOkButtonWork();
				}

				else if (Input.GetKeyDown(KeyCode.Keypad0) || Input.GetKeyDown(KeyCode.Alpha0))
				{
					betOnKeyboard(0);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad1) || Input.GetKeyDown(KeyCode.Alpha1))
				{
					betOnKeyboard(1);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad2) || Input.GetKeyDown(KeyCode.Alpha2))
				{
					betOnKeyboard(2);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad3) || Input.GetKeyDown(KeyCode.Alpha3))
				{
					betOnKeyboard(3);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad4) || Input.GetKeyDown(KeyCode.Alpha4))
				{
					betOnKeyboard(4);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad5) || Input.GetKeyDown(KeyCode.Alpha5))
				{
					betOnKeyboard(5);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad6) || Input.GetKeyDown(KeyCode.Alpha6))
				{
					betOnKeyboard(6);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad7) || Input.GetKeyDown(KeyCode.Alpha7))
				{
					betOnKeyboard(7);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad8) || Input.GetKeyDown(KeyCode.Alpha8))
				{
					betOnKeyboard(8);
				}
				else if (Input.GetKeyDown(KeyCode.Keypad9) || Input.GetKeyDown(KeyCode.Alpha9))
				{
					betOnKeyboard(9);
				}

				// Releasing any digit ends the keyboard repeat, whichever digit started it.
				if (Input.GetKeyUp(KeyCode.Keypad0) || Input.GetKeyUp(KeyCode.Alpha0))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad1) || Input.GetKeyUp(KeyCode.Alpha1))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad2) || Input.GetKeyUp(KeyCode.Alpha2))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad3) || Input.GetKeyUp(KeyCode.Alpha3))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad4) || Input.GetKeyUp(KeyCode.Alpha4))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad5) || Input.GetKeyUp(KeyCode.Alpha5))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad6) || Input.GetKeyUp(KeyCode.Alpha6))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad7) || Input.GetKeyUp(KeyCode.Alpha7))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad8) || Input.GetKeyUp(KeyCode.Alpha8))
				{
					isContinuousKeyboardBet = false;

				}
				else if (Input.GetKeyUp(KeyCode.Keypad9) || Input.GetKeyUp(KeyCode.Alpha9))
				{
					isContinuousKeyboardBet = false;

				}

				break;

			case WHEEL_STATE.E_TakeCoins:

				if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadPeriod))
				{
					inputWorkAfterWin();
				}

				break;
		}

		
	}


	void gameStateManager()
	{
		switch (weelState)
		{
			case WHEEL_STATE.E_ReadyForSpin:
				checkForAnimation();
				break;
			case WHEEL_STATE.E_Spining:				
				isWheelStop();
				break;
			case WHEEL_STATE.E_AfterSpin:
				checkForZoomOutAnimation();
				break;
		}
	}



	/// <summary>
	/// Restarts the countdown so that only one tCounter coroutine runs at a time.
	/// </summary>
	void timerCounter()
	{
		if (tCount != null)
		{
			StopCoroutine(tCount);
		}
		tCount = StartCoroutine(tCounter());
	}

	/// <summary>
	/// Waits a second, decrements, then reacts to the new value. Starting from 60, the timer
	/// background begins blinking after 45 s, betting closes after 50 s and the zero step runs
	/// after 60 s.
	/// </summary>
	IEnumerator tCounter()
	{
		while (timeCounter > 0)
		{
			yield return new WaitForSeconds(1f);
			timeCounter--;
			playSound(SOUNDS.E_Counter);
			updateTexts(TEXTS.E_Time, 0);
			switch (timeCounter)
			{
				case 0:
					timeCounterIsZero();
					break;
				case 10:
					// All repeating bets stop before the ten-second close, so no chip lands after
					// betting ends.
					isContinuousBet = false;
					CancelInvoke("getInputInContinuousBet");
					isContinuousKeyboardBet = false;
					timeCounterIsTen();
					break;
				case 15:
					StartCoroutine(blinkTimerBg());
					break;
			}
		}
	}

	/// <summary>
	/// Exit works in any state. Other objects are handled only in bet time, or, for the take
	/// button, while a win waits.
	/// </summary>
	private void inputWork()
	{
		if (hit.transform.name == "ExitButton")
		{
			StartCoroutine(glowButtonOnClick(exitRender, exitGlow, exitOriginal, true));
			return;
		}
		switch (weelState)
		{
			case WHEEL_STATE.E_BetTime:
				inputWorkInBetTime();
				break;
			case WHEEL_STATE.E_TakeCoins:
				if (hit.transform.name == "TakeButton")
				{
					inputWorkAfterWin();
				}
				break;
		}
	}

	void inputWorkInBetTime()
	{
		switch (hit.transform.name)
		{
			case "betOkButton":
				betOkButtonWork();
				break;
			case "CancelBetButton":
				updateCancelBetButton();
				break;
			case "CancelSpecificBetButton":
				updateCancelSpecificBetButton();
				break;
			default:
				getInputFromString();
				break;
		}
	}

	/// <summary>
	/// Two paths. Normally it needs a stake of at least minBet, moves to E_Counter and sends the
	/// bet. In previous-bet mode it instead restores the last round's stake and, if the balance
	/// covers it, deducts and shows it. That stake is sent only by a later press or by the
	/// ten-second close, because isPreviousBet is now false.
	/// </summary>
	void betOkButtonWork()
	{
		if (!isPreviousBet)
		{
			if(minBetValue < minBet)
			{
				return;
			}
			StartCoroutine(glowButtonOnClick(betOkButtonRender, BetBtnOriginal, BetBtnGlow));
			workOnBetOk();
			CreateBetData();
		}
		else 
		{
			copyToBetArray();
			// Example: a saved stake of 10 on 2 and 5 on 7 sums to 15, which needs a balance of at
			// least 15.
			int i = getTotalBetValue();

			if (GS.Inst._userData.TotalChips - i >= 0)
			{
				minBetValue = totalBetValue = i;
				GS.Inst._userData.TotalChips -= i;
				updateTexts();
				setPreviousBet();
				isPreviousBet = false;
				betOkButtonRender.sprite = BetBtnOriginal;
				isContinuousKeyboardBet = false;
				resetWeel();
				isBlinkBetOk = true;
				StartCoroutine(blinkBetOkButton());
			}
			else
			{
				// Not enough chips: leave previous-bet mode, show the insufficient message and
				// drop the restored stake.
				isPreviousBet = false;
				updateTexts(TEXTS.E_Msg, 1);
				resetArrayToZero();
			}
		}
	}

	/// <summary>
	/// Moves to E_CollectingCoins before sending the claim, so further take presses are ignored.
	/// Clearing isWinBet ends the take button blink. Chips are counted in only when
	/// TakeSuccessfully starts coinTakingOnWin.
	/// </summary>
	void inputWorkAfterWin()
	{
		playSound(SOUNDS.E_Coin);
		weelState = WHEEL_STATE.E_CollectingCoins;
		takeBetButtonRender.sprite = takeBetGlow;
		isWinBet = false;
		SendTakeData();
	}

	/// <summary>
	/// Object names carry their meaning. The text before the first underscore picks the handler,
	/// and the number after the last underscore is the coin value or the bet number. Names reaching
	/// here must therefore contain an underscore, as in betNumber_4.
	/// </summary>
	void getInputFromString()
	{   /* added for mouse and touch from data string */
		Transform hitTransform = hit.transform;
		if (hitTransform != null)
		{
			switch (hitTransform.name.Substring(0, hitTransform.name.IndexOf('_')))
			{
				case "Coin":
					coinInputHandle(hitTransform);
					break;
				case "betNumber":

					// Leaves previous-bet mode and stops the result blinks before a new stake
					// starts.
					resetArrayInPrevBetState();
					currentBetIndex = Convert.ToInt32(hitTransform.name.Substring(hitTransform.name.LastIndexOf('_') + 1));
					handleSingleTableInput(currentBetIndex, hitTransform);
					StartCoroutine(resetToGreen(hitTransform));
					// Repeats every 0.1 s while the pointer stays on the slot. inputManager
					// cancels it.
					InvokeRepeating("getInputInContinuousBet", 0.1f, 0.1f);
					break;
			}
		}
	}

	/// <summary>
	/// One bet on key down, then a coroutine repeats it every 0.1 s until the key is released. The
	/// flag keeps a held key from starting a second coroutine.
	/// </summary>
	void betOnKeyboard(int betIndex)
	{
		currentBetIndex = betIndex;
		if (!isContinuousKeyboardBet)
		{
			resetArrayInPrevBetState();
			handleSingleTableInput(betIndex, singleBetCollider[betIndex]);
			StartCoroutine(resetToGreen(singleBetCollider[betIndex]));
			isContinuousKeyboardBet = true;
			StartCoroutine(getKeyboardInContinuousBet(betIndex));
		}
	}

	/// <summary>
	/// The loop also ends at ten seconds or outside bet time. At ten seconds the flag is cleared
	/// here as well.
	/// </summary>
	IEnumerator getKeyboardInContinuousBet(int betIndex)
	{
		yield return new WaitForSeconds(0.1f);
		while (isContinuousKeyboardBet && timeCounter > 10 && weelState == WHEEL_STATE.E_BetTime)
		{
			handleSingleTableInput(betIndex, singleBetCollider[betIndex]);
			StartCoroutine(resetToGreen(singleBetCollider[betIndex]));
			yield return new WaitForSeconds(0.1f);
		}
		if (timeCounter <= 10)
		{
			isContinuousKeyboardBet = false;
		}
	}

	/// <summary>
	/// Body of the touch and mouse repeat. It reads the shared hit, so it bets on whatever number
	/// the latest raycast found.
	/// </summary>
	private void getInputInContinuousBet()
	{
		Transform hitTransform = hit.transform;
		if (hitTransform != null)
		{
			switch (hitTransform.name.Substring(0, hitTransform.name.IndexOf('_')))
			{
				case "betNumber":
					resetArrayInPrevBetState();
					int i = Convert.ToInt32(hitTransform.name.Substring(hitTransform.name.LastIndexOf('_') + 1));
					handleSingleTableInput(i, hitTransform);
					StartCoroutine(resetToGreen(hitTransform));
					break;
				default:
					break;
			}
		}
	}

	/// <summary>
	/// The win-number blink writes to the same renderer, so 0.1 s after a bet on that slot the
	/// on-bet sprite is put back.
	/// </summary>
	IEnumerator resetToGreen(Transform hitTransform)
	{
		yield return new WaitForSeconds(0.1f);
		if (winNumberRender != null && hitTransform == winNumberRender.transform)
		{
			int i = Convert.ToInt32(hitTransform.name.Substring(hitTransform.name.LastIndexOf('_') + 1));
			if (singleBetCollider[i].GetComponent<SpriteRenderer>().sprite != onBetsprite)
			{
				singleBetCollider[i].GetComponent<SpriteRenderer>().sprite = onBetsprite;
			}
		}
	}

	/// <summary>
	/// E_Counter means the stake is closed for this round, so bet input and the bet-time checks no
	/// longer apply.
	/// </summary>
	void workOnBetOk()
	{        
		weelState = WHEEL_STATE.E_Counter;
	}

	public void updateTexts()
	{
		updateTexts(TEXTS.E_Score);
		updateTexts(TEXTS.E_Bet);
		updateTexts(TEXTS.E_Win);
	}

	/// <summary>
	/// Runs when the spin ends. A real round either shows the win and starts the take blink, or
	/// shows the loss and reopens betting in previous-bet mode straight away. A demo round only
	/// clears the demo flag.
	/// </summary>
	public void checkForWiningNumbers()
	{
		/* code on spin completion or stoped */
		checkForWiningNumber();
		if (!isDemoSpin)
		{
			updateTexts(TEXTS.E_Win);
			if (isWinBet)
			{
				updateTexts(TEXTS.E_Msg, 3);
				updateTexts(TEXTS.E_Win);
				playSound(SOUNDS.E_Win);

                StartCoroutine(blinkTakeBetButton());
            }
			else
			{
				updateTexts(TEXTS.E_Msg, 17);
				playSound(SOUNDS.E_Lose);
                resetOnLose();
            }
		}
		else
		{
			isDemoSpin = false;
			updateTexts(TEXTS.E_Msg, 7);
		}
	}

	/// <summary>
	/// Takes the win off the balance, then adds it back a third at a time every 0.13 s so the score
	/// counts up; the parts sum to the whole. Example with 90: 30, 20, 13, 9, 6, 4, 2, 2, 1, then
	/// the last 3 at once. At the end it sets isTakeJoin and asks the server for game info.
	/// </summary>
	public IEnumerator coinTakingOnWin()
	{
		GS.Inst._userData.TotalChips -= winBetValue;
		Take = false;

		while (winBetValue > 0)
		{
			yield return new WaitForSecondsRealtime(0.13f);
			if (winBetValue > 3)
			{
				GS.Inst._userData.TotalChips += winBetValue / 3;
				winBetValue -= winBetValue / 3;
				playSound(SOUNDS.E_Take);
			}
			else
			{
				// At 3 or less, the rest is added in one step, which also ends the loop.
				GS.Inst._userData.TotalChips += winBetValue;
				winBetValue -= winBetValue;
				playSound(SOUNDS.E_Take);
				takeBetButtonRender.sprite = takeBetOriginal;
				isTakeJoin = true;
				SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("SINGLE_CHANCE_3D_ONE_GAME_INFO"));
			}
			updateTexts();
		}
	}

	/// <summary>
	/// Starts the bet OK blink the first time the stake reaches minBet; with minBet 5 and a coin of
	/// 1, that is the fifth press. While the stake is below minBet, it shows the minimum bet
	/// message.
	/// </summary>
	public void updateBetCount()
	{
		minBetValue += betCoins;
		if (minBetValue >= minBet && !isBlinkBetOk)
		{
			isBlinkBetOk = true;
			updateTexts(TEXTS.E_Msg, 16);
			StartCoroutine(blinkBetOkButton());
		}
		if (minBetValue < minBet)
		{
			updateTexts(TEXTS.E_Msg, 7);
		}
	}

	/// <summary>
	/// Saves the current stake as the last round's, replacing what was saved.
	/// </summary>
	void copyLastBetArray()
	{
		resetLastArrayToZero();
		System.Array.Copy(singleBetValue_0_To_9, singleBetLastValue_0_To_9, singleBetValue_0_To_9.Length);
	}

	/// <summary>
	/// Puts the saved stake back into the current slots and keeps the saved copy.
	/// </summary>
	void copyToBetArray()
	{
		resetArrayToZero();
		System.Array.Copy(singleBetLastValue_0_To_9, singleBetValue_0_To_9, singleBetValue_0_To_9.Length);
	}

	/// <summary>
	/// Total chips staked across the ten numbers.
	/// </summary>
	int getTotalBetValue()
	{
		int i = 0;
		return i = singleBetValue_0_To_9.Sum();
	}

	void resetLastArrayToZero()
	{
		System.Array.Clear(singleBetLastValue_0_To_9, 0, singleBetLastValue_0_To_9.Length);
	}

	void resetArrayToZero()
	{
		System.Array.Clear(singleBetValue_0_To_9, 0, singleBetValue_0_To_9.Length);
	}

	/// <summary>
	/// Clears the board display only. The stake arrays are left as they are.
	/// </summary>
	void resetCharts()
	{
		for (int i = 0; i < singleBetCollider.Length; i++)
		{
			singleBetCollider[i].GetComponent<SpriteRenderer>().sprite = originalsprite;     // Global Sprite update
			singleBetTextMesh[i].text = "";
		}
	}

	/// <summary>
	/// Drops any pending win. If ten seconds or less remain, betting is closed and the stake moves
	/// to the saved array.
	/// </summary>
	void resetAllDetails()
	{
		winBetValue = 0;
		isWinBet = false;
		if (timeCounter <= 10)
		{
			weelState = WHEEL_STATE.E_Counter;
			copyLastBetArray();
			resetArrayToZero();
		}
	}

	/// <summary>
	/// Saves the stake for replay, clears the board and reopens betting in previous-bet mode, where
	/// bet OK replays the saved stake.
	/// </summary>
	void resetOnLose()
	{
		copyLastBetArray();
		resetArrayToZero();
		totalBetValue = minBetValue = 0;
		resetCharts();
		updateTexts();
		weelState = WHEEL_STATE.E_BetTime;
		isPreviousBet = true;
        StartCoroutine(blinkPrevBetButton());
	}

	void resetOnWin()
	{
		isWinBet = false;
		resetOnLose();
	}

	/// <summary>
	/// Called before every new bet. It ends the result blinks by marking the wheel reset. In
	/// previous-bet mode it also leaves that mode and copies the current stake, zero after
	/// resetOnLose, over the saved one, so no previous bet is left to replay.
	/// </summary>
	void resetArrayInPrevBetState()
	{
		if (!isWeelReset)
        {
            isStoped = false;
            isWeelReset = true;
		}

		if (isPreviousBet)
		{
			resetValuesOnZero();
		}
	}

	void resetValuesOnZero()
	{
		minBetValue = 0;
		isPreviousBet = false;
		betOkButtonRender.sprite = BetBtnOriginal;
		copyLastBetArray();
		resetArrayToZero();
	}

	/// <summary>
	/// Used when a join arrives at zero seconds while coins are being collected. It clears every
	/// round value and reopens betting.
	/// </summary>
	void resetValueInTakeZero()
	{
		minBetValue = 0;
		resetWeel();
		resetValuesOnZero();
		winBetValue = 0;
		isWinBet = false;
		isDemoSpin = false;
		totalBetValue = 0;
		randomNumber =	0;
		resetCharts();
		updateTexts();
		weelState = WHEEL_STATE.E_BetTime;
	}

	void setChartOnRebet()
	{
		if (!isWeelReset)
		{
			resetWeel();
			copyLastBetArray();
			resetArrayToZero();
			resetCharts();
			return;
		}
	}

	/// <summary>
	/// Closes betting at ten seconds unless the wheel is already spinning. In previous-bet mode
	/// nothing is sent and the round becomes a demo. A stake below minBet is refunded and also made
	/// a demo. A large enough stake still in bet time is sent now. If bet OK was already pressed,
	/// the state is E_Counter and nothing is sent again.
	/// </summary>
	void timeCounterIsTen()
	{
		if (weelState != WHEEL_STATE.E_Spining && weelState != WHEEL_STATE.E_AfterSpin)
		{
			updateTexts(TEXTS.E_Msg, 2);
			if (!isWeelReset)
			{
				resetWeel();
			}

			if (isPreviousBet)
			{    
				resetArrayInPrevBetState();
				isDemoSpin = true;
				minBetValue = totalBetValue = 0;
				workOnBetOk();
				return;
			}
			else
			{
				// A stake below minBet is not sent and the round becomes a demo spin: its chips go back
				// to the score and off the slots, so the next bet does not carry them.
				if (minBetValue < minBet)
				{
					isDemoSpin = true;
					GS.Inst._userData.TotalChips += totalBetValue;
					totalBetValue = minBetValue = 0;
					updateTexts();
					resetCharts();
					resetArrayToZero();
					workOnBetOk();
				}
				else if (minBetValue >= minBet && weelState == WHEEL_STATE.E_BetTime)
				{
					workOnBetOk();
					CreateBetData();
				}
			}
		}
	}

	/// <summary>
	/// At zero, an untaken win shows the take prompt. If a claim is in progress, a flag is set
	/// instead, which the next JOIN_FT_GAME clears.
	/// </summary>
	void timeCounterIsZero()
	{
		switch (weelState)
		{
		case WHEEL_STATE.E_TakeCoins:
			updateTexts(TEXTS.E_Msg, 5);
			break;
		case WHEEL_STATE.E_CollectingCoins:
			isNumberInCollectingState = true;
			break;
		}    
	}

	/// <summary>
	/// Labels the bet OK button for replay and blinks it every 0.2 s until previous-bet mode ends,
	/// then restores its label and sprite.
	/// </summary>
	IEnumerator blinkPrevBetButton()
	{
		if (isPreviousBet)
		{
			getLangValue("PrevBet", betOkBtnTxt);
		}

		while (isPreviousBet)
		{
			yield return new WaitForSeconds(0.2f);
			blinkingRender(ref betOkButtonRender, ref BetBtnOriginal, ref BetBtnGlow);
		}

		if (!isPreviousBet)
		{
			getLangValue("BetOk", betOkBtnTxt);
			betOkButtonRender.sprite = BetBtnOriginal;
		}
	}

	/// <summary>
	/// Blinks the take button while a win waits and leaves it on the glow sprite afterwards.
	/// coinTakingOnWin puts the normal sprite back.
	/// </summary>
	IEnumerator blinkTakeBetButton()
	{
		while (isWinBet)
		{
			yield return new WaitForSeconds(0.2f);
			blinkingRender(ref takeBetButtonRender, ref takeBetOriginal, ref takeBetGlow);
		}
		if (!isWinBet)
		{
			takeBetButtonRender.sprite = takeBetGlow;
		}
	}

	/// <summary>
	/// Blinks bet OK while the stake is enough and betting is open. On exit it always resets the
	/// sprite and the flag, so updateBetCount can start a new blink.
	/// </summary>
	IEnumerator blinkBetOkButton()
	{
		while (isBlinkBetOk && timeCounter > 10 && weelState == WHEEL_STATE.E_BetTime)
		{
			yield return new WaitForSeconds(0.2f);
			blinkingRender(ref betOkButtonRender, ref BetBtnOriginal, ref BetBtnGlow);
		}
		betOkButtonRender.sprite = BetBtnOriginal;
		isBlinkBetOk = false;
	}

    /// <summary>
    /// Blinks the timer background from fifteen seconds down to ten and hides it after that.
    /// </summary>
    IEnumerator blinkTimerBg()
    {
        while (timeCounter > 10)
        {
            timerRender.enabled = !timerRender.enabled;
            yield return new WaitForSeconds(0.2f);
        }
        if (timeCounter <= 10)
        {
            timerRender.enabled = false;
        }
    }

    /// <summary>
    /// Toggles the renderer between two sprites: blink_2 becomes blink_1, and anything else becomes
    /// blink_2.
    /// </summary>
    void blinkingRender(ref SpriteRenderer _render, ref Sprite blink_1, ref Sprite blink_2)
	{
		if (_render.sprite == blink_2)
		{
			_render.sprite = blink_1;
		}
		else 
		{
			_render.sprite = blink_2;
		}
	}

	/// <summary>
	/// Shows the glow sprite for 0.1 s, then the original. For the exit button, it then starts the
	/// close.
	/// </summary>
	IEnumerator glowButtonOnClick(SpriteRenderer buttonRender, Sprite originalSprite, Sprite glowSprite, bool isExit = false)
	{
		buttonRender.sprite = glowSprite;
		yield return new WaitForSeconds(0.1f);
		buttonRender.sprite = originalSprite;
		if (isExit)
		{
			doCloseWork();
		}
	}

	/// <summary>
	/// Only number slots take a bet. Other names are ignored.
	/// </summary>
	public void handleSingleTableInput(int index, Transform hitTransform)
	{
		switch (hitTransform.name.Substring(0, hitTransform.name.IndexOf('_')))
		{
		case "betNumber":
			updateBetValues(ref index);
			break;
		}
	}

	/// <summary>
	/// Paints every staked slot with the on-bet sprite and its amount, and clears the amount text
	/// of empty slots.
	/// </summary>
	public void setPreviousBet()
	{
		for (int i = 0; i < singleBetTextMesh.Length; i++)
		{
			if (singleBetValue_0_To_9[i] > 0)
			{
				singleBetCollider[i].GetComponent<SpriteRenderer>().sprite = onBetsprite;
				singleBetTextMesh[i].text = singleBetValue_0_To_9[i].ToString();
			}
			else
			{
				singleBetTextMesh[i].text = "";
			}
		}
	}

	/// <summary>
	/// Adds one coin to a number only if the coin fits the balance, the balance exceeds
	/// Min_balance, more than ten seconds remain and the slot stays within betMaxLimit. Example: a
	/// slot at 4990 with a coin of 20 would reach 5010, so the max limit message shows and nothing
	/// changes. The chips leave the balance at once, before anything is sent.
	/// </summary>
	private void updateBetValues(ref int betIndex)
	{
		if (betCoins <= GS.Inst._userData.TotalChips && GS.Inst._userData.TotalChips > Min_balance && timeCounter > 10)
		{
			if (betCoins <= betMaxLimit)
			{
				if ((singleBetValue_0_To_9[betIndex] + betCoins) <= betMaxLimit)
				{
					singleBetValue_0_To_9[betIndex] += betCoins;
					totalBetValue += betCoins;
					GS.Inst._userData.TotalChips -= betCoins;
					playSound(SOUNDS.E_Bet);
					updateBetCount();
					updateTexts();
					if (singleBetCollider[betIndex].GetComponent<SpriteRenderer>().sprite != onBetsprite)
					{
						singleBetCollider[betIndex].GetComponent<SpriteRenderer>().sprite = onBetsprite;
					}
					singleBetTextMesh[betIndex].text = singleBetValue_0_To_9[betIndex].ToString();
				}
				else
				{
					updateTexts(TEXTS.E_Msg, 11);
				}
			}
			else
			{
				updateTexts(TEXTS.E_Msg, 11);
			}
		}
		else
		{
			// After ten seconds, a refused bet shows no message.
			if (timeCounter > 10)
			{
				updateTexts(TEXTS.E_Msg, 1);
			}
		}
	}

	/* Check for wining number if wining number equal to random number */

	public void checkForWiningNumber()
	{
		// A staked winning number pays nine times its stake, doubled when logoNumber is 1: 20 on
		// that number gives 180, or 360. The amount is added to winBetValue. Either way, the
		// winning slot starts blinking.
		if (singleBetValue_0_To_9[randomNumber] > 0 && !isDemoSpin)
		{
			winBetValue += singleBetValue_0_To_9[randomNumber] * 9;
			if (logoNumber == 1)
			{
				winBetValue *= 2;
			}
			showLogoSprite();
			isWinBet = true;
		}
		winNumberRender = singleBetCollider[randomNumber].GetComponent<SpriteRenderer>();
		StartCoroutine(blickWinNumber());	
	}

	/// <summary>
	/// Toggles the winning slot every 0.2 s until the wheel is marked reset, then leaves it on the
	/// plain sprite.
	/// </summary>
	IEnumerator blickWinNumber()
	{
		while (!isWeelReset)
		{
			if (winNumberRender != null)
			{
				if (winNumberRender.sprite != originalsprite)
				{
					winNumberRender.sprite = originalsprite;
				}
				else
				{
					winNumberRender.sprite = onBetsprite;
				}
			}
			yield return new WaitForSeconds(0.2f);
		}
		if (isWeelReset)
		{
			winNumberRender.sprite = originalsprite;
		}
	}

	/// <summary>
	/// Before the ten-second close, refunds the whole stake and clears the board and the bet OK
	/// blink.
	/// </summary>
	void updateCancelBetButton()
	{
		if (timeCounter > 10)
		{
			StartCoroutine(glowButtonOnClick(cancelButtonRenderer, cancelBtnOriginal, cancelBtnGlow));
			resetArrayToZero();
			GS.Inst._userData.TotalChips += totalBetValue;
			scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");
			totalBetValue = 0;
			totalBetText.text = "";
			minBetValue = 0;
			isBlinkBetOk = false;
			resetCharts();
		}
	}

	/// <summary>
	/// Refunds only the number bet on last, held in currentBetIndex. With 10 on 2 and 5 on 7, and 7
	/// touched last, 5 comes back and the stake drops to 10.
	/// </summary>
	void updateCancelSpecificBetButton()
	{
		if (timeCounter > 10 && singleBetValue_0_To_9[currentBetIndex] > 0)
		{
			StartCoroutine(glowButtonOnClick(cancelSpecificBetButtonRenderer, cancelBtnOriginal, cancelBtnGlow));
			GS.Inst._userData.TotalChips += singleBetValue_0_To_9[currentBetIndex];
			totalBetValue -= singleBetValue_0_To_9[currentBetIndex];
			minBetValue -= singleBetValue_0_To_9[currentBetIndex];
			scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");
			singleBetValue_0_To_9[currentBetIndex] = 0;
			totalBetText.text = totalBetValue.ToString();
			singleBetCollider[currentBetIndex].GetComponent<SpriteRenderer>().sprite = originalsprite;
			singleBetTextMesh[currentBetIndex].text = "";
			if (minBetValue < minBet)
			{
				isBlinkBetOk = false;
			}
		}
	}

	/// <summary>
	/// Same refund as the cancel button, for the number under the pointer. It returns early when
	/// betting is closed or the object name has no underscore.
	/// </summary>
	void updateCancelSpecificBetOnMouse()
	{
		if (timeCounter <= 10 || weelState != WHEEL_STATE.E_BetTime)
		{
			return;
		}
		Transform hitTransform = hit.transform;
		if (!hitTransform.name.Contains("_"))
		{
			return;
		}
		currentBetIndex = Convert.ToInt32(hitTransform.name.Substring(hitTransform.name.LastIndexOf('_') + 1));
		if (timeCounter > 10 && singleBetValue_0_To_9[currentBetIndex] > 0)
		{
			GS.Inst._userData.TotalChips += singleBetValue_0_To_9[currentBetIndex];
			totalBetValue -= singleBetValue_0_To_9[currentBetIndex];
			minBetValue -= singleBetValue_0_To_9[currentBetIndex];
			scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");
			singleBetValue_0_To_9[currentBetIndex] = 0;
			totalBetText.text = totalBetValue.ToString();
			singleBetCollider[currentBetIndex].GetComponent<SpriteRenderer>().sprite = originalsprite;
			singleBetTextMesh[currentBetIndex].text = "";
			if (minBetValue < minBet)
            {
				isBlinkBetOk = false;
            }
		}
	}

	/// <summary>
	/// Selects a coin: hides the old highlight, shows the coin's first child and takes the bet
	/// amount from the name suffix. Touching the selected coin again does nothing.
	/// </summary>
	public void coinInputHandle(Transform hitTransform)
	{
		if (hitTransform != currentHighlighted)
		{
			if (currentHighlighted != null)
			{
				currentHighlighted.GetComponent<SpriteRenderer>().enabled = false;
			}
			currentHighlighted = hitTransform.GetChild(0);
			playSound(SOUNDS.E_Coin);
			betCoins = Convert.ToInt32(hitTransform.name.Substring(hitTransform.name.LastIndexOf('_') + 1));
			currentHighlighted.GetComponent<SpriteRenderer>().enabled = true;
		}
	}

	/// <summary>
	/// Marks the wheel as not reset, which lets the result blinks run later, and hands the spin to
	/// the next Update.
	/// </summary>
	public void setWeelForRotation()
	{
		weelState = WHEEL_STATE.E_ReadyForSpin;
		isStoped = false;
		animatedLogo.SetActive(true);
		updateTexts(TEXTS.E_Msg, 8);
		isWeelReset = false;
	}

	/// <summary>
	/// Turns the wheel to the result before the spin clip plays, then moves to E_Spining so this
	/// runs only once.
	/// </summary>
	public void checkForAnimation()
	{
		setWeelOnLastStatus();
		WheelClockwiseAnimation.Play(WheelClockWiseClip.name);
		spiningAudioSource.Play();
		weelState = WHEEL_STATE.E_Spining;
	}

	/// <summary>
	/// Picks the next phase one frame after the spin: take coins on a win, otherwise bet time.
	/// </summary>
	public void checkForZoomOutAnimation()
	{
		if (isWinBet)
		{
			weelState = WHEEL_STATE.E_TakeCoins;
		}
		else
		{
			weelState = WHEEL_STATE.E_BetTime;
		}
	}

	/// <summary>
	/// Polls each frame until the clip ends. checkForWiningNumbers runs before the state becomes
	/// E_AfterSpin, so the next frame's checkForZoomOutAnimation chooses between take and bet time
	/// from isWinBet.
	/// </summary>
	void isWheelStop()
	{
		if (!WheelClockwiseAnimation.IsPlaying(WheelClockWiseClip.name) && !isStoped)
		{
			spiningAudioSource.Stop();
			isStoped = true;
			WeelClockWise.localRotation = Quaternion.identity;
			animatedLogo.SetActive(false);
			checkForWiningNumbers();
			weelState = WHEEL_STATE.E_AfterSpin;
			UpdateLastData();
			StartCoroutine(blickArrow());
		}
	}

	/// <summary>
	/// Ends the result blinks. The wheel itself is not moved.
	/// </summary>
	public void resetWeel()
	{
		isStoped = false;
		isWeelReset = true;
	}

	/// <summary>
	/// Toggles the arrow between the black and red sprites every 0.2 s after a spin, until the
	/// wheel is reset.
	/// </summary>
	IEnumerator blickArrow()
	{
		while (!isWeelReset)
		{
			yield return new WaitForSeconds(0.2f);
			if (weelArrowRender != null)
			{
				if (weelArrowRender.sprite != blackSprite)
				{
					weelArrowRender.sprite = blackSprite;
				}
				else
				{
					weelArrowRender.sprite = redSprite;
				}
			}
		}
		if (isWeelReset)
		{
			weelArrowRender.sprite = blackSprite;
		}
	}

	/// <summary>
	/// Server result for the round. win_card is the winning number and reward is the logo value,
	/// both trimmed of Casino_Config's characters before parsing. It restarts the countdown at 60
	/// and sets up the spin for the next Update.
	/// </summary>
	internal void StartWheelSpin(JSONObject data)
	{
		// Counts rounds that start with nothing staked.
		if (totalBetValue == 0)
		{
			mNoBetCounter++;
		}
		Win_Number = (data.GetField("win_card").ToString()).Trim(Casino_Config.Inst.trim_char_arry);
		string lot = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
		randomNumber = Convert.ToInt32(Win_Number);
		logoNumber = Convert.ToInt32(lot);
		timeCounter = 60;
		updateTexts(TEXTS.E_Time);
		setWeelForRotation();
		timerCounter();
	}

	/// <summary>
	/// Each of the ten numbers takes 36 degrees of the turn, so a result of 7 sets the wheel to 252
	/// degrees.
	/// </summary>
	void setWeelOnLastStatus()
	{
		Wheel.localRotation = Quaternion.Euler(0, 0, (float)randomNumber * 36);
		showLogoSprite();
	}

	/// <summary>
	/// A logoNumber of n shows logoList[n - 1], and 0 shares the first sprite with 1; for example,
	/// 3 shows logoList[2].
	/// </summary>
	private void showLogoSprite()
	{
		if (logoNumber == 0)
		{
			logoSpriteRender.sprite = logoList[0];
		}
		else
		{
			logoSpriteRender.sprite = logoList[logoNumber-1];
		}
	}

	
	/* On bet happen send data*/
	private void CreateBetData()
	{   /* update Data */
		// Sends the current stake as a place-bet event. Its data holds card_details, with one
		// amount per key from singleBetValue_0_To_9_String, and device_type 2. Nothing is sent
		// while Take is set.
		if (Take == true)
		{
			return;
		}
		JSONObject InitData_ = new JSONObject();
		JSONObject InitData = new JSONObject();
		JSONObject _InData = new JSONObject();       // card_details: {},
		for (int i = 0; i <singleBetValue_0_To_9_String.Length; i++) 
		{
			_InData.AddField(singleBetValue_0_To_9_String[i], int.Parse((singleBetValue_0_To_9[i].ToString()))); 
		}
		if (_InData.ToString() != "null")
		{
			InitData_.AddField("en", "SINGLE_CHANCE_3D_ONE_PLACE_BET");
			InitData_.AddField("_id", GS.Inst._userData.Id);
			InitData.AddField("card_details", _InData);

			InitData.AddField("device_type", 2);
			InitData_.AddField("data", InitData);
			InitData_.AddField("AC", false);

			SocketHandler.Inst.SendData(InitData_);
			// Stores the last known winning number under a PlayerPrefs key.
			PlayerPrefs.SetString("lastWiningfun_Number", Win_Number);
		}
	}


	internal void BetPlaceSuccess()
	{							/* update bet sucsess after bet message*/
		// Clears the no-bet round count and shows the accepted message.
		mNoBetCounter = 0;
		updateTexts(TEXTS.E_Msg, 10);
	}

	/* Update Data on collecting coins*/
	private void SendTakeData()
	{
		// Sends the claim. Chips are added only when the reply calls TakeSuccessfully.
		SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_CLAIM());
	}

	internal void TakeSuccessfully()
	{
		StartCoroutine(coinTakingOnWin());
	}



	/* view Last 10 Data*/
	private void UpdateLastData()
	{
		// Keeps ten entries by dropping the oldest before adding.
		if (lastTenDataList.Count == 10)
		{
			lastTenDataList.RemoveAt(0);
		}
		lastTenDataList.Add(randomNumber.ToString());
		updateLastTenData();
	}

	private void updateLastTenData()
	{
		string text = "";

		for (int i = 0; i < lastTenDataList.Count; i++)
		{
			// Entries are joined with two spaces, oldest first.
			text += lastTenDataList[i] + "  ";
		}

		lastTenDataMesh.text = "";
		lastTenDataMesh.text = text;
	}




	/* update texts , sound */
	public void playSound(SOUNDS soundEnnum)
	{
		// Volume returns to full on each call because the counter tick may lower it.
		musicAudioSource.volume = 1f;
		switch (soundEnnum)
		{
			case SOUNDS.E_Counter:
				// The tick is silent while the wheel is spinning and quieter while coins are
				// collected.
				if (weelState != WHEEL_STATE.E_Spining && weelState != WHEEL_STATE.E_ReadyForSpin)
				{
					if (weelState == WHEEL_STATE.E_CollectingCoins)
					{
						musicAudioSource.volume = 0.5f;
					}
					musicAudioSource.PlayOneShot(timerClip);
				}
				break;
			case SOUNDS.E_Coin:
				musicAudioSource.PlayOneShot(coinClick);
				break;
			case SOUNDS.E_Lose:
				musicAudioSource.PlayOneShot(loseClip);
				break;
			case SOUNDS.E_Take:
				musicAudioSource.PlayOneShot(takeClip);
				break;
			case SOUNDS.E_Win:
				musicAudioSource.PlayOneShot(winClip);
				break;
			case SOUNDS.E_Bet:
				musicAudioSource.PlayOneShot(betClip);
				break;
		}
	}

	/// <summary>
	/// Refreshes one label. index selects the msgDisp entry and is ignored for the other labels.
	/// The score shows two decimals, and the time shows as 0 : n.
	/// </summary>
	public void updateTexts(TEXTS textEnum, int index = 0)
	{
		switch (textEnum)
		{
			case TEXTS.E_Msg:
				setGameMsgTxt(msgDisp[index]);
				break;
			case TEXTS.E_Score:
				scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");
				break;
			case TEXTS.E_Time:
				timeText.text =  "0 : " + timeCounter;
				break;
			case TEXTS.E_Bet:
				totalBetText.text = totalBetValue.ToString();
				break;
			case TEXTS.E_Win:
				winBetText.text = winBetValue.ToString();
				break;
		}

	}

	/// <summary>
	/// Round values for a fresh start.
	/// </summary>
	void resetValues()
	{
		isWeelReset = true;
		totalBetValue = 0;
		winBetValue = 0;
		randomNumber = 0;
		betCoins = 1;
		minBetValue = 0;
	}

	/// <summary>
	/// Replaces the pending win with win_amount from the server and marks it to be taken.
	/// </summary>
	internal void SetWinData(JSONObject data)
	{
		string result = ( data.GetField("win_amount").ToString()).Trim(Casino_Config.Inst.trim_char_arry);
		winBetValue = int.Parse(result);
		isWinBet = true;
	}

	/* Update Data First Time Joing or after 10 secs for new game */
	internal void JOIN_FT_GAME(JSONObject data)
	{
		// Applies a join or new-round message, where timer is the seconds left. If a claim was in
		// progress, more than ten seconds reopens betting in previous-bet mode, zero clears
		// everything, and one to ten makes the round a demo with both stake arrays cleared. It
		// then reads the game id, take state, last results, wallet and stake, restarts the
		// countdown, and restores either an untaken earlier result or a stake already placed this
		// round.
		if (isTakeJoin)
		{
			isTakeJoin = false;
			resetWeel();
		}
		int lot = int.Parse((data.GetField("timer").ToString()).Trim(Casino_Config.Inst.trim_char_arry));
		if (weelState == WHEEL_STATE.E_CollectingCoins)
		{
			if (isNumberInCollectingState)
			{
				isNumberInCollectingState = false;
			}
			if (lot > 10)
			{
				resetOnWin();
				updateTexts(TEXTS.E_Msg, 16);
			}
			else if (lot == 0)
			{
				copyLastBetArray();
				resetValueInTakeZero();
			}
			else
			{
				isDemoSpin = true;
				totalBetValue = minBetValue = 0;
				resetCharts();
				resetArrayToZero();
				resetLastArrayToZero();
				resetAllDetails();
			}
		}

		gameID = (data.GetField("game_id").ToString()).Trim(Casino_Config.Inst.trim_char_arry);

		if (data.HasField("lastbet"))
		{
			// Take is read only when lastbet belongs to another game; otherwise it keeps its old
			// value.
			if (data.GetField("lastbet").HasField("game_id"))
			{
				if ((data.GetField("lastbet").GetField("game_id").ToString()).Trim(Casino_Config.Inst.trim_char_arry) != gameID)
				{
					Take = bool.Parse((data.GetField("take").ToString()).Trim(Casino_Config.Inst.trim_char_arry));
				}
			}
		}

		if (data.HasField("win_card"))
		{
			// win_card has the form number|logo, and only the logo part is used here.
			string[] words = (data.GetField("win_card").ToString()).Trim(Casino_Config.Inst.trim_char_arry).Split('|');
			Win_Number = words[0];
			string lot2 = words[1];
			logoNumber = Convert.ToInt32(lot2);
		}
		if (data.HasField("total_wallet"))
		{
			GS.Inst._userData.TotalChips = double.Parse((data.GetField("total_wallet").ToString()).Trim(Casino_Config.Inst.trim_char_arry));
			updateTexts();
		}
		totalBetValue = 0;
		if (data.HasField("user_total_bet"))
		{
			totalBetValue = int.Parse((data.GetField("user_total_bet").ToString()).Trim(Casino_Config.Inst.trim_char_arry));
		}

		SetLastResults(data);
		DisplayLastData(lot);

		// Keeps minBet above zero.
		if (minBet == 0)
		{
			minBet = 1;
		}
		// A stake already on record means the player rejoined mid-round or with an untaken result.
		if (totalBetValue > 0)
		{
			if (Take)
			{   // It is Winning  Lobby ..... Take Mode , Game Over .. Total points sframe blinkBg
				Win_Number = ( data.GetField("lastbet").GetField("result_card").ToString()).Trim(Casino_Config.Inst.trim_char_arry);
				string lot2 = (data.GetField("lastbet").GetField("x_reward_amount").ToString()).Trim(Casino_Config.Inst.trim_char_arry);
				randomNumber = Convert.ToInt32(Win_Number);
				logoNumber = Convert.ToInt32(lot2);
				SetLastBet(data);
			}
			else
			{   // Continue Game ..... Current Game .. Total points set on chart
				funCurrentGame(data);
			}
		}
	}

	/// <summary>
	/// Restores a stake already placed this round from lastbet.card_details keys 0 to 9, adding
	/// each nonzero amount to the total. The balance is not changed here. The state becomes
	/// E_Counter, so bet OK and the bet-time checks no longer apply.
	/// </summary>
	void funCurrentGame(JSONObject data)
    {
		weelState = WHEEL_STATE.E_Counter;
		totalBetValue = 0;
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("0").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("0").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[0] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("0").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("1").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("1").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[1] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("1").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("2").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("2").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[2] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("2").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("3").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("3").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[3] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("3").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("4").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("4").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[4] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("4").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("5").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("5").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[5] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("5").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("6").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("6").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[6] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("6").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("7").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("7").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[7] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("7").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("8").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("8").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[8] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("8").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		if (Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("9").ToString().Trim(Casino_Config.Inst.trim_char_arry)) != 0)
		{
			totalBetValue += Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("9").ToString().Trim(Casino_Config.Inst.trim_char_arry));
			singleBetValue_0_To_9[9] = Convert.ToInt32(Convert.ToInt32(data.GetField("lastbet").GetField("card_details").GetField("9").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
		}
		setPreviousBet();
		minBetValue = totalBetValue;
		isDemoSpin = false;
		updateTexts(TEXTS.E_Msg, 10);
		updateTexts();
	}

	/// <summary>
	/// Rebuilds an earlier game's stake for an untaken result. Clearing isWeelReset lets the
	/// winning number blink. With Take set, it goes straight to E_TakeCoins and computes the win
	/// again through checkForWiningNumbers.
	/// </summary>
	void SetLastBet(JSONObject data)
	{
		updateTexts(TEXTS.E_Win);
		totalBetValue = 0;
		for (int i = 0; i < 10; i++)
		{
			int val = Convert.ToInt32((data.GetField("lastbet").GetField("card_details").GetField(i.ToString())).ToString().Trim(Casino_Config.Inst.trim_char_arry));
			if (val != 0)
			{
				totalBetValue += val;
				singleBetValue_0_To_9[i] = val;
			}
		}
		setPreviousBet();
		isWeelReset = false;
		isDemoSpin = false;
		minBetValue = totalBetValue;
		if (Take)
		{
			isWinBet = true;
			weelState = WHEEL_STATE.E_TakeCoins;
			checkForWiningNumbers();
		}
		updateTexts();
	}

	/// <summary>
	/// Fills the history from last_win_cards read from the end, so the first array entry comes last
	/// in the list and sets the wheel's number and logo. Example: entries 3|1 and 7|2 give the list
	/// 7, 3 and show 3 with logo 1. The whole message is also kept in PlayerPrefs.
	/// </summary>
	void SetLastResults(JSONObject data)
	{
		lastTenDataList.Clear();
		PlayerPrefs.SetString("LastHistfun_Data", data.ToString());
		for (int i = data.GetField("last_win_cards").Count; i > 0; i--)
		{
			DataCard = null;
			DataCard = (data.GetField("last_win_cards")[i-1].ToString()).Trim(Casino_Config.Inst.trim_char_arry);
			string[] words = DataCard.Split('|');
			string back = words[0];
			string backLot = words[1];

			lastTenDataList.Add(back);
			if (i == 1)
			{
				randomNumber = int.Parse(back);
				logoNumber = int.Parse(backLot);
			}
		}
		setWeelOnLastStatus();
	}

	/// <summary>
	/// Starts the countdown from the joined time and sets the phase. Joining with ten seconds or
	/// less shows bet time over and makes the round a demo unless the stake already reaches minBet.
	/// </summary>
	void DisplayLastData(int time)
	{
		timeCounter = time;
		updateTexts(TEXTS.E_Time);
		setTimer();
		updateLastTenData();
		timerCounter();
		updateTexts(TEXTS.E_Msg, 7);
		if (timeCounter <= 10)
		{
			updateTexts(TEXTS.E_Msg, 2);
			if (minBetValue < minBet)
			{
				isDemoSpin = true;
			}
			else
			{
				isDemoSpin = false;
			}
		}
	}

	/// <summary>
	/// More than ten seconds means betting is open; ten or less, including zero, means it is
	/// closed.
	/// </summary>
	void setTimer()
	{
		if (timeCounter > 0 && timeCounter <= 10)
		{
			weelState = WHEEL_STATE.E_Counter;
			return;
		}
		else if (timeCounter > 10)
		{
			weelState = WHEEL_STATE.E_BetTime;
			return;
		}
		weelState = WHEEL_STATE.E_Counter;
	}

//--------

	void changeLanguage()
	{
		// Button labels are set to their key names through getLangValue, and the last message is
		// shown again.
		getLangValue("BetOk", betOkBtnTxt);
		getLangValue("Take", takeBtnTxn);
		getLangValue("CancelBet", cancelBetTxt);
		getLangValue("CancelSpecificBet", cancelSpecificBetTxt);
		getLangValue("Exit", exitBtnText);
		setGameMsgTxt(lastMsg);
	}

	/// <summary>
	/// Writes the key name itself as the label.
	/// </summary>
	void getLangValue(string strName, TextMesh textMesh)
	{
		textMesh.text = strName;
	}

	/// <summary>
	/// Remembers the message so changeLanguage can show it again.
	/// </summary>
	void setGameMsgTxt(string txt)
	{
		MsgText.text = txt;
		lastMsg = txt;
	}

	/// <summary>
	/// Used by Escape and the exit button. It sets isButtonClickExit and sends the close event.
	/// </summary>
	void doCloseWork(bool isExpired = false)
	{
		isButtonClickExit = true;
		SocketHandler.Inst.SendData(SocketEventManager.Inst.FUN_CLOSE_GAME());
	}

	/// <summary>
	/// Cancels the application quit request through Application.CancelQuit.
	/// </summary>
	void OnApplicationQuit()
	{
		Application.CancelQuit();
	}
}
