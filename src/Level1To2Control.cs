/*
 * Plays the transition video between level 1 and level 2, then fades to Level2Scene when the video
 * ends or the skip button is pressed. The skip button appears two seconds in, but only if the
 * video has been seen before. It is hidden during the last 60 frames. Vsync is turned off for
 * playback and restored once the player is no longer playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Level1To2Control : MonoBehaviour
{
    public GameObject videoObj;
    public Button skipBtn;

    private VideoPlayer videoPlayer;
    private AudioSource audioSource;
    private int vsyncprevious;

    // Use this for initialization
    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        videoPlayer = videoObj.GetComponent<VideoPlayer>();

        videoPlayer.loopPointReached += OnMovieFinished;

        vsyncprevious = QualitySettings.vSyncCount;
        QualitySettings.vSyncCount = 0;
        videoPlayer.Play();

        // Defaults to 1, meaning the first viewing; Skip writes 0, so later visits offer the
        // button.
        int isFirst = PlayerPrefs.GetInt(PrefKeys.LEVEL1_TO_LEVEL2_FIRST, 1);
        if(isFirst != 1){
            StartCoroutine(ShowSkipBtn());
            
        }else{
            skipBtn.gameObject.SetActive(false);
        }
    }

    void OnMovieFinished(VideoPlayer player)
    {
	    Skip();
    }

    // Update is called once per frame
    private void Update()
    {
	    // Read every frame so that toggling sound mutes audio track 0 during playback.
	    bool noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0) == 1;
	    videoPlayer.SetDirectAudioMute(0, noSound);
	    if (!videoPlayer.isPlaying) {
		    QualitySettings.vSyncCount = vsyncprevious;	
	    }
	    if (videoPlayer.frame > (long) videoPlayer.frameCount - 60) {
		    skipBtn.gameObject.SetActive(false);
	    }
    }

    private IEnumerator ShowSkipBtn(){
        skipBtn.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        skipBtn.gameObject.SetActive(true);
    }

    public void Skip()
    {
        PlayerPrefs.SetInt(PrefKeys.LEVEL1_TO_LEVEL2_FIRST, 0);
        Initiate.Fade("Level2Scene", new Color(0.18f, 0.212f, 0.337f), 2f);
    }
}
