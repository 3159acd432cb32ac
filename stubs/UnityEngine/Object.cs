// A plain stand-in for the Unity engine: objects, components, the frame loop and the scene list.
// Nothing is rendered; the state is kept so that the player can print it.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string _name = "";

        public virtual string name { get { return _name; } set { _name = value; } }

        // A destroyed object equals null and converts to false, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : (object)a == (object)b;
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public static Object Instantiate(Object original)
        {
            // Casts to GameObject, so cloning a component or asset throws InvalidCastException
            // here, while Unity's Instantiate copies any Object.
            return Instantiate(original, ((GameObject)original).transform.position, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            List<MonoBehaviour> made = new List<MonoBehaviour>();
            GameObject copy = ((GameObject)original).Clone(null, made);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            // Awake goes to every copied script, even one on an inactive object; Unity delays
            // Awake until the object is first active.
            foreach (MonoBehaviour b in made)
                Engine.Send(b, "Awake");
            return copy;
        }

        public static void Destroy(Object o) { Engine.doomed.Add(o); }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject g in GameObject.all)
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (type.IsInstanceOfType(c) && !c.destroyed)
                            return c;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        private bool self = true;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            Attach(new Transform());
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Collider2D collider2D { get { return GetComponent<Collider2D>(); } }
        public bool activeSelf { get { return self; } }

        public bool activeInHierarchy
        {
            get { return self && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { self = value; }

        internal void Attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    return (T)c;
            return null;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            List<T> found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        private void Collect<T>(List<T> found, bool includeInactive) where T : Component
        {
            // Only this object's own active flag is tested, so calling it on an active child of an
            // inactive parent still finds components; Unity tests activeInHierarchy.
            if (!self && !includeInactive)
                return;
            foreach (Component c in components)
                if (c is T && !c.destroyed)
                    found.Add((T)c);
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }

        // A copy of this object with its children and components; each renderer gets its own Material.
        internal GameObject Clone(Transform parent, List<MonoBehaviour> made)
        {
            GameObject g = new GameObject(name);
            g.tag = tag;
            g.self = self;
            g.transform.localScale = transform.localScale;
            g.transform.parent = parent;
            g.transform.localPosition = transform.localPosition;
            foreach (Component c in components)
            {
                if (c is Transform)
                    continue;
                // MemberwiseClone is shallow: a script field pointing at another object or list of
                // the original still points there, whereas Unity copies serialized fields and
                // repoints references inside the copied hierarchy.
                Component k = c.Copy();
                g.Attach(k);
                if (k is Renderer)
                    ((Renderer)k).mat = new Material(((Renderer)c).material.color);
                if (k is MonoBehaviour)
                {
                    ((MonoBehaviour)k).started = false;
                    made.Add((MonoBehaviour)k);
                }
            }
            foreach (Transform child in transform.children)
                child.gameObject.Clone(g.transform, made);
            return g;
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's Find also accepts a path of names joined by
            // slashes.
            foreach (GameObject g in all)
                if (g.name == name && g.activeInHierarchy)
                    return g;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An undefined tag gives an empty array here, unlike Unity, which throws.
            return all.FindAll(delegate(GameObject g) { return g.tag == tag && g.activeInHierarchy; }).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public Renderer renderer { get { return owner.renderer; } }
        public Collider2D collider2D { get { return owner.collider2D; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        // Unity 4's obsolete shortcut: sets the game object active.
        public bool active { get { return owner.activeSelf; } set { owner.SetActive(value); } }

        public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

        internal Component Copy() { return (Component)MemberwiseClone(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Transform : Component
    {
        internal Transform up;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 lossyScale { get { return up == null ? localScale : Vector3.Scale(up.lossyScale, localScale); } }

        public Vector3 position
        {
            // This stub keeps no rotation, so world position is the parent's position plus the
            // scaled local position; Unity also rotates the offset.
            get { return up == null ? localPosition : up.position + Vector3.Scale(up.lossyScale, localPosition); }
            set
            {
                if (up == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 d = value - up.position;
                Vector3 s = up.lossyScale;
                localPosition = new Vector3(s.x == 0 ? d.x : d.x / s.x, s.y == 0 ? d.y : d.y / s.y, s.z == 0 ? d.z : d.z / s.z);
            }
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get { return up; }
            set
            {
                Vector3 p = position;
                if ((object)up != null)
                    up.children.Remove(this);
                up = value;
                if ((object)value != null)
                    value.children.Add(this);
                // Only the world position is kept; localScale is left as is, so the world scale
                // can change, unlike Unity, which also keeps world rotation and scale.
                position = p;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(Tuple.Create(Time.time + time, this, methodName));
        }
    }

    // The host's side of the engine: the player builds scenes through BuildScene and runs Frame.
    public static class Engine
    {
        public static Action<string> BuildScene;
        public static bool quit;
        internal static string next;
        internal static List<Object> doomed = new List<Object>();
        internal static List<Tuple<float, MonoBehaviour, string>> invokes = new List<Tuple<float, MonoBehaviour, string>>();
        internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        private static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // A prefab is kept out of the scene and found by Resources.Load(path).
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            GameObject.all.Remove(prefab);
            prefabs[path] = prefab;
        }

        // Destroys every object of the scene and has the host build the named one.
        public static void Load(string scene)
        {
            List<GameObject> old = new List<GameObject>(GameObject.all);
            old.Reverse();
            foreach (GameObject g in old)
                Kill(g);
            invokes.Clear();
            Application.loadedLevelName = scene;
            Console.WriteLine("scene: " + scene);
            BuildScene(scene);
        }

        // One frame at 60 frames a second: pending Starts, Updates, due Invokes, Destroys, a level load.
        public static void Frame()
        {
            // deltaTime is a fixed 1/60 times timeScale, unlike Unity, which measures the real
            // time of each frame.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            RunStarts();
            foreach (MonoBehaviour b in Live())
                if (b.started && b.enabled && !b.destroyed)
                    Send(b, "Update");
            foreach (Tuple<float, MonoBehaviour, string> call in invokes.ToArray())
                if (call.Item1 <= Time.time && invokes.Remove(call))
                    Send(call.Item2, call.Item3);
            foreach (Object o in doomed.ToArray())
                Kill(o);
            doomed.Clear();
            Input.pressed = KeyCode.None;
            if (next != null)
            {
                string scene = next;
                next = null;
                Load(scene);
            }
        }

        // Every pending Start, again until none is left; the host also runs them before input.
        public static void RunStarts()
        {
            for (bool any = true; any; )
            {
                any = false;
                foreach (MonoBehaviour b in Live())
                    if (!b.started && b.enabled)
                    {
                        b.started = any = true;
                        Send(b, "Start");
                    }
            }
        }

        private static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in GameObject.all.ToArray())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is MonoBehaviour && !c.destroyed)
                            live.Add((MonoBehaviour)c);
            return live;
        }

        private static void Kill(Object o)
        {
            if (o.destroyed)
                return;
            GameObject g = o as GameObject;
            if ((object)g == null)
            {
                // OnDestroy goes to any script, even on an object that was never active, unlike
                // Unity, which skips those; no OnDisable comes first either.
                Send((Component)o, "OnDestroy");
                o.destroyed = true;
                return;
            }
            foreach (Transform child in g.transform.children.ToArray())
                Kill(child.gameObject);
            foreach (Component c in g.components)
                Kill(c);
            g.destroyed = true;
            g.transform.parent = null;
            GameObject.all.Remove(g);
        }

        // Calls a message on the most derived class that declares it, private or not.
        public static void Send(Component c, string message)
        {
            if (!(c is MonoBehaviour) || c.destroyed)
                return;
            string key = c.GetType().FullName + "." + message;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = c.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[key] = m;
            }
            // As in Unity, a script's exception is logged and the frame goes on.
            try
            {
                if (m != null)
                    m.Invoke(c, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("exception: " + e.InnerException);
            }
        }

        // Mouse and other messages go to each script of the object.
        public static void SendAll(GameObject g, string message)
        {
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).enabled)
                    Send(c, message);
        }

        // Any object of the scene by name, inactive ones too.
        public static GameObject FindAny(string name)
        {
            return GameObject.all.Find(delegate(GameObject g) { return g.name == name; });
        }
    }
}
