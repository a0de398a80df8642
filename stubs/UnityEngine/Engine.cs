// Stands in for the Unity engine: the host's loop (scenes, frames, mouse events, destroys) and the
// static services that scripts read (Time, Screen, Debug, Application, Input).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The scenes a host can load, built in code the way a scene file lays them out.
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        // What OnGUI drew this frame, and who drew it.
        public static readonly List<(GameObject owner, Rect position, Texture image, Color color)> draws = new List<(GameObject, Rect, Texture, Color)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static GameObject guiOwner;
        internal static string levelRequest;
        static readonly List<(GameObject obj, float time)> destroys = new List<(GameObject, float)>();
        static bool building;
        static GameObject mouseTarget;

        internal static GameObject[] Active() => objects.Where(g => g.activeInHierarchy).ToArray();

        // Takes a built object (with its children) out of the scene, to be copied by Instantiate.
        public static GameObject Prefab(GameObject prefab)
        {
            objects.Remove(prefab);
            foreach (var child in prefab.transform.children) Prefab(child.gameObject);
            return prefab;
        }

        // Destroys all but what DontDestroyOnLoad keeps, builds the scene, then wakes it.
        public static void LoadLevel(string name)
        {
            if (!scenes.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: no such scene");
                return;
            }
            foreach (var g in objects.ToArray())
                if (!Kept(g)) DestroyNow(g);
            mouseTarget = null;
            building = true;
            build();
            building = false;
            AwakeAll();
        }

        static bool Kept(GameObject g) => g.kept || g.transform.parent != null && Kept(g.transform.parent.gameObject);

        // Wakes every behaviour on an active object in the scene that has not woken yet.
        internal static void AwakeAll()
        {
            if (building) return;
            foreach (var b in Behaviours(objects.ToArray()).Where(b => !b.awoken).ToArray())
            {
                b.awoken = true;
                Send(b, "Awake");
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours(GameObject[] live) =>
            live.SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray()).Where(b => b.gameObject.activeInHierarchy && !b.destroyed);

        // One frame of 1/60 s with the mouse where it is now and buttons 0 and 1 held or not.
        public static void Frame(Vector3 mouse, bool[] held, float wheel)
        {
            Time.time += Time.deltaTime;
            Input.Next(mouse, held, wheel);
            var live = objects.ToArray();
            foreach (var b in Behaviours(live).Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            MouseEvents();
            foreach (var b in Behaviours(live).Where(b => b.enabled && b.started)) Send(b, "Update");
            draws.Clear();
            GUI.color = new Color(1, 1, 1, 1);
            foreach (var b in Behaviours(live).Where(b => b.enabled && b.started))
            {
                guiOwner = b.gameObject;
                Send(b, "OnGUI");
            }
            foreach (var d in destroys.Where(d => d.time <= Time.time).ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            string level = levelRequest;
            levelRequest = null;
            if (level != null) LoadLevel(level);
        }

        // A left press whose ray from Camera.main hits a collider picks the object for OnMouseDown,
        // OnMouseDrag while held and OnMouseUp on release.
        static void MouseEvents()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Camera cam = Camera.main;
                mouseTarget = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, float.PositiveInfinity)
                    ? hit.collider.gameObject : null;
                Message(mouseTarget, "OnMouseDown");
            }
            else if (Input.GetMouseButton(0)) Message(mouseTarget, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0))
            {
                Message(mouseTarget, "OnMouseUp");
                mouseTarget = null;
            }
        }

        static void Message(GameObject target, string name)
        {
            if (target != null && target.activeInHierarchy) target.SendMessage(name, SendMessageOptions.DontRequireReceiver);
        }

        // Calls the named message method, whatever its access; an exception is printed and the
        // frame goes on.
        internal static bool Send(MonoBehaviour b, string name)
        {
            MethodInfo m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m == null) return false;
            try
            {
                m.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + " in " + b.GetType().Name + "." + name + ": " + e.InnerException.Message);
            }
            return true;
        }

        internal static void Destroy(GameObject obj, float t)
        {
            if (obj != null) destroys.Add((obj, Time.time + t));
        }

        // A GameObject takes its children with it.
        static void DestroyNow(GameObject g)
        {
            if (g.isDestroyed) return;
            foreach (var child in g.transform.children.ToArray()) DestroyNow(child.gameObject);
            g.transform.Attach(null);
            objects.Remove(g);
            g.isDestroyed = true;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => 1f / 60;
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 600;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        // Carried out at the end of the frame.
        public static void LoadLevel(string name) => Engine.levelRequest = name;
    }

    public static class Input
    {
        static bool[] held = new bool[2], wasHeld = new bool[2];
        static float wheel;
        public static Vector3 mousePosition { get; private set; }

        internal static void Next(Vector3 mouse, bool[] buttons, float wheelDelta)
        {
            wasHeld = held;
            held = (bool[])buttons.Clone();
            mousePosition = mouse;
            wheel = wheelDelta;
        }

        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => held[button] && !wasHeld[button];
        public static bool GetMouseButtonUp(int button) => !held[button] && wasHeld[button];

        // "Fire1" is the left button.
        public static bool GetButtonDown(string buttonName) =>
            buttonName == "Fire1" ? GetMouseButtonDown(0) : throw new ArgumentException("Input Button " + buttonName + " is not setup.");

        public static float GetAxis(string axisName) =>
            axisName == "Mouse ScrollWheel" ? wheel : throw new ArgumentException("Input Axis " + axisName + " is not setup.");
    }
}
