/*
 * Sets the game logic's inner-0 result flag when the object named "inner0target" is touched by a
 * collider whose name equals m_sResult3, but only once StopRotation is true.
 */
using UnityEngine;

public class Inner0Wheel : MonoBehaviour {

    public string m_sResult3;
    public TripleWheelGameLogic m_oGameLogicScript; 
    // Use this for initialization
    void Start () {
        m_oGameLogicScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelGameLogic>(); 	
	}

    void OnTriggerEnter(Collider col)
    {
        if (gameObject.name == "inner0target" && col.gameObject.name == m_sResult3 && m_oGameLogicScript.StopRotation == true)
        {
            m_oGameLogicScript.ShowInner0wheelResult = true;
        }
    }
}
