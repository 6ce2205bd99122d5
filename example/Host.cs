/*
 * Drives the engine from text. Start clears the engine, installs Scenes.Build as the scene
 * builder, loads a scene and runs one frame. Run turns each command line into engine input
 * followed by one or more frames. Commands are matched by their word plus the count of following
 * words, and those words are parsed as floats, with non-numbers becoming NaN. Run flushes the
 * engine log before and after each command.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: starts a scene with its first frame, then runs frames and queues input from one command a line,
/// printing the engine log as it goes.
/// </summary>
public static class Host
{
    /// <summary>
    /// Counts the Engine.log lines already written, so Flush writes each line once. Start sets it
    /// back to 0 because Engine.Reset empties the log.
    /// </summary>
    static int printed;

    public static void Start(string scene)
    {
        Engine.Reset();
        printed = 0;
        // setup must be in place before Load, which calls it to build the named scene.
        Engine.setup = Scenes.Build;
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>Runs one command; false once the host stops.</summary>
    public static bool Run(string line, TextWriter output)
    {
        Flush(output);
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Every word after the first counts, so "touch 1 2 began" gives {1, 2, NaN} and the key
        // "touch 3".
        float[] n = word.Skip(1).Select(Number).ToArray();
        // An empty line gives the key " 0", which falls through to the help text.
        switch (word.FirstOrDefault() + " " + n.Length)
        {
            // NaN fails the >= test. A fraction rounds up: "frames 2.5" runs i = 0, 1, 2, three
            // frames, unless a frame quits first.
            case "frames 1" when n[0] >= 0f:
                for (int i = 0; i < n[0] && !Engine.quit; i++)
                    Engine.Frame();
                break;
            // float.Equals treats NaN as equal to NaN, so Contains catches a non-numeric
            // coordinate.
            case "mouse 2" when !n.Contains(float.NaN):
                Engine.pointer = new Vector3(n[0], n[1], 0f);
                Engine.Frame();
                break;
            case "down 0":
            case "up 0":
                Engine.button = word[0] == "down";
                Engine.Frame();
                break;
            // n[2] comes from the phase word, so only the two coordinates are checked for NaN. The
            // phase is parsed ignoring case.
            case "touch 3" when !float.IsNaN(n[0] + n[1]) && Enum.TryParse(word[3], true, out TouchPhase phase):
                Touch finger = new Touch { position = new Vector2(n[0], n[1]), phase = phase };
                Engine.touches = new[] { finger };
                Engine.Frame();
                // After its frame, a touch that Began, Moved or was Stationary lingers as
                // Stationary. Ended or Canceled leaves no touches.
                finger.phase = TouchPhase.Stationary;
                Engine.touches = phase < TouchPhase.Ended ? new[] { finger } : new Touch[0];
                break;
            case "click 1" when n[0] >= 0f:
                // The cast truncates, so "click 1.7" presses widget 1. Engine.Frame resets press
                // to -1 after that frame's OnGUI.
                Engine.press = (int)n[0];
                Engine.Frame();
                break;
            case "set 2" when n[0] >= 0f && !float.IsNaN(n[1]):
                Engine.slide = (int)n[0];
                Engine.slideValue = n[1];
                Engine.Frame();
                break;
            case "gui 0":
                for (int i = 0; i < Engine.widgets.Count; i++)
                    output.WriteLine(i + ": " + Engine.widgets[i]);
                break;
            case "objects 0":
                foreach (GameObject o in Engine.scene)
                    output.WriteLine(Describe(o));
                break;
            case "quit 0":
                return false;
            default:
                output.WriteLine("commands: frames N | mouse X Y | down | up | touch X Y began|moved|stationary|ended|canceled | click K | set K V | gui | objects | quit");
                break;
        }
        Flush(output);
        return !Engine.quit;
    }

    static void Flush(TextWriter output)
    {
        foreach (string line in Engine.log.Skip(printed))
            output.WriteLine(line);
        printed = Engine.log.Count;
    }

    static string Describe(GameObject o)
    {
        Transform t = o.transform;
        string line = o.name + " at " + Format(t.position) + " scale " + Format(t.localScale) + " turned " + Format(t.eulerAngles.z);
        if (o.GetComponent<SpriteRenderer>() is SpriteRenderer sprite)
            line += " sprite " + Format(sprite.color) + (sprite.enabled ? " shown" : " hidden");
        if (o.GetComponent<Collider2D>() is Collider2D collider)
            line += collider.enabled ? " collider on" : " collider off";
        if (o.GetComponent<Rigidbody2D>() is Rigidbody2D body)
            line += " velocity " + Format(body.velocity);
        if (o.GetComponent<ParticleSystem>() is ParticleSystem particles)
            line += " particles " + Format(particles.startColor);
        if (o.GetComponent<GUIText>() is GUIText text)
            line += " text " + Format(text.color);
        if (o.GetComponent<Camera>() is Camera camera)
            line += " aspect " + Format(camera.aspect);
        return line;
    }

    static float Number(string word)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : float.NaN;
    }

    /// <summary>
    /// Gives at most two decimals with trailing zeros dropped, so 1.234 gives "1.23" and 2 gives
    /// "2", always with a point as the separator.
    /// </summary>
    static string Format(float f) => f.ToString("0.##", CultureInfo.InvariantCulture);
    static string Format(Vector3 v) => "(" + Format(v.x) + ", " + Format(v.y) + ")";
    static string Format(Color c) => "(" + Format(c.r) + ", " + Format(c.g) + ", " + Format(c.b) + ", " + Format(c.a) + ")";
}
