/*
 * Shows a Spine click-hint animation on a repeating cycle while enabled: after intervalTime of
 * hidden waiting, it plays the animation for durationTime, then hides it and restarts. Hiding
 * clears the animation name and sets skeleton alpha to 0. Start puts the hint into that hidden
 * state; setting EnableTip resets the timer and hides the hint when switched off.
 */
using UnityEngine;

public class FingerTip : MonoBehaviour {

    private Spine.Unity.SkeletonAnimation mTipFinger;

    public float intervalTime = 6.0f;
    public float durationTime = 6.0f;
    private float currentTime = 0f;
    private bool tipRun = false;

    public bool EnableTip {
        get { return tipRun; }
        set { 
            this.currentTime = 0;
            this.tipRun = value;
            if (!value)
            {
                this.mTipFinger.AnimationName = string.Empty;
                this.mTipFinger.Skeleton.a=0.0f;
            }
        }
    }


	// Use this for initialization
	void Start () {
        this.mTipFinger = this.gameObject.GetComponent<Spine.Unity.SkeletonAnimation>();
        this.mTipFinger.AnimationName = string.Empty;
        this.mTipFinger.Skeleton.a = 0.0f;
    }
	
	// Update is called once per frame
	void Update () {

        if (this.tipRun)
        {
            // Example with the defaults 6 and 6: hidden while the timer is below 6, shown from 6
            // to just under 12, then hidden again with the timer reset at 12.
            if (currentTime >= intervalTime)
            {
                if (currentTime >= intervalTime + durationTime)
                {
                    this.currentTime = 0;
                    this.mTipFinger.AnimationName = string.Empty;
                    this.mTipFinger.Skeleton.a = 0.0f;

                }
                else
                {
                    this.mTipFinger.AnimationName = "aniclick";
                    this.mTipFinger.Skeleton.a = 1.0f;
                }
            }

            this.currentTime += Time.fixedDeltaTime;
        }
               
	}
}
