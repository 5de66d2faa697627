using System;
using System.Threading;
using Example;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The one scene the tests share (the singletons are static), built by the example's code and
/// launched against an in-process server stand-in.
/// </summary>
public static class World
{
    public static readonly Server server;
    public static readonly Runner runner;

    static World()
    {
        server = new Server(new Settings { HttpPort = 0, TcpPort = 0 });
        server.Start();
        Debug.verbose = Environment.GetEnvironmentVariable("SNAKE_LOG") == "1";
        runner = Runner.Start(new[] { "--url", "http://127.0.0.1:" + server.HttpPort + "/server", "--location", "广东,深圳" });
        RunUntil(() => UserManager.Instance.playerId != 0);
    }

    /// <summary>Builds and launches the shared scene on first use.</summary>
    public static void Ready() { }

    public static Scene scene { get { return runner.scene; } }

    /// <summary>Runs frames of 0.025 game seconds, sleeping a little between them so the network
    /// keeps up, until done or for at most that many real seconds.</summary>
    public static bool RunUntil(Func<bool> done, float seconds = 10)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Frame();
        }
        return true;
    }

    static void Frame()
    {
        Engine.RunFrame(0.025f);
        Thread.Sleep(3);
    }

    /// <summary>Runs frames for that many game seconds.</summary>
    public static void Run(float seconds)
    {
        float end = UnityEngine.Time.time + seconds;
        while (UnityEngine.Time.time < end) Frame();
    }

    public static void Do(string command)
    {
        string output = runner.Command(command);
        Assert.True(output == null, output);
    }

    public static GameObject Find(string name) { return Scene.Find(name); }
    public static string Text(string name) { return Find(name).GetComponent<UnityEngine.UI.Text>().text; }
    public static bool Shown(string name) { GameObject go = Find(name); return go != null && go.activeInHierarchy; }
}

/// <summary>A test class that uses the shared scene.</summary>
public abstract class WorldTest
{
    protected WorldTest() { World.Ready(); }
}
