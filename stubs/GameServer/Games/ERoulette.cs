// Stand-in game server: the European roulette table (scene "ERoulette", NERGameLogic), events ROULETTE_EUROPEAN_*.
// A bet's key lists the numbers it covers ("17", "17-20", "2-5-1-4", ...); it pays stake * 36 / count (stake included).
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;

namespace GameServer
{
    public sealed class ERoulette : SocketGame
    {
        // The wheel; a test may seed it to know the next results.
        public static Random Random = new Random();
        static long ticket;

        public override string Prefix => "ROULETTE_EUROPEAN_";

        public override void Handle(Client c, string en, JsonObject data)
        {
            Users users = c.Server.Users;
            switch (en)
            {
                case "ROULETTE_EUROPEAN_GAME_INFO":
                    SocketLayer.Reply(c, en, new JsonObject { ["total_wallet"] = users.GetBalance(c.UserName) });
                    return;
                case "ROULETTE_EUROPEAN_CLOSE_GAME":
                    SocketLayer.Reply(c, en, new JsonObject());
                    return;
                case "ROULETTE_EUROPEAN_PLACE_BET":
                    var bets = (data["card_details"] as JsonObject ?? new JsonObject()).Select(kv => (numbers: kv.Key.Split('-'), amount: (double)kv.Value)).ToList();
                    double stake = bets.Sum(b => b.amount);
                    if (stake <= 0 || stake > users.GetBalance(c.UserName))
                    {
                        SocketLayer.Reply(c, en, new JsonObject(), true);
                        return;
                    }
                    int result;
                    lock (typeof(ERoulette)) result = Random.Next(37);
                    double win = bets.Where(b => b.numbers.Contains(result.ToString())).Sum(b => b.amount * 36 / b.numbers.Length);
                    double balance = users.AddBalance(c.UserName, win - stake);
                    SocketLayer.Reply(c, en, new JsonObject
                    {
                        ["ticket_id"] = Interlocked.Increment(ref ticket).ToString(),
                        ["result_card"] = result,
                        ["total_win_amount"] = Math.Round(win, 2)
                    });
                    SocketLayer.Reply(c, "UPDATED_WALLET", new JsonObject { ["chips"] = balance });
                    return;
            }
        }
    }
}
