using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh world for each test: the player loop reset, the game server stand-in on a free port of
/// 127.0.0.1, and the core objects of the scenes (InitData, network, confirm) built as the example does.
/// </summary>
public class TestWorld : IDisposable
{
    public GameServer server;

    static TestWorld()
    {
        Environment.SetEnvironmentVariable("UNITY_PREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-prefs.json"));
        Environment.SetEnvironmentVariable("PARSE_ACCOUNTS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-parse.json"));
        File.Delete(Environment.GetEnvironmentVariable("PARSE_ACCOUNTS_FILE"));
    }

    public TestWorld()
    {
        File.Delete(Environment.GetEnvironmentVariable("UNITY_PREFS_FILE"));
        Restart();
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        server = new GameServer(port);
        server.Start();
        NetBase.Host = server.Url;
        PlayerLoop.sceneLoader = Scenes.Build;
        Scenes.BuildCore();
    }

    /// <summary>
    /// The state the server keeps for this machine's device.
    /// </summary>
    public PlayerState Player
    {
        get { return server.players[InitData.Instance.deviceId]; }
    }

    public static void Run(float seconds)
    {
        PlayerLoop.Run(seconds);
    }

    public static bool RunUntil(Func<bool> done, float maxSeconds = 5f)
    {
        for (float t = 0; !done() && t < maxSeconds && !PlayerLoop.quitRequested; t += PlayerLoop.frameTime)
        {
            PlayerLoop.Run(PlayerLoop.frameTime);
        }
        return done();
    }

    /// <summary>
    /// A new start of the game: the scenes go, and PlayerPrefs forget what was not saved (the file is read again).
    /// </summary>
    public static void Restart()
    {
        typeof(PlayerPrefs).GetField("prefs", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerLoop.Reset();
    }

    public static void Tap(string tap)
    {
        Program.Tap(tap);
    }

    public void Dispose()
    {
        server.Stop();
    }
}
