using System.Globalization;
using System.IO;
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
        Scenes.Install();
    }

    /// <summary>Starts the game as the host does and runs until GameScene is up, behind the loading bar.</summary>
    protected static void StartGame()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.FirstScene);
        StandIn.Advance(3);
    }

    protected static void Click(string name) => Assert.True(StandIn.Click(GameObject.Find(name)), "nothing to click: " + name);
}
