// Stand-in for NGUI (Tasharen): UIRoot, UIAnchor, UIAtlas and the UITweener components, kept plain (nothing moves or scales).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public float pixelSizeAdjustment
    {
        get { return 1f; }
    }
}

public class UIAnchor : MonoBehaviour
{
    public enum Side
    {
        BottomLeft,
        Left,
        TopLeft,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        Center,
    }

    public Side side = Side.Center;
    public Vector2 pixelOffset = Vector2.zero;
}

public class UIAtlas : MonoBehaviour
{
}

public abstract class UITweener : MonoBehaviour
{
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
}

public class TweenRotation : UITweener
{
}

public class TweenScale : UITweener
{
}
