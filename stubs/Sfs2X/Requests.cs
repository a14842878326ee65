// Stand-in for Sfs2X.Requests: each request is the JSON message it puts on the wire (see WireConnection.cs), written for this project.
using System.Text.Json.Nodes;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;

namespace Sfs2X.Requests
{
    public abstract class BaseRequest
    {
        internal abstract JsonObject Message();
    }

    public class LoginRequest : BaseRequest
    {
        readonly string user, pass, zone;
        /// <summary>
        /// This stub puts the password on the wire exactly as given, while the SmartFoxServer 2X
        /// client hashes it with the session token before sending it.
        /// </summary>
        public LoginRequest(string userName, string password, string zoneName) { user = userName; pass = password; zone = zoneName; }
        internal override JsonObject Message() => new JsonObject { ["sfs"] = "login", ["user"] = user, ["pass"] = pass, ["zone"] = zone };
    }

    public class JoinRoomRequest : BaseRequest
    {
        readonly string room;
        public JoinRoomRequest(string roomName) { room = roomName; }
        internal override JsonObject Message() => new JsonObject { ["sfs"] = "join", ["room"] = room };
    }

    public class LeaveRoomRequest : BaseRequest
    {
        internal override JsonObject Message() => new JsonObject { ["sfs"] = "leave" };
    }

    public class ExtensionRequest : BaseRequest
    {
        readonly string cmd;
        readonly ISFSObject parameters;
        readonly Room room;

        public ExtensionRequest(string extCmd, ISFSObject parameters) : this(extCmd, parameters, null) { }

        public ExtensionRequest(string extCmd, ISFSObject parameters, Room room)
        {
            cmd = extCmd;
            this.parameters = parameters ?? new SFSObject();
            this.room = room;
        }

        internal override JsonObject Message() => new JsonObject
        {
            ["sfs"] = "ext", ["cmd"] = cmd, ["room"] = room?.Name, ["params"] = ((SFSObject)parameters).ToNode()
        };
    }
}
