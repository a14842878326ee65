/*
 * Gives a button a press-like pulse when isSpinTween is set. StartCoForTween starts popShow, which
 * runs two DOTween punch-scale shakes 0.7 s apart and then snaps the scale back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpinButtonTween : MonoBehaviour
{
    [SerializeField]
    float Tweentime=0.8f;
    public bool isSpinTween;
    public void StartCoForTween()
    {
        if (isSpinTween)
        {
            StartCoroutine(popShow());
            // A zero-length DOScale snaps the scale to 1 at once.
            this.transform.DOScale(new Vector2(1f, 1f), 0.0f);
        }
        else{
            {
                isSpinTween = false;
                StopCoroutine(popShow());
            }
         
        }
    }
     public IEnumerator popShow()
     {
        this.transform.DOPunchScale(new Vector2(-0.1f, -0.1f), Tweentime, 2, 0.5f);
        // With the default Tweentime of 0.8 s, this 0.7 s wait lets the second punch begin before
        // the first one ends.
        yield return new WaitForSeconds(0.7f);
        this.transform.DOPunchScale(new Vector2(-0.1f, -0.1f), Tweentime, 2, 0.5f);
        this.transform.DOScale(new Vector2(1f, 1f), 0.0f);

    }
}
