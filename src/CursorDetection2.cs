/*
 * Holds a result string and a DCGameLogic reference set in the Inspector.
 */
using UnityEngine;

public class CursorDetection2 : MonoBehaviour
{
    public string m_sResult2;
    public DCGameLogic m_oGameLogicScript;
   
}
