/*
 * Animates the sign-in dog. From idle it plays one of two special clips at random, goes back to
 * idle when the clip ends, and tries again five seconds later, so the clips repeat. A tap on
 * DogButton starts a clip early, and both entry points first cancel the pending five-second
 * schedule.
 */
using UnityEngine;

public class SignInDog : MonoBehaviour {

    protected AnimatorEntity mAnimatorEntity;
    public string[] animationNames = new string[] { "puppy_spec01", "puppy_spec02"};

    public GameObject mDogButton;

    private void Awake(){
        mAnimatorEntity = gameObject.GetComponent<AnimatorEntity>();
        if(mAnimatorEntity == null){
            mAnimatorEntity = gameObject.AddComponent<AnimatorEntity>();
        }
    }

    void Start(){
        PlayAnimation(gameObject.GetComponent<NGUIEventDelegate>());
        // DogButton is searched for two levels above this object.
        mDogButton = WJUtils.FindGameObjectByName(gameObject.transform.parent.parent.gameObject, "DogButton");
        UIButton btn = mDogButton.GetComponent<UIButton>();
        btn.onClick.Add(new EventDelegate(mDogTouchBegin));
    }

    protected void PlayAnimation(NGUIEventDelegate sender)
    {
        Schedule.stopScheduleByName(gameObject, gameObject.name);
        // A clip starts only while idle is playing, so a tap during a special clip does nothing.
        if (mAnimatorEntity.IsPlaying("puppy_idle"))
        {
            int randomValue = WJUtils.RandomInt(2);
            string ani = animationNames[randomValue];
            mAnimatorEntity.PlayAnimation(ani, 0.1f, 1);
            mAnimatorEntity.OnAnimationCompleted += PlayAnimationCompleted;
        }
    }

    protected void mDogTouchBegin()
    {
        Schedule.stopScheduleByName(gameObject, gameObject.name);
        if (mAnimatorEntity.IsPlaying("puppy_idle"))
        {
            int randomValue = WJUtils.RandomInt(2);
            string ani = animationNames[randomValue];
            mAnimatorEntity.PlayAnimation(ani, 0.1f, 1);
            mAnimatorEntity.OnAnimationCompleted += PlayAnimationCompleted;
        }
    }

    protected void PlayAnimationCompleted()
    {
        // The handler unsubscribes first, so each subscription fires once per clip.
        mAnimatorEntity.OnAnimationCompleted -= PlayAnimationCompleted;
        mAnimatorEntity.PlayAnimation("puppy_idle", 0.1f, 1);
        Schedule s = Schedule.scheduleOnce(gameObject, (float frame) =>
        {
            PlayAnimation(gameObject.GetComponent<NGUIEventDelegate>());
        }, 5f);
        
    }
}
