/*
 * Animates a character with a CustomAnimator: Update flips a blink state on a timer, switching
 * animator layer 1 and the "eye" integer, while Speak plays a sound and raises layer 2 for that
 * clip's length. Awake can add a RandomIdleController that plays random clips, and must run first,
 * since every member uses mAnimator.
 */
using UnityEngine;
using TORVILOR;

public class P006Torvilor : MonoBehaviour {
    protected CustomAnimator mAnimator;
    public CustomAnimator MAnimator {
        get {
            return mAnimator;
        }
    }

    protected bool blink = true;

    protected float time;
    protected float delayTime = 2;

    /// <summary>
    /// The closed state (true) lasts 1 second and the open state lasts 2 to 2.5 seconds, so the
    /// next Update interval fits the new state.
    /// </summary>
    protected bool Blink {
        set {
            if (value) {
                delayTime = 1;
                blink = value;
                mAnimator.animator.SetInteger("eye", 1);
                mAnimator.animator.SetLayerWeight(1, 1);
            } else {
                delayTime = Random.Range(2f, 2.5f);
                blink = value;
                mAnimator.animator.SetLayerWeight(1, 0);
                mAnimator.animator.SetInteger("eye", 0);
            }
        }
    }
    public bool needRandomAnimation;
    protected RandomIdleController randomeIdle;
    void Awake() {
        mAnimator = GetComponent<CustomAnimator>();
        if (needRandomAnimation) {
            randomeIdle = gameObject.AddComponent<RandomIdleController>();
            randomeIdle.intervalTime = 5;
            randomeIdle.OnTrigger += delegate {
                // Integer Random.Range excludes its maximum, so this plays clip 1 to 4, then
                // returns to 100 and re-arms with an 8 to 11 second interval.
                mAnimator.PlayAnimation("torvilor", Random.Range(1, 5), delegate (CustomAnimator a) {
                    mAnimator.PlayAnimation("torvilor", 100);
                });
                randomeIdle.intervalTime = Random.Range(8, 12);
                randomeIdle.isEnable = true;
            };
            randomeIdle.isEnable = true;
        }
    }

    public void Speak(string soundKey) {
        Common.PlaySoundEffect(soundKey);
        string path = "Audio/" + SettingReader.ScriptableObject.Language + "/";
        string clipName = SoundTemplate.Tem(soundKey).Name;
        // This local shadows the blink timer field.
        float time = Resources.Load<AudioClip>(path + clipName).length;
        mAnimator.animator.SetLayerWeight(2, 1);
        Schedule.scheduleOnce(gameObject, delegate (float t) { 
            mAnimator.animator.SetLayerWeight(2, 0);
        }, time);
    }

    // Update is called once per frame
    void Update() {
        time += Time.deltaTime;
        if (time >= delayTime) {
            time = 0;
            Blink = !blink;
        }
    }
}
