// Stand-in for the Unity engine (UnityEngine): camera, circle trigger, audio (the speaker is standard
// output), line renderer, and the Android bridge (standard output stands in for the Android player).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Screen
    {
        public const int width = 800, height = 500;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 100;
        public float nearClipPlane = 0.3f;

        /// <summary>The camera tagged MainCamera in the loaded scene.</summary>
        public static Camera main
        {
            get { return Engine.components.OfType<Camera>().FirstOrDefault(c => c.tag == "MainCamera" && c.gameObject.activeInHierarchy); }
        }

        /// <summary>Orthographic: the screen spans twice orthographicSize in height around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unitsPerPixel = 2 * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unitsPerPixel, c.y + (p.y - Screen.height / 2f) * unitsPerPixel, c.z + p.z);
        }
    }

    /// <summary>A circle: two active colliders that begin to overlap send OnTriggerEnter2D to each other.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("[sound] " + clip.name); }
    }

    public class LineRenderer : Component
    {
        public readonly Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;

        public void SetPosition(int index, Vector3 position) { positions[index] = position; }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    /// <summary>Records what is called on it; an intent prints its action, type and extras when started.</summary>
    public class AndroidJavaObject
    {
        static readonly Dictionary<string, string> constants = new Dictionary<string, string>
        {
            ["ACTION_SEND"] = "android.intent.action.SEND",
            ["EXTRA_SUBJECT"] = "android.intent.extra.SUBJECT",
            ["EXTRA_TEXT"] = "android.intent.extra.TEXT",
        };

        readonly string className;
        readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (methodName == "startActivity")
                Console.WriteLine("[startActivity] " + args[0]);
        }

        /// <summary>An intent's setters return the intent itself.</summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return this is T self ? self : default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)constants[fieldName];
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public override string ToString()
        {
            string Last(string m) { return calls.LastOrDefault(c => c.method == m).args?[0] as string; }
            var extras = calls.Where(c => c.method == "putExtra").Select(c => "\n  extra " + c.args[0] + " = " + c.args[1]);
            return className + " action=" + Last("setAction") + " type=" + Last("setType") + string.Concat(extras);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
