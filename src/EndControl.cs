/*
 * Plays the ending video with the screen kept awake and vsync off, and restores the saved vsync
 * count whenever the video is not playing. The skip button stays hidden when the ending pref is 1,
 * and otherwise appears after two seconds. Both the video's end and Skip set the pref to 0 and
 * fade to the first level.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class EndControl : MonoBehaviour {
    public GameObject videoObj;
    public Button skipBtn;

    private VideoPlayer videoPlayer;
    private AudioSource audioSource;
    private int vsyncprevious;

    private void Start() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        videoPlayer = videoObj.GetComponent<VideoPlayer>();
        videoPlayer.loopPointReached += OnMovieFinished;
        vsyncprevious = QualitySettings.vSyncCount;
        QualitySettings.vSyncCount = 0;
        videoPlayer.Play();

        // A missing key reads as 1, so the first viewing hides the button.
        int ending = PlayerPrefs.GetInt(PrefKeys.ENDING_FIRST, 1);
        if (ending != 1) {
            StartCoroutine(ShowSkipBtn());
        }
        else {
            skipBtn.gameObject.SetActive(false);
        }
    }

    void OnMovieFinished(VideoPlayer player) {
        Skip();
    }

    void Update() {
        const int ENABLED = 1;
        bool nosound = (PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0) == ENABLED);
        // This is checked each frame, so changing the setting mid-video takes effect.
        videoPlayer.SetDirectAudioMute(0, nosound);

        if (!videoPlayer.isPlaying) {
            QualitySettings.vSyncCount = vsyncprevious;
        }
    }

    IEnumerator ShowSkipBtn() {
        skipBtn.gameObject.SetActive(false);
        yield return new WaitForSeconds(2.0f);
        skipBtn.gameObject.SetActive(true);
    }

    public void Skip() {
        PlayerPrefs.SetInt(PrefKeys.ENDING_FIRST, 0);
        Initiate.Fade("Level1Scene", new Color(0.345f, 0.467f, 0.859f), 2f);
    }
}
