/*
 * Runs a three-dice colour betting table. The player picks a chip value, places chips on bet
 * regions and spins; the bets go to a SmartFox room extension, and its reply drives the dice
 * animation, the balance, the result highlights and the history. Each placed chip lives in two
 * parallel collections at the same index: allBets holds the SFS objects sent to the server, and
 * allBetsInfo holds the on-screen chip and its collider. The local balance is debited as chips are
 * placed and replaced by the server's figure when a spin ends. After a result the bets stay on the
 * table, and newBet and bIsRebetNSpinOn decide when their total is charged again, while a pending
 * chip refresh blocks most actions until the player accepts it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Entities.Variables;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

public class DiceColorLogic : DiceColorManager
{
    /// <summary>
    /// Result history rows. HighResultColorNew fills them in order and scrolls them once every row
    /// is in use.
    /// </summary>
    [SerializeField] private List<DiceColorResult> diceColorResults;

    /// <summary>
    /// Length of the spin animation in seconds; rotateDice compares the elapsed time in st against
    /// it.
    /// </summary>
    private float rotateTime = 2f;

    private float st;
    /// <summary>
    /// Win amount as the server's text. HighlighteResult compares it as text, so it is never parsed
    /// into a number.
    /// </summary>
    private string winAmt = "0";

    public GameObject spinButton;
    public GameObject clearButton;
    public GameObject doubleButton = null;
    private double double_dBalance;
    /// <summary>
    /// The balance is held split in two. dBalance is the whole-number part used in bet arithmetic,
    /// fractdBalance is the remainder, and the labels show their sum. For 152.75 chips, dBalance is
    /// 152 and fractdBalance is 0.75.
    /// </summary>
    private double dBalance;
    private double fractdBalance;
    /// <summary>
    /// Balance from the latest MR reply. It is applied only when the spin animation ends, so the
    /// label does not change before the dice stop.
    /// </summary>
    private double arrivedBalance;

    /// <summary>
    /// Set when a chip is added and cleared when a spin starts. RemoveBet uses it to tell whether
    /// the standing total has been charged since the last spin.
    /// </summary>
    private bool bIsnewBet = true;

    public Text handIDText;
    public Text balanceLabel;
    public Text paidAmt;
    public Text winLabel;
    public Text winScreenLabel;
    public Text resultsLabel1;
    public Text resultsLabel2;
    public Text resultsLabel3;
    public Text resultTotal;

    public Text playerName;

    /// <summary>
    /// Last result: the three dice codes, then the dice total, in that order.
    /// </summary>
    private string[] result = new string[4];
    /// <summary>
    /// True once a result is shown. From then on StartDiceRotation charges the bets left on the
    /// table again, and RemoveBet adjusts the total instead of refunding.
    /// </summary>
    private bool bIsRebetNSpinOn;
    private bool bIsRebet;

    public bool checkFlag;

    public Transform Dice11;
    public Transform Dice22;
    public Transform Dice33;

    public Transform winScreen;

    private bool isWindowopend;
    string loadLevelLabel = "DiceColor";
    bool resultArrived;
    private int straightBetCount;
    private ShowResults results;
    public AudioClip clipSound;
    public AudioClip SpinSounds;

    public bool newBet;

    bool highlightClear;

    GameObject totalHighlights;
    GameObject resultShowers;
    GameObject facesHighlight;

    /// <summary>
    /// Older result strip with 27 slots, three dice codes per round, so nine rounds fit before
    /// highlightResultColors wraps back to slot 0.
    /// </summary>
    string[] q = new string[27];

    string facesFlag;

    private bool individualMaxFlag;
    private bool totalMaxFlag;
    /// <summary>
    /// A straight bet (type 1) may cover at most this many distinct positions at once.
    /// </summary>
    private static int _MaxStraightBets = 6;

    private bool diceRotation;

    private GameObject AlertBox;

    private GameObject AlertLabel;

    public AudioClip trySound;

    public AudioClip winSound;
    int count;

    public Button[] buttons;

    /// <summary>
    /// Balance from a refreshChips message that arrived during a spin; showDicesResult uses it in
    /// place of arrivedBalance.
    /// </summary>
    double tempDBalance;
    /// <summary>
    /// True while a refresh is pending. Betting, clearing, doubling, spinning and the windows all
    /// refuse with an alert until the player accepts the refresh or a finishing spin takes in its
    /// balance.
    /// </summary>
    bool isRefreshChips;

    public GameObject RefreshButton;
    /// <summary>
    /// Sum of refresh amounts waiting to be accepted; stopBlinkRefresh credits it to dBalance.
    /// </summary>
    double refreshAmt;
    bool isRefreshTaken;

    private GameObject m_gRulesWindow;
    private GameObject m_gMainCam;
    private GameObject[] m_gDisableClick;
    private GameObject[] m_gBetRegion;

    private GameObject m_gHistory;

    public Text m_lResultLabel;
    public Text m_lPlayLabel;
    public Text m_lWonLabel;
    public Text m_lNoLabel;
    public Text m_lHandIDLabel;

    public string m_sResultPos;
    public string m_sWon;
    public string m_sHandID;

    /// <summary>
    /// Zero until the first history row is written. Later rows get an extra newline, so a blank
    /// line separates each row.
    /// </summary>
    private int flag;
    private int countNo;
    /// <summary>
    /// Raw dice codes from the last MR reply; HistoryContent turns them into colour names in place.
    /// </summary>
    public string R1;
    public string R2;
    public string R3;

    public GameObject otherScript;
    private BingoAtlas bingoAtlas;

    public Image tryAgainSprite;
    public Image youWinSprite;

    public GameObject[] resImageArray;

    /// <summary>
    /// Number of diceColorResults rows filled so far.
    /// </summary>
    int m_indexCount;

    protected override void Start()
    {
        Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        results = GetComponent<ShowResults>();
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        bingoAtlas = otherScript.GetComponent<BingoAtlas>();
        // The listener is registered before any bet can be sent, so the MR reply always reaches
        // OnGameMoveResponse.
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        // Table-wide cap on the sum of all stakes. AddSFSBetObject, CheckForOverrideBet and
        // DoubleBet all test against it.
        maxTotalBetLimit = 10000;
        allBets = new SFSArray();
        allBetsInfo = new List<betInfo>();

        // The balance is read after a short delay (see GetBalance), not here.
        StartCoroutine(GetBalance());

        spinButton.SetActive(false);
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        bIsTableMaxBetLimit = false;
        playerName.text = networkManager.userID;
        handIDText.text = "---";


        // Find and FindGameObjectsWithTag only see active objects. The rules and history windows
        // are therefore looked up before they are deactivated below; deactivating them earlier
        // would leave these fields null.
        m_gDisableClick = GameObject.FindGameObjectsWithTag("Disable");
        m_gBetRegion = GameObject.FindGameObjectsWithTag("BetRegion");
        m_gRulesWindow = GameObject.Find("RulesWindow");
        m_gMainCam = GameObject.Find("MainCamera");

        m_gRulesWindow.SetActive(false);
        GetComponent<AudioSource>().clip = clipSound;

        m_gHistory = GameObject.Find("HistoryWindow");
        m_gHistory.SetActive(false);


        // The array is sized by the number of Respawn-tagged objects but filled by looking up
        // objects named "1", "2", and so on in order. The count and the names must therefore
        // match.
        resImageArray = new GameObject[GameObject.FindGameObjectsWithTag("Respawn").Length];


        for (int i = 0; i < resImageArray.Length; i++)
        {
            resImageArray[i] = GameObject.Find((i + 1).ToString());
        }

        try
        {
            AlertBox = GameObject.Find("AlertBox");
            AlertLabel = GameObject.Find("AlertMsg");
        }
        catch (Exception e)
        {
        }

        // The result strip, the face highlights and the alert start hidden.
        disableAll();
        disableFaces();
        hideAlertBox();
        RefreshButton.SetActive(false);
    }

    /// <summary>
    /// Rewrites R1–R3 in place from codes to colour names: 1 Yellow, 2 Green, 3 Black, 4 Red, 5
    /// White, 6 Blue. Any other text is left as it is. A second call changes nothing, because the
    /// names no longer match a code.
    /// </summary>
    public void ShowHistroyColor()
    {
        if (R1 == "1")
        {
            R1 = "Yellow";
        }
        else if (R1 == "2")
        {
            R1 = "Green";
        }
        else if (R1 == "3")
        {
            R1 = "Black";
        }
        else if (R1 == "4")
        {
            R1 = "Red";
        }
        else if (R1 == "5")
        {
            R1 = "White";
        }
        else if (R1 == "6")
        {
            R1 = "Blue";
        }

        if (R2 == "1")
        {
            R2 = "Yellow";
        }
        else if (R2 == "2")
        {
            R2 = "Green";
        }
        else if (R2 == "3")
        {
            R2 = "Black";
        }
        else if (R2 == "4")
        {
            R2 = "Red";
        }
        else if (R2 == "5")
        {
            R2 = "White";
        }
        else if (R2 == "6")
        {
            R2 = "Blue";
        }

        if (R3 == "1")
        {
            R3 = "Yellow";
        }
        else if (R3 == "2")
        {
            R3 = "Green";
        }
        else if (R3 == "3")
        {
            R3 = "Black";
        }
        else if (R3 == "4")
        {
            R3 = "Red";
        }
        else if (R3 == "5")
        {
            R3 = "White";
        }
        else if (R3 == "6")
        {
            R3 = "Blue";
        }
    }

    /// <summary>
    /// Uses the same mapping as ShowHistroyColor, also overwriting R1–R3, but wraps each name in a
    /// rich-text colour tag with a space on each side.
    /// </summary>
    public void ShowHistroyColor1()
    {
        if (R1 == "1")
        {
            R1 = "<color=#ffff00ff> Yellow </color>";
        }
        else if (R1 == "2")
        {
            R1 = "<color=#008000ff> Green </color>";
        }
        else if (R1 == "3")
        {
            R1 = "<color=#000000ff> Black </color>";
        }
        else if (R1 == "4")
        {
            R1 = "<color=#ff0000ff> Red </color>";
        }
        else if (R1 == "5")
        {
            R1 = "<color=#ffffffff> White </color>";
        }
        else if (R1 == "6")
        {
            R1 = "<color=#0000ffff> Blue </color>";
        }

        if (R2 == "1")
        {
            R2 = "<color=#ffff00ff> Yellow </color>";
        }
        else if (R2 == "2")
        {
            R2 = "<color=#008000ff> Green </color>";
        }
        else if (R2 == "3")
        {
            R2 = "<color=#000000ff> Black </color>";
        }
        else if (R2 == "4")
        {
            R2 = "<color=#ff0000ff> Red </color>";
        }
        else if (R2 == "5")
        {
            R2 = "<color=#ffffffff> White </color>";
        }
        else if (R2 == "6")
        {
            R2 = "<color=#0000ffff> Blue </color>";
        }

        if (R3 == "1")
        {
            R3 = "<color=#ffff00ff> Yellow </color>";
        }
        else if (R3 == "2")
        {
            R3 = "<color=#008000ff> Green </color>";
        }
        else if (R3 == "3")
        {
            R3 = "<color=#000000ff> Black </color>";
        }
        else if (R3 == "4")
        {
            R3 = "<color=#ff0000ff> Red </color>";
        }
        else if (R3 == "5")
        {
            R3 = "<color=#ffffffff> White </color>";
        }
        else if (R3 == "6")
        {
            R3 = "<color=#0000ffff> Blue </color>";
        }
    }

    /// <summary>
    /// Appends one row to the five history columns. Each column is a separate Text whose lines must
    /// stay aligned, so every column gets exactly the same newlines. After the first call the
    /// result label is "\nYellow Green Red"; the second call adds "\n" and then "\nBlue ...",
    /// leaving a blank line between rows. totalBet is read as it stands when the result is shown.
    /// </summary>
    public void HistoryContent()
    {
        countNo = countNo + 1;

        // Converts the stored codes to names before the result text is built.
        ShowHistroyColor();

        if (flag != 0)
        {
            m_lResultLabel.text = m_lResultLabel.text + "\n";
            m_lPlayLabel.text = m_lPlayLabel.text + "\n";
            m_lWonLabel.text = m_lWonLabel.text + "\n";
            m_lNoLabel.text = m_lNoLabel.text + "\n";
            m_lHandIDLabel.text = m_lHandIDLabel.text + "\n";
        }

        m_sResultPos = R1 + " " + R2 + " " + R3;

        m_lResultLabel.text = m_lResultLabel.text + "\n" + m_sResultPos;
        m_lPlayLabel.text = m_lPlayLabel.text + "\n" + totalBet.ToString();
        m_lWonLabel.text = m_lWonLabel.text + "\n" + m_sWon;
        m_lNoLabel.text = m_lNoLabel.text + "\n" + countNo.ToString();
        m_lHandIDLabel.text = m_lHandIDLabel.text + "\n" + m_sHandID;

        flag = 1;
    }

    /// <summary>
    /// Refused while the dice spin or a refresh waits. Opening history closes the rules window
    /// first, so only one window is open at a time; isWindowopend also turns off the keyboard
    /// shortcuts in Update.
    /// </summary>
    public void ShowHistory()
    {
        if (bIsDiceRotating)
        {
            ShowTweenLabel("Dice Rotating");
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (isWindowopend)
            HideRules();
        isWindowopend = true;
        m_gHistory.SetActive(true);
    }

    public void HideHistory()
    {
        m_gHistory.SetActive(false);
        isWindowopend = false;
    }

    /// <summary>
    /// Mirror of ShowHistory for the rules window: an open history window is closed first.
    /// </summary>
    public void ShowRules()
    {
        if (bIsDiceRotating)
        {
            ShowTweenLabel("Dice Rotating");
            return;
        }
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (isWindowopend)
            HideHistory();
        isWindowopend = true;
        m_gRulesWindow.SetActive(true);
    }

    public void HideRules()
    {
        m_gRulesWindow.SetActive(false);
        isWindowopend = false;
    }


    /// <summary>
    /// Enables every Button under the objects tagged Disable and reactivates all bet regions.
    /// DisableClick below is the exact inverse.
    /// </summary>
    void EnableClick()
    {
        foreach (GameObject disableButton in m_gDisableClick)
        {
            Component[] ccComps;
            Component[] ccTemp = disableButton.GetComponentsInChildren<Button>();
            ccComps = ccTemp;
            for (int i = 0; i < ccComps.Length; i++)
            {
                ((Button)ccComps[i]).enabled = true;
            }
        }
        foreach (GameObject clickg in m_gBetRegion)
            clickg.SetActive(true);
    }

    void DisableClick()
    {
        foreach (GameObject disableButton in m_gDisableClick)
        {
            Component[] ccComps;
            Component[] ccTemp = disableButton.GetComponentsInChildren<Button>();
            ccComps = ccTemp;
            for (int i = 0; i < ccComps.Length; i++)
            {
                ((Button)ccComps[i]).enabled = false;
            }
        }
        foreach (GameObject clickg in m_gBetRegion)
            clickg.SetActive(false);
    }

    void ClearAll()
    {
        count = 0;
    }

    /// <summary>
    /// Stores the newest three dice codes in q, wrapping to the start after nine rounds, then
    /// repaints the strip. Right after a wrap count is 3, so only the newest round is painted until
    /// the strip fills again.
    /// </summary>
    void highlightResultColors()
    {
        if (count >= 27)
        {
            ClearAll();
        }

        q[count] = getResult()[0];
        q[count + 1] = getResult()[1];
        q[count + 2] = getResult()[2];

        count = count + 3;
        disableAll();
        enableColors();
    }

    /// <summary>
    /// Fills history rows one by one. Once every row is used, each row copies the next one, so the
    /// oldest row drops off and the newest result goes into the last row. With 5 rows, the sixth
    /// result moves rows 2–5 up to 1–4 and is written to row 5. It reads c1–c3, so SetColor must
    /// run first for the same result, as it does in OnGameMoveResponse.
    /// </summary>
    void HighResultColorNew()
    {
        if (m_indexCount < diceColorResults.Count)
        {
            DiceColorResult diceColorResult = diceColorResults[m_indexCount];
            diceColorResult.gameObject.SetActive(true);
            diceColorResult.SetResult(c1,c2,c3);
            m_indexCount++;
        }
        else
        {
            for (int i = 0; i < diceColorResults.Count-1; i++)
            {
                diceColorResults[i].SetResult(diceColorResults[i+1]);
            }
            diceColorResults[diceColorResults.Count -1].SetResult(c1,c2,c3);
        }
    }

  
    Color c1 = new Color();
    Color c2 = new Color();
    Color c3 = new Color();
    Color c4 = new Color();
    Color c5 = new Color();
    Color c6 = new Color();

    /// <summary>
    /// Turns the three dice codes of one result into c1–c3 for HighResultColorNew.
    /// </summary>
    void SetColor(string res1, string res2, string res3)
    {
       AssingColor(res1, out c1);
       AssingColor(res2, out c2);
       AssingColor(res3 , out c3);
    }

    /// <summary>
    /// Codes 1–6 map to the same colours as the history names. Any other value gives white, so the
    /// out parameter is assigned on every path.
    /// </summary>
    void AssingColor(string res1, out Color c)
    {
        switch (res1)
        {
            case "1" :
                c = Color.yellow;
                break;
            case "2" :
                c = Color.green ;
                break;
            case "3" :
                c = Color.black;
                break;
            case "4":
                c = Color.red;
                break;
            case "5" :
                c = Color.white;
                break;
            case "6":
                c = Color.blue;
                break;
                default:
                    c = Color.white;
                    break;
        }
    }

    /// <summary>
    /// int.Parse throws on non-numeric text, and enableColors catches it. Code 5 and any number
    /// outside 1–6 fall through to the locally built colour instead of a named Color constant.
    /// </summary>
    Color getColor(string c)
    {
        Color co = new Color(196, 196, 196, 1);
        switch (int.Parse(c))
        {
            case 1:
                return Color.yellow;
            case 2:
                return Color.green;
            case 3:
                return Color.black;
            case 4:
                return Color.red;
            case 5:
                co = new Color(204, 204, 204);
                break;
            case 6:
                return Color.blue;
        }
        return co;
    }


    /// <summary>
    /// Paints and shows three strip images for each stored round. Any exception, such as having
    /// more slots than images, is swallowed and stops the painting at that point.
    /// </summary>
    void enableColors()
    {
        try
        {
            for (int i = 0; i < count; i = i + 3)
            {
                resultShowers = resImageArray[i];
                resultShowers.GetComponent<Image>().color = getColor(q[i]);
                resultShowers.SetActive(true);
                resultShowers = null;

                resultShowers = resImageArray[i + 1];
                resultShowers.GetComponent<Image>().color = getColor(q[i + 1]);
                resultShowers.SetActive(true);
                resultShowers = null;

                resultShowers = resImageArray[i + 2];
                resultShowers.GetComponent<Image>().color = getColor(q[i + 2]);
                resultShowers.SetActive(true);
            }
        }
        catch (Exception e)
        {
        }
    }


    /// <summary>
    /// Hides every strip image and both result sprites. An exception inside the loop skips the two
    /// sprite lines.
    /// </summary>
    void disableAll()
    {
        try
        {
            for (int i = 0; i < resImageArray.Length; i++)
            {
                if (resImageArray[i].activeInHierarchy)
                {
                    resImageArray[i].SetActive(false);
                }
            }
            tryAgainSprite.enabled = false;
            youWinSprite.enabled = false;
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Hides the images on the objects named face1 to face6. If one is missing, the exception ends
    /// the loop at that face.
    /// </summary>
    void disableFaces()
    {
        string facesName = "face";
        try
        {
            for (int i = 1; i <= 6; i++)
            {
                GameObject.Find(facesName + i.ToString()).GetComponent<Image>().enabled = false;
            }
        }
        catch (Exception e)
        {
        }
    }

    /// <summary>
    /// Keyboard shortcuts, ignored while a rules or history window is open: D doubles, Enter or
    /// Return spins, C clears. Each also needs its on-screen button to be active, so a key works
    /// only when the matching click would.
    /// </summary>
    void Update()
    {
        if (!isWindowopend)
        {
            if (Input.GetKeyDown(KeyCode.D) && doubleButton.active)
            {
                DoubleBet();
            }
        }
        if (!isWindowopend)
        {
            if (Input.GetKeyDown(KeyCode.KeypadEnter) || Input.GetKeyDown(KeyCode.Return))
            {
                if (spinButton.active)
                {
                    StartDiceRotation();
                }
            }
        }
        if (!isWindowopend)
        {
            if (Input.GetKeyDown(KeyCode.C) && clearButton.active)
            {
                ClearAllBet();
            }
        }
    }

    /// <summary>
    /// Sets each die to its result face after the spin, then applies the server balance. The angle
    /// comes from getDicePostion; faces 1 and 6 turn about the x axis and the rest about y. Code
    /// "3" gives 180° about up, and code "1" gives 270° about right.
    /// </summary>
    void showDicesResult()
    {
        string[] result1 = getResult();
        Dice11.transform.rotation = Quaternion.AngleAxis(getDicePostion(result1[0]),
            result1[0].Equals("1") || (result1[0].Equals("6")) ? Vector3.right : Vector3.up);
        Dice22.transform.rotation = Quaternion.AngleAxis(getDicePostion(result1[1]),
            result1[1].Equals("1") || (result1[1].Equals("6")) ? Vector3.right : Vector3.up);
        Dice33.transform.rotation = Quaternion.AngleAxis(getDicePostion(result1[2]),
            result1[2].Equals("1") || (result1[2].Equals("6")) ? Vector3.right : Vector3.up);
        // ShowResult writes the history and highlights before the balance below changes.
        ShowResult(result1[0], result1[1], result1[2], result1[3]);

        // Keeps this round's total so the next bets can be rebuilt from it.
        prevBetTotal = totalBet;
        // A refresh that arrived during the spin replaces the MR balance, and the pending refresh
        // state ends here.
        if (!isRefreshChips)
        {
            double_dBalance = arrivedBalance;
            dBalance = (int) double_dBalance;
            fractdBalance = double_dBalance - dBalance;
        }
        else
        {
            double_dBalance = tempDBalance;
            dBalance = (int) double_dBalance;
            fractdBalance = double_dBalance - dBalance;
            tempDBalance = 0.0d;
            isRefreshChips = false;
        }

        handIDText.text = m_sHandID;
        // "{0:00.00}" pads to at least two integer digits: 5.5 shows as 05.50, and 152.75 as
        // 152.75.
        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
        diceRotation = false;
        // The bets stay on the table. From now on, a spin or a removal treats their total as not
        // yet charged.
        bIsRebetNSpinOn = true;
    }

    /// <summary>
    /// Angle in degrees, used with the axis chosen in showDicesResult. The input is trimmed; null
    /// or anything outside "1"–"6" gives -1.
    /// </summary>
    public int getDicePostion(String res)
    {
        int pos = -1;
        if (res != null)
        {
            res = res.Trim();
            if (res == "1")
            {
                pos = 270;
            }
            else if (res.Equals("2"))
            {
                pos = 90;
            }
            else if (res.Equals("3"))
            {
                pos = 180;
            }
            else if (res.Equals("4"))
            {
                pos = 0;
            }
            else if (res.Equals("5"))
            {
                pos = 270;
            }
            else if (res.Equals("6"))
            {
                pos = 90;
            }
        }
        else
        {
            pos = -1;
        }
        return pos;
    }


    public override double BetAmt()
    {
        return betAmt;
    }


    /// <summary>
    /// Reports diceRotation, which is set when the spin request is sent and cleared by
    /// showDicesResult once the dice are placed.
    /// </summary>
    public override bool BIsDiceRotating()
    {
        return diceRotation;
    }

    public override bool BIsTableMaxBetLimit()
    {
        return bIsTableMaxBetLimit;
    }

    /// <summary>
    /// Handles replies from the room extension, but only while the scene named in loadLevelLabel is
    /// loaded. "MR" carries the spin result and "refreshChips" carries credited chips. For MR, the
    /// spin coroutine starts before the result is stored. That order works because rotateDice reads
    /// getResult only after its timed loop, and by then setResult has run.
    /// </summary>
    protected override void OnGameMoveResponse(BaseEvent evt)
    {
        string cmdName = (string) evt.Params["cmd"];
        ISFSObject returnDataObj = (SFSObject) evt.Params["params"];
        if (cmdName.Equals("MR"))
        {
            if (Application.loadedLevelName == loadLevelLabel)
            {
                string[] result_list1 = returnDataObj.GetKeys();

                string dice1result = returnDataObj.GetUtfString("dice1result");
                string dice2result = returnDataObj.GetUtfString("dice2result");
                string dice3result = returnDataObj.GetUtfString("dice3result");
                string dicestotal = returnDataObj.GetUtfString("dicestotal");
                // facesflag may be absent. Falling back to "none" makes HighlighteResult and
                // ResetTotalResult skip it.
                string fFlag;
                try
                {
                    fFlag = returnDataObj.GetUtfString("facesflag");
                }
                catch (Exception e)
                {
                    fFlag = "none";
                }


                for (int i = 0; i < result_list1.Length; ++i)
                {
                }


                winAmt = returnDataObj.GetUtfString("winamount");
                try
                {
                    // If realchips is missing or not a number, dBalance becomes -1 and no spin
                    // starts.
                    dBalance = 0;
                    fractdBalance = 0;
                    arrivedBalance = double.Parse(returnDataObj.GetUtfString("realchips"));
                    StartCoroutine(rotateDice());
                }
                catch (Exception e)
                {
                    dBalance = -1;
                }

                try
                {
                    String hid = returnDataObj.GetUtfString("handid");
                    // An empty hand id is shown as dashes.
                    if (hid != "")
                    {
                        m_sHandID = hid;
                    }
                    else
                    {
                        m_sHandID = "-----";
                    }
                }
                catch (Exception e)
                {
                }

                // The colours for the history rows are prepared now; HighResultColorNew reads them
                // when the spin finishes.
                SetColor(dice1result, dice2result, dice3result);

                setResultArrived(true);
                setFacesFlag(fFlag);
                setResult(dice1result, dice2result, dice3result, dicestotal);

                setResultArrived(false);

                // Raw codes for HistoryContent, converted to names only at the end of the spin.
                R1 = dice1result;
                R2 = dice2result;
                R3 = dice3result;
            }
        }
        else if (cmdName.Equals("refreshChips"))
        {
            if (Application.loadedLevelName == loadLevelLabel)
            {
                // During a spin, the new total is parked in tempDBalance for showDicesResult.
                if (bIsDiceRotating)
                {
                    tempDBalance = returnDataObj.GetDouble("realchips");
                    isRefreshChips = true;
                }
                else
                {
                    isRefreshChips = true;
                    // The first refresh starts the blinking button. Later ones before acceptance
                    // add to refreshAmt, so 100 and then 50 are credited as 150 at once.
                    if (!isRefreshTaken)
                    {
                        try
                        {
                            refreshAmt = returnDataObj.GetDouble("refreshAmount");
                            strtBlinkRefresh();
                            isRefreshTaken = true;
                        }
                        catch (Exception e)
                        {
                        }
                    }
                    else
                    {
                        double reAmt = returnDataObj.GetDouble("refreshAmount");
                        refreshAmt = refreshAmt + reAmt;
                    }
                }
            }
        }
        else if (cmdName.Equals("comment"))
        {
            string[] result_list1 = returnDataObj.GetKeys();

            for (int i = 0; i < result_list1.Length; ++i)
            {
            }
        }
    }

    /// <summary>
    /// Sends every current bet in one "MD" extension request to the last joined room; the reply
    /// arrives as "MR".
    /// </summary>
    protected override void SendBetDetails()
    {
        SFSObject send = new SFSObject();
        send.PutSFSArray("MDOS", allBets);
        sfxServer.Send(new ExtensionRequest("MD", send, sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Removes all bets from both collections, destroys the chips and re-enables their colliders.
    /// The stake is refunded only when newBet is false. During normal betting each chip was already
    /// debited, but right after a result the standing total has not been charged again yet.
    /// </summary>
    protected override void ClearAllBetOnTable()
    {
        // Removes from the end, so the index stays valid as the array shrinks.
        int i = allBets.Size() - 1;
        while (allBets.Size() != 0)
        {
            allBets.RemoveElementAt(i);
            i = allBets.Size() - 1;
        }

        foreach (betInfo bInfo in allBetsInfo)
        {
            Destroy(bInfo.chipsPlaced.gameObject);
            bInfo.betCollider.enabled = true;
        }

        allBetsInfo.Clear();
        if (!newBet)
        {
            dBalance += totalBet;
            balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
        }

        // The cleared total is kept as prevBetTotal.
        prevBetTotal = totalBet;
        totalBet = 0;
        bIsTableMaxBetLimit = false;
        totalBetLabel.text = "";
        paidAmt.text = "";
        handIDText.text = "";
        bIsRebetNSpinOn = false;
        spinButton.SetActive(false);
        clearButton.SetActive(false);
        doubleButton.SetActive(false);
        newBet = false;
    }

    /// <summary>
    /// Removes the first bet matching type and position from both collections at the same index.
    /// Normally its stake is refunded. In rebet mode the total is only reduced; if a spin has
    /// happened since the last chip was added, the reduced total is charged now and rebet mode
    /// ends, so StartDiceRotation does not charge it again. Example: bets of 10 and 20 are left
    /// from the round with a balance of 100; removing the 10 leaves a total of 20 and a balance of
    /// 80.
    /// </summary>
    public void RemoveBet(int _betType, string _betPos)
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (highlightClear)
        {
            ResetTotalResult();
            highlightClear = false;
        }

        paidAmt.text = "";
        SFSObject bet = new SFSObject();
        int index = 0;
        bool bIsFound = false;
        for (int i = 0; i < allBets.Size(); i++)
        {
            bet = (SFSObject) allBets.GetSFSObject(i);
            if (bet.GetInt(betType) == _betType && bet.GetUtfString(betPosition) == _betPos)
            {
                if (!bIsRebetNSpinOn)
                {
                    double removeAmt = bet.GetDouble(betAmount);
                    totalBet -= removeAmt;
                    totalBetLabel.text = totalBet + "";
                    dBalance += removeAmt;
                    balanceLabel.text = (dBalance + fractdBalance) + "";
                }
                else
                {
                    double removeAmt = bet.GetDouble(betAmount);
                    totalBet -= removeAmt;
                    if (!bIsnewBet)
                    {
                        prevBetTotal = 0;
                        dBalance -= totalBet;
                        bIsnewBet = true;
                        bIsRebetNSpinOn = false;
                    }

                    totalBetLabel.text = totalBet + "";
                    prevBetTotal = totalBet;
                }

                index = i;
                bIsFound = true;
                balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
                Destroy(allBetsInfo[i].chipsPlaced.gameObject);
                break;
            }
        }

        if (bIsFound)
        {
            allBets.RemoveElementAt(index);
            allBetsInfo.RemoveAt(index);
        }

        // With less than one unit staked there is nothing to spin, so the action buttons are
        // hidden.
        if (totalBet < 1)
        {
            spinButton.SetActive(false);
            clearButton.SetActive(false);
            doubleButton.SetActive(false);
        }

        newBet = false;
    }


    /// <summary>
    /// Places a chip of the selected value at the collider's centre, or merges it into an existing
    /// bet of the same position and type. Checks run in this order: pending refresh, table and
    /// balance validity, rebuilding the previous round, balance, per-position limit, merging, table
    /// cap.
    /// </summary>
    public override void AddSFSBetObject(int _betType, string _betPos, Vector3 _betPosition, ref Collider _betCollider,
        int _maxBet)
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (checkValidness(_betType, _betPos) == false)
            return;
        if (highlightClear)
        {
            ResetTotalResult();
            highlightClear = false;
        }

        // First chip after a result: the bets still on the table are charged again and become the
        // starting total. With a previous total of 30 and a balance of 200, the balance drops to
        // 170, and a 5 chip then makes the total 35 and the balance 165. If the balance cannot
        // cover the previous total, everything is cleared.
        if (newBet)
        {
            if (prevBetTotal > dBalance)
            {
                ShowTweenLabel("Insufficient Balance to proceed with previous play");
                ClearAllBet();
                return;
            }

            totalBet = prevBetTotal;
            prevBetTotal = 0;
            dBalance = dBalance - totalBet;
            newBet = false;
            bIsRebetNSpinOn = false;
        }


        bIsnewBet = true;
        double tempAmt = betAmt;
        // A chip larger than the balance is rejected before any capping.
        if (tempAmt > dBalance)
        {
            ShowTweenLabel("Insufficient Balance To Place Bet!");
            return;
        }

        // A chip above the position's limit is reduced to that limit.
        if (tempAmt > _maxBet)
        {
            tempAmt = _maxBet;
            ShowTweenLabel("Max Bet Limit Reached!");
        }

        if (tempAmt > dBalance)
        {
            tempAmt = dBalance;
        }

        // True means an existing bet took or rejected the chip, so no new chip is created.
        if (CheckForOverrideBet(_betPos, _betType, tempAmt, _maxBet))
        {
            return;
        }

        // A chip that would push the table over its cap is rejected outright rather than trimmed.
        if ((totalBet + tempAmt) > maxTotalBetLimit)
        {
            ShowTweenLabel("Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
            return;
        }

        totalBet += tempAmt;
        if (totalBet > maxTotalBetLimit)
        {
            tempAmt = maxTotalBetLimit - (totalBet - tempAmt);
            totalBet = maxTotalBetLimit;
            bIsTableMaxBetLimit = true;
            ShowTweenLabel("Max Bet Limit Reached!");
        }

        if (tempAmt <= 0)
            return;
        GetComponent<AudioSource>().clip = clipSound;
        GetComponent<AudioSource>().Play();
        totalBetLabel.text = totalBet + "";
        dBalance -= tempAmt;
        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
        // The chip object goes under the BetRegion object. Its index in allBetsInfo matches that
        // of the SFS object added to allBets below.
        Transform tchipPlaced = Instantiate(chipPlacedPrefab);
        
        tchipPlaced.parent = GameObject.Find("BetRegion").transform;
        tchipPlaced.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        tchipPlaced.position = _betCollider.bounds.center;
        tchipPlaced.localEulerAngles = new Vector3(0, 0f, 0);
        tchipPlaced.GetComponentInChildren<Text>().text = tempAmt + "";

        allBetsInfo.Add(new betInfo(tchipPlaced, _betCollider, _maxBet));

        SFSObject bet = new SFSObject();
        bet.PutInt(betType, _betType);
        bet.PutUtfString(betPosition, _betPos);
        bet.PutDouble(betAmount, tempAmt);
        bet.PutInt(maxbetlimit, _maxBet);

        allBets.AddSFSObject(bet);

        //Disable spinBtn Until bet On Table
        if (!spinButton.active)
        {
            clearButton.SetActive(true);
            spinButton.SetActive(true);
            doubleButton.SetActive(true);
        }
    }


    /// <summary>
    /// Charges and sends the bets. A betAmt of zero means no chip value was ever selected, so
    /// nothing is sent. In rebet mode the standing total is charged again, or all bets are cleared
    /// if the balance cannot cover it.
    /// </summary>
    public override void StartDiceRotation()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        // Clearing the highlights before the request uses the old facesFlag, which the next MR
        // reply overwrites.
        if (highlightClear)
        {
            ResetTotalResult();
            highlightClear = false;
        }

        if (betAmt == 0)
            return;
        if (highlightClear)
        {
            ResetTotalResult();
            highlightClear = false;
        }

        if (bIsRebetNSpinOn)
        {
            double tempBalance = dBalance - totalBet;
            if (tempBalance < 0)
            {
                ShowTweenLabel("Insufficient Balance to proceed with previous play");
                ClearAllBet();
                return;
            }

            dBalance = dBalance - totalBet;
            balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
        }
        
        //Disable ChipsBet
        diceRotation = true;
        // diceRotation feeds BIsDiceRotating(). bIsDiceRotating blocks the windows and makes a
        // refresh reply park its balance until ShowResult clears it.
        SendBetDetails();
        bIsDiceRotating = true;
        //Disable SpinBtn
        doubleButton.SetActive(false);
        spinButton.SetActive(false);
        clearButton.SetActive(false);
        handIDText.text = "---";

        // Marks that a spin happened, which RemoveBet checks in rebet mode.
        bIsnewBet = false;
    }

    /// <summary>
    /// Spins all three dice on two axes each at 1000 degrees per second for rotateTime seconds, one
    /// step per frame. Scaling by deltaTime keeps the duration independent of the frame rate.
    /// Next(2) picks one of the direction patterns at random. The faces are set only at the end, by
    /// showDicesResult.
    /// </summary>
    IEnumerator rotateDice()
    {
        PlayAudio(SpinSounds, true);
        st = 0;
        System.Random r1 = new System.Random();
        int temp = r1.Next(2);
        if (temp == 0)
        {
            while (st <= rotateTime)
            {
                Dice11.Rotate(-Vector3.right * Time.deltaTime * 1000);
                Dice11.Rotate(-Vector3.up * Time.deltaTime * 1000);
                Dice22.Rotate(-Vector3.left * Time.deltaTime * 1000);
                Dice22.Rotate(-Vector3.up * Time.deltaTime * 1000);
                Dice33.Rotate(-Vector3.right * Time.deltaTime * 1000);
                Dice33.Rotate(-Vector3.down * Time.deltaTime * 1000);
                st = st + Time.deltaTime;
                yield return null;
            }
        }
        else if (temp == 1)
        {
            while (st <= rotateTime)
            {
                Dice11.Rotate(-Vector3.left * Time.deltaTime * 1000);
                Dice11.Rotate(-Vector3.up * Time.deltaTime * 1000);
                Dice22.Rotate(-Vector3.right * Time.deltaTime * 1000);
                Dice22.Rotate(-Vector3.down * Time.deltaTime * 1000);
                Dice33.Rotate(-Vector3.left * Time.deltaTime * 1000);
                Dice33.Rotate(-Vector3.down * Time.deltaTime * 1000);
                st = st + Time.deltaTime;
                yield return null;
            }
        }
        else if (temp == 2)
        {
            while (st <= rotateTime)
            {
                Dice11.Rotate(-Vector3.right * Time.deltaTime * 1000);
                Dice11.Rotate(-Vector3.down * Time.deltaTime * 1000);
                Dice22.Rotate(-Vector3.left * Time.deltaTime * 1000);
                Dice22.Rotate(-Vector3.down * Time.deltaTime * 1000);
                Dice33.Rotate(-Vector3.right * Time.deltaTime * 1000);
                Dice33.Rotate(-Vector3.up * Time.deltaTime * 1000);
                st = st + Time.deltaTime;
                yield return null;

            }
        }
        showDicesResult();
    }

    public override void CheckIfDiceHasStop()
    {
    }

    /// <summary>
    /// Waits 0.3 seconds before reading the network manager's chip count, then splits it into whole
    /// and fractional parts.
    /// </summary>
    IEnumerator GetBalance()
    {
        yield return new WaitForSeconds(0.3f);

        double_dBalance = networkManager.DRealChips;
        dBalance = (int) double_dBalance;
        fractdBalance = double_dBalance - dBalance;
        balanceLabel.text = " " + double_dBalance;
    }

    /// <summary>
    /// Counts the straight (type 1) bets at other positions; a count of exactly six means the new
    /// position would be a seventh. Adding to one of the six existing positions is still allowed,
    /// because its own position is excluded: with bets on A–F, a chip on A counts five.
    /// </summary>
    bool isStraightMaxCountReached(string _betPos)
    {
        bool bIsMaxBetReached = false;
        SFSObject bet = new SFSObject();
        straightBetCount = 0;
        for (int i = 0; i < allBets.Size(); i++)
        {
            bet = (SFSObject) allBets.GetSFSObject(i);
            if (bet.GetInt(betType) == 1 && _betPos.Equals(bet.GetUtfString(betPosition)) == false)
            {
                straightBetCount++;
            }
        }

        if (straightBetCount == _MaxStraightBets)
        {
            bIsMaxBetReached = true;
        }

        return bIsMaxBetReached;
    }

    /// <summary>
    /// Every failing check shows its alert, so the last failing one stays visible, and any failure
    /// blocks the chip.
    /// </summary>
    bool checkValidness(int bettype, string betpos)
    {
        bool bIsPossible = true;
        if (totalBet >= maxTotalBetLimit)
        {
            ShowTweenLabel("MaxBet Limit Reached");
            bIsPossible = false;
        }

        if (dBalance <= 0)
        {
            ShowTweenLabel("Insufficient Funds To Place Bet");
            bIsPossible = false;
        }

        if (bettype == 1 && isStraightMaxCountReached(betpos))
        {
            ShowTweenLabel("MaxBet Limit Reached For This Position");
            bIsPossible = false;
        }

        return bIsPossible;
    }

    /// <summary>
    /// Handles a chip landing on a position that already holds a bet of the same type. Returns
    /// false only when no such bet exists, and true both when the chip is rejected and when it is
    /// merged. Merged: holding 10, a chip of 5 and a limit of 50 give 15, and 5 is debited. Capped:
    /// holding 45, a chip of 10 and a limit of 50 give 50, 5 is debited and the limit alert shows.
    /// </summary>
    bool CheckForOverrideBet(string _betPos, int _betType, double amt, int _maxBet)
    {
        individualMaxFlag = false;
        totalMaxFlag = false;
        double tempTotalBet = totalBet;
        double holdAmount = 0;
        SFSObject cBet = new SFSObject();
        double tempAmount = 0;
        for (int i = 0; i < allBets.Size(); i++)
        {
            holdAmount = 0;
            cBet = (SFSObject) allBets.GetSFSObject(i);
            if (_betPos == cBet.GetUtfString(betPosition) && _betType == cBet.GetInt(betType))
            {
                //Max Bet Limit Reached Check
                if (cBet.GetDouble(betAmount) == _maxBet || bIsTableMaxBetLimit == true)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    return true;
                }

                double tamt = amt;
                holdAmount = cBet.GetDouble(betAmount);

                //Add Check For Total Bet Limit Here
                if ((totalBet + amt) > maxTotalBetLimit)
                {
                    ShowTweenLabel(
                        "Will Reach Max Total Bet Limit With This Chip, So Please Choose Another Chip");
                    return true;
                }
                else if (amt > maxTotalBetLimit)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }

                //Add Check For Max Bet Limit Here
                else if (amt > _maxBet)
                {
                    ShowTweenLabel("Will Reach Max Bet Limit With This Chip, So Try With Another Chip!");
                    return true;
                }

                if ((amt + tempTotalBet) > maxTotalBetLimit)
                {
                    tamt = ((maxTotalBetLimit - tempTotalBet) > (dBalance)) ? dBalance : (maxTotalBetLimit - tempTotalBet);
                    amt = holdAmount + tamt;
                }
                else
                {
                    amt = amt + cBet.GetDouble(betAmount);
                }

                //Checking For Max Individual Bet
                if (amt > maxTotalBetLimit)
                {
                    tamt = _maxBet - totalBet;
                    if (tamt > dBalance)
                    {
                        tamt = dBalance;
                    }

                    amt = holdAmount + tamt;
                    individualMaxFlag = true;
                    ShowTweenLabel("Max Bet Limit Reached!");
                }
                else if (amt > _maxBet)
                {
                    tamt = _maxBet - holdAmount;
                    if (tamt > dBalance)
                    {
                        tamt = dBalance;
                    }

                    amt = holdAmount + tamt;
                    individualMaxFlag = true;
                    ShowTweenLabel("Max Bet Limit Reached!");
                }

                // The table cap is checked on a running copy of the total before totalBet is
                // committed.
                tempTotalBet += tamt;
                if (tempTotalBet > maxTotalBetLimit)
                {
                    if (individualMaxFlag != true)
                    {
                        tempAmount = _maxBet - totalBet;
                        if (tempAmount > dBalance)
                        {
                            tempAmount = dBalance;
                        }

                        amt = tempAmount + holdAmount;
                    }

                    ShowTweenLabel("amt" + amt + "TempAmt" + tamt + "totalBet" + totalBet + "holdAmount" +
                                   holdAmount);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                    totalMaxFlag = true;
                }
                else
                {
                    totalBet = tempTotalBet;
                }

                // The amount debited matches whichever path set the new stake.
                if (individualMaxFlag)
                {
                    dBalance -= tamt;
                }
                else if (totalMaxFlag)
                {
                    dBalance -= tempAmount;
                }
                else
                {
                    dBalance -= tamt;
                }

                GetComponent<AudioSource>().clip = clipSound;
                GetComponent<AudioSource>().Play();
                balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
                totalBetLabel.text = totalBet + "";
                // The chip label and the SFS object at the same index are both updated, so the
                // display and the request agree.
                allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = amt + "";
                allBets.GetSFSObject(i).PutDouble(betAmount, amt);

                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Selects a chip value. lastBetChip is a 1-based index into betChips, 0 before any choice. The
    /// chosen button is made non-interactable to mark it, and the previous one is re-enabled. The
    /// eight chips 1, 5, 10, 25, 100, 500, 1000 and 3000 use indices 1–8, so betChips needs at
    /// least eight entries.
    /// </summary>
    public void AddChip1()
    {
        betAmt = 1;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 1;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 1;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Index 2, following the same pattern as AddChip1.
    /// </summary>
    public void AddChip5()
    {
        betAmt = 5;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 2;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 2;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    public void AddChip10()
    {
        betAmt = 10;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 3;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 3;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    public void AddChip25()
    {
        betAmt = 25;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 4;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 4;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    public void AddChip100()
    {
        betAmt = 100;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 5;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 5;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    public void AddChip500()
    {
        betAmt = 500;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 6;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 6;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    public void AddChip1k()
    {
        betAmt = 1000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 7;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 7;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Index 8, the highest chip index used.
    /// </summary>
    public void AddChip3k()
    {
        betAmt = 3000;
        if (lastBetChip != 0)
        {
            betChips[lastBetChip - 1].interactable = true;
            lastBetChip = 8;
            betChips[lastBetChip - 1].interactable = false;
        }
        else
        {
            lastBetChip = 8;
            betChips[lastBetChip - 1].interactable = false;
        }
    }

    /// <summary>
    /// Clears the table after a tenth of a second.
    /// </summary>
    IEnumerator WaitAndClear()
    {
        yield return new WaitForSeconds(.1f);
        ClearAllBetOnTable();
    }

    void AnimateChipClear()
    {
    }

    /// <summary>
    /// Refused while a refresh waits; the result highlights are cleared before the bets are
    /// removed.
    /// </summary>
    public void ClearAllBet()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (highlightClear)
        {
            ResetTotalResult();
        }

        AnimateChipClear();
        ClearAllBetOnTable();
    }

    /// <summary>
    /// The connection is polled on every fixed step.
    /// </summary>
    void FixedUpdate()
    {
        checkNetWork();
    }

    /// <summary>
    /// Doubling doubles the total, so 6000 would become 12000 and exceed the 10000 cap set in
    /// Start.
    /// </summary>
    bool bIsTableMaxBetLimitAfterDoubleUp()
    {
        bool bISMaxReached = false;
        if ((totalBet + totalBet) > maxTotalBetLimit)
        {
            bISMaxReached = true;
        }

        return bISMaxReached;
    }

    /// <summary>
    /// True as soon as any bet's stake is at or above its own maxbetlimit.
    /// </summary>
    public bool isAnyBetReachedMaxBet()
    {
        bool isReached = false;

        SFSObject bet = new SFSObject();
        for (int i = 0; i < allBets.Size(); i++)
        {
            if (isReached == true)
            {
                break;
            }

            bet = (SFSObject) allBets.GetSFSObject(i);
            double currentBet = bet.GetDouble(betAmount);
            double maxbet = 0 + bet.GetInt(maxbetlimit);
            if (currentBet >= maxbet)
            {
                isReached = true;
            }
        }

        return isReached;
    }

    /// <summary>
    /// Doubles each bet in table order. The preconditions form a chain, so only the first failing
    /// one shows. In rebet mode the standing total is charged first. A bet that would reach its
    /// limit is topped up to the limit, so a stake of 30 with a limit of 50 gets 20 more. A bet
    /// already at its limit is skipped. If the balance would go negative, that bet's change is
    /// undone and the loop stops, leaving the later bets unchanged.
    /// </summary>
    public void DoubleBet()
    {
        if (isRefreshChips)
        {
            ShowTweenLabel("Accept Refresh Amount");
            return;
        }

        if (BIsTableMaxBetLimit() == true)
        {
            ShowTweenLabel("Max bet limit reached!*");
        }
        else if (isAnyBetReachedMaxBet())
        {
            ShowTweenLabel("Splot play Reached MaxBet ");
        }
        else if (bIsTableMaxBetLimitAfterDoubleUp())
        {
            ShowTweenLabel("Bets Will Reach Max limits when doubleup.");
        }
        else if (bIsDiceRotating == false && (dBalance - totalBet) >= 0)
        {
            if ((dBalance - totalBet) >= 0 && newBet)
            {
                dBalance -= totalBet;
            }

            newBet = false;
            bIsRebetNSpinOn = false;
            SFSObject bet = new SFSObject();
            for (int i = 0; i < allBets.Size(); i++)
            {
                double currentBet = ((SFSObject) allBets.GetSFSObject(i)).GetDouble(betAmount);
                // Once the table cap is reached, the remaining bets stay as they are.
                if (totalBet >= maxTotalBetLimit)
                {
                    break;
                }
                else if (currentBet == allBetsInfo[i].maxBet)
                {
                    ShowTweenLabel("Max Bet Limit Reached!");
                    continue;
                }

                double tempAmt = currentBet;
                if ((currentBet + currentBet) >= allBetsInfo[i].maxBet)
                {
                    tempAmt = allBetsInfo[i].maxBet - currentBet;
                    totalBet += tempAmt;
                    currentBet = allBetsInfo[i].maxBet;
                    dBalance -= tempAmt;
                    if (dBalance < 0)
                    {
                        totalBet -= tempAmt;
                        dBalance += tempAmt;
                        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
                        break;
                    }

                    balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
                }
                else
                {
                    totalBet += currentBet;
                    dBalance -= currentBet;
                    if (dBalance < 0)
                    {
                        totalBet -= currentBet;
                        dBalance += currentBet;
                        balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
                        break;
                    }

                    balanceLabel.text = string.Format("{0:00.00}", dBalance + fractdBalance) + "";
                    currentBet = currentBet + currentBet;
                }

                // Trims the stake so the total lands exactly on the cap and marks the table as
                // full.
                if (totalBet > maxTotalBetLimit)
                {
                    currentBet = maxTotalBetLimit - (totalBet - currentBet);
                    totalBet = maxTotalBetLimit;
                    bIsTableMaxBetLimit = true;
                }

                if (highlightClear)
                {
                    ResetTotalResult();
                    highlightClear = false;
                }

                totalBetLabel.text = totalBet + "";
                allBetsInfo[i].chipsPlaced.GetComponentInChildren<Text>().text = currentBet + "";
                allBets.GetSFSObject(i).PutDouble(betAmount, currentBet);
            }
        }
        else if ((dBalance - totalBet) <= 0)
        {
            ShowTweenLabel("Insufficient balance to Double");
        }
    }

    /// <summary>
    /// Ends the round: stops the spin sound, re-enables the buttons and clears bIsDiceRotating,
    /// then writes the history rows, the highlights and the history text. highlightClear makes the
    /// next action clear the highlights, and newBet makes the next chip charge the previous total
    /// again.
    /// </summary>
    private void ShowResult(string dice1result, string dice2result, string dice3result, string dicestotal)
    {
        StopAudio();
        paidAmt.text = winAmt + "";
        clearButton.SetActive(true);
        spinButton.SetActive(true);
        doubleButton.SetActive(true);
        bIsDiceRotating = false;
        HighResultColorNew();
        HighlighteResult();

        m_sWon = winAmt;
        HistoryContent();
        highlightClear = true;
        newBet = true;
    }

    /// <summary>
    /// facesflag is a comma-separated list of object names whose images are enabled. The win sprite
    /// and sound play unless winamount is exactly the text 0.0.
    /// </summary>
    void HighlighteResult()
    {
        string[] flagsArray = getFacesFlag().Split(',');
        for (int i = 0; i < flagsArray.Length; i++)
        {
            if (!flagsArray[i].Equals("none"))
            {
                facesHighlight = GameObject.Find(flagsArray[i]);
                facesHighlight.GetComponent<Image>().enabled = true;
            }
        }

        if (!winAmt.Equals("0.0".Trim()))
        {
            tryAgainSprite.enabled = false;
            youWinSprite.enabled = true;
            PlayAudio(winSound, false);
        }
        else
        {
            tryAgainSprite.enabled = true;
            PlayAudio(trySound, false);
            youWinSprite.enabled = false;
        }
    }

    /// <summary>
    /// Undoes HighlighteResult using the same facesFlag, so it must run before a new MR reply
    /// replaces that value.
    /// </summary>
    void ResetTotalResult()
    {
        string[] flagsArray = getFacesFlag().Split(',');
        for (int i = 0; i < flagsArray.Length; i++)
        {
            if (!flagsArray[i].Equals("none"))
            {
                facesHighlight = GameObject.Find(flagsArray[i]);
                facesHighlight.GetComponent<Image>().enabled = false;
            }
        }

        tryAgainSprite.enabled = false;
        youWinSprite.enabled = false;
        highlightClear = false;
        paidAmt.text = "";
    }

    public void Replay()
    {
        clearButton.SetActive(true);
        spinButton.SetActive(true);
    }

    public bool isResultArrived()
    {
        return resultArrived;
    }

    public void setResultArrived(bool b)
    {
        resultArrived = b;
    }

    public string getFacesFlag()
    {
        return facesFlag;
    }

    public void setFacesFlag(String faces)
    {
        facesFlag = faces;
    }

    /// <summary>
    /// getResult returns this same array, so callers see any later setResult changes.
    /// </summary>
    public void setResult(string res1, string res2, string res3, string res4)
    {
        result[0] = res1;
        result[1] = res2;
        result[2] = res3;
        result[3] = res4;
    }

    public string[] getResult()
    {
        return result;
    }

    /// <summary>
    /// Allowed only when no spin is in progress: leaves the room and asks the server for
    /// "getchips".
    /// </summary>
    public void LevelSelect()
    {
        if (!bIsDiceRotating)
        {
            sfxServer.Send(new LeaveRoomRequest());
            sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
        }
    }

    IEnumerator ResetWinScreen()
    {
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// An alert that hides itself after two seconds. Each call starts its own timer, so an earlier
    /// timer can hide a newer message early.
    /// </summary>
    public void ShowTweenLabel(string label)
    {
        showAlertBox(label, 1);
    }

    private void hideAlertBox()
    {
        AlertBox.SetActive(false);
        AlertLabel.GetComponent<Text>().text = "";
    }

    /// <summary>
    /// Type 1 starts the auto-hide timer; any other type leaves the box up until a later call hides
    /// it.
    /// </summary>
    private void showAlertBox(string msg, int type)
    {
        AlertBox.SetActive(true);
        AlertLabel.GetComponent<Text>().text = msg;
        if (type == 1)
        {
            StartCoroutine(HideAlert());
        }
    }

    IEnumerator HideAlert()
    {
        yield return new WaitForSeconds(2f);
        hideAlertBox();
    }

    bool isNetworkAlertShown;

    /// <summary>
    /// Called every FixedUpdate; a lost connection shows the notice and starts the reload once.
    /// </summary>
    private void checkNetWork()
    {
        if (!sfxServer.IsConnected && !isNetworkAlertShown)
        {
            isNetworkAlertShown = true;
            showAlertBox("Please Wait Network is not Responding", 2);
            StartCoroutine(reLoadLoginScreen());
        }
    }

    /// <summary>
    /// After three seconds, shows a short alert and loads scene 0 straight away.
    /// </summary>
    IEnumerator reLoadLoginScreen()
    {
        yield return new WaitForSeconds(3f);
        showAlertBox("ReLogin Again", 1);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Accepting the refresh credits the waiting amount and stops the blinking.
    /// </summary>
    public void RefreshChips()
    {
        stopBlinkRefresh();
    }

    /// <summary>
    /// Started by name so that StopCoroutine("blinkButton") in stopBlinkRefresh can stop it; Unity
    /// stops a coroutine by name only if it was started by name.
    /// </summary>
    void strtBlinkRefresh()
    {
        RefreshButton.SetActive(true);
        StartCoroutine("blinkButton");
    }

    /// <summary>
    /// Sets the clip, plays it, then sets the loop flag: the spin sound loops, while result sounds
    /// play once.
    /// </summary>
    protected void PlayAudio(AudioClip clip, bool loop)
    {
        this.GetComponent<AudioSource>().clip = clip;
        this.GetComponent<AudioSource>().Play();
        this.GetComponent<AudioSource>().loop = loop;
    }

    protected void StopAudio()
    {
        this.GetComponent<AudioSource>().loop = false;
        this.GetComponent<AudioSource>().Stop();
    }

    /// <summary>
    /// Credits refreshAmt, rebuilds double_dBalance from both parts and ends the pending state, so
    /// bets are accepted again.
    /// </summary>
    void stopBlinkRefresh()
    {
        StopCoroutine("blinkButton");
        isRefreshChips = false;
        RefreshButton.SetActive(false);
        dBalance += refreshAmt;
        refreshAmt = 0;
        double_dBalance = dBalance + fractdBalance;
        balanceLabel.text = (dBalance + fractdBalance) + "";
        isRefreshTaken = false;
    }

    /// <summary>
    /// Alternates two sprites from the atlas every 0.4 seconds. timer1 is set once and never
    /// changed inside the loop, so the loop ends only when stopBlinkRefresh stops the coroutine.
    /// </summary>
    IEnumerator blinkButton()
    {
        float timer1 = 0;
        timer1 += Time.deltaTime;
        while (timer1 > 0)
        {
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh");
            yield return new WaitForSeconds(.4f);
            RefreshButton.GetComponent<Image>().sprite = bingoAtlas.GetSpriteOfName("refresh2");
            yield return new WaitForSeconds(.4f);
        }
    }
}
