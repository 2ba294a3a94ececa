/*
 * Runs one tray item. Start finds the child widgets, adds a DragObject to the Icon sprite and
 * forwards that object's touch, move, end and go-back callbacks as this class's own events. The
 * icon is lifted out of the tray only once the drag along the MDragValue axis passes the
 * CompareAbs test while the cross-axis drift stays small. Before that point, or when the
 * ScrollItemTemplate disallows dragging, the gesture counts as a click. On release, the OnMoveEnd
 * subscribers decide whether the drop hit, and go-back restores the template icons; MoveIn and
 * MoveOut slide the tray with KeepSideWidget and also switch colliders, the floating tween and the
 * looping finger hint, so Start must run before them.
 */
using DG.Tweening;
using Holoville.HOTween;
using System;
using UnityEngine;

public class PFTrayContainer : MonoBehaviour
{
    /// <summary>
    /// Cleared in OnIconTouchBegin and set by any moving callback. If it is still false in
    /// OnIconTouchEnd, the touch is treated as a click.
    /// </summary>
    public bool mIsMoved;
    /// <summary>
    /// In non-draggable mode this keeps OnClick from firing more than once per touch.
    /// OnIconTouchBegin resets it.
    /// </summary>
    protected bool mIsClick;
    protected GameObject mControlRoot;
    [HideInInspector]
    public GameObject mBgRoot;

    //Keep the fields of DragAndDropCode [Start]
    public bool mIsFinish;
    public GameObject mTargetFingerPosObj;
    [HideInInspector]
    public GameObject mFingerTip;
    /// <summary>
    /// Holds the screen position at touch begin, so OnIconMoving measures total travel from the
    /// start of the touch rather than per-frame deltas.
    /// </summary>
    protected Vector2 mLastTouchPos = Vector2.zero;
    /// <summary>
    /// A non-zero x selects the horizontal axis, and that component is the value passed to
    /// CompareAbs. With the default (-10, 0), horizontal travel is tested against -10.
    /// </summary>
    private Vector2 mDragValue = new Vector2(-10, 0);
    //Keep the fields of DragAndDropCode [End]

    private KeepSideWidget mSideWidget;
    [HideInInspector]
    public UISprite mIcon;
    [HideInInspector]
    public GameObject mShadow;
    protected int originDepth;
    [HideInInspector]
    public UISprite iconBack;
    [HideInInspector]
    public UISprite shadow;

    /// <summary>
    /// Compared, in NGUI units, against the cross-axis drift. The lift check allows 5 units more
    /// than the click check.
    /// </summary>
    public float moveMinDistance = 25; //判断拖拽方向的最小距离
    public int index = -1;
    public string key = string.Empty;
    /// <summary>
    /// Start replaces this with ScrollItemTemplate.Tem(key), so key has to be assigned before Start
    /// runs.
    /// </summary>
    protected ScrollItemTemplate Template = new ScrollItemTemplate();

    /// <summary>
    /// World position the finger returns to after each hint pass. It is re-read every time the hint
    /// is enabled.
    /// </summary>
    private Vector3 mFingerOriginPos = Vector3.zero;
    /// <summary>
    /// Icon size in the tray, captured in Start. OnIconGoback restores it because MakePixelPerfect
    /// during a lift can resize the sprite.
    /// </summary>
    protected Vector2 iconSize = Vector2.zero;
    /// <summary>
    /// Recorded when MoveIn completes. SetFloat bobs the tray around this y value.
    /// </summary>
    private Vector3 oldPosition = Vector3.zero;
    /// <summary>
    /// Rest local position of the icon for BrushJump. It is overwritten with fixed values when this
    /// object's name ends in 6 or 7.
    /// </summary>
    private Vector3 brushPos = Vector3.zero;

    #region 委托
    /// <summary>
    /// The bool returned here is the hit result used in OnIconTouchEnd. With several subscribers,
    /// C# returns only the last one's value.
    /// </summary>
    public delegate bool EventCollision(PFTrayContainer item, Vector3 collisionPos);
    public event PFTrayContainer.EventCollision OnMoveEnd;

    public delegate void EventMoving(PFTrayContainer item, Vector3 collisionPos);
    public event PFTrayContainer.EventMoving OnMoving;

    public delegate void EventNormal(PFTrayContainer item);
    public event PFTrayContainer.EventNormal OnTouchBegin;
    public event PFTrayContainer.EventNormal OnTouchEnd;
    public event PFTrayContainer.EventNormal OnDragOut;     //夹起的时候设置缩放
    public event PFTrayContainer.EventNormal OnClick;
    public event PFTrayContainer.EventNormal OnReturnBack;  //放回托盘的时候播放音效等表现
    #endregion

    #region 成员
    public Vector2 MDragValue
    {
        get
        {
            return mDragValue;
        }
        set
        {
            mDragValue = value;
        }
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        // Every later method depends on these name lookups, so the prefab needs ControlRoot,
        // BgRoot, Icon, iconBack, shadow and finger children.
        mControlRoot = WJUtils.FindGameObjectByName(gameObject, "ControlRoot");
        mBgRoot = WJUtils.FindGameObjectByName(gameObject, "BgRoot");
        mIsFinish = false;

        iconBack = WJUtils.FindComponent<UISprite>(mControlRoot, "iconBack");
        shadow = WJUtils.FindComponent<UISprite>(mControlRoot, "shadow");

        mSideWidget = gameObject.AddComponent<KeepSideWidget>();
        mSideWidget.PlaceToSide(UIAnchor.Side.BottomRight, false);

        mIcon = WJUtils.FindComponent<UISprite>(mControlRoot, "Icon");
        // Captured before any drag can change the sprite or its size.
        brushPos = mIcon.transform.localPosition;
        iconSize = mIcon.localSize;
        DragObject dragObject = mIcon.gameObject.AddComponent<DragObject>();
        dragObject.IsSmoothMove = true;
        dragObject.OnTouchBegin += OnIconTouchBegin;
        dragObject.OnMoving += OnIconMoving;
        dragObject.OnTouchEnd += OnIconTouchEnd;
        dragObject.OnGoBack += OnIconGoback;
        dragObject.TouchIncreaseZorder = 0;
        originDepth = mIcon.depth;

        // Hidden until the sequence built by SetFingerTipEnable(true) shows it.
        mFingerTip = WJUtils.FindGameObjectByName(mBgRoot, "finger");
        mFingerTip.SetActive(false);
        mFingerOriginPos = mFingerTip.transform.position;

        Template = ScrollItemTemplate.Tem(key);
    }

    //处理Drag OBject Manager中的拖拽事件
    #region Drag
    protected bool OnIconTouchBegin(DragObject sender)
    {
        // Resets the per-touch state. CanDragMove starts false so the icon stays in the tray until
        // OnIconMoving decides to lift it.
        mIsMoved = false;
        mIsClick = false;
        mLastTouchPos = UICamera.currentTouch.pos;
        sender.CanDragMove = false;
        if (OnTouchBegin != null)
        {
            OnTouchBegin(this);
        }
        return false;
    }


    protected bool OnIconMoving(DragObject sender, Vector2 delta)
    {
        mIsMoved = true;

        float tempV = 0;
        float tempMove = 0;
        float otherMove = 0;
        // Picks the drag axis. Example: with MDragValue (-10, 0) and a touch that moves from (100,
        // 200) to (70, 205) pixels, tempV is the NGUI conversion of -30, tempMove is -10 and
        // otherMove is the conversion of 5.
        if (MDragValue.x != 0)
        {
            tempV = WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.x - mLastTouchPos.x);
            tempMove = MDragValue.x;
            otherMove = Mathf.Abs(WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.y - mLastTouchPos.y));
        }
        else
        {
            tempV = WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.y - mLastTouchPos.y);
            tempMove = MDragValue.y;
            otherMove = Mathf.Abs(WJUtils.Pixel2Ngui(UICamera.currentTouch.pos.x - mLastTouchPos.x));
        }

        //只是单击
        if (!Template.CanDrag)
        {
            // When dragging is not allowed, a gesture that passes the same direction test drops
            // focus, restores StartScale and raises OnClick once. The method returns false in
            // every case.
            if (otherMove < moveMinDistance && GameUtils.CompareAbs(tempV, tempMove))
            {
                sender.RemoveEventFocus();
                sender.gameObject.transform.localScale = sender.StartScale;
                if (!mIsClick && OnClick != null)
                {
                    OnClick(this);
                }
                mIsClick = true;
            }
            return false;
        }

        // Only applies while the icon is not yet lifted, and it tolerates 5 more units of
        // cross-axis drift than the click test does.
        if (!sender.CanDragMove && otherMove < moveMinDistance + 5 && GameUtils.CompareAbs(tempV, tempMove))
        {
            // Adding the icon-minus-Offset vector to the touch point means that placing the icon
            // there puts the Offset child under the finger.
            Vector3 tempOffsetPos = GetOffsetPos();
            //从托盘中夹出移动
            sender.gameObject.transform.parent = gameObject.transform;
            sender.CanDragMove = true;


            Vector3 worldPos = UICamera.mainCamera.ScreenToWorldPoint(UICamera.currentTouch.pos);
            worldPos += tempOffsetPos;
            worldPos.z = 0;
            // z is flattened first, then the point is converted into this container's local space
            // for SetRealPos.
            worldPos = gameObject.transform.worldToLocalMatrix.MultiplyPoint(worldPos);

            sender.SetRealPos(worldPos);

            //设置拖拽中的图标
            if (Template.IconDrag != string.Empty && Template.IconDrag != mIcon.spriteName)
            {
                mIcon.spriteName = Template.IconDrag;
                mIcon.MakePixelPerfect();
            }

            //设置碰撞时候图标
            if (Template.CollisionIcon != string.Empty)
            {
                // The overlay is created on the first lift and only re-activated on later lifts.
                // OnIconGoback hides it again.
                GameObject tempCollision = WJUtils.FindGameObjectByName(mIcon.gameObject, "collisionIcon");
                if (tempCollision == null)
                {
                    UISprite collisionIcon = NGUITools.AddChild<UISprite>(mIcon.gameObject);
                    // Depth -1 here and 3 for the design overlay set the draw order of the two
                    // child sprites.
                    collisionIcon.depth = -1;
                    collisionIcon.name = "collisionIcon";
                    // The template string has the form "sprite|position": part 0 is the sprite
                    // name and part 1 is parsed as a Vector3, so both parts must be present.
                    string[] temp = Template.CollisionIcon.Split('|');
                    collisionIcon.atlas = WJUtils.FindComponent<UISprite>(gameObject, "iconBack").atlas;
                    collisionIcon.spriteName = temp[0];
                    collisionIcon.transform.localPosition = WJUtils.ParseVector3String(temp[1]);
                    collisionIcon.MakePixelPerfect();
                }
                else
                {
                    tempCollision.SetActive(true);
                }
            }
            //设置设计图
            if (Template.DesignIcon != string.Empty)
            {
                GameObject tempCollision = WJUtils.FindGameObjectByName(mIcon.gameObject, "designIcon");
                if (tempCollision == null)
                {
                    UISprite collisionIcon = NGUITools.AddChild<UISprite>(mIcon.gameObject);
                    collisionIcon.depth = 3;
                    collisionIcon.name = "designIcon";
                    string[] temp = Template.DesignIcon.Split('|');
                    collisionIcon.atlas = mIcon.atlas;
                    collisionIcon.spriteName = temp[0];
                    collisionIcon.transform.localPosition = WJUtils.ParseVector3String(temp[1]);
                    collisionIcon.MakePixelPerfect();
                }
                else
                {
                    tempCollision.SetActive(true);
                }
            }

            if (OnDragOut != null)
            {
                OnDragOut(this);
            }
            // Only this lift step returns true.
            return true;
        }
        else if (sender.CanDragMove && Template.CanDrag)
        {
            //移动
            if (OnMoving != null)
            {
                Vector3 temp = GetCollisionPos();
                OnMoving(this, temp);
            }
        }
        return false;
    }

    protected bool OnIconTouchEnd(DragObject sender)
    {
        if (OnTouchEnd != null)
        {
            OnTouchEnd(this);
        }

        // OnClick fires only if no moving callback ran. A non-draggable touch that already clicked
        // while moving therefore does not fire it a second time.
        if (!mIsMoved) // 点击
        {
            if (OnClick != null)
            {
                OnClick(this);
            }
        }
        else if (sender.CanDragMove)
        {

            // Disabled until OnIconGoback re-enables it, so the icon cannot be grabbed while it
            // settles.
            sender.GetComponent<Collider>().enabled = false;
            sender.CanDragMove = false;

            if (OnMoveEnd != null)
            {
                // The OnMoveEnd result is also this method's return value. With no subscriber,
                // execution falls through and returns false.
                bool retu = OnMoveEnd(this, GetCollisionPos());
                if (!retu) // 未命中
                {
                    sender.gameObject.transform.parent = this.transform;
                }
                else
                {
                    // On a hit, a non-smooth icon has its pending HOTween tweens completed before
                    // they are killed. The icon is then eased to scale 1 and zero rotation over
                    // 0.3 s, and OnReturnBack is raised here as well.
                    if (!sender.IsSmoothMove)
                    {
                        HOTween.Complete(sender.gameObject.transform);
                    }
                    HOTween.Kill(sender.gameObject.transform);
                    sender.GetComponent<Collider>().enabled = false;
                    sender.transform.DOScale(1, 0.3f);
                    sender.transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.3f);

                    if (OnReturnBack != null)
                    {
                        OnReturnBack(this);
                    }
                }
                return retu;
            }
        }
        return false;
    }

    protected bool OnIconGoback(DragObject sender)
    {
        // Re-enables the collider that OnIconTouchEnd turned off.
        sender.GetComponent<Collider>().enabled = true;
        //设置归位图标
        if (Template.CanDrag && Template.Icon != mIcon.spriteName && Template.Icon != string.Empty)
        {
            mIcon.spriteName = Template.Icon;
            if (iconSize != Vector2.zero)
            {
                mIcon.SetDimensions((int)iconSize.x, (int)iconSize.y);
            }
        }

        if (Template.CollisionIcon != string.Empty)
        {
            GameObject tempCollision = WJUtils.FindGameObjectByName(mIcon.gameObject, "collisionIcon");
            if (tempCollision != null)
            {
                tempCollision.SetActive(false);
            }
        }

        if (Template.DesignIcon != string.Empty)
        {
            GameObject tempCollision = WJUtils.FindGameObjectByName(mIcon.gameObject, "designIcon");
            if (tempCollision != null)
            {
                tempCollision.SetActive(false);
            }
        }

        if (OnReturnBack != null)
        {
            OnReturnBack(this);
        }
        return false;
    }

    /// <summary>
    /// Writes Template.Offset into the Offset child's local position on every call, then returns
    /// the world-space vector from that child to the icon. The result is zero when the child is
    /// missing or the string is empty.
    /// </summary>
    protected Vector3 GetOffsetPos()
    {
        Vector3 tempOffsetPos = Vector3.zero;
        GameObject tempOffset = WJUtils.FindGameObjectByName(mIcon.gameObject, "Offset");
        if (tempOffset != null && Template.Offset != string.Empty)
        {
            tempOffset.transform.localPosition = WJUtils.ParseVector3String(Template.Offset);
            tempOffsetPos = mIcon.gameObject.transform.position - tempOffset.transform.position;
        }
        return tempOffsetPos;
    }

    /// <summary>
    /// Works the same way with the Collision child. Without that child or string, it falls back to
    /// the icon's own world position.
    /// </summary>
    protected Vector3 GetCollisionPos()
    {
        Vector3 collisionPos = mIcon.gameObject.transform.position;
        GameObject tempCollision = WJUtils.FindGameObjectByName(mIcon.gameObject, "Collision");
        if (tempCollision != null && Template.Collision != string.Empty)
        {
            tempCollision.transform.localPosition = WJUtils.ParseVector3String(Template.Collision);
            collisionPos = tempCollision.transform.position;
        }
        return collisionPos;
    }

    /// <summary>
    /// Only direct children of ControlRoot that carry a DragObject are affected.
    /// </summary>
    public void SetColliderEnable(bool isEnable)
    {
        Transform tempTrans = mControlRoot.transform;
        foreach (Transform item in tempTrans)
        {
            DragObject temp = item.gameObject.GetComponent<DragObject>();
            if (temp != null)
            {
                temp.GetComponent<Collider>().enabled = isEnable;
            }
        }
    }
    #endregion

    #region 成员方法

    public void MoveIn(ED_Void callback = null, float delay = 0)
    {
        mIsFinish = false;

        // The sound is scheduled 1.5 s after this call, regardless of the delay argument.
        Schedule.scheduleOnce(gameObject, (time) =>
        {
            Common.PlaySoundEffect("Common:013");
        }, 1.5f);

        // Once the slide-in completes, the hint and colliders are enabled and the position is
        // recorded for SetFloat. Floating starts unless the name ends in 6 or 7, then the callback
        // runs.
        mSideWidget.MoveIn(0.8f, Ease.InOutBack, (sender) =>
        {
            SetFingerTipEnable(true);
            SetColliderEnable(true);
            oldPosition = transform.localPosition;
            if (!transform.name.EndsWith("6") && !transform.name.EndsWith("7"))
            {
                SetFloat(true);
            }
            if (callback != null)
            {
                callback();
            }
        }, delay);
    }

    public void MoveOut(ED_Void callback = null, float delay = 0)
    {
        // Input and floating are stopped before the slide-out starts.
        SetColliderEnable(false);
        SetFloat(false);
        mSideWidget.MoveOut(0.8f, Ease.InOutBack, (sender) =>
        {
            if (callback != null)
            {
                callback();
            }
        }, delay);
    }

    //Finger Tips
    public void SetFingerTipEnable(bool isEnable)
    {
        if (isEnable)
        {
            mFingerTip.SetActive(false);
            mFingerOriginPos = mFingerTip.transform.position;
            // The target object is projected through Camera.main to screen space, then back into
            // the UI camera's world, keeping the finger's own z.
            Vector3 targetPosition = Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);
            targetPosition = UICamera.mainCamera.ScreenToWorldPoint(targetPosition);
            targetPosition.z = mFingerOriginPos.z;

            // Kills any earlier hint found by the id set below, so repeated enables do not stack
            // sequences.
            DOTween.Kill(mFingerTip, false);
            Sequence tipScequence = DOTween.Sequence();
            // One loop takes 13.4 s: a 5 s wait, then three 2.5 s moves, each followed by a reset
            // to the origin and a 0.3 s pause. SetLoops(-1) repeats the 5 s wait as well.
            tipScequence.AppendInterval(5f);
            tipScequence.AppendCallback(delegate { mFingerTip.SetActive(true); });
            // Append returns the Sequence, so each SetEase call here sets the ease of the whole
            // sequence rather than of the single DOMove.
            tipScequence.Append(mFingerTip.transform.DOMove(targetPosition, 2.5f)).SetEase(Ease.InOutSine);
            tipScequence.AppendCallback(delegate { mFingerTip.SetActive(false); mFingerTip.transform.position = mFingerOriginPos; });
            tipScequence.AppendInterval(0.3f);
            tipScequence.AppendCallback(delegate { mFingerTip.SetActive(true); });
            tipScequence.Append(mFingerTip.transform.DOMove(targetPosition, 2.5f)).SetEase(Ease.InOutSine);
            tipScequence.AppendCallback(delegate { mFingerTip.SetActive(false); mFingerTip.transform.position = mFingerOriginPos; });
            tipScequence.AppendInterval(0.3f);
            tipScequence.AppendCallback(delegate { mFingerTip.SetActive(true); });
            tipScequence.Append(mFingerTip.transform.DOMove(targetPosition, 2.5f)).SetEase(Ease.InOutSine);
            tipScequence.AppendCallback(delegate { mFingerTip.SetActive(false); mFingerTip.transform.position = mFingerOriginPos; });
            tipScequence.AppendInterval(0.3f);
            tipScequence.SetLoops(-1);
            tipScequence.SetId(mFingerTip);
        }
        else
        {
            // Hides the finger, kills the hint by its id and puts the finger back at its origin.
            mFingerTip.SetActive(false);
            DOTween.Kill(mFingerTip, false);
            mFingerTip.transform.position = mFingerOriginPos;
        }
    }

    public void SetFloat(bool isFloat)
    {
        if (isFloat)
        {
            // Kills tweens on this transform first so floats do not stack. The tray then yoyos
            // forever between its current y and oldPosition.y + 35 over 1.2 s legs.
            DOTween.Kill(transform, false);
            transform.DOLocalMoveY(oldPosition.y + 35, 1.2f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            // Eases back to oldPosition.y over 0.3 s, then kills the tweens on this transform when
            // that tween completes.
            transform.DOLocalMoveY(oldPosition.y, 0.3f).OnComplete(() =>
            {
                DOTween.Kill(transform, false);
            });
        }
    }

    public void BrushJump(bool jump)
    {
        GameObject brush = mIcon.gameObject;
        // Kills tweens targeting the icon's transform. Tweens registered under the brush id are
        // only killed in the false branch.
        DOTween.Kill(brush.transform, false);
        Sequence jumpSequence = DOTween.Sequence();
        if (jump)
        {
            Debug.Log("BrushJump True");
            // Resets the icon to its rest position first. Names ending in 6 or 7 get fixed rest
            // positions, both here and in that reset.
            BrushJump(false);
            if (gameObject.name.EndsWith("6"))
            {
                brushPos = new Vector3(-60, -429, 0);
            }
            else if (gameObject.name.EndsWith("7"))
            {
                brushPos = new Vector3(-81.2f, -424.1f, 0);
            }

            // One 4.1 s loop: a single hop of 50, then two double hops that rise 50, dip to +20,
            // rise 50 again and land, with 0.5 s pauses between them. SetId lets BrushJump(false)
            // kill it by the brush object.
            jumpSequence.AppendInterval(0.5f);
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y + 50, 0.3f).SetEase(Ease.OutQuad));
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y, 0.3f).SetEase(Ease.InQuad));
            jumpSequence.AppendInterval(0.5f);
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y + 50, 0.3f).SetEase(Ease.OutQuad));
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y + 20, 0.2f).SetEase(Ease.InQuad));
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y + 50, 0.2f).SetEase(Ease.OutQuad));
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y, 0.3f).SetEase(Ease.InQuad));
            jumpSequence.AppendInterval(0.5f);
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y + 50, 0.3f).SetEase(Ease.OutQuad));
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y + 20, 0.2f).SetEase(Ease.InQuad));
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y + 50, 0.2f).SetEase(Ease.OutQuad));
            jumpSequence.Append(brush.transform.DOLocalMoveY(brushPos.y, 0.3f).SetEase(Ease.InQuad));
            jumpSequence.SetLoops(-1);
            jumpSequence.SetId(brush);
        }
        else
        {
            Debug.Log("BrushJump False");
            // Stops the jump loop by its id, clears the rotation and eases the icon back to
            // brushPos over 0.3 s.
            DOTween.Kill(brush, false);
            if (gameObject.name.EndsWith("6"))
            {
                brushPos = new Vector3(-60, -429, 0);
            }
            else if (gameObject.name.EndsWith("7"))
            {
                brushPos = new Vector3(-81.2f, -424.1f, 0);
            }
            brush.transform.localEulerAngles = Vector3.zero;
            brush.transform.DOLocalMove(brushPos, 0.3f);
        }
    }

    #endregion
}
