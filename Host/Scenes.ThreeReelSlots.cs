// Scene "ThreeReelSlots": a three-card slot over SmartFox (ThreeReelSlotManager, ReelAnimationController). A player types a
// stake (`type inputChipAmount 10`), adds it with Plus (Minus takes it off, Clear clears) and clicks Spin: the three reels
// (Reel1..Reel3, the result card is each reel's Card1) stop on the server's cards, the winning cards are raised
// (ShadowForCard1..3 shown) and winAmtText/balanceLabelText show the win. The payout table (valPayout1..10) comes on entry:
// `click Rules` opens it (payoutPanel), `click CloseRules` closes it; `click History` opens HistoryPanel (its rows m_Result,
// m_lPlayLabel, ...), `click CloseHistory` closes it.
// `click Leave` goes back to the lobby.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void ThreeReelSlots()
    {
        var manager = Obj("SlotManager", null, null, typeof(ThreeReelSlotManager)).GetComponent<ThreeReelSlotManager>();
        var reels = Obj("Reels", null, null, typeof(ReelAnimationController)).GetComponent<ReelAnimationController>();
        ScSet(manager, "reelController", reels);
        // Each reel shows three cards; the middle one (child 1) is the result.
        for (int r = 1; r <= 3; r++)
        {
            var reel = Obj("Reel" + r, reels.transform, null);
            for (int i = 0; i < 3; i++) Obj("Card" + i, reel.transform, null, typeof(Image));
            ScSet(reels, new[] { "", "ReelScrollOne", "ReelScrollTwo", "ReelScrollThree" }[r], (RectTransform)reel.transform);
        }
        // The raised winning cards' shadows, hidden until a win.
        for (int r = 1; r <= 3; r++) { var shadow = Obj("ShadowForCard" + r, null, null); shadow.SetActive(false); ScSet(reels, "ShadowForCard" + r, shadow); }
        manager.inputChipAmount = Obj("inputChipAmount", null, null, typeof(TMP_InputField)).GetComponent<TMP_InputField>();
        var validator = manager.inputChipAmount.gameObject.AddComponent<ValidatorInput>();
        validator.inputField = manager.inputChipAmount;
        ScSet(reels, "inputField", validator);
        // The card faces, named suit + rank (e.g. "HT").
        ScSet(Obj("SpriteManager", null, null, typeof(SpriteManager)).GetComponent<SpriteManager>(), "cardsSprite",
            "CDHS".SelectMany(s => "23456789TJQKA".Select(k => new Texture2D(100, 140) { name = s + "" + k })).ToArray());

        ScSet(manager, "plusBtn", Btn("Plus", null, manager.IncreaseBet).GetComponent<Button>());
        ScSet(manager, "minusBtn", Btn("Minus", null, manager.DecreaseBet).GetComponent<Button>());
        manager.clearBtn = Btn("Clear", null, manager.ClearAllBet).GetComponent<Button>();
        manager.spinBtn = Btn("Spin", null, reels.SpinTheReels).GetComponent<Button>();
        var menu = Btn("MenuButton", null, manager.OpenMenu);
        for (int i = 0; i < 4; i++) Obj("MenuItem" + i, menu.transform, null, typeof(Image));
        ScSet(manager, "MenuButton", menu.GetComponent<Button>());
        ScSet(manager, "LeaveButton", Btn("Leave", null, manager.CloseGame).GetComponent<Button>());
        TrsPanel(manager, "HistoryPanel", "History", "historyBtn", manager.ShowHistoryPanel, manager.HideHistoryPanel,
            "m_lNoLabel", "m_lHandIDLabel", "m_lPlayLabel", "m_lWonLabel", "m_Result");
        TrsPanel(manager, "payoutPanel", "Rules", "rulesBtn", manager.ShowPayoutPanel, manager.HidePayoutPanel,
            Enumerable.Range(1, 10).Select(i => "valPayout" + i).ToArray());
    }

    // A panel of the manager's (hidden until its button shows it) holding the texts it fills and its close button (Close + open).
    static void TrsPanel(ThreeReelSlotManager manager, string panel, string open, string openField, UnityAction show, UnityAction hide, params string[] texts)
    {
        var p = Obj(panel, null, null);
        foreach (string t in texts) ScSet(manager, t, Obj(t, p.transform, null, typeof(TextMeshProUGUI)).GetComponent<TextMeshProUGUI>());
        Btn("Close" + open, p.transform, hide);
        ScSet(manager, openField, Btn(open, null, show).GetComponent<Button>());
        ScSet(manager, panel, p);
        p.SetActive(false);
    }
}
