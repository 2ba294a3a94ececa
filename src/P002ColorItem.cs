/*
 * A palette entry with an icon sprite and a "Selected" highlight sprite whose look follows a
 * two-value state. Setting CurState to a new value calls the DirtyObject base's Dirty; the
 * OnDoRefresh override then swaps the icon to its "_a" variant and fades the highlight in or out.
 * Touches on the icon's DragObject are raised as begin, end and click events. A touch counts as a
 * click only if no move came between its begin and its end. Entries named "First" or "Last" get no
 * touch handlers.
 */
using UnityEngine;
using DG.Tweening;
//颜色盘的颜色item

public class P002ColorItem : DirtyObject
{

    //主体组件
    public enum State
    {
        Normal,         //默认状态
        Selected,       //选中状态
    }

    #region Delegate
    public delegate void EventNormal(P002ColorItem item);
    public delegate void EventMoving(P002ColorItem item, Vector3 collisionPos);
    public delegate void EventCollision(P002ColorItem item, Vector3 collisionPos);
    #endregion

    #region Event
    /// <summary>
    /// Touch事件
    /// </summary>
    public event EventNormal OnTouchBegin;
    public event EventNormal OnTouchEnd;
    public event EventMoving OnTouchMoving;
    public event EventNormal OnClick;
    public event EventNormal OnReturnBack;

    #endregion

    #region Field
    /// <summary>
    /// Writing this field directly skips Dirty, so the look is not refreshed; use CurState.
    /// </summary>
    public State mCurState;
    public string mDressKey;
    public string mIconName;
    protected UISprite mIcon = null;
    protected UISprite mSelected = null;
    public bool mIsMoved = false;
    public bool mIsClick = false;
    public int mHue = -1;
    /// <summary>
    /// Compared with the selected index in P002ColoredType.ResetItemState to pick which item shows
    /// as Selected.
    /// </summary>
    public int index = -1;
    public float mHueFactor = 0.75f;
    protected Vector3 mLastTouchPos = Vector3.zero;
    #endregion

    #region Property
    public State CurState
    {
        get
        {
            return mCurState;
        }
        set
        {
            // Assigning the same state does nothing, so the once-per-second refresh from the list
            // does not restart the highlight fade.
            if (mCurState != value)
            {
                mCurState = value;
                this.Dirty();
            }
        }
    }
    #endregion

    #region Constructor
    /// <summary>
    /// 工厂方法生成本控件
    /// </summary>
    /// <param name="prefabPath"></param>
    /// <param name="iconName"></param>
    /// <param name="_hue"></param>
    /// <param name="parent"></param>
    /// <param name="localPos"></param>
    public static P002ColorItem Generate(string prefabPath, string iconName, int _hue, Transform parent, Vector3 localPos)
    {
        P002ColorItem ret;
        GameObject itemObj = WJUtils.InstantiatePrefab(prefabPath, parent.gameObject);
        itemObj.transform.localPosition = localPos;
        // The object is inactive while the item is added, so Awake waits for SetActive(true) and
        // its First/Last check sees the name passed in.
        itemObj.SetActive(false);
        // Generate has already deactivated the object, so Awake runs only at the later
        // SetActive(true), after mIconName is set.
        ret = itemObj.AddComponent<P002ColorItem>();
        ret.mIconName = iconName;
        itemObj.SetActive(true);
        return ret;
    }
    #endregion
    #region Lifecycle
    void Awake()
    {
        this.mIcon = WJUtils.FindComponent<UISprite>(this.gameObject, "Icon");
        this.mSelected = WJUtils.FindComponent<UISprite>(this.gameObject, "Selected");
        // Items named "First" or "Last" are never subscribed, so touching them raises none of this
        // item's events.
        if (mIconName != "First" && mIconName != "Last")
        {
            // The Icon child must carry a DragObject, or the next line throws.
            DragObject dragSelf = this.mIcon.GetComponent<DragObject>();
            dragSelf.IsSmoothMove = true;
            dragSelf.OnTouchBegin += OnIconTouchBegin;
            dragSelf.OnMoving += OnIconMoving;
            dragSelf.OnTouchEnd += OnIconTouchEnd;
            dragSelf.TouchIncreaseZorder = 0;
        }
    }
    void Start()
    {
        // Start runs after Generate has set mIconName, so the sprite name is ready here; the
        // highlight is hidden at once, and IsDirty makes the current state's look get applied.
        this.mIcon.spriteName = mIconName;
        this.mIcon.MakePixelPerfect();
        this.mSelected.alpha = 0.0f;
        this.IsDirty = true;
    }
    #endregion

    #region Private/Protected Method
    /// <summary>
    /// 操作物体的渐现方法
    /// <param name="element"></param>
    /// </summary>
    protected void ShowElement(UISprite element)
    {
        // Each fade is created with SetId(element), so this DOKill stops any running fade on the
        // same sprite before a new one starts.
        element.DOKill(false);
        // If the sprite is already at the target alpha, no tween is made, e.g. when a Normal
        // item's hidden highlight is refreshed again.
        if (element.alpha != 1.0f)
        {
            DOTween.To(
                () => element.alpha,
                (alpha) => element.alpha = alpha,
                1.0f,
                0.3f
            ).SetId(element);
        }
    }

    /// <summary>
    /// 操作物体的渐隐方法
    /// <param name="element"></param>
    /// </summary>
    protected void HideElement(UISprite element)
    {
        element.DOKill(false);
        if (element.alpha != 0.0f)
        {
            DOTween.To(
                () => element.alpha,
                (alpha) => element.alpha = alpha,
                0.0f,
                0.3f
            ).SetId(element);
        }
    }


    protected override void OnDoRefresh()
    {
        switch (CurState)
        {
            case P002ColorItem.State.Normal:
                this.mIcon.spriteName = this.mIconName;
                this.HideElement(this.mSelected);
                break;
            case P002ColorItem.State.Selected:
                // The selected sprite is the icon name plus "_a", e.g. "dress_color03" becomes
                // "dress_color03_a".
                this.mIcon.spriteName = this.mIconName + "_a";
                this.ShowElement(this.mSelected);
                break;
        }

    }




    protected bool OnIconTouchBegin(DragObject sender)
    {
        // The flags and position are reset at each touch start, so a drag in one touch does not
        // carry over to the next.
        this.mIsMoved = false;
        this.mIsClick = false;
        this.mLastTouchPos = UICamera.currentTouch.pos;
        sender.CanDragMove = false;

        if (this.OnTouchBegin != null) this.OnTouchBegin(this);
        return false;
    }
    protected bool OnIconMoving(DragObject sender, Vector2 delta)
    {
        // Any moving callback between begin and end marks the touch as a drag, so its end raises
        // no click.
        this.mIsMoved = true;
        return false;
    }
    protected bool OnIconTouchEnd(DragObject sender)
    {
        // OnTouchEnd fires for every touch and comes before OnClick.
        if (this.OnTouchEnd != null) this.OnTouchEnd(this);

        if (!this.mIsMoved)
        {
            if (this.OnClick != null) this.OnClick(this);
        }
        return false;
    }
    protected bool OnIconGoBack(DragObject sender)
    {
        if (this.OnReturnBack != null) this.OnReturnBack(this);
        return false;
    }
    #endregion
}
