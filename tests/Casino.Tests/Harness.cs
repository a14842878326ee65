// Runs the program as Host does, with frames stepped by the test, against the stand-in server on a free loopback port.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class H
{
    static bool registered;
    static GameServer.Server server;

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
        Console.SetOut(w);
        try { HostCommands.Execute(command); }
        finally { Console.SetOut(o); }
        return w.ToString();
    }
}
