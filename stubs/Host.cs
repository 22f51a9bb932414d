// Stand-in for the Unity engine: the host's side. It keeps the levels in build order, runs the
// frames and the 2D physics, passes taps in, and gives the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> doomed = new List<Object>();
        internal static readonly List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(string name, Action build)> levels = new List<(string, Action)>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static readonly List<string> drawn = new List<string>();
        internal static float time;
        internal static int level = -1, next = -1;
        internal static bool tapping;
        internal static Vector3 mouse;

        public static void Level(string name, Action build) => levels.Add((name, build));
        public static GameObject Prefab(string name) => new GameObject(name, true);
        internal static int Find(string name) => levels.FindIndex(l => l.name == name);

        public static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed).ToList();
        internal static List<T> All<T>() => Live().SelectMany(o => o.components).OfType<T>().ToList();

        public static void Load(int index) {
            next = index;
            Switch();
        }

        // A tap at screen pixels from the bottom left, in one frame.
        public static void Tap(float x, float y) {
            mouse = new Vector3(x, y, 0);
            tapping = true;
            Frame();
            tapping = false;
        }

        public static void Run(float seconds) {
            // The frame count is always seconds times 60, rounded, whatever timeScale is. With
            // timeScale 0, frames still run but time does not advance.
            for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
        }

        // Each visible sprite on screen with its pixel position, then what OnGUI drew last frame.
        public static string Look() {
            var lines = new List<string>();
            var cam = Camera.main;
            foreach (var r in All<SpriteRenderer>().Where(r => r.enabled && cam != null)) {
                var p = cam.WorldToScreenPoint(r.transform.position);
                if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
                    lines.Add($"sprite {r.gameObject.name} [{r.sprite?.name}] at {p.x:0},{p.y:0}");
            }
            return string.Join("\n", lines.Concat(drawn));
        }

        internal static void Draw(string what, string content, Rect r) => drawn.Add($"gui {what} {content} at {r.x:0},{r.y:0}");

        /// <summary>
        /// Unlike Unity, physics steps once a frame, before Update, not on a fixed step.
        /// </summary>
        static void Frame() {
            var fresh = All<MonoBehaviour>().Where(s => !s.started).ToList();
            fresh.ForEach(s => s.started = true);
            fresh.ForEach(s => s.Send("Awake"));
            fresh.ForEach(s => s.Send("Start"));
            Physics();
            All<MonoBehaviour>().ForEach(s => s.Send("Update"));
            time += Time.deltaTime;
            foreach (var i in invokes.Where(i => i.at <= time).ToList()) {
                invokes.Remove(i);
                if (!i.who.Gone) i.who.Send(i.method);
            }
            All<MonoBehaviour>().ForEach(s => s.Send("LateUpdate"));
            drawn.Clear();
            All<MonoBehaviour>().ForEach(s => s.Send("OnGUI"));
            doomed.ForEach(o => o.destroyed = true);
            doomed.Clear();
            objects.RemoveAll(o => o.destroyed);
            Switch();
        }

        static void Switch() {
            // LoadLevel takes effect at the end of the frame, whereas Host.Load builds the level
            // at once.
            if (next < 0) return;
            // As in Unity, the started scripts of the level left behind get OnDestroy.
            All<MonoBehaviour>().Where(s => s.started).ToList().ForEach(s => s.Send("OnDestroy"));
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            invokes.Clear();
            touching.Clear();
            level = next;
            next = -1;
            Console.WriteLine("level: " + levels[level].name);
            levels[level].build();
        }

        /// <summary>
        /// Bodies only fall and move. Unlike Unity, no collision pushes them apart, and no stay or
        /// exit messages are sent.
        /// </summary>
        static void Physics() {
            float dt = Time.deltaTime;
            foreach (var rb in All<Rigidbody2D>()) {
                rb.velocity = new Vector2(rb.velocity.x + Physics2D.gravity.x * rb.gravityScale * dt, rb.velocity.y + Physics2D.gravity.y * rb.gravityScale * dt);
                var p = rb.transform.position;
                rb.transform.position = new Vector3(p.x + rb.velocity.x * dt, p.y + rb.velocity.y * dt, p.z);
            }
            var cols = All<Collider2D>();
            var body = cols.Select(c => c.GetComponent<Rigidbody2D>() != null).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++) {
                for (int j = i + 1; j < cols.Count; j++) {
                    Collider2D a = cols[i], b = cols[j];
                    if (!(body[i] || body[j]) || a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger) {
                        Tell(a, "OnTriggerEnter2D", b);
                        Tell(b, "OnTriggerEnter2D", a);
                    } else {
                        Tell(a, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Tell(b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            }
            touching = now;
        }

        static void Tell(Component to, string message, object arg) =>
            to.gameObject.components.OfType<MonoBehaviour>().ToList().ForEach(s => s.Send(message, arg));
    }
}
