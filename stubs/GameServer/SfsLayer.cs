// Stand-in game server: the SmartFox side (messages with "sfs"; wire format in stubs/Sfs2X/WireConnection.cs).
using System;
using System.Text.Json.Nodes;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public static class SfsLayer
    {
        static readonly SfsGame[] Games = Array.ConvertAll(
            Array.FindAll(typeof(SfsGame).Assembly.GetTypes(), t => t.IsSubclassOf(typeof(SfsGame)) && !t.IsAbstract),
            t => (SfsGame)Activator.CreateInstance(t));

        public static void Handle(Client c, JsonObject msg)
        {
            switch ((string)msg["sfs"])
            {
                case "login":
                    string user = (string)msg["user"];
                    if (c.Server.Users.Check(user, (string)msg["pass"]))
                    {
                        c.UserName = user;
                        c.Send(new JsonObject { ["sfs"] = "login", ["ok"] = true }.ToJsonString());
                    }
                    else c.Send(new JsonObject { ["sfs"] = "login", ["ok"] = false, ["error"] = "Invalid user name or password" }.ToJsonString());
                    break;
                case "join":
                    string room = (string)msg["room"];
                    if (c.UserName == null)
                    {
                        c.Send(new JsonObject { ["sfs"] = "join", ["room"] = room, ["error"] = "Not logged in" }.ToJsonString());
                        break;
                    }
                    if (c.Room != null && c.Room != room) Left(c);
                    c.Room = room;
                    c.Send(new JsonObject { ["sfs"] = "join", ["room"] = room }.ToJsonString());
                    Array.Find(Games, g => Array.IndexOf(g.Rooms, room) >= 0)?.Joined(c);
                    break;
                case "leave":
                    if (c.Room != null) Left(c);
                    c.Room = null;
                    break;
                case "ext":
                    string cmd = (string)msg["cmd"];
                    SFSObject p = msg["params"] is JsonObject o ? SFSObject.NewFromJsonData(o.ToJsonString()) : new SFSObject();
                    if (c.UserName == null) { Console.WriteLine("not logged in: " + cmd); break; }
                    if (cmd == "getchips" || cmd == "refreshChips")
                    {
                        SFSObject chips = new SFSObject();
                        chips.PutDouble("refreshAmount", c.Server.Users.TakeTopUps(c.UserName));
                        chips.PutDouble("realchips", c.Server.Users.GetBalance(c.UserName));
                        SendExt(c, "refreshChips", chips);
                        break;
                    }
                    string target = (string)msg["room"] ?? c.Room;
                    // A scene asks as it loads, before its join is answered: the request then names the room it left, so the room joined decides.
                    SfsGame game = Array.Find(Games, g => Array.IndexOf(g.Rooms, c.Room) >= 0) ?? Array.Find(Games, g => Array.IndexOf(g.Rooms, target) >= 0);
                    if (game == null) Console.WriteLine("no game for room " + target + ": " + cmd);
                    else game.Handle(c, cmd, p);
                    break;
            }
        }

        // Tells the player it left its room.
        static void Left(Client c) => c.Send(new JsonObject { ["sfs"] = "leave", ["room"] = c.Room }.ToJsonString());

        // Sends an extension response: the client raises EXTENSION_RESPONSE with "cmd" and "params".
        public static void SendExt(Client c, string cmd, SFSObject p)
        {
            c.Send(new JsonObject { ["sfs"] = "ext", ["cmd"] = cmd, ["params"] = JsonNode.Parse(p.ToJson()) }.ToJsonString());
        }
    }
}
