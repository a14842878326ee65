/*
 * Runs the client side of a timed three-dice betting table: it reacts to server game-move
 * commands, animates the dice, works out which bet regions won and highlights them, and keeps the
 * on-screen result history and alert, win and lose panels. A "PMR" command starts the roll and
 * gives each die its face. A later "MR" command supplies the flags that SetResults turns into the
 * dictWinnings map, which ShowResult paints and ResetResult clears before the next round. The
 * shared Results array is filled by PMR or by the past-result replay, and is read by ShowResult,
 * UpdateHistory and the history columns. The bMsgDirty flag makes the alert, win and lose panels
 * share one message slot, so only one of them shows at a time.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

/// <summary>
/// Specialises BetRegionGameLogicTimer for the dice table; bet regions are grouped by type 1
/// (single face), 2 (hi/mid/low), 3 (even/odd/mix) and 4 (dice total), matching the GetBetRegion
/// keys used in SetResults.
/// </summary>
public class DiceTwisterTimerGameLogic : BetRegionGameLogicTimer
{
    // Serisalized objects
    public GameObject hilightImg;
    public Transform[] Dice;
    public GameObject HighlightSprites;
    public GameObject androidIcon;
    public Text appMessage;
    /// <summary>
    /// Cap on how many distinct type-1 regions may hold bets at once, set from the BETDETAILS
    /// command.
    /// </summary>
    private int MaxStraightPlays;
    public Text[] PreviousResultsLabel;

    /// <summary>
    /// Keys 0-2 hold the recent faces of each die and key 3 holds their sums; each list keeps at
    /// most the 8 newest entries.
    /// </summary>
    private Dictionary<int, LinkedList<string>> prevResults; // history holder
    /// <summary>
    /// Running serial for history rows; it is pre-incremented, so the first row gets 1.
    /// </summary>
    int history_sno;
    /// <summary>
    /// Regions decided this round, mapped to whether each one won; filled by SetResults, painted by
    /// HighlightResults and emptied by ResetHighlights.
    /// </summary>
    Dictionary<BetRegion, bool> dictWinnings = new Dictionary<BetRegion, bool>(11);

    /// <summary>
    /// Makes pastResult replay the stored results only once.
    /// </summary>
    bool ispastResult=true;
    void Start()
    {
        // One slot per die; it must exist before pastResult or any server command writes into it.
        Results = new int[3];
        prevResults = new Dictionary<int, LinkedList<string>>();
        SetHighlights();
        // networkManager is assigned here, so this call must come before the player name, balance
        // and past-result steps that read it.
        InitServer();
        Init();
        SetPlayerName(networkManager.userID);
        SetBalance(networkManager.DRealChips, true);
        // Runs after prevResults exists, because the replay appends to it.
        pastResult();
    }

    protected void SetPlayerName(string userid)
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_PlayerName, userid);
    }

    private void SetHighlights()
    {
        
    }

    /// <summary>
    /// Puts every highlighted region back to its idle look and empties dictWinnings, so stale wins
    /// never carry into the next round.
    /// </summary>
    private void ResetHighlights()
    {
        foreach (BetRegion bet in dictWinnings.Keys)
        {
            Button selection = bet.GetComponent<Button>();
            selection.image.color = Color.white;
            ColorBlock cb = selection.colors;
            // A fully transparent normal colour hides the button graphic while it is not
            // highlighted.
            cb.normalColor = new Color(1.0f, 1.0f, 1.0f, 0.0f);
            selection.colors = cb;
        }
        dictWinnings.Clear();
    }

    #region ServerManagement

    void InitServer()
    {
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        SetGameTime();
    }
    public void downloadApp()
    {
        Application.OpenURL("http://downloads.example/unity/sfs/download/casino.apk");


    }
    /// <summary>
    /// Copies the timing values from the network manager and then lets the timer recompute its zone
    /// times from them.
    /// </summary>
    public void SetGameTime()
    {
        timervalue = networkManager.getTimeValue;
        gametime = networkManager.GameTime;
        effectstime = networkManager.EffectsTime;
        timer.SetZoneTime();
    }
    protected override void OnPostInit()
    {
        base.OnPostInit();

        HideAlertBox();
        HideWinScreen();
        HideLooseScreen();

    }
    #endregion

    void OnDestroy()
    {
    }

    protected override void CheckNetwork()
    {
    }
    #region Fetching From Server

    /// <summary>
    /// Ignores every command unless the dice scene is the one loaded; the command name is
    /// upper-cased, so matching is case-insensitive.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        if (Application.loadedLevelName.Equals("DiceTwisterTimer"))
        {
            string cmd = (string)evt.Params["cmd"];
            cmd = cmd.ToUpper();
            ISFSObject obj = (SFSObject)evt.Params["params"];

            // Start of round: plays the roll animation, resyncs the timer and hands each die its
            // final face.
            if (cmd == "PMR")
            {
                try
                {
                    StartPlayingGame();
                    SetCorrectTimer(GameTime);
                    string result1 = obj.GetUtfString("dice1result");
                    string result2 = obj.GetUtfString("dice2result");
                    string result3 = obj.GetUtfString("dice3result");
                    SetResultsPMR(result1, result2, result3);
                }
                catch (Exception) { }
            }
            // End of round: decides the winners from the server flags, then reads the hand id and
            // winnings in a separate try, so a failure in one part does not skip the other.
            if (cmd == "MR")
            {
                try
                {
                    // Marks that the round's result message has arrived, for the base class to
                    // check.
                    isMRCame = true;
                    string diceTotal = obj.GetUtfString("dicestotal");
                    string totalFlag = obj.GetUtfString("totalflag");
                    string hmlFlag = obj.GetUtfString("hmlflag");
                    string eomFlag = obj.GetUtfString("eomflag");
                    string facesFlag = obj.GetUtfString("facesflag");

                    try
                    {
                        SetResults(diceTotal, totalFlag, hmlFlag, eomFlag, facesFlag);
                    }
                    catch (Exception) { }
                }catch(Exception ex) { Debug.LogError("Check MR Results:  " + ex.Message); }


                /// Winning and Handid

                try
                {
                    string handid = obj.GetUtfString("handid");
                    double realchips = double.Parse(obj.GetUtfString("realchips"));
                    WinningAmount = double.Parse(obj.GetUtfString("winamount"));
                    // The parsed realchips value is not used here; only the hand id and winning
                    // amount are stored.
                    HandId = handid;
                }
                catch (Exception) { }
            }

            else if (cmd.Equals("INVALID_BET"))
            {
                // Type 10 shows the message and then, through HideAlertInvalid, leaves the room 3
                // seconds later.
                if (obj.GetUtfString("comment").Equals("Request Arrived At Invalid Time", StringComparison.OrdinalIgnoreCase))
                {
                    showAlertBox("Play request did not reach the server in time,Play amount not deducted", 10);
                }
            }
            else if (cmd.Equals("REFRESHCHIPS"))
            {
                try
                {
                    double realChips = obj.GetDouble("realchips");
                    double refreshAmount = obj.GetDouble("refreshAmount");

                    // Both amounts are rounded to 2 decimals before display; for example 105.456
                    // becomes 105.46.
                    realChips = Math.Round(realChips, 2);
                    refreshAmount = Math.Round(refreshAmount, 2);

                    OnReceivedRefreshChips(realChips, refreshAmount);
                }
                catch (Exception) { }
            }

            else if (cmd.Equals("PAYOUTDETAILS"))
            {
                try
                {
                    double betType1 = obj.GetDouble("ONEOFAKINDBETSPAY");
                    double betType2 = obj.GetDouble("TWOOFAKINDBETSPAY");
                    double betType3 = obj.GetDouble("THREEOFAKINDBETSPAY");

                    // The three values in each array follow the order of the region indices that
                    // SetResults uses: hi, mid, low and even, odd, mix.
                    double[] betType4 = { obj.GetDouble("HIGHBETSPAY"), obj.GetDouble("MIDBETSPAY"), obj.GetDouble("LOWBETSPAY") };
                    double[] betType5 = { obj.GetDouble("ALLEVENBETSPAY"), obj.GetDouble("ALLODDBETSPAY"), obj.GetDouble("MIXBETSPAY") };
                    double[] betType6 = obj.GetDoubleArray("total");

                    // Region types 1 to 4 get their payouts; the two-of-a-kind and three-of-a-kind
                    // values only reach the rules list.
                    SetPayoutDetails(1, betType1);
                    SetPayoutDetails(2, betType4);
                    SetPayoutDetails(3, betType5);
                    SetPayoutDetails(4, betType6);

                    //#rules
                    List<double> rules = new List<double>();
                    // The rules list order is one, two and three of a kind, then hi/mid/low, then
                    // even/odd/mix, then the total array.
                    rules.Add(betType1);
                    rules.Add(betType2);
                    rules.Add(betType3);
                    foreach (double payout in betType4)
                        rules.Add(payout);
                    foreach (double payout in betType5)
                        rules.Add(payout);
                    foreach (double payout in betType6)
                        rules.Add(payout);

                    GameRules.UpdatePayoutDetails(rules);
                }
                catch (Exception) { }
            }
            else if (cmd.Equals("BETDETAILS"))
            {
                try
                {
                    MinBetLimit = obj.GetDouble("MINBET");
                    MaxBetLimit = obj.GetDouble("MAXBET");
                    // Every region uses the table's min and max limits except type 4, whose
                    // maximum is fixed at 2500.
                    MaxStraightPlays = obj.GetInt("MAXSTRAIGHTPLAYS");
                    double regionMinBetLimit1 = MinBetLimit;
                    double regionMaxBetLimit1 = MaxBetLimit;
                    double regionMinBetLimit2 = MinBetLimit;
                    double regionMaxBetLimit2 = MaxBetLimit;
                    double regionMinBetLimit3 = MinBetLimit;
                    double regionMaxBetLimit3 = MaxBetLimit;
                    double regionMinBetLimit4 = MinBetLimit;
                    double regionMaxBetLimit4 = 2500;

                    SetMinMaxBet();
                    SetBetDetails(1, regionMinBetLimit1, regionMaxBetLimit1);
                    SetBetDetails(2, regionMinBetLimit2, regionMaxBetLimit2);
                    SetBetDetails(3, regionMinBetLimit3, regionMaxBetLimit3);
                    SetBetDetails(4, regionMinBetLimit4, regionMaxBetLimit4);
                }
                catch (Exception) { }
            }

        }
    }

    private void SetMinMaxBet()
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_MinBet, string.Format("Min Play: " + MinBetLimit.ToString()));
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_MaxBet, string.Format("Max Play: " + MaxBetLimit.ToString()));
    }
    #endregion

    

    /// <summary>
    /// The -1 value marks each die as having no result until the next round sets it.
    /// </summary>
    protected override void ResetResult()
    {
        for (int i = 0; i < Results.Length; i++)
        {
            Results[i] = -1;
        }
        SetTotalScore("");
        ResetHighlights();
    }
    /// <summary>
    /// Only wins change the look; a losing region keeps the idle style that ResetHighlights set.
    /// </summary>
    private void HighlightBetRegion(BetRegion bet, bool won)
    {
        if (won)
        {            
            Button selection = bet.GetComponent<Button>();
            selection.image.color = Color.green;
            ColorBlock cb = selection.colors;
            cb.normalColor = new Color(1.0f, 1.0f, 1.0f, 0.75f);
            selection.colors = cb;
        }
    }
    private void HighlightResults()
    {
        foreach( KeyValuePair<BetRegion, bool> pair in dictWinnings)
        {
            HighlightBetRegion(pair.Key, pair.Value);
        }
    }
    /// <summary>
    /// Shows the sum of the three faces; for example faces 2, 5 and 6 give "13".
    /// </summary>
    protected override void ShowResult()
    {
        SetTotalScore(Results.Sum().ToString());
        HighlightResults();
    }

    #region Game Storyline

    /// <summary>
    /// Parses the three faces and passes each to the die of the same index; the Dice array must
    /// hold at least as many entries as Results.
    /// </summary>
    private void SetResultsPMR(string result1, string result2, string result3)
    {

        
        try
        {
            Results[0] = Int32.Parse(result1);
            Results[1] = Int32.Parse(result2);
            Results[2] = Int32.Parse(result3);

            for (int i = 0; i < Results.Length; i++)
            {
                Dice[i].GetComponent<DiceRollScript>().Result = Results[i];
            }
        }
        catch (Exception) { Debug.Log("exceptin while result processing "); }
    }
    /// <summary>
    /// Builds dictWinnings from the server flags: faces for type 1, the hi/mid/low flag for type 2,
    /// the even/odd/mix flag for type 3 and the total for type 4. The whole body runs in one catch,
    /// so a parse failure stops the remaining checks for that round.
    /// </summary>
    private void SetResults(string diceTotal, string totalflag, string hmlflag, string eomflag, string facesflag)
    {
        try
        {
            // Faces variables: Stores the faces number and applies to ONE_OF_KIND bets                
            BetRegion bet = null;
            // Only the last character of each comma-separated face entry is parsed, so an entry
            // ending in "4" yields 4; "none" entries leave 0 in that slot.
            string[] faces = facesflag.Split(',');
            int[] total = new int[faces.Length];
            for (int i = 0; i < faces.Length; i++)
            {
                if (!faces[i].Equals("none"))
                    total[i] = Int32.Parse(faces[i].Substring(faces[i].Length - 1));
            }
            // Faces and Result comparison ONE_OF_KIND Betype 
            {
                bool win = false;
                for (int i = 0; i < Results.Length; i++)
                {
                    // Each die's face selects its single-face region; a face listed in the faces
                    // flag counts as a win whether or not a bet was placed.
                    bet = GetBetRegion(1, Results[i]);
                    win = false;
                    if (total.Contains(Results[i]))
                    {
                        win = true;
                    }
                    // Two dice showing the same face map to the same region, so only the first
                    // entry is kept.
                    if (!dictWinnings.ContainsKey(bet))
                        dictWinnings.Add(bet, win);
                }
            }

            // HILO Check

            int rl = -1;
            // The flag is matched case-insensitively; any other value leaves rl at -1 and skips
            // the type-2 region.
            switch (hmlflag.ToLower())
            {
                case "hi":
                    rl = 0;
                    break;
                case "mid":
                    rl = 1;
                    break;
                case "low":
                    rl = 2;
                    break;
            }
            if (rl >= 0)
            {
                bet = GetBetRegion(2, rl);
                // For types 2, 3 and 4 the region counts as won only when the player has a bet on
                // it.
                dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);
            }

            // EVenOdd check: 
            rl = -1;
            switch (eomflag.ToLower())
            {
                case ("even"):
                    rl = 0;
                    break;
                case ("odd"):
                    rl = 1;
                    break;
                case ("mix"):
                    rl = 2;
                    break;

            }
            if (rl >= 0)
            {
                bet = GetBetRegion(3, rl);
                dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);                                
            }


            // TOTAL
            rl = -1;
            // A "none" total skips the type-4 region; otherwise the flag is the total itself, for
            // example "13" selects region 13.
            if (!totalflag.Equals("none"))
            {
                rl = Int32.Parse(totalflag);
            }
            if (rl >= 0)
            {
                bet = GetBetRegion(4, rl);
                dictWinnings.Add(bet, bet.BetInfo.totalBetPlaced > 0);                
            }
        }
        catch (Exception) { }
    }
    #endregion

    // to extend base class functionality
    public override bool IsBetValid(BetRegion bet)
    {
        // Refuses the bet with a timed alert when the single-face limit is hit; everything else is
        // left to the base check.
        if (IsMaxPlaysOnBetTypeReached(bet))
        {
            ShowAlert("Player can place max " + MaxStraightPlays.ToString() + " Straight bets", false);
            return false;
        }

        // if not returned yet let parent do his job
        return base.IsBetValid(bet);
    }

    /// <summary>
    /// Applies only to type-1 regions. It counts the distinct type-1 regions already in betsPlaced,
    /// so with MaxStraightPlays 3 and three other such regions in play, a fourth is refused.
    /// </summary>
    private bool IsMaxPlaysOnBetTypeReached(BetRegion bet)
    {
        if(bet.BetInfo.betType == 1)
        {
            int numBetsOnBetType = 0;
            foreach(BetRegion region in betsPlaced)
            {
                // Adding more to a region that already holds a bet never counts against the limit.
                if(region.Equals(bet))
                {
                    return false;
                }

                if(region.BetInfo.betType == bet.BetInfo.betType)
                {
                    numBetsOnBetType++;
                }
            }
            
            if(numBetsOnBetType >= MaxStraightPlays)
            {
                return true;
            }
        }
        return false;
    }

    #region OnButtonClicked

    public override void OnButtonClicked(string strElement)
    {
        // Maps the button name to the enum ignoring case; names without a case below are ignored.
        GameEnums.DiceTwisterElements element = (GameEnums.DiceTwisterElements)Enum.Parse(typeof(GameEnums.DiceTwisterElements), strElement, true);
        switch (element)
        {
            case GameEnums.DiceTwisterElements.Btn_LeaveRoom:
                LeaveRoom();
                break;
            case GameEnums.DiceTwisterElements.Btn_Refresh:
                RefreshButtonClicked();
                break;
            case GameEnums.DiceTwisterElements.Btn_PlayGame:
                PlayGame();
                break;
            case GameEnums.DiceTwisterElements.Btn_Rebet:
                Rebet();
                break;
            case GameEnums.DiceTwisterElements.Btn_ClearBet:
                ClearBet();
                break;
            case GameEnums.DiceTwisterElements.Btn_DoubleBet:
                DoubleBet();
                break;
            case GameEnums.DiceTwisterElements.Btn_History:
                ShowHistory();
                break;
            case GameEnums.DiceTwisterElements.Btn_GameRules:
                ShowGameRules();
                break;
        }

    }
    /// <summary>
    /// Turns every region's button on or off across all bet types together.
    /// </summary>
    protected override void EnableBetRegions(bool enabled)
    {
        foreach (List<BetRegion> list in dictBetRegions.Values)
        {
            foreach (BetRegion region in list)
            {
                region.GetComponent<Button>().interactable = enabled;
            }
        }
    }
    #endregion

    #region Game Play Setting

    

    /// <summary>
    /// Starts the spin sound and the roll on every die; PMR then sets the faces they settle on.
    /// </summary>
    protected void StartPlayingGame()
    {
       

        PlayAudio(SpinSound, true);

        for (int i = 0; i < Dice.Length; i++)
        {
            Dice[i].GetComponent<DiceRollScript>().StartRolling();
        }
    }

    protected override void SetBalanceText(string text)
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_Balance, text);
    }

    /// <summary>
    /// The local history columns always update; the remote history row is added only when a real
    /// hand id, not "0", was received.
    /// </summary>
    protected override void UpdateHistory()
    {
        // update report local
        AppendPrevResult();

        // update history remote
        if (!HandId.Equals("0"))
        {
            // update history
            List<string> lstHistory = new List<string>(5);
            // Row fields are serial, hand id, the three faces, the total bet and the winning
            // amount.
            lstHistory.Add((++history_sno).ToString());
            lstHistory.Add(HandId);
            lstHistory.Add(string.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
            lstHistory.Add(totalBetPlaced.ToString());
            lstHistory.Add(WinningAmount.ToString());
            History.UpdateHistory(lstHistory);
        }
    }
    /// <summary>
    /// Fills Results from one stored past entry and appends it to the history columns; if parsing
    /// fails partway, the slots not yet parsed keep their earlier values.
    /// </summary>
    private void SetResultsPast(string result1, string result2, string result3)
    {
        try
        {
            Results[0] = Int32.Parse(result1);
            Results[1] = Int32.Parse(result2);
            Results[2] = Int32.Parse(result3);
           
        }
        catch (Exception) { Debug.Log("exceptin while result processing "); }
        // Runs even when parsing fails, so the columns still receive an entry.
        AppendPastResult();
    }
    /// <summary>
    /// Replays the results the network manager already holds into the history columns, oldest
    /// first, when the scene starts.
    /// </summary>
    private void pastResult()
    {
        if (ispastResult)
        {
            // Cleared before the loop, so a later call does nothing even if the replay fails.
            ispastResult = false;
            if (networkManager.gamePastResult.Count > 0)
            {
                foreach (string s in networkManager.gamePastResult)
                {
                    try
                    {
                        // Each entry is three faces joined by '-', for example "2-5-6"; a
                        // malformed entry is logged and skipped.
                        SetResultsPast(s.Split('-')[0], s.Split('-')[1], s.Split('-')[2]);
                    }
                    catch
                    {
                        Debug.Log("exception came in pastresult");
                    }
                }
            }
        }
    }
    /// <summary>
    /// Adds the current Results to the four history columns and redraws their labels;
    /// PreviousResultsLabel needs at least 4 entries.
    /// </summary>
    private void AppendPastResult()
    {
        // append to history

        // #Added handling of first entry
        if (prevResults.Count == 0)
        {
            // Lists are created on first use: keys 0-2 for the dice and key 3 for the total.
            prevResults.Add(0, new LinkedList<string>());
            prevResults.Add(1, new LinkedList<string>());
            prevResults.Add(2, new LinkedList<string>());
            prevResults.Add(3, new LinkedList<string>());
        }

        // Each die column drops its oldest entry once it passes 8, keeping the 8 newest.
        for (int i = 0; i < Results.Length; i++)
        {
            prevResults[i].AddLast(Results[i].ToString());

            if (prevResults[i].Count > 8)
            {
                prevResults[i].RemoveFirst();
            }
        }
        // the total
        prevResults[3].AddLast(Results.Sum().ToString());
        // Trims the total column the same way, so it also keeps at most 8 entries.
        for (int i = 0; i < Results.Length; i++)
        {
            if (prevResults[3].Count > 8)
            {
                prevResults[3].RemoveFirst();
            }
        }

        //show
        foreach (KeyValuePair<int, LinkedList<string>> pair in prevResults)
        {
            // Each label is rebuilt from scratch with one value per line, oldest at the top.
            PreviousResultsLabel[pair.Key].text = "";
            int loop = 0;
            // Take(9) never cuts anything, since each list holds at most 8 entries.
            foreach (string scoreText in pair.Value.Cast<string>().Take(9))
            {
                if (loop > 0)
                { PreviousResultsLabel[pair.Key].text += "\n"; }

                PreviousResultsLabel[pair.Key].text += scoreText;
                loop++;
            }
        }
    }

    /// <summary>
    /// Does the same work as AppendPastResult for a live round; it is called from UpdateHistory.
    /// </summary>
    private void AppendPrevResult()
    {
        // append to history

        // #Added handling of first entry
        if (prevResults.Count == 0)
        {
            prevResults.Add(0, new LinkedList<string>());
            prevResults.Add(1, new LinkedList<string>());
            prevResults.Add(2, new LinkedList<string>());
            prevResults.Add(3, new LinkedList<string>());
        }

        for (int i = 0; i < Results.Length; i++)
        {
            prevResults[i].AddLast(Results[i].ToString());

            if (prevResults[i].Count > 8)
            {
                prevResults[i].RemoveFirst();
            }
        }
        // the total
        prevResults[3].AddLast(Results.Sum().ToString());
        for (int i = 0; i < Results.Length; i++)
        {
            if (prevResults[3].Count > 8)
            {
                prevResults[3].RemoveFirst();
            }
        }

        //show
        foreach (KeyValuePair<int, LinkedList<string>> pair in prevResults)
        {
            PreviousResultsLabel[pair.Key].text = "";
            int loop = 0;
            foreach (string scoreText in pair.Value.Cast<string>().Take(9))
            {
                if (loop > 0)
                { PreviousResultsLabel[pair.Key].text += "\n"; }

                PreviousResultsLabel[pair.Key].text += scoreText;
                loop++;
            }
        }
    }

    #endregion

    #region AlertMessagingFunction

    /// <summary>
    /// Shows the message only when no other panel holds the message slot, unless permanent is true.
    /// A timed message hides after 1.5 s, while a permanent one uses HideAlertInvalid and leaves
    /// the room after 3 s.
    /// </summary>
    protected override void ShowAlert(string msg, bool permanent = false)
    {
        if (!bMsgDirty || permanent)
        {
            bMsgDirty = true;

            // Starting HideAlert by name is what lets the win and lose screens stop it with
            // StopCoroutine("HideAlert").
            uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, true);
            uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, msg);
            if (!permanent)
                StartCoroutine("HideAlert");
            else
                StartCoroutine(HideAlertInvalid());
        }
    }
    /// <summary>
    /// Unlike ShowAlert, this ignores and leaves bMsgDirty unchanged; type 1 hides after 1.5 s,
    /// type 2 reloads the login screen after 3 s, type 10 leaves the room after 3 s, and other
    /// types stay visible.
    /// </summary>
    protected override void showAlertBox(string msg,int type)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, true);
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, msg);
        if (type == 1)
            StartCoroutine(HideAlert());
        if(type==2)
            StartCoroutine(HideAlertNetwork());

        if(type==10)
            StartCoroutine(HideAlertInvalid());
    }
    /// <summary>
    /// Waits 3 seconds, clears the alert and then leaves the room.
    /// </summary>
    IEnumerator HideAlertInvalid()
    {

        yield return new WaitForSeconds(3f);
        hideAlertBox();
        LeaveRoom();
    }
    /// <summary>
    /// Waits 3 seconds, clears the alert and then sends the player back to the login screen.
    /// </summary>
    IEnumerator HideAlertNetwork()
    {
        
        yield return new WaitForSeconds(3f);
        hideAlertBox();
        networkManager.reLoadLoginScreen();
    }
    /// <summary>
    /// Clears the alert without releasing bMsgDirty, unlike HideAlertBox.
    /// </summary>
    void hideAlertBox()
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, "");
        uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, false);
    }
    /// <summary>
    /// Hides the alert 1.5 seconds later through HideAlertBox, which also frees the message slot.
    /// </summary>
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(1.5f);
        HideAlertBox();
    }

    protected override void HideAlertBox()
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, "");
        uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, false);
        bMsgDirty = false;
    }
    /// <summary>
    /// A pending timed alert is stopped and removed first, so the win screen takes over the single
    /// message slot.
    /// </summary>
    protected override void ShowWinningScreen(string msg)
    {
        if (bMsgDirty)
        {
            StopCoroutine("HideAlert");
            HideAlertBox();
        }
        bMsgDirty = true;
        uiView.SetElementActive(GameEnums.DiceTwisterElements.WinScreen, true);
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_WinMsg, msg);
        StartCoroutine(HideWinningScreen());


    }
    /// <summary>
    /// Ends the round 1.5 s after the win screen appears: clears IsGameInProgress and re-enables
    /// buttons, then frees the message slot 0.1 s later.
    /// </summary>
    IEnumerator HideWinningScreen()
    {
        yield return new WaitForSeconds(1.5f);
        HideWinScreen();
        IsGameInProgress = false;
        EnableButtons();
        yield return new WaitForSeconds(0.1f);
        bMsgDirty = false;
    }
    void HideWinScreen()
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_WinMsg, "");
        uiView.SetElementActive(GameEnums.DiceTwisterElements.WinScreen, false);
    }
    /// <summary>
    /// Works like ShowWinningScreen but has no message text to set.
    /// </summary>
    protected override void ShowLoosingScreen(string msg)
    {
        if (bMsgDirty)
        {
            StopCoroutine("HideAlert");
            HideAlertBox();
        }
        bMsgDirty = true;
        uiView.SetElementActive(GameEnums.DiceTwisterElements.looseScreen, true);
        StartCoroutine(HideLoosingScreen());


    }
    /// <summary>
    /// Same timing and round-ending steps as HideWinningScreen.
    /// </summary>
    IEnumerator HideLoosingScreen()
    {
        yield return new WaitForSeconds(1.5f);
        HideLooseScreen();
        IsGameInProgress = false;
        EnableButtons();
        yield return new WaitForSeconds(0.1f);
        bMsgDirty = false;
    }
    void HideLooseScreen()
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.looseScreen, false);
    }

    #endregion

    #region UIButtonControl

    protected override void EnablePlayButton(bool enabled)
    {
    }

    protected override void EnableRebetButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_Rebet, enabled);
    }

    protected override void EnableClearButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_ClearBet, enabled);
    }

    protected override void EnableDoubleButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_DoubleBet, enabled);
    }

    protected override void EnableRefreshButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_Refresh, enabled);
    }

    protected override void EnableLeaveTableButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_LeaveRoom, enabled);
    }

    protected override void EnableGameRulesButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_GameRules, enabled);
    }

    protected override void EnableHistoryButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_History, enabled);
    }


    #endregion

    #region Setting-Prop on UI

    protected override void SetHandId(string handid)
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_HandId, handid);
    }


    /// <summary>
    /// The value -1 clears the label. A whole amount prints plainly, for example 25 shows "25", and
    /// a fractional one uses the specifier format.
    /// </summary>
    protected override void SetTotalBetLabel(double betamt)
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_BetAmt,
                            (betamt != -1) ? string.Format((betamt % 1 == 0) ? betamt.ToString() : betamt.ToString(specifier)) : "");
    }

    /// <summary>
    /// Same -1 and whole-number rules as SetTotalBetLabel, applied to the winning amount.
    /// </summary>
    protected override void SetWinningAmount(double winamt)
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_WinAmt,
                                    (winamt != -1) ? string.Format((winamt % 1 == 0) ? winamt.ToString() : winamt.ToString(specifier)) : "");
    }
    #endregion

    #region GettingProperty of UIElement
    protected override void SetRefreshSprite(Sprite sprite)
    {
        uiView.SetElementSprite(GameEnums.DiceTwisterElements.Btn_Refresh,sprite);
    }
    protected override bool IsRefreshButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_Refresh);
    }

    protected override bool IsDoubleButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_DoubleBet);
    }

    protected override bool IsClearButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_ClearBet);
    }
    #endregion
    #region SelectionHilights
    /// <summary>
    /// Looks up the object tagged "straightbets" on each hover and shows it.
    /// </summary>
    private void OnMouseOver()
    {
        hilightImg = GameObject.FindWithTag("straightbets");
        hilightImg.SetActive(true);
    }

    #endregion

}
