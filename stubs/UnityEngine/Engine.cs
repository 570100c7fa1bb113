// Stand-in for the Unity engine, not the engine: time, input, screen, drawing, sound, animation
// and the attributes that the game's scripts call. Drawing is recorded, and sound is timed and
// not heard.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>
    /// The host sets the axes and presses; a press lasts one frame.
    /// </summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<int> mouseButtons = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static Vector3? pointer;

        /// <summary>
        /// An axis that was never set reads 0 here; Unity throws an ArgumentException for an axis
        /// missing from its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0f;
        public static bool GetMouseButtonDown(int button) => mouseButtons.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

        /// <summary>
        /// The screen centre unless set.
        /// </summary>
        public static Vector3 mousePosition
        {
            // Unity reports where the real pointer is; here the position is only what the host
            // last set.
            get => pointer ?? new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            set => pointer = value;
        }

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
        public static void PressMouseButton(int button) => mouseButtons.Add(button);
        public static void PressKey(KeyCode key) => keys.Add(key);

        internal static void EndFrame()
        {
            mouseButtons.Clear();
            keys.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            axes.Clear();
            pointer = null;
        }
    }

    public enum KeyCode { Escape }
    public enum Space { World }
    public enum CursorLockMode { None, Locked }

    public static class Screen
    {
        /// <summary>
        /// Writable fields, 1920 by 1080 until changed; Unity's report the actual screen or window.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static bool quitRequested;

        /// <summary>
        /// Only records the request; Unity closes the running player.
        /// </summary>
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class Texture : Object { }

    public static class Resources
    {
        /// <summary>
        /// A texture for Resources/path.png shipped beside the game; null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            // Unity loads any asset type built from a Resources folder; this stub only looks for a
            // PNG in a Resources folder beside the program and returns an empty texture named by
            // the path.
            return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture { name = path } : null;
        }
    }

    public static class GUI
    {
        /// <summary>
        /// What OnGUI drew in the last frame.
        /// </summary>
        public static readonly List<(Rect rect, Texture texture)> drawn = new List<(Rect, Texture)>();

        public static void DrawTexture(Rect position, Texture image)
        {
            if (image == null) { throw new ArgumentNullException(nameof(image)); }
            drawn.Add((position, image));
        }
    }

    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        /// <summary>
        /// A trigger stays true here until SetBool clears it, as no state machine consumes it the
        /// way Unity's does.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float startedAt = float.NegativeInfinity;

        public bool isPlaying => clip != null && Time.time < startedAt + clip.length;

        public void Play() => startedAt = Time.time;
    }

    public class CanvasGroup : Component
    {
        float value = 1f;

        public float alpha
        {
            get => value;
            set => this.value = Math.Clamp(value, 0f, 1f);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForEndOfFrame { }

    public class AsyncOperation
    {
        public event Action<AsyncOperation> completed;

        internal void Complete()
        {
            completed?.Invoke(this);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke() => listeners.ForEach(call => call());
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// Empty placeholder, so that the namespace the game names exists.
    /// </summary>
    public static class Placeholder { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// Scenes are names only: no scene file exists and loading one creates no objects. Single
    /// replaces the loaded list, Additive adds to it, and the first scene loaded is active.
    /// </summary>
    public static class SceneManager
    {
        static readonly List<string> loaded = new List<string>();
        static readonly List<Action> loading = new List<Action>();
        static string active;

        public static int sceneCount => loaded.Count;

        public static Scene GetSceneAt(int index) => new Scene { name = loaded[index] };

        /// <summary>
        /// The scene list changes at once; Unity finishes a LoadScene call in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Single) { loaded.Clear(); }
            loaded.Add(sceneName);
            KeepActiveLoaded();
        }

        /// <summary>
        /// The scene is loaded at the start of the next frame, and then the operation completes.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            AsyncOperation operation = new AsyncOperation();
            loading.Add(() => { LoadScene(sceneName, mode); operation.Complete(); });
            return operation;
        }

        internal static void FinishLoads()
        {
            List<Action> finished = new List<Action>(loading);
            loading.Clear();
            finished.ForEach(load => load());
        }

        public static void UnloadScene(string sceneName)
        {
            loaded.Remove(sceneName);
            KeepActiveLoaded();
        }

        public static Scene GetActiveScene() => new Scene { name = active };

        public static Scene GetSceneByName(string name) => loaded.Contains(name) ? new Scene { name = name } : default;

        public static bool SetActiveScene(Scene scene)
        {
            if (!loaded.Contains(scene.name)) { return false; }
            active = scene.name;
            return true;
        }

        static void KeepActiveLoaded()
        {
            if (!loaded.Contains(active)) { active = loaded.Count > 0 ? loaded[0] : null; }
        }

        internal static void Reset()
        {
            loaded.Clear();
            loading.Clear();
            active = null;
        }
    }
}
