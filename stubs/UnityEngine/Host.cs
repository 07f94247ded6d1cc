// Stands in for the Unity player around the engine (UnityEngine): not a Unity API, but what the
// player itself does, for the start and the tests: scene builders, prefabs, the data folder, running
// frames (game time or real time), touches and keys. Nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public static class Host
    {
        // SceneManager.LoadScene(index) destroys every scene object and calls this builder. While it runs,
        // AddComponent sends no Awake/OnEnable; afterwards every active script gets Awake then OnEnable.
        public static void RegisterScene(int index, Action build)
        {
            Engine.scenes[index] = build;
        }

        // An object kept out of the scene: no messages, never found or hit, survives scene loads.
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false, false);
        }

        public static void SetDataPath(string path)
        {
            Directory.CreateDirectory(path);
            Application.persistentDataPath = Path.GetFullPath(path);
        }

        // One frame advancing game time by deltaTime.
        public static void Frame(float deltaTime)
        {
            Engine.Frame(deltaTime);
        }

        public static void Advance(float seconds)
        {
            double end = Engine.time + seconds;
            while (Engine.time + Engine.Epsilon < end)
            {
                Frame(1f / 60f);
            }
        }

        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            double end = Engine.time + maxSeconds;
            while (!condition() && Engine.time + Engine.Epsilon < end)
            {
                Frame(1f / 60f);
            }
            return condition();
        }

        // Frames paced to the wall clock, about 60 a second.
        public static void RunRealTime(Func<bool> betweenFrames)
        {
            Stopwatch clock = Stopwatch.StartNew();
            double last = -1.0 / 60.0;
            while (!QuitRequested && betweenFrames())
            {
                double wait = last + 1.0 / 60.0 - clock.Elapsed.TotalSeconds;
                if (wait > 0)
                {
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                }
                double t = clock.Elapsed.TotalSeconds;
                Frame((float)Math.Min(t - last, 1.0 / 3.0));
                last = t;
            }
        }

        // Set by Application.Quit.
        public static bool QuitRequested { get; internal set; }

        // Mouse button 0 goes down at that screen point during the next frame only.
        public static void Touch(Vector3 screenPoint)
        {
            Input.Touch(screenPoint);
        }

        // The key is held during the next frame only.
        public static void HoldKey(KeyCode key)
        {
            Input.HoldKey(key);
        }

        // Every live object of the loaded scene, active or not.
        public static IEnumerable<GameObject> SceneObjects
        {
            get { return Engine.objects.FindAll(o => !o.destroyed); }
        }
    }
}
