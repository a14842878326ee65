using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The history panel: the latest rounds, newest first, one row a round (sno, hand id, result, bet, win).
/// </summary>
public class GameHistory : MonoBehaviour
{
    public Text lblHistory;
    public int MaxRows = 10;
    readonly LinkedList<string> rows = new LinkedList<string>();

    public void UpdateHistory(List<string> record)
    {
        // A field may start with a line break (SicBo marks every row after the first so); the row is one line here.
        rows.AddFirst(string.Join("    ", record.Select(f => f.TrimStart('\n'))));
        if (rows.Count > MaxRows)
            rows.RemoveLast();
        lblHistory.text = string.Join("\n", rows);
    }
}
