/*
 * Polls the shared pause flag every frame and shows exactly one of the two buttons, Play while
 * paused and Pause while running, so they match the state whichever script changed it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlPanel : MonoBehaviour
{
    public Button PlayButton;
    public Button PauseButton;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (GameControl.instance.Pause)
        {
            this.PauseButton.gameObject.SetActive(false);
            this.PlayButton.gameObject.SetActive(true);
        }
        else
        {
            this.PlayButton.gameObject.SetActive(false);
            this.PauseButton.gameObject.SetActive(true);
        }
    }
}
