/*
 * Loops one background track and, while the SETTINGS_NOSOUND preference is 0, plays five extra
 * sounds, each after its own random number of frames. The preference is read every frame, so
 * muting stops the loop at once and freezes the counters, which then resume where they stopped.
 */
using UnityEngine;

public class Level2BackgroundMusic : MonoBehaviour
{

    public AudioSource RepeatedMusic;
    public AudioSource OtherMusic1;
    public AudioSource OtherMusic2;
    public AudioSource OtherMusic3;
    public AudioSource OtherMusic4;
    public AudioSource OtherMusic5;

    private int noSound;
    private int randomNum1;
    private int randomNum2;
    private int randomNum3;
    private int randomNum4;
    private int randomNum5;
    private int counter1;
    private int counter2;
    private int counter3;
    private int counter4;
    private int counter5;

    // Use this for initialization
    void Start()
    {
        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);
        // Integer Random.Range leaves out its maximum, so each gap is 300 to 599 frames; at 60
        // frames per second that is 5 to about 10 seconds.
        randomNum1 = Random.Range(300, 600);
        randomNum2 = Random.Range(300, 600);
        randomNum3 = Random.Range(300, 600);
        randomNum4 = Random.Range(300, 600);
        randomNum5 = Random.Range(300, 600);
        if (noSound == 0)
        {
            RepeatedMusic.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);
        if (noSound == 1)
        {
            // Only the looping track is stopped; the five extra sources are not stopped here.
            RepeatedMusic.Stop();

        }
        else
        {
            if (!RepeatedMusic.isPlaying)
            {
                RepeatedMusic.Play();
            }
            // Equality is enough because each counter rises by one per frame from 0, so it always
            // reaches its target before passing it.
            if (counter1 == randomNum1)
            {
                OtherMusic1.Play();
                randomNum1 = Random.Range(300, 600);
                counter1 = 0;
            }
            if (counter2 == randomNum2)
            {
                OtherMusic2.Play();
                randomNum2 = Random.Range(300, 600);
                counter2 = 0;
            }
            if (counter3 == randomNum3)
            {
                OtherMusic3.Play();
                randomNum3 = Random.Range(300, 600);
                counter3 = 0;
            }
            if (counter4 == randomNum4)
            {
                OtherMusic4.Play();
                randomNum4 = Random.Range(300, 600);
                counter4 = 0;
            }
            if (counter5 == randomNum5)
            {
                OtherMusic5.Play();
                randomNum5 = Random.Range(300, 600);
                counter5 = 0;
            }
            counter1++;
            counter2++;
            counter3++;
            counter4++;
            counter5++;

        }
    }
}
