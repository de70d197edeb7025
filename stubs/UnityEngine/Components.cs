// Stand-in for the Unity engine's built-in components and services (a plain stand-in: nothing is
// drawn, collided or heard), with only the members that src/ calls. Physics contacts come from the
// host through GameObject.SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>An orthographic camera.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main => Engine.objects.Find(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();

        /// <summary>
        /// Maps Screen.width x Screen.height onto the view centred on the camera; z is the distance
        /// in front of it.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var centre = transform.position;
            float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
            return new Vector3(centre.x + (position.x / Screen.width - 0.5f) * width,
                centre.y + (position.y / Screen.height - 0.5f) * height, centre.z + position.z);
        }
    }

    public class Canvas : Behaviour
    {
        public static void ForceUpdateCanvases()
        {
        }
    }

    public class Collider2D : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class SpriteRenderer : Behaviour
    {
    }

    public class MeshRenderer : Behaviour
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Records what it would play: the clip, whether it plays, and the last one-shot clip.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
    }

    /// <summary>Keeps ints by key for the life of the process.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public enum Space
    {
        World
    }

    public enum TextAnchor
    {
        LowerCenter
    }

    public class HideInInspectorAttribute : Attribute
    {
    }
}
