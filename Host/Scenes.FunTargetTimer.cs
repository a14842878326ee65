// Scene "FunTargetTimer": the 0-9 bonus wheel on a 49 s round (40 s of betting, the last 5 red), over SmartFox
// (SingleChanceTimerLogic2). A player picks a chip (click Chip2..Chip3000), stakes on numbers (click Board/3), may
// confirm with Bet; the stakes go out as MD in the red zone, the wheel stops on MR's number with its bonus
// (txtBonus), the win shows in lastWin and TakeWin collects it. Prev (rebet), Clear, Double, Leave. Historybutton opens
// HistoryWindow (a column per field of the past rounds) and Rulesbutton RulesWindow; CloseHistory and CloseRules close
// them.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void FunTargetTimer()
    {
        var gc = Obj("GameController", null, "GameController", typeof(SingleChanceTimerLogic2), typeof(SingleChanceResults2), typeof(AudioSource));
        var logic = gc.GetComponent<SingleChanceTimerLogic2>();
        ScSet(logic, "maxTotalBetLimit", 5000.0);

        // The wheel turns under a fixed pointer; its numbers sit on a circle round the centre. The ball shows the bonus.
        var wheel = Obj("Wheel", null, null, typeof(SingleChanceSpin2)).GetComponent<SingleChanceSpin2>();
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
        var bonusSprites = new[] { "N", "2X", "3X" }.Select(b => new Sprite { name = "bonus" + b }).ToArray();
        ScSet(wheel, "bonusImgs", bonusSprites);
        ScSet(logic, "bonusSprites", bonusSprites);
        ScSet(logic, "baseWheel", wheel);
        logic.ballRollingAnimation = Obj("Ball", null, null, typeof(Animator), typeof(Image)).GetComponent<Animator>();

        // The bet spots "0".."9" (buttons) with the holder the placed chips go under.
        var board = Obj("Board", null, null);
        ScSet(logic, "betRegions", Enumerable.Range(0, 10).Select(i =>
        {
            var spot = Obj(i.ToString(), board.transform, null, typeof(Image), typeof(Button), typeof(SingleChanceBetRegion2)).GetComponent<SingleChanceBetRegion2>();
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClick);
            // The tooltip reads the stake from the chip under the spot's second child, BetPos.
            Obj("Number", spot.transform, null, typeof(Text)).GetComponent<Text>().text = i.ToString();
            Obj("BetPos", spot.transform, null);
            spot.betType = SingleChanceBetRegion2.BetType.STRAIGHT;
            spot.minBetLimit = 2;
            spot.maxBetLimit = 1000;
            return spot;
        }).ToArray());
        Obj("GlobalToolTip", null, null, typeof(GlobalToolTip));
        var chip = Obj("PlacedChip", null, null);
        Obj("Chip", chip.transform, null, typeof(Image));
        Obj("Amount", chip.transform, null, typeof(Text));
        ScSet(logic, "chipPlacedPrefab", EngineLoop.Prefab(chip).transform);

        var values = new[] { 2, 5, 10, 50, 100, 500, 1000, 3000 };
        ScSet(logic, "chips", values.Select(v => new Sprite { name = "chip" + v }).ToArray());
        var add = new UnityEngine.Events.UnityAction[] { logic.AddChip1, logic.AddChip5, logic.AddChip10, logic.AddChip50, logic.AddChip100, logic.AddChip500, logic.AddChip1000, logic.AddChip3000 };
        ScSet(logic, "betChips", values.Select((v, i) => Btn("Chip" + v, null, add[i]).GetComponent<Button>()).ToArray());
        ScSet(logic, "clearButton", Btn("Clear", null, logic.ClearAllBet).GetComponent<Button>());
        ScSet(logic, "doubleButton", Btn("Double", null, logic.DoubleBet).GetComponent<Button>());
        ScSet(logic, "rebetButton", Btn("Prev", null, logic.Rebet).GetComponent<Button>());
        ScSet(logic, "RefreshButton", Btn("Refresh", null, logic.RefreshChips).GetComponent<Button>());
        ScSet(logic, "betButton", Btn("Bet", null, logic.OnClickBet));
        ScSet(logic, "takeWinButton", Btn("TakeWin", null, logic.OnWinTaken));
        ScSet(logic, "leaveTable", Btn("Leave", null, logic.LevelSelect).GetComponent<Button>());
        ScSet(logic, "Historybutton", Btn("Historybutton", null, logic.ShowHistory).GetComponent<Button>());
        ScSet(logic, "Rulesbutton", Btn("Rulesbutton", null, logic.ShowRules).GetComponent<Button>());
        Btn("CloseHistory", ScHistoryWindow(logic).transform, logic.HideHistory);
        ScRulesWindow(logic, logic.HideRules);
        logic.alertBox = Obj("AlertBox", null, null).transform;
        Obj("AlertText", logic.alertBox, null, typeof(Text));

        // The last results: a number on its colour and the bonus beside it.
        ScSet(logic, "m_prevResults", Enumerable.Range(1, 5).Select(i =>
        {
            var cell = Obj("History" + i, null, null, typeof(Image), typeof(SCHistoryResult2)).GetComponent<SCHistoryResult2>();
            cell.textResult = Obj("History" + i + "Number", cell.transform, null, typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
            cell.textBonusResult = Obj("History" + i + "Bonus", cell.transform, null, typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
            return cell;
        }).ToArray());
        ScSet(logic, "numberColors", Enumerable.Range(0, 10).Select(i => i % 2 == 0 ? Color.red : Color.green).ToArray());
    }
}
