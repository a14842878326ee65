// Stand-in for Sfs2X.SmartFox: a real TCP client of the stand-in server (wire format in WireConnection.cs), events raised on the main thread; written for this project.
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Threading;
using Sfs2X.Bitswarm;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using UnityEngine;

namespace Sfs2X
{
    public class SmartFox
    {
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        volatile WireConnection conn;
        volatile bool manualClose;

        public bool IsConnected { get; private set; }
        public Room LastJoinedRoom { get; private set; }

        public void AddEventListener(string eventType, EventListenerDelegate listener)
        {
            if (!listeners.TryGetValue(eventType, out List<EventListenerDelegate> list))
                listeners[eventType] = list = new List<EventListenerDelegate>();
            list.Add(listener);
        }

        public void RemoveEventListener(string eventType, EventListenerDelegate listener)
        {
            if (listeners.TryGetValue(eventType, out List<EventListenerDelegate> list)) list.Remove(listener);
        }

        // Connects on a background thread; CONNECTION (then CONNECTION_LOST when it ends) follows on the main thread.
        public void Connect(string host, int port)
        {
            manualClose = false;
            new Thread(() => Run(host, port)) { IsBackground = true, Name = "Sfs2X reader" }.Start();
        }

        public void Disconnect()
        {
            manualClose = true;
            conn?.Dispose();
        }

        public void Send(BaseRequest request)
        {
            if (request is LeaveRoomRequest) LastJoinedRoom = null;
            WireConnection c = conn;
            if (c == null) return;
            try { c.Send(request.Message()); }
            catch (Exception) { }   // a broken connection is reported by the reader as CONNECTION_LOST
        }

        void Run(string host, int port)
        {
            WireConnection c;
            try { c = WireConnection.Open(host, port); }
            catch (Exception e)
            {
                EngineLoop.Post(() => Raise(SFSEvent.CONNECTION, "success", false, "errorMessage", e.Message));
                return;
            }
            conn = c;
            EngineLoop.Post(() => { IsConnected = true; Raise(SFSEvent.CONNECTION, "success", true); });
            string line;
            while ((line = c.ReceiveLine()) != null)
            {
                JsonObject msg = JsonNode.Parse(line).AsObject();
                EngineLoop.Post(() => Handle(msg));
            }
            c.Dispose();
            conn = null;
            string reason = manualClose ? "manual" : "unknown";
            EngineLoop.Post(() =>
            {
                IsConnected = false;
                LastJoinedRoom = null;
                Raise(SFSEvent.CONNECTION_LOST, "reason", reason);
            });
        }

        void Handle(JsonObject msg)
        {
            // Only these four message kinds become events, so other events the real Sfs2X client
            // raises, such as PUBLIC_MESSAGE or USER_ENTER_ROOM, never fire here, and any other
            // "sfs" value is silently dropped.
            switch ((string)msg["sfs"])
            {
                case "login":
                    if ((bool)msg["ok"]) Raise(SFSEvent.LOGIN);
                    else Raise(SFSEvent.LOGIN_ERROR, "errorMessage", (string)msg["error"]);
                    break;
                case "join":
                    if (msg["error"] != null) { Raise(SFSEvent.ROOM_JOIN_ERROR, "errorMessage", (string)msg["error"]); break; }
                    LastJoinedRoom = new Room((string)msg["room"]);
                    Raise(SFSEvent.ROOM_JOIN, "room", LastJoinedRoom);
                    break;
                case "leave":
                    Raise(SFSEvent.USER_EXIT_ROOM, "room", new Room((string)msg["room"]));
                    break;
                case "ext":
                    SFSObject p = msg["params"] is JsonObject o ? SFSObject.FromNode(o) : new SFSObject();
                    Raise(SFSEvent.EXTENSION_RESPONSE, "cmd", (string)msg["cmd"], "params", p);
                    break;
            }
        }

        void Raise(string type, params object[] keyValues)
        {
            Dictionary<string, object> args = new Dictionary<string, object>();
            for (int i = 0; i < keyValues.Length; i += 2) args[(string)keyValues[i]] = keyValues[i + 1];
            if (!listeners.TryGetValue(type, out List<EventListenerDelegate> list)) return;
            SFSEvent evt = new SFSEvent(type, args);
            foreach (EventListenerDelegate l in list.ToArray()) l(evt);
        }
    }
}
