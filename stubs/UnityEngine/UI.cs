// Plain stand-in for the Unity engine: buttons with their click events, images and texts.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (var call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Image : Behaviour
    {
        private float fill = 1f;

        public Color color = new Color(1f, 1f, 1f, 1f);

        // Kept between 0 and 1.
        public float fillAmount
        {
            get { return fill; }
            set { fill = Mathf.Max(0f, Mathf.Min(1f, value)); }
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    // Only so that the namespace that a script imports exists.
    public class EventSystem : Behaviour
    {
    }
}
