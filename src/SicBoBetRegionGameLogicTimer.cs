/*
 * Runs the countdown for a timed betting round on top of the shared bet-region logic. Each frame,
 * Update handles the C and D shortcuts and then calls UpdateTimer. UpdateTimer adds the network
 * stopwatch seconds to the timervalue offset and wraps the round when it reaches GameTimer. It
 * passes the time to the SicboTimer, closes betting and sends the bet at redzonetime, and reopens
 * betting with a prompt before then. SetCorrectTimer realigns the offset to a time supplied from
 * outside.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SicBoBetRegionGameLogicTimer : SicboBetRegionGameLogic
{
    #region VARIABLES //==========================================================================
    public int GameTime { get { return gametime; } }
    public int GameTimer { get { return gametime + effectstime; } }
    public int ElapsedSeconds { get { return (int)(NetworkManager.st.ElapsedMilliseconds / 1000); } }
    public int TotalElapsedTime { get { return ElapsedSeconds + timervalue; } }
    public SicboTimer timer;
    public int RedZoneOffset = 10;
    public int YellowZoneOffset = 25;
    protected int gametime = -1, timervalue = -1, redzonetime = 50, yellowzonetime = 25;
    protected int effectstime = 0;
    int totalTimeElapsed;
    bool waitflag = false, bScreenRefreshing;
    #endregion VARIABLES
    /// <summary>
    /// A gametime of -1 means there is no timed round, so UpdateTimer does nothing.
    /// </summary>
    protected override bool IsTimerGame { get { return gametime != -1; } }
    protected void Init()
    {
        base.Init();
    }
    public void SetCorrectTimer(int timer)
    {
        // Shifts timervalue so that TotalElapsedTime equals timer right now.
        int offset = (timer - TotalElapsedTime);
        timervalue = timervalue + offset;
    }
    public int UpdateTimerValue(int timeElapsed)
    {
        waitflag = true;
        // Wraps the round. With gametime 60, effectstime 0, timervalue 5 and 55 elapsed seconds,
        // 60 >= 60 resets both the offset and the stopwatch, so the returned total restarts near
        // 0.
        if (timeElapsed + timervalue >= GameTimer)
        {
            timervalue = 0;
            networkManager.ResetStopwatch();
        }
        waitflag = false;
        return TotalElapsedTime;
    }

    void Update()
    {
        CheckNetwork();
        
        if (Input.GetKeyDown(KeyCode.C))
        {
            ClearBet();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            DoubleBet();
        }
        UpdateTimer();
    }

    void UpdateTimer()
    {
        // UpdateTimer skips while UpdateTimerValue has waitflag set.
        if (bScreenRefreshing || !IsTimerGame || waitflag)
        {
            return;
        }

        totalTimeElapsed = UpdateTimerValue(ElapsedSeconds);

        timer.UpdateClockTime(totalTimeElapsed);

        if (totalTimeElapsed >= redzonetime)
        {
            // canAcceptBet makes this block run once per round instead of every frame.
            if (canAcceptBet)
            {
                canAcceptBet = false;
                if (isWindowOpened)
                {
                    HideGameRules();
                    HideHistory();
                }
                DisableButtons();
                // The bet is sent only while the round has not yet reached GameTime.
                if (totalTimeElapsed < GameTime)
                {
                    ResetResult();

                    if (IsRebet)
                    {
                        ResetHandDetailsLabels();
                        ClearPreviousBets();
                        EnableRebetButton(false);
                        IsRebet = false;
                    }
                    SendBet();
                }
            }
        }
        else if (totalTimeElapsed >= 0)
        {
            // Betting reopens once per round. The prompt takes the first matching case, in order:
            // refresh, rebet, no chip selected, then a plain request.
            if (!canAcceptBet)
            {
                canAcceptBet = true;
                EnableButtons();
                if (IsRefreshChips) ShowAlert("Accept Refresh Amount");
                else if (IsRebet) ShowAlert("Please click on Rebet button");
                else if (BetAmount == 0) ShowAlert("Please select a Chip before placing bets!");
                else ShowAlert("Please Place The Bet");
            }
        }
    }

    protected override bool CheckRebet()
    {
        // Drops a pending rebet when its amount exceeds the balance.
        if (IsRebet && PrevBetsPlaced > GetBalance())
        {
            ClearPreviousBets();
            ResetResult();
            ResetHandDetailsLabels();
            IsRebet = false;
        }
        return (IsRebet);
    }

    void SendBet()
    {
        if (IsRefreshChips)
        {
            AddRefreshAmount();
        }
        IsGameInProgress = true;
        // The argument is true when no stake has been placed.
        SendBetDetails((totalBetPlaced <= 0));
    }
}
