/*
 * Spawns history rows: each call instantiates the row prefab under a parent and passes the row
 * data to that row's SetContent component.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SetHistoryContent : MonoBehaviour
{
    private static SetHistoryContent _instance;
    public static SetHistoryContent Instance
    {
        get
        {
            if (_instance == null)
                Debug.LogError("_instance is null");
            return _instance;
        }
    }

    /// <summary>
    /// The last instance to wake becomes the shared one; Instance logs an error but still returns
    /// null if none has woken.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }


    [SerializeField] GameObject contentPrefab;
    [SerializeField] Transform contentParent;
    static Vector2 pos;

    public void IntializeContent(string handId, List<string> result, int playAmt, double winAmt, bool isResultString = true)
    {
        // The prefab must carry SetContent, otherwise GetComponent returns null and the Set call
        // fails.
        GameObject content = Instantiate(contentPrefab, contentParent);
        content.GetComponent<SetContent>().Set(handId, result, playAmt, winAmt, isResultString);
    }
}
