/*
 * Turns input on one betting spot into adding or removing a bet on the controller for the loaded
 * scene: DCGameLogic in the "DoubleChance" scene, DCTimerGameLogic in any other scene. The spot's
 * GameObject name is its bet position, and it is sent along with the bet type, limits and table
 * type. OnClick and key presses go through PlaceBet, which runs a chain of state checks; a failing
 * check shows a message and stops. A right click goes straight to removal. A touch held for half a
 * second turns the next placement into a removal, and street or corner spots expand into ten
 * single-number bets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Linq;
public class DCAllBets : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerClickHandler { 

	/// <summary>
	/// Sent to the controller as an int with every add call.
	/// </summary>
	public enum TableBetType
	{
		SingleA,
		SingleB,
		Double
	}
	public TableBetType tBetType = TableBetType.SingleA;
	
	/// <summary>
	/// Cast to int and passed with every bet call; STREET and CORNER also make placement expand
	/// into a group in generateGroupBet.
	/// </summary>
	public enum BetType
	{
		OTHER,
		STRAIGHT,
		SPLIT,
		STREET,
		CORNER,
		LINE,
		ZERO,
		DOZEN,
		COLUMN,
		COLORUP
	};
	
	
	public DCAllBets.BetType betType = DCAllBets.BetType.OTHER;
	public int maxBetLimit;
	public int minBetLimit;
	
	/// <summary>
	/// Filled from the GameObject name in Start; for STREET and CORNER spots it must parse as an
	/// int.
	/// </summary>
	private string betPos; // this represents the number
	private string OldPos;
	public Collider thisCollider;
	
	bool m_bPressed = false;
	
	public bool bIsRed = true;

	/// <summary>
	/// Awake assigns only one of these two fields, chosen by scene name, and each method repeats
	/// the same scene test to pick which one to use.
	/// </summary>
	private DCGameLogic gameLogic;
	private DCTimerGameLogic gameLogicTimer;
	
	// Use this for initialization
	void Awake () {
		if(Application.loadedLevelName.Equals("DoubleChance"))
		{
			gameLogic = GameObject.FindGameObjectWithTag("GameController").GetComponent<DCGameLogic>();
		}
		else
		{
			gameLogicTimer = GameObject.FindGameObjectWithTag("GameController").GetComponent<DCTimerGameLogic>();
		}
	}
	
	void Start()
	{
		betPos = gameObject.name;
		thisCollider = GetComponent<Collider>();
	}
	
	
	
	/// <summary>
	/// Set once a touch has been held for 0.5 seconds; while it is set, placement calls RemoveBet
	/// instead of adding. It is cleared when the touch ends.
	/// </summary>
	bool m_bRemoveBet = false;
	float m_fTimer = 0f;
	/*
	 * this is for right click
	*/
	public void OnPointerClick(PointerEventData eventData)
	{
		// Only the right button is handled here; all other buttons are ignored.
		if(eventData.button == PointerEventData.InputButton.Right)
		{
			OnRightClick();
		}
	}
	
	private string SplitName(string name)
	{
		if(name.Contains("-")){
			return name.Split('-')[0];
		}
		else{
			return name;
		}
	}
	
	/// <summary>
	/// Uses the same gate order as placement but always removes. The timer scene also refuses when
	/// BetAcceptFlag is false.
	/// </summary>
	void OnRightClick()
	{
		if(Application.loadedLevelName.Equals("DoubleChance"))
		{
			if(gameLogic.isWheelRotating)
			{
				gameLogic.ShowTweenLabel("Please wait");
				return;
			}
			if(gameLogic.isRefreshChips)
			{
				gameLogic.ShowTweenLabel("Accept Refresh Amount");
				return;
			}
			if(gameLogic.rebetButton.active)
			{
				gameLogic.ShowTweenLabel("Please Click on Rebet button");
				return;
			}
			
			if(gameLogic.getDBalance() <= 0)
			{
				gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
			}
			if(gameLogic.BetAmt()==0)
			{
				gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
				return;
			}
			
			
			gameLogic.RemoveBet((int)betType, betPos);
		}
		else
		{
			if(gameLogicTimer.BIsWheelRotating())
			{
				gameLogicTimer.ShowAlert("Please wait");
				return;
			}
			if(gameLogicTimer.isRefreshChips)
			{
				gameLogicTimer.ShowAlert("Accept Refresh Amount");
				return;
			}
			
			if(!gameLogicTimer.BetAcceptFlag)
			{
				gameLogicTimer.ShowAlert("No More Play Please");
				return;
			}
			if(gameLogicTimer.rebetButton.active)
			{
				gameLogicTimer.ShowAlert("Please Click on Rebet button");
				return;
			}
			if(gameLogicTimer.getDBalance() <= 0)
			{
				gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
			}
			if(gameLogicTimer.BetAmt()==0)
			{
				gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
				return;
			}
			
			
			gameLogicTimer.RemoveBet((int)betType, betPos);
		}
	}
	
	public void OnPointerExit(PointerEventData eventData)
	{
		if(Application.loadedLevelName.Equals("DoubleChance"))
		{
			gameLogic.hideToolTip();
		}
		else
		{
			gameLogicTimer.hideToolTip();
		}
	}
	
	public void OnPointerEnter(PointerEventData eventData){
		if(Application.loadedLevelName.Equals("DoubleChance"))
		{
			gameLogic.showToolTip((int)betType, betPos, transform.position);
		}
		else
		{
			// In the timer scene the tooltip is held back while the rebet button is showing.
			if(!gameLogicTimer.rebetButton.active)
			{
				gameLogicTimer.showToolTip((int)betType, betPos, transform.position);
			}
		}
	}

	void Update()
	{
		// m_fTimer adds deltaTime on each frame the touch stays pressed, so at 60 fps the removal
		// flag sets after about 30 frames.
		if (Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began)
				m_bPressed = true;
			if(touch.phase == TouchPhase.Ended)
			{
				m_bPressed = false;
				m_bRemoveBet = false;
				m_fTimer = 0f;
			}
			
			if(m_bPressed)
			{
				m_fTimer += Time.deltaTime;
				if(m_fTimer >= 0.5f)
				{
					m_bRemoveBet = true;
				}
			}
		}
		else if (Input.GetKeyDown(KeyToDetect) || Input.GetKeyDown(KeyToDetect2))
		{
			// Reached only on frames with no touches; either configured key places a bet unless
			// the controller's isWindowopend is set.
			if(Application.loadedLevelName.Equals("DoubleChance"))
			{
				if(!gameLogic.isWindowopend)
				{
					PlaceBet();
				}
			}
			else
			{
				if(!gameLogicTimer.isWindowopend)
				{
					PlaceBet();
				}
			}
			
		}
	}

	public KeyCode KeyToDetect;
	public KeyCode KeyToDetect2;
	public void OnClick()
	{
		PlaceBet();
	}
	
	void PlaceBet()
	{
		if(Application.loadedLevelName.Equals("DoubleChance"))
		{
			// IsPlacingBet stays true for the whole placement call, so any check of it during that
			// call skips placing.
			if(!gameLogic.IsPlacingBet)
			{
				gameLogic.IsPlacingBet = true;
				DCPlacingBet();
				gameLogic.IsPlacingBet = false;
			}
		}
		else
		{
			if(!gameLogicTimer.IsPlacingBet)
			{
				gameLogicTimer.IsPlacingBet = true;
				DCTimerPlacingBet();
				gameLogicTimer.IsPlacingBet = false;
			}
			
		}
	}
	private void DCPlacingBet()
	{
		if(gameLogic.isWheelRotating)
		{
			gameLogic.ShowTweenLabel("Please wait");
			return;
		}
		if(gameLogic.isRefreshChips)
		{
			gameLogic.ShowTweenLabel("Accept Refresh Amount");
			return;
		}
		if(gameLogic.rebetButton.active)
		{
			gameLogic.ShowTweenLabel("Please Click on Rebet button");
			return;
		}
		
		if(gameLogic.getDBalance() <= 0)
		{
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}
		if(gameLogic.BetAmt()==0)
		{
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}
		
		// Removal does not run the wheel and table-limit checks that adding needs.
		if(m_bRemoveBet)
		{
			gameLogic.RemoveBet((int)betType, betPos);
		}
		else
		{
			// Adding is also blocked once the table max-bet limit is reached.
			if(!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
			{
				if(betType == DCAllBets.BetType.STREET || betType == DCAllBets.BetType.CORNER)
				{
					// Group spots expand into ten number bets instead of one bet on this spot.
					generateGroupBet((int)betType, int.Parse(betPos));
				}
				else
				{
					gameLogic.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit, (int)tBetType);
				}
			}
		}
	}
	
	/// <summary>
	/// STREET makes ten consecutive numbers starting at betpos*10, so betpos 3 gives 30 to 39.
	/// CORNER takes every tenth number with betpos as the units digit, so betpos 3 gives 3, 13, up
	/// to 93. Any other type leaves the array all zeros.
	/// </summary>
	void generateGroupBet(int bettype, int betpos)
	{
		int[] numbers = new int[10];
		switch(bettype)
		{
			case (int)DCAllBets.BetType.STREET:
			for(int i = 0; i < 10; i++)
			{
				numbers[i] = (betpos*10)+i;
			}
			break;
		case (int)DCAllBets.BetType.CORNER:
			for(int i = 0; i < 10; i++)
			{
				numbers[i] = (i*10)+betpos;
			}
			break;
		}
		printNumbers(numbers, bettype);
	}
	
	void printNumbers(int[] numbers, int groupbetType)
	{
		if(Application.loadedLevelName == "DoubleChance")
		{
			Collider tmpCollider = new Collider();
			for(int i = 0;i < numbers.Length;i++)
			{
				if(groupbetType == (int)DCAllBets.BetType.CORNER || groupbetType == (int)DCAllBets.BetType.STREET)
				{
					// Each number's collider is looked up by that number's name and passed by ref,
					// with the number's string as the bet position, while this spot's position,
					// limits and table type are reused.
					tmpCollider = gameLogic.getColliderByName(numbers[i] + "");
				}
				gameLogic.AddSFSBetObjectGroup((int)betType, numbers[i] + "", transform.position, ref tmpCollider, minBetLimit, maxBetLimit, (int)tBetType);
			}
		}
		else
		{
			Collider tmpCollider = new Collider();
			for(int i = 0;i < numbers.Length;i++)
			{
				if(groupbetType == (int)DCAllBets.BetType.CORNER || groupbetType == (int)DCAllBets.BetType.STREET)
				{
					tmpCollider = gameLogicTimer.getColliderByName(numbers[i] + "");
				}
				gameLogicTimer.AddSFSBetObjectGroup((int)betType, numbers[i] + "" , transform.position, ref tmpCollider, minBetLimit, maxBetLimit, (int)tBetType);
			}
		}
	}
	
	private void DCTimerPlacingBet()
	{
		if(gameLogicTimer.BIsWheelRotating())
		{
			gameLogicTimer.ShowAlert("Please wait");
			return;
		}
		if(gameLogicTimer.isRefreshChips)
		{
			gameLogicTimer.ShowAlert("Accept Refresh Amount");
			return;
		}
		
		// Timer-scene gate: bets are refused once the controller stops accepting them.
		if(!gameLogicTimer.BetAcceptFlag)
		{
			gameLogicTimer.ShowAlert("No More Play Please");
			return;
		}
		if(gameLogicTimer.rebetButton.active)
		{
			gameLogicTimer.ShowAlert("Please Click on Rebet button");
			return;
		}
		if(gameLogicTimer.getDBalance() <= 0)
		{
			gameLogicTimer.ShowAlert("Insufficient Balance To Place Bet ");
		}
		if(gameLogicTimer.BetAmt()==0)
		{
			gameLogicTimer.ShowAlert("Please select a Chip before placing bets!");
			return;
		}
		
		if(m_bRemoveBet)
		{
			gameLogicTimer.RemoveBet((int)betType, betPos);
		}
		else
		{
			if(!gameLogicTimer.BIsWheelRotating() && !gameLogicTimer.BIsTableMaxBetLimit())
			{
				if(betType == DCAllBets.BetType.STREET || betType == DCAllBets.BetType.CORNER)
				{
					generateGroupBet((int)betType, int.Parse(betPos));
				}
				else
				{
					gameLogicTimer.AddSFSBetObject((int)betType, betPos, transform.position, ref thisCollider, minBetLimit, maxBetLimit, (int)tBetType);
				}
			}
		}
	}
	
	/// <summary>
	/// Waits one second of scaled game time, then disables this spot's collider.
	/// </summary>
	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds(1.0f);
		thisCollider.enabled = false;
	}
	
	/// <summary>
	/// Editor context-menu action that copies the GameObject name into the child Text, so the
	/// visible label matches betPos.
	/// </summary>
	[ContextMenu("ChangeLabel")]
	void ChangeLabel()
	{
		transform.GetComponentInChildren<UnityEngine.UI.Text>().text = gameObject.name;
	}
}
