// Stand-in for the Unity engine (not Unity itself): time, input, logging, scene loading,
// and the frame loop that the host drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime, timeScale = 1, fixedDeltaTime = 0.02f;
    }

    public static class Input
    {
        internal static bool click;
        public static Vector3 mousePosition; // stand-in: the host sets where it clicks
        /// <summary>
        /// Only button 0 can read as down here, and only in a frame the host clicks in.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && click;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message + "");
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => LoadLevelAsync(name);

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var operation = new AsyncOperation();
            if (Engine.scenes.ContainsKey(name)) Engine.loading = (name, operation);
            else Engine.Print("error: no scene " + name);
            return operation;
        }
    }

    public static class Engine
    {
        public const float screenWidth = 1280, screenHeight = 720, frameTime = 1 / 60f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<string> log = new List<string>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject target, float time)> destroys = new List<(GameObject, float)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
        internal static (string scene, AsyncOperation operation)? loading;

        public static void Print(string line)
        {
            log.Add(line);
            Console.WriteLine($"{Time.time:F2} {line}");
        }

        public static void Reset()
        {
            objects.Clear();
            destroys.Clear();
            coroutines.Clear();
            log.Clear();
            DG.Tweening.Tween.all.Clear();
            loading = null;
            Time.time = 0;
            Time.timeScale = 1;
            Time.fixedDeltaTime = 0.02f;
            Random.source = new System.Random(0);
            Input.mousePosition = new Vector3(screenWidth / 2, screenHeight / 2, 0);
        }

        // One frame: time, tweens, Awake/OnEnable, Start/Update, coroutines, destroys, then a scene load.
        public static void Frame(bool click)
        {
            Input.click = click;
            Time.unscaledDeltaTime = frameTime;
            Time.deltaTime = frameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            if (click) Print("click");
            DG.Tweening.DOTween.Step();
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours)
            {
                // Awake and OnEnable run in the first frame the object is active, not during
                // AddComponent as in Unity.
                if (!b.awoken) { b.awoken = true; b.Call("Awake"); }
                if (!b.enabledNow) { b.enabledNow = true; b.Call("OnEnable"); }
            }
            foreach (var b in behaviours.Where(b => b.gameObject.activeInHierarchy))
            {
                if (!b.started) { b.started = true; b.Call("Start"); }
                b.Call("Update");
            }
            foreach (var c in coroutines.ToList())
                if (c.owner.gameObject.destroyed || !(c.routine.Current is AsyncOperation op && !op.isDone) && !c.routine.MoveNext())
                    coroutines.Remove(c);
            foreach (var d in destroys.ToList().Where(d => Time.time >= d.time))
            {
                destroys.Remove(d);
                Remove(d.target);
            }
            if (loading is var (scene, operation))
            {
                loading = null;
                foreach (var o in objects.Where(o => !o.kept).ToList()) Remove(o);
                Print("load " + scene);
                scenes[scene]();
                operation.isDone = true;
            }
        }

        static void Remove(GameObject o)
        {
            o.destroyed = true;
            objects.Remove(o);
        }
    }
}
