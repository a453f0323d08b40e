// Stand-in for the Unity engine (UnityEngine): the frame loop, time, input, preferences, scenes,
// URLs and web requests. Engine is the host's handle on the loop and no Unity class; the rest keep
// Unity's names.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Invokes, coroutines and tweens: each runs once a frame after Update until it
        /// returns false.</summary>
        internal static readonly List<Func<bool>> pending = new List<Func<bool>>();

        static T[] Live<T>() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();

        /// <summary>Awake for every active script not yet awake, then Start for every one not yet started.</summary>
        public static void Wake()
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
        }

        public static void Frames(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Wake();
                Time.time = ++Time.frameCount * Time.deltaTime;
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                    b.Call("FixedUpdate");
                foreach (Rigidbody r in Live<Rigidbody>())
                    r.Step();
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                    b.Call("Update");
                foreach (Func<bool> p in pending.ToArray())
                    if (!p())
                        pending.Remove(p);
            }
        }

        /// <summary>Empties the scene, the pending work, preferences, input and time.</summary>
        public static void Clear()
        {
            foreach (GameObject g in GameObject.all.ToArray())
                g.Remove();
            pending.Clear();
            PlayerPrefs.prefs.Clear();
            Input.axes.Clear();
            Input.touches = new Touch[0];
            Time.frameCount = 0;
            Time.time = 0;
        }
    }

    public static class Time
    {
        public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, time;
        public static int frameCount;
    }

    public struct Touch
    {
        public Vector2 position;
    }

    /// <summary>Set by the host: axes for the arrow keys, touches for fingers on the screen.</summary>
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Touch[] touches = new Touch[0];
        public static bool anyKey => axes.Values.Any(v => v != 0);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public static class Screen
    {
        public static int width = 800, height = 600;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>In memory; each SetInt prints the key and value.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value)
        {
            prefs[key] = value;
            Console.WriteLine("PlayerPrefs " + key + " = " + value);
        }
        public static void Save() { }
    }

    public static class Application
    {
        public static string identifier;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static FogMode fogMode;
        public static float fogStartDistance, fogEndDistance;
        public static Color fogColor;
    }

    public enum FogMode { Linear = 1 }

    public static class Resources
    {
        /// <summary>A blank placeholder of that name: the stand-in has no assets.</summary>
        public static T Load<T>(string path) where T : Object, new() => new T { name = path };

        public static T[] FindObjectsOfTypeAll<T>() => GameObject.all.OfType<T>().ToArray();
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>A real HTTP GET, through the process's HTTP proxy setting, done when constructed;
    /// empty text on failure.</summary>
    public class WWW
    {
        public readonly string text = "";
        readonly byte[] bytes = new byte[0];

        public WWW(string url)
        {
            try
            {
                using var client = new HttpClient();
                bytes = client.GetByteArrayAsync(url).Result;
                text = Encoding.UTF8.GetString(bytes);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Gives the texture the downloaded PNG's size; other data leaves it as it is.</summary>
        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (bytes.Length < 24 || Encoding.ASCII.GetString(bytes, 1, 3) != "PNG")
                return;
            texture.width = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(16));
            texture.height = BinaryPrimitives.ReadInt32BigEndian(bytes.AsSpan(20));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Console.WriteLine("LoadScene " + sceneName);
    }
}
