/*
 * When enabled, adds an AlphaRaycaster in selective mode to a Canvas found in the scene if no
 * AlphaRaycaster exists anywhere; with no Canvas, nothing is added. Also exposes an alpha
 * threshold and a material-tint flag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[AddComponentMenu("Event/Alpha Check")]
[ExecuteInEditMode]
public class AlphaCheck : MonoBehaviour
{
    [Tooltip("Below that value of alpha this component won't react to raycast.")]
    [Range(0f, 1f)]
    public float AlphaThreshold = 0.9f;

    [Tooltip("Include material tint color when checking alpha.")]
    public bool IncludeMaterialAlpha;

    private void OnEnable()
    {
        if (!FindObjectOfType<AlphaRaycaster>())
        {
            var canvas = FindObjectOfType<Canvas>();
            if (canvas)
            {
                var alphaRaycaster = canvas.gameObject.AddComponent<AlphaRaycaster>();
                alphaRaycaster.SelectiveMode = true;
            }
        }
    }
}
