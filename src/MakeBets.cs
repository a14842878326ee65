/*
 * Forwards a click on a betting spot to CasinoWarLogic.placeBet1. It passes the bet type as an
 * int, the spot's GameObject name, its position, its collider and its bet limits.
 */
using DG.Tweening;
using UnityEngine;

public class MakeBets : MonoBehaviour
{
    CasinoWarLogic gameLogic;
    /// <summary>
    /// Cast to int when passed on: Tie is 0 and Bet is 1.
    /// </summary>
    public enum BetType {  Tie, Bet}
    public BetType betType;
    public int maxBetLimit;
    public int minBetLimit;
    public Collider thisCollider;
    string betPos;
    private void Awake()
    {
        gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<CasinoWarLogic>();
    }
    private void Start()
    {
        betPos = this.gameObject.name;
        thisCollider = GetComponent<Collider>();
        Debug.Log("calling in start");
    }
    public void OnClick()
    {
        gameLogic.placeBet1((int)betType, betPos, transform.position, ref thisCollider,minBetLimit,maxBetLimit);  
    }

    private void Update()
    {
        
    }
}
