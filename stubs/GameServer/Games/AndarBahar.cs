// Stand-in game server: Andar Bahar of scene "AndarBaharTimer" (events ANDAR_BAHAR_*), one table per server. A hand
// opens with its dealer card and BetSeconds of betting; START_SPIN then deals from a fresh deck, Bahar first and
// alternating, until a card of the dealer card's rank comes (that side wins, paying 1:1), and names the next hand's
// dealer card. The deal takes CardMs a card and a pause; then each bettor gets WIN or LOSE and UPDATED_WALLET and the
// next hand opens. GAME_INFO and TIMER_INFO asked during a deal are answered when the next hand opens.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class AndarBahar : SocketGame
    {
        // Seconds of betting in a hand, at most 38 (the client counts a 40 s round); tests shorten it.
        public static double BetSeconds = 30;
        const int CardMs = 500, PauseMs = 3000;
        static readonly string[] Deck = (from s in "SHDC" from r in new[] { "A", "2", "3", "4", "5", "6", "7", "8", "9", "10", "J", "Q", "K" } select r + s).ToArray();

        readonly Dictionary<Server, Table> tables = new Dictionary<Server, Table>();

        public override string Prefix => "ANDAR_BAHAR_";

        public override void Handle(Client c, string en, JsonObject data)
        {
            Table t;
            lock (tables)
                if (!tables.TryGetValue(c.Server, out t)) tables[c.Server] = t = new Table();
            t.Handle(c, en, data);
        }

        sealed class Table
        {
            readonly object lk = new object();
            readonly Random rng = new Random();
            readonly HashSet<Client> players = new HashSet<Client>();
            readonly Dictionary<Client, Dictionary<string, double>> bets = new Dictionary<Client, Dictionary<string, double>>();
            readonly List<(Client c, string en)> waiting = new List<(Client, string)>();
            readonly List<string> past = new List<string>();   // "side-dealer card", oldest first
            readonly Timer timer;
            string dealerCard, nextDealerCard, winner;
            bool dealing;
            DateTime spinAt;

            public Table()
            {
                for (int i = 0; i < 10; i++) past.Add((rng.Next(2) == 0 ? "Andar" : "Bahar") + "-" + Deck[rng.Next(52)]);
                dealerCard = Deck[rng.Next(52)];
                timer = new Timer(_ => { lock (lk) { if (dealing) Open(); else Deal(); } });
                Bets();
            }

            public void Handle(Client c, string en, JsonObject data)
            {
                lock (lk)
                    switch (en)
                    {
                        case "ANDAR_BAHAR_GAME_INFO":
                            players.Add(c);
                            goto case "ANDAR_BAHAR_TIMER_INFO";
                        case "ANDAR_BAHAR_TIMER_INFO":
                            if (dealing) waiting.Add((c, en)); else Answer(c, en);
                            break;
                        case "ANDAR_BAHAR_PLACE_BET":
                            // card_details: stakes by side, "0" Andar and "1" Bahar.
                            var stakes = (data["card_details"] as JsonObject ?? new JsonObject()).ToDictionary(kv => kv.Key, kv => (double)kv.Value);
                            string why = dealing ? "Betting is closed"
                                : stakes.Count == 0 || stakes.Any(kv => kv.Key != "0" && kv.Key != "1" || kv.Value <= 0) ? "Invalid bet"
                                : stakes.Values.Sum() > c.Server.Users.GetBalance(c.UserName) ? "Insufficient balance" : null;
                            if (why != null) { SocketLayer.Reply(c, en, new JsonObject(), true, why); break; }
                            c.Server.Users.AddBalance(c.UserName, -stakes.Values.Sum());
                            if (!bets.TryGetValue(c, out var mine)) bets[c] = mine = new Dictionary<string, double>();
                            foreach (var kv in stakes) mine[kv.Key] = mine.GetValueOrDefault(kv.Key) + kv.Value;
                            SocketLayer.Reply(c, en, new JsonObject());
                            break;
                        case "ANDAR_BAHAR_CLOSE_GAME":
                            players.Remove(c);
                            SocketLayer.Reply(c, en, new JsonObject());
                            break;
                        default: Console.WriteLine("no handler for " + en); break;
                    }
            }

            // The client counts its 40 s round from 38 - timer, so timer is the seconds left less 2.
            void Answer(Client c, string en)
            {
                int timer = Math.Clamp((int)(spinAt - DateTime.Now).TotalSeconds, 0, 38) - 2;
                SocketLayer.Reply(c, en, en == "ANDAR_BAHAR_TIMER_INFO" ? JsonValue.Create(timer) : new JsonObject
                {
                    ["total_wallet"] = c.Server.Users.GetBalance(c.UserName), ["timer"] = timer,
                    ["pastresults"] = string.Join("`", past), ["dealerCard"] = dealerCard
                });
            }

            void Bets()
            {
                dealing = false;
                spinAt = DateTime.Now.AddSeconds(BetSeconds);
                timer.Change(TimeSpan.FromSeconds(BetSeconds), Timeout.InfiniteTimeSpan);
            }

            void Deal()
            {
                string rank = dealerCard.Substring(0, dealerCard.Length - 1);
                var deck = Deck.Where(x => x != dealerCard).OrderBy(_ => rng.Next()).ToList();
                var cards = deck.Take(deck.FindIndex(x => x.Substring(0, x.Length - 1) == rank) + 1).ToList();
                winner = cards.Count % 2 == 1 ? "Bahar" : "Andar";
                nextDealerCard = Deck[rng.Next(52)];
                int ms = cards.Count * CardMs + PauseMs;
                dealing = true;
                var deal = new JsonObject
                {
                    ["dealerCard"] = dealerCard, ["result"] = winner, ["nextHandDealerCard"] = nextDealerCard, ["nextHandStart"] = ms,
                    ["cardsForBahar"] = string.Join("|", cards.Where((x, i) => i % 2 == 0)),
                    ["cardsForAndar"] = string.Join("|", cards.Where((x, i) => i % 2 == 1))
                };
                foreach (Client c in Players()) SocketLayer.Reply(c, "ANDAR_BAHAR_START_SPIN", deal.DeepClone());
                timer.Change(ms, Timeout.Infinite);
            }

            // Settles the hand and opens the next.
            void Open()
            {
                foreach (var (c, stakes) in bets)
                {
                    double win = 2 * stakes.GetValueOrDefault(winner == "Andar" ? "0" : "1");
                    double wallet = c.Server.Users.AddBalance(c.UserName, win);
                    if (!Players().Contains(c)) continue;
                    if (win > 0) SocketLayer.Reply(c, "ANDAR_BAHAR_WIN", new JsonObject { ["win_amount"] = win, ["total_wallet"] = wallet });
                    else SocketLayer.Reply(c, "ANDAR_BAHAR_LOSE", new JsonObject());
                    SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = wallet });
                }
                bets.Clear();
                past.RemoveAt(0);
                past.Add(winner + "-" + dealerCard);
                dealerCard = nextDealerCard;
                Bets();
                foreach (var (c, en) in waiting) Answer(c, en);
                waiting.Clear();
            }

            // The players still connected.
            List<Client> Players()
            {
                players.RemoveWhere(c => !c.Server.Clients.Contains(c));
                return players.ToList();
            }
        }
    }
}
