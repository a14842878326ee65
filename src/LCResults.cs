/*
 * Keeps a list of result transforms; ClearBet destroys each one's GameObject and empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class LCResults : MonoBehaviour
{
    public Transform resultsAnim;
    public Transform[] allNumbers;

    List<Transform> allResults;

    // Start is called before the first frame update
    void Start()
    {
        allResults = new List<Transform>();
    }

    /// <summary>
    /// Start must have run first, or allResults is still null here.
    /// </summary>
    public void ClearBet()
    {
        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy(allResults[i].gameObject);
        }
        allResults.Clear();
    }
}
