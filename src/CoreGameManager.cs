/*
 * Abstract base for a betting game manager. It holds the shared bet lists, chip and window
 * references, key strings and a timer check, and leaves bet sending, clearing, alerts, adding,
 * removing and validation to subclasses. betInfo records the chips stacked on one position along
 * with its limit, placed value string, type and position. CheckStates compares a time value with
 * timerLimit and sets haltServerResponse. The Unity lifecycle methods here are empty.
 */
using System.Collections.Generic;
using DG.Tweening;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

public abstract class CoreGameManager : MonoBehaviour {
	
	public class betInfo
	{
		public List<Transform> chipsPlaced = new List<Transform>();
		public int maxBet;
		public string betPlaced;
		public int bettype;
		public int betpos;

		/// <summary>
		/// This constructor starts the chip list with the given transform.
		/// </summary>
		public betInfo(Transform _transform,int _betpos ,int _maxbet = 0, string betValue ="", int _bettype = 0)
		{
			chipsPlaced.Add(_transform);
			maxBet = _maxbet;
			betPlaced = betValue;
			bettype = _bettype;
			betpos = _betpos;
		}


		/// <summary>
		/// This constructor keeps the caller's list itself, so later changes to that list also show
		/// in this betInfo.
		/// </summary>
		public betInfo(List<Transform> _transform,int _betpos ,int _maxbet = 0, string betValue ="", int _bettype = 0)
		{
			chipsPlaced = _transform;
			maxBet = _maxbet;
			betPlaced = betValue;
			bettype = _bettype;
			betpos = _betpos;

		}
		public void updateBetPlaced(string value)
		{
			betPlaced = value;

		}
	}

	protected NetworkManager networkManager;

	protected ISFSObject dataObject;

	protected SFSArray allBets,andarBets,baharBets,PreviousallBets;

	protected double betAmt;

	/// <summary>
	/// Read-only view of the serialized limit, which defaults to 50000.
	/// </summary>
	public double maxTotBet
	{
		get { return maxTotalBetLimit; }
	}
	[Header("BetsRelatedInfo")]
	public double prevBetTotal;
	protected double totalBet;
	protected List<betInfo> allBetsInfo;
	protected List<betInfo> allBetsInfoAndar;
	protected List<betInfo> allBetsInfoBahar;

	protected List<betInfo> previousBetsInfo;
	protected List<betInfo> previousBetsInfoAndar;
	protected List<betInfo> previousBetsInfoBahar;

	public bool BetAcceptFlag { get; protected set; }

	public double BetAmt
	{
		get { return betAmt; }
	}

	[Header("ChipsRelatedInfo")]
	[SerializeField] protected Button[] betChips;

	protected int lastBetChip;

	protected bool isRefreshChips;

	public bool IsRefreshChips
	{
		get { return isRefreshChips; }
	}

	[SerializeField] protected GameObject RulesWindow, HistoryWindow;

	[HideInInspector] public bool IsWindowOpened;


	public bool IsReady { get; set; }

	protected string betType = "bettype";
	protected string betPosition = "betpos";
	protected string betAmount = "betamount";
	protected string maxbetlimit = "maxbetlimit";

	[SerializeField] protected double maxTotalBetLimit = 50000;

	protected void Awake()
	{
		
	}

	private void OnEnable()
	{
		
	}

	protected void Start()
	{
		
	}

	private void OnDestroy()
	{

	}
	
	protected int tot;
	protected float timerLimit;
	public bool haltServerResponse = false;
	
	protected void CheckStates(int tot)
	{
		// With timerLimit 30, tot 20 runs the normal state (no halt), while tot 30 or more halts.
		// Nothing in this class assigns timerLimit, so it stays 0 unless a subclass sets it, and
		// then any non-negative tot halts.
		var b = tot < timerLimit;
		// The parameter shadows the field tot, which this method neither reads nor updates.
		Debug.LogError("TOT value is "+tot+timerLimit);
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
		Debug.LogError("which state ran is delay");
	}

	private void RunNormalState()
	{
		haltServerResponse = false;
		// This logs the field tot, not the value passed to CheckStates.
		Debug.LogError("TOT value is Normal"+tot);
	}
	
	/// <summary>
	/// Exposes the int field as a float.
	/// </summary>
	public float Tot
	{
		get { return tot; }
	}

	public abstract void SendBetDetails(bool bEmpty = false);

	protected abstract void ClearAllBetOnTable();

	public abstract void ShowAlert(string msg, bool temp = true,int type = 1);

	public abstract void AddSFSBetObject(IBetRegion betRegion);


	public abstract void RemoveBet(int _betType, string _betPos);

	public abstract bool CheckValidness(int bettype, string betpos, double betAmt, int minBet = 0, int maxBet = 0);

	public abstract bool CheckOverRideBets(AndharBaharBetRegion betRegion,Vector2 BetPos, double BetAmt, bool isOverRiding, int betType);
	


}
