/*
 * Presents a roulette result on the table. ShowNumber colours the result label red, black or
 * green, places a glow prefab over that number's cell, plays the cell's audio clip and raises the
 * static resultTextColor event. ShowPastResult sets only the label text. Awake fills the colour
 * lists, and Start builds the cell, bet-component and clip lookups, so Start must have run before
 * ShowNumber or ClearBet. ClearBet removes the glows that ShowNumber has spawned since the last
 * clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SpAmShowResultsTimer : MonoBehaviour
{
    public Text resultsLabel;

    public Transform resultsAnim;

    public Transform numParent;

    public Transform[] allNumbers;

    public AudioClip[] allAudioClips;

    public SpAmAllBetsTimer[] allBetsInfo;

    private List<Transform> allResults;

    private Dictionary<string, AudioClip> allClips;
    /// <summary>
    /// True from ShowNumber until the next ClearBet; ShowPastResult leaves it unchanged.
    /// </summary>
    public bool isAnim;
    /// <summary>
    /// Holds the same result as the label, with a trailing newline, for other code to read.
    /// </summary>
    public string previewsResult = "";

    /// <summary>
    /// Any number in neither list, such as 0 or 37, falls through to the green branches.
    /// </summary>
    ArrayList redNums = new ArrayList();
    ArrayList blackNums = new ArrayList();

    public delegate void ResultTextColor(Color col);
    /// <summary>
    /// Static, so every subscriber hears the results of any instance. ShowNumber raises it with
    /// red, with white for black numbers, or with green.
    /// </summary>
    public static event ResultTextColor resultTextColor;
    /// <summary>
    /// These lists match the red and black pockets of a standard roulette wheel.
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
    void Awake()
    {
        // Filling the lists in Awake means they are ready for ShowPastResult even when it is
        // called before this component's Start.
        initRedBlackList();
    }
    // Use this for initialization
    void Start()
    {

        // Cells are indexed by result number, so child i of numParent must be number i's cell.
        // Showing 37 needs at least 38 children.
        allNumbers = new Transform[numParent.childCount];

        allBetsInfo = new SpAmAllBetsTimer[numParent.childCount];
        for (int i = 0; i < allNumbers.Length; i++)
        {
            allNumbers[i] = numParent.GetChild(i);

            // A child without a SpAmAllBetsTimer component leaves a null at that index.
            allBetsInfo[i] = numParent.GetChild(i).GetComponent<SpAmAllBetsTimer>();
        }

        allResults = new List<Transform>();

        allClips = new Dictionary<string, AudioClip>();

        // Dictionary.Add throws ArgumentException if two clips under Resources/AudioClips share a
        // name.
        allAudioClips = Resources.LoadAll<AudioClip>("AudioClips");

        for (int i = 0; i < allAudioClips.Length; i++)
        {
            allClips.Add(allAudioClips[i].name, allAudioClips[i]);
        }
    }

    /// <summary>
    /// For example, 19 is in redNums, so the label becomes red 19 and the event gets Color.red. An
    /// input of 0 matches no list and shows green 0, while 37 is shown as green 00.
    /// </summary>
    public void ShowNumber(int num, string spaces, int wheelNumber)
    {
        if (redNums.Contains(num))
        {
            resultsLabel.text = "<color=#ff0000ff>" + num.ToString() + "</color>";
            previewsResult = "<color=#ff0000ff>" + num.ToString() + "</color>" + "\n";
            resultTextColor?.Invoke(Color.red);
        }
        else if (blackNums.Contains(num))
        {
            resultsLabel.text = " " + num.ToString();
            previewsResult = "     " + num.ToString() + "\n";
            resultTextColor?.Invoke(Color.white);
        }
        else if (num == 37)
        {
            resultsLabel.text = "<color=#11F02EFF>    00</color>" + "\n";

            previewsResult = "<color=#11F02EFF>   00</color>" + "\n";
            resultTextColor?.Invoke(Color.green);
        }
        else
        {
            resultsLabel.text = "<color=#11F02EFF>" + (num.ToString()) + "</color>";
            previewsResult = "<color=#11F02EFF>   " + (num.ToString()) + "</color>" + "\n";
            resultTextColor?.Invoke(Color.green);
        }

        Transform resultGlow = (Transform)Instantiate(resultsAnim);
        // SetParent keeps world values by default; resetting local scale and rotation afterwards
        // makes the glow take BetRegion's scale and orientation.
        resultGlow.SetParent(GameObject.Find("BetRegion").transform);
        resultGlow.transform.localScale = new Vector3(1f, 1f, 1f);
        resultGlow.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        resultGlow.GetComponentInChildren<Transform>().localScale = new Vector3(1f, 1f, 1f);
        resultGlow.GetComponentInChildren<Transform>().localEulerAngles = new Vector3(0f, 0f, 0f);



        // Moves the glow onto the cell's world position, after the reparenting so the move is not
        // undone.
        resultGlow.transform.position = allNumbers[num].position;


        // Kept so that ClearBet can destroy it later.
        allResults.Add(resultGlow);

        // The clip is chosen by the cell's object name; a cell name with no matching clip throws
        // KeyNotFoundException.
        GetComponent<AudioSource>().clip = allClips[allNumbers[num].name];

        GetComponent<AudioSource>().Play();

        GetComponent<AudioSource>().loop = false;
        isAnim = true;
    }

    public void ClearBet()
    {
        // Destroys every glow spawned since the last clear, then empties the list so each is
        // destroyed only once.
        for (int i = 0; i < allResults.Count; i++)
        {
            Destroy(allResults[i].gameObject);
        }
        allResults.Clear();
        resultsLabel.text = "";
        isAnim = false;
    }

    /// <summary>
    /// Updates only the label and previewsResult, with no glow, sound, event or change to isAnim,
    /// so it can restore an earlier result quietly.
    /// </summary>
    public void ShowPastResult(int num)
    {
        Debug.Log("show numebr for timer result :" + num.ToString());
        Debug.Log("..redNums : " + redNums.Contains(num));

        if (redNums.Contains(num))
        {
            resultsLabel.text = "<color=#ff0000ff>" + num.ToString() + "</color>";
            previewsResult = "<color=#ff0000ff>" + num.ToString() + "</color>" + "\n";
        }
        else if (blackNums.Contains(num))
        {
            resultsLabel.text = "" + num.ToString();
            previewsResult = "     " + num.ToString() + "\n";
        }
        else if (num == 37)
        {
            resultsLabel.text = "<color=#11F02EFF>    00</color>" + "\n";

            previewsResult = "<color=#11F02EFF>   00</color>" + "\n";
        }
        else
        {
            resultsLabel.text = "<color=#11F02EFF>" + (num.ToString()) + "</color>";
            previewsResult = "<color=#11F02EFF>   " + (num.ToString()) + "</color>" + "\n";
        }
    }

}
