using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the winning number of the neighbours timer table as a coloured label, and keeps the same
/// number as a history line in previewsResult for the game logic's previous-results column.
/// </summary>
public class NERShowResultsTimer : MonoBehaviour
{
    public Text resultsLabel;

    /// <summary>
    /// True from ShowNumber until ClearBet, so the next bet first clears the shown result.
    /// </summary>
    public bool isAnim;
    public string previewsResult = "";

    /// <summary>
    /// Standard roulette red and black sets. Any number in neither set (0) is drawn green.
    /// </summary>
    ArrayList redNums = new ArrayList { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
    ArrayList blackNums = new ArrayList { 2, 4, 6, 8, 10, 11, 13, 15, 17, 20, 22, 24, 26, 28, 29, 31, 33, 35 };

    /// <summary>
    /// Called when the wheel has stopped. spaces and wheelNumber are not used by this table, so the
    /// 2D wheel passes the number alone.
    /// </summary>
    public void ShowNumber(int num, string spaces = "", int wheelNumber = 0)
    {
        ShowPastResult(num);
        isAnim = true;
    }

    /// <summary>
    /// Empties the label. previewsResult is kept.
    /// </summary>
    public void ClearBet()
    {
        resultsLabel.text = "";
        isAnim = false;
    }

    /// <summary>
    /// Updates the label and previewsResult only.
    /// </summary>
    public void ShowPastResult(int num)
    {
        if (redNums.Contains(num))
        {
            resultsLabel.text = "<color=#ff0000ff>" + num.ToString() + "</color>";
            previewsResult = "<color=#ff0000ff>" + num.ToString() + "</color>" + "\n";
        }
        else if (blackNums.Contains(num))
        {
            resultsLabel.text = " " + num.ToString();
            previewsResult = "     " + num.ToString() + "\n";
        }
        else
        {
            resultsLabel.text = "<color=#11F02EFF>" + num.ToString() + "</color>";
            previewsResult = "<color=#11F02EFF>   " + num.ToString() + "</color>" + "\n";
        }
    }

}
