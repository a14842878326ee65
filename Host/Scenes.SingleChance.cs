// Scene "SingleChance": the 0-9 wheel, one spin per bet, over the socket layer (SingleChanceLogic, SINGLE_CHANCE_TWO_*).
// A player picks a chip (click Chip5..Chip500), stakes on a number with its key (`key Alpha3` or `key Keypad3`), on all
// odd numbers with Odd (Even for the even ones), and clicks Spin (or Enter): the wheel stops on the server's number with
// its bonus, the win shows (lastWin, the win screens) and the balance follows; Repeat (Rebet), Clear, Double, Leave.
// AutoSpinUp and AutoSpinDown set the spins a Spin plays (txtAutoSpinAmount), StopAutoSpin stops them. Historybutton
// opens HistoryWindow (a column per field of the past spins, and HistoryTab) and Rulesbutton RulesWindow; CloseHistory
// and CloseRules close them.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void SingleChance()
    {
        var gc = Obj("GameController", null, "GameController", typeof(SingleChanceLogic), typeof(SingleChanceResults), typeof(AudioSource));
        var logic = gc.GetComponent<SingleChanceLogic>();
        ScSet(logic, "maxTotalBetLimit", 5000.0);

        // The wheel turns under a fixed pointer; its numbers sit on a circle round the centre.
        var wheel = Obj("Wheel", null, null, typeof(SingleChanceSpin)).GetComponent<SingleChanceSpin>();
        wheel.m_stopDuration = 2;
        wheel.childObjects = Enumerable.Range(0, 10).Select(i =>
        {
            var t = Obj(i.ToString(), wheel.transform, null).transform;
            t.localPosition = Quaternion.AngleAxis(36 * i, Vector3.back) * new Vector3(0, 100, 0);
            return t;
        }).ToArray();
        wheel.BasePosition = Obj("WheelCentre", null, null).transform;
        wheel.StopPosition = Obj("WheelPointer", null, null).transform;
        wheel.StopPosition.localPosition = new Vector3(0, 120, 0);
        ScSet(logic, "baseWheel", wheel);

        // The bet spots "0".."9", each on its number keys, with the holder the placed chips go under.
        var board = Obj("Board", null, null);
        ScSet(logic, "betRegions", Enumerable.Range(0, 10).Select(i =>
        {
            var spot = Obj(i.ToString(), board.transform, null, typeof(Image), typeof(SingleChanceBetRegion)).GetComponent<SingleChanceBetRegion>();
            Obj("BetPos", spot.transform, null);
            spot.betType = SingleChanceBetRegion.BetType.STRAIGHT;
            spot.minBetLimit = 5;
            spot.maxBetLimit = 1000;
            spot.KeyToDetect = KeyCode.Alpha0 + i;
            spot.KeyToDetect2 = KeyCode.Keypad0 + i;
            return spot;
        }).ToArray());
        var chip = Obj("PlacedChip", null, null);
        Obj("Chip", chip.transform, null, typeof(Image));
        Obj("Amount", chip.transform, null, typeof(Text));
        ScSet(logic, "chipPlacedPrefab", EngineLoop.Prefab(chip).transform);

        var values = new[] { 5, 10, 50, 100, 500 };
        ScSet(logic, "chips", values.Select(v => new Sprite { name = "chip" + v }).ToArray());
        var add = new UnityEngine.Events.UnityAction[] { logic.AddChip5, logic.AddChip10, logic.AddChip50, logic.AddChip100, logic.AddChip500 };
        ScSet(logic, "betChips", values.Select((v, i) => Btn("Chip" + v, null, add[i]).GetComponent<Button>()).ToArray());
        Btn("Odd", null, () => logic.OddEvenBet(true));
        Btn("Even", null, () => logic.OddEvenBet(false));
        ScSet(logic, "spinButton", Btn("Spin", null, logic.SendBetInfo).GetComponent<Button>());
        ScSet(logic, "stopAutoSpinButton", Btn("StopAutoSpin", null, logic.StopAutoSpin).GetComponent<Button>());
        ScSet(logic, "autoIncreaseButton", Btn("AutoSpinUp", null, logic.IncreaseAutoSpin).GetComponent<Button>());
        ScSet(logic, "autoDecreaseButton", Btn("AutoSpinDown", null, logic.DecreaseAutoSpin).GetComponent<Button>());
        ScSet(logic, "clearButton", Btn("Clear", null, logic.ClearAllBet).GetComponent<Button>());
        ScSet(logic, "doubleButton", Btn("Double", null, logic.DoubleBet).GetComponent<Button>());
        var rebet = Btn("Repeat", null, logic.Rebet);
        ScSet(logic, "rebetButton", rebet.GetComponent<Button>());
        ScSet(rebet.AddComponent<RebetSpriteChange>(), "ButtontoDisable", rebet.GetComponent<Button>());
        ScSet(logic, "RebetScript", rebet.GetComponent<RebetSpriteChange>());
        ScSet(logic, "Leavebutton", Btn("Leave", null, logic.LevelSelect).GetComponent<Button>());
        ScSet(logic, "RefreshButton", Btn("RefreshButton", null, logic.RefreshChips).GetComponent<Button>());
        var auto = Obj("txtAutoSpinAmount", null, null, typeof(Text)).GetComponent<Text>();
        auto.text = "1";
        ScSet(logic, "txtAutoSpinAmount", auto);
        var menu = Btn("Menubutton", null, logic.OpenMenu);
        for (int i = 0; i < 4; i++) Obj("MenuItem" + i, menu.transform, null, typeof(Image));
        ScSet(logic, "Menubutton", menu.GetComponent<Button>());
        logic.Arrow = Obj("Arrow", null, null, typeof(SpriteRenderer));
        // The windows and their tabs. The script's ShowHistory and HideHistory leave the window as it is: the buttons
        // show and hide it.
        var history = ScHistoryWindow(logic);
        ScSet(logic, "histImage", Btn("HistoryTab", history.transform, logic.onClickOnHistoryButton).GetComponent<Image>());
        Btn("CloseHistory", history.transform, logic.HideHistory, () => history.SetActive(false));
        history.SetActive(false);
        ScSet(logic, "historybtn", Btn("Historybutton", null, logic.ShowHistory, () => history.SetActive(true)).GetComponent<Button>());
        var rules = ScRulesWindow(logic, logic.HideRules);
        ScSet(logic, "ruleImage", Obj("RulesTab", rules.transform, null, typeof(Image)).GetComponent<Image>());
        ScSet(logic, "rulesbtn", Btn("Rulesbutton", null, logic.ShowRules).GetComponent<Button>());
        logic.alertBox = Obj("AlertBox", null, null).transform;
        Obj("AlertText", logic.alertBox, null, typeof(Text));

        // The last results: a number on its colour and the bonus beside it.
        ScSet(logic, "m_prevResults", Enumerable.Range(1, 5).Select(i =>
        {
            var cell = Obj("History" + i, null, null, typeof(Image), typeof(SCHistoryResult)).GetComponent<SCHistoryResult>();
            cell.textResult = Obj("History" + i + "Number", cell.transform, null, typeof(Text)).GetComponent<Text>();
            cell.textBonusResult = Obj("History" + i + "Bonus", cell.transform, null, typeof(Text)).GetComponent<Text>();
            return cell;
        }).ToArray());
        ScSet(logic, "numberColors", Enumerable.Range(0, 10).Select(i => i % 2 == 0 ? Color.red : Color.green).ToArray());
        ScSet(logic, "winScreen", ScWinScreen("WinScreen").transform);
        ScSet(logic, "bonuWinScreen", ScWinScreen("BonusWinScreen").transform);
    }
}
