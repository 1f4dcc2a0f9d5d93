using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 2, 3 and 4: the settings, the home menu and the chapter panels.
public class MenuTests : Play
{
    private static void Clear(params string[] keys)
    {
        foreach (string key in keys)
        {
            PlayerPrefs.SetFloat(key, -1f);
        }
    }

    private static void ClearEasy() => Clear(PrefKeys.GAMING_EASY_LEVEL1_TIME, PrefKeys.GAMING_EASY_LEVEL2_TIME,
        PrefKeys.GAMING_EASY_LEVEL3_TIME, PrefKeys.GAMING_EASY_LEVEL4_TIME);

    private static float Fill(string name) => Find(name).GetComponent<Image>().fillAmount;

    [Fact]
    public void SettingsLockMediumAndHardUntilClearedAndStoreTheMode()
    {
        Enter("SettingsScene");
        Run("click MediumButton", "click HardButton", "click ReverseButton");
        Assert.True(Shown("EasyTitleActive"));
        Assert.False(Shown("MediumTitleActive") || Shown("HardTitleActive"));
        Assert.Equal(1, PlayerPrefs.GetInt(PrefKeys.SETTINGS_MODE, 0));
        Assert.True(Shown("ReverseTitleActive"));
        Assert.False(Shown("NaturalTitleActive"));
        Run("click BackButton");
        Frames(40);
        Assert.Equal("Level1Scene", Scene);
    }

    [Fact]
    public void ClearingEasyOpensMediumAndClearingMediumOpensHard()
    {
        ClearEasy();
        PlayerPrefs.SetInt(PrefKeys.MEDIUM_FIRST, 1);
        Enter("SettingsScene");
        Assert.True(Find("MediumHero").GetComponent<Image>().color.a >= 1f);
        Assert.Equal(0.5f, Find("HardHero").GetComponent<Image>().color.a);
        Run("click MediumButton", "click HardButton");
        Assert.Equal(1, PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0));
        Assert.Equal(0, PlayerPrefs.GetInt(PrefKeys.MEDIUM_FIRST, 1));
        Assert.True(Shown("MediumTitleActive"));
        Assert.False(Shown("EasyTitleActive"));

        Clear(PrefKeys.GAMING_MEDIUM_LEVEL1_TIME, PrefKeys.GAMING_MEDIUM_LEVEL2_TIME,
            PrefKeys.GAMING_MEDIUM_LEVEL3_TIME, PrefKeys.GAMING_MEDIUM_LEVEL4_TIME);
        Enter("SettingsScene");
        Assert.True(Shown("MediumTitleActive"));
        Run("click HardButton");
        Assert.Equal(2, PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0));
        Run("click EasyButton");
        Assert.Equal(0, PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 1));
    }

    [Fact]
    public void MenuShowsWhileReadyAndStartLaunchesTheHero()
    {
        Enter("Level1Scene");
        Assert.True(Shown("Menu") && Shown("Settings"));
        Assert.False(Shown("ToolsBar") || Shown("SettingsWin"));
        float y = Find("Hero").transform.position.y;
        Run("click Start");
        Frames(10);
        Assert.False(GameControl.instance.ReadyToPlay);
        Assert.False(Shown("Menu"));
        Assert.True(Shown("ToolsBar"));
        Assert.True(Find("Hero").transform.position.y > y);
    }

    [Fact]
    public void FirstHarderClearShowsTheWinSettingsButton()
    {
        PlayerPrefs.SetInt(PrefKeys.HARD_FIRST, 1);
        Enter("Level1Scene");
        Assert.True(Shown("SettingsWin"));
        Assert.False(Shown("Settings"));
        Run("click SettingsWin");
        Frames(40);
        Assert.Equal("SettingsScene", Scene);
    }

    [Fact]
    public void StoryButtonReplaysTheStory()
    {
        Enter("Level1Scene");
        Run("click Story");
        Assert.Equal(1, PlayerPrefs.GetInt(PrefKeys.WELCOME_FIRST, 0));
        Frames(40);
        Assert.Equal("StoryScene", Scene);
        Assert.NotNull(Find("Video"));
    }

    [Fact]
    public void ChapterButtonsFadeToTheirLevels()
    {
        Enter("Level1Scene");
        Run("click Chapter3");
        Frames(40);
        Assert.Equal("Level3Scene", Scene);
    }

    [Fact]
    public void ChapterPanelFillsRingsByEasyProgressAndUnlocksAfterAClear()
    {
        Clear(PrefKeys.GAMING_EASY_LEVEL1_TIME);
        PlayerPrefs.SetFloat(PrefKeys.GAMING_EASY_LEVEL2_TIME, 40f);
        Enter("Level1Scene");
        Assert.False(Shown("FinalChapterPanel"));
        Assert.Equal(1f, Fill("Chapter1CircleYellow"));
        Assert.Equal(0.5f, Fill("Chapter2CircleYellow"));
        Assert.Equal(0f, Fill("Chapter3CircleYellow"));
        Assert.True(Shown("Chapter1To2LineYellow"));
        Assert.False(Shown("Chapter2To3LineYellow") || Shown("LockChapter2"));
        Assert.True(Shown("LockChapter3"));
    }

    [Fact]
    public void FinalChapterPanelShowsHarderRingsLocksAndWinBadge()
    {
        ClearEasy();
        Clear(PrefKeys.GAMING_MEDIUM_LEVEL1_TIME);
        PlayerPrefs.SetFloat(PrefKeys.GAMING_MEDIUM_LEVEL2_TIME, 40f);
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_DIFFICULTY, 1);
        Enter("Level1Scene");
        Assert.False(Shown("ChapterPanel"));
        Assert.True(Shown("FinalChapterPanel") && Shown("Win1"));
        Assert.Equal(1f, Fill("Chapter1CirclePink"));
        Assert.Equal(0.5f, Fill("Chapter2CirclePink"));
        Assert.Equal(0f, Fill("Chapter1CircleBlue"));
        Assert.False(Shown("LockChapter2"));
        Assert.True(Shown("LockChapter3"));
    }

    [Fact]
    public void BestWinBadgeAloneShows()
    {
        ClearEasy();
        Clear(PrefKeys.GAMING_MEDIUM_LEVEL1_TIME, PrefKeys.GAMING_MEDIUM_LEVEL2_TIME, PrefKeys.GAMING_MEDIUM_LEVEL3_TIME,
            PrefKeys.GAMING_MEDIUM_LEVEL4_TIME, PrefKeys.GAMING_HARD_LEVEL1_TIME, PrefKeys.GAMING_HARD_LEVEL2_TIME,
            PrefKeys.GAMING_HARD_LEVEL3_TIME, PrefKeys.GAMING_HARD_LEVEL4_TIME);
        Enter("Level1Scene");
        Assert.True(Shown("Win3"));
        Assert.False(Shown("Win2") || Shown("Win1"));
    }
}
