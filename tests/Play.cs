using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes through its line runner, as a typed run does.</summary>
public sealed class Play
{
    public readonly Runner runner;
    public string status;

    public Play(string prefsFile = null)
    {
        Console.SetError(TextWriter.Null);
        runner = new Runner(prefsFile ?? NewPrefsFile());
    }

    public static string NewPrefsFile() => Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

    public string Do(params string[] lines)
    {
        foreach (var line in lines) status = runner.Run(line);
        return status;
    }

    /// <summary>Runs frames without input until done holds, at most maxFrames; tells whether it held.</summary>
    public bool Until(Func<bool> done, int maxFrames)
    {
        for (int i = 0; i < maxFrames && !done(); i++) Do("1");
        return done();
    }

    public static GameObject Find(string name) => GameObject.Find(name);

    public static PlayerController Player => Find("Player") == null ? null : Find("Player").GetComponent<PlayerController>();

    public static Vector3 At(string name) => Find(name).transform.position;

    public static bossController Boss => Find("bossController").GetComponent<bossController>();

    public static string Rgb(Color color)
    {
        Color32 c = color;
        return c.r + "," + c.g + "," + c.b;
    }

    /// <summary>The z angle of the line from the player to the part, as the bosses' eyes and turrets take it.</summary>
    public static float Toward(string part)
    {
        var line = At(part) - At("Player");
        return Mathf.Atan2(line.y, line.x) * Mathf.Rad2Deg;
    }

    /// <summary>The z angle of a transform turned about z only, in degrees.</summary>
    public static float Angle(string name)
    {
        var q = Find(name).transform.rotation;
        return 2 * Mathf.Atan2(q.z, q.w) * Mathf.Rad2Deg;
    }

    public static int Count(string name) => Engine.Objects.Count(o => o.name == name && o.activeInHierarchy);

    /// <summary>The mouse token that aims the defender level, or rising by the given pixels.</summary>
    public static string Aim(float rise = 0)
    {
        var defender = Camera.main.WorldToScreenPoint(At("Defender"));
        return "mouse=1900," + (defender.y + rise).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>Loads a level from the menu and moves the player up to layer 1 (z 5).</summary>
    public static Play Level(int n, bool toLayer1 = true)
    {
        var play = new Play();
        play.Do("Alpha" + n, "1");
        if (toLayer1) play.Do("W", "60");
        return play;
    }
}
