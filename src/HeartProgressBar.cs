/*
 * Drives a UI progress bar through short tweens and reacts when it fills. IncreaseValue
 * accumulates a clamped target and tweens toward it through ChangeValueTo, raising changeFinish
 * after each tween. ChangeValue instead tweens to an absolute value and moves an idle particle
 * along the bar. At its full threshold it spawns full particles, raises AddFinish and logs an
 * analytics event. Both paths share hasSoundPlayed, so the full sound and AppraiseStart run once
 * until ResetProgressBar clears it.
 */
using UnityEngine;
using DG.Tweening;

public class HeartProgressBar : MonoBehaviour {

    UIProgressBar mProgressBar;
    /// <summary>
    /// Target value summed by IncreaseValue and kept in 0..1; ChangeValue does not update it.
    /// </summary>
    float mWillProgressValue;

    public bool NeedPlaySound = true;

    public ED_Void changeFinish;

    public ED_Void AddFinish;

    public GameObject idlePart = null;

    /// <summary>
    /// Set when the bar first counts as full; ResetProgressBar clears it.
    /// </summary>
    bool hasSoundPlayed;

	void Awake () {
        mProgressBar = gameObject.GetComponent<UIProgressBar>();
        mProgressBar.value = 0f;

        mWillProgressValue = 0f;
    }

	// Use this for initialization
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {

    }

    protected void PlayEffect(float value)
    {
        // The idle particle is only created while the bar is still empty, and it is placed at the
        // bar's left end (local x -57.5).
        if (mProgressBar.value == 0f && idlePart == null)
        {
             idlePart = Common.ShowParticles("Particles/general/general_Proidle", gameObject, -1f, false).gameObject;
             idlePart.transform.localPosition = new Vector3(-57.5f, -1.9f, 0);
        }

        if (idlePart != null)
        {
            // Maps values above 0.1 onto x. For example, 0.5 gives ratio 4 and moveX = -57.5 +
            // 13.74 * 4 = -2.54. At or below 0.1 the ratio is not positive and the particle stays
            // put.
            float ratio = (value - 0.1f) * 10;
            if (ratio > 0.0f)
            {
                float moveX = -57.5f + 13.74f * ratio;
                idlePart.transform.DOLocalMoveX(moveX, 0.3f);
            }
        }

        if (value > 0.95f)
        {
            Destroy(idlePart);
        }

        if (value > 0.1f && idlePart != null)
        {
            ParticleSystem part = idlePart.GetComponent<ParticleSystem>();
            if (part.isPlaying == false)
            {
                part.Play();
            }
        }
    }

    
    protected void StopEffect()
    {
       
    }

    protected void PlayFlyEffect()
    {
        Vector3 locaPos = new Vector3(21.0f - mProgressBar.foregroundWidget.width * (0.5f - mProgressBar.value), 0.0f, 0.0f);
    }

    protected void StopFlyEffect()
    {
    }

    public void ChangeValueTo(float newValue)
    {
        // Tweens over 0.3 s. OnStart plays the move sound, and OnComplete checks for full (above
        // 0.99) before notifying changeFinish listeners such as FlyHeart.
        Tween t = DOTween.To(() => mProgressBar.value, value => mProgressBar.value = value, newValue, 0.3f);
        t.SetEase(Ease.OutExpo);
        t.OnComplete(()=> {
            StopFlyEffect();
            PlayFlyEffect();
            StopEffect();
            if (mProgressBar.value > 0.99f && hasSoundPlayed == false)
            {
                hasSoundPlayed = true;
                Common.PlaySoundEffect("general:007");
                AppraiseStart();
            }

            if (changeFinish != null)
            {
                changeFinish();
            }
        });
        t.OnStart(()=> {
            if (NeedPlaySound)
            {
                Common.PlaySoundEffect("general:006");
            }
        });
    }
    

    public void IncreaseValue(float increase)
    {
        mWillProgressValue += increase;
        mWillProgressValue = Mathf.Clamp (mWillProgressValue, 0f, 1f);

        // Skips a redundant tween once the bar is full and already at the target. For example, at
        // 0.6, adding 0.5 clamps the target to 1 and still tweens.
        if (mProgressBar.value == mWillProgressValue && mProgressBar.value > 0.99f)
        {
            return;
        }
        ChangeValueTo(mWillProgressValue);
    }

    public float GetCurProgressBarValue()
    {
        return mProgressBar.value;
    }

    public void StopGeneralEffect()
    {
    }

    public void ResetProgressBar()
    {
        // Sets the bar directly with no tween, so no changeFinish is raised.
        mProgressBar.value = 0;
        mWillProgressValue = 0;
        StopGeneralEffect();
        hasSoundPlayed = false;
        WJUtils.FindGameObjectByName(gameObject, "Heart00").GetComponent<UISprite>().spriteName = "progress_star02";
        WJUtils.FindGameObjectByName(gameObject, "Heart01").GetComponent<UISprite>().spriteName = "progress_star02";
        WJUtils.FindGameObjectByName(gameObject, "Heart02").GetComponent<UISprite>().spriteName = "progress_star02";
    }

    public void ChangeValue(float newValue)
    {
        PlayEffect(newValue);
        Tween t = DOTween.To(() => mProgressBar.value, value => mProgressBar.value = value, newValue, 0.3f);
        t.SetEase(Ease.OutExpo);
        t.OnComplete(() =>
        {
            StopFlyEffect();
            PlayFlyEffect();
            // ChangeValue treats above 0.95 as full, a lower threshold than the 0.99 used in
            // ChangeValueTo.
            if (mProgressBar.value > 0.95f && hasSoundPlayed == false)
            {
                hasSoundPlayed = true;
                Common.PlaySoundEffect("general:007");

                Common.ShowParticles("Particles/general/general_Profull", GameObject.Find("UI Root"), 5f, false);
                Debug.Log("满了");

                if (AddFinish != null)
                {
                    AddFinish();
                }

				// Requires an object named PBase; the analytics event is only sent for the four
				// listed page names.
				PMiniGame game = GameObject.Find("PBase").GetComponent<PMiniGame>();

				if(game!=null)
				{
					string pageName = game.QueryCurrentPage();
					if(pageName == "P001" || pageName == "P002" || pageName=="P003" || pageName == "P004")
					{
						WJUtils.UmengEvent("gameFinishFree",new string[]{pageName});
					}
				}

				AppraiseStart();
            }
        });
        t.OnStart(() =>
        {
            if (NeedPlaySound)
            {
                Common.PlaySoundEffect("general:006");

            }
        });
   }

    protected void AppraiseStart()
    {
        // Outside the guide, moves AppraiseStart from -1 to 2 or from 1 to 3; any other value is
        // left unchanged.
        if ( !GameProgressData.IsGuide() && GameProgressData.AppraiseStart == -1 )//第一次游戏
        {
            GameProgressData.AppraiseStart = 2; //游戏改为第二次
        }
        else if (!GameProgressData.IsGuide() && GameProgressData.AppraiseStart == 1)//领取道具后
        {
            GameProgressData.AppraiseStart = 3; //游戏改为第三次
        }
    }
	
}
