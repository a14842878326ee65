/*
 * Serializable value holding one card's symbol, suit and integer weight, all set by the
 * constructor.
 */
using UnityEngine;
[System.Serializable]
public class CardStruct 
{
    public string Symbol;
    public string Suit;
    public int Weight;
    public CardStruct(string symbol, string suit, int weight)
    {
        Symbol = symbol;
        Suit = suit;
        Weight = weight;
    }
}
