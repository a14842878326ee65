// Stand-in for the Unity player loop: scenes, the component lifecycle, coroutines, Invoke, Destroy and Instantiate, written for this project.
// Host registers the scenes and runs Step once a frame.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour Owner;
        internal IEnumerator Routine;
        internal string Method;
        internal readonly Stack<IEnumerator> Stack = new Stack<IEnumerator>();
        internal Func<bool> Wait;
        internal int Frame;
        internal bool Done;
    }

    public static class EngineLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Behaviour> behaviours = new List<Behaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double time, float rate)> invokes = new List<(MonoBehaviour, string, double, float)>();
        static readonly List<(Object o, double time)> destroys = new List<(Object, double)>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Component> pending;
        static string sceneToLoad;
        internal static Scene ActiveScene = new Scene("", -1);
        internal static readonly Scene DontDestroyScene = new Scene("DontDestroyOnLoad", -1);
        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static readonly List<Exception> Errors = new List<Exception>();

        public static event Action FrameUpdate;
        public static void Post(Action a) => posted.Enqueue(a);

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        public static int SceneCount => scenes.Count;
        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        internal static string SceneName(int i) => i >= 0 && i < scenes.Count ? scenes[i].name : null;
        internal static void RequestLoad(string name)
        {
            if (SceneIndex(name) < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
            sceneToLoad = name;
        }

        // Loads a scene now: the old scene's objects go, the builder makes the new ones, then they wake.
        public static void LoadScene(string name)
        {
            sceneToLoad = null;
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && g.scene != DontDestroyScene).ToList()) DestroyNow(g);
            ActiveScene = new Scene(name, SceneIndex(name));
            Time.LevelLoaded();
            pending = new List<Component>();
            try { scenes[SceneIndex(name)].build(); }
            catch (Exception e) { Report(e); }
            try { Placeholders.Fill(pending); }
            catch (Exception e) { Report(e); }
            List<Component> made = pending;
            pending = null;
            foreach (Component c in made) Wake(c);
            SceneManager.RaiseLoaded(ActiveScene);
        }

        // Turns a built object into a prefab: out of the scene, never woken; Instantiate copies it.
        public static GameObject Prefab(GameObject g)
        {
            var tree = g.Tree(true).ToList();
            var comps = tree.SelectMany(x => x.components).ToList();
            if (pending != null) pending.RemoveAll(comps.Contains);
            Placeholders.Fill(comps);
            foreach (GameObject x in tree) { objects.Remove(x); x.isPrefab = true; }
            behaviours.RemoveAll(b => comps.Contains(b));
            return g;
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.isPrefab) return;
            if (c is Behaviour b) behaviours.Add(b);
            if (pending != null) pending.Add(c); else Wake(c);
        }

        static void Wake(Component c)
        {
            if (!(c is Behaviour b) || b.awoken || b.destroyed || !c.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed && c.gameObject.activeInHierarchy) Call(b, "OnEnable");
        }

        internal static void ActivityChanged(GameObject g, bool nowActive)
        {
            if (g.isPrefab) return;
            var changed = new List<GameObject>();
            void Walk(GameObject x) { changed.Add(x); foreach (Transform c in x.transform.children) if (c.gameObject.activeFlag) Walk(c.gameObject); }
            Walk(g);
            foreach (Behaviour b in changed.SelectMany(x => x.components).OfType<Behaviour>().ToList())
            {
                if (nowActive)
                {
                    if (!b.awoken) { if (pending == null) Wake(b); }
                    else if (b.enabled) Call(b, "OnEnable");
                }
                else if (b.awoken)
                {
                    if (b.enabled) Call(b, "OnDisable");
                    if (b is MonoBehaviour m) StopCoroutines(m, x => true);
                }
            }
        }

        internal static MethodInfo FindMethod(Type t, string name)
        {
            if (methods.TryGetValue((t, name), out MethodInfo m)) return m;
            for (Type x = t; x != null && m == null; x = x.BaseType)
                m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1).OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
            return methods[(t, name)] = m;
        }

        internal static object Call(Component c, string name, object arg = null)
        {
            MethodInfo m = FindMethod(c.GetType(), name);
            if (m == null) return null;
            try
            {
                object r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e);
                return r;
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            catch (Exception e) { Report(e); }
            return null;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogException(e);
        }

        /// <summary>
        /// A method that no receiver has is passed over silently here, while Unity, by default,
        /// requires a receiver and logs an error.
        /// </summary>
        internal static void Send(GameObject g, string method, object value, bool children)
        {
            foreach (GameObject x in children ? g.Tree(false).ToList() : new List<GameObject> { g })
                foreach (MonoBehaviour m in x.components.OfType<MonoBehaviour>().ToList()) Call(m, method, value);
        }

        internal static IEnumerable<Object> ActiveComponents(Type t)
        {
            if (t == typeof(GameObject)) return objects.Where(g => g.activeInHierarchy && !g.destroyed).ToList();
            return objects.Where(g => g.activeInHierarchy && !g.destroyed).SelectMany(g => g.components)
                          .Where(c => t.IsInstanceOfType(c) && !c.destroyed).ToList();
        }

        // ---- frames ----
        public static void Step(float dt)
        {
            FrameCount++;
            Time.Advance(dt);
            Input.BeginFrame();
            if (sceneToLoad != null) LoadScene(sceneToLoad);   // asked for between frames (Host's input): loaded before this frame's updates, as Unity loads it before the next frame
            while (posted.TryDequeue(out Action a))
            {
                try { a(); } catch (Exception e) { Report(e); }
            }
            foreach (Behaviour b in behaviours.ToList())
                if (!b.started && b.awoken && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            // FixedUpdate runs exactly once per Step whatever dt is, whereas Unity runs it zero or
            // more times a frame to keep a fixed timestep.
            foreach (string phase in new[] { "FixedUpdate", "Update" })
                foreach (Behaviour b in behaviours.ToList())
                    if (b.started && b.isActiveAndEnabled) Call(b, phase);
            RunInvokes();
            RunCoroutines();
            foreach (Behaviour b in behaviours.ToList())
                if (b.started && b.isActiveAndEnabled) Call(b, "LateUpdate");
            try { FrameUpdate?.Invoke(); } catch (Exception e) { Report(e); }
            foreach (var d in destroys.Where(d => d.time <= Time.timeAsDouble).ToList()) { destroys.Remove(d); DestroyNow(d.o); }
            behaviours.RemoveAll(b => b.destroyed);
            if (sceneToLoad != null) LoadScene(sceneToLoad);
        }

        // Ends everything, kept objects too, as a fresh start of the player would.
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            coroutines.Clear(); invokes.Clear(); destroys.Clear(); Errors.Clear();
            while (posted.TryDequeue(out _)) { }
            sceneToLoad = null;
            QuitRequested = false;
        }

        public static void Quit()
        {
            // Only OnApplicationQuit is called, and nothing is disabled or destroyed after it,
            // whereas Unity follows it with OnDisable and OnDestroy on the objects still alive.
            foreach (Behaviour b in behaviours.ToList()) if (b.awoken) Call(b, "OnApplicationQuit");
        }

        // ---- destroy ----
        internal static void Destroy(Object o, float t)
        {
            if (o is null) return;
            destroys.Add((o, t > 0 ? Time.timeAsDouble + t : double.MinValue));
        }
        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                // A prefab is only flagged as destroyed, with its children and components left as
                // they are; Unity refuses to destroy a prefab asset and logs an error instead.
                if (g.isPrefab) { g.destroyed = true; return; }
                foreach (GameObject x in g.Tree(true).Reverse().ToList())
                {
                    bool active = x.activeInHierarchy;
                    foreach (Component c in x.components.ToList()) Gone(c, active);
                    x.destroyed = true;
                    objects.Remove(x);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (o is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                Gone(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void Gone(Component c, bool active)
        {
            if (c is Behaviour b && b.awoken)
            {
                if (active && b.enabled) Call(b, "OnDisable");
                Call(b, "OnDestroy");
            }
            if (c is MonoBehaviour m) StopCoroutines(m, x => true);
            c.destroyed = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            var co = new Coroutine { Owner = owner, Routine = routine, Method = routine.GetType().Name.Split('>')[0].TrimStart('<') };
            co.Stack.Push(routine);
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                co.Done = true;
                return co;
            }
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.Owner == owner && which(c)).ToList()) { c.Done = true; coroutines.Remove(c); }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.Done || c.Frame == FrameCount) continue;
                if (c.Owner.destroyed || !c.Owner.gameObject.activeInHierarchy) { c.Done = true; coroutines.Remove(c); continue; }
                if (c.Wait != null && !c.Wait()) continue;
                Advance(c);
            }
        }

        static void Advance(Coroutine c)
        {
            c.Wait = null;
            c.Frame = FrameCount;
            while (c.Stack.Count > 0)
            {
                bool more;
                try { more = c.Stack.Peek().MoveNext(); }
                catch (Exception e) { Report(e); c.Stack.Clear(); break; }
                if (c.Done) return;
                if (!more) { c.Stack.Pop(); continue; }
                object y = c.Stack.Peek().Current;
                switch (y)
                {
                    case null: return;
                    case WaitForSeconds w: { double t = Time.timeAsDouble + w.seconds; c.Wait = () => Time.timeAsDouble >= t; return; }
                    case WaitForSecondsRealtime w: { double t = Time.realtimeSinceStartupAsDouble + w.waitTime; c.Wait = () => Time.realtimeSinceStartupAsDouble >= t; return; }
                    case CustomYieldInstruction w: c.Wait = () => !w.keepWaiting; return;
                    case Coroutine o: c.Wait = () => o.Done; return;
                    case AsyncOperation o: c.Wait = () => o.isDone; return;
                    case IEnumerator e: c.Stack.Push(e); continue;
                    default: return;
                }
            }
            c.Done = true;
            coroutines.Remove(c);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour o, string m, float delay, float rate) => invokes.Add((o, m, Time.timeAsDouble + delay, rate));
        internal static void CancelInvoke(MonoBehaviour o, string m) => invokes.RemoveAll(i => i.owner == o && (m == null || i.method == m));
        internal static bool IsInvoking(MonoBehaviour o, string m) => invokes.Any(i => i.owner == o && (m == null || i.method == m));
        static void RunInvokes()
        {
            foreach (var i in invokes.ToList())
            {
                if (i.time > Time.timeAsDouble || !invokes.Contains(i)) continue;
                invokes.Remove(i);
                if (i.owner.destroyed) continue;
                if (i.rate >= 0) invokes.Add((i.owner, i.method, i.time + Math.Max(i.rate, 0.001f), i.rate));
                if (FindMethod(i.owner.GetType(), i.method) == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                else Call(i.owner, i.method);
            }
        }

        // ---- Instantiate ----
        static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        internal static Object Clone(Object original, Transform parent, bool place, Vector3 pos, Quaternion rot)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = (Object)memberwise.Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            var made = new List<Component>();
            GameObject Copy(GameObject g, Transform p)
            {
                var n = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeFlag = g.activeFlag };
                map[g] = n;
                map[g.transform] = n.transform;
                CopyFields(g.transform, n.transform, map, true, "children", "parentT", "<gameObject>k__BackingField");
                if (p != null) { n.transform.SetParent(p, false); }
                foreach (Component c in g.components.Where(c => !(c is Transform)))
                {
                    Component k = c.GetType().Assembly == typeof(Object).Assembly
                        ? (Component)memberwise.Invoke(c, null)
                        : (Component)Create(c.GetType());
                    k.gameObject = n;
                    k.destroyed = false;
                    if (k is Behaviour b) { b.awoken = false; b.started = false; }
                    n.components.Add(k);
                    map[c] = k;
                    made.Add(k);
                }
                foreach (Transform ch in g.transform.children) Copy(ch.gameObject, n.transform);
                return n;
            }
            GameObject root = Copy(src, null);
            root.name = src.name + "(Clone)";
            foreach (var kv in map.ToList())
                if (kv.Key is Component c && !(c is Transform))
                    CopyFields(c, kv.Value, map, c.GetType().Assembly == typeof(Object).Assembly);
            if (parent != null) root.transform.SetParent(parent, false);
            if (place) { root.transform.position = pos; root.transform.rotation = rot; }
            else if (parent == null) { root.transform.localPosition = src.transform.localPosition; }
            foreach (Component c in made) Added(c);
            return original is GameObject ? root : (Object)map[original];
        }

        // Unity makes components even without a parameterless constructor: then the nearest base constructor runs.
        internal static object Create(Type t)
        {
            const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            if (t.GetConstructor(any, Type.EmptyTypes) != null) return Activator.CreateInstance(t, true);
            object o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
            Type b = t.BaseType;
            while (b.GetConstructor(any, Type.EmptyTypes) == null) b = b.BaseType;
            b.GetConstructor(any, Type.EmptyTypes).Invoke(o, null);
            return o;
        }

        internal static bool IsEvent(Type t)
        {
            for (; t != null; t = t.BaseType) if (t.Namespace == "UnityEngine.Events") return true;
            return false;
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (Type x = t; x != null && x != typeof(Object); x = x.BaseType)
                foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }
        internal static bool Serialized(FieldInfo f) =>
            !f.IsStatic && !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));

        static void CopyFields(object from, object to, Dictionary<object, object> map, bool all, params string[] skip)
        {
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                if (skip.Contains(f.Name) || f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(Behaviour)) continue;
                if (!all && !Serialized(f)) continue;
                f.SetValue(to, CopyValue(f.GetValue(from), map, 0));
            }
        }

        static object CopyValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (v is Object) return map.TryGetValue(v, out object m) ? m : v;
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (v is Delegate) return null;
            // Events come back empty here, while Unity copies a UnityEvent's persistent listeners
            // into the clone.
            if (IsEvent(t)) return Activator.CreateInstance(t, true);
            if (depth > 6) return v;
            if (v is Array a)
            {
                var n = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return n;
            }
            if (v is IList l && t.IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (object e in l) n.Add(CopyValue(e, map, depth + 1));
                return n;
            }
            if (t.IsSerializable && !(v is IEnumerable))
            {
                object n = memberwise.Invoke(v, null);
                foreach (FieldInfo f in Fields(t)) if (!f.IsStatic) f.SetValue(n, CopyValue(f.GetValue(v), map, depth + 1));
                return n;
            }
            // Anything else in a script's public or [SerializeField] field, such as a dictionary
            // or a class without [Serializable], is shared with the original here; Unity does not
            // serialize those types, so its clone keeps what its own construction gave.
            return v;
        }
    }
}
