using UnityEngine;

public class PlayButton : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayGame()
    {
        Time.timeScale = 1;
        GameControl.instance.Pause = false;
    }
}
