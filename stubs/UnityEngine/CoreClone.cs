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
        // arrays and lists are copied (with their elements remapped) rather than shared.
        private static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly)
                    {
                        continue;
                    }
                    object value = f.GetValue(c);
                    if (value == null)
                    {
                        continue;
                    }
                    object mapped;
                    if (map.TryGetValue(value, out mapped))
                    {
                        f.SetValue(c, mapped);
                    }
                    else if (value is Array)
                    {
                        Array arr = (Array)((Array)value).Clone();
                        if (arr.Rank == 1)
                        {
                            for (int i = 0; i < arr.Length; i++)
                            {
                                object e = arr.GetValue(i);
                                if (e != null && map.TryGetValue(e, out mapped))
                                {
                                    arr.SetValue(mapped, i);
                                }
                            }
                        }
                        f.SetValue(c, arr);
                    }
                    else if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
                    {
                        IList list = (IList)Activator.CreateInstance(value.GetType());
                        foreach (object e in (IList)value)
                        {
                            list.Add(e != null && map.TryGetValue(e, out mapped) ? mapped : e);
                        }
                        f.SetValue(c, list);
                    }
                }
            }
        }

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
