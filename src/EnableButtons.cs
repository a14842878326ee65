/*
 * Toggles one bet button between active and inactive. The active state swaps the sprite, sets the
 * button's interactable flag and shows or hides a double-bet effect. The effect object comes from
 * SingleChanceTimerLogic when isTimer is set, and from SingleChanceLogic otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnableButtons : MonoBehaviour 
{
	public bool isActivebutton;
	[SerializeField] Sprite ChangedSprite;
	[SerializeField] Sprite NormalSprite;
	[SerializeField] Button ButtonToDisable;

	SingleChanceLogic LogicScript;
	SingleChanceTimerLogic LogicTimerScript;

	[HideInInspector] public bool isTimer;

	void Awake () 
	{
		isActivebutton = false;
	    LogicScript = FindObjectOfType<SingleChanceLogic> ();
		// FindObjectOfType gives null when no such object exists, so the logic that isTimer
		// selects must be in the scene.
		LogicTimerScript = FindObjectOfType<SingleChanceTimerLogic> ();
	}


	public void ActiveBetbutton () 
	{
		if (isActivebutton) 
		{
			GetComponent<Image> ().sprite = ChangedSprite;
			ButtonToDisable.interactable = true;
			if (isTimer) 
			{
				LogicTimerScript.EffectForDouble1.SetActive (true);
			} 
			else 
			{
				LogicScript.EffectForDouble.SetActive (true);
			}
		} 
		else 
		{
			GetComponent<Image> ().sprite = NormalSprite;
			ButtonToDisable.interactable = false;
			if (isTimer) 
			{
				LogicTimerScript.EffectForDouble1.SetActive (false);
			} 
			else 
			{
				LogicScript.EffectForDouble.SetActive (false);
			}
		}
	}
}
