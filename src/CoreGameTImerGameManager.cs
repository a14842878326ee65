/*
 * Abstract base that copies timeValue from the NetworkManager-tagged object in Awake. In Start it
 * compares that value with timerLimit to set haltServerResponse, then registers an empty handler
 * for SmartFox extension responses. Start relies on Awake having filled tot first.
 */
using DG.Tweening;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public abstract class CoreGameTimerGameManager : MonoBehaviour {
	
	protected NetworkManager networkManager;
	
	protected int tot;
	protected float timerLimit;
	protected bool haltServerResponse { get; set; }
	
	/// <summary>
	/// The field initializer reads the static NetworkManager.sfs when the component is created,
	/// before Awake runs, so that value must already exist then.
	/// </summary>
	SmartFox sfsServer = NetworkManager.sfs;
	protected void Awake()
	{
		networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
		tot = networkManager.timeValue;
	}

	protected void Start()
	{
		CheckStates(tot);
		sfsServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE,OnGameMoveResponse);
	}

	void OnGameMoveResponse(BaseEvent evt){
	}
	
	
	void CheckStates(int tot)
	{
		// timerLimit is not assigned in this class, so it is 0 here unless a subclass sets it.
		bool b = tot < timerLimit;
		Debug.LogError("tot value is "+tot);
		if (b)
		{
			RunNormalState();
		}
		else
		{
			RunDelayState();
		}
	}

	
	private void RunDelayState()
	{
		haltServerResponse = true;
	}

	private void RunNormalState()
	{
		haltServerResponse = false;
	}


	public float Tot
	{
		get { return tot; }
	}
}
