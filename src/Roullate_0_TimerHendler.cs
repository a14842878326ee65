using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The betting countdown of the single-zero table: the seconds left and a ring that empties with
/// them. With 10 seconds left the board is locked and the tick starts.
/// </summary>
public class Roullate_0_TimerHendler : MonoBehaviour
{
    public static Roullate_0_TimerHendler Inst;
    [SerializeField] private Text TxtTimer;
    [SerializeField] private Image TimerFill;
    Coroutine timer;

    void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// A new round counts down from total. A join counts down from start, the seconds the server
    /// says are left, and the ring shows them out of total.
    /// </summary>
    public void StartTimerAnim(int start, int total, bool isJoin)
    {
        if (timer != null)
        {
            StopCoroutine(timer);
        }
        timer = StartCoroutine(TimerAnim(isJoin ? start : total, total));
    }

    IEnumerator TimerAnim(int left, int total)
    {
        while (left >= 0)
        {
            TxtTimer.text = left.ToString();
            TimerFill.fillAmount = (float)left / total;
            if (left == 10)
            {
                Roullate_0_Manager.Inst.DISABLE_BUTTON_AFTER_10SEC(false);
                Roullate_0_SoundManager.Inst.TicTic_Source.Play();
            }
            yield return new WaitForSeconds(1f);
            left--;
        }
        timer = null;
    }
}
