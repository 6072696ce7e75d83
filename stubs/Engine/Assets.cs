// Stand-in for UnityEngine's assets and media components (Resources, Sprite, Texture2D, AudioClip,
// Material, renderers, Canvas, Animator, ParticleSystem, AudioSource) and for WWW. The art is missing:
// assets are blank placeholders. WWW really fetches: http(s) through HttpClient, file:// from disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.Loader;
using LitJson;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        /// <summary>
        /// A JSON file under Resources/ is a data asset: its "$type" names the asset class and the rest fills its
        /// fields. Any other path is missing art and gives a blank placeholder of the asked type.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = path + "|" + systemTypeInstance.Name;
            if (loaded.TryGetValue(key, out var cached)) return cached;
            Object result;
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            if (File.Exists(file))
            {
                string json = File.ReadAllText(file);
                string typeName = (string)JsonMapper.ToObject(json)["$type"];
                // Looked up among the assemblies of the engine's own load context, where the game is (a test may load one of its own).
                var type = AssemblyLoadContext.GetLoadContext(typeof(Resources).Assembly).Assemblies.Select(a => a.GetType(typeName)).First(t => t != null);
                result = (Object)JsonMapper.ToObject(json, type);
            }
            else if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject))
                result = new GameObject(Path.GetFileName(path), true, true);
            else
                result = (Object)Activator.CreateInstance(systemTypeInstance, true);
            result.name = Path.GetFileName(path);
            loaded[key] = result;
            return result;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 64;
        public virtual int height { get; set; } = 64;
    }

    public class Texture2D : Texture
    {
        Color[] pixels;
        internal Texture2D() { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        Color[] Pixels { get { return pixels ?? (pixels = new Color[width * height]); } }
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var block = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) block[j * blockWidth + i] = Pixels[(y + j) * width + x + i];
            return block;
        }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++) Pixels[(y + j) * width + x + i] = colors[j * blockWidth + i];
        }
        /// <summary>
        /// Does nothing here, where Unity uploads the pixel changes.
        /// </summary>
        public void Apply() { }
        internal byte[] data = new byte[0];
        /// <summary>
        /// Returns the bytes last given to LoadImage (empty at first) instead of encoding the
        /// pixels as Unity does. LoadImage stores the bytes without decoding or resizing and always
        /// returns true.
        /// </summary>
        public byte[] EncodeToPNG() { return data; }
        public bool LoadImage(byte[] bytes) { data = bytes; return true; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = texture == null ? "" : texture.name, texture = texture };
        }
        public Texture2D texture { get; private set; }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Each clip lasts one second unless this is set, and AudioSource.isPlaying measures
        /// against it.
        /// </summary>
        public float length { get; internal set; } = 1;
    }

    public class Renderer : Component
    {
        public Material material { get; set; } = new Material();
        public int sortingOrder { get; set; }
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; } = new Sprite();
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool blocksRaycasts { get; set; } = true;
    }

    /// <summary>No animation clips exist, so states are only recorded and no animation event fires.</summary>
    public class Animator : Behaviour
    {
        public void Play(string stateName) { }
        public void Rebind() { }
        public void SetInteger(string name, int value) { }
    }

    public class ParticleSystem : Component
    {
        public struct Particle
        {
            public Vector3 position { get; set; }
        }
        bool playing;
        public void Play() { playing = true; }
        public void Play(bool withChildren) { playing = true; }
        public bool isPlaying { get { return playing; } }
        public bool isStopped { get { return !playing; } }
        public float duration { get; set; } = 1;
        public bool loop { get; set; }
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 1;
        public float emissionRate { get; set; } = 10;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 100;
        /// <summary>
        /// Always 0 here, where Unity copies the live particles and returns their count.
        /// </summary>
        public int GetParticles(Particle[] particles) { return 0; }
    }

    public class AudioSource : Behaviour
    {
        float startedAt = -1;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool isPlaying
        {
            // No sound is made: isPlaying only compares the unscaled time since Play with the clip
            // length, and mute changes nothing.
            get { return clip != null && startedAt >= 0 && (loop || Time.unscaledTime - startedAt < clip.length); }
        }
        public void Play() { startedAt = Time.unscaledTime; }
        public void Stop() { startedAt = -1; }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // Returns the screen point unchanged and true, ignoring the rect and the camera, where
            // Unity projects the point onto the rectangle's plane.
            worldPoint = screenPoint;
            return true;
        }
    }

    /// <summary>Fetches at once: http(s) through HttpClient (a non-2xx answer is an error), file:// from disk.</summary>
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly string url;
        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public Dictionary<string, string> responseHeaders { get; private set; } = new Dictionary<string, string>();

        public WWW(string url) : this(url, null, null) { }
        /// <summary>
        /// The whole request runs and blocks inside the constructor, so isDone is already true on
        /// return, unlike Unity's WWW, which finishes in the background.
        /// </summary>
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            try
            {
                if (url.StartsWith("file://"))
                {
                    string path = url.Substring("file://".Length);
                    if (File.Exists(path)) bytes = File.ReadAllBytes(path);
                    else error = "Couldn't open file " + path;
                }
                else
                {
                    var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                    if (postData != null)
                    {
                        request.Content = new ByteArrayContent(postData);
                        foreach (var h in headers ?? new Dictionary<string, string>())
                            if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                    }
                    using (var response = client.Send(request))
                    {
                        bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                        foreach (var h in response.Headers.Concat(response.Content.Headers))
                            responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                        if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e) { error = e.Message; }
            isDone = true;
        }

        public Texture2D texture
        {
            // Always a new 64 by 64 texture whose bytes are never decoded; audioClip likewise
            // carries no sound.
            get { return new Texture2D(64, 64) { name = Path.GetFileNameWithoutExtension(url.Split('?')[0]), data = bytes }; }
        }
        public AudioClip audioClip
        {
            get { return new AudioClip { name = Path.GetFileNameWithoutExtension(url.Split('?')[0]) }; }
        }
        public void Dispose() { }
    }
}
