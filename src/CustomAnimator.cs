using System;
using UnityEngine;

/// <summary>
/// Drives the object's Animator on one layer (currentLayer) and calls back once the clip it
/// started has played to its end. Several can sit on one object, one per layer. A new
/// PlayAnimation or Play replaces the pending callback of this wrapper.
/// </summary>
public class CustomAnimator : MonoBehaviour
{
    public delegate void AnimatorCallBack(CustomAnimator sender);

    public Animator animator;

    public int currentLayer = 0;

    private AnimatorCallBack mCallback;
    private bool mWaiting;
    private bool mSkipFrame;
    private float mEndTime;
    private float mLastTime;

    void Awake()
    {
        FindAnimator();
    }

    /// <summary>
    /// Sets the int parameter (value 100 sends the controller back to idle) and calls back when
    /// the state it leads to on currentLayer ends.
    /// </summary>
    public void PlayAnimation(string paramName, int value, AnimatorCallBack callback = null)
    {
        if (!FindAnimator())
        {
            return;
        }
        animator.SetInteger(paramName, value);
        Wait(callback);
    }

    /// <summary>
    /// Plays stateName from its start on currentLayer and calls back when it ends.
    /// </summary>
    public void Play(string stateName, AnimatorCallBack callback = null)
    {
        if (!FindAnimator())
        {
            return;
        }
        animator.Play(stateName, currentLayer, 0f);
        Wait(callback);
    }

    public bool IsPlaying(string stateName, int layerIndex = 0)
    {
        if (!FindAnimator())
        {
            return false;
        }
        return animator.GetCurrentAnimatorStateInfo(layerIndex).IsName(stateName);
    }

    private bool FindAnimator()
    {
        if (animator == null)
        {
            animator = GetComponent<Animator>();
            if (animator == null)
            {
                animator = GetComponentInChildren<Animator>();
            }
        }
        return animator != null;
    }

    private void Wait(AnimatorCallBack callback)
    {
        mCallback = callback;
        mWaiting = callback != null;
        // The Animator applies a parameter change or Play on its next update, so the state is
        // read from the next frame on.
        mSkipFrame = true;
        mEndTime = -1f;
    }

    void Update()
    {
        if (!mWaiting || animator == null)
        {
            return;
        }
        if (mSkipFrame)
        {
            mSkipFrame = false;
            return;
        }

        bool ended = false;
        if (animator.IsInTransition(currentLayer))
        {
            // A transition before the state was first seen leads into it; one after means the
            // state is being left.
            ended = mEndTime >= 0f;
        }
        else
        {
            float time = animator.GetCurrentAnimatorStateInfo(currentLayer).normalizedTime;
            if (mEndTime < 0f)
            {
                // The end of the cycle under way: 1 for a state just entered, the next whole loop
                // for a looping state that did not change.
                mEndTime = (float)Math.Floor(time) + 1f;
            }
            else if (time < mLastTime)
            {
                // The state changed without a transition.
                ended = true;
            }
            mLastTime = time;
            ended = ended || time >= mEndTime;
        }

        if (ended)
        {
            AnimatorCallBack callback = mCallback;
            mCallback = null;
            mWaiting = false;
            callback(this);
        }
    }
}
