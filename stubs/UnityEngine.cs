// Stand-in for the Unity engine: only the members that src/ calls, and the player loop that the
// host runs frame by frame. Nothing is drawn; colliders are spheres; no navigation mesh.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        public override string ToString() => name;
        /// <summary>
        /// Destroying anything other than a GameObject does nothing in this stub, unlike Unity,
        /// which also removes single components.
        /// </summary>
        public static void Destroy(Object obj) { if (obj is GameObject g) PlayerLoop.doomed.Add(g); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public List<Component> components = new List<Component>();
        public Transform transform;
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); PlayerLoop.objects.Add(this); }
        /// <summary>
        /// In this stub, SetActive only sets the flag and never calls OnEnable or OnDisable, unlike
        /// Unity. Updates also check only this object's own flag, so an inactive parent does not
        /// stop its children.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            PlayerLoop.Call(c, "Awake");
            return c;
        }
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void Invoke(string methodName, float time) { PlayerLoop.invokes.Add((this, methodName, Time.time + time)); }
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles;
        public Transform parent;
        /// <summary>
        /// In this stub, world position is the plain sum of the local positions. Unity also applies
        /// the parents' rotation and scale.
        /// </summary>
        public Vector3 position => parent == null ? localPosition : parent.position + localPosition;
        /// <summary>
        /// In this stub, forward is always (0, 0, 1), whatever the rotation, unlike Unity, where it
        /// follows the rotation.
        /// </summary>
        public Vector3 forward => Vector3.forward;
        public void Translate(Vector3 translation) { localPosition = localPosition + translation; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        internal float Dot(Vector3 b) => x * b.x + y * b.y + z * b.z;
        public override string ToString() => FormattableString.Invariant($"({x}, {y}, {z})");
    }

    public struct Quaternion { public static Quaternion identity => new Quaternion(); }
    public struct Matrix4x4
    {
        public Vector3 scale;
        /// <summary>
        /// In this stub, TRS keeps only the scale and drops the position and rotation.
        /// </summary>
        public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { scale = s };
    }
    public struct Rect { }
    public class GUIStyle { }

    public static class GUI
    {
        public static Matrix4x4 matrix;
        public static List<string> shown = new List<string>();
        public static string click;
        public static void Box(Rect position, string text, GUIStyle style) { shown.Add(text); }
        public static bool Button(Rect position, string text, GUIStyle style) { shown.Add(text); return text == click; }
    }

    public static class Screen { public static int width = 1280, height = 800; }
    public static class Time { public static float timeScale = 1, deltaTime, time; }
    public enum KeyCode { None, Escape }
    public static class Input
    {
        public static KeyCode down;
        /// <summary>
        /// In this stub, GetKeyDown stays true on every frame for as long as down holds the key,
        /// unlike Unity, where it is true only on the frame the key is pressed.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => key == down;
    }

    public static class Application
    {
        public static string[] levels = { };
        public static int loadedLevel;
        public static string loadedLevelName;
        public static int pending = -1;
        public static bool quit;
        public static void LoadLevel(int index) { pending = index; }
        public static void LoadLevel(string name) { pending = Array.IndexOf(levels, name); }
        public static void Quit() { quit = true; Debug.Log("Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public class AudioSource : Component
    {
        public float pitch = 1, volume = 1;
        public int plays;
        public void PlayOneShot(AudioClip clip) { plays++; Debug.Log("PlayOneShot " + clip.name); }
    }
    public class AudioClip : Object { }
    public class Material : Object { }
    public static class RenderSettings { public static Material skybox; }
    public class Light : Component { public float intensity = 1; }
    public class Animator : Component
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        /// <summary>
        /// Unity normalizes the direction, but this stub keeps it as given. Raycast's distances are
        /// right only for unit directions.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }
    public struct RaycastHit { public Collider collider; }
    public class Collider : Component { public float radius = 0.5f; }
    public class Collision { public GameObject gameObject; }
    public class NavMeshAgent : Component { public float speed = 3.5f; }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit();
            float nearest = float.MaxValue;
            foreach (var c in PlayerLoop.Colliders())
            {
                var d = c.transform.position - ray.origin;
                float along = d.Dot(ray.direction), r2 = c.radius * c.radius, dist2 = d.Dot(d), off2 = dist2 - along * along;
                if (dist2 <= r2 || along < 0 || off2 > r2) continue;
                float enter = along - (float)Math.Sqrt(r2 - off2);
                if (enter < nearest) { nearest = enter; hit.collider = c; }
            }
            return hit.collider != null;
        }
    }

    /// <summary>What the Unity player does each frame, and the loading of a scene.</summary>
    public static class PlayerLoop
    {
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> doomed = new List<GameObject>();
        internal static List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        /// <summary>Builds the named scene's objects, as the scene file does.</summary>
        public static Action<string> build;

        public static IEnumerable<MonoBehaviour> Behaviours(bool activeOnly = false) =>
            objects.Where(o => o.activeSelf || !activeOnly).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        internal static List<Collider> Colliders() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<Collider>().ToList();

        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);

        public static void Load(int index)
        {
            objects.Clear(); doomed.Clear(); invokes.Clear(); touching.Clear();
            Application.pending = -1;
            Application.loadedLevel = index;
            Application.loadedLevelName = Application.levels[index];
            build(Application.loadedLevelName);
        }

        public static void Frame(float seconds = 1 / 60f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            GUI.shown.Clear();
            // In this stub, Start also runs on behaviours of inactive objects, unlike Unity, which
            // waits until the object is active.
            foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (var b in Behaviours(true)) Call(b, "Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (objects.Contains(i.target.gameObject)) Call(i.target, i.method);
            }
            var cs = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int a = 0; a < cs.Count; a++)
                for (int b = a + 1; b < cs.Count; b++)
                {
                    var d = cs[a].transform.position - cs[b].transform.position;
                    float r = cs[a].radius + cs[b].radius;
                    if (d.Dot(d) >= r * r) continue;
                    now.Add((cs[a], cs[b]));
                    if (touching.Contains((cs[a], cs[b]))) continue;
                    Collide(cs[a].gameObject, cs[b].gameObject);
                    Collide(cs[b].gameObject, cs[a].gameObject);
                }
            touching = now;
            foreach (var b in Behaviours(true)) Call(b, "OnGUI");
            foreach (var g in doomed) objects.RemoveAll(o => IsIn(o.transform, g.transform));
            doomed.Clear();
            if (Application.pending >= 0) Load(Application.pending);
        }

        static void Collide(GameObject self, GameObject other)
        {
            foreach (var m in self.components.OfType<MonoBehaviour>()) Call(m, "OnCollisionEnter", new Collision { gameObject = other });
        }

        static bool IsIn(Transform t, Transform root) => t != null && (t == root || IsIn(t.parent, root));
    }
}
