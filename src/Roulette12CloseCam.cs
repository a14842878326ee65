using UnityEngine;

/// <summary>
/// Close camera of the special roulette 12 wheel: the ball manager points it at the result's pocket.
/// </summary>
public class Roulette12CloseCam : MonoBehaviour
{
    public Transform targetPos;
}
