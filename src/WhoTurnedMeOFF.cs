/*
 * Writes a log line whenever this component or its object is disabled.
 */
using UnityEngine;
using GameDataModel;

public class WhoTurnedMeOFF : MonoBehaviour
{
    void OnDisable()
    {
        Debug.Log("Who Turned me off");
    }
}
