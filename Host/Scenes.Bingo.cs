// Scene "Bingo": Bingo (BingoGameLogic). Six tickets (Ticket1..Ticket6, tag Ticket), each with the cells "1".."26" ("26"
// stands for the draw 0); their stakes go on table1..table6 (the first click stakes 2, each further click 1). A round:
// `click table1`, `click table2`, `click Start`; five numbers are drawn and marked on the tickets (the cell's Image), the
// win per ticket in WinAmtLable1..6, the total in winLabel, the balance in balanceLabel. After a win: `click Take`, or
// `click Big` / `click Small` to double up on a card (shown on Card), or `click Jackpot` when the stars (tags "0".."9")
// give one. `click Clear` takes the stakes off, `click table1/ClearOneBet` (.. table6/ClearOneBet) one chip of that table,
// `click Leave` leaves the room. History shows the rounds (hist_NoLabel .. hist_WonLabel in HistoryWindow), CloseHistory
// hides them; Rules shows BingoRules, CloseRules hides it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Bingo()
    {
        var logic = Obj("BingoGameLogic", null, "GameController", typeof(AudioSource), typeof(BingoGameLogic)).GetComponent<BingoGameLogic>();
        UnityEngine.Events.UnityAction[] stakes = { logic.BetOnTableOne, logic.BetOnTableTwo, logic.BetOnTableThree, logic.BetOnTableFour, logic.BetOnTableFive, logic.BetOnTableSix };
        var tables = new Button[6];
        for (int t = 0; t < 6; t++)
        {
            string name = "table" + (t + 1);
            tables[t] = Btn(name, null, stakes[t]).GetComponent<Button>();
            Btn("ClearOneBet", tables[t].transform, () => logic.ClearOneBet(name));   // takes one chip off the table
            var ticket = Obj("Ticket" + (t + 1), null, "Ticket");
            for (int n = 1; n <= 26; n++)
            {
                // A cell shows its number and mark once drawn.
                var cell = Obj(n.ToString(), ticket.transform, null, typeof(Text), typeof(Image));
                (cell.GetComponent<Text>().text, cell.GetComponent<Text>().enabled, cell.GetComponent<Image>().enabled) = (n.ToString(), false, false);
            }
        }
        (logic.table1, logic.table2, logic.table3, logic.table4, logic.table5, logic.table6) = (tables[0], tables[1], tables[2], tables[3], tables[4], tables[5]);
        logic.startButton = Btn("Start", null, logic.SendSpinDetails);
        logic.clearButton = Btn("Clear", null, logic.ClearAllBets);
        logic.takeButton = Btn("Take", null, logic.TakeMoney);
        logic.bigButton = Btn("Big", null, logic.BigMoney);
        logic.smallButton = Btn("Small", null, logic.SmallMoney);
        logic.jackpotButton = Btn("Jackpot", null, logic.TakeJackpot);
        (logic.m_tTakeButton, logic.m_tBigButton, logic.m_tSmallButton) = (logic.takeButton.transform, logic.bigButton.transform, logic.smallButton.transform);
        logic.RefreshButton = Btn("Refresh", null, logic.RefreshChips);
        Btn("Leave", null, logic.LevelSelect);
        logic.ButtonRules = Btn("Rules", null, logic.ShowRules).GetComponent<Button>();
        Btn("CloseRules", Obj("BingoRules", null, null).transform, logic.HideRules);
        logic.ButtonHistory = Btn("History", null, logic.ShowHistory).GetComponent<Button>();
        var history = Obj("HistoryWindow", null, null).transform;
        Btn("CloseHistory", history, logic.HideHistory);
        // The history's columns, a line a round.
        Text Column(string field) => Obj(field, history, null, typeof(Text)).GetComponent<Text>();
        (logic.hist_NoLabel, logic.hist_HandIDLabel, logic.hist_ResultLabel) = (Column("hist_NoLabel"), Column("hist_HandIDLabel"), Column("hist_ResultLabel"));
        (logic.hist_PlayPositionLabel, logic.hist_TotalBetLabel, logic.hist_WonLabel) = (Column("hist_PlayPositionLabel"), Column("hist_TotalBetLabel"), Column("hist_WonLabel"));
        Obj("AlertBox", null, null);
        Obj("AlertMsg", null, null, typeof(Text));
        for (int i = 0; i < 10; i++) Obj("Star" + i, null, i.ToString(), typeof(Image));

        // The double-up card, face down ("--"), and the card faces it turns to (rank then suit).
        var card = Obj("Card", null, null, typeof(Image));
        card.GetComponent<Image>().sprite = new Sprite { name = "--" };
        logic.Card = card.transform;
        var faces = new System.Collections.Generic.List<Sprite> { new Sprite { name = "--" } };
        foreach (char suit in "SHDC")
            foreach (char rank in "A23456789TJQK") faces.Add(new Sprite { name = "" + rank + suit });

        // The atlases and the result slots (five numbers and the bonus slot), each a strip of texts that falls when played.
        logic.otherScript = Obj("Atlas", null, null, typeof(BingoAtlas), typeof(CardsAtlas), typeof(ResultPlaneAnimation));
        typeof(CardsAtlas).GetField("cardSprites", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(logic.otherScript.GetComponent<CardsAtlas>(), faces.ToArray());
        var slots = new GameObject[6];
        for (int s = 0; s < 6; s++)
        {
            var slot = Obj("Slot" + (s + 1), null, null, typeof(SlotScript));
            slot.GetComponent<SlotScript>().bonusSlotList = s == 5;
            var strip = Obj("Strip", slot.transform, null, typeof(Rigidbody2D));
            strip.GetComponent<Rigidbody2D>().isKinematic = true;
            for (int k = 0; k < 4; k++) Obj("Text" + k, strip.transform, null, typeof(Text));
            slots[s] = slot;
        }
        logic.otherScript.GetComponent<ResultPlaneAnimation>().Slot = slots;
        Obj("bonus_HighlightTxt", null, null, typeof(Text));
    }
}
