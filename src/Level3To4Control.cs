using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class Level3To4Control : MonoBehaviour
{
    public GameObject videoObj;
    public Button skipBtn;

    VideoPlayer videoPlayer;
    AudioSource audioSource;
    int vsyncprevious;

    // Start is called before the first frame update
    void Start()
    {
        // Don't let the Screen sleep during cutscene
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        videoPlayer = videoObj.GetComponent<VideoPlayer>();

        // Subscribe an end callback
        videoPlayer.loopPointReached += OnMovieFinished;

        // Turn off vsync to not miss frames
        // VSync is on by default in non-mobile platform
        vsyncprevious = QualitySettings.vSyncCount;
        QualitySettings.vSyncCount = 0;

        videoPlayer.Play();

        int firstTime = PlayerPrefs.GetInt(PrefKeys.LEVEL3_TO_LEVEL4_FIRST, 1);
        if (firstTime != 1)
        {
            StartCoroutine(ShowSkipBtn());
        }
        else
        {
            skipBtn.gameObject.SetActive(false);
        }
    }

    void OnMovieFinished(VideoPlayer player)
    {
        Skip();
    }

    // Update is called once per frame
    void Update()
    {
        bool noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0) == 1;
        videoPlayer.SetDirectAudioMute(0, noSound);

        if (!videoPlayer.isPlaying)
        {
            QualitySettings.vSyncCount = vsyncprevious;
        }

        // Hide Skip Button in the last 60 frames
        if (videoPlayer.frame > videoPlayer.frameCount - 60f)
        {
            skipBtn.gameObject.SetActive(false);
        }
    }

    IEnumerator ShowSkipBtn()
    {
        skipBtn.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        skipBtn.gameObject.SetActive(true);
    }

    public void Skip()
    {
        PlayerPrefs.SetInt(PrefKeys.LEVEL3_TO_LEVEL4_FIRST, 0);
        Initiate.Fade("Level4Scene", new Color(0.827f, 0.776f, 0.957f), 2);
    }
}
