/*
 * Animator state behaviours that link a dog's NavMeshAgent to its Animator states. SetDog must run
 * before these states are entered, because the walk, sit, seat and photo entry callbacks read
 * mDogAI.Agent without a null check. The walk behaviour sets the agent's speed when Run or Walk is
 * entered. Each frame it compares the remaining path distance with the stopping distance to raise
 * events and set AnimationIndex. The sit, seat and photo behaviours stop the agent where it stands
 * on entry, and the sit and seat ones periodically pick a random idle variation through
 * DogAI.SetAnimatorState. The pay behaviour only raises an event when its state exits.
 */
using UnityEngine;

public class WalkState_DogAnimator : StateMachineBehaviour
{
    protected DogAI mDogAI = null;
    /// <summary>
    /// Seconds counted while moving. It is reset on entry, on arrival, when AnimationIndex is
    /// switched to 1, and each time CheckDogMove samples.
    /// </summary>
    protected float mDurationTime = 0;
    protected Vector3 mLastPos = Vector3.zero;

    public void SetDog(DogAI dogAI)
    {
        mDogAI = dogAI;
    }

    /// <summary>
    /// Subscribers receive the dog given to SetDog as sender.
    /// </summary>
    public event EventExit OnWalkStateExit;
    public event EventUpdate OnWalkStateInStopDistance;
    public event EventUpdate OnWalkStateUpdate;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("Run"))
        {
            // Both Run and Walk use priority 30, above the 10 used by the stationary states, so
            // standing dogs take precedence in avoidance. Run moves at 1.2 against Walk's 0.4, and
            // only Run clears AnimationIndex to -1.
            mDogAI.Agent.avoidancePriority = 30;
            mDogAI.Agent.speed = 1.2f;
            animator.SetInteger("AnimationIndex", -1);
            mDurationTime = 0;
            mLastPos = mDogAI.transform.position;
        }
        else if (stateInfo.IsName("Walk"))
        {
            mDogAI.Agent.avoidancePriority = 30;
            mDogAI.Agent.speed = 0.4f;
            mDurationTime = 0;
            mLastPos = mDogAI.transform.position;
        }
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Nothing is measured or raised while the agent is disabled.
        if (mDogAI.Agent.enabled == false)
            return;

        if (stateInfo.IsName("Walk") || stateInfo.IsName("Run"))
        {
            // Waits until the path is computed, so remainingDistance refers to the current
            // destination.
            if (!mDogAI.Agent.pathPending)
            {
                if (mDogAI.Agent.enabled == true)
                {
                    mDurationTime += Time.deltaTime;

                    // Example: with stoppingDistance 0.5, any remaining distance under 0.7 raises
                    // this event every frame. It also fires on the same frame as the exit check
                    // below.
                    if (mDogAI.Agent.remainingDistance < (mDogAI.Agent.stoppingDistance + 0.2f))
                    {
                        if (OnWalkStateInStopDistance != null)
                            OnWalkStateInStopDistance(mDogAI);
                    }

                    if (stateInfo.IsName("Walk") || stateInfo.IsName("Run"))
                    {
                        // Arrival: at remaining distances under 0.3 the exit event fires and the
                        // return skips the AnimationIndex and update steps.
                        if (mDogAI.Agent.remainingDistance < 0.3f)
                        {
                            mDurationTime = 0;

                            if (OnWalkStateExit != null)
                                OnWalkStateExit(mDogAI);

                            return;
                        }
                    }

                    // Example: with stoppingDistance 0.5 and remaining 0.4, outside a transition,
                    // AnimationIndex is set to 1 on the first such frame. At remaining 0.6 the
                    // else branch samples and raises OnWalkStateUpdate.
                    if (animator.IsInTransition(layerIndex) == false && mDogAI.Agent.remainingDistance < mDogAI.Agent.stoppingDistance)
                    {
                        // Setting the index only once keeps the timer from being reset every
                        // frame, and later frames just sample.
                        if (animator.GetInteger("AnimationIndex") != 1)
                        {
                            animator.SetInteger("AnimationIndex", 1);
                            mDurationTime = 0;
                        }
                        else
                        {
                            CheckDogMove();
                        }
                    }
                    else
                    {
                        CheckDogMove();
                        if (OnWalkStateUpdate != null)
                            OnWalkStateUpdate(mDogAI);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Every time more than 0.2 s has accumulated, it restarts the timer and records the dog's
    /// current position in mLastPos.
    /// </summary>
    protected void CheckDogMove()
    {
        if (mDurationTime > 0.2f)
        {
            mDurationTime = 0;
            mLastPos = mDogAI.transform.position;
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    /// <summary>
    /// Signature shared by the exit and update events, with the moving dog as sender.
    /// </summary>
    public delegate void EventExit(DogAI sender);

    public delegate void EventUpdate(DogAI sender);
}

public class SitState_DogAnimator : StateMachineBehaviour
{
    protected DogAI mDogAI = null;
    protected float mDurationTime = 0;
    /// <summary>
    /// The default of 6 s is replaced by 1.5 s when sitdown is entered.
    /// </summary>
    protected float mDelayPlayTime = 6;
    protected Vector3 mLastPos = Vector3.zero;

    public void SetDog(DogAI dogAI)
    {
        mDogAI = dogAI;
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("sitdown"))
        {
            animator.SetInteger("AnimationIndex", -1);
            mDelayPlayTime = 1.5f;

            if (mDogAI.Agent.enabled == true)
            {
                // Setting the destination to the current position halts the agent. A stopping
                // distance equal to its radius keeps it from creeping.
                mDogAI.Agent.SetDestination(mDogAI.transform.position);
                mDogAI.Agent.avoidancePriority = 10;
                mDogAI.Agent.stoppingDistance = mDogAI.Agent.radius;
            }
        }
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("sitdown"))
        {
            // Every mDelayPlayTime seconds in sitdown, a new variation may be picked if the dog
            // has random animation enabled.
            mDurationTime += Time.deltaTime;
            if (mDurationTime >= mDelayPlayTime)
            {
                mDurationTime = 0;

                if(mDogAI != null && mDogAI.isRandomAni == true)
                {
                    int isRandom = 0;
                    // The exclusive upper bound gives these ranges: -1 gives 1–6, 0 gives 1–9, 1
                    // gives 1–3, 3 gives 4–6 and 2 gives 7–9. Any other value leaves isRandom at
                    // 0.
                    if (mDogAI.isP006Dog == -1)
                    {
                        isRandom = UnityEngine.Random.Range(1,7);
                    }
                    else if (mDogAI.isP006Dog == 0)
                    {
                        isRandom = UnityEngine.Random.Range(1, 10);
                    }
                    else if (mDogAI.isP006Dog == 1)
                    {
                        isRandom = UnityEngine.Random.Range(1, 4);
                    }
                    else if (mDogAI.isP006Dog == 3)
                    {
                        isRandom = UnityEngine.Random.Range(4, 7);

                    }
                    else if (mDogAI.isP006Dog == 2)
                    {
                        isRandom = UnityEngine.Random.Range(7, 10);
                    }

                    // The pick is applied only while the State parameter is still SitState, so it
                    // does not override a state change already requested.
                    if (mDogAI.MAnimator.GetInteger("State") == (int)DogAI.E_DogAniType.SitState)
                    {
                        mDogAI.SetAnimatorState(DogAI.E_DogAniType.SitState, isRandom);
                    }
                }   
            }
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}

public class SeatWaitState_DogAnimator : StateMachineBehaviour
{
    protected DogAI mDogAI = null;
    protected float mDurationTime = 0;
    protected float mDelayPlayTime = 6;
    protected Vector3 mLastPos = Vector3.zero;

    public void SetDog(DogAI dogAI)
    {
        mDogAI = dogAI;
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("SeatIdle"))
        {
            animator.SetInteger("AnimationIndex", -1);
            // In SeatIdle a variation is considered every 2 seconds.
            mDelayPlayTime = 2;

            if (mDogAI.Agent.enabled == true)
            {
                mDogAI.Agent.SetDestination(mDogAI.transform.position);
                mDogAI.Agent.avoidancePriority = 10;
                mDogAI.Agent.stoppingDistance = mDogAI.Agent.radius;
            }
        }
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("SeatIdle"))
        {
            mDurationTime += Time.deltaTime;
            if (mDurationTime >= mDelayPlayTime)
            {
                mDurationTime = 0;

                bool isRandom = false;

                // Dogs allowed to move at random while seated always proceed to the pick. Others
                // go through the State and collider checks below.
                if (mDogAI != null && mDogAI.CanRandomSeat)
                {
                    isRandom = true;
                }
                else
                {
                    Debug.Log("DogAi name: " + mDogAI.name);

                    if (mDogAI != null && mDogAI.DogAnimator.GetInteger("State") != (int)DogAI.E_DogAniType.SeatWaitState)
                    {
                        isRandom = mDogAI.GetComponent<BoxCollider>().bounds.Intersects(mDogAI.GetComponent<BoxCollider>().bounds);
                    }
                }

                // By default the pick is 1–6. The branches below narrow it to 1–3 or 4–6 based on
                // the dog's current state.
                if (isRandom && mDogAI.MAnimator.GetInteger("State") == (int)DogAI.E_DogAniType.SeatWaitState)
                {

                    int num = UnityEngine.Random.Range(1, 7);
                    if (mDogAI.CurDogState == DogAI.E_DogState.WaitChoose)  //待點菜可以隨意動畫
                        num = UnityEngine.Random.Range(1, 4);
                    else if (mDogAI.CurDogState == DogAI.E_DogState.Await)     //不是的話只可以趴著 
                        num = UnityEngine.Random.Range(4, 7);

                    mDogAI.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState, num);
                }
            }
        }
    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
}

public class TakePhotoState_DogAnimator : StateMachineBehaviour
{
    protected DogAI mDogAI = null;
    protected float mDurationTime = 0;
    protected float mDelayPlayTime = 3;
    protected Vector3 mLastPos = Vector3.zero;

    public void SetDog(DogAI dogAI)
    {
        mDogAI = dogAI;
    }

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (stateInfo.IsName("TakePhotoIdle"))
        {
            animator.SetInteger("AnimationIndex", -1);
            // The timer is drawn uniformly between 5 and 10 seconds.
            mDelayPlayTime = Random.Range(50f, 100f) * .1f;

            if (mDogAI.Agent.enabled == true)
            {
                mDogAI.Agent.SetDestination(mDogAI.transform.position);
                mDogAI.Agent.avoidancePriority = 10;
                mDogAI.Agent.stoppingDistance = mDogAI.Agent.radius;
            }
        }
    }

    // OnStateUpdate is called on each Update frame between OnStateEnter and OnStateExit callbacks
    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }
    
}

public class PayState_DogAnimator : StateMachineBehaviour
{
    protected DogAI mDogAI = null;
    /// <summary>
    /// Set to true once the pay state has exited.
    /// </summary>
    protected bool isIdle = false;

    public event EventExit OnPayStateExit;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {

    }

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Raised on exit from any state this behaviour is attached to, passing the dog given to
        // SetDog.
        isIdle = true;

        if (OnPayStateExit != null)
            OnPayStateExit(mDogAI);
    }


    public void SetDog(DogAI dogAI)
    {
        mDogAI = dogAI;
    }

    public delegate void EventExit(DogAI sender);

}
