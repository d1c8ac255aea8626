// Test helper: starts a scene afresh through the host's scene builders and records what the
// player would see or hear. The engine is one per process, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected Play()
    {
        Console.SetOut(output);
        Scenes.Register();
        EngineHost.Reset();
    }

    public void Dispose() => Console.SetOut(console);

    /// <summary>Starts the game as a player does (splash, then main menu), saves these ints
    /// (levelno, totallevels ...) and opens the scene for its first frames.</summary>
    protected static void Open(string scene, params (string key, int value)[] prefs)
    {
        SceneManager.LoadScene("Splash");
        Host.Wait(0.2f);
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        SceneManager.LoadScene(scene);
        Host.Wait(0.1f);
    }

    protected static void Do(params string[] lines)
    {
        foreach (string line in lines) Host.Run(line);
    }

    protected static GameObject Find(string name) => Host.Find(name);
    protected static bool Shown(string name) => Host.Find(name).activeInHierarchy;
    protected static bool Interactable(string name) => Host.Find(name).GetComponent<UnityEngine.UI.Button>().interactable;
    protected static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>What was written since the last call.</summary>
    protected string Said()
    {
        string said = output.ToString();
        output.GetStringBuilder().Clear();
        return said;
    }
}
