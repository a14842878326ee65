/*
 * Holds the shared table UI labels, bet limits and history/rules references for a game, and links
 * the game to the scene's NetworkManager. Init must run first: InitServer fills networkManager
 * from the object tagged "NetworkManager" before the player name is read from it, and the history
 * panel then starts hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Responses;

public class CGameLogic : CGameManager {
	public Text playerName;
	public Text balanceLabel;
	public Text betLabel;
	public Text winLabel;
	public Text handIdLabel;

	protected double totalBetPlaced = 0;
	protected double minTotalBetLimit = 1;
	protected double maxTotalBetLimit = 10000;

	public GameHistory history;
	public GameRules rules;

	protected void Init() {
		InitServer();
		
		playerName.text = networkManager.Player.PlayerName;
		HideHistory();
	}

	void OnDestroy() {
		RemoveEventListener();
	}

	protected void InitServer() {
		networkManager = GameObject.FindWithTag("NetworkManager").GetComponent<NetworkManager>();
	}
	
	void RemoveEventListener() {
	}
		
	protected override void OnGameMoveResponse(Sfs2X.Core.BaseEvent evt) { 
		Debug.Log("CGameLogic: OnGameMoveResponse()");
	}

	public virtual void LeaveRoom () {
		Debug.Log("Leave Table");
	}	

	public void ShowHistory()
	{
		showHistory(true);
	}

	public void HideHistory()
	{
		showHistory(false);
	}

	protected void showHistory(bool show)
	{
		// Toggles the whole history GameObject, so everything under it shows or hides together.
		history.gameObject.SetActive(show);
	}
}
