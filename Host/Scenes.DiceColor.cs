// Scene "DiceColor": Dice Color (DiceColorLogic). Six colour spots, named after their colour and staking its die face
// (Yellow 1, Green 2, Black 3, Red 4, White 5, Blue 6). A round: `click Chip10`, `click Red`, `click Blue`, `click Spin`;
// three dice roll, their colours go to the history strip (Result1..Result5), the faces shown light up (face1..face6),
// youWinSprite or tryAgainSprite shows, the win in paidAmt, the balance in balanceLabel. `click Double` doubles the
// stakes, `click Clear` takes them off, `click Leave` leaves the room. History shows the rounds (m_lNoLabel .. m_lWonLabel
// in HistoryWindow), CloseHistory hides them; Rules shows RulesWindow, CloseRules hides it.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void DiceColor()
    {
        // The table takes bets only while the NetworkManager's inspector flag says play is on.
        GameObject.FindWithTag("NetworkManager").GetComponent<NetworkManager>().gamePlayState = true;
        var logic = Obj("GameLogic", null, "GameController", typeof(AudioSource), typeof(ShowResults), typeof(DiceColorLogic)).GetComponent<DiceColorLogic>();
        string[] chips = { "1", "5", "10", "25", "100", "500", "1k", "3k" };
        logic.betChips = new Button[chips.Length];
        for (int i = 0; i < chips.Length; i++)
        {
            var add = (UnityEngine.Events.UnityAction)System.Delegate.CreateDelegate(typeof(UnityEngine.Events.UnityAction), logic, "AddChip" + chips[i]);
            logic.betChips[i] = Btn("Chip" + chips[i], null, add).GetComponent<Button>();
        }
        logic.spinButton = Btn("Spin", null, logic.StartDiceRotation);
        logic.clearButton = Btn("Clear", null, logic.ClearAllBet);
        logic.doubleButton = Btn("Double", null, logic.DoubleBet);
        logic.RefreshButton = Btn("Refresh", null, logic.RefreshChips);
        Btn("Leave", null, logic.LevelSelect);
        logic.otherScript = Obj("Atlas", null, null, typeof(BingoAtlas));
        Btn("Rules", null, logic.ShowRules);
        Btn("CloseRules", Obj("RulesWindow", null, null).transform, logic.HideRules);
        Btn("History", null, logic.ShowHistory);
        var history = Obj("HistoryWindow", null, null).transform;
        Btn("CloseHistory", history, logic.HideHistory);
        // The history's columns, a line a round.
        Text Column(string field) => Obj(field, history, null, typeof(Text)).GetComponent<Text>();
        (logic.m_lNoLabel, logic.m_lHandIDLabel, logic.m_lResultLabel) = (Column("m_lNoLabel"), Column("m_lHandIDLabel"), Column("m_lResultLabel"));
        (logic.m_lPlayLabel, logic.m_lWonLabel) = (Column("m_lPlayLabel"), Column("m_lWonLabel"));
        Obj("AlertBox", null, null);
        Obj("AlertMsg", null, null, typeof(Text));
        Obj("BetRegion", null, null);
        logic.chipPlacedPrefab = EngineLoop.Prefab(Obj("Chip", null, null, typeof(Text))).transform;
        for (int i = 1; i <= 6; i++) Obj("face" + i, null, null, typeof(Image));

        // The colour spots; ShowResults reads them as its number slots, each with its clip.
        string[] colours = { "Yellow", "Green", "Black", "Red", "White", "Blue" };
        var spots = Obj("Colours", null, null).transform;
        for (int i = 0; i < colours.Length; i++)
        {
            var spot = Obj(colours[i], spots, null, typeof(BoxCollider), typeof(Image), typeof(Button), typeof(DiceColorAllBets)).GetComponent<DiceColorAllBets>();
            spot.betPos = (i + 1).ToString();
            spot.maxBetLimit = 5000;
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClick);
        }
        logic.GetComponent<ShowResults>().numParent = spots;
        Resources.AddFolder("AudioClips", colours);

        // The history strip: rows of three dice images.
        var rows = new System.Collections.Generic.List<DiceColorResult>();
        for (int r = 1; r <= 5; r++)
        {
            var row = Obj("Result" + r, null, null, typeof(DiceColorResult)).GetComponent<DiceColorResult>();
            for (int d = 1; d <= 3; d++)
                typeof(DiceColorResult).GetField("dice" + d, BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(row, Obj("Dice" + d, row.transform, null, typeof(Image)));
            rows.Add(row);
        }
        typeof(DiceColorLogic).GetField("diceColorResults", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(logic, rows);
    }
}
