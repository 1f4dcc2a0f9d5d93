/*
 * The console: frames N, touch X Y, click NAME, show and prefs, one a line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static class Commands
{
    /// <summary>
    /// Reads lines until ReadLine returns null at end of input; each line is handled on its own, so
    /// an unknown or malformed line only prints a message and the loop goes on.
    /// </summary>
    public static void Run(TextReader input, TextWriter output)
    {
        string line;
        while ((line = input.ReadLine()) != null)
        {
            Execute(line, output);
        }
    }

    public static void Execute(string line, TextWriter output)
    {
        // Empty entries are dropped, so "frames  3" with two spaces still parses; a blank line
        // gives no words, an empty command and the unknown-command message.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        // A count of zero or below runs no frames and prints nothing; a count that is not an int
        // falls through to the unknown-command message.
        if (command == "frames" && words.Length == 2 && int.TryParse(words[1], out int count))
        {
            for (int i = 0; i < count; i++)
            {
                Host.RunFrame();
            }
        }
        else if (command == "touch" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
        {
            Host.AddTouch(x, y);
            Host.RunFrame();
        }
        else if (command == "click" && words.Length == 2)
        {
            // Only the first active object with that name that carries a Button is taken; since
            // the line must have exactly two words, a name containing a space can never match.
            Button button = Host.SceneObjects
                .Where(go => go.name == words[1] && go.activeInHierarchy)
                .Select(go => go.GetComponent<Button>())
                .FirstOrDefault(b => b != null);
            if (button == null)
            {
                output.WriteLine("no button " + words[1]);
            }
            else
            {
                // The listeners are invoked directly, so a click reaches a button without any
                // touch or frame.
                button.onClick.Invoke();
            }
        }
        else if (line == "show")
        {
            output.WriteLine("scene " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            foreach (GameObject go in Host.SceneObjects.Where(go => go.activeInHierarchy))
            {
                output.WriteLine(Describe(go));
            }
        }
        else if (line == "prefs")
        {
            foreach (string pref in Host.Prefs)
            {
                output.WriteLine(pref);
            }
        }
        else
        {
            output.WriteLine("unknown command: " + line);
        }
    }

    // Name, x and y, then what the object shows.
    private static string Describe(GameObject go)
    {
        var s = new StringBuilder(go.name + " " + F(go.transform.position.x) + " " + F(go.transform.position.y));
        Text text = go.GetComponent<Text>();
        if (text != null)
        {
            s.Append(" text=" + text.text);
        }
        Image image = go.GetComponent<Image>();
        if (image != null)
        {
            s.Append(" fill=" + F(image.fillAmount) + " alpha=" + F(image.color.a));
        }
        AudioSource audio = go.GetComponent<AudioSource>();
        if (audio != null)
        {
            s.Append(" audio=" + (audio.isPlaying ? "playing" : "stopped") + " plays=" + audio.Plays);
        }
        VideoPlayer video = go.GetComponent<VideoPlayer>();
        if (video != null)
        {
            // Prints as frame/frameCount, followed by " muted" when track 0 is muted.
            s.Append(" video=" + video.frame + "/" + video.frameCount + (video.IsMuted(0) ? " muted" : ""));
        }
        Animator animator = go.GetComponent<Animator>();
        if (animator != null)
        {
            s.Append(" state=" + animator.State);
        }
        if (go.GetComponent<Button>() != null)
        {
            s.Append(" button");
        }
        return s.ToString();
    }

    /// <summary>
    /// Two decimals in the invariant culture, so 0.5f prints as "0.50" and -2f as "-2.00".
    /// </summary>
    private static string F(float value) => value.ToString("F2", CultureInfo.InvariantCulture);
}
