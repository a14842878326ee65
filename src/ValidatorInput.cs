using TMPro;
using UnityEngine;

/// <summary>
/// Sits on the slot's stake field and holds it, so the reels can make it read-only while they spin.
/// </summary>
public class ValidatorInput : MonoBehaviour
{
    public TMP_InputField inputField;
}
