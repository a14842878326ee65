using DG.Tweening;
using UnityEngine;

/// <summary>
/// Pulses a button by scaling it up and down until stopped.
/// </summary>
public class tweenButton : MonoBehaviour
{
    public Vector3 tweenScale = new Vector3(1.24f, 1.24f, 1f);
    public float tweenTime = 0.5f;

    private Tween scaleTween;

    public void StartTweening()
    {
        if (scaleTween != null)
            return;
        scaleTween = transform.DOScale(tweenScale, tweenTime).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

    /// <summary>
    /// Stops the pulse and puts the button back to its normal size.
    /// </summary>
    public void StopTweening()
    {
        if (scaleTween != null)
        {
            scaleTween.Kill();
            scaleTween = null;
        }
        transform.localScale = Vector3.one;
    }
}
