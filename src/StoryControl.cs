/*
 * Plays an intro video at most once per WELCOME_FIRST reset. If WELCOME_FIRST is not 1, it loads
 * Level1Scene at once. Otherwise it plays the video with vSync off, clears WELCOME_FIRST, and,
 * through Skip, fades to SettingsScene or Level1Scene when the video ends. STORY_FIRST decides
 * whether a skip button appears after two seconds, which happens only once the story has been seen
 * before, and where Skip leads.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class StoryControl : MonoBehaviour
{
    // video obj
    public GameObject videoObj;

    // skip button
    public Button skipBtn;

    private VideoPlayer videoPlayer;
    private int vsyncprevious;
    private int isWelcomeFirst;
    private int isStoryFirst;

    // Start is called before the first frame update
    void Start()
    {
        // This keeps the device from sleeping during playback.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        isWelcomeFirst = PlayerPrefs.GetInt(PrefKeys.WELCOME_FIRST, 1);

        if (isWelcomeFirst != 1)
        {
            SceneManager.LoadScene("Level1Scene");
        }
        else
        {
            videoPlayer = videoObj.GetComponent<VideoPlayer>();
            videoPlayer.loopPointReached += OnMovieFinished;

            vsyncprevious = QualitySettings.vSyncCount;
            // vSync is turned off for playback; Update restores the saved count once the player
            // stops.
            QualitySettings.vSyncCount = 0;

            videoPlayer.Play();

            isStoryFirst = PlayerPrefs.GetInt(PrefKeys.STORY_FIRST, 1);

            if (isStoryFirst != 1)
            {
                StartCoroutine(ShowSkipBtn());
            }
            else
            {
                skipBtn.gameObject.SetActive(false);
            }

            // WELCOME_FIRST is cleared as soon as playback starts, so a later launch goes straight
            // to Level1Scene even if the video was cut short.
            PlayerPrefs.SetInt(PrefKeys.WELCOME_FIRST, 0);
        }
    }

    private void OnMovieFinished(VideoPlayer player)
    {
        Skip();
    }

    // Update is called once per frame
    void Update()
    {
        // Only the video branch assigns videoPlayer, so Update does nothing on the redirect path.
        if (isWelcomeFirst == 1)
        {
            bool isNoSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0) == 1;
            // Audio track 0 is muted or unmuted every frame to follow the no-sound preference.
            videoPlayer.SetDirectAudioMute(0, isNoSound);

            if (!videoPlayer.isPlaying)
            {
                QualitySettings.vSyncCount = vsyncprevious;
            }

            // The skip button is hidden during the last 60 frames of the video.
            if (videoPlayer.frame > videoPlayer.frameCount - 60f)
            {
                skipBtn.gameObject.SetActive(false);
            }
        }
    }

    private System.Collections.IEnumerator ShowSkipBtn()
    {
        skipBtn.gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        skipBtn.gameObject.SetActive(true);
    }

    public void Skip()
    {
        // Both branches clear STORY_FIRST. A first viewing leads to SettingsScene, and later ones
        // go to Level1Scene.
        if (isStoryFirst == 1)
        {
            PlayerPrefs.SetInt(PrefKeys.STORY_FIRST, 0);
            Initiate.Fade("SettingsScene", new Color(88f / 255f, 119f / 255f, 219f / 255f), 2f);
        }
        else
        {
            PlayerPrefs.SetInt(PrefKeys.STORY_FIRST, 0);
            Initiate.Fade("Level1Scene", new Color(88f / 255f, 119f / 255f, 219f / 255f), 2f);
        }
    }
}
