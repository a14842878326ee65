// Stand-in game server: Lucky 36 Timer (ROULETTE_ZERO_3D_TWO_*, 60 s of betting in a 69 s cycle) and Lucky 36 mini
// Timer (ROULETTE_ZERO_3D_ONE_*, 40 s in 49 s), wheel 0-37 (37 = "00"). Each player's table clock starts at GAME_INFO
// with JoinTimer seconds of betting left; the spin comes as betting closes. A bet key lists the numbers
// it covers ("17", "1-3-5-...") and pays stake*36/count when the result is among them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public class ERouletteTimerGame : SocketGame
    {
        public static int JoinTimer = 60;    // seconds of betting left when a player joins (tests start near the close)
        public override string Prefix => "ROULETTE_ZERO_3D_TWO_";
        protected virtual int Betting => 60;
        protected virtual int Cycle => 69;
        protected virtual int Join => JoinTimer;

        sealed class Table { public DateTime Start; public Timer Spin; public Dictionary<string, double> Bets = new Dictionary<string, double>(); public int Ticket; }
        readonly Dictionary<Client, Table> tables = new Dictionary<Client, Table>();
        readonly Dictionary<Server, List<int>> results = new Dictionary<Server, List<int>>();   // the table's last numbers, newest first

        List<int> Last(Client c) => results.TryGetValue(c.Server, out var l) ? l : results[c.Server] = new List<int>();
        double Elapsed(Table t) => (DateTime.UtcNow - t.Start).TotalSeconds % Cycle;
        int SecondsLeft(Table t) => Betting - (int)Elapsed(t);

        public override void Handle(Client c, string en, JsonObject data)
        {
            string ev = en.Substring(Prefix.Length);
            lock (tables)
            {
                tables.TryGetValue(c, out Table t);
                switch (ev)
                {
                    case "GAME_INFO":
                        if (t == null)
                        {
                            t = tables[c] = new Table { Start = DateTime.UtcNow.AddSeconds(Join - Betting) };
                            double first = Betting - Elapsed(t);
                            t.Spin = new Timer(_ => Spin(c), null, TimeSpan.FromSeconds(first < 0 ? first + Cycle : first), TimeSpan.FromSeconds(Cycle));
                        }
                        SocketLayer.Reply(c, en, new JsonObject
                        {
                            ["total_wallet"] = c.Server.Users.GetBalance(c.UserName),
                            ["timer"] = SecondsLeft(t),
                            ["last_win_cards"] = new JsonArray(Last(c).Select(n => (JsonNode)n.ToString()).ToArray())
                        });
                        return;
                    case "TIMER_INFO":
                        if (t != null) SocketLayer.Reply(c, en, JsonValue.Create(SecondsLeft(t)));
                        return;
                    case "PLACE_BET":
                        var stakes = (data["card_details"] as JsonObject ?? new JsonObject()).Select(p => (p.Key, (double)p.Value)).ToList();
                        double total = stakes.Sum(s => s.Item2);
                        if (t == null || Elapsed(t) >= Betting || total <= 0 || total > c.Server.Users.GetBalance(c.UserName))
                        {
                            SocketLayer.Reply(c, en, new JsonObject { ["err"] = true }, true, "Bet refused");
                            return;
                        }
                        c.Server.Users.AddBalance(c.UserName, -total);
                        foreach (var (key, stake) in stakes) t.Bets[key] = t.Bets.GetValueOrDefault(key) + stake;
                        SocketLayer.Reply(c, en, new JsonObject { ["ticket_id"] = "T" + c.Id + "-" + ++t.Ticket });
                        return;
                    case "CLOSE_GAME":
                        if (t != null) { t.Spin.Dispose(); tables.Remove(c); }
                        SocketLayer.Reply(c, en, new JsonObject());
                        return;
                }
            }
        }

        // The round's result: START_SPIN, then WIN or LOSE to a player who bet, then the settled wallet.
        void Spin(Client c)
        {
            lock (tables)
            {
                if (!tables.TryGetValue(c, out Table t)) return;
                if (!c.Server.Clients.Contains(c)) { t.Spin.Dispose(); tables.Remove(c); return; }
                int result = Random.Shared.Next(38);
                Last(c).Insert(0, result);
                if (Last(c).Count > 15) Last(c).RemoveAt(15);
                SocketLayer.Reply(c, Prefix + "START_SPIN", new JsonObject { ["win_card"] = result });
                if (t.Bets.Count > 0)
                {
                    double win = t.Bets.Where(b => b.Key.Split('-').Contains(result.ToString())).Sum(b => b.Value * 36 / b.Key.Split('-').Length);
                    t.Bets.Clear();
                    c.Server.Users.AddBalance(c.UserName, win);
                    if (win > 0) SocketLayer.Reply(c, Prefix + "WIN", new JsonObject { ["win_amount"] = win });
                    else SocketLayer.Reply(c, Prefix + "LOSE", new JsonObject());
                }
                SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = c.Server.Users.GetBalance(c.UserName) });
            }
        }
    }

    public class ERouletteMiniTimerGame : ERouletteTimerGame
    {
        public static new int JoinTimer = 40;
        public override string Prefix => "ROULETTE_ZERO_3D_ONE_";
        protected override int Betting => 40;
        protected override int Cycle => 49;
        protected override int Join => JoinTimer;
    }
}
