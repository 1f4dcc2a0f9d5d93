/*
 * Gives UI buttons one public method per level; each passes a scene name, its own fade color and a
 * two-second duration to Initiate.Fade to switch scenes.
 */
using UnityEngine;

public class Chapter : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Levels 2 to 4 below follow the same pattern with their own scene and color.
    /// </summary>
    public void GoToLevel1()
    {
        Initiate.Fade("Level1Scene", new Color(0.345f, 0.467f, 0.859f), 2f);
    }

    public void GoToLevel2()
    {
        Initiate.Fade("Level2Scene", new Color(0.18f, 0.212f, 0.337f), 2f);
    }

    public void GoToLevel3()
    {
        Initiate.Fade("Level3Scene", new Color(0.718f, 0.914f, 0.855f), 2f);
    }

    public void GoToLevel4()
    {
        Initiate.Fade("Level4Scene", new Color(0.827f, 0.776f, 0.957f), 2f);
    }


}
