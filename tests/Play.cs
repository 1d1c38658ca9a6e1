// What the tests read of a scene that the example builds and plays.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // the engine's state is static

static class Play
{
    /// <summary>
    /// If no object has that name, the lookup throws, and the test fails at that line.
    /// </summary>
    public static Transform At(string name) => GameObject.Find(name).transform;
    public static float Alpha(string name) => GameObject.Find(name).GetComponent<SpriteRenderer>().color.a;

    /// <summary>
    /// Each line only has to appear somewhere in the log. Order and count are not checked.
    /// </summary>
    public static void Logged(params string[] lines)
    {
        foreach (var line in lines) Assert.Contains(line, Engine.log);
    }
}
