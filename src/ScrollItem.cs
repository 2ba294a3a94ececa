/*
 * Drives one entry of an NGUI scroll list. It fades status overlays (new, locked, free, level
 * limit, cost, selected) in and out according to CurState, and turns touches on its icon into
 * clicks or into dragging the icon out of the list. Setting CurState marks the object dirty, and
 * the OnDoRefresh override redraws the overlays. DragObject callbacks run through
 * OnIconTouchBegin, OnIconMoving and OnIconTouchEnd, which choose between click and drag-out,
 * re-parent the icon to the grandparent box root while dragging, and report collision points to
 * listeners. OnIconGoback puts the icon back into the list panel.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScrollItem : DirtyObject {
    #region public member
    //
	// 滑动关卡的状态
	//
	public enum State {
		/// <summary>
		/// Every value except Normal shows exactly one overlay in OnDoRefresh; Normal hides them
		/// all.
		/// </summary>
		Normal,
		Selected,
		New,
		LevelLimit,
		Locked,
		GetFree,
        Costed,
    }

	//
	// 板块碰撞到其他格子的事件
	//
    public delegate bool EventCollision(ScrollItem item, Vector3 collisionPos);
    /// <summary>
    /// Receives the icon's collision point on each move while dragged out; the bool-returning
    /// EventCollision is used at drag end, where its answer picks the branch in OnIconTouchEnd.
    /// </summary>
    public delegate void  EventMoving(ScrollItem item, Vector3 collisionPos);
	public delegate void EventNormal(ScrollItem item);
	//
	// 使用说明：temps.Add(ScrollItem.Generate(...));
	//
	public static ScrollItem Generate(string prefabPath, string dressKey, 
        Transform parent, Vector3 localPos, Vector2 dragValue) 
	{
        // Adding the component to an active instance runs Awake at once, before Template,
        // mDragValue and key are assigned here; Awake only looks up child nodes, and Start, which
        // reads Template, runs later.
        var go = WJUtils.InstantiatePrefab(prefabPath, parent.gameObject);
		go.transform.localPosition = localPos;
        var item = go.AddComponent<ScrollItem>();
		item.Template = ScrollItemTemplate.Tem(dressKey);
		item.mDragValue = dragValue;
		item.key = dressKey;
		return item;
	}

	public ScrollItemTemplate	Template;
	public int					index = -1;
	public string				key = string.Empty;
    public State CurState {
        get { return mCurState; }
        set {
            // Assigning the current value, or any value while isLockState is true, is ignored and
            // does not mark the item dirty.
            if(mCurState == value || isLockState) return;
            mCurState = value;
            Dirty();
        }
    }

	// 取得免费形象标记
	public string GetFreeKey {
		get {
			// Needs Template to be set; for example a template key of hat01 gives
			// ScrollItem_GetFree_hat01.
			return "ScrollItem_GetFree_" + Template.key;
		}
	}
    
    // 点击事件
	public event EventNormal OnTouchBegin;
	public event EventNormal OnTouchEnd;
	public event EventNormal OnDragOut;
	public event EventNormal OnClick;
	public event EventMoving OnMoving;
	public event EventCollision OnMoveEnd;
	public event EventNormal OnReturnBack;
	public event EventNormal OnSetAtlas;

    /// <summary>
    /// True once any moving callback has arrived since the last touch began; OnIconTouchEnd uses it
    /// to tell a tap from a drag.
    /// </summary>
    public bool ItemIsMoved { get { return mIsMoved; } }
	#endregion
	#region protected member
	//
	// 监听拖动与按下事件
	//
    void Awake() {
        // The grandparent becomes the box root, which holds the icon and its panel while the icon
        // is dragged out; the item's own parent must carry the UIPanel that OnIconGoback returns
        // the icon to.
        mBoxsRoot = this.transform.parent.parent;
		mNew = WJUtils.FindComponent<UISprite>(gameObject, "New");
		mLock = WJUtils.FindComponent<UISprite>(gameObject, "Lock");
		mGetFree = WJUtils.FindComponent<UISprite>(gameObject, "GetFree");
		mIcon = WJUtils.FindComponent<UISprite>(gameObject, "Icon");
		mSelected = WJUtils.FindComponent<UISprite>(gameObject, "Selected");
		mLevelBox = WJUtils.FindComponent<UISprite>(gameObject, "Level");
		mLevelLab = WJUtils.FindComponent<UILabel>(gameObject, "LevelLab");
        mCostBox = WJUtils.FindComponent<UISprite>(gameObject, "Cost");
        mCostLab = WJUtils.FindComponent<UILabel>(gameObject, "CostLab");
        mIconClone = WJUtils.FindComponent<UISprite>(gameObject, "IconClone");
        mSelectedEffect = WJUtils.FindComponent<ParticleSystem>(mSelected.gameObject, "general_Iconcho");
		GameObject split = WJUtils.FindGameObjectByName(gameObject, "Split");
		if (split != null) {
			split.transform.parent = gameObject.transform.parent; // 把分割条调到广阔的父节点下
		}
        // The icon must carry a DragObject; its callbacks drive all click and drag handling below.
        DragObject di = mIcon.GetComponent<DragObject>();
		di.IsSmoothMove = true;
		di.OnTouchBegin += OnIconTouchBegin;
		di.OnMoving += OnIconMoving;
		di.OnTouchEnd += OnIconTouchEnd;
		di.OnGoBack += OnIconGoback;
		di.TouchIncreaseZorder = 0;
        // Recorded so CloneIcon can give clones the icon's starting depth.
        originDepth = mIcon.depth;
    }
	void Start () {
		// OnSetAtlas fires before the sprite name is set, so a listener can assign the icon atlas
		// first, and the clone then copies that atlas; listeners must subscribe before Start runs.
		if( OnSetAtlas != null) { OnSetAtlas(this); }
		mIcon.spriteName = Template.Icon;
        mIcon.MakePixelPerfect();
        if (mIconClone != null)
        {
            mIconClone.atlas = mIcon.atlas;
            mIconClone.spriteName = Template.Icon;
            mIconClone.MakePixelPerfect();
            mIconClone.alpha = 0;
        }
		// All overlays start invisible, and IsDirty forces a first refresh that fades in the ones
		// for the current state.
		mNew.alpha = 0;
		mLock.alpha = 0;
		mGetFree.alpha = 0;
		mSelected.alpha = 0;
		mLevelBox.alpha = 0;
		mLevelLab.alpha = 0;
        mCostBox.alpha = 0;
        IsDirty = true;
	}
	//
	// 显示某图
	//
	protected void ShowElement(UISprite element) {
		// Killing tweens whose id is the element stops a running fade in the other direction; the
		// new fade takes 0.3 seconds and is skipped when the sprite is already fully shown.
		DOTween.Kill(element);
		if (element.alpha != 1) {
            DOTween.To(() => element.alpha, (alpha) => element.alpha = alpha, 1, 0.3f).SetId(element);
		}
	}
	protected void HideElement(UISprite element) {
		DOTween.Kill(element);
		if (element.alpha != 0) {
            DOTween.To(() => element.alpha, (alpha) => element.alpha = alpha, 0, 0.3f).SetId(element);
		}
	}
	//
	// 刷新形象显示
	//
	protected override void OnDoRefresh ()
	{
		// Each case hides the overlays of the other states and shows its own; the selection
		// particle is active and playing only in Selected.
		switch (CurState) {
		case State.GetFree:
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mSelected);
			HideElement(mLevelBox);
            HideElement(mCostBox);
            mSelectedEffect.Stop();
            mSelectedEffect.gameObject.SetActive(false);
            ShowElement(mGetFree);
			break;
		case State.LevelLimit:
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mGetFree);
			HideElement(mSelected);
            HideElement(mCostBox);
            mSelectedEffect.Stop();
            mSelectedEffect.gameObject.SetActive(false);
			ShowElement(mLevelBox);
			// For example a LevelCondition of 5 shows Lv.5.
			mLevelLab.text = "Lv." + Template.LevelCondition;
			break;
		case State.Locked:
			HideElement(mNew);
			HideElement(mGetFree);
			HideElement(mSelected);
			HideElement(mLevelBox);
            HideElement(mCostBox);
            mSelectedEffect.Stop();
            mSelectedEffect.gameObject.SetActive(false);
            ShowElement(mLock);
			break;
		case State.New:
			HideElement(mLock);
			HideElement(mGetFree);
			HideElement(mSelected);
			HideElement(mLevelBox);
            HideElement(mCostBox);
            mSelectedEffect.Stop();
            mSelectedEffect.gameObject.SetActive(false);
            ShowElement(mNew);
			break;
		case State.Normal:
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mGetFree);
			HideElement(mSelected);
			HideElement(mLevelBox);
            HideElement(mCostBox);
            mSelectedEffect.Stop();
            mSelectedEffect.gameObject.SetActive(false);
            break;
		case State.Selected:
			HideElement(mLevelBox);
			HideElement(mNew);
			HideElement(mLock);
			HideElement(mGetFree);
            HideElement(mCostBox);
            mSelectedEffect.gameObject.SetActive(true);
            mSelectedEffect.Play();
			ShowElement(mSelected);
			break;
        case State.Costed:
            HideElement(mLevelBox);
            HideElement(mNew);
            HideElement(mLock);
            HideElement(mGetFree);
            HideElement(mSelected);
            mSelectedEffect.Stop();
            mSelectedEffect.gameObject.SetActive(false);
            ShowElement(mCostBox);
            mCostLab.text = Template.Costed.ToString();
            break;
        }
	}
	protected State				mCurState;
	protected Transform			mBoxsRoot;
	protected UISprite			mNew;
	protected UISprite			mLock;
	protected UISprite			mGetFree;
	public UISprite				mIcon;
    public UISprite             mIconClone;
	protected UISprite			mSelected;
	protected UISprite			mLevelBox;
	protected UILabel			mLevelLab;
    protected UISprite          mCostBox;
    protected UILabel           mCostLab;
    /// <summary>
    /// While true, CurState assignments are ignored.
    /// </summary>
    public bool                 isLockState = false;

    protected Vector2			mLastTouchPos = Vector2.zero;
	/// <summary>
	/// A non-zero x makes horizontal the drag axis in OnIconMoving; otherwise the y component is
	/// used.
	/// </summary>
	protected Vector2			mDragValue = Vector2.zero;
	/// <summary>
	/// Cross-axis limit, in the units returned by Pixel2Ngui, under which a move still counts as a
	/// tap or a drag-out.
	/// </summary>
	public float				moveMinDistance = 25f;
	protected bool				mIsMoved = false;
	/// <summary>
	/// Keeps OnClick from firing more than once per touch on a non-draggable item.
	/// </summary>
	protected bool				mIsClick = false;
    public ParticleSystem       mSelectedEffect;

    public bool canMultipleChoice = false;
    #endregion
    #region Offset and other
    //
    // 得到偏移量，ScrollItem存储的是裁剪后的矩形框，而IconTexture才是真正的原始图，并不是紧紧范围这个正方形
    // 根据Offset可以得出，正方形范围的包桉矩形框
    //
    /// <summary>
    /// 从Offset节点得到正方形的包桉矩形框的position
    /// </summary>
    protected Vector3 GetOffsetPos() {
        // Places the Offset child from the template's vector string and returns icon world
        // position minus offset world position; for example, icon at (0,0,0) and offset at
        // (0.1,-0.2,0) give (-0.1,0.2,0). Zero when the node or the string is missing.
        var result = Vector3.zero;
        var offset = WJUtils.FindGameObjectByName(mIcon.gameObject, "Offset");
        if (offset != null && Template.Offset != string.Empty) {
            offset.transform.localPosition = WJUtils.ParseVector3String(Template.Offset);
            result = mIcon.gameObject.transform.position - offset.transform.position;
        }
        return result;
    }
    protected Vector3 GetCollisionPos() {
        // Defaults to the icon's own world position when the Collision node or template string is
        // missing; otherwise the node is placed from the string and its world position is
        // returned.
        var result = mIcon.gameObject.transform.position;
        var offset = WJUtils.FindGameObjectByName(mIcon.gameObject, "Collision");
        if (offset != null && Template.Collision != string.Empty) {
            offset.transform.localPosition = WJUtils.ParseVector3String(Template.Collision);
            result = offset.transform.position;
        }
        return result;
    }
    #endregion
    #region Icon Event
    //
	// Item中的icon事件
	//
    protected bool OnIconTouchBegin(DragObject sender) {
		// Resets the per-touch flags and records the start point, so later moves measure total
		// displacement; dragging stays off until OnIconMoving decides on a drag-out.
		mIsMoved = false;
		mIsClick = false;
		mLastTouchPos = UICamera.currentTouch.pos;
		sender.CanDragMove = false;
        if (OnTouchBegin != null) {
            OnTouchBegin(this);
        }
        return false;
	}
	protected bool OnIconMoving(DragObject sender, Vector2 delta) {
		mIsMoved = true;
		float zValue = 0;
		float value = 0;
		float c = 0;
		// zValue is the total move along the drag axis since the touch began and c the move across
		// it; with mDragValue (1,0), a touch going from (100,50) to (160,60) gives the converted
		// 60 as zValue and 10 as c.
		if (mDragValue.x != 0) {
			zValue = WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.x - mLastTouchPos.x);
			value = mDragValue.x;
			c = Mathf.Abs(WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.y - mLastTouchPos.y));
		}  else {
			zValue = WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.y - mLastTouchPos.y);
			value = mDragValue.y;
			c = Mathf.Abs(WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.x - mLastTouchPos.x));
		}
		// Non-draggable template: a move with small cross motion that passes the CompareAbs check
		// against the drag value releases touch focus, restores the scale and fires OnClick once.
		if (!Template.CanDrag) {
			if (c < moveMinDistance && GameUtils.CompareAbs(zValue, value)) {
				sender.RemoveEventFocus();
				sender.gameObject.transform.localScale = sender.StartScale;
				if (!mIsClick && OnClick != null) {
					OnClick(this);
				}
				mIsClick = true;
			}
		} else {
			// Draggable template: the first qualifying move, with the looser cross limit of
			// moveMinDistance + 5, decides the drag-out; later moves have CanDragMove true and
			// fall to the else branch.
			if (!sender.CanDragMove && (c < moveMinDistance + 5) && GameUtils.CompareAbs(zValue, value)) {
                // Items in these states are not dragged out; the gesture becomes a click instead.
                if(mCurState == State.Locked ||
                    mCurState == State.GetFree ||
                    mCurState == State.LevelLimit ||
                    mCurState == State.Costed) {
                    sender.RemoveEventFocus();
                    sender.gameObject.transform.localScale = sender.StartScale;
                    if(OnClick != null) OnClick(this);
                } else {
                    //
                    // 取得偏移量
                    //
                    var offsetPos = GetOffsetPos();
                    // The icon leaves the list: it is re-parented to the box root, and the scroll
                    // view's drag is disabled and its press released so the list stops following
                    // the finger.
                    sender.transform.parent = mBoxsRoot;
                    sender.CanDragMove = true;
                    sender.GetComponent<UIDragScrollView>().enabled = false;
                    sender.GetComponent<UIDragScrollView>().scrollView.Press(false);
                    // The touch point is shifted by the offset, flattened to z 0 and converted
                    // into box-root local space before the icon is placed there.
                    var pos = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
                    pos = pos + (Vector3)offsetPos;
                    pos.z = 0;
                    pos = mBoxsRoot.worldToLocalMatrix.MultiplyPoint(pos);
                    sender.SetRealPos(pos);
                    if (Template.IconDrag != string.Empty && Template.IconDrag != mIcon.spriteName) {
                        mIcon.spriteName = Template.IconDrag;
                        mIcon.MakePixelPerfect();
                    }
                    // CollisionIcon holds a sprite name and a position string separated by '|';
                    // the child sprite is created on the first drag-out and only re-activated
                    // later, while OnIconGoback hides it.
                    if (Template.CollisionIcon != string.Empty) {
                        var tempIcon = WJUtils.FindGameObjectByName(mIcon.gameObject, "collisionIcon");
                        if (tempIcon == null) {
                            var collisionIcon = NGUITools.AddChild<UISprite>(mIcon.gameObject);
                            collisionIcon.depth = 2;
                            collisionIcon.name = "collisionIcon";
                            var arr = Template.CollisionIcon.Split('|');
                            collisionIcon.atlas = mIcon.atlas;
                            collisionIcon.spriteName = arr[0];
                            collisionIcon.transform.localPosition = WJUtils.ParseVector3String(arr[1]);
                            collisionIcon.MakePixelPerfect();
                        } else {
                            tempIcon.SetActive(true);
                        }
                    }
                    // The icon widget moves from the list panel to the box root's panel, which
                    // draws it from now on.
                    mIcon.panel.RemoveWidget(mIcon);
                    mIcon.panel = mBoxsRoot.GetComponent<UIPanel>();
                    mIcon.panel.AddWidget(mIcon);
                    if (OnDragOut != null) {
                        OnDragOut(this);
                    }
                }
                // True only on the move that decides the gesture.
                return true;
			} else {
				// After drag-out, each move reports the collision point to OnMoving.
				if (sender.CanDragMove && Template.CanDrag) { // 已经拖出
					if (OnMoving != null) {
						var pos = GetCollisionPos();
						OnMoving(this, pos);
					}
				}
			}
		}
		return false;
	}
	protected bool OnIconTouchEnd(DragObject sender) {
		// OnTouchEnd fires first; a touch without any move then counts as a click.
		if (OnTouchEnd != null) {
			OnTouchEnd(this);
		}
		if (!mIsMoved) { // 没有移动
			if (OnClick != null) {
				OnClick(this);
			}
		}  else {
			if (sender.CanDragMove) { // 已经拖出
				// The collider stays disabled until OnIconGoback turns it back on.
				sender.GetComponent<Collider>().enabled = false;
				sender.CanDragMove = false;
				sender.GetComponent<UIDragScrollView>().enabled = true;
				if (OnMoveEnd != null) {
					var pos = GetCollisionPos();
					// The listener's answer picks the ending: false puts the icon back under this
					// item; true stops its tweens, eases scale to 1 and rotation to zero over 0.3
					// seconds, and fires OnReturnBack. The answer is also returned to the
					// DragObject.
					var isChange = OnMoveEnd(this, pos);
					if (!isChange) {
						sender.transform.parent = this.transform;
					} else {
						if (!sender.IsSmoothMove) {
							DOTween.Complete(sender.gameObject.transform);
						}
						DOTween.Kill (sender.gameObject.transform);
						sender.GetComponent<Collider> ().enabled = false;
						sender.transform.DOScale (1, 0.3f);
						sender.transform.DORotateQuaternion (Quaternion.Euler (Vector3.zero), 0.3f);
						if (OnReturnBack != null) {
							OnReturnBack (this);
						}
					}
					return isChange;
				}
			}
		}
		// Clicks, and drops with no OnMoveEnd listener, return false.
		return false;
	}
	protected bool OnIconGoback(DragObject sender) {
		// Undoes the drag-out: collider back on, widget returned to the panel of this item's
		// parent, normal icon restored if the drag icon was swapped in, collision child hidden,
		// then OnReturnBack.
		sender.gameObject.GetComponent<Collider>().enabled = true;
		if (mIcon.panel != null) {
			mIcon.panel.RemoveWidget(mIcon);
		}
		mIcon.panel = this.transform.parent.GetComponent<UIPanel>();
		mIcon.panel.AddWidget(mIcon);
		if (Template.CanDrag && Template.Icon != mIcon.spriteName) {
			mIcon.spriteName = Template.Icon;
			mIcon.MakePixelPerfect();
		}
		if (Template.CollisionIcon != string.Empty) {
			var tempIcon = WJUtils.FindGameObjectByName(mIcon.gameObject, "collisionIcon");
			if (tempIcon != null) {
				tempIcon.SetActive(false);
			}
		}
		if (OnReturnBack != null) {
			OnReturnBack(this);
		}
		return false;
	}
    /// <summary>
    /// 克隆mIcon
    /// </summary>
    /// <param name="createEvent">克隆出的mIcon带有事件监听系统,克隆出的mIcon上的拖拽控制器的父对象已经被修改为当前对象的父对象</param>
    public UISprite CloneIcon(bool createEvent = false) {
        // The copy is made under this item and given the depth recorded in Awake.
        var result = CloneSprite(mIcon, gameObject);
        result.depth = originDepth;
        if (createEvent) {
            // 
            // 子节点Icon事件
            //
            var iconDragScrollView = result.gameObject.AddComponent<UIDragScrollView>();
            iconDragScrollView.scrollView = mIcon.GetComponent<UIDragScrollView>().scrollView;
            if (iconDragScrollView = mIcon.GetComponent<UIDragScrollView>()) {
                Destroy(iconDragScrollView);
            }
            // The clone is wired to the same icon handlers, with touch position and rotation
            // effects zeroed and dragging off.
            var dragObject = result.gameObject.AddComponent<DragObject>();
            dragObject.IsSmoothMove = true;
            dragObject.TouchEffectRotationBy = Vector3.zero;
            dragObject.TouchEffectPositionBy = Vector3.zero;
            dragObject.OnTouchBegin += OnIconTouchBegin;
            dragObject.OnMoving += OnIconMoving;
            dragObject.OnTouchEnd += OnIconTouchEnd;
            dragObject.OnGoBack += OnIconGoback;
            dragObject.TouchIncreaseZorder = 0;
            dragObject.CanDragMove = false;
            // The clone is registered with the parent's panel, grows from scale 0 to 1 over 0.3
            // seconds and replaces mIcon, so later events and OnIconGoback act on it.
            result.panel = transform.parent.GetComponent<UIPanel>();
            result.panel.AddWidget(result);
            result.transform.localScale = new Vector3(0, 0, 1);
            Tweener tweener = result.transform.DOScale(1, 0.3f);
            mIcon = result;
        }
        return result;
    }
    protected int originDepth;
    #endregion
    #region UISprite Clone
    protected UISprite CloneSprite(UISprite source, GameObject parent, bool cloneCollider = true, bool useSameName = true)
    {
        UISprite dest = null;
        // Without a parent the copy becomes a sibling of the source with the same local transform
        // and panel; with a parent it is created under that parent.
        if (!parent)
        {
            //
            // 设置到同一个父对象下
            //
            parent = source.parent.gameObject;
            dest = NGUITools.AddChild<UISprite>(parent);
            dest.transform.localPosition = source.transform.localPosition;
            dest.transform.localRotation = source.transform.localRotation;
            dest.transform.localScale = source.transform.localScale;
            if (source.panel)
            {
                dest.panel = source.panel;
                dest.panel.AddWidget(dest);
            }
        }
        else
        {
            //
            // 设置到另外一个父对象下
            //
            dest = NGUITools.AddChild<UISprite>(parent);
            AddChildToAnotherParent(dest.gameObject, parent, true, source.depth);
        }
        // Atlas, sprite, type, name, depth, enabled flag and size are copied in both cases; with
        // useSameName false, (Clone) is appended to the name.
        dest.atlas = source.atlas;
        dest.spriteName = source.spriteName;
        dest.type = source.type;
        dest.name = source.name;
        dest.depth = source.depth;
        dest.enabled = source.enabled;
        dest.SetDimensions(source.width, source.height);
        if (!useSameName)
        {
            dest.name = dest.name + "(Clone)";
        }
        //
        // 克隆碰撞器
        //
        if (cloneCollider && NGUITools.GetActive(dest))
        {
            var destCollider = dest.gameObject.AddComponent<BoxCollider>();
            var source2D = source.GetComponent<BoxCollider>();
            if (source2D)
            {
                dest.autoResizeBoxCollider = source.autoResizeBoxCollider;
                destCollider.center = source2D.center;
                destCollider.size = new Vector3(source2D.size.x, source2D.size.y, 0);
            }
            else
            {
                dest.autoResizeBoxCollider = true;
                if (destCollider != null) NGUITools.UpdateWidgetCollider(destCollider, true);
            }
        }
        return dest;
    }
    protected void AddChildToAnotherParent(GameObject node, GameObject parent, bool worldPosStay = true, int depth = 0)
    {
        // Nothing happens when the node is already under the parent.
        if (node.transform.parent != parent.transform)
        {
            var widget = node.GetComponent<UISprite>();
            UIPanel panel = null;
            if (widget)
            {
                //
                // 由于设置了新的父对象，原父对象的panel将不在控制当前嵌入到新父对象的widget显示
                //
                panel = parent.GetComponent<UIPanel>();
                if (!panel)
                    panel = parent.transform.GetComponent<UIWidget>().panel;
                if (panel)
                {
                    if (widget.panel)
                    {
                        widget.panel.RemoveWidget(widget);
                    }
                    widget.GetComponent<UIWidget>().panel = panel;
                    widget.panel.AddWidget(widget);
                }
                // The depth is set even when no panel was found.
                widget.depth = depth;
            }
            // With worldPosStay true, the default, the node keeps its world position.
            node.transform.SetParent(parent.transform, worldPosStay);
        }
    }
    #endregion
}
