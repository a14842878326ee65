/*
 * Sets the game logic's inner-1 result flag when the object named "inner1target" is touched by a
 * collider whose name equals m_sResult2, but only once StopRotation is true.
 */
using UnityEngine;

public class Inner1Wheel : MonoBehaviour {

    public string m_sResult2;
    public TripleWheelGameLogic m_oGameLogicScript; 

    // Use this for initialization
    void Start () {
        m_oGameLogicScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelGameLogic>(); 	
	}

    void OnTriggerEnter(Collider col)
    {
        if (gameObject.name == "inner1target" && col.gameObject.name == m_sResult2 && m_oGameLogicScript.StopRotation == true)
        {
            m_oGameLogicScript.ShowInner1wheelResult = true;
        }
    }
}
