// Stand-in for the Unity engine: value types, static services, assets and the plain components the
// game's scripts use. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }
    }

    public static class Mathf
    {
        public static float Round(float f)
        {
            return (float)Math.Round(f);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static int Min(int a, int b)
        {
            return Math.Min(a, b);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to, not including, max.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>Frame seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Scaled seconds since the start.</summary>
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        public static int touchCount
        {
            get { return Host.Touches.Count; }
        }

        public static Touch GetTouch(int index)
        {
            return Host.Touches[index];
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return Host.KeysDown.Contains(key);
        }
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>A folder under the system temp folder.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Path.Combine(Path.GetTempPath(), "com.example.battle.royal");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Opens nothing and only logs the URL, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL " + url);
        }
    }

    public static class Debug
    {
        /// <summary>Prints to the console and appends the line to Host.Log.</summary>
        public static void Log(object message)
        {
            string line = message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
            Console.WriteLine(line);
            Host.Log.Add(line);
        }
    }

    public class Sprite : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public byte[] bytes;
    }

    public class Material : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal int resumeFrame;
        internal float resumeAt;
        internal Coroutine waitFor;
        internal bool done;
    }

    public class Camera : Behaviour
    {
        /// <summary>The first active camera.</summary>
        public static Camera main
        {
            // Any active Camera counts, while Unity's Camera.main is the first enabled camera
            // tagged MainCamera.
            get { return FindObjectOfType<Camera>(); }
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / Host.Screen.x, position.y / Host.Screen.y, position.z);
        }
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; }
        public int sortingOrder { get; set; }
        public Camera worldCamera { get; set; }
    }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1;
        public bool interactable { get; set; } = true;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last asked to play.</summary>
        public string lastPlayed { get; private set; }

        /// <summary>
        /// Always returns true and records the name, and nothing is animated, whereas Unity returns
        /// false when no clip of that name exists.
        /// </summary>
        public bool Play(string animation)
        {
            lastPlayed = animation;
            return true;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1;

        /// <summary>Logs the clip and its volume.</summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            Debug.Log(string.Format(CultureInfo.InvariantCulture, "[Audio] {0} {1}", clip.name, volumeScale));
        }
    }
}
