// Stand-in for the Unity engine (UnityEngine): the player loop (Engine, the host's API), Time, lifecycle callbacks and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static int frames;
        public static float time { get { return (float)(frames / 30.0); } }
        /// <summary>
        /// Every frame lasts exactly 1/30 s here, and time is the frame count over 30; Unity
        /// measures real elapsed time.
        /// </summary>
        public static float deltaTime { get { return 1f / 30f; } }
        public static int frameCount { get { return frames; } }
    }

    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Component> components = new List<Component>();
        static List<Object> pendingDestroy = new List<Object>();
        static bool inStep;

        public static List<Exception> Errors = new List<Exception>();

        public static List<GameObject> Objects { get { return new List<GameObject>(objects); } }

        internal static void Register(GameObject g) { objects.Add(g); }
        internal static void RegisterComponent(Component c) { components.Add(c); }

        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            objects.Clear();
            components.Clear();
            pendingDestroy.Clear();
            Coroutines.Clear();
            Errors.Clear();
            inStep = false;
            Time.frames = 0;
            Input.Reset();
            AudioListener.pause = false;
            SceneManagement.SceneManager.Loaded.Clear();
            RenderSettings.ResetState();
            Application.ResetState();
            Cursor.ResetState();
            Screen.ResetState();
            Physics.gravity = new Vector3(0, -9.81f, 0);
        }

        public static void Run(int frames)
        {
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            inStep = true;
            Time.frames++;
            try
            {
                float dt = Time.deltaTime;
                foreach (Component c in components.ToArray())
                {
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && !mb.started && mb.enabledField && mb.go.activeInHierarchy)
                    {
                        mb.started = true;
                        object r = Callbacks.Call(mb, "Start");
                        if (r is IEnumerator e) Coroutines.Start(mb, e);
                    }
                }
                // FixedUpdate runs once per frame with the same 1/30 s step; Unity runs it zero or
                // more times per frame on its own fixed timestep.
                CallAll("FixedUpdate");
                foreach (Component c in components.ToArray())
                    if (c is Rigidbody rb && !rb.destroyed) Guard(rb.Simulate, dt);
                CallAll("Update");
                Coroutines.Tick();
                foreach (Component c in components.ToArray())
                    if (c is AI.NavMeshAgent a && !a.destroyed) Guard(a.Move, dt);
                foreach (Component c in components.ToArray())
                {
                    if (c.destroyed) continue;
                    if (c is Animation an) Guard(an.Advance, dt);
                    else if (c is AudioSource au) Guard(au.Advance, dt);
                }
                CallAll("LateUpdate");
                foreach (Component c in components.ToArray())
                    if (c is CharacterController cc && !cc.destroyed) cc.Measure(dt);
                Object[] doomed = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in doomed) DestroyNow(o);
                Input.EndFrame();
                Rewired.ReInput.EndFrame();
            }
            finally
            {
                inStep = false;
            }
        }

        static void Guard(Action<float> step, float dt)
        {
            try { step(dt); }
            catch (Exception e) { Report(e); }
        }

        static void CallAll(string method)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed && mb.started && mb.enabledField && mb.go.activeInHierarchy)
                    Callbacks.Call(mb, method);
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Debug.LogError("Exception: " + e.ToString());
        }

        // Brings one MonoBehaviour's Awake/OnEnable/OnDisable state in line with its object and enabled flag.
        internal static void Refresh(Component c)
        {
            if (!(c is MonoBehaviour mb) || mb.destroyed || mb.go == null) return;
            bool active = mb.go.activeInHierarchy;
            if (!mb.awoken)
            {
                if (!active) return;
                mb.awoken = true;
                Callbacks.Call(mb, "Awake");
                if (mb.destroyed) return;
                active = mb.go.activeInHierarchy;
            }
            bool want = active && mb.enabledField;
            if (want && !mb.enableCalled) { mb.enableCalled = true; Callbacks.Call(mb, "OnEnable"); }
            else if (!want && mb.enableCalled) { mb.enableCalled = false; Callbacks.Call(mb, "OnDisable"); }
            if (!mb.go.activeInHierarchy) Coroutines.StopAll(mb);
        }

        internal static void RefreshTree(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Component c in g.comps.ToArray()) Refresh(c);
            foreach (Transform child in g.tr.children.ToArray()) RefreshTree(child.go);
        }

        internal static void Destroy(Object obj)
        {
            if ((object)obj == null || obj.destroyed) return;
            if (inStep) { if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj); }
            else DestroyNow(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.tr.parentTr != null) g.tr.parentTr.children.Remove(g.tr);
                g.tr.parentTr = null;
                DestroyTree(g);
            }
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component c) DestroyComponent(c);
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject g)
        {
            foreach (Transform child in g.tr.children.ToArray()) DestroyTree(child.go);
            foreach (Component c in g.comps.ToArray()) if (!(c is Transform)) DestroyComponent(c);
            g.destroyed = true;
            g.tr.destroyed = true;
            components.Remove(g.tr);
            objects.Remove(g);
        }

        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb)
            {
                if (mb.enableCalled) { mb.enableCalled = false; Callbacks.Call(mb, "OnDisable"); }
                Coroutines.StopAll(mb);
                if (mb.awoken) Callbacks.Call(mb, "OnDestroy");
            }
            c.destroyed = true;
            c.go.comps.Remove(c);
            components.Remove(c);
        }
    }

    // Finds and calls methods by name (any access level, declared in the class or a base class below MonoBehaviour).
    internal static class Callbacks
    {
        static Dictionary<Type, Dictionary<string, List<MethodInfo>>> cache = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();

        internal static List<MethodInfo> Methods(Type type, string name)
        {
            if (!cache.TryGetValue(type, out var byName)) cache[type] = byName = new Dictionary<string, List<MethodInfo>>();
            if (byName.TryGetValue(name, out var list)) return list;
            list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.ContainsGenericParameters && m.GetParameters().Length <= 1) list.Add(m);
            byName[name] = list;
            return list;
        }

        internal static object Call(Component target, string name)
        {
            foreach (MethodInfo m in Methods(target.GetType(), name))
                if (m.GetParameters().Length == 0) return Invoke(m, target, null);
            return null;
        }

        internal static object Invoke(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception e) { Engine.Report(e); return null; }
        }
    }

    internal static class Messages
    {
        internal static bool Send(GameObject g, string name, object value, bool hasValue)
        {
            bool received = false;
            foreach (Component c in g.comps.ToArray())
            {
                if (!(c is MonoBehaviour) || c.destroyed) continue;
                MethodInfo withArg = null, noArg = null;
                foreach (MethodInfo m in Callbacks.Methods(c.GetType(), name))
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0) { if (noArg == null) noArg = m; }
                    else if (hasValue && withArg == null && Fits(ps[0].ParameterType, value)) withArg = m;
                }
                if (withArg != null) { received = true; Callbacks.Invoke(withArg, c, new object[] { value }); }
                else if (noArg != null) { received = true; Callbacks.Invoke(noArg, c, null); }
            }
            return received;
        }

        static bool Fits(Type t, object value)
        {
            if (value == null) return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
            return t.IsInstanceOfType(value);
        }
    }
}
