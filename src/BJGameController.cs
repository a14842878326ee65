using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Sfs2X;
using Sfs2X.Core;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Blackjack hands over the SmartFox connection. Deal sends the stakes, and the server's cards fly to their
/// decks. The player acts on each hand in turn with the actions the server marks valid. Then the dealer's card
/// turns, the dealer draws, the results and the win show, and the table clears for the next hand.
/// </summary>
public class BJGameController : BJGameLogic
{
    public Button btnDeal, btnHit, btnStand, btnDouble, btnSplit, btnInsurance;
    // The card faces by rank and suit (e.g. "10H") and the back, "emptyWLG".
    public Sprite[] cardSprites;

    const int DealerDeck = 15;
    SmartFox sfxServer = NetworkManager.sfs;
    string handId = "";

    protected override void Awake()
    {
        base.Awake();
        networkManager = FindObjectOfType<NetworkManager>();
        // Decks by their position; 15 is the dealer's.
        DeckRegions = new BJDeckRegion[16];
        dictCards = cardSprites.ToDictionary(s => s.name);
    }

    void Start()
    {
        networkManager.Player.SetBalance(networkManager.DRealChips);
        // Shows the balance and the player's name; a hand's cards lie 30 apart.
        SetBalance(0, true);
        txtName.text = networkManager.Player.PlayerName;
        cardOffset = 30f;
        Init();
        ShowDealButton(false);
        ShowActions(new GameEnums.BJAction[0]);
        sfxServer.AddEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    void OnDestroy()
    {
        sfxServer.RemoveEventListener(SFSEvent.EXTENSION_RESPONSE, OnGameMoveResponse);
    }

    public override void OnDeckRegionCreated(BJDeckRegion deck)
    {
        DeckRegions[deck.DeckInfo.deckPos] = deck;
    }

    public override Sprite GetCardSprite(string card)
    {
        return dictCards[card];
    }

    protected override void ShowDealButton(bool show)
    {
        btnDeal.gameObject.SetActive(show);
    }

    protected override void UpdateHistory()
    {
        historyPanel.UpdateHistory(new List<string> { handId, DeckRegions[DealerDeck].DeckInfo.cardsTotal, winAmtLabel.text });
    }

    /// <summary>
    /// Sends the stakes as MD {action DEAL, MDOS [{betpos, betamount}]}: each spot's chips placed this round.
    /// </summary>
    public void Deal()
    {
        SFSArray bets = new SFSArray();
        foreach (var bet in betsPlaced)
        {
            SFSObject o = new SFSObject();
            o.PutInt("betpos", bet.BetPos);
            o.PutDouble("betamount", DeckRegions[bet.BetPos].DeckInfo.betsStack.Sum());
            bets.AddSFSObject(o);
        }
        IsGameInProgress = true;
        LastAction = GameEnums.BJAction.DEAL;
        ShowDealButton(false);
        SFSObject send = new SFSObject();
        send.PutInt("action", (int)GameEnums.BJAction.DEAL);
        send.PutSFSArray("MDOS", bets);
        sfxServer.Send(new ExtensionRequest("MD", send, sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// An action button (its BJAction value) sends MD {action, deckpos} for the hand being played.
    /// </summary>
    public void OnActionClicked(int action)
    {
        ShowActions(new GameEnums.BJAction[0]);
        SFSObject send = new SFSObject();
        send.PutInt("action", action);
        send.PutInt("deckpos", CurrentDeck().DeckInfo.deckPos);
        sfxServer.Send(new ExtensionRequest("MD", send, sfxServer.LastJoinedRoom));
    }

    /// <summary>
    /// Takes every stake on the table back to the balance, chip by chip: the spots' stacks and totals go, and Deal and
    /// Clear hide.
    /// </summary>
    public void Clear()
    {
        foreach (BlackjackBetRegion bet in betsPlaced.ToArray())
        {
            foreach (double chip in DeckRegions[bet.BetPos].DeckInfo.betsStack.ToArray())
            {
                RemoveLastBet(bet);
            }
        }
    }

    /// <summary>
    /// After a hand, places again the stakes that its spots kept, each counted from zero. Stakes the balance can't all
    /// cover are dropped, and the player bets afresh.
    /// </summary>
    public void Rebet()
    {
        if (!IsRebet)
        {
            return;
        }
        IsRebet = false;
        IsRebetDone = true;
        InsufficientWarning = false;
        foreach (BlackjackBetRegion spot in betRegions)
        {
            BJDeckRegion deck = DeckRegions[spot.BetPos];
            double kept = deck.DeckInfo.totalBetPlaced;
            deck.DeckInfo.totalBetPlaced = 0;
            if (kept > 0 && !InsufficientWarning)
            {
                PlaceBet(spot, kept);
            }
        }
        IsRebetDone = false;
        if (InsufficientWarning)
        {
            Clear();
        }
        else if (betsPlaced.Count > 0)
        {
            ShowDealButton(true);
            BtnClear.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Leaves the room and asks for the chips, as the other tables' leave does.
    /// </summary>
    public void LevelSelect()
    {
        sfxServer.Send(new LeaveRoomRequest());
        sfxServer.Send(new ExtensionRequest("getchips", new SFSObject()));
    }

    // The hand being played: the first deck in table order with actions left.
    BJDeckRegion CurrentDeck()
    {
        return DeckRegions.FirstOrDefault(d => d != null && d.DeckInfo.actions.Count > 0);
    }

    void ShowActions(ICollection<GameEnums.BJAction> actions)
    {
        btnHit.gameObject.SetActive(actions.Contains(GameEnums.BJAction.HIT));
        btnStand.gameObject.SetActive(actions.Contains(GameEnums.BJAction.STAND));
        btnDouble.gameObject.SetActive(actions.Contains(GameEnums.BJAction.DOUBLEDOWN));
        btnSplit.gameObject.SetActive(actions.Contains(GameEnums.BJAction.SPLIT));
        btnInsurance.gameObject.SetActive(actions.Contains(GameEnums.BJAction.INSURANCE));
    }

    void OnGameMoveResponse(BaseEvent evt)
    {
        if ((string)evt.Params["cmd"] == "MR")
        {
            StartCoroutine(PlayMove((ISFSObject)evt.Params["params"]));
        }
    }

    /// <summary>
    /// MR {action, deckpos, betamount, splitpos, cards [{deckpos, card, total, validactions, result}], gameover}: the
    /// stake a double, split or insurance adds, then the cards one by one ("" is a card dealt face down, and the
    /// dealer's next card turns it).
    /// </summary>
    IEnumerator PlayMove(ISFSObject move)
    {
        LastAction = (GameEnums.BJAction)move.GetInt("action");
        BJDeckRegion deck = LastAction == GameEnums.BJAction.DEAL ? null : DeckRegions[move.GetInt("deckpos")];
        switch (LastAction)
        {
            case GameEnums.BJAction.HIT:
                PlayAudio(hitSound, false);
                break;
            case GameEnums.BJAction.STAND:
                PlayAudio(standSound, false);
                deck.DeckInfo.actions.Clear();
                break;
            case GameEnums.BJAction.DOUBLEDOWN:
                PlayAudio(doubleSound, false);
                AddBetOnDeck(deck.DeckInfo.deckPos, move.GetDouble("betamount"));
                break;
            case GameEnums.BJAction.SPLIT:
                PlayAudio(splitSound, false);
                // The second card goes to the next hand, with a stake as large.
                BJDeckRegion next = DeckRegions[move.GetInt("splitpos")];
                deck.SplitDeck(next);
                next.DeckInfo.cards.Add(deck.DeckInfo.cards[1]);
                deck.DeckInfo.cards.RemoveAt(1);
                AddBetOnDeck(next.DeckInfo.deckPos, move.GetDouble("betamount"));
                break;
            case GameEnums.BJAction.INSURANCE:
                deck.DeckInfo.actions.Remove(GameEnums.BJAction.INSURANCE);
                SetBalance(move.GetDouble("betamount"), false);
                deck.OnGetInsured(move.GetDouble("betamount"));
                break;
        }

        var cards = move.GetSFSArray("cards");
        for (int i = 0; i < cards.Size(); i++)
        {
            ISFSObject card = cards.GetSFSObject(i);
            string name = card.GetUtfString("card");
            BJDeckRegion to = DeckRegions[card.GetInt("deckpos")];
            int hidden = to.DeckInfo.cards.IndexOf("");
            if (hidden >= 0 && name != "")
            {
                to.DeckInfo.cards.RemoveAt(hidden);
            }
            to.AddCard(name, card.GetUtfString("total"), card.GetIntArray("validactions"), (GameEnums.BJResult)card.GetInt("result"));
            PlayAudio(cardflip, false);
            if (hidden >= 0 && name != "")
            {
                to.FlipCard(name, GetCardSprite(name));
            }
            else if (LastAction == GameEnums.BJAction.SPLIT)
            {
                to.UpdateDeck();
            }
            else
            {
                name = name == "" ? "emptyWLG" : name;
                to.InstantiateCard(pfCard, name, GetCardSprite(name), new Vector3(cardOffset * to.DeckInfo.cardsPlaced.Count, 0, 0));
            }
            yield return new WaitForSeconds(0.4f);
        }
        // A split's second cards are dealt after its move.
        if (LastAction == GameEnums.BJAction.SPLIT)
        {
            yield return new WaitForSeconds(1f);
        }
        if (LastAction == GameEnums.BJAction.DEAL)
        {
            foreach (BJDeckRegion d in DecksInPlay().Where(d => d.DeckInfo.deckPos != DealerDeck))
            {
                d.ShowStatus(true);
            }
        }

        if (move.GetBool("gameover"))
        {
            StartCoroutine(EndGame(move));
        }
        else
        {
            ShowActions(CurrentDeck().DeckInfo.actions);
        }
    }

    IEnumerable<BJDeckRegion> DecksInPlay()
    {
        return DeckRegions.Where(d => d != null && d.DeckInfo.cards.Count > 0);
    }

    /// <summary>
    /// The end of a hand: results [{deckpos, result, winamount}] (each hand's win with its stake and insurance),
    /// winamount (the whole win) and handid. Results, totals, the win and the balance show, then the table clears.
    /// </summary>
    IEnumerator EndGame(ISFSObject move)
    {
        var results = move.GetSFSArray("results");
        for (int i = 0; i < results.Size(); i++)
        {
            ISFSObject result = results.GetSFSObject(i);
            BJDeckRegion deck = DeckRegions[result.GetInt("deckpos")];
            deck.DeckInfo.result = (GameEnums.BJResult)result.GetInt("result");
            deck.DeckInfo.winAmount = result.GetDouble("winamount");
        }
        List<BJDeckRegion> decks = DecksInPlay().ToList();
        foreach (BJDeckRegion deck in decks)
        {
            deck.ShowStatus(true);
        }
        double win = move.GetDouble("winamount");
        handId = move.GetUtfString("handid");
        txtHandId.text = handId;
        SetWinAmt(win);
        SetBalance(win, true);
        PlayAudio(win > 0 ? winSound : takeSound, false);
        UpdateHistory();

        yield return new WaitForSeconds(3f);
        foreach (BJDeckRegion deck in decks)
        {
            deck.OnGameComplete();
        }
        betsPlaced.Clear();
        BtnClear.gameObject.SetActive(false);
        totalBetPlaced = 0;
        ClearPlayAmt();
        // The spots keep their stakes, which Rebet places again.
        IsRebet = betRegions.Any(s => DeckRegions[s.BetPos].DeckInfo.totalBetPlaced > 0);
        IsGameInProgress = false;
    }
}
