// A stand-in for Unity's engine (UnityEngine), written from what the game's scripts call: the frame loop, its clock,
// input, levels, resources and box physics. Engine is the host's handle on it, where Unity's player would be.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Engine {
        public static Action<int> BuildLevel;   // the host builds level n here, as Unity loads a scene
        public static List<GameObject> objects = new List<GameObject>();   // the current level's objects
        public static bool quit;
        internal static int pending = -1;
        private static List<(GameObject obj, float at)> due = new List<(GameObject, float)>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // One frame: Start where due, triggers, Update, LateUpdate, due destructions, then a level that was asked for.
        public static void Frame() {
            Time.realtimeSinceStartup += Time.deltaTime;
            Each("Start", b => !b.started && (b.started = true));
            Triggers();
            Each("Update", b => b.started);
            Each("LateUpdate", b => b.started);
            foreach (var d in due.ToList()) {
                if (d.at > Time.realtimeSinceStartup) continue;
                due.Remove(d);
                Remove(d.obj);
            }
            if (pending >= 0) Load();
        }

        // Sends a message to every behaviour of the object, as Unity finds it by name.
        public static void Send(GameObject obj, string message, params object[] args) {
            foreach (MonoBehaviour b in obj.GetComponents<MonoBehaviour>()) Call(b, message, args);
        }

        private static void Call(MonoBehaviour b, string message, params object[] args) {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try {
                m.Invoke(b, args);
            } catch (TargetInvocationException e) {
                Console.WriteLine($"{e.InnerException.GetType().Name} in {b.gameObject.name}.{message}: {e.InnerException.Message}");
            }
        }

        private static void Each(string message, Func<MonoBehaviour, bool> when) {
            foreach (MonoBehaviour b in objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList()) {
                if (b.gameObject.activeInHierarchy && when(b)) Call(b, message);
            }
        }

        // Awake for each behaviour of an active object, and of its children, that has not had it.
        internal static void Wake(GameObject obj) {
            if (!obj.activeInHierarchy) return;
            foreach (MonoBehaviour b in obj.GetComponents<MonoBehaviour>().Where(b => !b.awoken)) {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (Transform c in obj.transform.children.ToList()) Wake(c.gameObject);
        }

        private static void Load() {
            Application.loadedLevel = pending;
            pending = -1;
            objects = new List<GameObject>();
            due.Clear();
            touching.Clear();
            BuildLevel(Application.loadedLevel);
            foreach (GameObject o in objects.Where(o => o.transform.parent == null).ToList()) Wake(o);
        }

        internal static void Destroy(GameObject obj, float t) => due.Add((obj, Time.realtimeSinceStartup + t));

        private static void Remove(GameObject obj) {
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (Transform c in obj.transform.children) Remove(c.gameObject);
        }

        internal static List<Collider> Colliders() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider>()).ToList();

        // OnTriggerEnter to both objects when two active colliders begin to overlap.
        private static void Triggers() {
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++) {
                for (int j = i + 1; j < all.Count; j++) {
                    if (Collider.Within(all[i].transform.position - all[j].transform.position, (all[i].size + all[j].size) / 2)) now.Add((all[i], all[j]));
                }
            }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList()) {
                Send(a.gameObject, "OnTriggerEnter", b);
                Send(b.gameObject, "OnTriggerEnter", a);
            }
            touching = now;
        }
    }

    public static class Time {
        public static float deltaTime = 0.02f;
        public static float realtimeSinceStartup;
    }

    public static class Random {
        private static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // The host sets the state that the scripts read.
    public static class Input {
        public static Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool[] buttons = new bool[3];
        public static Vector3 mousePosition;

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
        public static bool GetMouseButton(int button) => buttons[button];
    }

    public static class Application {
        public static int loadedLevel = -1;

        public static void LoadLevel(int index) => Engine.pending = index;
        public static void Quit() => Engine.quit = true;
    }

    public static class Resources {
        private static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        // The host registers a prefab, which stays out of the level.
        public static void Add(string path, GameObject prefab) {
            prefabs[path] = prefab;
            Engine.objects.Remove(prefab);
        }

        public static Object Load(string path) => prefabs.TryGetValue(path, out Object o) ? o : null;
    }

    // A box of the given size, centred on its object, along the world's axes.
    public class Collider : Component {
        public Vector3 size = new Vector3(1, 1, 1);

        internal static bool Within(Vector3 d, Vector3 half) => Math.Abs(d.x) < half.x && Math.Abs(d.y) < half.y && Math.Abs(d.z) < half.z;

        // How far along the ray the box begins, or infinity.
        internal float Hit(Vector3 origin, Vector3 direction) {
            float near = 0, far = float.PositiveInfinity;
            Vector3 o = origin - transform.position, half = size / 2;
            for (int i = 0; i < 3; i++) {
                if (Math.Abs(direction[i]) < 1e-6f) {
                    if (Math.Abs(o[i]) > half[i]) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (-half[i] - o[i]) / direction[i], t2 = (half[i] - o[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : float.PositiveInfinity;
        }
    }

    public static class Physics {
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) {
            Vector3 d = direction.normalized;
            return Engine.Colliders().Any(c => !Collider.Within(origin - c.transform.position, c.size / 2) && c.Hit(origin, d) <= maxDistance);
        }
    }
}
