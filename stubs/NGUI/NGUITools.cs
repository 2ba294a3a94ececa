// Stand-in for NGUI (Tasharen): NGUITools (children, parents, widget colliders) and NGUIMath (widget bounds from the widgets' sizes).
using UnityEngine;

public static class NGUITools
{
    public static GameObject AddChild(GameObject parent)
    {
        GameObject go = new GameObject();
        if (parent != null)
        {
            Place(go, parent);
        }
        return go;
    }

    // The prefab instantiated under parent, its local transform reset.
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Place(go, parent);
        }
        return go;
    }

    // A new child named after T (without NGUI's "UI" prefix) holding a T.
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = AddChild(parent);
        string name = typeof(T).Name;
        go.name = name.StartsWith("UI") ? name.Substring(2) : name;
        return go.AddComponent<T>();
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        if (go == null)
        {
            return null;
        }
        return FindInParents<T>(go.transform);
    }

    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.gameObject.GetComponent<T>();
            if (comp != null)
            {
                return comp;
            }
        }
        return null;
    }

    // Sizes the box to the widget on its object, or to the widgets under it.
    public static void UpdateWidgetCollider(BoxCollider box, bool considerInactive)
    {
        if (box == null)
        {
            return;
        }
        UIWidget w = box.gameObject.GetComponent<UIWidget>();
        if (w != null)
        {
            // The widget is taken as centred on its transform, as this stub has no pivot; NGUI
            // places the box from the widget's pivot.
            box.center = Vector3.zero;
            box.size = new Vector3(w.width, w.height, 0f);
        }
        else
        {
            // considerInactive is ignored here; NGUI passes it on to its bounds calculation so
            // inactive widgets can count, while here only enabled widgets ever do.
            Bounds b = NGUIMath.CalculateRelativeWidgetBounds(box.transform);
            box.center = b.center;
            box.size = new Vector3(b.extents.x * 2f, b.extents.y * 2f, 0f);
        }
    }

    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
        }
        box.isTrigger = true;
        UpdateWidgetCollider(box, false);
        return box;
    }

    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName, int depth = int.MaxValue)
    {
        if (depth == int.MaxValue)
        {
            depth = NextDepth(go);
        }
        UISprite sprite = AddChild<UISprite>(go);
        sprite.depth = depth;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    private static void Place(GameObject go, GameObject parent)
    {
        Transform t = go.transform;
        t.SetParent(parent.transform, false);
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        go.layer = parent.layer;
    }

    // One above the highest widget depth on go and under it.
    private static int NextDepth(GameObject go)
    {
        if (go == null)
        {
            return 0;
        }
        int depth = -1;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>())
        {
            depth = Mathf.Max(depth, w.depth);
        }
        return depth + 1;
    }
}

public static class NGUIMath
{
    // The bounds of the enabled widgets under trans (trans included), in trans's local space.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        Bounds bounds = new Bounds();
        if (trans == null)
        {
            return bounds;
        }
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget w in trans.GetComponentsInChildren<UIWidget>())
        {
            if (!w.enabled)
            {
                continue;
            }
            float hx = w.width * 0.5f;
            float hy = w.height * 0.5f;
            // The corners assume a centred widget; NGUI takes each widget's corners from its
            // pivot, so off-centre widgets give other bounds there.
            Vector3[] corners =
            {
                new Vector3(-hx, -hy, 0f), new Vector3(-hx, hy, 0f), new Vector3(hx, hy, 0f), new Vector3(hx, -hy, 0f),
            };
            foreach (Vector3 corner in corners)
            {
                Vector3 p = ToAncestor(corner, w.transform, trans);
                if (!any)
                {
                    min = p;
                    max = p;
                    any = true;
                }
                else
                {
                    min = new Vector3(System.Math.Min(min.x, p.x), System.Math.Min(min.y, p.y), System.Math.Min(min.z, p.z));
                    max = new Vector3(System.Math.Max(max.x, p.x), System.Math.Max(max.y, p.y), System.Math.Max(max.z, p.z));
                }
            }
        }
        if (any)
        {
            bounds.center = (min + max) * 0.5f;
            bounds.extents = (max - min) * 0.5f;
        }
        return bounds;
    }

    // A point in from's local space, carried up the hierarchy into ancestor's local space.
    private static Vector3 ToAncestor(Vector3 p, Transform from, Transform ancestor)
    {
        for (Transform t = from; t != null && t != ancestor; t = t.parent)
        {
            Vector3 s = t.localScale;
            p = t.localPosition + t.localRotation * new Vector3(p.x * s.x, p.y * s.y, p.z * s.z);
        }
        return p;
    }
}
