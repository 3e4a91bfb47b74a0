// Stand-in for the Unity engine's player loop: not the engine. RunFrame() is one frame:
// Start for new behaviours, Update, Invoke timers, coroutines, LateUpdate, then destruction.
// The host and the tests call it in place of Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly List<GameObject> s_Objects = new List<GameObject>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<Invocation> s_Invokes = new List<Invocation>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<KeyValuePair<float, Object>> s_TimedDestroy = new List<KeyValuePair<float, Object>>();

        class Invocation { public MonoBehaviour target; public string method; public float time; public float repeat; }

        /// <summary>Frame length used by RunFrame() without an argument.</summary>
        public static float frameTime = 1f / 30f;

        internal static void Register(GameObject go) { s_Objects.Add(go); }
        internal static IEnumerable<GameObject> AllObjects() { return s_Objects.ToArray(); }

        public static void RunFrame() { RunFrame(frameTime); }
        public static void RunFrame(float deltaTime)
        {
            Time.Advance(deltaTime);
            List<MonoBehaviour> behaviours = LiveBehaviours();
            foreach (MonoBehaviour mb in behaviours)
                if (!mb.m_Started && mb.m_Awoken && mb.isActiveAndEnabled && !mb.m_Destroyed)
                {
                    mb.m_Started = true;
                    Messages.Send(mb, "Start", null);
                }
            foreach (MonoBehaviour mb in behaviours)
                if (mb.m_Started && mb.isActiveAndEnabled && !mb.m_Destroyed) Messages.Send(mb, "Update", null);
            RunInvokes();
            foreach (Coroutine c in s_Coroutines.ToArray()) if (!c.m_Done) Step(c);
            s_Coroutines.RemoveAll(c => c.m_Done);
            foreach (MonoBehaviour mb in behaviours)
                if (mb.m_Started && mb.isActiveAndEnabled && !mb.m_Destroyed) Messages.Send(mb, "LateUpdate", null);
            for (int i = s_TimedDestroy.Count - 1; i >= 0; i--)
                if (s_TimedDestroy[i].Key <= Time.time) { s_DestroyQueue.Add(s_TimedDestroy[i].Value); s_TimedDestroy.RemoveAt(i); }
            while (s_DestroyQueue.Count > 0)
            {
                Object o = s_DestroyQueue[0];
                s_DestroyQueue.RemoveAt(0);
                DestroyNow(o);
            }
        }

        /// <summary>Runs frames until the condition holds or the count runs out; true when it held.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return true;
                RunFrame();
            }
            return condition();
        }

        /// <summary>Destroys every object and resets the clock: a fresh scene.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            s_Objects.Clear();
            s_Coroutines.Clear();
            s_Invokes.Clear();
            s_DestroyQueue.Clear();
            s_TimedDestroy.Clear();
            Resources.Clear();
            AssetBundle.UnloadAllAssetBundles(false);
            Time.ResetClock();
        }

        static List<MonoBehaviour> LiveBehaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in s_Objects.ToArray())
                foreach (Component c in go.m_Components.ToArray())
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is Behaviour b && c.gameObject.activeInHierarchy) Activate(b);
        }

        static void Activate(Behaviour b)
        {
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                if (b is MonoBehaviour mb) Messages.Send(mb, "Awake", null);
            }
            if (b.enabled && !b.m_OnEnableCalled && !b.m_Destroyed && b.gameObject.activeInHierarchy)
            {
                b.m_OnEnableCalled = true;
                if (b is MonoBehaviour mb) Messages.Send(mb, "OnEnable", null);
            }
        }

        static void Deactivate(Behaviour b)
        {
            if (!b.m_OnEnableCalled) return;
            b.m_OnEnableCalled = false;
            if (b is MonoBehaviour mb)
            {
                StopCoroutines(mb, c => true);
                Messages.Send(mb, "OnDisable", null);
            }
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (enabled) Activate(b); else Deactivate(b);
        }

        internal static void ActivationChanged(GameObject go, bool active)
        {
            if (go.m_Destroyed || (active && !go.activeSelf)) return;
            if (!active && !go.activeSelf && go.activeInHierarchy) return;
            foreach (Component c in go.m_Components.ToArray())
                if (c is Behaviour b)
                {
                    if (active) Activate(b); else Deactivate(b);
                }
            foreach (Transform child in go.transform.m_Children.ToArray())
                if (child.gameObject.activeSelf) ActivationChanged(child.gameObject, active);
        }

        internal static void QueueDestroy(Object o) { if (!s_DestroyQueue.Contains(o)) s_DestroyQueue.Add(o); }
        internal static void QueueDestroyAt(Object o, float time) { s_TimedDestroy.Add(new KeyValuePair<float, Object>(time, o)); }

        internal static void DestroyNow(Object o)
        {
            if (o.m_Destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.m_Components.ToArray()) DestroyComponent(c);
                if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
                go.m_Destroyed = true;
                s_Objects.Remove(go);
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c)
            {
                DestroyComponent(c);
                c.gameObject.m_Components.Remove(c);
            }
            else o.m_Destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b)
            {
                if (b.gameObject.activeInHierarchy) Deactivate(b);
                CancelInvoke(b as MonoBehaviour, null);
                if (b.m_Awoken && b is MonoBehaviour mb) Messages.Send(mb, "OnDestroy", null);
            }
            c.m_Destroyed = true;
        }

        // Coroutines
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { m_Owner = owner, m_Root = routine };
            if (routine == null) { c.m_Done = true; return c; }
            c.m_Stack.Push(routine);
            if (!owner.isActiveAndEnabled)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                c.m_Done = true;
                return c;
            }
            s_Coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in s_Coroutines) if (c.m_Owner == (object)owner && match(c)) c.m_Done = true;
        }

        static void Step(Coroutine c)
        {
            if (c.m_Owner.m_Destroyed) { c.m_Done = true; return; }
            if (c.m_Waiting != null)
            {
                if (c.m_Waiting is WaitForSeconds && Time.time < c.m_WaitUntil) return;
                if (c.m_Waiting is Coroutine other && !other.m_Done) return;
                if (c.m_Waiting is AsyncOperation op && !op.isDone) return;
                c.m_Waiting = null;
            }
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.m_Done = true; return; }
                if (c.m_Done) return;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) c.m_Done = true;
                    continue;
                }
                object cur = top.Current;
                if (cur is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                if (cur is WaitForSeconds w) { c.m_Waiting = w; c.m_WaitUntil = Time.time + w.m_Seconds; return; }
                if (cur is Coroutine || cur is AsyncOperation) { c.m_Waiting = cur; return; }
                // Any other yielded value resumes at the next frame's coroutine pass, including
                // null, WaitForEndOfFrame and WaitForFixedUpdate. Unity resumes WaitForEndOfFrame
                // later in the same frame, and WaitForFixedUpdate after physics.
                return;
            }
        }

        // Invoke
        internal static void AddInvoke(MonoBehaviour target, string method, float delay, float repeat)
        {
            s_Invokes.Add(new Invocation { target = target, method = method, time = Time.time + delay, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            s_Invokes.RemoveAll(i => i.target == (object)target && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour target, string method)
        {
            return s_Invokes.Exists(i => i.target == (object)target && (method == null || i.method == method));
        }
        static void RunInvokes()
        {
            foreach (Invocation i in s_Invokes.ToArray())
            {
                if (i.time > Time.time || !s_Invokes.Contains(i)) continue;
                if (i.target.m_Destroyed) { s_Invokes.Remove(i); continue; }
                if (i.repeat > 0f) i.time += i.repeat; else s_Invokes.Remove(i);
                if (i.target.isActiveAndEnabled || i.repeat <= 0f) Messages.Send(i.target, i.method, null);
            }
        }
    }

    /// <summary>Finds and calls MonoBehaviour messages by name, as Unity does.</summary>
    internal static class Messages
    {
        static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> s_Cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();

        static MethodInfo Find(Type type, string name)
        {
            KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
            if (s_Cache.TryGetValue(key, out MethodInfo m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1) { m = mi; break; }
            s_Cache[key] = m;
            return m;
        }

        internal static object Invoke(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return null;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return m.Invoke(mb, args);
        }

        /// <summary>Calls the message; an exception is logged, as Unity does. True when the method exists.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object value)
        {
            MethodInfo m = Find(mb.GetType(), name);
            if (m == null) return false;
            try
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e && name != "GetEnumerator") mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
    }
}
