/*
 * Covers the screen with fadeColor, loads fadeScene once it is covered, then uncovers it and
 * removes itself. The alpha moves by fadeDamp per second; Initiate.Fade sets the fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour
{
    public bool start = false;
    public float fadeDamp = 0.0f;
    public string fadeScene;
    public Color fadeColor;

    private bool started = false;
    private bool covered = false;

    void Update()
    {
        if (!start)
        {
            return;
        }
        if (!started)
        {
            started = true;
            DontDestroyOnLoad(gameObject);
            fadeColor.a = 0.0f;
        }

        if (!covered)
        {
            fadeColor.a += fadeDamp * Time.deltaTime;
            if (fadeColor.a >= 1.0f)
            {
                fadeColor.a = 1.0f;
                covered = true;
                SceneManager.LoadScene(fadeScene);
            }
        }
        else
        {
            fadeColor.a -= fadeDamp * Time.deltaTime;
            if (fadeColor.a <= 0.0f)
            {
                Destroy(gameObject);
            }
        }
    }
}
