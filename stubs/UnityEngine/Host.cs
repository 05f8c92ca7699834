// Stand-in for the engine's player loop. Engine holds the running state; Host is the one handle the
// host program (the example, the tests) drives it by: scene builders by build index, frames, input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>The builder of each scene, by build index; Application.LoadLevel runs it.</summary>
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();

        public static bool QuitRequested => Application.quit;

        /// <summary>The enabled behaviours of active objects, in the order their objects were made.</summary>
        public static IEnumerable<MonoBehaviour> Behaviours => Engine.Running();

        /// <summary>Empties the scene, the saved preferences and Unity Ads' state, as on a fresh install.</summary>
        public static void Reset()
        {
            foreach (GameObject g in Engine.objects) g.destroyed = true;
            Engine.objects.Clear();
            Engine.routines.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Application.quit = false;
            Application.pending = null;
            Input.acceleration = Vector3.zero;
            Random.source = new System.Random(1);
            Monetization.Monetization.isInitialized = false;
        }

        public static void Load(int level)
        {
            Application.LoadLevel(level);
            Frame();
        }

        /// <summary>One frame: 1/60 s of game time, times Time.timeScale.</summary>
        public static void Frame() => Engine.Frame();

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 60); n > 0 && !Application.quit; n--) Frame();
        }

        /// <summary>Presses a key for one frame and releases it the next.</summary>
        public static void Key(KeyCode key)
        {
            Input.down.Add(key);
            Frame();
            Input.up.Add(key);
            Frame();
        }

        public static void Tilt(float x) => Input.acceleration = new Vector3(x, 0, 0);

        /// <summary>A frame pressing, a frame moving by (dx, dy), a frame releasing.</summary>
        public static void Drag(float dx, float dy)
        {
            Input.mouse = Input.mouseDown = true;
            Frame();
            Input.mouseX = dx;
            Input.mouseY = dy;
            Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, dy) } };
            Frame();
            Input.mouse = false;
            Input.mouseX = Input.mouseY = 0;
            Input.touches = new Touch[0];
            Frame();
        }

        public static void LoadPrefs(string path) => PlayerPrefs.Load(path);

        public static void SavePrefs(string path) => PlayerPrefs.Save(path);
    }

    static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<Object> doomed = new HashSet<Object>(ReferenceEqualityComparer.Instance);
        internal static int frame;
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy);

        internal static List<MonoBehaviour> Running() =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed && b.enabled).ToList();

        static bool Active(MonoBehaviour b) => !b.Gone && b.enabled && b.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            Type t = b.GetType();
            if (!methods.TryGetValue((t, name), out MethodInfo m))
                methods[(t, name)] = m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a message stops the whole frame here, where Unity logs it and
                // goes on with the other scripts.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        internal static void Frame()
        {
            frame++;
            // Each frame advances exactly 1/60 s times the time scale, where Unity measures
            // deltaTime from real elapsed time.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> live = Running();
            Start(live);
            // Update runs in the order the objects were made; Unity sets no fixed order between
            // scripts unless an execution order is configured.
            foreach (MonoBehaviour b in live.Where(Active)) Call(b, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.Gone) routines.Remove(r);
                else if (r.frame < frame && Time.time + 1e-4f >= r.at)
                {
                    routines.Remove(r);
                    if (r.method != null) Call(r.owner, r.method);
                    else Step(r);
                }
            }
            foreach (MonoBehaviour b in live.Where(Active)) Call(b, "LateUpdate");
            // FixedUpdate is called once per frame, after LateUpdate, unlike Unity, which runs it
            // on a fixed time step, zero or more times per frame, before Update.
            foreach (MonoBehaviour b in live.Where(Active)) Call(b, "FixedUpdate");
            Contacts();
            foreach (Object o in doomed.ToList())
            {
                if (o is GameObject g) Kill(g);
                else o.destroyed = true;
            }
            doomed.Clear();
            if (Application.pending is int level)
            {
                Application.pending = null;
                foreach (GameObject g in objects.Where(g => !Root(g).kept).ToList()) Kill(g);
                Application.loadedLevel = level;
                Host.Scenes[level]();
                Start(Running());
            }
            Input.down.Clear();
            Input.up.Clear();
            Input.mouseDown = false;
        }

        /// <summary>Calls Start once, before a behaviour's first Update; a loaded scene starts before it is shown.</summary>
        static void Start(List<MonoBehaviour> behaviours)
        {
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        /// <summary>Runs a coroutine to its next yield and schedules the rest.</summary>
        internal static void Step(Routine r)
        {
            if (!r.body.MoveNext()) return;
            r.at = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        static GameObject Root(GameObject g) => g.transform.parent is null ? g : Root(g.transform.parent.gameObject);

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children.ToList()) Kill(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
        }

        /// <summary>Sends the enter messages for every pair of colliders that started to overlap.</summary>
        static void Contacts()
        {
            List<Collider> all = Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => !c.destroyed).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    // Contacts compare axis-aligned boxes from positions and sizes only, with no
                    // rotation, scale or Rigidbody involved, and only enter messages are sent;
                    // Unity physics also uses rotation and scale, needs a Rigidbody on one side
                    // and sends stay and exit messages.
                    Vector3 d = a.transform.position - b.transform.position, s = (a.size + b.size) / 2;
                    if (a.gameObject == b.gameObject || Math.Abs(d.x) >= s.x || Math.Abs(d.y) >= s.y || Math.Abs(d.z) >= s.z) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter", b);
                        Send(b.gameObject, "OnTriggerEnter", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision(b));
                        Send(b.gameObject, "OnCollisionEnter", new Collision(a));
                    }
                }
            }
            touching = now;
        }

        static void Send(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().Where(b => !b.destroyed).ToList()) Call(b, message, arg);
        }

        /// <summary>A live copy of a prefab's hierarchy; references inside it point at the copies.</summary>
        internal static GameObject Copy(GameObject original, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = Clone(original, null, map);
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
            {
                for (Type t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(b);
                        if (v is Object o && map.TryGetValue(o, out Object mapped)) f.SetValue(b, mapped);
                        if (v is Array a)
                        {
                            var c = (Array)a.Clone();
                            for (int i = 0; i < c.Length; i++)
                                if (c.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) c.SetValue(m, i);
                            f.SetValue(b, c);
                        }
                    }
                }
            }
            // The copy is made active even when the original is inactive, whereas Unity's
            // Instantiate keeps the original's active state.
            copy.SetActive(true);
            return copy;
        }

        static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(g.name) { tag = g.tag };
            c.SetActive(g.activeSelf);
            c.transform.parent = parent;
            c.transform.localPosition = g.transform.localPosition;
            c.transform.localRotation = g.transform.localRotation;
            map[g] = c;
            map[g.transform] = c.transform;
            foreach (Component k in g.components.Where(k => !(k is Transform) && !k.destroyed))
            {
                var n = (Component)k.Duplicate();
                if (n is MonoBehaviour b) b.started = false;
                map[k] = c.Attach(n);
            }
            foreach (Transform child in g.transform.children) Clone(child.gameObject, c.transform, map);
            return c;
        }
    }
}
