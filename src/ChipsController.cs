using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//Script responsible for triggering events based on wheter a chip is pressed or not
public class ChipsController : MonoBehaviour, IPointerEnterHandler
{

[SerializeField] private Transform[] BetChips;//transform of each bet chip
	private int chipsIndex;//Index of the bet chip
	
private bool isSelected = false;//whether a chip has been selected
	private int lastSelectedChip = -1;//index of the last selected chip. value -1 indicates No chip has been selected yet

	//Event wheter a chip has been selected or not
	public delegate void OnSelectedChip(GameObject gameObject);
public static event OnSelectedChip onSelectedChip;

	// Use this for initialization
	void Start () {
		
		}

	private void OnEnable()
		{
		// The static event keeps a reference to this object, so it unsubscribes on disable and a
		// disabled controller ignores clear events.
		AndharBaharGameManager.onClear += Reset;
	}

	private void OnDisable()
		{
		AndharBaharGameManager.onClear -= Reset;
		}

	//Method to Reset Fields
	//Calls On Clear All Event
	private void Reset(){
		// -1 means no chip is selected and is never used as an index.
		if (lastSelectedChip != -1)
		{
			BetChips[lastSelectedChip].GetComponent<Button>().interactable = true;
		}
		lastSelectedChip=-1;
	}

	//Method to call when a chip is selected
	//Calls On Selected Chip Event
	public void SelectedChip(GameObject go){
		// SetChipIndex must run before this, because chipsIndex decides the chip. Choosing the
		// chip that is already selected does nothing.
		if(lastSelectedChip != chipsIndex)
		{
			if (onSelectedChip != null)
			{
				onSelectedChip(go);
			}
			// The selected chip is made non-interactable and the previous one is enabled again, so
			// only one chip is ever disabled.
			BetChips[chipsIndex].GetComponent<Button>().interactable = false;
			if (lastSelectedChip != -1)
			{
				BetChips[lastSelectedChip].GetComponent<Button>().interactable = true;
			}
			lastSelectedChip = chipsIndex;
			isSelected = true;
		}
	}

	//Method to set index of the chip
	public void SetChipIndex(int index){
		chipsIndex = index;
	}

	public void OnPointerEnter (PointerEventData eventData) {
	}



}
