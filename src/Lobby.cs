/*
 * Lobby screen behaviour that shows the player's id and chip count from the tagged NetworkManager
 * and refreshes the chip count when the server sends a "refreshChips" extension response. Awake
 * looks up two button objects by name, and the hover handlers switch their Animator "PointerEnter"
 * flag on and off. Exit hands shutdown to the NetworkManager before quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine.SceneManagement;

public class Lobby : MonoBehaviour {
	NetworkManager networkManager;
	public Text playerName;
	public Text realChips;
	/// <summary>
	/// Read from the static NetworkManager.sfs when this component is created, so that connection
	/// must already exist by then.
	/// </summary>
	Sfs2X.SmartFox sfxServer = NetworkManager.sfs;
	GameObject icon;
	GameObject icon1;
	private void Start()
	{
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		sfxServer.AddEventListener(Sfs2X.Core.SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
		playerName.text = networkManager.userID ?? "";
		realChips.text = networkManager.DRealChips.ToString();
	}

	private void OnGameMoveResponse(BaseEvent evt)
	{
		// Every extension response arrives here; only the command name is used to choose an
		// action.
		string command = (string)evt.Params["cmd"];
		ISFSObject sfso = (SFSObject)evt.Params["params"];
		switch (command)
		{
			case "refreshChips":
				// The new count is read again from NetworkManager, not from the response
				// parameters.
				realChips.text = networkManager.DRealChips.ToString();
				break;
		}
	}

	public void Exit()
	{
		networkManager.OnApplicationQuit();
		Application.Quit();
	}
	private void Awake()
	{
		// Awake runs before any hover event, so both lookups are in place by the time the handlers
		// use them.
		icon = GameObject.Find("BtnTop");
		icon1 = GameObject.Find("BtnTop1");
	}

	public void OnHoverEnter()
	{
		icon.GetComponent<Animator>().SetBool("PointerEnter", true);
	}
	public void OnHoverExit()
	{
		icon.GetComponent<Animator>().SetBool("PointerEnter", false);
	}
	public void OnHoverEnter1()
	{
		icon1.GetComponent<Animator>().SetBool("PointerEnter", true);
	}
	public void OnHoverExit1()
	{
		icon1.GetComponent<Animator>().SetBool("PointerEnter", false);
	}
}
