/*
 * Holds a list of result transforms and destroys their game objects when ClearBet runs; the list
 * is created in Start, so ClearBet needs Start to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class RWResults : MonoBehaviour
{
    [SerializeField]
    public Transform resultsAnim = null;

    public Transform[] allNumbers = null;
    private List<Transform> allResults = null;
    // Start is called before the first frame update
    private void Start()
    {
        allResults = new List<Transform>();
    }

    public void ClearBet()
    {
        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy(allResults[i].gameObject);
        }
        allResults.Clear();
    }
}
