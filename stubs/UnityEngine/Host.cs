// Plain stand-in for the Unity engine: the few members that the host program uses to play the
// engine's part (scene table, frames, touches, prefs file, prefabs, what a scene shows).
using System;
using System.Collections.Generic;
using UnityEngine.Video;

namespace UnityEngine
{
    public static class Host
    {
        // A scene is built by its function when SceneManager loads it by name.
        public static void RegisterScene(string name, Action build) => Runtime.scenes[name] = build;

        // Prefs are read from this plain text file now and written to it on each Set.
        public static void UsePrefsFile(string path) => PlayerPrefs.Load(path);

        public static void SetScreenSize(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        // A touch at screen pixel (x, y), origin bottom left, during the next frame.
        public static void AddTouch(float x, float y) => Runtime.nextTouches.Add(new Touch { position = new Vector2(x, y) });

        public static void RunFrame() => Runtime.Step();

        // A GameObject kept out of the scene until Instantiate clones it.
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name);
            Runtime.objects.Remove(go);
            return go;
        }

        public static IReadOnlyList<GameObject> SceneObjects => Runtime.objects.ToArray();

        public static IEnumerable<string> Prefs => PlayerPrefs.Lines(false);

        // Forgets every object, coroutine, setting and pref, as a fresh start of the engine.
        public static void Reset() => Runtime.Reset();
    }

    public partial class Sprite
    {
        public Sprite(float width, float height)
        {
            bounds.size = new Vector3(width, height, 0f);
        }
    }

    public partial class Animator
    {
        public string State = "Entry";

        public void AddTransition(string trigger, string state) => transitions[trigger] = state;
    }

    public partial class AudioSource
    {
        public int Plays { get; private set; }
    }
}

namespace UnityEngine.Video
{
    public partial class VideoPlayer
    {
        public void SetClip(ulong frames) => frameCount = frames;

        public bool IsMuted(ushort trackIndex) => mutedTracks.Contains(trackIndex);
    }
}
