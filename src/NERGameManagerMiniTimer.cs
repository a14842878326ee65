using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;

/// <summary>
/// Base for the neighbours roulette mini timer table manager (SmartFox game). Subclasses supply
/// betting, wheel and server-response logic, and share the bet totals, limits and chip references
/// held here.
/// </summary>
public abstract class NERGameManagerMiniTimer : MonoBehaviour
{

    protected NetworkManager networkManager;

    protected SmartFox sfxServer = NetworkManager.sfs;

    /// <summary>
    /// Bets on the table, one SFSObject per position, sent to the server as MDOS.
    /// </summary>
    protected SFSArray allBets;

    protected double betAmt;

    protected double totalBet;
    protected double maxTotalBetLimit;
    protected double prevBetTotal;

    public Text totalBetLabel;

    public Button[] betChips;

    /// <summary>
    /// Chip sprites, each named after its amount ("2", "5", ... "3000").
    /// </summary>
    public List<Sprite> SpriteChips;

    /// <summary>
    /// Key strings of each bet object, the same names as the timer table's.
    /// </summary>
    protected string betType = "bettype";
    protected string betPosition = "betpos";
    protected string betAmount = "betamount";

    protected string maxbetlimit = "maxbetlimit";

    protected int lastBetChip;

    /// <summary>
    /// Chips drawn for each bet, at the same index as its entry in allBets.
    /// </summary>
    protected List<betInfo> allBetsInfo;

    protected bool bIsWheelRotating;

    protected bool bIsTableMaxBetLimit;

    public abstract double BetAmt();

    public abstract bool BIsWheelRotating();

    public abstract bool BIsTableMaxBetLimit();

    protected abstract void Start();

    protected abstract void OnGameMoveResponse(BaseEvent evt);

    public abstract void SendBetDetails();

    protected abstract void ClearAllBetOnTable();

    public abstract void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet);

    public abstract void AddSFSBetObject(NERAllBetsMiniTimer betRegion);

    public abstract void StartWheelRotation();

    public abstract void CheckIfWheelHasStop();

    /// <summary>
    /// The chip stack of one bet and the maximum stored with it.
    /// </summary>
    public class betInfo
    {
        public List<Transform> chipsPlaced = new List<Transform>();
        public Collider betCollider;
        public int maxBet;

        /// <summary>
        /// Starts a new list holding one chip.
        /// </summary>
        public betInfo(Transform _transform, Collider _collider, int _maxbet)
        {
            chipsPlaced.Add(_transform);
            betCollider = _collider;
            maxBet = _maxbet;
        }

        /// <summary>
        /// Keeps the caller's list itself.
        /// </summary>
        public betInfo(List<Transform> _transform, Collider _collider, int _maxbet)
        {
            chipsPlaced = _transform;
            betCollider = _collider;
            maxBet = _maxbet;
        }
    }

}
