/*
 * Drives a Sic Bo table. Start creates the three-slot Results, finds the NetworkManager by tag,
 * runs base setup and shows the player name and balance. Server game-move responses are dispatched
 * by command. "MR" starts the dice rolling, records dice values and hit bet regions in
 * dictWinnings, and stores the hand id and win amount. The other commands feed balance, payout and
 * bet-limit setters. ShowResult sums the dice and highlights the recorded regions, and ResetResult
 * clears them. The alert box and the win screen share bMsgDirty so that only one message shows at
 * a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SicBoGameLogic : SicboBetRegionGameLogic
{
    public Transform[] Dice;
	public GameObject androidIcon;
	public Text appMessage;
	/// <summary>
	/// Counts the history rows written so far; rows after the first get a leading newline in
	/// UpdateHistory.
	/// </summary>
	private int hist_Count = 0;
	/// <summary>
	/// Maps the regions hit by the last result to whether the player had a stake on each.
	/// SetResults fills it, HighlightResults reads it and ResetHighlights empties it.
	/// </summary>
	private Dictionary<SicBetRegion, bool> dictWinnings = new Dictionary<SicBetRegion, bool>(11);
	#region Main Class

    void Start()
    {
        // Created before Init and the network setup, so ResetResult, SetResults and UpdateHistory
        // find three slots.
        Results = new int[3];
		SetHighlights();
		// networkManager must be found before SetPlayerName and SetBalance read its userID and
		// DRealChips.
		InitServer();
		Init();
        SetPlayerName(networkManager.userID);
        SetBalance(networkManager.DRealChips, true);
    }

    protected void SetPlayerName(string userid)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_PlayerName, userid);
	}

    void SetHighlights()
    {

    }

    void InitServer()
	{
		// If no object carries the NetworkManager tag, the lookup returns null and GetComponent
		// throws, so the scene needs one.
		networkManager = GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager>();
	}

	protected override void OnPostInit ()
	{
		base.OnPostInit ();
		// Both overlays start hidden once base setup has run.
		HideAlertBox ();
		HideWinScreen ();
	}

    void OnDestroy()
	{
    }

    #endregion Main Class

    #region Message Events
    protected override void CheckNetwork()
    {
	}
	public void downloadApp ()
	{
		// Opens the app package download address with the platform's default handler.
		Application.OpenURL("http://downloads.example/unity/sfs/download/casino.apk");

	}
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        // Responses are ignored unless the loaded scene is SicBo.
        if (Application.loadedLevelName != "SicBo")
            return;
        string cmd = (string)evt.Params["cmd"];
        // Upper-casing lets the command match whatever casing the server sends.
        cmd = cmd.ToUpper();

        ISFSObject sfsrespone = (SFSObject)evt.Params["params"];

        switch (cmd)
        {
            case "MR":
                {
                    try
                    {
                        Comments = sfsrespone.GetUtfString("comment").Trim();
                        // A comment other than "0" ends the round with a short alert before any
                        // dice roll. If the comment field can't be read, the exception is
                        // swallowed and the round goes ahead.
                        if (!Comments.Equals("0"))
                        {
                            ShowAlert("Internal server problem occured please try again", false);
                            return;
                        }
                    }
                    catch (Exception e) { }

                    // The dice start spinning first. SetResults below assigns each die's Result in
                    // the same call, well before the two-second roll ends, so each die stops on
                    // its value.
                    StartPlayingGame();

                    try
                    {
                        // If any of these reads throws, the whole block is skipped, so Results and
                        // dictWinnings keep their previous state.
                        int firstdicestake = sfsrespone.GetInt("result1");
                        int seconddicestake = sfsrespone.GetInt("result2");
                        int thirddicestake = sfsrespone.GetInt("result3");
                        int possmallbig = sfsrespone.GetInt("smallbigpos");
                        int pospairs = sfsrespone.GetInt("pairwinpositions");
                        int postriple = sfsrespone.GetInt("tripletpositions");
                        int postotal = sfsrespone.GetInt("totalwinpositions");
                        int[] pospaircombinations = sfsrespone.GetIntArray("paircombinationwinpositions");
                        int[] winon_onedice = sfsrespone.GetIntArray("winon_onedice");
                        int winon_smallbig = sfsrespone.GetInt("winon_smallbig");
                        int winon_double = sfsrespone.GetInt("winon_twodice");
                        int winon_triple = sfsrespone.GetInt("winon_tripledice");
                        int winon_anytriple = sfsrespone.GetInt("winon_anytripledice");
                        int winon_total = sfsrespone.GetInt("winon_total");
                        int[] winon_paircombinations = sfsrespone.GetIntArray("winon_twodice_comb");

                        SetResults(firstdicestake, seconddicestake, thirddicestake, winon_onedice, possmallbig, winon_smallbig, pospairs, winon_double, postriple, winon_triple, winon_anytriple, postotal, winon_total, pospaircombinations, winon_paircombinations);
                    }
                    catch (Exception e) { }

                    try
                    {
                        string handid = sfsrespone.GetUtfString("handid");

                        sfsrespone.GetDouble("realchips");

                        double winningAmount = sfsrespone.GetDouble("winamount");
                        
                        // Both values are stored only after every read succeeds; a failed read
                        // leaves the previous hand id and win amount.
                        HandId = handid;
                        WinningAmount = winningAmount;
                    }
                    catch (Exception e) { }
                    break;
                }

            case "REFRESHCHIPS":
                {
                    try
                    {
                        double balance = sfsrespone.GetDouble("realchips");
                        double refreshval = sfsrespone.GetDouble("refreshAmount");

                        // Rounded to two decimals, e.g. 104.567 becomes 104.57.
                        balance = Math.Round(balance, 2);
                        refreshval = Math.Round(refreshval, 2);

                        OnReceivedRefreshChips(balance, refreshval);
                    }
                    catch (Exception e) { }
                    break;
                }

            case "PAYOUTDETAILS":
                {
                    try
                    {
                        double oneDiceStakes1 = sfsrespone.GetDouble("onedice1match");
                        double oneDiceStakes2 = sfsrespone.GetDouble("onedice2match");
                        double oneDiceStakes3 = sfsrespone.GetDouble("onedice3match");

                        double dicePairStakes = sfsrespone.GetDouble("double");
                        double diceAnyPairStakes = sfsrespone.GetDouble("anydouble");

                        double diceTripleStake = sfsrespone.GetDouble("triple");
                        double diceAnyTripleStake = sfsrespone.GetDouble("anytriple");

                        double[] smallBigStakes = new double[] { sfsrespone.GetDouble("small"), sfsrespone.GetDouble("big") };

                        double[] totalStakes = sfsrespone.GetDoubleArray("total");

                        // Only the one-match single-die payout goes to the per-group setter. The
                        // two- and three-match payouts reach only the rules list below.
                        SetPayoutDetails(0, oneDiceStakes1);
                        SetPayoutDetails(1, dicePairStakes);
                        SetPayoutDetails(2, diceAnyPairStakes);
                        SetPayoutDetails(3, diceTripleStake);
                        SetPayoutDetails(4, diceAnyTripleStake);
                        SetPayoutDetails(5, smallBigStakes);
                        SetPayoutDetails(6, totalStakes);
                        // The rules list runs: one-dice 1, 2 and 3 matches, double, any double,
                        // triple, any triple, small, then each total payout. So 14 totals give 22
                        // entries.
                        List<double> stakes = new List<double>();
                        stakes.Add(oneDiceStakes1);
                        stakes.Add(oneDiceStakes2);
                        stakes.Add(oneDiceStakes3);
                        stakes.Add(dicePairStakes);
                        stakes.Add(diceAnyPairStakes);
                        stakes.Add(diceTripleStake);
                        stakes.Add(diceAnyTripleStake);
                        stakes.Add(smallBigStakes[0]);
                        
                        foreach (double stake in totalStakes)
                        {
                            stakes.Add(stake);
                        }

                        GameRules.UpdatePayoutDetails(stakes);

                    }
                    catch (Exception e) { }
                    break;
                }

            case "BETDETAILS":
                {
                    try
                    {
                        // Table-wide limits; the per-group limits follow.
                        MinBetLimit = sfsrespone.GetDouble("minbet");
                        MaxBetLimit = sfsrespone.GetDouble("maxbet");

                        double minOneDiceStake = sfsrespone.GetDouble("minsinglebet");
                        double maxOneDiceStake = sfsrespone.GetDouble("maxsinglebet");

                        double minDicePairStake = sfsrespone.GetDouble("mindoublebet");
                        double maxDicePairStake = sfsrespone.GetDouble("maxdoublebet");

                        double minDiceComPairStake = sfsrespone.GetDouble("minpaircombinationbet");
                        double maxDiceComPairStake = sfsrespone.GetDouble("maxpaircombinationbet");

                        double minDiceTripleStake = sfsrespone.GetDouble("mintriplebet");
                        double maxDiceTripleStake = sfsrespone.GetDouble("maxtriplebet");

                        double minDiceAnyTripleStake = sfsrespone.GetDouble("minanytriplebet");
                        double maxDiceAnyTripleStake = sfsrespone.GetDouble("maxanytriplebet");

                        double minSmallBigStake = sfsrespone.GetDouble("minsmallbigbet");
                        double maxSmallBigStake = sfsrespone.GetDouble("maxsmallbigbet");

                        // Limits for the total bets are fixed here rather than read from the
                        // response. There are 14 entries, each with minimum 1, and the maximums
                        // rise symmetrically from 15 at both ends to 150 at the two middle
                        // entries.
                        double[] min_totalStakes = new double[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
                        double[] max_totalStakes = new double[] { 15, 30, 50, 75, 110, 130, 150, 150, 130, 110, 75, 50, 30, 15 };

                        // Group indices 0 to 6 take the one-die, pair, pair-combination, triple,
                        // any-triple, small/big and total limits in turn.
                        SetBetDetails(0, minOneDiceStake, maxOneDiceStake);
                        SetBetDetails(1, minDicePairStake, maxDicePairStake);
                        SetBetDetails(2, minDiceComPairStake, maxDiceComPairStake);
                        SetBetDetails(3, minDiceTripleStake, maxDiceTripleStake);
                        SetBetDetails(4, minDiceAnyTripleStake, maxDiceAnyTripleStake);
                        SetBetDetails(5, minSmallBigStake, maxSmallBigStake);
                        SetBetDetails(6, min_totalStakes, max_totalStakes);
                    }
                    catch (Exception e) { }
                    break;
                }
            default:
                break;
        }
    }

    #endregion Message Events

    #region ChipSet

    protected override void ResetResult()
    {
        // -1 marks a slot with no die value; UpdateHistory prints these as they are.
        for (int i = 0; i < Results.Length; i++)
        {
            Results[i] = -1;
        }

        SetTotalScore("");
        ResetHighlights();
    }

    void ResetHighlights()
    {
        // Each recorded region's image goes back to white and its button's normal tint to alpha 0.
        foreach (var bet in dictWinnings.Keys)
        {
            GameObject go = bet.gameObject;
            go.GetComponent<Image>().color = Color.white;

            Button button = go.GetComponent<Button>();
            var _ColorBlock = button.colors;
            _ColorBlock.normalColor = new Color(255f, 255f, 255f, 0f);
            button.colors = _ColorBlock;
        }
        // Cleared after the loop because a dictionary can't change while it is being enumerated.
        dictWinnings.Clear();
    }

    void HighlightBetRegion(SicBetRegion bet, bool won)
    {
        GameObject go = bet.gameObject;
        // Green marks a hit region the player staked on, yellow one without a stake.
        go.GetComponent<Image>().color = won ? Color.green : Color.yellow;


        Button button = go.GetComponent<Button>();
        var _ColorBlock = button.colors;
        // The normal tint is opaque white while highlighted; ResetHighlights sets it back to alpha
        // 0.
        _ColorBlock.normalColor = Color.white;
        button.colors = _ColorBlock;
    }

    void HighlightResults()
    {
        foreach (var x in dictWinnings)
        {
            HighlightBetRegion(x.Key, x.Value);
        }
    }

    protected override void ShowResult()
    {
        int score = 0;
        // Sum of the three dice, e.g. 2, 5 and 6 give 13.
        score = Results.Sum();
        SetTotalScore(score.ToString());
        HighlightResults();
    }

    void SetResults(int result1, int result2, int result3
        , int[] winon_onedice, int possmallbig, int winon_smallbig
        , int posdouble, int winon_double, int postriple, int winon_triple, int winon_anytriple, int postotal
        , int winon_total, int[] pospaircombinations, int[] winon_paircombinations)
    {
        try
        {
            SicBetRegion region = null;
            Results[0] = result1;
            Results[1] = result2;
            Results[2] = result3;

            //this is for dice animation, those die must correspond with Results[] with same sequence
            for (int i = 0; i < Results.Length; i++)
            {
                // Dice must hold at least as many entries as Results, in the same order.
                Dice[i].GetComponent<SicboDiceRollScript>().Result = Results[i];

                // Group 0 is looked up by the die face itself.
                region = GetBetRegion(0, Results[i]);

                // ContainsKey stops repeated faces from adding the same region twice, e.g. dice 4,
                // 4, 1 record two regions.
                if (!dictWinnings.ContainsKey(region))
                {
                    dictWinnings.Add(region, region.BetInfo.totalBetPlaced > 0);
                }
            }

            // Pair and triple positions count only when above 0, while small/big and total use -1
            // for none.
            if (posdouble > 0)
            {
                region = GetBetRegion(1, posdouble);

                // Dictionary.Add throws if the region is already recorded. The catch below then
                // logs it, and the remaining groups are not recorded.
                dictWinnings.Add(region, region.BetInfo.totalBetPlaced > 0);
            }

            if (pospaircombinations != null)
            {
                for (int i = 0; i < pospaircombinations.Length; i++)
                {
                    // -1 entries in the combination array are skipped.
                    if (pospaircombinations[i] != -1)
                    {
                        region = GetBetRegion(2, pospaircombinations[i]);

                        dictWinnings.Add(region, region.BetInfo.totalBetPlaced > 0);
                    }
                }
            }

            if (postriple > 0)
            {
                region = GetBetRegion(3, postriple);

                dictWinnings.Add(region, region.BetInfo.totalBetPlaced > 0);

                // Any triple hits whenever a specific triple does, so group 4 position 0 is added
                // along with it.
                region = GetBetRegion(4, 0);
                dictWinnings.Add(region, region.BetInfo.totalBetPlaced > 0);
            }
            
            if (possmallbig != -1)
            {
                region = GetBetRegion(5, possmallbig);

                dictWinnings.Add(region, region.BetInfo.totalBetPlaced > 0);
            }

            if (postotal != -1)
            {
                region = GetBetRegion(6, postotal);

                dictWinnings.Add(region, region.BetInfo.totalBetPlaced > 0);
            }
        }
        catch(Exception e)
        {
            // Also catches a Dice array that is too short or a die without SicboDiceRollScript.
            // Regions added before the error stay in dictWinnings.
            Debug.LogError(e);
        }

    }
    #endregion ChipSet

    #region Common
    public override void OnButtonClicked(string strElement)
    {
        // Parsing ignores case and throws ArgumentException for a name not in SicBoElements. Names
        // the switch does not handle do nothing.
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
            case GameEnums.SicBoElements.Btn_PlayGame:
                PlayGame();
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
        }
    }



    protected void StartPlayingGame()
    {
        PlayAudio(SpinSound, true);
        // Every die in Dice starts rolling, and each reports back through CheckOnStopRotation when
        // it stops.
        for (int i = 0; i < Dice.Length; i++)
        {
            Dice[i].GetComponent<SicboDiceRollScript>().StartRolling();
        }
    }
    #endregion

    #region Game

    protected override void SetBalanceText(string text)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_Balance, text);
    }

    protected override void UpdateHistory()
    {
        // Builds one row of five fields: row number, hand id, the three dice, total bet and win
        // amount. From the second row on, every field starts with a newline, so the first call
        // gives "1" and the second a newline then 2.
        List<string> updatedData = new List<string>(5);
        // Testing hist_Count > 0 before the increment is the same case as hist_Count > 1 after it
        // in the other fields.
        if (hist_Count > 0)
            updatedData.Add("\n" + (++hist_Count));
        else
            updatedData.Add((++hist_Count).ToString());

        if (hist_Count > 1)
            updatedData.Add("\n" + HandId);
        else
            updatedData.Add(HandId);

        if (hist_Count > 1)
            updatedData.Add("\n" + string.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));
        else
            updatedData.Add(string.Format("{0}     {1}     {2}", Results[0], Results[1], Results[2]));

        if (hist_Count > 1)
            updatedData.Add("\n" + totalBetPlaced);
        else
            updatedData.Add(totalBetPlaced.ToString());

        if (hist_Count > 1)
            updatedData.Add("\n" + WinningAmount);
        else
            updatedData.Add(WinningAmount.ToString());

        History.UpdateHistory(updatedData);
    }

    protected override void ShowAlert(string msg, bool permanent = false)
    {
        // A non-permanent message is dropped while another is showing. A permanent one always
        // replaces it and stays until HideAlertBox.
        if (!bMsgDirty || permanent)
        {
            bMsgDirty = true;
            uiView.SetElementActive(GameEnums.SicBoElements.AlertBox, true);
            uiView.SetElementText(GameEnums.SicBoElements.Lbl_AlertMsg, msg);
            if (!permanent)
            {
                // Started by name so ShowWinningScreen can stop it with
                // StopCoroutine("HideAlert").
                StartCoroutine("HideAlert");
            }
        }
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(1.5f);
        HideAlertBox();
    }

    protected override void HideAlertBox()
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_AlertMsg, "");
        uiView.SetElementActive(GameEnums.SicBoElements.AlertBox, false);
        bMsgDirty = false;
    }

    protected override void ShowWinningScreen(string msg)
    {
        if (bMsgDirty)
        {
            // Otherwise a pending HideAlert would later clear bMsgDirty while the win screen is
            // up.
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
        yield return new WaitForSeconds(1.5f);
        HideWinScreen();
        // After 1.5 s the round ends and the buttons return. bMsgDirty stays set 0.1 s longer, so
        // non-permanent alerts raised in that gap are dropped.
        IsGameInProgress = false;
        EnableButtons();
        yield return new WaitForSeconds(0.1f);
        bMsgDirty = false;
    }

    void HideWinScreen()
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_WinMsg, "");
        uiView.SetElementActive(GameEnums.SicBoElements.WinScreen, false);
    }

    protected override void EnableLeaveTableButton(bool enabled)
    {
        uiView.SetElementButtonEnabled(GameEnums.SicBoElements.Btn_LeaveRoom, enabled);
    }

    protected override void EnablePlayButton(bool enabled)
    {
        // The play button and the other bet buttons are shown or hidden, while the leave, rules
        // and history buttons are enabled or disabled in place.
        uiView.SetElementActive(GameEnums.SicBoElements.Btn_PlayGame, enabled);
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
        // -1 clears the label. Whole amounts print without decimals, e.g. 25 as "25"; others such
        // as 12.5 use specifier.
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_BetAmt, betamt != -1 ? string.Format(betamt%1 == 0 ? betamt.ToString() : betamt.ToString(specifier)) : "");
    }

    protected override void SetWinningAmount(double winamt)
    {
        // Same formatting as SetTotalBetLabel.
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_WinAmt, winamt != -1 ? string.Format(winamt %1 == 0 ? winamt.ToString() : winamt.ToString(specifier)) : "");
    }

    protected override void SetTotalScore(string totalscore)
    {
        uiView.SetElementText(GameEnums.SicBoElements.Lbl_Score, totalscore);
    }

    protected override void SetRefreshSprite(Sprite sprite)
    {
        uiView.SetElementSprite(GameEnums.SicBoElements.Btn_Refresh, sprite);
    }

    #endregion
    #region IsActive

    protected override bool IsRefreshButtonEnabled()
    {
        // Reads the button state from uiView rather than a stored flag.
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
    #endregion
}
