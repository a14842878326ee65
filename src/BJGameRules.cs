/*
 * Forwards the rules panel's close action to BJGameLogic on the GameController-tagged object.
 */
using UnityEngine;

public class BJGameRules : MonoBehaviour
{
    BJGameLogic gameLogic;

    void Start()
    {
        gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
    }

    public void CloseGameRules()
    {
        gameLogic.HideGameRules();
    }
}
