/*
 * Drives playback on the Unity Animation component and reports when the current clip counts as
 * finished. PlayAnimation cross-fades to a named clip and records its name, wrap mode, speed and
 * completion threshold. Update then polls that clip each frame and raises OnAnimationCompleted,
 * OnAnimationCompletedWithName and OnNotifyAnimationCompleted once per pass. Subclasses hook
 * per-frame work into OnPreTick before the check and into OnTick after it. DelayPlayAnimation
 * queues a later PlayAnimation through Unity's Invoke.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 自动驱动动画播放的实体类
/// 派生出来的子类可以在其中处理动画播放完时的逻辑动作
/// </summary>
public class Entity : MonoBehaviour {

    public delegate void AnimationCompleted();
    public event Entity.AnimationCompleted OnAnimationCompleted;
    public delegate void AnimationCompletedWithName(string name, Entity sender , int loopTimes);
    public event Entity.AnimationCompletedWithName OnAnimationCompletedWithName;

    /// <summary>
    /// Counts the passes completed since the last PlayAnimation; it is reset to 0 there and passed
    /// to OnAnimationCompletedWithName.
    /// </summary>
    protected int mLoopTimes = 0;                                   // Loop time
    protected bool mIsCompleted = false;                            //  是否动作已经结束了 
    
    protected string mCurrentAnimationName = string.Empty;          //  当前播放的动画名字 
    /// <summary>
    /// Fraction of clip length (time/length) at which a pass is counted as complete, so the events
    /// can fire before the clip actually ends.
    /// </summary>
    protected float mMaxAniCompletedProcess = 0.9f;                 //  由设置的参数确定的动画完成标准 
    
    protected float mAnimationSpeed = 1.0f;                         //  动画播放速度 

    /// <summary>
    /// Name and wrap mode stored by DelayPlayAnimation for DelayPlay; a second call before the
    /// delay elapses replaces them for every pending invocation.
    /// </summary>
    protected string mDelayAniName = string.Empty;
    protected WrapMode mDelayMode = WrapMode.Loop;
    
    public float AnimationSpeed
    {
        get {return mAnimationSpeed;}
        set {
            mAnimationSpeed = value;
            // Also updates the live state, so a speed change affects the clip already playing;
            // later PlayAnimation calls apply mAnimationSpeed to the new clip.
            if (GetComponent<Animation>()[mCurrentAnimationName] != null)
            {
                GetComponent<Animation>()[mCurrentAnimationName].speed = mAnimationSpeed;
            }
        }
    }
    
    /// <summary>
    /// Gets the ani schedule.
    /// </summary>
    /// <value>The ani schedule.</value>
    public float AnimationSchedule
    {
        get
        {
            if (IsPlaying() && gameObject.GetComponent<Animation>()[mCurrentAnimationName] != null)
            {
                AnimationState curAniState = gameObject.GetComponent<Animation>()[mCurrentAnimationName];

                // Fraction of the clip played, e.g. time 0.5 of a 2 s clip gives 0.25; returns 1.0
                // when nothing is playing or the current name has no state.
                return curAniState.time / curAniState.length;
            }
            else
            {
                return 1.0f;
            }
        }
    }
    
    void Update()
    {
        OnPreTick();

        AnimationState  curAni = null;
        if (gameObject.GetComponent<Animation>() != null)
        {
            curAni = gameObject.GetComponent<Animation>()[mCurrentAnimationName];
        }
        
        /// 设定了动画播放填充模式，循环播放时，再次播放相同动画是找不到动画时间的
        /// 所以这里做个判断
        if (curAni)
        {
            if (mIsCompleted)
            {
                // A completed pass waits until the clip time is back at 0 or runs past its length,
                // then resets the time to 0 and clears the flag so the next loop can be counted;
                // e.g. with length 2 and threshold 0.9, completion fires at 1.8 and tracking
                // re-arms once time exceeds 2.
                if (curAni.time == 0 || curAni.time > curAni.length)
                {
                    curAni.time = 0;
                    mIsCompleted = false;
                }
            }
            else
            {
                // A pass completes when the clip has stopped playing or has reached the threshold;
                // the loop count rises before the events fire, so the first report carries 1.
                if (!gameObject.GetComponent<Animation>().IsPlaying(mCurrentAnimationName) || mMaxAniCompletedProcess <= curAni.time/curAni.length)
                {
                    mIsCompleted = true;
                    mLoopTimes++;
				
                    if (OnAnimationCompleted != null)
                    {
                        OnAnimationCompleted();
                    }
                    if (OnAnimationCompletedWithName != null)
                    {
                        OnAnimationCompletedWithName(mCurrentAnimationName, this, mLoopTimes);
                    }
				
                    OnNotifyAnimationCompleted(mCurrentAnimationName);
                }
            }
        }
        
        OnTick();
    }
	
    /// <summary>
    /// 每帧处理，比Update靠后
    /// </summary>
    protected virtual void OnTick()
    {
    }

    /// <summary>
    /// 每帧处理，比Update靠前，在这里会先执行延迟执行的动作
    /// </summary>
    protected virtual void OnPreTick()
    {
    }

    /// <summary>
    /// Notifies the animation completed.
    /// </summary>
    /// <param name="name">Name.</param>
    protected virtual void OnNotifyAnimationCompleted(string name)
    {
    }

    protected  void DelayPlay()
    {
        PlayAnimation(mDelayAniName, mDelayMode,0.1f,0.9f);
    }

    public void DelayPlayAnimation(float delay,string name,WrapMode wm)
    {
        mDelayMode = wm;
        mDelayAniName = name;
        // Invoke calls DelayPlay by name, so renaming that method breaks the delay.
        Invoke("DelayPlay", delay);
    }

    public  virtual  void PlayAnimation(string name,float fadelength,float maxAniCompletedProcess = 0.9f )
    {
        PlayAnimation(name, WrapMode.Once,fadelength,maxAniCompletedProcess);
    }
    
    /// <summary>
    /// Plaies the animation.
    /// </summary>
    /// <param name="name">Name.</param>
    public virtual void PlayAnimation(string name, WrapMode wm ,float fadelength,float maxAniCompletedProcess = 0.9f)
    {
        if(gameObject.GetComponent<Animation>() != null)
        {
            gameObject.GetComponent<Animation>().CrossFade(name, fadelength);
            mMaxAniCompletedProcess = maxAniCompletedProcess;
            // Wrap mode and speed are set on the state after CrossFade, and completion tracking is
            // reset so Update treats this as a fresh first pass.
            gameObject.GetComponent<Animation>()[name].wrapMode = wm;
            gameObject.GetComponent<Animation>()[name].speed = mAnimationSpeed;
            mCurrentAnimationName = name;
            mIsCompleted = false;
            mLoopTimes = 0;
        }
    }
    
    /// <summary>
    /// Stops the animation.
    /// </summary>
    public virtual void StopAnimation()
    {
        if (gameObject.GetComponent<Animation>() != null)
        {
            gameObject.GetComponent<Animation>().Stop();
        }
    }
	
    /// <summary>
    /// Determines whether this instance is playing.
    /// </summary>
    /// <returns><c>true</c> if this instance is playing; otherwise, <c>false</c>.</returns>
    public bool IsPlaying()
    {
        return gameObject.GetComponent<Animation>() == null ? false : gameObject.GetComponent<Animation>().isPlaying;
    }
    
    /// <summary>
    /// Determines whether this instance is playing the specified name.
    /// </summary>
    /// <returns><c>true</c> if this instance is playing the specified name; otherwise, <c>false</c>.</returns>
    /// <param name="name">Name.</param>
    public bool IsPlaying(string name)
    {
        return gameObject.GetComponent<Animation>() == null ? false : gameObject.GetComponent<Animation>().IsPlaying(name); 
    }
}
