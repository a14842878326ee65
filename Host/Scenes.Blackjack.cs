// Scene "Blackjack": the Blackjack table, BJGameController (a BJGameLogic). A player picks a spot (click BetPos3 or
// BetPos9), clicks chips (Chip10, Chip50, Chip100, Chip500, Chip1000) to stack them on it, takes the top chip back with
// a right click on the spot (`click BetPos3 right`) or all of them with Clear, and clicks Deal; after a hand, Rebet stakes the spots' last
// stakes again. The hand being played offers Hit, Stand, Double, Split and Insurance as the server allows; a split hand
// goes to the deck one to the right (3 to 4, 9 to 10). History/CloseHistory and Rules/CloseRules open and close the
// panels; Leave leaves the table.
// Texts: txtBalance, playAmtLabel, winAmtLabel, txtHandId, AlertText; per deck N (3, 4, 9, 10, the dealer's 15):
// chipsTotalN (its stack), cardsTotalN, insuranceN; its cards lie under cardsN and its result picture is resultN.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Blackjack()
    {
        var logic = Obj("GameLogic", null, "GameController", typeof(AudioSource), typeof(BJGameController)).GetComponent<BJGameController>();
        double[] values = { 10, 50, 100, 500, 1000 };
        logic.SpriteChips = values.Select(v => new Sprite { name = v.ToString() }).ToList();
        logic.pfChipPlaced = EngineLoop.Prefab(Obj("ChipPlaced", null, null, typeof(Image), typeof(ChipAnimationScript))).transform;
        logic.AlertBox = Obj("AlertBox", null, null);
        Obj("AlertText", logic.AlertBox.transform, null, typeof(Text));
        // The card faces by rank and suit, the back, a result picture per BJResult, and the card the decks instantiate.
        logic.cardSprites = (from s in "SHDC" from r in new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" } select r + s)
            .Append("emptyWLG").Select(n => new Sprite { name = n }).ToArray();
        logic.resultSprites = new[] { "UNKNOWN", "WIN", "BURST" }.Select(n => new Sprite { name = n }).ToArray();
        logic.pfCard = EngineLoop.Prefab(Obj("Card", null, null, typeof(Image), typeof(BJCardScript)));
        logic.btnDeal = Btn("Deal", null, logic.Deal).GetComponent<Button>();
        logic.btnHit = Btn("Hit", null, () => logic.OnActionClicked((int)GameEnums.BJAction.HIT)).GetComponent<Button>();
        logic.btnStand = Btn("Stand", null, () => logic.OnActionClicked((int)GameEnums.BJAction.STAND)).GetComponent<Button>();
        logic.btnDouble = Btn("Double", null, () => logic.OnActionClicked((int)GameEnums.BJAction.DOUBLEDOWN)).GetComponent<Button>();
        logic.btnSplit = Btn("Split", null, () => logic.OnActionClicked((int)GameEnums.BJAction.SPLIT)).GetComponent<Button>();
        logic.btnInsurance = Btn("Insurance", null, () => logic.OnActionClicked((int)GameEnums.BJAction.INSURANCE)).GetComponent<Button>();

        // The spots under the "BetRegion" object, each with its highlight.
        var spots = Obj("BetRegion", null, "BetRegion").transform;
        foreach (int pos in new[] { 3, 9 })
        {
            var spot = Obj("BetPos" + pos, spots, null, typeof(Image), typeof(Button), typeof(BlackjackBetRegion)).GetComponent<BlackjackBetRegion>();
            spot.BetPos = pos;
            spot.GetComponent<Button>().onClick.AddListener(spot.OnClicked);
            spot.gameObject.AddComponent<RightClickTrigger>().onRightClick = spot.OnRightClicked;
            Obj("Highlight", spot.transform, null, typeof(SpriteRenderer));
        }
        // The hands, named by position: each with its cards and chips (which slide aside on a split), its result
        // picture and its panels.
        foreach (int pos in new[] { 3, 4, 9, 10, 15 })
        {
            var deck = Obj(pos.ToString(), null, null, typeof(BJDeckRegion)).GetComponent<BJDeckRegion>();
            deck.cardsPlacement = Obj("cards" + pos, deck.transform, null, typeof(MoveAnimationScript)).transform;
            deck.chipsPlacement = Obj("chips" + pos, deck.transform, null, typeof(MoveAnimationScript)).transform;
            deck.resultImage = Obj("result" + pos, deck.transform, null, typeof(Image)).GetComponent<Image>();
            deck.panelCardsTotal = Obj("panelCardsTotal" + pos, deck.transform, null);
            Obj("cardsTotal" + pos, deck.panelCardsTotal.transform, null, typeof(Text));
            deck.panelChipsTotal = Obj("panelChipsTotal" + pos, deck.transform, null);
            Obj("chipsTotal" + pos, deck.panelChipsTotal.transform, null, typeof(Text));
            deck.panelInsurance = Obj("panelInsurance" + pos, deck.transform, null);
            Obj("insurance" + pos, deck.panelInsurance.transform, null, typeof(Text));
        }

        var chips = Obj("Chips", null, "Chips").transform;
        foreach (double v in values)
        {
            var chip = Obj("Chip" + v, chips, null, typeof(Image), typeof(Button), typeof(BJChipScript)).GetComponent<BJChipScript>();
            chip.ChipValue = v;
            chip.GetComponent<Button>().onClick.AddListener(chip.OnClicked);
        }

        var history = Obj("historyPanel", null, null, typeof(BJHistory)).GetComponent<BJHistory>();
        // The history's columns: hand id, the dealer's total, the win.
        history.lblContents = new[] { "historyHand", "historyDealer", "historyWin" }.Select(n => Obj(n, history.transform, null, typeof(Text)).GetComponent<Text>()).ToArray();
        var rules = Obj("rulesPanel", null, null, typeof(BJGameRules)).GetComponent<BJGameRules>();
        Btn("CloseHistory", history.transform, history.CloseHistory);
        Btn("CloseRules", rules.transform, rules.CloseGameRules);
        Btn("History", null, logic.ShowHistory);
        Btn("Rules", null, logic.ShowGameRules);
        Btn("Leave", null, logic.LevelSelect);
        logic.BtnClear = Btn("Clear", null, logic.Clear).GetComponent<Button>();
        logic.BtnClear.gameObject.SetActive(false);
        Btn("Rebet", null, logic.Rebet);
    }
}

// A right click on the object calls its listener, as a scene's event trigger for the right button would.
public class RightClickTrigger : MonoBehaviour, UnityEngine.EventSystems.IPointerClickHandler
{
    public UnityEngine.Events.UnityAction onRightClick;

    public void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (eventData.button == UnityEngine.EventSystems.PointerEventData.InputButton.Right) onRightClick();
    }
}
