/*
 * Slides or fades an NGUI widget against one side or corner of the screen. PlaceToSide reparents
 * the object under a per-side container and snaps it to a shown or hidden position. MoveIn and
 * MoveOut then tween the local position between those two points, and both points come from the
 * widget's current bounds, the chosen side and offset. FadeIn and FadeOut tween the UIWidget alpha
 * instead. Every animation reports its end through an EventKeepSideWidget callback that receives
 * this widget.
 */
using UnityEngine;
using DG.Tweening;

public class KeepSideWidget : MonoBehaviour
{
    public delegate void EventKeepSideWidget(KeepSideWidget sender);
    /// <summary>
    /// When set, Start places the widget at its hidden position for the side set in the inspector.
    /// </summary>
    public bool autoPlaceMove = false;
    public UIAnchor.Side side = UIAnchor.Side.Center;
    public Vector2 offset = Vector2.zero;

    void Start()
    {
        if (autoPlaceMove)
        {
            PlaceToSide(side);
        }
    }

    public void PlaceToSide(UIAnchor.Side side, bool isShowed = false)
    {
        // The field is set first because both position helpers read the field, not this parameter.
        this.side = side;
        // The container is looked up by name, so Side.Left looks for "UI Root/Screen_Left".
        WJUtils.AddChild(GameObject.Find("UI Root/Screen_" + side.ToString()), this.gameObject, true);
        this.gameObject.transform.localPosition = isShowed ? CalcShowLocalPosition() : CalcHideLocalPosition();
    }

    public void MoveIn(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null, float delay = 0f)
    {
        // Killing tweens on the transform first stops a running MoveIn or MoveOut from fighting
        // this one over localPosition.
        this.gameObject.transform.DOKill();
        // The target is computed once here, so bounds that change during the tween do not move its
        // end point.
        this.gameObject.transform.DOLocalMove(CalcShowLocalPosition(), duration).SetEase(ease).OnComplete(() =>
        {
            if (callback != null)
            {
                callback(this);
            }
        }).SetDelay(delay);
    }

    public void MoveOut(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null, float delay = 0f)
    {
        this.gameObject.transform.DOKill();
        this.gameObject.transform.DOLocalMove(CalcHideLocalPosition(), duration).SetEase(ease).OnComplete(() =>
        {
            if (callback != null)
            {
                callback(this);
            }
        }).SetDelay(delay);
    }

    public void FadeIn(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null)
    {
        var widget = this.gameObject.GetComponent<UIWidget>();
        DOTween.Kill(widget);
        // The fade starts from the current alpha, so a fade that was interrupted partway continues
        // from there rather than jumping.
        DOTween.To(() => widget.alpha, (t) =>
        {
            widget.alpha = t;
        }, 1, duration).SetEase(ease).OnComplete(() =>
        {
            if (callback != null)
            {
                callback(this);
            }
        });
    }

    public void FadeOut(float duration = 0.3f, Ease ease = Ease.InOutSine, EventKeepSideWidget callback = null)
    {
        var widget = this.gameObject.GetComponent<UIWidget>();
        DOTween.Kill(widget);
        DOTween.To(() => widget.alpha, (t) =>
        {
            widget.alpha = t;
        }, 0, duration).SetEase(ease).OnComplete(() =>
        {
            if (callback != null)
            {
                callback(this);
            }
        });
    }
    protected virtual Vector2 CalcShowLocalPosition()
    {
        // Bounds are measured relative to this transform, so subtracting their center puts the
        // widget's visual center on the container's origin, and adding extents then pushes one
        // edge onto it. For Bottom with center (0,10) and extents (50,20), (0,-10)+(0,20) gives
        // (0,10), which places the bottom edge at 10+10-20 = 0, flush with the origin.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(this.gameObject.transform);
        Vector2 pos = Vector2.zero;

        switch (side)
        {
            case UIAnchor.Side.Bottom:
                pos = -b.center + new Vector3(0, b.extents.y, 0);
                break;
            case UIAnchor.Side.BottomLeft:
                pos = -b.center + new Vector3(b.extents.x, b.extents.y, 0);
                break;
            case UIAnchor.Side.BottomRight:
                pos = -b.center + new Vector3(-b.extents.x, b.extents.y, 0);
                break;
            case UIAnchor.Side.Center:
                // Center has the same shown and hidden position, so MoveIn and MoveOut do not move
                // a centered widget.
                pos = -b.center;
                break;
            case UIAnchor.Side.Left:
                pos = -b.center + new Vector3(b.extents.x, 0, 0);
                break;
            case UIAnchor.Side.Right:
                pos = -b.center + new Vector3(-b.extents.x, 0, 0);
                break;
            case UIAnchor.Side.TopLeft:
                pos = -b.center + new Vector3(b.extents.x, -b.extents.y, 0);
                break;
            case UIAnchor.Side.Top:
                pos = -b.center + new Vector3(0, -b.extents.y, 0);
                break;
            case UIAnchor.Side.TopRight:
                pos = -b.center + new Vector3(-b.extents.x, -b.extents.y, 0);
                break;
        }

        // The Vector3 sums convert to Vector2 on assignment, dropping z. Offset shifts both the
        // shown and hidden spots equally, so the slide distance stays the same.
        return pos + offset;
    }

    protected virtual Vector2 CalcHideLocalPosition()
    {
        // The hidden spot pushes the widget by its full size beyond the edge. For Bottom with
        // center (0,10) and extents (50,20) it gives (0,-30), so the top edge lands at -30+10+20 =
        // 0 and the widget lies just below the origin. Left and Right slide horizontally, while
        // the corner cases keep the x of the shown spot and slide only vertically.
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(this.gameObject.transform);
        Vector2 pos = Vector2.zero;

        switch (side)
        {
            case UIAnchor.Side.Bottom:
                pos = -b.center + new Vector3(0, -b.extents.y, 0);
                break;
            case UIAnchor.Side.BottomLeft:
                pos = -b.center + new Vector3(b.extents.x, -b.extents.y, 0);
                break;
            case UIAnchor.Side.BottomRight:
                pos = -b.center + new Vector3(-b.extents.x, -b.extents.y, 0);
                break;
            case UIAnchor.Side.Center:
                pos = -b.center;
                break;
            case UIAnchor.Side.Left:
                pos = -b.center + new Vector3(-b.extents.x, 0, 0);
                break;
            case UIAnchor.Side.Right:
                pos = -b.center + new Vector3(b.extents.x, 0, 0);
                break;
            case UIAnchor.Side.TopLeft:
                pos = -b.center + new Vector3(b.extents.x, b.extents.y, 0);
                break;
            case UIAnchor.Side.Top:
                pos = -b.center + new Vector3(0, b.extents.y, 0);
                break;
            case UIAnchor.Side.TopRight:
                pos = -b.center + new Vector3(-b.extents.x, b.extents.y, 0);
                break;
        }

        return pos + offset;
    }

}
