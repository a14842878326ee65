/*
 * Shows the result of a wheel spin. It colours the result label, places a marker on the winning
 * number and plays that number's sound. Start rebuilds allBetsInfo from the allNumbers transforms
 * and builds a name-to-clip table from the WheelofRichesAudio resources. ShowNumber depends on
 * both, so it only works after Start. Markers pile up in allResults until ClearBet destroys them
 * and clears the label.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WheelOfRichesResults : MonoBehaviour
{
    public Transform resultsAnim;
    public Transform[] allNumbers;
    public AudioClip[] allAudioClips;
    public WheelOfRichesBetRegion[] allBetsInfo;

    public Text resultsLabel;

    List<Transform> allResults;
    Dictionary<string, AudioClip> allClips;

    void Start()
    {
        // Replaces anything assigned in the inspector. Entry i is taken from allNumbers[i], so
        // index and number stay matched.
        allBetsInfo = new WheelOfRichesBetRegion[allNumbers.Length];
        for (int i = 0; i < allNumbers.Length; i++)
        {
            allBetsInfo[i] = allNumbers[i].GetComponent<WheelOfRichesBetRegion>();
        }
        allResults = new List<Transform>();
        allClips = new Dictionary<string, AudioClip>();
        //Get all clips
        allAudioClips = Resources.LoadAll<AudioClip>("WheelofRichesAudio");
        for (int i = 0; i < allAudioClips.Length; i++)
        {
            // Each clip is keyed by its asset name. Two clips with the same name would make
            // Dictionary.Add throw.
            allClips.Add(allAudioClips[i].name, allAudioClips[i]);
        }
    }

    public void ShowNumber(int num, string spaces)
    {
        // 0 is green, and 37 and 38 show the letters B and S instead of a number. Any other number
        // is coloured by its region's betColor. If betColor is none of the four checked, the label
        // keeps its previous text.
        switch (num)
        {
            case 0:
                resultsLabel.text = "<color=#00FF00>" + num.ToString() + "</color>\n";
                break;
            case 38:
                resultsLabel.text = "<color=#FFFFFF>S</color>\n";
                break;
            case 37:
                resultsLabel.text = "<color=#FFFFFF>B</color>\n";
                break;
            default:
                if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.RED)
                {
                    resultsLabel.text = "<color=#FF3535>" + num.ToString() + "</color>\n";
                }
                else if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.YELLOW)
                {
                    resultsLabel.text = "<color=#FFFF00>" + num.ToString() + "</color>\n";
                }
                else if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.CYAN)
                {
                    resultsLabel.text = "<color=#00FFFF>" + num.ToString() + "</color>\n";
                }
                else if (allBetsInfo[num].betColor == WheelOfRichesBetRegion.NumberColor.PINK)
                {
                    resultsLabel.text = "<color=#FF69B4>" + num.ToString() + "</color>\n";
                }
                break;
        }

        // No marker is placed for 37 or 38, but allNumbers still needs entries at those indices
        // for the sound lookup below.
        if (num != 37 && num != 38)
        {
            Transform resultInterest = Instantiate(resultsAnim);
            resultInterest.SetParent(allNumbers[num]);
            resultInterest.localScale = new Vector3(0.5f, 0.5f, 1);
            resultInterest.GetComponentInChildren<Transform>().localScale = new Vector3(0.5f, 0.5f, 1);
            resultInterest.position = allNumbers[num].position;
            allResults.Add(resultInterest);
        }
        // The clip must have the same name as the number's transform, or the dictionary lookup
        // throws KeyNotFoundException.
        GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
        GetComponent<AudioSource>().Play();
    }

    public void ClearBet()
    {
        // Destroys the marker objects before emptying the list.
        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy(allResults[i].gameObject);
        }

        allResults.Clear();
        resultsLabel.text = "";
    }
}
