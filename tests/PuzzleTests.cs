/*
 * Plays the puzzle scenes with clicks at chosen times and checks the log lines, positions, scales
 * and sprite alphas after a hit, a miss or a finished round, and the scene loads that follow.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PuzzleTests
{
    [Fact]
    public void BalloonsFilledOneByOneWinAndGoToTheNextScene()
    {
        Program.Load("BalloonController");
        // The four clicks, at 0.65, 1, 1.3 and 1.6 seconds, must each count as one correct fill,
        // which the count of "sound correct" lines checks.
        Program.Run(1.8f, 0.65f, 1f, 1.3f, 1.6f);
        Assert.Equal(4, Engine.log.Count(l => l == "sound correct"));
        Assert.InRange(At("balloon0").position.y, 4.5f, 5f);
        Logged("win");
        Program.Run(4.7f);
        Logged("sound levelpass", "load LoadingScene", "load DressController");
    }

    [Fact]
    public void BalloonOverfilledExplodesAndStartsAgainFromNoGas()
    {
        Program.Load("BalloonController");
        Program.Run(1.19f, 0.9f);
        Logged("explosion", "trigger ExplosionL", "sound explosion");
        Assert.Equal(0.1f, At("bubble0").localScale.x, 3);
        Assert.Equal(0, At("balloon0").position.y);
        Program.Run(1.3f, 1.2f);
        // The fourth-last log line, prefixed with "currentGas:", must equal the third-last, so
        // this check depends on the exact order of the last entries written after the click at
        // 1.2.
        Assert.Equal("currentGas:" + Engine.log[^4], Engine.log[^3]);
    }

    [Fact]
    public void BodyShowsTheNormalFaceThenFadesToTheNewOne()
    {
        Program.Load("RingGameController");
        Program.Run(0.5f);
        // The face enum's names double as object names; there must be six, and in enum value order
        // only the first starts fully shown.
        Assert.Equal(new[] { 1f, 0, 0, 0, 0, 0 }, System.Enum.GetNames(typeof(Const.FaceType)).Select(Alpha));
        Program.Run(1.2f);
        Assert.InRange(Alpha("ftMove"), 0.1f, 0.99f);
        Program.Run(1.4f);
        Assert.Equal(0, Alpha("ftNormal"));
        Assert.Equal(1, Alpha("ftMove"));
    }

    [Fact]
    public void DressesComeDownAndLeaveAndAClickWhileTheFaceIsEnWins()
    {
        Program.Load("DressController");
        Program.Run(1.5f, 0.5f);
        Logged("fail", "sound error");
        Assert.Equal(0, At("dress0").position.y, 3);
        Assert.Equal(1, Alpha("ftHard"));
        Program.Run(3.2f);
        Assert.Equal(15, At("dress0").position.y);
        Assert.InRange(At("dress1").position.y, 0.1f, 14.9f);
        while (!Engine.log.Contains("currentFace:ftHard")) Program.Run(Program.now + Engine.frameTime);
        // The loop above steps one frame at a time until the face reaches ftHard; here the click
        // time equals the end time, so exactly one frame is played and it carries the click.
        Program.Run(Program.now + Engine.frameTime, Program.now + Engine.frameTime);
        Logged("ok");
        Program.Run(Program.now + 2.1f);
        Logged("sound pass", "load InputController4");
    }

    [Fact]
    public void RingHitOnTheThirdFingerMakesTheFaceHappyAndGoesOn()
    {
        Program.Load("RingGameController");
        Program.Run(4.5f, 4f);
        Logged("ok", "sound pass");
        Assert.Equal(1, Alpha("ftHappy"));
        Program.Run(6.1f);
        Logged("load BalloonController");
    }

    [Fact]
    public void RingMissSpeaksDropsTheHandThenGoesRoundAgain()
    {
        Program.Load("RingGameController");
        Program.Run(2.9f, 2.5f);
        Logged("error", "sound error");
        Assert.Equal(1, Alpha("ftSpeak"));
        Program.Run(3.5f);
        Assert.True(At("hand").localPosition.y < -5);
        Program.Run(3.9f);
        Assert.Equal(1, Alpha("ftMove"));
        Assert.True(At("hand").localPosition.y > -5);
    }

    [Fact]
    public void EndFadesTheSlicePairsThenGoesToTheTitleAndClicksMakeHearts()
    {
        Program.Load("EndController");
        // The click at the screen's bottom-left corner spawns the heart at the bottom edge of the
        // camera's view, which the expected y of -5 checks.
        Input.mousePosition = new Vector3(0, 0, 0);
        Program.Run(1.6f, 0.5f);
        var heart = GameObject.Find("heart(Clone)");
        Assert.Equal(-5, heart.transform.position.y, 3);
        Assert.Equal(1.2f, heart.transform.localScale.x, 2);
        Assert.InRange(heart.GetComponent<SpriteRenderer>().color.g, 0.1f, 0.2f);
        Program.Run(3.1f);
        Assert.Null(GameObject.Find("heart(Clone)"));
        // At 3.1 only the first slice has faded; by 6.5 the second is gone and the third is part
        // way.
        Assert.Equal(new[] { 0, 1f, 1, 1 }, new[] { "slice0", "slice1", "slice2", "slice3" }.Select(Alpha));
        Program.Run(6.5f);
        Assert.Equal(0, Alpha("slice1"));
        Assert.InRange(Alpha("slice2"), 0.5f, 0.99f);
        Assert.Equal(0.8f, At("slice1").localScale.x, 3);
        Program.Run(13.2f);
        Logged("load TextController");
    }
}
