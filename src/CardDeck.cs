/// <summary>
/// A deck of cards: a subclass fills deckItems in Initialize.
/// </summary>
public class CardDeck
{
    public class DeckItem
    {
        public CardStruct Card { get; set; }
    }

    public DeckItem[] deckItems;

    public virtual void Initialize()
    {
    }
}
