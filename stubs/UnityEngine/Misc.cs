// Stand-in for Unity's WWW and for the namespaces the game imports without calling into them:
// UnityEngine.Networking, UnityEngine.SceneManagement, UnityEngine.Events (engine not available here).
namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url) { this.url = url; }
        public string url { get; }
    }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequest { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
