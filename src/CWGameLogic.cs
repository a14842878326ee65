/*
 * Concrete table controller: it runs the base setup, creates the position-to-region dictionary,
 * and files each deck region that reports itself into a 16-slot array by its position.
 */
using UnityEngine;
using System.Collections.Generic;

public class CWGameLogic : CasinoWarLogic {
	// Use this for initialization
	void Start () 
	{
		Init();
	}

	public void Init()
	{
		base.Init();

		dictDeckPositions = new Dictionary<int, CWDeckRegion>();

	}

	public override void OnDeckRegionCreated(CWDeckRegion deck)
	{
		if (DeckRegions == null)
			DeckRegions = new CWDeckRegion[16];
		
		DeckRegions[deck.DeckInfo.deckPos] = deck;

		Debug.Log("DeckRegions init of position " + deck.DeckInfo.deckPos);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
