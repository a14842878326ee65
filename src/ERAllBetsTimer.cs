/*
 * Handles clicks on one roulette table spot for ERGameLogicTimer. After the wheel and refresh
 * guards, a click acts only while BetAcceptFlag is set. It then adds a bet keyed by the
 * GameObject's name plus the serialized ServerBetPos, or removes the bet if the first touch was
 * held half a second. RCRemoveBet removes directly but stops when bets are closed or the rebet
 * button is showing. Hovering shows the spot's tooltip only while the rebet button is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ERAllBetsTimer : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler {
	
	public BetType betType;
	public int maxBetLimit;
	public int minBetLimit;

	private ERGameLogicTimer gameLogic;
	private string betPos;
	[SerializeField]internal string ServerBetPos;
	public Collider thisCollider;
	
	public bool bIsRed = true;

	void Awake()
	{
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogicTimer>();
	}

	void Start()
	{
		betPos = gameObject.name;
		// Only fully opaque pixels count as hits, so overlapping transparent parts of neighbouring
		// spots do not take each other's clicks.
		GetComponent<Image>().alphaHitTestMinimumThreshold = 1f;
	}
	
	bool m_bPressed;
	bool m_bRemoveBet;
	float m_fTimer;

	public void OnClick()
	{
		if(gameLogic.isWheelRotating){
			gameLogic.ShowTweenLabel("Please wait", 1);
			return;
		}
		if(gameLogic.isRefreshChips){
			gameLogic.ShowTweenLabel("Accept Refresh Amount", 1);
			return;
		}

		if(gameLogic.BetAcceptFlag){

			// With the rebet button active, the previous bets are replayed and then cleared before
			// this spot's bet is handled.
			if(gameLogic.rebetButton.active){
				gameLogic.Rebet();
				gameLogic.ClearAllBet();
			}		 
			if(gameLogic.getDBalance() <= 0){
				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ", 1);
			}
			if(gameLogic.BetAmt() == 0) {
				gameLogic.ShowTweenLabel("Please select a Chip before placing bets!", 1);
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
					GameObject Cam = GameObject.FindWithTag("MainCamera");
					
					// Closes an open alert box of type 3 before the new bet is sent.
					if(gameLogic.AlertBox.activeInHierarchy&& gameLogic.alertType==3)
					{
						gameLogic.HideAlertBoxDirectly();
					}


					gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, minBetLimit, maxBetLimit,ServerBetPos);

				}
			}
			
		}
		else
		{
			gameLogic.ShowTweenLabel("No More Play Please", 1);
		}

	}

	public void OnPointerEnter(PointerEventData eventData)
	{
		if( !gameLogic.rebetButton.active ){
			gameLogic.showToolTip((int)betType, betPos, transform.position);
		}
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		gameLogic.hideToolTip();
	}

	void Update()
	{
		if( Input.touchCount > 0 )
		{
			// Only touch 0 is read. A hold of 0.5 s or more flips OnClick from adding to removing,
			// and the Ended phase resets both the flag and the timer.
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
	
	public void RCRemoveBet() {
		
		
		if(gameLogic.isWheelRotating){
			
			gameLogic.ShowTweenLabel("Please wait", 1);
			return;
			
		}

		if(gameLogic.isRefreshChips){
			gameLogic.ShowTweenLabel("Accept Refresh Amount", 1);
			return;
		}

		
		// Returns without a message when bets are not being accepted.
		if(!gameLogic.BetAcceptFlag)
			return;
		
		if(gameLogic.rebetButton.active){
			
			
			gameLogic.ShowTweenLabel("Please Click on Replay button", 1);
			return;
		}
		
		if(gameLogic.getDBalance() <= 0){
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ", 1);
		}
		
		if(gameLogic.BetAmt() == 0) {
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!", 1);
			return;
		}
		
		gameLogic.RemoveBet((int)betType, betPos );
	}
	
	[ContextMenu("ChangeLabel")]
	void ChangeLabel()
	{
		transform.GetComponentInChildren<Text>().text = gameObject.name;
	}
	
	/// <summary>
	/// Members are sent as their int values, so their order is part of what the game logic
	/// receives.
	/// </summary>
	public enum BetType
	{
		OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP
	};
}
