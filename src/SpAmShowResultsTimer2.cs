/*
 * Second result display for a roulette table. ShowNumber writes the number into the label with a
 * red, grey or green colour tag, places a glow prefab on that number's cell and plays the cell's
 * audio clip. ShowPastResult writes only the label text. The colour lists are filled in Start, and
 * ShowPastResult fills them itself if it runs first. Start builds the cell, bet-component and clip
 * lookups that ShowNumber and ClearBet rely on. No colour event is raised here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpAmShowResultsTimer2 : MonoBehaviour
{
    public Text resultsLabel;

    public Transform resultsAnim;

    public Transform numParent;

    public Transform[] allNumbers;

    public AudioClip[] allAudioClips;

    public SpAmAllBetsTimer2[] allBetsInfo;

    private List<Transform> allResults;

    private Dictionary<string, AudioClip> allClips;
    public bool isAnim;
    /// <summary>
    /// Mirrors the label text with one trailing space instead of two, for other code to read.
    /// </summary>
    public string previewsResult = "";

    ArrayList redNums = new ArrayList();
    ArrayList blackNums = new ArrayList();

    /// <summary>
    /// These are the red and black pockets of a standard roulette wheel.
    /// </summary>
    private void initRedBlackList()
    {
        redNums.Add(1);
        redNums.Add(3);
        redNums.Add(5);
        redNums.Add(7);
        redNums.Add(9);
        redNums.Add(12);
        redNums.Add(14);
        redNums.Add(16);
        redNums.Add(18);
        redNums.Add(19);
        redNums.Add(21);
        redNums.Add(23);
        redNums.Add(25);
        redNums.Add(27);
        redNums.Add(30);
        redNums.Add(32);
        redNums.Add(34);
        redNums.Add(36);

        blackNums.Add(2);
        blackNums.Add(4);
        blackNums.Add(6);
        blackNums.Add(8);
        blackNums.Add(10);
        blackNums.Add(11);
        blackNums.Add(13);
        blackNums.Add(15);
        blackNums.Add(17);
        blackNums.Add(20);
        blackNums.Add(22);
        blackNums.Add(24);
        blackNums.Add(26);
        blackNums.Add(28);
        blackNums.Add(29);
        blackNums.Add(31);
        blackNums.Add(33);
        blackNums.Add(35);


    }
    // Use this for initialization
    void Start()
    {
        initRedBlackList();
        // Child i of numParent must be the cell for number i, since ShowNumber indexes allNumbers
        // by the result. The result 37 therefore needs a 38th child.
        allNumbers = new Transform[numParent.childCount];

        allBetsInfo = new SpAmAllBetsTimer2[numParent.childCount];
        for (int i = 0; i < allNumbers.Length; i++)
        {
            allNumbers[i] = numParent.GetChild(i);

            // The entry is null for any child lacking a SpAmAllBetsTimer2 component.
            allBetsInfo[i] = numParent.GetChild(i).GetComponent<SpAmAllBetsTimer2>();
        }

        allResults = new List<Transform>();

        allClips = new Dictionary<string, AudioClip>();

        // Clip names become dictionary keys, so two clips with the same name make Add throw
        // ArgumentException.
        allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");

        for (int i = 0; i < allAudioClips.Length; i++)
        {
            allClips.Add(allAudioClips[i].name, allAudioClips[i]);
        }
    }

    /// <summary>
    /// Example: 7 is red and gives a red-tagged 7 followed by two spaces. 8 is black and gets the
    /// grey tag. 0 matches neither list and is shown green, and 37 is written as green 00.
    /// </summary>
    public void ShowNumber(int num, string spaces, int wheelNumber)
    {
        if (redNums.Contains(num))
        {
            Debug.Log("Red");
            resultsLabel.text = string.Format("<color=#ff0000ff>{0}</color>  ", num);
            previewsResult = string.Format("<color=#ff0000ff>{0}</color> ", num);
        }
        else if (blackNums.Contains(num))
        {
            Debug.Log("Black");
            resultsLabel.text = string.Format("<color=#B2BEB5>{0}</color>  ", num);
            previewsResult = string.Format("<color=#B2BEB5>{0}</color> ", num);
        }
        else if (num == 37)
        {
            resultsLabel.text = "<color=#7CFC00>00</color>  ";
            previewsResult = "<color=#7CFC00>00</color> ";
        }
        else
        {
            resultsLabel.text = string.Format("<color=#7CFC00>{0}</color>  ", num);
            previewsResult = string.Format("<color=#7CFC00>{0}</color> ", num);
        }

        Transform resultGlow = (Transform)Instantiate(resultsAnim);
        // Reparenting keeps the world transform, so local scale and rotation are reset next to
        // match BetRegion.
        resultGlow.SetParent(GameObject.Find("BetRegion").transform);
        resultGlow.transform.localScale = new Vector3(1f, 1f, 1f);
        resultGlow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        resultGlow.GetComponentInChildren<Transform>().localScale = new Vector3(1f, 1f, 1f);
        resultGlow.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0f, 0f, 0f);



        // Uses the world position of the result's cell. It is set after reparenting so the glow
        // lands on the cell.
        resultGlow.transform.position = allNumbers[num].position;


        allResults.Add(resultGlow);

        // Looks up the clip by the cell's name; a missing name throws KeyNotFoundException.
        GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];

        GetComponent<AudioSource>().Play();

        GetComponent<AudioSource>().loop = false;
        isAnim = true;
    }

    public void ClearBet()
    {
        for (int i = 0; i < allResults.Count; i++)
        {
            // Destroys each glow added by ShowNumber, and the list is then cleared so none is
            // destroyed twice.
            Destroy(allResults[i].gameObject);
        }
        allResults.Clear();
        resultsLabel.text = "";
        isAnim = false;
    }

    public void ShowPastResult(int num)
    {

        // Fills the colour lists on demand, so colouring works when this is called before Start.
        if (redNums.Count == 0)
        {
            initRedBlackList();
        }

        if (redNums.Contains(num))
        {
            Debug.Log("Red");
            resultsLabel.text = string.Format("<color=#ff0000ff>{0}</color>  ", num);
            previewsResult = string.Format("<color=#ff0000ff>{0}</color> ", num);
        }
        else if (blackNums.Contains(num))
        {
            Debug.Log("Black");
            resultsLabel.text = string.Format("<color=#B2BEB5>{0}</color>  ", num);
            previewsResult = string.Format("<color=#B2BEB5>{0}</color> ", num);
        }
        else if (num == 37)
        {
            resultsLabel.text = "<color=#7CFC00>00</color>  ";
            previewsResult = "<color=#7CFC00>00</color> ";
        }
        else
        {
            resultsLabel.text = string.Format("<color=#7CFC00>{0}</color>  ", num);
            previewsResult = string.Format("<color=#7CFC00>{0}</color> ", num);
        }

    }

}
