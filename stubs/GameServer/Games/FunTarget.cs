// Stand-in game server: FunTarget (a wheel of digits 0-9, events SINGLE_CHANCE_3D_ONE_*). A player who joins gets a
// table whose round ends every RoundSeconds with START_SPIN, a random digit and a reward (1 doubles the win); a bet is
// settled at the spin and its win waits for CLAIM (or is paid when the player leaves).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class FunTarget : SocketGame
    {
        public static int RoundSeconds = 60;
        static readonly Random rnd = new Random();
        // The spin's digit and reward (tests may fix them).
        public static Func<(int card, int reward)> Result = () => (rnd.Next(10), rnd.Next(10) == 0 ? 1 : 0);

        sealed class Table
        {
            public Timer Clock;
            public DateTime End;
            public int Game = rnd.Next(1000, 9000);
            public int[] Bet = new int[10];
            public double Unclaimed;
            public List<string> History = new List<string>();   // "digit|reward", newest first
        }
        readonly Dictionary<Client, Table> tables = new Dictionary<Client, Table>();

        public override string Prefix => "SINGLE_CHANCE_3D_ONE_";

        public override void Handle(Client c, string en, JsonObject data)
        {
            Table t;
            lock (tables)
            {
                if (!tables.TryGetValue(c, out t) && en == "SINGLE_CHANCE_3D_ONE_GAME_INFO")
                {
                    tables[c] = t = new Table { End = DateTime.UtcNow.AddSeconds(RoundSeconds) };
                    for (int i = 0; i < 10; i++) t.History.Add(rnd.Next(10) + "|0");
                    t.Clock = new Timer(_ => Spin(c, t), null, RoundSeconds * 1000, RoundSeconds * 1000);
                }
            }
            if (t == null && en.EndsWith("CLOSE_GAME")) SocketLayer.Reply(c, en, new JsonObject { ["Chips"] = c.Server.Users.GetBalance(c.UserName) });
            if (t == null) return;
            var users = c.Server.Users;
            lock (t)
                switch (en)
                {
                    case "SINGLE_CHANCE_3D_ONE_GAME_INFO":
                        var info = new JsonObject
                        {
                            ["game_id"] = t.Game.ToString(),
                            ["timer"] = (int)Math.Ceiling((t.End - DateTime.UtcNow).TotalSeconds),
                            ["total_wallet"] = users.GetBalance(c.UserName),
                            ["win_card"] = t.History[0],
                            ["last_win_cards"] = new JsonArray(t.History.Select(h => (JsonNode)h).ToArray())
                        };
                        // The bet already placed in this round, which the client shows again and does not send twice.
                        if (t.Bet.Sum() > 0)
                        {
                            info["user_total_bet"] = t.Bet.Sum();
                            info["lastbet"] = new JsonObject
                            {
                                ["game_id"] = t.Game.ToString(),
                                ["card_details"] = new JsonObject(Enumerable.Range(0, 10).Select(d => KeyValuePair.Create(d.ToString(), (JsonNode)t.Bet[d])))
                            };
                        }
                        SocketLayer.Reply(c, en, info);
                        break;
                    case "SINGLE_CHANCE_3D_ONE_PLACE_BET":
                        var bet = (JsonObject)data["card_details"];
                        int[] stakes = Enumerable.Range(0, 10).Select(d => (int?)bet[d.ToString()] ?? 0).ToArray();
                        if (stakes.Sum() > users.GetBalance(c.UserName)) { SocketLayer.Reply(c, en, new JsonObject(), true, "Insufficient balance"); break; }
                        for (int d = 0; d < 10; d++) t.Bet[d] += stakes[d];
                        double left = users.AddBalance(c.UserName, -stakes.Sum());
                        SocketLayer.Reply(c, en, new JsonObject { ["ticket_id"] = t.Game + "-" + c.Id });
                        SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = left });
                        break;
                    case "SINGLE_CHANCE_3D_ONE_CLAIM":
                        users.AddBalance(c.UserName, t.Unclaimed);
                        t.Unclaimed = 0;
                        SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = users.GetBalance(c.UserName) });
                        SocketLayer.Reply(c, en, new JsonObject());
                        break;
                    case "SINGLE_CHANCE_3D_ONE_CLOSE_GAME":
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
            c.Server.Users.AddBalance(c.UserName, t.Bet.Sum() + t.Unclaimed);
            Array.Clear(t.Bet);
            t.Unclaimed = 0;
        }

        // The round's end: the result, the bet settled (the stake on the digit 9 times, twice that with reward 1),
        // then the next round.
        void Spin(Client c, Table t)
        {
            lock (t)
            {
                lock (tables) if (!tables.TryGetValue(c, out Table now) || now != t) return;
                var (n, reward) = Result();
                double win = t.Bet[n] * 9 * (reward == 1 ? 2 : 1);
                bool played = t.Bet.Sum() > 0;
                Array.Clear(t.Bet);
                t.Unclaimed += win;
                t.History.Insert(0, n + "|" + reward);
                t.History.RemoveAt(10);
                t.Game++;
                t.End = DateTime.UtcNow.AddSeconds(RoundSeconds);
                SocketLayer.Reply(c, "SINGLE_CHANCE_3D_ONE_START_SPIN", new JsonObject { ["win_card"] = n, ["reward"] = reward });
                if (played) SocketLayer.Reply(c, win > 0 ? "SINGLE_CHANCE_3D_ONE_WIN" : "SINGLE_CHANCE_3D_ONE_LOSE", win > 0 ? new JsonObject { ["win_amount"] = win } : new JsonObject());
                SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = c.Server.Users.GetBalance(c.UserName) });
                if (!c.Server.Clients.Contains(c)) Leave(c, t);   // the connection is gone
            }
        }
    }
}
