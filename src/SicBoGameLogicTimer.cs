/*
 * Drives the client side of a timed Sic Bo table: it reacts to server game-move messages, animates
 * the dice, records which bet regions the roll hit, and keeps labels, buttons, alerts and the hand
 * history in step. Commands arrive in OnGameMoveResponse, where an MR message starts the dice
 * rolling and passes the faces and hit positions to SetResults. SetResults fills dictWinnings,
 * which ShowResult reads for highlighting and ResetResult clears for the next round. The bMsgDirty
 * flag is shared by the alert and win-screen routines so that only one message shows at a time.
 */
using UnityEngine;
using UnityEngine.UI;
using Assets.Scripts_Lib;
using Sfs2X.Core;
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Entities.Data;
using Globals;


public class SicBoGameLogicTimer : SicBoBetRegionGameLogicTimer
{
    /// <summary>
    /// Maps each bet region hit by the last roll to whether the player had money on it. SetResults
    /// fills it, HighlightResults reads it and ResetHighlights empties it. The 11 is only an
    /// initial capacity.
    /// </summary>
    private Dictionary<SicBetRegion, bool> dictWinnings = new Dictionary<SicBetRegion, bool>(11);

    /// <summary>
    /// Each transform carries a SicboDiceRollScript. SetResults indexes them by die position 0 to
    /// 2, so at least three are needed, while StartPlayingGame rolls every one.
    /// </summary>
    public Transform[] Dice;

    public GameObject androidIcon;
    public Text appMessage;
    /// <summary>
    /// Counts the rows already written to the history panel. UpdateHistory uses it both as the row
    /// number and to decide whether a row needs a leading newline.
    /// </summary>
    private int hist_Count = 0;
    void Start()
    {
        // Results is allocated first so its three slots exist for later resets and results.
        // InitServer must run before SetPlayerName and SetBalance because it looks up the
        // networkManager they read.
        Results = new int[3];
        SetHighlights();
        InitServer();
        Init();
        SetPlayerName(networkManager.userID);
        SetBalance(networkManager.DRealChips, true);
    }

    protected void SetPlayerName(string userid)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_PlayerName, userid);
    }

    private void SetHighlights()
    {
    }

    private void ResetHighlights()
    {
        // Returns every region highlighted last round to a white image with a zero-alpha normal
        // button colour. The dictionary is then emptied, so the next SetResults starts fresh.
        foreach(SicBetRegion bet in dictWinnings.Keys)
        {
            bet.GetComponent<Image>().color = Color.white;

            Button button = bet.GetComponent<Button>();
            ColorBlock block = button.colors;
            block.normalColor = new Color(255, 255, 255, 0);
            button.colors = block;
        }

        dictWinnings.Clear();
    }

    protected void InitServer()
    {
        // Precondition: the scene must contain an object tagged NetworkManager that carries a
        // NetworkManager component.
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        SetGameTime();
    }
    public void SetGameTime()
    {
        // Copies the round timings from the network manager, then has the timer recompute its
        // colour-zone thresholds from the game logic.
        timervalue = networkManager.getTimeValue;
        gametime = networkManager.GameTime;
        effectstime = networkManager.EffectsTime;
        timer.SetZoneTime();

    }

    public void downloadApp()
    {
        // Opens a fixed download address through Application.OpenURL.
        Application.OpenURL("http://downloads.example/unity/sfs/download/casino.apk");
    }

    protected override void OnPostInit()
    {
        // After base initialisation, the alert box and the win screen both start hidden, and
        // HideAlertBox also clears bMsgDirty.
        base.OnPostInit();
        HideAlertBox();
        HideWinScreen();
    }

    void OnDestroy()
    {
    }
    protected override void CheckNetwork()
    {
    }

    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        // Responses that arrive while a different scene is loaded are ignored.
        if (!Application.loadedLevelName.Equals("SicBoTimer")) {
            return;
        }

        string cmd = (string)evt.Params["cmd"];
        // The command name is upper-cased, so matching ignores case. Each case reads its fields
        // inside try blocks, so a missing or mistyped field abandons the rest of that block
        // without notice.
        cmd = cmd.ToUpper();

        ISFSObject dataObject = (SFSObject)evt.Params["params"];

        switch (cmd)
        {
            case "MR":
                {

                    try
                    {

                        // A comment other than "0" aborts the round with an alert before the dice
                        // start. If the field is absent, the exception is swallowed and the round
                        // proceeds.
                        Comments = dataObject.GetUtfString("comment").Trim();
                        if (!Comments.Equals("0"))
                        {
                            ShowAlert("Internal server problem occured please try again");
                            return;
                        }
                    }
                    catch (Exception ex) { }

                    // The dice start rolling before the results are read; SetResults then gives
                    // each die its final face.
                    StartPlayingGame();

                    try
                    {
                        int r1 = dataObject.GetInt("result1");
                        int r2 = dataObject.GetInt("result2");
                        int r3 = dataObject.GetInt("result3");
                        int single_pairwinpos = dataObject.GetInt("smallbigpos");
                        int pairwinpositions = dataObject.GetInt("pairwinpositions");
                        int triplepairwinpositions = dataObject.GetInt("tripletpositions");
                        int totalwinpositions = dataObject.GetInt("totalwinpositions");
                        int[] paircombinationwinpositions = dataObject.GetIntArray("paircombinationwinpositions");
                        int[] winon_single = dataObject.GetIntArray("winon_onedice");
                        int winon_pair = dataObject.GetInt("winon_smallbig");
                        int winon_small = dataObject.GetInt("winon_twodice");
                        int winon_triple = dataObject.GetInt("winon_tripledice");
                        int winon_anytriple = dataObject.GetInt("winon_anytripledice");
                        int winon_total = dataObject.GetInt("winon_total");
                        int[] winon_paircombinations = dataObject.GetIntArray("winon_twodice_comb");

                        try
                        {
                            // This only records the faces and the hit regions; nothing is coloured
                            // until ShowResult runs.
                            SetResults(r1, r2, r3, winon_single, single_pairwinpos, winon_pair, pairwinpositions, winon_small, triplepairwinpositions, winon_triple, winon_anytriple, totalwinpositions, winon_total, paircombinationwinpositions, winon_paircombinations);
                        }
                        catch (Exception e) { }

                    }
                    catch (Exception e) { }

                    try
                    {
                        string handid = dataObject.GetUtfString("handid");
                        dataObject.GetDouble("realchips");
                        // The win amount and hand id are kept for UpdateHistory.
                        WinningAmount = dataObject.GetDouble("winamount");
                        HandId = handid;
                    }
                    catch (Exception e) { }


                    // In timer games, the countdown is resynchronised to GameTime once a result
                    // arrives.
                    if (IsTimerGame)
                        SetCorrectTimer(GameTime);

                }
                break;
            case "REFRESHCHIPS":
                {
                    try
                    {
                        double realchips = dataObject.GetDouble("realchips");
                        double refreshamt = dataObject.GetDouble("refreshAmount");
                        // Both amounts are rounded to two decimals before being handed on, so
                        // 10.456 becomes 10.46.
                        realchips = Math.Round(realchips, 2);
                        refreshamt = Math.Round(refreshamt, 2);
                        OnReceivedRefreshChips(realchips, refreshamt);
                    }
                    catch (Exception e) { }
                }
                break;

            case "PAYOUTDETAILS":
                {
                    try
                    {
                        double onedice1match, onedice2match, onedice3match, twodicedouble, twodiceanydouble, tripledice, threediceanytriple;
                        double[] singlematch = new double[0];
                        double[] totalmatch = new double[0];

                        onedice1match = dataObject.GetDouble("onedice1match");
                        onedice2match = dataObject.GetDouble("onedice2match");
                        onedice3match = dataObject.GetDouble("onedice3match");
                        twodicedouble = dataObject.GetDouble("double");
                        twodiceanydouble = dataObject.GetDouble("anydouble");
                        tripledice = dataObject.GetDouble("triple");
                        threediceanytriple = dataObject.GetDouble("anytriple");
                        singlematch = new double[] { dataObject.GetDouble("small"), dataObject.GetDouble("big") };
                        totalmatch = dataObject.GetDoubleArray("total");

                        // The same multipliers feed two consumers: SetPayoutDetails by display
                        // index 0 to 6, and the rules panel as a flat list. Only the one-match
                        // multiplier is shown for single-die bets here. Index 5 takes the
                        // small/big pair and index 6 takes the totals array as received.
                        SetPayoutDetails(0, onedice1match);
                        SetPayoutDetails(1, twodicedouble);
                        SetPayoutDetails(2, twodiceanydouble);
                        SetPayoutDetails(3, tripledice);
                        SetPayoutDetails(4, threediceanytriple);
                        SetPayoutDetails(5, singlematch);
                        SetPayoutDetails(6, totalmatch);

                        // Flat order for the rules panel is the one-, two- and three-match
                        // single-die multipliers, double, any double, triple, any triple, the
                        // first of the small/big pair, then one entry per total in server order.
                        List<double> payoutmultiplers = new List<double>();
                        payoutmultiplers.Add(onedice1match);
                        payoutmultiplers.Add(onedice2match);
                        payoutmultiplers.Add(onedice3match);
                        payoutmultiplers.Add(twodicedouble);
                        payoutmultiplers.Add(twodiceanydouble);
                        payoutmultiplers.Add(tripledice);
                        payoutmultiplers.Add(threediceanytriple);
                        payoutmultiplers.Add(singlematch[0]);
                        foreach (double t in totalmatch)
                        {
                            payoutmultiplers.Add(t);
                        }
                        this.GameRules.UpdatePayoutDetails(payoutmultiplers);
                    }
                    catch (Exception e) { }
                }
                break;

            case "BETDETAILS":
                {
                    try
                    {
                        // The overall table limits are stored first, so they are kept even if a
                        // later per-category field is missing.
                        MinBetLimit = dataObject.GetDouble("minbet");
                        MaxBetLimit = dataObject.GetDouble("maxbet");

                        double minsinglebet, maxsinglebet, mindoublebet, maxdoublebet, minpaircombinationsbet, maxpaircombinationsbet, mintriplebet, maxtriplebet, minanytriplebet, maxanytriplebet, minsmallbigbet, maxsmallbigbet;
                        
                        minsinglebet = dataObject.GetDouble("minsinglebet");
                        maxsinglebet = dataObject.GetDouble("maxsinglebet");
                        mindoublebet = dataObject.GetDouble("mindoublebet");
                        maxdoublebet = dataObject.GetDouble("maxdoublebet");
                        minpaircombinationsbet = dataObject.GetDouble("minpaircombinationbet");
                        maxpaircombinationsbet = dataObject.GetDouble("maxpaircombinationbet");
                        mintriplebet = dataObject.GetDouble("mintriplebet");
                        maxtriplebet = dataObject.GetDouble("maxtriplebet");
                        minanytriplebet = dataObject.GetDouble("minanytriplebet");
                        maxanytriplebet = dataObject.GetDouble("maxanytriplebet");
                        minsmallbigbet = dataObject.GetDouble("minsmallbigbet");
                        maxsmallbigbet = dataObject.GetDouble("maxsmallbigbet");

                        // Display index 6 takes these fixed 14-entry limits instead of server
                        // values. The first array holds the minimums and the second the maximums,
                        // matched position by position.
                        double[] minsinglebetDefault = new double[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        double[] maxsinglebetDefault = new double[] { 15, 30, 50, 75, 110, 130, 150, 150, 130, 110, 75, 50, 30, 15 };

                        SetBetDetails(0, minsinglebet, maxsinglebet);
                        SetBetDetails(1, mindoublebet, maxdoublebet);
                        SetBetDetails(2, minpaircombinationsbet, maxpaircombinationsbet);
                        SetBetDetails(3, mintriplebet, maxtriplebet);
                        SetBetDetails(4, minanytriplebet, maxanytriplebet);
                        SetBetDetails(5, minsmallbigbet, maxsmallbigbet);
                        SetBetDetails(6, minsinglebetDefault, maxsinglebetDefault);

                    }
                    catch (Exception e) { }
                }
                break;
        }
    }

    protected override void ResetResult()
    {
        // A value of -1 marks each die as not yet rolled. The score label also goes blank and all
        // region highlights are removed.
        for (int i = 0; i < Results.Length; i++)
        {
            Results[i] = -1;
        }

        SetTotalScore("");

        ResetHighlights();
    }

    private void HighlightBetRegion(SicBetRegion bet, bool won)
    {
        // Green marks a hit region the player bet on, and yellow marks one the roll hit without a
        // bet. Setting the normal colour to opaque white undoes the zero-alpha value from
        // ResetHighlights.
        bet.GetComponent<Image>().color = won ? Color.green : Color.yellow;

        Button button = bet.GetComponent<Button>();
        ColorBlock block = button.colors;
        block.normalColor = Color.white;
        button.colors = block;
    }

    private void HighlightResults()
    {
        foreach(KeyValuePair<SicBetRegion, bool> bet in dictWinnings)
        {
            HighlightBetRegion(bet.Key, bet.Value);
        }
    }

    protected override void ShowResult()
    {
        // Sums the three die faces for the score label, so 2, 5 and 6 give 13, then colours every
        // region recorded by SetResults. Straight after ResetResult the sum would be -3.
        int total = 0;
        foreach(int i in Results)
        {
            total += i;
        }

        SetTotalScore(total.ToString());
        HighlightResults();
    }

    private void SetResults(int result1, int result2, int result3, int[] winon_onedice, int possmallbig, int winon_smallbig, int posdouble, int winon_double, int postriple, int winon_triple, int winon_anytriple, int postotal, int winon_total, int[] pospaircombinations, int[] winon_paircombinations)
    {
        try
        {
            // Stores the faces on Results and on the dice, then records each hit region with true
            // when the player has a bet on it. GetBetRegion's first argument selects the category,
            // paired with the matching position argument: 0 with die faces, 1 with posdouble, 2
            // with pair combinations, 3 with postriple, 4 with position 0, 5 with possmallbig and
            // 6 with postotal.
            SicBetRegion currentbetregion = null;
            //1st dice case
            Results[0] = result1;
            Results[1] = result2;
            Results[2] = result3;
            for (int i = 0; i < Results.Length; i++)
            {
                Dice[i].GetComponent<SicboDiceRollScript>().Result = Results[i];
                currentbetregion = GetBetRegion(0, Results[i]);
                // Dice that show the same face share one region, so it is added only once; for
                // example, faces 3, 3 and 5 add two single-face regions.
                if (!dictWinnings.ContainsKey(currentbetregion))
                    dictWinnings.Add(currentbetregion, currentbetregion.BetInfo.totalBetPlaced > 0);
            }


            // Double and triple positions count as present only when above zero, while pair
            // combinations, small/big and total use -1 as the absent marker. If a region is
            // already a key, Add throws, and the catch logs it and skips the categories that
            // follow.
            if (posdouble > 0)
            {
                currentbetregion = GetBetRegion(1, posdouble);
                dictWinnings.Add(currentbetregion, currentbetregion.BetInfo.totalBetPlaced > 0);
            }

            for (int i = 0; i < pospaircombinations.Length; i++)
            {
                if (pospaircombinations[i] != -1)
                {
                    currentbetregion = GetBetRegion(2, pospaircombinations[i]);
                    dictWinnings.Add(currentbetregion, currentbetregion.BetInfo.totalBetPlaced > 0);
                }
            }

            if (postriple > 0)
            {
                // A specific triple also adds the any-triple region, which is position 0 of
                // category 4.
                currentbetregion = GetBetRegion(3, postriple);
                dictWinnings.Add(currentbetregion, currentbetregion.BetInfo.totalBetPlaced > 0);

                currentbetregion = GetBetRegion(4, 0);
                dictWinnings.Add(currentbetregion, currentbetregion.BetInfo.totalBetPlaced > 0);
            }

            if (possmallbig != -1)
            {
                currentbetregion = GetBetRegion(5, possmallbig);
                dictWinnings.Add(currentbetregion, currentbetregion.BetInfo.totalBetPlaced > 0);
            }
            if (postotal != -1)
            {
                currentbetregion = GetBetRegion(6, postotal);
                dictWinnings.Add(currentbetregion, currentbetregion.BetInfo.totalBetPlaced > 0);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("SetResults() - " + e);
        }
    }

    public override void OnButtonClicked(string strElement)
    {
        // Matches the clicked element's name to a SicBoElements member, ignoring case. A name that
        // matches no member makes Enum.Parse throw ArgumentException. Btn_PlayGame and members not
        // listed do nothing here.
        GameEnums.SicBoElements element = (GameEnums.SicBoElements)Enum.Parse(typeof(GameEnums.SicBoElements), strElement, true);
        switch (element)
        {
            case GameEnums.SicBoElements.Btn_LeaveRoom:
                LeaveRoom();
                break;
            case GameEnums.SicBoElements.Btn_History:
                ShowHistory();
                break;
            case GameEnums.SicBoElements.Btn_GameRules:
                ShowGameRules();
                break;
            case GameEnums.SicBoElements.Btn_Refresh:
                RefreshButtonClicked();
                break;
            case GameEnums.SicBoElements.Btn_Rebet:
                Rebet();
                break;
            case GameEnums.SicBoElements.Btn_ClearBet:
                ClearBet();
                break;
            case GameEnums.SicBoElements.Btn_DoubleBet:
                DoubleBet();
                break;
            case GameEnums.SicBoElements.Btn_Undo:
                UndoBet();
                break;
            case GameEnums.SicBoElements.Btn_Redo:
                RedoBet();
                break;
            case GameEnums.SicBoElements.Btn_PlayGame:
                break;
        }
    }

    protected void StartPlayingGame()
    {
        // Plays SpinSound and starts every die in Dice rolling; their final faces are set later by
        // SetResults.
        PlayAudio(SpinSound, true);

        for (int i = 0; i < Dice.Length; i++)
        {
            this.Dice[i].GetComponent<SicboDiceRollScript>().StartRolling();
        }
    }

    protected override void SetBalanceText(string text)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_Balance, text);
    }

    protected override void UpdateHistory()
    {
        // making history 
        List<String> history = new List<String>(5);
        
        // Builds one five-column history row: row number, hand id, the three faces, total bet and
        // win amount. Every row after the first puts a newline before each column so it appends
        // below earlier rows; for example, the first call writes 1 and the second writes a line
        // break followed by 2.
        if (hist_Count > 0)
        {
            history.Add("\n" + (++hist_Count).ToString());
            history.Add("\n" + HandId);
            history.Add("\n" + string.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
            history.Add("\n" + totalBetPlaced.ToString());
            history.Add("\n" + WinningAmount.ToString());
        }
        else
        {
            history.Add((++hist_Count).ToString());
            history.Add(HandId);
            history.Add(string.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
            history.Add(totalBetPlaced.ToString());
            history.Add(WinningAmount.ToString());
        }

        History.UpdateHistory(history);
    }
    protected override void ShowAlert(string msg, bool permanent = false)
    {
        // A new message is accepted only when no other message is showing. A permanent message
        // skips that check and stays until HideAlertBox, while others hide after 1.5 seconds. The
        // coroutine is started by name so that ShowWinningScreen can stop it by name.
        if (!bMsgDirty || permanent)
        {
            bMsgDirty = true;
            uiView.SetElementActive(GameEnums.SicBoElements.AlertBox, true);
            uiView.SetElementText(GameEnums.SicBoElements.Lbl_AlertMsg, msg);

            if (!permanent)
            {
                StartCoroutine("HideAlert");
            }
        }
    }
    private void ShowAlertNw(string msg, int type)
    {
        // Element keys are enum names, so these DiceTwisterElements members reach the same
        // AlertBox and Lbl_AlertMsg entries. Only type 2 hides itself, after 2 seconds, and this
        // path leaves bMsgDirty untouched.
        uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, true);
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, msg);

        if (type == 2)
        {
            StartCoroutine(hideNetworkAlert());
        }
    }
    IEnumerator hideNetworkAlert()
    {
        yield return new WaitForSeconds(2f);
        HideAlertBox();
    }
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(1.5f);
        HideAlertBox();
    }
    protected override void HideAlertBox()
    {
        // Clears and hides the alert, then releases bMsgDirty so the next ShowAlert is accepted.
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_AlertMsg, "");
        uiView.SetElementActive(GameEnums.SicBoElements.AlertBox, false);
        bMsgDirty = false;
    }

    protected override void ShowWinningScreen(string msg)
    {
        // A win message replaces any pending alert: the alert's hide timer is stopped and the box
        // is hidden first. bMsgDirty is then held until HideWinningScreen finishes.
        if (bMsgDirty)
        {
            StopCoroutine("HideAlert");
            HideAlertBox();
        }

        bMsgDirty = true;
        uiView.SetElementActive(GameEnums.SicBoElements.WinScreen, true);
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_WinMsg, msg);
        StartCoroutine(HideWinningScreen());
    }

    IEnumerator HideWinningScreen()
    {
        // After 1.5 seconds the win screen closes, the round is marked finished and the buttons
        // are enabled again. bMsgDirty stays set for another 0.1 seconds, so alerts raised in that
        // gap are dropped.
        yield return new WaitForSeconds(1.5f);
        HideWinScreen();

        IsGameInProgress = false;
        EnableButtons();

        yield return new WaitForSeconds(0.1f);
        bMsgDirty = false;
    }

    private void HideWinScreen()
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_WinMsg, "");
        uiView.SetElementActive(GameEnums.SicBoElements.WinScreen, false);
    }


    /// <summary>
    /// The leave, rules and history buttons are switched through their button enabled state. The
    /// rebet, clear, double, undo, redo and refresh buttons are instead shown or hidden as whole
    /// elements.
    /// </summary>
    protected override void EnableLeaveTableButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.SicBoElements.Btn_LeaveRoom, enabled);
    }

    protected override void EnableRebetButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.SicBoElements.Btn_Rebet, enabled);
    }

    protected override void EnableClearButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.SicBoElements.Btn_ClearBet, enabled);
    }

    protected override void EnableDoubleButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.SicBoElements.Btn_DoubleBet, enabled);
    }

    protected override void EnableUndoButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.SicBoElements.Btn_Undo, enabled);
    }

    protected override void EnableRedoButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.SicBoElements.Btn_Redo, enabled);
    }

    protected override void EnableRefreshButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.SicBoElements.Btn_Refresh, enabled);
    }

    protected override void EnableGameRulesButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.SicBoElements.Btn_GameRules, enabled);
    }

    protected override void EnableHistoryButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.SicBoElements.Btn_History, enabled);
    }

    protected override void SetHandId(string handid)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_HandId, handid);
    }

    protected override void SetTotalBetLabel(double betamt)
    {
        // A value of -1 blanks the label. Whole amounts use the default format, so 25 shows as 25,
        // and fractional amounts use SicboBetRegionGameLogic.specifier.
        uiView.SetElementText(
            GameEnums.SicBoElements.Lbl_BetAmt,
            (betamt != -1) ? string.Format((betamt % 1 == 0) ? betamt.ToString() : betamt.ToString(SicboBetRegionGameLogic.specifier)) : ""
        );
    }

    protected override void SetWinningAmount(double winamt)
    {
        // Uses the same formatting rule as SetTotalBetLabel, with -1 meaning no win amount is
        // shown.
        uiView.SetElementText(
            GameEnums.SicBoElements.Lbl_WinAmt,
            (winamt != -1) ? string.Format((winamt % 1 == 0) ? winamt.ToString() : winamt.ToString(SicboBetRegionGameLogic.specifier)) : ""
        );
    }

    protected override void SetTotalScore(string totalscore)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_Score, totalscore);
    }

    protected override void SetRefreshSprite(Sprite sprite)
    {
        uiView.SetElementSprite(GameEnums.SicBoElements.Btn_Refresh, sprite);
    }

    protected override bool IsRefreshButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.SicBoElements.Btn_Refresh);
    }

    protected override bool IsDoubleButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.SicBoElements.Btn_DoubleBet);
    }

    protected override bool IsClearButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.SicBoElements.Btn_ClearBet);
    }
}
