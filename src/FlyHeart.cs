/*
 * Animates a heart sprite into the heart progress bar and then adds its value to the bar.
 * CreateHeart spawns the prefab and calls Show, which fades the heart in; FlyToTarget then moves
 * it with its trail on, and Hide fades it out, destroys it and raises the bar. When the bar's
 * tween ends, ChangeFinish passes the bar's value to mOnHide.
 */
using UnityEngine;
using DG.Tweening;

public class FlyHeart : MonoBehaviour {

    HeartProgressBar mHeartProgressBar;

    /// <summary>
    /// Captured once in Awake from the bar's position, so later bar moves are not followed.
    /// </summary>
    Vector3 mDestPos = Vector3.zero;

    GameObject mHeart;

    GameObject mTrail;

    public ED_Void_F mOnHide;

    public float mValue;

    void Awake()
    {
        // Needs a scene object named HeartProgressBar; subscribing here makes ChangeFinish run on
        // every finished bar tween, not just this heart's.
        mHeartProgressBar = GameObject.Find("HeartProgressBar").GetComponent<HeartProgressBar>();
        mHeartProgressBar.changeFinish += ChangeFinish;

        mDestPos = mHeartProgressBar.transform.position;

        mHeart = WJUtils.FindGameObjectByName(gameObject, "Heart");
        UISprite heart = mHeart.GetComponent<UISprite>();
        // Starts fully transparent so Show can fade it in.
        heart.color = new Color(1, 1, 1, 0);

        mTrail = WJUtils.FindGameObjectByName(mHeart, "Trail");
        mTrail.SetActive(false);
    }


    // Use this for initialization
    void Start()
    {

    }

    protected void FlyToTarget()
    {
        UISprite heart = mHeart.GetComponent<UISprite>();
        Tween tween = mHeart.transform.DOMove(mDestPos, 0.8f);
        tween.SetEase(Ease.InOutSine);
        tween.OnComplete(() =>
        {
            Common.PlaySoundEffect("Common:009");
            mTrail.SetActive(false);
            Hide();
        });
    }

    protected void ChangeFinish()
    {
        if (mOnHide != null)
        {
            mOnHide(mHeartProgressBar.GetCurProgressBarValue());
        }
        // Once the heart is destroyed it reports the bar value a single time and stops listening.
        if (this == null)
        {
            // Unity's overloaded equality makes a destroyed component compare equal to null, so
            // the handler removes itself only after Destroy has taken effect.
            mHeartProgressBar.changeFinish -= ChangeFinish;
        }
    }

    public static void CreateHeart(float value, ED_Void_F callback)
    {
        GameObject goHeart = WJUtils.InstantiatePrefab("UI/Prefabs/FlyHeart", GameObject.Find("UI Root"));
        var flyHeart = goHeart.AddComponent<FlyHeart>();
        flyHeart.mOnHide += callback;
        flyHeart.mValue = value;
        flyHeart.Show();
    }

    public void Show()
    {
        UISprite heartSprite = mHeart.GetComponent<UISprite>();
        Tween t = DOTween.To(() => heartSprite.color, color => heartSprite.color = color, Color.white, 0.3f);
        t.SetEase(Ease.InOutSine);
        t.OnComplete(()=> {
            mTrail.SetActive(true);
            FlyToTarget();
        });
    }

    public void Hide()
    {
        UISprite heartSprite = mHeart.GetComponent<UISprite>();
        Tween t = DOTween.To(()=> heartSprite.color, color=> heartSprite.color = color, Color.clear, 0.3f);
        t.SetEase(Ease.OutSine);
        t.OnComplete(()=> {
            // Unity defers Destroy, so the next line still runs and reaches the bar.
            Destroy(gameObject);
            mHeartProgressBar.IncreaseValue(mValue);
        });
    }
}
