// Stand-in for the Unity engine (UnityEngine): GameObject, with its components, activation,
// SendMessage and Find over the loaded scenes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        // False for prefab assets (Resources.Load): not in any scene, no messages.
        internal bool inScene;
        internal bool dontDestroyOnLoad;
        private string m_Tag = "Untagged";
        private int m_Layer;

        public GameObject() : this("New Game Object", true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            components.Add(m_Transform);
            if (inScene)
            {
                Host.AddRoot(this);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer
        {
            get { return m_Layer; }
            // This stub keeps any int, while Unity accepts only layers 0 to 31 and logs an error
            // otherwise.
            set { m_Layer = value; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get { return inScene && !destroyed && !dying && ActiveChain(); }
        }

        public string tag
        {
            get { return m_Tag; }
            // This stub keeps any string, while Unity throws a UnityException when the tag is not
            // defined in the Tag Manager.
            set { m_Tag = value; }
        }

        // Every activeSelf from here to the root is true (prefab assets included).
        internal bool ActiveChain()
        {
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!t.m_GameObject.m_ActiveSelf)
                {
                    return false;
                }
            }
            return true;
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            m_ActiveSelf = value;
            Host.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type need in new Type[] { req.m_Type0, req.m_Type1 })
                {
                    if (need != null && !need.IsAbstract && GetComponentOfType(need) == null)
                    {
                        AddComponent(need);
                    }
                }
            }
            if (type == typeof(RectTransform))
            {
                return m_Transform.ToRectTransform();
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            components.Add(c);
            c.OnAdded();
            Host.Refresh(c);
            return c;
        }

        internal Component GetComponentOfType(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
            {
                if (c is T && !c.destroyed)
                {
                    list.Add((T)(object)c);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T[] all = CollectInChildren<T>(true);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return CollectInChildren<T>(false);
        }

        // Depth first from this object, skipping inactive objects (Unity's default).
        private T[] CollectInChildren<T>(bool firstOnly)
        {
            List<T> list = new List<T>();
            if (ActiveChain())
            {
                Collect(m_Transform, list, firstOnly);
            }
            return list.ToArray();
        }

        private static void Collect<T>(Transform t, List<T> list, bool firstOnly)
        {
            if (!t.m_GameObject.m_ActiveSelf || t.destroyed)
            {
                return;
            }
            foreach (Component c in t.m_GameObject.components)
            {
                if (c is T && !c.destroyed)
                {
                    list.Add((T)(object)c);
                    if (firstOnly)
                    {
                        return;
                    }
                }
            }
            foreach (Transform child in t.children.ToArray())
            {
                Collect(child, list, firstOnly);
                if (firstOnly && list.Count > 0)
                {
                    return;
                }
            }
        }

        public void SendMessage(string methodName, object value)
        {
            // SendMessage(name, SendMessageOptions.X) binds here in this stand-in: treat it as the options.
            if (value is SendMessageOptions)
            {
                SendMessage(methodName, null, (SendMessageOptions)value);
                return;
            }
            SendMessage(methodName, value, (SendMessageOptions)0);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
            {
                foreach (Component c in components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb != null && !mb.destroyed && CoreMessages.Call(mb, methodName, value, true))
                    {
                        received = true;
                    }
                }
            }
            if (!received && options != SendMessageOptions.DontRequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            if (name == null)
            {
                return null;
            }
            if (name.Contains("/"))
            {
                bool rootOnly = name.StartsWith("/");
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                string rest = slash < 0 ? null : path.Substring(slash + 1);
                foreach (GameObject go in Host.Objects)
                {
                    if (go.name != first || (rootOnly && go.m_Transform.m_Parent != null))
                    {
                        continue;
                    }
                    Transform t = rest == null ? go.m_Transform : go.m_Transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
                return null;
            }
            foreach (GameObject go in Host.Objects)
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
