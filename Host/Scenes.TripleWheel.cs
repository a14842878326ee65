// Scene "TripleWheel": Triple Wheel (TripleWheelGameLogic). Three rings of digits (OuterRing, Inner1Ring, Inner0Ring) and
// the tables Single (the outer digit), Double (the outer two) and Triple (all three, a hundred at a time: RangeN turns it
// to N..N+99), with the rows and columns of ten (Rows, Cols, TripleRows, TripleCols) and random picks (`call RandomDouble
// makeBetRandom 5`, `call RandomTriple makeTripleRandom 5`). A round: `click Chip10`, `click Single/7`, `click Double/74`,
// `click Rows/3` (30-39), `click Range700`, `click Triple/42` (742), `click Spin`; the rings stop on the result, shown in
// resultsLabel (single), resultsLabel2 (double) and resultsLabel3 (triple), the win in winLabel, the balance in
// balanceLabel. Then `click Rebet` places the bets again or `click Clear` takes them off.
// The helpers below also build scene "TripleWheelTimer" (Host/Scenes.TripleWheelTimer.cs).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void TripleWheel()
    {
        var logic = TWTable<TripleWheelGameLogic>();
        Btn("Spin", null, logic.sendBetsInfo);
    }

    // The game logic (tag GameController) with its chips, tables, rings, results and the triple table's range tabs.
    static L TWTable<L>() where L : TripleWheelGameLogic
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(L)).GetComponent<L>();
        logic.maxTotalBetLimit = 300000;
        Btn("Chip5", null, logic.AddChip5);
        Btn("Chip10", null, logic.AddChip10);
        Btn("Chip50", null, logic.AddChip50);
        Btn("Chip100", null, logic.AddChip100);
        Btn("Chip500", null, logic.AddChip500);
        logic.rebetButton = Btn("Rebet", null, logic.Rebet);
        Btn("Clear", null, logic.ClearAllBet);
        Obj("BetRegion", null, null);
        var chip = Obj("Chip", null, null, typeof(Text));
        logic.chipPlacedPrefab = EngineLoop.Prefab(chip).transform;

        var single = TWCells("Single", 10, TripleWheelBets.BetType.INNER, TripleWheelBets.TableBetType.Single, 5000);
        TWCells("Double", 100, TripleWheelBets.BetType.COMBO, TripleWheelBets.TableBetType.Double, 1000);
        TWCells("Triple", 100, TripleWheelBets.BetType.TRIPLE, TripleWheelBets.TableBetType.Triple, 500);
        TWCells("Rows", 10, TripleWheelBets.BetType.ROW, TripleWheelBets.TableBetType.Double, 1000);
        TWCells("Cols", 10, TripleWheelBets.BetType.COL, TripleWheelBets.TableBetType.Double, 1000);
        TWCells("TripleRows", 10, TripleWheelBets.BetType.TRIPLEROW, TripleWheelBets.TableBetType.Triple, 500);
        TWCells("TripleCols", 10, TripleWheelBets.BetType.TRIPLECOL, TripleWheelBets.TableBetType.Triple, 500);
        TWCell("RandomDouble", null, TripleWheelBets.BetType.COMBO, TripleWheelBets.TableBetType.Double, 1000);
        TWCell("RandomTriple", null, TripleWheelBets.BetType.TRIPLE, TripleWheelBets.TableBetType.Triple, 500);

        // The rings: each stops its digit at the pointer above the centre.
        var centre = Obj("WheelCentre", null, null).transform;
        var pointer = Obj("Pointer", null, null).transform;
        pointer.position = new Vector3(0, 120, 0);
        var outer = Obj("OuterRing", null, null, typeof(AudioSource), typeof(TripleWheelOuterSpin)).GetComponent<TripleWheelOuterSpin>();
        (outer.childObjects, outer.BasePosition, outer.StopPosition) = (TWRing(outer.transform), centre, pointer);
        var inner1 = Obj("Inner1Ring", null, null, typeof(TripleWheelInner1Spin)).GetComponent<TripleWheelInner1Spin>();
        (inner1.childObjects, inner1.BasePosition, inner1.StopPosition) = (TWRing(inner1.transform), centre, pointer);
        var inner0 = Obj("Inner0Ring", null, null, typeof(AudioSource), typeof(TripleWheelInner0Spin)).GetComponent<TripleWheelInner0Spin>();
        (inner0.childObjects, inner0.BasePosition, inner0.StopPosition) = (TWRing(inner0.transform), centre, pointer);
        (logic.outerWheel, logic.inner1Wheel, logic.inner0Wheel) = (outer, inner1, inner0);

        // The result marks go on the Single table's cells, each with its digit's clip.
        var results = Obj("Results", null, null, typeof(AudioSource), typeof(TripleResults)).GetComponent<TripleResults>();
        results.numParent = single.transform;
        results.resultsAnim = EngineLoop.Prefab(Obj("ResultMark", null, null)).transform;
        Resources.AddFolder("AudioClips", "0", "1", "2", "3", "4", "5", "6", "7", "8", "9");

        var positions = Obj("BetPositions", null, null, typeof(ChangeBetPositions)).GetComponent<ChangeBetPositions>();
        for (int i = 0; i < 10; i++)
        {
            int range = 100 * i;
            Btn("Range" + range, null, () => positions.BetNumbersRange(range));
        }
        return logic;
    }

    // A table's cells "0".."count-1" under an object named after the table, each a button placing its bet.
    static GameObject TWCells(string table, int count, TripleWheelBets.BetType type, TripleWheelBets.TableBetType tableType, int max)
    {
        var parent = Obj(table, null, null);
        for (int i = 0; i < count; i++)
        {
            var cell = TWCell(i.ToString(), parent.transform, type, tableType, max);
            cell.transform.localPosition = new Vector3(i % 10 * 10, i / 10 * 10, 0);
            cell.gameObject.AddComponent<Button>().onClick.AddListener(cell.OnClick);
        }
        return parent;
    }

    static TripleWheelBets TWCell(string name, Transform parent, TripleWheelBets.BetType type, TripleWheelBets.TableBetType tableType, int max)
    {
        var cell = Obj(name, parent, null, typeof(Image), typeof(BoxCollider), typeof(TripleWheelBets)).GetComponent<TripleWheelBets>();
        cell.betType = type;
        cell.tBetType = tableType;
        cell.minBetLimit = 5;
        cell.maxBetLimit = max;
        return cell;
    }

    // The digits "0".."9" round a ring's centre.
    static Transform[] TWRing(Transform ring)
    {
        var digits = new Transform[10];
        for (int i = 0; i < 10; i++)
        {
            digits[i] = Obj(i.ToString(), ring, null).transform;
            digits[i].localPosition = Quaternion.AngleAxis(36 * i, Vector3.back) * new Vector3(0, 100, 0);
        }
        return digits;
    }
}
