// Stand-in for UnityEngine's object model (Object, GameObject, Component, Transform, RectTransform,
// Behaviour, MonoBehaviour, ScriptableObject): the hierarchy, Unity's null semantics, lifecycle
// messages sent by name, coroutines and Invoke. The engine itself is not here; Runtime.cs runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : objectName; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else objectName = value; }
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && IsNull(this)); }
        public override int GetHashCode() { return base.GetHashCode(); }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object
        {
            if (original is GameObject go) return Runtime.Clone(go) as T;
            if (original is Component c)
            {
                var clone = Runtime.Clone(c.gameObject);
                int index = c.gameObject.components.IndexOf(c);
                return clone.components[index] as T;
            }
            return original.ShallowCopy() as T;
        }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Runtime.DestroyLater(obj, t); }
        /// <summary>
        /// This does nothing in this stub, unlike Unity, which keeps the target's root object alive
        /// when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Runtime.SceneComponents(false).OfType<T>().ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        /// <summary>A placeholder for an object the scene or a prefab would hold: it answers what is asked of it.</summary>
        internal bool blank;
        /// <summary>A prefab asset: not in the scene, no lifecycle.</summary>
        internal bool asset;
        string objectTag = "Untagged";

        public GameObject(string name) : this(name, false, false) { }
        internal GameObject(string name, bool blank, bool asset)
        {
            this.name = name;
            this.blank = blank;
            this.asset = asset;
            var t = new RectTransform();
            t.attached = this;
            components.Add(t);
            if (!asset) Runtime.Register(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get { return objectTag; } set { objectTag = value; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        internal bool InScene { get { return !asset && !destroyed; } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool before = activeInHierarchy;
            active = value;
            if (before != activeInHierarchy) Runtime.ActivationChanged(this, activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.attached = this;
            components.Add(c);
            if (blank) Runtime.Fill(c);
            Runtime.Added(c);
            return c;
        }

        internal Component Find(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        internal Component FindOrAdd(Type type)
        {
            var c = Find(type);
            // On a blank object, a missing component is added and returned, where Unity's
            // GetComponent would give null.
            if (c == null && blank && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                c = AddComponent(type);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)FindOrAdd(typeof(T)); }
        public Component GetComponent(Type type) { return FindOrAdd(type); }
        public T GetComponentInChildren<T>()
        {
            var found = GetComponentsInChildren<T>();
            if (found.Length > 0) return found[0];
            return GetComponent<T>();
        }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, List<T> list)
        {
            // Inactive children and their components are collected too, unlike Unity's
            // GetComponentsInChildren and GetComponentInChildren, which skip inactive objects by
            // default.
            foreach (var c in go.components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (var child in go.transform.children.ToArray()) Collect(child.gameObject, list);
        }
    }

    public class Component : Object
    {
        internal GameObject attached;
        public GameObject gameObject { get { return attached; } }
        public Transform transform { get { return attached.transform; } }
        public string tag { get { return attached.tag; } set { attached.tag = value; } }
        public T GetComponent<T>() { return attached.GetComponent<T>(); }
        public Component GetComponent(Type type) { return attached.GetComponent(type); }
        public T GetComponentInChildren<T>() { return attached.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return attached.GetComponentsInChildren<T>(); }
        /// <summary>Called on a component's copy made by Instantiate, so it does not share engine state with the original.</summary>
        internal virtual void OnCloned() { }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Vector3 position
        {
            // World position here is the sum of local positions up the chain and ignores parent
            // rotation and scale, which Unity applies.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        /// <summary>
        /// Rotation is the local rotation alone, unlike Unity, which combines it with every
        /// parent's rotation.
        /// </summary>
        public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

        /// <summary>
        /// Every GameObject here carries a RectTransform, where Unity gives a plain Transform to an
        /// object made with this constructor.
        /// </summary>
        public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            var go = gameObject;
            bool before = go.activeInHierarchy;
            var world = position;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) position = world;
            if (!go.asset && before != go.activeInHierarchy) Runtime.ActivationChanged(go, go.activeInHierarchy);
        }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index)
        {
            // On a blank object, an index past the end makes placeholder children up to it, where
            // Unity throws for an index out of bounds.
            while (gameObject.blank && index >= children.Count)
                Runtime.BlankChild(this, "Child" + children.Count);
            return children[index];
        }
        public Transform Find(string n)
        {
            foreach (var c in children) if (c.name == n) return c;
            if (n.Contains("/"))
            {
                var t = this;
                foreach (var part in n.Split('/')) { t = t?.Find(part); }
                return t;
            }
            // A blank object makes a placeholder child for a name it lacks, where Unity's Find
            // returns null.
            return gameObject.blank ? Runtime.BlankChild(this, n).transform : null;
        }
        public Transform FindChild(string n) { return Find(n); }
        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
        public Vector2 anchorMin;
        public Vector2 anchorMax;
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
                    Runtime.Send(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        internal bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<Runtime.Invocation> invokes = new List<Runtime.Invocation>();

        internal override void OnCloned()
        {
            awoken = started = false;
            coroutines = new List<Coroutine>();
            invokes = new List<Runtime.Invocation>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Advance();
            return c;
        }
        public void StopAllCoroutines() { foreach (var c in coroutines) c.done = true; }

        public void Invoke(string methodName, float time) { invokes.Add(new Runtime.Invocation(methodName, Time.time + time, -1)); }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Runtime.Invocation(methodName, Time.time + time, repeatRate));
        }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(i => i.method == methodName); }
    }

    public class ScriptableObject : Object { }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        float until;
        int frameSet;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get
            {
                if (done || frameSet >= Time.frameCount && !(wait is Coroutine)) return false;
                switch (wait)
                {
                    case WaitForSeconds w: return Time.time >= until;
                    case WWW www: return www.isDone;
                    case AsyncOperation op: return op.isDone;
                    case Coroutine c: return c.done;
                    // A WaitForEndOfFrame, like null or any other value, resumes on the next frame
                    // here, whereas Unity resumes it at the end of the same frame.
                    default: return true;
                }
            }
        }

        internal void Advance()
        {
            while (!done)
            {
                if (owner.destroyed) { done = true; return; }
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                wait = y;
                frameSet = Time.frameCount;
                if (y is WaitForSeconds w) until = Time.time + w.seconds;
                return;
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    /// <summary>
    /// RequireComponent is ignored here, so AddComponent never adds the required type, unlike
    /// Unity, which adds it as well.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
