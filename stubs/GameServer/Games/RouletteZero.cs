// Stand-in game server: the single-zero roulette of scene "Roulate_0" (events ROULETTE_ZERO_*). The server plays the
// rounds and broadcasts them to the players in the game: INIT_GAME (a short pause) -> GAME_TIMER_START (bets open for
// BetSeconds) -> START_SPIN (the result) -> WINNER_DECLARE -> WIN/LOSE per bettor. Each bet is a ticket: with auto
// claim on (AUTO_ON_OFF) a win is paid at once, otherwise when the ticket is claimed (CLAIM, ALL_CLAIM).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class RouletteZero : SocketGame
    {
        // The phases' lengths in seconds; tests shorten them.
        public static double PauseSeconds = 5, BetSeconds = 60, SpinSeconds = 8;
        static readonly int[] Red = { 1, 3, 5, 7, 9, 12, 14, 16, 18, 19, 21, 23, 25, 27, 30, 32, 34, 36 };
        // What each outside box covers and pays (stake included); a number box "0".."36" pays 36.
        static readonly Dictionary<string, (Func<int, bool> covers, int pays)> Outside = new Dictionary<string, (Func<int, bool>, int)>
        {
            ["_1st12"] = (n => n >= 1 && n <= 12, 3), ["_2st12"] = (n => n >= 13 && n <= 24, 3), ["_3st12"] = (n => n >= 25, 3),
            ["_2to1_1"] = (n => n > 0 && n % 3 == 1, 3), ["_2to1_2"] = (n => n > 0 && n % 3 == 2, 3), ["_2to1_3"] = (n => n > 0 && n % 3 == 0, 3),
            ["_1to18"] = (n => n >= 1 && n <= 18, 2), ["_19to36"] = (n => n >= 19, 2),
            ["Even"] = (n => n > 0 && n % 2 == 0, 2), ["Odd"] = (n => n % 2 == 1, 2),
            ["Red_c"] = (n => Red.Contains(n), 2), ["Black_c"] = (n => n > 0 && !Red.Contains(n), 2),
        };

        sealed class Ticket
        {
            public string Id, TicketId, User, GameId, Result = "";
            public Server Server;
            public Dictionary<string, int> Cards;
            public double Bet, Win;
            public bool Claimed, Cancelled;
            public DateTime Date;
        }

        readonly object lk = new object();
        readonly Random rng = new Random();
        readonly HashSet<Client> players = new HashSet<Client>();
        readonly Dictionary<string, bool> autoClaim = new Dictionary<string, bool>();
        readonly List<Ticket> tickets = new List<Ticket>();
        readonly List<string> lastCards = new List<string>();
        Timer timer;
        string state = "init_game", gameId = "";
        int gameNo, ticketNo, winCard;
        DateTime phaseEnd;

        public override string Prefix => "ROULETTE_ZERO_";

        public override void Handle(Client c, string en, JsonObject data)
        {
            lock (lk)
            {
                if (timer == null) Start();
                switch (en)
                {
                    case "ROULETTE_ZERO_GAME_INFO": players.Add(c); Reply(c, en, GameInfo(c)); break;
                    case "ROULETTE_ZERO_AUTO_ON_OFF":
                        autoClaim[c.UserName] = (bool?)data["auto_claim"] ?? false;
                        Reply(c, en, new JsonObject { ["auto_claim"] = autoClaim[c.UserName] });
                        break;
                    case "ROULETTE_ZERO_PLACE_BET":
                        var cards = new Dictionary<string, int>();
                        foreach (var kv in data["card_details"] as JsonObject ?? new JsonObject()) cards[kv.Key] = (int)kv.Value;
                        PlaceBet(c, en, cards);
                        break;
                    case "ROULETTE_ZERO_REPEAT_BET":
                        Ticket last = Mine(c).FirstOrDefault(t => !t.Cancelled);
                        if (last == null) Reply(c, en, new JsonObject(), true, "No previous bet");
                        else PlaceBet(c, en, last.Cards);
                        break;
                    case "ROULETTE_ZERO_CANCEL_BET":
                        Ticket cancel = Mine(c).FirstOrDefault(t => t.Id == (string)data["g_id"]);
                        if (cancel == null || cancel.Cancelled || cancel.GameId != gameId || state != "game_timer_start")
                        {
                            Reply(c, en, new JsonObject(), true, "This ticket can't be cancelled");
                            break;
                        }
                        cancel.Cancelled = true;
                        Wallet(c, c.Server.Users.AddBalance(c.UserName, cancel.Bet));
                        Reply(c, en, new JsonObject { ["ticket_id"] = cancel.TicketId });
                        break;
                    case "ROULETTE_ZERO_CLAIM":
                    case "ROULETTE_ZERO_ALL_CLAIM":
                        string id = en == "ROULETTE_ZERO_CLAIM" ? (string)data["ticketID"] : null;
                        var due = Mine(c).Where(t => t.Win > 0 && !t.Claimed && (id == null || t.TicketId == id)).ToList();
                        if (due.Count == 0) { Reply(c, en, new JsonObject(), true, "Nothing to claim"); break; }
                        foreach (Ticket t in due) t.Claimed = true;
                        Wallet(c, c.Server.Users.AddBalance(c.UserName, due.Sum(t => t.Win)));
                        Reply(c, en, new JsonObject { ["win_amount"] = due.Sum(t => t.Win) });
                        break;
                    case "ROULETTE_ZERO_GAME_HISTORY":
                        Reply(c, en, new JsonObject { ["game_lists"] = new JsonArray(Filter(c, data).Take(100).Select(t => (JsonNode)new JsonObject
                        {
                            ["_id"] = t.Id, ["ticket_id"] = t.TicketId, ["game_id"] = t.GameId,
                            ["total_bet_amount"] = t.Bet, ["win_amount"] = t.Win, ["result_card"] = t.Result
                        }).ToArray()) });
                        break;
                    case "ROULETTE_ZERO_REPORT":
                        Reply(c, en, new JsonObject { ["game_lists"] = new JsonArray(Filter(c, data).GroupBy(t => t.Date.Date).Select(g => (JsonNode)new JsonObject
                        {
                            ["date"] = g.Key.ToString("d/M/yyyy", CultureInfo.InvariantCulture),
                            ["total_bet_amount"] = g.Sum(t => t.Bet), ["win_amount"] = g.Sum(t => t.Win)
                        }).ToArray()) });
                        break;
                    case "ROULETTE_ZERO_CLOSE_GAME": players.Remove(c); Reply(c, en, new JsonObject()); break;
                    default: Console.WriteLine("no handler for " + en); break;
                }
            }
        }

        // The player's tickets, newest first (cancelled ones left out).
        IEnumerable<Ticket> Mine(Client c) => tickets.Where(t => t.Server == c.Server && t.User == c.UserName).Reverse();

        IEnumerable<Ticket> Filter(Client c, JsonObject data)
        {
            var mine = Mine(c).Where(t => !t.Cancelled);
            if (!((bool?)data["is_filter"] ?? false)) return mine;
            DateTime from = Day((string)data["start_date"], DateTime.MinValue), to = Day((string)data["end_date"], DateTime.MaxValue.Date);
            return mine.Where(t => t.Date.Date >= from && t.Date.Date <= to);
        }

        static DateTime Day(string s, DateTime otherwise) =>
            DateTime.TryParseExact(s ?? "", "d/M/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d) ? d : otherwise;

        void PlaceBet(Client c, string en, Dictionary<string, int> cards)
        {
            double total = cards.Values.Sum(v => (double)v);
            string why = state != "game_timer_start" ? "Betting is closed"
                : cards.Count == 0 || cards.Any(kv => kv.Value <= 0 || !(Outside.ContainsKey(kv.Key) || int.TryParse(kv.Key, out int n) && n >= 0 && n <= 36)) ? "Invalid bet"
                : total > c.Server.Users.GetBalance(c.UserName) ? "Insufficient balance" : null;
            if (why != null)
            {
                Reply(c, en, new JsonObject(), true, why);
                return;
            }
            var t = new Ticket
            {
                Id = "b" + ++ticketNo, TicketId = "R0" + ticketNo.ToString("D6"), User = c.UserName, Server = c.Server, GameId = gameId,
                Cards = new Dictionary<string, int>(cards), Bet = total, Date = DateTime.Now
            };
            tickets.Add(t);
            Reply(c, en, new JsonObject { ["ticket_id"] = t.TicketId });
            Wallet(c, c.Server.Users.AddBalance(c.UserName, -total));
        }

        JsonObject GameInfo(Client c)
        {
            var now = Mine(c).Where(t => t.GameId == gameId && !t.Cancelled).ToList();
            return new JsonObject
            {
                ["game_state"] = state, ["game_id"] = gameId, ["win_card"] = winCard.ToString(),
                ["total_wallet"] = c.Server.Users.GetBalance(c.UserName),
                ["user_total_bet_amount"] = now.Sum(t => t.Bet), ["win"] = now.Sum(t => t.Win),
                ["next_deal_time"] = NextDeal(), ["last_win_cards"] = Cards(),
                ["timer"] = Math.Max(0, (int)Math.Round((phaseEnd - DateTime.Now).TotalSeconds)),
                ["bet_config"] = new JsonObject { ["min"] = new JsonObject { ["in"] = 1, ["out"] = 1 }, ["max"] = new JsonObject { ["in"] = 5000, ["out"] = 5000 } }
            };
        }

        JsonArray Cards() => new JsonArray(lastCards.Select(s => (JsonNode)s).ToArray());

        // When the next result is drawn, as the table shows it.
        string NextDeal() => (state == "start_spin" ? phaseEnd.AddSeconds(PauseSeconds + BetSeconds) : state == "game_timer_start" ? phaseEnd
            : phaseEnd.AddSeconds(BetSeconds)).ToString("HH:mm:ss", CultureInfo.InvariantCulture);

        void Start()
        {
            for (int i = 0; i < 10; i++) lastCards.Add(rng.Next(37) + "|0");
            winCard = int.Parse(lastCards[9].Split('|')[0]);
            timer = new Timer(_ => { lock (lk) Next(); });
            NewRound();
        }

        void NewRound()
        {
            gameId = "RZ" + DateTime.Now.ToString("yyMMdd", CultureInfo.InvariantCulture) + (++gameNo).ToString("D4");
            Phase("init_game", PauseSeconds);
            Broadcast("ROULETTE_ZERO_INIT_GAME", () => new JsonObject { ["time"] = (int)Math.Ceiling(PauseSeconds), ["msg"] = "Next game starts" });
        }

        void Phase(string s, double seconds)
        {
            state = s;
            phaseEnd = DateTime.Now.AddSeconds(seconds);
            timer.Change(TimeSpan.FromSeconds(seconds), Timeout.InfiniteTimeSpan);
        }

        void Next()
        {
            switch (state)
            {
                case "init_game":
                    Phase("game_timer_start", BetSeconds);
                    Broadcast("ROULETTE_ZERO_GAME_TIMER_START", () => new JsonObject { ["timer"] = (int)Math.Round(BetSeconds) });
                    break;
                case "game_timer_start":
                    winCard = rng.Next(37);
                    Phase("start_spin", SpinSeconds);
                    Broadcast("ROULETTE_ZERO_START_SPIN", () => new JsonObject { ["timer"] = (int)Math.Round(SpinSeconds), ["win_card"] = winCard.ToString(), ["reward"] = "0" });
                    break;
                default:
                    lastCards.RemoveAt(0);
                    lastCards.Add(winCard + "|0");
                    Broadcast("ROULETTE_ZERO_WINNER_DECLARE", () => new JsonObject { ["next_deal_time"] = NextDeal(), ["last_win_cards"] = Cards(), ["win_card"] = winCard.ToString() });
                    Settle();
                    NewRound();
                    break;
            }
        }

        // Results the round's tickets; WIN or LOSE goes to the bettors still in the game, and a win is paid at once
        // to a player with auto claim on.
        void Settle()
        {
            foreach (Ticket t in tickets.Where(t => t.GameId == gameId && !t.Cancelled))
            {
                t.Result = winCard.ToString();
                t.Win = t.Cards.Sum(kv => Outside.TryGetValue(kv.Key, out var o) ? (o.covers(winCard) ? kv.Value * o.pays : 0)
                    : int.Parse(kv.Key) == winCard ? kv.Value * 36 : 0);
                bool auto = t.Win > 0 && autoClaim.TryGetValue(t.User, out bool a) && a;
                double balance = auto ? t.Server.Users.AddBalance(t.User, t.Win) : 0;
                t.Claimed = auto;
                foreach (Client c in Players().Where(p => p.Server == t.Server && p.UserName == t.User))
                {
                    if (t.Win > 0) Reply(c, "ROULETTE_ZERO_WIN", new JsonObject { ["win_amount"] = t.Win, ["ticket_id"] = t.TicketId });
                    else Reply(c, "ROULETTE_ZERO_LOSE", new JsonObject { ["ticket_id"] = t.TicketId });
                    if (auto) Wallet(c, balance);
                }
            }
        }

        // The players still connected to their server.
        List<Client> Players()
        {
            players.RemoveWhere(c => !c.Server.Clients.Contains(c));
            return players.ToList();
        }

        void Broadcast(string en, Func<JsonObject> data)
        {
            foreach (Client c in Players()) Reply(c, en, data());
        }

        static void Wallet(Client c, double chips) => SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = chips });

        static void Reply(Client c, string en, JsonObject data, bool err = false, string msg = null) => SocketLayer.Reply(c, en, data, err, msg);
    }
}
