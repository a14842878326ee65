using System.Collections.Generic;
using System.Globalization;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of the roulette tables' logic (CRGameLogic, Roulette12GameLogic); the Android link refers to
/// the table by it. The bets placed on the board go with Spin in one "MD" request; the "MR" reply's
/// wheelresult is the pocket the ball falls in, and the round ends when the ball is caught.
/// </summary>
public abstract class CRGameManager : MonoBehaviour
{
    public bool isWheelRotating;
    public bool isRefreshChips;
    public GameObject rebetButton;
    public Text tweenLabel;
    public Text balanceLabel;
    public Text totalBetLabel;
    public Text winLabel;
    public Text resultLabel;
    public double betAmt = 10;
    public double maxTotalBetLimit = 1000;

    SmartFox sfxServer = NetworkManager.sfs;
    NetworkManager networkManager;
    // Bets by "type:position": type, position and amount.
    protected Dictionary<string, SFSObject> bets = new Dictionary<string, SFSObject>();
    // The last round's bets.
    protected Dictionary<string, SFSObject> lastBets = new Dictionary<string, SFSObject>();
    protected double dBalance;
    protected double totalBet;
    string result;
    string winAmount;
    double realChips;

    void Start()
    {
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        dBalance = networkManager.DRealChips;
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        ShowLabels();
    }

    void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    public void ShowTweenLabel(string msg)
    {
        tweenLabel.text = msg;
    }

    public double getDBalance()
    {
        return dBalance;
    }

    public double BetAmt()
    {
        return betAmt;
    }

    public bool BIsWheelRotating()
    {
        return isWheelRotating;
    }

    // The table is full when one more chip would pass its total limit.
    public bool BIsTableMaxBetLimit()
    {
        return totalBet + betAmt > maxTotalBetLimit;
    }

    protected void PlaceBet(int type, string pos, int minBet, int maxBet)
    {
        string key = type + ":" + pos;
        double placed = bets.ContainsKey(key) ? bets[key].GetDouble("betamount") : 0;
        if (betAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet ");
            return;
        }
        if (placed + betAmt > maxBet)
        {
            ShowTweenLabel("Maximum bet on this position is " + maxBet);
            return;
        }
        if (placed + betAmt < minBet)
        {
            ShowTweenLabel("Minimum bet on this position is " + minBet);
            return;
        }
        if (!bets.ContainsKey(key))
        {
            bets[key] = new SFSObject();
            bets[key].PutInt("bettype", type);
            bets[key].PutUtfString("betpos", pos);
            bets[key].PutInt("maxbetlimit", maxBet);
        }
        bets[key].PutDouble("betamount", placed + betAmt);
        totalBet += betAmt;
        dBalance -= betAmt;
        ShowLabels();
    }

    public void RemoveBet(int type, string pos)
    {
        string key = type + ":" + pos;
        if (!bets.ContainsKey(key))
            return;
        double placed = bets[key].GetDouble("betamount");
        bets.Remove(key);
        totalBet -= placed;
        dBalance += placed;
        ShowLabels();
    }

    // The Spin button: sends the table's bets.
    public void Spin()
    {
        if (isWheelRotating || totalBet == 0)
            return;
        SFSArray allBets = new SFSArray();
        foreach (SFSObject bet in bets.Values)
            allBets.AddSFSObject(bet);
        SFSObject sdata = new SFSObject();
        sdata.PutSFSArray("MDOS", allBets);
        isWheelRotating = true;
        result = null;
        sfxServer.Send(new ExtensionRequest("MD", sdata, sfxServer.LastJoinedRoom));
    }

    void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        ISFSObject msgObj = (SFSObject)evt.Params["params"];
        if (cmd != "MR")
            return;
        if (msgObj.GetUtfString("comment") != "0")
        {
            // The server refused the hand: the bets stay on the table.
            ShowTweenLabel(msgObj.GetUtfString("comment"));
            isWheelRotating = false;
            return;
        }
        result = msgObj.GetUtfString("wheelresult");
        winAmount = msgObj.GetUtfString("winamount");
        realChips = double.Parse(msgObj.GetUtfString("realchips"), CultureInfo.InvariantCulture);
        LandBall(int.Parse(result));
    }

    void Update()
    {
        // The ball is caught in the result's pocket: the round ends.
        if (isWheelRotating && result != null && BallCaught())
        {
            isWheelRotating = false;
            lastBets = bets;
            bets = new Dictionary<string, SFSObject>();
            totalBet = 0;
            dBalance = realChips;
            resultLabel.text = result;
            winLabel.text = winAmount;
            ShowLabels();
        }
    }

    // Sets the ball rolling to fall in the pocket.
    protected abstract void LandBall(int pocket);

    protected abstract bool BallCaught();

    protected void ShowLabels()
    {
        balanceLabel.text = dBalance.ToString(CultureInfo.InvariantCulture);
        totalBetLabel.text = totalBet.ToString(CultureInfo.InvariantCulture);
    }
}
