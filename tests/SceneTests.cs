/*
 * Checks scene changes: the title's fade to the next scene, the background music being kept or
 * faded out and destroyed, the white mask at a game scene's start, and a load with no mask.
 */
using UnityEngine;
using Xunit;
using static Play;

public class SceneTests
{
    [Fact]
    public void TitleClickFadesTheMaskOnUnscaledTimeThenLoadsTheNextSceneThroughLoadingKeepingTheBgm()
    {
        Program.Load("TextController");
        Program.Run(1.5f, 1.5f);
        // Slowing game time to a tenth after the click must not slow the mask, which still passes
        // half alpha by 2.2 and leads to the loads by 2.6.
        Time.timeScale = 0.1f;
        Program.Run(2.2f);
        Assert.InRange(Alpha("whitemask"), 0.5f, 0.99f);
        Assert.DoesNotContain("load LoadingScene", Engine.log);
        Program.Run(2.6f);
        Logged("load LoadingScene", "load RingGameController");
        Assert.Equal("RingGameController", Const.nextSceneName);
        Assert.NotNull(GameObject.Find("BGM"));
    }

    [Fact]
    public void TitleWithReleaseBgmFadesTheBgmOutAndDestroysIt()
    {
        Program.Load("TextController");
        Program.Run(0.1f);
        GameObject.Find("TextController").GetComponent<TextController>().isReleaseBGM = true;
        var bgm = GameObject.Find("BGM").GetComponent<AudioSource>();
        Program.Run(1f, 0.5f);
        Assert.InRange(bgm.volume, 0.1f, 0.9f);
        Program.Run(1.6f);
        Assert.Equal(0, bgm.volume, 3);
        Assert.Null(GameObject.Find("BGM"));
    }

    [Fact]
    public void GameSceneStartsWhiteAndClearsInOneSecond()
    {
        Program.Load("InputController");
        Program.Run(0.05f);
        Assert.True(Alpha("whitemask") > 0.9f);
        Program.Run(1.1f);
        Assert.Equal(0, Alpha("whitemask"));
    }

    [Fact]
    public void LoadNextSceneWithNoMaskGoesToLoadingAtOnce()
    {
        Program.Load("Basics");
        Program.Run(0.1f);
        Const.loadNextScene("Sequences");
        // Each Run here plays one frame: LoadingScene is loaded in the first frame after the call
        // and the target scene in the second.
        Program.Run(Program.now + Engine.frameTime);
        Logged("load LoadingScene");
        Program.Run(Program.now + Engine.frameTime);
        Logged("load Sequences");
    }
}
