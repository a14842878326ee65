// Scene "Roulate_0": the single-zero roulette table. Bet boxes are named by their bet key (a player adds a chip with
// `click 17` and takes the box's stake off with `click 17 right`, or with `click 17` after BTN_REMOVE_BET: the manager
// raycasts for the box under the mouse), chips Chip_<value>, the table's buttons BTN_*, and the history/report panel
// opened by BTN_INFO.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Roulate_0()
    {
        var m = Obj("Manager", null, null, typeof(Roullate_0_Manager)).GetComponent<Roullate_0_Manager>();
        Obj("Congratulation", null, null, typeof(Roullate_0_Congratulation));
        Obj("Roullate_0_EventSystem", null, null, typeof(Roullate_0_EventSystem));
        Obj("SoundManager", null, null, typeof(Roullate_0_SoundManager));
        Obj("Ball", null, null, typeof(Roullate_0_Ball));
        Obj("Spinner", null, null, typeof(Roullate_0_Spinner));
        Obj("TimerHendler", null, null, typeof(Roullate_0_TimerHendler));
        Obj("SelectionRing", null, null, typeof(Image));

        // The strip of the last ten results: each entry a Text with a marker child holding an image.
        var strip = Obj("10Card_History", null, null);
        for (int i = 0; i < 10; i++)
        {
            var h = Obj("Hist_" + i, strip.transform, null, typeof(Text), typeof(Roullate_0_HistList));
            Obj("XImage_" + i, Obj("XMark_" + i, h.transform, null).transform, null, typeof(Image));
        }
        strip.AddComponent<Roullate_0_10Card_History>();

        // The bet boxes, named by bet key, each with the 2D collider the manager's raycast hits; the chip image under each
        // starts hidden (scale 0) with its stake text below.
        var board = Obj("Board", null, null);
        var boxes = new List<Roullate_0_Bet_Hightlight>();
        var outside = new[] { "_1st12", "_2st12", "_3st12", "_1to18", "_19to36", "_2to1_1", "_2to1_2", "_2to1_3", "Even", "Odd", "Red_c", "Black_c" };
        foreach (string key in Enumerable.Range(0, 37).Select(n => n.ToString()).Concat(outside))
        {
            var box = Obj(key, board.transform, null, typeof(Image), typeof(BoxCollider2D));
            var chip = Obj("Box_" + key, box.transform, null, typeof(Image));
            chip.transform.localScale = Vector3.zero;
            Obj("Stake_" + key, chip.transform, null, typeof(Text));
            var b = box.AddComponent<Roullate_0_Bet_Hightlight>();
            R0Set(b, "myButtonName", outside.Contains(key) ? key : "small");
            boxes.Add(b);
        }
        R0Set(m, "AllBox_LIST", boxes);
        m.winMultiplaceAmount = new List<float> { 36, 18, 9, 12, 6, 3, 2 };
        m.AdminTxtSprites = Enumerable.Range(0, 4).Select(i => new Sprite { name = "Admin_" + i }).ToList();
        R0Set(m, "betChips", Enumerable.Range(0, 8).Select(i => new Sprite { name = "BetChip_" + i }).ToList());

        // The chips to bet with; the one worth 1 is picked at start.
        foreach (int v in new[] { 1, 5, 10, 50, 100, 500 })
        {
            var chip = Obj("Chip_" + v, null, null, typeof(Image), typeof(Button), typeof(Roullate_0_Bet_Selection));
            R0Set(chip.GetComponent<Roullate_0_Bet_Selection>(), "MyValue", v);
        }

        // The chips in play start at 0, as the manager sets them each round.
        m.TxtPlayChips = Obj("TxtPlayChips", null, null, typeof(Text)).GetComponent<Text>();
        m.TxtPlayChips.text = "0";

        var ac = Obj("Toggle_AC", null, null, typeof(Toggle)).GetComponent<Toggle>();
        ac.onValueChanged.AddListener(m.AC);
        R0Set(m, "Toggle_AC", ac);

        // The table's history rows (filed each new round) under their content.
        var hist = Obj("HistoryRow", null, null, typeof(Roullate_Mini_DetailsHeader_History));
        foreach (string f in new[] { "sNo", "handId", "play", "win", "result", "status" })
            R0Set(hist.GetComponent<Roullate_Mini_DetailsHeader_History>(), f, Obj(f, hist.transform, null, typeof(Text)).GetComponent<Text>());
        R0Set(m, "history", EngineLoop.Prefab(hist).GetComponent<Roullate_Mini_DetailsHeader_History>());
        R0Set(m, "contentPosition", Obj("HistoryContent", null, null));

        // The history/report panel, closed at start; its rows are prefabs with their own texts.
        var panel = Obj("GameInfoPanel", null, null);
        var info = panel.AddComponent<Roullate_0_GameInfo_Manager>();
        Obj("Game_InfoContent", panel.transform, null);
        Obj("DetailsHeader_History", panel.transform, null);
        Obj("DetailsHeader_Report", panel.transform, null);
        var details = Obj("FullDetailsBox", panel.transform, null);
        // The chosen row's details, the dates of the list and the two tabs' backgrounds.
        foreach (string f in new[] { "Txt_TicketID_Details", "Txt_GameID_Details", "Txt_PlaayedAmount_Details", "Txt_Won_Details", "Txt_Results_Details" })
            R0Set(info, f, Obj(f, details.transform, null, typeof(Text)).GetComponent<Text>());
        foreach (string f in new[] { "TxtFrom_CAL", "Txt_To_CAL" }) R0Set(info, f, Obj(f, panel.transform, null, typeof(Text)).GetComponent<Text>());
        foreach (string f in new[] { "BG_GAMEHISTORY", "BG_GAMEREPORT" }) R0Set(info, f, Obj(f, panel.transform, null, typeof(Image)).GetComponent<Image>());
        var cal = Obj("CalendarController", panel.transform, null, typeof(CalendarController)).GetComponent<CalendarController>();
        cal._calendarPanel = Obj("CalendarPanel", cal.transform, null);
        cal._calendarPanel.SetActive(false);
        R0Set(info, "PFB_GAME_HIST", R0Row("PFB_GAME_HIST", typeof(Roullate_0_PFB_History), "TxtTicketID", "TxtGameID", "TxtPlay", "TxtWin", "TxtResult"));
        R0Set(info, "PFB_GAME_REPORT", R0Row("PFB_GAME_REPORT", typeof(Roullate_0_PFB_Report), "TxtDate", "TxtPlay", "TxtWin"));
        R0Set(info, "BTN_CLAIM", Btn("BTN_CLAIM", panel.transform, info.CLICL_SINGLE_CLAIM));
        R0Set(info, "BTN_ALLCLAIM", Btn("BTN_ALLCLAIM", panel.transform, info.CLICK_ALL_CLAIM));
        R0Set(info, "BTN_DETAILS", Btn("BTN_DETAILS", panel.transform, info.OPEN_FULL_DETAILS));
        R0Set(info, "BTN_CENCEL", Btn("BTN_CENCEL", panel.transform, info.CLICK_CENCEL_BET));
        Btn("BTN_GAME_HISTORY", panel.transform, info.CLICK_GAME_HISTORY);
        Btn("BTN_GAME_REPORT", panel.transform, info.CLICK_GAME_REPORT);
        Btn("BTN_REFRESH", panel.transform, info.CLICK_REFRESH);
        Btn("BTN_FROM", panel.transform, info.CLICK_FROM_CALANDR);
        Btn("BTN_TO", panel.transform, info.CLICK_TO_CALANDER);
        Btn("BTN_VIEW", panel.transform, info.CLICL_VIEW);
        Btn("BTN_CLOSE_DETAILS", panel.transform, info.CLOSE_DETAILS_POP);
        Btn("BTN_CLOSE_INFO", panel.transform, info.CLOSE_INFO_SCREEN);
        panel.SetActive(false);

        // The table's buttons.
        m.BTN_INFO = Btn("BTN_INFO", null, info.OPEN_INFO_SCREEN).GetComponent<Button>();
        m.BTN_CLEAR = Btn("BTN_CLEAR", null, m.CLICK_CLEAR).GetComponent<Button>();
        m.BTN_REPET = Btn("BTN_REPET", null, m.CLICK_REPET).GetComponent<Button>();
        m.BTN_DOUBLE = Btn("BTN_DOUBLE", null, m.CLICK_DOUBLE).GetComponent<Button>();
        m.BTN_BET = Btn("BTN_BET", null, m.BET_SEND).GetComponent<Button>();
        m.BTN_TAKE = Btn("BTN_TAKE", null, m.TAKE).GetComponent<Button>();
        m.BTN_REMOVE_BET = Btn("BTN_REMOVE_BET", null, m.CLICK_REMOVE).GetComponent<Button>();
        Btn("BTN_EXIT", null, m.CLOSE_GAME);
    }

    // A list row prefab: the script with a Text child per named field.
    static GameObject R0Row(string name, System.Type script, params string[] texts)
    {
        var row = Obj(name, null, null, typeof(Image), script);
        foreach (string f in texts) R0Set(row.GetComponent(script), f, Obj(f, row.transform, null, typeof(Text)).GetComponent<Text>());
        if (script == typeof(Roullate_0_PFB_History)) R0Set(row.GetComponent(script), "RowImage", row.GetComponent<Image>());
        return EngineLoop.Prefab(row);
    }

    // Sets a scene reference the way the Inspector would, private [SerializeField] fields included.
    static void R0Set(object target, string field, object value) =>
        target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            .SetValue(target, value);
}
