// Stand-in game server: the program's own socket protocol (messages {"en":NAME,"data":...}; replies carry "en", "data" and, where the client reads them, "err" and "msg").
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace GameServer
{
    public static class SocketLayer
    {
        // Game handlers by event-name prefix, most specific first (as the client routes them).
        static readonly List<(string prefix, Action<Client, string, JsonObject> handle)> games = new List<(string, Action<Client, string, JsonObject>)>();
        internal static void AddGames()
        {
            lock (games)
            {
                if (games.Count > 0) return;
                foreach (Type t in typeof(SocketGame).Assembly.GetTypes())
                    if (t.IsSubclassOf(typeof(SocketGame)) && !t.IsAbstract)
                    {
                        var g = (SocketGame)Activator.CreateInstance(t);
                        games.Add((g.Prefix, g.Handle));
                    }
                games.Sort((a, b) => b.prefix.Length.CompareTo(a.prefix.Length));
            }
        }

        public static void Handle(Client c, JsonObject msg)
        {
            string en = (string)msg["en"];
            JsonObject data = msg["data"] as JsonObject ?? new JsonObject();
            switch (en)
            {
                case "AppLunchDetails":
                    string user = (string)data["user_name"], pass = (string)data["password"];
                    if (!c.Server.Users.Check(user, pass))
                    {
                        Reply(c, en, new JsonObject(), true, "Invalid username or password");
                        return;
                    }
                    c.UserName = user;
                    Reply(c, en, new JsonObject
                    {
                        ["user_name"] = user,
                        ["password"] = pass,
                        ["_id"] = c.Server.Users.Id(user),
                        ["chips"] = c.Server.Users.GetBalance(user),
                        ["game_winning"] = 0.0
                    });
                    return;
                case "hb":
                    Reply(c, en, new JsonObject());
                    return;
                case "ResetPassword":
                    if (c.UserName == null) { Reply(c, en, new JsonObject { ["code"] = 501 }, true, "Not logged in"); return; }
                    if (!c.Server.Users.Check(c.UserName, (string)data["Old_password"])) { Reply(c, en, new JsonObject { ["code"] = 42 }, true, "Invalid Old Password"); return; }
                    c.Server.Users.SetPassword(c.UserName, (string)data["New_password"]);
                    Reply(c, en, new JsonObject { ["code"] = 1 }, false, "Password updated");
                    return;
            }
            if (c.UserName == null) { Console.WriteLine("not logged in: " + en); return; }
            lock (games)
                foreach (var g in games)
                    if (en.StartsWith(g.prefix))
                    {
                        g.handle(c, en, data);
                        return;
                    }
            Console.WriteLine("no handler for " + en);
        }

        public static void Reply(Client c, string en, JsonNode data, bool err = false, string msg = null)
        {
            var o = new JsonObject { ["en"] = en, ["data"] = data, ["err"] = err };
            if (msg != null) o["msg"] = msg;
            c.Send(o.ToJsonString());
        }

        // Sends an event to every connection of a logged-in player (the pushes UPDATED_WALLET, OSR, USER_BLOCK).
        public static int Push(Server server, string user, string en, JsonObject data)
        {
            int n = 0;
            foreach (Client c in server.Clients)
                if (c.UserName == user) { Reply(c, en, data.DeepClone()); n++; }
            return n;
        }
    }
}
