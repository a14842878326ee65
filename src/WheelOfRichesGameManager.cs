/*
 * Abstract MonoBehaviour base for a wheel betting table. It keeps the state its subclasses share:
 * the server link, chip buttons, running bet totals, one betInfo record per bet, and the spin and
 * table-limit flags. It declares, without bodies, the setup, server-response, bet-sending, spin
 * and clearing steps that each concrete table must supply.
 */
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using UnityEngine;
using UnityEngine.UI;

// Handles all the user functionalities on the Wheel of Riches table, related to bets or game
public abstract class WheelOfRichesGameManager : MonoBehaviour
{
    protected NetworkManager networkManager;
    /// <summary>
    /// This is a field initializer, so NetworkManager.sfs is read once, when the component is
    /// created. A connection assigned to that static afterwards is not seen here.
    /// </summary>
    protected SmartFox sfxServer = NetworkManager.sfs;
    protected SFSArray allBets;
    protected double betAmt = 0;
    [SerializeField] protected Button[] betChips;
    [SerializeField] protected double maxTotalBetLimit;
    [SerializeField] protected Transform chipPlacedPrefab;

    [SerializeField] protected GameObject raycastMenu;
    [SerializeField] protected Button historybtn;
    [SerializeField] protected Button rulesbtn;
    [SerializeField] protected Button leavebtn;

    protected double totalBet = 0.0f;
    [SerializeField] protected Text totalBetLabel;

    protected double prevBetTotal;
    protected int lastBetChip;

    protected List<betInfo> allBetsInfo;

    protected bool bIsWheelRotating = false;
    protected bool bIsTableMaxBetLimit = false;

    /// <summary>
    /// This is a value type, so an element read from allBetsInfo is a copy. Changing one of its
    /// fields only takes effect once the changed struct is stored back into the list.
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

    protected static string betType = "bettype";
    protected static string betPosition = "betpos";
    protected static string betAmount = "betamount";
    protected static string maxbetlimit = "maxbetlimit";

    protected abstract void Start();
    protected abstract void OnGameMoveResponse(BaseEvent evt);
    public abstract void SendBetDetails();
    public abstract void StartWheelRotation();
    protected abstract void ClearAllBetOnTable();
    public abstract void CheckIfWheelHasStop();
    public abstract double BetAmt();
    public abstract bool BIsTableMaxBetLimit();
    public abstract bool BIsWheelRotating();
}
