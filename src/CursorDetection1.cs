/*
 * Holds a result string and a DCGameLogic reference set in the Inspector.
 */
using UnityEngine;

public class CursorDetection1 : MonoBehaviour
{
    public string m_sResult1;
    public DCGameLogic m_oGameLogicScript;

}
