// Stand-in for Unity's UnityEngine.GameObject (engine not available here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A GameObject owns its components in a list headed by its Transform and registers itself in
    /// Engine.objects when made. A destroyed object counts as inactive, and lookups skip destroyed
    /// components. SetActive calls Engine.Activate only when activeInHierarchy actually flips.
    /// </summary>
    public sealed class GameObject : Object
    {
        [NonSerialized] internal Transform m_transform;
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        internal bool m_active = true;
        internal string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform)) { }

        internal GameObject(string name, Type transformType)
        {
            m_name = name ?? "";
            m_transform = (Transform)Activator.CreateInstance(transformType, true);
            m_transform.m_go = this;
            this.components.Add(m_transform);
            Engine.objects.Add(this);
        }

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_active;
        public bool activeInHierarchy
        {
            get
            {
                for (var t = m_transform; t != null; t = t.m_parent)
                    if (!t.m_go.m_active || t.m_go.destroyed) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (m_active == value) return;
            bool before = activeInHierarchy;
            m_active = value;
            if (before != activeInHierarchy) Engine.Activate(this, !before);
        }

        public string tag { get => m_tag; set => m_tag = value; }
        public bool CompareTag(string tag) => m_tag == tag;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Engine.AddComponent(this, type);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        // Depth first from this object, like Unity; inactive objects only when asked.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            var c = components.Where(x => !x.destroyed).OfType<T>().FirstOrDefault();
            if (c != null) return c;
            foreach (var child in m_transform.m_children)
                if ((c = child.m_go.GetComponentInChildren<T>(includeInactive)) != null) return c;
            return default;
        }
    }
}
