// The host's part: loads a scene built as the game's scene file would hold it, plays it at simulated
// time (60 frames a second) with mouse clicks at the screen's centre at the times given, and prints
// what the game logs, then each object's position, scale, alpha and fill.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static float now; // seconds of real (unscaled) time since the scene was loaded

    public static void Main(string[] args)
    {
        var clicks = args.Skip(1).Select(a => float.Parse(a, CultureInfo.InvariantCulture)).ToArray();
        Load(args[0]);
        Run(clicks.DefaultIfEmpty(0).Max() + 4, clicks);
        foreach (var o in Engine.objects)
        {
            var r = o.GetComponent<Renderer>();
            Console.WriteLine($"{o.name}{(o.activeSelf ? "" : " (inactive)")}: position {o.transform.position} scale {o.transform.localScale}"
                + (r is SpriteRenderer s ? $" alpha {s.color.a:F2}" : r != null ? $" fill {r.material.GetFloat("_Fill"):F2}" : ""));
        }
    }

    public static void Load(string scene)
    {
        Scenes.Register();
        Engine.Reset();
        now = 0;
        Application.LoadLevel(scene);
    }

    // Plays frames until the given time, clicking in the frames nearest the click times.
    public static void Run(float until, params float[] clicks)
    {
        while (now < until - Engine.frameTime / 2)
        {
            now += Engine.frameTime;
            Engine.Frame(clicks.Any(c => Math.Abs(c - now) < Engine.frameTime / 2));
        }
    }
}
