/*
 * Makes one bet spot a button for the CasinoWarLogic on the object tagged GameController. A click
 * selects the spot by BetPos, unless the first touch has been held 0.5 s or more, in which case
 * the click removes the last bet through this region; a right click always removes it. Update
 * tracks the first touch to time the hold, and IsEnabled keeps the Button's interactable in step
 * with its own flag.
 */
using UnityEngine;

public class CWBetRegion : MonoBehaviour {

	public struct SBetInfo
	{
		public int betPos;
		public string betName;
		public SBetInfo(int _betPos, string _betName)
		{
			betPos=_betPos;
			betName =_betName;
		}
	};

	public int BetPos;
    private bool m_bPressed;
    private bool m_bRemoveBet;

    private SBetInfo betInfo;
    public SBetInfo BetInfo
    {
        get { return betInfo; }
    }
    private float m_fTimer;

    private CasinoWarLogic gameLogic;

    private bool bEnabled;
    public bool IsEnabled
    {
        get { return bEnabled; }
        set {
            this.bEnabled = value;
            // Requires a Button on the same object.
            this.GetComponent<UnityEngine.UI.Button>().interactable = value;
        }
    }



    void Awake()
    {
        this.gameLogic = GameObject.FindWithTag("GameController").GetComponent<CasinoWarLogic>();
        // BetPos must already be set in the Inspector, because its value is copied here together
        // with the object's name.
        betInfo = new SBetInfo(BetPos, this.transform.name);
    }

    // Use this for initialization
    void Start ()
    {
        IsEnabled = true;

    }







    public void OnClicked()
    {
        if (m_bRemoveBet)
            gameLogic.RemoveLastBet(this);
        else
        {
            Debug.Log("pos is : " + BetPos);
            gameLogic.SelectBetRegion(BetPos);
        }

    }

	public void OnClick(){
	}

    public void OnRightClicked()
    {
        Debug.Log("On right clicked "+BetPos+"this is "+this);
        gameLogic.RemoveLastBet(this);
    }

	// Update is called once per frame
	void Update ()
	{
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
            {
                m_bPressed = true;
                m_bRemoveBet = false;
                m_fTimer = 0.0f;
            }

            if (touch.phase == TouchPhase.Ended)
            {
                m_bPressed = false;
            }
			if(m_bPressed)
			{
				m_fTimer += Time.deltaTime;
				// The hold flag stays set until the next touch begins, so the click that ends a
				// long press removes a bet.
				if(m_fTimer >= 0.5f)
					m_bRemoveBet = true;
			}
        }
	}
}
