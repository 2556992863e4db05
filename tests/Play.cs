using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the example does, from empty PlayerPrefs in a file of its own, and plays
/// typed lines through it, keeping what it prints.
/// </summary>
public abstract class Play : IDisposable
{
    static readonly string prefs = Path.Combine(Path.GetTempPath(), "sniper-test-prefs.txt");

    readonly StringWriter printed = new StringWriter();

    protected Play()
    {
        PlayerPrefs.path = prefs;
        File.Delete(prefs);
        AdManager.manager.shown = 0;
        Console.SetOut(printed);
        Program.Start();
    }

    public void Dispose() => File.Delete(prefs);

    protected string Printed => printed.ToString();

    protected static void Do(params string[] lines) => Array.ForEach(lines, Program.Do);

    /// <summary>Into the level from the title, and unless told otherwise a tap that ends the frozen intro.</summary>
    protected static void Level(bool tap = true)
    {
        Do("click TapToStart", "wait 0.05");
        if (tap)
        {
            Do("press", "release");
        }
    }

    /// <summary>Runs frames until the condition holds, for at most ten seconds.</summary>
    protected static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 600 && !condition(); i++)
        {
            Engine.Frame(1 / 60f);
        }
        Assert.True(condition());
    }

    /// <summary>Puts a moving body with the tag onto the named object, as a hazard that rolls into it.</summary>
    protected static void Hit(string name, string tag)
    {
        GameObject hazard = new GameObject("hazard") { tag = tag };
        hazard.AddComponent<Collider>();
        hazard.AddComponent<Rigidbody>().useGravity = false;
        hazard.transform.position = Find(name).transform.position;
        Do("wait 0.05");
    }

    protected static GameObject Find(string name) => Engine.objects.Find(g => g.name == name);

    protected static bool Shown(string name) => Find(name)?.activeInHierarchy == true;

    /// <summary>Press, drag the aim from straight ahead onto the named object, and release.</summary>
    protected static void ShootAt(string name)
    {
        var (right, up) = Program.Aim(Find(name).transform.position - new Vector3(0, 1.5f, 0));
        Do("press", FormattableString.Invariant($"drag {right} {up}"), "release");
    }
}
