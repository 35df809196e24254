// Stand-in for Unity: the engine's loop. The host's part (the start and the tests) gives the scene
// list, runs frames and sends input through the public members of Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityStub
{
    public static class Engine
    {
        internal const float step = 0.02f;
        const BindingFlags anyMethod = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wakeAt;
            public int frame;
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> doomed = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static (string name, Action build)[] scenes = Array.Empty<(string, Action)>();
        static int activeScene, pendingScene = -1;
        static bool loading;

        internal static float time;

        public static int FrameCount { get; private set; }
        public static bool QuitRequested { get; internal set; }
        /// <summary>Every object of the loaded scenes, inactive ones included, in creation order.</summary>
        public static GameObject[] Objects => objects.ToArray();

        /// <summary>Starts a game: all state reset, then scene 0 loaded.</summary>
        public static void Play(params (string name, Action build)[] buildList)
        {
            foreach (var o in objects)
                o.destroyed = true;
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            scenes = buildList;
            FrameCount = 0;
            time = 0;
            pendingScene = -1;
            QuitRequested = false;
            Input.Reset();
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            // PlayerPrefs are cleared on every Play, unlike Unity, where they persist from one run
            // to the next.
            PlayerPrefs.DeleteAll();
            Load(0);
        }

        /// <summary>One frame: Start, physics, the host's events, Update, coroutines, LateUpdate, then destroys and a scene load.</summary>
        public static void Frame(Action events = null)
        {
            FrameCount++;
            // Time advances a fixed 0.02 s per frame, unlike Unity, where it follows the real time
            // between frames.
            time += step;
            Input.BeginFrame();
            foreach (var script in Scripts())
                if (Runs(script) && !script.started)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            foreach (var body in Live<Rigidbody>())
                body.transform.position += body.velocity * step;
            if (events != null)
                Guard(events);
            foreach (var script in Scripts())
                if (Runs(script) && script.started)
                    Call(script, "Update");
            foreach (var routine in routines.ToArray())
            {
                if (routine.owner.Dead || !routine.owner.gameObject.activeInHierarchy)
                    routines.Remove(routine);
                else if (routine.frame < FrameCount && time >= routine.wakeAt && !Advance(routine))
                    routines.Remove(routine);
            }
            foreach (var script in Scripts())
                if (Runs(script) && script.started)
                    Call(script, "LateUpdate");
            Flush();
            if (pendingScene >= 0)
            {
                int next = pendingScene;
                pendingScene = -1;
                Load(next);
            }
        }

        public static void Hold(KeyCode key) => Input.Hold(key);
        public static void Release(KeyCode key) => Input.Release(key);

        /// <summary>One frame with the mouse moved by (dx, dy).</summary>
        public static void MoveMouse(float dx, float dy)
        {
            Input.Move(dx, dy);
            Frame();
        }

        /// <summary>One frame with a click: a Button's, else OnMouseDown, as Unity sends it to the collider under the pointer.</summary>
        public static void Click(GameObject target) => Frame(() =>
        {
            var button = target.GetComponent<Button>();
            if (button != null)
                button.Press();
            else
                Send(target, "OnMouseDown");
        });

        public static void PointerEnter(GameObject target) => Frame(() => Each<IPointerEnterHandler>(target, h => h.OnPointerEnter(new PointerEventData())));
        public static void PointerExit(GameObject target) => Frame(() => Each<IPointerExitHandler>(target, h => h.OnPointerExit(new PointerEventData())));

        /// <summary>One frame with the left button held over the object while the mouse moves by (dx, dy).</summary>
        public static void Drag(GameObject target, float dx, float dy)
        {
            Input.Move(dx, dy);
            Input.buttons[0] = true;
            Frame(() =>
            {
                Send(target, "OnMouseDrag");
                Each<IDragHandler>(target, h => h.OnDrag(new PointerEventData()));
            });
            Input.buttons[0] = false;
        }

        internal static Scene ActiveScene => new Scene { buildIndex = activeScene, name = scenes[activeScene].name };

        /// <summary>Takes effect at the frame's end; the last request of a frame wins.</summary>
        internal static void RequestLoad(int index, object asked)
        {
            if (index >= 0 && index < scenes.Length)
                pendingScene = index;
            else
                Debug.LogError("Scene " + asked + " couldn't be loaded: it is not in the build list.");
        }

        internal static GameObject[] Roots(int scene) => objects.Where(o => o.sceneIndex == scene && o.transform.parent is null).ToArray();

        internal static int SceneIndex(string name) => Array.FindIndex(scenes, scene => scene.name == name);

        internal static void Register(GameObject o)
        {
            o.sceneIndex = activeScene;
            objects.Add(o);
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy);
        internal static IEnumerable<T> Live<T>() => Live().SelectMany(o => o.components).OfType<T>().ToArray();

        internal static void Destroy(UnityEngine.Object target)
        {
            if (target is GameObject o)
                doomed.Add(o);
        }

        internal static void Keep(UnityEngine.Object target)
        {
            var o = target as GameObject ?? (target as Component)?.gameObject;
            foreach (var t in o.transform.Hierarchy)
                t.gameObject.sceneIndex = -1;
        }

        /// <summary>Awake, once, for each script of the object and its children that is active in the hierarchy.</summary>
        internal static void Wake(GameObject o)
        {
            if (loading || o.destroyed || !o.activeInHierarchy)
                return;
            foreach (var t in o.transform.Hierarchy.ToArray())
                if (t.gameObject.activeInHierarchy)
                    foreach (var script in t.gameObject.components.OfType<MonoBehaviour>().ToArray())
                        if (!script.awoken)
                        {
                            script.awoken = true;
                            Call(script, "Awake");
                        }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps, frame = FrameCount };
            if (Advance(routine))
                routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            bool more = false;
            Guard(() => more = routine.steps.MoveNext());
            routine.wakeAt = more && routine.steps.Current is WaitForSeconds wait ? time + wait.seconds : 0;
            return more;
        }

        static void Load(int index)
        {
            foreach (var o in objects.ToArray())
                if (o.sceneIndex >= 0)
                    Remove(o);
            activeScene = index;
            loading = true;
            Guard(scenes[index].build);
            loading = false;
            foreach (var o in objects.ToArray())
                if (o.transform.parent is null)
                    Wake(o);
            Flush();
        }

        static void Flush()
        {
            while (doomed.Count > 0)
            {
                var o = doomed[0];
                doomed.RemoveAt(0);
                if (!o.destroyed)
                    Remove(o);
            }
        }

        static void Remove(GameObject o)
        {
            foreach (var t in o.transform.Hierarchy.ToArray())
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            o.transform.parent = null;
        }

        static MonoBehaviour[] Scripts() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();

        static bool Runs(MonoBehaviour script) => !script.Dead && script.awoken && script.enabled && script.gameObject.activeInHierarchy;

        static void Send(GameObject target, string message)
        {
            foreach (var script in target.GetComponents<MonoBehaviour>())
                if (Runs(script))
                    Call(script, message);
        }

        static void Each<T>(GameObject target, Action<T> handle)
        {
            foreach (var handler in target.GetComponents<T>())
                if (handler is MonoBehaviour script && Runs(script))
                    handle(handler);
        }

        static void Call(MonoBehaviour script, string message)
        {
            var method = script.GetType().GetMethod(message, anyMethod, Type.EmptyTypes);
            if (method != null)
                Guard(() => method.Invoke(script, null));
        }

        /// <summary>As in Unity, an exception thrown by a script is logged and the frame goes on.</summary>
        static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                if (e is TargetInvocationException { InnerException: not null } wrapped)
                    e = wrapped.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
            }
        }
    }
}
