/*
 * Checks the example scenes and Const's helpers by loading a scene, playing it to absolute times
 * since the load with Program.Run, and reading transforms, material floats, time settings and
 * Engine.log in between. Each Run continues the same play, so each assert describes the scene at
 * that moment.
 */
using UnityEngine;
using Xunit;
using static Play;

public class ExampleTests
{
    /// <summary>
    /// Near rounds each coordinate to one decimal place before comparing and ignores z.
    /// </summary>
    static void Near(float x, float y, Vector3 v)
    {
        Assert.Equal(x, v.x, 1);
        Assert.Equal(y, v.y, 1);
    }

    [Fact]
    public void BasicsMovesBothCubesOutAndBackForEver()
    {
        Program.Load("Basics");
        // Run takes an absolute time, not a duration; 1.03 stops about two frames after the
        // one-second mark at 60 frames a second.
        Program.Run(1.03f);
        Near(-5, 2, At("cubeA").position);
        Near(1, 2, At("cubeB").position);
        Program.Run(2.03f);
        Near(-3, 0, At("cubeA").position);
        Near(3, 0, At("cubeB").position);
        Program.Run(3.03f);
        Near(-5, 2, At("cubeA").position);
    }

    [Fact]
    public void SequencesMovesTurnsAndScalesForwardAndBackThenStopsWhereItBegan()
    {
        Program.Load("Sequences");
        Program.Run(2.03f);
        Near(4, 2, At("target").position);
        Assert.Equal(135, At("target").eulerAngles.y, 1);
        Assert.Equal(0.2f, At("target").localScale.y, 2);
        Program.Run(4.03f);
        Near(0, 0, At("target").position);
        Program.Run(6.03f);
        Near(4, 2, At("target").position);
        Program.Run(9f);
        Near(0, 0, At("target").position);
        Assert.Equal(1, At("target").localScale.y);
    }

    [Fact]
    public void ProgressSpriteFillsWithTimeAndGoesBackWhenDisabled()
    {
        Program.Load("SampleProgressSprite");
        Program.Run(2f);
        var sprite = GameObject.Find("progressSprite");
        Assert.Equal(0.4f, sprite.GetComponent<Renderer>().material.GetFloat("_Fill"), 2);
        sprite.SetActive(false);
        // The fill is read straight after SetActive(false) with no frame played, so the reset must
        // happen inside the deactivation itself.
        Assert.Equal(0, sprite.GetComponent<Renderer>().material.GetFloat("_Fill"));
    }

    [Fact]
    public void MovieIsShownAndPlayedAndLogsItsEnd()
    {
        Program.Load("PlayMovie");
        Program.Run(1.9f);
        Assert.IsType<MovieTexture>(At("movie").GetComponent<Renderer>().material.mainTexture);
        Logged("movie intro");
        Assert.DoesNotContain("movie end", Engine.log);
        Program.Run(2.2f);
        Logged("movie end");
    }

    [Fact]
    public void SlowDownEasesTimeScaleOnRealTimeAndSpeedUpWaitsForEverySlowDown()
    {
        Program.Load("Basics");
        // slowCount is cleared so the two slowDown calls here are the only ones the speedUp calls
        // must match: the first speedUp leaves the scale at 0.5 and only the second restores 1.
        Const.slowCount = 0;
        Const.slowDown(2, 0.2f);
        Program.Run(0.5f);
        Const.slowDown(0.5f, 0.5f);
        Program.Run(1.5f);
        Assert.Equal(0.5f, Time.timeScale, 3);
        Assert.Equal(0.5f / 60, Time.fixedDeltaTime, 5);
        Const.speedUp(0.5f, 1);
        Program.Run(2.5f);
        Assert.Equal(0.5f, Time.timeScale, 3);
        Const.speedUp(0.5f, 1);
        Program.Run(3.5f);
        Assert.Equal(1, Time.timeScale, 3);
    }

    [Fact]
    public void PauseSlowPausesAndPlaysAllTweens()
    {
        Program.Load("Basics");
        Program.Run(0.5f);
        Const.pauseSlow(true);
        var paused = At("cubeA").position;
        Program.Run(1f);
        Assert.Equal(paused, At("cubeA").position);
        Const.pauseSlow(false);
        Program.Run(1.2f);
        Assert.NotEqual(paused, At("cubeA").position);
    }

    [Fact]
    public void TangentPointsTouchTheCircleOnEitherSide()
    {
        Vector2 point = new Vector2(1, 2), centre = new Vector2(6, 4);
        var even = Const.tangentPoint(point, centre, 3, 0);
        var odd = Const.tangentPoint(point, centre, 3, 1);
        foreach (var t in new[] { even, odd })
        {
            Assert.Equal(3, Vector2.Distance(t, centre), 3);
            // A zero dot product of centre-to-t and point-to-t puts the radius at a right angle to
            // the line from point, so t is a tangent point; point lies about 5.39 from centre,
            // outside the radius of 3, so two such points exist.
            Assert.Equal(0, (t.x - centre.x) * (t.x - point.x) + (t.y - centre.y) * (t.y - point.y), 3);
        }
        Assert.True(Vector2.Distance(even, odd) > 1);
    }
}
