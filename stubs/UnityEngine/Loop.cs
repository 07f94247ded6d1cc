// Stands in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the player loop
// (messages, coroutines, destroys, scene loads), Time, Input, Application, Debug and the main
// thread's SynchronizationContext. Nothing is drawn, played or simulated.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    // Game time.
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current { get { return null; } }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool done;
        internal Wait wait;
        internal int waitFrame;
        internal int waitStep;
        internal double resumeAt;
        internal CustomYieldInstruction custom;
        // Resumed when this one ends.
        internal Coroutine waiter;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
        }
    }

    internal enum Wait
    {
        NextFrame,
        Seconds,
        FixedUpdate,
        Custom,
        Coroutine
    }

    /// <summary>
    /// Only None and Escape exist in this stub; Unity's KeyCode names every key and mouse or
    /// joystick button.
    /// </summary>
    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.now; } }
        public static float deltaTime { get { return Engine.deltaTime; } }
        /// <summary>
        /// Fixed at 0.02 and read-only in this stub; Unity's Time.fixedDeltaTime can be set.
        /// </summary>
        public static float fixedDeltaTime { get { return Engine.FixedStep; } }
    }

    // What the host set for the current frame.
    public static class Input
    {
        static bool mouseDown;
        static bool pendingTouch;
        static Vector3 position;
        static Vector3 pendingPosition;
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get { return position; } }

        /// <summary>
        /// Only button 0 is reported, and only in the frame that begins after the host calls Touch;
        /// Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        /// <summary>
        /// A key passed to HoldKey reads as held for one frame only, because EndFrame clears it; in
        /// Unity GetKey stays true for as long as the key is held down.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        internal static void Touch(Vector3 screenPoint)
        {
            pendingTouch = true;
            pendingPosition = screenPoint;
        }

        internal static void HoldKey(KeyCode key)
        {
            pendingKeys.Add(key);
        }

        internal static void BeginFrame()
        {
            mouseDown = pendingTouch;
            if (pendingTouch)
            {
                position = pendingPosition;
            }
            pendingTouch = false;
            keys.UnionWith(pendingKeys);
            pendingKeys.Clear();
        }

        internal static void EndFrame()
        {
            mouseDown = false;
            keys.Clear();
        }
    }

    public static class Application
    {
        /// <summary>
        /// A folder under the system temp path, created when Application is first used, rather than
        /// the per-application folder Unity gives.
        /// </summary>
        public static string persistentDataPath { get; internal set; } = DefaultDataPath();

        /// <summary>
        /// Stored but never read by this loop, so it limits nothing; in Unity it sets the frame
        /// rate the player aims for.
        /// </summary>
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only sets Host.QuitRequested and leaves the stopping to the host; Unity closes the
        /// running player.
        /// </summary>
        public static void Quit()
        {
            Host.QuitRequested = true;
        }

        static string DefaultDataPath()
        {
            string path = Path.Combine(Path.GetTempPath(), "UnityEngine");
            Directory.CreateDirectory(path);
            return path;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message?.ToString() ?? "Null");
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message?.ToString() ?? "Null");
        }
    }

    // The main thread's context: callbacks posted during a frame run in the next one.
    internal sealed class FrameContext : SynchronizationContext
    {
        readonly ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>> queue = new ConcurrentQueue<KeyValuePair<SendOrPostCallback, object>>();

        internal int Count { get { return queue.Count; } }

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Enqueue(new KeyValuePair<SendOrPostCallback, object>(d, state));
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        internal void Run(int count)
        {
            for (int i = 0; i < count && queue.TryDequeue(out KeyValuePair<SendOrPostCallback, object> item); i++)
            {
                try
                {
                    item.Key(item.Value);
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }

    // The player loop and the scene's bookkeeping.
    internal static class Engine
    {
        internal const float FixedStep = 0.02f;
        internal const double Epsilon = 1e-5;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        static readonly FrameContext context = new FrameContext();
        internal static bool building;
        static bool inFrame;
        static bool removed;
        static int pendingScene = -1;
        // Game time at the end of the last frame, and Time.time.
        internal static double time;
        internal static double now;
        static double fixedTime;
        internal static float deltaTime = 1f / 60f;
        static int frame;
        static int fixedStep;

        internal static void Install()
        {
            if (SynchronizationContext.Current != context)
            {
                SynchronizationContext.SetSynchronizationContext(context);
            }
        }

        internal static void Enter(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Add(b);
                toStart.Add(b);
            }
            else if (c is Camera camera)
            {
                cameras.Add(camera);
            }
            else if (c is Collider collider)
            {
                colliders.Add(collider);
            }
        }

        internal static void Leave(Component c)
        {
            if (c is MonoBehaviour b)
            {
                behaviours.Remove(b);
            }
            else if (c is Camera camera)
            {
                cameras.Remove(camera);
            }
            else if (c is Collider collider)
            {
                colliders.Remove(collider);
            }
        }

        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            if (m is null)
            {
                return;
            }
            try
            {
                if (m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
                {
                    StartCoroutine(b, routine, null);
                }
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        // Awake the first time, then OnEnable.
        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, b.script.awake, null);
            }
            if (b.isEnabled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                Call(b, b.script.onEnable, null);
            }
        }

        // The object has just become active in the hierarchy.
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed && go.activeInHierarchy)
                {
                    Wake(b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.active && !child.destroyed)
                {
                    Activate(child.gameObject);
                }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine is null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (owner.destroyed || !owner.gameObject.inScene || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine(owner, routine, methodName);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (Coroutine c in coroutines)
            {
                if (ReferenceEquals(c.owner, owner) && c.methodName == methodName)
                {
                    c.done = true;
                }
            }
        }

        // Coroutines end with their script's object.
        internal static void StopInactiveCoroutines()
        {
            foreach (Coroutine c in coroutines)
            {
                if (!c.done && (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy))
                {
                    c.done = true;
                }
            }
        }

        // Runs the coroutine up to its next yield.
        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                c.done = true;
                return;
            }
            if (c.done)
            {
                return;
            }
            if (!more)
            {
                c.done = true;
                if (c.waiter != null && !c.waiter.done)
                {
                    Step(c.waiter);
                }
                return;
            }
            c.wait = Wait.NextFrame;
            c.waitFrame = frame;
            switch (c.routine.Current)
            {
                case WaitForSeconds w:
                    c.wait = Wait.Seconds;
                    c.resumeAt = now + w.seconds;
                    break;
                case WaitForFixedUpdate:
                    c.wait = Wait.FixedUpdate;
                    c.waitStep = fixedStep;
                    break;
                case Coroutine inner:
                    Await(c, inner);
                    break;
                case CustomYieldInstruction custom:
                    c.wait = Wait.Custom;
                    c.custom = custom;
                    break;
                case IEnumerator nested:
                    Await(c, StartCoroutine(c.owner, nested, null));
                    break;
            }
        }

        static void Await(Coroutine c, Coroutine inner)
        {
            if (inner != null && !inner.done)
            {
                c.wait = Wait.Coroutine;
                inner.waiter = c;
            }
        }

        static void Resume(bool fixedPhase)
        {
            int n = coroutines.Count;
            for (int i = 0; i < n; i++)
            {
                Coroutine c = coroutines[i];
                if (c.done)
                {
                    continue;
                }
                bool ready;
                if (fixedPhase)
                {
                    ready = c.wait == Wait.FixedUpdate && fixedStep > c.waitStep;
                }
                else
                {
                    ready = (c.wait == Wait.NextFrame && frame > c.waitFrame)
                        || (c.wait == Wait.Seconds && now + Epsilon >= c.resumeAt)
                        || (c.wait == Wait.Custom && !c.custom.keepWaiting);
                }
                if (ready)
                {
                    Step(c);
                }
            }
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.started && b.isEnabled && b.gameObject.activeInHierarchy;
        }

        // Start, once, for scripts that are awake, enabled and active; the others wait.
        static void RunStarts()
        {
            int n = toStart.Count;
            int kept = 0;
            for (int i = 0; i < n; i++)
            {
                MonoBehaviour b = toStart[i];
                if (b.destroyed || b.started || !b.gameObject.inScene)
                {
                    continue;
                }
                if (b.awoken && b.isEnabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, b.script.start, null);
                }
                else
                {
                    toStart[kept++] = b;
                }
            }
            toStart.RemoveRange(kept, n - kept);
        }

        internal static void Frame(float dt)
        {
            Install();
            inFrame = true;
            frame++;
            int posted = context.Count;
            Input.BeginFrame();
            double end = time + dt;
            // Every whole fixed step that is due runs, with no cap on how many; Unity limits this
            // catch-up with Time.maximumDeltaTime.
            while (fixedTime + FixedStep <= end + Epsilon)
            {
                fixedTime += FixedStep;
                fixedStep++;
                now = fixedTime;
                deltaTime = FixedStep;
                RunStarts();
                int n = behaviours.Count;
                for (int i = 0; i < n; i++)
                {
                    MonoBehaviour b = behaviours[i];
                    if (b.script.fixedUpdate is not null && Runs(b))
                    {
                        Call(b, b.script.fixedUpdate, null);
                    }
                }
                Resume(true);
            }
            time = end;
            now = end;
            deltaTime = dt;
            RunStarts();
            // Update is the last per-frame message here; this stub never sends LateUpdate, which
            // Unity calls after every Update.
            int count = behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b.script.update is not null && Runs(b))
                {
                    Call(b, b.script.update, null);
                }
            }
            Resume(false);
            context.Run(posted);
            EndOfFrame();
            inFrame = false;
            Input.EndFrame();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is not null && !obj.destroyed)
            {
                destroys.Add(new KeyValuePair<Object, double>(obj, now + t));
            }
        }

        static void EndOfFrame()
        {
            int kept = 0;
            int n = destroys.Count;
            for (int i = 0; i < n; i++)
            {
                if (destroys[i].Value <= time + Epsilon)
                {
                    Remove(destroys[i].Key);
                }
                else
                {
                    destroys[kept++] = destroys[i];
                }
            }
            destroys.RemoveRange(kept, n - kept);
            if (removed)
            {
                removed = false;
                objects.RemoveAll(o => o.destroyed);
                behaviours.RemoveAll(b => b.destroyed);
                cameras.RemoveAll(c => c.destroyed);
                colliders.RemoveAll(c => c.destroyed);
                StopInactiveCoroutines();
            }
            coroutines.RemoveAll(c => c.done);
        }

        // A removed object leaves the scene with its children and gets no more messages.
        static void Remove(Object obj)
        {
            // Destroying a Transform is skipped silently here; Unity refuses it and logs an error.
            if (obj.destroyed || obj is Transform)
            {
                return;
            }
            removed = true;
            if (obj is GameObject go)
            {
                go.transform.parentTransform?.children.Remove(go.transform);
                Mark(go);
            }
            else if (obj is Component c)
            {
                Destroyed(c);
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                Destroyed(c);
            }
            foreach (Transform child in go.transform.children)
            {
                Mark(child.gameObject);
            }
        }

        // OnDestroy for a script that had awoken.
        static void Destroyed(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour b && b.awoken)
            {
                Call(b, b.script.onDestroy, null);
            }
        }

        // Inside a frame, carried out at its end; otherwise at once.
        internal static void LoadScene(int index)
        {
            // Outside a frame the scene is replaced within this call, whereas Unity's LoadScene
            // never completes during the call itself.
            if (inFrame)
            {
                pendingScene = index;
                return;
            }
            Install();
            foreach (GameObject o in objects)
            {
                Mark(o);
            }
            objects.Clear();
            behaviours.Clear();
            toStart.Clear();
            cameras.Clear();
            colliders.Clear();
            foreach (Coroutine c in coroutines)
            {
                c.done = true;
            }
            coroutines.Clear();
            destroys.Clear();
            building = true;
            try
            {
                scenes[index]();
            }
            finally
            {
                building = false;
            }
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (!b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    Wake(b);
                }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Destroys every scene object and builds the scene with the host's builder.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.LoadScene(sceneBuildIndex);
        }
    }
}
