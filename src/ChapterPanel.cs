/*
 * Shows easy-difficulty progress on the chapter map from each level's saved time in PlayerPrefs,
 * using the level's full duration as the default when nothing is saved. Each circle fills by the
 * share of the level time used. A negative stored time, which GameControl writes when a level is
 * cleared, lights the connecting line and removes the lock on the next chapter. When all four
 * stored times are zero or below, the panel deactivates itself, though the rest of Start still
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChapterPanel : MonoBehaviour
{
    public GameObject Chapter1To2LineYellow;
    public GameObject Chapter2To3LineYellow;
    public GameObject Chapter3To4LineYellow;

    public GameObject LockChapter2;
    public GameObject LockChapter3;
    public GameObject LockChapter4;

    public Image Chapter1CircleYellow;
    public Image Chapter2CircleYellow;
    public Image Chapter3CircleYellow;
    public Image Chapter4CircleYellow;

    // Use this for initialization
    void Start()
    {
        float[] defaultTimers = new float[] { GameControl.instance.GetLevelTime(1), GameControl.instance.GetLevelTime(2), GameControl.instance.GetLevelTime(3), GameControl.instance.GetLevelTime(4) };
        float[] timers = new float[] {
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL1_TIME, defaultTimers[0]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL2_TIME, defaultTimers[1]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL3_TIME, defaultTimers[2]),
            PlayerPrefs.GetFloat(PrefKeys.GAMING_EASY_LEVEL4_TIME, defaultTimers[3])
        };
        if (timers[0] <= 0 && timers[1] <= 0 && timers[2] <= 0 && timers[3] <= 0)
        {
            gameObject.SetActive(false);
        }

        // Example: level 1 lasts 60, so a stored 45 gives 1 - 45/60 = 0.25, an unplayed level
        // defaults to 60 and shows 0, and a cleared level's -1 gives a value above 1.
        Chapter1CircleYellow.fillAmount = 1 - timers[0] / defaultTimers[0];
        Chapter2CircleYellow.fillAmount = 1 - timers[1] / defaultTimers[1];
        Chapter3CircleYellow.fillAmount = 1 - timers[2] / defaultTimers[2];
        Chapter4CircleYellow.fillAmount = 1 - timers[3] / defaultTimers[3];



        // Uses a strict < 0, so a stored time of exactly zero fills the circle without unlocking
        // the next chapter.
        if (timers[0] < 0)
        {
            Chapter1To2LineYellow.SetActive(true);
            LockChapter2.SetActive(false);
        }
        if (timers[1] < 0)
        {
            Chapter2To3LineYellow.SetActive(true);
            LockChapter3.SetActive(false);
        }
        if (timers[2] < 0)
        {
            Chapter3To4LineYellow.SetActive(true);
            LockChapter4.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
