/*
 * Marks spun results on the board. Each result number is written to one of three wheel labels, a
 * marker is spawned over that number's board slot, and a sound named after the slot is played.
 * Start builds the slot and clip lookups that ShowNumber depends on, and ClearBet destroys every
 * marker spawned since the last clear.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using WheelOfFortune;

public class ShowResults : MonoBehaviour
{
    public Transform resultsAnim;
    public Transform numParent;
    public Transform[] allNumbers;
    public AudioClip[] allAudioClips;

    public DiceColorAllBets[] allBetsInfo;

    private List<Transform> allResults;
    private Dictionary<string, AudioClip> allClips;

    public Text resultsLabel;
    public Text resultsLabel2;
    public Text resultsLabel3;

    void Start()
    {
        // A slot's index is its child order under numParent, so child i must be the slot for
        // number i.
        allNumbers = new Transform[numParent.childCount];
        allBetsInfo = new DiceColorAllBets[numParent.childCount];
        for (int i = 0; i < allNumbers.Length; i++)
        {
            allNumbers[i] = numParent.GetChild(i);
            allBetsInfo[i] = numParent.GetChild(i).GetComponent<DiceColorAllBets>();
        }

        allResults = new List<Transform>();
        allClips = new Dictionary<string, AudioClip>();
        // Clips are keyed by asset name, so two clips with the same name make Add throw.
        allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");
        for (int i = 0; i < allAudioClips.Length; i++)
        {
            allClips.Add(allAudioClips[i].name, allAudioClips[i]);
        }
    }

    public void ShowNumber(int num, string spaces, int wheelNumber)
    {
        // wheelNumber 0, 1 and 2 pick the label; any other value writes no label but still spawns
        // a marker.
        switch (wheelNumber)
        {
            case 0:
                if (num != 0)
                {
                    resultsLabel.text = "" + num + "\n";
                }
                else
                {
                    resultsLabel.text = "" + num + "\n";
                }
                break;
            case 1:
                if (num != 0)
                {
                    resultsLabel2.text = "" + num + "\n";
                }
                else
                {
                    resultsLabel2.text = "" + num + "\n";
                }
                break;
            case 2:
                if (num != 0)
                {
                    resultsLabel3.text = "" + num + "\n";
                }
                else
                {
                    resultsLabel3.text = "" + num + "\n";
                }
                break;
        }

        Transform instance = Instantiate(resultsAnim);
        // A scene object named BetRegion must exist; the marker is reparented under it, and its
        // scale and rotation are then reset.
        instance.parent = GameObject.Find("BetRegion").transform;
        (instance).transform.localScale = new Vector3(1, 1, 1);
        (instance).transform.localEulerAngles = new Vector3(0, 0, 0);
        (instance).GetComponentInChildren<Transform>().localScale = new Vector3(1, 1, 1);
        (instance).GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0, 0, 0);

        // The marker is offset from the slot by -2.9 in x and +4 in z, with a y offset of 0.009,
        // or 0.06 for slot 0; num must be below the slot count.
        if (num != 0)
        {
            (instance).transform.position = new Vector3(allNumbers[num].position.x - 2.9f, allNumbers[num].position.y + 0.009f, allNumbers[num].position.z + 4f);
        }
        else
        {
            (instance).transform.position = new Vector3(allNumbers[0].position.x - 2.9f, allNumbers[0].position.y + 0.06f, allNumbers[0].position.z + 4f);
        }
        allResults.Add(instance);
        if (num != 0)
        {
            // The clip is chosen by the slot object's name, e.g. a slot named "7" plays clip "7";
            // a name with no clip throws KeyNotFoundException. Number 0 plays no sound.
            GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];
            GetComponent<AudioSource>().Play();
        }
    }

    public void ClearBet()
    {
        // Destroys every marker ShowNumber spawned, then empties the list and all three labels.
        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy((allResults[i]).gameObject);
        }
        allResults.Clear();
        resultsLabel.text = "";
        resultsLabel2.text = "";
        resultsLabel3.text = "";
    }
}
