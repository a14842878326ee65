// Scene "LuckyCricketTimer": Lucky Cricket on the game's own round clock (LCTimerLogic, LCTeamSelectorTimer; the table is
// built by LCTable in Host/Scenes.LuckyCricket.cs). Bets are open while the clock (m_timerLabel) runs: `click Chip10`,
// `click Players/3`, `click TeamSwitch`; at the close they go out, the wheel stops on the drawn player, the bonus slot
// lights and the win, balance and history strip show; `click Rebet` keeps the bets for the next round. History and Rules
// open their windows (the rows LblWinningHand, ... in HistoryWindow), CloseHistory and CloseRules close them.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void LuckyCricketTimer()
    {
        var logic = LCTable<LCTimerLogic, LCTeamSelectorTimer>(out var selector);
        logic.TeamSelector = selector;
        LCSet(logic, "alertBox", LCAlertBox());
        LCSet(logic, "bonusWinScreen", LCWinScreenObj("BonusScreen"));
        LCSet(logic, "betChips", LCChips(logic.AddChip2, logic.AddChip5, logic.AddChip10, logic.AddChip50, logic.AddChip100, logic.AddChip500));
        LCSet(logic, "rebetButton", Btn("Rebet", null, logic.Rebet).GetComponent<Button>());
        LCSet(logic, "clearButton", Btn("Clear", null, logic.ClearAllBet).GetComponent<Button>());
        LCSet(logic, "doubleButton", Btn("Double", null, logic.DoubleBet).GetComponent<Button>());
        LCSet(logic, "RefreshButton", Btn("Refresh", null, logic.RefreshChips).GetComponent<Button>());
        LCSet(logic, "Historybutton", Btn("History", null, logic.ShowHistory).GetComponent<Button>());
        LCSet(logic, "Rulesbutton", Btn("Rules", null, logic.ShowRules).GetComponent<Button>());
        LCSet(logic, "leavebtn", Btn("Leave", null, logic.LevelSelect).GetComponent<Button>());
        LCWindows(logic, logic.HideHistory, logic.HideRules);
        // The timer's team change also shows the team's wheel and flag.
        selector.DataHolder.wheelImg = Obj("WheelImage", null, null, typeof(Image)).GetComponent<Image>();
        selector.DataHolder.flagImg = Obj("Flag", null, null, typeof(Image)).GetComponent<Image>();
    }
}
