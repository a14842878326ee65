/*
 * Client controller for a six-ticket bingo betting screen that talks to a SmartFoxServer room
 * extension. Stakes are built up per ticket (tbet1–tbet6, totalBet), either by button or
 * number-key clicks or by typed amounts, and are deducted from a local balance, dBalance.
 * SendSpinDetails hands the current state to AddSFSBetObject, which fills allBets and sends an
 * "MD" request. OnGameMoveResponse handles the "MR" reply by branching on state: 0 for a draw
 * shown on the tickets by timed coroutines, 2 for the double-up card flip, 1 for a take and 3 for
 * a jackpot take; each path resets dBalance to the server's realchips. The bisnewBet flag keeps
 * the last round's stakes on the tickets, uncharged, so they can be replayed. A pending
 * "refreshChips" notice blocks most actions until RefreshChips accepts it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Requests;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using System;
using System.Text.RegularExpressions;

public class BingoGameLogic : BingoGameManager
{
	/// <summary>
	/// Filled in Start with every object tagged "Ticket"; the result coroutines look up children of
	/// each ticket whose names are the drawn numbers.
	/// </summary>
	public  GameObject[] m_gTicket;
  /// <summary>
  /// Scratch reference reused by ShowResultTicket and StopResultTicket for the cell currently being
  /// shown or hidden.
  /// </summary>
  public    Transform TicketRes;

    AnimateTexture m_oAnimateTexture;
    /// <summary>
    /// Its play() call in ShowResultsOne is wrapped in try/catch, so a failure there does not stop
    /// the results from showing.
    /// </summary>
    Jackpot m_oJackpot;
    public  Transform m_tCard;
    public Text balanceLabel;
    public Text paidAmt;
    public Text winLabel;
    public Text WinAmtLable1;
    public Text WinAmtLable2;
    public Text WinAmtLable3;
    public Text WinAmtLable4;
    public Text WinAmtLable5;
    public Text WinAmtLable6;
    public Text betLableOne;
    public Text betLableTwo;
    public Text betLableThree;
    public Text betLableFour;
    public Text betLableFive;
    public Text betLableSix;
    public Text DoubleLable;
    public Text playerName;

    public GameObject startButton;
    public GameObject clearButton;

    public GameObject bigButton;
    public GameObject smallButton;
    public GameObject takeButton;
    public GameObject jackpotButton;

    public Button table1;
    public Button table2;
    public Button table3;
    public Button table4;
    public Button table5;
    public Button table6;

    /// <summary>
    /// Compared with the loaded scene name in OnGameMoveResponse, so server responses are ignored
    /// unless this scene is active.
    /// </summary>
    private String loadlevelName = "Bingo";

    public Transform Card;
	/// <summary>
	/// Local balance: lowered as chips are placed, raised by refunds, and replaced by the server's
	/// realchips after each result.
	/// </summary>
	private double dBalance;
    /// <summary>
    /// The first chip on a ticket holding less than initialBet adds initialBet; later chips add
    /// minbet. For example, three clicks on an empty ticket give stakes of 2, 3 and 4.
    /// </summary>
    private int minbet = 1;
    private int initialBet = 2;
    private int jacktemp;
	public bool m_bCardMove;

	/// <summary>
	/// Per-ticket stakes. The bet, clear and refund methods change these together with totalBet, so
	/// their sum stays equal to totalBet.
	/// </summary>
	private double tbet1  = 0;
	private double tbet2  = 0;
	private double tbet3  = 0;
	private double tbet4  = 0;
	private double tbet5  = 0;
	private double tbet6  = 0;

	/// <summary>
	/// When true, the next AddSFSBetObject call first appends a {state} header object to allBets.
	/// It is reset to true on every "MR" response.
	/// </summary>
	private bool isValid = true;

	private bool isRemoved = false;
	/// <summary>
	/// True after a request has gone out while the stakes stay on the tickets. The next chip,
	/// removal or replay must charge the carried totalBet again before anything else.
	/// </summary>
	private bool bisnewBet = false;

	/// <summary>
	/// Round phase: 0 for a new draw, 1 for a take, 2 for double-up big/small, 3 for a jackpot
	/// take, and 10 after a winning draw while the player chooses.
	/// </summary>
	private int state = 0;
	/// <summary>
	/// Bet type sent in state 2: BigMoney sets 11 and SmallMoney sets 10.
	/// </summary>
	private int btype = 0;
	/// <summary>
	/// Number of red stars shown by ShowSuite, taken from the "jackpot" field of each response.
	/// </summary>
	private int jackpot = 0;
	/// <summary>
	/// Sprite name of the face-down double-up card. ShowCardAnim rotates the card only while this
	/// sprite is showing.
	/// </summary>
	private string emptycard = "--";
	/// <summary>
	/// Win amounts captured when Take, Jackpot, Big or Small is pressed, so the history row written
	/// after the reply can show them.
	/// </summary>
	private double takeTemp = 0;
	private double devtemp = 0;


	//Showing Result Variables
	public int m_iResult1;
	public int m_iResult2;
	public int m_iResult3;
	public int m_iResult4;
	public int m_iResult5;
    /// <summary>
    /// Set to the strings "true" or "false" from the response's bonus flag.
    /// </summary>
    public  string m_sBonus = "";
    /// <summary>
    /// Raw win-pattern string from the server, parsed by WinOnTicket to pick the cells that blink.
    /// </summary>
    public string m_sWinOn = "";
    /// <summary>
    /// Copy of the five results used by StopResultTicket, so hiding the cells does not change the
    /// m_iResult fields.
    /// </summary>
    private int[] m_iresult = new int[5]; 
	public double winAmount = 0;

	//AudioClip
	public AudioClip bingBell;
	public AudioClip clipSound;
	public AudioClip trySound;
	public AudioClip winSound;
	public AudioClip takeSound;
    
    //Animation Button Transform
    public Transform m_tStartButton;
    public Transform m_tClearButton;
    public Transform m_tTakeButton;
    public Transform m_tBigButton;
    public Transform m_tSmallButton;
  
    /// <summary>
    /// False while a draw's cells and highlights are on screen. SendSpinDetails and ClearAllBets
    /// clear them only while it is false, then set it, so the clearing runs once per shown result.
    /// </summary>
    public bool m_bStopShowResult;
    //Stared Rating
    public GameObject suiteobject;
	/// <summary>
	/// Set by ClearOneBet. The next BetOnTable call sees it, resets it and returns without placing
	/// a chip.
	/// </summary>
	private bool test = false;

	//Local History
	private GameObject m_gHistory;
	public Text hist_ResultLabel;
	public Text hist_PlayPositionLabel;
	public Text hist_WonLabel;
	public Text hist_NoLabel;
	public Text hist_HandIDLabel;
	public Text hist_TotalBetLabel;
	private string remBetValue = "";


	//for play status
	private string action = "";
	public Text handidtext;
	private string handid = "";
	/// <summary>
	/// Server's "gameover" flag. While it is false, typed bets are refused and LevelSelect does
	/// nothing.
	/// </summary>
	private bool isgameover = true;

	//for history
	private int prevstate = 0;
    /// <summary>
    /// Becomes 1 after the first history row, so every later row is preceded by an extra line
    /// break.
    /// </summary>
    private int flag = 0;
    private string histResult = "";
    private int countNo = 0;

    private double tempDBalance = 0.00;

	/// <summary>
	/// Set when a "refreshChips" notice arrives. Betting, clearing, spinning and the windows show
	/// "Accept Refresh Amount" until RefreshChips resets it.
	/// </summary>
	private bool isRefreshChips = false;
	public GameObject RefreshButton;
	/// <summary>
	/// Total of every refresh notice received since the last acceptance; credited to dBalance by
	/// stopBlinkRefresh.
	/// </summary>
	private double refreshAmt = 0;
	private bool isRefreshTaken = false;
	private GameObject AlertBox;
	private GameObject AlertLabel;

	/// <summary>
	/// Authoritative balance from the last "MR" response; the result handlers copy it into
	/// dBalance.
	/// </summary>
	private double realchips = 0;

	/// <summary>
	/// True while the rules or history window is open. Update returns early, so no keyboard
	/// shortcut works then.
	/// </summary>
	private bool isWindowopend = false;

	private GameObject m_gRulesWindow;
	/// <summary>
	/// Objects tagged "Disable"; EnableClick and DisableClick toggle every Button beneath them.
	/// </summary>
	private GameObject[] m_gDisableClick;

	private GameObject[] m_gBetRegion;

    public  Button ButtonHistory;
    public Button ButtonRules;
	public GameObject otherScript;

	/// <summary>
	/// Static, so each new instance's Start overwrites it. An older instance still registered for
	/// server events then fails the check in OnGameMoveResponse and ignores them.
	/// </summary>
	private static int HashId = -1;
	ResultPlaneAnimation slotAnimScript;
	CardsAtlas cardAtlas;
    BingoAtlas bingoAtlas;

	public GameObject androidIcon;
	public Text appMessage;


	/// <summary>
	/// Auto-repeat interval for a held number key: one extra chip every 0.05 s once the repeat has
	/// started.
	/// </summary>
	public float timeFreq = 0.05f;
	float nextHit = 0.05f;

    bool m_bPressed= false;
    bool m_bRemoveBet = false;

   /// <summary>
   /// Rearms the repeat timer. nextHit becomes (myTime + timeFreq) - myTime, which is just
   /// timeFreq, and myTime restarts at 0, so the next repeat comes timeFreq seconds after this one.
   /// </summary>
   void onPressAction()
    {
        nextHit = myTime + timeFreq;
        nextHit = nextHit - myTime;
        myTime = 0.0f;
    }

    float myTime = 0.0f;
    bool anyKeyPressed = false;
    bool waitCalled = false;

    /// <summary>
    /// Delays auto-repeat. A held key adds no extra chips until 0.2 s after this coroutine starts,
    /// when anyKeyPressed turns true.
    /// </summary>
    IEnumerator waitSomeTime()
    {
        waitCalled = true;
        yield return new WaitForSeconds(0.2f);
        anyKeyPressed = true;
    }
     public InputField input1;
     public InputField input2;
     public InputField input3;
     public InputField input4;
     public InputField input5;
     public InputField input6;


     string lastTicketName = null;
     bool isInputStarted = false;

     /// <summary>
     /// Called while a stake input field is being edited, so Update leaves number keys to the field
     /// instead of placing chips.
     /// </summary>
     public void inputEntryStart() {
         isInputStarted = true;
     }

     public void inputEntryEnd() {
         isInputStarted = false;
     }


     /// <summary>
     /// Keyboard shortcuts: number keys 1–6 bet on a ticket, B/S choose big or small, Delete or
     /// keypad period takes, C clears, Enter spins. myTime keeps running even while a window is
     /// open.
     /// </summary>
     private void Update() {
         

         myTime = myTime + Time.deltaTime;
         if(isWindowopend) {
             return;
         }

         // Releasing every key resets the repeat state, so the next hold again waits 0.2 s before
         // repeating.
         if (Input.anyKey == false) {
             anyKeyPressed = false;
             waitCalled = false;
         }

        // Each ticket key places one chip on the frame it goes down. Holding it places more
        // through the GetKey blocks below, but only while the ticket buttons are interactable.
        if (!isInputStarted) {

            
            // table one
            if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1)) {
                if (table1.interactable) {
                    BetOnTableOne();
                }
            }
            // table 2
            if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2)) {
                if (table2.interactable) {
                    BetOnTableTwo();
                }
            }
            // table 3
            if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3)) {
                if (table3.interactable) {
                    BetOnTableThree();
                }
            }
            // table 4
            if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4)) {
                if (table4.interactable) {
                    BetOnTableFour();
                }
            }
            // table 5
            if (Input.GetKeyDown(KeyCode.Alpha5) || Input.GetKeyDown(KeyCode.Keypad5)) {
                if (table5.interactable) {
                    BetOnTableFive();
                }
            }
            // table 6
            if (Input.GetKeyDown(KeyCode.Alpha6) || Input.GetKeyDown(KeyCode.Keypad6)) {
                if (table6.interactable) {
                    BetOnTableSix();
                }
            }



            // table one
            if (Input.GetKey(KeyCode.Alpha1) || Input.GetKey(KeyCode.Keypad1)) {
                if (table1.interactable && (myTime > nextHit)) {
                    if (!waitCalled) {
                        StartCoroutine(waitSomeTime());
                    }
                    if (anyKeyPressed) {
                        onPressAction();
                        BetOnTableOne();
                    }
                }
            }
            // table 2
            if (Input.GetKey(KeyCode.Alpha2) || Input.GetKey(KeyCode.Keypad2)) {
                if (table2.interactable && (myTime > nextHit)) {
                    if (!waitCalled) {
                        StartCoroutine(waitSomeTime());
                    }
                    if (anyKeyPressed) {
                        onPressAction();
                        BetOnTableTwo();
                    }
                }
            }
            // table 3
            if (Input.GetKey(KeyCode.Alpha3) || Input.GetKey(KeyCode.Keypad3)) {
                if (table3.interactable && (myTime > nextHit)) {
                    if (!waitCalled) {
                        StartCoroutine(waitSomeTime());
                    }
                    if (anyKeyPressed) {
                        onPressAction();
                        BetOnTableThree();
                    }
                }
            }
            // table 4
            if (Input.GetKey(KeyCode.Alpha4) || Input.GetKey(KeyCode.Keypad4)) {
                if (table4.interactable && (myTime > nextHit)) {
                    if (!waitCalled) {
                        StartCoroutine(waitSomeTime());
                    }
                    if (anyKeyPressed) {
                        onPressAction();
                        BetOnTableFour();
                    }
                }
            }
            // table 5
            if (Input.GetKey(KeyCode.Alpha5) || Input.GetKey(KeyCode.Keypad5)) {
                if (table5.interactable && (myTime > nextHit)) {
                    if (!waitCalled) {
                        StartCoroutine(waitSomeTime());
                    }
                    if (anyKeyPressed) {
                        onPressAction();
                        BetOnTableFive();
                    }
                }
            }
            // table 6
            if (Input.GetKey(KeyCode.Alpha6) || Input.GetKey(KeyCode.Keypad6)) {
                if (table6.interactable && (myTime > nextHit)) {
                    if (!waitCalled) {
                        StartCoroutine(waitSomeTime());
                    }
                    if (anyKeyPressed) {
                        onPressAction();
                        BetOnTableSix();
                    }
                }
            }

        }

        // big
       
        if (Input.GetKeyDown(KeyCode.B)) {
            if (bigButton.active) {
                BigMoney();
            }
        }
        //  Small
        if (Input.GetKeyDown(KeyCode.S)) {
            if(smallButton.active) {
                SmallMoney();
            }
        }
        //  take
        if (Input.GetKeyDown(KeyCode.Delete) || Input.GetKeyDown(KeyCode.KeypadPeriod)) {
            if (takeButton.active) {
                TakeMoney();
            }
        }
        // Clear
        if (Input.GetKeyDown(KeyCode.C)) {
            if (clearButton.active) {
                ClearAllBets();
            }
        }
        // Spin
        if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return)) {
            if (startButton.active) {
                SendSpinDetails();
            }
        }
    }

    /// <summary>
    /// Registers OnGameMoveResponse for extension responses before anything is sent, and sets a
    /// total stake limit of 2000 per round. The balance label is filled 0.3 s later by GetBalance.
    /// </summary>
    protected override void Start() {
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, new EventListenerDelegate(OnGameMoveResponse));
        allBets = new SFSArray();
        cloneArray = new SFSArray();
        maxTotalBetLimit = 2000;
        betAmt = 0;
        totalBet = 0;

        StartCoroutine(GetBalance());
        playerName.text = networkManager.userID;
        slotAnimScript = otherScript.GetComponent<ResultPlaneAnimation>();
        cardAtlas = otherScript.GetComponent<CardsAtlas>();
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();

        setWinButtons(false);
		setTableButtons(true);
		setJackpotButton(false);
		startButton.SetActive(false);
	    clearButton.SetActive(false);
		// Marks this instance as the one that handles server responses.
		HashId = this.GetHashCode();
		
		m_gRulesWindow = GameObject.Find("BingoRules");
		m_gRulesWindow.SetActive(false);

        GetComponent<AudioSource>().clip = clipSound;
		
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);
		RefreshButton.SetActive(false);

		m_gTicket = GameObject.FindGameObjectsWithTag("Ticket");
	
		AlertBox =  GameObject.Find("AlertBox");
		AlertLabel = GameObject.Find("AlertMsg");

        // FindGameObjectsWithTag throws when the tag is not defined in the project. The catch
        // leaves m_gDisableClick null in that case.
        try {
            m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
         } catch (Exception e) {
        }
		
        hideAlertBox();
    }

	/// <summary>
	/// Refused while a refresh is pending. Opens the rules only when no other window is open.
	/// </summary>
	public void ShowRules() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		if(!isWindowopend) {
			isWindowopend = true;
			m_gRulesWindow.SetActive(true);
		}

	}


	public void HideRules() {
		 m_gRulesWindow.SetActive(false);
		isWindowopend = false;

	}


	/// <summary>
	/// Turns on the Button component of every child under each "Disable"-tagged object and prints
	/// each name to the log.
	/// </summary>
	public void EnableClick() {
		foreach(GameObject gobj in m_gDisableClick) {
			Component[] childs = gobj.GetComponentsInChildren<UnityEngine.UI.Button>();

			foreach(UnityEngine.UI.Button btn in childs) {
				btn.enabled  = true;
				print("Enabled " + btn.name);
			}
		}
	}
	

	public void DisableClick() {
		foreach(GameObject gobj in m_gDisableClick) {
			Component[] childs = gobj.GetComponentsInChildren<UnityEngine.UI.Button>();

			foreach(UnityEngine.UI.Button btn in childs) {
				btn.enabled  = false;
				print("Disable " + btn.name);
			}
		}
	}
    
    /// <summary>
    /// Waits 0.3 s, then copies the network manager's DRealChips into dBalance and shows it with
    /// two decimals.
    /// </summary>
    IEnumerator GetBalance() {
        float time = 0;
        yield return new WaitForSeconds(0.3f);
        float count = time;
        dBalance = networkManager.DRealChips;
        balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
    }

	/// <summary>
	/// Opens the fixed download link in the system browser.
	/// </summary>
	public void downloadApp() {
		Application.OpenURL("http://downloads.example/unity/sfs/download/casino.apk");
	}


    /// <summary>
    /// Refunds a whole ticket's stake. Checking table1 is enough because setTableButtons switches
    /// all six tickets together. The first switch copies the ticket's stake and label into locals,
    /// and the second writes back the zeroed stake. For example, tbet3 = 5, totalBet = 9, dBalance
    /// = 91 becomes tbet3 = 0, totalBet = 4, dBalance = 96. An unknown name matches no case and
    /// changes nothing.
    /// </summary>
    public void ClearBetField(string f_name) {
        if (table1.interactable) {
            double tbt = 0;
            Text lbl = null;

            switch (f_name) {
                case "table1":
                    tbt = tbet1;
                    lbl = betLableOne;
                    break;
                case "table2":
                    tbt = tbet2;
                    lbl = betLableTwo;
                    break;
                case "table3":
                    tbt = tbet3;
                    lbl = betLableThree;
                    break;
                case "table4":
                    tbt = tbet4;
                    lbl = betLableFour;
                    break;
                case "table5":
                    tbt = tbet5;
                    lbl = betLableFive;
                    break;
                case "table6":
                    tbt = tbet6;
                    lbl = betLableSix;
                    break;

            }
            if (lbl != null) {
                
                    totalBet = totalBet - tbt;
                    dBalance = dBalance + tbt;
                    balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
                    paidAmt.text = "" + totalBet;
                    tbt = 0;
                    lbl.text = "";
              
            }


            switch(f_name) {
                case "table1":
                     tbet1 = tbt;
                     betLableOne = lbl;
                    break;
                case "table2":
                    tbet2 = tbt;
                    betLableTwo = lbl;
                    break;
                case "table3":
                    tbet3 = tbt;
                    betLableThree = lbl;
                    break;
                case "table4":
                    tbet4 = tbt;
                    betLableFour = lbl;
                    break;
                case "table5":
                    tbet5 = tbt;
                    betLableFive = lbl;
                    break;
                case "table6":
                    tbet6 = tbt;
                    betLableSix = lbl;
                    break;
            }

            // Once no stake remains there is nothing to spin or clear, so both buttons are hidden.
            if (totalBet <= 0) {
                startButton.SetActive(false);
                clearButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Empties all six typed-stake fields and drops any pending typed amount.
    /// </summary>
    private void clearInputValue() {
        input1.text = "";
        input2.text = "";
        input3.text = "";
        input4.text = "";
        input5.text = "";
        input6.text = "";

        inputBet = 0.0f;
        isinputBet = false;
    }

    /// <summary>
    /// Runs every check instead of stopping at the first failure. Each failure shows its message in
    /// the single alert box, so the last one shown wins. For example, with a limit of 2000,
    /// totalBet = 1990 and an input of 20, only the final total check fails.
    /// </summary>
    private Boolean validateBets(double inputBet) {
        Boolean status = true;

        if (isRefreshChips) {
            ShowTweenLabel("Accept Refresh Amount");
            status = false;
        }

        if(inputBet == 0) {
            ShowTweenLabel("Please make a bet");
            status = false;
        }

        if (inputBet > maxTotalBetLimit) {
            ShowTweenLabel("Max Bet Limit " + maxTotalBetLimit);
            status = false;
        }

        if (totalBet >= maxTotalBetLimit) {
            ShowTweenLabel("Max Bet Limit Reached!");
            status = false;
        }

        if (dBalance < inputBet) {
            ShowTweenLabel("Insufficient Balance");
            status = false;
        }

        if ((totalBet + inputBet) > maxTotalBetLimit) {
            ShowTweenLabel("Max Bet Limit " + maxTotalBetLimit);
            status = false;
        }

 
        return status;

    }

    /// <summary>
    /// Used for zero or negative typed amounts. The zero check reads the inputBet field, which
    /// callers pass in as value. For example, totalBet = 3 and value = -5 give -2 &lt; 0, which is
    /// rejected.
    /// </summary>
    private Boolean validateRemoveBet(double value) {
        Boolean status = true;

        if (isRefreshChips) {
            ShowTweenLabel("Accept Refresh Amount");
            status = false;
        }

        if (inputBet == 0) {
            ShowTweenLabel("Please make a bet");
            status = false;
        }


        if ((maxTotalBetLimit + value) < 0) {
            ShowTweenLabel("Invalid Bet ");
            status = false;
        }

        

        if ((totalBet + value) < 0) {
            ShowTweenLabel("Invalid Bet!");
            status = false;
        }

        return status;

    }

    double inputBet = 0;
    bool isinputBet = false;

    /// <summary>
    /// Handles a typed stake for one ticket. isinputBet makes the BetOnTable call use inputBet and
    /// skip its own limit check. Empty text or a lone "-" is ignored. Text that int.Parse rejects
    /// leaves inputBet at 0, which is then refused with "Please make a bet". Positive amounts add
    /// to the stake, and negative ones take it back.
    /// </summary>
    public void makeInputBetOne(string name) {
        if (!table1.interactable || !isgameover) {
            return;
        }
        Boolean isValidBet = false;
        isinputBet = true;
        switch (name) {
                case "table1":

                    string input1Text = input1.text.Trim().ToString();
                    if (input1Text.Equals("") || input1Text.Equals("-")) {
                        input1.text = "";
                        break;
                    }
                    // Keeps the field selected so the next amount can be typed straight away.
                    input1.Select();
                    input1.text = "";
                    try {
                        inputBet = int.Parse(input1Text);
                    }
                    catch (Exception e) {

                    }

                    if (inputBet > 0) {
                        isValidBet = validateBets(inputBet);
                        // Minimum-stake rule: a ticket holding less than initialBet cannot take a
                        // typed amount below initialBet. For example, typing 1 on an empty ticket
                        // is refused, while typing 1 on a ticket holding 2 is accepted.
                        if (tbet1 < initialBet && inputBet < initialBet) {
                            ShowTweenLabel("Min Bet " + initialBet);
                            isValidBet = false;
                        }

                    } else {
                        // Negative path: for example, tbet1 = 5 and an input of -3 gives tbet1 =
                        // 2, lowers totalBet by 3 and refunds 3. An input of -6 fails because 5 +
                        // (-6) < 0.
                        isValidBet = validateRemoveBet(inputBet);
                        if ((tbet1 + inputBet) < 0) {
                            ShowTweenLabel("Invalid Bet ");
                            isValidBet = false;
                        }
                    }
                    if (isValidBet) {
                        BetOnTableOne();
                    }
                    input1.text = "";
                    break;

                case "table2":
                    string input2Text = input2.text.Trim().ToString();
                    if (input2Text.Equals("") || input2Text.Equals("-")) {
                        input2.text = "";
                        break;
                    }
                    input2.Select();
                    input2.text = "";
                    try {
                        inputBet = int.Parse(input2Text);
                    }
                    catch (Exception e) {

                    }

                    if (inputBet > 0) {
                        isValidBet = validateBets(inputBet);
                        if (tbet2 < initialBet && inputBet < initialBet) {
                            ShowTweenLabel("Min Bet " + initialBet);
                            isValidBet = false;
                        }
                    } else {
                        isValidBet = validateRemoveBet(inputBet);
                        if ((tbet2 + inputBet) < 0) {
                            ShowTweenLabel("Invalid Bet ");
                            isValidBet = false;
                        }
                    }
                    if (isValidBet) {
                        BetOnTableTwo();
                    }
                    input2.text = "";
                    inputBet = 0;
                    break;

                 case "table3":
                    string input3Text = input3.text.Trim().ToString();
                    if (input3Text.Equals("") || input3Text.Equals("-")) {
                        input3.text = "";
                        break;
                    }
                    input3.Select();
                    input3.text = "";
                    try {
                        inputBet = int.Parse(input3Text);
                    }
                    catch (Exception e) {
                        
                    }

                    if (inputBet > 0) {
                        isValidBet = validateBets(inputBet);
                        if (tbet3 < initialBet && inputBet < initialBet) {
                            ShowTweenLabel("Min Bet " + initialBet);
                            isValidBet = false;
                        }
                    } else {
                        isValidBet = validateRemoveBet(inputBet);
                        if ((tbet3 + inputBet) < 0) {
                            ShowTweenLabel("Invalid Bet ");
                            isValidBet = false;
                        }
                    }
                    if (isValidBet) {
                        BetOnTableThree();
                    }
                    input3.text = "";
                    inputBet = 0;
                    break;

                case "table4":
                    string input4Text = input4.text.Trim().ToString();
                    if (input4Text.Equals("") || input4Text.Equals("-")) {
                        input4.text = "";
                        break;
                    }
                    input4.Select();
                    input4.text = "";
                    try {
                        inputBet = int.Parse(input4Text);
                    }
                    catch (Exception e) {

                    }

                    if (inputBet > 0) {
                        isValidBet = validateBets(inputBet);
                        if (tbet4 < initialBet && inputBet < initialBet) {
                            ShowTweenLabel("Min Bet " + initialBet);
                            isValidBet = false;
                        }

                    } else {
                        isValidBet = validateRemoveBet(inputBet);
                        if ((tbet4 + inputBet) < 0) {
                            ShowTweenLabel("Invalid Bet ");
                            isValidBet = false;
                        }
                    }
                    if (isValidBet) {
                        BetOnTableFour();
                    }
                    input4.text = "";
                    inputBet = 0;
                    break;
                case "table5":
                    string input5Text = input5.text.Trim().ToString();
                    if (input5Text.Equals("") || input5Text.Equals("-")) {
                        input5.text = "";
                        break;
                    }
                    input5.Select();
                    input5.text = "";
                    try {
                        inputBet = int.Parse(input5Text);
                    }
                    catch (Exception e) {

                    }

                    if (inputBet > 0) {
                        isValidBet = validateBets(inputBet);
                        if (tbet5 < initialBet && inputBet < initialBet) {
                            ShowTweenLabel("Min Bet " + initialBet);
                            isValidBet = false;
                        }

                    } else {
                        isValidBet = validateRemoveBet(inputBet);
                        if ((tbet5 + inputBet) < 0) {
                            ShowTweenLabel("Invalid Bet ");
                            isValidBet = false;
                        }
                    }
                    if (isValidBet) {
                        BetOnTableFive();
                    }
                    input5.text = "";
                    inputBet = 0;
                    break;
                case "table6":
                    string input6Text = input6.text.Trim().ToString();
                    if (input6Text.Equals("")  || input6Text.Equals("-")) {
                        input6.text = "";
                        break;
                    }
                    input6.Select();
                    input6.text = "";
                    try {
                        inputBet = int.Parse(input6Text);
                    }
                    catch (Exception e) {

                    }
                    if(inputBet > 0) {
                    isValidBet = validateBets(inputBet);

                    if (tbet6 < initialBet && inputBet < initialBet) {
                        ShowTweenLabel("Min Bet " + initialBet);
                        isValidBet = false;
                    }
                    } else {
                        isValidBet = validateRemoveBet(inputBet);
                        if ((tbet6 + inputBet) < 0) {
                            ShowTweenLabel("Invalid Bet ");
                            isValidBet = false;
                        }
                    }
                    if (isValidBet) {
                        BetOnTableSix();
                    }
                      
                    input6.text = "";
                    inputBet = 0;
                    break;
        }
        // Resets the typed amount even on paths that never reached BetOnTable, so a later click or
        // key press falls back to fixed chips.
        inputBet = 0;
        isinputBet = false;
    }

	/// <summary>
	/// Adds one chip to ticket 1 (index 0 in the request), or refunds the whole ticket when
	/// m_bRemoveBet is set. The checks run in order: refresh pending, the balance or test flag, the
	/// total limit, the minimum first stake, and the carried-stake charge. Then it adds the typed
	/// amount, initialBet or minbet.
	/// </summary>
	public void BetOnTableOne() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

        if (m_bRemoveBet) {
            ClearBetField("table1");
        } else {
            // A balance below 1 blocks any chip. The test flag set by ClearOneBet makes this call
            // return silently and clears the flag.
            if (dBalance < 1 || test) {
                if (dBalance < 1) {
                    ShowTweenLabel("Insufficient Balance");
                }
                this.test = false;
                return;
            }

            // Typed amounts skip this check because validateBets already compared totalBet plus
            // the input against the limit.
            if (totalBet >= maxTotalBetLimit && !isinputBet) {
                ShowTweenLabel("Max Bet Limit Reached!");
                return;
            }
            // A ticket still below the minimum needs a full initialBet; for example, dBalance = 1
            // with tbet1 = 0 is refused.
            if (tbet1 < initialBet && dBalance < initialBet) {
                ShowTweenLabel("Insufficient Balance, Min Bet " + initialBet);
                return;
            }

            // bisnewBet means the stakes from the last draw are still on the tickets but not yet
            // charged for the next one. The first new chip therefore charges the whole
            // carried-over totalBet as well. If the balance does not cover that total plus the new
            // stake, nothing is added.
            if (bisnewBet && (totalBet == dBalance || !newBetCovered(tbet1))) {
                ShowTweenLabel("Insufficient Balance");
                return;
            }

            // Charges the carried stakes once. For example, with totalBet = 10 still on the
            // tickets, dBalance = 50 and tbet1 = 4, the balance drops to 40 and then to 39 for the
            // one-chip increase, giving tbet1 = 5 and totalBet = 11.
            if (bisnewBet) {
                dBalance = dBalance - totalBet;
            }
            bisnewBet = false;

            if (isinputBet) {
                tbet1 = tbet1 + inputBet;
                totalBet = totalBet + inputBet;
                dBalance = dBalance - inputBet;
                inputBet = 0;
                isinputBet = false;
            } else if (tbet1 < initialBet) {
                tbet1 = tbet1 + initialBet;
                totalBet = totalBet + initialBet;
                dBalance = dBalance - initialBet;
            } else {
                tbet1 += minbet;
                totalBet = totalBet + minbet;
                dBalance = dBalance - minbet;
            }


            betLableOne.text = "" + tbet1;
            balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            paidAmt.text = "" + totalBet;
            PlayAudio(clipSound, false);
            clearButton.SetActive(true);
            startButton.SetActive(true);
            // A new bet means the shown hand id no longer describes the stakes on the table.
            handidtext.text = "";
         
            inputBet = 0;
                 
        }
	}

	/// <summary>
	/// Same flow as BetOnTableOne for ticket 2, index 1 in the request.
	/// </summary>
	public void BetOnTableTwo() {

		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
        if (m_bRemoveBet) {
            ClearBetField("table2");
        } else {
            if (dBalance < 1 || test) {
                if (dBalance < 1) {
                    ShowTweenLabel("Insufficient Balance");
                }
                this.test = false;
                return;
            }

            if (totalBet >= maxTotalBetLimit && !isinputBet) {
                ShowTweenLabel("Max Bet Limit Reached!");
                return;
            }

            if (tbet2 < initialBet && dBalance < initialBet) {
                ShowTweenLabel("Insufficient Balance, Min Bet " + initialBet);
                return;
            }

            // The equality test also refuses a typed negative amount, for which newBetCovered
            // alone would pass when the balance exactly equals the carried total.
            if (bisnewBet && (totalBet == dBalance || !newBetCovered(tbet2))) {
                ShowTweenLabel("Insufficient Balance");
                return;
            }

            if (bisnewBet) {
                dBalance = dBalance - totalBet;
            }
            bisnewBet = false;

            if (isinputBet) {
                tbet2 = tbet2 + inputBet;
                totalBet = totalBet + inputBet;
                dBalance = dBalance - inputBet;
                inputBet = 0;
                isinputBet = false;
            } else if (tbet2 < initialBet) {
                tbet2 = tbet2 + initialBet;
                totalBet = totalBet + initialBet;
                dBalance = dBalance - initialBet;
            } else {
                tbet2 += minbet;
                totalBet = totalBet + minbet;
                dBalance = dBalance - minbet;
            }
            betLableTwo.text = "" + tbet2;
            balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            paidAmt.text = "" + totalBet;
            PlayAudio(clipSound, false);
            clearButton.SetActive(true);
            startButton.SetActive(true);

            handidtext.text = "";
            inputBet = 0;
        }
	}

	/// <summary>
	/// Same flow as BetOnTableOne for ticket 3, index 2 in the request.
	/// </summary>
	public void BetOnTableThree() {

		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}


        if (m_bRemoveBet) {
            ClearBetField("table3");
        } else {
            if (dBalance < 1 || test) {
                if (dBalance < 1) {
                    ShowTweenLabel("Insufficient Balance");
                }
                this.test = false;
                return;
            }

            if (totalBet >= maxTotalBetLimit && !isinputBet) {
                ShowTweenLabel("Max Bet Limit Reached!");
                return;
            }

            if (tbet3 < initialBet && dBalance < initialBet) {
                ShowTweenLabel("Insufficient Balance, Min Bet " + initialBet);
                return;
            }

            if (bisnewBet && (totalBet == dBalance || !newBetCovered(tbet3))) {
                ShowTweenLabel("Insufficient Balance");
                return;
            }

            if (bisnewBet) {
                dBalance = dBalance - totalBet;
            }
            bisnewBet = false;

            if (isinputBet) {
                tbet3 = tbet3 + inputBet;
                totalBet = totalBet + inputBet;
                dBalance = dBalance - inputBet;
                inputBet = 0;
                isinputBet = false;
            } else if (tbet3 < initialBet) {
                tbet3 = tbet3 + initialBet;
                totalBet = totalBet + initialBet;
                dBalance = dBalance - initialBet;
            } else {
                tbet3 += minbet;
                totalBet = totalBet + minbet;
                dBalance = dBalance - minbet;
            }
            betLableThree.text = "" + tbet3;
            balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            paidAmt.text = "" + totalBet;
            PlayAudio(clipSound, false);
            clearButton.SetActive(true);
            startButton.SetActive(true);

            handidtext.text = "";
            inputBet = 0;
        }
	}

	/// <summary>
	/// Same flow as BetOnTableOne for ticket 4, index 3 in the request.
	/// </summary>
	public void BetOnTableFour() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}


        if (m_bRemoveBet) {
            ClearBetField("table4");
        } else {
            if (dBalance < 1 || test) {
                if (dBalance < 1) {
                    ShowTweenLabel("Insufficient Balance");
                }
                this.test = false;
                return;
            }
            if (totalBet >= maxTotalBetLimit && !isinputBet) {
                ShowTweenLabel("Max Bet Limit Reached!");
                return;
            }

            if (tbet4 < initialBet && dBalance < initialBet) {
                ShowTweenLabel("Insufficient Balance, Min Bet " + initialBet);
                return;
            }

            if (bisnewBet && (totalBet == dBalance || !newBetCovered(tbet4))) {
                ShowTweenLabel("Insufficient Balance");
                return;
            }

            if (bisnewBet) {
                dBalance = dBalance - totalBet;
            }
            bisnewBet = false;

            if (isinputBet) {
                tbet4 = tbet4 + inputBet;
                totalBet = totalBet + inputBet;
                dBalance = dBalance - inputBet;
                inputBet = 0;
                isinputBet = false;
            } else if (tbet4 < initialBet) {
                tbet4 = tbet4 + initialBet;
                totalBet = totalBet + initialBet;
                dBalance = dBalance - initialBet;
            } else {
                tbet4 += minbet;
                totalBet = totalBet + minbet;
                dBalance = dBalance - minbet;
            }
            betLableFour.text = "" + tbet4;
            balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            paidAmt.text = "" + totalBet;
            PlayAudio(clipSound, false);
            clearButton.SetActive(true);
            startButton.SetActive(true);

            handidtext.text = "";
            inputBet = 0;
        }
	}

	/// <summary>
	/// Same flow as BetOnTableOne for ticket 5, index 4 in the request.
	/// </summary>
	public void BetOnTableFive() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}


        if (m_bRemoveBet) {
            ClearBetField("table5");
        } else {
            if (dBalance < 1 || test) {
                if (dBalance < 1) {
                    ShowTweenLabel("Insufficient Balance");
                }
                this.test = false;
                return;
            }

            if (totalBet >= maxTotalBetLimit && !isinputBet) {
                ShowTweenLabel("Max Bet Limit Reached!");
                return;
            }

            if (tbet5 < initialBet && dBalance < initialBet) {
                ShowTweenLabel("Insufficient Balance, Min Bet " + initialBet);
                return;
            }

            if (bisnewBet && (totalBet == dBalance || !newBetCovered(tbet5))) {
                ShowTweenLabel("Insufficient Balance");
                return;
            }

            if (bisnewBet) {
                dBalance = dBalance - totalBet;
            }
            bisnewBet = false;

            if (isinputBet) {
                tbet5 = tbet5 + inputBet;
                totalBet = totalBet + inputBet;
                dBalance = dBalance - inputBet;
                inputBet = 0;
                isinputBet = false;
            } else if (tbet5 < initialBet) {
                tbet5 = tbet5 + initialBet;
                totalBet = totalBet + initialBet;
                dBalance = dBalance - initialBet;
            } else {
                tbet5 += minbet;
                totalBet = totalBet + minbet;
                dBalance = dBalance - minbet;
            }
            betLableFive.text = "" + tbet5;
            balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            paidAmt.text = "" + totalBet;
            PlayAudio(clipSound, false);
            clearButton.SetActive(true);
            startButton.SetActive(true);

            handidtext.text = "";
            inputBet = 0;
        }
	}

	/// <summary>
	/// Same flow as BetOnTableOne for ticket 6, index 5 in the request.
	/// </summary>
	public void BetOnTableSix(){
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}


        if (m_bRemoveBet) {
            ClearBetField("table6");
        } else {

            if (dBalance < 1 || test) {
                if (dBalance < 1) {
                    ShowTweenLabel("Insufficient Balance");
                }
                this.test = false;
                return;
            }

            if (totalBet >= maxTotalBetLimit && !isinputBet) {
                ShowTweenLabel("Max Bet Limit Reached!");
                return;
            }

            if (tbet6 < initialBet && dBalance < initialBet) {
                ShowTweenLabel("Insufficient Balance, Min Bet " + initialBet);
                return;
            }

            if (bisnewBet && (totalBet == dBalance || !newBetCovered(tbet6))) {
                ShowTweenLabel("Insufficient Balance");
                return;
            }

            if (bisnewBet) {
                dBalance = dBalance - totalBet;
            }
            bisnewBet = false;

            if (isinputBet) {
                tbet6 = tbet6 + inputBet;
                totalBet = totalBet + inputBet;
                dBalance = dBalance - inputBet;
                inputBet = 0;
                isinputBet = false;
            } else if (tbet6 < initialBet) {
                tbet6 = tbet6 + initialBet;
                totalBet = totalBet + initialBet;
                dBalance = dBalance - initialBet;
            } else {
                tbet6 += minbet;
                totalBet = totalBet + minbet;
                dBalance = dBalance - minbet;
            }

            betLableSix.text = "" + tbet6;
            balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            paidAmt.text = "" + totalBet;
            PlayAudio(clipSound, false);
            clearButton.SetActive(true);
            startButton.SetActive(true);

            handidtext.text = "";
            inputBet = 0;
        }
	}

    /// <summary>
    /// Picks the chip the caller is about to add, using the same rule as the BetOnTable methods,
    /// and checks that it fits after the carried totalBet is charged. For example, dBalance = 12,
    /// totalBet = 10 and an empty ticket need 2, and 12 - 10 = 2 passes.
    /// </summary>
    private bool newBetCovered(double tbet) {
        double add = isinputBet ? inputBet : (tbet < initialBet ? initialBet : minbet);
        return dBalance - totalBet >= add;
    }

    /// <summary>
    /// All sounds share one AudioSource, so a new clip cuts off the one playing. The loop flag is
    /// set after Play and still takes effect.
    /// </summary>
    void PlayAudio(AudioClip clip, bool loop) {

        GetComponent<AudioSource>().clip = clip;
        GetComponent<AudioSource>().Play();
        GetComponent<AudioSource>().loop = loop;
    }

    void StopAudio() {
        GetComponent<AudioSource>().loop = false;
        GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Single send path for every phase. Take, Jackpot, Big and Small set the state first and then
    /// call this. A negative balance wipes the stakes instead of sending, and a round needs at
    /// least 1 staked. Inputs and ticket buttons are locked until the reply re-enables them.
    /// </summary>
    public void SendSpinDetails() {
        if (isRefreshChips) {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if(dBalance < 0) {
            ShowTweenLabel("Invalid bet");
            ClearAllBets();
            return;
        }

        if (totalBet < 1) {
            ShowTweenLabel("Please make a bet");
            return;
        }
        
 
        
        m_sWinOn = "";
        clearButton.SetActive(false);
        startButton.SetActive(false);
        clearInputValue();
        inputEntryEnd();
        setTableButtons(false);

        // New draw: allBets is rebuilt from only the tickets with a stake, using indices 0–5. If
        // stakes were carried over and no chip was added since, they are charged here.
        if (getState() == 0) {
            RemoveSfsObjects();
            if (tbet1 > 0)
                AddSFSBetObject(0, tbet1);

            if (tbet2 > 0)
                AddSFSBetObject(1, tbet2);

            if (tbet3 > 0)
                AddSFSBetObject(2, tbet3);

            if (tbet4 > 0)
                AddSFSBetObject(3, tbet4);

            if (tbet5 > 0)
                AddSFSBetObject(4, tbet5);

            if (tbet6 > 0)
                AddSFSBetObject(5, tbet6);

            if (bisnewBet) {
                dBalance = dBalance - totalBet;
                balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            }
            handidtext.text = "";
            SendBetDetails();
        } else if (getState() == 3) {
            // Any other state goes through AddSFSBetObject, which decides from the state what to
            // append and whether to send.
            AddSFSBetObject(btype, totalBet);
        } else {
            AddSFSBetObject(btype, totalBet);
        }
        // Turns the double-up card face down so ShowCardAnim can rotate it when the reply arrives.
        if (Card.GetComponent<Image>().sprite.name != emptycard) {
            Card.GetComponent<Image>().sprite = cardAtlas.GetSpriteOfName(emptycard);
        }
        // Stakes stay on the tickets after the request, so the next chip, clear or replay must
        // charge them again.
        bisnewBet = true;
        if (!m_bStopShowResult) {
            StopShowResultTicket();
            stopBlinkWinOn();
            m_bStopShowResult = true;
        }
    }

    /// <summary>
    /// Returns the inherited betAmt, which Start sets to 0.
    /// </summary>
    public override double BetAmt() {
		return betAmt;
	}

	/// <summary>
	/// The first call after each response (isValid true) adds the {state} header. In state 0,
	/// SendSpinDetails appends one object per staked ticket under the base class's bettype and
	/// betAmount keys and then sends, for example [{state:0},{0,4},{3,2}]. State 2 appends only the
	/// bet type (10 or 11) and sends. States 1 and 3 send the header alone. Any other state appends
	/// at most the header and sends nothing.
	/// </summary>
	public override void AddSFSBetObject(int _betType, double betAmt) {
		SFSObject betSfsObj = new SFSObject();
		if (isValid) {
			SFSObject betStateObj = new SFSObject();
			betStateObj.PutInt("state", getState());
			allBets.AddSFSObject(betStateObj);
			isValid = false;
		}
		if (getState() == 0) {
			betSfsObj.PutInt(bettype, _betType);
			betSfsObj.PutDouble(betAmount, betAmt);
			allBets.AddSFSObject(betSfsObj);
		} else if (getState() == 2) {
			betSfsObj.PutInt(bettype, _betType);
			allBets.AddSFSObject(betSfsObj);
			SendBetDetails();
		} else if (getState() == 1 || getState() == 3) {
			SendBetDetails();
		}
	}

	/// <summary>
	/// Handles server replies. "MR" carries a round result and is processed only in this scene by
	/// the instance recorded in HashId. "refreshChips" announces a balance top-up and is taken only
	/// in state 0.
	/// </summary>
	protected override void OnGameMoveResponse(BaseEvent evt) {
		string cmd = (string)evt.Params["cmd"];
		ISFSObject resObj = (SFSObject)evt.Params["params"];
		if (cmd == "MR") {
			if(UnityEngine.Application.loadedLevelName == loadlevelName && HashId == this.GetHashCode()) {
				SFSObject sfsObj = new SFSObject();
				
				prevstate = resObj.GetInt("prevstate");
				int jackpotwin = resObj.GetInt("jackpot");
				isgameover = resObj.GetBool("gameover");
				double winamt = resObj.GetDouble("winamount");
				double jackpotamt = resObj.GetDouble("jackpotamt");
				realchips = resObj.GetDouble("realchips");
				winAmount = winamt;
                string oncorners = resObj.GetUtfString("oncorners");
                handid = resObj.GetUtfString("handid");
                isValid = true;
				setJackpot(jackpotwin);
				// When the server says the hand continues, the local state follows prevstate and
				// the sent bets are discarded so the next action builds a fresh request.
				if(!isgameover) {
					setState(prevstate);
					RemoveSfsObjects();
				}
                if (getState() == 0) {
                    // These locals hide the fields of the same names; ShowResultsOne copies them
                    // into the fields.
                    int m_iResult1 = resObj.GetInt("result1");
                    int m_iResult2 = resObj.GetInt("result2");
                    int m_iResult3 = resObj.GetInt("result3");
                    int m_iResult4 = resObj.GetInt("result4");
                    int m_iResult5 = resObj.GetInt("result5");
                    
                    bool bonusimage = resObj.GetBool("bonusimage");

					string winontickets = resObj.GetUtfString("winontickets");
					string winon = resObj.GetUtfString("winon");
					double jackpotwinamount = resObj.GetDouble("jackpotwinamount");
					// Any jackpot win is added before display, so winLabel and the win buttons see
					// the combined amount.
					winAmount = winAmount + jackpotwinamount;
					ShowResultsOne(m_iResult1, m_iResult2, m_iResult3, m_iResult4, m_iResult5, bonusimage, winontickets, winon, winAmount, jackpotamt, jackpotwinamount);
                    histResult = m_iResult1 + "-" + m_iResult2 + "-" + m_iResult3 + "-" + m_iResult4 + "-" + m_iResult5;
                } else if (getState() == 2) {
                    string cardname = resObj.GetUtfString("doubleupcard");
					double jackpotwinamount = resObj.GetDouble("jackpotwinamount");
					ShowCard(cardname, winAmount, jackpotamt, jackpotwinamount);
				} else if(getState() == 1 ) {
					ShowTakeResult(winAmount, jackpotamt);
				} else if(getState() == 3) {
					ShowJackpotTakeResult(winAmount, jackpotamt);
				}
                // With nothing left to play for, the next Start is a new draw.
                if (winAmount < 1) {
                    setState(0);
                }
            }
		} else if (cmd == "refreshChips") {
			if ((UnityEngine.Application.loadedLevelName == loadlevelName) && getState() == 0 && HashId == this.GetHashCode()) {
				isRefreshChips = true;
				// The first notice starts the blinking accept button. Later notices before
				// acceptance only add to refreshAmt.
				if(!isRefreshTaken) {
					try {
						refreshAmt = resObj.GetDouble("refreshAmount") ;
						strtBlinkRefresh();
						isRefreshTaken = true;
					} catch(Exception ex) {
						
					}
				} else {
					double tempRefreshAmt = resObj.GetDouble("refreshAmount");
					refreshAmt += tempRefreshAmt;
				}
			}
		}
	}

	/// <summary>
	/// Sends the whole allBets array as "MDOS" in an "MD" extension request to the last joined
	/// room.
	/// </summary>
	protected override void SendBetDetails() {
		ISFSObject res = new SFSObject();
		res.PutSFSArray("MDOS", allBets);
		sfxServer.Send(new ExtensionRequest("MD", res, sfxServer.LastJoinedRoom));
	}

	/// <summary>
	/// Empty override: this screen drives its animations through the result coroutines instead.
	/// </summary>
	public override void PlayAnimation() {
	}

	private void setState(int st) {
		state = st;
	}

	private int getState() {
		return state;
	}
    


	/// <summary>
	/// Stores the draw, plays the bell on loop (StopAudio in ShowWinonTickets ends it), starts the
	/// result-plane animation and hands the rest to the timed ticket reveal.
	/// </summary>
	private void ShowResultsOne(int result1,int result2,int result3,int result4, 
		int result5, bool bonusimage, string winontickets, string winon, double winamount,double jackpotamt, double jackwinamt) {
		m_iResult1 = result1;
		m_iResult2 = result2;
		m_iResult3 = result3;
		m_iResult4 = result4;
		m_iResult5 = result5;
		if (bonusimage)
		{
            m_sBonus = "true";
		}
		else
		{
            m_sBonus = "false";
		}
        m_sWinOn = winon;
		
		PlayAudio(bingBell, true);
		slotAnimScript.PlayButton();
        try {
            m_oJackpot.play();
        }catch (Exception e) {
        }
		ShowResultOnTickets(winontickets, winamount, jackpotamt, jackwinamt, winon);
    }

	/// <summary>
	/// Rotates the face-down card about Y at 120° per second until it passes 90°, which takes about
	/// 0.75 s from 0. It then snaps back to 0 and swaps in the drawn card. The rotation only
	/// advances while the face-down sprite shows, which SendSpinDetails sets before sending.
	/// </summary>
	IEnumerator ShowCardAnim(string doubleupcard, double winamount, double jackpotamt, double jackpotwinamount) {
		while (Card.localEulerAngles.y <= 90) {
			if (Card.GetComponent<Image>().sprite.name == emptycard) {
				Card.localEulerAngles = new Vector3(Card.localEulerAngles.x, Card.localEulerAngles.y + Time.deltaTime * 120, Card.localEulerAngles.z);
			}
			yield return null;
		}
		Card.localEulerAngles = new Vector3(Card.localEulerAngles.x, 0, Card.localEulerAngles.z);
		// The server's card name is reversed character by character to form the atlas sprite name.
		String reverseString = new string(doubleupcard.ToCharArray().Reverse().ToArray());
		Card.GetComponent<Image>().sprite = cardAtlas.GetSpriteOfName(reverseString);
        histResult = doubleupcard;
        HistoryContent();

        // A jackpot win offers the jackpot button. A win of at least 1 offers Take/Big/Small.
        // Otherwise betting reopens with the carried stakes.
        if (jackpotwinamount > 0) {
			setJackpotButton(true);
		}
		else if (winamount >= 1 ) {
			setWinButtons(true);
			setTableButtons(false);
		}
		else  {
			setWinButtons(false);
			setTableButtons(true);
            // If the carried stakes now exceed the balance they are wiped instead of offered for
            // replay.
            if (bisnewBet && totalBet > dBalance) {
                BalanceLess();
                totalBet = 0;
            } else {
                startButton.SetActive(true);
                clearButton.SetActive(true);
            }
            PlayAudio(trySound, false);
		}
        ShowSuite();
        winLabel.text = "" + winamount;
		dBalance = realchips;
		balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
        DoubleLable.text = "" + jackpotamt;
        if(winamount < 1) {
            WinAmtLable1.text = "";
            WinAmtLable2.text = "";
            WinAmtLable3.text = "";
            WinAmtLable4.text = "";
            WinAmtLable5.text = "";
            WinAmtLable6.text = "";
        }
    }

    /// <summary>
    /// Starts the card flip as a coroutine so the rotation can run across frames.
    /// </summary>
    void ShowCard(string doubleupcard, double winamount, double jackpotamt, double jackpotwinamount) {
        StartCoroutine(ShowCardAnim(doubleupcard, winamount, jackpotamt, jackpotwinamount));
    }

    

    /// <summary>
    /// Sends a take (state 1), which carries only the state header. The current win is kept for the
    /// history row written when ShowTakeResult runs.
    /// </summary>
    public void TakeMoney() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

        setState(1);
		setWinButtons(false);
		SendSpinDetails();
		takeTemp = winAmount;
        slotAnimScript.stopBonusImageAnim();

    }

	/// <summary>
	/// Jackpot take (state 3); hides the jackpot button before sending.
	/// </summary>
	public void TakeJackpot() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}


		setState(3);
		setJackpotButton(false);
		SendSpinDetails();
		takeTemp = winAmount;
        slotAnimScript.stopBonusImageAnim();

    }

    /// <summary>
    /// Double-up on big (bet type 11). The risked win is kept in devtemp for the history row's
    /// total column.
    /// </summary>
    public void BigMoney() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

        setState(2);
        btype = 11;
        setWinButtons(false);
		SendSpinDetails();
        action = "Big";
		devtemp = winAmount;
    }
    /// <summary>
    /// Double-up on small (bet type 10); otherwise the same as BigMoney.
    /// </summary>
    public void SmallMoney() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}
        setState(2);
        btype = 10;
        setWinButtons(false);
		SendSpinDetails();
        action = "Small";
		devtemp = winAmount;
    }

    /// <summary>
    /// Sends a state 3 request like TakeJackpot, but hides the win buttons instead of the jackpot
    /// button and does not record takeTemp.
    /// </summary>
    public void JockpotMoney() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

        setState(3);
        setWinButtons(false);
        SendSpinDetails();
    }

    
    private void setJackpot(int jp) {
        jackpot = jp;
    }

    private int getJackpot() {
        return jackpot;
    }

    /// <summary>
    /// Removes elements from the end until allBets is empty.
    /// </summary>
    private void RemoveSfsObjects() {
        int size = allBets.Size() - 1;
        while (allBets.Size() != 0) {
            allBets.RemoveElementAt(size);
            size = allBets.Size() - 1;
        }
        isRemoved = true;
    }

    /// <summary>
    /// Carried stakes (bisnewBet) were never charged for the next round, so they are dropped
    /// without a refund. Otherwise the staked chips go back to the balance; for example, dBalance =
    /// 40 with totalBet = 10 becomes 50.
    /// </summary>
    public void ClearAllBets() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}


        if (bisnewBet) {
            tbet1 = tbet2 = tbet3 = tbet4 = tbet5 = tbet6 = totalBet = 0;
            betLableOne.text = "";
            betLableTwo.text = "";
            betLableThree.text = "";
            betLableFour.text = "";
            betLableFive.text = "";
            betLableSix.text = "";
            paidAmt.text = "" + totalBet;
            if (Card.GetComponent<Image>().sprite.name != emptycard + "") {

                Card.GetComponent<Image>().sprite = cardAtlas.GetSpriteOfName(emptycard);
            }
        } else {
            dBalance = dBalance + totalBet;
            tbet1 = tbet2 = tbet3 = tbet4 = tbet5 = tbet6 = totalBet = 0;
            betLableOne.text = "";
            betLableTwo.text = "";
            betLableThree.text = "";
            betLableFour.text = "";
            betLableFive.text = "";
            betLableSix.text = "";
            balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
            paidAmt.text = "" + totalBet;
        }

        WinAmtLable1.text = "";
        WinAmtLable2.text = "";
        WinAmtLable3.text = "";
        WinAmtLable4.text = "";
        WinAmtLable5.text = "";
        WinAmtLable6.text = "";
        m_sWinOn = "";
        startButton.SetActive(false);
        clearButton.SetActive(false);
        bisnewBet = false;
        handidtext.text = "";
        

        if (!m_bStopShowResult) {
            StopShowResultTicket();
            stopBlinkWinOn();
            m_bStopShowResult = true;
        }
    }

    /// <summary>
    /// StopCoroutine by name stops every running "blinkButton" coroutine, so the first stop call
    /// ends all three blinks. Each call still resets its own button to yellow.
    /// </summary>
    private void setWinButtons(bool flag) {
        takeButton.SetActive(flag);
        smallButton.SetActive(flag);
        bigButton.SetActive(flag);
        if (flag) {
            strtBlinkButton(m_tBigButton);
            strtBlinkButton(m_tSmallButton);
            strtBlinkButton(m_tTakeButton);
		} else {
            stopBlinkButton(m_tBigButton);
            stopBlinkButton(m_tSmallButton);
            stopBlinkButton(m_tTakeButton);
		}
    }

    /// <summary>
    /// When hiding, the sprite and fill are reset before stopBlinkJackpot, which then sets the
    /// green sprite.
    /// </summary>
    private void setJackpotButton(bool flag) {
        jackpotButton.SetActive(flag);
        if(!flag) {
            jackpotButton.gameObject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("jack-pot");
            jackpotButton.gameObject.GetComponent<Image>().fillAmount = 0.0f;
        }
        if (flag ) {
            strtBlinkJackpot();
		} else {
            stopBlinkJackpot();
            
        }
	}

    /// <summary>
    /// ClearBetField and makeInputBetOne read table1 as the state of all six, which relies on this
    /// method setting them together.
    /// </summary>
    private void setTableButtons(bool flag) {
        table1.interactable = flag;
        table2.interactable = flag;
        table3.interactable = flag;
        table4.interactable = flag;
        table5.interactable = flag;
        table6.interactable = flag;
    }

     

    public void ShowResultOnTickets(string winontickets, double winamount, double jackpotamt, double jackwinamt, string winon) {
        StartCoroutine(ShowResultTicket(winontickets, winamount, jackpotamt, jackwinamt, winon));
     
    }
    public void StopShowResultTicket() {
        StartCoroutine(StopResultTicket());

    }
    /// <summary>
    /// Replaces a zero result with 26 so the name lookups in ShowResultTicket use 26 instead of 0.
    /// Non-zero results keep their value.
    /// </summary>
    void InitializedShowResult() {

        if (m_iResult1 == 0) {
            m_iResult1 = 26;
        } else {
            m_iResult1 = m_iResult1;
        }
        if (m_iResult2 == 0) {
            m_iResult2 = 26;
        } else {
            m_iResult2 = m_iResult2;
        }
        if (m_iResult3 == 0) {
            m_iResult3 = 26;
        } else {
            m_iResult3 = m_iResult3;
        }
        if (m_iResult4 == 0) {
            m_iResult4 = 26;
        } else {
            m_iResult4 = m_iResult4;
        }
        if (m_iResult5 == 0) {
            m_iResult5 = 26;
        } else {
            m_iResult5 = m_iResult5;
        }
    }

    /// <summary>
    /// Same zero-to-26 substitution, written into m_iresult so the fields themselves are left
    /// unchanged.
    /// </summary>
    void InitializedStopResult() {

        if (m_iResult1 == 0) {
            m_iresult[0]  = 26;
        } else {
            m_iresult[0] = m_iResult1;
        }
        if (m_iResult2 == 0) {
            m_iresult[1] = 26;
        } else {
            m_iresult[1] = m_iResult2;
        }
		if (m_iResult3 == 0) {
            m_iresult[2] = 26;
        } else {
            m_iresult[2] = m_iResult3;
        }
        if (m_iResult4 == 0) {
            m_iresult[3] = 26;
        } else {
            m_iresult[3] = m_iResult4;
        }
        if (m_iResult5 == 0) {
			m_iresult[4] = 26;
        } else {
            m_iresult[4] = m_iResult5;
        }
    }

    /// <summary>
    /// Waits 1.6 s, then reveals the five drawn numbers 0.3 s apart by enabling the matching cell's
    /// image and text on every ticket. After that it allows clearing, fills the win labels and
    /// starts the win-pattern blink.
    /// </summary>
    IEnumerator ShowResultTicket(string winontickts, double winamount, double jackpotamt, double jackwinamt, string winon) {
        
        InitializedShowResult();
        yield return new WaitForSeconds(1.6f);
        foreach ( GameObject go in m_gTicket) {

            TicketRes = go.transform.Find(m_iResult1 + "");
            TicketRes.GetComponentInChildren<Image>().enabled= true;
            if (TicketRes) {
                TicketRes.GetComponent<Text>().enabled=true;
            }
        }
        yield return new WaitForSeconds(0.3f);
        foreach ( GameObject go in m_gTicket) {

            TicketRes = go.transform.Find(m_iResult2 + "");
            TicketRes.GetComponentInChildren<Image>().enabled= true;
            if (TicketRes) {
                TicketRes.GetComponent<Text>().enabled=true;
            }
        }
        yield return new WaitForSeconds(0.3f);
        foreach ( GameObject go in m_gTicket) {

            TicketRes = go.transform.Find(m_iResult3 + "");
            TicketRes.GetComponentInChildren<Image>().enabled= true;
            if (TicketRes) {
                TicketRes.GetComponent<Text>().enabled=true;
            }
        }
        yield return new WaitForSeconds(0.3f);
        foreach ( GameObject go in m_gTicket) {

            TicketRes = go.transform.Find(m_iResult4 + "");
            TicketRes.GetComponentInChildren<Image>().enabled= true;
            if (TicketRes) {
                TicketRes.GetComponent<Text>().enabled=true;
            }
        }
        yield return new WaitForSeconds(0.3f);
        foreach ( GameObject go in m_gTicket) {

            TicketRes = go.transform.Find(m_iResult5 + "");
            TicketRes.GetComponentInChildren<Image>().enabled= true;
            if (TicketRes) {
                TicketRes.GetComponent<Text>().enabled=true;
            }
        }

        m_bStopShowResult = false;
        ShowWinonTickets(winontickts, winamount, jackpotamt, jackwinamt);
        StartCoroutine(WinOnTicket());
    }

    /// <summary>
    /// Hides the marked image of all five drawn cells on every ticket and resets its colour to
    /// white.
    /// </summary>
    IEnumerator StopResultTicket() {
        InitializedStopResult();
        yield return new WaitForSeconds(0.0f);

        for (int m_iCount = 0; m_iCount < m_iresult.Length; m_iCount++) {

            foreach ( GameObject go in m_gTicket) {

                TicketRes = go.transform.Find(m_iresult[m_iCount] + "");
                TicketRes.GetComponentInChildren<Image>().color = Color.white;
                TicketRes.GetComponentInChildren<Image>().enabled = false;
                if (TicketRes) {

                    TicketRes.GetComponentInChildren<Image>().color = Color.white;
                    TicketRes.GetComponentInChildren<Image>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Started by name so stopBlinkButton can stop it by the same name.
    /// </summary>
    public void strtBlinkButton(Transform t) {
        StartCoroutine("blinkButton",t);
    }

    public void stopBlinkButton(Transform t) {
        StopCoroutine("blinkButton");
        t.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Yellow");
    }
    /// <summary>
    /// The timer is positive after the first frame's delta, so the loop runs until the coroutine is
    /// stopped, switching pink and yellow every 0.5 s.
    /// </summary>
    IEnumerator blinkButton(Transform m_t) {
        float timer = 0f;
        timer += Time.deltaTime;
        while (timer > 0f) {
            m_t.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Pink");
            yield return new WaitForSeconds(.50f);
            m_t.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Yellow");
            yield return new WaitForSeconds(.50f);
        }
    }

    /// <summary>
    /// Image clamps fillAmount to the range 0 to 1, so 100 shows the button fully filled.
    /// </summary>
    public void strtBlinkJackpot() {
        jackpotButton.gameObject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Pink");
        jackpotButton.gameObject.GetComponent<Image>().fillAmount = 100f;
        StartCoroutine("blinkJackpotButton");
    }

    public void stopBlinkJackpot() {
        StopCoroutine("blinkJackpotButton");
        jackpotButton.gameObject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Green");
        jackpotButton.gameObject.GetComponent<Image>().fillAmount = 0f;
    }

    /// <summary>
    /// The apostrophe-separated entries are read in ticket order, and the text after each entry's
    /// first colon becomes that ticket's win label; for example, "x:12" shows "12". At least six
    /// entries, each with a colon, are needed. Then the outcome is picked: jackpot, win (state 10,
    /// waiting for a choice) or loss (state 0).
    /// </summary>
    void ShowWinonTickets(string winontickts, double winamount, double jackpotamt, double jackwinamt) {
        string[] win = winontickts.Split('\'');

        WinAmtLable1.text = "" + win[0].Split(':')[1];
        WinAmtLable2.text = "" + win[1].Split(':')[1];
        WinAmtLable3.text = "" + win[2].Split(':')[1];
        WinAmtLable4.text = "" + win[3].Split(':')[1];
        WinAmtLable5.text = "" + win[4].Split(':')[1];
        WinAmtLable6.text = "" + win[5].Split(':')[1];

        StopAudio();
        HistoryContent();
       
        if (jackwinamt >= 1) {
            setJackpotButton(true);
			setWinButtons(false);
            setTableButtons(false);
        } else if (winamount >= 1) {
            setWinButtons(true);
            setTableButtons(false);
            setState(10);
        } else {
            setWinButtons(false);
            setTableButtons(true);
            setState(0);
            // The carried stakes are offered for replay only if the balance still covers them.
            if (totalBet > dBalance) {
                BalanceLess();
                totalBet = 0;
            } else {
                startButton.SetActive(true);
                clearButton.SetActive(true);
            }
            PlayAudio(trySound, false);
        }
        ShowSuite();
        winLabel.text = "" + winAmount;
        DoubleLable.text = "" + jackpotamt;
		// The server's balance replaces the local one, undoing any local arithmetic made during
		// the round.
		dBalance = realchips;
        balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
    }

    /// <summary>
    /// Drops all stakes and clears every stake label, including the inherited total label.
    /// </summary>
    void BalanceLess() {
        tbet1 = tbet2 = tbet3 = tbet4 = tbet5 = tbet6 = totalBet = 0;
        betLableOne.text = "";
        betLableTwo.text = "";
        betLableThree.text = "";
        betLableFour.text = "";
        betLableFive.text = "";
        betLableSix.text = "";
        totalBetLabel.text = "";
	}

	/// <summary>
	/// After a take, the win is banked. The balance comes from the server and betting reopens with
	/// the carried stakes if they are affordable.
	/// </summary>
	void ShowTakeResult(double winamount, double jackpotamt) {
		winLabel.text = "0";
		dBalance = realchips;
        balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
        DoubleLable.text = "" + jackpotamt;
        setTableButtons(true);
        HistoryContent();

        if (totalBet > dBalance) {
            BalanceLess();
            totalBet = 0;
        } else {
            startButton.SetActive(true);
            clearButton.SetActive(true);
        }
       
        WinAmtLable1.text = "";
        WinAmtLable2.text = "";
        WinAmtLable3.text = "";
        WinAmtLable4.text = "";
        WinAmtLable5.text = "";
        WinAmtLable6.text = "";
        PlayAudio(winSound, false);
        ShowSuite();
    }

	/// <summary>
	/// If a win of at least 1 remains after the jackpot take, Take/Big/Small are offered again;
	/// otherwise the round ends in state 0.
	/// </summary>
	void ShowJackpotTakeResult(double win, double jack) {
		dBalance = realchips;
		HistoryContent();
       
        if (win >= 1) {
            setTableButtons(false);
            setWinButtons(true);
        } else {
            setTableButtons(true);
            if (totalBet > dBalance) {
                BalanceLess();
                totalBet = 0;
            } else {
                startButton.SetActive(true);
                clearButton.SetActive(true);
            }
            setWinButtons(false);
            setState(0);

        }
        winLabel.text = "" + win;
        WinAmtLable1.text = "";
        WinAmtLable2.text = "";
        WinAmtLable3.text = "";
        WinAmtLable4.text = "";
        WinAmtLable5.text = "";
        WinAmtLable6.text = "";
        balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
        DoubleLable.text = "" + jack;
        PlayAudio(winSound, false);
        ShowSuite();

    }

    /// <summary>
    /// Ten star images are found by the tags "0" to "9". The first jackpot-count stars turn red and
    /// the rest show as enabled; for example, a jackpot of 3 gives red stars on tags 0–2 and
    /// enabled ones on 3–9. A negative count changes no star.
    /// </summary>
    void ShowSuite() {

        int jack = getJackpot();

        if (jack == 0)   {

            for (int j = jack; j < 10; j++)  {

                suiteobject = GameObject.FindWithTag(j.ToString().Trim());
                suiteobject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Star_Enable");
            }
        }

        if (jack > 0) {

            for (int i = 0; i < jack; i++) {

                suiteobject = GameObject.FindWithTag(i.ToString() + "".Trim());
                suiteobject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Red_Star");
               
            }
            for (int k = jack; k < 10; k++) {
               
                suiteobject = GameObject.FindWithTag(k.ToString() + "".Trim());
                suiteobject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Star_Enable");
              
            }
        }
    }    

    /// <summary>
    /// Sets all ten stars to the "devup" sprite with zero fill.
    /// </summary>
    void disableStar() {
        for(int i=0;i<10;i++) {
            suiteobject = GameObject.FindWithTag(i.ToString() + "".Trim());
            suiteobject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("devup");
            suiteobject.GetComponent<Image>().fillAmount = 0f;
        }
    }
    
    /// <summary>
    /// Waits 1.1 s, then parses m_sWinOn. Groups are split on backquotes and each group on colons.
    /// In a 2-part group the ticket number is the first part; in groups of 4, 6, 8, 10 or 12 parts
    /// it is the last part. Each part is split on apostrophes, and if the piece count is 3, 4, 7,
    /// 8, 11, 12, 15, 16, 19, 20, 23 or 24 the pieces are cell names to blink. For example,
    /// "p'q'r:s'u'v:w'y'z:2" blinks p, q, r, s, u, v, w, y and z on Ticket3.
    /// </summary>
    IEnumerator WinOnTicket() {
        yield return new WaitForSeconds(1.1f);
        string no = "";
        string[] res;
        res = new string[25];

		string[] arr1 = Regex.Split(m_sWinOn, "`");
		if (m_sWinOn != null && m_sWinOn != "") {
			for (int i = 0; i < arr1.Length; i++) {
				string[] arr = Regex.Split(arr1[i], ":");
				for (int j = 0; j < arr.Length; j++) {
					string[] test = Regex.Split(arr[j], "'");
					for (int k = 0; k < test.Length; k++) {
						if (arr.Length == 2) {
							no = arr[0];
						} else if (arr.Length == 4) {
							no = arr[3];
						} else if (arr.Length == 6) {
							no = arr[5];
						} else if (arr.Length == 8) {
							no = arr[7];
						} else if (arr.Length == 10) {
							no = arr[9];
						} else if (arr.Length == 12) {
							no = arr[11];
						}
						if (test.Length == 3) {
							res = new string[] {
								test[0],
								test[1],
								test[2]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 4) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 7) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 8) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 11) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 12) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10],
								test[11]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 15) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10],
								test[11],
								test[12],
								test[13],
								test[14]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 16) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10],
								test[11],
								test[12],
								test[13],
								test[14],
								test[15]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 19) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10],
								test[11],
								test[12],
								test[13],
								test[14],
								test[15],
								test[16],
								test[17],
								test[18]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 20) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10],
								test[11],
								test[12],
								test[13],
								test[14],
								test[15],
								test[16],
								test[17],
								test[18],
								test[19]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 23) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10],
								test[11],
								test[12],
								test[13],
								test[14],
								test[15],
								test[16],
								test[17],
								test[18],
								test[19],
								test[20],
								test[21],
								test[22]
							};
							ShowWinOnTicket(no, res);
						}
						if (test.Length == 24) {
							res = new string[] {
								test[0],
								test[1],
								test[2],
								test[3],
								test[4],
								test[5],
								test[6],
								test[7],
								test[8],
								test[9],
								test[10],
								test[11],
								test[12],
								test[13],
								test[14],
								test[15],
								test[16],
								test[17],
								test[18],
								test[19],
								test[20],
								test[21],
								test[22],
								test[23]
							};
							ShowWinOnTicket(no, res);
						}
					}
				}
			}
		}
    }

    /// <summary>
    /// The ticket number is zero-based: "2" selects the object named "Ticket3". Text that fails to
    /// parse counts as 0, which selects Ticket1. Each listed cell name starts its own blink.
    /// </summary>
    public void ShowWinOnTicket(string m_sNo, string[] m_sRes) {

        int no = 0;
        int.TryParse(m_sNo, out no);
        GameObject damagedTicket = GameObject.Find("Ticket" + (no + 1));

        for (int i = 0; i < m_sRes.Length; i++) {

            Transform res = damagedTicket.transform.Find(m_sRes[i]);

            strtBlinkWinOn(res);
        }
    }
    
    /// <summary>
    /// Started by name, so the single StopCoroutine in stopBlinkWinOn ends every cell's blink at
    /// once.
    /// </summary>
    public void strtBlinkWinOn(Transform t) {
        StartCoroutine("blinkWinOn", t);
    }

    public void stopBlinkWinOn() {
        StopCoroutine("blinkWinOn");
    }

    /// <summary>
    /// Switches the cell's image between green and white every 0.5 s until stopped.
    /// </summary>
    IEnumerator blinkWinOn(Transform m_t) {
        float timer = 0f;
        timer += Time.deltaTime;
        while (timer > 0f) {
            m_t.GetComponentInChildren<Image>().color = Color.green;
            yield return new WaitForSeconds(.50f);
            m_t.GetComponentInChildren<Image>().color = Color.white;
            yield return new WaitForSeconds(.50f);
        }
    }

    /// <summary>
    /// Takes one minbet off a ticket that holds a stake. With carried stakes, the carried total is
    /// first charged as a chip would be; for example, tbet2 = 3, totalBet = 5, dBalance = 40 gives
    /// 35, then tbet2 = 2, totalBet = 4, dBalance = 36. The test flag then makes the next
    /// BetOnTable call do nothing.
    /// </summary>
    public void ClearOneBet(string tname) {
        switch (tname) {
            case "table1":
                if ( bisnewBet && tbet1 > 0) {
                 
                    dBalance -= totalBet;
                    tbet1 -= minbet;
                    totalBet -= minbet;
                    dBalance += minbet;
                    betLableOne.text = "" + tbet1;
                    bisnewBet = false;
                    
                } else if (tbet1 > 0) {
                   
                    totalBet -= minbet;
                    dBalance += minbet;
                    tbet1 -= minbet;
                    betLableOne.text = "" + tbet1;
                   
                }
                
                break;
            case "table2":
                if (bisnewBet && tbet2 > 0) {
                  
                    dBalance -= totalBet;
                    tbet2 -= minbet;
                    totalBet -= minbet;
                    dBalance += minbet;
                    betLableTwo.text = "" + tbet2;
                    bisnewBet = false;
                } else if (tbet2 > 0) {

                    totalBet -= minbet;
                    dBalance += minbet;
                    tbet2 -= minbet;
                    betLableTwo.text = "" + tbet2;
                }
                break;
            case "table3":
                if (bisnewBet && tbet3 > 0) {
                    
                    dBalance -= totalBet;
                    tbet3 -= minbet;
                    totalBet -= minbet;
                    dBalance += minbet;
                    betLableThree.text = "" + tbet3;
                    bisnewBet = false;
                    
                } else if (tbet3 > 0) {
                    
                    totalBet -= minbet;
                    dBalance += minbet;
                    tbet3 -= minbet;
                    betLableThree.text = "" + tbet3;
                  
                }
                break;
            case "table4":
                if (bisnewBet && tbet4 > 0) {
                   
                    dBalance -= totalBet;
                    tbet4 -= minbet;
                    totalBet -= minbet;
                    dBalance += minbet;
                    betLableFour.text = "" + tbet4;
                    bisnewBet = false;
                    
                } else if (tbet4 > 0) {
                 
                    totalBet -= minbet;
                    dBalance += minbet;
                    tbet4 -= minbet;
                    betLableFour.text = "" + tbet4;
                   
                }
                break;
            case "table5":
                if (bisnewBet && tbet5 > 0) {
                   
                    dBalance -= totalBet;
                    tbet5 -= minbet;
                    totalBet -= minbet;
                    dBalance += minbet;
                    betLableFive.text = "" + tbet5;
                    bisnewBet = false;
                } else if (tbet5 > 0) {
                   
                    totalBet -= minbet;
                    dBalance += minbet;
                    tbet5 -= minbet;
                    betLableFive.text = "" + tbet5;
                   
                }
                break;
            case "table6":
                if (bisnewBet && tbet6 > 0) {
                    
                    dBalance -= totalBet;
                    tbet6 -= minbet;
                    totalBet -= minbet;
                    dBalance += minbet;
                    betLableSix.text = "" + tbet6;
                    bisnewBet = false;
                } else if (tbet6 > 0) {
                   
                    totalBet -= minbet;
                    dBalance += minbet;
                    tbet6 -= minbet;
                    betLableSix.text = "" + tbet6;
                }

                break;
        }
        test = true;
        balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
        paidAmt.text = "" + totalBet;
        // With no stake left, spinning and clearing are hidden.
        if (totalBet == 0) {
            startButton.SetActive(false);
            clearButton.SetActive(false);
           
        }
			
    }

    /// <summary>
    /// Leaving is allowed only between rounds: the room is left and a "getchips" request goes to
    /// the server's zone extension.
    /// </summary>
    public void LevelSelect() {
		if(getState() == 0 && isgameover) {
			sfxServer.Send(new LeaveRoomRequest());
			sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
		}
    }

    /// <summary>
    /// Appends one row to six parallel text columns, with the layout chosen by prevstate. A draw
    /// row has a count, the hand id (or "Start" while the hand continues), the result, stakes per
    /// ticket, the total and the win. Double-up rows show Big/Small and the risked amount. Take and
    /// jackpot rows show the taken amount.
    /// </summary>
    public void HistoryContent() {
        if (flag == 1) {
            hist_NoLabel.text = "" + hist_NoLabel.text + "\n";
            hist_HandIDLabel.text = "" + hist_HandIDLabel.text + "\n";
            hist_ResultLabel.text = "" + hist_ResultLabel.text + "\n";
            hist_PlayPositionLabel.text = "" + hist_PlayPositionLabel.text + "\n";
            hist_TotalBetLabel.text = "" + hist_TotalBetLabel.text + "\n";
            hist_WonLabel.text = "" + hist_WonLabel.text + "\n";
        }
        // Only draw rows raise the counter, so the follow-up double-up and take rows leave the
        // number column empty.
        if (prevstate == 0) {
            countNo++;
            action = "Start";
            hist_NoLabel.text = hist_NoLabel.text + countNo;
			if(isgameover) {
				hist_HandIDLabel.text = ""+ hist_HandIDLabel.text + handid;
			} else {
				hist_HandIDLabel.text = ""+ hist_HandIDLabel.text + action;
			}
            hist_ResultLabel.text = hist_ResultLabel.text + histResult;
            hist_PlayPositionLabel.text = hist_PlayPositionLabel.text + getAllTableBets();
            hist_TotalBetLabel.text = hist_TotalBetLabel.text + totalBet;
            hist_WonLabel.text = hist_WonLabel.text + winAmount;
        }
        if (prevstate == 2) {
            hist_NoLabel.text = hist_NoLabel.text + "";
			if(isgameover) {
				hist_HandIDLabel.text = ""+ hist_HandIDLabel.text + handid;
			} else {
				hist_HandIDLabel.text = ""+ hist_HandIDLabel.text + "";
			}
            hist_ResultLabel.text = hist_ResultLabel.text + histResult;
            hist_PlayPositionLabel.text = hist_PlayPositionLabel.text + action;
            hist_TotalBetLabel.text = hist_TotalBetLabel.text + devtemp;
            hist_WonLabel.text = hist_WonLabel.text + winAmount;
        }

        if (prevstate == 1 || prevstate == 3) {
            if(prevstate == 1)
            {
                action = "Taken";
            }
            if(prevstate == 3) {
                action = "Jackpot";
            }

            hist_NoLabel.text = hist_NoLabel.text + "";
			if(isgameover) {
				hist_HandIDLabel.text = ""+ hist_HandIDLabel.text + handid;
			} else {
				hist_HandIDLabel.text = ""+ hist_HandIDLabel.text + "";
			}
            hist_ResultLabel.text = hist_ResultLabel.text + "";
            hist_PlayPositionLabel.text = hist_PlayPositionLabel.text + action;
            hist_TotalBetLabel.text = hist_TotalBetLabel.text + "--";
            hist_WonLabel.text = hist_WonLabel.text + takeTemp;
        }
        hist_NoLabel.text = hist_NoLabel.text + "\n";
        hist_HandIDLabel.text = hist_HandIDLabel.text + "\n";
        hist_ResultLabel.text = hist_ResultLabel.text + "\n";
        hist_PlayPositionLabel.text = hist_PlayPositionLabel.text + "\n";
        hist_TotalBetLabel.text = hist_TotalBetLabel.text + "\n";
        hist_WonLabel.text = hist_WonLabel.text + "\n";
        flag = 1;
		handidtext.text = handid;
    }

    /// <summary>
    /// Refused while a refresh is pending; an open rules window is closed before the history is
    /// shown.
    /// </summary>
    public void ShowHistory() {
		if(isRefreshChips) {
			ShowTweenLabel("Accept Refresh Amount");
			return;
		}

		if(isWindowopend) {
			HideRules();
		}

		isWindowopend = true;
        m_gHistory.SetActive(true);
    }

    public void HideHistory() {
        m_gHistory.SetActive(false);
		isWindowopend = false;
    }

    /// <summary>
    /// Builds "ticket-stake" pairs for staked tickets, comma-separated in ticket order; for
    /// example, tbet1 = 4 and tbet3 = 2 give "1-4,3-2". No stakes give an empty string.
    /// </summary>
    string getAllTableBets() {
        string val = "";
        int count = 0;
        if (tbet1 > 0) {
            val = "1-" + tbet1;
            count++;
        }
        if (tbet2 > 0) {
            val = (count > 0) ? val + ",2-" + tbet2 : "2-" + tbet2;
            count++;
        }
        if (tbet3 > 0) {
            val = (count > 0) ? val + ",3-" + tbet3 : "3-" + tbet3;
            count++;
        }
        if (tbet4 > 0) {
            val = (count > 0) ? val + ",4-" + tbet4 : "4-" + tbet4;
            count++;
        }
        if (tbet5 > 0) {
            val = (count > 0) ? val + ",5-" + tbet5 : "5-" + tbet5;
            count++;
        }
        if (tbet6 > 0) {
            val = (count > 0) ? val + ",6-" + tbet6 : "6-" + tbet6;
        }
        return val;
    }

	/// <summary>
	/// Shows a message that hides itself after 2 s.
	/// </summary>
	public void ShowTweenLabel(string label) {
		showAlertBox(label, 1);
	}
		
	private void hideAlertBox() {
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<Text>().text = "";
	}

	/// <summary>
	/// Type 1 starts the 2-second hide. Any other type leaves the box up until something hides it.
	/// </summary>
	private void showAlertBox(string msg, int type) {
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<Text>().text = msg;
		if(type == 1) {
			StartCoroutine(HideAlert());
		}
	}
	

	IEnumerator HideAlert() {
		yield return new WaitForSeconds(2.0f);
		hideAlertBox();
	}

	/// <summary>
	/// The player accepts the pending refresh, which credits it and unblocks the game.
	/// </summary>
	public void RefreshChips() {
			stopBlinkRefresh();
	}

	private void strtBlinkRefresh() {
		RefreshButton.SetActive(true);
		StartCoroutine("blinkRefreshButton");
	}
	
	/// <summary>
	/// Credits every refresh amount received since the last acceptance to the local balance and
	/// re-arms the first-notice handling.
	/// </summary>
	private void stopBlinkRefresh() {
		StopCoroutine("blinkRefreshButton");
		isRefreshChips = false;
		RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		balanceLabel.text = "" + string.Format("{0:0.00}", dBalance);
		isRefreshTaken = false;
	}
	
	/// <summary>
	/// Switches the refresh button between green and yellow every 0.4 s until stopped by name.
	/// </summary>
	IEnumerator blinkRefreshButton() {
		float timer = 0f;
		timer += Time.deltaTime;
		while (timer > 0f) {
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Green");
			yield return new WaitForSeconds(.40f);
			RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Yellow");
			yield return new WaitForSeconds(.40f);
		}
	}
    /// <summary>
    /// Switches the jackpot button between green and pink every 0.4 s until stopBlinkJackpot stops
    /// it by name.
    /// </summary>
    IEnumerator blinkJackpotButton() {
        float timer = 0f;
        timer += Time.deltaTime;
        while (timer > 0f) {
            jackpotButton.gameObject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Green");
            yield return new WaitForSeconds(.40f);
            jackpotButton.gameObject.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("Btn_Pink");
            yield return new WaitForSeconds(.40f);
        }
    }

	bool isNetworkAlertShown;

	/// <summary>
	/// Polled every physics step. A lost connection shows a persistent alert once, and 3 s later
	/// the first scene is loaded.
	/// </summary>
	void checkNetWork() {
		if(!sfxServer.IsConnected && !isNetworkAlertShown) {
			isNetworkAlertShown = true;
			showAlertBox("Please Wait Network is not Responding",2);
			StartCoroutine(reLoadLoginScreen());
		}
	}

	IEnumerator reLoadLoginScreen() {
		yield return new WaitForSeconds(3.0f);
		showAlertBox("ReLogin Again",1);
		UnityEngine.Application.LoadLevel(0);
	}

	/// <summary>
	/// Checks the connection each fixed step.
	/// </summary>
	void FixedUpdate() {
		checkNetWork();
	}
}
