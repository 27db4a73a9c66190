// Stand-in for the Unity engine's value types, services and built-in components (not Unity
// itself): only what the game's scripts call, with no physics or rendering behind them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    // Holds its Euler angles, each within 0..360.
    public struct Quaternion
    {
        public Vector3 eulerAngles { get; private set; }
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
        static float Wrap(float angle) { angle %= 360f; return angle < 0f ? angle + 360f : angle; }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        internal static float time;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>
    /// Nothing stands behind this collider: unlike in Unity, no trigger or collision messages are
    /// ever sent, so callers send OnTriggerEnter and the like themselves.
    /// </summary>
    public class Collider : Component { }
    /// <summary>
    /// Only a stored value: unlike Unity's Rigidbody, velocity never moves the object.
    /// </summary>
    public class Rigidbody : Component { public Vector3 velocity; }
    public class Renderer : Component { public Material material; }
    public class MeshRenderer : Renderer { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class Collision
    {
        public GameObject gameObject { get; }
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
    }

    // A clip plays for clipLength seconds of scaled time.
    public class Animation : Behaviour
    {
        public float clipLength = 1f;
        string clip;
        float startedAt;
        public void Play(string animation) { clip = animation; startedAt = Time.time; }
        public bool IsPlaying(string name) => clip == name && Time.time - startedAt < clipLength;
    }

    public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public abstract class PropertyAttribute : Attribute { }
    public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public class SpaceAttribute : PropertyAttribute { public SpaceAttribute(float height) { } }
}

// Named only in using lines.
namespace UnityEngine.AI { class Placeholder { } }
namespace UnityEngine.SceneManagement { class Placeholder { } }
namespace UnityEngine.EventSystems { class Placeholder { } }
