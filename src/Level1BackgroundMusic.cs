/*
 * Keeps a looping track going and plays three ambient sounds at random frame intervals while the
 * SETTINGS_NOSOUND preference is 0. The preference is read every frame, so muting takes effect at
 * once. Each counter counts frames up to its randomly drawn target, plays its sound, then draws a
 * new target.
 */
using UnityEngine;

public class Level1BackgroundMusic : MonoBehaviour
{

    public AudioSource RepeatedMusic;
    public AudioSource DingDingMusic;
    public AudioSource Bubble1Music;
    public AudioSource Bubble2Music;

    private int noSound;
    private int randomNum1;
    private int randomNum2;
    private int randomNum3;
    private int counter1;
    private int counter2;
    private int counter3;

    // Use this for initialization
    void Start()
    {
        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);
        // Integer Random.Range excludes its upper bound, so the first ding comes after 300 to 479
        // frames; the gap depends on frame rate, not time.
        randomNum1 = Random.Range(300, 480);
        randomNum2 = Random.Range(180, 360);
        randomNum3 = Random.Range(240, 480);
        if (noSound == 0)
        {
            RepeatedMusic.Play();
            DingDingMusic.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);
        // Counters stop advancing while muted, so pending intervals resume where they left off;
        // only the loop and the ding source are stopped here.
        if (noSound == 1)
        {
            RepeatedMusic.Stop();
            DingDingMusic.Stop();

        }
        else
        {
            if (!RepeatedMusic.isPlaying)
            {
                RepeatedMusic.Play();
            }
            if (counter1 == randomNum1)
            {
                DingDingMusic.Play();
                randomNum1 = Random.Range(300, 480);
                counter1 = 0;
            }
            if (counter2 == randomNum2)
            {
                Bubble1Music.Play();
                randomNum2 = Random.Range(180, 360);
                counter2 = 0;
            }
            if (counter3 == randomNum3)
            {
                Bubble2Music.Play();
                randomNum3 = Random.Range(240, 480);
                counter3 = 0;
            }
            counter1++;
            counter2++;
            counter3++;

        }
    }
}
