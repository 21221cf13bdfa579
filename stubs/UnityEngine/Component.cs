// Stand-in for Unity's UnityEngine.Component and Behaviour (engine not available here).
using System;

namespace UnityEngine
{
    /// <summary>
    /// Components forward to their GameObject through m_go; Behaviour adds the enabled flag with
    /// its OnEnable and OnDisable messages.
    /// </summary>
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_go;

        public GameObject gameObject => m_go;
        public Transform transform => m_go?.m_transform;
        public string tag { get => m_go.tag; set => m_go.tag = value; }
        public bool CompareTag(string tag) => m_go.CompareTag(tag);

        public T GetComponent<T>() => m_go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_go.GetComponentInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        [NonSerialized] internal bool awoken;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (awoken && !destroyed && m_go.activeInHierarchy) Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled => m_enabled && awoken && !destroyed && m_go.activeInHierarchy;
    }
}
