/*
 * Runs the dice twister table on top of BetRegionGameLogic: it reacts to server responses, rolls
 * three dice, marks winning bet regions and drives the alert, win and lose screens and the history
 * panel. An "MR" response starts the dice rolling and feeds SetResults, which fills Results and
 * dictWinnings; ShowResult paints the winners and ResetResult clears both. PAYOUTDETAILS and
 * BETDETAILS push payouts and limits into the bet regions by bet type. The bMsgDirty flag is
 * shared by alerts and result screens, so one message owns the screen at a time.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using System.Linq;

using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using Sfs2X.Core;
using Sfs2X.Logging;
using System.Runtime.CompilerServices;

public class DiceTwisterGameLogic : BetRegionGameLogic
{

    protected void SetPlayerName(string userid)
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_PlayerName, userid);
    }

    public GameObject hilightImg;
    public Transform[] Dice;
    public GameObject HighlightSprites;
    private int MaxStraightPlays;
    public Text[] PreviousResultsLabel;
    /// <summary>
    /// Maps each bet region touched by the current result to whether it won. SetResults fills it,
    /// HighlightResults reads it and ResetHighlights empties it; 11 is only the initial capacity.
    /// </summary>
    Dictionary<BetRegion, bool> dictWinnings = new Dictionary<BetRegion, bool>(11);
    /// <summary>
    /// Recent results per column: keys 0 to 2 hold each die's value and key 3 holds their sum.
    /// AppendPrevResult creates them on first use.
    /// </summary>
    Dictionary<int, LinkedList<string>> prevResults;
    /// <summary>
    /// Serial number for history rows, incremented before each row is written, so the first row is
    /// 1.
    /// </summary>
    private int history_sno;
    public GameObject androidIcon;
    public Text appMessage;

    /// <summary>
    /// Results must exist before anything reads it. InitServer runs before SetPlayerName and
    /// SetBalance because both read networkManager, and the play button starts hidden.
    /// </summary>
    void Start()
    {
        this.Results = new int[3];
        prevResults = new Dictionary<int, LinkedList<string>>();
        SetHighlights();

        InitServer();
        Init();

        SetPlayerName(networkManager.userID);
        SetBalance(networkManager.DRealChips, true);
        EnablePlayButton(false);
    }

    private void SetHighlights()
    {
    }
    /// <summary>
    /// While the pointer is over this object's collider, finds the object tagged "straightbets" and
    /// shows it; the found object replaces whatever hilightImg held.
    /// </summary>
    private void OnMouseOver()
    {
        hilightImg = GameObject.FindWithTag("straightbets"); 
        hilightImg.SetActive(true); 

    }
    /// <summary>
    /// resets highlights of bet regions
    /// </summary>
    private void ResetHighlights()
    {
        // Returns every region marked in the last result to a white image and a fully transparent
        // normal color. It then empties dictWinnings so the next result starts with no entries.
        foreach (BetRegion bet in dictWinnings.Keys)
        {
            Button btn = bet.GetComponent<Button>();
            // For Bet INformation High light   
            btn.image.color = Color.white;
            ColorBlock cb = btn.colors;
            cb.normalColor = new Color(1, 1, 1, 0);
            btn.colors = cb;
        }
        // For Bet INformation High light
        dictWinnings.Clear();
    }

    /// <summary>
    /// Initializes server reference
    /// </summary>
    private void InitServer()
    {
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
    }

    /// <summary>
    /// calls once after init is completed
    /// </summary>
    protected override void OnPostInit()
    {
        // Base initialisation runs first, then the alert, win and lose overlays are hidden so none
        // is showing at start.
        base.OnPostInit();
        HideAlertBox();
        HideWinScreen();
        HideLooseScreen();
    }

    /// <summary>
    /// Unity lifecycle function
    /// </summary>
    private void OnDestroy()
    {
    }

    /// <summary>
    /// Download app 
    /// </summary>
    public void downloadApp()
    {
        // Opens the app download link through the platform's URL handler.
        Application.OpenURL("http://download.example/unity/sfs/download/casino.apk");
    }
    /// <summary>
    /// Check network not needed for this game
    /// </summary>
    protected override void CheckNetwork()
    {
    }

    /// <summary>
    /// Event response handler
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        // Responses that arrive while a scene other than DiceTwister is loaded are ignored.
        if (Application.loadedLevelName.Equals("DiceTwister") == false)
            return;

        // The command is upper-cased, so the case labels below match whatever casing the server
        // uses.
        string command = (string)evt.Params["cmd"];
        command = command.ToUpper();
        ISFSObject paramz = (SFSObject)evt.Params["params"];
        switch (command)
        {
            case "MR":
                #region Message Response
                {
                    try
                    {
                        // A "comment" other than "0" is treated as a rejection: the alert shows,
                        // the game is marked idle, the buttons come back and no dice roll. If
                        // reading the key throws, the exception is swallowed and the round
                        // continues as if it were "0".
                        Comments = paramz.GetUtfString("comment").Trim();
                        if (!Comments.Equals("0"))
                        {                            
                            ShowAlert(Comments);
                            IsGameInProgress = false;
                            EnableButtons();
                            return;
                        }
                    }
                    catch (Exception)
                    {

                    }

                    // Dice start rolling before their results are set. This works because
                    // DiceRollScript reads Result only when its two-second roll ends.
                    StartPlayingGame();
                    try
                    {
                        string diceone = paramz.GetUtfString("dice1result");
                        string dicetwo = paramz.GetUtfString("dice2result");
                        string dicethree = paramz.GetUtfString("dice3result");
                        string dicesTotal = paramz.GetUtfString("dicestotal");
                        string totalflag = paramz.GetUtfString("totalflag");
                        string hmlflag = paramz.GetUtfString("hmlflag");
                        string eomflag = paramz.GetUtfString("eomflag");
                        string facesflag = paramz.GetUtfString("facesflag");

                        try
                        {
                            // A failure inside SetResults is swallowed, so the roll still finishes
                            // with whatever values were stored.
                            SetResults(diceone, dicetwo, dicethree, dicesTotal, totalflag, hmlflag, eomflag, facesflag);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    catch (Exception)
                    {
                    }
                    try
                    {
                        // Any parse failure skips the remaining assignments, and HandId is set
                        // last, so it changes only when both numbers parse.
                        string handid = paramz.GetUtfString("handid");
                        double realChips = double.Parse(paramz.GetUtfString("realchips"));
                        WinningAmount = double.Parse(paramz.GetUtfString("winamount"));
                        HandId = handid;
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }
                #endregion

            case "REFRESHCHIPS":
                #region Refresh Chips
                {
                    try
                    {
                        double real_chips = paramz.GetDouble("realchips");
                        double refreshValue = paramz.GetDouble("refreshAmount");
                        // Both values are rounded to two decimals before being passed on; for
                        // example, 102.456 becomes 102.46.
                        real_chips= Math.Round(real_chips, 2);
                        refreshValue = Math.Round(refreshValue, 2);
                        OnReceivedRefreshChips(real_chips, refreshValue);
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }
                #endregion

            case "PAYOUTDETAILS":
                #region Update Payouts
                {
                    try
                    {
                        // A missing key throws and skips every payout update below, including ones
                        // not yet applied.
                        double singlepays = paramz.GetDouble("ONEOFAKINDBETSPAY");
                        double twopays = paramz.GetDouble("TWOOFAKINDBETSPAY");
                        double threepays = paramz.GetDouble("THREEOFAKINDBETSPAY");
                        double[] hmlbets = { paramz.GetDouble("HIGHBETSPAY"), paramz.GetDouble("MIDBETSPAY"), paramz.GetDouble("LOWBETSPAY") };
                        double[] eombets = { paramz.GetDouble("ALLEVENBETSPAY"), paramz.GetDouble("ALLODDBETSPAY"), paramz.GetDouble("MIXBETSPAY") };
                        double[] totalpays = paramz.GetDoubleArray("total");

                        // Straight regions get one multiplier. Hi/mid/low and even/odd/mix get
                        // three each in that order, which matches the indexes SetResults uses (hi
                        // 0, mid 1, low 2; even 0, odd 1, mix 2), and totals come as an array.
                        SetPayoutDetails((int)DiceTwisterBetRegion.BetType.STRAIGHT, singlepays);
                        SetPayoutDetails((int)DiceTwisterBetRegion.BetType.HI_MID_LOW, hmlbets);
                        SetPayoutDetails((int)DiceTwisterBetRegion.BetType.EVEN_ODD, eombets);
                        SetPayoutDetails((int)DiceTwisterBetRegion.BetType.TOTAL, totalpays);

                        // The rules panel receives payouts in this fixed order: one, two and three
                        // of a kind, high, mid, low, all even, all odd, mix, then every total.
                        List<double> allpayouts = new List<double>();
                        allpayouts.Add(singlepays);
                        allpayouts.Add(twopays);
                        allpayouts.Add(threepays);
                        allpayouts.AddRange(hmlbets);
                        allpayouts.AddRange(eombets);
                        allpayouts.AddRange(totalpays);
                        GameRules.UpdatePayoutDetails(allpayouts);
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }
                #endregion


            case "BETDETAILS":
                #region Bet Details
                {
                    try
                    {
                        MinBetLimit = paramz.GetDouble("MINBET");
                        MaxBetLimit = paramz.GetDouble("MAXBET");
                        // MAXSTRAIGHTPLAYS caps how many distinct straight regions may hold bets;
                        // IsMaxPlaysOnBetTypeReached enforces it.
                        MaxStraightPlays = paramz.GetInt("MAXSTRAIGHTPLAYS");

                        // Every bet type uses the table's minimum and maximum, except the total
                        // bets' upper limit, which is fixed at 2500 whatever MAXBET says.
                        double straightbetlowlimit = MinBetLimit;
                        double straightbethighlimit = MaxBetLimit;
                        double hmlbetlowlimit = MinBetLimit;
                        double hmlbethighlimit = MaxBetLimit;
                        double eombetlowlimit = MinBetLimit;
                        double eombethighlimit = MaxBetLimit;
                        double totalbetlowlimit = MinBetLimit;
                        double totalbethighlimit = 2500;

                        SetMinMaxBet();

                        SetBetDetails((int)DiceTwisterBetRegion.BetType.STRAIGHT, straightbetlowlimit, straightbethighlimit);
                        SetBetDetails((int)DiceTwisterBetRegion.BetType.HI_MID_LOW, hmlbetlowlimit, hmlbethighlimit);
                        SetBetDetails((int)DiceTwisterBetRegion.BetType.EVEN_ODD, eombetlowlimit, eombethighlimit);
                        SetBetDetails((int)DiceTwisterBetRegion.BetType.TOTAL, totalbetlowlimit, totalbethighlimit);
                    }
                    catch (Exception)
                    {
                    }
                    break;
                }
                #endregion

        }
    }

    /// <summary>
    /// Sets min and max bet labels
    /// </summary>
    private void SetMinMaxBet()
    {
        // Labels read, for example, "Min Play: 10". string.Format receives an already joined
        // string with no placeholders, so it returns it as is.
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_MinBet, string.Format("Min Play: " + MinBetLimit.ToString()));
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_MaxBet, string.Format("Max Play: " + MaxBetLimit.ToString()));
    }

    /// <summary>
    /// Resets previous result info
    /// </summary>
    protected override void ResetResult()
    {
        // -1 marks each die as having no result until the next SetResults.
        for (int i = 0; i < Results.Length; i++)
            Results[i] = -1;

        SetTotalScore("");
        // Also empties dictWinnings, so winners from the previous round are not painted again.
        ResetHighlights();
    }

    /// <summary>
    /// Highlights a bet region if any win is there
    /// </summary>
    private void HighlightBetRegion(BetRegion bet, bool won)
    {
        // Losing entries are left as they are. Winners get a green image and a 75% opaque normal
        // color, which ResetHighlights undoes.
        if (won)
        {
            Button btn = bet.GetComponent<Button>();
            // For Bet INformation High light   
            btn.image.color = Color.green;
            ColorBlock cb = btn.colors;
            cb.normalColor = new Color(1, 1, 1, 0.75f);
            btn.colors = cb;
        }

    }

    /// <summary>
    /// Highlights winning regions
    /// </summary>
    private void HighlightResults()
    {
        foreach (KeyValuePair<BetRegion, bool> kv in dictWinnings)
        {
            HighlightBetRegion(kv.Key, kv.Value);
        }
    }

    /// <summary>
    /// Resulting outcome of a game
    /// </summary>
    protected override void ShowResult()
    {
        // The score label shows the sum of the three dice; for example, 3, 5 and 6 show 14.
        SetTotalScore(Results.Sum().ToString());

        HighlightResults();
    }

    /// <summary>
    /// Turns the server's result strings into Results and dictWinnings entries. Straight regions
    /// win when their die value appears in facesflag; hi/mid/low, even/odd/mix and total regions
    /// win only if the player has a bet on them. Any exception stops the work and leaves the
    /// entries added so far.
    /// </summary>
    private void SetResults(string result1, string result2, string result3, string diceTotal, string totalflag, string hmlflag, string eomflag, string facesflag)
    {
        try
        {
            BetRegion bet = null;

            Results[0] = int.Parse(result1);
            Results[1] = int.Parse(result2);
            Results[2] = int.Parse(result3);

            // Each die receives the value it will settle on when its roll ends; Dice needs at
            // least three entries.
            for (int i = 0; i < Results.Length; i++)
                Dice[i].GetComponent<DiceRollScript>().Result = Results[i];

            // facesflag is split on commas, and each entry other than "none" contributes only its
            // final character as a digit, while "none" leaves 0. For example, "a2,none,a6" gives
            // faceVal {2, 0, 6}.
            string[] faces = facesflag.Split(',');
            int[] faceVal = new int[faces.Length];

            for (int i = 0; i < faces.Length; i++)
            {
                if (!faces[i].Equals("none"))
                    faceVal[i] = int.Parse(faces[i].Substring(faces[i].Length - 1));
            }


            bool ValidBetExists = false;
            // Each die's straight region is looked up by its value. A region already added by an
            // earlier die with the same value is skipped, so dice 4, 4 and 2 add two entries.
            for (int i = 0; i < Results.Length; i++)
            {
                bet = GetBetRegion((int)DiceTwisterBetRegion.BetType.STRAIGHT, Results[i]);
                ValidBetExists = false;
                if (faceVal.Contains(Results[i]))
                    ValidBetExists = true;

                if (!dictWinnings.ContainsKey(bet))
                    dictWinnings.Add(bet, ValidBetExists);
            }

            int hmlbet = -1;
            // The flag is matched case-insensitively; an unknown value leaves -1 and adds no
            // region.
            switch (hmlflag.ToLower())
            {
                case "hi":
                    hmlbet = 0;
                    break;
                case "mid":
                    hmlbet = 1;
                    break;
                case "low":
                    hmlbet = 2;
                    break;
            }
            if (hmlbet >= 0)
            {
                bet = GetBetRegion((int)DiceTwisterBetRegion.BetType.HI_MID_LOW, hmlbet);
                ValidBetExists = false;

                if (bet.BetInfo.totalBetPlaced > 0)
                    ValidBetExists = true;
                dictWinnings.Add(bet, ValidBetExists);
            }

            int eombet = -1;
            switch (eomflag.ToLower())
            {
                case "even":
                    eombet = 0;
                    break;
                case "odd":
                    eombet = 1;
                    break;
                case "mix":
                    eombet = 2;
                    break;
            }
            if (eombet >= 0)
            {
                bet = GetBetRegion((int)DiceTwisterBetRegion.BetType.EVEN_ODD, eombet);
                ValidBetExists = false;
                if (bet.BetInfo.totalBetPlaced > 0)
                    ValidBetExists = true;
                dictWinnings.Add(bet, ValidBetExists);
            }

            int totalbet = -1;
            // "none" means no total region. Any other value is parsed as the total region's index,
            // and text that is not a number throws and ends SetResults.
            if (!totalflag.Equals("none"))
                totalbet = int.Parse(totalflag);
            if (totalbet >= 0)
            {
                bet = GetBetRegion((int)DiceTwisterBetRegion.BetType.TOTAL, totalbet);
                ValidBetExists = false;
                if (bet.BetInfo.totalBetPlaced > 0)
                    ValidBetExists = true;
                dictWinnings.Add(bet, ValidBetExists);
            }
        }
        catch (Exception)
        {

        }
    }

    /// <summary>
    /// limits the number of straight bets
    /// </summary>
    public override bool IsBetValid(BetRegion bet)
    {
        // The straight-bet cap is checked before the base validation; a refused bet shows an alert
        // naming the limit.
        if (IsMaxPlaysOnBetTypeReached(bet))
        {
            ShowAlert("Player can place max " + MaxStraightPlays + " Straight bets");
            return false;
        }

        return base.IsBetValid(bet);

    }

    /// <summary>
    /// true if the max number of straight bets is already placed
    /// </summary>
    private bool IsMaxPlaysOnBetTypeReached(BetRegion bet)
    {
        // Only straight bets are capped. A bet on a region already in betsPlaced passes, because
        // the loop returns false once it meets it; otherwise the other straight regions in
        // betsPlaced are counted. With MaxStraightPlays 2 and bets on 1 and 3, a bet on 5 counts 2
        // and is refused, while adding more on 3 is accepted.
        if (bet.BetInfo.betType == (int)DiceTwisterBetRegion.BetType.STRAIGHT)
        {
            int cnt = 0;
            foreach (BetRegion region in this.betsPlaced)
            {
                if (region.Equals(bet))
                    return false;


                if (region.BetInfo.betType == bet.BetInfo.betType)
                    ++cnt;
            }

            if (cnt >= MaxStraightPlays)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Responds to button clicks
    /// </summary>
    public override void OnButtonClicked(string strElement)
    {
        // Element names are parsed into the enum case-insensitively. A name with no matching
        // member makes Enum.Parse throw, and members without a case below are ignored.
        GameEnums.DiceTwisterElements type = (GameEnums.DiceTwisterElements)System.Enum.Parse(typeof(GameEnums.DiceTwisterElements), strElement, true);

        switch (type)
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
    /// Enables bet regions for selection
    /// </summary>
    protected override void EnableBetRegions(bool enabled)
    {
        // Switches the interactable flag of every registered region's button together.
        foreach (List<BetRegion> region in this.dictBetRegions.Values)
            foreach (BetRegion bet in region)
                bet.GetComponent<Button>().interactable = enabled;
    }
                    
    /// <summary>
    /// Starts rotating dice
    /// </summary>
    protected void StartPlayingGame()
    {
        // The spin sound starts first, then each die starts its own two-second roll in random
        // directions.
        PlayAudio(SpinSound, true);
        for (int i = 0; i < Dice.Length; i++)
        {
            Dice[i].GetComponent<DiceRollScript>().StartRolling();
        }
    }

    /// <summary>
    /// Sets Account Balance
    /// </summary>
    protected override void SetBalanceText(string text)
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_Balance, text);        
    }

    /// <summary>
    /// Updates history section of the game
    /// </summary>
    protected override void UpdateHistory()
    {
        // The previous-results columns are updated before the history row is built.
        AppendPrevResult();

        // Row columns are the serial number, hand id, the three dice separated by spaces, the
        // total bet and the winnings.
        List<string> record = new List<string>(5);
        record.Add(String.Format("{0}", ++history_sno));
        record.Add(HandId);
        record.Add(String.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
        record.Add(totalBetPlaced.ToString());
        record.Add(WinningAmount.ToString());
        History.UpdateHistory(record);
    }

    /// <summary>
    /// Appends previous results in the past section
    /// </summary>
    private void AppendPrevResult()
    {
        // The four columns are created once, on the first call.
        if (prevResults.Count == 0)
        {
            prevResults.Add(0, new LinkedList<string>());
            prevResults.Add(1, new LinkedList<string>());
            prevResults.Add(2, new LinkedList<string>());
            prevResults.Add(3, new LinkedList<string>());
        }
        // Each die column keeps only its 8 newest values; the oldest is dropped when a ninth
        // arrives.
        for (int i = 0; i < this.Results.Length; i++)
        {
            prevResults[i].AddLast(Results[i].ToString());
            if (prevResults[i].Count > 8)
                prevResults[i].RemoveFirst();

        }

        prevResults[3].AddLast(Results.Sum().ToString());

        for (int i = 0; i < Results.Length; i++)
        {
            // Holds the sum column to 8 entries as well.
            if (prevResults[3].Count > 8)
                prevResults[3].RemoveFirst();
        }

        // Each label is rebuilt from scratch, oldest value first and one value per line.
        // PreviousResultsLabel needs an entry for each key from 0 to 3.
        foreach (KeyValuePair<int, LinkedList<string>> kv in prevResults)
        {
            PreviousResultsLabel[kv.Key].text = "";
            int count = 0;
            foreach (string val in kv.Value.Cast<string>().Take(9))
            {
                if (count > 0)
                    PreviousResultsLabel[kv.Key].text += "\n";
                PreviousResultsLabel[kv.Key].text += val;
                ++count;

            }
        }
    }
                
    /// <summary>
    /// Shows alert message box
    /// </summary>
    protected override void ShowAlert(string msg, bool permanent = false)
    {
        // bMsgDirty means a message is on screen. A non-permanent alert is dropped while it is
        // set; a permanent one always shows and is never hidden automatically.
        if (!bMsgDirty || permanent)
        {
            bMsgDirty = true;

            uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, true);
            uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, msg);

            if (!permanent)
                StartCoroutine("HideAlert");
        }
    }
    private void ShowAlertNw(string msg, int type)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, true);
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, msg);


        // Only type 2 hides itself: after two seconds it closes the box and returns the player to
        // the login screen.
        if (type == 2)
            StartCoroutine("hideNetworkAlert");

    }

    /// <summary>
    /// hide alert messages after particular time
    /// </summary>
    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(1.5f);
        HideAlertBox();
    }
    IEnumerator hideNetworkAlert()
    {
        yield return new WaitForSeconds(2f);
        HideAlertBox();
        networkManager.reLoadLoginScreen();
    }

    /// <summary>
    /// Hides alert message box
    /// </summary>
    protected override void HideAlertBox()
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_AlertMsg, "");
        uiView.SetElementActive(GameEnums.DiceTwisterElements.AlertBox, false);
        // Clearing the flag lets the next alert show.
        bMsgDirty = false;
    }

    /// <summary>
    /// Shows winning screen
    /// </summary>
    protected override void ShowWinningScreen(string msg)
    {
        if (bMsgDirty)
        {
            // A pending alert hide is cancelled and the alert closed, so its timer cannot clear
            // bMsgDirty while the win screen is up.
            StopCoroutine("HideAlert");
            HideAlertBox();
        }
        bMsgDirty = true;

        uiView.SetElementActive(GameEnums.DiceTwisterElements.WinScreen, true);
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_WinMsg, msg);
        StartCoroutine(HideWinningScreen());
    }

    /// <summary>
    /// Hides winning screen after 
    /// designated time
    /// </summary>
    IEnumerator HideWinningScreen()
    {
        // After 1.5 seconds the screen closes, the game is marked idle and buttons return.
        // bMsgDirty clears 0.1 seconds later, so alerts stay suppressed for that short gap.
        yield return new WaitForSeconds(1.5f);
        HideWinScreen();
        IsGameInProgress = false;
        EnableButtons();
        yield return new WaitForSeconds(0.1f);

        bMsgDirty = false;
    }

    /// <summary>
    /// Hides winning screen
    /// </summary>
    private void HideWinScreen()
    {
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_WinMsg, "");
        uiView.SetElementActive(GameEnums.DiceTwisterElements.WinScreen, false);
    }

    /// <summary>
    /// Shows loosing screen
    /// </summary>
    protected override void ShowLoosingScreen(string msg)
    {
        if (bMsgDirty)
        {
            // Same handshake as the win screen, except that no message text is set.
            StopCoroutine("HideAlert");
            HideAlertBox();
        }
        bMsgDirty = true;

        uiView.SetElementActive(GameEnums.DiceTwisterElements.looseScreen, true);


        StartCoroutine(HideLoosingScreen());
    }

    /// <summary>
    /// Hides loosing screen after 
    /// preset time
    /// </summary>
    IEnumerator HideLoosingScreen()
    {
        // After 1.5 seconds the screen closes and the game is marked idle; bMsgDirty clears 0.1
        // seconds later.
        yield return new WaitForSeconds(1.5f);
        HideLooseScreen();
        IsGameInProgress = false;
        yield return new WaitForSeconds(0.1f);

        bMsgDirty = false;
    }

    /// <summary>
    /// Hides loosing screen
    /// </summary>
    private void HideLooseScreen()
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.looseScreen, false);
    }

    /// <summary>
    /// Respond to leave table button status
    /// </summary>
    protected override void EnableLeaveTableButton(bool enabled)
    {
        // Leave, rules and history buttons are enabled or disabled, while play, rebet, clear,
        // double and refresh buttons are shown or hidden instead.
        uiView.SetElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_LeaveRoom, enabled);
    }

    /// <summary>
    /// Response to play button status
    /// </summary>
    protected override void EnablePlayButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_PlayGame, enabled);
    }

    /// <summary>
    /// Responds to rebet button status
    /// </summary>
    protected override void EnableRebetButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_Rebet, enabled);
    }

    /// <summary>
    /// Responds to clear bet status
    /// </summary>
    protected override void EnableClearButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_ClearBet, enabled);
    }

    /// <summary>
    /// Responds to double button status
    /// </summary>
    protected override void EnableDoubleButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_DoubleBet, enabled);
    }

    /// <summary>
    /// Responds to refresh button status
    /// </summary>
    protected override void EnableRefreshButton(bool enabled)
    {
        uiView.SetElementActive(GameEnums.DiceTwisterElements.Btn_Refresh, enabled);
    }

    /// <summary>
    /// Responds to game rules status
    /// </summary>
    protected override void EnableGameRulesButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_GameRules, enabled);
    }

    /// <summary>
    /// Responds to history button status
    /// </summary>
    protected override void EnableHistoryButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_History, enabled);
    }

    /// <summary>
    /// Sets HandId info
    /// </summary>
    protected override void SetHandId(string handid)
    {
        // Shows the hand id in its label as received.
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_HandId, handid);
    }

    /// <summary>
    /// Sets Bet Amount
    /// </summary>
    protected override void SetTotalBetLabel(double betamt)
    {
        // -1 empties the label. A whole amount prints plainly (25 gives "25"), and a fractional
        // one, such as 12.5, uses the inherited specifier format.
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_BetAmt, (betamt != -1) ? String.Format((betamt % 1 == 0) ? betamt.ToString() : betamt.ToString(specifier)) : "");
    }

    /// <summary>
    /// Sets Winning Amount
    /// </summary>
    protected override void SetWinningAmount(double winamt)
    {
        // Same rule as the bet label: -1 empties it, whole numbers print plainly and fractional
        // ones use specifier.
        uiView.SetElementText(GameEnums.DiceTwisterElements.Lbl_WinAmt, (winamt != -1) ? String.Format((winamt % 1 == 0) ? winamt.ToString() : winamt.ToString(specifier)) : "");
    }



    /// <summary>
    /// Set Refresh button sprite
    /// </summary>
    protected override void SetRefreshSprite(Sprite sprite)
    {
        uiView.SetElementSprite(GameEnums.DiceTwisterElements.Btn_Refresh, sprite);
    }

    /// <summary>
    /// Set rebet button sprite
    /// </summary>
    protected override void SetRebetSprite(Sprite sprite)
    {
        uiView.SetElementSprite(GameEnums.DiceTwisterElements.Btn_Rebet, sprite);
    }

    /// <summary>
    /// Set Double button sprite
    /// </summary>
    protected override void SetDoubleSprite(Sprite sprite)
    {
        uiView.SetElementSprite(GameEnums.DiceTwisterElements.Btn_DoubleBet, sprite);
    }
    /// <summary>
    /// Set Replay button sprite
    /// </summary>
    protected override void SetReplaySprite(Sprite sprite)
    {
        uiView.SetElementSprite(GameEnums.DiceTwisterElements.Btn_PlayGame, sprite);
    }
    /// <summary>
    /// getter
    /// </summary>
    protected override bool IsRefreshButtonEnabled()
    {
        // Reports the view's enabled state for the refresh button.
        return uiView.IsElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_Refresh);
    }

    /// <summary>
    /// getter
    /// </summary>
    protected override bool IsDoubleButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_DoubleBet);
    }

    /// <summary>
    /// getter
    /// </summary>
    protected override bool IsClearButtonEnabled()
    {
        return uiView.IsElementButtonEnabled(GameEnums.DiceTwisterElements.Btn_ClearBet);
    }
}
