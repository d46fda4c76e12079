// Stand-in for the Unity engine (not Unity itself): time, logging, saved settings, the
// application, the camera, audio, animators, rendering types and scene loading, holding only
// what src/ calls. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        public static float time;
    }

    public static class Debug
    {
        /// <summary>The log: written to standard error.</summary>
        public static void Log(object message) => Console.Error.WriteLine(message);

        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static int GetInt(string key) => prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => prefs.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetFloat(string key, float value) => prefs[key] = value;
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteAll() => prefs.Clear();

        /// <summary>Host's part: every key and value, for showing them.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All => prefs;
    }

    public static class Application
    {
        /// <summary>Host's part: set once the game has asked to quit.</summary>
        public static bool quitRequested;

        /// <summary>A writable folder of this machine's temporary files.</summary>
        public static string dataPath = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "GameData")).FullName;

        public static void Quit() => quitRequested = true;
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The enabled camera tagged "MainCamera" in the active scene.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.all)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled && go.tag == "MainCamera" && go.activeInHierarchy) return c;
                }
                return null;
            }
        }

        /// <summary>For an orthographic camera: the screen's middle is the camera's position.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = orthographicSize;
            float halfWidth = halfHeight * Screen.width / Screen.height;
            Vector3 p = transform.position;
            return new Vector3(p.x + (position.x / Screen.width * 2 - 1) * halfWidth, p.y + (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
        }
    }

    public class AudioSource : Behaviour
    {
        private float _volume = 1;
        public bool isPlaying { get; private set; }
        public float volume { get => _volume; set => _volume = value < 0 ? 0 : value > 1 ? 1 : value; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    /// <summary>
    /// Plays one state at a time; a state lasts 1 s unless the host gives its clip length.
    /// Transitions are the controller asset's work, which the host does by calling Play.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();
        private string state = "";
        internal float time;
        public float speed = 1;

        /// <summary>Host's part: clip lengths in seconds by state, as the controller asset has them.</summary>
        public readonly Dictionary<string, float> lengths = new Dictionary<string, float>();

        public void SetInteger(string name, int value) => integers[name] = value;
        public int GetInteger(string name) => integers.TryGetValue(name, out int v) ? v : 0;

        public void Play(string stateName)
        {
            state = stateName;
            time = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state, time, lengths.TryGetValue(state, out float length) ? length : 1);

        internal void Advance(float deltaTime) => time += deltaTime * speed;
    }

    public struct AnimatorStateInfo
    {
        private readonly string state;
        public float normalizedTime { get; }
        public float length { get; }

        internal AnimatorStateInfo(string state, float time, float length)
        {
            this.state = state;
            normalizedTime = time / length;
            this.length = length;
        }

        public bool IsName(string name) => state == name;
    }

    public class Renderer : Component
    {
        private Material instance;
        public Material sharedMaterial = new Material();

        /// <summary>This renderer's own copy of its material.</summary>
        public Material material => instance ??= new Material(sharedMaterial);
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;

        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.localScale;
                return new Bounds { size = new Vector3(sprite.size.x * Math.Abs(s.x), sprite.size.y * Math.Abs(s.y), 0) };
            }
        }
    }

    /// <summary>Art is not here: a sprite is a blank placeholder with a name and a size.</summary>
    public class Sprite : Object
    {
        public Vector2 size;

        public Sprite(string name, float width = 1, float height = 1)
        {
            this.name = name;
            size = new Vector2(width, height);
        }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
        }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Mesh : Object { }

    public struct CombineInstance { }

    public class CanvasRenderer : Component
    {
        public bool cull;

        /// <summary>Host's part: the mesh last set.</summary>
        public Mesh mesh { get; private set; }

        public void SetMesh(Mesh mesh) => this.mesh = mesh;
    }

    public static class RectTransformUtility
    {
        /// <summary>Through the given camera; without one the screen point is the world point.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = cam == null ? screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            return true;
        }
    }

    /// <summary>An asynchronous scene load: it reaches 0.9 at the end of the frame it starts in, and
    /// switches the scene, done, at the end of the next.</summary>
    public class AsyncOperation
    {
        internal readonly string sceneName;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        internal AsyncOperation(string sceneName) { this.sceneName = sceneName; }
    }
}
