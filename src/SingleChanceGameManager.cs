/*
 * Declares the state and abstract operations of the table manager that SingleChanceBetRegion spots
 * call. Regions read IsReady, BetAcceptFlag, IsRefreshChips, IsRebet, BetAmt, isAbleToBet and
 * IsWindowOpened to decide whether a bet is allowed, then call AddSFSBetObject or RemoveBet. A
 * subclass implements every operation and sets the protected fields behind those flags.
 * dictBetRegions is declared but not created here, and regions index its STRAIGHT list when
 * highlighting on hover.
 */
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using Slider = UnityEngine.UI.Slider;

// Handles all the user functionalities on the Table, related to bets or game
public abstract class SingleChanceGameManager : MonoBehaviour
{
    protected NetworkManager networkManager;
    protected SFSArray allBets;
    /// <summary>
    /// Current chip value; regions treat exactly 0 as no chip selected.
    /// </summary>
    protected double betAmt = 0;
    [SerializeField] protected Button[] betChips;
    [SerializeField] protected double maxTotalBetLimit;
    [SerializeField] protected Transform wheelPanel;
    [SerializeField] protected SingleChanceSpin baseWheel;
    [SerializeField] protected Transform chipPlacedPrefab;

    [SerializeField] protected GameObject RulesWindow;
    [SerializeField] protected GameObject HistoryWindow;
    [SerializeField] protected GameObject RulesWindow1;
    [SerializeField] protected GameObject HistoryWindow1;
    [SerializeField] protected GameObject raycastMenu;
    [SerializeField] protected Button Rulesbutton;
    [SerializeField] protected Button Menubutton;
    [SerializeField] protected Button Leavebutton;
    [SerializeField] protected Button historybtn;
    [SerializeField] protected Button rulesbtn;
    [SerializeField] protected Button closebtn;
    public GameObject Arrow;
    [SerializeField] protected Image ruleImage;
    [SerializeField] protected Image histImage;
    [SerializeField] protected Sprite ruleImg;
    [SerializeField] protected Sprite selectedRImage;
    [SerializeField] protected Sprite histImg;
    [SerializeField] protected Sprite selectedHImage;

    protected double totalBet = 0.0f;
    [SerializeField] protected Text totalBetLabel;
    [SerializeField] protected Text lastWin;
    protected double prevBetTotal;
    protected double historyprevBetTotal;
    protected int lastBetChip;
    [SerializeField] protected Sprite[] bonusSprites = null;

    /// <summary>
    /// Backing fields for IsRefreshChips and IsRebet. While either is true, regions refuse both
    /// adding and removing, with an alert.
    /// </summary>
    protected bool isRefreshChips = false;
    protected bool bIsRebetNSpinOn = false;


    /// <summary>
    /// Only the manager opens or closes betting; regions only read this.
    /// </summary>
    public bool BetAcceptFlag { get; protected set; }
    [HideInInspector] public bool IsWindowOpened = false;
    /// <summary>
    /// When this is false, regions ignore bet input without showing an alert.
    /// </summary>
    public bool IsReady { get; set; }


    // different types of bet places that can be placed
    public Dictionary<SingleChanceBetRegion.BetType, List<SingleChanceBetRegion>> dictBetRegions;

    protected List<betInfo> allBetsInfo;

    protected bool bIsWheelRotating = false;
    protected bool bIsTableMaxBetLimit = false;

    /// <summary>
    /// Per-spot record of the chip transform, limit, bet value as text, type and position. As a
    /// struct, updateBetPlaced changes only the copy it is called on, so an item taken from
    /// allBetsInfo must be stored back in the list.
    /// </summary>
    public struct betInfo {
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

        public void updateBetPlaced(string value)
        {
            betPlaced = value;
        }
    }

    public double BetAmt {get {return betAmt;}}
    public bool IsRefreshChips {get {return isRefreshChips;}}
    public bool IsRebet { get { return bIsRebetNSpinOn; } }

    /// <summary>
    /// Key names for the bet type, position, amount and limit entries.
    /// </summary>
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";
    protected string maxbetlimit = "maxbetlimit";
    /// <summary>
    /// Regions require this for keyboard bets and continuous mouse bets, but not for right-click
    /// removal.
    /// </summary>
    public bool isAbleToBet = true;
    protected string[] bonusStrings = {"N", "2X", "3X"};

    /// <summary>
    /// Every region action checks this first; true blocks both adding and removing.
    /// </summary>
    public abstract bool BIsWheelRotating();
    public abstract bool BIsTableMaxBetLimit();
    public abstract void OnBetRegionCreated(SingleChanceBetRegion region);
    public abstract void SendBetDetails(bool bEmpty = false);
    protected abstract void ClearAllBetOnTable(bool isInsufficientBalance = false);
    public abstract void StartWheelRotation();
    public abstract void CheckIfWheelHasStop();
    public abstract void StopUpdatingBonus();
    /// <summary>
    /// Regions always pass type 1 and temp true.
    /// </summary>
    public abstract void ShowAlert(string msg, int type = 1, bool temp = true);
    /// <summary>
    /// Regions call this before adding a bet while isAlertBoxActive is true and alertType is 3.
    /// </summary>
    public abstract void HideAlertBoxDirectly();
    public abstract void AddSFSBetObject(SingleChanceBetRegion betRegion);
    public abstract void RemoveBet(int _betType, string _betPos);

    /// <summary>
    /// Alert state read by regions to decide whether to close the current alert before adding a
    /// bet.
    /// </summary>
    public int alertType;
    public Coroutine alertBoxHiding = null;
    public bool isAlertBoxActive;
}
