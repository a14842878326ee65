/*
 * Plays the bonusTextAnimation state on the assigned Animator when onPlay is called.
 */
using UnityEngine;

public class playBonusTextAnim : MonoBehaviour
{
    [SerializeField]
    private Animator animnator;

    void onPlay()
    {
        animnator.Play("bonusTextAnimation");
    }
}
