// Stand-in for the Unity engine (UnityEngine): Transform (a real parent/child hierarchy with
// local and world position, rotation and scale) and RectTransform.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Vector3 m_LocalPosition = new Vector3(0f, 0f, 0f);
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = new Vector3(1f, 1f, 1f);
        internal Transform m_Parent;
        internal List<Transform> children = new List<Transform>();

        internal Transform()
        {
        }

        public Vector3 position
        {
            get { return m_Parent == null ? m_LocalPosition : m_Parent.WorldPoint(m_LocalPosition); }
            set { m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        public Quaternion rotation
        {
            get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set { m_LocalRotation = m_Parent == null ? value : CoreMath.Inverse(m_Parent.rotation) * value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
            set { rotation = Quaternion.LookRotation(value); }
        }

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Matrix4x4 worldToLocalMatrix
        {
            get { return CoreMath.WorldToLocal(this); }
        }

        // Product of the local scales up to the root (rotation skew ignored).
        internal Vector3 LossyScale()
        {
            Vector3 s = m_LocalScale;
            for (Transform p = m_Parent; p != null; p = p.m_Parent)
            {
                s = CoreMath.Scale(s, p.m_LocalScale);
            }
            return s;
        }

        internal Vector3 WorldPoint(Vector3 local)
        {
            Vector3 p = m_LocalPosition + m_LocalRotation * CoreMath.Scale(local, m_LocalScale);
            return m_Parent == null ? p : m_Parent.WorldPoint(p);
        }

        internal Transform Root()
        {
            Transform t = this;
            while (t.m_Parent != null)
            {
                t = t.m_Parent;
            }
            return t;
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (parent == m_Parent)
            {
                return;
            }
            // A new parent inside this transform's own subtree is ignored without any message,
            // while Unity logs an error for it.
            for (Transform p = parent; p != null; p = p.m_Parent)
            {
                if (p == this)
                {
                    return;
                }
            }
            Vector3 pos = position;
            Quaternion rot = rotation;
            Vector3 scale = LossyScale();
            if (m_Parent != null)
            {
                m_Parent.children.Remove(this);
            }
            else
            {
                Host.RemoveRoot(m_GameObject);
            }
            m_Parent = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
            else if (m_GameObject.inScene)
            {
                Host.AddRoot(m_GameObject);
            }
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
                Vector3 ps = parent == null ? new Vector3(1f, 1f, 1f) : parent.LossyScale();
                m_LocalScale = CoreMath.Divide(scale, ps);
            }
            Host.RefreshTree(m_GameObject);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count)
            {
                // Unity throws UnityException with this message rather than
                // ArgumentOutOfRangeException.
                throw new ArgumentOutOfRangeException("index", "Transform child out of bounds");
            }
            return children[index];
        }

        public Transform Find(string n)
        {
            if (n == null)
            {
                return null;
            }
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (Transform child in t.children)
                {
                    if (child.m_GameObject.name == part)
                    {
                        next = child;
                        break;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                t = next;
            }
            return t;
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-12f)
            {
                rotation = Quaternion.LookRotation(dir);
            }
        }

        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 p = m_Parent == null ? position : m_Parent.InverseTransformPoint(position);
            return CoreMath.Divide(CoreMath.InverseRotate(m_LocalRotation, p - m_LocalPosition), m_LocalScale);
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void SetSiblingIndex(int index)
        {
            List<Transform> list = m_Parent != null ? m_Parent.children : null;
            if (list == null)
            {
                Host.SetRootIndex(m_GameObject, index);
                return;
            }
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray())
            {
                child.SetParent(null, true);
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Enumerates a copy of the child list, so reparenting children inside a foreach
            // neither skips nor repeats any, while Unity's enumerator walks the live children by
            // index.
            return children.ToArray().GetEnumerator();
        }

        // AddComponent<RectTransform>: the RectTransform takes the Transform's place, as in Unity.
        internal RectTransform ToRectTransform()
        {
            RectTransform rt = this as RectTransform;
            if (rt != null)
            {
                return rt;
            }
            rt = new RectTransform();
            rt.m_GameObject = m_GameObject;
            rt.m_LocalPosition = m_LocalPosition;
            rt.m_LocalRotation = m_LocalRotation;
            rt.m_LocalScale = m_LocalScale;
            rt.m_Parent = m_Parent;
            rt.children = children;
            children = new List<Transform>();
            if (m_Parent != null)
            {
                m_Parent.children[m_Parent.children.IndexOf(this)] = rt;
            }
            foreach (Transform child in rt.children)
            {
                child.m_Parent = rt;
            }
            m_GameObject.components[m_GameObject.components.IndexOf(this)] = rt;
            m_GameObject.m_Transform = rt;
            destroyed = true;
            return rt;
        }
    }

    public sealed class RectTransform : Transform
    {
        internal RectTransform()
        {
        }
    }
}
