/*
 * Shows either the sound or the muted button according to the stored sound setting; toggling flips
 * that setting, saves it and sets the global audio volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SharedPanel : MonoBehaviour
{
    public Button SoundButton;
    public Button NoSoundButton;

    private int noSound;

    // Use this for initialization
    void Start()
    {
        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);
        SetSoundButton(noSound == 0);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void SetSoundButton(bool active)
    {
        this.SoundButton.gameObject.SetActive(active);
        this.NoSoundButton.gameObject.SetActive(!active);
    }

    public void ToggleSoundButton()
    {
        // noSound stays 0 or 1, so the volume becomes 1 when sound is on and 0 when muted.
        this.noSound = this.noSound == 0 ? 1 : 0;
        PlayerPrefs.SetInt(PrefKeys.SETTINGS_NOSOUND, noSound);

        noSound = PlayerPrefs.GetInt(PrefKeys.SETTINGS_NOSOUND, 0);
        AudioListener.volume = 1 - noSound;
        SetSoundButton(noSound == 0);
    }
}
