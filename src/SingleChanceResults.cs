/*
 * Tracks result Transforms and destroys their GameObjects when a bet is cleared.
 */
using UnityEngine;

public class SingleChanceResults : MonoBehaviour
{
    public Transform resultsAnim;
    public Transform[] allNumbers;

    System.Collections.Generic.List<Transform> allResults;

    void Start()
    {
        this.allResults = new System.Collections.Generic.List<Transform>();
    }

    public void ClearBet()
    {
        // allResults stays null until Start runs, so a call before then does nothing.
        if (this.allResults != null)
        {
            for (int i = 0; i < this.allResults.Count; i++)
            {
                Object.Destroy(allResults[i].gameObject);
            }

            this.allResults.Clear();
        }
    }
}
