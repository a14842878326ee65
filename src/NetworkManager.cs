/*
 * Runs the login screen and then stays alive for the whole session. At start it reads saved
 * credentials and a remote build file. It sends the login through SocketHandler, and on success it
 * loads MainMenu and opens a SmartFox connection that logs in and joins a room named after each
 * loaded scene. SmartFox extension replies supply the chip balance and a round clock: the current
 * second is timeValue plus the whole seconds on stopwatch st, and the set...TimerValue methods
 * restart that clock when a server second shows a new round has begun. Awake and Start leave only
 * the newest manager as Instance across scene loads, and reLoadLoginScreen tears it down and
 * returns to the first scene. It also checks reachability with web requests or pings, shows the
 * password-change reply and keeps remembered credentials in PlayerPrefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;

public class NetworkManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the newest manager. The static handlers added in ConnectSmartFox go through
    /// it, so they always reach whichever manager is alive.
    /// </summary>
    public static NetworkManager Instance;

    public bool gamePlayState = false;

    public InputField userName;
    public InputField password;

    /// <summary>
    /// The credentials loaded from PlayerPrefs in Start. Any edit that differs from them unticks
    /// remember me.
    /// </summary>
    private string OriginalUser;
    private string Originalpass;

    public Text errorLabel;
    public Text Netcheck;
    public Text updateslabel;

    public Button buttonok;
    public GameObject quitapp;

    private GameObject showupdates;
    private GameObject loginbutton;

    /// <summary>
    /// Holds the message for the last password-change reply, set in updatedPassword.
    /// pwdStatusResponse holds that reply's code and stays -1 until a reply arrives.
    /// </summary>
    public string updatePassRes = "";
    public int pwdStatusResponse = -1;
    /// <summary>
    /// Written from the thread-pool timer callback in IsConnectedToInternet and read on the main
    /// thread through IsConnectedToNet.
    /// </summary>
    private bool isConnectedToNet = true;

    public string userID;
    protected bool bIsConnected = false;

    /// <summary>
    /// st counts the time since the round clock was last synced, and the round's current second is
    /// timeValue plus st's whole seconds (see setCorrection). st2 is stopped, read and zeroed by
    /// PauseStopWatch.
    /// </summary>
    public static Stopwatch st;
    public static Stopwatch st2;
    /// <summary>
    /// Per-game limits used by the set...TimerValue methods. When the server's second plus
    /// timeValue reaches a game's limit, that clock restarts at zero.
    /// </summary>
    private int amtimervalue = 59;
    private int amtimervalueForDoubleChance = 69;
    private int lucky36timervalue = 64;
    private int wlglucky36timervalue = 69;
    private int specialroulette12value = 44;
    private int rouletteminitimervalue = 49;
    private int m_luckyChanceTimerValue = 49;

    private int tripletimervalue = 99;
    /// <summary>
    /// False while one of the timer setters is changing timeValue and st, true the rest of the
    /// time.
    /// </summary>
    public bool waitFlag = true;
    public string sessionurl = "";

    /// <summary>
    /// Kept in a field so the periodic check started by startNetworkChecker stays referenced while
    /// it runs.
    /// </summary>
    public System.Threading.Timer t;
    private string xmlFileNamePath = "";

    private string urltoping = "http://google.co.in";
    /// <summary>
    /// Filled by checkUpdates from the desktop build entry, and -1 means none was read.
    /// checkUpdates compares it with vexe, not with localversion.
    /// </summary>
    private int remoteversion = -1;
    private int localversion = 76;
    private int vexe = 78;

    public bool totflag = false;
    public bool initTimeFlag = false;
    public bool isContinous = false;
    public bool testforkatilobby = true;

    public Toggle rememberMeToggle;

    /** Added heartbeat check timing delay. */
    private string tid = "";

    /// <summary>
    /// The number of seconds checkHeartBeat compares against the time since present, which OnLogin
    /// stamps.
    /// </summary>
    private int htbt = 60;
    private DateTime present = DateTime.Now;
    private DateTime past = DateTime.Now;

    private string wheelOfRiches = "WheelOfRiches";
    private string funTarget = "FunTargetTimer";
    private string funRoulette = "FunRouletteTimer";

    public List<string> games = null;
    // Past results ("number-bonus") the timer tables show on entry; none until a round is played here.
    public List<string> gamePastResult = new List<string>();
    public static string tableid = null;
    public CategoryInfo lastcat = null;
    private int uitype;
    private Player player;
    private string currentRoomName;
    private bool loginFlag;
    public double timeatLr;
    public double timeatjoinRoomClick;
    private bool onRoomOpen;
    /// <summary>
    /// gametime and timeValue stay -1 until the first GAME_TIME reply sets them.
    /// </summary>
    private int gametime = -1;
    public int timeValue = -1;
    public Player Player
    {
        get
        {
            return this.player;
        }
    }

    public delegate void SendTimeValue(int timeValue);

    public delegate void ShouldMute(bool mute);
    public static event ShouldMute shouldMute;
    public static SendTimeValue SendTimeValueUpdate;
    public int Rouletteminitimervalue
    {
        get
        {
            return rouletteminitimervalue;
        }
    }
    
    public int Specialroulette12value
    {
        get
        {
            return specialroulette12value;
        }
    }

    public int Amtimervalue
    {
        get
        {
            return amtimervalue;
        }
    }

    public int AmtimervalueForDoubleChance
    {
        get
        {
            return amtimervalueForDoubleChance;
        }
    }

    public int Tripletimervalue
    {
        get
        {
            return tripletimervalue;
        }
    }
    public int Lucky36timervalue
    {
        get
        {
            return lucky36timervalue;
        }
    }

    public int WlgLucky36timervalue
    {
        get
        {
            return wlglucky36timervalue;
        }
    }
    public int LuckyChanceTimerValue
    {
        get
        {
            return m_luckyChanceTimerValue;
        }
    }
    public bool IsConnectedToNet
    {
        get
        {
            return this.isConnectedToNet;
        }
    }
    /// <summary>
    /// The chip balance from the last refreshChips extension reply, or 0 until one arrives.
    /// </summary>
    internal double dRealChips;
    public double DRealChips
    {
        get
        {
            return dRealChips;
        }
    }
    public string sceneName = "";

    /// <summary>
    /// Called when a GAME_TIME reply arrives, so st's seconds count from the moment timeValue was
    /// set.
    /// </summary>
    public void ResetStopwatch()
    {
        st = Stopwatch.StartNew();
    }
    /// <summary>
    /// Treats the round as wrapped when the server's second v plus timeValue reaches
    /// lucky36timervalue. For example, v 30 with timeValue 40 gives 70 &gt;= 64, so timeValue goes
    /// to 0, st restarts and totflag clears; otherwise nothing changes. setTimeValue,
    /// setTimeValueForDouble, setTripleTimeValue and setTimeValue12 apply the same rule against
    /// their own limits.
    /// </summary>
    public void setLucky36TimerValue(int v)
    {
        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + v);
        waitFlag = false;
        if (v + timeValue >= lucky36timervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    public void setWlgLucky36TimerValue(int v)
    {
        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + v);
        waitFlag = false;
        if (v + timeValue >= wlglucky36timervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        else if (timeValue < 0 && v + timeValue == 0)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    public void setTimeValue(int v)
    {
        waitFlag = false;
        if (v + timeValue >= amtimervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    public void setTimeValueForDouble(int v)
    {
        waitFlag = false;
        if (v + timeValue >= amtimervalueForDoubleChance)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }
    public void setTripleTimeValue(int v)
    {
        waitFlag = false;
        Debug.Log("set the totFlag" + v + " " + timeValue);
        if (v + timeValue >= tripletimervalue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    public void setTimeValue12(int v)
    {
        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + v);
        waitFlag = false;
        if (v + timeValue >= specialroulette12value)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    public void SetLuckyChanceTimerValue(int v)
    {
        SetTimerValue(v, m_luckyChanceTimerValue);
    }

    /// <summary>
    /// The shared form of the wrap check, with the limit passed in. SetLuckyChanceTimerValue calls
    /// it with m_luckyChanceTimerValue.
    /// </summary>
    private void SetTimerValue(int v, int timerValue)
    {
        waitFlag = false;
        if (v + timeValue >= timerValue)
        {
            timeValue = 0;
            st = Stopwatch.StartNew();
            totflag = false;
        }
        waitFlag = true;
    }

    /// <summary>
    /// Shifts timeValue so that timeValue plus st's elapsed whole seconds equals v, without
    /// restarting st. For example, v 30 with 5 s elapsed and timeValue 20 gives a correction of 5,
    /// so timeValue becomes 25.
    /// </summary>
    private void setCorrection(int v)
    {
        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + v);
        correction = v - ((int)(st.ElapsedMilliseconds / 1000) + getTimeValue);
        timeValue += correction;
        correction = 0;
    }

    /// <summary>
    /// Unlike the other setters, it compares v alone with rouletteminitimervalue and never restarts
    /// st. When timeValue is negative and v is 0, timeValue keeps its remainder modulo the limit,
    /// and because C#'s % keeps the sign of the left operand, -52 becomes -3.
    /// </summary>
    public void setMiniTimerValue(int v)
    {
        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().Name + " - " + v);
        waitFlag = false;
        if (v >= rouletteminitimervalue)
        {
            timeValue = 0;
            totflag = false;
        }
        else if (timeValue < 0 && v == 0)
        {
            timeValue = (v + timeValue) % rouletteminitimervalue;
            totflag = false;
        }
        waitFlag = true;
    }

    public int getTimeValue
    {
        get
        {
            return timeValue;
        }
    }

    public int GameTime
    {
        get
        {
            return gametime;
        }
    }

    public int EffectsTime
    {
        get
        {
            return effectstime;
        }
    }

    public string isWaitFlag
    {
        get
        {
            return shouldWait;
        }

        set
        {
            this.shouldWait = value;
        }
    }

    public string actualTime
    {
        get
        {
            return actualTimeAtJoining;
        }

        set
        {
            this.actualTimeAtJoining = value;
        }
    }

    public string nextHandStartTime
    {
        get
        {
            return nextHandStart;
        }

        set
        {
            this.nextHandStart = value;
        }
    }

    public string isWinAmtTaken
    {
        get
        {
            return winTaken;
        }

        set
        {
            this.winTaken = value;
        }
    }

    public string isBetSent
    {
        get
        {
            return betSent;
        }

        set
        {
            this.betSent = value;
        }
    }

    public bool getGamePlayState
    {
        get
        {
            return this.gamePlayState;
        }
    }

    /// <summary>
    /// Stored as given and returned trimmed.
    /// </summary>
    public string TableId
    {
        get
        {
            return tid.Trim();
        }
        set
        {
            tid = value;
        }
    }

    int effectstime;

    // client timer methods//
    string shouldWait = "0";
    string actualTimeAtJoining = "0";
    string nextHandStart = "0";
    string winTaken = "0";
    string betSent = "0";
    int correction = 0;

    /// <summary>
    /// The mute broadcast is cached only while this object is enabled. OnDisable unhooks it so a
    /// disabled or destroyed manager is not called, and it also clears runTimer.
    /// </summary>
    void OnEnable()
    {
        LobbySfxManager.sysAudioBrodcaster += CacheTheAudioTriggerdValue;
    }

    void OnDisable()
    {
        LobbySfxManager.sysAudioBrodcaster -= CacheTheAudioTriggerdValue;
        runTimer = false;
    }

    void OnDestroy()
    {
        this.isContinous = false;
    }

    /// <summary>
    /// Static so CheckForAudioValue returns the last broadcast value without needing an instance.
    /// </summary>
    public static bool isMuted = false;

    // The program's one SmartFox connection, to the game server: made at login, logged in with the
    // player's credentials, joined to each scene's room, and taken by every SmartFox game.
    public static SmartFox sfs;

    /// <summary>
    /// An older manager, such as the one kept when the first scene loads again, is destroyed so
    /// only this one remains. Start then makes this one Instance and keeps it across scene loads.
    /// </summary>
    void Awake()
    {
        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }
    }

    void Start()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        try
        {
            // An error while setting the window size is ignored so start-up carries on.
            Screen.SetResolution(800, 636, false);
        }
        catch (Exception)
        {
        }
        // With vSyncCount 1 the frame rate follows the display, and Unity ignores targetFrameRate
        // while it is set.
        QualitySettings.vSyncCount = 1;
        Application.targetFrameRate = 60;

        player = new Player();
        st2 = new System.Diagnostics.Stopwatch();
        // Both tagged objects are looked up once here and reused by takeUpdates and checkNowNet,
        // so each tag must exist in the scene or Start throws.
        showupdates = GameObject.FindGameObjectWithTag("Disable");
        loginbutton = GameObject.FindGameObjectWithTag("Ticket");
        showupdates.SetActive(false);
        // checkUpdates must run before updateFlag is read. When the flag is set, the login button
        // is hidden and the update panel is shown instead.
        checkUpdates();
        if (updateFlag)
        {
            loginbutton.SetActive(false);
            showupdates.SetActive(true);
            buttonok.interactable = true;
            quitapp.SetActive(false);
            updateslabel.text = "New game version is available please download and install to continue.";
        }

        // The fields are cleared before any listener is added, so clearing them fires nothing.
        userName.text = "";
        password.text = "";

        // Set the remember me toggle constant as false.
        rememberMeToggle.interactable = false;

        userName.onValueChanged.AddListener(OnInputChanged);
        password.onValueChanged.AddListener(OnInputChanged);

        userName.onValueChanged.AddListener(OnUserChanged);
        password.onValueChanged.AddListener(OnPassChanged);

        //Assain_Saves_from_local_to_layout
        userName.text = PlayerPrefs.GetString("userID");
        password.text = PlayerPrefs.GetString("passWord");

        // The originals are captured only after the saved values are loaded, and the toggle is
        // ticked only after that. Loading the values fires OnUserChanged and OnPassChanged, which
        // would otherwise untick it.
        OriginalUser = userName.text;
        Originalpass = password.text;
        if (PlayerPrefs.GetInt("remember") == 1)
        {
            rememberMeToggle.isOn = true;
        }
    }
    /// <summary>
    /// An edit away from the saved user unticks remember me, and typing the saved value back does
    /// not tick it again.
    /// </summary>
    private void OnUserChanged(string NewUser)
    {
        if (NewUser != OriginalUser)
        {
            rememberMeToggle.isOn = false;
        }
    }

    private void OnPassChanged(string NewPass)
    {
        if (NewPass != Originalpass)
        {
            rememberMeToggle.isOn = false;
        }
    }
    /// <summary>
    /// Remember me can be ticked only while both fields hold text.
    /// </summary>
    void OnInputChanged(string value)
    {
        if (!string.IsNullOrEmpty(userName.text) && !string.IsNullOrEmpty(password.text))
        {
            rememberMeToggle.interactable = true;
        }
        else
        {
            rememberMeToggle.interactable = false;
        }
    }

    /// <summary>
    /// A connection error keeps the remember-me choice, while any other reset unticks it.
    /// </summary>
    void reset(bool isConnectionError = false)
    {
        if (!isConnectionError)
        {
            if (rememberMeToggle != null)
            {
                rememberMeToggle.isOn = false;
            }
        }
    }

    public void takeUpdates()
    {
        showupdates.SetActive(false);
    }

    void checkHeartBeat()
    {
        double livebeat = ((TimeSpan)(DateTime.Now - present)).Seconds; if (livebeat >= htbt) { reLoadLoginScreen(); }
    }



    private void CacheTheAudioTriggerdValue(bool isMutedForAll)
    {
        isMuted = isMutedForAll;
    }

    public static bool CheckForAudioValue()
    {
        return isMuted;
    }

    /// <summary>
    /// To Reload the login once network is lost or while refreshing the login screen
    /// </summary>
    public void reLoadLoginScreen()
    {
        // Cleared first so the session counts as logged out even if the teardown below throws.
        loginFlag = false;
        Debug.LogError("reLoadLoginScreen ");

        try
        {
            SocketHandler.Inst.DisconnectSocket(true);
            reset(false);
            // Destroy and the scene load both take effect later in the frame, so the code below
            // still runs on this object.
            Destroy(gameObject);
            Application.LoadLevel(0);
        }
        catch (Exception e)
        {
            // Exceptions are only logged, and the label below is still set.
            Debug.LogError(e.Message);
        }
        // Unity's bool check is false for a label that has been destroyed, which is the case once
        // the login scene has been left.
        if (errorLabel)
        {
            errorLabel.text = "Network is not Responded Properly..Please try to login Again";
        }
    }

    void Update()
    {
        // Enter logs in on the login screen only; in the games it is their own key (e.g. Rebet).
        if ((Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter)) && SceneManager.GetActiveScene().name == "Loading")
        {
            LoginUser();
        }
    }

    private bool runTimer = false;

    /// <summary>
    /// Stops st2, returns its elapsed milliseconds and zeroes it, so it stays stopped at 0 until
    /// something starts it again.
    /// </summary>
    public long PauseStopWatch()
    {
        Stopwatch stopWatchRef = st2;
        stopWatchRef.Stop();
        long pauseValue = stopWatchRef.ElapsedMilliseconds;
        stopWatchRef.Reset();
        return pauseValue;
    }
    async void StartCountDownTimer(CancellationTokenSource tokenSource, string waitFlag = "0")
    {
        // Returns early while a timer is marked running and waitFlag is anything other than "0".
        if (runTimer && !(waitFlag == "0")) return;
        if (tokenSource == null) tokenSource = new CancellationTokenSource();
        tokenSource.Cancel();
        runTimer = false;

        while (runTimer)
        {
            await Task.Run(async () =>
              {
                  if (this.onRoomOpen)
                  {
                      await Task.Delay(400);
                      onRoomOpen = false;
                  }
                  timeValue++;
                  await Task.Delay(1000);
              });
        }
    }

    private void UpdateTimer(int timeValue)
    {
        // Passes the value to any subscriber of the static SendTimeValueUpdate; with none it does
        // nothing.
        SendTimeValueUpdate?.Invoke(timeValue);
        Debug.Log("NWM time value is" + timeValue);
    }

    public void sendChangePasswordRequest(string user, string oldpassword, string newpwd, string repeatPwd)
    {
        // Only the old and new passwords go into the ResetPassword request.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ResetPassword(oldpassword, newpwd));
    }

    /// <summary>
    /// Stores or deletes the PlayerPrefs keys that Start reads back, depending on the toggle's
    /// state.
    /// </summary>
    public void RememberMe()
    {
        if (rememberMeToggle.isOn)
        {
            PlayerPrefs.SetString("userID", userName.text);
            PlayerPrefs.SetString("passWord", password.text);
            PlayerPrefs.SetInt("remember", 1);
        }
        else
        {
            PlayerPrefs.DeleteKey("userID");
            PlayerPrefs.DeleteKey("passWord");
            PlayerPrefs.DeleteKey("remember");
        }
    }

    Coroutine loginCoroutine = null;
    public void LoginUser()
    {
        // Stops a login that is still waiting for the socket, so repeated Enter presses or clicks
        // leave a single pending login.
        if (loginCoroutine != null) StopCoroutine(loginCoroutine);
        loginCoroutine = StartCoroutine(LoginUserWhenSocketConnect());
    }

    IEnumerator LoginUserWhenSocketConnect()
    {
        // The username is trimmed for both the empty check and the request. The password is
        // checked trimmed but sent exactly as typed.
        if (password.text.Trim().Equals("") || userName.text.Trim().Equals(""))
        {
            errorLabel.text = "Username and Password should not be empty";
            reset(false);
            yield return null;
        }
        else if(SocketHandler.Inst.socketopen)
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.AppLunchDetails(userName.text.Trim(), this.password.text));
        }
        else
        { 
            // Waits with no time limit until the socket opens, and a new LoginUser call stops this
            // wait.
            SocketHandler.Inst.CheckAndReconnectSocket();
            yield return new WaitUntil(() => SocketHandler.Inst.socketopen == true);
            SocketHandler.Inst.SendData(SocketEventManager.Inst.AppLunchDetails(userName.text.Trim(), this.password.text));
        }
    }

    internal void OnLogin()
    {
        // LoadScene takes effect on the next frame, so the login fields are still readable below
        // and in ConnectSmartFox.
        if (SceneManager.GetActiveScene().name == "Loading")
        {
            SceneManager.LoadScene("MainMenu");
        }
        userID = userName.text;
        Player.SetPlayerName(userID);
        ConnectSmartFox();
        // Stamps the login time that checkHeartBeat measures from.
        present = DateTime.Now;
        loginFlag = true;
        PlayerPrefs.SetString("cat", "");
    }

    internal void OnLoginFailed(string text)
    {
        errorLabel.text = text;
        reset(false);
        // Clearing the fields fires OnInputChanged, which makes remember me non-interactable
        // again.
        userName.text = "";
        password.text = "";        
    }

    public void JoinGameRoom(string roomName)
    {
        UnityEngine.Debug.Log(" Room name :" + roomName);
        // The USER_EXIT_ROOM handler in ConnectSmartFox compares against this name. The call needs
        // sfs to exist, which ConnectSmartFox ensures after login.
        currentRoomName = roomName;
        this.isContinous = true;
        (this.timeatjoinRoomClick) = Time.timeAsDouble;
        sfs.Send(new JoinRoomRequest(roomName));
    }

    void ConnectSmartFox()
    {
        // The scene-load handler is added only on the first connection, so later logins do not
        // stack copies. It joins the room named after each scene that loads.
        if (sfs == null) SceneManager.sceneLoaded += (scene, mode) => Instance.JoinGameRoom(scene.name);
        // Drops any earlier connection before the new one replaces it.
        sfs?.Disconnect();
        SmartFox connection = sfs = new SmartFox();
        // The credentials are copied now because the login fields may be gone by the time the
        // connection event fires.
        string user = userName.text.Trim(), pass = password.text;
        // Uses connection rather than sfs, so the login request goes to the connection that raised
        // the event, in the zone "Casino".
        sfs.AddEventListener(SFSEvent.CONNECTION, e => connection.Send(new LoginRequest(user, pass, "Casino")));
        // Once logged in, the player joins the room named after the scene that is active at that
        // moment.
        sfs.AddEventListener(SFSEvent.LOGIN, e => Instance.JoinGameRoom(SceneManager.GetActiveScene().name));
        sfs.AddEventListener(SFSEvent.EXTENSION_RESPONSE, e => Instance.OnExtensionResponse(e));
        // Leaving the table's room (its leave button) goes back to the lobby; leaving a room to join the next does not.
        sfs.AddEventListener(SFSEvent.USER_EXIT_ROOM, e => { if (((Room)e.Params["room"]).Name == Instance.currentRoomName) SceneManager.LoadScene("MainMenu"); });
        // The host and port are the same ones SocketHandler.Inst uses.
        sfs.Connect(SocketHandler.Inst.serverHost, SocketHandler.Inst.serverPort);
    }

    // The balance the games ask for ("getchips") as they leave, which the next table and the lobby show; and a timer
    // room's clock, sent as the player joins it: the second of the round, its game time and effects time. A table with
    // a SetGameTime reads them there; the others read this clock as they run.
    protected virtual void OnExtensionResponse(BaseEvent evt)
    {
        if ((string)evt.Params["cmd"] == "refreshChips")
            dRealChips = ((ISFSObject)evt.Params["params"]).GetDouble("realchips");
        if ((string)evt.Params["cmd"] != "GAME_TIME")
            return;
        ISFSObject time = (ISFSObject)evt.Params["params"];
        timeValue = time.GetInt("timer");
        gametime = time.GetInt("gametime");
        effectstime = time.GetInt("effectstime");
        // Restarting st here makes the round's second equal to timeValue plus st's seconds from
        // now on.
        ResetStopwatch();
        // DontRequireReceiver lets tables without SetGameTime ignore the message.
        GameObject.FindGameObjectWithTag("GameController").SendMessage("SetGameTime", null, SendMessageOptions.DontRequireReceiver);
    }

    public void openTeenPatiGame()
    {
        // A null sessionurl becomes an empty string.
        StartCoroutine(GetRequest(sessionurl ?? ""));
    }
    IEnumerator Upload()
    {
        WWWForm form = new WWWForm();
        form.AddField("myField", "myData");

        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Post("", form);
        yield return www.Send();
        if (www.isNetworkError || www.isModifiable)
        {
            Debug.Log(www.error);
            yield break;
        }
        else
        {
            Debug.Log("Form upload complete!");
        }
        www.method = "GET";
        Debug.Log("res" + www.method);
    }
    IEnumerator GetRequest(string uri)
    {
        using (var webRequest = UnityWebRequest.Get(uri))
        {
            yield return webRequest.Send();

            // The last path segment only labels the error log.
            string[] resParts = uri.Split('/');
            int lastNum = resParts.Length - 1;
            if (webRequest.isNetworkError)
            {
                UnityEngine.Debug.Log(resParts[lastNum] + ": Error: " + webRequest.error);
            }
            else
            {
                GameLuncher obj = new GameLuncher();
                obj = GameLuncher.CreateFromJSON(webRequest.downloadHandler.text);
                string clientParams = "clientParams=";
                // Splits gameUrl at "clientParams=" and escapes everything after it. For example,
                // ".../play?clientParams=a b" becomes ".../play?clientParams=a+b".
                int indexA = obj.gameUrl.IndexOf(clientParams);
                string encodestring = obj.gameUrl.Substring(indexA + clientParams.Length, obj.gameUrl.Length - (clientParams.Length + indexA));
                encodestring = WWW.EscapeURL(encodestring);
                string b = obj.gameUrl.Substring(0, (indexA));
                finalGameLunch(b + clientParams + encodestring);
            }
        }

    }
    int gl = 0;
    void finalGameLunch(string url)
    {
        // gl goes from 0 to 1 on the first call, and later calls change nothing.
        if (gl == 0)
        {
            gl = 1;
        }
    }


    public void OnApplicationQuit()
    {
        // Clears the credentials held by SocketEventReceiver and the "username" and "userpass"
        // prefs. The remember-me keys written by RememberMe are kept.
        SocketEventReceiver.Instance.uName = "";
        SocketEventReceiver.Instance.pWord = "";
        PlayerPrefs.SetString("username", "");
        PlayerPrefs.SetString("userpass", "");
        SocketHandler.Inst.DisconnectSocket(true);
        SocketHandler.Inst.CheckAndReconnectSocket();
        Destroy(gameObject);
    }

    internal void updatedPassword(bool status, int code)
    {
        if (status)
        {
            this.updatePassRes = "Successfully New Password Updated";
        }
        else
        {
            // Codes 42, 40 and 501 each pick a message, and any other failure code leaves
            // updatePassRes as it was.
            switch (code)
            {
                case 42:
                    this.updatePassRes = "Invalid Old Password";
                    break;
                case 40:
                    this.updatePassRes = "Repeat Password Mismatched";
                    break;
                case 501:
                    this.updatePassRes = "Required to fill all Fields";
                    break;
                default:
                    break;
            }
        }

        // Set in every case, success included.
        this.pwdStatusResponse = code;
    }

    /**
     * The network checker to check network
     */
    public bool netTest(string url)
    {
        // Any exception, including a failed or timed-out request, counts as unreachable.
        try
        {
            WebRequest.Create(url).GetResponse();
        }
        catch (Exception e)
        {
            return false;
        }
        return true;
    }

    public bool networkTest()
    {
        // Tries the sites in order and stops at the first one that answers.
        string[] sites = { "http://google.co.in", "http://www.bing.com", "http://www.ask.com" };
        bool isConnected = false;
        for (int i = 0; i < sites.Count(); i++)
        {
            if (isConnected)
            {
                break;
            }
            isConnected = netTest(sites[i]);
        }
        return isConnected;
    }

    public void checkNowNet()
    {
        showupdates.SetActive(false);
        loginbutton.SetActive(true);
    }

    /// <summary>
    /// Reads the XML at xmlFileNamePath up to the first build element named desktop, in any case,
    /// and parses its version. On any error remoteversion keeps its old value, and -1 means no
    /// update. For example, a remote 79 against vexe 78 sets updateFlag.
    /// </summary>
    private void checkUpdates()
    {
        bool isFind = false;
        try
        {
            using (XmlReader reader = XmlReader.Create(xmlFileNamePath))
            {
                while (reader.Read() && !isFind)
                {
                    if (reader.IsStartElement())
                    {
                        if (reader.Name == "build")
                        {
                            string platform = reader["name"];
                            string version = reader["version"];
                            if (platform.Equals("desktop", StringComparison.OrdinalIgnoreCase))
                            {
                                remoteversion = int.Parse(version);
                                isFind = true;
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            isFind = false;
        }
        if (remoteversion != vexe && remoteversion != -1)
        {
            updateFlag = true;
        }
    }
    private bool updateFlag = false;

    private void startNetworkChecker()
    {
        // Runs the first check at once and then one every 5000 ms on a thread-pool thread.
        t = new System.Threading.Timer(
            new TimerCallback(IsConnectedToInternet), null, 0, 5000);
    }

    private void IsConnectedToInternet(object state)
    {
        string HostURL = "www.google.com";
        bool result = false;
        System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
        try
        {
            // Waits at most 3000 ms for a reply. A failed reply or any exception leaves result
            // false.
            System.Net.NetworkInformation.PingReply reply = p.Send(HostURL, 3000);
            if (reply.Status == System.Net.NetworkInformation.IPStatus.Success)
                result = true;
        }
        catch
        {
        }
        isConnectedToNet = result;
    }


    public void quitApp()
    {
        // Runs the same cleanup as OnApplicationQuit before quitting.
        this.OnApplicationQuit();
        Application.Quit();
    }
}
