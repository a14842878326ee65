using System.Collections;
using UnityEngine;

/// <summary>
/// Turns the single-zero wheel for SpinTime seconds, slowing to a stop, then drops the ball into
/// the winning pocket.
/// </summary>
public class Roullate_0_Spinner : MonoBehaviour
{
    public static Roullate_0_Spinner Inst;
    [SerializeField] private Transform Wheel;
    [SerializeField] private float SpinTime = 5f;
    [SerializeField] private float StartSpeed = 720f;
    Coroutine spin;

    void Awake()
    {
        Inst = this;
    }

    public void AutomaticStartSpinner(int winNumber)
    {
        // A spin already running is replaced, so the ball lands on the latest result.
        if (spin != null)
        {
            StopCoroutine(spin);
        }
        spin = StartCoroutine(Spin(winNumber));
    }

    IEnumerator Spin(int winNumber)
    {
        float time = 0;
        while (time < SpinTime)
        {
            time += Time.deltaTime;
            Wheel.Rotate(0, 0, StartSpeed * (1 - time / SpinTime) * Time.deltaTime);
            yield return null;
        }
        Roullate_0_Ball.Inst.SET_BALL_ON_START(winNumber.ToString());
        spin = null;
    }
}
