using UnityEngine;

/// <summary>
/// Shared settings of the socket games. Values arrive as JSON text, so string values keep their
/// quotes until trimmed with trim_char_arry.
/// </summary>
public class Casino_Config : MonoBehaviour
{
    public static Casino_Config Inst;
    public char[] trim_char_arry = { '"' };

    void Awake()
    {
        Inst = this;
    }
}
