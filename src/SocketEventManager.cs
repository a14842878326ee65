/*
 * Builds the outgoing socket messages for login, password change, wallet and transfer requests,
 * and for each game's bet, claim, info, history and close actions. Every builder returns a fresh
 * envelope: its "en" field names the event, and its "data" field holds either a nested object of
 * parameters or an empty string. Nothing is sent here; the caller hands the result to
 * SocketHandler.Inst.SendData, as SocketEventReceiver does. Several builders read the user's Id or
 * Name from GS.Inst._userData, which SocketEventReceiver fills in only after a successful
 * AppLunchDetails reply, so those requests need a completed login first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
using Sfs2X.Entities.Data;
using Sfs2X;
using UnityEngine.SceneManagement;

public class SocketEventManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several instances wake, the last one wins, and a builder call made before
    /// Awake finds it null.
    /// </summary>
    public static SocketEventManager Inst;
    private void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// Login request; SocketEventReceiver.AfterBackGround also calls it with the stored credentials
    /// to log in again. The device identifier and Application.version are read anew on each call.
    /// </summary>
    internal JSONObject AppLunchDetails(string userName, string Password)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "AppLunchDetails");
        data.AddField("user_name", userName);
        data.AddField("password", Password);
        // device_type is sent as the number 2, here and in ROULETTE0_PLACE_BET.
        data.AddField("device_type", 2);
        data.AddField("deviceid", SystemInfo.deviceUniqueIdentifier);
        data.AddField("appVersion", Application.version);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject ResetPassword(string OldPassword, string Password)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ResetPassword");
        data.AddField("Old_password", OldPassword);
        data.AddField("New_password", Password);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// Needs a completed login, because the Id comes from GS.Inst._userData, which is set from the
    /// "_id" field of the AppLunchDetails reply. The dates pass through as given, with no format
    /// check.
    /// </summary>
    internal JSONObject GAME_HISTORY(string FromDate, string EndDate)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "GAME_HISTORY");
        data.AddField("_id", GS.Inst._userData.Id);
        data.AddField("from", FromDate);
        data.AddField("to", EndDate);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject WITHDRAW_DETAILS()
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "WITHDRAW_DETAILS");
        data.AddField("_id", GS.Inst._userData.Id);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// amount travels as a string; it gets no numeric or range check before it is sent.
    /// </summary>
    internal JSONObject PLACE_WITHDRAW_REQUEST(string amount)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "PLACE_WITHDRAW_REQUEST");
        data.AddField("amount", amount);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject CANCEL_WITHDRAW_REQUEST(string wid)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "CANCEL_WITHDRAW_REQUEST");
        data.AddField("wid", wid);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// Shares the event name "TRANSACTIONS" with TRANSACTIONS_LIST. The two differ only in payload:
    /// here a fixed "type" of "All", there the user name.
    /// </summary>
    internal JSONObject TRANSACTIONS()
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "TRANSACTIONS");
        data.AddField("type", "All");
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// The sender is the logged-in Name, set from "user_name" in the login reply, so this call must
    /// follow login; reciever, amount and pin pass through as given.
    /// </summary>
    internal JSONObject TRANSFER(string reciever, string amount, string pin)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "TRANSFER");
        data.AddField("sender", GS.Inst._userData.Name);
        data.AddField("reciever", reciever);
        data.AddField("amount", amount);
        data.AddField("pin", pin);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject TRANSACTIONS_LIST()
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "TRANSACTIONS");
        data.AddField("user_name", GS.Inst._userData.Name);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// Each id becomes one element of a JSON array under "_id", in list order; an empty list sends
    /// an empty array, and duplicates are kept. The event name is in lower camel case, unlike the
    /// other builders.
    /// </summary>
    internal JSONObject ApproveTransfer(List<string> ids, string type)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "approveTransfer");
        // Created as an ARRAY so that the ids serialize as a list rather than as keyed fields.
        JSONObject ar = new JSONObject(JSONObject.Type.ARRAY);
        foreach (string a in ids)
        {
            ar.Add(a);
        }
        data.AddField("_id", ar);
        data.AddField("type", type);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// Unlike most builders, "data" here is an empty string, not an object; the close-game
    /// builders, SEND_GAME_INFO and ROULETTE0_GAME_INFO use the same shape.
    /// </summary>
    internal JSONObject CHECK_SESSION()
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "CHECK_SESSION");
        main.AddField("data", "");
        return main;
    }

    /// <summary>
    /// The claim builders for ROULETTE, SINGLE_CHANCE_3D_ONE and ANDAR_BAHAR send an empty
    /// ticketID; ROULETTE0_CLAIM_TICKET is the one that carries a caller-given ticket.
    /// </summary>
    internal JSONObject ROULETTE_CLAIM()
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_CLAIM");
        data.AddField("ticketID", "");
        main.AddField("data", data);
        return main;
    }

    internal JSONObject ROULETTE_CLOSE_GAME()
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "ROULETTE_CLOSE_GAME");
        main.AddField("data", "");
        return main;
    }

    /// <summary>
    /// These two send SINGLE_CHANCE_3D_ONE events. That prefix is the one SocketEventReceiver
    /// routes to its FTdata handler and the one the FunTarget scene uses for game info.
    /// </summary>
    internal JSONObject FUN_CLAIM()
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "SINGLE_CHANCE_3D_ONE_CLAIM");
        data.AddField("ticketID", "");
        main.AddField("data", data);
        return main;
    }

    internal JSONObject FUN_CLOSE_GAME()
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "SINGLE_CHANCE_3D_ONE_CLOSE_GAME");
        main.AddField("data", "");
        return main;
    }

    internal JSONObject ANDAR_BAHAR_CLOSE_GAME()
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "ANDAR_BAHAR_CLOSE_GAME");
        main.AddField("data", "");
        return main;
    }

    internal JSONObject ANDAR_BAHAR_CLAIM()
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ANDAR_BAHAR_CLAIM");
        data.AddField("ticketID", "");
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// betValue goes out as a number and PlacedAllCardName as a single string under "card"; how the
    /// placed cards are joined into that string is up to the caller.
    /// </summary>
    internal JSONObject ROULETTE0_PLACE_BET(int betValue, string PlacedAllCardName)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_PLACE_BET");
        data.AddField("bet_value", betValue);
        data.AddField("card", PlacedAllCardName);
        data.AddField("device_type", 2);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject LROULETTE0_REPEAT_BET()
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_REPEAT_BET");
        main.AddField("data", "");
        return main;
    }

    internal JSONObject ROULETTE0_CLAIM_TICKET(string ticketID)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_CLAIM");
        data.AddField("ticketID", ticketID);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// Sends ROULETTE_ZERO_GAME_INFO with empty data; SocketEventReceiver.SendJoinToServer calls it
    /// for the Roulate_0 scene instead of SEND_GAME_INFO.
    /// </summary>
    internal JSONObject ROULETTE0_GAME_INFO(bool gametype)
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_GAME_INFO");
        main.AddField("data", "");
        return main;
    }

    internal JSONObject ROULETTE0_CLOSE_GAME()
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_CLOSE_GAME");
        main.AddField("data", "");
        return main;
    }

    /// <summary>
    /// The two ROULETTE0_GAME_HISTORY overloads share one event name but send different keys: this
    /// one sends from_date and to_date, the one below sends is_filter, start_date and end_date. A
    /// call with two strings picks this one; a call with a bool first picks the other.
    /// </summary>
    internal JSONObject ROULETTE0_GAME_HISTORY(string fromDate, string ToDate)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_GAME_HISTORY");
        data.AddField("from_date", fromDate);
        data.AddField("to_date", ToDate);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// Sends ROULETTE_ZERO_GAME_REPORT with from_date and to_date; ROULETTE0_REPORT below sends a
    /// different event, ROULETTE_ZERO_REPORT, with the filter-style keys.
    /// </summary>
    internal JSONObject ROULETTE0_GAME_REPORT(string fromDate, string ToDate)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_GAME_REPORT");
        data.AddField("from_date", fromDate);
        data.AddField("to_date", ToDate);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject ROULETTE0_GAME_HISTORY(bool filter, string startDate, string endDate)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_GAME_HISTORY");
        data.AddField("is_filter", filter);
        data.AddField("start_date", startDate);
        data.AddField("end_date", endDate);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject ROULETTE0_REPORT(bool filter, string startDate, string endDate)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_REPORT");
        data.AddField("is_filter", filter);
        data.AddField("start_date", startDate);
        data.AddField("end_date", endDate);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject ROULETTE0_ALL_CLAIM()
    {
        JSONObject main = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_ALL_CLAIM");
        main.AddField("data", "");
        return main;
    }

    /// <summary>
    /// The game id is read from Roullate_0_GameInfo_Manager.Inst when this method runs, so that
    /// instance must exist and already hold the selected row.
    /// </summary>
    internal JSONObject ROULETTE0_CANCEL_BET()
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_CANCEL_BET");
        data.AddField("g_id", Roullate_0_GameInfo_Manager.Inst.SelectedRow_DATA_ID);
        main.AddField("data", data);
        return main;
    }

    internal JSONObject ROULETTE0_AUTO_ON_OFF(bool ac)
    {
        JSONObject main = new JSONObject();
        JSONObject data = new JSONObject();

        main.AddField("en", "ROULETTE_ZERO_AUTO_ON_OFF");
        data.AddField("auto_claim", ac);
        main.AddField("data", data);
        return main;
    }

    /// <summary>
    /// Generic envelope for any event name: for example,
    /// SEND_GAME_INFO("ROULETTE_EUROPEAN_GAME_INFO") yields en "ROULETTE_EUROPEAN_GAME_INFO" with
    /// data "". SEND_CLOSE_GAME below builds the same shape from its argument.
    /// </summary>
    internal JSONObject SEND_GAME_INFO(string eventName)
    {
        JSONObject main = new JSONObject();

        main.AddField("en", eventName);
        main.AddField("data", "");
        return main;
    }

    internal JSONObject SEND_CLOSE_GAME(string eventName)
    {
        JSONObject main = new JSONObject();

        main.AddField("en", eventName);
        main.AddField("data", "");
        return main;
    }

}
