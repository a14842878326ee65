// Scene "DoubleChance": Double Chance (DCGameLogic). Two wheels of digits (OuterRing, InnerRing) and the tables SingleA
// (the outer digit: cells A0..A9), SingleB (the inner digit: B0..B9) and Doubles (both, outer first: 0..99), with the
// streets (Streets/N: N0..N9) and corners (Corners/N: N, 1N .. 9N) of the Double table. A round: `click Chip10`,
// `click A4`, `click B7`, `click Doubles/47`, `click Streets/4`, `click Spin`; the wheels stop on the result, shown in
// resultsLabel, the win in winLabel, the balance in balanceLabel. Then `click Rebet` places the bets again or
// `click Clear` takes them off.
// The helpers below also build scene "DoubleChanceTimer" (Host/Scenes.DoubleChanceTimer.cs).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void DoubleChance()
    {
        var logic = DCTable<DCGameLogic>();
        var outer = logic.outerWheel = Obj("OuterRing", null, null, typeof(AudioSource), typeof(DCWheelSpin)).GetComponent<DCWheelSpin>();
        (outer.childObjects, outer.BasePosition, outer.StopPosition) = DCRing(outer);
        var inner = logic.innerWheel = Obj("InnerRing", null, null, typeof(AudioSource), typeof(DCWheelSpin)).GetComponent<DCWheelSpin>();
        (inner.childObjects, inner.BasePosition, inner.StopPosition) = DCRing(inner);
        Btn("Spin", null, logic.sendBetsInfo);
    }

    // The game logic (tag GameController) with its chips and tables.
    static L DCTable<L>() where L : DCGameManager
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(L)).GetComponent<L>();
        Btn("Chip5", null, logic.AddChip5);
        Btn("Chip10", null, logic.AddChip10);
        Btn("Chip50", null, logic.AddChip50);
        Btn("Chip100", null, logic.AddChip100);
        Btn("Chip500", null, logic.AddChip500);
        logic.rebetButton = Btn("Rebet", null, logic.Rebet);
        Btn("Clear", null, logic.ClearAllBet);
        Obj("BetRegion", null, null);
        logic.chipPlacedPrefab = EngineLoop.Prefab(Obj("Chip", null, null, typeof(Text))).transform;

        DCCells("SingleA", "A", DCAllBets.BetType.STRAIGHT, DCAllBets.TableBetType.SingleA, 10, 5000);
        DCCells("SingleB", "B", DCAllBets.BetType.STRAIGHT, DCAllBets.TableBetType.SingleB, 10, 5000);
        DCCells("Doubles", "", DCAllBets.BetType.STRAIGHT, DCAllBets.TableBetType.Double, 100, 1000);
        DCCells("Streets", "", DCAllBets.BetType.STREET, DCAllBets.TableBetType.Double, 10, 1000);
        DCCells("Corners", "", DCAllBets.BetType.CORNER, DCAllBets.TableBetType.Double, 10, 1000);
        return logic;
    }

    // A table's cells, named prefix + number, under an object named after the table, each a button placing its bet.
    static void DCCells(string table, string prefix, DCAllBets.BetType type, DCAllBets.TableBetType tableType, int count, int max)
    {
        var parent = Obj(table, null, null);
        for (int i = 0; i < count; i++)
        {
            var cell = Obj(prefix + i, parent.transform, null, typeof(Image), typeof(BoxCollider), typeof(DCAllBets)).GetComponent<DCAllBets>();
            cell.transform.localPosition = new Vector3(i % 10 * 10, i / 10 * 10, 0);
            cell.betType = type;
            cell.tBetType = tableType;
            cell.minBetLimit = 5;
            cell.maxBetLimit = max;
            cell.gameObject.AddComponent<Button>().onClick.AddListener(cell.OnClick);
        }
    }

    // A wheel's digits "0".."9" round its centre, and its pointer above: the spin scripts stop a digit at the pointer.
    static (Transform[], Transform, Transform) DCRing(Component wheel)
    {
        var pointer = Obj(wheel.name + "Pointer", null, null).transform;
        pointer.position = new Vector3(0, 120, 0);
        return (TWRing(wheel.transform), wheel.transform, pointer);
    }
}
