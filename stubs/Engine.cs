// Stand-in for the Unity engine: the frame loop, scene loading and messages, with the small surface
// that the host program uses (register a scene's builder, run a frame with its input, reach the active objects).
// The game's scripts never call this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityStandIn
{
    public static class Engine
    {
        public const float Step = 0.02f;

        class Routine { public MonoBehaviour owner; public IEnumerator steps; public double wake; }
        class Invocation { public MonoBehaviour owner; public string method; public double at; public float repeat; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object target, double at)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool building;
        static string pendingScene;
        static double now;

        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        /// <summary>Returns the builder of the named scene, or null for a scene that the game does not have.</summary>
        public static Func<string, Action> SceneBuilder;
        public static string SceneName { get; private set; }
        public static GameObject Pointer { get; private set; }
        public static bool HasQuit { get; internal set; }

        public static IEnumerable<GameObject> ActiveObjects => objects.Where(go => go.activeInHierarchy).ToList();

        public static void Reset()
        {
            objects.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear();
            held.Clear(); heldBefore.Clear(); axes.Clear();
            pendingScene = null; SceneName = null; Pointer = null; HasQuit = false; now = 0;
            Steamworks.SteamUserStats.Reset();
        }

        /// <summary>Loads a scene at once, as the player does with the first scene.</summary>
        public static void Open(string scene)
        {
            pendingScene = scene;
            LoadPending();
        }

        /// <summary>Takes an object out of the scene: a prefab that scripts clone.</summary>
        public static void MakeAsset(GameObject go)
        {
            objects.Remove(go);
            go.inScene = false;
            foreach (Transform child in go.transform.children) MakeAsset(child.gameObject);
        }

        public static void PointAt(GameObject target)
        {
            if (Pointer && Pointer != target) SendAll(Pointer, "OnMouseExit");
            Pointer = target;
            SendAll(target, "OnMouseEnter");
        }

        /// <summary>One frame: Start where due, mouse, Update, coroutines, Invoke, LateUpdate, Destroy, scene load.</summary>
        public static void Frame(IEnumerable<KeyCode> keys, IDictionary<string, float> axisValues)
        {
            now += Step;
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
            axes = new Dictionary<string, float>(axisValues);

            foreach (Component c in LiveComponents())
                if (c.awoken && !c.started && Alive(c)) { c.started = true; Send(c, "Start"); }

            // OnMouseDown goes to every script on the pointed object even when it has no collider,
            // while Unity sends it only for an object whose collider is under the mouse.
            if (Input.GetKeyDown(KeyCode.Mouse0) && Pointer && Pointer.activeInHierarchy) SendAll(Pointer, "OnMouseDown");

            foreach (Component c in LiveComponents())
                if (c.started && Alive(c)) Send(c, "Update");

            RunRoutines();
            RunInvokes();

            foreach (Component c in LiveComponents())
                if (c.started && Alive(c)) Send(c, "LateUpdate");

            foreach (var d in destroys.Where(d => now >= d.at - 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            if (pendingScene != null) LoadPending();
        }

        public static bool TryKey(string name, out KeyCode key) => Enum.TryParse(name, true, out key) && Enum.IsDefined(typeof(KeyCode), key);

        internal static void RequestScene(string scene) => pendingScene = scene;

        internal static void Register(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
        }

        internal static void Added(Component c)
        {
            if (!building && c.gameObject.inScene && c.gameObject.activeInHierarchy) Awaken(c);
        }

        internal static void Activated(GameObject go)
        {
            if (building || !go.inScene || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
            {
                if (!c.awoken) Awaken(c);
                else Send(c, "OnEnable");
            }
            foreach (Transform child in go.transform.children.ToList()) Activated(child.gameObject);
        }

        internal static void Destroy(Object target, float delay)
        {
            if (target) destroys.Add((target, now + delay));
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps };
            if (Advance(r)) routines.Add(r);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = now + time, repeat = repeat });
        }

        internal static T Clone<T>(T original, Transform parent, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>())
                foreach (FieldInfo f in Fields(c.GetType()))
                    f.SetValue(c, Remap(f.GetValue(c), map));

            if (parent)
            {
                copy.transform.SetParent(parent);
                // The copy is put at the parent's position whatever the original's position was;
                // Unity keeps the original's offset instead, as a local position or, with
                // worldPositionStays, as the world position.
                copy.transform.position = parent.position;
            }
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            Activated(copy);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.position = source.transform.position;
            go.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                foreach (FieldInfo f in Fields(c.GetType()))
                    f.SetValue(copy, f.GetValue(c) is Array a ? a.Clone() : f.GetValue(c));
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map).transform.SetParent(go.transform);
            return go;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Object[] array)
                for (int i = 0; i < array.Length; i++)
                    if (array[i] is Object e && map.TryGetValue(e, out Object m)) array[i] = m;
            return value;
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static void LoadPending()
        {
            string scene = pendingScene;
            pendingScene = null;
            Action build = SceneBuilder?.Invoke(scene);
            if (build == null)
            {
                Console.WriteLine($"Scene '{scene}' couldn't be loaded because it has not been added to the build settings");
                return;
            }

            foreach (GameObject root in objects.Where(go => go.transform.parent == null && !go.kept).ToList())
                DestroyNow(root);

            SceneName = scene;
            building = true;
            try { build(); }
            finally { building = false; }

            foreach (GameObject go in objects.ToList())
                foreach (Component c in go.components.ToList())
                    if (!c.awoken && Alive(c)) Awaken(c);
        }

        static void DestroyNow(Object target)
        {
            if (!target) return;
            if (target is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                // Destroyed objects and their components are only marked: no OnDisable or
                // OnDestroy is sent, while Unity sends both to the scripts it destroys.
                foreach (Component c in go.components) c.destroyed = true;
                go.destroyed = true;
                go.transform.SetParent(null);
                objects.Remove(go);
                if (Pointer == go) Pointer = null;
            }
            else if (target is Component c && !(c is Transform))
            {
                // As above, a single destroyed component gets no OnDisable or OnDestroy, unlike in
                // Unity.
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed) { routines.Remove(r); continue; }
                if (now >= r.wake - 1e-6 && !Advance(r)) routines.Remove(r);
            }
        }

        static bool Advance(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            r.wake = r.steps.Current is WaitForSeconds w ? now + w.seconds : now + Step / 2;
            return true;
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToList())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (now < i.at - 1e-6) continue;
                if (i.repeat > 0) i.at += i.repeat;
                else invokes.Remove(i);
                MethodInfo m = Method(i.owner.GetType(), i.method);
                if (m == null) Console.WriteLine($"Trying to Invoke method: {i.owner.GetType().Name}.{i.method} couldn't be called.");
                else Call(i.owner, m);
            }
        }

        static List<Component> LiveComponents() => objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).ToList();

        static bool Alive(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        static void Awaken(Component c)
        {
            c.awoken = true;
            Send(c, "Awake");
            if (Alive(c)) Send(c, "OnEnable");
        }

        static void SendAll(GameObject go, string message)
        {
            foreach (Component c in go.components.ToList()) Send(c, message);
        }

        static void Send(Component c, string message)
        {
            if (!(c is MonoBehaviour)) return;
            MethodInfo m = Method(c.GetType(), message);
            if (m != null) Call(c, m);
        }

        static void Call(Component c, MethodInfo m)
        {
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        /// <summary>Prints a script's exception as Unity's console shows it; the frame goes on.</summary>
        public static void Report(Exception e)
        {
            MethodBase where = new StackTrace(e).GetFrames().FirstOrDefault()?.GetMethod();
            Console.WriteLine($"{e.GetType().Name}: {e.Message}" + (where == null ? "" : $"\n  at {where.DeclaringType?.Name}.{where.Name}"));
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }
    }
}
