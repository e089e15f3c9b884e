// Stand-in for the Unity engine's object model (Object, GameObject, Component, MonoBehaviour,
// Transform): only the members the game's scripts call, driven by Host. It is not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null and is false
    /// in a condition, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static implicit operator bool(Object obj)
        {
            return obj is not null && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aGone = !a, bGone = !b;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        /// <summary>
        /// Keeps the object (a component keeps its whole GameObject) through scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj is Component c ? c.gameObject : obj as GameObject;
            if (go)
            {
                go.persistent = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// The components of that type on active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (GameObject go in Host.objects)
            {
                if (go.activeInHierarchy && go.GetComponent<T>())
                {
                    found.Add(go.GetComponent<T>());
                }
            }
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        internal readonly int order;

        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            order = Host.Register(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            Host.Added(component);
            return component;
        }

        private void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default;
        }

        /// <summary>
        /// This object's components and its descendants', depth first; inactive objects only
        /// when asked.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in components)
            {
                if (c is T t)
                {
                    found.Add(t);
                }
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Collect(found, includeInactive);
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                if (value)
                {
                    Host.Activated(this);
                }
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Host.SendMessage(this, methodName, null);
        }

        /// <summary>
        /// The first active object of that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in Host.objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }

        public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, options);
        }
    }

    /// <summary>
    /// Scripts: Host finds their Awake, Start, Update and other messages by name, private ones too.
    /// </summary>
    public class MonoBehaviour : Component
    {
        internal bool awoken;
        internal bool started;

        /// <summary>
        /// Calls the named method after that many seconds of scaled time, even on an inactive
        /// object.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Host.Invoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            Host.CancelInvoke(this, methodName);
        }
    }

    /// <summary>
    /// Position, scale and rotation. A child keeps its offset from its parent, so it follows it;
    /// scale and rotation do not carry over to children.
    /// </summary>
    public class Transform : Component
    {
        private Vector3 localPosition;
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
            set { localPosition = parentTransform ? value - parentTransform.position : value; }
        }

        /// <summary>
        /// Setting the parent keeps the world position, as Unity's does.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                if (value)
                {
                    value.children.Add(this);
                }
                position = world;
            }
        }

        public void Rotate(float x, float y, float z)
        {
            eulerAngles = eulerAngles + new Vector3(x, y, z);
        }
    }
}
