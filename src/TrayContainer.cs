/*
 * Drives a tray of draggable items that slides in from and out to a screen edge, plus a looping
 * finger hint. Awake gives each child of ControlRoot a DragObject (except a LockPoint that lacks
 * one), disables their colliders and forwards their drag events through this component's own
 * events. MoveIn re-enables the colliders only once the slide finishes, and it records the resting
 * position that SetFloat bobs around. MoveOut disables the colliders before sliding away.
 * SetFingerTipEnable runs or stops a looping tween that moves the finger toward
 * mTargetFingerPosObj.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class TrayContainer : MonoBehaviour
{
    public GameObject mControlRoot;
    public GameObject mBgRoot;
    public bool mIsFinish;
    public GameObject mTargetFingerPosObj;
    [HideInInspector]
    public DragObject dragObject;
    private KeepSideWidget mSideWidget;
    private List<GameObject> mControlItems;
    [HideInInspector]
    public GameObject mFingerTip;  

    public bool isPlaySound = true;

    private Vector3 mFingerOriginPos = Vector3.zero;
    /// <summary>
    /// Resting local position from the last completed MoveIn; it stays zero until then, and
    /// SetFloat measures from it.
    /// </summary>
    private Vector3 oldPosition = Vector3.zero;

    public event DragObject.EventTouchBegin OnTouchBegin;
    public event DragObject.EventTouchEnd OnTouchEnd;
    public event DragObject.EventMoving OnMoving;
    public event DragObject.EventGoBack OnGoBack;

    void Awake()
    {
        mControlRoot = WJUtils.FindGameObjectByName(gameObject, "ControlRoot");
        mBgRoot = WJUtils.FindGameObjectByName(gameObject, "BgRoot");

        mIsFinish = false;

        mSideWidget = gameObject.AddComponent<KeepSideWidget>();
        // Requires the parent to carry a UIAnchor, whose side decides which screen edge the tray
        // slides against.
        mSideWidget.PlaceToSide(gameObject.transform.parent.GetComponent<UIAnchor>().side, false);

        mControlItems = new List<GameObject>();

        foreach (Transform child in mControlRoot.transform)
        {
            mControlItems.Add(child.gameObject);
            dragObject = child.gameObject.GetComponent<DragObject>();

            if (dragObject == null && child.name != "LockPoint")
            {
                dragObject = child.gameObject.AddComponent<DragObject>();
                dragObject.IsSmoothMove = true;
                dragObject.NoTouchEffect = true;
            }

            if (dragObject != null)
            {
                // Colliders start disabled, so nothing can be dragged until MoveIn completes.
                dragObject.GetComponent<Collider>().enabled = false;
                dragObject.OnTouchBegin += OnTrayContainerTouchBegin;
                dragObject.OnTouchEnd += OnTrayContainerTouchEnd;
                dragObject.OnMoving += OnTrayContainerMoving;
                dragObject.OnGoBack += OnTrayContainerGoback;
            }
        }

        mFingerTip = WJUtils.FindGameObjectByName(mBgRoot, "finger");
        mFingerTip.SetActive(false);

        mFingerOriginPos = mFingerTip.transform.position;
    }

    /// <summary>
    /// With no subscriber these forwarders return false; with several subscribers, C# returns the
    /// last subscriber's result.
    /// </summary>
    protected bool OnTrayContainerTouchBegin(DragObject sender)
    {
        if (OnTouchBegin != null)
        {
            return OnTouchBegin(sender);
        }

        return false;
    }

    protected bool OnTrayContainerTouchEnd(DragObject sender)
    {
        if (OnTouchEnd != null)
        {
            return OnTouchEnd(sender);
        }

        return false;
    }

    protected bool OnTrayContainerMoving(DragObject sender, Vector2 delta)
    {
        if (OnMoving != null)
        {
            return OnMoving(sender, delta);
        }

        return false;
    }

    protected bool OnTrayContainerGoback(DragObject sender)
    {
        if (OnGoBack != null)
        {
            return OnGoBack(sender);
        }

        return false;
    }

    public void SetColliderEnable(bool isEnable)
    {
        foreach (Transform child in mControlRoot.transform)
        {
            DragObject dragObject = child.gameObject.GetComponent<DragObject>();
            if (dragObject != null)
            {
                dragObject.GetComponent<Collider>().enabled = isEnable;
            }
        }
    }

    public void MoveIn(ED_Void callback = null, float delay = 0.0f)
    {
        mIsFinish = false;

        if (isPlaySound)
        {
            // The sound is scheduled with the same delay as the slide, so both start together.
            Schedule.scheduleOnce(gameObject, (float a) => {
              Common.PlaySoundEffect("general:013");
            }, delay);
        }
        
        mSideWidget.MoveIn(0.5f, Ease.InOutBack, (KeepSideWidget sender) =>
        {
            SetColliderEnable(true);
            oldPosition = transform.localPosition;

            if (callback != null)
            {
                callback();
            }
        }, delay);
    }

    public void MoveOut(ED_Void callback = null, float delay = 0.0f)
    {
        // Colliders go off before the slide starts, so items can't be grabbed while the tray
        // leaves.
        SetColliderEnable(false);

        mSideWidget.MoveOut(0.5f, Ease.InOutBack, (KeepSideWidget sender) =>
        {
            if (callback != null)
            {
                callback();
            }
        }, delay);
    }

    public void SetFingerTipEnable(bool isEnable)
    {
        if (isEnable)
        {
            mFingerTip.SetActive(false);
            mFingerOriginPos = mFingerTip.transform.position;

            // The target is projected from the main camera into screen space and then back into
            // the UI camera's world, keeping the finger's own z.
            Vector3 tempPos = Camera.main.WorldToScreenPoint(mTargetFingerPosObj.transform.position);
            tempPos = UICamera.mainCamera.ScreenToWorldPoint(tempPos);
            tempPos.z = mFingerOriginPos.z;

            // Tweens tagged with mFingerTip as id (SetId below) are killed first, so repeated
            // calls don't stack sequences.
            DOTween.Kill(mFingerTip, false);
            // One cycle is a 3 s wait, then three passes of show, 2.5 s move, hide-and-reset and a
            // 0.3 s pause. That makes 3 + 3 × 2.8 = 11.4 s per loop, repeated without end.
            Sequence s = DOTween.Sequence();
            s.AppendInterval(3.0f);
            s.AppendCallback(()=>{
                mFingerTip.SetActive(true);
            });
            s.Append(mFingerTip.transform.DOMove(tempPos, 2.5f, false)).SetEase(Ease.InOutSine);
            s.AppendCallback(()=>{
                mFingerTip.SetActive(false);
                mFingerTip.transform.position = mFingerOriginPos;
            });
            s.AppendInterval(0.3f);
            s.AppendCallback(()=>{
                mFingerTip.SetActive(true);
            });
            s.Append(mFingerTip.transform.DOMove(tempPos, 2.5f, false)).SetEase(Ease.InOutSine);
            s.AppendCallback(()=>{
                mFingerTip.SetActive(false);
                mFingerTip.transform.position = mFingerOriginPos;
            });
            s.AppendInterval(0.3f);
            s.AppendCallback(()=>{
                mFingerTip.SetActive(true);
            });
            s.Append(mFingerTip.transform.DOMove(tempPos, 2.5f, false)).SetEase(Ease.InOutSine);
            s.AppendCallback(()=>{
                mFingerTip.SetActive(false);
                mFingerTip.transform.position = mFingerOriginPos;
            });
            s.AppendInterval(0.3f);
            s.SetLoops(-1);
            s.SetId(mFingerTip);
        }
        else
        {
            mFingerTip.SetActive(false);
            DOTween.Kill(mFingerTip, false);
            // Stopping puts the finger back at the origin captured when the hint was last enabled.
            mFingerTip.transform.position = mFingerOriginPos;
        }
    }

    public void SetFloat(bool isFloat)
    {
        if (isFloat)
        {
            DOTween.Kill(transform, false);
            // Yoyo loop between the resting height and 30 units above it, taking 1.2 s each way.
            transform.DOLocalMoveY(oldPosition.y + 30.0f, 1.2f, false).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
        }
        else
        {
            // Settles back to the resting height in 0.3 s, then kills every tween on the
            // transform, including the yoyo loop.
            transform.DOLocalMoveY(oldPosition.y, 0.3f, false).OnComplete(() =>
                {
                    DOTween.Kill(transform, false);
                });
            
        }
    }
}
