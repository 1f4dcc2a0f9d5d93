/*
 * Builds the chapter map for the selected difficulty and the award display across all three
 * difficulties from saved per-level times in PlayerPrefs. Easy, medium and hard times are read for
 * all four levels, with each level's full duration as the default for levels never played. Locks
 * open by the difficulty stored in settings, one win marker shows the highest difficulty with all
 * four levels done, and pink and blue circles show medium and hard progress. The panel stays
 * visible only once every easy level has a time of zero or below.
 */
using UnityEngine;
using UnityEngine.UI;


public class FinalChapterPanel : MonoBehaviour
{
    public GameObject Chapter1CircleBlue;
    public GameObject Chapter1CirclePink;
    public GameObject Chapter2CircleBlue;
    public GameObject Chapter2CirclePink;
    public GameObject Chapter3CircleBlue;
    public GameObject Chapter3CirclePink;
    public GameObject Chapter4CircleBlue;
    public GameObject Chapter4CirclePink;

    public GameObject LockChapter2;
    public GameObject LockChapter3;
    public GameObject LockChapter4;

    public GameObject Win1;
    public GameObject Win2;
    public GameObject Win3;


    // Use this for initialization
    void Start()
    {
        // Level durations serve both as PlayerPrefs defaults and as the denominators of the fill
        // ratios below.
        float[] defaultTimers = new float[] { GameControl.instance.GetLevelTime(1), GameControl.instance.GetLevelTime(2), GameControl.instance.GetLevelTime(3), GameControl.instance.GetLevelTime(4) };
        float[] timers1 = new float[] {
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL1_TIME, defaultTimers[0]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL2_TIME, defaultTimers[1]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL3_TIME, defaultTimers[2]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL4_TIME, defaultTimers[3])
        };
        float[] timers2 = new float[] {
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL1_TIME, defaultTimers[0]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL2_TIME, defaultTimers[1]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL3_TIME, defaultTimers[2]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_MEDIUM_LEVEL4_TIME, defaultTimers[3])
        };
        float[] timers3 = new float[] {
            PlayerPrefs.GetFloat(PrefKeys.GAMING_HARD_LEVEL1_TIME, defaultTimers[0]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_HARD_LEVEL2_TIME, defaultTimers[1]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_HARD_LEVEL3_TIME, defaultTimers[2]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_HARD_LEVEL4_TIME, defaultTimers[3])
        };

        // Settings value 0, 1 or 2 selects easy, medium or hard; any other value leaves every lock
        // in place.
        int difficulty = PlayerPrefs.GetInt(PrefKeys.SETTINGS_DIFFICULTY, 0);
        if (difficulty == 0)
        {
            // A stored time of zero or below for level n unlocks chapter n+1; unlike the strict
            // test in ChapterPanel, an exact zero counts here.
            if (timers1[0] <= 0)
            {
                LockChapter2.SetActive(false);
            }
            if (timers1[1] <= 0)
            {
                LockChapter3.SetActive(false);
            }
            if (timers1[2] <= 0)
            {
                LockChapter4.SetActive(false);
            }
        }
        else if (difficulty == 1)
        {
            if (timers2[0] <= 0)
            {
                LockChapter2.SetActive(false);
            }
            if (timers2[1] <= 0)
            {
                LockChapter3.SetActive(false);
            }
            if (timers2[2] <= 0)
            {
                LockChapter4.SetActive(false);
            }
        }
        else if (difficulty == 2)
        {
            if (timers3[0] <= 0)
            {
                LockChapter2.SetActive(false);
            }
            if (timers3[1] <= 0)
            {
                LockChapter3.SetActive(false);
            }
            if (timers3[2] <= 0)
            {
                LockChapter4.SetActive(false);
            }
        }


        // Checked from hardest down so at most one win marker activates: clearing all hard levels
        // shows Win3 even if medium and easy are also complete.
        if (timers3[0] <= 0 && timers3[1] <= 0 && timers3[2] <= 0 && timers3[3] <= 0)
        {
            Win3.SetActive(true);
        }
        else if (timers2[0] <= 0 && timers2[1] <= 0 && timers2[2] <= 0 && timers2[3] <= 0)
        {
            Win2.SetActive(true);
        }
        else if (timers1[0] <= 0 && timers1[1] <= 0 && timers1[2] <= 0 && timers1[3] <= 0)
        {
            Win1.SetActive(true);
        }



        // Visibility depends on the easy times whatever difficulty is selected, so medium and hard
        // circles appear only after easy is fully cleared.
        if (timers1[0] <= 0 && timers1[1] <= 0 && timers1[2] <= 0 && timers1[3] <= 0)
        {
            this.gameObject.SetActive(true);
            // Pink circles track medium times; for example level 2 with duration 80 and a saved 20
            // fills 1 - 20/80 = 0.75.
            Chapter1CirclePink.GetComponent<Image>().fillAmount = 1 - timers2[0] / defaultTimers[0];
            Chapter2CirclePink.GetComponent<Image>().fillAmount = 1 - timers2[1] / defaultTimers[1];
            Chapter3CirclePink.GetComponent<Image>().fillAmount = 1 - timers2[2] / defaultTimers[2];
            Chapter4CirclePink.GetComponent<Image>().fillAmount = 1 - timers2[3] / defaultTimers[3];

            // Blue circles track hard times with the same formula.
            Chapter1CircleBlue.GetComponent<Image>().fillAmount = 1 - timers3[0] / defaultTimers[0];
            Chapter2CircleBlue.GetComponent<Image>().fillAmount = 1 - timers3[1] / defaultTimers[1];
            Chapter3CircleBlue.GetComponent<Image>().fillAmount = 1 - timers3[2] / defaultTimers[2];
            Chapter4CircleBlue.GetComponent<Image>().fillAmount = 1 - timers3[3] / defaultTimers[3];
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
