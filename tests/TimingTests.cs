/*
 * Checks the timing games: a click counts as ok only in its window, a hit plays its sounds and
 * moves on, and a miss drops the mover below y -5 before it restarts.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class TimingTests
{
    [Fact]
    public void InputControllerIsOkOnlyWhileTheMoverIsSmall()
    {
        Program.Load("InputController");
        Program.Run(1.1f, 0.2f, 1f);
        // Where keeps the log's order, so the click at 0.2 must give ok and the one at 1 error,
        // with no other ok or error lines.
        Assert.Equal(new[] { "ok", "error" }, Engine.log.Where(l => l == "ok" || l == "error"));
    }

    [Fact]
    public void InputController2HitStopsTheMoverAtTheCentreAndStartsInputController3()
    {
        Program.Load("InputController2");
        Program.Run(1.5f, 0.5f, 1f);
        Logged("ok", "sound correct");
        Assert.DoesNotContain("error", Engine.log);
        Assert.Equal(0, At("mover").position.x, 3);
        Assert.True(GameObject.Find("nextGame").activeSelf);
        Assert.InRange(At("fill").GetComponent<Renderer>().material.GetFloat("_Fill"), 0.5f, 1f);
        Program.Run(2.5f);
        // A second later the fill has fallen from above half to below it.
        Assert.InRange(At("fill").GetComponent<Renderer>().material.GetFloat("_Fill"), 0f, 0.5f);
    }

    [Fact]
    public void InputController2MissDropsTheMoverThenStartsOverFromTheLeftEdge()
    {
        Program.Load("InputController2");
        Program.Run(1.1f, 0.2f);
        Logged("error", "sound error");
        Assert.True(At("mover").position.y < -5);
        Program.Run(1.3f);
        Assert.Equal(0, At("mover").position.y);
        Assert.InRange(At("mover").position.x, -3.99f, -2f);
    }

    [Fact]
    public void InputController4HitPlaysPassThenGoesToTheNextScene()
    {
        Program.Load("InputController4");
        Program.Run(1.4f, 0.5f);
        Logged("ok", "sound pass");
        Assert.DoesNotContain("load LoadingScene", Engine.log);
        Program.Run(2.6f);
        Logged("load LoadingScene", "load EndController");
    }

    [Fact]
    public void InputController4MissDropsTheMoverThenStartsOverFromTheBottom()
    {
        Program.Load("InputController4");
        Program.Run(1.1f, 0.2f);
        Logged("error", "sound error");
        Assert.True(At("mover").position.y < -5);
        Program.Run(1.3f);
        // After a miss the mover is back within the lower part of its path, between -3.99 and -2,
        // rather than at the drop depth.
        Assert.InRange(At("mover").position.y, -3.99f, -2f);
    }
}
