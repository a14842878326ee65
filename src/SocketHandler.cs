using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

/// <summary>
/// The one connection to the game server. Messages are JSON objects, one a line, as
/// SocketEventManager builds them; every reply is handed to SocketEventReceiver on the main thread.
/// A heartbeat ("hb") goes out every few seconds; a connection that drops, or whose heartbeat is not
/// answered, is opened again and the player logged in again (SocketEventReceiver.AfterBackGround).
/// Sits first on the persistent root that also holds SocketEventManager, SocketEventReceiver, GS
/// and Casino_Config.
/// </summary>
public class SocketHandler : MonoBehaviour
{
    public static SocketHandler Inst;

    // The server's address: a setting, this machine by default.
    public string serverHost = "127.0.0.1";
    public int serverPort = 9933;
    public float heartbeatInterval = 5f;
    public float reconnectDelay = 2f;

    public bool socketopen;
    public SocketState _socketState = SocketState.Closed;
    public bool isPongReceived;

    TcpClient client;
    StreamWriter writer;
    readonly ConcurrentQueue<string> received = new ConcurrentQueue<string>();
    volatile bool connected, dropped;
    bool manualClose;
    int connection;

    void Awake()
    {
        if (Inst != null && Inst != this)
        {
            // The scene was entered again: the kept root already does this work.
            DestroyImmediate(gameObject);
            return;
        }
        Inst = this;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        CheckAndReconnectSocket();
        StartCoroutine(Heartbeat());
    }

    void Update()
    {
        socketopen = connected;
        while (received.TryDequeue(out string line))
        {
            try
            {
                SocketEventReceiver.Instance.DataReceive(new JSONObject(line));
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }
        if (dropped)
        {
            dropped = false;
            Debug.Log("Socket connection lost");
            if (!manualClose) StartCoroutine(Reconnect());
        }
    }

    public void CheckAndReconnectSocket()
    {
        if (connected || _socketState == SocketState.Connecting) return;
        manualClose = false;
        _socketState = SocketState.Connecting;
        int id = ++connection;
        new Thread(() => Connect(id)) { IsBackground = true }.Start();
    }

    void Connect(int id)
    {
        try
        {
            var c = new TcpClient();
            c.Connect(serverHost, serverPort);
            client = c;
            writer = new StreamWriter(c.GetStream(), new UTF8Encoding(false)) { AutoFlush = true, NewLine = "\n" };
            connected = true;
            _socketState = SocketState.Running;
            var reader = new StreamReader(c.GetStream(), Encoding.UTF8);
            string line;
            while ((line = reader.ReadLine()) != null) received.Enqueue(line);
        }
        catch (Exception e)
        {
            Debug.Log("Socket error: " + e.Message);
        }
        if (id != connection) return;
        connected = false;
        _socketState = SocketState.Closed;
        dropped = true;
    }

    IEnumerator Reconnect()
    {
        yield return new WaitForSeconds(reconnectDelay);
        if (manualClose || connected) yield break;
        CheckAndReconnectSocket();
        yield return new WaitUntil(() => connected || _socketState == SocketState.Closed);
        if (connected)
        {
            socketopen = true;
            SocketEventReceiver.Instance.AfterBackGround();
        }
    }

    IEnumerator Heartbeat()
    {
        while (true)
        {
            yield return new WaitForSecondsRealtime(heartbeatInterval);
            if (!connected) continue;
            isPongReceived = false;
            JSONObject hb = new JSONObject();
            hb.AddField("en", "hb");
            hb.AddField("data", "");
            SendData(hb);
            yield return new WaitForSecondsRealtime(heartbeatInterval);
            if (connected && !isPongReceived)
            {
                Debug.Log("No heartbeat reply: reconnecting");
                DisconnectSocket(false);
            }
        }
    }

    public void SendData(JSONObject data)
    {
        if (!connected)
        {
            Debug.Log("Socket not open, not sent: " + data);
            return;
        }
        try
        {
            lock (writer) writer.WriteLine(data.ToString());
        }
        catch (Exception e)
        {
            Debug.Log("Socket send failed: " + e.Message);
        }
    }

    // Closes the connection; a manual close is not reopened until CheckAndReconnectSocket is called.
    public void DisconnectSocket(bool manual)
    {
        manualClose = manual;
        connected = false;
        socketopen = false;
        _socketState = SocketState.Closed;
        client?.Close();
        client = null;
    }

    void OnApplicationQuit()
    {
        DisconnectSocket(true);
    }
}
