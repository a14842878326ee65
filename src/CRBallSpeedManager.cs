using UnityEngine;

/// <summary>
/// The card roulette ball: the pocket named numberToStop catches it while it falls (Ballfall), and
/// then it stops going round (ballRotate true, rotSpeed 0).
/// </summary>
public class CRBallSpeedManager : MonoBehaviour
{
    public int numberToStop;
    public bool Ballfall;
    public bool ballRotate;
    public float rotSpeed = 2f;
}
