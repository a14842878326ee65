// Stand-in game server: Blackjack of scene "Blackjack" (BJGameController). Cards (rank and suit, e.g. "10H") come from
// Shoe, six decks shuffled again when it runs out. Actions are BJAction values (1 DEAL, 2 DOUBLEDOWN, 3 HIT, 4 STAND,
// 5 SPLIT, 6 INSURANCE), results BJResult values (0 UNKNOWN, 1 WIN, 2 BURST).
// MD {action 1, MDOS [{betpos, betamount}]} stakes the spots (positions 0-14, 10 to 10000 each, within the balance) and
// deals a card to each spot in order and to the dealer (deck 15), twice; the dealer's second card is face down.
// MD {action, deckpos} plays the hand whose turn it is (the lowest position not done), with an action it may take: HIT
// draws a card, STAND ends the hand, DOUBLEDOWN stakes as much again for one card, SPLIT of two cards of one value puts
// the second in a new hand one position to the right with as much again and draws a second card to each (no split
// again), INSURANCE (the dealer shows an ace, two cards) stakes half the hand's stake. A hand is done at 21 or more.
// Each is answered by MR {action, cards [{deckpos, card ("" face down), total, validactions, result (BURST over 21, WIN
// at a player's 21)}], gameover}, with the hand's deckpos after an action, betamount after DOUBLEDOWN, SPLIT or INSURANCE
// (what it staked) and splitpos (the new hand's position) after SPLIT.
// When no hand is left the dealer's card turns (listed again) and, unless every hand is bust or a blackjack, the dealer
// draws to 17 (standing on a soft 17). gameover is then true with results [{deckpos, result (WIN, BURST, else 0),
// winamount}], winamount, handid: a win pays 1:1, a blackjack (two cards, not split) 3:2, a push returns the stake,
// insurance 2:1 against the dealer's blackjack; wins include the stake. The dealer does not peek: a blackjack shows as the
// dealer plays.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public sealed class Blackjack : SfsGame
    {
        const int DEAL = 1, DOUBLEDOWN = 2, HIT = 3, STAND = 4, SPLIT = 5, INSURANCE = 6, WIN = 1, BURST = 2, Dealer = 15;
        public static double MaxBet = 10000, MinBet = 10;
        // The cards to deal, first card first; tests may put theirs in.
        public static readonly List<string> Shoe = new List<string>();
        static readonly Random Rng = new Random();
        static readonly string[] Ranks = { "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K", "A" };

        sealed class Hand
        {
            public int Pos;
            public double Stake, Insurance;
            public bool Done, Split;
            public List<string> Cards = new List<string>();
        }

        // Each player's hand in play: the hands by position, and the dealer's cards.
        readonly Dictionary<Client, (List<Hand> hands, List<string> dealer)> rounds = new Dictionary<Client, (List<Hand>, List<string>)>();
        int handIds;

        public override string[] Rooms => new[] { "Blackjack" };

        // A hand left unfinished is given up as the player sits down again.
        public override void Joined(Client c)
        {
            lock (rounds) rounds.Remove(c);
        }

        public override void Handle(Client c, string cmd, SFSObject p)
        {
            if (cmd != "MD") { Console.WriteLine("no handler for " + cmd); return; }
            Users users = c.Server.Users;
            int action = p.GetInt("action");
            SFSObject o = new SFSObject();
            SFSArray cards = new SFSArray();
            o.PutInt("action", action);
            o.PutSFSArray("cards", cards);
            lock (rounds)
            {
                bool playing = rounds.TryGetValue(c, out var round);
                if (action == DEAL)
                {
                    SFSArray mdos = p.GetSFSArray("MDOS") ?? new SFSArray();
                    var bets = Enumerable.Range(0, mdos.Size()).Select(i => mdos.GetSFSObject(i))
                        .Select(b => (pos: b.GetInt("betpos"), amount: b.GetDouble("betamount"))).OrderBy(b => b.pos).ToArray();
                    if (playing || bets.Length == 0 || bets.Any(b => b.pos < 0 || b.pos >= Dealer || b.amount < MinBet || b.amount > MaxBet)
                        || bets.Select(b => b.pos).Distinct().Count() < bets.Length || bets.Sum(b => b.amount) > users.GetBalance(c.UserName))
                    { Console.WriteLine("refused deal"); return; }
                    users.AddBalance(c.UserName, -bets.Sum(b => b.amount));
                    round = (bets.Select(b => new Hand { Pos = b.pos, Stake = b.amount }).ToList(), new List<string>());
                    rounds[c] = round;
                    for (int n = 0; n < 2; n++)
                    {
                        foreach (Hand h in round.hands) Hit(cards, c, round.dealer, h, false);
                        round.dealer.Add(Draw());
                        cards.AddSFSObject(Card(Dealer, n == 0 ? round.dealer[0] : "", round.dealer.Take(1), new int[0]));
                    }
                }
                else
                {
                    Hand h = playing ? round.hands.FirstOrDefault(x => !x.Done) : null;
                    if (h == null || h.Pos != p.GetInt("deckpos") || !Actions(c, round.dealer, h).Contains(action))
                    { Console.WriteLine("refused action " + action); return; }
                    o.PutInt("deckpos", h.Pos);
                    switch (action)
                    {
                        case HIT:
                            Hit(cards, c, round.dealer, h, false);
                            break;
                        case STAND:
                            h.Done = true;
                            break;
                        case DOUBLEDOWN:
                            users.AddBalance(c.UserName, -h.Stake);
                            o.PutDouble("betamount", h.Stake);
                            h.Stake *= 2;
                            Hit(cards, c, round.dealer, h, true);
                            break;
                        case SPLIT:
                            users.AddBalance(c.UserName, -h.Stake);
                            o.PutDouble("betamount", h.Stake);
                            Hand next = new Hand { Pos = h.Pos + 1, Stake = h.Stake, Split = true };
                            o.PutInt("splitpos", next.Pos);
                            h.Split = true;
                            next.Cards.Add(h.Cards[1]);
                            h.Cards.RemoveAt(1);
                            round.hands.Insert(round.hands.IndexOf(h) + 1, next);
                            Hit(cards, c, round.dealer, h, false);
                            Hit(cards, c, round.dealer, next, false);
                            break;
                        case INSURANCE:
                            h.Insurance = h.Stake / 2;
                            users.AddBalance(c.UserName, -h.Insurance);
                            o.PutDouble("betamount", h.Insurance);
                            break;
                    }
                }
                bool over = round.hands.All(x => x.Done);
                o.PutBool("gameover", over);
                if (over)
                {
                    rounds.Remove(c);
                    DealerPlays(o, cards, c, round.hands, round.dealer);
                }
            }
            SfsLayer.SendExt(c, "MR", o);
        }

        // The dealer's card turns and the dealer draws; each hand is paid.
        void DealerPlays(SFSObject o, SFSArray cards, Client c, List<Hand> hands, List<string> dealer)
        {
            cards.AddSFSObject(Card(Dealer, dealer[1], dealer, new int[0]));
            if (hands.Any(h => Total(h.Cards) <= 21 && !Blackjack21(h)))
                while (Total(dealer) < 17)
                {
                    dealer.Add(Draw());
                    cards.AddSFSObject(Card(Dealer, dealer[^1], dealer, new int[0]));
                }
            int dt = Total(dealer);
            bool dealerBj = dealer.Count == 2 && dt == 21;
            SFSArray results = new SFSArray();
            double total = 0;
            foreach (Hand h in hands)
            {
                int t = Total(h.Cards);
                double win = t > 21 ? 0 : Blackjack21(h) ? (dealerBj ? h.Stake : h.Stake * 2.5)
                    : dealerBj ? 0 : dt > 21 || t > dt ? h.Stake * 2 : t == dt ? h.Stake : 0;
                SFSObject r = new SFSObject();
                r.PutInt("deckpos", h.Pos);
                r.PutInt("result", t > 21 ? BURST : win > h.Stake ? WIN : 0);
                r.PutDouble("winamount", win + (dealerBj ? h.Insurance * 3 : 0));
                results.AddSFSObject(r);
                total += r.GetDouble("winamount");
            }
            c.Server.Users.AddBalance(c.UserName, total);
            o.PutSFSArray("results", results);
            o.PutDouble("winamount", total);
            o.PutUtfString("handid", Interlocked.Increment(ref handIds).ToString());
        }

        // Draws a card to the hand and lists it; the hand is done at 21 or more, or after its last card.
        void Hit(SFSArray cards, Client c, List<string> dealer, Hand h, bool last)
        {
            h.Cards.Add(Draw());
            h.Done = last || Total(h.Cards) >= 21;
            cards.AddSFSObject(Card(h.Pos, h.Cards[^1], h.Cards, Actions(c, dealer, h)));
        }

        // What the hand may do with two cards or more, as long as it is not done; a stake added must fit the balance.
        static int[] Actions(Client c, List<string> dealer, Hand h)
        {
            if (h.Done || h.Cards.Count < 2) return new int[0];
            double balance = c.Server.Users.GetBalance(c.UserName);
            var actions = new List<int> { HIT, STAND };
            bool two = h.Cards.Count == 2;
            if (two && balance >= h.Stake) actions.Add(DOUBLEDOWN);
            if (two && !h.Split && Value(h.Cards[0]) == Value(h.Cards[1]) && balance >= h.Stake && h.Pos + 1 < Dealer) actions.Add(SPLIT);
            if (two && !h.Split && h.Insurance == 0 && dealer[0].StartsWith("A") && balance >= h.Stake / 2) actions.Add(INSURANCE);
            return actions.ToArray();
        }

        static SFSObject Card(int pos, string card, IEnumerable<string> held, int[] actions)
        {
            int total = Total(held);
            SFSObject o = new SFSObject();
            o.PutInt("deckpos", pos);
            o.PutUtfString("card", card);
            o.PutUtfString("total", total.ToString());
            o.PutIntArray("validactions", actions);
            o.PutInt("result", total > 21 ? BURST : total == 21 && pos != Dealer ? WIN : 0);
            return o;
        }

        static bool Blackjack21(Hand h) => !h.Split && h.Cards.Count == 2 && Total(h.Cards) == 21;

        // 2 to 10 by rank, 10 for a picture, 11 for an ace.
        static int Value(string card)
        {
            int rank = Array.IndexOf(Ranks, card[..^1]);
            return rank == 12 ? 11 : Math.Min(rank + 2, 10);
        }

        // The best total: aces count 11 while the hand stays at 21 or under.
        static int Total(IEnumerable<string> cards)
        {
            int total = cards.Sum(Value), aces = cards.Count(x => x.StartsWith("A"));
            for (; total > 21 && aces > 0; aces--) total -= 10;
            return total;
        }

        static string Draw()
        {
            lock (Shoe)
            {
                if (Shoe.Count == 0)
                {
                    Shoe.AddRange(from d in Enumerable.Range(0, 6) from s in "SHDC" from r in Ranks select r + s);
                    for (int i = Shoe.Count - 1; i > 0; i--)
                    {
                        int j = Rng.Next(i + 1);
                        (Shoe[i], Shoe[j]) = (Shoe[j], Shoe[i]);
                    }
                }
                string card = Shoe[0];
                Shoe.RemoveAt(0);
                return card;
            }
        }
    }
}
