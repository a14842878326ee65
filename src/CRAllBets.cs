/*
 * A bet-position component that screens each tap through the game controller's state flags before
 * it places or removes a bet. OnClick and RCRemoveBet check the same flags in the same order: auto
 * wait, wheel spinning, refresh pending, rebet state, balance, then chip amount. After those
 * checks they pass the bet type as an int and the object's name as the position. Update watches
 * the first touch, so holding it for half a second makes the next OnClick remove a bet instead of
 * adding one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using UnityEngine.UI;

//This script is present in all the bets and handle all the clicks on the bet positions
public class CRAllBets : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
	
	public bool bIsRed = true;/// <summary>
	/// Bet type and position. Values are picked up from xml manually
	/// </summary>
	public enum BetType
	{
		OTHER = 0,
		STRAIGHT = 1,
		SPLIT = 2,
		STREET = 3,
		CORNER = 4,
		ZERO = 5,
		LINE = 6,
		DOZEN = 7,
		COLUMN = 8,
		COLORUP = 9
	}

	public BetType betType;
	public int maxBetLimit = 0;
	public int minBetLimit = 0;
	CRGameLogic gameLogic;
	string betPos;
	public Collider thisCollider;

	void Awake()
	{
		// Looked up once from the object tagged GameController; every handler below dereferences
		// it.
		gameLogic = GameObject.FindGameObjectWithTag ("GameController").GetComponent<CRGameLogic> ();
	}

	// Use this for initialization
	void Start()
	{
		// The GameObject name becomes the position string sent to RemoveBet and AddSFSBetObject,
		// so renaming a bet object changes what it reports.
		betPos = gameObject.name;
		// With a threshold of 1, only fully opaque pixels of the Image register pointer hits.
		GetComponent<Image> ().alphaHitTestMinimumThreshold = 1;
	}

	void OnMouseDown()
	{
	}

	public void OnClick()
	{
		if (gameLogic.autowaittime) {

			return;
		}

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
		// With the rebet button active, a tap first replays the previous bets and then clears all
		// bets, and placement of this bet still continues below.
		if(gameLogic.rebetButton.active)
		{
			gameLogic.Rebet();
			gameLogic.ClearAllBet();
		}
		// A zero or negative balance only shows a message here; the flow goes on to the chip
		// check.
		if(gameLogic.getDBalance()<=0)
		{
			gameLogic.ShowTweenLabel("Insufficient Balance To Place Bet ");
		}
		if(gameLogic.BetAmt()==0)
		{
			gameLogic.ShowTweenLabel("Please select a Chip before placing bets!");
			return;
		}
		// bRemoveBet is raised by Update during a held touch, so a long press removes the bet at
		// this position.
		if(bRemoveBet)
		{
			gameLogic.RemoveBet((int)betType, betPos);
			return;
		}
		// Placement happens only while the wheel is idle and the table limit is not reached;
		// otherwise the tap does nothing and no message is shown.
		if (!gameLogic.BIsWheelRotating() && !gameLogic.BIsTableMaxBetLimit())
		{
			gameLogic.AddSFSBetObject((int)betType, betPos, transform.position,minBetLimit,maxBetLimit);
		}
	}

	bool bPressed = false;
	bool bRemoveBet = false;
	private float timer = 0f;
	public void OnPointerEnter(PointerEventData eventData)
	{
	}

	public void OnPointerExit(PointerEventData eventData)
	{
	}
	void Update()
	{
		// Only touch 0 is tracked. At 60 fps each frame adds about 0.0167 s, so bRemoveBet turns
		// true after about 30 held frames; lifting the finger resets the flag and the timer.
		if(Input.touchCount > 0) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				bPressed = true;
			}
			if (touch.phase == TouchPhase.Ended) {
				bPressed = false;	
				bRemoveBet = false;
				timer = 0;
			}
		
			if (bPressed) {
				timer += Time.deltaTime;
				if (timer >= 0.5f)
					bRemoveBet = true;
			}
		}
	}

	IEnumerator TurnOffCollider()
	{
		yield return new WaitForSeconds(1f);
		thisCollider.enabled = false;
	}

	[ContextMenu("ChangeLabel")]
	void ChangeLabel()
	{
		transform.GetComponentInChildren<Text>().text = gameObject.name;
	}

	public void RCRemoveBet()
	{
		if (gameLogic.autowaittime) {

			return;
		}
		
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
		// Unlike OnClick, removal is refused while the rebet button is active.
		if(gameLogic.rebetButton.active)
		{
			gameLogic.ShowTweenLabel("Please Click on Replay button");
			return;
		}
		if(gameLogic.getDBalance()<=0)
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
}
