// Scene "SicBo": SicBo (SicBoGameLogic with its SicboUiView on "GameLogic"). The UI elements are named as
// GameEnums.SicBoElements (Lbl_Balance, Lbl_BetAmt, Lbl_WinAmt, Lbl_Score, Lbl_HandId, Lbl_AlertMsg ...; Btn_PlayGame,
// Btn_ClearBet, Btn_DoubleBet, Btn_Undo, Btn_Redo, Btn_Rebet ...). Chips Chip10 .. Chip500; spots Single/1..6,
// Double/1..6, Pair/12..56 (two faces), Triple/1..6, AnyTriple/0, SmallBig/0 (small) and /1 (big), Sum/0..13 (totals
// 4..17). A round: `click Chip10`, `click Single/3`, `click SmallBig/1`, `click Btn_PlayGame`; three dice (Dice1..3)
// roll, then the total shows in Lbl_Score, the winning spots with a bet turn green (the other spots shown, yellow),
// Lbl_WinAmt and Lbl_Balance show the win and balance. The helper below also builds scene "SicBoTimer"
// (Host/Scenes.SicBoTimer.cs). Btn_GameRules shows the rules with the payouts (Payout01 .. Payout22); CloseRules hides them.
// Btn_History shows the rounds played (HistoryRows); CloseHistory hides them.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void SicBo()
    {
        SBTable<SicBoGameLogic>();
    }

    static L SBTable<L>() where L : SicboBetRegionGameLogic
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(L), typeof(SicboUiView), typeof(SpriteAtlas), typeof(AudioSource)).GetComponent<L>();
        var view = logic.GetComponent<SicboUiView>();
        foreach (var e in System.Enum.GetNames(typeof(GameEnums.SicBoElements)))
        {
            var g = e.StartsWith("Btn_") ? Btn(e, null, () => view.OnClicked(e)) : Obj(e, null, null, e.StartsWith("Lbl_") ? typeof(Text) : typeof(Image));
            g.AddComponent<SicboUiElement>();
        }
        Obj("SpriteManager", null, null, typeof(SpriteManager));
        var chips = Obj("Chips", null, null);
        foreach (int v in new[] { 10, 50, 100, 500 })
        {
            var chip = Obj("Chip" + v, chips.transform, null, typeof(Image), typeof(Button), typeof(SicboBetRegionChipScript)).GetComponent<SicboBetRegionChipScript>();
            chip.ChipValue = v;
            chip.GetComponent<Button>().onClick.AddListener(chip.OnClick);
        }
        logic.Chips = chips.transform;
        // The payouts: the three single-die matches, double, any double, triple, any triple, small, the 14 totals.
        logic.GameRules = DiceRules<SicboUiElement>(8 + 14, logic.HideGameRules);
        logic.pfChipPlaced = EngineLoop.Prefab(Obj("pfChipPlaced", null, null, typeof(Image))).transform;
        SBSpots("Single", SicBoBetRegion.BetType.ONE_DICE, Enumerable.Range(1, 6));
        SBSpots("Double", SicBoBetRegion.BetType.DOUBLE_DICE, Enumerable.Range(1, 6));
        SBSpots("Pair", SicBoBetRegion.BetType.PAIR_COMBINATION, Enumerable.Range(1, 6).SelectMany(a => Enumerable.Range(a + 1, 6 - a).Select(b => a * 10 + b)));
        SBSpots("Triple", SicBoBetRegion.BetType.TRIPLE_DICE, Enumerable.Range(1, 6));
        SBSpots("AnyTriple", SicBoBetRegion.BetType.ANY_TRIPLE_DICE, new[] { 0 });
        SBSpots("SmallBig", SicBoBetRegion.BetType.SMALL_BIG, Enumerable.Range(0, 2));
        SBSpots("Sum", SicBoBetRegion.BetType.SUM, Enumerable.Range(0, 14));
        var history = logic.History = Obj("History", null, null, typeof(GameHistory)).GetComponent<GameHistory>();
        history.lblHistory = Obj("HistoryRows", history.transform, null, typeof(Text)).GetComponent<Text>();
        Btn("CloseHistory", history.transform, logic.HideHistory);
        var menu = Btn("MenuButton", null);
        for (int i = 0; i < 4; i++) Obj("MenuItem" + i, menu.transform, null, typeof(Image));
        typeof(SicboBetRegionGameLogic).GetField("MenuButton", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(logic, menu.GetComponent<Button>());
        var dice = Enumerable.Range(1, 3).Select(i => Obj("Dice" + i, null, null, typeof(SicboDiceRollScript)).transform).ToArray();
        if (logic is SicBoGameLogic plain) plain.Dice = dice;
        if (logic is SicBoGameLogicTimer t) t.Dice = dice;
        return logic;
    }

    // Bet spots named by their bet position under an object named after the bet type; each a button placing its bet.
    static void SBSpots(string table, SicBoBetRegion.BetType type, System.Collections.Generic.IEnumerable<int> positions)
    {
        var parent = Obj(table, null, null);
        foreach (int i in positions)
        {
            var spot = Obj(i.ToString(), parent.transform, null, typeof(Image), typeof(Button), typeof(SicBoBetRegion)).GetComponent<SicBoBetRegion>();
            spot.betType = type;
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClick);
        }
    }
}
