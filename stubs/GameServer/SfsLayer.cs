// Stand-in game server: the SmartFox side (messages with "sfs"; wire format in stubs/Sfs2X/WireConnection.cs).
using System;
using System.Text.Json.Nodes;
using Sfs2X.Entities.Data;

namespace GameServer
{
    public static class SfsLayer
    {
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
                    c.Room = room;
                    c.Send(new JsonObject { ["sfs"] = "join", ["room"] = room }.ToJsonString());
                    break;
                case "leave":
                    c.Room = null;
                    break;
                case "ext":
                    Console.WriteLine("ext " + (string)msg["cmd"]);
                    break;
            }
        }

        // Sends an extension response: the client raises EXTENSION_RESPONSE with "cmd" and "params".
        public static void SendExt(Client c, string cmd, SFSObject p)
        {
            c.Send(new JsonObject { ["sfs"] = "ext", ["cmd"] = cmd, ["params"] = JsonNode.Parse(p.ToJson()) }.ToJsonString());
        }
    }
}
