/*
 * Bet spot on the table. A tap selects it as the active region in BJGameLogic. A touch held for
 * half a second arms removal, so the tap takes back the last chip instead, and a right click
 * removes it directly. Update tracks only the first touch on the screen, and IsEnabled also sets
 * the Button's interactable state.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlackjackBetRegion : MonoBehaviour
{
	private SBetInfo betInfo;
	public struct SBetInfo
	{
		public int betPos;
		public string betName;

		public SBetInfo(int _betPos, string _betName) { betPos = _betPos; betName = _betName; }
	}

	public BlackjackBetRegion.SBetInfo BetInfo { get { return betInfo; } }

	public int BetPos;
	private bool m_bPressed;
	private bool m_bRemoveBet;
	private float m_fTimer;
	BJGameLogic gameLogic;
	bool bEnabled;

	public bool IsEnabled
	{
		get
		{
			return bEnabled;
		}
		set
		{
			bEnabled = value;
			GetComponent<Button>().interactable = value;
		}
	}

	private void Awake()
	{
		gameLogic = GameObject.FindWithTag("GameController").GetComponent<BJGameLogic>();
		// BetPos and the object name are copied once in Awake, so BetInfo does not follow later
		// changes to BetPos.
		betInfo = new SBetInfo(BetPos, transform.name);
	}

	private void Start()
	{
		IsEnabled = true;
	}

	public void OnClicked()
	{
		// m_bRemoveBet is armed by the hold timer in Update and cleared when the next touch begins
		// or is cancelled.
		if (m_bRemoveBet)
		{
			gameLogic.RemoveLastBet(this);
		}
		else
		{
			gameLogic.SelectBetRegion(BetPos);
		}
	}

	public void OnClick()
	{

	}

	public void OnRightClicked()
	{
		Debug.Log("On right clicked " + this.BetPos + "this is " + this);
		gameLogic.RemoveLastBet(this);
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch t = Input.GetTouch(0);

			switch (t.phase)
			{
				case TouchPhase.Began:
					m_bPressed = true;
					m_bRemoveBet = false;
					m_fTimer = 0;
					break;
				// Ended stops the press timer but keeps removal armed until the next touch begins,
				// so the releasing tap can still withdraw a chip.
				case TouchPhase.Ended:
					m_bPressed = false;
					break;
				case TouchPhase.Canceled:
					m_bPressed = false;
					m_bRemoveBet = false;
					m_fTimer = 0;
					break;
			}

			if (m_bPressed)
			{
				// The timer adds each frame's delta while held; at 0.5 seconds or more the next
				// release counts as a removal.
				m_fTimer += Time.deltaTime;
				if (m_fTimer >= 0.5f)
				{
					m_bRemoveBet = true;
				}
			}
		}
	}

}
