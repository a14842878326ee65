using UnityEngine;

/// <summary>
/// The ball of the single-zero wheel. It rests in the pocket whose Roullate_0_LinkerNumber name
/// is the number, and is parented to that pocket so it turns with the wheel.
/// </summary>
public class Roullate_0_Ball : MonoBehaviour
{
    public static Roullate_0_Ball Inst;

    void Awake()
    {
        Inst = this;
    }

    public void SET_BALL_ON_START(string number)
    {
        foreach (Roullate_0_LinkerNumber pocket in FindObjectsOfType<Roullate_0_LinkerNumber>())
        {
            if (pocket.MyName == number)
            {
                transform.SetParent(pocket.transform);
                transform.localPosition = Vector3.zero;
                return;
            }
        }
    }
}
