/*
 * Runs the settings screen, where difficulty (0–2) and control mode (0–1) are stored in
 * PlayerPrefs and shown by activating one marker object per group. Start decides whether the
 * Medium and Hard buttons get click listeners. Each one depends on the four stored level times of
 * the difficulty below it, with GameControl's level times as defaults. Start then highlights the
 * saved choices and wires the other buttons. Each click handler writes its preference, clears its
 * group's markers, and activates its own, so only one marker per group stays visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class SettingsPanel : MonoBehaviour
{
    // play button
    public Button EasyButton;

    // play button
    public Button MediumButton;

    // play button
    public Button HardButton;

    // title
    public GameObject EasyTitleActive;

    // title
    public GameObject MediumTitleActive;

    // title
    public GameObject HardTitleActive;

    // play button
    public Button NaturalButton;

    // play button
    public Button ReverseButton;

    // title
    public GameObject NaturalTitleActive;

    // title
    public GameObject ReverseTitleActive;

    // back button
    public Button BackButton;

    // Medium Hero sprite
    public Image MediumHero;

    // Medium Title sprite
    public Image MediumTitle;

    // Hard Hero sprite
    public Image HardHero;

    // Hard Title sprite
    public Image HardTitle;

    private int difficulty;
    private int mode;

    // Start is called before the first frame update
    void Start()
    {
        // These are the fallback values for stored times that were never written. An unset key
        // therefore counts as locked unless GameControl's time for that level is itself ≤ 0.
        float[] levels = new float[4] {
            GameControl.instance.GetLevelTime(1),
            GameControl.instance.GetLevelTime(2),
            GameControl.instance.GetLevelTime(3),
            GameControl.instance.GetLevelTime(4)
        };

        float[] easy = new float[4] {
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL1_TIME, levels[0]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL2_TIME, levels[1]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL3_TIME, levels[2]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL4_TIME, levels[3])
        };
        float[] medium = new float[4] {
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL1_TIME, levels[0]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL2_TIME, levels[1]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL3_TIME, levels[2]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL4_TIME, levels[3])
        };

        // Every one of the four easy times must be ≤ 0; a single positive value leaves Medium
        // without a listener, so clicking it does nothing here.
        if (easy[0] <= 0 && easy[1] <= 0 && easy[2] <= 0 && easy[3] <= 0)
        {
            Color c = MediumHero.color;
            // Only the alpha changes; the image keeps its existing RGB tint.
            c.a = 255f;
            MediumHero.color = c;

            c = MediumTitle.color;
            c.a = 255f;
            MediumTitle.color = c;

            MediumButton.onClick.AddListener(MediumButtonClick);
        }

        // Hard unlocks by the same rule, applied to the four medium times.
        if (medium[0] <= 0 && medium[1] <= 0 && medium[2] <= 0 && medium[3] <= 0)
        {
            Color c = HardHero.color;
            c.a = 255f;
            HardHero.color = c;

            c = HardTitle.color;
            c.a = 255f;
            HardTitle.color = c;

            HardButton.onClick.AddListener(HardButtonClick);
        }

        // Easy is wired unconditionally, so it is always selectable.
        EasyButton.onClick.AddListener(EasyButtonClick);

        difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
        // A stored difficulty outside 0–2 leaves all three markers inactive.
        switch (difficulty)
        {
            case 0:
                EasyTitleActive.SetActive(true);
                break;
            case 1:
                MediumTitleActive.SetActive(true);
                break;
            case 2:
                HardTitleActive.SetActive(true);
                break;
            default:
                break;
        }

        NaturalButton.onClick.AddListener(NaturalButtonClick);
        ReverseButton.onClick.AddListener(ReverseButtonClick);

        mode = PlayerPrefs.GetInt(PrefKeys.SETTINGS_MODE, 0);
        // A stored mode outside 0–1 likewise shows no mode marker.
        switch (mode)
        {
            case 0:
                NaturalTitleActive.SetActive(true);
                break;
            case 1:
                ReverseTitleActive.SetActive(true);
                break;
            default:
                break;
        }

        BackButton.onClick.AddListener(BackToHome);
    }

    // Update is called once per frame
    void Update()
    {

    }

    // 按下簡單按鈕
    private void EasyButtonClick()
    {
        difficulty = 0;
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_DIFFICULTY, difficulty);
        // Clearing before activating keeps exactly one difficulty marker on, whatever was shown
        // before.
        ResetDifficultyTitleActive();
        EasyTitleActive.SetActive(true);
    }

    // 按下中按鈕
    private void MediumButtonClick()
    {
        difficulty = 1;
        // Each press of Medium writes 0 to MEDIUM_FIRST, not only the first one.
        PlayerPrefs.SetInt(PrefKeys.MEDIUM_FIRST, 0);
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_DIFFICULTY, difficulty);
        ResetDifficultyTitleActive();
        MediumTitleActive.SetActive(true);
    }
    
    // 按下難按鈕
    private void HardButtonClick()
    {
        difficulty = 2;
        // Each press of Hard likewise writes 0 to HARD_FIRST.
        PlayerPrefs.SetInt(PrefKeys.HARD_FIRST, 0);
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_DIFFICULTY, difficulty);
        ResetDifficultyTitleActive();
        HardTitleActive.SetActive(true);
    }

    // 難易度按鈕啟動狀態重置
    private void ResetDifficultyTitleActive()
    {
        EasyTitleActive.SetActive(false);
        MediumTitleActive.SetActive(false);
        HardTitleActive.SetActive(false);
    }

    // 按下自然按鈕
    private void NaturalButtonClick()
    {
        mode = 0;
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_MODE, mode);
        // Clearing first leaves just the natural marker shown.
        ResetModeTitleActive();
        NaturalTitleActive.SetActive(true);
    }

    // 按下反轉按鈕
    private void ReverseButtonClick()
    {
        mode = 1;
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_MODE, mode);
        ResetModeTitleActive();
        ReverseTitleActive.SetActive(true);
    }

    // 模式按鈕啟動狀態重置
    private void ResetModeTitleActive()
    {
        NaturalTitleActive.SetActive(false);
        ReverseTitleActive.SetActive(false);
    }

    // back to home
    private void BackToHome()
    {
        // The fade colour's RGB values are given as 0–255 components divided by 255; the fade
        // lasts 2 seconds.
        Initiate.Fade("Level1Scene", new Color(88f / 255f, 119f / 255f, 219f / 255f), 2f);
    }
}
