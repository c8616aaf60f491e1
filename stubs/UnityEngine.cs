// Stand-in for Unity's engine core, not the engine: objects, components, the host's messages and
// frames, with only the members that the game's scripts, example/ and tests/ call. No rendering,
// physics, input polling or timing: coroutines and Invoke run to their end at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        internal Object Clone() => (Object)MemberwiseClone();

        /// <summary>
        /// Only a GameObject is destroyed here, and at once; any other object is ignored, where
        /// Unity also destroys components and delays the destruction until the end of the current
        /// frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
            {
                go.DestroyTree();
            }
        }

        /// <summary>
        /// A component throws on this cast here, where Unity keeps the component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).persistent = true;
        }

        /// <summary>
        /// Copies only GameObjects and keeps the original's name, where Unity also accepts a
        /// component, returning the copy's component, and names the copy with a "(Clone)" suffix.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)(Object)((GameObject)(Object)original).Copy();
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        internal bool active = true;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            roots.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            Host.Refresh(this, false);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Host.Refresh(this, false);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Does nothing when no component has the method, where Unity's default requires a receiver
        /// and logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            if (activeInHierarchy)
            {
                foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
                {
                    behaviour.Call(methodName, value);
                }
            }
        }

        /// <summary>
        /// Matches only an object's own name, where Unity also takes a path of names separated by
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) => Host.Tree(roots.ToList()).FirstOrDefault(go => go.name == name && go.activeInHierarchy);

        internal void DestroyTree()
        {
            Host.Refresh(this, true);
            foreach (GameObject go in Host.Tree(new[] { this }).ToList())
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            if (transform.parent is null) roots.Remove(this); else transform.parent.children.Remove(transform);
        }

        // A copy of this object with its components and children; references inside it that point
        // at the original's own objects point at the copy's.
        internal GameObject Copy()
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(map);
            foreach (Object clone in map.Values.Where(o => !(o is GameObject || o is Transform)))
            {
                Remap(clone, map);
            }
            copy.SetActive(true);
            return copy;
        }

        GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { active = false };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            map[this] = copy;
            map[transform] = copy.transform;
            foreach (Component component in components.Where(c => !(c is Transform)))
            {
                var clone = (Component)component.Clone();
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.live = behaviour.started = false;
                copy.components.Add(clone);
                map[component] = clone;
            }
            foreach (Transform child in transform.children)
            {
                GameObject childCopy = child.gameObject.CopyTree(map);
                childCopy.transform.SetParent(copy.transform);
                childCopy.active = child.gameObject.active;
            }
            return copy;
        }

        static void Remap(object target, Dictionary<Object, Object> map)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    object value = field.GetValue(target);
                    if (value is IList list && !(value is Array))
                    {
                        var copy = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object item in list) copy.Add(item is Object o && map.TryGetValue(o, out Object mapped) ? mapped : item);
                        field.SetValue(target, copy);
                    }
                    else if (value is Object o && map.TryGetValue(o, out Object mapped))
                    {
                        field.SetValue(target, mapped);
                    }
                }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name => gameObject.name;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public int childCount => children.Count;

        /// <summary>
        /// Adds up the parents' positions only, where Unity also applies each parent's rotation and
        /// scale.
        /// </summary>
        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }

        /// <summary>
        /// Keeps the local position, so the world position moves, where Unity's SetParent keeps the
        /// world position by default.
        /// </summary>
        public void SetParent(Transform value)
        {
            if (parent is null) GameObject.roots.Remove(gameObject); else parent.children.Remove(this);
            parent = value;
            if (parent is null) GameObject.roots.Add(gameObject); else parent.children.Add(this);
            Host.Refresh(gameObject, false);
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                isEnabled = value;
                Host.Refresh(gameObject, false);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public void StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
            }
        }

        public void Invoke(string methodName, float time)
        {
            Call(methodName, null);
        }

        // The host's messages: found by name on the class and its base classes, private ones too.
        internal object Call(string methodName, object value)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                {
                    try
                    {
                        return method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
                    }
                    catch (TargetInvocationException e)
                    {
                        ExceptionDispatchInfo.Throw(e.InnerException);
                    }
                }
            }
            return null;
        }
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds)
        {
        }
    }

    /// <summary>
    /// The stand-in's own calls for the host, which Unity makes itself: play a frame, and register
    /// a prefab (an engine asset, built by the host in code) for Resources.Load.
    /// </summary>
    public static class Host
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            GameObject.roots.Remove(prefab);
            prefabs[path] = prefab;
        }

        internal static GameObject Prefab(string path) => prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;

        /// <summary>
        /// Runs Update before FixedUpdate, each once per frame, where Unity runs FixedUpdate first
        /// and zero or more times per frame.
        /// </summary>
        public static void PlayFrame()
        {
            foreach (MonoBehaviour behaviour in Live().Where(b => b.live && !b.started))
            {
                behaviour.started = true;
                if (behaviour.Call("Start", null) is IEnumerator routine) behaviour.StartCoroutine(routine);
            }
            foreach (MonoBehaviour behaviour in Live().Where(b => b.live && b.started)) behaviour.Call("Update", null);
            foreach (MonoBehaviour behaviour in Live().Where(b => b.live && b.started)) behaviour.Call("FixedUpdate", null);
        }

        static List<MonoBehaviour> Live() => Tree(GameObject.roots.ToList()).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();

        internal static IEnumerable<GameObject> Tree(IEnumerable<GameObject> gameObjects) =>
            gameObjects.SelectMany(go => new[] { go }.Concat(Tree(go.transform.children.Select(t => t.gameObject))));

        // Awake when a component's object first becomes active, then OnEnable when it becomes live;
        // OnDisable when it stops.
        internal static void Refresh(GameObject root, bool dying)
        {
            foreach (GameObject go in Tree(new[] { root }).ToList())
            {
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!dying && !go.destroyed && !behaviour.awoken && go.activeInHierarchy)
                    {
                        behaviour.awoken = true;
                        behaviour.Call("Awake", null);
                    }
                    bool live = !dying && !go.destroyed && behaviour.enabled && go.activeInHierarchy;
                    if (live != behaviour.live)
                    {
                        behaviour.live = live;
                        behaviour.Call(live ? "OnEnable" : "OnDisable", null);
                    }
                }
            }
        }
    }
}
