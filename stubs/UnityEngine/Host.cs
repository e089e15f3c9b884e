// Host side of the Unity stand-in: the part the Unity player plays for the game's scripts. It keeps
// the objects, builds a scene by its registered builder when it is loaded, and runs frames of a
// fixed delta: Start, mouse messages, Update, Invoke, trigger messages, then a pending scene load.
// Engine-side effects are printed and kept in Log. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.05f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string pendingScene;

        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        private static readonly List<Invocation> invocations = new List<Invocation>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        private static bool building;
        private static int created;
        private static double now;
        private static bool held;
        private static bool released;
        private static GameObject mouseTarget;

        /// <summary>
        /// Every line printed since the last Reset: scenes loaded, sounds, URLs, ads, quit.
        /// </summary>
        public static readonly List<string> Log = new List<string>();

        public static string Scene { get; private set; }
        public static bool HasQuit { get; internal set; }

        private class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
        }

        public static void RegisterScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// Destroys everything not kept by DontDestroyOnLoad, builds the scene whole, then wakes
        /// its active objects.
        /// </summary>
        public static void LoadScene(string name)
        {
            Destroy(objects.FindAll(go => !go.persistent && !go.transform.parent));
            building = true;
            try
            {
                scenes[name]();
            }
            finally
            {
                building = false;
            }
            Scene = name;
            Print("scene " + name);
            foreach (GameObject go in objects.FindAll(go => !go.transform.parent))
            {
                Wake(go);
            }
        }

        /// <summary>
        /// Back to a new start: every object destroyed, time at zero, nothing pending, Log empty.
        /// </summary>
        public static void Reset()
        {
            Destroy(objects.FindAll(go => !go.transform.parent));
            invocations.Clear();
            touching.Clear();
            Log.Clear();
            pendingScene = null;
            Scene = null;
            HasQuit = false;
            now = 0;
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.pressed = false;
            Input.key = KeyCode.None;
            held = released = false;
            mouseTarget = null;
        }

        public static void Frame()
        {
            // Delta time here is always FrameTime times timeScale, whatever the real frame took;
            // in Unity it follows the real frame rate.
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            Time.time = (float)now;
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (!mb.started && Alive(mb))
                {
                    mb.started = true;
                    Send(mb, "Start", null);
                }
            }
            Mouse();
            foreach (MonoBehaviour mb in Behaviours())
            {
                if (mb.started && Alive(mb))
                {
                    Send(mb, "Update", null);
                }
            }
            RunInvocations();
            // Trigger messages come here, after Update and due invocations. In Unity the physics
            // step sends them before input events and Update.
            Triggers();
            Input.pressed = false;
            Input.key = KeyCode.None;
            released = false;
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        public static void Wait(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>
        /// Presses the pointer at a screen point for one frame; it stays down until Release.
        /// </summary>
        public static void Press(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Input.pressed = held = true;
            Frame();
        }

        public static void Move(Vector3 screenPoint)
        {
            Input.mousePosition = screenPoint;
            Frame();
        }

        public static void Release()
        {
            held = false;
            released = true;
            Frame();
        }

        public static void HoldKey(KeyCode key)
        {
            Input.key = key;
            Frame();
        }

        /// <summary>
        /// Whether the object's position lies inside the camera's view.
        /// </summary>
        public static bool OnScreen(GameObject go)
        {
            Camera camera = Camera.main;
            Vector3 p = camera ? camera.WorldToScreenPoint(go.transform.position) : new Vector3(-1f, -1f);
            return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
        }

        /// <summary>
        /// One line for each active object on screen that shows something: name, position, sprite,
        /// text and animator state.
        /// </summary>
        public static List<string> Listing()
        {
            List<string> lines = new List<string>();
            foreach (GameObject go in objects)
            {
                SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
                GUIText text = go.GetComponent<GUIText>();
                Animator animator = go.GetComponent<Animator>();
                bool shows = (sprite && sprite.sprite) || text || animator || go.GetComponent<Collider2D>();
                if (!shows || !go.activeInHierarchy || !OnScreen(go))
                {
                    continue;
                }
                StringBuilder line = new StringBuilder(go.name + " " + go.transform.position);
                if (sprite)
                {
                    line.Append(" sprite=" + (sprite.sprite ? sprite.sprite.name : "none"));
                }
                if (text)
                {
                    line.Append(" text=\"" + text.text + "\"");
                }
                if (animator)
                {
                    foreach (KeyValuePair<string, int> pair in animator.integers)
                    {
                        line.Append(" " + pair.Key + "=" + pair.Value);
                    }
                }
                lines.Add(line.ToString());
            }
            return lines;
        }

        public static void Print(string line)
        {
            Console.WriteLine(line);
            Log.Add(line);
        }

        internal static int Register(GameObject go)
        {
            objects.Add(go);
            return created++;
        }

        internal static void Added(Component component)
        {
            Activated(component.gameObject);
        }

        internal static void Activated(GameObject go)
        {
            if (!building)
            {
                Wake(go);
            }
        }

        /// <summary>
        /// Awake, once, for the scripts of an active object and its active descendants.
        /// </summary>
        private static void Wake(GameObject go)
        {
            // Only Awake is sent on activation. OnEnable and OnDisable are never sent here, unlike
            // Unity, which calls them whenever a script or its object is enabled or disabled.
            if (!go || !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb && !mb.awoken)
                {
                    mb.awoken = true;
                    Send(mb, "Awake", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Wake(child.gameObject);
            }
        }

        /// <summary>
        /// Destruction here takes effect at once: the object leaves the list and OnDestroy runs
        /// during this call. Unity defers the actual destruction to the end of the current frame.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (obj is GameObject go && go)
            {
                Destroy(new List<GameObject> { go });
            }
            else if (obj is Component c && c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                Gone(c);
            }
        }

        private static void Destroy(List<GameObject> roots)
        {
            List<Component> gone = new List<Component>();
            foreach (GameObject root in roots)
            {
                if (root.transform.parent)
                {
                    root.transform.parent.children.Remove(root.transform);
                }
                foreach (Component c in root.GetComponentsInChildren<Component>(true))
                {
                    c.destroyed = c.gameObject.destroyed = true;
                    gone.Add(c);
                }
            }
            objects.RemoveAll(go => go.destroyed);
            gone.ForEach(Gone);
        }

        private static void Gone(Component c)
        {
            invocations.RemoveAll(i => i.target == c);
            if (mouseTarget == c.gameObject)
            {
                mouseTarget = null;
            }
            if (c is MonoBehaviour mb && mb.awoken)
            {
                Send(mb, "OnDestroy", null);
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay)
        {
            invocations.Add(new Invocation { target = target, method = method, due = now + delay });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invocations.RemoveAll(i => i.target == target && i.method == method);
        }

        /// <summary>
        /// The message is simply skipped when no script has it. Unity's SendMessage with its
        /// default RequireReceiver option reports an error in that case.
        /// </summary>
        internal static void SendMessage(GameObject go, string method, object argument)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour mb && mb)
                {
                    Send(mb, method, argument);
                }
            }
        }

        internal static List<Collider2D> Colliders()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in objects)
            {
                Collider2D c = go.GetComponent<Collider2D>();
                if (c && go.activeInHierarchy)
                {
                    colliders.Add(c);
                }
            }
            return colliders;
        }

        private static bool Alive(Component c)
        {
            return c && c.gameObject.activeInHierarchy;
        }

        private static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject go in objects)
            {
                if (go.activeInHierarchy)
                {
                    found.AddRange(go.components.OfType<MonoBehaviour>().Where(mb => mb.awoken));
                }
            }
            return found;
        }

        /// <summary>
        /// A press sends OnMouseDown to the object under the pointer, OnMouseDrag each frame while
        /// held, and OnMouseUp to the same object on release.
        /// </summary>
        private static void Mouse()
        {
            if (Input.pressed)
            {
                Camera camera = Camera.main;
                RaycastHit2D hit = camera ? Physics2D.Raycast(camera.ScreenToWorldPoint(Input.mousePosition), Vector2.zero) : default;
                mouseTarget = hit ? hit.collider.gameObject : null;
                SendMouse("OnMouseDown");
            }
            else if (held)
            {
                SendMouse("OnMouseDrag");
            }
            if (released)
            {
                SendMouse("OnMouseUp");
                mouseTarget = null;
            }
        }

        private static void SendMouse(string message)
        {
            if (mouseTarget && mouseTarget.activeInHierarchy)
            {
                SendMessage(mouseTarget, message, null);
            }
        }

        private static void RunInvocations()
        {
            foreach (Invocation i in invocations.Where(i => i.due <= now + 1e-6).OrderBy(i => i.due).ToList())
            {
                if (invocations.Remove(i) && i.target)
                {
                    Send(i.target, i.method, null);
                }
            }
        }

        /// <summary>
        /// Two active colliders that begin to overlap, one of them a trigger, each get
        /// OnTriggerEnter2D with the other.
        /// </summary>
        private static void Triggers()
        {
            // Only the entering message is modelled. Unity also sends OnTriggerStay2D while the
            // overlap lasts and OnTriggerExit2D when it ends.
            List<Collider2D> colliders = Colliders();
            HashSet<(Collider2D, Collider2D)> current = new HashSet<(Collider2D, Collider2D)>();
            List<(Collider2D, Collider2D)> entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    (Collider2D, Collider2D) pair = (colliders[i], colliders[j]);
                    if ((pair.Item1.isTrigger || pair.Item2.isTrigger) && pair.Item1.Overlaps(pair.Item2))
                    {
                        current.Add(pair);
                        if (!touching.Contains(pair))
                        {
                            entered.Add(pair);
                        }
                    }
                }
            }
            touching = current;
            foreach ((Collider2D a, Collider2D b) in entered)
            {
                if (Alive(a) && b)
                {
                    SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                }
                if (Alive(b) && a)
                {
                    SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                }
            }
        }

        /// <summary>
        /// Calls a script's message by name, private ones and those of its base classes too.
        /// </summary>
        private static void Send(MonoBehaviour target, string method, object argument)
        {
            int count = argument == null ? 0 : 1;
            MethodInfo found;
            if (!methods.TryGetValue((target.GetType(), method, count), out found))
            {
                for (Type t = target.GetType(); found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == count);
                }
                methods[(target.GetType(), method, count)] = found;
            }
            found?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { argument }, null);
        }
    }
}
