/*
 * Animator state behaviour that keeps the DogAI given to SetDog; its enter, update and exit
 * callbacks do nothing, so it adds no behaviour to its state.
 */
using UnityEngine;

public class DressUpState_DogAnimator : StateMachineBehaviour
{
	protected DogAI mDogAI;

	protected float mDurationTime = 0F;

	protected float mDelayPlayTime = 6;

	protected Vector3 mLastPos = Vector3.zero;

	public DressUpState_DogAnimator()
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
