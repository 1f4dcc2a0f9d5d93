/*
 * Switches between the start menu and the in-game tools panel by following GameControl's ready
 * flag each frame, and offers buttons to open the story, open settings or start play. Start shows
 * the alternate settings button once a medium or hard first flag has been stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPanel : MonoBehaviour
{
    public GameObject toolsPanel;
    public GameObject hero;
    public GameObject settingsButton;
    public GameObject settingsWinButton;


    // Use this for initialization
    void Start()
    {
        toolsPanel.SetActive(false);
        this.gameObject.SetActive(true);

        int mediumFirst = PlayerPrefs.GetInt(PrefKeys.MEDIUM_FIRST, 0);
        int hardFirst = PlayerPrefs.GetInt(PrefKeys.HARD_FIRST, 0);
        if (mediumFirst == 1 || hardFirst == 1)
        {
            settingsWinButton.SetActive(true);
            settingsButton.SetActive(false);
        }
        else
        {
            settingsWinButton.SetActive(false);
            settingsButton.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.ReadyToPlay)
        {
            this.gameObject.SetActive(true);
            toolsPanel.SetActive(false);
        }
        else
        {
            this.gameObject.SetActive(false);
            toolsPanel.SetActive(true);
        }

    }

    public void storyBtnClick()
    {
        PlayerPrefs.SetInt(PrefKeys.WELCOME_FIRST, 1);
        Initiate.Fade("StoryScene", new Color(0.98f, 0.82f, 0.58f), 2f);
    }

    public void settingsBtnClick() {
        Initiate.Fade("SettingsScene", new Color(0.345f, 0.467f, 0.859f), 2f);
    }

    public void startBtnClick()
    {
        // Pushes the hero straight up with gravity on, then clears ready-to-play, which starts the
        // countdown, the scrolling and the panel switch in Update.
        Vector2 dirForce = new Vector2(0.0f, 150);

        Rigidbody2D rb2d = hero.GetComponent<Rigidbody2D>();
        rb2d.gravityScale = 1;
        rb2d.velocity = Vector2.zero;
        rb2d.AddForce(dirForce);

        GameControl.instance.ReadyToPlay = false;
    }
}
