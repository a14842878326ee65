using Sfs2X.Entities.Data;
using UnityEngine;

/// <summary>
/// Card roulette table: the roulette table's round (CRGameManager); the "MR" result is the pocket
/// the ball falls in, and the round ends when the ball is caught. Rebet places the last round's bets again.
/// </summary>
public class CRGameLogic : CRGameManager
{
    public bool autowaittime;
    public CRBallSpeedManager ballManager;

    public void AddSFSBetObject(int type, string pos, Vector3 chipPos, int minBet, int maxBet)
    {
        PlaceBet(type, pos, minBet, maxBet);
    }

    // The last round's bets go on the table again.
    public void Rebet()
    {
        rebetButton.SetActive(false);
        foreach (SFSObject bet in lastBets.Values)
        {
            double amount = bet.GetDouble("betamount");
            if (amount > dBalance || totalBet + amount > maxTotalBetLimit)
                break;
            bets[bet.GetInt("bettype") + ":" + bet.GetUtfString("betpos")] = bet;
            totalBet += amount;
            dBalance -= amount;
        }
        ShowLabels();
    }

    public void ClearAllBet()
    {
        dBalance += totalBet;
        totalBet = 0;
        bets.Clear();
        ShowLabels();
    }

    protected override void LandBall(int pocket)
    {
        ballManager.numberToStop = pocket;
        ballManager.ballRotate = false;
        ballManager.rotSpeed = 2f;
        ballManager.Ballfall = true;
    }

    protected override bool BallCaught()
    {
        return ballManager.ballRotate;
    }
}
