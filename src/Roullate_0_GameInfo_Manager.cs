/*
 * Runs a game-info panel with a history tab and a report tab. Opening the panel or switching tabs
 * sends a socket request, and the reply data comes back through GAME_HISTORY_DATA_SET or
 * GAME_REPORT_DATA_SET, which rebuild the rows under the "Game_InfoContent" object. OpenedHistory
 * records the active tab, so View and Refresh resend the matching request; View uses the two
 * calendar texts as its range. Rows are tracked in JunkList and destroyed before each rebuild and
 * on close.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Roullate_0_GameInfo_Manager : MonoBehaviour
{
    /// <summary>
    /// True while the history tab is shown and false for the report tab; CLICL_VIEW and
    /// CLICK_REFRESH check it to choose which request to send.
    /// </summary>
    bool OpenedHistory;
    [SerializeField] private Text TxtFrom_CAL,
                                  Txt_To_CAL,
                                  Txt_TicketID_Details,
                                  Txt_GameID_Details,
                                  Txt_PlaayedAmount_Details,
                                  Txt_Won_Details,
                                  Txt_Results_Details;

    [SerializeField] private GameObject PFB_GAME_HIST,
                                        PFB_GAME_REPORT,
                                        BTN_ALLCLAIM,
                                        BTN_DETAILS,
                                        BTN_CLAIM,
                                        BTN_CENCEL;

    [SerializeField] private Image BG_GAMEHISTORY, 
                                   BG_GAMEREPORT;

    [SerializeField] private Sprite Select_HISTORY_REPORT_IMG,
                                    UN_Select_HISTORY_REPORT_IMG;
   
    /// <summary>
    /// Set by other scripts; SelectedRow_TicketID is the value the single-claim request sends.
    /// </summary>
    public string SelectedRow_DATA_ID, SelectedRow_TicketID;
    /// <summary>
    /// Holds every row created by the two data-set methods, so Destroyee_junk can remove them all.
    /// </summary>
    List<GameObject> JunkList = new List<GameObject>();
    public static Roullate_0_GameInfo_Manager Inst;
    JSONObject RePrintData, RePrint_ReportData;

    [SerializeField] UnityEngine.UI.ScrollRect Scroll_HistAndReport;
    [SerializeField] RectTransform Scroll_Content;


    void Start()
    {
        // Inst is assigned in Start, so callers that run before this panel's first Start do not
        // get this instance.
        Inst = this;

        // Both range fields start as the current date in day/month/year form without leading
        // zeros, and CLICL_VIEW sends this text as is.
        TxtFrom_CAL.text = Txt_To_CAL.text = DateTime.Now.ToString("d/M/yyyy");
    }

    /// <summary>
    /// Shows or hides the buttons by scale (true gives zero, false gives one), so the objects stay
    /// active.
    /// </summary>
    void BUTON_HIDE(bool action)
    {
        if (!action)
        {
            BTN_DETAILS.transform.localScale = Vector3.one;
            BTN_CENCEL.transform.localScale = Vector3.one;
        }
        else
        {
            BTN_DETAILS.transform.localScale = Vector3.zero;
            BTN_CENCEL.transform.localScale = Vector3.zero;
        }
    }

    public void GAME_HISTORY_DATA_SET(JSONObject data)
    {
        // Scrolling stays off while the rows are rebuilt; Scroll_START moves the content to the
        // top and turns scrolling back on.
        Scroll_HistAndReport.enabled = false;
        Destroyee_junk();
        // The data must hold a "game_lists" array; an empty array leaves the list blank.
        for (int i = 0; i < data.GetField("game_lists").Count; i++)
        {
            GameObject go = Instantiate(PFB_GAME_HIST, GameObject.Find("Game_InfoContent").transform);
            JunkList.Add(go);
            go.GetComponent<Roullate_0_PFB_History>().SET_DATA(data.GetField("game_lists")[i]);
            if (i.Equals(0))
            {
                // Only the first row is clicked, so each new history list opens with its first
                // entry selected.
                go.GetComponent<Roullate_0_PFB_History>().ON_ROW_Click();
            }
        }
        Scroll_START();
    }

    public void GAME_REPORT_DATA_SET(JSONObject data)
    {
        Scroll_HistAndReport.enabled = false;
        Destroyee_junk();
        for (int i = 0; i < data.GetField("game_lists").Count; i++)
        {
            GameObject go = Instantiate(PFB_GAME_REPORT, GameObject.Find("Game_InfoContent").transform);
            JunkList.Add(go);
            go.GetComponent<Roullate_0_PFB_Report>().SET_DATA(data.GetField("game_lists")[i]);
            // Report rows are not auto-selected; only the first entry's data is kept.
            if (i.Equals(0)) RePrint_ReportData = data.GetField("game_lists")[i];
        }
        Scroll_START();
    }
    void Destroyee_junk()
    {
        // Clears event-system state first, then destroys each tracked row; Destroy finishes at the
        // end of the frame, so old rows remain until then.
        Roullate_0_EventSystem.Inst.EVENT_SYSTEM_CLEAR();

        for (int i = 0; i < JunkList.Count; i++)
        {
            Destroy(JunkList[i]);
        }
        JunkList.Clear();
    }

    void Scroll_START()
    {
        Scroll_Content.anchoredPosition3D = new Vector3(0, 0, 0);
        Scroll_HistAndReport.enabled = true;
    }

    public void CLOSE_INFO_SCREEN()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        Destroyee_junk();
        // Also hides the calendar panel in case a date picker was left open.
        CalendarController.Inst._calendarPanel.SetActive(false);
        GS.Inst.iTwin_Close(this.gameObject, .3f);
    }

    public void OPEN_INFO_SCREEN()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        OpenedHistory = true;
        // The false flag with empty dates is the unfiltered request that the tab clicks and
        // Refresh also send.
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_GAME_HISTORY(false,"",""));
        GS.Inst.iTwin_Open(this.gameObject);
        SEE_GAME_HISTORY();
    }
    void SEE_GAME_HISTORY()
    {
        OpenedHistory = true;
        BG_GAMEHISTORY.sprite = Select_HISTORY_REPORT_IMG; BG_GAMEREPORT.sprite = UN_Select_HISTORY_REPORT_IMG;
        // The headers are toggled by scale because GameObject.Find returns only active objects; a
        // deactivated header could not be found on the next switch.
        GameObject.Find("DetailsHeader_History").transform.localScale = Vector3.one;
        GameObject.Find("DetailsHeader_Report").transform.localScale = Vector3.zero;
        BUTON_HIDE(false);
    }
    void SEE_GAME_REPORT()
    {
        OpenedHistory = false;
        BG_GAMEREPORT.sprite = Select_HISTORY_REPORT_IMG; BG_GAMEHISTORY.sprite = UN_Select_HISTORY_REPORT_IMG;
        GameObject.Find("DetailsHeader_Report").transform.localScale = Vector3.one;
        GameObject.Find("DetailsHeader_History").transform.localScale = Vector3.zero;
        BUTON_HIDE(true);
    }

    public void CLICK_GAME_HISTORY()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_GAME_HISTORY(false, "", ""));
        SEE_GAME_HISTORY();
    }
    public void CLICK_GAME_REPORT()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_REPORT(false, "", ""));
        SEE_GAME_REPORT();
    }

    public void CLICK_FROM_CALANDR()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        // Moves the shared calendar to x = -150 for the "from" date (116 for the "to" date), keeps
        // its y, and then binds it to that text.
        GameObject.Find("CalendarController").transform.localPosition = new Vector3(-150, GameObject.Find("CalendarController").transform.localPosition.y, 0f);
        CalendarController.Inst.ShowCalendar(TxtFrom_CAL);
    }

    public void CLICK_TO_CALANDER()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        GameObject.Find("CalendarController").transform.localPosition = new Vector3(116, GameObject.Find("CalendarController").transform.localPosition.y, 0f);
        CalendarController.Inst.ShowCalendar(Txt_To_CAL);
    }

    public void CLICL_VIEW()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);

        // The true flag, together with both calendar texts, makes the request for the active tab
        // filtered by date.
        if (!OpenedHistory) SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_REPORT(true,TxtFrom_CAL.text, Txt_To_CAL.text));
        else SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_GAME_HISTORY(true, TxtFrom_CAL.text,Txt_To_CAL.text));
    }

    public void CLICL_SINGLE_CLAIM()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_CLAIM_TICKET(SelectedRow_TicketID));
    }
    public void CLICL_REPRINT()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
    }

    public void CLICK_ALL_CLAIM()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_ALL_CLAIM());
    }

    /// <summary>
    /// CLICK REFRESH
    /// </summary>
    public void CLICK_REFRESH()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        if (OpenedHistory) SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_GAME_HISTORY(false, "", ""));
        else SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_REPORT(false, "", ""));
    }
    /// <summary>
    /// CANCEL BET
    /// </summary>
    public void CLICK_CENCEL_BET()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        SocketHandler.Inst.SendData(SocketEventManager.Inst.ROULETTE0_CANCEL_BET());
    }

    public void OPEN_FULL_DETAILS()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        GS.Inst.iTwin_Open(GameObject.Find("FullDetailsBox").gameObject);
    }

    /// <summary>
    /// SET PREVIOUS GAME DETAILS
    /// </summary>
    public void SET_DetailsPAGE(string ticketid, string gameid, string totplayed, string mainWon, string result, JSONObject Data)
    {
        Txt_TicketID_Details.text = ticketid;
        Txt_GameID_Details.text = gameid;
        // Both amounts get a rupee prefix and are otherwise shown exactly as passed in.
        Txt_PlaayedAmount_Details.text = "₹" + totplayed;
        Txt_Results_Details.text = result;
        Txt_Won_Details.text = "₹" + mainWon;
        RePrintData = Data;
    }

    public void CLOSE_DETAILS_POP()
    {
        Roullate_0_SoundManager.Inst.PlaySFX(0);
        GS.Inst.iTwin_Close(GameObject.Find("FullDetailsBox").gameObject, .3f);
    }
}
