// Stand-in for Unity's player loop: Awake/OnEnable/Start/FixedUpdate/Update/LateUpdate on the
// scene's active behaviours, coroutines, Invoke on scaled time, box triggers each fixed step and
// destruction at the end of the frame. The host calls Frame once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static List<GameObject> roots = new List<GameObject>();
        internal static List<Object> pendingDestroy = new List<Object>();
        internal static HashSet<GameObject> assets = new HashSet<GameObject>();
        internal static int assetDepth, buildDepth;
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<Invocation> invocations = new List<Invocation>();
        static HashSet<string> touching = new HashSet<string>();
        static int frameCount;

        class Invocation { public MonoBehaviour target; public string method; public float due, repeat; public Action action; }

        // Objects made inside AsAsset (prefabs) stay out of the scene; objects made inside Build
        // are woken together once the whole scene stands, as Unity loads a scene.
        public static GameObject AsAsset(Func<GameObject> build)
        {
            assetDepth++;
            try { GameObject go = build(); MarkAsset(go); return go; } finally { assetDepth--; }
        }
        static void MarkAsset(GameObject go)
        {
            assets.Add(go); roots.Remove(go);
            foreach (Transform c in go.transform.children) MarkAsset(c.gameObject);
        }
        public static void Build(Action build)
        {
            buildDepth++;
            try { build(); } finally { buildDepth--; }
            if (buildDepth == 0) foreach (GameObject go in roots.ToArray()) Wake(go);
        }

        internal static bool IsInScene(GameObject go) { return !assets.Contains(go.transform.root.gameObject) && assetDepth == 0; }
        internal static void Added(GameObject go)
        {
            if (assetDepth > 0) { assets.Add(go); return; }
            if (go.transform.parent == null && !roots.Contains(go)) roots.Add(go);
            if (buildDepth == 0) Wake(go);
        }
        internal static void ComponentAdded(Component c)
        {
            if (buildDepth == 0 && c is MonoBehaviour && IsInScene(c.gameObject) && c.gameObject.activeInHierarchy) Wake((MonoBehaviour)c);
        }
        static void Wake(GameObject go)
        {
            if (!IsInScene(go)) return;
            foreach (MonoBehaviour b in ActiveBehaviours(go)) Wake(b);
        }
        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b.enabled && !b.enabledCalled && b.gameObject.activeInHierarchy && !b.destroyed) { b.enabledCalled = true; Call(b, "OnEnable", null); }
        }
        internal static void Disabled(MonoBehaviour b)
        {
            if (b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable", null); }
        }
        internal static void EnabledChanged(MonoBehaviour b)
        {
            if (!IsInScene(b.gameObject) || buildDepth > 0 || !b.gameObject.activeInHierarchy) return;
            if (b.enabled) Wake(b); else Disabled(b);
        }

        internal static List<MonoBehaviour> ActiveBehaviours(GameObject go)
        {
            List<MonoBehaviour> l = new List<MonoBehaviour>();
            if (go.activeInHierarchy) foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(false)) l.Add(b);
            return l;
        }
        internal static void ActivationChanged(GameObject go, List<MonoBehaviour> before)
        {
            if (!IsInScene(go) || buildDepth > 0) return;
            List<MonoBehaviour> after = ActiveBehaviours(go);
            foreach (MonoBehaviour b in before) if (!after.Contains(b)) { Disabled(b); StopCoroutines(b); }
            foreach (MonoBehaviour b in after) if (!before.Contains(b) || !b.enabledCalled) Wake(b);
        }

        public static IEnumerable<GameObject> AllObjects()
        {
            List<GameObject> l = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) Walk(r, l);
            return l;
        }
        static void Walk(GameObject go, List<GameObject> l)
        {
            if (go.destroyed) return;
            l.Add(go);
            foreach (Transform c in go.transform.children.ToArray()) Walk(c.gameObject, l);
        }
        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> l = new List<MonoBehaviour>();
            foreach (GameObject go in AllObjects())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) l.Add((MonoBehaviour)c);
            return l;
        }

        // Calls a method by name on the most derived type that has it, private ones too.
        public static bool Call(object target, string method, object value)
        {
            MethodInfo m = Find(target.GetType(), method, value);
            if (m == null) return false;
            try
            {
                object[] args = m.GetParameters().Length == 0 ? new object[0] : new object[] { value };
                object r = m.Invoke(target, args);
                if (r is IEnumerator && target is MonoBehaviour) ((MonoBehaviour)target).StartCoroutine((IEnumerator)r);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }
        static MethodInfo Find(Type t, string method, object value)
        {
            for (; t != null; t = t.BaseType)
            {
                MethodInfo one = null;
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != method) continue;
                    ParameterInfo[] p = m.GetParameters();
                    if (p.Length == 0 && value == null) return m;
                    if (p.Length == 1 && (value == null ? !p[0].ParameterType.IsValueType : p[0].ParameterType.IsInstanceOfType(value))) one = m;
                    else if (p.Length == 0 && one == null) one = m;
                }
                if (one != null) return one;
            }
            return null;
        }

        public static void Frame(float dt)
        {
            frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.unscaledTime += dt;
            foreach (MonoBehaviour b in Running())
                if (!b.started && b.awoken && Alive(b)) { b.started = true; Call(b, "Start", null); }
            if (Time.timeScale > 0f)
            {
                // FixedUpdate, Physics.Step and the WaitForFixedUpdate resumes run exactly once
                // per frame here, with fixedDeltaTime overwritten by the scaled deltaTime; Unity
                // runs them on its own fixed timestep, zero or several times per frame, and leaves
                // fixedDeltaTime as set.
                Time.fixedDeltaTime = Time.deltaTime;
                foreach (MonoBehaviour b in Running()) if (b.started && Alive(b)) Call(b, "FixedUpdate", null);
                Physics.Step();
                Resume(typeof(WaitForFixedUpdate));
            }
            foreach (MonoBehaviour b in Running()) if (b.started && Alive(b)) Call(b, "Update", null);
            RunInvocations();
            Resume(null);
            foreach (MonoBehaviour b in Running()) if (b.started && Alive(b)) Call(b, "LateUpdate", null);
            DestroyPending();
        }
        static bool Alive(MonoBehaviour b) { return b != null && b.enabled && b.gameObject.activeInHierarchy; }

        internal static void Delay(float t, Action a) { invocations.Add(new Invocation { due = Time.time + t, repeat = -1, action = a }); }
        internal static void Invoke(MonoBehaviour b, string method, float t, float repeat)
        {
            invocations.Add(new Invocation { target = b, method = method, due = Time.time + t, repeat = repeat });
        }
        internal static void CancelInvoke(MonoBehaviour b, string method)
        {
            invocations.RemoveAll(i => i.target == (object)b && (method == null || i.method == method));
        }
        static void RunInvocations()
        {
            foreach (Invocation i in invocations.ToArray())
            {
                if (i.due > Time.time || !invocations.Contains(i)) continue;
                if (i.repeat > 0f) i.due += i.repeat; else invocations.Remove(i);
                if (i.action != null) i.action();
                else if (i.target == null) invocations.Remove(i);
                else Call(i.target, i.method, null);
            }
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.owner == (object)owner) Stop(c);
        }
        internal static void Stop(Coroutine c) { c.done = true; coroutines.Remove(c); }
        internal static void StopRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.owner == (object)owner && c.stack.Contains(routine)) Stop(c);
        }
        internal static void StopRoutine(MonoBehaviour owner, string method)
        {
            foreach (Coroutine c in coroutines.ToArray()) if (c.owner == (object)owner && c.method == method) Stop(c);
        }

        static void Resume(Type phase)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done || !coroutines.Contains(c)) continue;
                if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { Stop(c); continue; }
                if (Ready(c, phase)) Step(c);
            }
        }
        static bool Ready(Coroutine c, Type phase)
        {
            object w = c.waitFor;
            if (c.startedFrame == frameCount && !(w is WaitForFixedUpdate)) return false;
            if (w is WaitForFixedUpdate) return phase == typeof(WaitForFixedUpdate);
            if (phase != null) return false;
            if (w is WaitForSeconds) return Time.time >= c.resumeAt;
            if (w is Coroutine) return ((Coroutine)w).done;
            if (w is CustomYieldInstruction) return !((CustomYieldInstruction)w).keepWaiting;
            return true;
        }
        static void Step(Coroutine c)
        {
            c.startedFrame = frameCount;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); break; }
                if (!more) { c.stack.Pop(); continue; }
                object w = top.Current;
                if (w is IEnumerator) { c.stack.Push((IEnumerator)w); continue; }
                c.waitFor = w;
                if (w is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)w).seconds;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in list) DestroyNow(o);
            }
        }
        internal static void DestroyNow(Object o)
        {
            if ((object)o == null || o.destroyed) return;
            if (o is GameObject)
            {
                GameObject go = (GameObject)o;
                foreach (MonoBehaviour b in go.GetComponentsInChildren<MonoBehaviour>(true))
                {
                    if (b.enabledCalled) Disabled(b);
                    if (b.awoken) Call(b, "OnDestroy", null);
                    StopCoroutines(b);
                    CancelInvoke(b, null);
                }
                MarkDestroyed(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
            }
            else if (o is Component)
            {
                Component c = (Component)o;
                // A destroyed component gets OnDisable but no OnDestroy in this stub, whereas
                // Unity calls OnDestroy on a destroyed MonoBehaviour whose Awake has run.
                if (c is MonoBehaviour) { Disabled((MonoBehaviour)c); StopCoroutines((MonoBehaviour)c); CancelInvoke((MonoBehaviour)c, null); }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
        }
        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform c in go.transform.children) MarkDestroyed(c.gameObject);
        }

        // Loading a scene: every object but those kept by DontDestroyOnLoad goes.
        public static void Unload()
        {
            foreach (GameObject go in roots.ToArray()) if (!go.keepOnLoad) DestroyNow(go);
            touching.Clear();
        }

        internal static HashSet<string> Touching { get { return touching; } }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;
        internal float resumeAt;
        internal int startedFrame;
        internal bool done;
        internal string method;
    }
    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { public float seconds; public WaitForSeconds(float s) { seconds = s; } }
    public class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        public bool enabled
        {
            get { return enabledValue; }
            set { if (enabledValue == value) return; enabledValue = value; if (this is MonoBehaviour) PlayerLoop.EnabledChanged((MonoBehaviour)this); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enabledCalled;
        public void Invoke(string method, float time) { PlayerLoop.Invoke(this, method, time, -1f); }
        public void InvokeRepeating(string method, float time, float repeat) { PlayerLoop.Invoke(this, method, time, repeat); }
        public void CancelInvoke() { PlayerLoop.CancelInvoke(this, null); }
        public void CancelInvoke(string method) { PlayerLoop.CancelInvoke(this, method); }
        /// <summary>
        /// The coroutine starts even when the GameObject is inactive; Unity refuses to start it
        /// there and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.Start(this, routine); }
        public Coroutine StartCoroutine(string method)
        {
            MethodInfo m = null;
            // A name that no type in the chain declares walks past object until t is null and
            // throws a NullReferenceException; Unity logs an error instead.
            for (Type t = GetType(); m == null; t = t.BaseType) m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            Coroutine c = PlayerLoop.Start(this, (IEnumerator)m.Invoke(this, null));
            c.method = method;
            return c;
        }
        public void StopCoroutine(IEnumerator routine) { PlayerLoop.StopRoutine(this, routine); }
        /// <summary>
        /// This stops the coroutine whoever owns it, while Unity only stops coroutines started by
        /// the behaviour it is called on.
        /// </summary>
        public void StopCoroutine(Coroutine routine) { if (routine != null) PlayerLoop.Stop(routine); }
        public void StopCoroutine(string method) { PlayerLoop.StopRoutine(this, method); }
        public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this); }
    }

    public static class Time
    {
        /// <summary>
        /// These are writable fields here, while in Unity deltaTime, unscaledDeltaTime, time and
        /// unscaledTime are read-only properties; also, Unity's fixedDeltaTime defaults to 0.02,
        /// not 1/30.
        /// </summary>
        public static float deltaTime = 1f / 30f, unscaledDeltaTime = 1f / 30f, fixedDeltaTime = 1f / 30f;
        public static float time, unscaledTime;
        public static float timeScale = 1f;
    }
}
