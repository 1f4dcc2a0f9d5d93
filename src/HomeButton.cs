using UnityEngine;

public class HomeButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BackToHome()
    {
        if (GameControl.instance)
        {
            if (GameControl.instance.Pause)
            {
                GameControl.instance.PauseGame();
            }
            GameControl.instance.SaveGamingTime();
        }
        Initiate.Fade("Level1Scene", new Color(0.345f, 0.467f, 0.859f), 2f);
    }
}
