// Stand-in for Sfs2X.Core (SFSEvent, BaseEvent, EventListenerDelegate): only what the scripts and the connection use, written for this project.
using System.Collections.Generic;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public string Type { get; }
        public IDictionary<string, object> Params { get; }

        public BaseEvent(string type, IDictionary<string, object> args)
        {
            Type = type;
            Params = args ?? new Dictionary<string, object>();
        }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";              // Params: "success" (bool), "errorMessage" on failure
        public const string CONNECTION_LOST = "connectionLost";     // Params: "reason" ("manual" after Disconnect, else "unknown")
        public const string LOGIN = "login";
        public const string LOGIN_ERROR = "loginError";             // Params: "errorMessage"
        public const string ROOM_JOIN = "roomJoin";                 // Params: "room" (Room)
        public const string ROOM_JOIN_ERROR = "roomJoinError";      // Params: "errorMessage"
        public const string USER_EXIT_ROOM = "userExitRoom";        // Params: "room" (Room), the room the player left
        public const string EXTENSION_RESPONSE = "extensionResponse"; // Params: "cmd" (string), "params" (SFSObject)

        public SFSEvent(string type, IDictionary<string, object> args) : base(type, args) { }
    }
}
