/*
 * Plays a fade-in, repeated spin and fade-out cycle on an object with two child renderers, driving
 * their materials' alpha and the transform's Y rotation with DOTween. ArrowShowTween resets the
 * counter, makes both materials transparent, fades them in after a 3-second delay and schedules
 * ArrowRotate for that same moment. ArrowRotate chains itself through each spin's OnComplete until
 * index reaches rorateCount, then fires the callback and hides. Tweens are tagged with the
 * transform or a material as target, so the pause, resume and kill calls reach them.
 */
using UnityEngine;
using DG.Tweening;

/// <summary>
///  箭头出现时旋转动画
/// </summary>
public class ArrowTweenAni : MonoBehaviour
{
    #region Field

    protected Material arrowmat1;
    protected Material arrowmat2;
    protected int index = 0;
    //旋转动画总时长
    [Header("箭头旋转一周时长")]
    public float mRotateDuration = 3;
    //箭头显示动画时长
    [Header("箭头渐现时长")]
    public float mShowDuration = 0.6f;
    //箭头隐藏动画时长
    [Header("箭头渐隐时长")]
    public float mHideDuration = 0.6f;
    //旋转总次数
    protected int rorateCount = 4;

    public ED_Void CompleteCallback;

    #endregion
    void Awake()
    {
        // Needs at least two child renderers, or the indexing throws; Renderer.material gives each
        // renderer its own material instance, so these alpha changes stay on this object.
        arrowmat1 =      base.gameObject.GetComponentsInChildren<Renderer>()[0].material;
        arrowmat2 =      base.gameObject.GetComponentsInChildren<Renderer>()[1].material;
    }
//播放某个箭头开始动画
    public void ArrowShowTween( int _ratateCount = 4 ,ED_Void callback = null )
    {
        rorateCount = _ratateCount;
        CompleteCallback = callback;
        index = 0;

        // The 3-second delay matches SetDelay(3.0f) below, so the first spin starts together with
        // the fade-in.
        Invoke("ArrowRotate", 3.0f);
        arrowmat1.color = new Color(255.0f / 255, 255.0f / 255, 255.0f / 255, 0);
        arrowmat2.color = new Color(255.0f / 255, 255.0f / 255, 255.0f / 255, 0);
        // SetTarget ties the tween to the material, so arrowmat1.DOKill, DOPause and DOPlay can
        // find it.
        DOTween.ToAlpha(() => arrowmat1.color, (color) => arrowmat1.color = color, 1.0f, mShowDuration).SetDelay(3.0f).SetTarget(arrowmat1);
        DOTween.ToAlpha(() => arrowmat2.color, (color) => arrowmat2.color = color, 1.0f, mShowDuration).SetDelay(3.0f).SetTarget(arrowmat2);
    }
    #region Private/Protected Method
    /// <summary>
    /// 箭头渐现渐隐并且旋转动画
    /// </summary>
    protected void ArrowRotate()
    {
        // index is reset by ArrowShowTween, so each call runs the full count.
        if (index >= rorateCount)
        {
            // The callback fires before the hide, so it runs while the object is still active.
            if (CompleteCallback != null) CompleteCallback.Invoke();

            ArrowHideTween();
            return;
        }
        // Each pass turns a further -360 degrees on Y from the current angles. Example:
        // rorateCount 4 and mRotateDuration 3 give four spins ending about 3 + 4 × 3 = 15 seconds
        // after ArrowShowTween.
        DOTween.To(() => this.transform.localEulerAngles, (angle) => this.transform.localEulerAngles = angle,
                  this.transform.localEulerAngles + new Vector3(0, -360, 0), mRotateDuration).SetEase(Ease.Linear).SetTarget(this.transform)
        .OnComplete(() =>
        {
            // Alpha alternates per spin: after the first spin it is 1, so it fades out; after the
            // second it is 0, so it fades in. A value between 0 and 1 matches neither branch and
            // starts no fade.
            if (arrowmat1.color.a == 1.0f)
            {
                DOTween.ToAlpha(() => arrowmat1.color, (color) => arrowmat1.color = color, 0.0f, mHideDuration).SetTarget(arrowmat1);
                DOTween.ToAlpha(() => arrowmat2.color, (color) => arrowmat2.color = color, 0.0f, mHideDuration).SetTarget(arrowmat2);
            }
            else if (arrowmat1.color.a == 0.0f)
            {
                DOTween.ToAlpha(() => arrowmat1.color, (color) => arrowmat1.color = color, 1.0f, mShowDuration).SetTarget(arrowmat1);
                DOTween.ToAlpha(() => arrowmat2.color, (color) => arrowmat2.color = color, 1.0f, mShowDuration).SetTarget(arrowmat2);
            }
            // The next pass is started from the tween callback, not by direct recursion, so the
            // stack does not grow.
            ++index;
            ArrowRotate();
        });
    }
    //隐藏箭头
    public void ArrowHideTween()
    {
        // CancelInvoke also stops a first ArrowRotate still waiting out the 3-second delay;
        // DOKill(false) stops the tweens where they are, without jumping to their end values.
        CancelInvoke("ArrowRotate");
        transform.DOKill(false);
        arrowmat1.DOKill(false);
        arrowmat2.DOKill(false);
        this.gameObject.SetActive(false);
    }

    //暂停当前的所有动画
    public void ArrowPauseTween()
    {
        // Only tweens with these targets pause; a pending Invoke of ArrowRotate still fires on
        // time.
        transform.DOPause();
        arrowmat1.DOPause();
        arrowmat2.DOPause();
    }

    //恢复动画
    public void ArrowResumeTween()
    {
        transform.DOPlay();
        arrowmat1.DOPlay();
        arrowmat2.DOPlay();
    }

    //隐藏箭头，没有动画，为了避免动画没有播完导致箭头不能正常消失而设置的方法
    public void HideArrow()
    {
        // Sets both materials transparent at once, leaving running tweens and the object's active
        // state as they are.
        arrowmat1.color = new Color(255.0f / 255, 255.0f / 255, 255.0f / 255, 0);
        arrowmat2.color = new Color(255.0f / 255, 255.0f / 255, 255.0f / 255, 0);
    }


    #endregion
}
