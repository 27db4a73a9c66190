// Stand-in for the Unity engine's player loop (not Unity itself): the host builds a scene in code,
// then runs it frame by frame with RunFrame and clears it with Reset. State is static, as the
// engine's is, so one scene runs at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending { public MonoBehaviour behaviour; public string method; public float at, rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // One frame of the given real seconds: pending Starts, FixedUpdate, Update, due Invokes,
        // LateUpdate, then due Destroys.
        public static void RunFrame(float seconds = 0.02f)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Running(false).Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Running(true)) Call(b, "FixedUpdate");
            foreach (var b in Running(true)) Call(b, "Update");
            Pending due;
            while ((due = invokes.Where(i => i.at <= Time.time).OrderBy(i => i.at).FirstOrDefault()) != null)
            {
                if (due.rate > 0f) due.at += due.rate; else invokes.Remove(due);
                if (due.behaviour) Call(due.behaviour, due.method);
            }
            foreach (var b in Running(true)) Call(b, "LateUpdate");
            foreach (var d in destroys.Where(d => d.at <= Time.time).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
        }

        // Clears the scene, the time scale and PlayerPrefs between runs.
        public static void Reset()
        {
            foreach (var g in objects) Remove(g);
            objects.Clear();
            invokes.Clear();
            behaviours.Clear();
            destroys.Clear();
            Time.timeScale = 1f;
            Time.time = Time.deltaTime = 0f;
            PlayerPrefs.DeleteAll();
        }

        static List<MonoBehaviour> Running(bool started) =>
            behaviours.Where(b => b && b.enabled && b.gameObject.activeInHierarchy && (b.started || !started)).ToList();

        internal static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);

        // Awake runs once, when a behaviour's object is first active in the hierarchy.
        internal static void Wake(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
            {
                b.awoken = true;
                behaviours.Add(b);
                Call(b, "Awake");
            }
            foreach (Transform child in g.transform)
                if (child.gameObject.activeSelf) Wake(child.gameObject);
        }

        // As Unity's serializer does, a component's unset events and arrays start empty.
        internal static void Serialize(Component c)
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(UnityEvent)) f.SetValue(c, new UnityEvent());
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
        }

        internal static void Call(MonoBehaviour b, string method, object value = null)
        {
            var m = b.GetType().GetMethod(method, Members);
            if (m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
        }

        internal static void Schedule(MonoBehaviour b, string method, float delay, float rate)
        {
            if (b.GetType().GetMethod(method, Members) == null)
                Debug.LogError("Trying to Invoke method: " + b.GetType().Name + "." + method + " couldn't be called.");
            else
                invokes.Add(new Pending { behaviour = b, method = method, at = Time.time + delay, rate = rate });
        }

        internal static void Destroy(Object obj, float delay) => destroys.Add((obj, Time.time + delay));

        // A destroyed object leaves the scene with its children; a destroyed component leaves its object.
        static void Remove(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is Component c)
                c.gameObject.components.Remove(c);
            else if (obj is GameObject g)
            {
                foreach (Transform child in g.transform) Remove(child.gameObject);
                foreach (var component in g.components) component.destroyed = true;
                g.transform.parent = null;
            }
        }
    }
}
