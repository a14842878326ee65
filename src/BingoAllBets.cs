/*
 * Finds the game logic by the GameController tag in Awake and the network manager in Start. On a
 * click it only logs, and only for table 1 while the right mouse button went down this frame and
 * table1 is interactable.
 */
using SimpleJSON;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Entities.Data;
using UnityEngine.EventSystems;
using DG.Tweening;

public class BingoAllBets : MonoBehaviour {

	NetworkManager networkManager;
	BingoGameLogic gameLogic;

	public int table;

	private void Awake(){
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<BingoGameLogic>();
	}

	// Use this for initialization
	void Start () {
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
	}

	public void OnClick(){
		
		if (Input.GetMouseButtonDown(1) && gameLogic.table1.interactable == true)
		{
			if (table == 1)
			{
				Debug.Log("Table one bet Removed");
			}
		}
	}
}
