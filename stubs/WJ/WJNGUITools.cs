// Stand-in for the maker's WJ framework: WJNGUITools, helpers over the NGUI stand-in.
using UnityEngine;

public static class WJNGUITools
{
    /// <summary>
    /// Lets a scroll view show that it scrolls. The NGUI stand-in has no scroll position to move
    /// (no panel clipping or drag amount), so there is nothing to do.
    /// </summary>
    public static void ScrollViewAutoScroll(UIScrollView scrollView, float duration, float delay = 0f)
    {
    }

    /// <summary>
    /// Scrolls to a fraction of the content. As above, the NGUI stand-in has no scroll position to move.
    /// </summary>
    public static void MoveScrollView(UIScrollView scrollView, float fraction, float duration)
    {
    }

    /// <summary>
    /// Fades the widgets under go to alpha 0 over duration seconds. The two flags' meaning is not known
    /// from the callers (DragObject passes false, true); they are not used.
    /// </summary>
    public static void FadeOutChildren(GameObject go, float duration, bool option1, bool option2)
    {
        UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
        float[] startAlphas = new float[widgets.Length];
        for (int i = 0; i < widgets.Length; i++)
        {
            startAlphas[i] = widgets[i].alpha;
        }
        float time = 0f;
        Schedule fade = null;
        fade = Schedule.schedule(go, (float dt) =>
        {
            time += dt;
            float k = duration > 0f ? Mathf.Clamp(1f - time / duration, 0f, 1f) : 0f;
            for (int i = 0; i < widgets.Length; i++)
            {
                if (widgets[i])
                {
                    widgets[i].alpha = startAlphas[i] * k;
                }
            }
            if (k <= 0f)
            {
                fade.Run = false;
            }
        });
    }

    /// <summary>
    /// A button under parent: an object named spriteName holding a child UISprite of that name, a box
    /// collider and a UIButton whose click calls target.methodName.
    /// </summary>
    public static GameObject AddButton(GameObject parent, UIAtlas atlas, string spriteName, int depth, MonoBehaviour target, string methodName)
    {
        GameObject go = NGUITools.AddChild(parent);
        go.name = spriteName;
        UISprite sprite = AddSprite(go, atlas, spriteName, depth);
        NGUITools.AddWidgetCollider(go);
        UIButton button = go.AddComponent<UIButton>();
        button.tweenTarget = sprite.gameObject;
        button.onClick.Add(new EventDelegate(target, methodName));
        return go;
    }

    /// <summary>A child sprite of parent, named after the sprite.</summary>
    public static UISprite AddSprite(GameObject parent, UIAtlas atlas, string spriteName, int depth)
    {
        UISprite sprite = NGUITools.AddSprite(parent, atlas, spriteName, depth);
        sprite.gameObject.name = spriteName;
        return sprite;
    }

    /// <summary>The UIRoot's GameObject in the scene, or null when there is none.</summary>
    public static GameObject GetActiveUIRootGameObject()
    {
        UIRoot root = Object.FindObjectOfType<UIRoot>();
        return root != null ? root.gameObject : null;
    }
}
