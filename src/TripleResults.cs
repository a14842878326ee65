/*
 * Marks a winning number on the betting table. Start caches each child of numParent and loads the
 * audio clips by name. ShowNumber writes the result label, spawns a marker over that number's cell
 * and plays the clip named after the cell, and ClearBet destroys the markers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TripleResults : MonoBehaviour {

	//cached transforms
	public Transform resultsAnim;
	public Transform numParent;

	//CACHED TRANSFORM ARRAY OF ALL NUMBERS OF THE TABLE
	public Transform[] allNumbers;


	public AudioClip[] allAudioClips;
	public string presultsLabel="";

	public TripleWheelBets[] allBetsInfo;
	//RESULT NUMBER LABELS
	public Text resultsLabel;
	public Text resultsLabel2;
	public Text resultsLabel3;

	ArrayList redNums = new ArrayList();
	ArrayList blackNums = new ArrayList();

	//DYNAMICALLY CREATED OBJECTS CACHED FOR CLEARING BETS
	List<Transform> allResults;

	Dictionary<string, AudioClip> allClips;

	void Start () {
		
		allNumbers = new Transform[numParent.childCount];
		allBetsInfo=new TripleWheelBets[numParent.childCount];


		for (int i = 0; i < allNumbers.Length; i++) {
			allNumbers [i] = numParent.GetChild (i);
			allBetsInfo [i] = numParent.GetChild (i).GetComponent<TripleWheelBets> ();
			
			
			}
		
		allResults = new List<Transform> ();
		allClips = new Dictionary<string, AudioClip> ();

		allAudioClips = Resources.LoadAll<AudioClip> ("AudioClips");


		for (int i = 0; i < allAudioClips.Length; i++) {
			// Dictionary.Add throws if two clips share a name.
			allClips.Add (allAudioClips [i].name, allAudioClips [i]);
		}
	
	}

	public void ShowNumber(int num, string spaces, int wheelNumber){

		// presultsLabel indents by category: red numbers sit flush left, black numbers get four
		// spaces, everything else gets eight; 37 is displayed as 00.
		if (redNums.Contains (num)) {
			
			resultsLabel.text=num.ToString();
			presultsLabel=num.ToString () + "\n";
		}
		else if(blackNums.Contains(num))
		{
			resultsLabel.text=num.ToString ();
			presultsLabel = "    " + num.ToString () + "\n";

		}
		else if(num == 37)
		{
			resultsLabel.text = "00";

			presultsLabel = "        00" + "\n";
		}
		else
		{
			resultsLabel.text =num.ToString ();

			presultsLabel = "        " + num.ToString () + "\n";
		}

		Transform resultsObj = (Transform)Instantiate (resultsAnim);
		resultsObj.SetParent (GameObject.Find ("BetRegion").transform);
		resultsObj.transform.localScale = new Vector3 (1f, 1f, 1f);
		resultsObj.transform.localEulerAngles = new Vector3 (0, 0, 0);
		resultsObj.GetComponentInChildren<Transform>().localScale = new Vector3 (1f, 1f, 1f);
		resultsObj.GetComponentInChildren<Transform>().localEulerAngles = new Vector3 (0, 0, 0);
		// num is used directly as a child index, so it must be below numParent.childCount; 37
		// selects the 00 cell.
		resultsObj.transform.position = allNumbers [num].position;
		allResults.Add (resultsObj);
		Debug.Log("called show number class method");
		// Each cell's name must match a clip under Resources/AudioClips, otherwise the dictionary
		// lookup throws KeyNotFoundException.
		GetComponent<AudioSource> ().clip = allClips [allNumbers [num].name];
		GetComponent<AudioSource> ().Play ();
	}

	public void ClearBet(){
		for (int i = 0; i < allResults.Count; i++) {
			Destroy (allResults [i].gameObject);
		}
		allResults.Clear ();
		// Only the first result label is cleared; presultsLabel and the other labels keep their
		// text.
		resultsLabel.text = "";
		Debug.Log("called show number clear method");
	}
}
