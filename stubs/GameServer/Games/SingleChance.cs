// Stand-in game server: the 0-9 wheel of scene "SingleChance" (events SINGLE_CHANCE_TWO_*), one spin per bet.
// PLACE_BET {card_details: {number: stake}} takes the stakes and draws a number and a bonus (reward: 0 N, 1 2X, 2 3X);
// a number bet wins 9 x stake x 1/2/3. The reply is START_SPIN {err: true, ticket_id, win_card, reward, win_amount,
// total_wallet (the balance after the spin)}, or {err: false, msg} when refused. CLOSE_GAME is answered with GAME_INFO
// {total_wallet}, the balance the player leaves with, then in kind.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class SingleChance : SocketGame
    {
        // Tests may replace Rng, which draws the number, then the bonus.
        public static Random Rng = new Random();
        int tickets;

        public override string Prefix => "SINGLE_CHANCE_TWO_";

        public override void Handle(Client c, string en, JsonObject data)
        {
            Users users = c.Server.Users;
            if (en == "SINGLE_CHANCE_TWO_CLOSE_GAME")
            {
                SocketLayer.Reply(c, "SINGLE_CHANCE_TWO_GAME_INFO", new JsonObject { ["total_wallet"] = users.GetBalance(c.UserName) });
                SocketLayer.Reply(c, en, new JsonObject());
                return;
            }
            if (en != "SINGLE_CHANCE_TWO_PLACE_BET") { Console.WriteLine("no handler for " + en); return; }
            const string reply = "SINGLE_CHANCE_TWO_START_SPIN";
            var stakes = new Dictionary<int, double>();
            foreach (var kv in data?["card_details"] as JsonObject ?? new JsonObject())
                if (int.TryParse(kv.Key, out int n) && n >= 0 && n <= 9 && (double)kv.Value > 0) stakes[n] = (double)kv.Value;
            double total = stakes.Values.Sum();
            string why = stakes.Count == 0 ? "Invalid bet" : total > users.GetBalance(c.UserName) ? "Insufficient balance" : null;
            if (why != null) { SocketLayer.Reply(c, reply, new JsonObject { ["err"] = false, ["msg"] = why }); return; }
            int card, reward;
            lock (Rng) { card = Rng.Next(10); reward = Rng.Next(3); }
            double win = stakes.GetValueOrDefault(card) * 9 * (reward + 1);
            users.AddBalance(c.UserName, win - total);
            SocketLayer.Reply(c, reply, new JsonObject
            {
                ["err"] = true, ["ticket_id"] = "SC2" + Interlocked.Increment(ref tickets).ToString("D6"), ["win_card"] = card,
                ["reward"] = reward, ["win_amount"] = win, ["total_wallet"] = users.GetBalance(c.UserName)
            });
        }
    }
}
