// Plain stand-in for the Unity engine: objects, game objects and their components.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        internal virtual bool IsDestroyed => destroyed;

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject can be cloned in this stub, and a component throws
            // InvalidCastException, whereas Unity clones the component's whole object.
            var clone = Runtime.Clone((GameObject)(Object)original, null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return (T)(Object)clone;
        }

        public static void Destroy(Object obj)
        {
            if (obj) Runtime.toDestroy.Add(obj);
        }

        /// <summary>
        /// A component given as the target throws InvalidCastException in this stub, whereas Unity
        /// keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }

        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.IsDestroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = IsNull(a), bNull = IsNull(b);
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool kept;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            var t = new Transform { gameObject = this };
            components.Add(t);
            transform = t;
            Runtime.objects.Add(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T found) return found;
            return default;
        }

        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            foreach (var c in components)
                if (c is T t) found.Add(t);
            foreach (var child in transform.children)
                child.gameObject.Collect(found);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        internal override bool IsDestroyed => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        // A copy for Instantiate; components holding collections override it.
        internal virtual Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;

        internal bool Running => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>
        /// The position is a plain field in this stub, so moving a parent leaves its children where
        /// they are, whereas in Unity a child follows its parent.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Rotate(Vector3 eulers)
        {
            rotation = new Quaternion { eulerAngles = rotation.eulerAngles + eulers };
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
