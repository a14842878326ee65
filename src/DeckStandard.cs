/*
 * Fills deckItems with a standard 52-card deck of four suits, each with ranks A to K carrying
 * values 1 to 13. The cards are built as a list first and then each one is wrapped in a DeckItem.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeckStandard : CardDeck
{
    public override void Initialize()
    {
        string[] suits = new string[] { "Heart", "Spades", "Diamond", "Club" };

        List<CardStruct> cards = new List<CardStruct>();

        for (int i = 0; i < 4; i++)
        {
            string curSuit = suits[i];

            // The order is suit by suit, A up to K, so index i holds suit i/13 and value i%13+1;
            // index 27 is the Diamond "2".
            cards.Add(new CardStruct("A", curSuit, 1));
            cards.Add(new CardStruct("2", curSuit, 2));
            cards.Add(new CardStruct("3", curSuit, 3));
            cards.Add(new CardStruct("4", curSuit, 4));
            cards.Add(new CardStruct("5", curSuit, 5));
            cards.Add(new CardStruct("6", curSuit, 6));
            cards.Add(new CardStruct("7", curSuit, 7));
            cards.Add(new CardStruct("8", curSuit, 8));
            cards.Add(new CardStruct("9", curSuit, 9));
            cards.Add(new CardStruct("10", curSuit, 10));
            cards.Add(new CardStruct("J", curSuit, 11));
            cards.Add(new CardStruct("Q", curSuit, 12));
            cards.Add(new CardStruct("K", curSuit, 13));
        }

        // Sized for 4 × 13; the loop below fills every slot, so no entry stays null.
        deckItems = new CardDeck.DeckItem[52];
        for (int i = 0; i < cards.Count; ++i)
        {
            DeckItem item = new CardDeck.DeckItem();
            item.Card = cards[i];
            deckItems[i] = item;
        }
    }
}
