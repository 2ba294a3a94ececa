// Stand-in for the Unity engine (UnityEngine): rays, raycasts against the colliders' axis-aligned bounds, layers,
// colliders (a mesh collider added beside a MeshFilter takes the filter's mesh).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        private Vector3 m_Origin;
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }

        /// <summary>
        /// In this stub, direction is internal and read-only, unlike Unity, where Ray.direction is
        /// public and can be set (it normalizes the value).
        /// </summary>
        internal Vector3 direction { get { return m_Direction; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public struct LayerMask
    {
        // Unity's built-in layers plus the ones the game's project defines (seen in src).
        private static readonly string[] s_Names =
        {
            "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "",
            "Ground", "Eyes", "Face", "DragObjectCollider"
        };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName))
            {
                return -1;
            }
            return Array.IndexOf(s_Names, layerName);
        }

        public static string LayerToName(int layer)
        {
            return layer >= 0 && layer < s_Names.Length ? s_Names[layer] : string.Empty;
        }

        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (string n in layerNames)
            {
                int layer = NameToLayer(n);
                if (layer != -1)
                {
                    mask |= 1 << layer;
                }
            }
            return mask;
        }
    }

    public static class Physics
    {
        // Unity's default: every layer but "Ignore Raycast".
        private const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
        }

        // The nearest hit within maxDistance on the layers in layerMask.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float nearest = float.PositiveInfinity;
            foreach (KeyValuePair<float, RaycastHit> hit in Hits(ray, maxDistance, layerMask))
            {
                if (hit.Key < nearest)
                {
                    nearest = hit.Key;
                    hitInfo = hit.Value;
                }
            }
            return hitInfo.collider != null;
        }

        public static RaycastHit[] RaycastAll(Ray ray)
        {
            List<RaycastHit> all = new List<RaycastHit>();
            foreach (KeyValuePair<float, RaycastHit> hit in Hits(ray, float.PositiveInfinity, DefaultRaycastLayers))
            {
                all.Add(hit.Value);
            }
            return all.ToArray();
        }

        // Each enabled collider of an active object whose bounds the ray enters, with the distance to it.
        private static IEnumerable<KeyValuePair<float, RaycastHit>> Hits(Ray ray, float maxDistance, int layerMask)
        {
            foreach (GameObject go in Host.Objects)
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0)
                {
                    continue;
                }
                foreach (Collider c in go.GetComponents<Collider>())
                {
                    float distance;
                    Vector3 normal;
                    // Unlike Unity, a hit is tested against the collider's world axis-aligned
                    // bounds, not its shape, so a rotated box or a mesh is hit anywhere inside its
                    // enclosing box.
                    if (c.enabled && Enter(ray, c.bounds, out distance, out normal) && distance <= maxDistance)
                    {
                        RaycastHit hit = new RaycastHit { collider = c, point = ray.origin + ray.direction * distance, normal = normal };
                        yield return new KeyValuePair<float, RaycastHit>(distance, hit);
                    }
                }
            }
        }

        // Slab test: where the ray enters the box from outside (an empty box is never hit).
        private static bool Enter(Ray ray, Bounds b, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            float exit = float.PositiveInfinity;
            Vector3 min = b.min, max = b.max, o = ray.origin, d = ray.direction;
            if (b.extents == Vector3.zero)
            {
                return false;
            }
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z }, org = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z };
            int entryAxis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (dir[i] == 0f)
                {
                    if (org[i] < lo[i] || org[i] > hi[i])
                    {
                        return false;
                    }
                    continue;
                }
                float t0 = (lo[i] - org[i]) / dir[i], t1 = (hi[i] - org[i]) / dir[i];
                if (t0 > t1)
                {
                    float t = t0;
                    t0 = t1;
                    t1 = t;
                }
                if (t0 >= distance)
                {
                    distance = t0;
                    entryAxis = i;
                }
                exit = Math.Min(exit, t1);
            }
            if (entryAxis < 0 || distance > exit)
            {
                return false;
            }
            float[] n = new float[3];
            n[entryAxis] = dir[entryAxis] > 0f ? -1f : 1f;
            normal = new Vector3(n[0], n[1], n[2]);
            return true;
        }
    }

    /// <summary>
    /// An empty class in this stub: it has no mass, velocity or simulation, unlike Unity's
    /// Rigidbody.
    /// </summary>
    public sealed class Rigidbody : Component
    {
    }

    public class Collider : Component
    {
        private bool m_Enabled = true;

        public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
        public bool isTrigger { get; set; }

        // The world axis-aligned box around the local box, placed by the transform.
        public Bounds bounds
        {
            get
            {
                // Unity gives empty bounds for a disabled collider or an inactive object; this
                // stub computes the box whatever the enabled or active state.
                Transform t = transform;
                Vector3 half = CoreMath.Scale(LocalSize(), t.LossyScale()) * 0.5f;
                Quaternion r = t.rotation;
                Vector3 ex = r * new Vector3(half.x, 0f, 0f), ey = r * new Vector3(0f, half.y, 0f), ez = r * new Vector3(0f, 0f, half.z);
                Vector3 size = new Vector3(
                    Math.Abs(ex.x) + Math.Abs(ey.x) + Math.Abs(ez.x),
                    Math.Abs(ex.y) + Math.Abs(ey.y) + Math.Abs(ez.y),
                    Math.Abs(ex.z) + Math.Abs(ey.z) + Math.Abs(ez.z)) * 2f;
                return new Bounds(t.WorldPoint(LocalCenter()), size);
            }
        }

        internal virtual Vector3 LocalCenter()
        {
            return Vector3.zero;
        }

        internal virtual Vector3 LocalSize()
        {
            return Vector3.zero;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        internal override Vector3 LocalCenter()
        {
            return center;
        }

        internal override Vector3 LocalSize()
        {
            return size;
        }
    }

    // Its box is its mesh's bounds (none without a mesh). Added to an object with a MeshFilter, it starts with
    // the filter's mesh, as in Unity.
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }

        internal override void OnAdded()
        {
            MeshFilter filter = GetComponent<MeshFilter>();
            if (filter != null)
            {
                sharedMesh = filter.sharedMesh;
            }
        }

        internal override Vector3 LocalCenter()
        {
            return sharedMesh == null ? Vector3.zero : sharedMesh.bounds.center;
        }

        internal override Vector3 LocalSize()
        {
            return sharedMesh == null ? Vector3.zero : sharedMesh.bounds.extents * 2f;
        }
    }
}
