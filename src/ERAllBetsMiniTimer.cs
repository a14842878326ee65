/*
 * Handles clicks on one roulette table spot for ERGameLogicMiniTimer. A click passes the wheel and
 * refresh guards, and then acts only while bets are accepted. It adds a bet using both the
 * name-based betPos and the serialized ServerBetPos, or removes the bet after a touch held for
 * half a second. RCRemoveBet is a direct removal path that refuses to run while the rebet button
 * shows. Hovering shows the spot's tooltip unless the rebet button is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ERAllBetsMiniTimer : MonoBehaviour , IPointerEnterHandler, IPointerExitHandler {
	
	public BetType betType;
	public int maxBetLimit;
	public int minBetLimit;
	
	private ERGameLogicMiniTimer gameLogic;
	private string betPos;
	/// <summary>
	/// Set in the Inspector and sent to AddSFSBetObject alongside betPos, which comes from the
	/// GameObject's name.
	/// </summary>
	[SerializeField]internal string ServerBetPos;

	public Collider thisCollider;
	public bool bIsRed = true;

	void Awake()
	{
		gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<ERGameLogicMiniTimer>();
	}

	void Start()
	{
		betPos = gameObject.name;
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

		// Any add or remove from a click happens only while BetAcceptFlag is true; otherwise the
		// player is told that play is closed.
		if(gameLogic.BetAcceptFlag){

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
					// An open alert box of type 3 is closed before the bet is added.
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
			// Counts how long the first touch is held. At 0.5 s (about 30 frames at 60 fps), later
			// clicks remove the bet instead of adding one, until the touch ends and clears the
			// flag and timer.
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
	
	public void RCRemoveBet() {

		if(gameLogic.isWheelRotating){
			
			gameLogic.ShowTweenLabel("Please wait", 1);
			return;
			
		}

		if(gameLogic.isRefreshChips){
			gameLogic.ShowTweenLabel("Accept Refresh Amount", 1);
			return;
		}

		// Unlike the click path, removal while bets are closed returns silently, with no label.
		if( !gameLogic.BetAcceptFlag)
			return;

		if(gameLogic.rebetButton.active){
			
			
			// Removal is refused while the rebet button shows, whereas a click in the same state
			// rebets first.
			gameLogic.ShowTweenLabel("Please click on Replay button", 1);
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
	
	public enum BetType
	{
		OTHER, STRAIGHT, SPLIT, STREET, CORNER, ZERO, LINE, DOZEN, COLUMN, COLORUP
	};
}
