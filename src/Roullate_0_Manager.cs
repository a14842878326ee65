/*
 * Runs the betting board of a roulette table with a single zero. Mouse clicks on 2D colliders
 * become bet changes on Roullate_0_Bet_Hightlight boxes, and the button handlers clear, double,
 * repeat or send those bets. Server events come in through JOIN_OLD_GAME on rejoin and through
 * START_NEW_ROUND, START_MAIN_TIMER, START_SPIN, CONGO_WINNING and WINNING_SCREEN, which drive
 * timers, the winning marker, history, ball and sounds. The flags CLICK_ACTION, Take and BetPlaced
 * decide what input is allowed in each phase. PlayerPrefs keys ending in 0 keep the last sent
 * layout and winning number so a rejoin can rebuild the board.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Other scripts reach this component through the static Inst, and several of its methods in turn
/// call singletons such as SocketHandler, Roullate_0_SoundManager, Roullate_0_Spinner and
/// Roullate_0_Ball, so those must exist in the scene before any handler here runs.
/// </summary>
public class Roullate_0_Manager : MonoBehaviour
{
    #region Varible-list
    /// <summary>
    /// Holds whichever instance ran Awake last; nothing here stops a second manager from replacing
    /// it.
    /// </summary>
    public static Roullate_0_Manager Inst;
    /// <summary>
    /// Read here only as a lower bound: CLICK_DOUBLE and CLICK_REPET do nothing unless the shown
    /// balance is at least this amount.
    /// </summary>
    public int Selected_Bet_Amount;
    //---LIVE BUNDLE----
    [SerializeField] public Text TxtGameID;
    [SerializeField] public Text TxtTotalBalance;
    [SerializeField] public Text TxtWinChips;
    [SerializeField] public Text TxtPlayChips;
    [SerializeField] public Text Txt_DROW_TIME;
    [SerializeField] private InputField InputTicket_Text;


    /// <summary>
    /// Every bet box on the board. A box's index in this list is what BET_SEND saves under
    /// lastChips0_data and what JOIN_OLD_GAME uses to find the box again, so reordering the list in
    /// the scene changes which boxes a saved bet maps back to. Each box's GameObject name is also
    /// the key sent to the server and the value compared with Win_wheel_Number.
    /// </summary>
    [SerializeField] private List<Roullate_0_Bet_Hightlight> AllBox_LIST;
    /// <summary>
    /// Shown in the header after the "GAME ID : " prefix by Board_DATA and Board_TEXT_DATA_SET.
    /// </summary>
    public string GameID = "";

    //---ADMIN MESSAGE---

    public Text TxtAdminText;
    public Text TxtHandId;
    [SerializeField] public Image AdminTxtImage;
    [SerializeField] public Animator AdminTxtAnimation;
    /// <summary>
    /// Index 3 is used whenever betting opens, in JOIN_OLD_GAME and at the end of the round
    /// countdown, so the list needs at least four sprites.
    /// </summary>
    [SerializeField] public List<Sprite> AdminTxtSprites;

    /// <summary>
    /// Its state goes to the server once from Start through AC, and again with each bet through
    /// CHECK_AC.
    /// </summary>
    [SerializeField] private Toggle Toggle_AC;

    [Header("---------MININUM MAXIMUM----------")]

    [SerializeField] private Text TxtMin_IN;
    [SerializeField] private Text TxtMin_OUT;
    [SerializeField] private Text TxtMax_IN;
    [SerializeField] private Text TxtMax_OUT;
    /// <summary>
    /// These four limits are parsed from the bet_config text in SET_MIN_MAX and only set from there
    /// in this class.
    /// </summary>
    [SerializeField] internal float Min_IN;
    [SerializeField] internal float Min_OUT;
    [SerializeField] internal float Max_IN;
    [SerializeField] internal float Max_OUT;

    [Header("---------Raw calumn hightlight----------")]
    public List<GameObject> _1st12;
    public List<GameObject> _2st12;
    public List<GameObject> _3st12;
    public List<GameObject> _1to18;
    public List<GameObject> _19to36;
    public List<GameObject> _2to1_1;
    public List<GameObject> _2to1_2;
    public List<GameObject> _2to1_3;
    public List<GameObject> _Even;
    public List<GameObject> _ODD;
    public List<GameObject> _BlackChokadi;
    public List<GameObject> _RedChokadi;
    public List<float> winMultiplaceAmount;
    public List<Sprite> Selecetd_BET_Background_List;
    /// <summary>
    /// Boxes of the last sent or restored bet, each holding its amount in My_Last_BetValue;
    /// CLICK_REPET replays exactly these.
    /// </summary>
    [SerializeField] private List<Roullate_0_Bet_Hightlight> Last_BETBOX_LIST;
    /// <summary>
    /// Kept as text so it can be compared with box names; START_SPIN and JOIN_OLD_GAME also parse
    /// it as an int for the spinner, so it has to be numeric there.
    /// </summary>
    public string Win_wheel_Number;
    public bool GameType_isBET;
    /// <summary>
    /// When false, Update ignores all mouse input; DISABLE_BUTTON_AFTER_10SEC sets it together with
    /// the button states.
    /// </summary>
    public bool CLICK_ACTION;
    /// <summary>
    /// Seconds compared against the right-button hold timer in Update.
    /// </summary>
    public float holdTime = .4f;
    /// <summary>
    /// Starts true and goes false once a left press has been taken, then back to true on left
    /// release, so one press gives at most one bet click.
    /// </summary>
    bool held = true;

    //---BUTTON--
    public Button BTN_INFO;
    public Button BTN_CLEAR;
    public Button BTN_REPET;
    public Button BTN_DOUBLE;
    public Button BTN_BET;
    public Button BTN_TAKE;
    public Button BTN_REMOVE_BET;
    public Color removeActive;
    public Color RemoveNormal;
    public Animator TakeAnimator;

    //----OTHER-----
    public bool Play_Plus;
    /// <summary>
    /// Shown and hidden by scaling between one and zero, not by deactivating it, so its object and
    /// components stay active throughout.
    /// </summary>
    public GameObject WinHendle;
    public GameObject winAmoutObj;
    public Text playAmountTxt;
    public Text winAmountTxt;
    public string X_Value;
    /// <summary>
    /// Parsed from the server payload and shown in TxtWinChips; it is not added to the balance
    /// here.
    /// </summary>
    public double TotalWin_Chips;
    public double TotalPlay_Chips;

    /// <summary>
    /// Seconds left for betting, as reported by the server when the timer starts or when a player
    /// rejoins.
    /// </summary>
    internal int GameMainTimer;
    internal int GameSpinTimer;
    /// <summary>
    /// Counts down once a second in start_roundtimer; zero means no countdown is running.
    /// </summary>
    internal int RoundStartTimer;

    /// <summary>
    /// While true, Update ignores clicks and the Double, Clear and Repeat buttons do nothing; TAKE
    /// acts only in this state.
    /// </summary>
    public bool Take;
    /// <summary>
    /// Marks a bet as already on the table for this round; START_MAIN_TIMER resets it each round
    /// and BET_SEND sets it after a send when Print_V is false.
    /// </summary>
    public bool BetPlaced;

    [Header("--------- Bet Chips ----------")]

    [SerializeField] internal List<Sprite> betChips;

    float startTime;
    float timer;
    bool Box_Blank;
    /// <summary>
    /// Toggled by CLICK_REMOVE; while true a left click takes the right-click path and removes
    /// chips instead of adding them.
    /// </summary>
    bool isRemoveClicked;
    public bool isButtonClickExit = false;
    #endregion



    //****************************------------------NEW HISTORY----------------*****************
    [Header("-------------- NEW HISTORY ----------------")]
    [SerializeField] internal Roullate_Mini_DetailsHeader_History history;
    [SerializeField] internal GameObject contentPosition;
    /// <summary>
    /// handId is filled from outside this class and cleared by SetGameHistory once its row is
    /// written; playPoint and winPoint are set by BET_SEND and CONGO_WINNING, and resultNumber by
    /// WINNING_SCREEN.
    /// </summary>
    [SerializeField] internal string handId, playPoint, winPoint, resultNumber;
    /// <summary>
    /// Serial number for the next history row; it starts at 1 and only increases during the life of
    /// this component.
    /// </summary>
    int count = 1;


    //**************************************************************************************************
    void Awake()
    {
        // Set in Awake so that other scripts can already use Inst from their own Start.
        Inst = this;
        GameType_isBET = true;
        CLICK_ACTION = true;
        Play_Plus = true;
        BetPlaced = false;
        RoundStartTimer = 0;
        GameMainTimer = 0;
        GameSpinTimer = 0;
        GameID = "";
        X_Value = "0";
        Take = false;
    }
    //**************************************************************************************************
    void Start()
    {
        // Sends the auto-cancel state once at start, so SocketHandler.Inst and
        // SocketEventManager.Inst must already be set up by then.
        AC(Toggle_AC.isOn);
    }
    void Update()
    {
        // Betting input is ignored while buttons are locked or while Take is set; the release
        // check at the bottom is skipped too in that case.
        if (!CLICK_ACTION || Take)
            return;

        if (Input.GetMouseButtonDown(0))
        {
            // held is true only between a left release and the next left press that gets taken,
            // which stops repeated clicks within one press.
            if (held)
            {
                // Both start at the same moment, so the hold check below fires after timer has
                // grown by more than holdTime.
                startTime = Time.time;
                timer = startTime;
                if (!isRemoveClicked)
                {
                    held = false;
                    // A ray with zero direction hits only the collider under the pointer's world
                    // point.
                    RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                    if (hit2.collider != null)
                    {
                        Roullate_0_SoundManager.Inst.PlaySFX(0);
                        // Every 2D collider that can sit under the pointer must carry a
                        // Roullate_0_Bet_Hightlight, because the result of GetComponent is used
                        // directly.
                        hit2.collider.gameObject.GetComponent<Roullate_0_Bet_Hightlight>().ON_CLICK_LEFT_MOUSE_BUTTON();
                        // Any hand-placed chip turns Repeat off, so Repeat cannot be stacked on
                        // top of a layout built by hand.
                        if (BTN_REPET.interactable)
                            BTN_REPET.interactable = false;
                    }
                }
                else
                {
                    RightButtonClicked();
                }
            }
        }

        // The right button goes straight to removal without the held check, so each right press is
        // handled on its own.
        if (Input.GetMouseButtonDown(1))//-- IM MOUSE RIGHT BUTTON
        {
            RightButtonClicked();
        }

        if (Input.GetKey(KeyCode.Mouse1) && !held)
        {
            timer += Time.deltaTime;
            if (timer > startTime + holdTime)
            {
                RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                if (hit2.collider != null)
                {
                }
            }

        }
        // Release of the left button allows the next left press to count.
        if (Input.GetMouseButtonUp(0))
        {
            held = true;
        }
    }
    /// <summary>
    /// Removes chips from the clicked box and then sets Repeat from the state of the whole board.
    /// Box_Blank starts true and any box whose Txt_MyBet is not empty turns it false. For example,
    /// removing the last chip on the board leaves every text empty, so Repeat is turned back on; if
    /// one other box still holds a bet, Repeat stays off.
    /// </summary>
    void RightButtonClicked()
    {
        Box_Blank = true;
        RaycastHit2D hit2 = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
        if (hit2.collider != null)
        {
            Roullate_0_SoundManager.Inst.PlaySFX(0);
            hit2.collider.gameObject.GetComponent<Roullate_0_Bet_Hightlight>().On_Click_Right_Mouse();
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                if (AllBox_LIST[i].Txt_MyBet.text != "")
                {
                    Box_Blank = false;
                }
            }
            if (Box_Blank)
            {
                BTN_REPET.interactable = true;
            }
            else
            {
                BTN_REPET.interactable = false;
            }
        }
    }
    //------------------------------------------------------------------------------------------------
    //------Auto Cancel---
    public void AC(bool ac)
    {
        // The value sent is read from Toggle_AC.isOn, and the message is built by
        // SocketEventManager.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_AUTO_ON_OFF(Toggle_AC.isOn));
    }

    //---POINTER ENTER----
    public void POINTER_ENTER_HIGHTLIGHT(string buttonName)
    {
        // Each case name has to match the name sent by the hover handlers. "Even", "Odd",
        // "Black_c" and "Red_c" have no leading underscore, unlike the others. An unknown name
        // does nothing.
        switch (buttonName)
        {
            case "_1st12":
                for (int i = 0; i < _1st12.Count; i++)
                {
                    _1st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2st12":
                for (int i = 0; i < _2st12.Count; i++)
                {
                    _2st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_3st12":
                for (int i = 0; i < _3st12.Count; i++)
                {
                    _3st12[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_1to18":
                for (int i = 0; i < _1to18.Count; i++)
                {
                    _1to18[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_19to36":
                for (int i = 0; i < _19to36.Count; i++)
                {
                    _19to36[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_1":
                for (int i = 0; i < _2to1_1.Count; i++)
                {
                    _2to1_1[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_2":
                for (int i = 0; i < _2to1_2.Count; i++)
                {
                    _2to1_2[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "_2to1_3":
                for (int i = 0; i < _2to1_3.Count; i++)
                {
                    _2to1_3[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Even":
                for (int i = 0; i < _Even.Count; i++)
                {
                    _Even[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Odd":
                for (int i = 0; i < _ODD.Count; i++)
                {
                    _ODD[i].GetComponent<Image>().enabled = true;
                }
                break;
            case "Black_c":
                for (int i = 0; i < _BlackChokadi.Count; i++)
                {
                    _BlackChokadi[i].GetComponent<Image>().enabled = true;
                }
                break;

            case "Red_c":
                for (int i = 0; i < _RedChokadi.Count; i++)
                {
                    _RedChokadi[i].GetComponent<Image>().enabled = true;
                }
                break;
        }
    }

    //---POINTER EXIT--
    public void POINTER_EXIT_HIGHTLIGHT(string buttonName)
    {

        // Mirrors POINTER_ENTER_HIGHTLIGHT with the same case names and turns the Images off, so
        // each enter must be paired with an exit of the same name or the cells stay lit.
        switch (buttonName)
        {

            case "_1st12":
                for (int i = 0; i < _1st12.Count; i++)
                {
                    _1st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2st12":
                for (int i = 0; i < _2st12.Count; i++)
                {
                    _2st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_3st12":
                for (int i = 0; i < _3st12.Count; i++)
                {
                    _3st12[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_1to18":
                for (int i = 0; i < _1to18.Count; i++)
                {
                    _1to18[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_19to36":
                for (int i = 0; i < _19to36.Count; i++)
                {
                    _19to36[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_1":
                for (int i = 0; i < _2to1_1.Count; i++)
                {
                    _2to1_1[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_2":
                for (int i = 0; i < _2to1_2.Count; i++)
                {
                    _2to1_2[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "_2to1_3":
                for (int i = 0; i < _2to1_3.Count; i++)
                {
                    _2to1_3[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Even":
                for (int i = 0; i < _Even.Count; i++)
                {
                    _Even[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Odd":
                for (int i = 0; i < _ODD.Count; i++)
                {
                    _ODD[i].GetComponent<Image>().enabled = false;
                }
                break;
            case "Black_c":
                for (int i = 0; i < _BlackChokadi.Count; i++)
                {
                    _BlackChokadi[i].GetComponent<Image>().enabled = false;
                }
                break;

            case "Red_c":
                for (int i = 0; i < _RedChokadi.Count; i++)
                {
                    _RedChokadi[i].GetComponent<Image>().enabled = false;
                }
                break;
        }
    }
    //---Set Winning Pointer ---

    public void Set_WinHendle(bool fl)
    {
        // When showing, the marker moves onto the box whose GameObject name equals
        // Win_wheel_Number; with duplicates the last match wins, and with no match the marker
        // appears at its previous position.
        if (fl)
        {
            WinHendle.transform.localScale = Vector3.one;
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                if (Win_wheel_Number.Equals(AllBox_LIST[i].gameObject.name))
                {
                    WinHendle.transform.position = AllBox_LIST[i].gameObject.transform.position;
                }
            }
        }
        else
        {
            WinHendle.transform.localScale = Vector3.zero;
        }


    }

    //****************************************************************************************
    //****************************REJOIN GAME*************************************************
    //****************************************************************************************
    public void JOIN_OLD_GAME(JSONObject data)
    {
        // Rebuilds the table state from the server's rejoin payload. It reads the ids, winning
        // card, wallet and bet totals, then history and ball, then the timer or spin state, and
        // finally the limits and any saved bet layout. Every field it reads must be present and
        // numeric where it is parsed, or the parse calls throw.
        Take = false;

        // Each field is read as text and trimmed with the shared Casino_Config trim characters
        // before it is compared or parsed.
        string GameState = data.GetField("game_state").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        GameID = data.GetField("game_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        if (!Take)
        {
            Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        }
        else
        {
            if (PlayerPrefs.HasKey("lastWining0_Number"))
            {
                Win_wheel_Number = PlayerPrefs.GetString("lastWining0_Number");
            }
            else
            {
                Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            }

        }
        // The wallet from the server overwrites the shared user balance before Board_TEXT_DATA_SET
        // shows it.
        GS.Inst._userData.TotalChips = double.Parse(data.GetField("total_wallet").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalPlay_Chips = double.Parse(data.GetField("user_total_bet_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        TotalWin_Chips = double.Parse(data.GetField("win").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        GameType_isBET = true;
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // A nonzero server total while Print_V is false means this player already has chips on the
        // table for this round.
        if (TotalPlay_Chips > 0 && GS.Inst.Print_V == false)
        {
            BetPlaced = true;
        }
        if (!Take)
        {
            Roullate_0_10Card_History.Inst.SET_HISTO(data);
            if (GameState.Equals("start_spin"))
            {
                Set_WinHendle(true);
            }
            else
            {
                Set_WinHendle(false);
            }
            // Needs at least ten entries in last_win_cards. The tenth one is split on '|' and the
            // text before the first '|' places the ball where the last round stopped.
            string[] card = data.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|');
            Roullate_0_Ball.Inst.SET_BALL_ON_START(card[0]);
        }
        else
        {
            JSONObject data2;
            if (PlayerPrefs.HasKey("LastHist0_Data") && PlayerPrefs.GetString("LastHist0_Data") != "null")
            {
                data2 = new JSONObject(PlayerPrefs.GetString("LastHist0_Data"));
            }
            else
            {
                data2 = data;
            }
            string[] card2 = data2.GetField("last_win_cards")[9].ToString().Trim(Casino_Config.Inst.trim_char_arry).Split('|');
            if (GameState.Equals("start_spin"))
            {
                Set_WinHendle(true);
            }
            else
            {
                Set_WinHendle(false);
            }
            Roullate_0_Ball.Inst.SET_BALL_ON_START(card2[0]);
            Roullate_0_10Card_History.Inst.SET_HISTO(data2);
        }
        Debug.Log("DASHBOARD>>>>>>>>>>>>>");

        // Runs after the wallet and win totals are parsed, so the header shows the rejoined
        // values.
        Board_TEXT_DATA_SET();
        // Betting phase. With more than 1 second left the alert plays. Ten seconds or fewer locks
        // the buttons and more than ten unlocks them. For example, a timer of 8 locks betting and
        // a timer of 25 leaves it open.
        if (GameState == "game_timer_start")
        {
            GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            if (GameMainTimer > 1)
            {
                TxtPlayChips.text = "0";
                AdminTxtImage.sprite = AdminTxtSprites[3];
                AdminTxtAnimation.Play("AlrtActiveAnimation");
                if (GameMainTimer <= 10)
                {
                    DISABLE_BUTTON_AFTER_10SEC(false);
                }
                else
                {
                    DISABLE_BUTTON_AFTER_10SEC(true);
                }
                Roullate_0_TimerHendler.Inst.StartTimerAnim(GameMainTimer, 60, true);
                BTN_REPET.interactable = false;
            }
        }
        else if (GameState == "start_spin")
        {
            DISABLE_BUTTON_AFTER_10SEC(false);
            GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            if (GameSpinTimer >= 5)
            {
                Roullate_0_Spinner.Inst.AutomaticStartSpinner(int.Parse(Win_wheel_Number));
            }
            else
            {
                Roullate_0_Ball.Inst.SET_BALL_ON_START(Win_wheel_Number);
            }
        }

        if (Take)
        {
            TakeAnimator.enabled = true;
            BTN_TAKE.interactable = true;
            if (PlayerPrefs.HasKey("lastChips0_data"))
            {
                JSONObject chips = new JSONObject(PlayerPrefs.GetString("lastChips0_data"));
                JSONObject bet = new JSONObject(PlayerPrefs.GetString("lastBet0_data"));
                for (int i = 0; i < chips.Count; i++)
                {
                    // Saved indexes point into AllBox_LIST and saved amounts are paired with them
                    // by position, so both lists must come from the same BET_SEND.
                    Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(chips[i].ToString())]);
                    Last_BETBOX_LIST[i].My_Last_BetValue = bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                }
                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                }
                BTN_REPET.interactable = false;
            }
        }
        else
        {
            // Limits are refreshed from bet_config on every rejoin.
            SET_MIN_MAX(data.GetField("bet_config").GetField("min").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry), data.GetField("bet_config").GetField("min").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry), data.GetField("bet_config").GetField("max").GetField("in").ToString().Trim(Casino_Config.Inst.trim_char_arry), data.GetField("bet_config").GetField("max").GetField("out").ToString().Trim(Casino_Config.Inst.trim_char_arry));

            TakeAnimator.enabled = false;
            // The saved layout is restored only when the server confirms chips on the table, so an
            // old layout is not shown for a round with no bet.
            if (TotalPlay_Chips > 0 && GS.Inst.Print_V == false)
            {
                if (PlayerPrefs.HasKey("lastChips0_data"))
                {
                    JSONObject chips = new JSONObject(PlayerPrefs.GetString("lastChips0_data"));
                    JSONObject bet = new JSONObject(PlayerPrefs.GetString("lastBet0_data"));
                    // Cleared first so a second rejoin does not add the same boxes twice.
                    Last_BETBOX_LIST.Clear();
                    for (int i = 0; i < chips.Count; i++)
                    {
                        Last_BETBOX_LIST.Add(AllBox_LIST[int.Parse(chips[i].ToString())]);
                        Last_BETBOX_LIST[i].My_Last_BetValue = bet[i].ToString().Trim(Casino_Config.Inst.trim_char_arry);
                    }
                    TxtPlayChips.text = "0";
                    Debug.Log("111111111111111 : = " + Last_BETBOX_LIST.Count.ToString());
                    for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                    {
                        Last_BETBOX_LIST[i].REPET_LAST_BET_Start();
                    }
                    // Buttons are locked because the bet is already placed. Repeat is set after
                    // the lock, because the lock also turns Repeat off.
                    DISABLE_BUTTON_AFTER_10SEC(false);
                    BTN_REPET.interactable = true;
                }
            }
        }

    }
    //---Board----
    public void Board_DATA()
    {
        // Refreshes only the id and balance; Board_TEXT_DATA_SET also updates the win text.
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
    }
    public void Board_TEXT_DATA_SET()
    {
        TxtGameID.text = "GAME ID : " + GameID;
        TxtTotalBalance.text = GS.Inst._userData.TotalChips.ToString();
        TxtWinChips.text = TotalWin_Chips.ToString();
    }

    //---Min max box -----
    public void SET_MIN_MAX(string min_IN, string min_OUT, string max_IN, string max_OUT)
    {
        // The labels show the text exactly as received, while the fields take parsed floats;
        // non-numeric text makes float.Parse throw after the labels are already updated.
        TxtMin_IN.text = "IN :" + min_IN;
        TxtMin_OUT.text = "OUT :" + min_OUT;
        TxtMax_IN.text = "IN :" + max_IN;
        TxtMax_OUT.text = "OUT :" + max_OUT;
        Min_IN = float.Parse(min_IN);
        Min_OUT = float.Parse(min_OUT);
        Max_IN = float.Parse(max_IN);
        Max_OUT = float.Parse(max_OUT);
    }
    //---DISABLE ALL BUTTON ---
    internal void DISABLE_BUTTON_AFTER_10SEC(bool Enable_Disable)
    {
        // One flag drives board clicks and the Clear, Repeat, Double, Bet and Remove buttons
        // together; the Info and Take buttons are left as they are.
        CLICK_ACTION = Enable_Disable;
        BTN_CLEAR.interactable = Enable_Disable;
        BTN_REPET.interactable = Enable_Disable;
        BTN_DOUBLE.interactable = Enable_Disable;
        BTN_BET.interactable = Enable_Disable;
        BTN_REMOVE_BET.interactable = Enable_Disable;
    }

    //------------------------------------------------------------------------------------------------
    //******************BUTTON *AREA~
    //---REMOVE-BUTTON-
    public void CLICK_REMOVE()
    {
        // Each press flips remove mode, and the button colour shows the mode, removeActive when on
        // and RemoveNormal when off.
        if (!isRemoveClicked)
        {
            isRemoveClicked = true;
            BTN_REMOVE_BET.GetComponent<Image>().color = removeActive;
        }
        else
        {
            isRemoveClicked = false;
            BTN_REMOVE_BET.GetComponent<Image>().color = RemoveNormal;
        }
    }

    //---DOUBLE BUTTON--
    public void CLICK_DOUBLE()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            // The balance is parsed back from the label text, so the label must hold a plain
            // number. For example, a balance of 50 with Selected_Bet_Amount 100 makes Double do
            // nothing, while 150 doubles every box.
            if (float.Parse(TxtTotalBalance.text) > 0 && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
            {
                for (int i = 0; i < AllBox_LIST.Count; i++)
                {
                    AllBox_LIST[i].IM_DOUBLE();
                }
            }
        }
    }
    //---CLEAR BUTTON--
    public void CLICK_CLEAR()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            // Resets the play total, empties every box and re-enables Repeat so the last sent
            // layout can be laid again.
            TxtPlayChips.text = "0";
            for (int i = 0; i < AllBox_LIST.Count; i++)
            {
                AllBox_LIST[i].IM_CLEAR();
            }
            BTN_REPET.interactable = true;
            Board_TEXT_DATA_SET();
        }
    }
    /// <summary>
    /// Empties the boxes only; play text, flags and buttons are left to the caller.
    /// </summary>
    void CLEAR_FOR_NEW_ROUND()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }
    }
    //---REPET BUTTON--
    public void CLICK_REPET()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        if (!Take)
        {
            // Uses the same balance check as Double. The saved boxes replay their
            // My_Last_BetValue, and Repeat is then turned off so it cannot be pressed twice in a
            // row.
            if (float.Parse(TxtTotalBalance.text) > 0  && float.Parse(TxtTotalBalance.text) >= Selected_Bet_Amount)
            {
                TxtPlayChips.text = "0";
                for (int i = 0; i < Last_BETBOX_LIST.Count; i++)
                {
                    Last_BETBOX_LIST[i].REPET_LAST_BET();
                }

                BTN_REPET.interactable = false;
                // The replayed chips exist only on this board until BET_SEND is pressed.
                BetPlaced = false;
            }
        }
    }

    //---TAKE -------
    public void TAKE()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        // Only acts while Take is set: it clears the board, stops the Take animation and resets
        // the Take button's colour and scale.
        if (Take)
        {
            CLEAR_FOR_NEW_ROUND();
            TakeAnimator.enabled = false;
            BTN_REPET.interactable = true;
            BTN_TAKE.transform.gameObject.GetComponent<Image>().color = Color.white;
            BTN_TAKE.transform.localScale = Vector3.one;
        }
    }

    //---BET SEND---
    public void BET_SEND()
    {
        // Collects every box that has a bet and sends them as a single place-bet message, then
        // saves the layout for Repeat and rejoin. It returns early while Take is set with no bet
        // placed.
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        if (Take && !BetPlaced)
        {
            return;
        }
        JSONObject mainObject = new JSONObject();
        JSONObject mainData = new JSONObject();
        JSONObject cardDetails = new JSONObject();
        JSONObject chipSelected = new JSONObject();
        JSONObject betAmount = new JSONObject();
        // The repeat list is rebuilt from the current board, so Repeat later replays what was
        // actually sent.
        Last_BETBOX_LIST.Clear();
        chipSelected.Clear();
        betAmount.Clear();
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            if (AllBox_LIST[i].Txt_MyBet.text != "")
            {
                // Box text must be an integer amount, because int.Parse throws on anything else;
                // the box's GameObject name is the bet key.
                cardDetails.AddField(AllBox_LIST[i].gameObject.name, int.Parse(AllBox_LIST[i].Txt_MyBet.text));
                AllBox_LIST[i].My_Last_BetValue = AllBox_LIST[i].Txt_MyBet.text;
                Last_BETBOX_LIST.Add(AllBox_LIST[i]);
                // Stores the box's index in AllBox_LIST, not its name; JOIN_OLD_GAME maps it back
                // by index.
                chipSelected.Add(i);
                betAmount.Add(AllBox_LIST[i].Txt_MyBet.text);
            }
        }
        // An object with no fields added prints as "null", so an empty board sends nothing and
        // changes no state.
        if (cardDetails.ToString() != "null")
        {
            mainObject.AddField("en", "ROULETTE_ZERO_PLACE_BET");
            mainObject.AddField("_id", GS.Inst._userData.Id);
            mainData.AddField("card_details", cardDetails);
            mainData.AddField("device_type", 2);
            mainObject.AddField("data", mainData);
            // The auto-cancel flag is sent with each bet, read from the toggle at send time.
            mainObject.AddField("AC", CHECK_AC());
            SocketHandler.Inst.SendData(mainObject);
            // These three keys are what JOIN_OLD_GAME reads to restore the layout after a rejoin;
            // the chips list and the bet list line up by position.
            PlayerPrefs.SetString("lastChips0_data", chipSelected.ToString());
            PlayerPrefs.SetString("lastBet0_data", betAmount.ToString());
            PlayerPrefs.SetString("lastWining0_Number", Win_wheel_Number);
            // With Print_V set the board is emptied and betting stays open; otherwise the bet is
            // marked placed and the board is locked until START_MAIN_TIMER opens it again.
            if (GS.Inst.Print_V == true)
            {
                Clear_Old_Bet_List();
            }
            else
            {
                BetPlaced = true;
                DISABLE_BUTTON_AFTER_10SEC(false);
            }

            BTN_REPET.interactable = true;
            Play_Plus = false;
            // Captures the play total for this hand's history row; winPoint is reset so the row
            // reads Loss unless CONGO_WINNING fills it.
            playPoint = TxtPlayChips.text;
            winPoint = "";
        }
    }
    void Clear_Old_Bet_List()
    {
        for (int i = 0; i < AllBox_LIST.Count; i++)
        {
            AllBox_LIST[i].IM_CLEAR();
        }

    }
    bool CHECK_AC()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        // Returns the toggle state, and plays click sound 0 on each call.
        if (Toggle_AC.isOn)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    //**************************************************************************************
    //**************************************************************************************
    //---START_MAIN_TIMER-------
    internal void START_MAIN_TIMER(JSONObject data)
    {
        // Begins the betting phase: it stops any round countdown, closes the congratulation panel,
        // starts the timer animation from the server timer, and then unlocks the board and hides
        // the winning marker.
        STOP_ROUND_TIMER();
        Roullate_0_Congratulation.Inst.CLOSE_CONGRATS();
        GameMainTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Roullate_0_TimerHendler.Inst.StartTimerAnim(0, GameMainTimer, false);
        // The board is emptied only while Take is not set; BetPlaced is reset in either case just
        // below.
        if (!Take)
        {
            CLEAR_FOR_NEW_ROUND();
            TxtPlayChips.text = "0";
            BetPlaced = false;
        }
        BetPlaced = false;
        DISABLE_BUTTON_AFTER_10SEC(true);
        Set_WinHendle(false);
    }

    //--START_NEW_ROUND--
    internal void START_NEW_ROUND(JSONObject data)
    {
        // Any running countdown is stopped first so two repeating invokes never run at once. The
        // countdown then shows the message with the seconds left, for example "msg in 5", and
        // start_roundtimer lowers it once a second.
        STOP_ROUND_TIMER();
        RoundStartTimer = int.Parse(data.GetField("time").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        AdminMessage = data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer.ToString();
        InvokeRepeating("start_roundtimer", 1, 1);
        // Writes the history row for the hand that just ended, before its values are reused.
        SetGameHistory();
    }
    void start_roundtimer()
    {
        // Runs once a second from InvokeRepeating. For a start time of 3 it shows 2, 1 and then 0,
        // at which point it clears the text, cancels itself and plays the alert with sprite 3.
        RoundStartTimer -= 1;
        TxtAdminText.text = AdminMessage + " in " + RoundStartTimer.ToString();
        if (RoundStartTimer <= 0)
        {
            TxtAdminText.text = "";
            RoundStartTimer = 0;
            AdminMessage = "";
            CancelInvoke("start_roundtimer");
            AdminTxtImage.sprite = AdminTxtSprites[3];
            AdminTxtAnimation.Play("AlrtActiveAnimation");
        }
    }
    void STOP_ROUND_TIMER()
    {
        // Resets the same state as the end of start_roundtimer, but without the alert animation.
        TxtAdminText.text = "";
        RoundStartTimer = 0;
        AdminMessage = "";
        CancelInvoke("start_roundtimer");
    }

    //---START_SPIN----
    internal void START_SPIN(JSONObject data)
    {
        // The countdown tick sound is stopped before the spin; win_card must be numeric, because
        // it is parsed for the spinner.
        Roullate_0_SoundManager.Inst.StopTicTicSound();
        GameSpinTimer = int.Parse(data.GetField("timer").ToString().Trim(Casino_Config.Inst.trim_char_arry));
        Win_wheel_Number = data.GetField("win_card").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        // Stored as received and not read again in this class.
        X_Value = data.GetField("reward").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        Roullate_0_Spinner.Inst.AutomaticStartSpinner(int.Parse(Win_wheel_Number));
    }

    //WINNING --
    internal void CONGO_WINNING(JSONObject data)
    {
        // Records the win amount in the total, the label and winPoint for the history row, and
        // saves the winning number for rejoin.
        if (!Take)
        {
            Roullate_0_SoundManager.Inst.WinSoundPlay();

            Take = false;
            TotalWin_Chips = double.Parse(data.GetField("win_amount").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            TxtWinChips.text = TotalWin_Chips.ToString();
            winPoint = "" + TotalWin_Chips.ToString();
            PlayerPrefs.SetString("lastWining0_Number", Win_wheel_Number);
            if (Take)
            {
                BTN_TAKE.interactable = true;
                TakeAnimator.enabled = true;
            }
        }
    }

    //----------------WINNING SCREEN--*****************--------------------
    internal void WINNING_SCREEN(JSONObject data)
    {
        // The next deal time is updated even while Take is set; the rest only runs when Take is
        // false.
        Txt_DROW_TIME.text = data.GetField("next_deal_time").ToString().Trim(Casino_Config.Inst.trim_char_arry);
        if (!Take)
        {
            PlayerPrefs.SetString("lastWining0_Number", Win_wheel_Number);
            Roullate_0_10Card_History.Inst.SET_HISTO(data);
            // Each number from 0 to 36 plays the number clip with the same index, then after a
            // delay the colour clip: 'g' for 0 and 'r' or 'b' for the others. Any other text plays
            // no sound, but the marker is still shown.
            switch (Win_wheel_Number)
            {
                case "0":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(0);
                    StartCoroutine(Play_Color_Voice('g'));
                    break;
                case "1":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(1);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "2":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(2);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "3":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(3);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "4":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(4);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "5":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(5);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "6":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(6);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "7":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(7);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "8":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(8);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "9":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(9);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "10":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(10);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "11":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(11);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "12":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(12);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "13":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(13);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "14":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(14);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "15":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(15);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "16":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(16);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "17":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(17);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "18":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(18);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "19":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(19);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "20":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(20);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "21":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(21);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "22":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(22);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "23":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(23);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "24":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(24);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "25":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(25);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "26":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(26);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "27":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(27);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "28":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(28);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "29":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(29);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "30":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(30);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "31":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(31);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "32":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(32);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "33":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(33);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "34":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(34);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
                case "35":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(35);
                    StartCoroutine(Play_Color_Voice('b'));
                    break;
                case "36":
                    Roullate_0_SoundManager.Inst.PlaySFX_NO(36);
                    StartCoroutine(Play_Color_Voice('r'));
                    break;
            }
            Set_WinHendle(true);
            // Kept for the history row that SetGameHistory writes when the next round starts.
            resultNumber = "" + Win_wheel_Number;
        }
    }

    IEnumerator Play_Color_Voice(char v)
    {
        // Waits one second so the colour clip plays after the number clip.
        yield return new WaitForSeconds(1f);
        // 'g' plays effect 4, 'r' plays effect 3, and any other character plays effect 2.
        if (v.Equals('g'))
        {
            Roullate_0_SoundManager.Inst.PlaySFX(4);
        }
        else if (v.Equals('r'))
        {
            Roullate_0_SoundManager.Inst.PlaySFX(3);
        }
        else
        {
            Roullate_0_SoundManager.Inst.PlaySFX(2);
        }
    }
    //----EXIT GAME----

    public void CLOSE_GAME()
    {
        // Sets the exit flag and clears the bet system before asking the server to close the game.
        isButtonClickExit = true;
        Roullate_0_EventSystem.Inst.BET_SYSTEM_CLEAR();
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_CLOSE_GAME());
    }
    /// <summary>
    /// Text shown before the seconds in the round countdown; it is emptied whenever the countdown
    /// stops.
    /// </summary>
    string AdminMessage = "";
    //*********************************NEW HISTORY******************************************
    private void SetGameHistory()
    {
        // Adds one row per finished hand, only when handId has been set. handId is cleared
        // afterwards, so a second call for the same hand adds nothing. Rows are numbered 1, 2, 3
        // and so on from count.
        if (handId != "")
        {
            Roullate_Mini_DetailsHeader_History histo = Instantiate(this.history);
            histo.transform.SetParent(contentPosition.transform);
            // SetParent keeps the world scale by default, so the local scale is put back to one
            // under the content parent.
            histo.transform.localScale = new Vector3(1f, 1f, 1f);
            histo.sNo.text = "" + count;
            count++;
            histo.handId.text = "" + handId;
            histo.play.text = "" + playPoint;
            // Any non-empty winPoint counts as a win, including "0" if CONGO_WINNING reported a
            // zero amount; an empty one shows 0 and Loss.
            if (!string.Equals(winPoint, ""))
            {
                histo.win.text = "" + winPoint;
                histo.status.text = "Win";
            }
            else
            {
                histo.win.text = "0";
                histo.status.text = "Loss";
            }
            histo.result.text = "" + resultNumber;
            handId = "";
        }
    }
}
