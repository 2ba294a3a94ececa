/*
 * Controls a spawned dog's movement and sitting in the P006 scene. SuperAwake finds the scene
 * controller, copies the spawn index from P006Dog, adds the animation helper components and
 * enables the navigation agent. SuperStart schedules a per-index opening: dogs 1 and 2 sit with
 * animations 7 and 8 after one second, and dog 3 walks to the scene target after 1.2 seconds.
 * OnWalkExit then settles the dog according to its state.
 */
using UnityEngine;
using System;
using DG.Tweening;
public class P006DogAI : DogAI {

    public enum DogState
    {
        Null,
        Round,
        Fllow,
        Sit
    }
    public DogState state = DogState.Null;
    protected RandomIdleController randomIdle;
    protected CustomAnimator customAni;
    protected P006Scene curGame;
    public int index = -1;
    public int Index
    {
        get { return index; }
    }
    protected override void SuperAwake()
    {
        base.SuperAwake();
        // Requires an object named "PBase" that carries a P006Scene.
        curGame = GameObject.Find("PBase").GetComponent<P006Scene>();
        // Needs a P006Dog with its index already set, as GenerateDog provides.
        index = gameObject.GetComponent<P006Dog>().index;
        InitAnimation();
        this.Agent.enabled = true;
        isP006Dog = index;
    }
    protected override void SuperStart()
    {
        if (index == 1)
        {
            Schedule.scheduleOnce(base.gameObject, (float a) =>
            {
                SetAnimatorState(E_DogAniType.SitState, 7);
            }, 1.0f);


        }
        else if (index == 2)
        {
            Schedule.scheduleOnce(base.gameObject, (float a) =>
            {
                SetAnimatorState(E_DogAniType.SitState, 8);
            }, 1.0f);
        }
        else if (index == 3)
        {
            Schedule.scheduleOnce(base.gameObject, (float a) =>
            {
                SetDestination(curGame.target.transform.position);
                SetAnimatorState(E_DogAniType.WalkState, 0);
                // Null makes OnWalkExit's last branch run on arrival: sit, stop, and allow random
                // idles.
                state= DogState.Null;
            }, 1.2f);
            
        }
        
    }
    protected void InitAnimation()
    {
        customAni = gameObject.AddComponent<CustomAnimator>();
        randomIdle = gameObject.AddComponent<RandomIdleController>();
        mAnimator.GetBehaviour<WalkState_DogAnimator>().SetDog(this);
        mAnimator.GetBehaviour<SitState_DogAnimator>().SetDog(this);
    }
    protected override void OnWalkExit(DogAI sender)
    {
        if (state == DogState.Round) {
            // Setting the destination to the current position stops the agent.
            SetDestination(transform.position);
            SetAnimatorState(E_DogAniType.SitState, 0);
        }
        else if (state == DogState.Fllow) {
            SetAnimatorState(E_DogAniType.SitState, 101);
            // Turns toward the rotation of lastPosList[index] over 1.5 seconds, so index must be
            // valid in that list. Random animation resumes only after the turn completes.
            sender.transform.DOLocalRotateQuaternion(curGame.lastPosList[index].transform.localRotation, 1.5f)
            .OnComplete(() => {
                SetAnimatorState(E_DogAniType.SitState, 0);
                isRandomAni = true;
            });
        }
        else if (state == DogState.Null)
        {
            SetAnimatorState(E_DogAniType.SitState,0);
            SetDestination(transform.position);
            isRandomAni = true;
        }
    }

    /// <summary>
    /// The state parameter hides the state field here, so only the animator parameters change.
    /// </summary>
    public void PlayAnimation(int state, int index)
    {
        this.mAnimator.SetInteger("State", state);
        this.mAnimator.SetInteger("AnimationIndex", index);
    }
}
