// Stand-in for the Unity engine (namespace UnityEngine): only what the game's scripts, the example
// and the tests call, so that they build and run here. Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public string name;
        internal bool destroyed;
        internal virtual bool Gone => destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) {
            bool aNull = a is null || a.Gone, bNull = b is null || b.Gone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object x && this == x;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Unlike Unity, the rotation argument is ignored and no child objects are copied.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.transform.position = position;
            foreach (var c in original.components.Where(c => !(c is Transform))) {
                var clone = (Component)c.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) {
            if (!(obj is null)) Host.doomed.Add(obj);
        }

        public static T FindObjectOfType<T>() where T : Component => Host.All<T>().FirstOrDefault();

        internal object Copy() => MemberwiseClone();
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }

        public GameObject(string name) : this(name, false) { }

        // A prefab stays out of play: no Update, no contacts, not drawn.
        internal GameObject(string name, bool prefab) {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab) Host.objects.Add(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Here Awake waits for the next frame, right before Start, whereas Unity calls Awake
        /// inside AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool Gone => destroyed || gameObject.Gone;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component {
        public Vector3 position;
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour {
        internal bool started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

        // Calls a message the script declares, private ones included; as in Unity, an exception is
        // logged and the frame goes on.
        internal void Send(string message, params object[] args) {
            var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : args);
            } catch (TargetInvocationException e) {
                Console.Error.WriteLine(GetType().Name + "." + message + ": " + e.InnerException);
            }
        }
    }

    public class Renderer : Component {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer {
        public Sprite sprite;
    }

    public class ParticleSystemRenderer : Renderer {
        public Material sharedMaterial;
    }

    public class ParticleSystem : Component {
        public bool enableEmission = true;
    }

    public class Sprite : Object { }
    public class Texture : Object { }
    public class Material : Object { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour {
        // No sound device here: one line names the clip.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound: " + clip.name);
    }

    public class Camera : Behaviour {
        public float orthographicSize = 5;
        public static Camera main => FindObjectOfType<Camera>();

        /// <summary>
        /// This always maps the view as an orthographic camera, 80 pixels a unit on the 800-pixel
        /// height. Unity does so only for a camera set to orthographic.
        /// </summary>
        float Scale => Screen.height / (2 * orthographicSize);

        public Vector3 ScreenToWorldPoint(Vector3 p) {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / Scale, c.y + (p.y - Screen.height / 2f) / Scale, c.z + p.z);
        }

        internal Vector2 WorldToScreenPoint(Vector3 p) {
            var c = transform.position;
            return new Vector2((p.x - c.x) * Scale + Screen.width / 2f, (p.y - c.y) * Scale + Screen.height / 2f);
        }
    }

    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float gravityScale = 1;
    }

    public class Collider2D : Behaviour {
        public Vector2 size = new Vector2(1, 1);
        public bool isTrigger;

        internal bool Holds(Vector2 p) {
            var c = transform.position;
            return Math.Abs(p.x - c.x) <= size.x / 2 && Math.Abs(p.y - c.y) <= size.y / 2;
        }

        internal bool Overlaps(Collider2D o) {
            Vector3 a = transform.position, b = o.transform.position;
            return Math.Abs(a.x - b.x) < (size.x + o.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + o.size.y) / 2;
        }
    }

    public class Collision2D {
        public GameObject gameObject;
    }

    public struct RaycastHit2D {
        public Collider2D collider;
    }

    public static class Physics2D {
        public static Vector2 gravity = new Vector2(0, -9.81f);

        // Only zero-length rays are asked for: the collider under the point nearest the camera.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Host.All<Collider2D>().Where(c => c.Holds(origin)).OrderBy(c => c.transform.position.z).FirstOrDefault() };
    }

    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion {
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Screen {
        /// <summary>
        /// The screen is fixed at 480 x 800 here, whereas Unity reports the real screen or window.
        /// </summary>
        public static int width => 480;
        public static int height => 800;
    }

    public static class Input {
        public static Vector3 mousePosition => Host.mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.tapping;
    }

    public static class Time {
        public static float timeScale = 1;
        /// <summary>
        /// A frame is always a sixtieth of a second times timeScale here, whereas Unity's deltaTime
        /// follows real frame time.
        /// </summary>
        public static float deltaTime => timeScale / 60f;
    }

    public static class Random {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        public static int Range(int min, int max) => rng.Next(min, max);

        public static Vector2 insideUnitCircle {
            get {
                while (true) {
                    var v = new Vector2((float)rng.NextDouble() * 2 - 1, (float)rng.NextDouble() * 2 - 1);
                    if (v.x * v.x + v.y * v.y <= 1) return v;
                }
            }
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application {
        public static int loadedLevel => Host.level;
        public static void LoadLevel(int index) => Host.next = index;
        /// <summary>
        /// An unknown name gives -1 here, so nothing loads and nothing is logged.
        /// </summary>
        public static void LoadLevel(string name) => Host.next = Host.Find(name);
        // No browser here: one line gives the address.
        public static void OpenURL(string url) => Console.WriteLine("open: " + url);
    }

    public class WWW {
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    public class GUIStyle {
        public static GUIStyle none => new GUIStyle();
    }

    // GUI rects count from the top left; what is drawn is kept as text for Host.Look.
    public static class GUI {
        public static void Box(Rect r, Texture image, GUIStyle style) => Host.Draw("Box", "[" + image.name + "]", r);
        public static void Box(Rect r, string text, GUIStyle style) => Host.Draw("Box", "\"" + text + "\"", r);
        public static void Label(Rect r, string text, GUIStyle style) => Host.Draw("Label", "\"" + text + "\"", r);

        /// <summary>
        /// This is true in the very frame of a tap inside the rect, and OnGUI runs once a frame.
        /// Unity's button returns true on release, and Unity calls OnGUI for several events a
        /// frame.
        /// </summary>
        public static bool Button(Rect r, Texture image, GUIStyle style) {
            Host.Draw("Button", "[" + image.name + "]", r);
            float x = Host.mouse.x, y = Screen.height - Host.mouse.y;
            return Host.tapping && x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
        }
    }
}
