using UnityEngine;

/// <summary>
/// An asset LoadBundlesScene is to load from a downloaded bundle.
/// </summary>
public class LoadAssetFromBundle : MonoBehaviour
{
}
