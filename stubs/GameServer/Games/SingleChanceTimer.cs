// Stand-in game server: the 0-9 wheel of scene "SingleChanceTimer" (events SINGLE_CHANCE_THREE_*). Each player who
// joins (GAME_INFO) gets rounds of RoundSeconds: the stakes (PLACE_BET) come in before the round ends, then START_SPIN
// gives the number and its bonus (0 N, 1 2X, 2 3X), and each bettor gets WIN (9 x stake on the number x 1/2/3) or LOSS
// and UPDATED_WALLET. GAME_INFO's timer and TIMER_INFO (a bare int) are the seconds left; the client's round is 40 s
// and it counts 40 - timer as elapsed, so they are kept from 1 to 38.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class SingleChanceTimer : SocketGame
    {
        // The round's length in seconds; tests shorten it. Rng draws the results; tests may replace it.
        public static int RoundSeconds = 40;
        public static Random Rng = new Random();

        sealed class Round
        {
            public Timer Timer;
            public DateTime End;
            public Dictionary<int, double> Bets = new Dictionary<int, double>();
        }

        readonly Dictionary<Client, Round> rounds = new Dictionary<Client, Round>();
        // Each server's last results, newest first, as "number|bonus".
        readonly ConditionalWeakTable<Server, List<string>> history = new ConditionalWeakTable<Server, List<string>>();
        int tickets;

        public override string Prefix => "SINGLE_CHANCE_THREE_";

        public override void Handle(Client c, string en, JsonObject data)
        {
            lock (rounds)
            {
                rounds.TryGetValue(c, out Round r);
                switch (en)
                {
                    case "SINGLE_CHANCE_THREE_GAME_INFO":
                        if (r == null)
                        {
                            rounds[c] = r = new Round { End = DateTime.UtcNow.AddSeconds(RoundSeconds) };
                            r.Timer = new Timer(_ => Spin(c), null, RoundSeconds * 1000, RoundSeconds * 1000);
                        }
                        SocketLayer.Reply(c, en, new JsonObject
                        {
                            ["total_wallet"] = c.Server.Users.GetBalance(c.UserName),
                            ["timer"] = Left(r),
                            ["last_win_cards"] = new JsonArray(history.GetOrCreateValue(c.Server).Select(s => (JsonNode)s).ToArray())
                        });
                        break;
                    case "SINGLE_CHANCE_THREE_TIMER_INFO":
                        if (r != null) SocketLayer.Reply(c, en, Left(r));
                        break;
                    case "SINGLE_CHANCE_THREE_PLACE_BET":
                        // data.err true takes the stake (the client reads ticket_id then); false refuses it with a comment.
                        var stakes = new Dictionary<int, double>();
                        foreach (var kv in data["card_details"] as JsonObject ?? new JsonObject())
                            if (int.TryParse(kv.Key, out int n) && n >= 0 && n <= 9 && (double)kv.Value > 0) stakes[n] = (double)kv.Value;
                        double total = stakes.Values.Sum();
                        string why = r == null ? "Request Arrived At Invalid Time" : stakes.Count == 0 ? "Invalid bet"
                            : total > c.Server.Users.GetBalance(c.UserName) ? "Insufficient balance" : null;
                        if (why != null) { SocketLayer.Reply(c, en, new JsonObject { ["err"] = false, ["comment"] = why }); break; }
                        c.Server.Users.AddBalance(c.UserName, -total);
                        foreach (var kv in stakes) r.Bets[kv.Key] = r.Bets.GetValueOrDefault(kv.Key) + kv.Value;
                        SocketLayer.Reply(c, en, new JsonObject { ["err"] = true, ["ticket_id"] = "SC" + Interlocked.Increment(ref tickets).ToString("D6") });
                        break;
                    case "SINGLE_CHANCE_THREE_CLOSE_GAME":
                        if (r != null) { r.Timer.Dispose(); rounds.Remove(c); }
                        SocketLayer.Reply(c, en, new JsonObject());
                        break;
                    default: Console.WriteLine("no handler for " + en); break;
                }
            }
        }

        static int Left(Round r) => Math.Clamp((int)Math.Ceiling((r.End - DateTime.UtcNow).TotalSeconds), 1, 38);

        // The end of a round: the result to the player, the win or loss to a bettor, then the next round.
        void Spin(Client c)
        {
            lock (rounds)
            {
                if (!rounds.TryGetValue(c, out Round r)) return;
                if (!c.Server.Clients.Contains(c)) { r.Timer.Dispose(); rounds.Remove(c); return; }
                int card = Rng.Next(10), reward = Rng.Next(3);
                var last = history.GetOrCreateValue(c.Server);
                last.Insert(0, card + "|" + reward);
                if (last.Count > 10) last.RemoveAt(10);
                SocketLayer.Reply(c, "SINGLE_CHANCE_THREE_START_SPIN", new JsonObject { ["win_card"] = card, ["reward"] = reward });
                if (r.Bets.Count > 0)
                {
                    double win = r.Bets.GetValueOrDefault(card) * 9 * (reward + 1);
                    if (win > 0) SocketLayer.Reply(c, "SINGLE_CHANCE_THREE_WIN", new JsonObject { ["win_amount"] = win });
                    else SocketLayer.Reply(c, "SINGLE_CHANCE_THREE_LOSS", new JsonObject());
                    SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = c.Server.Users.AddBalance(c.UserName, win) });
                }
                r.Bets.Clear();
                r.End = DateTime.UtcNow.AddSeconds(RoundSeconds);
            }
        }
    }
}
