using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChipsAnim : MonoBehaviour {

	/// <summary>
	/// Verifies if pointer inside object.
	/// If overed - Moves Up
	/// Otherwise - Down
	/// </summary>
	/// <param name="hover">Hover state.</param>
	public void OnMouseHover(bool hover)
	{
		// Needs an Animator on this object with a bool parameter "OnHover". The component is
		// looked up on every call.
		this.gameObject.GetComponent<Animator>().SetBool("OnHover",hover);
	}

	/// <summary>
	/// When overed Object, starts an animation 'Series'.
	/// </summary>
	/// <param name="anim">AnimName.</param>
	public void OnMouseSelected(string anim){
		// anim must name a state in the Animator controller. Selected and deselected behave the
		// same way.
		this.gameObject.GetComponent<Animator>().Play(anim);
	}

	/// <summary>
	/// When overed Object, starts an animation 'Series'.
	/// </summary>
	/// <param name="anim">AnimName.</param>
	public void OnMouseDeSelected(string anim){
		this.gameObject.GetComponent<Animator>().Play(anim);
	}

}
