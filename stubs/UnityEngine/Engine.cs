// Stand-in for the Unity engine (not rebuilt): objects, components and the frame loop that runs
// Awake, Start, Update, coroutines and InvokeRepeating. Host is the stand-in's own driver.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target) { }

        public static implicit operator bool(Object exists) { return !ReferenceEquals(exists, null); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
    }

    public class GameObject : Object
    {
        readonly List<MonoBehaviour> _components = new List<MonoBehaviour>();

        public GameObject(string name) { this.name = name; }

        public bool activeSelf { get; private set; } = true;

        /// <summary>Awake runs at once on an active object, else when it is first activated.</summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T { gameObject = this, name = name };
            _components.Add(component);
            Host.behaviours.Add(component);
            if (activeSelf) Host.Awake(component);
            return component;
        }

        public T GetComponent<T>() { return _components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return _components.OfType<T>().ToArray(); }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) _components.ToList().ForEach(Host.Awake);
        }
    }

    public class MonoBehaviour : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(IEnumerator routine) { Host.Step(routine); }

        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Host.Call(this, methodName)); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.timers.Add(new Host.Timer { target = this, method = methodName, next = Host.time + time, rate = repeatRate });
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The stand-in's own driver, no Unity API: the program that hosts the scripts runs the frames.
    /// </summary>
    public static class Host
    {
        internal class Timer { public MonoBehaviour target; public string method; public float next, rate; }
        class Routine { public IEnumerator steps; public int frame; public Func<bool> ready; }

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Action> nextFrame = new List<Action>();
        static int frame;
        internal static float time;

        /// <summary>Runs one frame after deltaTime seconds of real time (scaled by Time.timeScale).</summary>
        public static void RunFrame(float deltaTime)
        {
            frame++;
            time += deltaTime * Time.timeScale;
            Action[] due = nextFrame.ToArray();
            nextFrame.Clear();
            foreach (Action action in due) action();
            foreach (MonoBehaviour b in behaviours.ToArray().Where(c => c.gameObject.activeSelf))
            {
                if (!b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
                Call(b, "Update");
            }
            foreach (Timer t in timers.Where(t => time >= t.next).ToArray())
            {
                t.next += t.rate;
                Call(t.target, t.method);
            }
            foreach (Routine r in routines.Where(r => r.frame < frame && r.ready()).ToArray())
            {
                routines.Remove(r);
                Step(r.steps);
            }
        }

        /// <summary>Sends OnApplicationPause(pause) to every component, as the engine does when the app is paused or resumed.</summary>
        public static void SendApplicationPause(bool pause)
        {
            foreach (MonoBehaviour b in behaviours.ToArray()) Call(b, "OnApplicationPause", pause);
        }

        /// <summary>Forgets every component, coroutine and timer, as at a fresh start.</summary>
        public static void Reset()
        {
            behaviours.Clear();
            timers.Clear();
            routines.Clear();
            nextFrame.Clear();
        }

        /// <summary>Runs an answer of another host (the store, the ad network) on the next frame.</summary>
        public static void NextFrame(Action action) { nextFrame.Add(action); }

        internal static void Awake(MonoBehaviour component)
        {
            if (component.awoken) return;
            component.awoken = true;
            Call(component, "Awake");
        }

        internal static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
                return null;
            }
        }

        /// <summary>Runs a coroutine up to its next yield; it goes on on a later frame once what it waits for is done.</summary>
        internal static void Step(IEnumerator steps)
        {
            try
            {
                if (!steps.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return;
            }
            object wait = steps.Current;
            float until = time + (wait is WaitForSeconds w ? w.seconds : 0);
            routines.Add(new Routine { steps = steps, frame = frame, ready = () => wait is WWW www ? www.Wait() : time >= until });
        }
    }
}
