/*
 * Flags the outer wheel's result as ready when its target collider meets the result object after
 * rotation has stopped.
 */
using UnityEngine;

public class OuterWheel : MonoBehaviour {
	public string m_sResult1;
	public TripleWheelGameLogic m_oGameLogicScript;

	// Use this for initialization
	void Start () {
		m_oGameLogicScript = GameObject.FindGameObjectWithTag ("GameController").GetComponent<TripleWheelGameLogic> ();
	}

    private void OnTriggerEnter(Collider col)
    {
        // Only the object named outertarget reacts, and only to the collider whose name matches
        // m_sResult1 once StopRotation is set.
        if (gameObject.name == "outertarget" && col.gameObject.name == m_sResult1 && m_oGameLogicScript.StopRotation)
        {
            m_oGameLogicScript.ShowOuterwheelResult = true;
        }
    }
}
