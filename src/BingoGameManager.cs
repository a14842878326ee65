/*
 * Abstract MonoBehaviour base holding SmartFox access, running bet totals, a bet limit and
 * SFSArray bet lists; subclasses supply bet amounts, bet objects, Start, server move responses,
 * bet sending and animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities;
using Sfs2X.Util;





public abstract class BingoGameManager : MonoBehaviour
{
    protected NetworkManager networkManager;
    /// <summary>
    /// A field initializer, so it reads NetworkManager.sfs once when the component is constructed
    /// and misses later reassignments.
    /// </summary>
    protected SmartFox sfxServer = NetworkManager.sfs;
    protected SFSArray allBets;
    protected SFSArray cloneArray;
    protected double betAmt = 0;
    protected double totalBet = 0;
    protected double maxTotalBetLimit;
    [SerializeField]
    public Text totalBetLabel;


    protected string betAmount = "betamount";
    protected string bettype = "bettype";


    public abstract double BetAmt();
    public abstract void AddSFSBetObject(int _betType, double betAmt);

    protected abstract void Start();
    protected abstract void OnGameMoveResponse(BaseEvent evt);
    protected abstract void SendBetDetails();
    public abstract void PlayAnimation();


}
