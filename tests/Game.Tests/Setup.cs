using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Server;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts from a fresh stand-in with the scenes installed.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        StandIn.Reset();
        StandIn.LogWriter = TextWriter.Null;
        AdVideoStandIn.WatchToEnd = true;
        // A new process starts without the last account's name and avatar, or the server's feed setting.
        WXMenagerScript.WXName = null;
        WXMenagerScript.WXIcon = null;
        AdManager.isFeed = false;
        Scenes.Install();
    }

    /// <summary>Starts the game as the host does and runs until GameScene is up, behind the loading bar.</summary>
    protected static void StartGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.FirstScene);
        StandIn.Advance(3);
    }

    /// <summary>Quits, as the player does, and starts the game again on the same save.</summary>
    protected static void RestartGame()
    {
        StandIn.Restart();
        Scenes.Install();
        StartGame();
    }

    protected static void Click(string name) => Assert.True(StandIn.Click(GameObject.Find(name)), "nothing to click: " + name);
}

/// <summary>A test with the game server stand-in running in-process, the code's host names mapped to it.</summary>
public abstract class ServerTest : GameTest, IDisposable
{
    protected GameServer server;

    protected ServerTest()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = GameServer.Start(port);
        StandIn.HostMap[new Uri(HttpTool.ServerUrl).Host] = "127.0.0.1:" + port;
        StandIn.HostMap["adrec.example"] = "127.0.0.1:" + port;
    }

    /// <summary>Serves this data file in place of apps.json, on the same port.</summary>
    protected void ServeData(string dataFile)
    {
        int port = server.Port;
        server.Dispose();
        server = GameServer.Start(port, dataFile);
    }

    public void Dispose() => server.Dispose();
}
