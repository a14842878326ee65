/*
 * Routes each incoming socket message to a handler by its "en" event name, and handles the
 * account-level events itself. Game events are matched by substring in a fixed order and passed
 * whole to a scene's game logic or to a serialized response object. Login, heartbeat, password,
 * forced-logout, block and wallet events are matched exactly and update NetworkManager,
 * SocketHandler and GS.Inst._userData. A successful login reply stores the credentials and starts
 * SendJoinToServer, which asks for game info for the active scene; AfterBackGround reuses the
 * stored credentials, so the same reply path rejoins the current table. Events that match no
 * branch are ignored.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using Sfs2X.Entities.Data;
using Sfs2X;
using UnityEngine.SceneManagement;

public class SocketEventReceiver : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake; the last instance to wake replaces any earlier one.
    /// </summary>
    public static SocketEventReceiver Instance;
    internal JSONObject joinData, joinABData;
    /// <summary>
    /// Inspector-assigned receivers for SINGLE_CHANCE_3D_ONE, plain ROULETTE and ROULETTE_ZERO
    /// events, in that order; each gets the whole message, not only its data.
    /// </summary>
    [SerializeField] private FunTargetResponce FTdata;
    [SerializeField] private FunRouletteResponce FRdata;
    [SerializeField] private FunRouletteZeroResponce FRZerodata;
    /// <summary>
    /// Last credentials accepted by a login reply. AfterBackGround resends them while uName is
    /// non-empty, and the OSR event clears both fields.
    /// </summary>
    [SerializeField] internal string uName, pWord;
    /// <summary>
    /// Handle to the pending SendJoinToServer run, kept so that a later login reply can stop it
    /// before starting another.
    /// </summary>
    Coroutine joinTableCoroution = null;

    void Awake()
    {
        Instance = this;
    }

    internal void DataReceive(JSONObject data)
    {
        // The event name is the text of the "en" field with its surrounding quotes trimmed; for
        // example, a field holding "hb" gives hb.
        string eventName = data.GetField("en").ToString().Trim('"');
        JSONObject data1 = data.GetField("data");
        // Heartbeats are not logged at all. For AppLunchDetails only the name is logged, because
        // its data carries the user name and password.
        if(eventName!= "hb")
        {
            Debug.Log("event name-----"+ eventName);
            if (eventName != "AppLunchDetails")
                Debug.Log("event Data -----" + data1.ToString());
        }
        
        // Order matters: the substring checks run from the most to the least specific.
        // ROULETTE_ZERO_3D_ONE_GAME_INFO also contains ROULETTE_ZERO and ROULETTE, so moving those
        // checks earlier would send it to FRZerodata or FRdata instead. Any new event name
        // containing ROULETTE is likewise captured here, before the exact matches below.
        if (eventName.Contains("ROULETTE_ZERO_3D_ONE"))
        {
            ERGameLogicMiniTimer.Instance.OnGameMoveResponse(data);
            return;
        }
        else if (eventName.Contains("ROULETTE_ZERO_3D_TWO"))
        {
            ERGameLogicTimer.Instance.OnGameMoveResponse(data);
            return;
        }
        else if (eventName.Contains("ROULETTE_EUROPEAN"))
        {
            NERGameLogic.Instance.OnGameMoveResponse(data);
            return;
        }
        else if (eventName.Contains("SINGLE_CHANCE_THREE"))
        {
            SingleChanceTimerLogic.Instance.OnGameMoveResponse(data);
            return;
        }
        else if (eventName.Contains("SINGLE_CHANCE_3D_ONE"))
        {
            FTdata.DataReceive(data);
            return;
        }
        else if (eventName.Contains("SINGLE_CHANCE_TWO"))
        {
            SingleChanceLogic.Instance.OnGameMoveResponse(data);
            return;
        }
        else if (eventName.Contains("ROULETTE_ZERO"))
        {
            // For example, ROULETTE_ZERO_PLACE_BET contains none of the three roulette patterns
            // checked above, so it reaches this branch and goes to FRZerodata.
            FRZerodata.DataReceive(data);
            return;
        }
        else if (eventName.Contains("ROULETTE"))
        {
            // Catches the remaining names that contain ROULETTE, such as ROULETTE_CLAIM and
            // ROULETTE_CLOSE_GAME.
            FRdata.DataReceive(data);
            return;
        }
        else if (eventName.Contains("ANDAR_BAHAR"))
        {
            AndharBaharGameManager.Instance.OnGameMoveResponse(data);
            return;
        }
        else if (eventName == "AppLunchDetails")
        {
            // bool.Parse throws unless the trimmed text is true or false. On true, the server's
            // message goes to OnLoginFailed and nothing below runs, so the stored credentials and
            // user data keep their old values.
            if (bool.Parse(data.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
            {
                NetworkManager.Instance.OnLoginFailed(data.GetField("msg").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                return;
            }

            // Stopping the earlier run first keeps at most one join request pending when login
            // replies arrive close together, as they can after AfterBackGround.
            if (joinTableCoroution != null)
                StopCoroutine(joinTableCoroution);

            // StartCoroutine runs SendJoinToServer up to its first yield right here, so the
            // game-info request goes out before the user fields below are set; the builders it
            // calls read no user data.
            joinTableCoroution = StartCoroutine(SendJoinToServer());

            uName = data1.GetField("user_name").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            pWord = data1.GetField("password").ToString().Trim(Casino_Config.Inst.trim_char_arry);

            GS.Inst._userData.Id = data1.GetField("_id").ToString().Trim(Casino_Config.Inst.trim_char_arry);
            GS.Inst._userData.Name = data1.GetField("user_name").ToString().Trim(Casino_Config.Inst.trim_char_arry);

            // Real chips are the sum of chips and game_winning: chips 100 and game_winning 25 give
            // dRealChips 125, while WonChips keeps 25.
            GS.Inst._userData.WonChips = double.Parse(data1.GetField("game_winning").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry)) + double.Parse(data1.GetField("game_winning").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            // OnLogin runs last, after Id, Name, WonChips and dRealChips are set.
            NetworkManager.Instance.OnLogin();

            return;
        }
        else if (eventName == "hb")//heartbeat
        {
            // A heartbeat reply marks the socket as running and records the pong, then returns
            // before any other branch runs.
            SocketHandler.Inst._socketState = SocketState.Running;
            SocketHandler.Inst.isPongReceived = true;

            return;
        }
        else if (eventName == "ResetPassword")
        {
            // Success is the negation of err. Both err and the integer code must parse, or the
            // call throws before updatedPassword runs.
            NetworkManager.Instance.updatedPassword(!bool.Parse(data.GetField("err").ToString().Trim(Casino_Config.Inst.trim_char_arry)), int.Parse(data1.GetField("code").ToString().Trim(Casino_Config.Inst.trim_char_arry)));
            return;
        }
        else if (eventName == "OSR")
        {
            // Forced logout. Clearing uName stops AfterBackGround from logging in again, and the
            // saved username and userpass preferences are blanked.
            uName = "";
            pWord = "";
            PlayerPrefs.SetString("username", "");
            PlayerPrefs.SetString("userpass", "");
            SceneManager.LoadScene("MainMenu");
            // MultiLogin is invoked by its name as a string after 0.1 seconds, so renaming that
            // method breaks this call without a compile error.
            Invoke("MultiLogin", 0.1f);
            return;
        }
        else if (eventName == "USER_BLOCK")
        {
            // Only a true is_block acts: the player is sent to build index 0 unless already in
            // MainMenu. A false value does nothing.
            if (bool.Parse(data1.GetField("is_block").ToString().Trim(Casino_Config.Inst.trim_char_arry)))
            {
                if (SceneManager.GetActiveScene().name != "MainMenu")
                {
                    SceneManager.LoadScene(0);
                }
            }
        }
        else if (eventName == "UPDATED_WALLET")
        {
            // Each scene's branch parses chips from the same field. Only the scenes listed here
            // react, so a wallet update in any other scene, such as MainMenu, changes nothing.
            if (SceneManager.GetActiveScene().name == "ERouletteMiniTimer")
            {
                // The four timer-style scenes also pass the balance to their game logic's
                // arrivedBalance, along with dRealChips and TotalChips.
                ERGameLogicMiniTimer.Instance.arrivedBalance = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                GS.Inst._userData.TotalChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
            else if (SceneManager.GetActiveScene().name == "ERouletteTimer")
            {
                ERGameLogicTimer.Instance.arrivedBalance = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                GS.Inst._userData.TotalChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
            else if (SceneManager.GetActiveScene().name == "ERoulette")
            {
                NERGameLogic.Instance.arrivedBalance = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                GS.Inst._userData.TotalChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
            else if (SceneManager.GetActiveScene().name == "SingleChanceTimer")
            {
                SingleChanceTimerLogic.Instance.arrivedBalance = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                GS.Inst._userData.TotalChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
            else if (SceneManager.GetActiveScene().name == "Roulate_0")
            {
                GS.Inst._userData.TotalChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));

                // Board_DATA runs after TotalChips is updated but before dRealChips is, so at that
                // point dRealChips still holds the old value.
                Roullate_0_Manager.Inst.Board_DATA();

                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
            else if (SceneManager.GetActiveScene().name == "FunTarget")
            {
                GS.Inst._userData.TotalChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
            else if (SceneManager.GetActiveScene().name == "FunRoulette")
            {
                GS.Inst._userData.TotalChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
            else if (SceneManager.GetActiveScene().name == "AndarBaharTimer")
            {
                // In this scene only dRealChips changes; TotalChips is left as it was.
                NetworkManager.Instance.dRealChips = double.Parse(data1.GetField("chips").ToString().Trim(Casino_Config.Inst.trim_char_arry));
            }
        }
    }
    /// <summary>
    /// Resends the login with the stored credentials when uName is set. The reply then goes through
    /// the AppLunchDetails branch, which refreshes the user data and asks again for game info for
    /// the active scene.
    /// </summary>
    internal void AfterBackGround()
    {
        if (uName != "")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.AppLunchDetails(uName, pWord));
        }
    }
    /// <summary>
    /// The end of the forced logout: the session ends as the lobby's Exit ends it, and the player
    /// is left at the login screen.
    /// </summary>
    void MultiLogin()
    {
        NetworkManager.Instance.OnApplicationQuit();
        SceneManager.LoadScene("Loading");
    }
    /// <summary>
    /// Chooses the game-info event by the active scene's name. Roulate_0 uses ROULETTE0_GAME_INFO,
    /// and a scene not listed, such as MainMenu, sends nothing.
    /// </summary>
    IEnumerator SendJoinToServer()
    {
        Debug.Log("SendJoinToServer");
        if (SceneManager.GetActiveScene().name == "ERouletteMiniTimer")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("ROULETTE_ZERO_3D_ONE_GAME_INFO"));
        }
        else if (SceneManager.GetActiveScene().name == "ERouletteTimer")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("ROULETTE_ZERO_3D_TWO_GAME_INFO"));
        }
        else if (SceneManager.GetActiveScene().name == "ERoulette")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("ROULETTE_EUROPEAN_GAME_INFO"));
        }
        else if (SceneManager.GetActiveScene().name == "SingleChanceTimer")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("SINGLE_CHANCE_THREE_GAME_INFO"));
        }
        else if (SceneManager.GetActiveScene().name == "Roulate_0")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_GAME_INFO(false));
        }
        else if (SceneManager.GetActiveScene().name == "FunTarget")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("SINGLE_CHANCE_3D_ONE_GAME_INFO"));
        }
        else if (SceneManager.GetActiveScene().name == "FunRoulette")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("ROULETTE_GAME_INFO"));
        }
        else if (SceneManager.GetActiveScene().name == "AndarBaharTimer")
        {
            SocketHandler.Inst.SendData(SocketEventManager.Inst.SEND_GAME_INFO("ANDAR_BAHAR_GAME_INFO"));
        }
        // After the send, the run waits one second before it finishes; a new login reply within
        // that time stops it first.
        yield return new WaitForSeconds(1f);
    }
}
