/*
 * Shows the betting countdown for a round driven by AndharBaharGameManager. The manager raises
 * DelayTimerSubScription to start an initial delay and timerSubScription with an elapsed count;
 * this component counts that value up once per real-time second and displays 40 minus it. At
 * elapsed 36 it locks the betting buttons and closes open windows, and from 37 to 40 it turns the
 * text red, plays a warning sound and shows a one-time alert. Past 40 it clears the text and
 * resets its per-round flags. Subscription happens in OnEnable and is undone in OnDisable, so the
 * manager's Instance must exist before this component is enabled.
 */
using UnityEngine;
using TMPro;
using System.Collections;
using UnityEngine.UI;

public class TimerController : MonoBehaviour
{

    [SerializeField]
    private TextMeshProUGUI countTxt;

    /// <summary>
    /// Last count received by TimerCountUpdate.
    /// </summary>
    float previousTot;

    [SerializeField] private AudioClip normalCountDown, countDownInRedZone;

    /// <summary>
    /// Real time recorded when the application pauses or loses focus.
    /// </summary>
    float outOFocusTime;

    /// <summary>
    /// Per-round flags that keep the red-zone alert and the interaction lock to a single trigger;
    /// both are reset once the count passes 40.
    /// </summary>
    private bool isShown, firstOccuremce = true;

    void OnEnable()
    {
        AndharBaharGameManager.Instance.timerSubScription += TimerCountUpdate;     //Subscribing to the DeclareTimer Event 
        AndharBaharGameManager.Instance.DelayTimerSubScription += TimerStartDelay; //Delay subscription 
    }
    void OnDisable()
    {
        AndharBaharGameManager.Instance.timerSubScription -= TimerCountUpdate;     //UnSubscribing to the DeclareTimer Event 
        AndharBaharGameManager.Instance.DelayTimerSubScription -= TimerStartDelay; //Delay unsubscription 
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            outOFocusTime = Time.realtimeSinceStartup;
            Debug.LogError("outOfFocusTime" + outOFocusTime);
        }
    }

    private void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            outOFocusTime = Time.realtimeSinceStartup;
            Debug.LogError("outOfFocusTime" + outOFocusTime);
        }
    }

    IEnumerator UpateTimerOnFocus(float elapsedTime)
    {
        // Restarts the count from the manager's current Tot once it allows timer updates. Color
        // takes 0–1 floats, so 255 in each channel is clamped and still shows as white.
        yield return new WaitUntil(()=>AndharBaharGameManager.Instance.canUpdateTimer);
        Debug.Log("ABTOT" + AndharBaharGameManager.Instance.Tot);
        TimerCountUpdate(AndharBaharGameManager.Instance.Tot,new Color(255,255,255,255));
    }
    void TimerStartDelay(float timerValue)
    {
        // The incoming value is in milliseconds, so 3000 becomes a 3-second delay.
        StartCoroutine(TimerStart(timerValue/1000));    //Coroutine call
        Debug.LogError("CountAtDelay2 " + timerValue);
    }

    //Initial Delay
    IEnumerator TimerStart(float timerValue)
    {
        Debug.Log("timerValue is" + timerValue);
        countTxt.text = "";
        // Cleared before the wait, so the WaitUntil below only passes after the manager sets it
        // again.
        AndharBaharGameManager.Instance.canUpdateTimer = false;
        AndharBaharGameManager.Instance.canBet = true;
        AndharBaharGameManager.Instance.TurnInteractionOnandOff(false);
        // Uses a real-time wait, so Time.timeScale does not stretch the delay.
        yield return new WaitForSecondsRealtime(timerValue);

        AndharBaharGameManager.Instance.getTime();  //Requesting Timer count from server and subscribing to it 

        AndharBaharGameManager.Instance.TurnInteractionOnandOff(true);
        AndharBaharGameManager.Instance.haltServerResponse = false;


        yield return new WaitUntil(() => AndharBaharGameManager.Instance.canUpdateTimer);

        float timeValue = AndharBaharGameManager.Instance.Tot;
        Debug.LogError("getTime1" + timeValue);

        countTxt.color = Color.white;
        Debug.Log("getTime2" + timeValue);
        AndharBaharGameManager.Instance.ClearAllCards();
        TimerCountUpdate(timeValue,new Color(255,255,255,255)); 
    }


    //To update the count in TimerText on screen
    void TimerCountUpdate(float timerValue, Color color)
    {

        // An elapsed value of 40 or more means betting time is already over, so no countdown
        // starts and interaction is switched off.
        if (timerValue >= 40)  // stop count at 40
        {
            AndharBaharGameManager.Instance.TurnInteractionOnandOff(false);
            previousTot = timerValue;
            Debug.LogError("CountAtDelay " + timerValue);
            return;
        }
        Debug.LogError("timer value" + timerValue);
        StartCoroutine(TimerCountUp(timerValue,color));   //Starts couting from countValue
        previousTot = timerValue;
    }

    IEnumerator TimerCountUp(float timeValue,Color col)
    {
        countTxt.color = col;
        while (timeValue <= 40)
        {

            // At the first tick of a round where a hand was played, the raycast blocker is
            // removed.
            if (timeValue == 1 && AndharBaharGameManager.Instance.handPlayed)
            {
                AndharBaharGameManager.Instance.RaycastBlocker.SetActive(false);
            }

            if(timeValue == 1 || timeValue < 40)
            {
                UiManager.Instance.SetWinAmount("");
            }


            // Shows the remaining seconds: elapsed 0 shows 40, and elapsed 39 shows 1.
            countTxt.text = System.MathF.Abs(timeValue - 40).ToString();
            timeValue++;

            if(timeValue == 34 || timeValue == 35)
            {
                AndharBaharGameManager.Instance.isStarted = false;  //just for ensuring, to make sure!
            }

            yield return new WaitForSecondsRealtime(1);
            // Checked after the increment and the one-second wait, so the lock happens when the
            // display reaches 4.
            if (timeValue == 36)
            {
                AndharBaharGameManager.Instance.checkIfActiveOrNot();
                UiManager.Instance.EnableDisableBtn(false, Buttons.Rebet);
                UiManager.Instance.EnableDisableBtn(false, Buttons.Clear);
                UiManager.Instance.EnableDisableBtn(false, Buttons.History);
                UiManager.Instance.EnableDisableBtn(false, Buttons.Rules);
                UiManager.Instance.EnableDisableBtn(false, Buttons.Exit);
                AndharBaharGameManager.Instance.canSendBetDetails = true;
                if (AndharBaharGameManager.Instance.IsWindowOpened)
                {
                    AndharBaharGameManager.Instance.TurnHistoyWindowOn(false);
                    AndharBaharGameManager.Instance.TurnRulesWindowOn(false);
                }

            }
            // Elapsed 37 to 40 is the red zone, where the sound plays every tick but the alert and
            // the lock fire once.
            if (timeValue > 36 && timeValue <= 40)
            {
                countTxt.color = Color.red;
                AudioManager.instance.PlaySound(countDownInRedZone);
                Debug.Log(System.Reflection.MethodBase.GetCurrentMethod().Name + "was called first");
                if (firstOccuremce)
                {
                    AndharBaharGameManager.Instance.ShowAlert("Betting Time is over, Please wait", true);
                    firstOccuremce = false;
                }
                if (!isShown)
                {
                    AndharBaharGameManager.Instance.TurnInteractionOnandOff(false);
                }
                isShown = true;
            }
            // Elapsed 41 ends the loop. The rebet flag is dropped only when a rebet was pending
            // and the table had been cleared.
            if (timeValue > 40)
            {
                countTxt.text = "";
                if (AndharBaharGameManager.Instance.BisRebet && AndharBaharGameManager.Instance.isCleared)
                {
                    AndharBaharGameManager.Instance.DisableRebetFlag(false);
                }
                AndharBaharGameManager.Instance.isStarted = false; //To make sure timer is not Running
                firstOccuremce = true;
                isShown = false;
                Debug.Log("it switched isStarted to false");
            }
        }
    }
}
