// Stand-in for Unity's message dispatch (Awake, OnEnable, ... called by name) and object lifetime (engine not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>
        /// Game messages are found by name through reflection, cached by type, name and argument
        /// count, and invoked on components. Object lifetime runs through here as well: activation
        /// sends Awake, OnEnable or OnDisable down the active part of a tree. Destruction is queued
        /// and carried out at the end of the frame, sending OnDisable and OnDestroy before objects
        /// are marked destroyed. Find returns the live GameObjects and components of a type.
        /// </summary>
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<Object> destroyQueue = new List<Object>();

        // The most-derived method of that name, whatever its access; Invoke dispatches overrides.
        internal static MethodInfo FindMessage(Type type, string name, int argc)
        {
            if (methods.TryGetValue((type, name, argc), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
            {
                var found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && !x.IsGenericMethodDefinition).ToList();
                m = found.FirstOrDefault(x => x.GetParameters().Length == argc) ?? found.FirstOrDefault(x => x.GetParameters().Length == 0);
            }
            return methods[(type, name, argc)] = m;
        }

        internal static object Send(Component c, string name, params object[] args)
        {
            var m = FindMessage(c.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                if (ThrowExceptions) throw;
                return null;
            }
        }

        internal static void Awaken(Behaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
        }

        // go's activeInHierarchy just became `on` (or it is going away): Awake/OnEnable or OnDisable down the active part of its tree.
        internal static void Activate(GameObject go, bool on, bool dying = false)
        {
            foreach (var c in go.components.ToArray())
            {
                if (!dying && go.activeInHierarchy != on) return;
                if (!(c is Behaviour b) || b.destroyed) continue;
                if (on)
                {
                    if (!b.awoken) Awaken(b);
                    if (b.m_enabled && !b.destroyed && go.activeInHierarchy) Send(b, "OnEnable");
                }
                else
                {
                    if (b.awoken && b.m_enabled) Send(b, "OnDisable");
                    if (b is MonoBehaviour mb) StopCoroutines(mb);
                }
            }
            foreach (var child in go.m_transform.m_children.ToArray())
                if (child.m_go.m_active && !child.destroyed) Activate(child.m_go, on, dying);
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == typeof(Transform)) return go.m_transform;
            if (type == typeof(RectTransform)) return ToRectTransform(go);
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(r.m_Type0) == null) AddComponent(go, r.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_go = go;
            go.components.Add(c);
            if (c is Behaviour b && go.activeInHierarchy)
            {
                Awaken(b);
                if (b.m_enabled && !b.destroyed && go.activeInHierarchy) Send(b, "OnEnable");
            }
            return c;
        }

        // Unity turns the Transform into a RectTransform when a UI component needs one.
        static RectTransform ToRectTransform(GameObject go)
        {
            if (go.m_transform is RectTransform rt) return rt;
            var old = go.m_transform;
            rt = new RectTransform
            {
                m_go = go, m_localPosition = old.m_localPosition, m_localRotation = old.m_localRotation,
                m_localScale = old.m_localScale, m_parent = old.m_parent, m_children = old.m_children
            };
            if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = rt;
            foreach (var child in rt.m_children) child.m_parent = rt;
            go.components[go.components.IndexOf(old)] = rt;
            go.m_transform = rt;
            old.destroyed = true;
            return rt;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        static void RunDestroyQueue()
        {
            while (destroyQueue.Count > 0)
            {
                var due = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (var o in due) DestroyNow(o);
            }
        }

        static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj)) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) Activate(go, false, true);
                Kill(go);
                go.m_transform.m_parent?.m_children.Remove(go.m_transform);
                go.m_transform.m_parent = null;
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken)
                {
                    if (b.m_enabled && c.m_go.activeInHierarchy) Send(b, "OnDisable");
                    Send(b, "OnDestroy");
                }
                if (c is MonoBehaviour mb) StopCoroutines(mb);
                c.m_go.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            foreach (var c in go.components.ToArray())
            {
                if (c is Behaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
                if (c is MonoBehaviour mb) StopCoroutines(mb);
            }
            foreach (var child in go.m_transform.m_children.ToArray()) Kill(child.m_go);
            foreach (var c in go.components) c.destroyed = true;
            go.destroyed = true;
        }

        internal static Object[] Find(Type type, bool includeInactive)
        {
            IEnumerable<Object> all = objects.Where(g => !g.destroyed && (includeInactive || g.activeInHierarchy))
                .SelectMany(g => g.components.Where(c => !c.destroyed).Cast<Object>().Prepend(g));
            if (includeInactive) all = all.Concat(Resources.loaded.Values);
            var found = all.Where(type.IsInstanceOfType).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }
}
