/*
 * A DogAI variant that enables its Agent on awake. When walking ends, it slides the dog to local X
 * and Z zero, turns it to 180 degrees on Y, and then switches it to the dress-up animation state.
 */
using UnityEngine;
using DG.Tweening;


//每只狗移动和播动画的具体处理类
public class P002DogAI : DogAI
{

    #region Override
    protected override void SuperAwake()
    {
        base.SuperAwake();
        this.InitAnimation();
        // The Agent is enabled after the base awake has run.
        this.Agent.enabled = true;
    }
    #endregion

    #region Private/Protected Method
    protected void InitAnimation()
    {

    }
    protected override void OnWalkExit(DogAI sender)
    {
        //狗播放默认的等待动画，切换layer
        this.SetAnimatorState(DogAI.E_DogAniType.SeatWaitState, 100);
        //摇摇晃晃地走到换装区
        sender.transform.DOLocalMove(new Vector3(0f, this.transform.localPosition.y, 0.0f), 0.5f, false)
                  .SetEase(Ease.Linear)
                  .OnComplete(() => { });

        //狗转身
        sender.transform.DOLocalRotate(new Vector3(0.0f, 180.0f, 0.0f), 0.75f, RotateMode.Fast)
                  .SetEase(Ease.Linear)
                  .OnComplete(() =>
                  {
                      this.SetAnimatorState(DogAI.E_DogAniType.DressUpState, 0);
                  });
    }
    #endregion
}
