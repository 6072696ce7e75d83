// Stand-in for the Unity player loop, which is not here: it keeps the scene's objects, sends the
// lifecycle messages by name, runs frames on a simulated clock (Start, Update, coroutines, Invoke,
// tweens, deferred Destroy), clones objects for Instantiate and fills a scene object's inspector
// fields with blank placeholders, since the scene file is not in the tree.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        /// <summary>Simulated seconds per frame.</summary>
        public static float Step = 0.1f;
        /// <summary>Length of the arrays the placeholder filler creates.</summary>
        public static int BlankArrayLength = 16;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static bool loading;

        internal sealed class Invocation
        {
            internal readonly string method;
            internal float at;
            internal readonly float repeat;
            internal Invocation(string method, float at, float repeat) { this.method = method; this.at = at; this.repeat = repeat; }
        }

        /// <summary>While loading, objects are built without lifecycle messages; EndLoad sends Awake to all, in creation order.</summary>
        public static void BeginLoad() { loading = true; }
        public static void EndLoad()
        {
            loading = false;
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && !mb.awoken && mb.gameObject.activeInHierarchy) Wake(mb);
        }

        /// <summary>Runs an action on the main thread at the next frame (native callbacks).</summary>
        public static void Post(Action action) { posted.Enqueue(action); }

        /// <summary>A scene object that stands for one the scene file would hold.</summary>
        public static GameObject CreateBlank(string name) { return new GameObject(name, true, false); }

        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToArray(); } }

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<Component> SceneComponents(bool includeInactive)
        {
            foreach (var go in objects.ToArray())
            {
                if (go.destroyed || !(includeInactive || go.activeInHierarchy)) continue;
                foreach (var c in go.components.ToArray()) if (!c.destroyed) yield return c;
            }
        }

        internal static void Added(Component c)
        {
            if (!(c is MonoBehaviour mb) || c.gameObject.asset) return;
            behaviours.Add(mb);
            if (!loading && c.gameObject.activeInHierarchy) Wake(mb);
        }

        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Send(mb, "Awake"); }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "OnEnable");
        }

        internal static void ActivationChanged(GameObject go, bool nowActive)
        {
            if (go.asset) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>())
            {
                if (mb.gameObject.activeInHierarchy != nowActive || loading) continue;
                if (nowActive) Wake(mb);
                else
                {
                    if (mb.awoken && mb.enabled) Send(mb, "OnDisable");
                    mb.StopAllCoroutines();
                }
            }
        }

        static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            if (methods.TryGetValue(key, out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            methods[key] = m;
            return m;
        }

        /// <summary>Sends a message by name, as the engine does: missing methods are skipped and exceptions logged.</summary>
        public static void Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = Method(mb.GetType(), message, args.Length);
            if (m == null) return;
            try
            {
                var result = m.Invoke(mb, args);
                if (result is IEnumerator routine) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        public static void SendAll(string message, params object[] args)
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.isActiveAndEnabled) Send(mb, message, args);
        }

        public static void Frame()
        {
            Time.Advance(Step);
            while (posted.TryDequeue(out var action))
            {
                try { action(); } catch (Exception e) { Debug.LogException(e); }
            }
            var all = behaviours.ToArray();
            foreach (var mb in all)
                if (!mb.destroyed && !mb.started && mb.isActiveAndEnabled) { mb.started = true; Send(mb, "Start"); }
            // Only Start and Update are sent each frame, so Unity's FixedUpdate and LateUpdate
            // messages never arrive in this stub.
            foreach (var mb in all)
                if (!mb.destroyed && mb.started && mb.isActiveAndEnabled) Send(mb, "Update");
            foreach (var mb in all)
            {
                if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                foreach (var c in mb.coroutines.ToArray()) if (c.Ready) c.Advance();
                mb.coroutines.RemoveAll(c => c.done);
            }
            foreach (var mb in all)
            {
                foreach (var inv in mb.invokes.ToArray())
                {
                    if (mb.destroyed || Time.time < inv.at) continue;
                    if (inv.repeat > 0) inv.at += inv.repeat; else mb.invokes.Remove(inv);
                    Send(mb, inv.method);
                }
            }
            DG.Tweening.DOTween.Tick();
            foreach (var item in destroyQueue.ToArray())
            {
                if (item.Value > Time.time) continue;
                destroyQueue.Remove(item);
                DestroyNow(item.Key);
            }
        }

        /// <summary>Runs frames for that much simulated time.</summary>
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / Step));
            for (int i = 0; i < frames; i++) Frame();
        }

        internal static void DestroyLater(Object obj, float t) { destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (var c in go.components.ToArray()) DestroyNow(c);
                go.transform.SetParent(null, false);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb && mb.awoken)
                {
                    if (mb.isActiveAndEnabled) Send(mb, "OnDisable");
                    Send(mb, "OnDestroy");
                    behaviours.Remove(mb);
                }
                c.destroyed = true;
                // A destroyed Transform is marked destroyed but stays on its object, where Unity
                // refuses to destroy a Transform and logs an error instead.
                if (!(c is Transform)) c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static GameObject Clone(GameObject source)
        {
            var map = new Dictionary<Object, Object>();
            var clone = CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
            foreach (var pair in map.ToArray())
                if (pair.Value is Component c && !(c is Transform)) Added(c);
            return clone;
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.blank, false);
            go.active = source.active;
            go.tag = source.tag;
            map[source] = go;
            var from = (RectTransform)source.transform;
            var to = (RectTransform)go.transform;
            map[from] = to;
            to.localPosition = from.localPosition; to.localScale = from.localScale; to.localRotation = from.localRotation;
            to.sizeDelta = from.sizeDelta; to.anchoredPosition = from.anchoredPosition;
            to.anchorMin = from.anchorMin; to.anchorMax = from.anchorMax;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)c.ShallowCopy();
                copy.attached = go;
                copy.OnCloned();
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children)
            {
                var childClone = CloneTree(child.gameObject, map);
                childClone.transform.parentTransform = go.transform;
                go.transform.children.Add(childClone.transform);
            }
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != null && t.Assembly != typeof(Runtime).Assembly; t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o) { if (map.TryGetValue(o, out var m)) f.SetValue(c, m); }
                    else if (v is Array a)
                    {
                        var copy = (Array)a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) is Object e && map.TryGetValue(e, out var m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && typeof(Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        var copy = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var e in list) copy.Add(e is Object eo && map.TryGetValue(eo, out var m) ? m : e);
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        internal static GameObject BlankChild(Transform parent, string name)
        {
            var go = new GameObject(name, true, parent.gameObject.asset);
            go.transform.parentTransform = parent;
            parent.children.Add(go.transform);
            return go;
        }

        static bool IsAsset(Type t)
        {
            return typeof(Object).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject) && !t.IsAbstract;
        }

        /// <summary>
        /// Fills the inspector fields the scene would have set: a GameObject or Component field gets a blank
        /// child carrying it (a game script on one of the scene's root objects is used as is), art gets blank assets,
        /// arrays of these a fixed small length; strings, lists and other arrays (game scripts too) are empty, as the engine's
        /// serializer leaves them.
        /// </summary>
        internal static void Fill(Component c)
        {
            for (var t = c.GetType(); t != null && t.Namespace == null && t.Assembly != typeof(Runtime).Assembly || t == typeof(MediaPlayerCtrl); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (f.GetValue(c) != null) continue;
                    var ft = f.FieldType;
                    if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray)
                    {
                        var et = ft.GetElementType();
                        bool art = typeof(Object).IsAssignableFrom(et) && et.Assembly == typeof(Runtime).Assembly;
                        var a = Array.CreateInstance(et, art ? BlankArrayLength : 0);
                        for (int i = 0; i < a.Length; i++) a.SetValue(Placeholder(c, et, f.Name + i, false), i);
                        f.SetValue(c, a);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, Placeholder(c, ft, f.Name, true));
                }
            }
        }

        static object Placeholder(Component owner, Type type, string name, bool shared)
        {
            if (IsAsset(type)) { var o = (Object)Activator.CreateInstance(type, true); o.name = name; return o; }
            if (type == typeof(GameObject)) return BlankChild(owner.transform, name);
            if (!typeof(Component).IsAssignableFrom(type)) return null;
            if (shared && type.Assembly != typeof(Runtime).Assembly)
            {
                var existing = SceneComponents(true).FirstOrDefault(x => type.IsInstanceOfType(x) && x != owner && x.transform.parent == null);
                if (existing != null) return existing;
            }
            return BlankChild(owner.transform, name).FindOrAdd(type);
        }
    }
}
