/*
 * Builds the lobby screen: a hard-coded catalogue of game categories and rooms is filtered into a
 * visible menu, either by the server's game list or by a fixed scene-name list, and then turned
 * into category buttons and per-category grids of game buttons. Start finds the NetworkManager by
 * tag and must run InitializeScenes, ParseJson, CreateMenu and CreateCatagoryMenu in that order,
 * because each step reads what the step before it filled. Room buttons are created once per
 * category, cached in DictRoom and then only shown or hidden. The chosen category is saved in
 * PlayerPrefs under "cat" so that it is selected again on the next visit. The chip total and the
 * outcome of a password change both come from NetworkManager: chips are refreshed on a server
 * event, and the password result is polled every frame.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Util;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LobbyScript : MonoBehaviour
{
    /// <summary>
    /// Fallback whitelist of room ids, used by CreateMenu only when the server sent no game list.
    /// </summary>
    private List<string> SceneNames;
    /// <summary>
    /// Full catalogue of categories and their rooms, built in code by ParseJson rather than read
    /// from a file.
    /// </summary>
    List<CategoryInfo> listJson = new List<CategoryInfo>();
    /// <summary>
    /// The subset actually displayed: one entry per category id, with rooms in the order
    /// CreateCategory received them.
    /// </summary>
    List<CategoryInfo> menu = new List<CategoryInfo>();
    /// <summary>
    /// Category id mapped to the room buttons already created for it, so that revisiting a category
    /// only reactivates them.
    /// </summary>
    Dictionary<string, GameObject[]> DictRoom = new Dictionary<string, GameObject[]>();

    public GameObject androidIcon;
    public GameObject pfCategory;
    public GameObject pfGame;
    public GridLayoutGroup gameGrid;
    public VerticalLayoutGroup catLayout;

    public Text playerName;
    public Text realChips;

    /// <summary>
    /// Found by tag in Start. Update dereferences it every frame, so a scene without that tagged
    /// object fails as soon as the lobby starts.
    /// </summary>
    private NetworkManager networkManager;
    /// <summary>
    /// Lets the first category be auto-selected only once when no category has been saved yet.
    /// </summary>
    private bool isItFirstTime;
    public GameObject changepass;
    public Text passupdatetext;
    public InputField currentpassword;
    public InputField newpassword;
    public InputField confirmnewpassword;
    /// <summary>
    /// Trimmed copies of the three password inputs, filled by updatePassword and cleared by
    /// resetPass.
    /// </summary>
    string curpass;
    string newpass;
    string confpass;
    string pwdStatus = "";
    public Scrollbar _ScrollBar;
    /// <summary>
    /// Handles every extension response from the server, but acts only on "refreshChips". The chip
    /// value is re-read from NetworkManager.DRealChips, not from the event payload.
    /// </summary>
    private void OnGameMoveResponse(BaseEvent evt)
    {
        string cmd = (string)evt.Params["cmd"];
        SFSObject dataObj = (SFSObject)evt.Params["params"];

        if (cmd == "refreshChips")
        {
            realChips.text = networkManager.DRealChips.ToString();
        }
    }
    /// <summary>
    /// Removes the listener added in Start so that a destroyed lobby is no longer called back. The
    /// null-conditional covers the case where no connection object exists.
    /// </summary>
    private void OnDestroy()
    {
        NetworkManager.sfs?.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }
    /// <summary>
    /// Shuts down the network side through NetworkManager before switching to the "Loading" scene.
    /// </summary>
    public void Exit()
    {

        networkManager.OnApplicationQuit();
        SceneManager.LoadScene("Loading");
    }
    /// <summary>
    /// Switches to full screen at the display's current resolution. Any exception is swallowed so
    /// that the lobby still starts.
    /// </summary>
    void Awake()
    {
        try
        {
            Screen.SetResolution(Screen.currentResolution.width, Screen.currentResolution.height, true);
        }
        catch (Exception)
        {

        }
    }
    void Start()
    {
        networkManager = GameObject.FindGameObjectWithTag("NetworkManager").GetComponent<NetworkManager>();
        // Clears the NetworkManager's scene name when the player enters the lobby.
        networkManager.sceneName = "";
        playerName.text = networkManager.userID;
        realChips.text = networkManager.DRealChips.ToString();
        // Subscribes to server extension responses; OnDestroy removes this listener again.
        NetworkManager.sfs?.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
        isItFirstTime = true;
        // Order matters: the scene whitelist and the catalogue must exist before CreateMenu
        // filters them, and menu must be filled before CreateCatagoryMenu builds its buttons.
        InitializeScenes();
        ParseJson();
        CreateMenu();
        CreateCatagoryMenu();
        resetPass();
        androidIcon.SetActive(true);
    }
    /// <summary>
    /// Clears every field before hiding the panel so that it opens empty next time.
    /// </summary>
    public void cancelPass()
    {
        resetPass();
        changepass.SetActive(false);
    }
    /// <summary>
    /// Resets both the visible inputs and the cached strings, along with the status message.
    /// </summary>
    void resetPass()
    {
        currentpassword.text = "";
        newpassword.text = "";
        confirmnewpassword.text = "";
        passupdatetext.text = "";
        curpass = "";
        newpass = "";
        confpass = "";
    }
    public void changePassword()
    {
        changepass.SetActive(true);
    }
    /// <summary>
    /// Polls the result of a password change. A value of -1 means nothing is pending and 1 means
    /// success. Any other value shows the server's message as plain text and keeps what the user
    /// typed. Setting the value back to -1 and clearing the text makes each result appear only
    /// once.
    /// </summary>
    private void Update()
    {
        if (networkManager.pwdStatusResponse != -1)
        {

            if (networkManager.pwdStatusResponse == 1)
            {
                resetPass();
                // Rich-text color tag shows a success message in green; on success the inputs are
                // cleared first.
                passupdatetext.text = "<color=#11F02EFF>" + networkManager.updatePassRes + "</color>";
            }
            else
            {
                passupdatetext.text = networkManager.updatePassRes;
            }
            networkManager.pwdStatusResponse = -1;
            networkManager.updatePassRes = "";
        }
    }
    /// <summary>
    /// Checks run in order and stop at the first failure, which sets the message. For example,
    /// current "x", new "abc" and confirm "abc" stops at the length check, because 3 is less than
    /// 6. Only when the trimmed confirm value equals the new one (an exact, case-sensitive match)
    /// is a request sent. The user id is taken from playerName.text, which Start set from
    /// networkManager.userID.
    /// </summary>
    public void updatePassword()
    {
        curpass = currentpassword.text.Trim();
        newpass = newpassword.text.Trim();
        confpass = confirmnewpassword.text.Trim();

        if (curpass.Length == 0)
        {
            passupdatetext.text = "Enter Current Password";
            return;
        }
        if (newpass.Length == 0 || newpass.Length < 6)
        {
            passupdatetext.text = "Enter New Password Minimum 6 Characters";
            return;
        }
        if (confpass.Length == 0)
        {
            passupdatetext.text = "Enter Confirm Password";
            return;
        }
        if (confpass.Equals(newpass))
        {
            networkManager.sendChangePasswordRequest(playerName.text, curpass, newpass, confpass);
        }
        else
        {
            passupdatetext.text = "New Password and Confirm Password Need to be Same";
        }
    }

    /// <summary>
    /// Room ids allowed in the fallback menu. Catalogue rooms not listed here, such as
    /// "RashiWheel", are left out when the server list is empty.
    /// </summary>
    void InitializeScenes()
    {
        SceneNames = new List<string>
        {
            "SicBo","CasinoWar","ERouletteMiniTimer","ERouletteTimer","ERoulette","FunRoulette",
            "Roulate_0","Blackjack","WheelOfRiches","DiceTwister","DiceTwisterTimer","SingleChance",
            "SingleChanceTimer","CardRoulette","CardRouletteTimer","RouletteNeighboursTimer",
            "AndarBaharTimer","LuckyCricket","FunTarget"
        };
    }

    /// <summary>
    /// Fills listJson with three categories, ROULETTE, DRAW and OTHERS, in that order. Each room's
    /// stringID is what CreateMenu matches against the server list and SceneNames, and its name
    /// later becomes JoinRoom.testRoomName. Image paths are Resources paths without file
    /// extensions. Only some entries set hoverImgPath. The variables cat and room are reused, so
    /// each Add must come before the next reassignment.
    /// </summary>
    void ParseJson()
    {
        CategoryInfo cat = new CategoryInfo();
        cat.stringID = "ROULETTE";
        cat.imgPath = "LobbyImages/Roultte";
        cat.hoverImgPath = "LobbyImages/RoultteHL";
        RoomInfo room = new RoomInfo();
        room.stringID = "ERouletteMiniTimer";
        room.name = "ROULETTE_ZERO_3D_ONE_GAME_INFO";
        room.imgPath = "LobbyImages/Lucky36miniTimerwlg1";
        room.hoverImgPath = "LobbyImages/Lucky36miniTimerHighLight";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "ERouletteTimer";
        room.name = "ROULETTE_ZERO_3D_TWO_GAME_INFO";
        room.imgPath = "LobbyImages/Lobby/Lucky 36 Timer";
        room.hoverImgPath = "LobbyImages/Lucky36Timerwlg2";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "ERoulette";
        room.name = "ROULETTE_EUROPEAN_GAME_INFO";
        room.imgPath = "LobbyImages/Lucky36wlg1";
        room.hoverImgPath = "LobbyImages/Lucky36wlg2";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "FunRoulette";
        room.name = "ROULETTE_GAME_INFO";
        room.imgPath = "LobbyImages/lobby/WLG Roulette";
        room.hoverImgPath = "LobbyImages/WLG Roulette";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "Roulate_0";
        room.name = "ROULETTE_ZERO_GAME_INFO";
        room.imgPath = "LobbyImages/SpecialLucky36timerNew";
        room.hoverImgPath = "LobbyImages/SpecialLucky36timerNew";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "CardRoulette";
        room.name = "";
        room.imgPath = "LobbyImages/LuckyJQKNew";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "CardRouletteTimer";
        room.name = "";
        room.imgPath = "LobbyImages/LuckyJQKTimerNew";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "RouletteNeighboursMiniTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/Lucky36NeighbourMiniTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "RouletteNeighboursTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/Lucky36NeighbourTimerNew";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "SpecialAmRouletteTimer";
        room.name = "";
        room.imgPath = "LobbyImages/SpecialLucky36timerNew";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "FunRouletteTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/WLG Roulette";
        cat.rooms.Add(room);


        // Adds the roulette category before cat is replaced by the next one.
        listJson.Add(cat);

        cat = new CategoryInfo();
        cat.stringID = "DRAW";
        cat.imgPath = "LobbyImages/Draw";
        cat.hoverImgPath = "LobbyImages/DrawHL";

        room = new RoomInfo();
        room.stringID = "RashiWheel";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyRashiWheel";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "RashiWheelTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyRashiWheelTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "SingleChance";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckySpinToPro";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "SingleChanceTimer";
        room.name = "SINGLE_CHANCE_THREE_GAME_INFO";
        room.imgPath = "LobbyImages/Lobby/LuckyTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "FunTarget";
        room.name = "SINGLE_CHANCE_3D_ONE_GAME_INFO";
        room.imgPath = "LobbyImages/Lobby/WLG Target";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "TripleWheel";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyTripleChance";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "TripleWheelTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyTripleChanceTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "DoubleChance";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/Lucky Double Chance";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "DoubleChanceTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyDoubleChanceTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "LuckyCricket";
        room.name = "";
        room.imgPath = "LobbyImages/NewGameIcon/LuckyCricket";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "LuckyCricketTimer";
        room.name = "";
        room.imgPath = "LobbyImages/WinCricketTimer";
        cat.rooms.Add(room);

        listJson.Add(cat);

        cat = new CategoryInfo();
        cat.stringID = "OTHERS";
        cat.imgPath = "LobbyImages/Other";
        cat.hoverImgPath = "LobbyImages/OtherHL";

        room = new RoomInfo();
        room.stringID = "Bingo";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyBingo";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "WheelOfRiches";
        room.name = "";
        room.imgPath = "LobbyImages/NewGameIcon/WheelOfRiches";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "DiceTwister";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyDiceTwister";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "DiceTwisterTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/LuckyDiceTwisterTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "SicBo";
        room.name = "";
        room.imgPath = "LobbyImages/NewGameIcon/SicBo";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "SicBoTimer";
        room.name = "";
        room.imgPath = "LobbyImages/NewGameIcon/SicBoTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "CasinoWar";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/casinoWar";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "Blackjack";
        room.name = "";
        room.imgPath = "LobbyImages/NewGameIcon/BlackJack";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "AndarBaharTimer";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/AndarBaharTimer";
        cat.rooms.Add(room);

        room = new RoomInfo();
        room.stringID = "ThreeReelSlots";
        room.name = "";
        room.imgPath = "LobbyImages/Lobby/Three Reel SLots";
        cat.rooms.Add(room);

        listJson.Add(cat);
    }

    /// <summary>
    /// With a server list, menu order follows that list: games ["SicBo","ERoulette"] give OTHERS
    /// first, then ROULETTE. Without it, catalogue order is used, filtered by SceneNames.
    /// </summary>
    void CreateMenu()
    {
        Debug.Log("CreateMenu :" + networkManager.games.Count);
        if (networkManager.games.Count > 0)
        {

            foreach (String s in networkManager.games)
            {
                createCat(s);
            }
        }
        else
        {
            foreach (CategoryInfo item in listJson)
            {
                foreach (RoomInfo item1 in item.rooms)
                {
                    if (SceneNames.IndexOf(item1.stringID) != -1)
                    {

                        CreateCategory(item, item1);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Scans every category. An id not found in the catalogue adds nothing, and an id sent twice
    /// adds its room twice.
    /// </summary>
    void createCat(String sceneid)
    {
        foreach (CategoryInfo item in listJson)
        {
            foreach (RoomInfo item1 in item.rooms)
            {
                if (sceneid == item1.stringID)
                {
                    CreateCategory(item, item1);
                }
            }
        }
    }

    /// <summary>
    /// Finds the menu entry whose id matches (the last match if there are several), or creates one
    /// that copies only the id and icon path. The room is then appended to it.
    /// </summary>
    void CreateCategory(CategoryInfo category, RoomInfo room)
    {
        CategoryInfo temp = null;
        foreach (CategoryInfo item in menu)
        {
            if (item.stringID == category.stringID)
            {
                temp = item;
            }
        }

        if (temp == null)
        {
            temp = new CategoryInfo();
            temp.stringID = category.stringID;
            temp.imgPath = category.imgPath;
            menu.Add(temp);
        }

        temp.rooms.Add(room);
    }

    /// <summary>
    /// Creates one button under catLayout for each menu category, in menu order, and wires its
    /// click to CategoryBtnScript.
    /// </summary>
    void CreateCatagoryMenu()
    {
        foreach (CategoryInfo item in menu)
        {
            GameObject tempCat = Instantiate(pfCategory) as GameObject;
            tempCat.transform.SetParent(catLayout.transform);
            // SetParent keeps the world scale by default, so the local scale is reset to 1 to
            // match the layout.
            tempCat.transform.localScale = new Vector3(1, 1, 1);
            tempCat.transform.GetComponentInChildren<Text>().text = item.stringID;
            // The GameObject name is set to the category id; the saved-category check below
            // compares against it.
            tempCat.name = item.stringID;

            // Resources.Load returns null for a missing path; the prefab's own icon is then kept
            // and only a log line is written.
            Sprite cimage = Resources.Load<Sprite>(item.imgPath);
            if (cimage != null)
                tempCat.transform.Find("catIcon").GetComponent<Image>().sprite = cimage;
            else
                Debug.Log("Some error occur while loading image");

            CategoryBtnScript test = tempCat.GetComponent<CategoryBtnScript>();
            // Hands this lobby and the category to the button script. The prefab must carry
            // CategoryBtnScript or the next line fails.
            test.SetLobby(this, item);

            // Reuses a Button on the prefab if one exists, otherwise adds one.
            Button tempButton = tempCat.GetComponent<Button>() ? tempCat.GetComponent<Button>() : tempCat.AddComponent<Button>();
            if (tempButton == null)
                Debug.Log("TempBtn is null");
            else
                tempButton.onClick.AddListener(() => test.CategoryBtnClicked());

            //auto click the selected button
            if (test.name == PlayerPrefs.GetString("cat"))
            {
                // test.name is the GameObject name, which is the category id, so the category
                // saved in "cat" is selected again.
                test.CategoryBtnClicked();
                Debug.Log("......in IF 1 DDD");
            }
            else if (isItFirstTime && PlayerPrefs.GetString("cat") == "")
            {
                test.CategoryBtnClicked();
                isItFirstTime = false;
                Debug.Log("......in else if");
            }
        }
    }

    /// <summary>
    /// The scroll tween currently running. It is killed before a new one starts so that two tweens
    /// don't move the same transform.
    /// </summary>
    Tween myTween;
    /// <summary>
    /// Hides every game button in the grid, then shows the chosen category's buttons from the
    /// cache, or creates them on first use. Finally it saves the category id.
    /// </summary>
    public void CreateGameMenu(CategoryInfo category)
    {
        if (myTween != null)
        {
            myTween.Kill();
        }
        //animation
        Transform scrollRect = gameGrid.transform.parent;
        if (scrollRect != null)
        {
            // Slides the grid's parent to local Y 0 over 0.75 s at constant speed.
            // ResetCategorySelection places it at 350.
            myTween = scrollRect.transform.DOLocalMoveY(0.0f, .75f).SetEase(Ease.Linear);
        }
        //animation over

        //reset list
        if (gameGrid.transform.childCount > 0)
        {
            // Deactivates every active grid child, whichever category it belongs to. Only the
            // chosen category's buttons are turned back on below.
            for (int i = 0; i < gameGrid.transform.childCount; i++)
            {
                if (gameGrid.transform.GetChild(i).gameObject.activeSelf)
                {
                    gameGrid.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
        }

        // Cache hit: the buttons already exist, so they are only reactivated.
        if (DictRoom.ContainsKey(category.stringID))
        {
            GameObject[] gos;
            DictRoom.TryGetValue(category.stringID, out gos);

            for (int i = 0; i < gos.Length; i++)
            {
                if (!gos[i].activeSelf)
                {
                    gos[i].SetActive(true);
                }
            }
        }
        else
        {
            // First visit: one button per room, stored in room order for the cache.
            GameObject[] gos = new GameObject[category.rooms.Count];
            int index = 0;
            foreach (RoomInfo room in category.rooms)
            {
                GameObject tempRoom = Instantiate(pfGame) as GameObject;
                tempRoom.transform.SetParent(gameGrid.transform);
                tempRoom.transform.localScale = new Vector3(1, 1, 1);
                // The label is blanked, so the room's image alone identifies the game.
                tempRoom.transform.GetComponentInChildren<Text>().text = "";

                Sprite gimage = Resources.Load<Sprite>(room.imgPath);

                if (gimage != null)
                    tempRoom.GetComponent<Image>().sprite = gimage;
                else
                    Debug.Log("Some error occur while loading image");

                // The click target is the prefab's child at index 1, so the prefab must have at
                // least two children.
                Button tempButton = tempRoom.transform.GetChild(1).transform.gameObject.AddComponent<Button>();
                if (tempButton == null)
                    Debug.Log("TempBtn is null");
                else
                {
                    // JoinRoom receives the room id and its name. ParseJson gives every room a
                    // non-null name, which the ToString call needs.
                    JoinRoom jR = tempRoom.transform.GetChild(1).transform.gameObject.AddComponent<JoinRoom>();
                    jR.roomName = room.stringID.ToString();
                    jR.testRoomName = room.name.ToString();
                    tempButton.onClick.AddListener(() => jR.OnClick());
                }


                gos[index] = tempRoom;
                index++;
            }


            // Safe from duplicate-key errors because this branch runs only when the key is absent.
            DictRoom.Add(category.stringID, gos);

        }

        // Saved so that CreateCatagoryMenu selects this category again on the next lobby load.
        PlayerPrefs.SetString("cat", category.stringID);
    }

    /// <summary>
    /// Fits as many columns as the "GameList" width allows. For example, width 1000, cell 180 and
    /// spacing 20 give floor(1000 / 200) = 5 columns. The left padding is set to one spacing width.
    /// </summary>
    void SetGamelistGridlayout()
    {
        float xCellSize = gameGrid.cellSize.x;

        float width = GameObject.Find("GameList").GetComponent<RectTransform>().rect.width;

        Debug.Log("xCell: " + xCellSize + " " + "gridWidth: " + width);

        gameGrid.constraintCount = Mathf.FloorToInt((width) / (xCellSize + gameGrid.spacing.x));
        gameGrid.padding.left = (int)(gameGrid.spacing.x);
    }

    /// <summary>
    /// Moves the grid's parent to Y 350, keeping X, and disables the Image on every category
    /// button.
    /// </summary>
    public void ResetCategorySelection()
    {
        gameGrid.transform.parent.localPosition = new Vector2(gameGrid.transform.parent.localPosition.x, 350f);
        if (catLayout.transform.childCount > 0)
        {
            for (int i = 0; i < catLayout.transform.childCount; i++)
            {
                if (catLayout.transform.GetChild(i).gameObject.GetComponent<Image>().enabled)
                {
                    catLayout.transform.GetChild(i).gameObject.GetComponent<Image>().enabled = false;
                }
            }
        }
    }

    /// <summary>
    /// Logs every category and room pair, first from the full catalogue and then from the displayed
    /// menu.
    /// </summary>
    void DisplayList()
    {
        Debug.Log("DisplayList - json");
        foreach (CategoryInfo item in listJson)
        {
            foreach (RoomInfo item1 in item.rooms)
            {
                Debug.Log("Category - " + item.stringID + ", " + "Room - " + item1.stringID);
            }
        }

        Debug.Log("DisplayList - menu");
        foreach (CategoryInfo item in menu)
        {
            foreach (RoomInfo item1 in item.rooms)
            {
                Debug.Log("Category - " + item.stringID + ", " + "Room - " + item1.stringID);
            }
        }
    }

    /// <summary>
    /// Logs each cached category id with the number of room buttons created for it.
    /// </summary>
    void DisplayDictMenu()
    {
        foreach (KeyValuePair<string, GameObject[]> item in DictRoom)
        {
            Debug.Log($"key-{ item.Key } and value-{ item.Value.Length }");
        }
    }
}
