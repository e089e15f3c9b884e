// Stand-in for the Unity engine's static services the game's scripts call (Time, Screen, Input,
// Application, PlayerPrefs, Physics2D): Host sets time and input, and engine-side effects are
// printed. It is not Unity.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum KeyCode
    {
        None,
        Escape
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public static class Time
    {
        /// <summary>
        /// Scaled seconds since the start.
        /// </summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// The device's screen in pixels; the host may give it another size.
    /// </summary>
    public static class Screen
    {
        public static int width { get; set; } = 800;
        public static int height { get; set; } = 480;
    }

    public static class Input
    {
        internal static bool pressed;
        internal static KeyCode key;

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && pressed;
        }

        public static bool GetKey(KeyCode keyCode)
        {
            return key == keyCode;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Takes effect after the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Host.pendingScene = name;
        }

        public static void Quit()
        {
            Host.HasQuit = true;
            Host.Print("quit");
        }

        public static void OpenURL(string url)
        {
            Host.Print("open url " + url);
        }
    }

    /// <summary>
    /// Integers kept in a text file, one "key=value" a line, so they survive a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        private static string path;

        /// <summary>
        /// Host side: the file the settings are kept in; setting it reads that file.
        /// </summary>
        public static string Path
        {
            get { return path; }
            set
            {
                path = value;
                values.Clear();
                if (File.Exists(path))
                {
                    foreach (string line in File.ReadAllLines(path))
                    {
                        string[] pair = line.Split('=');
                        values[pair[0]] = int.Parse(pair[1]);
                    }
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            Open();
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Open();
            values[key] = value;
        }

        public static void DeleteAll()
        {
            Open();
            values.Clear();
        }

        public static void Save()
        {
            Open();
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, int> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }

        private static void Open()
        {
            if (path == null)
            {
                Path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "unity-stand-in", "PlayerPrefs.txt");
            }
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;

        public Transform transform
        {
            get { return collider ? collider.transform : null; }
        }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider;
        }
    }

    /// <summary>
    /// Only the zero-length ray the scripts cast is modelled: it hits the box colliders of active
    /// objects that hold the point, nearest to the camera first.
    /// </summary>
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            RaycastHit2D[] hits = RaycastAll(origin, direction, distance);
            return hits.Length > 0 ? hits[0] : default;
        }

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            foreach (Collider2D c in Host.Colliders())
            {
                if (c.Contains(origin))
                {
                    hits.Add(new RaycastHit2D { collider = c });
                }
            }
            hits.Sort((a, b) => a.transform.position.z != b.transform.position.z
                ? a.transform.position.z.CompareTo(b.transform.position.z)
                : b.collider.gameObject.order.CompareTo(a.collider.gameObject.order));
            return hits.ToArray();
        }
    }
}
