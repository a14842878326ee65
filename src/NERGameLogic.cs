/*
 * Runs one European roulette table in a Unity scene. It takes chip placements on the board, checks
 * them against the balance and against per-spot, per-number and table limits, sends the summed
 * stake to the game server over the socket, and plays the returned result on the wheel. Placed
 * bets live in two lists kept aligned by index: allBets, which holds SFSObject entries with type,
 * position, server position, amount and limit, and allBetsInfo, which holds each entry's chip
 * images. Every add, merge, double or removal therefore touches the same index in both. A round
 * runs sendBetsInfo, then OnGameMoveResponse stores the reply, Update passes it to resultAction to
 * spin the wheel, and CheckIfWheelHasStop settles the win and balance and offers a replay;
 * auto-play repeats this through startautoplay and Rebet.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System.Linq;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Match;

public class NERGameLogic : NERGameManager{

	/// <summary>
	/// Set in Awake, so other scripts reach the live table through it; the latest instance to wake
	/// replaces any earlier one.
	/// </summary>
	public static NERGameLogic Instance;
	/// <summary>
	/// The balance is kept in three parts: the full value read from the network manager; its
	/// integer part, cast with (int) so 1234.56 gives 1234, which every bet charge and refund acts
	/// on; and the leftover fraction, 0.56, which is added back only for display.
	/// </summary>
	private double double_dBalance ;
	private double dBalance;
	private double fractdBalance;
    public Transform wheelPanel;
	public NERBaseRotation innerWheel;
	public NERBaseRotation baseWheel;
	private NERShowResults results;

	public GameObject spinButton;
	public GameObject clearButton;
	public GameObject rebetButton;
	public GameObject doubleButton;
	[SerializeField] private Button autoSpinPlusBtn;
	[SerializeField] private Image autoSpinPlusBtnHide;  //For adding opacity image
	[SerializeField] private Button autoSpinMinusBtn;
	[SerializeField] private Image autoSpinMinusBtnHide;  //For adding opacity image
	public GameObject StopButton;

	public Text paidAmt;
	public Text winLabel;
	public Text previousResultsLabel;
	public Text balanceLabel;
	public Text playerIDLabel;
	public Text ReloginLabel;
	internal double arrivedBalance;

	public string num = "0";
	private string winAmt = "0";
	private bool bIsnewBet = true;
	/// <summary>
	/// Smallest stake sendBetsInfo accepts: it will not spin when balance plus table total is below
	/// this.
	/// </summary>
	private double minBetAmount = 2;
	private string loadLevelLabel = "ERoulette";
	/// <summary>
	/// One slot per number index, 0 to 37, holding the share of all current bets that falls on that
	/// number; each bet's amount is split equally over the numbers getnos returns for it.
	/// </summary>
	private double[] doublearrbets = new double[38];
	/// <summary>
	/// Cap on any single number's accumulated share in doublearrbets, checked when a chip is placed
	/// and before doubling.
	/// </summary>
	private double STRAIGHTMAX = 10000;
	private double OUTSTRAIGHTMAX = 50000;
	private string comment = "1";

	public Transform ballPosition;

	private bool individualMaxFlag;
	private bool totalMaxFlag;


	public AudioClip clipSound;
	public AudioClip SpinSounds;
	protected Vector3 baseBallPosition;
	private NERBallSpeedManager ballManager;
	protected int numWheelStopMoving;
	private int nInnerWheel;

	/// <summary>
	/// Filled by addNeighbourBets: keys are neighbour region names parsed as ints, values are
	/// comma-separated indexes into betRegions.
	/// </summary>
	private IDictionary<int, string> numberNames = new Dictionary<int, string>();
	/// <summary>
	/// Past results shown in previousResultsLabel, oldest first, trimmed to 15 by AppendPrevResult.
	/// </summary>
	private LinkedList<string> pr = new LinkedList<string>();
	/// <summary>
	/// Hand IDs of settled spins, newest first; CheckIfWheelHasStop treats an ID already in here as
	/// a lost connection.
	/// </summary>
	private LinkedList<string> handslist = new LinkedList<string>();
	private bool bIsRebet;
	public bool bIsSpAmRoulette;

	/// <summary>
	/// Auto-spin count; the plus and minus buttons step it through 10, 25, 50, 100 and 200, and
	/// each auto spin takes one off.
	/// </summary>
	private int noofautospins = 10;
		private float tot;
		private bool totflag;
	/// <summary>
	/// Set when a spin settles and cleared by replay, clear, removal, double or a new chip; while
	/// set, the previous round's entries are still in allBets with their chips hidden, ready for
	/// Rebet.
	/// </summary>
	private bool bIsRebetNSpinOn ;

	private bool isAutoSpinReplayButton ;
	private bool isWindowopend;

	private double tempDBalance;
    public bool isRefreshChips;
	public GameObject RefreshButton;
	private double refreshAmt;
	private bool isRefreshTaken;

	public GameObject m_gRulesWindow;

	public GameObject AlertBox;
	private GameObject AlertLabel;
	public Text alert;
	private GameObject[] m_gDisableClick;
	private GameObject[] m_gBetRegion;
	private GameObject m_gHistory;
	public Text m_lBallPosLabel;
	public Text m_lPlayLabel;
	public Text m_lWonLabel;
	public Text m_lNoLabel;
	public Text m_lHandIDLabel;
	public string m_sBallPos;
	public string m_sWon;
	public string m_sHandID;
	private int flag;
	private int count;

	private const int OTHERBETS = 0;
	private const int STRAIGHT = 1;
	private const int SPLIT = 2;
	private const int STREET = 3;
	private const int CORNER = 4;
	private const int FIVE = 5;
	private const int LINE = 6;
	private const int DOZEN = 7;
	private const int COLUMN = 8;
	private const int NEIGHBOUR = 10;

	public GameObject m_gBalanceBet;
	public Transform ChipbetPos;
	private Transform placement;
	[SerializeField]
	private NERAllBets[] betRegions;

	[SerializeField] private Button MenuButton;
	[SerializeField] private Button ButtonHistory;
	[SerializeField] private Button ButtonRules;
	[SerializeField] private Button ButtonClose;
	[SerializeField] private Button historybtn;
	[SerializeField] private Button rulesbtn;
	[SerializeField] private Button closebtn;
	[SerializeField] private GameObject raycastMenu;
	public bool isWheelRotating;
	public GameObject m_CUICamera;
	private bool isleavetable;
	private bool isinvalidres;
	private bool isNetworkAlertShown;
	private bool isleavetableClick;
	private bool isrefreshcame;
	public Text hid;
	public Transform ChipObj;
	public Transform pfChipPlaced;
	public GameObject otherScript;
	private BingoAtlas bingoAtlas;

	private UnityEngine.UI.Toggle m_Toggle;

	public Text payoutforstraight;
	public Text payoutforsplit;
	public Text payoutforstreet;
	public Text payoutforcorner;
	public Text payoutfordozen;
	public Text payoutforevenodd;
	public Text payoutforsix;
	public GameObject androidIcon;
	public Text autospinvalue;
	public Text appMessage;
	public GameObject m_gUICam;
	public bool isautoplay;
	/// <summary>
	/// While true, chip placement, removal, doubling and Rebet are ignored; it covers the pause
	/// between a settled auto spin and the next automatic replay.
	/// </summary>
	public bool autowaittime;
	private bool isrebetforauto;
	private bool afterStopClick;
	private bool toolStatus;
	[SerializeField] private GameObject tooltip;

	public Canvas parentCanvas;
	private DG.Tweening.Tween historyBtnTween;
	private DG.Tweening.Tween rulesBtnTween;
	private DG.Tweening.Tween closeBtnTween;
	/// <summary>
	/// Records whether the spin button was showing when history or rules opened, so closing the
	/// window restores the spin, clear and double buttons only in that case.
	/// </summary>
	private bool spinflag;
	public int alertType;
	private Coroutine alertBoxHiding;
		private float aspect;
		private int countaspect;

	private string wheelResult;
	private string handid;
	private string winamount;
	private bool isButtonClickExit;
	/// <summary>
	/// Where the next chip image goes; InstantiateChip raises it by 0.01 in y after each chip, so
	/// callers must set it to the stack's base before drawing a stack.
	/// </summary>
	private Vector3 chipPos = Vector3.zero;
	private static int HashId = -1;

	private void setIsAutoPlay(bool flag) {
		isautoplay = flag;
	}

	public bool getIsAutoPlay() {
		return isautoplay;
	}

	/// <summary>
	/// Appends one row to the five history columns: ball position, table total, win, running row
	/// number and hand ID. After the first row, flag adds an extra line break to each column first,
	/// so rows are separated by a blank line. The ball and win strings are then emptied.
	/// </summary>
	public void HistoryContent(){
		count++;
		if(flag!=0){
			m_lBallPosLabel.text+= "\n";
			m_lPlayLabel.text+= "\n";
			m_lWonLabel.text+= "\n";
			m_lNoLabel.text+= "\n";
			m_lHandIDLabel.text+= "\n";
		}
		m_lBallPosLabel.text+= "\n"+m_sBallPos;
		m_lPlayLabel.text+= "\n"+totalBet;
		m_lWonLabel.text+= "\n"+m_sWon;
		m_lNoLabel.text+= "\n"+count;
		m_lHandIDLabel.text+= "\n"+m_sHandID;
		m_sBallPos="";
		m_sWon="";
		flag=1;
	}

	public double getDBalance(){
		return dBalance;
	}
	/// <summary>
	/// Refuses while a refresh amount waits for acceptance. Opening history closes rules first, so
	/// only one window is up, and the UI camera moves to depth 2 to draw over the table. In replay
	/// state only the replay button is hidden; otherwise clear, double and spin are hidden and
	/// their effects are stopped.
	/// </summary>
	public void ShowHistory()
	{

		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount",1);
			return;
		}
		if (isWindowopend == true) {
			HideRules();	
		}
		if (spinButton.active) {
			spinflag = true;
		} else {
			spinflag = false;
		}
		isWindowopend=true;
		m_gHistory.SetActive(true);
		m_CUICamera.GetComponent<Camera> ().depth = 2;
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.transform.DOPause ();
			rebetButton.transform.localScale = Vector3.one;
			rebetButton.SetActive (false);
			stopBlinkRebetButton ();
		}
		else if (bIsRebetNSpinOn==false)
		{
			clearButton.SetActive(false);
			doubleButton.transform.DOPause ();
			doubleButton.GetComponent<BlinkEffect> ().StopBlinkEffect ();
			doubleButton.GetComponent<tweenButton> ().StopTweening ();
			doubleButton.SetActive (false);
			stopBlinkspinButton ();
		}
	}

	/// <summary>
	/// Undoes ShowHistory. In replay state the replay button returns with its looping scale pulse
	/// and sprite blink. Otherwise clear, double and spin return only if spinflag says spin was
	/// visible. Camera depth goes back to 1.
	/// </summary>
	public void HideHistory()
	{
		m_gHistory.SetActive(false);
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.SetActive (true);
			rebetButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1f), .5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
			StartCoroutine ("blinkRebetButton");//rebetButton
		}
		else if (spinflag)
		{
			clearButton.SetActive(true);
			doubleButton.SetActive (true);
			doubleButton.GetComponent<BlinkEffect> ().StartBlinkEffect ();
			doubleButton.GetComponent<tweenButton> ().StartTweening ();
			spinButton.SetActive(true);
			StartCoroutine ("blinkspinButton");
		}
		isWindowopend=false;
		m_CUICamera.GetComponent<Camera> ().depth = 1;
	}


	/// <summary>
	/// Runs until StopCoroutine stops it by name, because timer1 is never reduced; it must be
	/// started with the string overload for stopBlinkspinButton to reach it.
	/// </summary>
	private IEnumerator blinkspinButton()
	{   float timer1 = 0f;
		timer1 += Time.deltaTime;

		while (timer1 > 0f) {
			yield return null;
		}
	}
	private void stopBlinkspinButton()
	{
		if (spinButton.activeSelf == true) {
			StopCoroutine ("blinkspinButton");
			spinButton.SetActive(false);
		}
	}
	/// <summary>
	/// Swaps the replay button between two atlas sprites every 0.2 seconds until
	/// stopBlinkRebetButton stops it by name.
	/// </summary>
	private IEnumerator blinkRebetButton()
	{   float timer1 = 0f;
		timer1 += Time.deltaTime;

		while (timer1 > 0f) {
			rebetButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("replaybtn1");
			yield return new WaitForSeconds (0.2f);
			rebetButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("replaybtn2");
			yield return new WaitForSeconds (0.2f);
		}
	}
	/// <summary>
	/// Acts only when the button is active. It stops the blink, pauses the DOTween scale loop and
	/// resets the scale, so the button reappears at normal size.
	/// </summary>
	private void stopBlinkRebetButton()
	{
		if (rebetButton.activeSelf == true) {
			StopCoroutine("blinkRebetButton");
			rebetButton.transform.DOPause ();
			rebetButton.transform.localScale = Vector3.one;
			rebetButton.SetActive(false);
		}
	}

	/// <summary>
	/// Mirrors ShowHistory for the rules window: history is closed first and the payout texts are
	/// refreshed before showing.
	/// </summary>
	public void ShowRules()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount",1);
			return;
		}
		if (isWindowopend == true) {
			HideHistory();			
		}
		if (spinButton.active) {
			spinflag = true;
		} else {
			spinflag = false;
		}
		updatePayoutsDetails();
		isWindowopend=true;
		m_gRulesWindow.SetActive(true);
		m_CUICamera.GetComponent<Camera> ().depth = 2;
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.SetActive (false);
			stopBlinkRebetButton ();		
		}
		else if (bIsRebetNSpinOn ==false)
		{ 
			clearButton.SetActive(false);
			doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect ();
			doubleButton.GetComponent<tweenButton> ().StopTweening ();
			doubleButton.transform.localScale = Vector3.one;
			doubleButton.SetActive (false);
			stopBlinkspinButton();
		}
	}

	public void HideRules()
	{
		m_gRulesWindow.SetActive(false);
		m_CUICamera.GetComponent<Camera> ().depth = 1;
		if (bIsRebetNSpinOn == true)
		{
			rebetButton.SetActive (true);
			rebetButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1f), .5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
			StartCoroutine ("blinkRebetButton");//rebetButton
		}
		else if (spinflag)
		{
			clearButton.SetActive(true);
			doubleButton.SetActive (true);
			doubleButton.GetComponent<BlinkEffect>().StartBlinkEffect ();
			doubleButton.GetComponent<tweenButton>().StartTweening ();
			spinButton.SetActive(true);
			StartCoroutine ("blinkspinButton");

		}
		isWindowopend=false;
	}

	/// <summary>
	/// Called from sendBetsInfo only when isWindowopend is set; when the rules window is not
	/// active, history is taken to be the open one.
	/// </summary>
	private void closeWindows(){
		if (m_gRulesWindow.activeSelf == true) {
			HideRules ();		
		} else {
			HideHistory ();			
		}
	}

	/// <summary>
	/// After a spin settles with auto-play off, swaps the stop button for the pulsing, blinking
	/// replay button.
	/// </summary>
	public void ToggleForStopButton() {
		if (m_Toggle.isOn == false) {
			StopButton.SetActive (false);
			rebetButton.SetActive (true);
			rebetButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1f), .5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
			StartCoroutine ("blinkRebetButton");
		}
	}

	/// <summary>
	/// Publishes Instance before any Start runs and asks for full screen at the current display
	/// resolution; a failure there is ignored.
	/// </summary>
	private void Awake() {
		Instance = this;
		try{
			Screen.SetResolution (Screen.currentResolution.width, Screen.currentResolution.height, true);
		}catch(System.Exception){

		}
	}
	private bool resultArrivedFlag;
	/// <summary>
	/// Finds scene objects by tag and name, so the NetworkManager, Disable and BetRegion tags and
	/// the HistoryWindow, BetRegion, Toggle, AlertBox and AlertMsg objects must exist. Auto-play
	/// starts off, with minus disabled at the floor of 10. Spin, clear, double, replay and refresh
	/// start hidden, the balance read begins, and the neighbour table and per-number totals are set
	/// up.
	/// </summary>
	protected override void Start() {
		results = (NERShowResults)FindObjectOfType(typeof(NERShowResults));
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
		networkManager = GameObject.FindGameObjectWithTag ("NetworkManager").GetComponent<NetworkManager> ();

		m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");

		m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
		m_gHistory = GameObject.Find("HistoryWindow");
		m_gHistory.SetActive(false);

		allBets = new SFSArray();
		allBetsInfo = new List<betInfo>();
		placement = GameObject.Find("BetRegion").transform;
		ballManager = ballPosition.parent.GetComponent<NERBallSpeedManager>();
		maxTotalBetLimit = 1000000;
		bIsSpAmRoulette = true;

		try{
			m_Toggle = GameObject.Find("Toggle").GetComponent<Toggle>();
			m_Toggle.onValueChanged.AddListener(delegate {
				ToggleValueChanged (m_Toggle);
			});
		}catch(System.Exception e){
			e.ToString();
		}

		m_Toggle.isOn = false;
		autospinvalue.text = noofautospins.ToString();
		autoSpinMinusBtn.interactable = false; //Disable decremnet when auto spin count less than 10
		autoSpinMinusBtnHide.enabled = true;
		stopBlinkspinButton();

		clearButton.SetActive(false);
		doubleButton.SetActive (false);
		doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect();
		doubleButton.GetComponent<tweenButton> ().StopTweening ();

		doubleButton.transform.localScale = Vector3.one;

		GetComponent<AudioSource>().clip = clipSound;
		playerIDLabel.text = networkManager.userID;
		StartCoroutine(GetBalance());
		m_gRulesWindow.SetActive(false);
		HashId = this.GetHashCode();
		RefreshButton.SetActive(false);
		stopBlinkRebetButton ();

		try{
			AlertBox = GameObject.Find("AlertBox");
			AlertLabel = GameObject.Find("AlertMsg");
		}catch(System.Exception){
		}
		hideAlertBox();
		initmaxbets();

		addNeighbourBets();

		MenuButton.gameObject.SetActive (false);
		StartCoroutine ("blinkspinButton");
		ButtonHistory.interactable = true;
		ButtonRules.interactable = true;
		MenuButton.gameObject.SetActive (false);
		ButtonHistory.gameObject.SetActive (true);	
		ButtonClose.gameObject.SetActive (true);	
		ButtonRules.gameObject.SetActive (true);
		androidIcon.gameObject.SetActive (true);
	
	}
	/// <summary>
	/// Zeroes every per-number share; called whenever the table is emptied so the straight cap
	/// starts fresh.
	/// </summary>
	private void initmaxbets(){
		for(int i=0;i<doublearrbets.Length;i++){
			doublearrbets[i] = 0;
		}
	}

	private void hideAlertBox(){
		alert.text = "";
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<UnityEngine.UI.Text>().text = "";
	}


	/// <summary>
	/// Also cancels the pending auto-hide started by showAlertBox.
	/// </summary>
	public void HideAlertBoxDirectly() {
		StopCoroutine (alertBoxHiding);
		alert.text = "";
		AlertBox.SetActive(false);
		AlertLabel.GetComponent<UnityEngine.UI.Text> ().text = "";
	}

	/// <summary>
	/// Types 1 and 3 hide themselves after two seconds; other types, such as 2 used for network
	/// messages, stay until hidden. A new message overwrites the text of any earlier one.
	/// </summary>
	private void showAlertBox(String msg,int type){
		alert.text = "Alert !";
		alertType = type;
		AlertBox.SetActive(true);
		AlertLabel.GetComponent<UnityEngine.UI.Text>().text =  msg;
		if (type == 1 || type == 3) {
			alertBoxHiding = StartCoroutine(HideAlert());
		}
	}

	private IEnumerator HideAlert(){
		yield return new WaitForSeconds(2);
		hideAlertBox();
	}

	/// <summary>
	/// Re-enables every Button under objects tagged Disable and reactivates every bet region found
	/// at Start; DisableClick below does the reverse.
	/// </summary>
	public void EnableClick() {
		foreach (GameObject obj in m_gDisableClick) {
			Component[] comps = obj.GetComponentsInChildren(typeof(UnityEngine.UI.Button));
			foreach(UnityEngine.UI.Button but in comps)
			{
				but.enabled = true;	
			}
		}

		foreach (GameObject Bet in m_gBetRegion) {
			Bet.SetActive(true);
		}
	}
	public void DisableClick() {
		foreach (GameObject obj in m_gDisableClick) {
			Component[] comps = obj.GetComponentsInChildren(typeof(UnityEngine.UI.Button));
			foreach(UnityEngine.UI.Button but in comps)
			{
				but.enabled = false;	
			}
		}

		foreach (GameObject Bet in m_gBetRegion) {
			Bet.SetActive(false);
		}
	}

	/// <summary>
	/// Keys 0 to 36 each list five indexes, the key among them; keys 37, 38 and 39 list 12, 8 and
	/// 17. Dictionary.Add throws on a repeated key, so this must run once per instance.
	/// </summary>
	private void addNeighbourBets(){
		numberNames.Add(0,"0,3,15,26,32");
		numberNames.Add(1,"1,14,16,20,33");
		numberNames.Add(2,"2,4,17,21,25");
		numberNames.Add(3,"0,3,12,26,35"); 
		numberNames.Add(4,"2,4,15,19,21");
		numberNames.Add(5,"5,10,16,23,24");
		numberNames.Add(6,"6,13,17,27,34");
		numberNames.Add(7,"7,12,18,28,29");
		numberNames.Add(8,"8,10,11,23,30");
		numberNames.Add(9,"9,14,18,22,31");
		numberNames.Add(10,"5,8,10,23,24");
		numberNames.Add(11,"8,11,13,30,36");
		numberNames.Add(12,"3,7,12,28,35");
		numberNames.Add(13,"6,11,13,27,36");
		numberNames.Add(14,"1,9,14,20,31");
		numberNames.Add(15,"0,4,15,19,32");
		numberNames.Add(16,"1,5,16,24,33");
		numberNames.Add(17,"2,6,17,25,34");
		numberNames.Add(18,"7,9,18,22,29");
		numberNames.Add(19,"4,15,19,21,32");
		numberNames.Add(20,"1,14,20,31,33");
		numberNames.Add(21,"2,4,19,21,25");
		numberNames.Add(22,"9,18,22,29,31");
		numberNames.Add(23,"5,8,10,23,30");
		numberNames.Add(24,"5,10,16,24,33");
		numberNames.Add(25,"2,17,21,25,34");
		numberNames.Add(26,"0,3,26,32,35");
		numberNames.Add(27,"6,13,27,34,36");
		numberNames.Add(28,"7,12,28,29,35");
		numberNames.Add(29,"7,18,22,28,29");
		numberNames.Add(30,"8,11,23,30,36");
		numberNames.Add(31,"9,14,20,22,31");
		numberNames.Add(32,"0,15,19,26,32");
		numberNames.Add(33,"1,16,20,24,33");
		numberNames.Add(34,"6,17,25,27,34");
		numberNames.Add(35,"3,12,26,28,35");
		numberNames.Add(36,"11,13,27,30,36");
		numberNames.Add(37,"5,10,8,11,13,16,23,24,27,30,33,36");
		numberNames.Add(38,"1,6,9,14,17,20,31,34");
		numberNames.Add(39,"0,2,3,4,7,12,15,18,19,21,22,25,26,28,29,32,35");
	}

	/// <summary>
	/// Linear scan over the dictionary. An unknown key returns an empty string, which
	/// NeighbourbetsList splits into one empty part that int.Parse then throws on.
	/// </summary>
	private string getNumbersList(int keyPos){
		string list = "";
		foreach (KeyValuePair<int, string> v in numberNames) {
			if (v.Key == keyPos) {
				list = v.Value;
				break;
			}
		}
		return list;
	}

	/// <summary>
	/// Waits 0.01 seconds before reading DRealChips. It splits the value into integer and fraction
	/// and shows their sum with at least two integer digits and two decimals, so 5.5 shows as
	/// 05.50.
	/// </summary>
	IEnumerator GetBalance()
	{
		float time=0;
			yield return new WaitForSeconds(0.01f);
				time+=Time.deltaTime;
				double_dBalance = networkManager.DRealChips;
				dBalance = (int)double_dBalance;
				fractdBalance = double_dBalance - dBalance;
				balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance);
	}

	/// <summary>
	/// Handles flags set elsewhere inside the frame loop: a result reply, a refresh offer, and an
	/// invalid reply that quits. It re-places the wheel when the aspect changes, which always
	/// happens on the first frame because aspect starts at 0. It takes the D, C and Enter shortcuts
	/// only when the matching button is active, and keeps a visible tooltip under the mouse.
	/// </summary>
	private void Update() {
		if (aspect != Camera.main.aspect) {
			countaspect++;
			aspect = Camera.main.aspect;
			SetWheelPosition ();
		}

		if (Input.GetKeyDown (KeyCode.D) && doubleButton.active)
			DoubleBet ();
		//Keyboard Clearing
		if ((Input.GetKeyDown (KeyCode.C)) && clearButton.active) {
			ClearAllBet ();
		}

		if ((Input.GetKeyDown (KeyCode.Return)||Input.GetKeyDown (KeyCode.KeypadEnter))) {
			if (spinButton.active) {
				sendBetsInfo ();
			}
		}
		if (resultArrivedFlag) {
			resultArrivedFlag = false;
			resultAction (wheelResult, winamount, handid);
		}
		if (isrefreshcame) {
			isrefreshcame = false;
			strtBlinkRefresh ();
		}
		if (isinvalidres) {
			isinvalidres = false;
			quitApplicationHere ();
		}
	//for tooltip
		if(toolStatus){
				Vector2 movePos;

				// Converts the mouse's screen position into the canvas's local space through its
				// camera and then back to world space, so the tooltip follows the cursor on a
				// camera-rendered canvas.
				RectTransformUtility.ScreenPointToLocalPointInRectangle(parentCanvas.transform as RectTransform, Input.mousePosition, parentCanvas.worldCamera, out movePos);
				Vector3 vPosition = parentCanvas.transform.TransformPoint(movePos);
				tooltip.transform.position = vPosition;

		}
	}

		/// <summary>
		/// Picks the wheel panel's x from the aspect ratio: 16:9, about 1.78, gives 0.97; 1.6 gives
		/// 0.9; 1.5 gives 0.86; narrower screens get 0.8. The ball's world position is re-read
		/// after each move, and StartWheelRotation resets the ball to it every spin.
		/// </summary>
		private void SetWheelPosition(){
			
			float size = Camera.main.aspect;
			if (Camera.main.aspect >= 1.7f) {
				wheelPanel.localPosition = new Vector3 (0.97f, -3.8f, 1.2f); 
				SetBallPosition ();
			} else if(Camera.main.aspect >= 1.6f) {
				wheelPanel.localPosition = new Vector3 (0.9f, -3.8f, 1.2f); 
				SetBallPosition ();
			}else if(Camera.main.aspect >= 1.5f){
				wheelPanel.localPosition = new Vector3 (0.86f, -3.8f, 1.2f); 
				SetBallPosition ();
			}else{
				wheelPanel.localPosition = new Vector3 (0.8f, -3.8f, 1.2f); 
				SetBallPosition ();
			}
		}

		private void SetBallPosition(){
			
			baseBallPosition = ballPosition.position;
		}

	/// <summary>
	/// Polls the socket every physics step and clears the base wheel's final-rotation flag as soon
	/// as it is raised.
	/// </summary>
	void FixedUpdate () {
		checkNetWork ();
		if (baseWheel.getFinalRotationFlag()) 
		{
			baseWheel.setFinalRotationFlag(false);
		}
	}

	/// <summary>
	/// The isNetworkAlertShown latch is never cleared, so the alert and the return to login happen
	/// only the first time the socket is seen closed.
	/// </summary>
	void checkNetWork(){
		if(!SocketHandler.Inst.socketopen && !isNetworkAlertShown){                           
			isNetworkAlertShown = true;
			showAlertBox ("Please Wait Network is not Responding",2);
			networkManager.reLoadLoginScreen ();
		}
	}

	/// <summary>
	/// The same alert and login reload without the latch; used for unreadable results and repeated
	/// hand IDs.
	/// </summary>
	void checkNetWork1(){
		showAlertBox ("Please Wait Network is not Responding",2);
		networkManager.reLoadLoginScreen ();
	}

	/// <summary>
	/// Runs every check rather than stopping at the first, so several alerts can fire and the last
	/// one stays visible. It fails when the table total is at its limit, the balance is empty or
	/// below the chip, or the spot already holds its maximum. It also fails when the spot would
	/// stay under its minimum, worded as a balance problem if the balance itself is under the
	/// minimum. Example: minimum 10, 5 already on the spot, a 2 chip gives 7 &lt; 10, so it fails.
	/// </summary>
	private bool checkValidness(int bettype, string betpos, int minBet, int maxBet,double betAmt){
		bool isvalid = true;
		if (totalBet >= maxTotalBetLimit) {
			ShowTweenLabel("Max Bet Limit Reached!",3);
			isvalid = false;
		}
		if (dBalance <=0 || betAmt > dBalance) {
			ShowTweenLabel("Insufficient Balance To Place Bet",3);
			isvalid = false;
		}
		if (getBetAmtOnPos (bettype, betpos)+betAmt < minBet) {
			if (dBalance < minBet) {
				ShowTweenLabel("Insufficient Balance To Place Bet",3);
			}else{
				ShowTweenLabel("Minimum Bet Amount is :" + minBet,3);
			}
			isvalid = false;
		}
		if (getBetAmtOnPos (bettype, betpos) >= maxBet) {
			ShowTweenLabel("Maximum Bet Amount is :" +maxBet,3);
			isvalid = false;
		}
		return isvalid;
	}
	//it returns bet amount of the particular bettype and position comparing to all bets in the allBets array
	double getBetAmtOnPos(int bettype, string betPos){
		double amt = 0;
		SFSObject sfsobscs = new SFSObject ();
		// Sums every match rather than taking the first, so the result holds even if one spot has
		// several entries.
		for (int i = 0; i < allBets.Size (); i++) {
			sfsobscs = (SFSObject)allBets.GetSFSObject(i);
			if (betPos == sfsobscs.GetUtfString(betPosition) && bettype == sfsobscs.GetInt(betType)){
				amt += sfsobscs.GetDouble(betAmount);
			}
		}
		return amt;
	}

	/// <summary>
	/// Used for chips placed after a spin and for replays. If the balance cannot cover the last
	/// round's total, it alerts and empties the table; nothing is refunded, since bIsnewBet is
	/// false at both call sites.
	/// </summary>
	bool checkNclearReBet(){
		bool canReBet = false;
		if (dBalance < prevBetTotal) {
			ShowTweenLabel("Insufficient Balance to Replay",3);
			ClearAllBetOnTable();
		} else {
			canReBet = true;
		}
		return canReBet;
	}

	/// <summary>
	/// Empty override; this table uses the six-argument form further down.
	/// </summary>
	public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider, int _minBet, int _maxBet)
	{
	}

/// <summary>
/// Places the selected chip on every region listed for this neighbour region, each as its own bet
/// with that region's type, limits and server position. Every covered number goes through all the
/// checks separately, so some may be refused while others are placed.
/// </summary>
public override void AddSFSBetObject(NERAllBets betRegion){
		string[] neighbours = NeighbourbetsList (betRegion);
		foreach (string neighbour in neighbours) {
			int index = int.Parse (neighbour);
			AddSFSBetObject((int)betRegions[index].betType,betRegions[index].name,betRegions[index].transform.position, betRegions[index].minBetLimit, betRegions[index].maxBetLimit, betRegions[index].serverBetPos);
		}
	}

	/// <summary>
	/// Adds what is staked on each listed region; used for a neighbour region's tooltip.
	/// </summary>
	public double getNeighbourBetsAmt(NERAllBets betRegion){
		string[] neighbours = NeighbourbetsList (betRegion);
		double amt = 0;
		foreach (string neighbour in neighbours) {
			int index = int.Parse (neighbour);
			amt+=getBetAmtOnPos((int)betRegions[index].betType,betRegions[index].name);
		}
		return amt;
	}

	string[] NeighbourbetsList(NERAllBets betRegion){
		int pos = int.Parse (betRegion.name);
		string s = getNumbersList (pos);
		string[] arr = s.Split (',');
		return arr;
	}
	
	/// <summary>
	/// Places the selected chip, betAmt, on one spot. Nothing happens during the auto-play wait. A
	/// pending replay is charged and then cleared, so the chip starts a fresh table. The per-number
	/// cap and checkValidness run next. The amount is then trimmed to the spot maximum or the
	/// remaining balance and merged into an existing entry for the spot, or else appended as a new
	/// entry with its chip stack.
	/// </summary>
	public void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, int _minBet, int _maxBet, string _serverBetPos)
	{

		if (autowaittime) {
			return;
		}

		// Rebet charges the previous total and sets bIsnewBet, so ClearAllBet's table clear
		// refunds that same amount and removes every entry.
		if (bIsRebetNSpinOn) {		
			Rebet ();
			ClearAllBet ();		
		}

		// Example: a 100 chip on a split puts 50 on each of two numbers; if either already holds
		// 9960, the sum passes 10000 and the chip is refused.
		if(checkMaxBetForStraightBets(getnos(_betType,int.Parse(_betPos)),betAmt)){
			ShowTweenLabel ("Straight play should be less than "+STRAIGHTMAX,3);
			return;
		}
		winLabel.text = "";
		bool isValidBet = checkValidness(_betType,_betPos,_minBet,_maxBet,betAmt);
		if (!isValidBet) {
			return;
		}




		// After a spin bIsnewBet is false and the last round's entries remain in allBets. The
		// first new chip either re-charges their total and keeps them, or clears them when the
		// balance is short.
		if (!bIsnewBet)
		{
			if (checkNclearReBet ()) {
				totalBet = prevBetTotal;
				prevBetTotal = 0;
				dBalance -= totalBet;
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
			} else {
				prevBetTotal = 0;
				bIsnewBet = true;
				bIsRebetNSpinOn = false;
			}
		}

		double amt = betAmt;

			// Example: with balance 30, nothing on the spot and minimum 10, a 50 chip becomes a 30
			// bet; with balance 8 it is refused, because 0 + 8 is not above 10.
			if (amt > _maxBet) {
				amt = _maxBet;
				ShowTweenLabel("Max Bet Limit Reached!",3);
			}
			if (amt > dBalance) {
				if (getBetAmtOnPos (_betType, _betPos) + dBalance > _minBet) {
					amt = dBalance;
				}else{
					ShowTweenLabel("Insufficient balance to play",3);
					return;
				}
			}
			// True means an existing entry for this spot was updated or the chip was refused; in
			// both cases nothing more is added here.
			if (CheckForOverrideBet (_betPos, _betType, amt, _maxBet, _betPosition)) {
				return;
			}
		// Checked before adding, so on this path the table total never passes maxTotalBetLimit.
		if (totalBet + amt > maxTotalBetLimit) {
			ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip",3);
			return;
		}
		totalBet += amt;

			if (totalBet > maxTotalBetLimit) {
				amt = maxTotalBetLimit - (totalBet - amt);
				totalBet = maxTotalBetLimit;
				bIsTableMaxBetLimit = true;
				ShowTweenLabel("Max Bet Limit Reached!",3);
			}
		
			GetComponent<AudioSource>().clip = clipSound;
			GetComponent<AudioSource>().Play ();

			totalBetLabel.text = "" + totalBet;
			dBalance -= amt;
			// Records the per-number shares for the straight cap; RemoveBet takes the same shares
			// back out.
			int[] numbersAffected = getnos (_betType, int.Parse (_betPos));
			updateBetamounts (numbersAffected, amt);
			balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance);
		
			// The amount is drawn as a stack of chip images, so an amount with no single matching
			// chip sprite still gets chips.
			chipPos = _betPosition;
			List<Transform> newChips = new List<Transform> ();
			foreach (double cb in FindChips (amt)) {
				newChips.Add (InstantiateChip (cb, pfChipPlaced));
			}
			// The chip list is added at the same index as the SFSObject added below, keeping
			// allBetsInfo and allBets aligned.
			allBetsInfo.Add (new betInfo (newChips, null, _maxBet));
			SFSObject sfsobjc = new SFSObject();
			sfsobjc.PutInt(betType, _betType);
			sfsobjc.PutUtfString(betPosition, _betPos);
			sfsobjc.PutUtfString(betServerPosition, _serverBetPos);
			sfsobjc.PutDouble(betAmount, amt);
			sfsobjc.PutInt(maxbetlimit,_maxBet);
			allBets.AddSFSObject(sfsobjc);
			// The first chip of a round reveals spin, clear and double and hides the replay
			// button.
			if(!spinButton.active){
				clearButton.SetActive(true);
				spinButton.SetActive (true);
				doubleButton.SetActive (true);
				doubleButton.GetComponent<BlinkEffect> ().StartBlinkEffect ();
				doubleButton.GetComponent<tweenButton> ().StartTweening ();
				stopBlinkRebetButton ();
			}
	}
	/// <summary>
	/// True when adding an equal share of betamt to any covered number would push its total over
	/// STRAIGHTMAX, with both values rounded to two places; the loop stops at the first such
	/// number.
	/// </summary>
	private bool checkMaxBetForStraightBets(int[] betson,double betamt){
		bool retValue = false;
		double betpos = (double)betson.Length;
		double amoutOnEach = betamt/betpos;
		for (int i = 0; i < betson.Length; i++) {
			if(retValue)
				break;
			if((Utils.getCustomRoundedNumber(doublearrbets[betson[i]],2)+Utils.getCustomRoundedNumber(amoutOnEach,2))-STRAIGHTMAX > 0){
				retValue = true;
			}
		}
		return retValue;
	}

	/// <summary>
	/// Splits amt equally: a dozen bet of 60 adds 5 to each of its 12 numbers.
	/// </summary>
	private void updateBetamounts(int[] betson,double amt){
		double amtOnEach = amt / betson.Length;
		for (int i = 0; i < betson.Length; i++) {
			doublearrbets [betson [i]] = doublearrbets [betson [i]] + amtOnEach;
		}
	}
	/// <summary>
	/// Looks for an entry with the same position and type; with none it returns false and the
	/// caller appends a new entry. If one is found, it refuses (returns true) when the entry is at
	/// its maximum, the table-limit flag is set, or the merged amount would pass the table limit or
	/// the spot maximum. Otherwise it charges the chip, adds its shares, redraws the stack for the
	/// merged amount and writes that amount into the entry. Example: 40 plus a 50 chip gives 90,
	/// drawn as 50, 10, 10, 10, 10.
	/// </summary>
	bool CheckForOverrideBet(string _betPos, int _betType,double amt,int _maxBet,Vector3 _betPosition)
	{
		double holdAmount = 0;
		individualMaxFlag = false;
		totalMaxFlag = false;
		double tempTotalBet = totalBet;
		double uptoMax = 0;
		SFSObject sfsobjc = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++)
		{
			uptoMax = 0;
			sfsobjc = (SFSObject)allBets.GetSFSObject(i);
			if (_betPos == sfsobjc.GetUtfString(betPosition) && _betType == sfsobjc.GetInt(betType))
			{
				if (sfsobjc.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit)
				{
					ShowTweenLabel("Max Bet Limit Reached!",3);
					return true;
				}
				double tempAmt = amt;
				holdAmount = sfsobjc.GetDouble(betAmount);
				amt += sfsobjc.GetDouble(betAmount);
				if (amt + tempTotalBet > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Total Max Bet Limit With This Chip, So Try With Another Chip!",3);
					return true;
				}
				if (amt > maxTotalBetLimit)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!",3);
					return true;
				}
				if (amt > _maxBet)
				{
					ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!",3);
					return true;
				}

				tempTotalBet += tempAmt; //To update totalbet
				if (tempTotalBet > maxTotalBetLimit)
				{
					if (individualMaxFlag == false)
					{
						uptoMax = _maxBet - totalBet;
						amt = uptoMax + holdAmount;
					}
					ShowTweenLabel("amt" + amt+"TempAmt"+tempAmt +"totalBet"+totalBet+"holdAmount"+holdAmount , 3);

					totalBet =maxTotalBetLimit;
					bIsTableMaxBetLimit = true;
					totalMaxFlag = true;
				}
				else
				{
					totalBet = tempTotalBet;
				}



				if (individualMaxFlag == true)
				{
					dBalance -= tempAmt;
					int[] numbersAffected = getnos(_betType, int.Parse(_betPos));
					updateBetamounts(numbersAffected, tempAmt);
				}
				else
				{
					if (totalMaxFlag == true)
					{
						dBalance -= uptoMax;
						int[] numbersAffected = getnos(_betType, int.Parse(_betPos));
						updateBetamounts(numbersAffected, uptoMax);
						amt = amt;
					}
					else
					{
						dBalance -= tempAmt;
						int[] numbersAffected = getnos(_betType, int.Parse(_betPos));
						updateBetamounts(numbersAffected, tempAmt);
					}
				}

				balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance);
				totalBetLabel.text = "" + totalBet;
				// Old chips are destroyed before the stack is redrawn from the spot's base, and
				// allBetsInfo[i] is replaced so it stays aligned with entry i.
				removePlacedChips(allBetsInfo, i);

				chipPos = _betPosition;
				List<double> splitted = FindChips(amt);
				List<Transform>newChip = new List<Transform>();
				foreach(double splitamt in splitted){
					newChip.Add(InstantiateChip(splitamt,pfChipPlaced));
				}

				allBetsInfo[i] = new betInfo(newChip, null, _maxBet);

				sfsobjc.PutDouble(betAmount, amt);

				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play();
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Destroys the chip objects of entry i but leaves its list slot for the caller to overwrite;
	/// any exception is logged and swallowed.
	/// </summary>
	void removePlacedChips(List<betInfo> allBetsInfo, int i)
	{
		try{
			int count =0;
			foreach(Transform trans in allBetsInfo[i].chipsPlaced){
				count++;
					Destroy(trans.gameObject);
			}
		}catch(System.Exception){
			Debug.Log("while removing error");
		}
	}
	/// <summary>
	/// Draws a fresh stack for amt at chipPos and stores it at index i with the given maximum.
	/// </summary>
	void addChipsStack(List<betInfo> allBetsInfo, int i, double amt, int _maxBet)
	{
		List<double> splitterchips = new List<double>();
		splitterchips=FindChips(amt);
		List<Transform>AddNewChip = new List<Transform>();
		foreach(double mychip in splitterchips){
			
			AddNewChip.Add(InstantiateChip(mychip,pfChipPlaced));
		}
		allBetsInfo[i] = new betInfo(AddNewChip, null, _maxBet);
	}

	/// <summary>
	/// Finds the sprite in SpriteChips whose name is the amount's text, such as 500. First throws
	/// when no sprite has that name, so only values produced by FindChips should reach it. The chip
	/// is parented under the bet area, scaled and placed at chipPos, and chipPos is then raised for
	/// the next chip.
	/// </summary>
	Transform InstantiateChip(double betamt,Transform pfChip){
		Transform newChip = Instantiate(pfChip);
		newChip.GetComponent<Image>().sprite = SpriteChips.First(x => x.name.Equals(betamt.ToString()));
		newChip.SetParent(placement, false);
		newChip.localScale = new Vector3(1.5f, 1.5f, 1);
		newChip.position = chipPos;
		chipPos.Set (chipPos.x, chipPos.y + 0.01f, chipPos.z);
		newChip.localEulerAngles = new Vector3(0, 0, 0);
		return newChip;
	}
	/// <summary>
	/// Greedy split into chip values, largest first. After a chip is taken, j++ cancels the loop's
	/// j-- so the same value is tried again. Example: 17 gives 10, 5, 2. A leftover below 2 ends
	/// with one extra 2 chip, so 3 gives 2, 2 and 0 gives a single 2; only the picture changes, not
	/// the stored amount.
	/// </summary>
	List<double> FindChips(double betamt)
	{
		double[] arr_Chips = new double[]{2,5,10,50,100,500,1000,3000};
		List<double> betchips = new List<double>();
		for (int j = arr_Chips.Length - 1; j >= 0; j--)
		{
			if (betamt >= arr_Chips[j])
			{
				betchips.Add(arr_Chips[j]);
				betamt -= arr_Chips[j];
				if (betamt == 0){
					break;
				}
				j++;
			}
			else if(j == 0){
				betchips.Add(arr_Chips[j]);
				break;
			}
		}
		return betchips;
	}

	/// <summary>
	/// Shows the stake on a hovered region, summing every covered region for a neighbour bet;
	/// amounts of 1 or less show nothing. toolStatus makes Update keep the tooltip under the mouse.
	/// </summary>
	public void showToolTip(int _betType, string _betPos,Vector3 position,NERAllBets betRegion){
		if (_betType != NEIGHBOUR) {
			double amt = getBetAmtOnPos (_betType, _betPos);
			if (amt > 1) {
				tooltip.SetActive (true);
				tooltip.transform.position = position;
				tooltip.GetComponentInChildren<Text> ().text = "" + amt;
				toolStatus  = true;
			}
		} else {
			double amt = getNeighbourBetsAmt (betRegion);
			if (amt > 1) {
				tooltip.SetActive (true);
				tooltip.transform.position = position;
				tooltip.GetComponentInChildren<Text> ().text = "" + amt;
				toolStatus  = true;
			}
		}
	}
	public void hideToolTip(){
		if (toolStatus) {
			tooltip.SetActive (false);
			tooltip.GetComponentInChildren<Text> ().text = "";
			toolStatus  = false;
		}
	}

	/// <summary>
	/// Turns on the close camera and starts the wheel before setting the target, so wheel and ball
	/// are moving when told where to stop. A non-numeric result triggers the network alert and the
	/// return to login. A hand ID of 0 is kept as -----. Clearing clr lets AppendPrevResult add
	/// this spin's result once.
	/// </summary>
	private void resultAction(String wheelresult,String winamount,String handid){
		
		Camera CloseCamera =	m_CUICamera.GetComponent<NERCloseCam>().camPosition.GetComponent<Camera>();
		CloseCamera.enabled=true;
		StartWheelRotation();

		try{
		DestFinalWheelPosition(wheelresult);
		}catch(System.Exception){
				checkNetWork1 ();
		}
		wheelresult = "";

		winAmt = winamount;
		try{
		if (handid.Trim() != "0".Trim ()) {
			m_sHandID = handid;
		} else {
			m_sHandID = "-----";
		}
		}catch(Exception){
		}
		clr = false;
	}

	/// <summary>
	/// Dispatches on the en field. A place-bet reply without error stores ticket, result and win
	/// and raises resultArrivedFlag for Update; if reading those fields throws, it reloads login
	/// and the app quits on the next frame. A game-info event updates the network manager's wallet.
	/// A close-game event returns to the lobby only when the player asked to leave.
	/// </summary>
	internal void OnGameMoveResponse(JSONObject data){
		string init = data.GetField ("en").ToString().Trim('"');
		JSONObject gameDetails = data.GetField ("data");
		if (init == "ROULETTE_EUROPEAN_PLACE_BET") {
			if (!bool.Parse (data.GetField ("err").ToString()
				.Trim(Casino_Config.Inst.trim_char_arry))) {
				try {
					Debug.Log("111111111111111");
					handid = gameDetails.GetField("ticket_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
					Debug.Log("111111111111111");
					wheelResult = gameDetails.GetField("result_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
					Debug.Log("111111111111111");
					winamount =  gameDetails.GetField("total_win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry);
					Debug.Log("111111111111111");
					resultArrivedFlag= true;
				} catch (Exception) {
					Debug.Log("22222222222");
						checkNetWork1 ();
						isinvalidres=true;
				}
			} else {
				m_sHandID = "-----";
				ShowTweenLabel("Internal server problem occured please try again",1);
				bIsnewBet = true;
				// No spin starts, so the wheel flags sendBetsInfo set are dropped; ClearAllBet
				// refuses while they are on.
				bIsWheelRotating = false; isWheelRotating = false;
				ClearAllBet();
				ButtonHistory.interactable = true;
				ButtonRules.interactable = true;
				return;
			}
		} else if(init=="ROULETTE_EUROPEAN_GAME_INFO"){
			GS.Inst.LastScene_name = "ERoulette";
			NetworkManager.Instance.dRealChips = Double.Parse (gameDetails.GetField ("total_wallet").ToString()
				.Trim(Casino_Config.Inst.trim_char_arry));
		} else if(init=="ROULETTE_EUROPEAN_CLOSE_GAME"){
			loadLobby();
		}
	}

	/// <summary>
	/// Totals entries by server position, so two entries sent under the same key, say 5 and 10, go
	/// out as one value of 15; amounts are sent as float. An empty table sends nothing. The message
	/// carries the event name, user id, the AC flag, and data holding card_details and device type
	/// 2.
	/// </summary>
	public override void SendBetDetails(){
		Dictionary<string,float> cardArray = new Dictionary<string, float>();
		for (int j = 0; j < allBets.Size(); j++)
		{
			SFSObject sobjc = (SFSObject) allBets.GetSFSObject(j);
			string keyName = sobjc.GetUtfString(betServerPosition);
			float val = (float) sobjc.GetDouble (betAmount);
			if (cardArray.ContainsKey (keyName)) {
				cardArray [keyName] += val;
			} else {
				cardArray.Add (keyName, val);
			}
		}
		JSONObject cardobject = new JSONObject ();
		foreach (KeyValuePair<string,float> item in cardArray) {
			cardobject.AddField (item.Key, item.Value);
		}

		if (cardobject.Count > 0) {
			JSONObject values = new JSONObject ();
			values.AddField ("card_details", cardobject);
			JSONObject val = new JSONObject();
			val.AddField ("en","ROULETTE_EUROPEAN_PLACE_BET");
			val.AddField ("_id",GS.Inst._userData.Id);
			values.AddField ("device_type",2);
			val.AddField("data",values);
			val.AddField ("AC", true);
			Debug.Log (val.ToString ());

			SocketHandler.Inst.SendData (val);
		}
	}


	void sendPayoutRequest(){
	}

	#region wheelHasStopped

	/// <summary>
	/// Only the first argument is used. The inner wheel and the ball are both sent to that number,
	/// and it is kept as the history's ball position; int.Parse throws on a non-numeric result,
	/// which resultAction catches.
	/// </summary>
	public void DestFinalWheelPosition(string r1Pos,string r2Pos="",string r3Pos="")
	{
		nInnerWheel = int.Parse(r1Pos); 
		innerWheel.SetResult(int.Parse(r1Pos));
		ballManager.SetPosition(int.Parse(r1Pos));
		m_sBallPos = r1Pos;
		r1Pos = "";
	}
	#endregion
	/// <summary>
	/// True once this spin's result is appended; resultAction clears it.
	/// </summary>
	bool clr;
	/// <summary>
	/// At 15 held results the oldest is dropped before the new one goes in, so the label shows at
	/// most the last 15, joined as given.
	/// </summary>
	void AppendPrevResult()
	{
		if (clr) {
			return;
		}
		if (pr.Count > 14) {
			pr.RemoveFirst ();
		}
		pr.AddLast(results.previewsResult);
		previousResultsLabel.text = "";
		int i = 0;
		foreach (string r in pr) {
			if(i<15)
				previousResultsLabel.text += r;
			i++;
		}
		clr = true;
	}

	/// <summary>
	/// Starts a spin. In replay state the previous total is charged first, and if the balance
	/// cannot cover it the table is cleared and nothing is sent. It then does nothing while the
	/// wheel turns, with no chip selected, with no bets, or when balance plus stake is below 2.
	/// Otherwise it marks the wheel turning, sends the bets, collapses the menu tabs and hides the
	/// betting buttons; with auto-play on it uses up one auto spin.
	/// </summary>
	public void sendBetsInfo()
	{
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount", 1);
			return;
		}

		if (bIsRebetNSpinOn == true) {
			if (dBalance - totalBet >= 0){
			dBalance -= totalBet;
			balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance) ;
                
            }
			else{
				checkNclearReBet ();
				ShowTweenLabel("Not Enough Balance To Rebet",1);
				return;
			}
		}

		if (bIsWheelRotating || betAmt == 0 || allBetsInfo.Count == 0 || (dBalance + totalBet) < minBetAmount) {
			return;
		}
			
		results.ClearBet();
		winLabel.text = "";
		if (isWindowopend == true) {
			closeWindows ();		
		}
		bIsWheelRotating = true;
		isWheelRotating = true;
		SendBetDetails();
		// Setting isMenuClosed to false makes OpenButtonTabsInMenu take its closing branch, so the
		// tabs slide back rather than open.
		isMenuClosed = false;
		OpenButtonTabsInMenu();
		stopBlinkspinButton();

		if (noofautospins <= 10) { //Disable decrement when auto spin count less than 10
			autoSpinMinusBtn.interactable = false;
			autoSpinMinusBtnHide.enabled = true;
		}
		clearButton.SetActive(false);
		doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect ();
		doubleButton.GetComponent<tweenButton> ().StopTweening ();
		doubleButton.transform.localScale = Vector3.one;
		doubleButton.SetActive(false);
		ButtonHistory.interactable = false;
		ButtonRules.interactable = false;

		// When the count reaches 0 the stop button is hidden, so it is not offered for the last
		// auto spin.
		if (m_Toggle.isOn ==true) {
			noofautospins--;
			autospinvalue.text = noofautospins.ToString ();
			StopButton.SetActive (true);
            rebetButton.SetActive(false);
            m_Toggle.gameObject.SetActive(false);
			ButtonHistory.interactable  = false;
			ButtonRules.interactable = false;
			if(noofautospins<1){
				StopButton.SetActive (false);	
			}
			setIsAutoPlay (true);
		}
	}

	/// <summary>
	/// Steps down through 200, 100, 50 and 25 to 10, disabling itself at 10; ignored while
	/// auto-play is on. Example: 50 goes to 25, and 25 goes to 10.
	/// </summary>
	public void autoSpinMinus() {
		if (m_Toggle.isOn == false) {
			
			autoSpinPlusBtn.interactable = true; //When decremented enable increment
			autoSpinPlusBtnHide.enabled = false;

			if (noofautospins <= 25) {
				noofautospins = 10;
				autoSpinMinusBtn.interactable = false;
				autoSpinMinusBtnHide.enabled = true; //Disable decrement when it reaches 10
			} else if (noofautospins > 25 && noofautospins <= 50) {
				noofautospins = 25;
			} else if (noofautospins > 50 && noofautospins <= 100) {
				noofautospins = 50;
			} else if (noofautospins > 100 && noofautospins <= 200) {
				noofautospins = 100;
			} else {
				noofautospins = 10;
			}
			autospinvalue.text = noofautospins.ToString ();
		}
	}
	/// <summary>
	/// Steps up through 10, 25, 50, 100 and 200, disabling itself at 200; any value above that
	/// wraps to 10.
	/// </summary>
	public void autoSpinPlus(){
		if (m_Toggle.isOn == false) {
			
			autoSpinMinusBtn.interactable = true;
			autoSpinMinusBtnHide.enabled = false;

			if (noofautospins < 10) {
				noofautospins = 10;
			} else if (noofautospins >= 10 && noofautospins < 25) {
				noofautospins = 25;
			} else if (noofautospins >= 25 && noofautospins < 50) {
				noofautospins = 50;
			} else if (noofautospins >= 50 && noofautospins < 100) {
				noofautospins = 100;
			} else if (noofautospins >= 100 && noofautospins < 200) {
				noofautospins = 200;
				autoSpinPlusBtn.interactable = false; //Disable Increment when it reaches 200
				autoSpinPlusBtnHide.enabled = true;
			} else {
				noofautospins = 10;
			}
			autospinvalue.text = noofautospins.ToString ();
		}
	}
	void ToggleValueChanged(Toggle change) { 
	}

    //to start the wheel.
    public override void StartWheelRotation()
	{
		// Resets the ball to the start point from SetBallPosition, loops the spin sound and starts
		// the base wheel. Storing the stake in prevBetTotal and clearing bIsnewBet marks the round
		// as sent; ClearAllBetOnTable, DoubleBet and AddSFSBetObject read this to skip the refund
		// or to re-charge the stake.
		GetComponent<NERCloseCam> ().m_bGetBallPos = false;
		NERBaseRotation.m_bkeepRotating = false;
		GetComponent<AudioSource>().clip = SpinSounds;
		GetComponent<AudioSource>().Play();
		GetComponent<AudioSource>().loop = true;
		ballPosition.position = baseBallPosition;
		ballPosition.rotation = Quaternion.identity;
		ballManager.OnBallAddVelocity();
		baseWheel.StartRotating();
		prevBetTotal = totalBet;
		bIsnewBet = false;
	}

	/// <summary>
	/// lastBetChip is the 1-based index of the selected chip in betChips, 0 when none. The old chip
	/// is shrunk and made clickable again, and the new one is enlarged and made unclickable. The
	/// other AddChip methods follow the same pattern with indexes 2 to 8.
	/// </summary>
	public void AddChip2()
	{
		betAmt = 2;
		
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 1;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 1;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	public void AddChip5()
	{
		betAmt = 5;
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 2;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 2;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// The 10 chip is enlarged to 1.3 on every axis, unlike the others.
	/// </summary>
	public void AddChip10()
	{
		betAmt = 10;
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 3;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.30f,1.30f,1.30f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 3;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.30f,1.30f,1.30f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	public void AddChip50()
	{
		betAmt = 50;
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 4;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 4;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	public void AddChip100()
	{
		betAmt = 100;
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 5;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 5;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	public void AddChip500()
	{
		betAmt = 500;
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 6;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 6;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	public void AddChip1k()
	{
		betAmt = 1000;
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 7;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 7;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}
	/// <summary>
	/// Index 8, the largest value, matching the largest value FindChips can draw.
	/// </summary>
	public void AddChip3k()
	{
		betAmt = 3000;
		if(lastBetChip!=0){
			betChips[lastBetChip - 1].interactable = true;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(0.94f,0.80f,0.94f);
			lastBetChip = 8;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}else{
			lastBetChip = 8;
			GameObject.Find(betChips[lastBetChip - 1].name).transform.localScale = new Vector3(1.12f,1f,1.12f);
			betChips[lastBetChip - 1].interactable = false;
		}
	}

	/// <summary>
	/// Removes entries from the end until none remain, destroys every chip and clears allBetsInfo.
	/// The stake is refunded only while bIsnewBet is true, which is before this round was sent.
	/// prevBetTotal keeps the cleared total, and the per-number totals are reset.
	/// </summary>
	protected override void ClearAllBetOnTable() {
		int allBetSize = allBets.Size();
		int allBetSizenew = allBets.Size()-1;
		while(allBets.Size()!=0){
			allBets.RemoveElementAt(allBetSizenew);
			allBetSizenew = allBets.Size()-1;
		}
		foreach (betInfo binfo in allBetsInfo) {
			foreach (Transform trans in binfo.chipsPlaced) {
				Destroy(trans.gameObject);	
			}
		}
		allBetsInfo.Clear();
		if (bIsnewBet) {
			dBalance += totalBet;

			balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance);
		}
		prevBetTotal = totalBet;
		totalBet = 0;
		bIsTableMaxBetLimit = false;
		totalBetLabel.text = "";
		paidAmt.text = "";
		winLabel.text = "";
		hid.text = "";
		results.ClearBet();
		bIsRebetNSpinOn = false;
		stopBlinkspinButton();
		spinButton.SetActive(false);
		clearButton.SetActive(false);
		doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect ();
		doubleButton.GetComponent<tweenButton> ().StopTweening ();
		doubleButton.transform.localScale = Vector3.one;
		doubleButton.SetActive(false);

		try{
		bIsnewBet = true;
		}catch(Exception){
		}
		initmaxbets ();
	}

	private bool isMenuClosed = true;

	/// <summary>
	/// Toggles the history, rules and close tabs between open and collapsed places with staggered
	/// tweens; each toggle blocks menu clicks through ButtonClickable.
	/// </summary>
	private void OpenButtonTabsInMenu(){
		if (isMenuClosed) {
			historyBtnTween = historybtn.transform.DOLocalMoveY (-90,.55f, false).SetEase (Ease.OutBounce);
			rulesBtnTween 	= rulesbtn.transform.DOLocalMoveY (-137,.75f, false).SetEase(Ease.OutBounce);
			closeBtnTween 	= closebtn.transform.DOLocalMoveY(-183,1f,false).SetEase(Ease.OutBounce);
			isMenuClosed = false;
			Clickedcoroutine();
		} else {
			historybtn.transform.DOLocalMoveY (-30, 0.3f, false).SetEase(Ease.InBack);
			rulesbtn.transform.DOLocalMoveY (-30f, 0.45f, false).SetEase(Ease.InBack);
			closebtn.transform.DOLocalMoveY (-30f, 0.55f, false).SetEase(Ease.InBack);
			isMenuClosed = true;
			Clickedcoroutine();
		}
	}

	public void OpenMenu()
	{
		OpenButtonTabsInMenu();
	}

	public void Clickedcoroutine()
	{
		StartCoroutine("ButtonClickable");
	}
	/// <summary>
	/// Shows the raycast blocker for 0.55 seconds, then hides it.
	/// </summary>
	IEnumerator ButtonClickable()
	{
		float time = 0.55f;
		raycastMenu.SetActive (true);
		yield return new WaitForSeconds(time);
		raycastMenu.SetActive(false);
	}

	/// <summary>
	/// Hides the chips without destroying them, so the settled round's entries stay in allBets for
	/// Rebet, which shows them again through ResetAllBetInfo.
	/// </summary>
	private void ClearAllBetInfoForRebet(){
		foreach (betInfo binfo in allBetsInfo) {
			foreach (Transform trans in binfo.chipsPlaced) {
				trans.gameObject.SetActive (false);	
			}
		}
	}
	private void ResetAllBetInfo(){
		foreach (betInfo binfo in allBetsInfo) {
			foreach (Transform trans in binfo.chipsPlaced) {
				trans.gameObject.SetActive (true);	
			}
		}
	}

	/// <summary>
	/// If the hand ID has already been seen, the network alert runs instead of settlement.
	/// Otherwise it rounds and shows the win, writes history, sets the balance, appends the result,
	/// leaves the spinning state and arms replay. With auto-play on, the next replay starts three
	/// seconds later; otherwise a used-up count returns to 10. In either case the close camera is
	/// turned off half a second later.
	/// </summary>
	public override void CheckIfWheelHasStop() {
		ClearAllBetInfoForRebet ();
		if (handslist.Contains (m_sHandID.Trim ())) {

			
			ShowTweenLabel ("Network Disconnected", 1);
			checkNetWork1 ();
		} else {
			handslist.AddFirst (m_sHandID.Trim ());

			numWheelStopMoving++;

			int min = 0;

			if (!isAutoSpinReplayButton || numWheelStopMoving >= min) {

				if (bIsSpAmRoulette) {
					GetComponent<NERCloseCam> ().SetCamPosition ();
				}

				numWheelStopMoving = 0;
				// Example: 12.3456 becomes 12.35; a positive win is shown in green. double.Parse
				// throws if winAmt is empty.
				double x = double.Parse (winAmt);
				winAmt = Math.Round (x, 2) + "";
				m_sWon = winAmt;

				if (x > 0) {
					winLabel.text = "<color=#11F02EFF> You Won  : " + winAmt + "</color>";
				} else {
					winLabel.text = " You Won  : " + winAmt;
				}
				HistoryContent();
				// With no refresh pending the balance comes from arrivedBalance; otherwise
				// tempDBalance is used and the pending refresh is dropped.
				if (isRefreshChips == false) {
					double_dBalance = arrivedBalance;
					dBalance = (int)double_dBalance;
					fractdBalance = double_dBalance - dBalance;
				} else {
					double_dBalance = tempDBalance; // Refresh Request : Only Displays Before Bet amount - Assigning Back to Balance
					dBalance = (int)double_dBalance;
					fractdBalance = double_dBalance - dBalance;
					tempDBalance = 0;
					isRefreshChips = false;
				}

				balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance) ;

				AppendPrevResult ();
				if (afterStopClick && (m_Toggle.isOn == false) ) {
						            rebetButton.SetActive (true);
			            rebetButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1f), .5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
			            StartCoroutine ("blinkRebetButton"); //rebetButton
				}

				bIsWheelRotating = false;
				isWheelRotating = false;
				ToggleForStopButton ();
				bIsRebetNSpinOn = true;
				ButtonRules.interactable = true;
				ButtonHistory.interactable = true;
			    // During auto-play history and rules stay locked; otherwise the toggle, those
			    // buttons and the pulsing replay button come back.
			    if(noofautospins >= 1 && m_Toggle.isOn == true) {
					ButtonHistory.interactable = false;
					ButtonRules.interactable = false;
			    }
			    else {
  				m_Toggle.gameObject.SetActive(true);
				ButtonHistory.interactable = true;
				ButtonRules.interactable = true;
				rebetButton.SetActive (true);
			            rebetButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1f), .5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
			            StartCoroutine ("blinkRebetButton"); //rebetButton
			    }
				hid.text = "" + m_sHandID;
				m_sHandID = "";
				winAmt = "";
			}
			if (m_Toggle.isOn == true) {
				autowaittime = true;
				isAutoSpinReplayButton = true;
				StartCoroutine (startautoplay ());
				
			}
			else if (noofautospins == 0) {
				noofautospins = 10;
				autospinvalue.text = noofautospins.ToString();
			}
		}
		StartCoroutine ("stopCloseCam");
	}

	/// <summary>
	/// Waits three seconds, then replays and spins through sendAutoPlayBets.
	/// </summary>
	private IEnumerator startautoplay(){
		yield return new WaitForSeconds (3);
		sendAutoPlayBets ();
	}

	/// <summary>
	/// Disables the close-up camera half a second after the wheel stops.
	/// </summary>
	private IEnumerator stopCloseCam(){
		yield return new WaitForSeconds (.5f);
		gameObject.GetComponent<NERCloseCam> ().camPosition.GetComponent<Camera> ().enabled = false;
		stopCloseCamCR();
	}

	private void stopCloseCamCR(){
		StopCoroutine ("stopCloseCam");
	}
	public void ShowTweenLabel(string label,int type=1){
		showAlertBox (label,type);

	}
	/// <summary>
	/// Works only between spins: it turns the toggle off, shows the toggle and the pulsing replay
	/// button, and unlocks history and rules.
	/// </summary>
	public void stopautoplay(){
		
		if (isWheelRotating == false) {
			afterStopClick = true;
			StopButton.SetActive (false);
			m_Toggle.isOn = false;
			m_Toggle.gameObject.SetActive(true);
			rebetButton.SetActive (true);
			rebetButton.transform.DOScale (new Vector3 (1.24f, 1.24f, 1f), .5f).SetEase (Ease.Linear).SetLoops (-1, LoopType.Yoyo);
			StartCoroutine ("blinkRebetButton"); //rebetButton
			isAutoSpinReplayButton = true;
			if(!ButtonHistory.interactable){
			ButtonHistory.interactable = true;
			ButtonRules.interactable = true;
			}
		} else {
			ShowTweenLabel ("Please wait for wheel to stop!",1);
		}
	}
	/// <summary>
	/// Removes the bet on every region the neighbour region lists, one at a time.
	/// </summary>
	public void RemoveBet(NERAllBets betRegion){
		string[] neighbours = NeighbourbetsList (betRegion);
		foreach (string neighbour in neighbours) {
			int index = int.Parse (neighbour);
			RemoveBet((int)betRegions[index].betType,betRegions[index].name);
		}
	}

	/// <summary>
	/// Removes the first entry matching type and position, destroys its chips, and drops that index
	/// from both allBets and allBetsInfo. Its shares leave the per-number totals and the table
	/// total. Before a spin the amount is refunded; in replay state the remaining total is charged
	/// to the balance instead and the table becomes a new bet. An empty table hides spin, clear and
	/// double.
	/// </summary>
	public void RemoveBet(int _betType, string _betPos){
		if (autowaittime) {
			return;
		}
		SFSObject sfsobjc = new SFSObject();
		int index=0;
		bool isFound = false;
		for (int i = 0; i < allBets.Size(); i++) {
			sfsobjc = (SFSObject) allBets.GetSFSObject(i);
			if (sfsobjc.GetInt(betType)==_betType && sfsobjc.GetUtfString(betPosition)== _betPos)
			{
				if(!bIsRebetNSpinOn) {
					double partAmt = sfsobjc.GetDouble(betAmount);
					clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),partAmt);
				totalBet -= partAmt;
				totalBetLabel.text = "" + totalBet;
				dBalance += partAmt;
					balanceLabel.text = string.Format("{0:00.00}",dBalance + fractdBalance);
				}
				else {
					double partAmt = sfsobjc.GetDouble(betAmount);
					clearBetamountsArray(getnos(_betType,int.Parse(_betPos)),partAmt);
					totalBet -= partAmt;
					if (!bIsnewBet)
					{
						prevBetTotal = 0;
						dBalance -= totalBet;
						bIsnewBet = true;
						bIsRebetNSpinOn = false;
					}
					totalBetLabel.text = "" + totalBet;

				prevBetTotal = totalBet;
					balanceLabel.text = string.Format("{0:00.00}",dBalance + fractdBalance);
				
					}

				foreach (Transform trans in allBetsInfo[i].chipsPlaced) {
					Destroy(trans.gameObject);
				}
				index = i;
				isFound = true;
				break;
			}
		}

		if(isFound){
			
			allBets.RemoveElementAt(index);
			allBetsInfo.RemoveAt(index);
			if(bIsTableMaxBetLimit){
				bIsTableMaxBetLimit = false;
			}
		}

		try{
		if (allBets.Size() <= 0 || allBets == null) {
					stopBlinkspinButton();
					spinButton.SetActive (false);
					clearButton.SetActive(false);
					doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect ();
					doubleButton.GetComponent<tweenButton> ().StopTweening ();
					doubleButton.transform.localScale = Vector3.one;
					doubleButton.SetActive(false);
		}
		}catch(Exception){
		}
	}
	/// <summary>
	/// Refused while the wheel turns or a refresh waits; otherwise it empties the table and
	/// collapses the menu tabs.
	/// </summary>
	public void ClearAllBet()
	{
		if (isWheelRotating == true) {
			ShowTweenLabel("Please wait", 1);
			return;
		}
		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount", 1);
			return;
		}
		if (bIsWheelRotating == false) {
			initmaxbets ();
			ClearAllBetOnTable();
		}
		isMenuClosed = false;
		OpenButtonTabsInMenu();
	}

	void AnimateChipClear()
	{		
		StartCoroutine("WaitAndClear");
	}

	void RestorePreviousResults()
	{
		previousResultsLabel.text = "";
	}

	/// <summary>
	/// The zero wait defers the clear to a later frame.
	/// </summary>
	private IEnumerator WaitAndClear()
	{
		yield return new WaitForSeconds(0);
		ClearAllBetOnTable();
	}
	/// <summary>
	/// With auto-play still on and spins left, it lifts the wait and replays with isrebetforauto
	/// set, so Rebet goes straight on to spin. Otherwise it ends auto-play and resets a used-up
	/// count to 10.
	/// </summary>
	private void sendAutoPlayBets()
	{
		if (m_Toggle.isOn == true && noofautospins >= 1) {
			autowaittime = false;
			isrebetforauto=true;
			Rebet ();
		} else {
			if (noofautospins == 0) {
				noofautospins = 10;
				autospinvalue.text = noofautospins.ToString();
				m_Toggle.isOn = false;
			}
			autowaittime = false;
			setIsAutoPlay(false);
			isrebetforauto=false;
		}
	}

	/// <summary>
	/// Brings back the last round's bets: it charges their total, shows their hidden chips and the
	/// spin, clear and double buttons, and spins at once for auto-play. If the balance is short it
	/// stops auto-play and clears the table.
	/// </summary>
	public void Rebet() {
		if(autowaittime){
			return;
		}

		if (isRefreshChips)
		{
			ShowTweenLabel("Accept Refresh Amount", 1);
			return;
		}
		if (bIsWheelRotating == false) {
			
			

			if (dBalance - totalBet >= 0 )  {
				
				dBalance -= totalBet;
				balanceLabel.text = string.Format ("{0:00.00}", dBalance + fractdBalance);
				
				bIsnewBet = true;
				results.ClearBet ();
				bIsRebetNSpinOn = false;
				stopBlinkRebetButton();
				clearButton.SetActive(true);
				ResetAllBetInfo();
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play ();
				doubleButton.SetActive (true);
				doubleButton.GetComponent<BlinkEffect> ().StartBlinkEffect ();
				doubleButton.GetComponent<tweenButton> ().StartTweening ();
				spinButton.SetActive (true);
				StartCoroutine ("blinkspinButton");
				winLabel.text = "";
				hid.text = "";
				if(isrebetforauto){
					sendBetsInfo();
					isrebetforauto=false;
				}
			} else {
				ShowTweenLabel("Insufficient Balance",1);
				stopautoplay ();
				stopBlinkRebetButton ();
				ClearAllBet ();
				isrebetforauto=false;
				if (m_Toggle.isOn) {
					m_Toggle.isOn = false;
				}
			}
		}
	}

	/// <summary>
	/// True when doubling some entry would pass its own limit: 600 with limit 1000 gives 1200, so
	/// doubling is refused.
	/// </summary>
	public bool isAnyBetReachedMaxBet(){
		bool retVal = false;
		SFSObject sfsobjc = new SFSObject();
		for (int i = 0; i < allBets.Size(); i++) {
			if(retVal)
				break;
			sfsobjc = (SFSObject) allBets.GetSFSObject(i);
			double amt = sfsobjc.GetDouble (betAmount);
			double maxAmt = 0 + sfsobjc.GetInt (maxbetlimit);
			if (amt + amt > maxAmt)
			{
				retVal = true;
			}
		}
		return retVal;
	}

	/// <summary>
	/// True when doubling keeps every number's share at or under STRAIGHTMAX; a number holding 6000
	/// would reach 12000, so it returns false and DoubleBet stops.
	/// </summary>
	private bool isStriaghtPlayReached(){
		bool retVal = true;
		for (int i = 0; i < doublearrbets.Length && retVal; i++) {
			if (doublearrbets [i] + doublearrbets [i] > STRAIGHTMAX) {
				retVal = false;
			}
		}
		return retVal;
	}

	/// <summary>
	/// After its guards, every entry is doubled and capped at its limit; the added amount is
	/// charged and the entry's chip stack is redrawn from its base. The per-number totals are
	/// doubled afterwards.
	/// </summary>
	public void DoubleBet(){
		if (autowaittime) {
			return;
		}
		if (isWheelRotating == true) {
			ShowTweenLabel("Please wait", 1);
			return;
		}
		if (isRefreshChips) {
			ShowTweenLabel ("Accept Refresh Amount", 1);
			return;
		}

		if (!isStriaghtPlayReached ()) {
			ShowTweenLabel ("Max Straight Bet Reached ", 1);
			return;
		}
			
		if (totalBet + totalBet >= maxTotalBetLimit) {
			ShowTweenLabel ("Spot play Reached MaxBet ", 1);
			return;
		}

		if( isAnyBetReachedMaxBet()){
			ShowTweenLabel ("SomeBets Will Reach MaxBet Limit, While Doing Double", 1);
			return;
		}
		// Example: a table total of 100 before a spin needs balance 100 for the added chips; after
		// a spin it needs 200, that is 100 to replay and 100 more.
		if ((bIsnewBet ? totalBet : totalBet + totalBet) > dBalance) {
			ShowTweenLabel ("Insufficient Balance!", 1);
			return;
		}
		if (bIsWheelRotating == false) {
			if (dBalance - totalBet >= 0 ) {
				if (!bIsnewBet) {
					dBalance -= totalBet;
				}
				bIsnewBet = true;
				results.ClearBet ();
				bIsRebetNSpinOn = false;
				for (int i = 0; i < allBets.Size(); i++) {
					double amt = ((SFSObject)allBets.GetSFSObject (i)).GetDouble (betAmount);
					if (totalBet >= maxTotalBetLimit) {
						return;
					}

					if (amt == allBetsInfo [i].maxBet) {
						ShowTweenLabel("Max Bet Limit Reached!",1);
					} else {
						var tempAmt = amt;
						if (amt + amt >= allBetsInfo [i].maxBet) {
							tempAmt = allBetsInfo [i].maxBet - amt;
							totalBet += tempAmt;
							amt = allBetsInfo [i].maxBet;
							dBalance -= tempAmt;
							if (dBalance < 0) {
								return;
							} else {
								balanceLabel.text = string.Format("{0:00.00}",dBalance + fractdBalance);
							}
						} else {
							totalBet += amt;
							dBalance -= amt;
							if (dBalance < 0) {
								return;
							} else {
								balanceLabel.text = string.Format("{0:00.00}",dBalance + fractdBalance);
							}
							tempAmt = amt;
							amt += amt;
						}
						if (totalBet > maxTotalBetLimit)
						{
							amt = maxTotalBetLimit - (totalBet - amt);
							totalBet = maxTotalBetLimit;
							bIsTableMaxBetLimit = true;
						}

						totalBetLabel.text = "" + totalBet;
						List<Transform> chipPrefab = allBetsInfo[i].chipsPlaced;
						// The stack base is read from the first old chip before the old chips are
						// destroyed.
						chipPos = chipPrefab[0].position;
						removePlacedChips (allBetsInfo, i);
						try{
							List<double> splitted = FindChips(amt);
							List<Transform>addNewchip = new List<Transform>();
							foreach(double mychip in splitted){
								addNewchip.Add(InstantiateChip(mychip,pfChipPlaced));
							}
							allBetsInfo [i] = new betInfo (addNewchip, null, allBetsInfo [i].maxBet);
						}catch(System.Exception){
							Debug.Log("exception in double bet");
						}
                        allBets.GetSFSObject (i).PutDouble (betAmount, amt);

					}
                    
				}
				GetComponent<AudioSource>().clip = clipSound;
				GetComponent<AudioSource>().Play ();
			}
			doubleStriaghtBets ();
			doubleButton.GetComponent<BlinkEffect>().StopBlinkEffect ();
			doubleButton.GetComponent<tweenButton> ().StopTweening ();
		} 
	}

	private void doubleStriaghtBets(){
		for (int i = 0; i < doublearrbets.Length; i++) {
			doublearrbets [i] *= 2;
		}
	}

	public void RefreshChips()
	{
		stopBlinkRefresh();
	}
	void strtBlinkRefresh(){
		RefreshButton.SetActive(true);
		StartCoroutine("blinkButton");
	}
	/// <summary>
	/// Adds refreshAmt into the balance and re-splits it: 1234 plus fraction 0.5 plus 100 gives
	/// 1334.5, stored as 1334 and 0.5.
	/// </summary>
	void stopBlinkRefresh(){
		StopCoroutine("blinkButton");
		isRefreshChips = false;
		RefreshButton.SetActive(false);
		dBalance += refreshAmt;
		refreshAmt = 0;
		double_dBalance = dBalance + fractdBalance;
		dBalance =(int)double_dBalance;
		fractdBalance = double_dBalance - dBalance;
		balanceLabel.text = string.Format("{0:00.00}",dBalance + fractdBalance);
		isRefreshTaken = false;
	}
	/// <summary>
	/// Alternates the refresh button between two atlas sprites every 0.4 seconds until
	/// stopBlinkRefresh stops it by name.
	/// </summary>
	IEnumerator blinkButton()
	{
		float timer1 = 0f;
		timer1 += Time.deltaTime;

		while (timer1 > 0f ) {
			RefreshButton.GetComponent<Image> ().sprite =  bingoAtlas.GetSpriteOfName ("refresh");
			yield return new WaitForSeconds (0.4f);
			RefreshButton.GetComponent<Image> ().sprite = bingoAtlas.GetSpriteOfName ("refresh2");
			yield return new WaitForSeconds (0.4f);
		}
	}

	/// <summary>
	/// Sends the close-game event and sets isButtonClickExit, so the close-game reply loads the
	/// main menu; with the socket closed it only shows an alert that stays up.
	/// </summary>
	public void LevelSelect()
	{
			if (SocketHandler.Inst.socketopen) {
				isButtonClickExit = true;
				isleavetableClick = true;
				SocketHandler.Inst.SendData (SocketEventManager.Inst.SEND_CLOSE_GAME("ROULETTE_EUROPEAN_CLOSE_GAME"));
			} else {
				showAlertBox ("Server Disconnected, please close the game !",2);
			}
	}

	public void quitApplicationHere()
	{
		showAlertBox ("Please Wait Network is not Responding",2);
		networkManager.OnApplicationQuit();
		Application.Quit();
	}

	void sendLeaveTableCommand()
	{
	}

	/// <summary>
	/// Leaves only for an exit the player started; the scene name is cleared before the main menu
	/// loads.
	/// </summary>
	void loadLobby()
	{
		if (isButtonClickExit) {
			GS.Inst.LastScene_name = "";
			Application.LoadLevel ("MainMenu");			
			Destroy (this);
		}
	}

	/// <summary>
	/// Subtracts equal shares, skipping any number whose rounded total is below the rounded share.
	/// </summary>
	private void clearBetamountsArray(int[] clearson,double betamt){
		double amtOnEach = betamt / clearson.Length;
		for (int i = 0; i < clearson.Length; i++) {
			if(Math.Round (doublearrbets [clearson [i]])>=Math.Round (amtOnEach)){
				doublearrbets [clearson [i]] = doublearrbets [clearson [i]] - amtOnEach;
			}
		}
	}


	private void updatePayoutsDetails(){
	}

	/// <summary>
	/// Maps a bet type and position to number indexes. Type 0 positions 1 to 6 give 18 numbers
	/// each: 1 gives 1, 3, 5, 7, 9, 12 to 18 even, 19 to 27 odd and 30 to 36 even; 2 gives the
	/// other eighteen of 1 to 36; 3 gives evens, 4 odds, 5 gives 1 to 18 and 6 gives 19 to 36.
	/// Types 7 and 8 give dozens and columns. Any pair not listed returns null.
	/// </summary>
	public int[] getnos(int bettype,int betpos){
		switch(bettype){
		case 0:
			switch(betpos){
			case 1:
				int[] fthcolarr = new int[18];
				for (int i=0; i<18; i++)
				{
					if(i<5 || (i>8&&i<14))
						fthcolarr[i] = 2*i+1;
					else
						fthcolarr[i] = 2*(i+1);
				}
				return fthcolarr;
			case 2:
				int[] scdcolarr = new int[18];
				for (int i=0; i<18; i++)
				{
					if(i<5 || (i>8&&i<14))
						scdcolarr[i] = 2*(i+1);
					else
						scdcolarr[i] = 2*i+1;
				}
				return scdcolarr;
			case 3:
				int[] thdcolarr = new int[18];
				for (int i=0; i<18; i++)
				{
					thdcolarr[i] = 2*(i+1);   
				}
				return thdcolarr;
			case 4:
				int[] tfcolarr = new int[18];
				for (int i=0; i<18; i++)
				{
					tfcolarr[i] = 2*i+1  ;
				}
				return tfcolarr;
			case 5:
				int[] fstdozarr = new int[18];
				for (int i=0; i<18; i++)
				{
					fstdozarr[i] = i+1  ;
				}
				return fstdozarr;
			case 6:
				int[] scddozarr = new int[18];
				for (int i=0; i<18; i++)
				{
					scddozarr[i] = i+19   ;
				}
				return scddozarr;
			default:
				break;
			}
			break;
		case 1:// STRAIGHT
			
				int[] arr = new int[] { betpos };
				return arr;
		// Examples: position 1 gives 1 and 4; 12 gives 2 and 5; 23 gives 3 and 6; 34 gives 1 and
		// 2; 46 gives 2 and 3.
		case 2:// SPLIT
			int[] splitarr = new int[2];
			if((betpos-1)/11==0){
				splitarr[0] = 3 * betpos - 2;
				splitarr[1] = 3 * betpos + 1;
			}
			else if((betpos-1)/11==1){
				splitarr[0] = 3 * (betpos-11) - 1;
				splitarr[1] = 3 * (betpos-11) + 2;
			} else if((betpos-1)/11==2){
				splitarr[0] = 3 * (betpos-22);
				splitarr[1] = 3 * (betpos-22) + 3;
			} else if((betpos-1)/11==3 || (betpos-1)/11==4 || (betpos-1)/11==5){
				splitarr[0] = 3 * ((betpos-34)%12) + 1+((betpos-34)/12);
				splitarr[1] = 3 * ((betpos-34)%12) + 2+((betpos-34)/12);
			}
			return splitarr;
		case 3:// STREET
			return new int[] {
				3 * betpos - 2, 3 * betpos - 1, 3 * betpos
			};
		// Examples: position 1 gives 1, 2, 4 and 5; position 12 uses (12+1)%12 = 1 and gives 2, 3,
		// 5 and 6.
		case 4:// CORNER
			int[] cn = new int[4];
			if(betpos<12){
				cn [0] = 3 * betpos - 2;
				cn [1] = 3 * betpos - 1;
				cn [2] = 3 * betpos + 1;
				cn [3] = 3 * betpos + 2;
			}else{
				cn[0] = 3 * ((betpos+1)%12) - 1;
				cn[1] = 3 * ((betpos+1)%12);
				cn[2] = 3 * ((betpos+1)%12) + 2;
				cn[3] = 3 * ((betpos+1)%12) + 3;
			}
			return cn;
		// Each listed position covers 0 and up to three low indexes, position 1 using index 37;
		// positions not listed fall through to null.
		case 5:// FIVE BET
			switch(betpos){

			case 1:
				int[] ltScArr = new int[] { 0 , 37 };
				return ltScArr;
			case 2:
				int[] rtScArr = new int[] { 0 , 1 };
				return rtScArr;
			case 3:
				int[] rtTcArr = new int[] { 0 , 2 };
				return rtTcArr;
			case 5:
				int[] rtTlArr = new int[] { 3 , 0 };
				return rtTlArr;
			case 6:
				int[] rtFlArr = new int[] { 0 , 1 , 2 };
				return rtFlArr;
			case 8:
				int[] rtELArr = new int[] { 2 , 0 , 3 };
				return rtELArr;
			case 9:
				int[] rtGoArr = new int[] { 0 , 1 , 2 ,3};
				return rtGoArr;
			}
			break;
		// Position 1 gives 1 to 6; each position covers two streets starting at 3 times the
		// position minus 2.
		case 6:// LINE
				return new int[] {
				3 * betpos - 2, 3 * betpos - 1, 3 * betpos, 3 * betpos + 1, 3 * betpos + 2, 3 * betpos + 3
			};
		case 7:// Dozen Bets
			switch (betpos)
			{
			case 1:
				int[] fthdozarr = new int[12];
				for (int i=0; i<12; i++)
				{
					fthdozarr[i] = i+1  ;
				}
				return fthdozarr;
			case 2:
				int[] scdozarr = new int[12];
				for (int i=0; i<12; i++)
				{
					scdozarr[i] = 12+(i+1)  ;
				}
				return scdozarr;
			case 3:
				int[] thdozarr = new int[12];
				for (int i=0; i<12; i++)
				{
					thdozarr[i] = 24+(i+1)  ;
				}
				return thdozarr;
			}
			break;
		case 8:// COLUMN
			switch(betpos)
			{
			case 1:
				int[] fthcolarr = new int[12];
				for (int i=0; i<12; i++)
				{
					fthcolarr[i] = 3*i+1  ;
				}
				return fthcolarr;
			case 2:
				int[] scdcolarr = new int[12];
				for (int i=0; i<12; i++)
				{
					scdcolarr[i] = 3*i+2  ;
				}
				return scdcolarr;
			case 3:
				int[] thdcolarr = new int[12];
				for (int i=0; i<12; i++)
				{
					thdcolarr[i] = 3*i+3  ;
				}
				return thdcolarr;
			}
			break;
		}
		return null;
	}

	/// <summary>
	/// Base-class accessor for the selected chip value.
	/// </summary>
	public override double BetAmt()
	{
		return betAmt;
	}


	public override bool BIsTableMaxBetLimit()
	{
		return bIsTableMaxBetLimit;
	}

    public override bool BIsWheelRotating()
    {
        return bIsWheelRotating;
    }
}
