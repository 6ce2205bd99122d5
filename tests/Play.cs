using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts scenes through the host and types its commands, as a player would.</summary>
static class Play
{
    public static void Start(string scene)
    {
        // The scripts' statics outlive a scene, as they do in one run of the game; each test is a new run.
        Controller.BLOOM = true;
        Host.Start(scene);
    }

    /// <summary>From the main menu: Play, then level 1.</summary>
    public static void Level()
    {
        Start("Menu");
        Run("click 0", "frames 1", "click 0", "frames 1");
    }

    public static string Run(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines)
            Host.Run(line, output);
        return output.ToString();
    }

    /// <summary>The screen pixel of world point (x, y), under the scenes' camera at 16:9.</summary>
    public static string At(float x, float y)
    {
        return FormattableString.Invariant($"{(x / (80f / 9f) + 1f) * 512f} {(y / 5f + 1f) * 384f}");
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static int Count(string logLine)
    {
        return Engine.log.Count(line => line.StartsWith(logLine));
    }
}
