/*
 * Detects when the result child passes this cursor after rotation has stopped. When the entering
 * collider's name equals m_sResult, it sets the matching Show…Result flag on
 * TripleWheelTimerLogic, chosen by the cursor's own name: outertarget, inner1target or
 * inner0target.
 */
using UnityEngine;

public class TripleWheelTimerCursor : MonoBehaviour
{
    public string m_sResult { get; set; }

    

    TripleWheelTimerLogic gameLogic;

    Collider colEntered;

    private void Start()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<TripleWheelTimerLogic>();
    }
    private void OnTriggerEnter(Collider col)
    {

        // Only the first collider inside counts. It is recorded even when StopRotation is false
        // and blocks later entries until OnTriggerExit clears it.
        if (colEntered != null)
            return;

        colEntered = col;

        if(gameLogic.StopRotation)
        {
            if (col.gameObject.name == m_sResult)
            {
                if (this.gameObject.name.Equals("outertarget"))
                {
                    gameLogic.ShowOuterwheelResult = true;
                }
                else if (this.gameObject.name.Equals("inner1target"))
                {
                    gameLogic.ShowInner1wheelResult = true;
                }
                else if (this.gameObject.name.Equals("inner0target"))
                {
                    gameLogic.ShowInner0wheelResult = true;
                }
            }
        }
        
    }

    void OnTriggerExit(Collider col)
    {
        if (colEntered == col)
            colEntered = null;
    }
}
