using System.Collections;
using UnityEngine;

/// <summary>
/// Highlights one number of the results board: its background takes the highlight material, and its
/// light flashes until the next result stops it.
/// </summary>
public class ERHighlightNumber : MonoBehaviour
{
    public Material highlightMaterial;
    public float flashInterval = 0.3f;

    public void setMaterial()
    {
        GetComponent<Renderer>().material = highlightMaterial;
    }

    public void FlashSelected()
    {
        StopAllCoroutines();
        StartCoroutine(Flash());
    }

    public void StopFlashing()
    {
        StopAllCoroutines();
        GetComponent<Renderer>().enabled = false;
    }

    IEnumerator Flash()
    {
        Renderer light = GetComponent<Renderer>();
        while (true)
        {
            light.enabled = !light.enabled;
            yield return new WaitForSeconds(flashInterval);
        }
    }
}
