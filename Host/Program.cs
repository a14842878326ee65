// The start: registers the scenes, loads build index 0 and runs frames in real time, taking the player's input as
// typed commands on standard input (see HostCommands). Usage: Host [PORT] (the stand-in server's port, default 9933).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length > 0) Scenes.ServerPort = int.Parse(args[0]);
        Scenes.Register();
        var input = new BlockingCollection<string>();
        new Thread(() => { string l; while ((l = Console.ReadLine()) != null) input.Add(l); }) { IsBackground = true }.Start();
        EngineLoop.LoadScene(Scenes.Names[0]);
        var clock = Stopwatch.StartNew();
        double last = 0, waitUntil = 0;
        while (!EngineLoop.QuitRequested)
        {
            double now = clock.Elapsed.TotalSeconds;
            EngineLoop.Step((float)Math.Min(now - last, 0.1));
            last = now;
            while (now >= waitUntil && !EngineLoop.QuitRequested && input.TryTake(out string line))
            {
                double wait = HostCommands.Execute(line);
                if (wait > 0) waitUntil = now + wait;
            }
            Thread.Sleep(15);
        }
        EngineLoop.Quit();
        return 0;
    }
}
