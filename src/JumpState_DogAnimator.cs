/*
 * Animator state behaviour that forwards the jump state's enter, update and exit as events
 * carrying its DogAI, which DogAI hooks in SuperAwake. Enter acts only for states named Jump or
 * Idle: it resets AnimationIndex to -1 and records the dog's position. Update events are skipped
 * while the animator is in a transition.
 */
using UnityEngine;

public class JumpState_DogAnimator : StateMachineBehaviour
{
	public delegate void EventDog(DogAI sender);

	protected DogAI mDogAI;

	protected Vector3 mLastPos = Vector3.zero;

	public event JumpState_DogAnimator.EventDog OnJumpStateEnter;

	public event JumpState_DogAnimator.EventDog OnJumpStateUpdate;

	public event JumpState_DogAnimator.EventDog OnJumpStateExit;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (stateInfo.IsName("Jump") || stateInfo.IsName("Idle"))
		{
			animator.SetInteger("AnimationIndex", -1);
			// mDogAI must already be set through SetDog, or this dereference fails.
			mLastPos = this.mDogAI.transform.position;
			if (this.OnJumpStateEnter != null)
			{
				this.OnJumpStateEnter(this.mDogAI);
			}
		}
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (animator.IsInTransition(layerIndex))
		{
			return;
		}
		if (this.OnJumpStateUpdate != null)
		{
			this.OnJumpStateUpdate(this.mDogAI);
		}
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (this.OnJumpStateExit != null)
		{
			this.OnJumpStateExit(this.mDogAI);
		}
	}

	public void SetDog(DogAI dogAI)
	{
		this.mDogAI = dogAI;
	}
}
