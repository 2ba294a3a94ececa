/*
 * When walking ends, the dog sits and the sender tweens for half a second to x and z zero while
 * turning to face 180 degrees. The dress-up animation starts when that turn completes.
 */
using UnityEngine;
using DG.Tweening;

public class P003DogAI : DogAI
{


	protected override void SuperAwake()
	{
		base.SuperAwake();
		InitAnimation();
		Agent.enabled = true;
	}

	protected void InitAnimation()
	{
	}


	protected override void OnWalkExit(DogAI sender)
	{
		SetAnimatorState(E_DogAniType.SeatWaitState, 100);
		// The target height comes from this component's transform, not from the sender's.
		sender.transform.DOLocalMove(new Vector3(0, transform.localPosition.y, 0), 0.5f).OnComplete(() =>
		{
		});
		sender.transform.DOLocalRotate(new Vector3(0, 180, 0), 0.5f).SetEase(Ease.Linear).OnComplete(() =>
		{
			SetAnimatorState(E_DogAniType.DressUpState);
		});
	}
}
