// Stand-in for the Unity engine, not Unity: only the members that src/ and the other stand-ins call,
// with the engine's part of a frame loop on a simulated clock (Engine.Play).
namespace UnityEngine
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Reflection;

    public class MonoBehaviour
    {
        public GameObject gameObject;

        public T GetComponent<T>()
        {
            return this.gameObject.GetComponent<T>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            Engine.Step(coroutine);
            return coroutine;
        }

        public void StopCoroutine(Coroutine coroutine)
        {
            coroutine.stopped = true;
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf { get; private set; } = true;
        List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
        }

        public T AddComponent<T>() where T : MonoBehaviour
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            this.components.Add(component);
            Engine.Call(component, "Awake");
            Engine.starting.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (MonoBehaviour component in this.components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>
        /// Only sets the flag; unlike Unity, deactivating here neither stops the object's
        /// coroutines nor stops its components from being called.
        /// </summary>
        public void SetActive(bool value)
        {
            this.activeSelf = value;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeAt;
        internal bool stopped;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's frame loop, which the host plays (not a Unity API).
    /// </summary>
    public static class Engine
    {
        static float time;
        internal static List<MonoBehaviour> starting = new List<MonoBehaviour>();
        static List<Coroutine> running = new List<Coroutine>();

        /// <summary>
        /// Plays frames of 0.02 s for the given seconds of game time, without waiting.
        /// </summary>
        public static void Play(float seconds)
        {
            float end = time + seconds;
            // Each frame only runs pending Start calls and due coroutines; unlike Unity, Update
            // and other per-frame messages are never called.
            while (time < end)
            {
                time += 0.02f;
                List<MonoBehaviour> starts = new List<MonoBehaviour>(starting);
                starting.Clear();
                foreach (MonoBehaviour component in starts)
                {
                    Call(component, "Start");
                }
                foreach (Coroutine coroutine in running.ToArray())
                {
                    if (time >= coroutine.resumeAt)
                    {
                        running.Remove(coroutine);
                        Step(coroutine);
                    }
                }
            }
        }

        internal static void Step(Coroutine coroutine)
        {
            if (coroutine.stopped || !coroutine.routine.MoveNext())
            {
                return;
            }
            // Only WaitForSeconds delays; any other yielded value, including a nested coroutine,
            // resumes on the next frame, whereas Unity waits for a nested routine to finish.
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.resumeAt = wait == null ? time : time + wait.seconds;
            running.Add(coroutine);
        }

        internal static void Call(object component, string method)
        {
            MethodInfo info = component.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                info.Invoke(component, null);
            }
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// What the device has stored; a test sets it.
        /// </summary>
        public static Dictionary<string, string> stored = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue)
        {
            string value;
            return stored.TryGetValue(key, out value) ? value : defaultValue;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class AndroidJavaObject
    {
    }

    /// <summary>
    /// A real HTTP GET, done when the constructor returns.
    /// </summary>
    public class WWW
    {
        static HttpClient client = new HttpClient();
        public string text = "";
        public string error;

        /// <summary>
        /// Blocks the caller until the whole response is read, unlike Unity's WWW, which downloads
        /// in the background while the coroutine that yields it waits.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                HttpResponseMessage response = client.GetAsync(url).Result;
                this.text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    this.error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                this.error = e.Message;
            }
        }
    }
}
