// Stand-in for Unity's Object.Instantiate: clones a GameObject tree and copies fields as Unity serialization would (engine not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>
        /// Instantiate first builds a new tree of GameObjects and fresh component instances,
        /// recording each source-to-copy pair in a map. It then copies the selected fields of every
        /// component, so references inside the tree point at the copies while references outside it
        /// stay as they were. The list of copied fields is cached per type in this dictionary.
        /// </summary>
        static readonly Dictionary<Type, FieldInfo[]> copied = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? (original as Component)?.m_go;
            // Unity's Instantiate can also clone other Object kinds, such as ScriptableObjects or
            // materials; this stub throws for anything that is neither a GameObject nor a
            // Component.
            if (src == null) throw new NotSupportedException("Only GameObjects and components are cloned here, not " + original.GetType().Name + ".");
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(src, map);
            foreach (var pair in map)
                if (pair.Key is Component c) CopyFields(c, pair.Value, map);
            root.m_name = src.m_name + "(Clone)";
            var t = root.m_transform;
            if (parent != null)
            {
                t.m_parent = parent;
                parent.m_children.Add(t);
            }
            if (worldStays)
            {
                t.position = src.m_transform.position;
                t.rotation = src.m_transform.rotation;
            }
            if (root.activeInHierarchy) Activate(root, true);
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.m_name, src.m_transform.GetType())
            {
                m_active = src.m_active, m_tag = src.m_tag
            };
            map[src] = go;
            map[src.m_transform] = go.m_transform;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.m_go = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.m_transform.m_children)
            {
                if (child.destroyed) continue;
                var ct = CloneTree(child.m_go, map).m_transform;
                ct.m_parent = go.m_transform;
                go.m_transform.m_children.Add(ct);
            }
            return go;
        }

        // Fields Unity serializes: the engine's own (here: every field of the stand-ins), and in game code the public
        // or [SerializeField] ones of serializable types. Others keep the values their constructor gave them.
        static FieldInfo[] CopiedFields(Type type)
        {
            if (copied.TryGetValue(type, out var fields)) return fields;
            var list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly) continue;
                    if (t.Assembly == typeof(Object).Assembly ||
                        (f.IsPublic || f.IsDefined(typeof(SerializeField))) && Serializable(f.FieldType)) list.Add(f);
                }
            return copied[type] = list.ToArray();
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Assembly == typeof(object).Assembly || typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsInterface) return false;
            return t.Assembly == typeof(Object).Assembly || t.IsDefined(typeof(SerializableAttribute), false);
        }

        static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in CopiedFields(src.GetType())) f.SetValue(dst, CopyValue(f.GetValue(src), map, 0));
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var c) ? c : o;
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || depth > 10) return v;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) copy.Add(CopyValue(x, map, depth + 1));
                return copy;
            }
            if (!Serializable(t)) return v;
            // v is already a fresh box for structs; classes get a new instance.
            var dst = t.IsValueType ? v : t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            foreach (var f in CopiedFields(t)) f.SetValue(dst, CopyValue(f.GetValue(v), map, depth + 1));
            return dst;
        }
    }
}
