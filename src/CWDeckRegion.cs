using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// One betting area: keeps the stake total and the stack of bets, and draws chip images for the
/// total.
/// </summary>
public class CWDeckRegion : MonoBehaviour 
{
	public Transform chipsPlacement;
	public GameObject panelChipsTotal;
	public Transform chipsInitPos;

	private CasinoWarLogic gameLogic;
	private SDeckInfo deckInfo;


	public SDeckInfo DeckInfo
	{
		get{return deckInfo;}
	}

	/// <summary>
	/// Undoes the most recent bet; the stack must not be empty or Pop throws.
	/// </summary>
	public void OnBetRemoved(double betamt) 
	{
		// Remove betamount from total
		deckInfo.totalBetPlaced -= betamt;

		// Remove bet amount from Stack
		deckInfo.betsStack.Pop();

		// Update Chips and their visual representation
		UpdateChips(deckInfo.totalBetPlaced);
	}
	private void Awake () 
	{
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
		// The object's name must be a plain integer, since it becomes the deck position; any other
		// name throws here.
		deckInfo = new SDeckInfo(int.Parse(name));
	}


	void Start()
	{
		// Registration waits for Start so that every region has built its deck info in Awake
		// first.
		gameLogic.OnDeckRegionCreated(this);
	}

	public void OnBetAdded(double betAmt) 
	{
		// Add to total
		deckInfo.totalBetPlaced += betAmt;

		// Add bet amount to Stack
		deckInfo.betsStack.Push(betAmt);

		// Update Chips and their visual representation
		UpdateChips(deckInfo.totalBetPlaced);
	}

	/// <summary>
	/// Updates the chips cada vez que se hace push o pop de un BetAmt
	/// </summary>
	/// <param name="betamt"></param>
	void UpdateChips(double betamt)
	{
		// A total of zero or less clears every chip and hides the total panel.
		if(betamt <= 0)
		{
			RemoveChips();
			ShowTotalChips(false);
			return;
		}

		// El Chip no esta asignado por el inspector
		if(gameLogic.pfChipPlaced == null)
			return;
		
		chipPos = chipsPlacement.position;

		if(!gameLogic.MultipleChipsOnBetRegion)
		{
			
			// In single-chip mode one chip stands for any total and is drawn only once.
			if(deckInfo.chipsPlaced.Count == 0)
				InstantiateChip(0, gameLogic.pfChipPlaced);
				
		}
		else
		{
			// Rebuilds the whole stack from the new total, since the breakdown can change
			// completely.
			RemoveChips();
			chipPos = chipsPlacement.position;

			List<double> chips = FindChips(betamt);

			
			// check para asignar los chips
			foreach(double chipvalue in chips)
				InstantiateChip(chipvalue, gameLogic.pfChipPlaced);
		}

		ShowTotalChips(true);

	}

	Vector3 chipPos = Vector3.zero;

	void ShowTotalChips(bool show)
	{
		if(panelChipsTotal != null)
		{
			panelChipsTotal.gameObject.SetActive(show);

			if(show)
				panelChipsTotal.GetComponentInChildren<Text>().text = deckInfo.totalBetPlaced.ToString();

		}
	}

	void RemoveChips()
	{
		foreach(Transform tr in deckInfo.chipsPlaced)
			Destroy(tr.gameObject);

		deckInfo.chipsPlaced.Clear();
	}

	Transform InstantiateChip(double betamt, Transform pfChip)
	{
		Transform newchip = Instantiate(pfChip);
		// Needs a sprite named exactly after the chip value's string form, or First throws.
		Sprite imgChip = gameLogic.SpriteChips.First(x=>x.name.Equals(betamt.ToString()));
		newchip.GetComponent<Image>().sprite = imgChip;
		newchip.parent = chipsPlacement;
		newchip.localScale = gameLogic.ChipScale;

		newchip.position = chipPos;

		// Each chip sits 3 units above the one before, so they pile up as a stack.
		chipPos.Set(chipPos.x, chipPos.y+3f, chipPos.z);

		newchip.localEulerAngles = new Vector3(0,0,0);

		deckInfo.chipsPlaced.Add(newchip);

		return newchip;
	}

	/// <summary>
	/// Greedy breakdown, largest value first; assumes the chip values are sorted ascending. With
	/// values 1, 5, 25 a total of 37 gives 25, 5, 5, 1, 1.
	/// </summary>
	List<double> FindChips(double betamt)
	{
		// determine the chips to set
		double[] chipsvalue = gameLogic.GetChipsValue();
		List<double> chips = new List<double>();

		for(int i=chipsvalue.Length-1; i >= 0 ; i--)
		{
			if(betamt >= chipsvalue[i])
			{
				chips.Add(chipsvalue[i]);
				betamt -= chipsvalue[i];
				
				// Staying on the same index lets one value be taken several times.
				if(betamt == 0)
					break;
				else
					i++;
			}
			else
			{
				// A remainder below the smallest chip still gets one smallest chip, so the drawn
				// stack can show more than the total.
				if(i == 0)
					chips.Add(chipsvalue[i]);
			}
		}

		return chips;
	}
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Per-region bet state kept separate from the drawn chips.
	/// </summary>
	public class SDeckInfo
	{
		public int deckPos;
		public double totalBetPlaced;
		public Stack<double> betsStack;
		public List<Transform> chipsPlaced;

		public Stack<double> betsStackDump;
		public List<Transform> chipsPlacedDump;


		public SDeckInfo(int _deckpos)
		{
			deckPos = _deckpos;
			totalBetPlaced = 0;
			betsStack = new Stack<double>();
			betsStackDump = new Stack<double>();
			chipsPlaced = new List<Transform>();
		}

		public void ResetDeck()
		{
			totalBetPlaced = 0;
			betsStack.Clear();
			chipsPlaced.Clear();
		}

		public void ResetDeckWitoutTotalBet()
		{
			betsStack.Clear();
			chipsPlaced.Clear();
		}
	}

}
