/*
 * Makes an object draggable through the NGUI touch messages OnPress, OnDragStart, OnDrag and
 * OnDragEnd; the object can be an NGUI widget under a UIRoot or a 3D object outside one. A press
 * records the touch ID and the current local transform, raises widget depth and plays a short
 * relative touch tween. Drags move the object by the scaled screen delta in 2D, or in 3D by the
 * movement of a ray hit on DragObjectCollider surfaces, optionally smoothed by short HOTween
 * tweens. Release calls GoBack, which tweens back to the saved transform and restores depth when
 * it finishes. mTouchID, mIsGoBackEnd and the saved start transform are the state these steps
 * share.
 */
using UnityEngine;
using DG.Tweening;
using Holoville.HOTween;

public class DragObject : MonoBehaviour
{
	
	#region public variables
	
	/// <summary>
	/// Relative offsets tweened onto position, rotation and scale on press; with the defaults a
	/// press grows scale by 0.1 per axis over 0.15 s, half of EffectDuration.
	/// </summary>
	public Vector3 TouchEffectPositionBy = new Vector3(0.0f, 0.0f, 0.0f);
	public Vector3 TouchEffectScaleBy = new Vector3(0.1f, 0.1f, 0.1f);
	public Vector3 TouchEffectRotationBy = new Vector3(0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Length in seconds of the GoBack and RemoveSelf tweens; the press effect uses half of it.
	/// </summary>
	public float EffectDuration = 0.3f;
	/// <summary>
	/// Added to the depth of every UIWidget in this hierarchy on press and subtracted when GoBack
	/// finishes; 0 turns depth changes off.
	/// </summary>
	public int TouchIncreaseZorder = 1;
    public bool CanDragMove = true; 
    public bool NoTouchEffect = false;
    public DG.Tweening.Ease  TouchEffectEaseType = Ease.Linear;
    public int Tag = 0;
    /// <summary>
    /// When true, drags tween toward a target accumulated in mRealPosition instead of moving the
    /// transform directly.
    /// </summary>
    public bool IsSmoothMove = false;
    public GameObject TagGo = null;
    /// <summary>
    /// Handlers of these events return true to take over the default action where the result is
    /// checked: touch begin skips the press effect, touch end skips GoBack, and moving skips the
    /// built-in move. With several handlers, only the last one's return value counts.
    /// </summary>
    public delegate bool EventTouchBegin( DragObject sender );
	public event EventTouchBegin OnTouchBegin;
	public delegate bool EventTouchEnd( DragObject sender);
	public event EventTouchEnd OnTouchEnd;
	public delegate bool EventMoveBegin( DragObject sender );
	public event EventMoveBegin OnMoveBegin;
	public delegate bool EventMoveEnd( DragObject sender );
	public event EventMoveEnd OnMoveEnd;
	public delegate bool EventMoving( DragObject sender , Vector2 delta);
	public event EventMoving OnMoving;
	public delegate bool EventGoBack( DragObject sender );
	public event EventGoBack OnGoBack;
    public delegate bool EventClick(DragObject sender);
    public event EventClick OnClick;

    #endregion

	
	#region protected variables
	
	protected Vector3 mStartPos = Vector3.zero;
	protected Quaternion mStartRotation = Quaternion.identity;
	protected Vector3 mStartScale = Vector3.one; 
    /// <summary>
    /// int.MinValue means no touch owns the object; otherwise it holds the NGUI touch ID that
    /// pressed it, and drag events from any other ID are ignored.
    /// </summary>
    protected int mTouchID;
    /// <summary>
    /// False while a GoBack tween runs; OnDrag and OnDragEnd release the touch and do nothing until
    /// OnToolGoback sets it back.
    /// </summary>
    protected bool mIsGoBackEnd;
	/// <summary>
	/// Last ray hit point during a 3D drag; each move uses the difference between successive hits.
	/// </summary>
	protected Vector3 mDrag3DObjectLastPosInWorld;
    /// <summary>
    /// Distance ratio from CalcGameObjectScaleFactorIn3D, at most 1, applied to 3D hit movement.
    /// </summary>
    protected float mScaleFactor;
    /// <summary>
    /// Holds a local position in 2D and a world position in 3D.
    /// </summary>
    protected Vector3 mRealPosition = Vector3.zero;//for smooth
    private Holoville.HOTween.Tweener mSmoothMoveTween;

    #endregion
	
	public Vector3 StartPos
	{
		get
		{
			return mStartPos;
		}
		set
		{
			mStartPos = value;
		}
	}
	
	public Quaternion StartRotation
	{
		get
		{
			return mStartRotation;
		}
		set
		{
			mStartRotation = value;
		}
	}
	
	public Vector3 StartScale
	{
		get
		{
			return mStartScale;
		}
		set
		{
			mStartScale = value;
		}
	}
	
	void Awake()
	{        
        this.mIsGoBackEnd = true;
        this.mTouchID = int.MinValue;
		
		mStartPos = new Vector3(0.0f, 0.0f, 0.0f);
		mStartRotation = new Quaternion(0.0f, 0.0f, 0.0f, 0.0f);
		mStartScale = new Vector3(1.0f, 1.0f, 1.0f);
		
        // The presence of a UIRoot above decides the mode: NGUI objects get a widget-sized
        // collider and 3D objects get a trigger MeshCollider; an existing collider is kept in both
        // cases.
        UIRoot r = NGUITools.FindInParents<UIRoot>(this.transform.parent);
        if (r)
        {
            if (this.gameObject.GetComponent<Collider>() == null)
                NGUITools.AddWidgetCollider(this.gameObject);
        }
        else
        {
            if (this.gameObject.GetComponent<Collider>() == null)
			{
				Collider collider = this.gameObject.AddComponent<MeshCollider>();
				collider.isTrigger = true;
			}
        }

        SuperAwake();
	}

    protected void SuperAwake()
    { }

	/// <summary>
	/// 当动画完成回到原来位置，设置zorder
	/// </summary>
	protected void OnToolGoback()
	{
        // Undoes the depth raise made on press before dragging reopens.
        InCreaseZorder(this.gameObject, false);
        this.mIsGoBackEnd = true;
		//调用
        OnNotifyGoBack();
	}
	
	#region UIEventListener事件绑定
	void OnPress(bool isPressed)
	{
		// A disabled component still receives NGUI messages, so it lets go of the touch instead of
		// reacting.
		if (this.enabled == false)
		{
            this.RemoveEventFocus();
			return;
		}
        // A press is accepted only while no touch owns the object; a second finger pressing
        // meanwhile matches no branch and is ignored.
        if (this.mTouchID == int.MinValue && isPressed == true)
		{
            this.mTouchID = UICamera.currentTouchID;
            // Completing running tweens before killing them sets the transform to their end pose,
            // so the transform saved next is not a midway one.
            Holoville.HOTween.HOTween.Complete(this.gameObject.transform);
            Holoville.HOTween.HOTween.Kill(this.gameObject.transform);
			//保存当前信息，开始点击，保存当前信息
            SaveCurrentTransform();
			//如果调用了放大，则z轴加1
            InCreaseZorder(this.gameObject, true);
            OnNotifyPress(isPressed);
		}
        else if (this.mTouchID == UICamera.currentTouchID && isPressed == false)
		{     
            // Release by the owning touch is also reported as a click; OnNotifyClick still checks
            // that the pointer is over the object.
            OnNotifyPress(isPressed);
            OnNotifyClick();
            this.mTouchID = int.MinValue;
		}
        else if (isPressed == false)
        {
            // A release from a touch that does not own the object still runs the release path and
            // clears ownership.
            OnNotifyPress(isPressed);
            this.mTouchID = int.MinValue;
        }
	}

	void OnDragStart ()
	{
		// Drag messages from any touch other than the owner are ignored.
		if(mTouchID != UICamera.currentTouchID)
		{
			return;
		}
		if (this.enabled == false)
		{
            RemoveEventFocus();
			return;
		}
		// Drag start is not reported while a GoBack tween is still running.
		if (this.mIsGoBackEnd == true)
		{
            Holoville.HOTween.HOTween.Complete(this.gameObject.transform);
            Holoville.HOTween.HOTween.Kill(this.gameObject.transform);

			OnNotifyDragStart();
		}
	}
	
    void OnDrag (Vector2 delta)
	{
		if(mTouchID != UICamera.currentTouchID)
		{
			return;
		}
        if (this.enabled == false || this.mIsGoBackEnd == false)
		{
            this.RemoveEventFocus();
			return;
		}
        // Under a UIRoot, the screen delta times pixelSizeAdjustment gives NGUI local units. For
        // 3D objects the UI camera's UIRoot supplies the same scale, but the 3D branch of
        // OnNotifyDrag moves by ray hits, so only OnMoving handlers see that delta.
        UIRoot rt = NGUITools.FindInParents<UIRoot>(this.transform.parent);
        if (rt != null)
        {
            OnNotifyDrag(delta * rt.pixelSizeAdjustment, true);
        }
        else
        {
            rt = NGUITools.FindInParents<UIRoot>(UICamera.mainCamera.gameObject);
            OnNotifyDrag(delta * rt.pixelSizeAdjustment, false);
		}
	}
	
    void OnDragEnd ()
	{
		if(mTouchID != UICamera.currentTouchID)
		{
			return;
		}
        if (this.enabled == false || this.mIsGoBackEnd == false)
		{
            this.RemoveEventFocus();
			return;
		}

        OnNotifyDragEnd();
	}
	#endregion
	
	#region Notify
	protected virtual void OnNotifyPress( bool isPressed )
	{
		if(isPressed)
		{
            if (this.CanDragMove)
            {
                // For 3D objects, the press-time ray hit is stored and the distance ratio is
                // recomputed, so the first drag frame measures from that point.
                if (NGUITools.FindInParents<UIRoot>(this.transform.parent) == null)
                {
                    //3d
                    this.mScaleFactor = this.CalcGameObjectScaleFactorIn3D();
                }
            }
            // The press effect runs when no handler exists or the handler returns false.
            if (OnTouchBegin == null || OnTouchBegin(this) == false)
			{
                if (this.NoTouchEffect == false)
				{
					//出现缩放等动画
					DoTouchToolEffect();
				}
			}
		}
		else
		{
			if(OnTouchEnd == null || OnTouchEnd(this) == false)
			{
				//松开后，执行回弹动画
				if (this.IsSmoothMove == false)
					Holoville.HOTween.HOTween.Complete(this.gameObject.transform);
                // In smooth mode the pending move tween is killed without completing, so GoBack
                // starts from where the object is instead of jumping to the last drag target.
                Holoville.HOTween.HOTween.Kill(this.gameObject.transform);
				GoBack();
			}
		}
	}

	protected virtual void OnNotifyDragStart()
	{
		bool is3D = NGUITools.FindInParents<UIRoot>(this.transform.gameObject) == null;
		if (is3D && this.CanDragMove)
		{
			this.mScaleFactor = this.CalcGameObjectScaleFactorIn3D();
		}
		if(OnMoveBegin != null)
		{
			OnMoveBegin( this );
		}
        if (this.IsSmoothMove)
        {
            // The smooth-move target starts at the current pose, in the same space that
            // OnNotifyDrag tweens.
            this.mRealPosition = is3D ? this.gameObject.transform.position : this.gameObject.transform.localPosition;
        }
	}

	protected virtual void OnNotifyDrag ( Vector2 delta ,bool is2D = true)
	{
        // The object moves only when no OnMoving handler exists or it returns false, and
        // CanDragMove is true.
        if (OnMoving == null || OnMoving(this, delta) == false)
        {
            if (this.CanDragMove == false)
                return;
            if (is2D)
            {
                if (this.IsSmoothMove)
                {

                    // Example: with pixelSizeAdjustment 2, a 10-pixel move arrives as delta 20, so
                    // the target shifts 20 local units and the object eases there over 0.15 s.
                    this.mRealPosition += (Vector3)delta;
                    // The previous smooth-move tween is killed, then a fresh
                    // 0.15 s tween heads for the new target.
                    if (this.mSmoothMoveTween != null) this.mSmoothMoveTween.Kill();
                    this.mSmoothMoveTween = Holoville.HOTween.HOTween.To(this.transform, 0.15f, "localPosition", this.mRealPosition);
                }
                else
                {
                    this.transform.localPosition += (Vector3)delta;
                }
            }
            else
            {
                bool hit;
                // Without a qualifying hit this frame, the object stays put and the last hit point
                // is kept.
                Vector3 pos = this.CalculateTouchPointInWorld(out hit);
                if (hit)
                {
                    if (this.IsSmoothMove)
                    {
                        // Movement is the hit-point change times mScaleFactor; for example, a hit
                        // moving 2 units with factor 0.5 moves the target 1 unit.
                        this.mRealPosition += (pos - mDrag3DObjectLastPosInWorld) * this.mScaleFactor;
                        this.mDrag3DObjectLastPosInWorld = pos;
                        if (this.mSmoothMoveTween != null) this.mSmoothMoveTween.Kill();
                        this.mSmoothMoveTween = Holoville.HOTween.HOTween.To(this.transform, 0.15f, "position", this.mRealPosition);
                    }
                    else
                    {
                        this.transform.position += (pos - mDrag3DObjectLastPosInWorld) * this.mScaleFactor;
                        this.mDrag3DObjectLastPosInWorld = pos;
                    }
                }
            }
        }     

	}

	protected virtual void OnNotifyDragEnd()
	{
		if(OnMoveEnd != null)
		{
			OnMoveEnd( this );
		}	
	}

    protected virtual void OnNotifyClick()
    {
        // A release counts as a click only if the touch position still hits this object, tested
        // with the UI camera under a UIRoot and with Camera.main otherwise.
        UIRoot r = NGUITools.FindInParents<UIRoot>(this.transform.parent);
        if (r != null)
        {
            //NGUI
            if (WJUtils.IsScreenPointHitGameObject(UICamera.currentTouch.pos, this.gameObject, UICamera.mainCamera, true) == false)
            {
                return;
            }
        }
        else
        {
            //3D
            if (WJUtils.IsScreenPointHitGameObject(UICamera.currentTouch.pos, this.gameObject, UnityEngine.Camera.main, true) == false)
            {
                return;
            }
        }
        if (this.OnClick != null)
            this.OnClick(this);
    }

	protected virtual void OnNotifyGoBack()
	{
		if(OnGoBack != null)
		{
			OnGoBack( this );  
		}
	}
	#endregion
	
	#region Public Interface

    public void SetRealPos(Vector3 pos)
    {
        this.mRealPosition = pos;
    }

	public void GoBack(bool isRemoveEf = true )
	{
		GoBack( this.EffectDuration , 0, isRemoveEf );
	}
	
	public void GoBack( float duration , float delay, bool isRemoveEf = true)
	{
		// Tweens local position, rotation and scale back to the saved start values; OnToolGoback
		// runs at the end.
		TweenParms tp = new TweenParms();
		tp.Prop("localPosition", this.mStartPos);
		tp.Prop("localRotation", this.mStartRotation);
		tp.Prop("localScale", this.mStartScale);
        tp.OnComplete(OnToolGoback);
        tp.Delay(delay);
        // Ends any other tween on the transform first, so only the return tween drives it.
        Holoville.HOTween.HOTween.Complete(this.gameObject.transform);
        Holoville.HOTween.HOTween.Kill(this.gameObject.transform);
		HOTween.To( this.gameObject.transform , duration , tp);
        // Dragging stays refused until OnToolGoback; with isRemoveEf, the current touch also lets
        // go of this object.
        this.mIsGoBackEnd = false;
        if (isRemoveEf == true)
            RemoveEventFocus();
    }
	
	public void RemoveSelf(Vector3 offset)
	{
        // Releases the touch and disables the component, then slides by offset while fading
        // children, and destroys the object when the EffectDuration-long tween ends.
        RemoveEventFocus();
		this.enabled = false;
		TweenParms tp = new TweenParms();
        tp.Prop("localPosition", this.gameObject.transform.localPosition + offset);
        tp.Ease(EaseType.Linear);
        Holoville.HOTween.HOTween.To(this.gameObject.transform, this.EffectDuration, tp);
        WJNGUITools.FadeOutChildren(this.gameObject, this.EffectDuration, false, true);

        UnityEngine.Object.Destroy(this.gameObject, this.EffectDuration);
	}

    public void RemoveSelf()
    {
        this.RemoveSelf(Vector3.zero);
    }

    public void OccupyEventFocus()
    {
        // Hands the current NGUI touch to this object as if it had been pressed here.
        // OnPress(true) claims the touch, its deltas are zeroed, and pressed, dragged, current and
        // last point here, so the drag messages that follow arrive at this object.
        if (UICamera.currentTouch != null)
        {
            this.OnPress(true);
            UICamera.currentTouch.totalDelta = Vector2.zero;
            UICamera.currentTouch.delta = Vector2.zero;
            UICamera.currentTouch.dragStarted = false;
            UICamera.currentTouch.touchBegan = false;

            UICamera.currentTouch.pressStarted = true;
            UICamera.currentTouch.pressed = this.gameObject;
            UICamera.currentTouch.dragged = this.gameObject;
            UICamera.currentTouch.current = this.gameObject;
            UICamera.currentTouch.last = this.gameObject;
        }
    }

    public void OccupyEventFocus(int touchID)
    {
        // Must be set before OnPress, which stores UICamera.currentTouchID as the owning touch.
        UICamera.currentTouchID = touchID;
        UICamera.MouseOrTouch mt = UICamera.GetTouch.Invoke(touchID, true);
        if (mt != null)
        {
            this.OnPress(true);
            mt.totalDelta = Vector2.zero;
            mt.delta = Vector2.zero;
            mt.dragStarted = false;
            mt.touchBegan = false;
            mt.pressStarted = true;
            mt.pressed = this.gameObject;
            mt.dragged = this.gameObject;
            mt.current = this.gameObject;
            mt.last = this.gameObject;
        }
    }

    public void SetPressFlase()
    {
        this.OnPress(false);
    }

    public void DelayPressFalse()
    {
        Debug.Log("SetPressFalse");
        // OnTouchEnd is then invoked directly, in addition to any call made through OnNotifyPress.
        this.OnPress(false);
        if (this.OnTouchEnd != null)
            this.OnTouchEnd(this);
    }

    public int RemoveEventFocus()
    {
        // Uses the current touch, or else looks up the owned touch by ID, and clears its press and
        // drag targets so NGUI stops routing it here; returns the previous owner ID, which is
        // int.MinValue if there was none.
        UICamera.MouseOrTouch mt = UICamera.currentTouch;
        if (mt == null && this.mTouchID != int.MinValue)
            mt = UICamera.GetTouch.Invoke(this.mTouchID, true);
        if (mt != null)
        {
            mt.dragStarted = false;
            mt.pressed = null;
            mt.dragged = null;
            mt.current = null;
        }
        int temp = this.mTouchID;
        this.mTouchID = int.MinValue;
        return temp;

    }
	
	
	public void SaveCurrentTransform()
	{
        // These values become the destination of GoBack.
        this.mStartPos = this.gameObject.transform.localPosition;
        this.mStartRotation = this.gameObject.transform.localRotation;
        this.mStartScale = this.gameObject.transform.localScale;		
	}

    public void SetStartTransform(Vector3 startPos, Quaternion startRotation, Vector3 startScale)
    {
        this.mStartPos = startPos;
        this.mStartRotation = startRotation;
        this.mStartScale = startScale;
    }
	
	public void InCreaseZorder(GameObject go, bool isPositive)
	{
        // Recurses over the whole hierarchy; for example, with TouchIncreaseZorder 1 a widget at
        // depth 5 goes to 6 on press and back to 5 when GoBack finishes.
        if (this.TouchIncreaseZorder == 0)
            return;
        UIWidget widget = go.GetComponent<UIWidget>();
        if (widget != null)
            widget.depth = widget.depth + (isPositive ? this.TouchIncreaseZorder : -this.TouchIncreaseZorder);

		for(int i = 0; i < go.transform.childCount; i++)
		{
			InCreaseZorder(go.transform.GetChild(i).gameObject, isPositive);
		}
	}

    public bool IsGoback()
    {
        return this.mIsGoBackEnd;
    }

    public Vector3 CalcHitPosInWorld()
    {
        Camera cam;
        Vector3 posInWorld = Vector3.zero;
        // Raycasts against any collider from the current touch position, using the camera that
        // matches the object's mode; returns Vector3.zero when nothing is hit.
        if (NGUITools.FindInParents<UIRoot>(this.transform.parent) == null)
        {
            cam = UnityEngine.Camera.main;
        }
        else
        {
            cam = UICamera.mainCamera;
        }
        Ray ray = cam.ScreenPointToRay((Vector3)UICamera.currentTouch.pos);
        RaycastHit hitInfo;
        if (Physics.Raycast(ray, out hitInfo))
        {
            posInWorld = hitInfo.point;
        }
        return posInWorld;
    }

	//计算缩放比在世界坐标系
	protected float CalcGameObjectScaleFactorIn3D()
	{
		//鼠标按下时的点，在世界坐标系中的位置
		bool hit;
		// Also stores the press hit point as the start for later drag deltas.
		this.mDrag3DObjectLastPosInWorld = CalculateTouchPointInWorld(out hit);
		float scaleFactor = 0.0f;
        if (hit)
        {
            Vector3 camPos = UnityEngine.Camera.main.gameObject.transform.position;
            // Camera-to-object distance over camera-to-hit distance, capped at 1; for example, an
            // object 5 units away with a hit 10 units away gives 0.5. With no hit the factor stays
            // 0, and 3D drags then do not move the object.
            scaleFactor = (this.gameObject.transform.position - camPos).magnitude / (camPos - this.mDrag3DObjectLastPosInWorld).magnitude;
		    scaleFactor = Mathf.Min(1.0f, scaleFactor);
        }
		return scaleFactor;
	}

    
	
	protected void DoTouchToolEffect()
	{
		TweenParms tp = new TweenParms();
		// The true flag makes each value relative to the current transform.
		tp.Prop("localPosition", this.TouchEffectPositionBy, true);
		tp.Prop("localRotation", this.TouchEffectRotationBy, true);
		tp.Prop("localScale", this.TouchEffectScaleBy, true);
        tp.Ease(EaseType.Linear);
        Holoville.HOTween.HOTween.To(this.gameObject.transform, this.EffectDuration / 2.0f, tp);
	}

	/// <summary>
	/// KEY POINT : 用来判定鼠标是否在当前物体的Collider上，如果是则计算鼠标点在3D世界中的Position
	/// </summary>
	/// <returns>The 3D world position.</returns>
	protected Vector3 CalculateTouchPointInWorld(out bool isHit)
	{
		Vector3 result = Vector3.zero;

		Ray ray = Camera.main.ScreenPointToRay((Vector3)UICamera.currentTouch.pos);
		RaycastHit[] rhs;
        // Every collider along the ray is examined, and the object's own collider is skipped; if
        // none qualifies, the result is zero and isHit is false.
        rhs = Physics.RaycastAll(ray);

        isHit = false;
        foreach (RaycastHit hitInfo in rhs)
        {
            //避免射线碰撞到自身
            if (hitInfo.transform.gameObject == this.gameObject)
            {
                continue;
            }
            // Only objects named DragObjectCollider or on the layer of that name count; among
            // several, the hit nearest the main camera wins.
            if (hitInfo.transform.gameObject.name == "DragObjectCollider" || hitInfo.transform.gameObject.layer == LayerMask.NameToLayer("DragObjectCollider"))
            {
                Debug.DrawLine(ray.origin, hitInfo.point, Color.blue, 1.0f);
                if (isHit == true)
                {
                    if ((Camera.main.transform.position - hitInfo.point).magnitude < (Camera.main.transform.position - result).magnitude)
                    {
                        result = hitInfo.point;
                    }
                }
                else
                {
                    result = hitInfo.point;
                }
                isHit = true;
            }
        }
        Debug.DrawLine(ray.origin, result, Color.red, 1.0f);
		return result;
	}
    #endregion

}
