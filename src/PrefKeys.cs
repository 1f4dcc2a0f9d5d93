/// <summary>
/// Collects the PlayerPrefs key strings shared across scenes: first-time flags, settings for
/// difficulty, control mode and sound, and one time key per level for each of easy, medium and
/// hard. A time key holds the remaining time saved when it beats the stored one, or -1 once the
/// level is cleared, and GameControl, ChapterPanel and FinalChapterPanel read them by level. The
/// fields are static but not readonly, so any script can reassign a key at run time.
/// </summary>
public static class PrefKeys
{
    //第一次游戏
    public static string WELCOME_FIRST = "welcome_first";
    public static string STORY_FIRST = "story_first";
    public static string LEVEL1_TO_LEVEL2_FIRST = "level1_to_level2_first";
    public static string LEVEL2_TO_LEVEL3_FIRST = "level2_to_level3_first";
    public static string LEVEL3_TO_LEVEL4_FIRST = "level3_to_level4_first";
    public static string ENDING_FIRST = "ending_first";
    public static string MEDIUM_FIRST = "medium_first";
    public static string HARD_FIRST = "hard_first";

    //设置
    public static string SETTINGS_DIFFICULTY = "settings_difficulty";
    public static string SETTINGS_MODE = "settings_mode";
    public static string SETTINGS_NOSOUND = "settings_noSound";

    //游戏

    //简单
    public static string GAMING_EASY_LEVEL1_TIME = "gaming_easy_level1_time";
    public static string GAMING_EASY_LEVEL2_TIME = "gaming_easy_level2_time";
    public static string GAMING_EASY_LEVEL3_TIME = "gaming_easy_level3_time";
    public static string GAMING_EASY_LEVEL4_TIME = "gaming_easy_level4_time";

    //中等
    public static string GAMING_MEDIUM_LEVEL1_TIME = "gaming_medium_level1_time";
    public static string GAMING_MEDIUM_LEVEL2_TIME = "gaming_medium_level2_time";
    public static string GAMING_MEDIUM_LEVEL3_TIME = "gaming_medium_level3_time";
    public static string GAMING_MEDIUM_LEVEL4_TIME = "gaming_medium_level4_time";

    //高级
    public static string GAMING_HARD_LEVEL1_TIME = "gaming_hard_level1_time";
    public static string GAMING_HARD_LEVEL2_TIME = "gaming_hard_level2_time";
    public static string GAMING_HARD_LEVEL3_TIME = "gaming_hard_level3_time";
    public static string GAMING_HARD_LEVEL4_TIME = "gaming_hard_level4_time";
}
