// Stand-in for the Unity engine (not rebuilt): logging, player preferences, screen, time, application
// settings, Resources, WWW and the plain value types that the scripts use.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogError(object message) { Console.Error.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }

        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft }

    public static class Screen
    {
        public static bool fullScreen;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    /// <summary>identifier and persistentDataPath are read from the settings UNITY_APP_IDENTIFIER and UNITY_PERSISTENT_DATA_PATH.</summary>
    public static class Application
    {
        public static string identifier
        {
            get { return Environment.GetEnvironmentVariable("UNITY_APP_IDENTIFIER") ?? "com.example.game"; }
        }

        public static string persistentDataPath
        {
            get { return Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? Path.Combine(Path.GetTempPath(), "unity-persistent-data"); }
        }

        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL " + url); }
    }

    /// <summary>Reads the Resources folder that the game's build copies beside the program.</summary>
    public static class Resources
    {
        static string Find(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path); }

        public static Object Load(string path)
        {
            string file = Find(path + ".txt");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Find(path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).Where(f => f.EndsWith(".png") || f.EndsWith(".jpg"))
                .Select(f => (T)(Object)new Texture2D(File.ReadAllBytes(f)) { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public enum TextureFormat { RGB24 }

    /// <summary>Keeps an image's size, read from a PNG header; no pixels are drawn.</summary>
    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        internal Texture2D(byte[] image) : this(0, 0, TextureFormat.RGB24, false) { Read(image); }

        internal void Read(byte[] image)
        {
            if (image.Length < 24 || Encoding.ASCII.GetString(image, 1, 3) != "PNG") return;
            width = BinaryPrimitives.ReadInt32BigEndian(image.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(image.AsSpan(20));
        }
    }

    /// <summary>
    /// Loads a file:// or http:// URL in the background from the start. isDone turns true once the
    /// load has ended; only from then on do text, bytes, texture and error show its result, and
    /// before that they show an unfinished download: empty, with no error.
    /// </summary>
    public class WWW
    {
        readonly Task<byte[]> _load;
        bool _done;

        public WWW(string url)
        {
            _load = Task.Run(() => url.StartsWith("file://") ? File.ReadAllBytes(url.Substring("file://".Length))
                : new HttpClient().GetByteArrayAsync(url).GetAwaiter().GetResult());
        }

        public bool isDone { get { return _done = _done || _load.IsCompleted; } }

        public string error { get { return _done && _load.IsFaulted ? _load.Exception.InnerException.Message : null; } }

        public byte[] bytes { get { return _done && _load.IsCompletedSuccessfully ? _load.Result : new byte[0]; } }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture { get { return new Texture2D(bytes); } }

        public void LoadImageIntoTexture(Texture2D texture) { texture.Read(bytes); }

        /// <summary>The frame loop's wait: the load ends before the next frame.</summary>
        internal bool Wait()
        {
            Task.WaitAny(_load);
            return isDone;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Vector2
    {
        public float x, y;

        public override string ToString() { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ")"; }
    }

    public class Camera : MonoBehaviour { }

    public class SerializeField : Attribute { }

    public class HideInInspector : Attribute { }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text;
    }

    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Only here so that PurchaseManage's using resolves; no scene is loaded.</summary>
    public static class SceneManager { }
}
