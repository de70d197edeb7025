// Stand-in for the Unity engine's player loop (a plain stand-in), with MonoBehaviour, coroutines,
// Invoke, time and input. Engine itself is the stand-in's own host side, not the engine's API: the
// host calls Frame to run one frame, and Press and Release to give input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frames;

        /// <summary>
        /// Starts anew as a fresh process would: no objects, time 0, no input, no PlayerPrefs.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            PlayerPrefs.values.Clear();
            frames = 0;
            Time.time = 0;
            Input.down = Input.up = false;
            EventSystem.current.pointerOverUI = false;
        }

        /// <summary>Makes GetMouseButtonDown(0) true for the next frame.</summary>
        public static void Press() => Input.down = true;

        /// <summary>Makes GetMouseButtonUp(0) true for the next frame.</summary>
        public static void Release() => Input.up = true;

        /// <summary>
        /// Advances Time.time by deltaTime; runs Start (once) and Update on the behaviours of active
        /// objects, resumes coroutines, makes due Invoke calls, then removes what was destroyed.
        /// </summary>
        public static void Frame()
        {
            Time.time = ++frames * Time.deltaTime;
            for (int i = 0; i < objects.Count; i++)
            {
                var gameObject = objects[i];
                if (!gameObject.activeInHierarchy)
                    continue;
                // Update runs on any behaviour that is not destroyed on an active object,
                // including one whose enabled is false; Unity skips Start and Update for disabled
                // behaviours.
                for (int j = 0; j < gameObject.components.Count; j++)
                    if (gameObject.components[j] is MonoBehaviour behaviour && !behaviour.destroyed)
                    {
                        if (!behaviour.started)
                        {
                            behaviour.started = true;
                            Call(behaviour, "Start");
                        }
                        Call(behaviour, "Update");
                    }
            }
            foreach (var routine in routines.ToArray())
                if (!routine.done && routine.frame < frames && routine.wakeAt <= Time.time)
                    Step(routine);
            routines.RemoveAll(routine => routine.done);
            foreach (var invoke in invokes.ToArray())
                if (invoke.time <= Time.time && invokes.Remove(invoke))
                    Call(invoke.owner, invoke.method);
            Flush();
            Input.down = Input.up = false;
        }

        internal static void Call(Object target, string method, params object[] args)
        {
            var key = (target.GetType(), method);
            if (!methods.TryGetValue(key, out var info))
                methods[key] = info = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            info?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Step(Coroutine routine)
        {
            routine.frame = frames;
            if (!routine.routine.MoveNext())
                routine.done = true;
            else if (routine.routine.Current is WaitForSeconds wait)
                routine.wakeAt = Time.time + wait.seconds;
        }

        static void Flush()
        {
            var gone = new HashSet<Object>();
            foreach (var obj in doomed)
                if (obj is GameObject gameObject)
                {
                    gameObject.transform.parent?.children.Remove(gameObject.transform);
                    Bury(gameObject, gone);
                }
                else if (obj is Component component)
                {
                    component.gameObject.components.Remove(component);
                    gone.Add(component);
                }
            doomed.Clear();
            if (gone.Count == 0)
                return;
            objects.RemoveAll(gone.Contains);
            foreach (var routine in routines)
                routine.done |= gone.Contains(routine.owner);
            invokes.RemoveAll(invoke => gone.Contains(invoke.owner));
        }

        static void Bury(GameObject gameObject, HashSet<Object> gone)
        {
            gameObject.destroyed = true;
            gone.Add(gameObject);
            foreach (var component in gameObject.components)
            {
                component.destroyed = true;
                gone.Add(component);
            }
            foreach (var child in gameObject.transform.children)
                Bury(child.gameObject, gone);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the routine at once up to its first yield.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            Engine.Step(coroutine);
            if (!coroutine.done)
                Engine.routines.Add(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
                routine.done = true;
        }

        public void StopAllCoroutines() => Engine.routines.ForEach(routine => routine.done |= routine.owner == this);

        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal float wakeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        /// <summary>
        /// Fixed at 0.02 seconds in this stub, unlike Unity, where deltaTime is the measured length
        /// of the last frame, so time here moves by exact steps.
        /// </summary>
        public static float deltaTime => 0.02f;
    }

    public static class Input
    {
        internal static bool down, up;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 in this stub, unlike Unity, where Screen reports the size of the
        /// actual window or display.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }
}
