/*
 * Tracks result Transforms and destroys their GameObjects when a bet is cleared.
 */
using UnityEngine;

public class SingleChanceResults2 : MonoBehaviour
{
    public Transform resultsAnim;
    public Transform[] allNumbers;

    System.Collections.Generic.List<Transform> allResults;

    void Start()
    {
        this.allResults = new System.Collections.Generic.List<Transform>();
    }

    /// <summary>
    /// Start must run first, because allResults is created only there and an earlier call throws.
    /// </summary>
    public void ClearBet()
    {
        for (int i = 0; i < this.allResults.Count; i++)
        {
            Object.Destroy(allResults[i].gameObject);
        }

        this.allResults.Clear();
    }
}
