// The engine's player loop (the Unity engine can't be had here): the one invented API, called by the host.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static float frameTime = 1f / 30f;
        public static bool quitRequested;
        public static Action<string> sceneLoader;
        public static readonly List<Exception> errors = new List<Exception>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour b, string m, float t, int f)> invokes = new List<(MonoBehaviour, string, float, int)>();
        internal static readonly List<(Object o, float t)> destroys = new List<(Object, float)>();
        internal static string levelToLoad;
        static double clock;
        static Thread thread;
        internal static readonly MainContext main = new MainContext();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        public static void Run(float seconds)
        {
            thread = Thread.CurrentThread;
            int n = Math.Max(1, (int)Math.Ceiling(seconds / frameTime - 1e-3));
            for (int i = 0; i < n && !quitRequested; i++) Frame();
        }

        public static void Reset()
        {
            thread = Thread.CurrentThread;
            Safe(() =>
            {
                foreach (GameObject g in objects.ToArray())
                    if (g.transform.parent == null) Object.DestroyImmediate(g);
            });
            objects.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            main.queue.Clear();
            levelToLoad = null;
            sceneLoader = null;
            quitRequested = false;
            errors.Clear();
            clock = 0;
            Time.time = Time.deltaTime = 0;
            Time.frameCount = 0;
            Application.loadedLevelName = "";
        }

        // Frames take no real time, except while a WWW is on the wire: then a frame waits for it up to its own length.
        static void Frame()
        {
            while (WWW.finished.Wait(0)) { }
            if (WWW.pending > 0) WWW.finished.Wait(TimeSpan.FromSeconds(frameTime));
            Time.frameCount++;
            // deltaTime is always frameTime and time grows by it each frame, whatever real time
            // passed, while Unity measures each frame.
            Time.deltaTime = frameTime;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            Safe(FrameBody);
        }

        static void FrameBody()
        {
            List<MonoBehaviour> all = Live();
            foreach (MonoBehaviour b in all)
                if (!b.started && b.awoken && b.enabled && Alive(b))
                {
                    b.started = true;
                    Msg(b, "Start");
                }
            Each(all, "Update");
            foreach (var i in invokes.ToArray())
                if (i.f < Time.frameCount && i.t <= Time.time + 1e-4f && invokes.Remove(i) && !i.b.destroyed)
                    if (!Msg(i.b, i.m)) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.m + " couldn't be called.");
            foreach (Coroutine c in coroutines.ToArray())
                if (c.Ready()) c.Step();
            coroutines.RemoveAll(c => c.done);
            Each(Live(), "LateUpdate");
            foreach (var d in destroys.ToArray())
                if (d.t <= Time.time + 1e-4f && destroys.Remove(d)) Object.DestroyImmediate(d.o);
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                levelToLoad = null;
                foreach (GameObject g in objects.ToArray())
                    if (g.transform.parent == null && !g.dontDestroy) Object.DestroyImmediate(g);
                Application.loadedLevelName = level;
                if (sceneLoader != null) Safe(() => sceneLoader(level));
            }
            main.Drain();
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<MonoBehaviour>()).ToList();
        }

        static bool Alive(MonoBehaviour b) { return !b.destroyed && b.go.activeInHierarchy; }

        static void Each(List<MonoBehaviour> all, string name)
        {
            foreach (MonoBehaviour b in all)
                if (b.started && b.enabled && Alive(b)) Msg(b, name);
        }

        internal static void StopCoroutines(MonoBehaviour b, string name)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == b && (name == null || c.name == name)) c.done = true;
        }

        // Runs a callback with the loop's SynchronizationContext current, as Unity's main thread has; logs what it throws.
        internal static void Safe(Action a)
        {
            SynchronizationContext outer = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(main);
            try { a(); }
            catch (Exception e) { Report(e); }
            finally { SynchronizationContext.SetSynchronizationContext(outer); }
        }

        // The engine's API belongs to the main thread (the one that runs the loop): from another (a task's
        // continuation) it throws, as in Unity.
        internal static void MainThreadOnly(string what)
        {
            if (thread != null && Thread.CurrentThread != thread) throw new UnityException(what + " can only be called from the main thread.");
        }

        static void Report(Exception e)
        {
            errors.Add(e);
            Debug.LogError(e);
        }

        internal static MethodInfo Find(Type t, string name, int args)
        {
            var key = (t, name, args);
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type x = t; m == null && x != null && x != typeof(MonoBehaviour); x = x.BaseType)
                    m = x.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(i => i.Name == name && i.GetParameters().Length == args);
                methods[key] = m;
            }
            return m;
        }

        internal static object Call(object target, MethodInfo m, object value)
        {
            object[] args = null;
            if (m.GetParameters().Length == 1)
            {
                Type p = m.GetParameters()[0].ParameterType;
                args = new[] { value == null || p.IsInstanceOfType(value) ? value
                    : p.IsEnum ? Enum.ToObject(p, value) : Convert.ChangeType(value, p) };
            }
            return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        // Calls b's method of that name (with value when it takes one); false when b has none.
        internal static bool Msg(MonoBehaviour b, string name, object value = null, bool withArg = false)
        {
            Type t = b.GetType();
            MethodInfo m = withArg && value != null ? Find(t, name, 1) ?? Find(t, name, 0) : Find(t, name, 0) ?? (withArg ? Find(t, name, 1) : null);
            if (m == null) return false;
            Safe(() =>
            {
                // Any message method returning an IEnumerator runs as a coroutine, Update or Awake
                // too; Unity allows that only for some, Start among them.
                if (Call(b, m, value) is System.Collections.IEnumerator e) b.StartCoroutine(e);
            });
            return true;
        }

        // The main thread's SynchronizationContext: what is posted to it runs in the next frame.
        internal sealed class MainContext : SynchronizationContext
        {
            internal readonly ConcurrentQueue<(SendOrPostCallback d, object state)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            public override void Post(SendOrPostCallback d, object state) { queue.Enqueue((d, state)); }

            internal void Drain()
            {
                int n = queue.Count;
                (SendOrPostCallback d, object state) p;
                for (int i = 0; i < n && queue.TryDequeue(out p); i++) Safe(() => p.d(p.state));
            }
        }
    }
}
