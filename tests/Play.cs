using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on empty prefs, and drives it by the example's commands.
public abstract class Play
{
    protected Play()
    {
        Host.Reset();
        Scenes.Start();
    }

    protected static string Run(params string[] commands)
    {
        var output = new StringWriter();
        foreach (string command in commands)
        {
            Commands.Execute(command, output);
        }
        return output.ToString();
    }

    protected static void Frames(int count) => Run("frames " + count);

    protected static string Scene => SceneManager.GetActiveScene().name;

    // The object of that name that is active in hierarchy, else null.
    protected static GameObject Find(string name) =>
        Host.SceneObjects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);

    protected static bool Shown(string name) => Find(name) != null;

    protected static T Script<T>() where T : Component =>
        Host.SceneObjects.Select(go => go.GetComponent<T>()).First(c => c != null);

    protected static void Enter(string scene)
    {
        SceneManager.LoadScene(scene);
        Frames(1);
    }
}
