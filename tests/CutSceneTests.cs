using UnityEngine;
using Xunit;

// Jobs 1, 10 and 15: the story, the cut-scenes and the fades between scenes.
public class CutSceneTests : Play
{
    [Fact]
    public void FirstStoryHidesSkipAndEndsInSettings()
    {
        Frames(1);
        Assert.Equal("StoryScene", Scene);
        Assert.False(Shown("Skip"));
        Assert.Equal(0, PlayerPrefs.GetInt(PrefKeys.WELCOME_FIRST, 1));
        Frames(299);
        Assert.NotNull(Find("Fader"));
        Frames(40);
        Assert.Equal("SettingsScene", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt(PrefKeys.STORY_FIRST, 1));
    }

    [Fact]
    public void LaterStoryShowsSkipFromTwoSecondsUntilItsLastSixtyFramesAndSkipsHome()
    {
        PlayerPrefs.SetInt(PrefKeys.STORY_FIRST, 0);
        Frames(118);
        Assert.False(Shown("Skip"));
        Frames(3);
        Assert.True(Shown("Skip"));
        Frames(125);
        Assert.False(Shown("Skip"));
        Script<StoryControl>().Skip();
        Frames(40);
        Assert.Equal("Level1Scene", Scene);
    }

    [Fact]
    public void ReturningPlayerGoesStraightToTheHomeScreen()
    {
        PlayerPrefs.SetInt(PrefKeys.WELCOME_FIRST, 0);
        Frames(2);
        Assert.Equal("Level1Scene", Scene);
    }

    [Fact]
    public void FirstCutSceneIsMutedWithoutSoundAndLeadsToTheNextLevel()
    {
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_NOSOUND, 1);
        Enter("Level1To2Scene");
        Assert.Contains("Video 0.00 0.00 video=1/300 muted", Run("show"));
        Assert.False(Shown("Skip"));
        Frames(340);
        Assert.Equal("Level2Scene", Scene);
        Assert.Equal(0, PlayerPrefs.GetInt(PrefKeys.LEVEL1_TO_LEVEL2_FIRST, 1));
    }

    [Theory]
    [InlineData("Level1To2Scene", "level1_to_level2_first", "Level2Scene")]
    [InlineData("Level2To3Scene", "level2_to_level3_first", "Level3Scene")]
    [InlineData("Level3To4Scene", "level3_to_level4_first", "Level4Scene")]
    [InlineData("EndingScene", "ending_first", "Level1Scene")]
    public void LaterCutSceneOffersSkipAfterTwoSeconds(string scene, string firstKey, string next)
    {
        PlayerPrefs.SetInt(firstKey, 0);
        Enter(scene);
        Assert.False(Shown("Skip"));
        Frames(121);
        Assert.DoesNotContain("muted", Run("show"));
        Assert.Equal("", Run("click Skip"));
        Frames(40);
        Assert.Equal(next, Scene);
    }

    [Theory]
    [InlineData("Level1To2Scene", "level1_to_level2_first")]
    [InlineData("Level2To3Scene", "level2_to_level3_first")]
    [InlineData("Level3To4Scene", "level3_to_level4_first")]
    public void LaterLevelCutSceneHidesSkipInItsLastSixtyFrames(string scene, string firstKey)
    {
        PlayerPrefs.SetInt(firstKey, 0);
        Enter(scene);
        Frames(239);
        Assert.True(Shown("Skip"));
        Frames(2);
        Assert.False(Shown("Skip"));
    }

    [Fact]
    public void FadeLoadsTheSceneOnceCoveredThenRemovesItself()
    {
        Enter("SettingsScene");
        Run("click BackButton");
        var fader = Script<Fader>();
        Frames(15);
        Assert.Equal("SettingsScene", Scene);
        Assert.InRange(fader.fadeColor.a, 0.4f, 0.6f);
        Frames(17);
        Assert.Equal("Level1Scene", Scene);
        Assert.True(fader);
        Frames(32);
        Assert.False(fader);
    }
}
