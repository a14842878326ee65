// Stand-in for UnityEngine.Object and GameObject: names, tags, activity, components, Find*, Instantiate and Destroy, written for this project.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        static int nextId = 1;
        readonly int id = nextId++;
        internal bool destroyed;
        string objName = "";

        public virtual string name { get => objName; set => objName = value; }
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => id;

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && destroyed;
        public override int GetHashCode() => id;
        public override string ToString() => name + " (" + GetType().Name + ")";

        public static void Destroy(Object o) { EngineLoop.Destroy(o, 0); }
        public static void Destroy(Object o, float t) { EngineLoop.Destroy(o, t); }
        public static void DestroyImmediate(Object o) { EngineLoop.DestroyNow(o); }
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.scene = EngineLoop.DontDestroyScene;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)EngineLoop.Clone(original, null, false, Vector3.zero, Quaternion.identity);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)EngineLoop.Clone(original, parent, false, Vector3.zero, Quaternion.identity);
        /// <summary>
        /// worldPositionStays is ignored and the clone is made exactly as with the two-argument
        /// overload; in Unity, true keeps the original's world position under the new parent.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)EngineLoop.Clone(original, parent, false, Vector3.zero, Quaternion.identity);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)EngineLoop.Clone(original, null, true, position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)EngineLoop.Clone(original, parent, true, position, rotation);
        public static Object Instantiate(Object original) => EngineLoop.Clone(original, null, false, Vector3.zero, Quaternion.identity);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => EngineLoop.Clone(original, null, true, position, rotation);

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t) => EngineLoop.ActiveComponents(t).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => EngineLoop.ActiveComponents(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type t) => EngineLoop.ActiveComponents(t).ToArray();
    }

    [Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, DontSave = 52 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal SceneManagement.Scene ownScene;
        internal bool isPrefab;
        public Transform transform { get; }
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when a tag is set that is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            // Every GameObject gets a RectTransform here, whereas a plain Unity GameObject gets a
            // Transform.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            ownScene = EngineLoop.ActiveScene;
            EngineLoop.objects.Add(this);
            foreach (Type t in types) AddComponent(t);
        }

        public GameObject gameObject => this;
        public SceneManagement.Scene scene
        {
            get => transform.parent == null ? ownScene : transform.root.gameObject.scene;
            internal set => ownScene = value;
        }
        public bool activeSelf => activeFlag;
        public bool activeInHierarchy => activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        [Obsolete] public bool active { get => activeInHierarchy; set => SetActive(value); }
        public void SetActive(bool value)
        {
            if (activeFlag == value) return;
            bool was = activeInHierarchy;
            activeFlag = value;
            if (was != activeInHierarchy) EngineLoop.ActivityChanged(this, !was);
        }
        [Obsolete] public void SetActiveRecursively(bool value) => SetActive(value);
        public bool CompareTag(string t) => tag == t;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (typeof(Transform).IsAssignableFrom(t)) return transform;
            var c = (Component)EngineLoop.Create(t);
            c.gameObject = this;
            components.Add(c);
            EngineLoop.Added(c);
            return c;
        }

        static IEnumerable<Component> Of(IEnumerable<Component> cs, Type t) => cs.Where(c => t.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => Of(components, t).FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
        public bool TryGetComponent<T>(out T c) { c = GetComponent<T>(); return c != null; }
        public T[] GetComponents<T>() => Of(components, typeof(T)).Cast<T>().ToArray();
        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform ch in transform.children.ToList())
                foreach (GameObject g in ch.gameObject.Tree(includeInactive)) yield return g;
        }
        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) =>
            (T)(object)Of(Tree(includeInactive || !activeInHierarchy).SelectMany(g => g.components), typeof(T)).FirstOrDefault();
        public Component GetComponentInChildren(Type t) => Of(Tree(false).SelectMany(g => g.components), t).FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public Component[] GetComponentsInChildren(Type t) => Of(Tree(false).SelectMany(g => g.components), t).ToArray();
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            Of(Tree(includeInactive).SelectMany(g => g.components), typeof(T)).Cast<T>().ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default;
        }

        public void SendMessage(string method, object value = null) => EngineLoop.Send(this, method, value, false);
        /// <summary>
        /// The options argument is ignored, whereas in Unity RequireReceiver reports an error when
        /// no component has the method.
        /// </summary>
        public void SendMessage(string method, object value, SendMessageOptions o) => EngineLoop.Send(this, method, value, false);
        public void BroadcastMessage(string method, object value = null) => EngineLoop.Send(this, method, value, true);

        public static GameObject Find(string name)
        {
            if (name.Contains('/'))
            {
                string[] parts = name.TrimStart('/').Split('/', 2);
                foreach (GameObject r in EngineLoop.objects.ToList())
                    if (r.transform.parent == null && r.name == parts[0] && r.activeInHierarchy)
                    {
                        Transform t = r.transform.Find(parts[1]);
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return EngineLoop.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g.destroyed);
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject FindGameObjectWithTag(string tag) => EngineLoop.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy && !g.destroyed);
        public static GameObject[] FindGameObjectsWithTag(string tag) => EngineLoop.objects.Where(g => g.tag == tag && g.activeInHierarchy && !g.destroyed).ToArray();
        /// <summary>
        /// Only an empty GameObject named after the type is made; Unity also adds a mesh, renderer
        /// and collider.
        /// </summary>
        public static GameObject CreatePrimitive(PrimitiveType t) => new GameObject(t.ToString());
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
}
