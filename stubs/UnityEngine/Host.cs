// Stand-in for the Unity engine (not the engine): the player's frame loop, coroutines and timed
// calls. Host is the stand-in's own entry point, for the example and the tests that play the
// engine's part; the game's scripts never call it.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float resumeAt;

        /// <summary>Runs the routine to its next yield; its own exception is logged and ends it.</summary>
        internal void Step()
        {
            bool more = false;
            try
            {
                more = routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Host.Log(owner, routine.GetType().Name, e);
            }
            if (!more)
            {
                Host.routines.Remove(this);
                return;
            }
            resumeAt = routine.Current is WaitForSeconds w ? Time.time + w.seconds : Time.time;
        }
    }

    public static class Host
    {
        internal sealed class Repeat
        {
            internal MonoBehaviour owner;
            internal MethodInfo method;
            internal float next;
            internal float rate;
        }

        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Repeat> invokes = new List<Repeat>();
        internal static readonly Dictionary<GameObject, float> destroyAt = new Dictionary<GameObject, float>();

        /// <summary>Makes an object that is not in the scene, to be copied with Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        /// <summary>The active objects in the scene, for the host to look at.</summary>
        public static IEnumerable<GameObject> Scene()
        {
            return GameObject.Live();
        }

        /// <summary>Runs one frame that lasts seconds of real time (scaled by Time.timeScale).</summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.FrameStarted();
            List<MonoBehaviour> live = Running().ToList();
            foreach (MonoBehaviour m in live.Where(m => !m.started))
            {
                if (IsRunning(m))
                {
                    m.started = true;
                    Call(m, "Start");
                }
            }
            foreach (MonoBehaviour m in live.Where(m => m.started))
            {
                if (IsRunning(m))
                {
                    Call(m, "Update");
                }
            }
            foreach (Coroutine r in routines.ToList())
            {
                if (routines.Contains(r) && Time.time >= r.resumeAt && IsRunning(r.owner))
                {
                    r.Step();
                }
            }
            foreach (Repeat r in invokes.ToList())
            {
                if (r.owner.destroyed)
                {
                    invokes.Remove(r);
                }
                else if (IsRunning(r.owner) && Time.time >= r.next)
                {
                    r.next = r.rate > 0 ? r.next + r.rate : Time.time;
                    Invoke(r.method, r.owner, null);
                }
            }
            foreach (var pair in destroyAt.Where(p => Time.time >= p.Value).ToList())
            {
                Object.Destroy(pair.Key);
            }
        }

        /// <summary>Runs frames of frame seconds each until seconds have passed.</summary>
        public static void Run(float seconds, float frame = 1f / 60)
        {
            for (int i = 0, n = (int)System.Math.Round(seconds / frame); i < n; i++)
            {
                Frame(frame);
            }
        }

        /// <summary>The key reads as pressed (GetKeyDown) in the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            Input.pending.Add(key);
        }

        /// <summary>Empties the scene and the clock, for a test that starts afresh. PlayerPrefs stay.</summary>
        public static void Reset()
        {
            foreach (GameObject g in GameObject.all.ToList())
            {
                g.destroyed = true;
            }
            GameObject.all.Clear();
            routines.Clear();
            invokes.Clear();
            destroyAt.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Input.pending.Clear();
            Input.FrameStarted();
            AudioListener.volume = 1;
            Application.quitCalled = false;
            Application.openedURL = null;
            SceneManager.Reset();
        }

        internal static MethodInfo FindMethod(System.Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        static IEnumerable<MonoBehaviour> Running()
        {
            return GameObject.Live().SelectMany(g => g.components).OfType<MonoBehaviour>();
        }

        static bool IsRunning(MonoBehaviour m)
        {
            return !m.destroyed && m.enabled && m.gameObject.IsLive;
        }

        internal static void Call(MonoBehaviour m, string name)
        {
            MethodInfo method = FindMethod(m.GetType(), name);
            if (method != null && method.GetParameters().Length == 0)
            {
                Invoke(method, m, null);
            }
        }

        /// <summary>Calls a script's method; as in Unity's player, its own exception is logged and the host goes on.</summary>
        internal static void Invoke(MethodInfo method, object target, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Log(target, method.Name, e.InnerException);
            }
        }

        /// <summary>Writes a script's exception to standard error: the script's type, the method and the message.</summary>
        internal static void Log(object script, string method, System.Exception e)
        {
            System.Console.Error.WriteLine(script.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message);
        }
    }
}
