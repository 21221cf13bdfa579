// Stand-in for Unity's UnityEngine.Object (engine not available here).
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity's fake null is built on a destroyed flag, and names, cloning, deferred destruction and
    /// lookups are handed to Engine; DontDestroyOnLoad does nothing here, whereas Unity keeps the
    /// object alive across scene loads.
    /// </summary>
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        internal string m_name = "";

        public string name
        {
            get => this is Component c && (object)c.m_go != null ? c.m_go.m_name : m_name;
            set { if (this is Component c && (object)c.m_go != null) c.m_go.m_name = value; else m_name = value ?? ""; }
        }

        public override string ToString() => IsNull(this) ? "null" : name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => base.GetHashCode();
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        // Unity's fake null: a destroyed object compares equal to null and tests false.
        internal static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent, false);

        // Deferred to the end of the frame, as in Unity.
        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.QueueDestroy(obj); }
        public static void DontDestroyOnLoad(Object target) { }

        public static Object FindObjectOfType(Type type) => Engine.Find(type, false).FirstOrDefault();
    }
}
