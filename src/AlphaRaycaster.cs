using UnityEngine;

/// <summary>
/// Raycaster that lets clicks through where an image is transparent (AlphaCheck adds it to the
/// canvas). In selective mode only images carrying an AlphaCheck are tested for alpha.
/// </summary>
public class AlphaRaycaster : MonoBehaviour
{
    public bool SelectiveMode;
}
