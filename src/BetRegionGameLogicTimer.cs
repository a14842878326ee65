/*
 * Runs a timed betting round from a running clock that each frame sets whether bets are open,
 * closed or sent. Update polls the network, maps the C and D keys to clearing and doubling the
 * bet, advances the timer and moves the tooltip to the cursor. Elapsed round time is the whole
 * seconds from NetworkManager.st plus the timervalue offset. UpdateTimerValue wraps the round back
 * to zero once it reaches GameTimer. UpdateTimer closes betting and sends the bet at redzonetime,
 * and reopens betting below it, with canAcceptBet making each change happen once per round.
 */
using DG.Tweening;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using SimpleJSON;
using UnityEngine;
using UnityEngine.UI;

public class BetRegionGameLogicTimer : BetRegionGameLogic
{
    public TimerScript timer;
    
    /// <summary>
    /// Leaving gametime at -1 marks a game without a timer, and UpdateTimer then does nothing.
    /// </summary>
    protected override bool IsTimerGame { get { return gametime != -1; } }

    protected int gametime = -1;
    protected int timervalue = -1;
    public int RedZoneOffset = 5;
    public int YellowZoneOffset = 5;
    protected int effectstime = 0;
    /// <summary>
    /// Number of elapsed seconds at which betting closes and the bet is sent.
    /// </summary>
    protected int redzonetime = 40;
    protected int yellowzonetime = 35;

    public int GameTime { get { return gametime; } }
    /// <summary>
    /// Full round length before the wrap, e.g. gametime 45 and effectstime 0 give 45.
    /// </summary>
    public int GameTimer { get { return gametime + effectstime; } }

   public int ElapsedSeconds
    {
        get
        {
          // Integer division drops the remainder, so 2999 ms counts as 2 seconds.
          return (int)(NetworkManager.st.ElapsedMilliseconds / 1000);
        }
    }

    public int TotalElapsedTime
    {
        get { return ElapsedSeconds + timervalue; }
    }
    public void CloseTheGame()
    {
        ShowAlert("Please ReOpen the Table!", true);
        // Greys the image on the menu button's fourth child (index 3) and blocks further clicks.
        MenuButton.transform.GetChild(3).GetComponent<Image>().color = Color.grey;
        MenuButton.interactable = false;
    }

    protected void Init()
    {
        base.Init();
    }

   // The purpose of this method is to correct the timer based on to total time and the actual time
    public void SetCorrectTimer(int timer)
    {
        // Shifts timervalue so TotalElapsedTime equals timer, e.g. timer 45, total 40 adds 5.
        var timeElapsed = timer - TotalElapsedTime;
        timervalue += timeElapsed;
    }

    /// <summary>
    /// While set, UpdateTimer skips the frame.
    /// </summary>
    bool waitflag = false;

    public int UpdateTimerValue(int timeElapsed)
    {
        waitflag = true;
        // Wraps the round, e.g. with GameTimer 45, timervalue 0 and 45 seconds elapsed, the offset
        // goes back to 0 and the network manager's stopwatch is reset.
        if (timeElapsed + timervalue >= GameTimer)
        {
            timervalue = 0;
            networkManager.ResetStopwatch();
        }
        waitflag = false;
        // Reads the elapsed seconds again, so the value reflects any reset just made.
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

        if (toolStatus == true)
        {
            Vector2 pos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out pos);
            Vector3 globalMousePos = parentCanvas.transform.TransformPoint(pos);
            tooltip.transform.position = globalMousePos;
        }
    }

    /// <summary>
    /// While true, UpdateTimer does nothing.
    /// </summary>
    bool bScreenRefreshing = false;
    int totalTimeElapsed = 0;

    void UpdateTimer()
    {
        if (bScreenRefreshing || !IsTimerGame)
           {
            return;
            }

        if(waitflag == true){
            return;
        }

        // Computed once per frame and used both for the clock display and for the zone checks
        // below.
        totalTimeElapsed = UpdateTimerValue(ElapsedSeconds);
        timer.UpdateClockTime(totalTimeElapsed);

        // if totaltime elapsed goes beyond the redzone time
        if (totalTimeElapsed >= redzonetime)
        {
                // and we can accept bet
                if (canAcceptBet == true)
                {
                    // Cleared first so this block runs only once, until the lower branch sets it
                    // true in the next round.
                    canAcceptBet = false;

                    // hide game rules and history if open
                    if (isWindowOpened == true)
                    {
                        HideGameRules();
                        HideHistory();
                    }

                    this.DisableButtons();
                    SetWinningAmount(-1);

                    // With redzonetime 40 and gametime 45, a round first seen at 42 sends the bet,
                    // while one first seen at 45 or later sends nothing.
                    if (totalTimeElapsed < gametime)
                    {
                        // reset the results
                        ResetResult();
                        if (IsRebet == true)
                        {
                            ResetHandDetailsLabels();
                            ClearPreviousBets();
                            EnableRebetButton(false);
                            IsRebet = false;
                        }
                        // can send bet
                        SendBet();
                    }
                }
        }
        // else if totaltime elapsed is definitely >= 0
        else if (totalTimeElapsed >= 0)
        {
                // and we cannot accept bet, reenable ui elements to accept bets
                if (canAcceptBet == false)
                {
                    canAcceptBet = true;

                    this.EnableButtons();

                    // Only the first matching alert is shown: a pending refresh comes before a
                    // rebet, and a rebet comes before a missing chip.
                    if (IsRefreshChips == true)
                    {
                        ShowAlert("Accept Refresh Amount", false);
                    }
                    else if (IsRebet == true)
                    {
                        ShowAlert("Please click on Replay button", false);
                    }
                    else if (BetAmount == 0)
                    {
                        ShowAlert("Please select a Chip before placing bets!", false);
                    }
                    else
                    {
                        ShowAlert("Please Place The Bet", false);
                    }
                }
        }
    }
    
    protected override bool CheckRebet()
    {
        // A rebet that costs more than the current balance is cancelled and its previous bets are
        // cleared.
        if (IsRebet == true && PrevBetsPlaced > this.GetBalance())
        {
            ClearPreviousBets();
            ResetResult();
            ResetHandDetailsLabels();
            IsRebet = false;
        }

        return IsRebet;
    }
    
    private void SendBet()
    {
        if (IsRefreshChips == true)
        {
            // Any pending refresh amount is added before the bet is sent.
            AddRefreshAmount();
        }

        IsGameInProgress = true;
        // Passes true when nothing has been placed in this round.
        SendBetDetails(totalBetPlaced <= 0);
    }
}
