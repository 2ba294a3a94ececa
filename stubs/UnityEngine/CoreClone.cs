// Stand-in for the Unity engine (UnityEngine): the copy Object.Instantiate makes of a GameObject
// hierarchy, with references inside the copied hierarchy remapped to their copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class CoreClone
    {
        internal static GameObject CloneGameObject(GameObject original)
        {
            Dictionary<object, object> map;
            return CloneGameObject(original, out map);
        }

        internal static GameObject CloneGameObject(GameObject original, out Dictionary<object, object> map)
        {
            map = new Dictionary<object, object>(ReferenceComparer.Instance);
            List<Component> copies = new List<Component>();
            Transform src = original.m_Transform;
            GameObject root = CopyTree(original, null, map, copies);
            root.name = original.name + "(Clone)";
            root.m_Transform.m_LocalPosition = src.position;
            root.m_Transform.m_LocalRotation = src.rotation;
            foreach (Component c in copies)
            {
                Remap(c, map);
            }
            Host.AddRoot(root);
            Host.RefreshTree(root);
            return root;
        }

        private static GameObject CopyTree(GameObject go, Transform parent, Dictionary<object, object> map, List<Component> copies)
        {
            GameObject copy = (GameObject)go.CloneObject();
            ResetObject(copy);
            map[go] = copy;
            // The clone shares nothing mutable with the original.
            copy.components = new List<Component>();
            copy.inScene = true;
            copy.dontDestroyOnLoad = false;
            foreach (Component c in go.components)
            {
                if (c.destroyed)
                {
                    continue;
                }
                Component cc = (Component)c.CloneObject();
                ResetObject(cc);
                cc.m_GameObject = copy;
                cc.awoken = false;
                cc.live = false;
                cc.started = false;
                copy.components.Add(cc);
                map[c] = cc;
                if (c == go.m_Transform)
                {
                    Transform t = (Transform)cc;
                    copy.m_Transform = t;
                    t.m_Parent = parent;
                    t.children = new List<Transform>();
                    if (parent != null)
                    {
                        parent.children.Add(t);
                    }
                }
                else
                {
                    copies.Add(cc);
                }
            }
            foreach (Transform child in go.m_Transform.children)
            {
                CopyTree(child.m_GameObject, copy.m_Transform, map, copies);
            }
            return copy;
        }

        private static void ResetObject(Object o)
        {
            o.destroyed = false;
            o.destroyPending = false;
            o.dying = false;
        }

        // Fields of the copied component that point into the original hierarchy point to the copies;
        // arrays, lists and plain serializable objects (NGUI's EventDelegate) are copied, as Unity's
        // serialization does, rather than shared.
        private static void Remap(object c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                // Private fields without [SerializeField], and [NonSerialized] ones, are remapped
                // here too. Unity's Instantiate copies only serialized fields and leaves the rest
                // at their initial values.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly && c is Component)
                    {
                        continue;
                    }
                    object value = f.GetValue(c);
                    object copy = Copy(value, map);
                    if (!ReferenceEquals(copy, value))
                    {
                        f.SetValue(c, copy);
                    }
                }
            }
        }

        private static object Copy(object value, Dictionary<object, object> map)
        {
            object mapped;
            if (value == null)
            {
                return null;
            }
            if (map.TryGetValue(value, out mapped))
            {
                return mapped;
            }
            Type type = value.GetType();
            if (value is Array)
            {
                Array arr = (Array)((Array)value).Clone();
                if (arr.Rank == 1)
                {
                    for (int i = 0; i < arr.Length; i++)
                    {
                        arr.SetValue(Copy(arr.GetValue(i), map), i);
                    }
                }
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object e in (IList)value)
                {
                    list.Add(Copy(e, map));
                }
                return list;
            }
            if (type.IsClass && type.IsSerializable && !(value is Object) && !(value is Delegate)
                && (type.Namespace == null || !type.Namespace.StartsWith("System")))
            {
                object plain = s_MemberwiseClone.Invoke(value, null);
                map[value] = plain;
                Remap(plain, map);
                return plain;
            }
            return value;
        }

        private static readonly MethodInfo s_MemberwiseClone =
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private sealed class ReferenceComparer : IEqualityComparer<object>
        {
            internal static readonly ReferenceComparer Instance = new ReferenceComparer();

            public new bool Equals(object x, object y)
            {
                return ReferenceEquals(x, y);
            }

            public int GetHashCode(object obj)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(obj);
            }
        }
    }
}
