/*
 * Plays the AudioSource of each 2D collider that enters this trigger.
 */
using UnityEngine;

public class SingleChanceCursorDetection2 : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D col)
	{
		col.gameObject.GetComponent<AudioSource>().Play();
	}
}
