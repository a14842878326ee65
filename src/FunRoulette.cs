/*
 * Runs a roulette table client in Unity. It takes touch, mouse and keyboard input to stake chips
 * on 159 bet slots, runs a countdown once per second, and sends the stake through SocketHandler.
 * When StartSpin supplies a result, it spins the wheel, scores the result and pays out. Every
 * frame, Update calls gameStateManager, inputManager and keyboardInputWork. The round moves
 * through WHEEL_STATE from betting to counter, zoom-in, spin and zoom-out, and then to take and
 * collect after a win. Stakes live in betValueList, indexed by the number at the end of each bet
 * button's name. BetName gives each slot's server key, betLastValueList keeps a copy for replaying
 * a lost round, and GS.Inst._userData.TotalChips is the balance that every path charges or
 * refunds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds all table state in one component. Server-facing entry points are JOIN_ROULETTE_GAME,
/// SetNextRoundTimer, StartSpin, BetPlaceSuccess, SetWinData, TakeSuccessfully and
/// GetLastStatusData, and each of them sets time, randomNumber, stakes or the balance before the
/// per-frame state machine acts on it.
/// </summary>
public class FunRoulette : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. With more than one FunRoulette in a scene, the one that wakes last is the one
    /// stored.
    /// </summary>
    public static FunRoulette instance;

    #region -----------INTIAL_DECLARATIONS-----------
    /// <summary>
    /// mainCamera gets a fixed aspect in Awake. rouletteCamera is switched off while the chart
    /// zooms in with wheel zoom on. Update turns it back on once chart is E_None and time is below
    /// 11.
    /// </summary>
    public Camera mainCamera, rouletteCamera;
    /// <summary>
    /// Result of the last successful raycast. inputWork, getInputFromString and
    /// getInputInContinuousBet read it later, so a repeating bet keeps targeting whatever this
    /// raycast last hit.
    /// </summary>
    private RaycastHit hit;
    /// <summary>
    /// Name of the object under the finger when the touch began. Later touch phases compare against
    /// it to tell a hold on the same object from a slide onto another one.
    /// </summary>
    private string stringOnTouchBegan = string.Empty;
    private string funRouletteVersion = "W1.0.0.1";
    /// <summary>
    /// Fields of the last status string whose first field is "GC". funCurrentGame reads indices 7
    /// to 165 from it, so a shorter array throws inside GetLastStatusData's catch.
    /// </summary>
    string[] laststatus = new string[169];
    /// <summary>
    /// Round phase read by gameStateManager, the key handler and tap routing. New chips are
    /// accepted only in E_BetTime, and the take action only in E_TakeCoins.
    /// </summary>
    [SerializeField] internal WHEEL_STATE wheelState;
    /// <summary>
    /// Zoom state of the bet chart. A tap bets on a slot only in E_Single, which
    /// chartZoomingAnimation sets once the zoom-in clip has ended.
    /// </summary>
    [SerializeField] private CHART chart;
    /// <summary>
    /// Set by fun_calculate_winning when winBetValue is positive. inputWorkAfterWin clears it,
    /// which also ends the loop in blinkTakeBetButton.
    /// </summary>
    [SerializeField] private bool isWinBet;
    /// <summary>
    /// isPreviousBet marks the post-loss mode in which BetOk replays betLastValueList. isWeelReset
    /// ends glowBetOnWin's blinking. isBlinkBetOk keeps one blinkBetOkButton running.
    /// isContinuousBet limits a touch hold to one start. isSetGlow keeps the hold glow coroutines
    /// alive. isWheelZomming decides whether zoom clips are played at all.
    /// </summary>
    private bool isPreviousBet, isActivePreviousBet, isDemoSpin, isWeelReset = true, isBlinkBetOk, isNumberInCollectingState, isContinuousBet, isSetGlow, isWheelZomming = true;
    /// <summary>
    /// time is the countdown in seconds, and every bet path requires it to be above 10. betCoins is
    /// the chip value added per tap, taken from the coin's name. minBet is the stake needed before
    /// BetOk sends anything.
    /// </summary>
    private int time, betCoins = 1, minBet = 5, stampId, maxServerTry = 3, winBetValue;
    /// <summary>
    /// totalBetValue is the stake shown on screen and refunded on cancel. minBetValue tracks the
    /// same stake for the minimum check. It is reset separately in several places, so the two
    /// values can differ for a moment.
    /// </summary>
    private float totalBetValue, minBetValue = 0;
    /// <summary>
    /// Winning pocket from the server: 0 to 36, with "00" stored as 37. It indexes angleArray,
    /// selects the fun_win method, indexes buttonBgGlow for the win blink, and is appended to the
    /// last-five row.
    /// </summary>
    [SerializeField]
    private int randomNumber;
    private string drawId = "", oldDrawId = "", dataString = "";
    /// <summary>
    /// Balance floor for betting. A chip needs TotalChips above this value as well as above
    /// betCoins.
    /// </summary>
    private double Min_balance = 0.999999;
    public Animation rouletteCameraAnimation, betChartAnimation;
    /// <summary>
    /// Clip names are passed to Animation.Play to start zooms and spins, and to IsPlaying to detect
    /// when they have ended.
    /// </summary>
    public AnimationClip cameraZoomIn, cameraZoomOut, chartZoomIn, chartZoomOut;
    public TextMesh gameMsg, zoomButtonTxt;
    /// <summary>
    /// Messages shown by updateTexts(TEXTS.E_Msg, index). The array has 20 entries, so valid
    /// indices run from 0 to 19. Indices used in this class include 1, 2, 3, 5, 7, 8, 10, 11, 16
    /// and 17.
    /// </summary>
    private string[] msgDisp = new string[]{"Welcome to CyteVel.","Score Insufficient.","Bet Time Over.","Congratulations!!! You Win.","Your Score points is less than Total Bet.","Please Take the Winning Points.","GAME OVER.", "Minimum Bet ", "", "","Your Bet Has Been Accepted.",
                                           "Max Bet Limit Over.","Your Bet is Less than Mininum Bet.","Failed from Server.", "", "","make Bet and Press BETOK Button.","Press PreBetOK Button or Make Bet.", "", "" };
    /// <summary>
    /// coinGlowObject marks the chosen coin. It is parented to currentSelectedCoin while the chart
    /// zooms in, and freed again by isZoomAnimationsPlay after the zoom-out. betChartCollider is
    /// moved between z = 2 and z = -2 when wheel zoom is off.
    /// </summary>
    public Transform coinGlowObject, currentSelectedCoin, betChartCollider;
    /// <summary>
    /// One transform per bet slot, indexed like betValueList. The bet, cancel and glow methods
    /// fetch RouletteBetButtonDetails from these entries by slot index.
    /// </summary>
    public Transform[] betButtonsList;
    /// <summary>
    /// Background glows indexed by pocket number, as listed in each button's arrayOfRelatedIndex.
    /// glowBetOnWin indexes it by randomNumber, so it needs an entry at 37.
    /// </summary>
    public SpriteRenderer[] buttonBgGlow;

    /// <summary>
    /// Chips staked on each of the 159 slots in this round. The fun_win methods read fixed slot
    /// indices from it, and the bet methods cap each slot at 5000.
    /// </summary>
    [SerializeField]
    private int[] betValueList = new int[159];
    /// <summary>
    /// Copy of a round's stakes kept for the previous-bet replay. copyToLastBetArray fills it and
    /// copyToBetArray restores it.
    /// </summary>
    private int[] betLastValueList = new int[159];
    public GameObject transparantBg, animatedLogo;
    /// <summary>
    /// True once isWheelStop has handled the current spin's stop, so that handling runs once per
    /// spin. setWeelForRotation and resetWeel clear it.
    /// </summary>
    private bool isStoped = true;
    public Animation rouletteWheelAnimation;
    public Animation RouletteBallAnimation;
    public AnimationClip WheelAntiClockWiseClip, BallClockWiseClip;
    public Transform rouletteBall, rouletteWheel, WeelAntiClockWise, ballClockWise, Weel;
    /// <summary>
    /// Step counts for the wheel angle, 38 entries indexed by randomNumber. setWeelOnLastStatus
    /// multiplies the entry by 9.473684 degrees.
    /// </summary>
    private int[] angleArray = new int[] { 28, 8, 27, 4, 23, 0, 19, 34, 15, 30, 11, 33, 14, 7, 26, 3, 22, 37, 18, 16, 35, 20, 1, 24, 5, 12, 31, 10, 29, 13, 32, 17, 36, 21, 2, 25, 6, 9 };
    /// <summary>
    /// Pockets whose entries in the last-five row are drawn white.
    /// </summary>
    private int[] blackNumbers = new int[] { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };
    /// <summary>
    /// Pockets drawn red in the last-five row. Any other value, such as 0 or 00, is drawn green.
    /// </summary>
    private int[] redNumbers = new int[] { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
    public SpriteRenderer timerGlowRender, betOkButtonRender, takeBetButtonRender, exitButtonRender, cancelButtonRenderer, cancelSpecificBetButtonRenderer;
    public Sprite btnOriginal, btnGlow, exitGlow, cancelBtnOriginal, cancelBtnGlow;
    /// <summary>
    /// Recent winning pockets as text, oldest first. UpdateLastFiveData keeps at most five entries,
    /// and DisplayLastData rebuilds the list from the join data.
    /// </summary>
    private List<string> lastFiveDataList = new List<string>();
    public TextMesh[] lastFiveDataMesh;
    public AudioSource musicAudioSource, spiningAudioSource;
    public AudioClip timerClip, coinClick, takeClip, loseClip, winClip, betClip, wheelStopClip;
    public TextMesh MsgText, timeText, scoreText, totalBetText, winBetText, betOkBtnTxt, takeBtnTxn, cancelBetTxt, cancelSpecificBetTxt, exitBtnText;
    private string lastMsg = "";
    public Font fontMarathi, fontGujarati;
    private string resultString = "";
    private bool isDone;
    /// <summary>
    /// The 159 slot indices in the order that Tab/RightArrow and LeftArrow step through them.
    /// keyboardInputWork finds the focused slot with Array.IndexOf and moves one place, wrapping at
    /// both ends. For example, from slot 146 Tab goes to 149, then to 7.
    /// </summary>
    private int[] indexArrayForTap = new int[]{ 2, 8, 14, 20, 26, 32, 38, 44, 50, 56, 62, 68, 74, 80, 86, 92, 98, 104, 110, 116, 122, 128, 134, 140 ,146, 149, 7, 13, 19, 25, 31, 37, 43, 49, 55, 61, 67, 73, 79, 85, 91, 97, 103, 109, 115,121, 127, 133, 139, 145, 1, 6, 12, 18, 24, 30, 36, 42, 48, 54, 60, 66, 72, 78, 84, 90, 96, 102, 108, 114, 120, 126, 132, 138, 144, 148,5, 11, 17, 23, 29, 35, 41, 47,53,59,65,71, 77, 83, 89, 95, 101, 107, 113, 119, 125, 131, 137, 143, 0, 4, 10, 16,22,28,34,40,46,52,58,64,70,76,82,88,94,100,106,112,118,124,130,136,142, 147, 3, 9, 15,21,27,33, 39, 45, 51, 57, 63, 69, 75, 81, 87, 93, 99,105,111,117,123,129,135,141, 150, 151, 152, 153, 154, 155, 156, 157, 158 };
    /// <summary>
    /// The 159 slot indices in the order in which funCurrentGame reads status fields 7 to 165.
    /// Field 7 + k goes to slot indexArrayForBets[k]; for example, field 43 goes to slot 0.
    /// </summary>
    private List<int> indexArrayForBets = new List<int>(159)
    {
        10, 12, 14, 22, 24, 26, 34, 36, 38, 46, 48, 50, 58, 60, 62, 70, 72, 74, 82, 84, 86, 94, 96, 98, 106, 108, 110, 118, 120, 122, 130, 132, 134, 142, 144, 146,

        0, 2, 11, 13, 23, 25, 35, 37, 47, 49, 59, 61, 71, 73, 83, 85, 95, 97, 107, 109, 119, 121, 131, 133, 143, 145,

        16, 18, 20, 28, 30, 32, 40, 42, 44, 52, 54, 56, 64, 66, 68, 76, 78, 80, 88, 90, 92, 100, 102, 104, 112, 114, 116, 124, 126, 128, 136, 138, 140,

        1, 4, 8, 9, 21, 33, 45, 57, 69, 81, 93, 105, 117, 129, 141, 

        5, 6, 7, 17, 19, 29, 31, 41, 43, 53, 55, 65, 67, 77, 79, 89, 91, 101, 103, 113, 115, 125, 127, 137, 139, 

        3, 15, 27, 39, 51, 63, 75, 87, 99, 111, 123, 135, 147, 148, 149, 150, 151, 152, 153, 158, 154, 157, 155, 156 
    };
    /// <summary>
    /// Slot focused by the keyboard and targeted by the specific cancel. It starts at 2, and arrow
    /// keys wrap it within 0 to 158. lastBetIndex keeps the slot held before the last arrow move.
    /// </summary>
    private int currentBetIndex = 2, lastBetIndex;
    /// <summary>
    /// Position of the focused slot inside indexArrayForTap during Tab and LeftArrow moves.
    /// </summary>
    private int currentArrayIndexOfTap;
    /// <summary>
    /// randomNumber at the last wheel placement.
    /// </summary>
    private int lastPostion;
    /// <summary>
    /// Set by the first wheel placement. DisplayLastData places the wheel itself only while this
    /// flag is still false.
    /// </summary>
    private bool isWheelSet;
    #endregion ---------INTIAL_DECLARATIONS_END---------  
    /// <summary>
    /// Registers the instance, keeps the screen from sleeping, locks mainCamera's aspect to
    /// 1.4222223 and zeroes the no-bet counter, all before Start runs.
    /// </summary>
    private void Awake()
    {
        instance = this;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        mainCamera.aspect = 1.4222223f;
        mNoBetCounter = 0;
    }
    /// <summary>
    /// BetName is built first because SetLastBet and CreateBetData look slots up by those names. If
    /// SocketEventReceiver already holds join data, the table is restored from it here.
    /// </summary>
    void Start()
    {
        FindBetNames();
        changeLanguage();
        if (SocketEventReceiver.Instance.joinData != null)
        {
            JOIN_ROULETTE_GAME(SocketEventReceiver.Instance.joinData);
        }
        updateText();
    }
    /// <summary>
    /// Order within each frame: advance the round phase, then handle touch or mouse input, then
    /// keys.
    /// </summary>
    private void Update()
    {
        gameStateManager();  
        inputManager();
        keyboardInputWork();
        // Puts the wheel camera back once the chart is unzoomed and time has dropped below 11, so
        // the wheel view returns for the spin even if a zoom left the camera off.
        if(!rouletteCamera.enabled && chart == CHART.E_None && time < 11)
        {
            rouletteCamera.enabled = true;
        }
    }
    /// <summary>
    /// Touch takes priority. When any touch exists, only the first touch is read and the mouse is
    /// ignored that frame. A still hold starts betting once through TouchPhase.Stationary, and
    /// lifting or sliding off the object stops the 0.1 s repeat and the hold glow.
    /// </summary>
    private void inputManager()
    {
        if (Input.touchCount > 0)
        {
            // Any touch ends a keyboard B-key repeat.
            CancelInvoke("getInputInContinuousBetKeyBoard");
            var touch = Input.GetTouch(0);
            // Rays are cast from Camera.main, the camera tagged MainCamera, which is not
            // necessarily the mainCamera field.
            var ray = Camera.main.ScreenPointToRay(touch.position);
            if (Physics.Raycast(ray, out hit))
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        stringOnTouchBegan = hit.transform.name;
                        break;
                    case TouchPhase.Ended:
                        // Lifting on the same object ends the hold. Lifting over a different
                        // object does nothing in this branch, so any stop there comes from an
                        // earlier Moved frame.
                        if (stringOnTouchBegan == hit.transform.name)
                        {
                            isContinuousBet = false;
                            isSetGlow = false;
                            CancelInvoke(nameof(getInputInContinuousBet));
                        }
                        break;
                    case TouchPhase.Stationary:
                        // Stationary is reported on every frame of a still hold. isContinuousBet
                        // limits it to one inputWork call per hold, and on a bet slot that call
                        // starts the 0.1 s InvokeRepeating.
                        if (stringOnTouchBegan == hit.transform.name && !isContinuousBet)
                        {
                            isContinuousBet = true;
                            inputWork();
                        }
                        break;
                    case TouchPhase.Moved:
                        // Sliding onto another object stops the repeat, while moving within the
                        // same object keeps it running.
                        if (stringOnTouchBegan != hit.transform.name)
                        {
                            isContinuousBet = false;
                            isSetGlow = false;
                            CancelInvoke(nameof(getInputInContinuousBet));
                        }
                        break;
                    case TouchPhase.Canceled:
                        break;
                }
            }
            else
            {
                // A touch over no object also stops the repeat.
                isContinuousBet = false;
                isSetGlow = false;
                CancelInvoke(nameof(getInputInContinuousBet));
            }
        }
        else
        {
            // A mouse press runs inputWork once. On a bet slot it also starts the 0.1 s repeat,
            // which mouse-up or any horizontal mouse motion below cancels.
            if (Input.GetMouseButtonDown(0))
            {
                CancelInvoke("getInputInContinuousBetKeyBoard");
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit))
                {
                    inputWork();
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                isSetGlow = false;
                CancelInvoke(nameof(getInputInContinuousBet));
            }
            // Any horizontal mouse movement, left or right, stops a running repeat and the hold
            // glow, so a mouse hold repeats only while the pointer stays still.
            if (Input.GetAxis("Mouse X") < 0)
            {
                isSetGlow = false;
                CancelInvoke(nameof(getInputInContinuousBet));
            }
            if (Input.GetAxis("Mouse X") > 0)
            {
                isSetGlow = false;
                CancelInvoke(nameof(getInputInContinuousBet));
            }
        }
    }
    /// <summary>
    /// Keyboard controls. In E_BetTime, Enter confirms, Up/Down step the focused slot by one index,
    /// Tab/Right and Left step through indexArrayForTap, and holding B bets on the focused slot. In
    /// E_TakeCoins, Space or keypad period takes the win. Escape and B-release are checked in every
    /// phase.
    /// </summary>
    private void keyboardInputWork()
    {
        // With any Alt key held the whole method returns, so Escape and B-release are ignored too.
        if (Input.GetKey(KeyCode.AltGr) || Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
            return;
        if (wheelState == WHEEL_STATE.E_BetTime)
        {
            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                CancelInvoke("getInputInContinuousBetKeyBoard");
                betOkButtonWork();
            }
            else if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                // Every navigation first drops a pending previous-bet offer and resets a wheel
                // left set by the last spin, then moves the glow.
                resetArrayInPrevBetState();
                CancelInvoke("getInputInContinuousBetKeyBoard");
                // The old slot is unglowed before the index changes; after the change the new slot
                // is glowed.
                glowButtonsBgOnKeyboard(currentBetIndex, false);
                lastBetIndex = currentBetIndex;
                currentBetIndex++;
                // Up wraps from 158 to 0, and Down wraps from 0 to 158.
                if (currentBetIndex > 158)
                {
                    currentBetIndex = 0;
                }
                glowButtonsBgOnKeyboard(currentBetIndex, true);
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                resetArrayInPrevBetState();
                CancelInvoke("getInputInContinuousBetKeyBoard");
                glowButtonsBgOnKeyboard(currentBetIndex, false);
                lastBetIndex = currentBetIndex;
                currentBetIndex--;
                if (currentBetIndex < 0)
                {
                    currentBetIndex = 158;
                }
                glowButtonsBgOnKeyboard(currentBetIndex, true);
            }
            else if (Input.GetKeyDown(KeyCode.Tab) || Input.GetKeyDown(KeyCode.RightArrow))
            {
                resetArrayInPrevBetState();
                CancelInvoke("getInputInContinuousBetKeyBoard");
                glowButtonsBgOnKeyboard(currentBetIndex, false);
                // IndexOf returns -1 for a slot missing from the list, so Tab then lands on
                // position 0, which is slot 2.
                currentArrayIndexOfTap = Array.IndexOf(indexArrayForTap, currentBetIndex);
                currentArrayIndexOfTap++;
                if (currentArrayIndexOfTap >= indexArrayForTap.Length)
                {
                    currentArrayIndexOfTap = 0;
                }
                currentBetIndex = indexArrayForTap[currentArrayIndexOfTap];
                glowButtonsBgOnKeyboard(currentBetIndex, true);
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                resetArrayInPrevBetState();
                CancelInvoke("getInputInContinuousBetKeyBoard");
                glowButtonsBgOnKeyboard(currentBetIndex, false);
                // For a slot missing from the list, -1 becomes -2, which wraps to the last entry,
                // slot 158.
                currentArrayIndexOfTap = Array.IndexOf(indexArrayForTap, currentBetIndex);
                currentArrayIndexOfTap--;
                if (currentArrayIndexOfTap < 0)
                {
                    currentArrayIndexOfTap = indexArrayForTap.Length - 1;
                }
                currentBetIndex = indexArrayForTap[currentArrayIndexOfTap];
                glowButtonsBgOnKeyboard(currentBetIndex, true);
            }
            else if (Input.GetKeyDown(KeyCode.B))
            {
                resetArrayInPrevBetState();
                // Bets once immediately, then every 0.1 s through getInputInContinuousBetKeyBoard
                // until B is released or betting closes.
                betInputWorkOnKeyboard();
                InvokeRepeating(nameof(getInputInContinuousBetKeyBoard), 0.1f, 0.1f);
            }
        }
        else if (wheelState == WHEEL_STATE.E_TakeCoins)
        {
            if (Input.GetKeyDown(KeyCode.Space) || Input.GetKeyDown(KeyCode.KeypadPeriod))
            {
                inputWorkAfterWin();
            }
        }
        // Escape is acted on at key release and sends the close request through doCloseWork.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            doCloseWork();
        }
        // Releasing B stops the keyboard repeat and the hold glow, whatever the phase.
        if (Input.GetKeyUp(KeyCode.B))
        {
            isSetGlow = false;
            CancelInvoke("getInputInContinuousBetKeyBoard");
        }
    }
    /// <summary>
    /// Adds one chip of betCoins to the focused slot under the same limits as a tap. The slot total
    /// must stay at or below 5000, the balance must exceed both betCoins and Min_balance, and time
    /// must be above 10. The chip leaves the balance at once, and no glow is shown.
    /// </summary>
    private void betInputWorkOnKeyboard()
    {
        RouletteBetButtonDetails button_Details = betButtonsList[currentBetIndex].GetComponent<RouletteBetButtonDetails>();
        if (button_Details != null && betValueList[currentBetIndex] + betCoins <= 5000 && GS.Inst._userData.TotalChips > betCoins && GS.Inst._userData.TotalChips > Min_balance && time > 10)
        {
            betValueList[currentBetIndex] += betCoins;
            totalBetValue += betCoins;
            GS.Inst._userData.TotalChips -= betCoins;
            playSound(SOUNDS.E_Bet);
            updateMinBet();
            button_Details.betUpdate(betValueList[currentBetIndex]);
            updateText();
        }
        else
        {
            // A refused chip shows message 11 when the slot would pass 5000, otherwise message 1
            // while betting is open. For example, 4995 plus a 10-chip coin makes 5005, which gives
            // message 11. Once time is 10 or less, a refusal shows nothing.
            if (button_Details != null && betValueList[currentBetIndex] + betCoins > 5000)
            {
                updateTexts(TEXTS.E_Msg, 11);
            }
            else if (button_Details != null && time > 10)
            {
                updateTexts(TEXTS.E_Msg, 1);
            }
        }
    }
    /// <summary>
    /// Repeat target for holding B. It uses the hold variant betInputWorkCB, so the slot's glow
    /// starts once and stays on until the hold ends.
    /// </summary>
    private void getInputInContinuousBetKeyBoard()
    {
        Transform _transform = betButtonsList[currentBetIndex];
        betInputWorkCB(currentBetIndex, _transform);
    }
    /// <summary>
    /// Advances the phases that wait on animations. During betting and counter it completes chart
    /// zooms. In E_ReadyForSpin it waits for the camera zoom-in, places the wheel for randomNumber,
    /// and starts the wheel, ball and spin sound. E_Spining polls for the stop, and E_AfterSpin
    /// waits for the zoom-out before choosing take or betting.
    /// </summary>
    private void gameStateManager()
    {
        switch (wheelState)
        {
            case WHEEL_STATE.E_BetTime:
            case WHEEL_STATE.E_Counter:
                chartZoomingAnimation();
                break;
            case WHEEL_STATE.E_ReadyForSpin:
                // With wheel zoom off the zoom-in clip never started, so IsPlaying is false and
                // the spin begins on the next frame.
                if (!rouletteCameraAnimation.IsPlaying(cameraZoomIn.name))
                {
                    // The result angle is set on Weel before the spin clips start.
                    setWeelOnLastStatus();
                    rouletteWheelAnimation.Play(WheelAntiClockWiseClip.name);
                    RouletteBallAnimation.Play(BallClockWiseClip.name);
                    spiningAudioSource.Play();
                    wheelState = WHEEL_STATE.E_Spining;
                }
                break;
            case WHEEL_STATE.E_Spining:
                isWheelStop();
                break;
            case WHEEL_STATE.E_AfterSpin:
                if (!rouletteCameraAnimation.IsPlaying(cameraZoomOut.name))
                {
                    transparantBg.SetActive(false);
                    // After a loss, checkForWiningNumber has already reset the stakes through
                    // resetOnLose, so play can return straight to betting.
                    if (isWinBet)
                    {
                        wheelState = WHEEL_STATE.E_TakeCoins;
                    }
                    else
                    {
                        wheelState = WHEEL_STATE.E_BetTime;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Routes a tap or click by the hit object's name. Exit is handled in any phase, and wheel zoom
    /// only during betting or counter. Other names go to bet-time routing, or in E_TakeCoins to the
    /// take button.
    /// </summary>
    private void inputWork()
    {
        switch (hit.transform.name)
        {
            case "ExitButton":
                // Exit lights its renderer for 0.2 s, and the coroutine then calls doCloseWork.
                StartCoroutine(glowButtons(exitButtonRender, true));
                break;
            case "WheelZoomButton":
                if (wheelState == WHEEL_STATE.E_BetTime || wheelState == WHEEL_STATE.E_Counter)
                {
                    // Turning zoom off while the chart is fully zoomed in first starts the chart's
                    // zoom-out clip and sets E_SingleBetChartZoomOut.
                    if (isWheelZomming && chart == CHART.E_Single)
                    {
                        playChartZoomAnimations(betChartAnimation, chartZoomOut, CHART.E_SingleBetChartZoomOut, true);
                        if (!isWheelZomming)
                        {
                            betChartCollider.localPosition = new Vector3(0, 0, -2);
                        }
                    }
                    // After the toggle the label shows the new mode. When zoom comes back on, the
                    // collider returns to z = -2, and a chart still in E_Single drops straight to
                    // E_None without a clip.
                    isWheelZomming = !isWheelZomming;
                    if (isWheelZomming)
                        getLangValue("WheelZoomOn", zoomButtonTxt);
                    else
                        getLangValue("WheelZoomOff", zoomButtonTxt);
                    if (isWheelZomming)
                    {
                        betChartCollider.localPosition = new Vector3(0, 0, -2);
                        if (chart == CHART.E_Single)
                        {
                            chart = CHART.E_None;
                        }
                    }
                }
                break;
            default:
                switch (wheelState)
                {
                    case WHEEL_STATE.E_BetTime:
                        inputWorkInBetTime();
                        break;
                    case WHEEL_STATE.E_TakeCoins:
                        if (hit.transform.name=="TakeButton")
                        {
                            inputWorkAfterWin();
                        }
                        break;
                }
                break;
        }
    }
    /// <summary>
    /// Handles a tap on any object whose name contains '_', which covers both bet slots and coins.
    /// The number after the last '_' is taken as the slot index; for example, a name ending "_46"
    /// bets on slot 46.
    /// </summary>
    private void getInputFromString()
    {
        Transform _hit = hit.transform;
        if (chart == CHART.E_Single && _hit.GetComponent<RouletteBetButtonDetails>() != null)
        {
            resetArrayInPrevBetState();
            // Bets are accepted only on a bet slot while the chart is fully zoomed in
            // (CHART.E_Single). Otherwise, a tap only reaches the chip check.
            currentBetIndex = System.Convert.ToInt32(_hit.transform.name.Substring(_hit.transform.name.LastIndexOf('_') + 1));
            betInputWork(currentBetIndex, _hit);
            // Keeps betting every 0.1 s on the last raycast hit until a touch or mouse event
            // cancels it or betting closes. This first chip uses the short-flash path, and the
            // repeats use betInputWorkCB.
            InvokeRepeating(nameof(getInputInContinuousBet), 0.1f, 0.1f);
        }
        // Coin handling runs for every such tap, so a coin can be picked whatever the chart's zoom
        // state.
        coinInputHandle(_hit);
    }
    /// <summary>
    /// Repeat target for tap holds. It re-reads hit, the last raycast result, and bets on it only
    /// while the chart stays in E_Single. The slot index is parsed from the name as in
    /// getInputFromString.
    /// </summary>
    private void getInputInContinuousBet()
    {
        Transform _hit = hit.transform;
        if (_hit != null)
        {
            if (chart == CHART.E_Single)
            {
                resetArrayInPrevBetState();
                var index = System.Convert.ToInt32(_hit.transform.name.Substring(_hit.transform.name.LastIndexOf('_') + 1));
                betInputWorkCB(index, _hit);
            }
        }
    }
    /// <summary>
    /// Bet-time tap routing. The chart collider zooms the chart in, the three named buttons confirm
    /// or cancel, the table background is ignored, and names containing '_' go on to slot or coin
    /// handling.
    /// </summary>
    private void inputWorkInBetTime()
    {
        switch (hit.transform.name)
        {
            case "BetChartCollider":
                // Zooms in only from the unzoomed state. With wheel zoom on, the wheel camera goes
                // off while the chart clip plays. With zoom off, no clip plays, the camera stays
                // on and the collider moves to z = 2.
                if (chart == CHART.E_None)
                {
                    resetArrayInPrevBetState();
                    if (isWheelZomming)
                    {
                        rouletteCamera.enabled = false;
                    }
                    // The coin glow is attached to the selected coin while zoomed;
                    // isZoomAnimationsPlay detaches it after the zoom-out.
                    coinGlowObject.parent = currentSelectedCoin;
                    glowButtonsBgOnKeyboard(currentBetIndex, false);
                    playChartZoomAnimations(betChartAnimation, chartZoomIn, CHART.E_SingleBetChartZoomIn);
                    if (!isWheelZomming)
                    {
                        rouletteCamera.enabled = true;
                        betChartCollider.localPosition = new Vector3(0, 0, 2);
                    }
                }
                break;
            case "BetOkButton":
                betOkButtonWork();
                break;
            case "CancelBetButton":
                updateCancelBetButton();
                break;
            case "CancelSpecificBetButton":
                updateCancelSpecificBetButton();
                break;
            case "RouleteBg":
                break;
            default:
                if (hit.transform.name.Contains("_"))
                {
                    getInputFromString();
                }
                break;
        }
    }
    /// <summary>
    /// Works in two modes. Normally it sends the current stake once it reaches minBet, and
    /// workOnBetOk moves to E_Counter so the timer will not send it again. In previous-bet mode it
    /// restores the saved stakes, charges their sum if the balance covers it, and blinks BetOk so a
    /// second press sends them.
    /// </summary>
    private void betOkButtonWork()
    {
        if (!isPreviousBet)
        {
            // For example, with minBet 5 and three 1-chip taps, minBetValue is 3 and the press
            // does nothing.
            if (minBetValue >= minBet)
            {
                StartCoroutine(glowButtonOnClick(betOkButtonRender, btnOriginal, btnGlow));
                workOnBetOk();
                CreateBetData();
            }
        }
        else
        {
            // The saved stakes replace the current ones before they are summed.
            copyToBetArray();
            int _minBetValue = getTotalBetValue();
            // For example, if the saved stakes sum to 25 and 20 chips remain, 20 - 25 < 0, so
            // message 1 appears and the restored stakes are cleared again.
            if (GS.Inst._userData.TotalChips - _minBetValue >= 0d)
            {
                minBetValue = 0;
                totalBetValue = minBetValue =  _minBetValue;
                // The whole replayed stake is charged at once, whereas taps charge one chip at a
                // time.
                GS.Inst._userData.TotalChips -= totalBetValue;
                updateText();
                setPreviousBet();
                isPreviousBet = false;
                betOkButtonRender.sprite = btnOriginal;
                // Resetting the wheel sets isWeelReset, which ends the previous result's glow
                // blink.
                resetWeel();
                isBlinkBetOk = true;
                StartCoroutine(blinkBetOkButton());
            }
            else
            {
                isPreviousBet = false;
                updateTexts(TEXTS.E_Msg, 1);
                resetBetArrayToZero();
            }
        }
    }
    /// <summary>
    /// Take action. It moves to E_CollectingCoins, clears isWinBet so blinkTakeBetButton stops with
    /// the button left visible, and sends the claim. The payout animation itself is started by
    /// TakeSuccessfully.
    /// </summary>
    private void inputWorkAfterWin()
    {
        playSound(SOUNDS.E_Coin);
        wheelState = WHEEL_STATE.E_CollectingCoins;
        isWinBet = false;
        takeBetButtonRender.enabled = true;
        CreateTakeData();
    }
    /// <summary>
    /// Selects a chip when the hit's name starts with "Coin" before its first '_' and is not the
    /// current coin. The number after the last '_' becomes betCoins; for example, "Coin_10" sets
    /// 10. Callers pass only names containing '_', which keeps the Substring in range.
    /// </summary>
    private void coinInputHandle(Transform hitTransform)
    {
        var text = hitTransform.name.Substring(0, hitTransform.name.IndexOf('_'));
        if (hitTransform != currentSelectedCoin.transform && text == "Coin")
        {
            currentSelectedCoin = hitTransform;
            playSound(SOUNDS.E_Coin);
            betCoins = System.Convert.ToInt32(hitTransform.name.Substring(hitTransform.name.LastIndexOf('_') + 1));
            // The glow moves to the new coin's position.
            coinGlowObject.position = hitTransform.position;
        }
    }
    /// <summary>
    /// Single-tap bet with the same limits as the keyboard bet. It also flashes the pocket
    /// backgrounds in arrayOfRelatedIndex, and the button's own glow if it has one, for 0.2 s. The
    /// chip leaves the balance at once, but the server learns of the stake only when CreateBetData
    /// runs.
    /// </summary>
    private void betInputWork(int index, Transform hitTransform)
    {
        RouletteBetButtonDetails button_Details = hitTransform.GetComponent<RouletteBetButtonDetails>();
        // The balance must exceed betCoins strictly. With 10 chips left and a 10-chip coin, the
        // tap is refused and message 1 is shown.
        if (button_Details != null && betValueList[index] + betCoins <= 5000 && GS.Inst._userData.TotalChips > betCoins && GS.Inst._userData.TotalChips > Min_balance && time > 10)
        {
            betValueList[index] += betCoins;
            totalBetValue += betCoins;
            GS.Inst._userData.TotalChips -= betCoins;
            playSound(SOUNDS.E_Bet);
            glowButtons(button_Details.arrayOfRelatedIndex);
            if (button_Details.ButtonGlowRender != null)
            {
                StartCoroutine(glowButtons(button_Details.ButtonGlowRender));
            }
            updateMinBet();
            button_Details.betUpdate(betValueList[index]);
            updateText();
        }
        else
        {
            if (button_Details != null && betValueList[index] + betCoins > 5000)
            {
                updateTexts(TEXTS.E_Msg, 11);
            }
            else if (button_Details != null && time > 10)
            {
                updateTexts(TEXTS.E_Msg, 1);
            }
        }
    }
    /// <summary>
    /// Hold variant of betInputWork. Its glow coroutines start only on the first accepted chip of a
    /// hold, guarded by isSetGlow, and keep the glow on until a release, slide or close clears that
    /// flag. Limits and messages match betInputWork.
    /// </summary>
    private void betInputWorkCB(int index, Transform hitTransform)
    {
        RouletteBetButtonDetails button_Details = hitTransform.GetComponent<RouletteBetButtonDetails>();
        if (button_Details != null && betValueList[index] + betCoins <= 5000 && GS.Inst._userData.TotalChips > betCoins && GS.Inst._userData.TotalChips > Min_balance && time > 10)
        {
            playSound(SOUNDS.E_Bet);
            betValueList[index] += betCoins;
            totalBetValue += betCoins;
            GS.Inst._userData.TotalChips -= betCoins;
            if (!isSetGlow)
            {
                isSetGlow = true;
                StartCoroutine(glowButtonBgCB(button_Details.arrayOfRelatedIndex));
                if (button_Details.ButtonGlowRender != null)
                {
                    StartCoroutine(glowButtonsCB(button_Details.ButtonGlowRender));
                }
            }
            updateMinBet();
            button_Details.betUpdate(betValueList[index]);
            updateText();
        }
        else
        {
            if (button_Details != null && betValueList[index] + betCoins > 5000)
            {
                updateTexts(TEXTS.E_Msg, 11);
            }
            else if (button_Details != null && time > 10)
            {
                updateTexts(TEXTS.E_Msg, 1);
            }
        }
    }
    /// <summary>
    /// Adds the chip just placed to minBetValue. The first time the total reaches minBet, message
    /// 16 appears and the BetOk blink starts; isBlinkBetOk prevents a second blink coroutine. For
    /// example, with minBet 5 and 2-chip coins, totals 2 and 4 show message 7, and 6 starts the
    /// blink.
    /// </summary>
    private void updateMinBet()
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
    /// Refreshes the score, total bet and win labels from the current values.
    /// </summary>
    private void updateText()
    {
        updateTexts(TEXTS.E_Score);
        updateTexts(TEXTS.E_Bet);
        updateTexts(TEXTS.E_Win);
    }
    /// <summary>
    /// Cancels all stakes while betting is open. It refunds totalBetValue to the balance, zeroes
    /// both totals and every slot, clears the slot displays, and resets isBlinkBetOk so reaching
    /// the minimum again restarts the blink.
    /// </summary>
    private void updateCancelBetButton()
    {
        if (time > 10)
        {
            StartCoroutine(glowButtonOnClick(cancelButtonRenderer, cancelBtnOriginal, cancelBtnGlow));
            // The refund uses totalBetValue, which the bet methods raise by the same amount they
            // take from the balance for each chip.
            GS.Inst._userData.TotalChips = GS.Inst._userData.TotalChips + totalBetValue;
            scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");
            totalBetValue = 0;
            totalBetText.text = "";
            minBetValue = 0;
            isBlinkBetOk = false;
            resetBetArrayToZero();
            resetCharts();
        }
    }
    /// <summary>
    /// Refunds only the focused slot, currentBetIndex, which keyboard moves and the last tapped
    /// slot set. For example, if the slot holds 30 of a 50 total, the balance gains 30 and the
    /// label shows 20. Dropping below minBet clears isBlinkBetOk, which ends the blink at its next
    /// check.
    /// </summary>
    private void updateCancelSpecificBetButton()
    {
        if (time > 10)
        {
            if (betValueList[currentBetIndex] > 0)
            {
                StartCoroutine(glowButtonOnClick(cancelSpecificBetButtonRenderer, cancelBtnOriginal, cancelBtnGlow));
                GS.Inst._userData.TotalChips = GS.Inst._userData.TotalChips + betValueList[currentBetIndex];
                totalBetValue -= betValueList[currentBetIndex];
                minBetValue -= betValueList[currentBetIndex];
                scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");
                betValueList[currentBetIndex] = 0;
                totalBetText.text = totalBetValue.ToString();
                RouletteBetButtonDetails button_Details = betButtonsList[currentBetIndex].GetComponent<RouletteBetButtonDetails>();
                if (button_Details != null)
                {
                    button_Details.resetBetButton();
                }
                if (minBetValue < minBet)
                {
                    isBlinkBetOk = false;
                }
            }
        }
        // The focused slot's glow is turned off even when nothing was refunded or betting is
        // closed.
        glowButtonsBgOnKeyboard(currentBetIndex, false);
    }
    /// <summary>
    /// Mouse variant of the specific cancel. While betting is open in E_BetTime, a chart-collider
    /// hit zooms the chart in as a tap does. A slot name makes that slot current and refunds its
    /// stake, with the same bookkeeping as updateCancelSpecificBetButton but without the button
    /// flash.
    /// </summary>
    private void updateCancelSpecificBetOnMouse()
    {
        Transform _hitTransform = hit.transform;
        if (time > 10)
        {
            if (wheelState == WHEEL_STATE.E_BetTime)
            {
                switch (_hitTransform.name)
                {
                    case "BetChartCollider":
                        if (chart == CHART.E_None)
                        {
                            resetArrayInPrevBetState();
                            if (isWheelZomming)
                            {
                                rouletteCamera.enabled = false;
                            }
                            coinGlowObject.parent = currentSelectedCoin;
                            glowButtonsBgOnKeyboard(currentBetIndex, false);
                            playChartZoomAnimations(betChartAnimation, chartZoomIn, CHART.E_SingleBetChartZoomIn);
                            if (!isWheelZomming)
                            {
                                rouletteCamera.enabled = true;
                                betChartCollider.localPosition = new Vector3(0, 0, 2);
                            }
                        }
                        break;
                    default:
                        if (_hitTransform.name.Contains("_"))
                        {
                            var index = System.Convert.ToInt32(_hitTransform.name.Substring(_hitTransform.name.LastIndexOf('_') + 1));
                            currentBetIndex = index;
                            if (time > 10)
                            {
                                if (betValueList[currentBetIndex] > 0)
                                {
                                    GS.Inst._userData.TotalChips = GS.Inst._userData.TotalChips + betValueList[currentBetIndex];
                                    totalBetValue -= betValueList[currentBetIndex];
                                    minBetValue -= betValueList[currentBetIndex];
                                    scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");
                                    betValueList[currentBetIndex] = 0;
                                    totalBetText.text = totalBetValue.ToString();
                                    RouletteBetButtonDetails button_Details = betButtonsList[currentBetIndex].GetComponent<RouletteBetButtonDetails>();
                                    if (button_Details != null)
                                    {
                                        button_Details.resetBetButton();
                                    }
                                    if (minBetValue < minBet)
                                    {
                                        isBlinkBetOk = false;
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Completes a chart zoom once its clip has stopped. Zoom-in leads to E_Single; zoom-out leads
    /// to E_None and also re-enables the wheel camera and detaches the coin glow.
    /// </summary>
    private void chartZoomingAnimation()
    {
        switch (chart)
        {
            case CHART.E_SingleBetChartZoomIn:
                isZoomAnimationsPlay(betChartAnimation, chartZoomIn, CHART.E_Single);
                break;
            case CHART.E_SingleBetChartZoomOut:
                isZoomAnimationsPlay(betChartAnimation, chartZoomOut, CHART.E_None,true);
                break;
        }
    }
    /// <summary>
    /// Starts a chart zoom. The clip plays only when wheel zoom is on, but the chart state always
    /// moves to chartEnum, so with zoom off chartZoomingAnimation finishes the transition on the
    /// next frame.
    /// </summary>
    private void playChartZoomAnimations(Animation chartAnimation, AnimationClip chartAnimationClip, CHART chartEnum, bool isFromZoomOptn = false)
    {
        if (chartAnimation != null)
        {
            if (isWheelZomming)
            {
                chartAnimation.Play(chartAnimationClip.name);
            }
            chart = chartEnum;
        }
    }
    /// <summary>
    /// Sets chart to chartEnum once the clip is no longer playing. A true isDoubleTriple also
    /// switches the wheel camera on and unparents the coin glow.
    /// </summary>
    private void isZoomAnimationsPlay(Animation chartAnimation, AnimationClip chartAnimationClip, CHART chartEnum, bool isDoubleTriple = false)
    {
        if (!chartAnimation.IsPlaying(chartAnimationClip.name))
        {
            chart = chartEnum;
            if (isDoubleTriple)
            {
                rouletteCamera.enabled = true;
                coinGlowObject.parent = null;
            }
        }
    }
    /// <summary>
    /// Pushes each slot's stake from betValueList to its button display, skipping buttons without
    /// RouletteBetButtonDetails. The balance is not touched.
    /// </summary>
    private void setPreviousBet()
    {
        for (int i = 0; i < betButtonsList.Length; i++)
        {
            RouletteBetButtonDetails button_Details = betButtonsList[i].GetComponent<RouletteBetButtonDetails>();
            if (button_Details != null)
            {
                button_Details.betUpdate(betValueList[i]);
            }
        }
    }
    /// <summary>
    /// Clears the stake display on all bet buttons; betValueList itself is left unchanged.
    /// </summary>
    private void resetCharts()
    {
        for (int i = 0; i < betButtonsList.Length; i++)
        {
            RouletteBetButtonDetails button_Details = betButtonsList[i].GetComponent<RouletteBetButtonDetails>();
            if (button_Details != null)
            {
                button_Details.resetBetButton();
            }
        }
    }
    /// <summary>
    /// Handle to the running countdown, so StartGameTimer can stop it before starting another.
    /// </summary>
    Coroutine timerCoroutine;
    /// <summary>
    /// Restarts the countdown from the current time, so callers set time first. isJoin mutes only
    /// the first tick's sound.
    /// </summary>
    private void StartGameTimer(bool isJoin)
    {
        if (timerCoroutine != null)
        {
            StopCoroutine(timerCoroutine);
        }

        timerCoroutine = StartCoroutine(mainTimer(isJoin));
    }
    /// <summary>
    /// Counts time down once per second until it passes 0. Each pass shows the time, waits a
    /// second, reacts to the value it showed, then decrements. For example, from 12 it shows 12, 11
    /// and 10, and the 10 case closes betting a second after 10 appears. Bets already fail when 10
    /// is shown, because they need time above 10.
    /// </summary>
    private IEnumerator mainTimer(bool isJoin)
    {
        bool _isJoin = isJoin;
        while (time >= 0)
        {
            playSound(SOUNDS.E_Counter, _isJoin);
            updateTexts(TEXTS.E_Time);
            yield return new WaitForSeconds(1.0f);
            switch (time)
            {
                case 0:
                    timeCounterIsZero();
                    // At 0 the loop then decrements to -1, which ends the coroutine.
                    yield return null;
                    break;
                case 10:
                    // Stops tap and key repeats so no chip can land after betting closes.
                    isContinuousBet = false;
                    isSetGlow = false;
                    CancelInvoke(nameof(getInputInContinuousBet));
                    CancelInvoke(nameof(getInputInContinuousBetKeyBoard));
                    timeCounterIsTen();
                    break;
                case 15:
                    // Starts the timer blink, which then runs while time stays above 10.
                    StartCoroutine(blinkTimerBg());
                    break;
            }
            time--;
            // Only the first tick after a join is muted.
            _isJoin = false;
        }
    }
    /// <summary>
    /// Closes betting. Nothing happens while a win waits to be taken or is being collected. An
    /// unanswered previous-bet offer is dropped and the round runs as a demo. A stake under minBet
    /// is refunded and the round runs as a demo. A stake that meets minBet and is still in
    /// E_BetTime is sent now; a stake already confirmed with BetOk is in E_Counter and is not sent
    /// again.
    /// </summary>
    private void timeCounterIsTen()
    {
        if (wheelState != WHEEL_STATE.E_TakeCoins && wheelState != WHEEL_STATE.E_CollectingCoins)
        {
            updateTexts(TEXTS.E_Msg, 2);
            // A wheel left set by the last spin is reset, which stops its win glow.
            if (!isWeelReset)
            {
                resetWeel();
            }
            if (isPreviousBet)
            {
                resetArrayInPrevBetState();
                isDemoSpin = true;
                minBetValue = 0;
                // workOnBetOk only changes the phase and zooms out the chart; nothing is sent for
                // a demo round.
                workOnBetOk();
            }
            else
            {
                if (minBetValue < minBet)
                {
                    isDemoSpin = true;
                    // The stake under the minimum is not sent: its chips go back to the balance and
                    // off the slots, so the next bet does not carry them.
                    GS.Inst._userData.TotalChips += totalBetValue;
                    minBetValue = totalBetValue = 0;
                    updateText();
                    resetLastBetArrayToZero();
                    resetBetArrayToZero();
                    resetCharts();
                    workOnBetOk();
                }
                else if (minBetValue >= minBet)
                {
                    // Only an unconfirmed stake is sent here, because BetOk has already moved a
                    // confirmed one to E_Counter.
                    if (wheelState == WHEEL_STATE.E_BetTime)
                    {
                        workOnBetOk();
                        CreateBetData();
                    }
                }
            }
        }
    }
    /// <summary>
    /// At zero, an untaken win shows message 5, and a collect in progress sets
    /// isNumberInCollectingState.
    /// </summary>
    private void timeCounterIsZero()
    {
        switch (wheelState)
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
    /// Called before any new bet action. It drops a pending previous-bet offer and resets the wheel
    /// if the last spin left it set.
    /// </summary>
    private void resetArrayInPrevBetState()
    {
        if (isPreviousBet)
        {
            resetValuesOnZero();
        }
        if (!isWeelReset)
        {
            resetWeel();
        }
    }
    /// <summary>
    /// Leaves previous-bet mode. It zeroes both stake totals, restores BetOk's sprite, copies
    /// betValueList into betLastValueList and then clears betValueList. The balance is not changed.
    /// </summary>
    private void resetValuesOnZero()
    {
        minBetValue = 0;
        totalBetValue = 0;
        isPreviousBet = false;
        betOkButtonRender.sprite = btnOriginal;
        copyToLastBetArray();
        resetBetArrayToZero();
    }
    /// <summary>
    /// Clears the saved copy, then overwrites it with all 159 current stakes.
    /// </summary>
    private void copyToLastBetArray()
    {
        resetLastBetArrayToZero();
        Array.Copy(betValueList, betLastValueList, betValueList.Length);
    }
    /// <summary>
    /// Clears the current stakes, then overwrites them with the saved copy.
    /// </summary>
    private void copyToBetArray()
    {
        resetBetArrayToZero();
        Array.Copy(betLastValueList, betValueList, betValueList.Length);
    }
    /// <summary>
    /// Sum of all slot stakes as an int, so the float totals that receive it carry no fraction.
    /// </summary>
    private int getTotalBetValue()
    {
        return betValueList.Sum();
    }
    private void resetLastBetArrayToZero()
    {
        Array.Clear(betLastValueList, 0, betLastValueList.Length);
    }
    private void resetBetArrayToZero()
    {
        Array.Clear(betValueList, 0, betValueList.Length);
    }
    /// <summary>
    /// Moves to E_Counter, which blocks further chips and the timer's auto-send and ends
    /// blinkBetOkButton at its next check. It also unglows the focused slot and starts the chart
    /// zoom-out if the chart is zoomed in. Sending is left to the caller.
    /// </summary>
    private void workOnBetOk()
    {
        wheelState = WHEEL_STATE.E_Counter;
        glowButtonsBgOnKeyboard(currentBetIndex, false);
        if (chart == CHART.E_Single)
        {
            playChartZoomAnimations(betChartAnimation, chartZoomOut, CHART.E_SingleBetChartZoomOut);
            if (!isWheelZomming)
            {
                betChartCollider.localPosition = new Vector3(0, 0, -2);
            }
        }
    }
    /// <summary>
    /// Returns the ball to its rest rotation and marks the wheel reset, which ends glowBetOnWin.
    /// </summary>
    private void resetWeel()
    {
        ballClockWise.localRotation = Quaternion.identity;
        isStoped = false;
        isWeelReset = true;
    }
    /// <summary>
    /// Resets the table after a lost round. It saves the stakes into betLastValueList, clears
    /// stakes, totals and slot displays, returns to E_BetTime, and enters previous-bet mode, whose
    /// blinking BetOk offers the replay.
    /// </summary>
    private void resetOnLose()
    {        
        copyToLastBetArray();
        resetBetArrayToZero();
        totalBetValue = minBetValue = 0;
        resetCharts();
        updateText();
        wheelState = WHEEL_STATE.E_BetTime;
        isPreviousBet = true;
        StartCoroutine(blinkPrevBetButton());
    }
    /// <summary>
    /// Prepares a spin. It clears the stop flag, shows the dimmer (only with zoom on) and the
    /// animated logo, shows message 8, marks the wheel as not reset, and starts the camera zoom-in
    /// while entering E_ReadyForSpin.
    /// </summary>
    private void setWeelForRotation()
    {
        isStoped = false;
        if (isWheelZomming)
        {
            transparantBg.SetActive(true);
        }
        animatedLogo.SetActive(true);
        updateTexts(TEXTS.E_Msg, 8);
        isWeelReset = false;
        playWheelAnimation(rouletteCameraAnimation, cameraZoomIn, WHEEL_STATE.E_ReadyForSpin);
    }
    /// <summary>
    /// Handles the stop once per spin, when both spin clips have ended. It resets the spin parts to
    /// identity, swaps the spin sound for the stop sound, scores the result, adds it to the
    /// last-five row and schedules the zoom-out.
    /// </summary>
    private void isWheelStop()
    {
        if (!RouletteBallAnimation.IsPlaying(BallClockWiseClip.name) && !rouletteWheelAnimation.IsPlaying(WheelAntiClockWiseClip.name) && !isStoped)
        {
            WeelAntiClockWise.localRotation = ballClockWise.localRotation = Quaternion.identity;
            spiningAudioSource.Stop();
            playSound(SOUNDS.E_WheelStop);
            isStoped = true;
            animatedLogo.SetActive(false);
            checkForWiningNumber();
            UpdateLastFiveData();
            StartCoroutine(playZoomOutAnimation());
        }
    }
    /// <summary>
    /// Turns Weel to 9.473684 degrees times angleArray[randomNumber]. For example, randomNumber 0
    /// reads 28, which gives about 265.26 degrees. rouletteWheel gets a random whole angle from 0
    /// to 359, because integer Random.Range excludes its maximum. A randomNumber above 37 throws.
    /// </summary>
    private void setWeelOnLastStatus()
    {
        float angle = 9.473684f;
        angle *= angleArray[randomNumber];
        Weel.localRotation = Quaternion.Euler(0, 0, angle);
        rouletteWheel.localRotation = Quaternion.Euler(0, 0, UnityEngine.Random.Range(0, 360));
        lastPostion = randomNumber;
        isWheelSet = true;
    }
    /// <summary>
    /// Leaves the stopped wheel in view for 1.5 s before zooming out into E_AfterSpin.
    /// </summary>
    private IEnumerator playZoomOutAnimation()
    {
        yield return new WaitForSeconds(1.5f);
        playWheelAnimation(rouletteCameraAnimation, cameraZoomOut, WHEEL_STATE.E_AfterSpin);
    }
    /// <summary>
    /// The camera counterpart of playChartZoomAnimations: the clip plays only with zoom on, but the
    /// state changes either way as long as the animation and clip exist.
    /// </summary>
    private void playWheelAnimation(Animation animationObj, AnimationClip animationClip, WHEEL_STATE state)
    {
        if (animationObj != null && animationClip != null)
        {
            if (isWheelZomming)
            {
                animationObj.Play(animationClip.name);
            }
            wheelState = state;
        }
    }
    /// <summary>
    /// Moves to state once the clip has finished. A missing animation or clip leaves the state
    /// unchanged.
    /// </summary>
    private void isWheelAnimationPlaying(Animation animationObj, AnimationClip animationClip, WHEEL_STATE state)
    {
        if (animationObj != null && animationClip != null && !animationObj.IsPlaying(animationClip.name))
        {
            wheelState = state;
        }
    }
    /// <summary>
    /// Scores randomNumber against the stakes and reacts. A demo spin clears its flag and shows
    /// message 7 with no win handling. A real loss shows message 17 and saves the stakes for replay
    /// through resetOnLose. A win shows message 3, plays the win sound and blinks the take button.
    /// </summary>
    public void checkForWiningNumber()
    {
        fun_calculate_winning();
        if (!isDemoSpin)
        {
            updateTexts(TEXTS.E_Win);
            if (isWinBet)
            {
                updateTexts(TEXTS.E_Msg, 3);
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
    /// Replaces winBetValue with the win_amount field after trimming the characters in
    /// Casino_Config.Inst.trim_char_arry. int.Parse throws FormatException on a value that is not a
    /// whole number.
    /// </summary>
    internal void SetWinData(JSONObject data)
    {
        winBetValue=int.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
    }
    /// <summary>
    /// Adds the payouts for randomNumber to winBetValue, on top of its current value, through one
    /// fun_win method per pocket; values outside 0 to 37 add nothing. Across those methods, slots
    /// 147/148/149 pay 3x on pockets 1, 4, 7…, 2, 5, 8… and 3, 6, 9…; 150/151/152 pay 3x on 1–12,
    /// 13–24 and 25–36; 153 and 158 pay 2x on 1–18 and 19–36; 154 and 157 pay 2x on even and odd
    /// pockets; 155 and 156 pay 2x on the redNumbers and blackNumbers pockets.
    /// </summary>
    private void fun_calculate_winning()
    {
        switch (randomNumber)
        {
            case 0:
                fun_win0();
                break;
            case 1:
                fun_win1();
                break;
            case 2:
                fun_win2();
                break;
            case 3:
                fun_win3();
                break;
            case 4:
                fun_win4();
                break;
            case 5:
                fun_win5();
                break;
            case 6:
                fun_win6();
                break;
            case 7:
                fun_win7();
                break;
            case 8:
                fun_win8();
                break;
            case 9:
                fun_win9();
                break;
            case 10:
                fun_win10();
                break;
            case 11:
                fun_win11();
                break;
            case 12:
                fun_win12();
                break;
            case 13:
                fun_win13();
                break;
            case 14:
                fun_win14();
                break;
            case 15:
                fun_win15();
                break;
            case 16:
                fun_win16();
                break;
            case 17:
                fun_win17();
                break;
            case 18:
                fun_win18();
                break;
            case 19:
                fun_win19();
                break;
            case 20:
                fun_win20();
                break;
            case 21:
                fun_win21();
                break;
            case 22:
                fun_win22();
                break;
            case 23:
                fun_win23();
                break;
            case 24:
                fun_win24();
                break;
            case 25:
                fun_win25();
                break;
            case 26:
                fun_win26();
                break;
            case 27:
                fun_win27();
                break;
            case 28:
                fun_win28();
                break;
            case 29:
                fun_win29();
                break;
            case 30:
                fun_win30();
                break;
            case 31:
                fun_win31();
                break;
            case 32:
                fun_win32();
                break;
            case 33:
                fun_win33();
                break;
            case 34:
                fun_win34();
                break;
            case 35:
                fun_win35();
                break;
            case 36:
                fun_win36();
                break;
            case 37:
                fun_win37();
                break;
        }
        // Starts blinking the winning pocket's background until the wheel is reset.
        StartCoroutine(glowBetOnWin(randomNumber));
        // Any positive total counts as a win, demo spins included; checkForWiningNumber decides
        // whether to act on it.
        if (winBetValue > 0)
        {
            isWinBet = true;
        }
        else
        {
            isWinBet = false;
        }
    }

    /// <summary>
    /// Payout for pocket 37, shown as "00". Slot 2 pays 36x, slots 1 and 8 pay 18x, slots 6 and 7
    /// pay 12x, and slot 3 pays 7x. Slots 1, 3 and 6 also pay under fun_win0. For example, 10 on
    /// slot 2 and 5 on slot 3 add 360 + 35 = 395.
    /// </summary>
    private void fun_win37() // win37
    {
        if (betValueList[1] > 0)
        {
            winBetValue += betValueList[1] * 18;
        }
        if (betValueList[2] > 0)
        {
            winBetValue += betValueList[2] * 36;
        }
        if (betValueList[3] > 0)
        {
            winBetValue += betValueList[3] * 7;
        }
        if (betValueList[6] > 0)
        {
            winBetValue += betValueList[6] * 12;
        }
        if (betValueList[7] > 0)
        {
            winBetValue += betValueList[7] * 12;
        }
        if (betValueList[8] > 0)
        {
            winBetValue += betValueList[8] * 18;
        }
    }
    /// <summary>
    /// Pocket 36. Slot 146 pays 36x, 140 and 145 pay 18x, 141 pays 12x, 139 pays 9x, 135 pays 6x,
    /// 149 and 152 pay 3x, and 154, 155 and 158 pay 2x. For example, 4 on 146 and 10 on 158 add 144
    /// + 20 = 164.
    /// </summary>
    private void fun_win36() // win36
    {
        if (betValueList[135] > 0)
        {
            winBetValue += betValueList[135] * 6;
        }
        if (betValueList[139] > 0)
        {
            winBetValue += betValueList[139] * 9;
        }
        if (betValueList[140] > 0)
        {
            winBetValue += betValueList[140] * 18;
        }
        if (betValueList[141] > 0)
        {
            winBetValue += betValueList[141] * 12;
        }
        if (betValueList[145] > 0)
        {
            winBetValue += betValueList[145] * 18;
        }
        if (betValueList[146] > 0)
        {
            winBetValue += betValueList[146] * 36;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 35, with thirteen paying slots. Slot 144 pays 36x, while 138, 143 and 145 pay 18x.
    /// For example, one chip each on 144, 139 and 157 adds 36 + 9 + 2 = 47.
    /// </summary>
    private void fun_win35() // win35
    {
        if (betValueList[135] > 0)
        {
            winBetValue += betValueList[135] * 6;
        }
        if (betValueList[137] > 0)
        {
            winBetValue += betValueList[137] * 9;
        }
        if (betValueList[138] > 0)
        {
            winBetValue += betValueList[138] * 18;
        }
        if (betValueList[139] > 0)
        {
            winBetValue += betValueList[139] * 9;
        }
        if (betValueList[141] > 0)
        {
            winBetValue += betValueList[141] * 12;
        }
        if (betValueList[143] > 0)
        {
            winBetValue += betValueList[143] * 18;
        }
        if (betValueList[144] > 0)
        {
            winBetValue += betValueList[144] * 36;
        }
        if (betValueList[145] > 0)
        {
            winBetValue += betValueList[145] * 18;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 34. Slot 142 pays 36x and 136 pays 18x. For example, 5 chips on each of those slots
    /// add 180 + 90 = 270.
    /// </summary>
    private void fun_win34() // win34
    {
        if (betValueList[135] > 0)
        {
            winBetValue += betValueList[135] * 6;
        }
        if (betValueList[136] > 0)
        {
            winBetValue += betValueList[136] * 18;
        }
        if (betValueList[137] > 0)
        {
            winBetValue += betValueList[137] * 9;
        }
        if (betValueList[141] > 0)
        {
            winBetValue += betValueList[141] * 12;
        }
        if (betValueList[142] > 0)
        {
            winBetValue += betValueList[142] * 36;
        }
        if (betValueList[143] > 0)
        {
            winBetValue += betValueList[143] * 18;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 33. Slot 134 pays 36x. Slots 135, 139 and 140 here also pay under fun_win36, and 123,
    /// 127 and 128 also pay under fun_win30. For example, 10 chips on 135 add 60.
    /// </summary>
    private void fun_win33() // win33
    {
        if (betValueList[123] > 0)
        {
            winBetValue += betValueList[123] * 6;
        }
        if (betValueList[127] > 0)
        {
            winBetValue += betValueList[127] * 9;
        }
        if (betValueList[128] > 0)
        {
            winBetValue += betValueList[128] * 18;
        }
        if (betValueList[129] > 0)
        {
            winBetValue += betValueList[129] * 12;
        }
        if (betValueList[133] > 0)
        {
            winBetValue += betValueList[133] * 18;
        }
        if (betValueList[134] > 0)
        {
            winBetValue += betValueList[134] * 36;
        }
        if (betValueList[135] > 0)
        {
            winBetValue += betValueList[135] * 6;
        }
        if (betValueList[139] > 0)
        {
            winBetValue += betValueList[139] * 9;
        }
        if (betValueList[140] > 0)
        {
            winBetValue += betValueList[140] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 32, with seventeen paying slots. Slot 132 pays 36x, and 125, 127, 137 and 139 pay 9x.
    /// For example, 2 chips on 127 add 18.
    /// </summary>
    private void fun_win32() // win32
    {
        if (betValueList[123] > 0)
        {
            winBetValue += betValueList[123] * 6;
        }
        if (betValueList[125] > 0)
        {
            winBetValue += betValueList[125] * 9;
        }
        if (betValueList[126] > 0)
        {
            winBetValue += betValueList[126] * 18;
        }
        if (betValueList[127] > 0)
        {
            winBetValue += betValueList[127] * 9;
        }
        if (betValueList[129] > 0)
        {
            winBetValue += betValueList[129] * 12;
        }
        if (betValueList[131] > 0)
        {
            winBetValue += betValueList[131] * 18;
        }
        if (betValueList[132] > 0)
        {
            winBetValue += betValueList[132] * 36;
        }
        if (betValueList[133] > 0)
        {
            winBetValue += betValueList[133] * 18;
        }
        if (betValueList[135] > 0)
        {
            winBetValue += betValueList[135] * 6;
        }
        if (betValueList[137] > 0)
        {
            winBetValue += betValueList[137] * 9;
        }
        if (betValueList[138] > 0)
        {
            winBetValue += betValueList[138] * 18;
        }
        if (betValueList[139] > 0)
        {
            winBetValue += betValueList[139] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 31. Slot 130 pays 36x. Slot 124 pays 18x here and also under fun_win28. For example,
    /// 3 chips on 124 add 54.
    /// </summary>
    private void fun_win31() // win31
    {
        if (betValueList[123] > 0)
        {
            winBetValue += betValueList[123] * 6;
        }
        if (betValueList[124] > 0)
        {
            winBetValue += betValueList[124] * 18;
        }
        if (betValueList[125] > 0)
        {
            winBetValue += betValueList[125] * 9;
        }
        if (betValueList[129] > 0)
        {
            winBetValue += betValueList[129] * 12;
        }
        if (betValueList[130] > 0)
        {
            winBetValue += betValueList[130] * 36;
        }
        if (betValueList[131] > 0)
        {
            winBetValue += betValueList[131] * 18;
        }
        if (betValueList[135] > 0)
        {
            winBetValue += betValueList[135] * 6;
        }
        if (betValueList[136] > 0)
        {
            winBetValue += betValueList[136] * 18;
        }
        if (betValueList[137] > 0)
        {
            winBetValue += betValueList[137] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 30. Slot 122 pays 36x, and slot 117 pays 12x here as it does on 28 and 29. For
    /// example, 10 chips on 117 add 120.
    /// </summary>
    private void fun_win30() // win30
    {
        if (betValueList[111] > 0)
        {
            winBetValue += betValueList[111] * 6;
        }
        if (betValueList[115] > 0)
        {
            winBetValue += betValueList[115] * 9;
        }
        if (betValueList[116] > 0)
        {
            winBetValue += betValueList[116] * 18;
        }
        if (betValueList[117] > 0)
        {
            winBetValue += betValueList[117] * 12;
        }
        if (betValueList[121] > 0)
        {
            winBetValue += betValueList[121] * 18;
        }
        if (betValueList[122] > 0)
        {
            winBetValue += betValueList[122] * 36;
        }
        if (betValueList[123] > 0)
        {
            winBetValue += betValueList[123] * 6;
        }
        if (betValueList[127] > 0)
        {
            winBetValue += betValueList[127] * 9;
        }
        if (betValueList[128] > 0)
        {
            winBetValue += betValueList[128] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 29. Slot 120 pays 36x. Slot 113 pays 9x here and on 25, 26 and 28. For example, 2
    /// chips on 113 add 18.
    /// </summary>
    private void fun_win29() // win29
    {
        if (betValueList[111] > 0)
        {
            winBetValue += betValueList[111] * 6;
        }
        if (betValueList[113] > 0)
        {
            winBetValue += betValueList[113] * 9;
        }
        if (betValueList[114] > 0)
        {
            winBetValue += betValueList[114] * 18;
        }
        if (betValueList[115] > 0)
        {
            winBetValue += betValueList[115] * 9;
        }
        if (betValueList[117] > 0)
        {
            winBetValue += betValueList[117] * 12;
        }
        if (betValueList[119] > 0)
        {
            winBetValue += betValueList[119] * 18;
        }
        if (betValueList[120] > 0)
        {
            winBetValue += betValueList[120] * 36;
        }
        if (betValueList[121] > 0)
        {
            winBetValue += betValueList[121] * 18;
        }
        if (betValueList[123] > 0)
        {
            winBetValue += betValueList[123] * 6;
        }
        if (betValueList[125] > 0)
        {
            winBetValue += betValueList[125] * 9;
        }
        if (betValueList[126] > 0)
        {
            winBetValue += betValueList[126] * 18;
        }
        if (betValueList[127] > 0)
        {
            winBetValue += betValueList[127] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 28. Slot 118 pays 36x, and slot 147 pays 3x. For example, 5 chips on 147 add 15; that
    /// slot pays on the same terms for 1, 4, 7 and the rest of its set.
    /// </summary>
    private void fun_win28() // win28
    {
        if (betValueList[111] > 0)
        {
            winBetValue += betValueList[111] * 6;
        }
        if (betValueList[112] > 0)
        {
            winBetValue += betValueList[112] * 18;
        }
        if (betValueList[113] > 0)
        {
            winBetValue += betValueList[113] * 9;
        }
        if (betValueList[117] > 0)
        {
            winBetValue += betValueList[117] * 12;
        }
        if (betValueList[118] > 0)
        {
            winBetValue += betValueList[118] * 36;
        }
        if (betValueList[119] > 0)
        {
            winBetValue += betValueList[119] * 18;
        }
        if (betValueList[123] > 0)
        {
            winBetValue += betValueList[123] * 6;
        }
        if (betValueList[124] > 0)
        {
            winBetValue += betValueList[124] * 18;
        }
        if (betValueList[125] > 0)
        {
            winBetValue += betValueList[125] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 27. Slot 110 pays 36x, and slot 105 pays 12x on 25 to 27. For example, 4 chips on 105
    /// add 48.
    /// </summary>
    private void fun_win27() // win27
    {
        if (betValueList[99] > 0)
        {
            winBetValue += betValueList[99] * 6;
        }
        if (betValueList[103] > 0)
        {
            winBetValue += betValueList[103] * 9;
        }
        if (betValueList[104] > 0)
        {
            winBetValue += betValueList[104] * 18;
        }
        if (betValueList[105] > 0)
        {
            winBetValue += betValueList[105] * 12;
        }
        if (betValueList[109] > 0)
        {
            winBetValue += betValueList[109] * 18;
        }
        if (betValueList[110] > 0)
        {
            winBetValue += betValueList[110] * 36;
        }
        if (betValueList[111] > 0)
        {
            winBetValue += betValueList[111] * 6;
        }
        if (betValueList[115] > 0)
        {
            winBetValue += betValueList[115] * 9;
        }
        if (betValueList[116] > 0)
        {
            winBetValue += betValueList[116] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 26. Slot 108 pays 36x. Slot 99 pays 6x on 22 to 27. For example, 1 chip on 99 adds 6.
    /// </summary>
    private void fun_win26() // win26
    {
        if (betValueList[99] > 0)
        {
            winBetValue += betValueList[99] * 6;
        }
        if (betValueList[101] > 0)
        {
            winBetValue += betValueList[101] * 9;
        }
        if (betValueList[102] > 0)
        {
            winBetValue += betValueList[102] * 18;
        }
        if (betValueList[103] > 0)
        {
            winBetValue += betValueList[103] * 9;
        }
        if (betValueList[105] > 0)
        {
            winBetValue += betValueList[105] * 12;
        }
        if (betValueList[107] > 0)
        {
            winBetValue += betValueList[107] * 18;
        }
        if (betValueList[108] > 0)
        {
            winBetValue += betValueList[108] * 36;
        }
        if (betValueList[109] > 0)
        {
            winBetValue += betValueList[109] * 18;
        }
        if (betValueList[111] > 0)
        {
            winBetValue += betValueList[111] * 6;
        }
        if (betValueList[113] > 0)
        {
            winBetValue += betValueList[113] * 9;
        }
        if (betValueList[114] > 0)
        {
            winBetValue += betValueList[114] * 18;
        }
        if (betValueList[115] > 0)
        {
            winBetValue += betValueList[115] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 25, the first pocket that pays slot 152. Slot 106 pays 36x. For example, 2 chips on
    /// 106 and 2 on 152 add 72 + 6 = 78.
    /// </summary>
    private void fun_win25() // win25
    {
        if (betValueList[99] > 0)
        {
            winBetValue += betValueList[99] * 6;
        }
        if (betValueList[100] > 0)
        {
            winBetValue += betValueList[100] * 18;
        }
        if (betValueList[101] > 0)
        {
            winBetValue += betValueList[101] * 9;
        }
        if (betValueList[105] > 0)
        {
            winBetValue += betValueList[105] * 12;
        }
        if (betValueList[106] > 0)
        {
            winBetValue += betValueList[106] * 36;
        }
        if (betValueList[107] > 0)
        {
            winBetValue += betValueList[107] * 18;
        }
        if (betValueList[111] > 0)
        {
            winBetValue += betValueList[111] * 6;
        }
        if (betValueList[112] > 0)
        {
            winBetValue += betValueList[112] * 18;
        }
        if (betValueList[113] > 0)
        {
            winBetValue += betValueList[113] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[152] > 0)
        {
            winBetValue += betValueList[152] * 3;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 24, the last pocket that pays slot 151. Slot 98 pays 36x. For example, 7 chips on 98
    /// add 252.
    /// </summary>
    private void fun_win24() // win24
    {
        if (betValueList[87] > 0)
        {
            winBetValue += betValueList[87] * 6;
        }
        if (betValueList[91] > 0)
        {
            winBetValue += betValueList[91] * 9;
        }
        if (betValueList[92] > 0)
        {
            winBetValue += betValueList[92] * 18;
        }
        if (betValueList[93] > 0)
        {
            winBetValue += betValueList[93] * 12;
        }
        if (betValueList[97] > 0)
        {
            winBetValue += betValueList[97] * 18;
        }
        if (betValueList[98] > 0)
        {
            winBetValue += betValueList[98] * 36;
        }
        if (betValueList[99] > 0)
        {
            winBetValue += betValueList[99] * 6;
        }
        if (betValueList[103] > 0)
        {
            winBetValue += betValueList[103] * 9;
        }
        if (betValueList[104] > 0)
        {
            winBetValue += betValueList[104] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 23. Slot 96 pays 36x, and 101 pays 9x. For example, one chip on each adds 36 + 9 =
    /// 45.
    /// </summary>
    private void fun_win23() // win23
    {
        if (betValueList[87] > 0)
        {
            winBetValue += betValueList[87] * 6;
        }
        if (betValueList[89] > 0)
        {
            winBetValue += betValueList[89] * 9;
        }
        if (betValueList[90] > 0)
        {
            winBetValue += betValueList[90] * 18;
        }
        if (betValueList[91] > 0)
        {
            winBetValue += betValueList[91] * 9;
        }
        if (betValueList[93] > 0)
        {
            winBetValue += betValueList[93] * 12;
        }
        if (betValueList[95] > 0)
        {
            winBetValue += betValueList[95] * 18;
        }
        if (betValueList[96] > 0)
        {
            winBetValue += betValueList[96] * 36;
        }
        if (betValueList[97] > 0)
        {
            winBetValue += betValueList[97] * 18;
        }
        if (betValueList[99] > 0)
        {
            winBetValue += betValueList[99] * 6;
        }
        if (betValueList[101] > 0)
        {
            winBetValue += betValueList[101] * 9;
        }
        if (betValueList[102] > 0)
        {
            winBetValue += betValueList[102] * 18;
        }
        if (betValueList[103] > 0)
        {
            winBetValue += betValueList[103] * 9;
        }
        if (betValueList[148]  > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 22. Slot 94 pays 36x. Slot 100 pays 18x here and under fun_win25. For example, 10
    /// chips on 100 add 180.
    /// </summary>
    private void fun_win22() // win22
    {
        if (betValueList[87] > 0)
        {
            winBetValue += betValueList[87] * 6;
        }
        if (betValueList[88] > 0)
        {
            winBetValue += betValueList[88] * 18;
        }
        if (betValueList[89] > 0)
        {
            winBetValue += betValueList[89] * 9;
        }
        if (betValueList[93] > 0)
        {
            winBetValue += betValueList[93] * 12;
        }
        if (betValueList[94] > 0)
        {
            winBetValue += betValueList[94] * 36;
        }
        if (betValueList[95] > 0)
        {
            winBetValue += betValueList[95] * 18;
        }
        if (betValueList[99] > 0)
        {
            winBetValue += betValueList[99] * 6;
        }
        if (betValueList[100] > 0)
        {
            winBetValue += betValueList[100] * 18;
        }
        if (betValueList[101] > 0)
        {
            winBetValue += betValueList[101] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 21. Slot 86 pays 36x, and slot 81 pays 12x on 19 to 21. For example, 5 chips on 81
    /// and 1 on 86 add 60 + 36 = 96.
    /// </summary>
    private void fun_win21() // win21
    {
        if (betValueList[75] > 0)
        {
            winBetValue += betValueList[75] * 6;
        }
        if (betValueList[79] > 0)
        {
            winBetValue += betValueList[79] * 9;
        }
        if (betValueList[80] > 0)
        {
            winBetValue += betValueList[80] * 18;
        }
        if (betValueList[81] > 0)
        {
            winBetValue += betValueList[81] * 12;
        }
        if (betValueList[85] > 0)
        {
            winBetValue += betValueList[85] * 18;
        }
        if (betValueList[86] > 0)
        {
            winBetValue += betValueList[86] * 36;
        }
        if (betValueList[87] > 0)
        {
            winBetValue += betValueList[87] * 6;
        }
        if (betValueList[91] > 0)
        {
            winBetValue += betValueList[91] * 9;
        }
        if (betValueList[92] > 0)
        {
            winBetValue += betValueList[92] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 20. Slot 84 pays 36x, and 78, 83, 85 and 90 pay 18x. For example, 2 chips on 84 and 3
    /// on 156 add 72 + 6 = 78.
    /// </summary>
    private void fun_win20() // win20
    {
        if (betValueList[75] > 0)
        {
            winBetValue += betValueList[75] * 6;
        }
        if (betValueList[77] > 0)
        {
            winBetValue += betValueList[77] * 9;
        }
        if (betValueList[78] > 0)
        {
            winBetValue += betValueList[78] * 18;
        }
        if (betValueList[79] > 0)
        {
            winBetValue += betValueList[79] * 9;
        }
        if (betValueList[81] > 0)
        {
            winBetValue += betValueList[81] * 12;
        }
        if (betValueList[83] > 0)
        {
            winBetValue += betValueList[83] * 18;
        }
        if (betValueList[84] > 0)
        {
            winBetValue += betValueList[84] * 36;
        }
        if (betValueList[85] > 0)
        {
            winBetValue += betValueList[85] * 18;
        }
        if (betValueList[87] > 0)
        {
            winBetValue += betValueList[87] * 6;
        }
        if (betValueList[89] > 0)
        {
            winBetValue += betValueList[89] * 9;
        }
        if (betValueList[90] > 0)
        {
            winBetValue += betValueList[90] * 18;
        }
        if (betValueList[91] > 0)
        {
            winBetValue += betValueList[91] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 19, the first pocket that pays slot 158 rather than 153. Slot 82 pays 36x. For
    /// example, 10 chips on 158 add 20.
    /// </summary>
    private void fun_win19() // win19
    {
        if (betValueList[75] > 0)
        {
            winBetValue += betValueList[75] * 6;
        }
        if (betValueList[76] > 0)
        {
            winBetValue += betValueList[76] * 18;
        }
        if (betValueList[77] > 0)
        {
            winBetValue += betValueList[77] * 9;
        }
        if (betValueList[81] > 0)
        {
            winBetValue += betValueList[81] * 12;
        }
        if (betValueList[82] > 0)
        {
            winBetValue += betValueList[82] * 36;
        }
        if (betValueList[83] > 0)
        {
            winBetValue += betValueList[83] * 18;
        }
        if (betValueList[87] > 0)
        {
            winBetValue += betValueList[87] * 6;
        }
        if (betValueList[88] > 0)
        {
            winBetValue += betValueList[88] * 18;
        }
        if (betValueList[89] > 0)
        {
            winBetValue += betValueList[89] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
        if (betValueList[158] > 0)
        {
            winBetValue += betValueList[158] * 2;
        }
    }
    /// <summary>
    /// Pocket 18, the last pocket that pays slot 153. Slot 74 pays 36x. For example, 6 chips on 74
    /// add 216.
    /// </summary>
    private void fun_win18() // win18
    {
        if (betValueList[63] > 0)
        {
            winBetValue += betValueList[63] * 6;
        }
        if (betValueList[67] > 0)
        {
            winBetValue += betValueList[67] * 9;
        }
        if (betValueList[68] > 0)
        {
            winBetValue += betValueList[68] * 18;
        }
        if (betValueList[69] > 0)
        {
            winBetValue += betValueList[69] * 12;
        }
        if (betValueList[73] > 0)
        {
            winBetValue += betValueList[73] * 18;
        }
        if (betValueList[74] > 0)
        {
            winBetValue += betValueList[74] * 36;
        }
        if (betValueList[75] > 0)
        {
            winBetValue += betValueList[75] * 6;
        }
        if (betValueList[79] > 0)
        {
            winBetValue += betValueList[79] * 9;
        }
        if (betValueList[80] > 0)
        {
            winBetValue += betValueList[80] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
    }
    /// <summary>
    /// Pocket 17. Slot 72 pays 36x, and 65, 67, 77 and 79 pay 9x. For example, one chip each on 72
    /// and 77 adds 36 + 9 = 45.
    /// </summary>
    private void fun_win17() // win17
    {
        if (betValueList[63] > 0)
        {
            winBetValue += betValueList[63] * 6;
        }
        if (betValueList[65] > 0)
        {
            winBetValue += betValueList[65] * 9;
        }
        if (betValueList[66] > 0)
        {
            winBetValue += betValueList[66] * 18;
        }
        if (betValueList[67] > 0)
        {
            winBetValue += betValueList[67] * 9;
        }
        if (betValueList[69] > 0)
        {
            winBetValue += betValueList[69] * 12;
        }
        if (betValueList[71] > 0)
        {
            winBetValue += betValueList[71] * 18;
        }
        if (betValueList[72] > 0)
        {
            winBetValue += betValueList[72] * 36;
        }
        if (betValueList[73] > 0)
        {
            winBetValue += betValueList[73] * 18;
        }
        if (betValueList[75] > 0)
        {
            winBetValue += betValueList[75] * 6;
        }
        if (betValueList[77] > 0)
        {
            winBetValue += betValueList[77] * 9;
        }
        if (betValueList[78] > 0)
        {
            winBetValue += betValueList[78] * 18;
        }
        if (betValueList[79] > 0)
        {
            winBetValue += betValueList[79] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 16. Slot 70 pays 36x, and 64, 71 and 76 pay 18x. For example, 2 chips on 64 add 36.
    /// </summary>
    private void fun_win16() // win16
    {
        if (betValueList[63] > 0)
        {
            winBetValue += betValueList[63] * 6;
        }
        if (betValueList[64] > 0)
        {
            winBetValue += betValueList[64] * 18;
        }
        if (betValueList[65] > 0)
        {
            winBetValue += betValueList[65] * 9;
        }
        if (betValueList[69] > 0)
        {
            winBetValue += betValueList[69] * 12;
        }
        if (betValueList[70] > 0)
        {
            winBetValue += betValueList[70] * 36;
        }
        if (betValueList[71] > 0)
        {
            winBetValue += betValueList[71] * 18;
        }
        if (betValueList[75] > 0)
        {
            winBetValue += betValueList[75] * 6;
        }
        if (betValueList[76] > 0)
        {
            winBetValue += betValueList[76] * 18;
        }
        if (betValueList[77] > 0)
        {
            winBetValue += betValueList[77] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
    }
    /// <summary>
    /// Pocket 15. Slot 62 pays 36x, and slot 57 pays 12x on 13 to 15. For example, 3 chips on 57
    /// add 36.
    /// </summary>
    private void fun_win15() // win15
    {
        if (betValueList[51] > 0)
        {
            winBetValue += betValueList[51] * 6;
        }
        if (betValueList[55] > 0)
        {
            winBetValue += betValueList[55] * 9;
        }
        if (betValueList[56] > 0)
        {
            winBetValue += betValueList[56] * 18;
        }
        if (betValueList[57] > 0)
        {
            winBetValue += betValueList[57] * 12;
        }
        if (betValueList[61] > 0)
        {
            winBetValue += betValueList[61] * 18;
        }
        if (betValueList[62] > 0)
        {
            winBetValue += betValueList[62] * 36;
        }
        if (betValueList[63] > 0)
        {
            winBetValue += betValueList[63] * 6;
        }
        if (betValueList[67] > 0)
        {
            winBetValue += betValueList[67] * 9;
        }
        if (betValueList[68] > 0)
        {
            winBetValue += betValueList[68] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 14. Slot 60 pays 36x, with seventeen paying slots in all. For example, 1 chip on 60
    /// and 1 on 155 add 36 + 2 = 38.
    /// </summary>
    private void fun_win14() // win14
    {
        if (betValueList[51] > 0)
        {
            winBetValue += betValueList[51] * 6;
        }
        if (betValueList[53] > 0)
        {
            winBetValue += betValueList[53] * 9;
        }
        if (betValueList[54] > 0)
        {
            winBetValue += betValueList[54] * 18;
        }
        if (betValueList[55] > 0)
        {
            winBetValue += betValueList[55] * 9;
        }
        if (betValueList[57] > 0)
        {
            winBetValue += betValueList[57] * 12;
        }
        if (betValueList[59] > 0)
        {
            winBetValue += betValueList[59] * 18;
        }
        if (betValueList[60] > 0)
        {
            winBetValue += betValueList[60] * 36;
        }
        if (betValueList[61] > 0)
        {
            winBetValue += betValueList[61] * 18;
        }
        if (betValueList[63] > 0)
        {
            winBetValue += betValueList[63] * 6;
        }
        if (betValueList[65] > 0)
        {
            winBetValue += betValueList[65] * 9;
        }
        if (betValueList[66] > 0)
        {
            winBetValue += betValueList[66] * 18;
        }
        if (betValueList[67] > 0)
        {
            winBetValue += betValueList[67] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
    }
    /// <summary>
    /// Pocket 13, the first pocket that pays slot 151. Slot 58 pays 36x. For example, 4 chips on
    /// 151 add 12.
    /// </summary>
    private void fun_win13() // win13
    {
        if (betValueList[51] > 0)
        {
            winBetValue += betValueList[51] * 6;
        }
        if (betValueList[52] > 0)
        {
            winBetValue += betValueList[52] * 18;
        }
        if (betValueList[53] > 0)
        {
            winBetValue += betValueList[53] * 9;
        }
        if (betValueList[57] > 0)
        {
            winBetValue += betValueList[57] * 12;
        }
        if (betValueList[58] > 0)
        {
            winBetValue += betValueList[58] * 36;
        }
        if (betValueList[59] > 0)
        {
            winBetValue += betValueList[59] * 18;
        }
        if (betValueList[63] > 0)
        {
            winBetValue += betValueList[63] * 6;
        }
        if (betValueList[64] > 0)
        {
            winBetValue += betValueList[64] * 18;
        }
        if (betValueList[65] > 0)
        {
            winBetValue += betValueList[65] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[151] > 0)
        {
            winBetValue += betValueList[151] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 12, the last pocket that pays slot 150. Slot 50 pays 36x. For example, 5 chips on 50
    /// and 5 on 150 add 180 + 15 = 195.
    /// </summary>
    private void fun_win12() // win12
    {
        if (betValueList[39] > 0)
        {
            winBetValue += betValueList[39] * 6;
        }
        if (betValueList[43] > 0)
        {
            winBetValue += betValueList[43] * 9;
        }
        if (betValueList[44] > 0)
        {
            winBetValue += betValueList[44] * 18;
        }
        if (betValueList[45] > 0)
        {
            winBetValue += betValueList[45] * 12;
        }
        if (betValueList[49] > 0)
        {
            winBetValue += betValueList[49] * 18;
        }
        if (betValueList[50] > 0)
        {
            winBetValue += betValueList[50] * 36;
        }
        if (betValueList[51] > 0)
        {
            winBetValue += betValueList[51] * 6;
        }
        if (betValueList[55] > 0)
        {
            winBetValue += betValueList[55] * 9;
        }
        if (betValueList[56] > 0)
        {
            winBetValue += betValueList[56] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153]  > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
    }
    /// <summary>
    /// Pocket 11. Slot 48 pays 36x, and 42, 47, 49 and 54 pay 18x. For example, 1 chip on 49 adds
    /// 18.
    /// </summary>
    private void fun_win11() // win11
    {
        if (betValueList[39] > 0)
        {
            winBetValue += betValueList[39] * 6;
        }
        if (betValueList[41] > 0)
        {
            winBetValue += betValueList[41] * 9;
        }
        if (betValueList[42] > 0)
        {
            winBetValue += betValueList[42] * 18;
        }
        if (betValueList[43] > 0)
        {
            winBetValue += betValueList[43] * 9;
        }
        if (betValueList[45] > 0)
        {
            winBetValue += betValueList[45] * 12;
        }
        if (betValueList[47] > 0)
        {
            winBetValue += betValueList[47] * 18;
        }
        if (betValueList[48] > 0)
        {
            winBetValue += betValueList[48] * 36;
        }
        if (betValueList[49] > 0)
        {
            winBetValue += betValueList[49] * 18;
        }
        if (betValueList[51] > 0)
        {
            winBetValue += betValueList[51] * 6;
        }
        if (betValueList[53] > 0)
        {
            winBetValue += betValueList[53] * 9;
        }
        if (betValueList[54] > 0)
        {
            winBetValue += betValueList[54] * 18;
        }
        if (betValueList[55] > 0)
        {
            winBetValue += betValueList[55] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 10. Slot 46 pays 36x, and 39 and 51 pay 6x. For example, 10 chips on 46 add 360.
    /// </summary>
    private void fun_win10()
    {
        //win10
        if (betValueList[39] > 0)
        {
            winBetValue += betValueList[39] * 6;
        }
        if (betValueList[40] > 0)
        {
            winBetValue += betValueList[40] * 18;
        }
        if (betValueList[41] > 0)
        {
            winBetValue += betValueList[41] * 9;
        }
        if (betValueList[45] > 0)
        {
            winBetValue += betValueList[45] * 12;
        }
        if (betValueList[46] > 0)
        {
            winBetValue += betValueList[46] * 36;
        }
        if (betValueList[47] > 0)
        {
            winBetValue += betValueList[47] * 18;
        }
        if (betValueList[51] > 0)
        {
            winBetValue += betValueList[51] * 6;
        }
        if (betValueList[52] > 0)
        {
            winBetValue += betValueList[52] * 18;
        }
        if (betValueList[53] > 0)
        {
            winBetValue += betValueList[53] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
    }
    /// <summary>
    /// Pocket 9. Slot 38 pays 36x, and slot 33 pays 12x on 7 to 9. For example, 2 chips on 33 add
    /// 24.
    /// </summary>
    private void fun_win9()
    {
        //win9
        if (betValueList[27] > 0)
        {
            winBetValue += betValueList[27] * 6;
        }
        if (betValueList[31] > 0)
        {
            winBetValue += betValueList[31] * 9;
        }
        if (betValueList[32] > 0)
        {
            winBetValue += betValueList[32] * 18;
        }
        if (betValueList[33] > 0)
        {
            winBetValue += betValueList[33] * 12;
        }
        if (betValueList[37] > 0)
        {
            winBetValue += betValueList[37] * 18;
        }
        if (betValueList[38] > 0)
        {
            winBetValue += betValueList[38] * 36;
        }
        if (betValueList[39] > 0)
        {
            winBetValue += betValueList[39] * 6;
        }
        if (betValueList[43] > 0)
        {
            winBetValue += betValueList[43] * 9;
        }
        if (betValueList[44] > 0)
        {
            winBetValue += betValueList[44] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 8. Slot 36 pays 36x, and 29, 31, 41 and 43 pay 9x. For example, 1 chip on 36 and 1 on
    /// 154 add 36 + 2 = 38.
    /// </summary>
    private void fun_win8()
    {
        //win8
        if (betValueList[27] > 0)
        {
            winBetValue += betValueList[27] * 6;
        }
        if (betValueList[29] > 0)
        {
            winBetValue += betValueList[29] * 9;
        }
        if (betValueList[30] > 0)
        {
            winBetValue += betValueList[30] * 18;
        }
        if (betValueList[31] > 0)
        {
            winBetValue += betValueList[31] * 9;
        }
        if (betValueList[33] > 0)
        {
            winBetValue += betValueList[33] * 12;
        }
        if (betValueList[35] > 0)
        {
            winBetValue += betValueList[35] * 18;
        }
        if (betValueList[36] > 0)
        {
            winBetValue += betValueList[36] * 36;
        }
        if (betValueList[37] > 0)
        {
            winBetValue += betValueList[37] * 18;
        }
        if (betValueList[39] > 0)
        {
            winBetValue += betValueList[39] * 6;
        }
        if (betValueList[41] > 0)
        {
            winBetValue += betValueList[41] * 9;
        }
        if (betValueList[42] > 0)
        {
            winBetValue += betValueList[42] * 18;
        }
        if (betValueList[43] > 0)
        {
            winBetValue += betValueList[43] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
    }
    /// <summary>
    /// Pocket 7. Slot 34 pays 36x, and 28, 35 and 40 pay 18x. For example, 3 chips on 28 add 54.
    /// </summary>
    private void fun_win7()
    {
        //win7
        if (betValueList[27] > 0)
        {
            winBetValue += betValueList[27] * 6;
        }
        if (betValueList[28] > 0)
        {
            winBetValue += betValueList[28] * 18;
        }
        if (betValueList[29] > 0)
        {
            winBetValue += betValueList[29] * 9;
        }
        if (betValueList[33] > 0)
        {
            winBetValue += betValueList[33] * 12;
        }
        if (betValueList[34] > 0)
        {
            winBetValue += betValueList[34] * 36;
        }
        if (betValueList[35] > 0)
        {
            winBetValue += betValueList[35] * 18;
        }
        if (betValueList[39] > 0)
        {
            winBetValue += betValueList[39] * 6;
        }
        if (betValueList[40] > 0)
        {
            winBetValue += betValueList[40] * 18;
        }
        if (betValueList[41] > 0)
        {
            winBetValue += betValueList[41] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 6. Slot 26 pays 36x, and slot 21 pays 12x on 4 to 6. For example, 1 chip on 21 adds
    /// 12.
    /// </summary>
    private void fun_win6()
    {
        //win6
        if (betValueList[15] > 0)
        {
            winBetValue += betValueList[15] * 6;
        }
        if (betValueList[19] > 0)
        {
            winBetValue += betValueList[19] * 9;
        }
        if (betValueList[20] > 0)
        {
            winBetValue += betValueList[20] * 18;
        }
        if (betValueList[21] > 0)
        {
            winBetValue += betValueList[21] * 12;
        }
        if (betValueList[25] > 0)
        {
            winBetValue += betValueList[25] * 18;
        }
        if (betValueList[26] > 0)
        {
            winBetValue += betValueList[26] * 36;
        }
        if (betValueList[27] > 0)
        {
            winBetValue += betValueList[27] * 6;
        }
        if (betValueList[31] > 0)
        {
            winBetValue += betValueList[31] * 9;
        }
        if (betValueList[32] > 0)
        {
            winBetValue += betValueList[32] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
    }
    /// <summary>
    /// Pocket 5. Slot 24 pays 36x, with seventeen paying slots in all. For example, 2 chips on 24
    /// and 2 on 157 add 72 + 4 = 76.
    /// </summary>
    private void fun_win5()
    {
        //win5
        if (betValueList[15] > 0)
        {
            winBetValue += betValueList[15] * 6;
        }
        if (betValueList[17] > 0)
        {
            winBetValue += betValueList[17] * 9;
        }
        if (betValueList[18] > 0)
        {
            winBetValue += betValueList[18] * 18;
        }
        if (betValueList[19] > 0)
        {
            winBetValue += betValueList[19] * 9;
        }
        if (betValueList[21] > 0)
        {
            winBetValue += betValueList[21] * 12;
        }
        if (betValueList[23] > 0)
        {
            winBetValue += betValueList[23] * 18;
        }
        if (betValueList[24] > 0)
        {
            winBetValue += betValueList[24] * 36;
        }
        if (betValueList[25] > 0)
        {
            winBetValue += betValueList[25] * 18;
        }
        if (betValueList[27] > 0)
        {
            winBetValue += betValueList[27] * 6;
        }
        if (betValueList[29] > 0)
        {
            winBetValue += betValueList[29] * 9;
        }
        if (betValueList[30] > 0)
        {
            winBetValue += betValueList[30] * 18;
        }
        if (betValueList[31] > 0)
        {
            winBetValue += betValueList[31] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 4. Slot 22 pays 36x, and 16, 23 and 28 pay 18x. For example, 5 chips on 16 add 90.
    /// </summary>
    private void fun_win4()
    {
        //win4
        if (betValueList[15] > 0)
        {
            winBetValue += betValueList[15] * 6;
        }
        if (betValueList[16] > 0)
        {
            winBetValue += betValueList[16] * 18;
        }
        if (betValueList[17] > 0)
        {
            winBetValue += betValueList[17] * 9;
        }
        if (betValueList[21] > 0)
        {
            winBetValue += betValueList[21] * 12;
        }
        if (betValueList[22] > 0)
        {
            winBetValue += betValueList[22] * 36;
        }
        if (betValueList[23] > 0)
        {
            winBetValue += betValueList[23] * 18;
        }
        if (betValueList[27] > 0)
        {
            winBetValue += betValueList[27] * 6;
        }
        if (betValueList[28] > 0)
        {
            winBetValue += betValueList[28] * 18;
        }
        if (betValueList[29] > 0)
        {
            winBetValue += betValueList[29] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
    }
    /// <summary>
    /// Pocket 3. Slot 14 pays 36x. Slot 3 pays 7x here and on 0, 1, 2 and 37. For example, 10 chips
    /// on 3 add 70.
    /// </summary>
    private void fun_win3()
    {
        //win3
        if (betValueList[3] > 0)
        {
            winBetValue += betValueList[3] * 7;
        }
        if (betValueList[7] > 0)
        {
            winBetValue += betValueList[7] * 12;
        }
        if (betValueList[8] > 0)
        {
            winBetValue += betValueList[8] * 18;
        }
        if (betValueList[9] > 0)
        {
            winBetValue += betValueList[9] * 12;
        }
        if (betValueList[13] > 0)
        {
            winBetValue += betValueList[13] * 18;
        }
        if (betValueList[14] > 0)
        {
            winBetValue += betValueList[14] * 36;
        }
        if (betValueList[15] > 0)
        {
            winBetValue += betValueList[15] * 6;
        }
        if (betValueList[19] > 0)
        {
            winBetValue += betValueList[19] * 9;
        }
        if (betValueList[20] > 0)
        {
            winBetValue += betValueList[20] * 18;
        }
        if (betValueList[149] > 0)
        {
            winBetValue += betValueList[149] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 2. Slot 12 pays 36x, and slots 5, 6, 7 and 9 pay 12x. Slot 6 also pays on 0 and 37.
    /// For example, 1 chip on 6 adds 12.
    /// </summary>
    private void fun_win2()
    {
        //win2
        if (betValueList[3] > 0)
        {
            winBetValue += betValueList[3] * 7;
        }
        if (betValueList[5] > 0)
        {
            winBetValue += betValueList[5] * 12;
        }
        if (betValueList[6] > 0)
        {
            winBetValue += betValueList[6] * 12;
        }
        if (betValueList[7] > 0)
        {
            winBetValue += betValueList[7] * 12;
        }
        if (betValueList[9] > 0)
        {
            winBetValue += betValueList[9] * 12;
        }
        if (betValueList[11] > 0)
        {
            winBetValue += betValueList[11] * 18;
        }
        if (betValueList[12] > 0)
        {
            winBetValue += betValueList[12] * 36;
        }
        if (betValueList[13] > 0)
        {
            winBetValue += betValueList[13] * 18;
        }
        if (betValueList[15] > 0)
        {
            winBetValue += betValueList[15] * 6;
        }
        if (betValueList[17] > 0)
        {
            winBetValue += betValueList[17] * 9;
        }
        if (betValueList[18] > 0)
        {
            winBetValue += betValueList[18] * 18;
        }
        if (betValueList[19] > 0)
        {
            winBetValue += betValueList[19] * 9;
        }
        if (betValueList[148] > 0)
        {
            winBetValue += betValueList[148] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[154] > 0)
        {
            winBetValue += betValueList[154] * 2;
        }
        if (betValueList[156] > 0)
        {
            winBetValue += betValueList[156] * 2;
        }
    }
    /// <summary>
    /// Pocket 1, the first pocket that pays slots 147 and 150. Slot 10 pays 36x. For example, 1
    /// chip on 10 and 2 on 150 add 36 + 6 = 42.
    /// </summary>
    private void fun_win1()
    {
        //win1
        if (betValueList[3] > 0)
        {
            winBetValue += betValueList[3] * 7;
        }
        if (betValueList[4] > 0)
        {
            winBetValue += betValueList[4] * 18;
        }
        if (betValueList[5] > 0)
        {
            winBetValue += betValueList[5] * 12;
        }
        if (betValueList[9] > 0)
        {
            winBetValue += betValueList[9] * 12;
        }
        if (betValueList[10] > 0)
        {
            winBetValue += betValueList[10] * 36;
        }
        if (betValueList[11] > 0)
        {
            winBetValue += betValueList[11] * 18;
        }
        if (betValueList[15] > 0)
        {
            winBetValue += betValueList[15] * 6;
        }
        if (betValueList[16] > 0)
        {
            winBetValue += betValueList[16] * 18;
        }
        if (betValueList[17] > 0)
        {
            winBetValue += betValueList[17] * 9;
        }
        if (betValueList[147] > 0)
        {
            winBetValue += betValueList[147] * 3;
        }
        if (betValueList[150] > 0)
        {
            winBetValue += betValueList[150] * 3;
        }
        if (betValueList[153] > 0)
        {
            winBetValue += betValueList[153] * 2;
        }
        if (betValueList[155] > 0)
        {
            winBetValue += betValueList[155] * 2;
        }
        if (betValueList[157] > 0)
        {
            winBetValue += betValueList[157] * 2;
        }
    }
    /// <summary>
    /// Pocket 0. Slot 0 pays 36x, 1 and 4 pay 18x, 5 and 6 pay 12x, and 3 pays 7x. None of slots
    /// 147 to 158 pay on 0. For example, 2 chips on 0 add 72.
    /// </summary>
    private void fun_win0()
    {
        //win0
        if (betValueList[0] > 0)
        {
            winBetValue += betValueList[0] * 36;
        }
        if (betValueList[1] > 0)
        {
            winBetValue += betValueList[1] * 18;
        }
        if (betValueList[3] > 0)
        {
            winBetValue += betValueList[3] * 7;
        }
        if (betValueList[4] > 0)
        {
            winBetValue += betValueList[4] * 18;
        }
        if (betValueList[5] > 0)
        {
            winBetValue += betValueList[5] * 12;
        }
        if (betValueList[6] > 0)
        {
            winBetValue += betValueList[6] * 12;
        }
    }
    /// <summary>
    /// Sends ROULETTE_PLACE_BET with the player id and the stakes in two forms: card_details maps
    /// each BetName key to its stake, and bet_details lists key/value pairs in slot order. All 159
    /// slots are sent, zeros included. The balance was already charged per chip, so nothing is
    /// deducted here.
    /// </summary>
    private void CreateBetData()
    {
        // A win that is still unclaimed blocks sending a new bet.
        if (Take) return;
        var placebet = new JSONObject();
        var data = new JSONObject();
        var urlVariables = new JSONObject();
        var bet = new JSONObject();
        for (int i = 0; i < betValueList.Length; i++)
        {
            // BetName needs an entry for each of the 159 slot indices, or this indexing throws.
            urlVariables.AddField(BetName[i], int.Parse(betValueList[i].ToString()));
            var json = new JSONObject();
            json.AddField("key", BetName[i]);
            json.AddField("value", int.Parse(betValueList[i].ToString()));
            bet.Add(json);
        }
        if (urlVariables != null)
        {
            placebet.AddField("en", "ROULETTE_PLACE_BET");
            placebet.AddField("_id", GS.Inst._userData.Id);
            data.AddField("card_details", urlVariables);
            data.AddField("bet_details", bet);
            data.AddField("device_type", 2);
            placebet.AddField("data", data);
            placebet.AddField("AC", false);
            SocketHandler.Inst.SendData(placebet);
        }
    }


    /// <summary>
    /// Server key for each slot index, such as "17" or "0-00". FindBetNames fills it, and
    /// SetLastBet searches it to map keys back to slots.
    /// </summary>
    public List<string> BetName;
    /// <summary>
    /// Builds each slot's key from its button's arrayOfRelatedIndex joined with '-', writing 37 as
    /// "00". For example, [1, 2] gives "1-2" and [0, 37] gives "0-00". The slot index is the text
    /// between the first and second '_' of the button name. The last 12 buttons in betButtonsList
    /// are not visited. BetName must already hold an entry at each index, because a List indexer
    /// cannot add one.
    /// </summary>
    internal void FindBetNames()
    {
        for (int i = 0; i < betButtonsList.Length - 12; i++)
        {
            RouletteBetButtonDetails button_Details = betButtonsList[i].GetComponent<RouletteBetButtonDetails>();
            string s = button_Details.arrayOfRelatedIndex[0].ToString();
            if (button_Details.arrayOfRelatedIndex[0] == 37)
            {
                s = "00";
            }
            if (button_Details.arrayOfRelatedIndex.Length > 1)
            {
                for (int j = 1; j < button_Details.arrayOfRelatedIndex.Length; j++)
                {
                    if (button_Details.arrayOfRelatedIndex[j] == 37)
                    {
                        s += "-00";
                    }
                    else
                    {
                        s = s + "-" + button_Details.arrayOfRelatedIndex[j].ToString();
                    }
                }
            }

            int id = int.Parse(button_Details.gameObject.name.Split('_')[1]);
            BetName[id] = s;
        }
    }
    /// <summary>
    /// Set when a payout finishes; the next JOIN_ROULETTE_GAME consumes it to reset the wheel.
    /// </summary>
    [SerializeField]
    bool isTakeJoin;
    /// <summary>
    /// Zeroed in Awake and in BetPlaceSuccess.
    /// </summary>
    int mNoBetCounter;
    /// <summary>
    /// Shows message 10 and zeroes mNoBetCounter.
    /// </summary>
    internal void BetPlaceSuccess()
    {
        mNoBetCounter = 0;
        updateTexts(TEXTS.E_Msg, 10);
    }
    /// <summary>
    /// True while an earlier round's win is still to be claimed. It blocks CreateBetData and makes
    /// JOIN_ROULETTE_GAME replay that round. TakeSuccessfully clears it.
    /// </summary>
    public bool Take;
    /// <summary>
    /// Current round id from the join data, compared with lastbet.game_id to detect a bet from an
    /// earlier round.
    /// </summary>
    public string gameID;
    /// <summary>
    /// Sends the claim message built by SocketEventManager.
    /// </summary>
    private void CreateTakeData()
    {
        var take = SocketEventManager.Inst.ROULETTE_CLAIM();
        SocketHandler.Inst.SendData(take);
    }
    /// <summary>
    /// Starts the payout. The balance first drops by winBetValue, then coinTakingOnWin adds the
    /// same amount back in steps, so the displayed score climbs back to its value at this call.
    /// </summary>
    internal void TakeSuccessfully()
    {
        GS.Inst._userData.TotalChips = GS.Inst._userData.TotalChips - winBetValue;
        Take = false;
        StartCoroutine(coinTakingOnWin()); 
    }
    /// <summary>
    /// Restores table state from join data: round id, pending claim, timer, wallet, the last bet's
    /// total, winning card and recent results. It then restarts the countdown with a muted first
    /// tick. With Take set it replays the unclaimed round so the take button is offered; otherwise
    /// a stake already placed in this round is shown again.
    /// </summary>
    internal void JOIN_ROULETTE_GAME(JSONObject data)
    {
        Debug.Log("111111111111111");
        // A join that follows a finished payout resets the wheel first.
        if (isTakeJoin)
        {
            isTakeJoin = false;
            resetWeel();
        }
        Debug.Log("111111111111111");
        gameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Debug.Log("111111111111111");
        // True only when lastbet carries a game_id that differs from the current round's id.
        bool earlierRoundBet = data.HasField("lastbet") && data.GetField("lastbet").HasField("game_id") && data.GetField("lastbet").GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry) != gameID;
        if (earlierRoundBet)
        {
            // take is read only for an earlier round's bet; otherwise Take keeps its previous
            // value.
            Take = bool.Parse(data.GetField("take").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        }
        Debug.Log("111111111111111");
        // Timer in seconds after trimming. Convert.ToInt32 throws FormatException on non-numeric
        // text.
        time = System.Convert.ToInt32(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Debug.Log("111111111111111");
        // Rejoining while a collect is in progress. With betting open, the win state is cleared
        // and the table is reset for betting. At exactly 0, the stakes are saved and cleared.
        // Otherwise everything is cleared and the round runs as a demo.
        if (wheelState == WHEEL_STATE.E_CollectingCoins)
        {
            if (time > 10)
            {
                resetOnWin();
                updateTexts(TEXTS.E_Msg, 16);
            }
            else if (time == 0)
            {
                copyToLastBetArray();
                resetValueInTakeZero();
            }
            else
            {
                isDemoSpin = true;
                totalBetValue = minBetValue = 0;
                resetBetChart();
                resetLastBetArrayToZero();
                resetBetArrayToZero();
                resetAllDetails();
            }
        }
        Debug.Log("111111111111111");
        // The server's wallet value replaces the local balance.
        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Debug.Log("111111111111111");

        // An earlier round's bet counts only while its win waits to be taken.
        if (data.HasField("lastbet") && data.GetField("lastbet").HasField("total_bet_amount") && (Take || !earlierRoundBet))
        {
            // total_bet_amount is parsed as a float and becomes the stake shown on screen.
            totalBetValue = float.Parse(data.GetField("lastbet").GetField("total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        }
        else
        {
            totalBetValue = (float)0.0;
        }
        Debug.Log("111111111111111");
        if (data.HasField("win_card"))
        {
            string winNumbr = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            // "00" maps to 37, as everywhere else in this class; other values go through
            // int.Parse.
            if (winNumbr == "00")
            {
                randomNumber = 37;
            }
            else
            {
                randomNumber = int.Parse(winNumbr);
            }
        }
        Debug.Log("111111111111111");
        updateTexts(TEXTS.E_Time);
        Debug.Log("111111111111111");
        StartGameTimer(true);
        if (minBet == 0)
            minBet = 1;
        Debug.Log("111111111111111");
        DisplayLastData(data);
        Debug.Log("111111111111111");

        // SetLastBet must fill betValueList before SetTakeData scores it.
        if (Take)
        {
            SetLastBet(data.GetField("lastbet"));
            SetTakeData(data.GetField("lastbet"));
        }
        else if (totalBetValue > 0)
        {
            SetLastBet(data.GetField("lastbet"));
        }
        Debug.Log("111111111111111");
        updateText();
        Debug.Log("111111111111111");
    }
    /// <summary>
    /// Sets the countdown from the timer field and restarts it with the first tick audible.
    /// </summary>
    internal void SetNextRoundTimer(JSONObject data)
    {
        time = System.Convert.ToInt32(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        StartGameTimer(false);
    }
    /// <summary>
    /// Restores stakes from lastbet.bet_details by looking each key up in BetName; a key missing
    /// from BetName gives index -1 and throws. Slots that are not named keep their current stakes.
    /// It then sets both totals from the sum, shows the stakes and enters E_Counter, so no more
    /// chips are taken and the timer does not resend. The balance is not charged.
    /// </summary>
    private void SetLastBet(JSONObject data)
    {
        wheelState = WHEEL_STATE.E_Counter;
        for (int i = 0; i < data.GetField("bet_details").Count; i++)
        {
            int index = BetName.FindIndex(x => x == data.GetField("bet_details")[i].GetField("key").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            betValueList[index] = int.Parse(data.GetField("bet_details")[i].GetField("value").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        }

        totalBetValue = minBetValue = getTotalBetValue();

        setPreviousBet();
        minBetValue = totalBetValue;

        isDemoSpin = false;
        updateTexts(TEXTS.E_Msg, 10);
    }
    /// <summary>
    /// Replays the unclaimed round. It reads result_card into randomNumber, scores it against the
    /// restored stakes and places the wheel, and enters E_TakeCoins on a win. isWeelReset is set
    /// false first so the win glow keeps blinking. On a loss, checkForWiningNumber resets the
    /// stakes for replay.
    /// </summary>
    private void SetTakeData(JSONObject data)
    {
        Debug.Log(data.ToString());
        if (data.GetField("result_card").ToString().Trim(Casino_Config.Inst.trim_char_arry) == "00")
        {
            randomNumber = 37;
        }
        else
        {
            randomNumber = System.Convert.ToInt32(data.GetField("result_card").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        }
        Debug.Log("randomNumber : " + randomNumber);
        updateTexts(TEXTS.E_Win);
        isWeelReset = false;
        isDemoSpin = false;

        totalBetValue = minBetValue = getTotalBetValue();

        checkForWiningNumber();
        setWeelOnLastStatus();
        if (isWinBet)
        {
            wheelState = WHEEL_STATE.E_TakeCoins;
        }
    }
    /// <summary>
    /// Starts a spin. It stores win_card as randomNumber, resets the countdown to 60, starts the
    /// camera zoom-in into E_ReadyForSpin and restarts the timer. gameStateManager starts the wheel
    /// once that zoom has ended.
    /// </summary>
    internal void StartSpin(JSONObject data)
    {
        if (data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry) == "00")
        {
            randomNumber = 37;
        }
        else
        {
            randomNumber = System.Convert.ToInt32(data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        }
        time = 60;
        updateTexts(TEXTS.E_Time);
        setWeelForRotation();
        StartGameTimer(false);
    }
    /// <summary>
    /// Moves the win into the balance in steps 0.1 s apart. While more than 3 remain, a third (by
    /// integer division) moves over and a new coroutine continues. The last 3 or fewer move at
    /// once, the take button hides and a game-info request is sent. For example, 10 moves as 3, 2,
    /// 1, 1, then the final 3.
    /// </summary>
    public IEnumerator coinTakingOnWin()
    {
        yield return new WaitForSeconds(0.1f);
        if (winBetValue > 3)
        {
            GS.Inst._userData.TotalChips += winBetValue / 3;
            winBetValue -= winBetValue / 3;
            playSound(SOUNDS.E_Take);
            StartCoroutine(coinTakingOnWin());
        }
        else
        {
            GS.Inst._userData.TotalChips += winBetValue;
            winBetValue -= winBetValue;
            playSound(SOUNDS.E_Take);
            takeBetButtonRender.enabled = false;
            // Marks that the next join should reset the wheel.
            isTakeJoin = true;
            var pdata = SocketEventManager.Inst.SEND_GAME_INFO("ROULETTE_GAME_INFO");
            SocketHandler.Inst.SendData(pdata);
        }
        updateText();
    }
    /// <summary>
    /// Treats the round as lost for replay through resetOnLose. With time at 10 or less,
    /// resetValuesOnZero then leaves previous-bet mode and copies the just-cleared stakes over the
    /// saved copy.
    /// </summary>
    private void resetValueInTakeZero()
    {
        resetOnLose();
        if (time <= 10)
        {
            resetValuesOnZero();
        }
    }
    /// <summary>
    /// Clears the win. With betting closed it also enters E_Counter, saves the current stakes into
    /// the copy and clears them.
    /// </summary>
    private void resetAllDetails()
    {
        winBetValue = 0;
        isWinBet = false;
        if (time <= 10)
        {
            wheelState = WHEEL_STATE.E_Counter;
            copyToLastBetArray();
            resetBetArrayToZero();
        }
    }
    /// <summary>
    /// Clears the win flag, then resets as after a loss, so the stakes are offered for replay.
    /// </summary>
    private void resetOnWin()
    {
        isWinBet = false;
        resetOnLose();
    }

    /// <summary>
    /// Zeroes all 159 stakes and their button displays, so betButtonsList needs at least 159
    /// entries.
    /// </summary>
    private void resetBetChart()
    {
        for (int i = 0; i < 159; i++)
        {
            betValueList[i] = 0;
            RouletteBetButtonDetails button_Details = betButtonsList[i].GetComponent<RouletteBetButtonDetails>();
            if (button_Details != null)
            {
                button_Details.resetBetButton();
            }
        }
    }
    /// <summary>
    /// Appends the result, dropping the oldest once five are held. 37 is stored as "37", and
    /// displayLastFiveData rewrites it as "00".
    /// </summary>
    private void UpdateLastFiveData()
    {
        if (lastFiveDataList.Count == 5)
            lastFiveDataList.RemoveAt(0);
        lastFiveDataList.Add(randomNumber.ToString());
        displayLastFiveData();
    }
    /// <summary>
    /// Writes each recent result into the matching TextMesh and colours it: white for blackNumbers,
    /// red for redNumbers, green otherwise. "37" entries are rewritten to "00" in the list itself.
    /// "00" parses to 0, which appears in neither array, so it shows green. lastFiveDataMesh needs
    /// one mesh per list entry.
    /// </summary>
    private void displayLastFiveData()
    {
        for (global::System.Int32 i = 0; i < lastFiveDataList.Count; i++)
        {
            if (lastFiveDataList[i] == "37")
            {
                lastFiveDataList[i] = "00";
            }

            if (i == lastFiveDataList.Count - 1)
            {
                lastFiveDataMesh[i].text = lastFiveDataList[i];
            }
            else
            {
                lastFiveDataMesh[i].text = lastFiveDataList[i];
            }
            if (blackNumbers.Contains(System.Convert.ToInt32(lastFiveDataList[i])))
            {
                lastFiveDataMesh[i].color = Color.white;
            }
            else if (redNumbers.Contains(System.Convert.ToInt32(lastFiveDataList[i])))
            {
                lastFiveDataMesh[i].color = Color.red;
            }
            else
            {
                lastFiveDataMesh[i].color = Color.green;
            }
        }
    }

    /// <summary>
    /// Lights the pocket backgrounds for a bet, and a coroutine turns them off after 0.2 s.
    /// </summary>
    private void glowButtons(int[] indexArray)
    {
        for (int i = 0; i < indexArray.Length; i++)
        {
            buttonBgGlow[indexArray[i]].enabled = true;
        }
        StartCoroutine(glowButtonBg(indexArray));
    }
    /// <summary>
    /// Switches the background glow of all pockets covered by the slot at index; this shows
    /// keyboard focus.
    /// </summary>
    private void glowButtonsBgOnKeyboard(int index, bool onOff)
    {
        RouletteBetButtonDetails button_Details = betButtonsList[index].GetComponent<RouletteBetButtonDetails>();
        for (int i = 0; i < button_Details.arrayOfRelatedIndex.Length; i++)
        {
            buttonBgGlow[button_Details.arrayOfRelatedIndex[i]].enabled = onOff;
        }
    }
    private IEnumerator glowButtonBg(int[] indexArray)
    {
        yield return new WaitForSeconds(0.2f);
        for (int i = 0; i < indexArray.Length; i++)
        {
            buttonBgGlow[indexArray[i]].enabled = false;
        }
    }
    /// <summary>
    /// Keeps the hold glow on, rechecking every 0.1 s, until isSetGlow is cleared by a release, a
    /// slide, a mouse move or betting closing. It then turns the glow off.
    /// </summary>
    private IEnumerator glowButtonBgCB(int[] indexArray)
    {
        while (isSetGlow)
        {
            for (int i = 0; i < indexArray.Length; i++)
            {
                if (!buttonBgGlow[indexArray[i]].enabled)
                {
                    buttonBgGlow[indexArray[i]].enabled = true;
                }
            }
            yield return new WaitForSeconds(0.1f);
        }
        if (!isSetGlow)
        {
            for (int i = 0; i < indexArray.Length; i++)
            {
                buttonBgGlow[indexArray[i]].enabled = false;
            }
        }
    }
    /// <summary>
    /// Same hold pattern for the button's own glow sprite.
    /// </summary>
    private IEnumerator glowButtonsCB(SpriteRenderer spriteRenderer)
    {
        while (isSetGlow)
        {
            spriteRenderer.enabled = true;
            yield return new WaitForSeconds(0.1f);
        }
        if (!isSetGlow)
        {
            spriteRenderer.enabled = false;
        }
    }
    /// <summary>
    /// Toggles the winning pocket's background every 0.15 s until resetWeel sets isWeelReset, then
    /// leaves it off.
    /// </summary>
    private IEnumerator glowBetOnWin(int index)
    {
        while (!isWeelReset)
        {
            yield return new WaitForSeconds(0.15f);
            buttonBgGlow[index].enabled = !buttonBgGlow[index].enabled;
        }
        if (isWeelReset)
        {
            buttonBgGlow[index].enabled = false;
        }
    }
    /// <summary>
    /// Flashes a renderer for 0.2 s. For the exit button, the close request is sent after the
    /// flash.
    /// </summary>
    private IEnumerator glowButtons(SpriteRenderer spriteRenderer, bool isExit = false)
    {
        spriteRenderer.enabled = true;
        yield return new WaitForSeconds(0.2f);
        spriteRenderer.enabled = false;
        if (isExit)
        {
            doCloseWork();
        }
    }
    /// <summary>
    /// Blinks the timer background every 0.2 s while time is above 10, and switches it off once
    /// time reaches 10.
    /// </summary>
    private IEnumerator blinkTimerBg()
    {
        while (time > 10)
        {
            timerGlowRender.enabled = !timerGlowRender.enabled;
            yield return new WaitForSeconds(0.2f);
        }
        
        if (time <= 10)
        {
            timerGlowRender.enabled = false;
        }
    }
    /// <summary>
    /// Alternates BetOk between glow and normal every 0.2 s while isBlinkBetOk holds and betting is
    /// open in E_BetTime. On exit it restores the normal sprite and clears isBlinkBetOk, so
    /// reaching the minimum later can start it again.
    /// </summary>
    private IEnumerator blinkBetOkButton()
    {
        while (isBlinkBetOk && ((time > 10) && wheelState == WHEEL_STATE.E_BetTime))
        {
            yield return new WaitForSeconds(0.2f);
            blinkingRender(ref betOkButtonRender, ref btnGlow, ref btnOriginal);
        }
        betOkButtonRender.sprite = btnOriginal;
        isBlinkBetOk = false;
    }
    /// <summary>
    /// Blinks the take button while a win is pending. Once isWinBet is cleared, the button is left
    /// visible.
    /// </summary>
    private IEnumerator blinkTakeBetButton()
    {
        while (isWinBet)
        {
            takeBetButtonRender.enabled = !takeBetButtonRender.enabled;
            yield return new WaitForSeconds(0.2f);
        }
        if (!isWinBet)
        {
            takeBetButtonRender.enabled = true;
        }
    }
    /// <summary>
    /// Shows glowSprite for 0.1 s as click feedback, then restores originalSprite.
    /// </summary>
    private IEnumerator glowButtonOnClick(SpriteRenderer buttonRender, Sprite originalSprite, Sprite glowSprite, bool isExit = false)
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
    /// While previous-bet mode lasts, BetOk is labelled "PrevBet" and blinks every 0.2 s. When the
    /// mode ends, the label returns to "BetOk" with the take button's font size.
    /// </summary>
    private IEnumerator blinkPrevBetButton()
    {
        if (isPreviousBet)
        {
            setBetOKBtnTxt(false);
        }
        while (isPreviousBet)
        {
            yield return new WaitForSeconds(0.2f);
            blinkingRender(ref betOkButtonRender, ref btnOriginal, ref btnGlow);
        }
        if (!isPreviousBet)
        {
            setBetOKBtnTxt();
        }
    }
    private void setBetOKBtnTxt(bool isBetOkButtonTxt = true)
    {
        if (isBetOkButtonTxt)
        {
            getLangValue("BetOk", betOkBtnTxt);
            betOkBtnTxt.fontSize = takeBtnTxn.fontSize;
        }
        else
        {
            getLangValue("PrevBet", betOkBtnTxt);
        }
    }
    /// <summary>
    /// Swaps _render between two sprites: blink_1 if it currently shows blink_2, otherwise blink_2.
    /// Callers pass the sprites in different orders, so each blink starts from a different sprite.
    /// </summary>
    private void blinkingRender(ref SpriteRenderer _render, ref Sprite blink_1, ref Sprite blink_2)
    {
        if (_render.sprite == blink_2)
            _render.sprite = blink_1;
        else
            _render.sprite = blink_2;
    }
    /// <summary>
    /// Plays one-shot clips on musicAudioSource. The timer tick is skipped while the wheel is
    /// spinning or about to spin, and on the first tick after a join.
    /// </summary>
    public void playSound(SOUNDS soundEnnum, bool isJoin = false)
    {
        switch (soundEnnum)
        {
            case SOUNDS.E_Counter:
                if (wheelState != WHEEL_STATE.E_Spining && wheelState != WHEEL_STATE.E_ReadyForSpin && !isJoin)
                {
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
            case SOUNDS.E_WheelStop:
                musicAudioSource.PlayOneShot(wheelStopClip);
                break;
        }

    }
    /// <summary>
    /// Refreshes one label. For E_Msg, index selects from msgDisp, and an index outside 0 to 19
    /// throws. Time is shown as "0 : " plus the seconds without padding; for example, 7 gives "0 :
    /// 7".
    /// </summary>
    public void updateTexts(TEXTS textEnum, int index = 0)
    {
        switch (textEnum)
        {
            case TEXTS.E_Msg:
                {
                    setGameMsgTxt(msgDisp[index]);
                }
                break;
            case TEXTS.E_Score:
                {
                    scoreText.text = GS.Inst._userData.TotalChips.ToString("0.00");                    
                }
                break;
            case TEXTS.E_Time:
                {
                    timeText.text = "0 : " + time;
                }
                break;
            case TEXTS.E_Bet:
                {
                    totalBetText.text = totalBetValue.ToString();
                }
                break;
            case TEXTS.E_Win:
                {
                    winBetText.text = winBetValue.ToString();
                }
                break;
        }
    }
    /// <summary>
    /// Splits a status string on ':' and applies it through funCurrentGame only when the first
    /// field is "GC". Any exception, such as too few fields or a non-numeric stake, is swallowed,
    /// and stakes written before the failure stay in place.
    /// </summary>
    public void GetLastStatusData(string resultString)
    {
        try
        {
            string[] lastResultMsg = new string[3];
            lastResultMsg = resultString.Split(':');
            if (lastResultMsg[0] == "GC")
            {
                laststatus = lastResultMsg;
                funCurrentGame();
            }
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Shows the time, sets the phase from it, rebuilds the recent results and places the wheel if
    /// it has not been placed yet. With betting closed it shows message 2 and runs a demo round
    /// when the stake is under minBet.
    /// </summary>
    private void DisplayLastData(JSONObject data)
    {
        updateTexts(TEXTS.E_Time);
        setTimer();

        lastFiveDataList.Clear();
        // The server list is read from its last element to its first, keeping the text before '|'
        // in each element, so the last element ends up first in the row.
        for (int i = data.GetField("last_win_cards").Count; i > 0; i--)
        {
            var value = data.GetField("last_win_cards")[i - 1].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|')[0];
            lastFiveDataList.Add(value);
        }
        displayLastFiveData();

        if (!isWheelSet)
        {
            setWeelOnLastStatus();
        }
        updateTexts(TEXTS.E_Msg, 7);

        if (time <= 10)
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
    /// Maps time to a phase. Above 10 is E_BetTime; anything else, including 0 and negative values,
    /// is E_Counter.
    /// </summary>
    private void setTimer()
    {
        if (time > 0 && time <= 10)
        {
            wheelState = WHEEL_STATE.E_Counter;
        }
        else if (time > 10)
        {
            wheelState = WHEEL_STATE.E_BetTime;
        }
        else
        {
            wheelState = WHEEL_STATE.E_Counter;
        }
    }
    /// <summary>
    /// Loads this round's stakes from status fields 7 to 165 in the order of indexArrayForBets.
    /// Fields 7 to 42 fill the 36x slots for pockets 1 to 36 in order. It then sets both totals,
    /// shows the stakes and enters E_Counter, as SetLastBet does; the balance is not charged.
    /// </summary>
    private void funCurrentGame()
    {
        wheelState = WHEEL_STATE.E_Counter;
        #region Current_Game_Previous_Bets
        betValueList[10] = System.Convert.ToInt32(laststatus[7]);
        betValueList[12] = System.Convert.ToInt32(laststatus[8]);
        betValueList[14] = System.Convert.ToInt32(laststatus[9]);
        betValueList[22] = System.Convert.ToInt32(laststatus[10]);
        betValueList[24] = System.Convert.ToInt32(laststatus[11]);
        betValueList[26] = System.Convert.ToInt32(laststatus[12]);
        betValueList[34] = System.Convert.ToInt32(laststatus[13]);
        betValueList[36] = System.Convert.ToInt32(laststatus[14]);
        betValueList[38] = System.Convert.ToInt32(laststatus[15]);
        betValueList[46] = System.Convert.ToInt32(laststatus[16]);
        betValueList[48] = System.Convert.ToInt32(laststatus[17]);
        betValueList[50] = System.Convert.ToInt32(laststatus[18]);
        betValueList[58] = System.Convert.ToInt32(laststatus[19]);
        betValueList[60] = System.Convert.ToInt32(laststatus[20]);
        betValueList[62] = System.Convert.ToInt32(laststatus[21]);
        betValueList[70] = System.Convert.ToInt32(laststatus[22]);
        betValueList[72] = System.Convert.ToInt32(laststatus[23]);
        betValueList[74] = System.Convert.ToInt32(laststatus[24]);
        betValueList[82] = System.Convert.ToInt32(laststatus[25]);
        betValueList[84] = System.Convert.ToInt32(laststatus[26]);
        betValueList[86] = System.Convert.ToInt32(laststatus[27]);
        betValueList[94] = System.Convert.ToInt32(laststatus[28]);
        betValueList[96] = System.Convert.ToInt32(laststatus[29]);
        betValueList[98] = System.Convert.ToInt32(laststatus[30]);
        betValueList[106] = System.Convert.ToInt32(laststatus[31]);
        betValueList[108] = System.Convert.ToInt32(laststatus[32]);
        betValueList[110] = System.Convert.ToInt32(laststatus[33]);
        betValueList[118] = System.Convert.ToInt32(laststatus[34]);
        betValueList[120] = System.Convert.ToInt32(laststatus[35]);
        betValueList[122] = System.Convert.ToInt32(laststatus[36]);
        betValueList[130] = System.Convert.ToInt32(laststatus[37]);
        betValueList[132] = System.Convert.ToInt32(laststatus[38]);
        betValueList[134] = System.Convert.ToInt32(laststatus[39]);
        betValueList[142] = System.Convert.ToInt32(laststatus[40]);
        betValueList[144] = System.Convert.ToInt32(laststatus[41]);
        betValueList[146] = System.Convert.ToInt32(laststatus[42]);
        // Fields 43 and 44 are the 36x slots for 0 and 00; later fields cover slots that pay on
        // several pockets.
        betValueList[0] = System.Convert.ToInt32(laststatus[43]);
        betValueList[2] = System.Convert.ToInt32(laststatus[44]);
        betValueList[11] = System.Convert.ToInt32(laststatus[45]);
        betValueList[13] = System.Convert.ToInt32(laststatus[46]);
        betValueList[23] = System.Convert.ToInt32(laststatus[47]);
        betValueList[25] = System.Convert.ToInt32(laststatus[48]);
        betValueList[35] = System.Convert.ToInt32(laststatus[49]);
        betValueList[37] = System.Convert.ToInt32(laststatus[50]);
        betValueList[47] = System.Convert.ToInt32(laststatus[51]);
        betValueList[49] = System.Convert.ToInt32(laststatus[52]);
        betValueList[59] = System.Convert.ToInt32(laststatus[53]);
        betValueList[61] = System.Convert.ToInt32(laststatus[54]);
        betValueList[71] = System.Convert.ToInt32(laststatus[55]);
        betValueList[73] = System.Convert.ToInt32(laststatus[56]);
        betValueList[83] = System.Convert.ToInt32(laststatus[57]);
        betValueList[85] = System.Convert.ToInt32(laststatus[58]);
        betValueList[95] = System.Convert.ToInt32(laststatus[59]);
        betValueList[97] = System.Convert.ToInt32(laststatus[60]);
        betValueList[107] = System.Convert.ToInt32(laststatus[61]);
        betValueList[109] = System.Convert.ToInt32(laststatus[62]);
        betValueList[119] = System.Convert.ToInt32(laststatus[63]);
        betValueList[121] = System.Convert.ToInt32(laststatus[64]);
        betValueList[131] = System.Convert.ToInt32(laststatus[65]);
        betValueList[133] = System.Convert.ToInt32(laststatus[66]);
        betValueList[143] = System.Convert.ToInt32(laststatus[67]);
        betValueList[145] = System.Convert.ToInt32(laststatus[68]);
        betValueList[16] = System.Convert.ToInt32(laststatus[69]);
        betValueList[18] = System.Convert.ToInt32(laststatus[70]);
        betValueList[20] = System.Convert.ToInt32(laststatus[71]);
        betValueList[28] = System.Convert.ToInt32(laststatus[72]);
        betValueList[30] = System.Convert.ToInt32(laststatus[73]);
        betValueList[32] = System.Convert.ToInt32(laststatus[74]);
        betValueList[40] = System.Convert.ToInt32(laststatus[75]);
        betValueList[42] = System.Convert.ToInt32(laststatus[76]);
        betValueList[44] = System.Convert.ToInt32(laststatus[77]);
        betValueList[52] = System.Convert.ToInt32(laststatus[78]);
        betValueList[54] = System.Convert.ToInt32(laststatus[79]);
        betValueList[56] = System.Convert.ToInt32(laststatus[80]);
        betValueList[64] = System.Convert.ToInt32(laststatus[81]);
        betValueList[66] = System.Convert.ToInt32(laststatus[82]);
        betValueList[68] = System.Convert.ToInt32(laststatus[83]);
        betValueList[76] = System.Convert.ToInt32(laststatus[84]);
        betValueList[78] = System.Convert.ToInt32(laststatus[85]);
        betValueList[80] = System.Convert.ToInt32(laststatus[86]);
        betValueList[88] = System.Convert.ToInt32(laststatus[87]);
        betValueList[90] = System.Convert.ToInt32(laststatus[88]);
        betValueList[92] = System.Convert.ToInt32(laststatus[89]);
        betValueList[100] = System.Convert.ToInt32(laststatus[90]);
        betValueList[102] = System.Convert.ToInt32(laststatus[91]);
        betValueList[104] = System.Convert.ToInt32(laststatus[92]);
        betValueList[112] = System.Convert.ToInt32(laststatus[93]);
        betValueList[114] = System.Convert.ToInt32(laststatus[94]);
        betValueList[116] = System.Convert.ToInt32(laststatus[95]);
        betValueList[124] = System.Convert.ToInt32(laststatus[96]);
        betValueList[126] = System.Convert.ToInt32(laststatus[97]);
        betValueList[128] = System.Convert.ToInt32(laststatus[98]);
        betValueList[136] = System.Convert.ToInt32(laststatus[99]);
        betValueList[138] = System.Convert.ToInt32(laststatus[100]);
        betValueList[140] = System.Convert.ToInt32(laststatus[101]);
        betValueList[1] = System.Convert.ToInt32(laststatus[102]);
        betValueList[4] = System.Convert.ToInt32(laststatus[103]);
        betValueList[8] = System.Convert.ToInt32(laststatus[104]);
        betValueList[9] = System.Convert.ToInt32(laststatus[105]);
        betValueList[21] = System.Convert.ToInt32(laststatus[106]);
        betValueList[33] = System.Convert.ToInt32(laststatus[107]);
        betValueList[45] = System.Convert.ToInt32(laststatus[108]);
        betValueList[57] = System.Convert.ToInt32(laststatus[109]);
        betValueList[69] = System.Convert.ToInt32(laststatus[110]);
        betValueList[81] = System.Convert.ToInt32(laststatus[111]);
        betValueList[93] = System.Convert.ToInt32(laststatus[112]);
        betValueList[105] = System.Convert.ToInt32(laststatus[113]);
        betValueList[117] = System.Convert.ToInt32(laststatus[114]);
        betValueList[129] = System.Convert.ToInt32(laststatus[115]);
        betValueList[141] = System.Convert.ToInt32(laststatus[116]);
        betValueList[5] = System.Convert.ToInt32(laststatus[117]);
        betValueList[6] = System.Convert.ToInt32(laststatus[118]);
        betValueList[7] = System.Convert.ToInt32(laststatus[119]);
        betValueList[17] = System.Convert.ToInt32(laststatus[120]);
        betValueList[19] = System.Convert.ToInt32(laststatus[121]);
        betValueList[29] = System.Convert.ToInt32(laststatus[122]);
        betValueList[31] = System.Convert.ToInt32(laststatus[123]);
        betValueList[41] = System.Convert.ToInt32(laststatus[124]);
        betValueList[43] = System.Convert.ToInt32(laststatus[125]);
        betValueList[53] = System.Convert.ToInt32(laststatus[126]);
        betValueList[55] = System.Convert.ToInt32(laststatus[127]);
        betValueList[65] = System.Convert.ToInt32(laststatus[128]);
        betValueList[67] = System.Convert.ToInt32(laststatus[129]);
        betValueList[77] = System.Convert.ToInt32(laststatus[130]);
        betValueList[79] = System.Convert.ToInt32(laststatus[131]);
        betValueList[89] = System.Convert.ToInt32(laststatus[132]);
        betValueList[91] = System.Convert.ToInt32(laststatus[133]);
        betValueList[101] = System.Convert.ToInt32(laststatus[134]);
        betValueList[103] = System.Convert.ToInt32(laststatus[135]);
        betValueList[113] = System.Convert.ToInt32(laststatus[136]);
        betValueList[115] = System.Convert.ToInt32(laststatus[137]);
        betValueList[125] = System.Convert.ToInt32(laststatus[138]);
        betValueList[127] = System.Convert.ToInt32(laststatus[139]);
        betValueList[137] = System.Convert.ToInt32(laststatus[140]);
        betValueList[139] = System.Convert.ToInt32(laststatus[141]);
        betValueList[3] = System.Convert.ToInt32(laststatus[142]);
        betValueList[15] = System.Convert.ToInt32(laststatus[143]);
        betValueList[27] = System.Convert.ToInt32(laststatus[144]);
        betValueList[39] = System.Convert.ToInt32(laststatus[145]);
        betValueList[51] = System.Convert.ToInt32(laststatus[146]);
        betValueList[63] = System.Convert.ToInt32(laststatus[147]);
        betValueList[75] = System.Convert.ToInt32(laststatus[148]);
        betValueList[87] = System.Convert.ToInt32(laststatus[149]);
        betValueList[99] = System.Convert.ToInt32(laststatus[150]);
        betValueList[111] = System.Convert.ToInt32(laststatus[151]);
        betValueList[123] = System.Convert.ToInt32(laststatus[152]);
        betValueList[135] = System.Convert.ToInt32(laststatus[153]);
        // Fields 154 to 165 fill slots 147 to 158, with 153 to 158 taken in the order 153, 158,
        // 154, 157, 155, 156.
        betValueList[147] = System.Convert.ToInt32(laststatus[154]);
        betValueList[148] = System.Convert.ToInt32(laststatus[155]);
        betValueList[149] = System.Convert.ToInt32(laststatus[156]);
        betValueList[150] = System.Convert.ToInt32(laststatus[157]);
        betValueList[151] = System.Convert.ToInt32(laststatus[158]);
        betValueList[152] = System.Convert.ToInt32(laststatus[159]);
        betValueList[153] = System.Convert.ToInt32(laststatus[160]);
        betValueList[158] = System.Convert.ToInt32(laststatus[161]);
        betValueList[154] = System.Convert.ToInt32(laststatus[162]);
        betValueList[157] = System.Convert.ToInt32(laststatus[163]);
        betValueList[155] = System.Convert.ToInt32(laststatus[164]);
        betValueList[156] = System.Convert.ToInt32(laststatus[165]);
        #endregion
        totalBetValue = minBetValue = getTotalBetValue();
        setPreviousBet();
        minBetValue = totalBetValue;

        isDemoSpin = false;
        updateTexts(TEXTS.E_Msg, 10);
    }
    /// <summary>
    /// Flags a user-initiated exit and sends the close-game message.
    /// </summary>
    private void doCloseWork()
    {
        isButtonClickExit = true;
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE_CLOSE_GAME());
    }
    /// <summary>
    /// Set only by doCloseWork.
    /// </summary>
    internal bool isButtonClickExit;
    /// <summary>
    /// Sets each button label through getLangValue, then re-applies lastMsg to the message line.
    /// </summary>
    private void changeLanguage()
    {
        getLangValue("BetOk", betOkBtnTxt);
        getLangValue("Take", takeBtnTxn);
        getLangValue("CancelBet", cancelBetTxt);
        getLangValue("CancelSpecificBet", cancelSpecificBetTxt);
        getLangValue("Exit", exitBtnText);

        if (isWheelZomming)
            getLangValue("WheelZoomOn", zoomButtonTxt);
        else
            getLangValue("WheelZoomOff", zoomButtonTxt);

        setGameMsgTxt(lastMsg);
    }
    /// <summary>
    /// Writes strName unchanged, so labels show the key itself, such as "BetOk".
    /// </summary>
    private void getLangValue(string strName, TextMesh textMesh)
    {
        textMesh.text = strName;
    }
    private void setGameMsgTxt(string txt)
    {
        MsgText.text = txt;
    }
    /// <summary>
    /// Calls Application.CancelQuit whenever the application is about to quit.
    /// </summary>
    private void OnApplicationQuit()
    {
        Application.CancelQuit();
    }
}
/// <summary>
/// Round phases in the order gameStateManager moves through them: betting, counter, zoom-in wait,
/// spin and zoom-out wait, followed by take and collect after a win.
/// </summary>
public enum WHEEL_STATE
{
    E_BetTime,
    E_Counter,
    E_ReadyForSpin,
    E_Spining,
    E_AfterSpin,
    E_DemoSpining,
    E_TakeCoins,
    E_CollectingCoins
}
/// <summary>
/// Bet chart zoom states. FunRoulette sets only E_None, E_SingleBetChartZoomIn, E_Single and
/// E_SingleBetChartZoomOut.
/// </summary>
public enum CHART
{
    E_None,
    E_SingleBetChartZoomIn,
    E_Single,
    E_SingleBetChartZoomOut,
    E_DoubleBetChartZoomIn,
    E_Double,
    E_DoubleBetChartZoomOut,
    E_TripleBetChartZoomIn,
    E_Triple,
    E_TripleBetChartZoomOut
}
public enum CALCULATEIT
{
    E_OnSpin,
    E_LastStatus,
    E_CurrentGame
}
/// <summary>
/// Sound cues that playSound maps to clips.
/// </summary>
public enum SOUNDS
{
    E_Counter,
    E_Bet,
    E_Lose,
    E_Win,
    E_Take,
    E_WheelStop,
    E_Coin
}
/// <summary>
/// Labels that updateTexts refreshes.
/// </summary>
public enum TEXTS
{
    E_Msg,
    E_Score,
    E_Time,
    E_Bet,
    E_Win
}
