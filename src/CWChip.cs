using UnityEngine;

public class CWChip : MonoBehaviour {

	public double ChipValue;

	private CasinoWarLogic gameLogic;

	// Use this for initialization
	void Start () {
		// Looked up in Start, so a click that arrives before the first frame finds no logic to
		// call.
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClicked()
	{
		gameLogic.OnChipClicked(ChipValue);
	}

	public void OnMouseHover(bool hover)
	{
		// Requires an Animator with a bool parameter named MouseHover on this object.
		GetComponent<Animator>().SetBool("MouseHover", hover);
	}


}
