/*
 * Wraps the Animator on the same GameObject so states can be played by name and their completion
 * reported. PlayAnimation records, per layer, the state to watch and the completion threshold, and
 * clears that layer's flags. Update then checks each layer every frame and, once per play, raises
 * the three completion events and calls the OnNotifyAnimationCompleted hook. InitAnimator, run
 * from Awake, must size the per-layer arrays before any play call or Update check. Subclasses add
 * behaviour through the OnPreTick, OnTick and OnNotifyAnimationCompleted hooks.
 */
using UnityEngine;


[RequireComponent(typeof(Animator))]
public class AnimatorEntity : MonoBehaviour
{

    public delegate void AnimationStateCompleted();

    public delegate void AnimationStateCompletedWithName(string name, AnimatorEntity sender);

    public delegate void AnimationStateCompletedWithGameObejct(GameObject go);

    public Animator mAnimator;
    /// <summary>
    /// Multiplier on mAniOverProgress: a state counts as finished once its normalizedTime passes
    /// mAniOverProgress * mLoopCount, so values 1 and 2 mean after two full cycles.
    /// </summary>
    protected int mLoopCount;
    /// <summary>
    /// Stays false until the first successful PlayAnimation, so Update skips all per-layer checks
    /// before any state has been played.
    /// </summary>
    protected bool mOpenStateTest = false;
    /// <summary>
    /// Per-layer arrays, all sized by InitAnimator to the Animator's layer count and indexed by
    /// layer: the last requested state name, whether that state is being transitioned away from,
    /// and whether its completion has already been reported.
    /// </summary>
    protected string[] mLastStateName;
    protected bool[] mLayerStateIsInTranslated;
    protected bool[] mLayerCompletionReported;
    protected AnimatorStateInfo[] mLastAnimatorStateInfo;
    /// <summary>
    /// Fraction of one cycle used by the completion check; PlayAnimation overwrites it, and its
    /// default argument there is 1.
    /// </summary>
    protected float mAniOverProgress = 0.9f;

    public event AnimationStateCompleted OnAnimationCompleted;

    public event AnimationStateCompletedWithName OnAnimationCompletedWithName;

    public event AnimationStateCompletedWithGameObejct OnAnimationCompletedWithGameObejct;
    protected string mDelayAniName = string.Empty;

    protected string mCurAnimationName = string.Empty;

    void Awake()
    {
        InitAnimator();
    }

    void Update()
    {
        OnPreTick();
        if (mOpenStateTest && null != mAnimator)
        {
            int layerCount = mAnimator.layerCount;
            for (int i = 0; i < layerCount; i++)
            {
                // A layer reports at most once per PlayAnimation call; PlayAnimation clears this
                // flag to re-arm the layer.
                if (mLayerCompletionReported[i])
                {
                    continue;
                }
                bool isCompleted = false;
                AnimatorStateInfo currentAnimatorStateInfo;
                if (mAnimator.IsInTransition(i))
                {
                    AnimatorStateInfo nextAnimatorStateInfo = mAnimator.GetNextAnimatorStateInfo(i);
                    // On a transition toward some other state, capture the state being left; if it
                    // is the watched one, mark the layer so completion fires when the transition
                    // ends.
                    if ((!mLayerStateIsInTranslated[i]) && (!nextAnimatorStateInfo.IsName(mLastStateName[i])))
                    {
                        mLastAnimatorStateInfo[i] = mAnimator.GetCurrentAnimatorStateInfo(i);
                        if (mLastAnimatorStateInfo[i].IsName(mLastStateName[i]))
                        {
                            mLayerStateIsInTranslated[i] = true;
                        }
                    }
                }
                else
                {
                    currentAnimatorStateInfo = mAnimator.GetCurrentAnimatorStateInfo(i);
                    // A transition away from the watched state has ended, which counts as
                    // completion even if the time threshold was never reached.
                    if (mLayerStateIsInTranslated[i])
                    {
                        mLayerStateIsInTranslated[i] = false;
                        isCompleted = true;
                    }
                    else if (currentAnimatorStateInfo.IsName(mLastStateName[i]) && currentAnimatorStateInfo.normalizedTime > (mAniOverProgress * mLoopCount))
                    {
                        // Normal end of play: with aniOverProgress 0.9 and loopCount 1, completion
                        // fires once normalizedTime exceeds 0.9 while the watched state is
                        // current.
                        isCompleted = true;
                    }
                }
                if (isCompleted)
                {
                    mLayerStateIsInTranslated[i] = false;
                    mLayerCompletionReported[i] = true;
                    // All three events and then the virtual hook receive the same completion, in
                    // this order.
                    if (OnAnimationCompleted != null)
                    {
                        OnAnimationCompleted();
                    }
                    if (OnAnimationCompletedWithName != null)
                    {
                        OnAnimationCompletedWithName(mLastStateName[i], this);
                    }
                    if (OnAnimationCompletedWithGameObejct != null)
                    {
                        OnAnimationCompletedWithGameObejct(gameObject);
                    }
                    OnNotifyAnimationCompleted(mLastStateName[i]);
                }
            }
        }
        OnTick();
    }
    protected virtual void InitAnimator()
    {
        // Every per-layer array is sized from this Animator's layer count, so layerIndex arguments
        // elsewhere must stay below it.
        mAnimator = gameObject.GetComponent<Animator>();
        mLastStateName = new string[mAnimator.layerCount];
        mLastAnimatorStateInfo = new AnimatorStateInfo[mAnimator.layerCount];
        mLayerStateIsInTranslated = new bool[mAnimator.layerCount];
        mLayerCompletionReported = new bool[mAnimator.layerCount];
        for (int i = 0; i < mAnimator.layerCount; i++)
        {
            mLayerStateIsInTranslated[i] = false;
            mLayerCompletionReported[i] = false;
            mLastStateName[i] = string.Empty;
        }
    }

    protected virtual void OnTick()
    {

    }
    protected virtual void OnPreTick()
    {

    }

    protected virtual void OnNotifyAnimationCompleted(string name)
    {

    }

    protected void DelayPlay()
    {
        PlayAnimation(mDelayAniName);
    }
    public void DelayPlayAnimation(float delay, string name)
    {
        // Only one pending name is held, so a second call before the first delay elapses makes
        // both invocations play the later name.
        mDelayAniName = name;
        // Invoke finds the method by its name string, so renaming DelayPlay breaks delayed
        // playback.
        Invoke("DelayPlay", delay);
    }
    public string GetCurAnimationName()
    {
        return mCurAnimationName;
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    /// <returns>返回true则播放成功</returns>
    public virtual bool PlayAnimation(string name, float transitionDuration = 0.1f, int loopCount = 1, float aniOverProgress = 1f, bool canOverplay = true, int layerIndex = 0)
    {
        if (null != mAnimator)
        {
            // With canOverplay false, a state already current, or being transitioned into, on that
            // layer is left alone and false is returned.
            if(!canOverplay)
            {
                if (IsPlaying(name, layerIndex))
                {
                    return false;
                }
            }
            // Replaying the layer's last requested state restarts it at normalized time 0 with no
            // blend; any other name cross-fades over transitionDuration seconds.
            if (mLastStateName[layerIndex] == name)
            {
                mAnimator.Play(name, layerIndex, 0);
            }
            else
            {
                mAnimator.CrossFade(name, transitionDuration);
            }
            mLastStateName[layerIndex] = name;
            mCurAnimationName = name;
            mAniOverProgress = aniOverProgress;
            mLoopCount = loopCount;
            // Resetting both flags re-arms completion tracking for this layer, even if it had
            // already reported.
            mOpenStateTest = true;
            mLayerStateIsInTranslated[layerIndex] = false;
            mLayerCompletionReported[layerIndex] = false;
            return true;
        }
        return false;
    }

    public virtual void StopAnimation()
    {
        if (null != mAnimator)
        {

        }
    }

    public bool IsPlaying(string name, int layerIndex = 0)
    {
        bool isPlaying = false;
        if (null != mAnimator)
        {
            AnimatorStateInfo currentAnimatorStateInfo;
            // During a transition both the outgoing and the incoming state count as playing.
            if (mAnimator.IsInTransition(layerIndex))
            {
                AnimatorStateInfo nextAnimatorStateInfo = mAnimator.GetNextAnimatorStateInfo(layerIndex);
                currentAnimatorStateInfo = mAnimator.GetCurrentAnimatorStateInfo(layerIndex);
                if (currentAnimatorStateInfo.IsName(name) || nextAnimatorStateInfo.IsName(name))
                {
                    isPlaying = true;
                }
            }
            else
            {
                currentAnimatorStateInfo = mAnimator.GetCurrentAnimatorStateInfo(layerIndex);
                if (currentAnimatorStateInfo.IsName(name))
                {
                    isPlaying = true;
                }
            }
        }
        return isPlaying;
    }
    public void PauseAnimation()
    {
        if (null != mAnimator)
        {
            // Speed 0 freezes all layers; ResumeAnimation restores speed 1, not whatever speed was
            // set before pausing.
            mAnimator.speed = 0;
        }
    }
    public void ResumeAnimation()
    {
        if (null != mAnimator)
        {
            mAnimator.speed = 1;
        }
    }
}
