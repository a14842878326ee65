/*
 * Keeps history text in a fixed set of labels; UpdateHistory appends each list entry to the label
 * at the same index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BJHistory : MonoBehaviour
{

	public Text[] lblContents;
	BJGameLogic gameLogic;
	string[] contents;

    private void Awake()
    {
		for (int i = 0; i < lblContents.Length; i++)
		{
			lblContents[i].text = "";
		}
    }

    void Start()
    {
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
    }

    public void CloseHistory()
    {
		gameLogic.HideHistory();
    }

	public void UpdateHistory(List<string> content)
	{
		for (int i = 0; i < content.Count; i++)
		{
			if (!lblContents[i].text.Equals(""))
			{
				// Separates entries with a blank line, so "A" followed by "B" reads "A\n\nB".
				lblContents[i].text += "\n\n";
			}
			lblContents[i].text += content[i];
		}
	}
}
