/*
 * Plays a looping base track and three extra tracks at random frame intervals, unless the sound
 * setting in PlayerPrefs is off. The setting is read every frame; while it is 1, all four sources
 * are stopped and the counters do not advance.
 */
using UnityEngine;

public class Level3BackgroundMusic : MonoBehaviour
{
    public AudioSource RepeatedMusic;
    public AudioSource OtherMusic1;
    public AudioSource OtherMusic2;
    public AudioSource OtherMusic3;

    private int noSound;

    private int randomNum1;
    private int randomNum2;
    private int randomNum3;
    // count in frame
    private int counter1;
    private int counter2;
    private int counter3;

    // Start is called before the first frame update
    void Start()
    {
        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);

        // First intervals are 300 to 599 frames, since the int Random.Range excludes its maximum;
        // later ones are 300 to 479.
        randomNum1 = Random.Range(300, 600);
        randomNum2 = Random.Range(300, 600);
        randomNum3 = Random.Range(300, 600);

        if (noSound == 0)
        {
            RepeatedMusic.Play();
            OtherMusic1.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);
        if (noSound == 1)
        {
            RepeatedMusic.Stop();
            OtherMusic1.Stop();
            OtherMusic2.Stop();
            OtherMusic3.Stop();
            return;
        }

        // Always play repeated music
        if (!RepeatedMusic.isPlaying)
        {
            RepeatedMusic.Play();
        }

        // Randomly Play music from 3 tracks
        if (counter1 == randomNum1)
        {
            OtherMusic1.Play();
            randomNum1 = Random.Range(300, 480);
            counter1 = 0;
        }
        if (counter2 == randomNum2)
        {
            OtherMusic2.Play();
            randomNum2 = Random.Range(300, 480);
            counter2 = 0;
        }
        if (counter3 == randomNum3)
        {
            OtherMusic3.Play();
            randomNum3 = Random.Range(300, 480);
            counter3 = 0;
        }
        // Counters count frames, so the real gap depends on frame rate; each reset to 0 starts a
        // new interval.
        counter1++;
        counter2++;
        counter3++;
    }
}
