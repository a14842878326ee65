/*
 * Keeps an integer counter shown on a TextMesh as "Name: value", resets it to zero at Start, and
 * checks it against UpperLimit.
 */
using UnityEngine;

public class Score : MonoBehaviour
{
    public string Name;
    public int UpperLimit;

    private string displayText;
    private TextMesh testMesh;

    private int score;

    void Start()
    {
        reset();
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void reset()
    {
        score = 0;
        display();
    }
    public void increment()
    {
        score++;
        display();
    }

    /// <summary>
    /// The TextMesh is looked up on every redraw, so one must sit on the same object; e.g. Name
    /// "Hits" with score 3 shows "Hits: 3".
    /// </summary>
    private void display()
    {
        displayText = Name + ": " + score;
        testMesh = this.GetComponent<TextMesh>();
        testMesh.text = displayText;
    }

    public bool isMaxed()
    {
        // Inclusive check: with UpperLimit 5 it is true at 5, and with UpperLimit 0 it is true
        // right after reset.
        return score >= UpperLimit;
    }

    public int getValue()
    {
        return score;
    }
}
