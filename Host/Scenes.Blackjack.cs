// Scene "Blackjack": the Blackjack table's betting, BJGameLogic (no deal: the code has none). A player picks a spot
// (click BetPos3 or BetPos9), clicks chips (Chip10, Chip50, Chip100, Chip500, Chip1000) to stack them on it, takes the
// top chip back with `call BetPos3 OnRightClicked`; History/CloseHistory and Rules/CloseRules open and close the panels.
// Texts: txtBalance, playAmtLabel, chipsTotal3/chipsTotal9 (a spot's stack), AlertText.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Blackjack()
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(AudioSource), typeof(BJGameLogic)).GetComponent<BJGameLogic>();
        double[] values = { 10, 50, 100, 500, 1000 };
        logic.SpriteChips = values.Select(v => new Sprite { name = v.ToString() }).ToList();
        logic.pfChipPlaced = EngineLoop.Prefab(Obj("ChipPlaced", null, null, typeof(Image), typeof(ChipAnimationScript))).transform;
        logic.AlertBox = Obj("AlertBox", null, null);
        Obj("AlertText", logic.AlertBox.transform, null, typeof(Text));

        // The spots under the "BetRegion" object, each with its highlight and its hand ("3", "9"; "15" the dealer's).
        var spots = Obj("BetRegion", null, "BetRegion").transform;
        foreach (int pos in new[] { 3, 9 })
        {
            var spot = Obj("BetPos" + pos, spots, null, typeof(Image), typeof(Button), typeof(BlackjackBetRegion)).GetComponent<BlackjackBetRegion>();
            spot.BetPos = pos;
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClicked);
            Obj("Highlight", spot.transform, null, typeof(SpriteRenderer));
            var deck = Obj(pos.ToString(), null, null, typeof(BJDeckRegion)).GetComponent<BJDeckRegion>();
            deck.panelChipsTotal = Obj("panelChipsTotal" + pos, null, null);
            Obj("chipsTotal" + pos, deck.panelChipsTotal.transform, null, typeof(Text));
        }
        Obj("15", null, null, typeof(BJDeckRegion));

        var chips = Obj("Chips", null, "Chips").transform;
        foreach (double v in values)
        {
            var chip = Obj("Chip" + v, chips, null, typeof(Image), typeof(Button), typeof(BJChipScript)).GetComponent<BJChipScript>();
            chip.ChipValue = v;
            chip.GetComponent<Button>().onClick.AddListener(chip.OnClicked);
        }

        var history = Obj("historyPanel", null, null, typeof(BJHistory)).GetComponent<BJHistory>();
        var rules = Obj("rulesPanel", null, null, typeof(BJGameRules)).GetComponent<BJGameRules>();
        Btn("CloseHistory", history.transform, history.CloseHistory);
        Btn("CloseRules", rules.transform, rules.CloseGameRules);
        Btn("History", null, logic.ShowHistory);
        Btn("Rules", null, logic.ShowGameRules);
    }
}
