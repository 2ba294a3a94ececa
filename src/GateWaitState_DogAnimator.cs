/*
 * Animator state behaviour that stores the DogAI given to SetDog, while its enter, update and exit
 * callbacks are empty and leave the animator untouched.
 */
using UnityEngine;

public class GateWaitState_DogAnimator : StateMachineBehaviour
{
	protected DogAI mDogAI;

	protected float mDurationTime = 0F;

	protected Vector3 mLastPos = Vector3.zero;

	public GateWaitState_DogAnimator()
	{
	}

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
	}

	public void SetDog(DogAI dogAI)
	{
		this.mDogAI = dogAI;
	}
}
