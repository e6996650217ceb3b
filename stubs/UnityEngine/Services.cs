// Stand-in for the Unity engine's input, time, web, audio, animation, storage and application
// services, and for UnityEngine.UI's Image and Text. Input holds what the host sets; audio and
// animation keep their state without playing anything; WWW reads file:// and http:// URLs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using StbImageSharp;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static bool held, down, up;
        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        /// <summary>
        /// Only button 0 ever reads as held, pressed or released here, while Unity also reports the
        /// right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = 0.02f;
        internal static int frameCount;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Fetches its URL when made; a coroutine that yields it goes on the next frame.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public readonly byte[] bytes;
        public readonly string error;

        /// <summary>
        /// The whole fetch finishes, or fails into error, inside this constructor and blocks the
        /// caller, unlike Unity's WWW, which loads in the background.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : client.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }

        /// <summary>The PNG or JPG image, its rows turned to run from the bottom.</summary>
        public Texture2D texture
        {
            get
            {
                ImageResult image = ImageResult.FromMemory(bytes, ColorComponents.RedGreenBlueAlpha);
                Texture2D t = new Texture2D(image.Width, image.Height);
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                    {
                        int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                        byte[] d = image.Data;
                        t.SetPixel(x, y, new Color(d[i] / 255f, d[i + 1] / 255f, d[i + 2] / 255f, d[i + 3] / 255f));
                    }
                return t;
            }
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        bool playing;
        float startAt;

        public bool isPlaying { get { return playing && Time.time >= startAt; } }
        public void Play() { PlayDelayed(0); }
        public void Pause() { playing = false; }

        public void PlayDelayed(float delay)
        {
            playing = true;
            startAt = Time.time + delay;
        }

        /// <summary>
        /// Nothing plays and no object is made here, unlike Unity, which plays the clip at that
        /// point on a temporary object.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("play " + clip.name); }
    }

    public class Animator : Behaviour
    {
        public float speed = 1;
        readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { integers[name] = value; }
    }

    /// <summary>Kept for as long as the process runs.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void Save() { }
        public static void DeleteAll() { ints.Clear(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>There are no scenes or browser here: a level to load and a URL to open are recorded and logged.</summary>
    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string loadedLevel, openedURL;

        public static void LoadLevel(string name)
        {
            loadedLevel = name;
            Debug.Log("load level " + name);
        }

        public static void LoadLevel(int index) { LoadLevel(index.ToString()); }

        public static void OpenURL(string url)
        {
            openedURL = url;
            Debug.Log("open " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }

        public void SetNativeSize() { rectTransform.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height); }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}
