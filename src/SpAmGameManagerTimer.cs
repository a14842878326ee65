/*
 * Abstract base for a wheel betting table. It holds the shared bet state (chip value, running,
 * previous and maximum totals, placed chips) and the server client. Subclasses must implement
 * every abstract member: reporting state, handling the server move response, placing, sending and
 * clearing bets, and starting the wheel and checking when it stops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Logging;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Happy.AndarBahar;
using TMPro;
using Happy;

public abstract class SpAmGameManagerTimer : MonoBehaviour
{

    protected NetworkManager networkManager;

    /// <summary>
    /// Set from the static NetworkManager.sfs when the component is created, so it keeps the client
    /// that field referenced then and does not follow later reassignments.
    /// </summary>
    protected SmartFox sfxServer = NetworkManager.sfs;

    protected SFSArray allBets;

    protected double betAmt;

    protected double totalBet;
    protected double maxTotalBetLimit;
    protected double prevBetTotal;

    public Text totalBetLabel;

    public Button[] betChips;
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";

    protected string maxbetlimit = "maxbetlimit";

    protected int lastBetChip;

    protected List<betInfo> allBetsInfo;

    public Transform chipPlacedPrefab;

    protected bool bIsWheelRotating;

    protected bool bIsTableMaxBetLimit;

    public abstract double BetAmt();

    public abstract bool BIsWheelRotating();

    public abstract bool BIsTableMaxBetLimit();

    /// <summary>
    /// Unity finds Start by name, so declaring it abstract makes each subclass supply its own.
    /// </summary>
    protected abstract void Start();

    protected abstract void OnGameMoveResponse(BaseEvent evt);

    public abstract void SendBetDetails();

    protected abstract void ClearAllBetOnTable(bool isInsufficient = false);

    public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);


    public abstract void StartWheelRotation();


    public abstract void CheckIfWheelHasStop();

    /// <summary>
    /// Because this is a struct, an element read from allBetsInfo is a copy, so a changed field has
    /// to be written back into the list.
    /// </summary>
    public struct betInfo
    {
        public Transform chipsPlaced;
        public Collider betCollider;
        public int maxBet;

        public betInfo(Transform _transform, Collider _collider, int _maxbet)
        {
            chipsPlaced = _transform;
            betCollider = _collider;
            maxBet = _maxbet;
        }
    }

}
