// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Transform, MonoBehaviour and the frame loop that calls the scripts. Written from the calls the
// game scripts make; not the engine. Engine.RunFrame is the one host-facing call that runs a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !(o == null); }
        public override bool Equals(object o) { return o is Object other ? this == other : (o == null && this == null); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// The engine's Object.ToString returns the name followed by the type in parentheses, but
        /// this stub returns the name alone.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        public static Object Instantiate(Object original)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = Cloner.CloneTree(source, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = source.transform.position;
            clone.transform.localRotation = source.transform.rotation;
            clone.transform.localScale = source.transform.localScale;
            Cloner.CopyFields(map);
            clone.Activated();
            return map[original];
        }

        public static void Destroy(Object obj) { if (obj != null) Engine.pendingDestroy.Add(obj); }

        public static void DestroyImmediate(Object obj)
        {
            if (obj == null) return;
            // The engine refuses to destroy a Transform and logs an error. This stub removes it
            // like any other component, so components[0] is then no longer the Transform.
            if (obj is GameObject go) go.DestroyTree();
            else if (obj is Component c) c.gameObject.RemoveComponent(c);
            else obj.destroyed = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.objects)
                if (!go.destroyed && go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is T t) return t;
            return null;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool inScene;

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            bool rect = Array.Exists(types, t => typeof(RectTransform).IsAssignableFrom(t));
            Transform tr = rect ? new RectTransform() : new Transform();
            tr.gameObject = this;
            components.Add(tr);
            inScene = true;
            Engine.objects.Add(this);
            foreach (Type t in types)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            // This stub only sends Awake on activation and stops coroutines on deactivation. The
            // engine also sends OnEnable and OnDisable here, which this stub never does.
            if (!was && activeInHierarchy) Activated();
            else if (was && !activeInHierarchy) Deactivated();
        }

        internal void Activated()
        {
            if (!activeInHierarchy) return;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb) mb.Wake();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Activated();
        }

        internal void Deactivated()
        {
            foreach (Component c in components)
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            foreach (Transform child in transform.children) if (child.gameObject.activeSelf) child.gameObject.Deactivated();
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.Wake();
            return c;
        }

        internal void RemoveComponent(Component c)
        {
            if (c is MonoBehaviour mb) mb.Kill();
            c.destroyed = true;
            components.Remove(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            var list = new List<T>();
            Collect(this, list);
            return list.ToArray();
        }

        /// <summary>
        /// Collect walks every child whether or not it is active. The engine's default
        /// GetComponentInChildren and GetComponentsInChildren skip inactive objects.
        /// </summary>
        static void Collect<T>(GameObject go, List<T> list)
        {
            foreach (Component c in go.components) if (c is T t) list.Add(t);
            foreach (Transform child in go.transform.children) Collect(child.gameObject, list);
        }

        internal void DestroyTree()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyTree();
            foreach (Component c in components) if (c is MonoBehaviour mb) mb.Kill();
            foreach (Component c in components) c.destroyed = true;
            if (transform.parent != null) transform.parent.children.Remove(transform);
            destroyed = true;
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field in this stub. In the engine, enabled is a property whose changes
        /// send OnEnable and OnDisable.
        /// </summary>
        public bool enabled = true;
    }

    public sealed class Coroutine
    {
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting;
        internal float resumeAt;
        internal bool done;
        internal IEnumerator root;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, killed;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<Engine.Timer> timers = new List<Engine.Timer>();

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Engine.behaviours.Add(this);
            Engine.Send(this, "Awake");
        }

        internal void Kill()
        {
            if (killed) return;
            killed = true;
            coroutines.Clear();
            timers.Clear();
            if (awoken) Engine.Send(this, "OnDestroy");
            Engine.behaviours.Remove(this);
        }

        internal bool Live { get { return !killed && awoken && gameObject.activeInHierarchy; } }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { root = routine };
            co.stack.Push(routine);
            if (!Live) { Debug.LogWarning("Coroutine couldn't be started because the game object is inactive"); co.done = true; return co; }
            coroutines.Add(co);
            Engine.Step(this, co);
            return co;
        }

        public void StopCoroutine(IEnumerator routine) { coroutines.RemoveAll(c => c.root == routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopAllCoroutines() { foreach (Coroutine c in coroutines) c.done = true; coroutines.Clear(); }

        public void Invoke(string method, float time) { timers.Add(new Engine.Timer { method = method, at = Time.time + time, repeat = -1 }); }
        public void InvokeRepeating(string method, float time, float repeatRate)
        {
            timers.Add(new Engine.Timer { method = method, at = Time.time + time, repeat = repeatRate });
        }
        public void CancelInvoke(string method) { timers.RemoveAll(t => t.method == method); }
    }

    /// <summary>The frame loop: what the engine does between the scripts' calls.</summary>
    public static class Engine
    {
        internal class Timer { public string method; public float at; public float repeat; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static event Action<float> tweenUpdate;
        internal static void OnTween(Action<float> update) { tweenUpdate += update; }
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs one frame of deltaTime seconds: Start, Update, coroutines, Invoke, tweens, LateUpdate.</summary>
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour mb in all)
                if (mb.Live && mb.enabled && !mb.started) { mb.started = true; Send(mb, "Start"); }
            foreach (MonoBehaviour mb in all) if (mb.Live && mb.enabled && mb.started) Send(mb, "Update");
            foreach (MonoBehaviour mb in all)
            {
                foreach (Coroutine co in mb.coroutines.ToArray())
                    if (mb.Live && !co.done && Ready(co)) Step(mb, co);
                foreach (Timer t in mb.timers.ToArray())
                {
                    if (mb.killed || t.at > Time.time || !mb.timers.Contains(t)) continue;
                    if (t.repeat > 0) t.at += t.repeat; else mb.timers.Remove(t);
                    if (t.repeat < 0 || mb.Live) Send(mb, t.method);
                }
            }
            tweenUpdate?.Invoke(deltaTime);
            foreach (MonoBehaviour mb in all) if (mb.Live && mb.enabled && mb.started) Send(mb, "LateUpdate");
            foreach (Object o in pendingDestroy.ToArray()) Object.DestroyImmediate(o);
            pendingDestroy.Clear();
            Input.EndFrame();
        }

        /// <summary>Calls OnApplicationQuit on every live script, as the engine does when the player quits.</summary>
        public static void Quit()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray()) if (mb.Live) Send(mb, "OnApplicationQuit");
        }

        static bool Ready(Coroutine co)
        {
            switch (co.waiting)
            {
                case WaitForSeconds _: return Time.time >= co.resumeAt;
                case WWW www: return www.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        internal static void Step(MonoBehaviour mb, Coroutine co)
        {
            try
            {
                while (co.stack.Count > 0)
                {
                    IEnumerator top = co.stack.Peek();
                    if (!top.MoveNext()) { co.stack.Pop(); continue; }
                    object y = top.Current;
                    if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                    co.waiting = y;
                    if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                    return;
                }
            }
            catch (Exception e) { Debug.LogException(e); }
            co.done = true;
            mb.coroutines.Remove(co);
        }

        internal static void Send(MonoBehaviour mb, string method)
        {
            Type type = mb.GetType();
            if (!methods.TryGetValue((type, method), out MethodInfo info))
            {
                for (Type t = type; t != null && info == null; t = t.BaseType)
                    info = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                methods[(type, method)] = info;
            }
            if (info == null) return;
            // The return value is discarded. The engine runs a Start method that returns
            // IEnumerator as a coroutine, but here such a Start runs only up to its first yield.
            try { info.Invoke(mb, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    static class Cloner
    {
        internal static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            clone.active = false;
            map[source] = clone;
            map[source.transform] = clone.transform;
            clone.transform.CopyLocal(source.transform);
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = clone;
                clone.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject cc = CloneTree(child.gameObject, map);
                cc.transform.parent = clone.transform;
                cc.transform.CopyLocal(child);
                clone.transform.children.Add(cc.transform);
            }
            clone.active = source.activeSelf;
            return clone;
        }

        /// <summary>Copies what the engine serialises (public and [SerializeField] fields) and points
        /// references inside the cloned hierarchy at the clones.</summary>
        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in map)
            {
                if (!(pair.Key is Component src) || pair.Key is Transform) continue;
                for (Type t = src.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && Serializable(f.FieldType))
                            f.SetValue(pair.Value, Map(f.GetValue(src), map));
            }
        }

        static bool Serializable(Type t)
        {
            // This stub leaves out custom [System.Serializable] classes and structs, which the
            // engine serialises, so Instantiate leaves those fields at their defaults. It also
            // copies public fields marked [NonSerialized], which the engine skips.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsValueType && t.Namespace == "UnityEngine";
        }

        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o != null && map.TryGetValue(o, out Object m) ? m : value;
            if (value is Array arr)
            {
                Array copy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++) copy.SetValue(Map(arr.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Map(item, map));
                return copy;
            }
            return value;
        }
    }
}
