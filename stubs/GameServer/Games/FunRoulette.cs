// Stand-in game server: FunRoulette (American wheel, events ROULETTE_*). A player who joins gets a table whose round
// ends every RoundSeconds with START_SPIN and a random number (37 is "00"); a bet is settled at the spin and its win
// waits for CLAIM (or is paid when the player leaves).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class FunRoulette : SocketGame
    {
        public static int RoundSeconds = 60;
        static readonly Random rnd = new Random();
        // The spin's result, 0-37 (tests may fix it).
        public static Func<int> Result = () => rnd.Next(38);

        sealed class Table
        {
            public Timer Clock;
            public DateTime End;
            public int Game = rnd.Next(1000, 9000);
            public Dictionary<string, int> Bet = new Dictionary<string, int>();
            public double Unclaimed;
            public List<string> History = new List<string>();   // "card|game_id", newest first
        }
        readonly Dictionary<Client, Table> tables = new Dictionary<Client, Table>();

        public override string Prefix => "ROULETTE_";

        static string Card(int n) => n == 37 ? "00" : n.ToString();

        public override void Handle(Client c, string en, JsonObject data)
        {
            Table t;
            lock (tables)
            {
                if (!tables.TryGetValue(c, out t) && en == "ROULETTE_GAME_INFO")
                {
                    tables[c] = t = new Table { End = DateTime.UtcNow.AddSeconds(RoundSeconds) };
                    for (int i = 1; i <= 5; i++) t.History.Add(Card(rnd.Next(38)) + "|" + (t.Game - i));
                    t.Clock = new Timer(_ => Spin(c, t), null, RoundSeconds * 1000, RoundSeconds * 1000);
                }
            }
            if (t == null && en.EndsWith("CLOSE_GAME")) SocketLayer.Reply(c, en, new JsonObject { ["Chips"] = c.Server.Users.GetBalance(c.UserName) });
            if (t == null) return;
            var users = c.Server.Users;
            lock (t)
                switch (en)
                {
                    case "ROULETTE_GAME_INFO":
                        var info = new JsonObject
                        {
                            ["game_id"] = t.Game.ToString(),
                            ["timer"] = (int)Math.Ceiling((t.End - DateTime.UtcNow).TotalSeconds),
                            ["total_wallet"] = users.GetBalance(c.UserName),
                            ["win_card"] = t.History[0].Split('|')[0],
                            ["last_win_cards"] = new JsonArray(t.History.Select(h => (JsonNode)h).ToArray())
                        };
                        // The bet already placed in this round, which the client shows again and does not send twice.
                        if (t.Bet.Count > 0)
                            info["lastbet"] = new JsonObject
                            {
                                ["game_id"] = t.Game.ToString(),
                                ["total_bet_amount"] = t.Bet.Values.Sum(),
                                ["bet_details"] = new JsonArray(t.Bet.Select(p => (JsonNode)new JsonObject { ["key"] = p.Key, ["value"] = p.Value }).ToArray())
                            };
                        SocketLayer.Reply(c, en, info);
                        break;
                    case "ROULETTE_PLACE_BET":
                        var bet = ((JsonObject)data["card_details"]).Where(p => (int)p.Value > 0).ToDictionary(p => p.Key, p => (int)p.Value);
                        int stake = bet.Values.Sum();
                        if (stake > users.GetBalance(c.UserName)) { SocketLayer.Reply(c, en, new JsonObject(), true, "Insufficient balance"); break; }
                        foreach (var p in bet) t.Bet[p.Key] = t.Bet.GetValueOrDefault(p.Key) + p.Value;
                        double left = users.AddBalance(c.UserName, -stake);
                        SocketLayer.Reply(c, en, new JsonObject { ["ticket_id"] = t.Game + "-" + c.Id });
                        SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = left });
                        break;
                    case "ROULETTE_CLAIM":
                        users.AddBalance(c.UserName, t.Unclaimed);
                        t.Unclaimed = 0;
                        SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = users.GetBalance(c.UserName) });
                        SocketLayer.Reply(c, en, new JsonObject());
                        break;
                    case "ROULETTE_CLOSE_GAME":
                        Leave(c, t);
                        SocketLayer.Reply(c, en, new JsonObject { ["Chips"] = users.GetBalance(c.UserName) });
                        break;
                    default: Console.WriteLine("no handler for " + en); break;
                }
        }

        // The player leaves: the clock stops, an unspun bet is given back and an unclaimed win paid.
        void Leave(Client c, Table t)
        {
            lock (tables) tables.Remove(c);
            t.Clock.Dispose();
            c.Server.Users.AddBalance(c.UserName, t.Bet.Values.Sum() + t.Unclaimed);
            t.Bet.Clear();
            t.Unclaimed = 0;
        }

        // The round's end: the result, the bet settled (a slot covering k numbers pays 36/k times its stake, the
        // five-number slot 7 times), then the next round.
        void Spin(Client c, Table t)
        {
            lock (t)
            {
                lock (tables) if (!tables.TryGetValue(c, out Table now) || now != t) return;
                int n = Result();
                double win = t.Bet.Where(p => p.Key.Split('-').Contains(Card(n)))
                                  .Sum(p => p.Value * (p.Key.Split('-').Length == 5 ? 7 : 36 / p.Key.Split('-').Length));
                bool played = t.Bet.Count > 0;
                t.Bet.Clear();
                t.Unclaimed += win;
                t.History.Insert(0, Card(n) + "|" + t.Game);
                t.History.RemoveAt(5);
                t.Game++;
                t.End = DateTime.UtcNow.AddSeconds(RoundSeconds);
                SocketLayer.Reply(c, "ROULETTE_START_SPIN", new JsonObject { ["win_card"] = Card(n) });
                if (played) SocketLayer.Reply(c, win > 0 ? "ROULETTE_WIN" : "ROULETTE_LOSE", win > 0 ? new JsonObject { ["win_amount"] = win } : new JsonObject());
                SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = c.Server.Users.GetBalance(c.UserName) });
                if (!c.Server.Clients.Contains(c)) Leave(c, t);   // the connection is gone
            }
        }
    }
}
