/*
 * Animates a popup panel in and out with DOTween, using a dimming "mask" sprite, a "content" child
 * and a full-screen widget that blocks input while an animation runs. Awake counts the instance in
 * the static PopupCount, and SuperAwake finds the children, hides the object and creates the
 * blocker; subclasses extend these steps through the Super* and On* virtual hooks. Show stores the
 * chosen mode, calls OnBeginShow and runs the matching show animation, whose completion calls
 * OnShowedOver and then the caller's callback. Hide reads the stored mode, so it plays the
 * counterpart of the last Show, and ends with OnHidedOver, the caller's callback and an optional
 * destroy.
 */
using UnityEngine;
using GALTEVIO;
using DG.Tweening;

public class PopupBoxBase : MonoBehaviour
{
	public enum PopupMode
	{
		ScaleOutback,
		ScaleOutbackWithAlpha,
		RotateMoveWithAlpha,
	}

	protected UISprite mMask;
	protected GameObject mContent;
	protected UIWidget mEventMask;
	protected UIWidget mContentWidget;

	[HideInInspector]
	public bool canClick = true;
	/// <summary>
	/// Alpha the mask reaches at the end of FadeinMask; FadeoutMask always returns it to 0.
	/// </summary>
	protected float mMaskAlpha = 0.45f;
	protected bool mIsShowed;
	protected PopupMode mPopupMode;
	/// <summary>
	/// Incremented in Awake and decremented in OnDestroy, so it counts existing popups whether
	/// shown or hidden.
	/// </summary>
	public static int PopupCount = 0;
    public bool haveSound = true;

	/// <summary>
	/// Shared signature of the Show_* and Hide_* methods, letting Show and Hide pick one through a
	/// switch and pass it their completion wrapper.
	/// </summary>
	protected delegate void EventPopupModeCallback(ED_Void callback);

	private void Awake()
	{
		++PopupCount;
		SuperAwake();
	}

	private void Start()
	{
		SuperStart();
	}

	private void OnDestroy()
	{
		--PopupCount;
		SuperDestroy();
	}

	protected virtual void SuperAwake()
	{
		mContent = WJUtils.FindGameObjectByName(gameObject, "content");

		if (mContent == null)
			Debug.LogError("Need a content in the gameobject!");
		
		mContentWidget = mContent.GetComponent<UIWidget>();

		GameObject maskGameObject = WJUtils.FindGameObjectByName(gameObject, "mask");
		mMask = maskGameObject.GetComponent<UISprite>();
		if (mMask == null)
			Debug.LogError("Need a mask in the gameobject!");
		
		// The popup starts inactive; OnBeginShow activates it again.
		gameObject.SetActive(false);

		mEventMask = NGUITools.AddChild<UIWidget>(gameObject);
		// A 9999 by 9999 collider at depth 999 catches clicks across the screen, so taps are
		// swallowed while the blocker is active.
		mEventMask.gameObject.AddComponent<BoxCollider>().size = new Vector3(9999, 9999);
		mEventMask.depth = 999;
		mEventMask.name = "PopupMenu Event Mask";
		mEventMask.gameObject.SetActive(true);
	}

	protected virtual void SuperStart()
	{
		
	}

	protected virtual void SuperDestroy()
	{
		
	}

	/// <summary>
	/// Runs from Show's wrapper before the caller's callback, so input is unblocked and mIsShowed
	/// is true when that callback runs.
	/// </summary>
	protected virtual void OnShowedOver()
	{
		mEventMask.gameObject.SetActive(false);
		mIsShowed = true;
	}

	protected virtual void OnHidedOver()
	{
		gameObject.SetActive(false);
		mEventMask.gameObject.SetActive(false);
		mIsShowed = false;
	}

	protected virtual void OnBeginShow()
	{
        if (haveSound)
        {
            Common.PlaySoundEffect("");
        }
        mEventMask.gameObject.SetActive(true);
		gameObject.SetActive(true);
	}

	/// <summary>
	/// Unlike OnBeginShow, the object is already active here and stays active until OnHidedOver so
	/// the hide animation is visible.
	/// </summary>
	protected virtual void OnBeginHide()
	{
        if (haveSound)
        {
            Common.PlaySoundEffect("general:004");
        }
        mEventMask.gameObject.SetActive(true);
	}

	protected void FadeinMask(float duration)
	{
		// Tweens on the mask carry mMask as their id, so this kills a fade-out still running
		// before fading in.
		DOTween.Kill(mMask);
		mMask.alpha = 0;
		DOTween.To(() => mMask.alpha, (a) => mMask.alpha = a, mMaskAlpha, duration)
			.SetEase(Ease.InOutSine)
			.SetId(mMask);

		// Set at once; only a fade-out that runs to completion sets it back to true, so a fade-out
		// killed by a new show leaves it false.
		canClick = false;
	}

	protected void FadeoutMask(float duration)
	{
		DOTween.Kill(mMask);
		DOTween.To(() => mMask.alpha, (a) => mMask.alpha = a, 0, duration)
			.SetEase(Ease.Linear)
			.OnComplete(()=>{
				canClick = true;
			})
			.SetId(mMask);
	}

	protected void Show_ScaleOutback(ED_Void callback)
	{
		mContent.transform.localScale = Vector3.one * 0.3f;
		DOTween.Kill(mContent.transform);
		mContent.transform.DOScale(1f, 0.6f).SetEase(Ease.OutBack)
		.OnComplete(()=>{
			if(callback != null)
				callback();
		});
		
		// The mask takes 1s but the scale takes 0.6s, so the completion callback fires while the
		// mask is still darkening.
		FadeinMask(1f);
	}

	protected void Hide_ScaleOutback(ED_Void callback)
	{
		DOTween.Kill(mContent.transform);
		mContent.transform.DOScale(0.3f, 0.6f).SetEase(Ease.InBack)
		.OnComplete(()=>{
			if(callback != null)
				callback();
		});
		
		// The mask clears in 0.3s, halfway through the 0.6s shrink.
		FadeoutMask(0.3f);
	}

	protected void Show_ScaleOutbackWithAlpha(ED_Void callback)
	{
		if(mContentWidget == null)
			Debug.LogError("Need ContentWidget!!!!");

		// The content fades from 0 to 1 over 0.5s, finishing before the 0.6s scale does.
		mContentWidget.alpha = 0;
		mContent.transform.localScale = Vector3.one * 0.3f;
		DOTween.Kill(mContent.transform);
		mContent.transform.DOScale(1, 0.6f).SetEase(Ease.OutBack)
		.OnComplete(()=>{
			if(callback != null)
				callback();
		});

		DOTween.Kill(mContentWidget);
		DOTween.To(()=>mContentWidget.alpha, (a)=>mContentWidget.alpha = a, 1, 0.5f)
			.SetId(mContentWidget)
			.SetEase(Ease.Linear);
		
		FadeinMask(1f);
	}

	protected void Hide_ScaleOutbackWithAlpha(ED_Void callback)
	{
		if (mContentWidget == null)
			Debug.LogError("Need ContentWidget!!!!");

		DOTween.Kill(mContent.transform);
		mContent.transform.DOScale(0.3f, 0.6f).SetEase(Ease.InBack)
		.OnComplete(()=>{
			if(callback != null)
				callback();
		});

		DOTween.Kill(mContentWidget);
		DOTween.To(()=>mContentWidget.alpha, (a)=>mContentWidget.alpha = a, 0, 0.5f)
			.SetId(mContentWidget)
			.SetEase(Ease.Linear);
		
		FadeoutMask(0.3f);
	}

	protected void Show_RotateMoveWithAlpha(ED_Void callback)
	{
		if(mContentWidget == null)
			Debug.LogError("Need ContentWidget!!!!");

		mContentWidget.alpha = 0;
		mContent.transform.localRotation = Quaternion.Euler(0f, 0f, -5f);
		// The content starts tilted -5 degrees and 220 units below its resting place, for example
		// y 0 becomes y -220, then moves up 220 relative to get back to 0.
		mContent.transform.localPosition -= Vector3.up * 220;

		DOTween.Kill(mContent.transform);
		mContent.transform.DOLocalMove(Vector3.up * 220, 0.6f)
			.SetRelative()
			.SetEase(Ease.InOutSine);
		// The tilt straightens over the last 0.3s of the 0.6s move, and this tween's completion is
		// what signals the end of the show.
		mContent.transform.DOLocalRotate(Vector3.zero, 0.3f)
			.SetDelay(0.3f)
			.SetEase(Ease.InOutSine)
			.OnComplete(()=>{
			if(callback != null)
				callback();
		});

		DOTween.Kill(mContentWidget);
		DOTween.To(()=>mContentWidget.alpha, (a)=>mContentWidget.alpha = a, 1, 0.5f)
			.SetId(mContentWidget)
			.SetEase(Ease.Linear);
		
		FadeinMask(1f);
	}

	protected void Hide_RotateMoveWithAlpha(ED_Void callback)
	{
		if (mContentWidget == null)
			Debug.LogError("Need ContentWidget!!!!");

		DOTween.Kill(mContent.transform);

		// Relative move, undone once it completes so the next show starts from the same place;
		// a hide interrupted partway leaves the position offset.
		mContent.transform.DOLocalMove(-Vector3.up * 220, 0.6f)
			.SetRelative()
			.SetEase(Ease.InOutSine)
			.OnComplete(()=>{
				mContent.transform.localPosition += Vector3.up * 220;
			});
		// As in the show, the rotation occupies the second half of the move and its completion
		// fires the hide callback.
		mContent.transform.DOLocalRotate(new Vector3(0f, 0f, -5f), 0.3f)
			.SetDelay(0.3f)
			.SetEase(Ease.InOutSine)
			.OnComplete(()=>{
				if(callback != null)
					callback();
			});

		DOTween.Kill(mContentWidget);
		DOTween.To(()=>mContentWidget.alpha, (a)=>mContentWidget.alpha = a, 0, 0.5f)
			.SetId(mContentWidget)
			.SetEase(Ease.Linear);
		
		FadeoutMask(0.3f);
	}

	public void Show(float delay, ED_Void onshowed, PopupMode mode = PopupMode.ScaleOutback)
	{
		// An empty tween used as a timer: after delay seconds its completion calls the immediate
		// Show.
		DOTween.To(() => 0, (v) => { }, 0, delay)
			.OnComplete(() =>
			{
				Show(onshowed, mode);
			});
	}

	public void Show(ED_Void onshowed, PopupMode mode = PopupMode.ScaleOutback)
	{
		EventPopupModeCallback callback = null;

		// Stored so a later Hide plays the matching hide animation; before any Show it holds the
		// enum default, ScaleOutback.
		mPopupMode = mode;
		switch (mPopupMode)
		{
		case PopupMode.ScaleOutback:
			callback = Show_ScaleOutback;
			break;
		case PopupMode.ScaleOutbackWithAlpha:
			callback = Show_ScaleOutbackWithAlpha;
			break;
		case PopupMode.RotateMoveWithAlpha:
			callback = Show_RotateMoveWithAlpha;
			break;
		}

		OnBeginShow();

		// The wrapper lets the base class finish its own state changes before the caller is told.
		callback(()=>{
			OnShowedOver();
			
			if(onshowed != null) onshowed();
		});
	}

	public void Hide(ED_Void onhide, bool autoDestroy = false)
	{
		EventPopupModeCallback callback = null;

		switch (mPopupMode)
		{
		case PopupMode.ScaleOutback:
			callback = Hide_ScaleOutback;
			break;
		case PopupMode.ScaleOutbackWithAlpha:
			callback = Hide_ScaleOutbackWithAlpha;
			break;
		case PopupMode.RotateMoveWithAlpha:
			callback = Hide_RotateMoveWithAlpha;
			break;
		}


		OnBeginHide();

		callback(()=>{
			OnHidedOver();

			if(onhide != null) onhide();

			// Destroying after onhide lets that callback still use the popup; OnDestroy then
			// decrements PopupCount.
			if (autoDestroy)
				Destroy(gameObject);
		});
	}
}
