/*
 * Gives each MonoBehaviour type T one shared instance, found in the scene on first access or else
 * created, and renames its GameObject to T's type name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


namespace Telretor
{
    public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T m_instance = null;
        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    //하이러키에서 찾아서 넣음
                    m_instance = (T)FindObjectOfType(typeof(T));
                    // With no T in the scene, a new GameObject is built; the name given here may
                    // be replaced by the renaming in Awake, Start, Update and Reset.
                    if (m_instance == null)
                    {
                        GameObject obj = new GameObject();
                        obj.name = "[@" + typeof(T).Name + "]";
                        m_instance = obj.AddComponent<T>();
                    }
                }
                return m_instance;
            }
        }
        /// <summary>
        /// Unlike Instance, this only checks the cached field and never searches or creates an
        /// object.
        /// </summary>
        public static bool IsInstanceValid()
        {
            return (m_instance != null);
        }

        void Awake()
        {
            gameObject.name = typeof(T).Name;
        }

        void Start()
        {
            gameObject.name = typeof(T).Name;
        }

        void Update()
        {
            gameObject.name = typeof(T).Name;
        }

        void Reset()
        {
            gameObject.name = typeof(T).Name;
        }

    }

}
