// Stand-in for the Unity engine (not the engine): animation, sound, camera, clock, input, saved
// settings, scenes and UI images, with the members src/ calls and read-backs for the host.
using System.Collections.Generic;

namespace UnityEngine
{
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

    /// <summary>Holds the parameters the scripts set; no clip is played.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetFloat(string name, float value)
        {
            values[name] = value;
        }

        /// <summary>A trigger reads back as a bool that is set.</summary>
        public void SetTrigger(string name)
        {
            values[name] = true;
        }

        public bool GetBool(string name)
        {
            return values.TryGetValue(name, out object v) && (bool)v;
        }

        public float GetFloat(string name)
        {
            return values.TryGetValue(name, out object v) ? (float)v : 0;
        }

        internal override void OnCopied()
        {
            values = new Dictionary<string, object>(values);
        }
    }

    /// <summary>Plays no sound; Play marks it as playing.</summary>
    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Camera : Behaviour
    {
        public float aspect = 16f / 9;

        /// <summary>The first active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
        }
    }

    public static class Application
    {
        /// <summary>Read-back for the host: Quit was called.</summary>
        public static bool quitCalled;
        /// <summary>Read-back for the host: the last address OpenURL was given.</summary>
        public static string openedURL;

        public static void Quit()
        {
            quitCalled = true;
        }

        public static void OpenURL(string url)
        {
            openedURL = url;
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
        /// <summary>Scaled seconds since the host's last Reset.</summary>
        public static float time;
    }

    public enum KeyCode
    {
        None = 0,
        Escape = 27,
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pending = new HashSet<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        internal static void FrameStarted()
        {
            down = pending;
            pending = new HashSet<KeyCode>();
        }
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int v) ? v : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    /// <summary>Draws nothing: there is no renderer.</summary>
    public static class Debug
    {
        public static void DrawLine(Vector3 start, Vector3 end, Color color)
        {
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public enum LoadSceneMode
    {
        Single,
    }

    public static class SceneManager
    {
        static Scene active;

        /// <summary>Raised after a load, for the host to build the objects the scene holds.</summary>
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>Destroys every scene object not kept by DontDestroyOnLoad, then makes sceneName active.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject g in GameObject.all.ToArray())
            {
                if (g.inScene && !g.kept && g.transform.parent == null)
                {
                    g.Remove();
                }
            }
            active = new Scene { name = sceneName };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        internal static void Reset()
        {
            active = default;
            sceneLoaded = null;
        }
    }
}
