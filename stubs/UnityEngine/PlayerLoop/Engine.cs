// Stand-in for Unity's player loop; Engine is this stand-in's own host-facing class, not a Unity name (engine not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>Rethrow exceptions from game messages and coroutines instead of only logging them (Unity logs them).</summary>
        public static bool ThrowExceptions;
        /// <summary>Receives every Debug message; when null they go to standard error.</summary>
        public static Action<LogType, string> OnLog;
        /// <summary>Text shown by a component (TextMesh, and what other stand-ins add, e.g. TMPro), or null.</summary>
        public static readonly List<Func<Component, string>> TextProviders = new List<Func<Component, string>>
        {
            c => c is TextMesh m ? m.text : null
        };
        /// <summary>Network state the device reports: null = this machine's real state.</summary>
        public static bool? NetworkAvailable;
        /// <summary>Durations (ms) of the vibrations the game asked the phone for.</summary>
        public static readonly List<long> Vibrations = new List<long>();
        /// <summary>The intents the game started on the phone (action, type and extras), e.g. a share.</summary>
        public static readonly List<string> Activities = new List<string>();
        /// <summary>The static calls the game made to Java services, with what it gave them ("class method args").</summary>
        public static readonly List<string> JavaCalls = new List<string>();

        public static void Frame(float dt = 1f / 60f)
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.m_time += Time.deltaTime;
            Input.BeginFrame();
            Rigidbody.Step(Each<Rigidbody>(false));
            AudioSource.Step(Each<AudioSource>(true));
            List<MonoBehaviour> ready;
            while ((ready = Each<MonoBehaviour>(true).Where(b => !b.started).ToList()).Count > 0)
                foreach (var b in ready)
                    if (!b.started && b.isActiveAndEnabled)
                    {
                        b.started = true;
                        if (Send(b, "Start") is System.Collections.IEnumerator e) StartCoroutine(b, e);
                    }
            foreach (var b in Each<MonoBehaviour>(true)) if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            RunCoroutines();
            foreach (var b in Each<MonoBehaviour>(true)) if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            foreach (var cam in Each<Camera>(true))
                foreach (var b in cam.m_go.components.OfType<MonoBehaviour>().ToArray()) if (b.isActiveAndEnabled) Send(b, "OnPreCull");
            RunDestroyQueue();
            objects.RemoveAll(g => g.destroyed);
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Seconds(float s) => Frames(Math.Max(1, (int)Math.Ceiling(s * 60f - 1e-3f)));

        // Components of live objects in creation order; `enabled` also needs the object active and the behaviour enabled.
        static List<T> Each<T>(bool enabled) where T : Component =>
            objects.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<T>())
                .Where(c => !c.destroyed && (!enabled || !(c is Behaviour b) || b.isActiveAndEnabled)).ToList();

        public static void SetMouse(Vector3 position, bool pressed) => Input.Set(position, pressed);

        /// <summary>OnCollisionEnter on both objects, each with a Collision describing the other.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            SendAll(a, "OnCollisionEnter", new Collision(b));
            SendAll(b, "OnCollisionEnter", new Collision(a));
        }

        static void SendAll(GameObject go, string message, params object[] args)
        {
            if (Object.IsNull(go) || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) if (b.awoken && !b.destroyed) Send(b, message, args);
        }

        /// <summary>Press, release and click on the object, as the EventSystem does for a touch on it.</summary>
        public static bool Click(GameObject go)
        {
            if (Object.IsNull(go) || !go.activeInHierarchy) return false;
            var data = new PointerEventData(null);
            bool handled = Execute<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            handled |= Execute<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            handled |= Execute<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            return handled;
        }

        // Like ExecuteEvents.ExecuteHierarchy: the first object up the parents that has a handler gets the event.
        static bool Execute<T>(GameObject go, Action<T> call)
        {
            for (var t = go.m_transform; t != null; t = t.m_parent)
            {
                var handlers = t.m_go.components.Where(c => c is T && (!(c is Behaviour b) || b.isActiveAndEnabled)).Cast<T>().ToList();
                if (handlers.Count == 0) continue;
                foreach (var h in handlers)
                    try { call(h); }
                    catch (Exception e) { Debug.LogException(e); if (ThrowExceptions) throw; }
                return true;
            }
            return false;
        }

        /// <summary>The application goes to the background (true) or comes back (false).</summary>
        public static void ApplicationPause(bool paused)
        {
            var all = Each<MonoBehaviour>(false).Where(b => b.awoken).ToList();
            if (paused) foreach (var b in all) Send(b, "OnApplicationFocus", false);
            foreach (var b in all) Send(b, "OnApplicationPause", paused);
            if (!paused) foreach (var b in all) Send(b, "OnApplicationFocus", true);
            if (paused) PlayerPrefs.Save();
        }

        public static IEnumerable<GameObject> ActiveObjects() => objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList();

        /// <summary>Texts shown by the object's own components.</summary>
        public static IEnumerable<string> Texts(GameObject go) =>
            go.components.Where(c => !c.destroyed && (!(c is Behaviour b) || b.m_enabled))
                .SelectMany(c => TextProviders.Select(p => p(c))).Where(s => s != null).ToList();

        /// <summary>For tests: destroys every object at once and resets time, input and screen, so a new game can start.</summary>
        public static void Reset()
        {
            bool rethrow = ThrowExceptions;
            ThrowExceptions = false;
            try { foreach (var g in objects.Where(g => g.m_transform.m_parent == null).ToList()) DestroyNow(g); }
            finally { ThrowExceptions = rethrow; }
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            Resources.loaded.Clear();
            Time.frameCount = 0;
            Time.m_time = 0;
            Time.deltaTime = Time.unscaledDeltaTime = 0f;
            Time.timeScale = 1f;
            Input.Reset();
            Screen.width = 1080;
            Screen.height = 1920;
            NetworkAvailable = null;
            Vibrations.Clear();
            Activities.Clear();
            JavaCalls.Clear();
        }
    }
}
