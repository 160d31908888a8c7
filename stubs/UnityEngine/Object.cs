// Stand-in for the Unity engine (UnityEngine): the object model and the frame loop.
// Objects hold their values and nothing is drawn. EngineLoop.Frame() runs one frame: engine time moves
// on by a fixed step, then new behaviours get Awake and OnEnable, then Start, then every Update runs, then
// coroutines go on, then the hooks of the other stand-ins (tweens, timers) run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool IsDestroyed;

        /// <summary>
        /// Marks the object at once and sends OnDestroy right away to every behaviour of a
        /// GameObject; Unity destroys at the end of the frame, and there a destroyed object
        /// compares equal to null.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            obj.IsDestroyed = true;
            if (obj is GameObject go)
            {
                foreach (var c in go.Components) c.IsDestroyed = true;
                foreach (var b in go.Components.OfType<MonoBehaviour>()) EngineLoop.SendMessage(b, "OnDestroy");
            }
        }

        /// <summary>
        /// Searches added behaviours only, inactive objects included; Unity's finds any loaded
        /// object type and by default leaves out inactive objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return EngineLoop.Behaviours.Where(b => !b.IsDestroyed).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public virtual Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Coroutine
    {
        internal readonly Stack<IEnumerator> Routine = new Stack<IEnumerator>();
        internal MonoBehaviour Owner;
        public bool IsDone { get; internal set; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool IsAwake, IsStarted;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { Owner = this };
            co.Routine.Push(routine);
            EngineLoop.Step(co);
            if (!co.IsDone) EngineLoop.Coroutines.Add(co);
            return co;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> Components = new List<Component>();
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; private set; } = true;

        public GameObject() : this("GameObject") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (c is MonoBehaviour b) EngineLoop.Behaviours.Add(b);
            return c;
        }

        void Attach(Component c)
        {
            // A UI object's RectTransform takes the place of its plain Transform.
            if (c is Transform t)
            {
                Components.Remove(transform);
                transform = t;
            }
            c.gameObject = this;
            c.name = name;
            Components.Add(c);
        }

        public T GetComponent<T>()
        {
            return Components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var b in Components.OfType<MonoBehaviour>().Where(b => b.IsAwake))
                EngineLoop.SendMessage(b, value ? "OnEnable" : "OnDisable");
        }
    }

    public class Transform : Component
    {
        public override Transform transform { get { return this; } }
        public Vector3 position { get; set; }
        /// <summary>
        /// There are no parents here, so localPosition is the position; in Unity it is relative to
        /// the parent.
        /// </summary>
        public Vector3 localPosition { get { return position; } set { position = value; } }
        public Quaternion rotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
    }

    /// <summary>The stand-in's frame loop; the start and the tests drive it.</summary>
    public static class EngineLoop
    {
        internal static readonly List<MonoBehaviour> Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();

        /// <summary>Engine seconds a frame lasts.</summary>
        public static float StepTime = 0.02f;

        /// <summary>Runs once a frame after the behaviours and coroutines (tweens, timers).</summary>
        public static event Action OnFrame;

        /// <summary>Forgets every object and sets the clock back to zero.</summary>
        public static void Reset()
        {
            Behaviours.Clear();
            Coroutines.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            Time.deltaTime = StepTime;
            Application.Reset();
            OnReset?.Invoke();
        }

        /// <summary>Other stand-ins forget their state here.</summary>
        public static event Action OnReset;

        public static void Frame()
        {
            Time.deltaTime = StepTime;
            Time.time += StepTime;
            Time.frameCount++;
            // A disabled behaviour gets no Awake here; Unity calls Awake on a disabled script
            // whose object is active.
            foreach (var b in Live().Where(b => !b.IsAwake).ToList())
            {
                b.IsAwake = true;
                SendMessage(b, "Awake");
                if (b.gameObject.activeSelf && b.enabled) SendMessage(b, "OnEnable");
            }
            foreach (var b in Live().Where(b => !b.IsStarted).ToList())
            {
                b.IsStarted = true;
                SendMessage(b, "Start");
            }
            foreach (var b in Live().ToList()) SendMessage(b, "Update");
            foreach (var co in Coroutines.ToList())
            {
                if (co.IsDone || co.Owner.IsDestroyed) co.IsDone = true;
                else Step(co);
            }
            Coroutines.RemoveAll(c => c.IsDone);
            OnFrame?.Invoke();
            Input.EndFrame();
        }

        /// <summary>Runs frames until the given engine seconds have passed.</summary>
        public static void Run(float seconds)
        {
            var end = Time.time + seconds - StepTime / 2;
            while (Time.time < end) Frame();
        }

        /// <summary>Sends an application message (OnApplicationFocus, OnApplicationPause, OnApplicationQuit) to every behaviour.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (var b in Live().ToList()) SendMessage(b, message, args);
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Behaviours.Where(b => !b.IsDestroyed && b.gameObject.activeSelf && b.enabled);
        }

        internal static void SendMessage(MonoBehaviour target, string message, params object[] args)
        {
            for (var t = target.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                try
                {
                    var result = m.Invoke(target, args);
                    if (result is IEnumerator routine) target.StartCoroutine(routine);
                }
                catch (TargetInvocationException e)
                {
                    // An exception stops the frame here; Unity logs it and goes on with the other
                    // behaviours.
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
                return;
            }
        }

        internal static void Step(Coroutine co)
        {
            while (co.Routine.Count > 0)
            {
                var top = co.Routine.Peek();
                if (!top.MoveNext())
                {
                    co.Routine.Pop();
                    continue;
                }
                if (top.Current is IEnumerator nested)
                {
                    co.Routine.Push(nested);
                    continue;
                }
                // Any other yielded value waits one frame; Unity's yield instructions such as
                // WaitForSeconds can wait longer.
                return;
            }
            co.IsDone = true;
        }
    }
}
