using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Blinks a team button's image between the team's normal and highlighted sprites while the object
/// is active.
/// </summary>
public class LCBlinkEffect : MonoBehaviour
{
    public float blinkInterval = 0.5f;

    private Image image;
    private Sprite normalSprite;
    private Sprite highLightSprite;

    void Awake()
    {
        image = GetComponent<Image>();
    }

    void OnEnable()
    {
        StartCoroutine(Blink());
    }

    /// <summary>
    /// Takes the sprites of the selected team; the image shows the normal one at once.
    /// </summary>
    public void SetMyBlinkSprites(Sprite normal, Sprite highLight)
    {
        normalSprite = normal;
        highLightSprite = highLight;
        if (image != null)
            image.sprite = normalSprite;
    }

    IEnumerator Blink()
    {
        while (true)
        {
            yield return new WaitForSeconds(blinkInterval);
            if (image != null && highLightSprite != null)
                image.sprite = image.sprite == highLightSprite ? normalSprite : highLightSprite;
        }
    }
}
