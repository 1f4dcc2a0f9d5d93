// Plain stand-in for the Unity engine: time, screen, input, settings, prefs, camera, art, sound
// and animation.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;

        // Frames are 1/60 s apart.
        public static float deltaTime => timeScale / 60f;
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        internal static Touch[] current = new Touch[0];

        public static Touch[] touches => current;
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private static string file;

        public static int GetInt(string key, int defaultValue) =>
            values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue) =>
            values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetFloat(string key, float value) => Set(key, value);

        private static void Set(string key, object value)
        {
            values[key] = value;
            // Each Set rewrites the whole file at once in this stub, whereas Unity writes prefs to
            // disk on PlayerPrefs.Save or on quit.
            Save();
        }

        // "key=value" sorted by key; typed, each begins with "int " or "float ".
        internal static IEnumerable<string> Lines(bool typed) =>
            values.OrderBy(p => p.Key, System.StringComparer.Ordinal)
                .Select(p => (typed ? (p.Value is int ? "int " : "float ") : "") + p.Key + "="
                    + ((System.IConvertible)p.Value).ToString(CultureInfo.InvariantCulture));

        // The file holds the typed lines.
        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int space = line.IndexOf(' '), eq = line.IndexOf('=');
                if (space < 0 || eq < space) continue;
                string key = line.Substring(space + 1, eq - space - 1), text = line.Substring(eq + 1);
                if (line.StartsWith("int ")) values[key] = int.Parse(text, CultureInfo.InvariantCulture);
                else values[key] = float.Parse(text, CultureInfo.InvariantCulture);
            }
        }

        private static void Save()
        {
            if (file != null) File.WriteAllLines(file, Lines(true));
        }

        internal static void Reset()
        {
            file = null;
            values.Clear();
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>
        /// Takes the first live camera on an active object and ignores tags and enabled, whereas
        /// Unity picks an enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Runtime.Live<Camera>().FirstOrDefault(c => c.gameObject.activeInHierarchy);
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    // Art is a blank placeholder with a size in world units.
    public partial class Sprite
    {
        public Bounds bounds;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) => state == name;
    }

    // Triggers lead to states by the controller that the host hands in; a state changes on the
    // animator step after its trigger.
    public partial class Animator : Behaviour
    {
        private Dictionary<string, string> transitions = new Dictionary<string, string>();
        private List<string> triggers = new List<string>();

        public void SetTrigger(string name)
        {
            if (!triggers.Contains(name)) triggers.Add(name);
        }

        public void ResetTrigger(string name) => triggers.Remove(name);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = State };

        internal void Step()
        {
            foreach (var t in triggers.ToArray())
                if (transitions.TryGetValue(t, out var next))
                {
                    State = next;
                    triggers.Remove(t);
                }
        }

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.transitions = new Dictionary<string, string>(transitions);
            copy.triggers = new List<string>(triggers);
            return copy;
        }
    }

    public partial class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Plays++;
        }

        public void Stop() => isPlaying = false;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
