/*
 * Runs a countdown display driven by a shared elapsed-seconds value. StartTimer seeds timeValue,
 * RunTimerTick adds one to it roughly every second on a background task, and Update redraws the
 * text each frame as timerLimit minus timeValue. A coroutine started alongside updates the fill
 * image and zone colors once per real second and reports zones to the game manager. In wait mode
 * the text is blanked, the coroutine sleeps, asks the manager for the next start time and restarts
 * the timer in counting mode. runTimer is shared by all three and is cleared by Update once
 * timeValue passes timerLimit, and on disable or quit.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Sfs2X.Entities.Data;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;

public class TimerControllerModule : MonoBehaviour
{
    [SerializeField] Text countDownTxt;
    [SerializeField] string countDownTextStyle;
    [SerializeField] Image countDownImage;
    private TimerGameModule gameModule;
    private NetworkManager network_Manager;
    private float timerLimit;
    [SerializeField] private bool shouldControlColor;
    /// <summary>
    /// Evaluated in list order on each tick; a zone's timeValue is a remaining-seconds threshold at
    /// or below which that zone applies.
    /// </summary>
    [SerializeField] private List<ZoneData> zones;
    [SerializeField] private Color NormalColor;

    [Serializable]
    public class ZoneData
    {
        public string name;
        public float timeValue;
        public Color color;
    }
    
    /// <summary>
    /// -1 marks that no timer has been started; Update treats both -1 and 0 as idle.
    /// </summary>
    float timeValue = -1;

    int delayTime = 1000;
    float outOfFocusTimeSnap;
    float cameinFocusTimeSnap;
    Stopwatch watch;
    WaitForSecondsRealtime waitingTime;
    bool startTimer;
    bool waitFlag;
    private IGameManager gameManager;
    double timeAtTheBeginning;
    double timeAtTheStartOfTimer;
    double timeCount;
    double actualTimeCount;
    private bool canIncrement;
    private double lastCheck;
    private float cachedLastCheck;
    const float TOLERANCE = 0.01f;
    float elapsedTime;
    float elapsedTimeForWaiTingZone;
    private float getTime;
    private float prevTimeValue;
    private bool runTimer;
    private CancellationTokenSource cancelToken;
    private bool firstInstance;
    

    private void Awake()
    {
        waitingTime = new WaitForSecondsRealtime(1f);
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    private void OnEnable()
    {
        cancelToken = new CancellationTokenSource();
    }

    void UpdateTimer(int timeValueFromNM)
    {
        timeValue = timeValueFromNM;
    }

    private void OnDisable()
    {
        startTimer = false;
        waitFlag = false;
        elapsedTime = 0f;
        elapsedTimeForWaiTingZone = 0f;
        runTimer = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Any idle or out-of-range value resets the timer: past the limit, the -1 sentinel, wait
        // mode, or exactly 0, so a start value of 0 is stopped on the next frame.
        if (timeValue > timerLimit || timeValue == -1f || waitFlag || timeValue == 0f)
        {
                runTimer = false;
                timeValue = 0f;
            

        }
        else if (timeValue <= timerLimit && timeValue != -1f && !waitFlag && timeValue != 0f)
        {
            // Shows remaining seconds as two digits after the style prefix, e.g. timerLimit 30 and
            // timeValue 12 give the prefix followed by 18.
            countDownTxt.text = countDownTextStyle + (timerLimit - timeValue).ToString("00");

        }
    }

    public void PauseStopWatch()
    {
        
    }

    /// <summary>
    /// Matches only two exact float cases: value2 equal to value1, or equal to value1 + 0.02f after
    /// rounding; values in between return false.
    /// </summary>
    bool CompareTheValuesInTheRange(float value1, float value2)
    {
        var result = false;
        var tempValue1 = value1 + 0.02f;

        if (value1 == value2)
        {
            result = true;
        }

        if (tempValue1 == value2)
        {
            result = true;
        }

        return result;
    }
    /// <summary>
    /// The tick loop and the coroutine receive the arguments directly because the timerLimit and
    /// waitFlag fields are assigned only after both are started; StartCoroutine also runs the
    /// coroutine up to its first yield before returning.
    /// </summary>
    public void StartTimer(float timerValue, bool waitFlag, float timerLimit,IGameManager manager)
    {
        if (!waitFlag)
        {
            runTimer = true;
        }
        timeValue = timerValue;
        firstInstance = true;
        RunTimerTick(cancelToken,waitFlag);
        StartCoroutine(AsyncTimerCountDown(waitFlag, timerLimit, manager,timeValue));
        gameManager = manager;
        this.timerLimit = timerLimit;
        this.waitFlag = waitFlag;
    }

    IEnumerator AsyncTimerCountDown(bool waitFlag, float timerLimit, IGameManager manager, float time)
    {
        if (waitFlag)
        {
            countDownTxt.text = "";
            manager.bUpdateTheTimer = false;

            yield return new WaitForSecondsRealtime(time);

            manager.GetTime();

            yield return new WaitUntil(() => manager.bUpdateTheTimer);

            var getNextStartTime = manager.SetTime();
            var source = new CancellationTokenSource();
            runTimer = true;
            timeValue = getNextStartTime;
            // Re-enters StartTimer in counting mode, which starts a new tick loop and a new
            // coroutine; this coroutine then ends at the yield break below.
            StartTimer(getNextStartTime, false, timerLimit, manager);
            manager.Reset();


            if (shouldControlColor)
            {
                countDownTxt.color = NormalColor;
            }

            if (countDownImage != null && shouldControlColor)
            {
                countDownImage.color = Color.green;
            }

            yield break;

        }

        // This loop never advances timeValue itself; it relies on RunTimerTick to push it past
        // timerLimit, after which Update clears runTimer and the loop ends.
        while (timeValue <= timerLimit && runTimer)
        {
            // Remaining seconds, e.g. timeValue 12 with limit 30 gives 18 and a fill of 1 - 18/30
            // = 0.4.
            var value = Mathf.Abs(timeValue - timerLimit);

            if (countDownImage != null)
            {
                countDownImage.fillAmount = 1 - value / timerLimit;
            }

            SetActivitesRelatedToZones(value, manager);


            yield return waitingTime;


        }
    }

    private void OnApplicationQuit()
    {
        runTimer = false;
    }

    /// <summary>
    /// Each pass waits 985 ms on a thread-pool task and then adds one to timeValue, so the value
    /// read on the main thread advances about once per second. runTimer is checked only between
    /// passes, so one more increment can land after it is cleared.
    /// </summary>
    private async void RunTimerTick(CancellationTokenSource token, bool waitFlag)
    {
        if(!runTimer && waitFlag)
        {
            token.Cancel();
        }
        
        while (runTimer)
        {
            
                await Task.Run(async () =>
                {

                    await Task.Delay(985);
                    
                    timeValue += 1;


                });
            

        }
    }
    /// <summary>
    /// Counts by advancing its own timeValue parameter, which shadows the field, and writes the
    /// text itself instead of relying on Update and RunTimerTick. Its wait branch resets the
    /// manager before restarting and passes the stored gameManager field.
    /// </summary>
    IEnumerator TimerCountDown(float timeValue, bool waitFlag, float timerLimit, IGameManager manager)
    {
        timeAtTheStartOfTimer = Time.unscaledTimeAsDouble;

        var timeSnap = timeAtTheStartOfTimer - timeAtTheBeginning;

        if (waitFlag)
        {
            countDownTxt.text = "";
            manager.bUpdateTheTimer = false;

            yield return new WaitForSecondsRealtime(timeValue);

            manager.GetTime();

            yield return new WaitUntil(() => manager.bUpdateTheTimer);

            var getNextStartTime = manager.SetTime();

            manager.Reset();
            
            if (shouldControlColor)
            {
                countDownTxt.color = NormalColor;
            }

            if (countDownImage != null && shouldControlColor)
            {
                countDownImage.color = Color.green;
            }
            
            StartTimer(getNextStartTime, false, timerLimit, gameManager);

            yield break;

        }
        while (timeValue <= timerLimit)
        {
            var value = Mathf.Abs(timeValue - timerLimit);

            countDownTxt.text = countDownTextStyle + value.ToString("00");

            if (countDownImage != null)
            {
                countDownImage.fillAmount = 1 - value / timerLimit;
            }

            timeValue += 1;

            SetActivitesRelatedToZones(value, manager);
            
            yield return waitingTime;


        }
    }

    /// <summary>
    /// Every zone is checked against the remaining seconds in order, and the manager is called once
    /// per zone, so the last matching zone decides the color. With zones Yellow 10 and Red 5: at 7
    /// remaining the manager gets Yellow then NormalZone and the colors stay yellow; at 3 it gets
    /// Yellow then Red and the colors end red.
    /// </summary>
    void SetActivitesRelatedToZones(float value, IGameManager manager)
    {
        foreach (var zone in zones)
        {
            if (zone.timeValue >= value)
            {
                if (shouldControlColor)
                {
                    countDownTxt.color = zone.color;
                }

                if (countDownImage != null && shouldControlColor)
                {
                    countDownImage.color = zone.color;
                }

                manager.SetUpZoneRelatedProcess(zone.name, value);
            }
            else
            {
                manager.SetUpZoneRelatedProcess("NormalZone", value);
            }
        }
    }
    
}
