using UnityEngine;

/// <summary>
/// Special roulette 12 table: the roulette table's round (CRGameManager); the "MR" result sets the
/// ball's pocket, and the round ends when the ball is caught.
/// </summary>
public class Roulette12GameLogic : CRGameManager
{
    public Roulette12BallSpeedManager ballManager;

    public void AddSFSBetObject(int type, string pos, Vector3 chipPos, ref Collider betCollider, int minBet, int maxBet)
    {
        PlaceBet(type, pos, minBet, maxBet);
    }

    protected override void LandBall(int pocket)
    {
        ballManager.SetPosition(pocket);
        ballManager.OnBallAddVelocity();
    }

    protected override bool BallCaught()
    {
        return ballManager.ballRotate;
    }
}
