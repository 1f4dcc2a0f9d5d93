using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 5 to 9 and 11 to 14: flying, the timer, enemies, death, clearing a level, pause, home,
// sound and the scrolling scenery.
public class LevelTests : Play
{
    private static GameObject Hero => Find("Hero");

    private static GameObject[] Clones(string prefix) =>
        Host.SceneObjects.Where(go => go.name.StartsWith(prefix + ".")).ToArray();

    // Lets enemies pass through the hero, for tests of other things than death.
    private static void KeepHeroAlive() => Hero.GetComponent<Collider2D>().enabled = false;

    // Starts a level as a player does: Start on the home screen, else a first touch.
    private static void StartLevel(int level)
    {
        Enter("Level" + level + "Scene");
        Run(level == 1 ? "click Start" : "touch 900 800");
    }

    [Fact]
    public void TouchPushesTheHeroUpAndAwayFromTheTouchedSide()
    {
        Enter("Level2Scene");
        Assert.True(GameControl.instance.ReadyToPlay);
        Run("touch 900 800");
        Assert.False(GameControl.instance.ReadyToPlay);
        Vector2 v = Hero.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(-1.2f, v.x, 4);
        Assert.Equal(2.0f, v.y, 4);
        Assert.Equal(0.7f, Hero.transform.localScale.x);
        Frames(10);
        Assert.True(Hero.transform.position.x < 0 && Hero.transform.position.y > 0);
    }

    [Fact]
    public void ReverseModeAndHardDifficultyChangeTheFlap()
    {
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_MODE, 1);
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_DIFFICULTY, 2);
        Enter("Level3Scene");
        Run("touch 900 800");
        Vector2 v = Hero.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(1.3f, v.x, 4);
        Assert.Equal(3.0f, v.y, 4);
        Assert.Equal(0.9f, Hero.transform.localScale.x);
    }

    [Fact]
    public void TopBandAndButtonAreaIgnoreTouches()
    {
        Enter("Level4Scene");
        Run("touch 900 1800", "touch 560 100");
        Assert.True(GameControl.instance.ReadyToPlay);
        Run("touch 560 300");
        Assert.False(GameControl.instance.ReadyToPlay);
    }

    [Fact]
    public void FirstLevelIgnoresTouchesUntilStart()
    {
        Enter("Level1Scene");
        Run("touch 900 800");
        Assert.True(GameControl.instance.ReadyToPlay);
    }

    [Fact]
    public void HeroIsKeptInsideTheScreen()
    {
        StartLevel(2);
        Hero.transform.position = new Vector3(10f, 10f, 0f);
        Frames(1);
        Assert.Equal(2.8125f - 0.35f, Hero.transform.position.x, 3);
        Assert.Equal(5f - 0.35f, Hero.transform.position.y, 3);
    }

    [Fact]
    public void TimerStaysWhileReadyAndCountsDownWhilePlaying()
    {
        Enter("Level3Scene");
        Frames(60);
        Assert.Equal(100f, GameControl.instance.Timer);
        Assert.Contains("Timer 0.00 0.00 text=100", Run("show"));
        Run("touch 900 800");
        KeepHeroAlive();
        Frames(90);
        Assert.Equal(98.5f, GameControl.instance.Timer, 2);
        Assert.Contains("text=98", Run("show"));
        Assert.Equal(0.985f, Find("TimerLine").GetComponent<Image>().fillAmount, 3);
    }

    [Fact]
    public void EnemiesSpawnPastTheRightEdgeCrossAndAreRemoved()
    {
        StartLevel(1);
        KeepHeroAlive();
        Frames(1);
        GameObject first = Assert.Single(Clones("Level1Enemy"));
        Assert.Equal(2.8125f + 0.6f, first.transform.position.x, 3);
        Assert.InRange(first.transform.position.y, -3.8f, 4.4f);
        Assert.True(first.GetComponent<Rigidbody2D>().velocity.x < 0);
        Frames(500);
        Assert.False(first);
        Assert.NotEmpty(Clones("Level1Enemy"));
        GameControl.instance.ReadyToPlay = true;
        Frames(1);
        Assert.Empty(Clones("Level1Enemy"));
    }

    [Fact]
    public void WavesGrowWithTheElapsedTime()
    {
        StartLevel(1);
        KeepHeroAlive();
        Frames(1);
        GameControl.instance.Timer = 33f;
        Frames(3);
        Assert.Equal(3, Clones("Level1Enemy").Length);
    }

    [Theory]
    [InlineData(2, "Level2Enemy")]
    [InlineData(3, "Level3Enemy")]
    [InlineData(4, "Level4Enemy")]
    public void LaterLevelsSpawnWavesPastTheRightEdge(int level, string spawner)
    {
        StartLevel(level);
        KeepHeroAlive();
        for (int i = 0; i < 200 && Clones(spawner).Length == 0; i++)
        {
            Frames(1);
        }
        GameObject enemy = Clones(spawner)[0];
        Assert.True(enemy.GetComponent<Rigidbody2D>().velocity.x < 0);
        Assert.Equal(2.8125f + 0.6f, enemy.transform.position.x, 3);
    }

    [Theory]
    [InlineData(2, "Level2TopEnemy", -1)]
    [InlineData(3, "Level3BottomEnemy", 1)]
    [InlineData(4, "Level4TopEnemy", -1)]
    [InlineData(4, "Level4BottomEnemy", 1)]
    public void TopAndBottomEnemiesStopWhileReadyAndCrossWhilePlaying(int level, string spawner, int direction)
    {
        Enter("Level" + level + "Scene");
        Frames(30);
        Assert.Equal(0f, Clones(spawner)[0].GetComponent<Rigidbody2D>().velocity.y);
        Run("touch 900 800");
        KeepHeroAlive();
        Frames(10);
        GameObject enemy = Clones(spawner)[0];
        Assert.True(enemy.GetComponent<Rigidbody2D>().velocity.y * direction > 0);
        Assert.NotNull(enemy.GetComponent<Collider2D>());
    }

    // The view is 5.625 wide and a bottom item 1.2, so it must start between -2.2125 and 2.2125.
    [Theory]
    [InlineData(3, "Level3BottomEnemy")]
    [InlineData(4, "Level4BottomEnemy")]
    public void BottomEnemiesStartWhollyInsideTheViewWidth(int level, string spawner)
    {
        for (int i = 0; i < 60; i++)
        {
            Enter("Level" + level + "Scene");
            Assert.InRange(Clones(spawner)[0].transform.position.x, -2.2126f, 2.2126f);
        }
    }

    [Fact]
    public void TouchingAnEnemyKillsTheHeroAndRestartsTheLevel()
    {
        StartLevel(1);
        Frames(30);
        Clones("Level1Enemy")[0].transform.position = Hero.transform.position;
        float timer = GameControl.instance.Timer;
        Frames(1);
        Assert.Contains("state=HeroEmpty", Run("show"));
        Assert.Equal(timer, PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL1_TIME, 0f));
        Frames(3);
        Assert.Equal("Level1Scene", Scene);
        Assert.True(GameControl.instance.ReadyToPlay);
        Assert.True(Shown("Menu"));
        Assert.Empty(Clones("Level1Enemy"));
    }

    [Fact]
    public void DeathKeepsABetterTime()
    {
        PlayerPrefs.SetFloat(PrefKeys.GAMING_EASY_LEVEL1_TIME, 30f);
        StartLevel(1);
        Frames(30);
        Clones("Level1Enemy")[0].transform.position = Hero.transform.position;
        Frames(1);
        Assert.Equal(30f, PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL1_TIME, 0f));
    }

    [Fact]
    public void NextLevelStoresTheClearAndFadesToTheCutScene()
    {
        Enter("Level1Scene");
        GameControl.instance.NextLevel();
        Assert.Equal(-1f, PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL1_TIME, 0f));
        Frames(40);
        Assert.Equal("Level1To2Scene", Scene);
    }

    [Theory]
    [InlineData(0, "medium_first", "gaming_easy_level4_time")]
    [InlineData(1, "hard_first", "gaming_medium_level4_time")]
    public void TimeRunningOutInTheLastLevelLeadsToTheEnding(int difficulty, string firstKey, string timeKey)
    {
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_DIFFICULTY, difficulty);
        StartLevel(4);
        KeepHeroAlive();
        GameControl.instance.Timer = 0.01f;
        Frames(1);
        Assert.Equal(-1f, PlayerPrefs.GetFloat(timeKey, 0f));
        Assert.Equal(1, PlayerPrefs.GetInt(firstKey, 0));
        Frames(40);
        Assert.Equal("EndingScene", Scene);
    }

    [Fact]
    public void PauseStopsTimeAndPlayResumes()
    {
        StartLevel(2);
        Frames(10);
        Run("click Pause");
        Frames(1);
        Assert.True(Shown("Play"));
        Assert.False(Shown("Pause"));
        float timer = GameControl.instance.Timer;
        Vector3 position = Hero.transform.position;
        Frames(30);
        Assert.Equal(timer, GameControl.instance.Timer);
        Assert.Equal(position, Hero.transform.position);
        Run("click Play");
        Frames(1);
        Assert.True(Shown("Pause"));
        Assert.True(GameControl.instance.Timer < timer);
    }

    [Fact]
    public void ClearingWhilePausedResumesTime()
    {
        StartLevel(2);
        Run("click Pause");
        GameControl.instance.NextLevel();
        Assert.Equal(1f, Time.timeScale);
        Frames(40);
        Assert.Equal("Level2To3Scene", Scene);
    }

    [Fact]
    public void HomeUnpausesSavesTheBestTimeAndGoesHome()
    {
        StartLevel(2);
        KeepHeroAlive();
        Frames(60);
        Run("click Pause", "click Home");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(GameControl.instance.Timer, PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL2_TIME, 0f));
        Frames(40);
        Assert.Equal("Level1Scene", Scene);
    }

    [Fact]
    public void SoundToggleStoresTheSettingAndStopsTheMusic()
    {
        Enter("Level1Scene");
        Assert.Contains("RepeatedMusic 0.00 0.00 audio=playing plays=1", Run("show"));
        Run("click Sound", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0));
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Shown("NoSound"));
        Assert.False(Shown("Sound"));
        Assert.Contains("RepeatedMusic 0.00 0.00 audio=stopped", Run("show"));
        Run("click NoSound", "frames 1");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Contains("RepeatedMusic 0.00 0.00 audio=playing plays=2", Run("show"));
    }

    [Theory]
    [InlineData(1, "Bubble1Music", 360)]
    [InlineData(2, "OtherMusic5", 600)]
    [InlineData(3, "OtherMusic3", 600)]
    [InlineData(4, "OtherMusic2", 600)]
    public void AmbientSoundsPlayAfterRandomGapsOnlyWithSound(int level, string sound, int frames)
    {
        Enter("Level" + level + "Scene");
        Frames(frames);
        Assert.Equal(1, Find(sound).GetComponent<AudioSource>().Plays);
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_NOSOUND, 1);
        Enter("Level" + level + "Scene");
        Frames(frames);
        Assert.Equal(0, Find(sound).GetComponent<AudioSource>().Plays);
    }

    [Fact]
    public void SceneryStandsStillWhileReadyAndMovesDownWhilePlaying()
    {
        Enter("Level2Scene");
        GameObject item = Clones("Level2BackgroundItem")[0];
        float y = item.transform.position.y;
        Frames(30);
        Assert.Equal(0f, Find("Background1").transform.position.y);
        Assert.Equal(y, item.transform.position.y);
        Run("touch 900 800");
        KeepHeroAlive();
        Frames(60);
        Assert.Equal(-1f, Find("Background1").transform.position.y, 2);
        Assert.Equal(y - 0.9f, item.transform.position.y, 2);
    }

    [Theory]
    [InlineData(1, "Level1BackgroundItem")]
    [InlineData(1, "Level1TopBackgroundItem")]
    [InlineData(2, "Level2BackgroundItem")]
    [InlineData(3, "Level3BackgroundItem")]
    [InlineData(4, "Level4BackgroundItem")]
    [InlineData(4, "Level4TopBackgroundItem")]
    public void SceneryBelowTheScreenIsRecycledAboveIt(int level, string scenery)
    {
        StartLevel(level);
        KeepHeroAlive();
        GameObject item = Clones(scenery)[0];
        item.transform.position = new Vector3(0f, -8f, 0f);
        Find("Background1").transform.position = new Vector3(0f, -11.5f, 0f);
        Frames(2);
        Assert.True(item.transform.position.y > 7f);
        Assert.True(Find("Background1").transform.position.y > 10f);
    }
}
