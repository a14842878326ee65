using UnityEngine;
using Sfs2X.Entities.Data;
using System.Collections.Generic;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Util;
using UnityEngine.UI;
using DG.Tweening;
using Sfs2X.Requests;
using TMPro;

/// <summary>
/// Manages dice bets from SFS
/// </summary>
public abstract class DiceColorManager : MonoBehaviour
{
    /// <summary>
    /// Contains bet tyep and bet position info 
    /// </summary>
    public struct betInfo
    {
        /// <summary>
        /// Parent transform under which chip visuals for this bet spot are placed.
        /// </summary>
        public Transform chipsPlaced;
        public Collider betCollider;
        public int maxBet;


        /// <summary>
        /// Plain value struct: copies held in a list do not change when the original is edited, so
        /// updates must be written back.
        /// </summary>
        public betInfo(Transform _transform, Collider _collider, int _maxbet)
        {
            chipsPlaced = _transform;
            betCollider = _collider;
            maxBet = _maxbet;
        }
    }

    protected NetworkManager networkManager;
    protected SmartFox sfxServer = NetworkManager.sfs;
    protected SFSArray allBets = null;

    protected double betAmt = 0;
    protected double totalBet;
    protected double prevBetTotal = 0;
    protected double maxTotalBetLimit = 0;

    /// <summary>
    /// Key names used in the SFS bet objects; they must match the keys the server reads.
    /// </summary>
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";
    protected string maxbetlimit = "maxbetlimit";
    
    //Move to view
    public Text totalBetLabel;
    public Button[] betChips;
    public Transform chipPlacedPrefab;
    protected int lastBetChip = 0;
        
    /// <summary>
    /// One entry per bet spot added through AddSFSBetObject.
    /// </summary>
    protected List<betInfo> allBetsInfo;
    protected bool bIsDiceRotating = false;
    protected bool bIsTableMaxBetLimit;


    /// <summary>
    /// getter
    /// </summary>
    public abstract double BetAmt();

    /// <summary>
    /// getter
    /// </summary>
    public abstract bool BIsDiceRotating();
    
    /// <summary>
    /// getter
    /// </summary>
    public abstract bool BIsTableMaxBetLimit();

    

    /// <summary>
    /// Start is called once
    /// </summary>
    protected abstract void Start();

    /// <summary>
    /// Event response handler
    /// </summary>
    protected abstract void OnGameMoveResponse(BaseEvent evt);

    /// <summary>
    /// Sends SFS bet details 
    /// eg: betType, betPos and bet amt
    /// </summary>
    protected abstract void SendBetDetails();

    /// <summary>
    /// Clears all pending bets on table
    /// </summary>
    protected abstract void ClearAllBetOnTable();

    /// <summary>
    /// added bet enteries
    /// </summary>
    public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _maxBet);
    
    /// <summary>
    /// Starts rotation of dice for a set time
    /// </summary>
    public abstract void StartDiceRotation();
    
    /// <summary>
    /// Stops rotation of dice
    /// </summary>
    public abstract void CheckIfDiceHasStop();
}
