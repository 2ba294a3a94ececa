// Stand-in for the Unity engine (UnityEngine): Object, the base of every engine object, with its
// "destroyed means null" equality, deferred Destroy, Instantiate and FindObjectOfType.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name = string.Empty;

        // Set once Destroy has taken effect: the object then compares equal to null.
        internal bool destroyed;

        // Set when Destroy has been asked for (the object goes at the end of the frame).
        internal bool destroyPending;

        // Set while Destroy is running (OnDisable/OnDestroy): the object already counts as inactive.
        internal bool dying;

        public string name
        {
            get
            {
                Component c = this as Component;
                return c != null && !ReferenceEquals(c.m_GameObject, null) ? c.m_GameObject.name : m_Name;
            }
            set
            {
                Component c = this as Component;
                if (c != null && !ReferenceEquals(c.m_GameObject, null))
                {
                    c.m_GameObject.name = value;
                    return;
                }
                m_Name = value;
            }
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            Host.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (!IsAlive(go))
            {
                return;
            }
            // For a child object, this stub marks the root of its hierarchy. Unity applies
            // DontDestroyOnLoad only to root GameObjects, or to components on them, and logs a
            // warning for a child.
            go.transform.Root().gameObject.dontDestroyOnLoad = true;
        }

        public static Object Instantiate(Object original)
        {
            if (!IsAlive(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject go = original as GameObject;
            if (go != null)
            {
                return CoreClone.CloneGameObject(go);
            }
            Component comp = original as Component;
            if (comp != null)
            {
                Dictionary<object, object> map;
                CoreClone.CloneGameObject(comp.gameObject, out map);
                return (Object)map[comp];
            }
            Object copy = original.CloneObject();
            copy.destroyed = false;
            copy.destroyPending = false;
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Instantiate((Object)original);
            Transform t = null;
            if (copy is GameObject)
            {
                t = ((GameObject)(Object)copy).transform;
            }
            else if (copy is Component)
            {
                t = ((Component)(Object)copy).transform;
            }
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Host.Objects)
            {
                if (typeof(T) == typeof(GameObject) || typeof(T) == typeof(Object))
                {
                    if (go.activeInHierarchy)
                    {
                        return (T)(Object)go;
                    }
                    continue;
                }
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    T found = c as T;
                    if (found != null && !c.destroyed)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        internal Object CloneObject()
        {
            return (Object)MemberwiseClone();
        }

        internal static bool IsAlive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        public static implicit operator bool(Object exists)
        {
            return IsAlive(exists);
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = !IsAlive(x);
            bool yNull = !IsAlive(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public enum SendMessageOptions
    {
        /// <summary>
        /// This stub declares only DontRequireReceiver. Unity's enum also has RequireReceiver, with
        /// value 0.
        /// </summary>
        DontRequireReceiver = 1
    }
}
