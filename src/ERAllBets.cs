/*
 * Makes one roulette table spot clickable for the ERGameLogic found by the GameController tag. A
 * click passes a chain of guards, then adds a bet on this spot, or removes it if a touch was held
 * for half a second. The GameObject's name is the spot key sent with every call, and the BetType
 * value cast to int is the kind of bet. Hovering shows the logic's tooltip for the spot and
 * leaving hides it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ERAllBets : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler 
{
	public BetType betType;
	public int maxBetLimit;
	public int minBetLimit;
	
	private ERGameLogic gameLogic;
	private string betPos;

	public bool bIsRed = true;
	public Collider thisCollider;

	void Awake()
	{
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogic>();
	}

	void Start()
	{
		betPos = gameObject.name;
		// Only fully opaque pixels of the spot's image take pointer hits, so transparent corners
		// do not catch clicks meant for neighbouring spots.
		GetComponent<Image>().alphaHitTestMinimumThreshold = 1f;
	}

	void OnMouseDown(){
	}
	

	bool m_bPressed;
	bool m_bRemoveBet;
	float m_fTimer;

	public void OnClick()
	{
		// Returns with no message while autowaittime is set, before any other guard runs.
		if(gameLogic.autowaittime) return;

		if(gameLogic.isWheelRotating){
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}

		if(gameLogic.isRefreshChips){
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		// If the rebet button is showing, a click calls Rebet and then ClearAllBet before going on
		// to place this bet.
		if(gameLogic.rebetButton.active){
			gameLogic.Rebet();
			gameLogic.ClearAllBet();
		}
		
		if(gameLogic.getDBalance() <= 0){
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}
		
		if(gameLogic.BetAmt() == 0) {
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}

		if( m_bRemoveBet )
		{
			gameLogic.RemoveBet((int)betType, betPos );
		}
		else
		{
			if( !gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit() )
			{
				gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, minBetLimit, maxBetLimit);
			}
		}

	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		gameLogic.showToolTip((int)betType, betPos, transform.position);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		gameLogic.hideToolTip();
	}

	void Update()
	{
		// Tracks only the first touch. Holding it for 0.5 s or longer (about 30 frames at 60 fps)
		// sets the flag that turns OnClick into a removal. Lifting the finger clears the flag and
		// resets the timer.
		if( Input.touchCount > 0 )
		{
			Touch t = Input.GetTouch( 0 );
			if( t.phase == TouchPhase.Began )
				m_bPressed = true;
			if( t.phase == TouchPhase.Ended )
			{
				m_bPressed = false;
				m_bRemoveBet = false;
				m_fTimer = 0f;
			}
			if( m_bPressed )
			{
				m_fTimer += Time.deltaTime;
				if( m_fTimer >= 0.5f )
					m_bRemoveBet = true;
			}
		}
	}

	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds(1);
		thisCollider.enabled = false;
	}

	[ContextMenu("ChangeLabel")]
	void ChangeLabel()
	{
		// Copies the GameObject's name onto the child label; runs from the Inspector context menu.
		transform.GetComponentInChildren<Text>().text = gameObject.name;
	}
	
	public void RCRemoveBet() {

		if(gameLogic.autowaittime) return;


		if(gameLogic.isWheelRotating){
			
			gameLogic.ShowTweenLabel("Please wait");
			return;
			
		}

		if(gameLogic.isRefreshChips){
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		
		
		if(gameLogic.rebetButton.active){
		
			
			gameLogic.ShowTweenLabel("Please Click on Replay button");
			return;
		}
		
		if(gameLogic.getDBalance() <= 0){
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}
		
		if(gameLogic.BetAmt() == 0) {
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}
		
		gameLogic.RemoveBet((int)betType, betPos );
	}
	/// <summary>
	/// The int value of each member is what reaches the game logic, so reordering or inserting
	/// members changes the bet kind that is sent.
	/// </summary>
	public enum BetType
	{
		OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP
	};
}
