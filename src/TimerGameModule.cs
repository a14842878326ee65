/*
 * Passes server timer data to the timer controller. Intialize reads the elapsed value and wait
 * settings from the network manager, closes the app when the value is 1, and starts the controller
 * counting from that value. WaitTimerController instead starts the controller in wait mode from a
 * millisecond string. StartAsyncCountDownTimer is a separate background counter that increments
 * tot after each delay while runTimer holds.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Sfs2X.Entities.Data;
using UnityEngine;

public class TimerGameModule : MonoBehaviour
{
    private int tot;

    private float timerLimit;

    private float waitingTimeForNextHandStart;
    private int shouldWaitFlag;
    private float actualWaitingTimeForNextHandStart;
    IGameManager gameManager;
    TimerControllerModule timeController;
    NetworkManager networkManager;
    private bool runTimer;
    private CancellationTokenSource token;

    public TimerGameModule(NetworkManager networkManager, float timerLimit, IGameManager manager, TimerControllerModule timerModule)
    {
        Intialize(networkManager,timerLimit,manager,timerModule);
    }
    


    private System.Diagnostics.Stopwatch timer;
    /// <summary>
    /// Adds one to tot after every elapsedTime-millisecond delay until runTimer is false, then logs
    /// how long the loop ran.
    /// </summary>
    private async void StartAsyncCountDownTimer(int elapsedTime, CancellationTokenSource token)
    {
        timer = new System.Diagnostics.Stopwatch();
        timer.Start();
        if (!runTimer)
        {
            if (token == null)
            {
                token = new CancellationTokenSource();
            }

            token.Cancel();
            runTimer = false;
        }

        while (runTimer)
        {
            await Task.Run(async () =>
            {
                await Task.Delay(elapsedTime);

                tot += 1;


            });

        }

        timer.Stop();
        Debug.Log("delay time was :" + timer.ElapsedMilliseconds);
    }

    public void Intialize(NetworkManager networkManager, float timerLimit, IGameManager manager, TimerControllerModule timerModule, int delay = 0)
    {
        int timeValue = networkManager.timeValue;
        tot = timeValue;
        runTimer = true;
        bool isWaitFlag = networkManager.isWaitFlag == "1";
        // float.Parse throws on non-numeric or culture-mismatched text, which ends Intialize
        // before the timer is started.
        float nextHandStartTime = float.Parse(networkManager.nextHandStartTime);

        if (timeValue == 1)
        {
            manager.CloseApp();
        }

        shouldWaitFlag = 1;
        this.timerLimit = timerLimit;
        timeController = timerModule;
        gameManager = manager;

        // shouldWaitFlag is set to 1 just above, so this branch is taken on every call and
        // runTimer ends false.
        if (shouldWaitFlag != 0)
        {
            timeController.StartTimer(tot, false, timerLimit, gameManager);
            runTimer = false;
        }

    }
    void WaitTimerController(ISFSObject data, float timerLimit, string nextHandStartTime)
    {
        try
        {
            actualWaitingTimeForNextHandStart = float.Parse(nextHandStartTime);
            // Converts milliseconds to seconds, e.g. "5000" becomes a 5-second wait before the
            // controller fetches the next start time; a parse failure shows an alert instead.
            timeController.StartTimer(actualWaitingTimeForNextHandStart / 1000, true, timerLimit, gameManager);
        }
        catch (Exception e)
        {
            gameManager.ShowAlert();
        }




    }


}
