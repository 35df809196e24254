// Stand-in for Unity (UnityEngine): time, input, cursor, cameras on a fixed-size screen, box
// colliders, rigidbodies, audio, PlayerPrefs (kept in memory for the process's life), the log and
// quitting. It renders and plays nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityStub;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => Engine.time;
        /// <summary>A fixed step of 50 frames a second.</summary>
        public static float deltaTime => Engine.step;
    }

    public enum KeyCode { None, A, C, D, N, P, S, W, Escape, UpArrow, DownArrow, RightArrow, LeftArrow }

    public static class Input
    {
        static readonly Dictionary<KeyCode, int> held = new Dictionary<KeyCode, int>();
        internal static readonly bool[] buttons = new bool[3];
        static Vector3 pointer, delta, nextDelta;

        /// <summary>The screen's centre while the cursor is locked.</summary>
        public static Vector3 mousePosition => Cursor.lockState == CursorLockMode.Locked ? Camera.centre : pointer;

        public static bool GetKey(KeyCode key) => held.ContainsKey(key);
        /// <summary>True on the first frame the key is held only.</summary>
        public static bool GetKeyDown(KeyCode key) => held.TryGetValue(key, out int first) && first == Engine.FrameCount;
        public static bool GetMouseButton(int button) => buttons[button];

        /// <summary>No smoothing: the same as GetAxisRaw.</summary>
        public static float GetAxis(string axisName) => GetAxisRaw(axisName);

        public static float GetAxisRaw(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Held(KeyCode.D, KeyCode.RightArrow) - Held(KeyCode.A, KeyCode.LeftArrow);
                case "Vertical": return Held(KeyCode.W, KeyCode.UpArrow) - Held(KeyCode.S, KeyCode.DownArrow);
                case "Mouse X": return delta.x;
                case "Mouse Y": return delta.y;
                default: throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        static float Held(KeyCode key, KeyCode other) => GetKey(key) || GetKey(other) ? 1 : 0;

        internal static void Hold(KeyCode key)
        {
            if (!held.ContainsKey(key))
                held[key] = Engine.FrameCount + 1;
        }

        internal static void Release(KeyCode key) => held.Remove(key);

        internal static void Move(float dx, float dy) => nextDelta += new Vector3(dx, dy, 0);

        internal static void BeginFrame()
        {
            delta = nextDelta;
            nextDelta = default;
            pointer = Cursor.lockState == CursorLockMode.Locked ? Camera.centre : pointer + delta;
        }

        internal static void Reset()
        {
            held.Clear();
            Array.Clear(buttons);
            pointer = Camera.centre;
            delta = nextDelta = default;
        }
    }

    public enum CursorLockMode { None, Locked }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    /// <summary>A perspective camera, 60 degrees high, on a screen of 1280 by 720.</summary>
    public class Camera : Behaviour
    {
        const float width = 1280, height = 720, fieldOfView = 60;
        internal static readonly Vector3 centre = new Vector3(width / 2, height / 2, 0);

        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        /// <summary>The point under the screen position, position.z in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + transform.rotation * Through(position) * position.z;

        public Ray ScreenPointToRay(Vector3 position) => new Ray { origin = transform.position, direction = (transform.rotation * Through(position)).normalized };

        static Vector3 Through(Vector3 screen)
        {
            float tan = (float)Math.Tan(fieldOfView * Math.PI / 360);
            return new Vector3((2 * screen.x / width - 1) * tan * width / height, (2 * screen.y / height - 1) * tan, 1);
        }
    }

    public struct Ray
    {
        /// <summary>
        /// These cannot be read or set by game code here, unlike Unity's public origin and
        /// direction.
        /// </summary>
        internal Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider that the ray hits.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (var box in Engine.Live<BoxCollider>())
            {
                float distance = box.Distance(ray);
                if (distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = box;
                }
            }
            return !(hitInfo.collider is null);
        }
    }

    public class Collider : Component { }

    /// <summary>A box of the given size around the object's position, not turned with it.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = new Vector3(1, 1, 1);

        internal float Distance(Ray ray)
        {
            double near = 0, far = double.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                double from = ray.origin[axis] - transform.position[axis], along = ray.direction[axis], half = size[axis] / 2;
                if (Math.Abs(along) < 1e-9)
                {
                    if (Math.Abs(from) > half)
                        return float.PositiveInfinity;
                    continue;
                }
                double t1 = (-half - from) / along, t2 = (half - from) / along;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            // A ray that starts inside the box hits it at distance 0 here; in Unity a ray that
            // starts inside a collider does not detect it.
            return near <= far ? (float)near : float.PositiveInfinity;
        }
    }

    /// <summary>Its velocity moves it each frame; there is no gravity.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
    }

    public class AudioSource : Behaviour
    {
        bool paused;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            paused = false;
        }

        public void Pause()
        {
            paused |= isPlaying;
            isPlaying = false;
        }

        /// <summary>Resumes a paused source only.</summary>
        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Warnings and errors go to standard output like Log and are told apart only by this text
        /// prefix; Unity logs them at their own levels.
        /// </summary>
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Application
    {
        /// <summary>Tells the host to end.</summary>
        public static void Quit() => Engine.QuitRequested = true;
    }
}
