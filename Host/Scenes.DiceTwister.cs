// Scene "DiceTwister": Dice Twister (DiceTwisterGameLogic with its UiView on "GameLogic"). The UI elements are named as
// GameEnums.DiceTwisterElements (labels Lbl_Balance, Lbl_BetAmt, Lbl_WinAmt, Lbl_HandId, Lbl_WinMsg, Lbl_AlertMsg ...;
// buttons Btn_PlayGame, Btn_ClearBet, Btn_DoubleBet, Btn_Rebet, Btn_Refresh, Btn_History, Btn_GameRules, Btn_LeaveRoom).
// Chips Chip10 .. Chip500; spots Straight/1..6, HiMidLow/0..2 (hi, mid, low), EvenOdd/0..2 (even, odd, mix), Total/0..15
// (totals 3..18). A round: `click Chip10`, `click Straight/4`, `click HiMidLow/0`, `click Btn_PlayGame`; three dice
// (Dice1..3) roll for two seconds, then the dice and their total show in Die1Results .. TotalResults (last 8 rounds),
// the winning spots with a bet turn green, Lbl_WinAmt and Lbl_Balance show the win and balance.
// Btn_GameRules shows the rules with the payouts (Payout01 .. Payout25); CloseRules hides them.
// Btn_History shows the rounds played (HistoryRows); CloseHistory hides them.
// The helper below also builds scene "DiceTwisterTimer" (Host/Scenes.DiceTwisterTimer.cs).
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void DiceTwister()
    {
        DTTable<DiceTwisterGameLogic>();
    }

    static L DTTable<L>() where L : BetRegionGameLogic
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(L), typeof(UiView), typeof(SpriteAtlas), typeof(AudioSource)).GetComponent<L>();
        var view = logic.GetComponent<UiView>();
        foreach (var e in System.Enum.GetNames(typeof(GameEnums.DiceTwisterElements)))
        {
            var g = e.StartsWith("Btn_") ? Btn(e, null, () => view.OnClicked(e)) : Obj(e, null, null, e.StartsWith("Lbl_") ? typeof(Text) : typeof(Image));
            g.AddComponent<UiElement>();
        }
        var chips = Obj("Chips", null, null);
        foreach (int v in new[] { 10, 50, 100, 500 })
        {
            var chip = Obj("Chip" + v, chips.transform, null, typeof(Image), typeof(Button), typeof(BetRegionChipScript)).GetComponent<BetRegionChipScript>();
            chip.ChipValue = v;
            chip.GetComponent<Button>().onClick.AddListener(chip.OnClick);
        }
        logic.Chips = chips.transform;
        // The payouts: one, two and three of a kind, hi, mid, low, even, odd, mix, the 16 totals.
        logic.GameRules = DiceRules<UiElement>(9 + 16, logic.HideGameRules);
        logic.pfChipPlaced = EngineLoop.Prefab(Obj("pfChipPlaced", null, null, typeof(Image))).transform;
        logic.SpriteChips = new[] { 1, 2, 5, 10, 50, 100, 500, 1000, 3000 }.Select(v => new Sprite { name = v.ToString() }).ToList();
        DTSpots("Straight", DiceTwisterBetRegion.BetType.STRAIGHT, 1, 6);
        DTSpots("HiMidLow", DiceTwisterBetRegion.BetType.HI_MID_LOW, 0, 3);
        DTSpots("EvenOdd", DiceTwisterBetRegion.BetType.EVEN_ODD, 0, 3);
        DTSpots("Total", DiceTwisterBetRegion.BetType.TOTAL, 0, 16);
        var history = logic.History = Obj("History", null, null, typeof(GameHistory)).GetComponent<GameHistory>();
        history.lblHistory = Obj("HistoryRows", history.transform, null, typeof(Text)).GetComponent<Text>();
        Btn("CloseHistory", history.transform, logic.HideHistory);
        var menu = Btn("MenuButton", null);
        for (int i = 0; i < 4; i++) Obj("MenuItem" + i, menu.transform, null, typeof(Image));
        typeof(BetRegionGameLogic).GetField("MenuButton", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(logic, menu.GetComponent<Button>());
        var dice = Enumerable.Range(1, 3).Select(i => Obj("Dice" + i, null, null, typeof(DiceRollScript)).transform).ToArray();
        var prev = new[] { "Die1Results", "Die2Results", "Die3Results", "TotalResults" }.Select(n => Obj(n, null, null, typeof(Text)).GetComponent<Text>()).ToArray();
        if (logic is DiceTwisterGameLogic d) (d.Dice, d.PreviousResultsLabel) = (dice, prev);
        if (logic is DiceTwisterTimerGameLogic t) (t.Dice, t.PreviousResultsLabel) = (dice, prev);
        return logic;
    }

    // Bet spots named by their bet position under an object named after the bet type; each a button placing its bet.
    static void DTSpots(string table, DiceTwisterBetRegion.BetType type, int first, int count)
    {
        var parent = Obj(table, null, null);
        for (int i = first; i < first + count; i++)
        {
            var spot = Obj(i.ToString(), parent.transform, null, typeof(Image), typeof(Button), typeof(DiceTwisterBetRegion)).GetComponent<DiceTwisterBetRegion>();
            spot.betType = type;
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClick);
        }
    }
}
