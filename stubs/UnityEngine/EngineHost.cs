// Stand-in for the game engine (not the engine itself): the host side that runs frames.
// Frame and Reset are what the engine does on its own; the example and the tests call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        static readonly List<(float at, long order, Object owner, Action run)> timers = new List<(float, long, Object, Action)>();
        static long order;

        /// <summary>Runs one frame of the given length: wakes, starts, the three updates, then due timers.</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            Each(c => !c.awoken, c => { c.awoken = true; Call(c, "Awake"); });
            Each(c => c.awoken && !c.started, c => { c.started = true; Call(c, "Start"); });
            foreach (string message in new[] { "FixedUpdate", "Update", "LateUpdate" })
                Each(c => c.started && ((MonoBehaviour)c).enabled, c => Call(c, message));
            Time.time += seconds;
            Time.realtimeSinceStartup += seconds;
            Input.EndFrame();
            var due = timers.Where(t => t.at <= Time.time).OrderBy(t => t.at).ThenBy(t => t.order).ToList();
            timers.RemoveAll(due.Contains);
            foreach (var timer in due)
                if (timer.owner) timer.run();
        }

        /// <summary>Clears time, keys, prefs, timers and the scene; objects kept over loads stay.</summary>
        public static void Reset()
        {
            Clear();
            timers.Clear();
            Input.Clear();
            PlayerPrefs.DeleteAll();
            Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0f;
            SceneManager.Reset();
            Application.quit = false;
        }

        static void Each(Func<Component, bool> when, Action<Component> act)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour && c && c.gameObject.activeInHierarchy && when(c)) act(c);
        }

        internal static IEnumerable<T> Live<T>() where T : Component =>
            components.OfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();

        /// <summary>Calls a message by name at any access level; nothing when the component lacks it.</summary>
        internal static void Call(Component component, string name, object value = null)
        {
            for (Type type = component.GetType(); type != null; type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (method.Name != name) continue;
                    int count = method.GetParameters().Length;
                    if (count == 0) { method.Invoke(component, null); return; }
                    if (count == 1) { method.Invoke(component, new[] { value }); return; }
                }
            }
        }

        internal static void After(Object owner, float delay, Action run) =>
            timers.Add((Time.time + delay, order++, owner, run));

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (owner && routine.MoveNext())
                After(owner, routine.Current is WaitForSeconds wait ? wait.seconds : 0f, () => Step(owner, routine));
        }

        internal static void Destroy(GameObject obj, float delay)
        {
            if (delay > 0f) { After(obj, delay, () => Destroy(obj, 0f)); return; }
            if (!obj) return;
            obj.destroyed = true;
            foreach (Component component in obj.components) component.destroyed = true;
            objects.Remove(obj);
            components.RemoveAll(c => c.gameObject == obj);
        }

        /// <summary>Removes every object that is not kept over scene loads.</summary>
        internal static void Clear()
        {
            foreach (GameObject obj in objects.ToArray())
                if (!obj.kept) Destroy(obj, 0f);
        }
    }
}
