// Runs the program as Host does, with frames stepped by the test, against the stand-in server on a free loopback port.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class H
{
    static bool registered;
    static GameServer.Server server;

    public static GameServer.Server Server => server;

    // A fresh start of the program: scene 0, with its own prefs file and a fresh server.
    public static void Start()
    {
        if (!registered)
        {
            Scenes.Register();
            registered = true;
        }
        EngineLoop.Reset();
        server?.Dispose();
        server = GameServer.Server.Start(0);
        Scenes.ServerPort = server.Port;
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "casino-test-prefs-" + Environment.ProcessId);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.Reload();
        EngineLoop.LoadScene(Scenes.Names[0]);
    }

    // The program started again on the same machine: prefs and server stay.
    public static void Restart()
    {
        EngineLoop.Reset();
        PlayerPrefs.Reload();
        EngineLoop.LoadScene(Scenes.Names[0]);
    }

    // Starts the program and logs in as a player would, up to the lobby.
    public static void Login(string user = "player1", string pass = "secret1")
    {
        Start();
        Until(() => Scene == "Loading" && UnityEngine.Object.FindObjectOfType<NetworkManager>() != null);
        Frames(2);
        Do("type userName " + user);
        Do("type password " + pass);
        Do("key Return");
        Until(() => Scene == "MainMenu");
        Frames(2);
    }

    // Opens a game from the lobby as the player would: its category, then its tile; a game the lobby shows no tile for
    // is loaded as the engine would load it.
    public static void Open(string scene)
    {
        JoinRoom tile = null;
        foreach (string cat in new[] { "ROULETTE", "DRAW", "OTHERS" })
        {
            Do("click " + cat);
            Frames(1);
            tile = UnityEngine.Object.FindObjectsOfType<JoinRoom>().FirstOrDefault(t => t.roomName == scene && !t.isRuleIcon);
            if (tile != null) break;
        }
        if (tile != null) HostCommands.Click(tile.gameObject);
        else Do("scene " + scene);
        Until(() => Scene == scene);
    }

    // Leaves the table with the given command, a click once the button takes one: the lobby opens and shows the
    // balance the server holds.
    public static void Leave(string command)
    {
        string[] w = command.Split(' ');
        if (w[0] == "click") Until(() => GameObject.Find(w[1]).GetComponent<UnityEngine.UI.Button>()?.interactable != false, 30);
        Do(command);
        Until(() => Scene == "MainMenu" && GameObject.Find("realChips") != null);
        Until(() => Text("realChips") == Server.Users.GetBalance(NetworkManager.Instance.userID).ToString());
    }

    public static string Text(string name) => UnityEngine.GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;

    public static string Scene => SceneManager.GetActiveScene().name;

    public static void Frames(int n)
    {
        for (int i = 0; i < n; i++) EngineLoop.Step(0.02f);
    }

    // Steps frames (20 ms of game time each, with real time for the network) until the condition holds.
    public static void Until(Func<bool> done, double seconds = 10)
    {
        var end = DateTime.UtcNow.AddSeconds(seconds);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < end, "timed out");
            EngineLoop.Step(0.02f);
            Thread.Sleep(2);
        }
    }

    // Game time passes faster than real time here: seconds of game time in 20 ms frames.
    public static void Run(double seconds)
    {
        for (double t = 0; t < seconds; t += 0.02)
        {
            EngineLoop.Step(0.02f);
            Thread.Sleep(1);
        }
    }

    public static string Do(string command)
    {
        var o = Console.Out;
        var w = new StringWriter();
        var sync = TextWriter.Synchronized(w);   // the server's threads may still be writing to it as it is read
        Console.SetOut(sync);
        try { HostCommands.Execute(command); }
        finally { Console.SetOut(o); }
        lock (sync) return w.ToString();
    }
}
