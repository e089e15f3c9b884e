// Stand-in for the Unity engine's built-in components the game's scripts use (Camera, Collider2D,
// SpriteRenderer, Sprite, Animator, AudioSource, GUIText). Nothing is drawn or heard: state is kept
// for Host's listing, and sounds are printed. It is not Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An orthographic camera looking along +z; Camera.main is the active one tagged "MainCamera".
    /// </summary>
    public class Camera : Component
    {
        private float fixedAspect;

        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (GameObject go in Host.objects)
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>())
                    {
                        return go.GetComponent<Camera>();
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Width over height; the screen's until it is set.
        /// </summary>
        public float aspect
        {
            get { return fixedAspect > 0f ? fixedAspect : (float)Screen.width / Screen.height; }
            set { fixedAspect = value; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                ((p.y - c.y) / (2f * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
        }
    }

    /// <summary>
    /// A box of the given size in world units, centred on the object.
    /// </summary>
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);
        public bool isTrigger;

        internal bool Contains(Vector2 p)
        {
            Vector3 c = transform.position;
            return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return System.Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2
                && System.Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
        }
    }

    /// <summary>
    /// A blank placeholder: the art is not here, only its name.
    /// </summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Animator : Component
    {
        internal readonly SortedDictionary<string, int> integers = new SortedDictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            integers.TryGetValue(name, out value);
            return value;
        }
    }

    /// <summary>
    /// Prints when it starts, and when it stops while playing.
    /// </summary>
    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Host.Print("sound " + name + " play");
        }

        public void Stop()
        {
            if (isPlaying)
            {
                isPlaying = false;
                Host.Print("sound " + name + " stop");
            }
        }
    }

    public class GUIText : Component
    {
        public string text = "";
        public int fontSize;
    }
}
