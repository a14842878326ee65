/*
 * Loads the scene at build index 1 as soon as this object starts, replacing the current scene;
 * Update does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class EntryPoint : MonoBehaviour {
	#region UNITY_CALLS
	/*************************************************************************************************/
	void Start(){
		SceneManager.LoadScene (1);
	}
	void Update(){

	}
	/*************************************************************************************************/
	#endregion
}
