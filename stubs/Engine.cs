// Stand-in for the Unity player loop: keeps the scene's objects, calls Awake, OnEnable, OnDisable,
// Start and Update as Unity does, runs Invoke timers and coroutines, and copies objects for
// Instantiate. Engine.Tick is the host's call for one frame. Own code, not Unity's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public float due, repeat;
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float wakeAt;
        }

        const float Epsilon = 0.001f;
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static bool building;
        static int frame;
        static double now;

        public static void Tick(float deltaTime)
        {
            frame++;
            Time.deltaTime = deltaTime;
            now += deltaTime;
            Time.time = (float)now;
            for (int i = 0; i < behaviours.Count; i++)
            {
                MonoBehaviour b = behaviours[i];
                if (b.isOn && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                if (b.isOn && b.started)
                {
                    Call(b, "Update");
                }
            }
            foreach (Timer t in timers.ToArray())
            {
                if (timers.Contains(t) && t.due <= Time.time + Epsilon)
                {
                    if (t.repeat < 0)
                    {
                        timers.Remove(t);
                    }
                    else
                    {
                        t.due += t.repeat;
                    }
                    Call(t.owner, t.method);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (routines.Contains(r) && r.frame < frame && r.wakeAt <= Time.time + Epsilon)
                {
                    Step(r);
                }
            }
            SceneManager.Advance();
        }

        internal static void Load(Action buildScene)
        {
            // Old behaviours are only marked not live; none gets OnDisable or OnDestroy, unlike
            // Unity, which calls both on a scene's objects when it unloads.
            foreach (MonoBehaviour b in behaviours)
            {
                b.live = false;
            }
            objects.Clear();
            behaviours.Clear();
            timers.Clear();
            routines.Clear();
            building = true;
            try
            {
                buildScene();
            }
            finally
            {
                building = false;
            }
            foreach (MonoBehaviour b in behaviours.ToArray())
            {
                Refresh(b);
            }
        }

        internal static void Add(MonoBehaviour behaviour)
        {
            behaviour.live = true;
            behaviours.Add(behaviour);
            Refresh(behaviour);
        }

        internal static void RefreshTree(GameObject g)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
            {
                Refresh(b);
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                RefreshTree(child.gameObject);
            }
        }

        internal static void Refresh(MonoBehaviour b)
        {
            if (building || !b.live)
            {
                return;
            }
            if (!b.awoken && b.gameObject.activeInHierarchy)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            bool on = b.enabled && b.gameObject.activeInHierarchy;
            if (on != b.isOn)
            {
                b.isOn = on;
                Call(b, on ? "OnEnable" : "OnDisable");
            }
            if (!b.gameObject.activeInHierarchy)
            {
                routines.RemoveAll(r => r.owner == b);
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            // A yielded IEnumerator resumes the outer routine on the next frame here, while Unity
            // runs the nested routine and waits for it to finish.
            r.wakeAt = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, Members, null, Type.EmptyTypes, null);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                // An exception from a game method is rethrown here and ends Tick, unlike Unity,
                // which logs it and goes on with the other scripts.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>
        /// Copies this object's own components but not its children, unlike Unity's Instantiate,
        /// which copies the whole hierarchy below it.
        /// </summary>
        internal static GameObject Clone(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            if (original.transform is RectTransform)
            {
                copy.AddComponent<RectTransform>();
            }
            Dictionary<object, object> twins = new Dictionary<object, object> { { original, copy } };
            foreach (Component c in original.components)
            {
                twins[c] = c is Transform ? copy.transform : Activator.CreateInstance(c.GetType());
            }
            foreach (Component c in original.components)
            {
                for (Type type = c.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo f in type.GetFields(Members | BindingFlags.DeclaredOnly).Where(f => !f.IsDefined(typeof(NonSerializedAttribute))))
                    {
                        object value = f.GetValue(c);
                        f.SetValue(twins[c], value != null && twins.TryGetValue(value, out object twin) ? twin : value);
                    }
                }
            }
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                copy.Attach((Component)twins[c]);
            }
            foreach (MonoBehaviour b in copy.components.OfType<MonoBehaviour>().ToArray())
            {
                Add(b);
            }
            return copy;
        }

        // Unity's serializer gives public and [SerializeField] strings, arrays and lists an empty value.
        internal static void FillSerializedFields(Component component)
        {
            for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo f in type.GetFields(Members | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic || f.IsDefined(typeof(SerializeField));
                    if (!serialized || f.GetValue(component) != null)
                    {
                        continue;
                    }
                    Type t = f.FieldType;
                    if (t == typeof(string))
                    {
                        f.SetValue(component, "");
                    }
                    else if (t.IsArray)
                    {
                        f.SetValue(component, Array.CreateInstance(t.GetElementType(), 0));
                    }
                    else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                    {
                        f.SetValue(component, Activator.CreateInstance(t));
                    }
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }
}
