/*
 * Abstract MonoBehaviour that holds the state shared by the wheel betting tables built on it. That
 * state is the SmartFox connection, the chip buttons, the running bet total and its label, the
 * rules and history windows with their buttons, the wheel references and the per-chip bet records.
 * It implements no behaviour itself: every table action, from bet regions and SmartFox responses
 * to wheel rotation and alerts, is declared abstract for each subclass to define. The protected
 * fields are the state those overrides share.
 */
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

// Handles all the user functionalities on the Rashi Wheel table, related to bets or game
public abstract class RWGameManager : MonoBehaviour
{
    protected NetworkManager networkManager;
    /// <summary>
    /// The initializer reads NetworkManager.sfs once, when this component is constructed, so if
    /// that static later gets a new connection this field still refers to the earlier one.
    /// </summary>
    protected SmartFox sfxServer = NetworkManager.sfs;
    /// <summary>
    /// allBets and allBetsInfo get no value here, so they stay null until a subclass assigns them.
    /// </summary>
    protected SFSArray allBets;
    protected double betAmt = 0;
    [SerializeField] protected Button[] betChips;
    [SerializeField] protected double maxTotalBetLimit;
    [SerializeField] protected Transform wheelPanel;
    [SerializeField] protected RWSpin baseWheel;
    [SerializeField] protected Transform chipPlacedPrefab;

    [SerializeField] protected GameObject RulesWindow;
    [SerializeField] protected GameObject HistoryWindow;
    [SerializeField] protected Button Historybutton;
    [SerializeField] protected Button Rulesbutton;

    protected double totalBet = 0.0f;
    [SerializeField] protected Text totalBetLabel;

    [SerializeField] protected Text lastWin;
    protected double prevBetTotal;
    protected int lastBetChip;
    [SerializeField] protected Sprite[] bonusSprites = null;

    protected bool isRefreshChips = false;
    protected bool bIsRebetNSpinOn = false;
    protected bool isAutoSpinOn = false;

    public bool BetAcceptFlag { get; set; }
    [HideInInspector] public bool IsWindowOpened = false;
    public bool IsReady { get; set; }

    // different types of bet places that can be placed
    public Dictionary<RWBetRegion.BetType, List<RWBetRegion>> dictBetRegions;

    protected List<betInfo> allBetsInfo;

    protected bool bIsWheelRotating = false;
    protected bool bIsTableMaxBetLimit = false;

    /// <summary>
    /// One placed chip: its object on the table, the position's limit and what was staked where.
    /// </summary>
    public struct betInfo
    {
        public Transform chipsPlaced;
        public int maxBet;
        public string betPlaced;
        public int bettype;
        public string betpos;

        public betInfo(Transform _transform, int _maxbet, string betValue, int _bettype, string _betpos)
        {
            chipsPlaced = _transform;
            maxBet = _maxbet;
            betPlaced = betValue;
            bettype = _bettype;
            betpos = _betpos;
        }
    }

    public double BetAmt {get {return betAmt;}}
    public bool IsRebet { get { return bIsRebetNSpinOn; } }
    /// <summary>
    /// Key names used for bet entries in the SmartFox data.
    /// </summary>
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";
    protected string maxbetlimit = "maxbetlimit";
    protected string[] bonusStrings = {"N", "2X", "3X"};

    /// <summary>
    /// The base keeps the bIsWheelRotating and bIsTableMaxBetLimit fields but leaves these queries
    /// abstract, so each subclass decides whether they report those fields.
    /// </summary>
    public abstract bool BIsWheelRotating();
    public abstract bool BIsTableMaxBetLimit();
    protected abstract void OnGameMoveResponse(BaseEvent evt);
    public abstract void OnBetRegionCreated(RWBetRegion region);
    public abstract void SendBetDetails(bool bEmpty = false);
    protected abstract void ClearAllBetOnTable(bool isInsufficientBalance = false);
    public abstract void StartWheelRotation();
    public abstract void CheckIfWheelHasStop();
    public abstract void StopUpdatingBonus();
    public abstract void ShowAlert(string msg, bool temp = true);
    public abstract void AddSFSBetObject(RWBetRegion betRegion);
    public abstract void RemoveBet(int _betType, string _betPos);
}
