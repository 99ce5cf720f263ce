using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: does Unity's part and no more. It sets the paths and the host map to the server stand-in,
/// builds the first scene, runs frames and reads typed commands from standard input until its end:
///   click NAME [N]    a button or tap target on screen ("A/B" names a B under A), the Nth of that name
///   drag CELL CELL..  a drag on the word grid through cells 0-48
///   wait SECONDS      lets the game's clock run
///   show              the texts on screen, the names to click and the grid's tiles
///   away              the player leaves the game and comes back (OnApplicationPause)
/// Usage: Host [--server PORT] [--data DIR] [--seed N] [--log]
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string port = "15003", data = Path.Combine(Environment.CurrentDirectory, "save");
        StandIn.LogWriter = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--server" && i + 1 < args.Length) port = args[++i];
            else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
            else if (args[i] == "--log") StandIn.LogWriter = Console.Error;
            else if (args[i] == "--seed" && i + 1 < args.Length) UnityEngine.Random.InitState(int.Parse(args[++i]));
        }
        StandIn.PersistentDataPath = data;
        StandIn.HostMap["adrec.example"] = "127.0.0.1:" + port;
        StandIn.HostMap[new Uri(HttpTool.ServerUrl).Host] = "127.0.0.1:" + port;

        Scenes.Start();
        StandIn.Advance(3);
        Console.WriteLine("ready: type click NAME [N], drag CELL CELL..., wait SECONDS, show or away");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            try { Run(words); }
            catch (Exception e) when (e is FormatException || e is ArgumentException) { Console.WriteLine("? " + e.Message); }
        }
        StandIn.Broadcast("OnApplicationQuit");
        return 0;
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                var rest = words.Skip(1).ToList();
                int nth = 1;
                if (rest.Count > 1 && int.TryParse(rest[rest.Count - 1], out nth)) rest.RemoveAt(rest.Count - 1);
                else nth = 1;
                string name = string.Join(" ", rest);
                var target = Clickable().Where(t => ("/" + PathOf(t)).EndsWith("/" + name)).Skip(nth - 1).FirstOrDefault();
                if (target == null || !StandIn.Click(target.gameObject)) Console.WriteLine("nothing to click: " + name);
                StandIn.Frames(3);
                break;
            case "drag":
                Drag(words.Skip(1).Select(int.Parse).ToArray());
                break;
            case "wait":
                StandIn.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            case "away":
                StandIn.Broadcast("OnApplicationPause", true);
                StandIn.Broadcast("OnApplicationPause", false);
                StandIn.Frames(3);
                break;
            default:
                Console.WriteLine("? click NAME [N] | drag CELL CELL... | wait SECONDS | show | away");
                break;
        }
    }

    /// <summary>Presses on the first cell, moves through the others a frame each, and lets go.</summary>
    public static void Drag(int[] cells)
    {
        var grid = UnityEngine.Object.FindObjectOfType<ReallyUI>();
        if (grid == null || cells.Length == 0) { Console.WriteLine("no word grid"); return; }
        Vector2 At(int cell) => grid.bgParent.GetChild(cell).position;
        StandIn.MouseDown(At(cells[0]));
        StandIn.Frame();
        foreach (int cell in cells.Skip(1))
        {
            StandIn.MouseMove(At(cell));
            StandIn.Frame();
        }
        StandIn.MouseUp();
        StandIn.Frames(2);
    }

    /// <summary>Active objects that take a tap, in creation order.</summary>
    static IEnumerable<Transform> Clickable() => UnityEngine.Object.FindObjectsOfType<Transform>()
        .Where(t => t.GetComponents<IPointerClickHandler>().Length > 0);

    static void Show()
    {
        foreach (var text in UnityEngine.Object.FindObjectsOfType<Text>())
            if (text.isActiveAndEnabled && !string.IsNullOrWhiteSpace(text.text)) Console.WriteLine(PathOf(text.transform) + ": " + text.text);
        Console.WriteLine("to click: " + string.Join(", ", Clickable().Where(t => t.GetComponents<IPointerClickHandler>().OfType<Behaviour>().Any(b => b.enabled)).Select(t => t.name).Distinct()));
        var grid = UnityEngine.Object.FindObjectOfType<ReallyUI>();
        if (grid == null || grid.bgParent.childCount == 0) return;
        Console.WriteLine("tiles:");
        for (int row = 0; row < grid.width; row++)
            Console.WriteLine(string.Join(" ", Enumerable.Range(row * grid.width, grid.width).Select(i =>
            {
                var word = grid.bgParent.GetChild(i).GetComponent<GridBG>().word;
                return (word != null ? word.id.ToString() : ".").PadLeft(3);
            })));
    }

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
}
