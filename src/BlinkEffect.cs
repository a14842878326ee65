using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinks the object's graphic (a button, a timer background, a cursor) by fading it in and out
/// until stopped.
/// </summary>
public class BlinkEffect : MonoBehaviour
{
    public float blinkInterval = 0.4f;
    public float dimAlpha = 0.3f;

    private Graphic graphic;
    private Coroutine blinking;

    void Awake()
    {
        graphic = GetComponent<Graphic>();
    }

    public void StartBlinkEffect()
    {
        // A second start while blinking keeps the running blink.
        if (blinking == null)
        {
            blinking = StartCoroutine(Blink());
        }
    }

    /// <summary>
    /// Stops the blink and leaves the graphic fully visible.
    /// </summary>
    public void StopBlinkEffect()
    {
        if (blinking != null)
        {
            StopCoroutine(blinking);
            blinking = null;
        }
        SetAlpha(1f);
    }

    IEnumerator Blink()
    {
        while (true)
        {
            SetAlpha(dimAlpha);
            yield return new WaitForSeconds(blinkInterval);
            SetAlpha(1f);
            yield return new WaitForSeconds(blinkInterval);
        }
    }

    void SetAlpha(float alpha)
    {
        if (graphic == null)
            return;
        Color c = graphic.color;
        c.a = alpha;
        graphic.color = c;
    }
}
