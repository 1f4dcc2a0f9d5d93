// Plain stand-in for the Unity engine: scene loads, which take effect at the start of the next frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Runtime.sceneToLoad = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Runtime.activeScene };
    }
}
