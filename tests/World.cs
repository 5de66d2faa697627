extern alias server;
using System;
using System.Threading;
using Example;
using server::GameServer;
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
        server = new Server(new Settings { HttpPort = 0, TcpPort = 0, MapSize = 3000 });
        server.Start();
        Debug.verbose = Environment.GetEnvironmentVariable("SNAKE_LOG") == "1";
        runner = Runner.Start(new[] { "--url", "http://127.0.0.1:" + server.HttpPort + "/server", "--location", "广东,深圳" });
        RunUntil(() => UserManager.Instance.playerId != 0);
        RunUntil(() => Shown("TutorialUI"), 2);
        launchScreen = runner.Show();
        tutorialShownAtLaunch = Shown("TutorialUI");
        Do("send TutorialUI OnOkClick");
    }

    /// <summary>What show printed right after launch.</summary>
    public static readonly string launchScreen;

    /// <summary>Whether the tutorial opened for the new user at launch (the launch closes it).</summary>
    public static readonly bool tutorialShownAtLaunch;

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
        Thread.Sleep(10);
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

    public static T Get<T>(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            var f = t.GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    public static SnakeController MySnake { get { return Get<SnakeController>(Battle.Instance, "mySnakeController"); } }

    public static Player Me { get { return server.game.FindPlayer((int)UserManager.Instance.playerId); } }

    /// <summary>From the home screen into a battle, as a player types a name and presses Start.</summary>
    public static void StartBattle(string name = "snake")
    {
        if (Shown("BattleUI")) ExitBattle();
        Assert.True(RunUntil(() => UserManager.Instance.playerId != 0 && Shown("HomeUI")));
        Run(3.1f);
        Do("set NameField " + name);
        Do("send HomeUI OnStartBtnClick");
        Assert.True(RunUntil(() => MySnake != null && MySnake.syncedTargetPosList.Count + MySnake.bodyParts.Count > 0));
        Run(0.1f);
    }

    /// <summary>Back to the home screen, by Exit.</summary>
    public static void ExitBattle()
    {
        Do("send BattleUI OnExitBtnClick");
        Assert.True(RunUntil(() => !Shown("BattleUI") && Find("HomeUI").GetComponent<CanvasGroup>().alpha > 0.99f));
    }

    /// <summary>Back on the home screen, logged in, with no screen or dialog open over it.</summary>
    public static void Home()
    {
        if (Shown("BattleUI")) ExitBattle();
        var nav = Find("Navigation").GetComponent<UI.NavigationUI>();
        for (UI.BaseUI cur = Get<UI.BaseUI>(nav, "currentUI"); cur != null && cur != nav.rootUI; cur = Get<UI.BaseUI>(nav, "currentUI")) nav.PopUI();
        foreach (string dialog in new[] { "MaintenanceDialog", "QuitDialog", "SharePlatforms" }) Find(dialog).SetActive(false);
        Assert.True(RunUntil(() => UserManager.Instance.playerId != 0));
        Assert.True(Opened("HomeUI"));
    }

    /// <summary>Waits until a screen has faded in, as a person would before pressing its buttons.</summary>
    public static bool Opened(string screen)
    {
        return RunUntil(() => Shown(screen) && Find(screen).GetComponent<CanvasGroup>().alpha > 0.99f);
    }

    public static string Toast()
    {
        return Shown("Hint") ? Text("Hint") : null;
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
